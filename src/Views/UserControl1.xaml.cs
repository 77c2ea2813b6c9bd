using System.Windows.Controls;


namespace Small_DisplayTS.Views
{
    /// <summary>
    /// Interaction logic for UserControl1.xaml
    /// </summary>
    public partial class UserControl1 : UserControl
    {
        /// <summary>
        /// InitializeComponent loads the XAML and creates TemplateGrid.
        /// </summary>
        public UserControl1()
        {
            InitializeComponent();
        }
    }
}
