using System.Windows.Controls;


namespace Small_DisplayTS.Views
{
    /// <summary>
    /// Interaction logic for WerbungsControl.xaml
    /// </summary>
    public partial class WerbungsControl : UserControl
    {
        /// <summary>
        /// InitializeComponent loads the XAML layout and must run first.
        /// </summary>
        public WerbungsControl()
        {
            InitializeComponent();
        }
    }
}
