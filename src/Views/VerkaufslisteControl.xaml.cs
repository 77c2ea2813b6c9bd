using System.Windows.Controls;


namespace Small_DisplayTS.Views
{

    /// <summary>
    /// Interaction logic for VerkaufslisteControl.xaml
    /// </summary>
    public partial class VerkaufslisteControl : UserControl
    {
        /// <summary>
        /// InitializeComponent loads the XAML and creates MyListBox.
        /// </summary>
        public VerkaufslisteControl()
        {
            InitializeComponent();
        }
    }
}
