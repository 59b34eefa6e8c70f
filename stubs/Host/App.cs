// Stand-in for the host program that loads the settings page: a window that shows
// StrixImpact.MainPage and the P502 dial, and pushes the saved settings to the mouse at start,
// as the host does when the mouse connects. Usage: Host [language code, e.g. 1036].
using System;
using System.Windows;
using System.Windows.Controls;
using StrixImpact;

namespace Host
{
    public class App : Application
    {
        [STAThread]
        public static void Main(string[] args)
        {
            App app = new App();
            MainPage page = MainPage.getInstance();
            if (args.Length > 0)
            {
                page.SetLanguage(int.Parse(args[0]));
            }
            Buttons.getInstance().SetConfigData2Device();
            Performance.getInstance().SetConfigData2Device();

            // The page has a fixed size, so the dial is placed to its right; the window grows to fit both.
            StackPanel panel = new StackPanel();
            panel.Orientation = Orientation.Horizontal;
            panel.Children.Add(page);
            panel.Children.Add(new P502.Test());
            Window window = new Window();
            window.Title = "Host";
            window.Content = panel;
            window.SizeToContent = SizeToContent.WidthAndHeight;
            app.Run(window);
        }
    }
}
