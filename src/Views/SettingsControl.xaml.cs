/*
 * Lets the user pick four colors from combo boxes, stores each pick as a brush in the application
 * settings, and limits a text box to digits. On load, each combo box is set from its saved brush
 * while firstInit is true, so the selection events this raises write nothing. Later selections
 * build a SolidColorBrush from the chosen static color property, assign it to the setting that
 * matches the combo box's name, and save.
 */
using System.Diagnostics.PerformanceData;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using DevExpress.Mvvm;
using System.Reflection;
using System.Windows.Media.Media3D;
using Small_DisplayTS.Properties;
using Small_DisplayTS.Helpers;
using System.Timers;

namespace Small_DisplayTS.Views
{
  /// <summary>
  /// Логика взаимодействия для SettingsControl.xaml
  /// </summary>
  public partial class SettingsControl : UserControl
  {
    public SettingsControl()
    {
      InitializeComponent();
    }

    private void TextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
    {
      // Any non-digit character marks the input as handled, so it is dropped: typing "7" passes,
      // and "7a" is rejected.
      e.Handled = new Regex("[^0-9]+").IsMatch(e.Text);
    }

    private void ColorComboBoxes_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      ComboBox c = sender as ComboBox;
      bool saveEn = false;
      PropertyInfo propertyInf = null;
      if (c.Name == "ColorComboBoxVk") propertyInf = ColorComboBoxVk.SelectedItem as PropertyInfo;
      else if (c.Name == "ColorComboBox") propertyInf = ColorComboBox.SelectedItem as PropertyInfo;
      else if (c.Name == "ColorComboBoxVkFront") propertyInf = ColorComboBoxVkFront.SelectedItem as PropertyInfo;
      else if (c.Name == "ColorComboBoxLabels") propertyInf = ColorComboBoxLabels.SelectedItem as PropertyInfo;

      if (propertyInf != null)
      {
        // The selected item is a static color property, so it is read with a null target.
        Color cc = (Color)propertyInf.GetValue(null, null);
        SolidColorBrush b = new SolidColorBrush(cc);

        if (c.Name == "ColorComboBoxVk")
          if (Settings.Default.VkTabsBackGroundBrush != b && !firstInit )
          {
            Settings.Default.VkTabsBackGroundBrush = new SolidColorBrush(cc);
            saveEn = true;
          }
        if (c.Name == "ColorComboBox")
          if (Settings.Default.AppBackGroundBrush != b && !firstInit)
          {
            Settings.Default.AppBackGroundBrush = new SolidColorBrush(cc);
            saveEn = true;
          }
        if (c.Name == "ColorComboBoxVkFront")
          if (Settings.Default.VkTabsForeColor != b && !firstInit)
          {
            Settings.Default.VkTabsForeColor = new SolidColorBrush(cc);
            saveEn = true;
          }
        if (c.Name == "ColorComboBoxLabels")
          if (Settings.Default.LabelsForeColor != b && !firstInit)
          {
            Settings.Default.LabelsForeColor = new SolidColorBrush(cc);
            saveEn = true;
          }

        // Settings are saved once, and only if one of the branches above assigned a brush.
        if (saveEn)  Settings.Default.Save();
      }
      
    }

    private void UserControl_Loaded(object sender, RoutedEventArgs e)
    {
      ColorComboBox.SelectedItem = Tools.GetPropertyInfoFromSolidBrush(Settings.Default.AppBackGroundBrush);
      ColorComboBoxVk.SelectedItem = Tools.GetPropertyInfoFromSolidBrush(Settings.Default.VkTabsBackGroundBrush);
      ColorComboBoxVkFront.SelectedItem = Tools.GetPropertyInfoFromSolidBrush(Settings.Default.VkTabsForeColor);
      ColorComboBoxLabels.SelectedItem = Tools.GetPropertyInfoFromSolidBrush(Settings.Default.LabelsForeColor);
      // This flag is cleared only after all four selections are set, so the SelectionChanged
      // events raised above leave the settings untouched.
      firstInit = false;
    }

    /// <summary>
    /// This stays true until the first Loaded pass ends, and while it is true, selection changes do
    /// not write settings.
    /// </summary>
    public bool firstInit = true;
    private void Button_Click()
    {
     
    }
  }
}
