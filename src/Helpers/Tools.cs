/*
 * Helpers around WPF colors, UI language and picture selection. Named colors are found by
 * reflecting over System.Windows.Media.Colors and matching values, and SetCurrentLanguage makes
 * elements default to the current culture. FileGetPicture shows an open-file dialog for image
 * types and preselects the extension of a given file through UseDefaultExtAsFilterIndex.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Media;
using Microsoft.Win32;

namespace Small_DisplayTS.Helpers
{
    public class Tools
    {
        public PropertyInfo[] GetColors(Type type)
        {
            return type.GetProperties();
        }

        public static PropertyInfo GetPropertyInfoFromColor(System.Windows.Media.Color c)

        {
            // Matches by the #AARRGGBB text of each named color, so alpha counts. Where several
            // names share one value, the first one enumerated is returned, and no match gives
            // null.
            var matchingColors = typeof(System.Windows.Media.Colors)
                .GetProperties(BindingFlags.Static | BindingFlags.Public)
                .Where(p => p.GetValue(null, null).ToString() == c.ToString());

            return matchingColors.FirstOrDefault();
        }

        public static void SetCurrentLanguage()
        {
            // Overriding the metadata for FrameworkElement a second time throws, so this can run
            // only once per process.
            FrameworkElement.LanguageProperty.OverrideMetadata(
                typeof(FrameworkElement),
                new FrameworkPropertyMetadata(
                    XmlLanguage.GetLanguage(
                        CultureInfo.CurrentCulture.IetfLanguageTag)));
        }

        public static PropertyInfo GetPropertyInfoFromSolidBrush(SolidColorBrush brush)
        {
            System.Windows.Media.Color c = System.Windows.Media.Color.FromArgb(brush.Color.A, brush.Color.R, brush.Color.G, brush.Color.B);
            return GetPropertyInfoFromColor(c);
        }

        public static string FileGetPicture(string fileName)
        {
            OpenFileDialog dlg;
            // fileName must not be null; an empty name opens the dialog without a preselected file
            // or filter.
            if (fileName.Length > 0)
            {
                dlg = new OpenFileDialog
                {
                    Filter =
                          "JPEG (*.jpeg)|*.jpeg" +
                          "|PNG (*.png)|*.png" +
                          "|JPG (*.jpg)|*.jpg" +
                          "|GIF (*.gif)|*.gif" +
                          "|BMP (*.bmp)|*.bmp",
                    FileName = System.IO.Path.GetFileName(fileName),
                    CheckFileExists = true,
                    CheckPathExists = true,
                    DefaultExt = System.IO.Path.GetExtension(fileName).Replace(".", "")
                };
                UseDefaultExtAsFilterIndex(dlg);
            }
            else
            {
                dlg = new OpenFileDialog
                {
                    Filter = "JPEG Files (*.jpeg)|*.jpeg" +
                             "|PNG Files (*.png)|*.png" +
                             "|JPG Files (*.jpg)|*.jpg" +
                             "|GIF Files (*.gif)|*.gif" +
                             "|BMP Files (*.bmp)|*.bmp",
                    CheckFileExists = true
                };
            }

            var result = dlg.ShowDialog();
            // A cancelled dialog gives an empty string.
            if (result == false) return "";
            return dlg.FileName;
        }

        private static void UseDefaultExtAsFilterIndex(FileDialog dialog)
        {
            var ext = "*." + dialog.DefaultExt;
            var filters = dialog.Filter;
            var wildcards = filters.Split('|');
            // Filter parts alternate label and pattern, so odd indexes hold patterns, and
            // FilterIndex is 1-based: DefaultExt png matches part 3, giving 1 + 2 / 2 = 2. The
            // comparison is case-sensitive, so PNG leaves the index unchanged.
            for (var k = 1; k < wildcards.Length; k += 2)
                if (wildcards[k] == ext)
                {
                    dialog.FilterIndex = 1 + (k - 1) / 2;
                    break;
                }
        }
        
    }
}
