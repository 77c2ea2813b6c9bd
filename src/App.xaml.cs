using System.Windows;
using Small_DisplayTS.Helpers;

namespace Small_DisplayTS
{
    /// <summary>
    /// Interaktionslogik für "App.xaml"
    /// </summary>
    public partial class App : System.Windows.Application
    {
        public App()
        {
            // Runs in the constructor, before WPF creates the startup window.
            Tools.SetCurrentLanguage();
        }
        public static NancyEvents GlobalEventClass = new NancyEvents(); //i think that this needs to be global
	}
}
