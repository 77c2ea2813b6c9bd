using System.Windows.Controls;
using Point = System.Windows.Point;


namespace Small_DisplayTS.Views
{
    /// <summary>
    /// Interaction logic for GutscheinControl.xaml
    /// Das Windows welches für die Gutscheinausgabe eingesetzt wird.
    /// </summary>
    public partial class GutscheinControl : UserControl
    {
        /// <summary>
        /// InitializeComponent loads the XAML layout and must run first.
        /// </summary>
        public GutscheinControl()
        {
            InitializeComponent();
        }
    }
}
