// Stands in for the Silverlight plug-in on its web page: it creates the application that the
// plug-in's manifest names, hands it the user's clicks and wheel, and shows its covers as text.
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;

public static class Host
{
    public static void Main()
    {
        Console.WriteLine(Start());
        for (string line; (line = Console.ReadLine()) != null; )
        {
            Console.WriteLine(Act(line));
        }
    }

    public static string Start()
    {
        new Calnovex.App().OnStartup();
        return Act("");
    }

    // click, or window or document, EVENT and one or more NAME=VALUE; any other line does nothing.
    public static string Act(string action)
    {
        UserControl page = (UserControl)Application.Current.RootVisual;
        string[] words = action.Split(' ', 3);
        Deployment.Current.Dispatcher.BeginInvoke(delegate
        {
            HtmlObject target = words[0] == "window" ? HtmlPage.Window : words[0] == "document" ? HtmlPage.Document : null;
            string[] properties = words[words.Length - 1].Split(' ');
            if (action == "click")
            {
                page.Content.OnMouseLeftButtonDown();
            }
            else if (target != null && words.Length == 3 && properties.All(pair => pair.Contains('=')) && target.Handlers.TryGetValue(words[1], out EventHandler<HtmlEventArgs> handlers))
            {
                ScriptObject eventObject = new ScriptObject();
                foreach (string[] property in properties.Select(pair => pair.Split('=', 2)))
                {
                    eventObject.Properties[property[0]] = double.TryParse(property[1], CultureInfo.InvariantCulture, out double number) ? number : property[1];
                }
                handlers(target, new HtmlEventArgs { EventObject = eventObject });
            }
        });
        Deployment.Current.Dispatcher.Run(TimeSpan.FromMilliseconds(100));
        return string.Join("\n", ((Canvas)page.Content).Children.Cast<Image>().Select(image => FormattableString.Invariant(
            $"{image.Source.UriSource} left {image.GetValue(Canvas.LeftProperty)} top {image.GetValue(Canvas.TopProperty)} z {image.GetValue(Canvas.ZIndexProperty)} rotation {image.Projection.RotationY} scale {image.RenderTransform.ScaleX}")));
    }
}
