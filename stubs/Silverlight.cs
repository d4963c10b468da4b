// Stands in for the Silverlight runtime and its HTML bridge, which can't be had here: only the
// members that Calnovex calls, keeping the values set on them and drawing nothing.
using System.Collections.Generic;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

namespace System.Windows
{
    public class Application
    {
        public static Application Current;
        public UIElement RootVisual;
        public event EventHandler<StartupEventArgs> Startup;
        /// <summary>
        /// Exit is never raised in this stub, while Silverlight raises it when the application
        /// shuts down.
        /// </summary>
        public event EventHandler Exit;
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        public Application()
        {
            Current = this;
        }

        internal void OnStartup()
        {
            Startup?.Invoke(this, new StartupEventArgs());
        }

        internal void OnUnhandledException(ApplicationUnhandledExceptionEventArgs e)
        {
            UnhandledException?.Invoke(this, e);
        }
    }

    public class StartupEventArgs : EventArgs
    {
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public Exception ExceptionObject;
        public bool Handled;
    }

    public class Deployment
    {
        public static Deployment Current = new Deployment();
        public Dispatcher Dispatcher = new Dispatcher();
    }

    public class DependencyProperty
    {
    }

    public class UIElement
    {
        private Dictionary<DependencyProperty, object> values = new Dictionary<DependencyProperty, object>();
        public double Width = double.NaN;
        public PlaneProjection Projection;
        public ScaleTransform RenderTransform;
        public event EventHandler<MouseButtonEventArgs> MouseLeftButtonDown;

        public void SetValue(DependencyProperty property, object value)
        {
            values[property] = value;
        }

        public object GetValue(DependencyProperty property)
        {
            // A property never set throws KeyNotFoundException here, unlike Silverlight, which
            // returns the property's default value, such as 0 for Canvas.Left.
            return values[property];
        }

        internal void OnMouseLeftButtonDown()
        {
            MouseLeftButtonDown?.Invoke(this, new MouseButtonEventArgs());
        }
    }
}

namespace System.Windows.Controls
{
    public class UserControl : UIElement
    {
        public UIElement Content;
    }

    public class Canvas : UIElement
    {
        public static readonly DependencyProperty LeftProperty = new DependencyProperty();
        public static readonly DependencyProperty TopProperty = new DependencyProperty();
        public static readonly DependencyProperty ZIndexProperty = new DependencyProperty();
        public List<UIElement> Children = new List<UIElement>();
    }

    public class Image : UIElement
    {
        public Media.Imaging.BitmapImage Source;
    }
}

namespace System.Windows.Input
{
    public class MouseButtonEventArgs : EventArgs
    {
    }
}

namespace System.Windows.Media
{
    public class PlaneProjection
    {
        public double RotationY;
    }

    public class ScaleTransform
    {
        /// <summary>
        /// These fields start at 0 in this stub, whereas Silverlight's ScaleTransform defaults
        /// ScaleX and ScaleY to 1.
        /// </summary>
        public double ScaleX;
        public double ScaleY;
    }
}

namespace System.Windows.Media.Imaging
{
    public class BitmapImage
    {
        public Uri UriSource;

        public BitmapImage(Uri uriSource)
        {
            UriSource = uriSource;
        }
    }
}

namespace System.Windows.Threading
{
    public class Dispatcher
    {
        private Queue<Action> calls = new Queue<Action>();
        private List<DispatcherTimer> timers = new List<DispatcherTimer>();
        private TimeSpan now;

        public void BeginInvoke(Action call)
        {
            // Queued calls run only when Run is called. Silverlight runs them on the UI thread's
            // own message loop.
            calls.Enqueue(call);
        }

        internal void Start(DispatcherTimer timer)
        {
            timer.Due = now + timer.Interval;
            timers.Add(timer);
        }

        // Moves the page's clock a millisecond a step, queues each timer's Tick when its Interval
        // comes round and runs the queue, raising UnhandledException for what a call throws.
        internal void Run(TimeSpan time)
        {
            for (TimeSpan end = now + time; ; now += TimeSpan.FromMilliseconds(1))
            {
                foreach (DispatcherTimer timer in timers)
                {
                    if (now >= timer.Due)
                    {
                        timer.Due += timer.Interval;
                        BeginInvoke(timer.OnTick);
                    }
                }
                while (calls.Count > 0)
                {
                    try
                    {
                        calls.Dequeue()();
                    }
                    catch (Exception e)
                    {
                        ApplicationUnhandledExceptionEventArgs args = new ApplicationUnhandledExceptionEventArgs { ExceptionObject = e };
                        Application.Current.OnUnhandledException(args);
                        if (!args.Handled)
                        {
                            throw;
                        }
                    }
                }
                if (now >= end)
                {
                    return;
                }
            }
        }
    }

    public class DispatcherTimer
    {
        public TimeSpan Interval;
        public event EventHandler Tick;
        internal TimeSpan Due;

        public void Start()
        {
            Deployment.Current.Dispatcher.Start(this);
        }

        internal void OnTick()
        {
            Tick?.Invoke(this, EventArgs.Empty);
        }
    }
}

namespace System.Windows.Browser
{
    public static class HtmlPage
    {
        public static HtmlObject Window = new HtmlObject();
        public static HtmlObject Document = new HtmlObject();
    }

    public class HtmlObject
    {
        internal Dictionary<string, EventHandler<HtmlEventArgs>> Handlers = new Dictionary<string, EventHandler<HtmlEventArgs>>();

        public void AttachEvent(string eventName, EventHandler<HtmlEventArgs> handler)
        {
            Handlers.TryGetValue(eventName, out EventHandler<HtmlEventArgs> handlers);
            Handlers[eventName] = handlers + handler;
        }

        // No script runs here, so the script is written to standard error.
        public void Eval(string code)
        {
            Console.Error.WriteLine(code);
        }
    }

    public class HtmlEventArgs : EventArgs
    {
        public ScriptObject EventObject;
    }

    public class ScriptObject
    {
        internal Dictionary<string, object> Properties = new Dictionary<string, object>();

        public object GetProperty(string name)
        {
            Properties.TryGetValue(name, out object value);
            return value;
        }
    }
}

namespace System.Windows.Documents
{
}

namespace System.Windows.Ink
{
}

namespace System.Windows.Media.Animation
{
}
