using System.Windows;

namespace Small_DisplayTS
{
    /// <summary>
    /// Interaktionslogik für "App.xaml"
    /// </summary>
    public partial class App : System.Windows.Application
    {
        public App()
        {
        }
        public static NancyEvents GlobalEventClass = new NancyEvents(); //i think that this needs to be global
	}
}
