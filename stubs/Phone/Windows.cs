// Stand-in for the phone: Silverlight for Windows Phone 7, with only the members the apps, their XAML and their App classes call.
using System;
using System.Collections.Generic;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace System.Windows
{
    public class Application
    {
        public Application()
        {
            Current = this;
        }

        public static Application Current { get; private set; }

        public UIElement RootVisual { get; set; }

        public static void LoadComponent(object component, Uri resourceLocator)
        {
            PhoneStandIn.Xaml.Load(component, resourceLocator);
        }
    }

    public class UIElement
    {
        public double Opacity { get; set; } = 1;
        public Transform RenderTransform { get; set; }
        public Point RenderTransformOrigin { get; set; }
    }

    public class FrameworkElement : UIElement
    {
        internal string Name;
        internal readonly List<FrameworkElement> Children = new List<FrameworkElement>();

        public double Height { get; set; } = double.NaN;

        public event RoutedEventHandler Loaded;

        public object FindName(string name)
        {
            if (Name == name)
                return this;
            foreach (FrameworkElement child in Children)
            {
                object found = child.FindName(name);
                if (found != null)
                    return found;
            }
            return null;
        }

        internal void OnLoaded()
        {
            Loaded?.Invoke(this, new RoutedEventArgs());
        }
    }

    public struct Point
    {
        public Point(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; set; }
        public double Y { get; set; }
    }

    public class RoutedEventArgs : EventArgs
    {
    }

    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);
}

namespace System.Windows.Controls
{
    public class Grid : FrameworkElement
    {
    }

    public class Image : FrameworkElement
    {
        public ImageSource Source { get; set; }
    }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; } = "";
    }

    public class Button : FrameworkElement
    {
        public event RoutedEventHandler Click;

        internal void OnClick()
        {
            Click?.Invoke(this, new RoutedEventArgs());
        }
    }

    public class CheckBox : FrameworkElement
    {
        private bool? isChecked = false;

        public event RoutedEventHandler Checked;
        public event RoutedEventHandler Unchecked;

        // A change raises Checked or Unchecked, as on the phone
        public bool? IsChecked
        {
            get { return isChecked; }
            set
            {
                if (isChecked == value)
                    return;
                isChecked = value;
                // A null value raises Unchecked in this stub, unlike Silverlight, whose CheckBox
                // raises Indeterminate for null.
                if (value == true)
                    Checked?.Invoke(this, new RoutedEventArgs());
                else
                    Unchecked?.Invoke(this, new RoutedEventArgs());
            }
        }
    }

    public class ListBox : FrameworkElement
    {
        public event SelectionChangedEventHandler SelectionChanged;

        internal void Select(int index)
        {
            if (index < 0 || index >= Children.Count)
                throw new ArgumentOutOfRangeException(nameof(index), Name + " has " + Children.Count + " item(s)");
            // Each call raises SelectionChanged and keeps no selection, unlike Silverlight's
            // ListBox, which sets SelectedIndex and raises the event only when the selection
            // changes.
            SelectionChanged?.Invoke(this, new SelectionChangedEventArgs());
        }
    }

    public class ListBoxItem : FrameworkElement
    {
    }

    public class SelectionChangedEventArgs : RoutedEventArgs
    {
    }

    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);
}

namespace System.Windows.Shapes
{
    public class Rectangle : FrameworkElement
    {
    }
}

namespace System.Windows.Media
{
    public abstract class Transform
    {
    }

    public class RotateTransform : Transform
    {
        public double Angle { get; set; }
    }

    public abstract class ImageSource
    {
    }
}

namespace System.Windows.Media.Imaging
{
    public class BitmapImage : ImageSource
    {
        internal readonly Uri UriSource;

        public BitmapImage(Uri uriSource)
        {
            UriSource = uriSource;
        }
    }
}

namespace System.Windows.Threading
{
    // Ticked by the phone's clock (Phone.Wait)
    public class DispatcherTimer
    {
        internal long Due;
        private TimeSpan interval;

        // The phone refuses a negative Interval
        public TimeSpan Interval
        {
            get { return interval; }
            set
            {
                if (value < TimeSpan.Zero)
                    throw new ArgumentOutOfRangeException("value");
                interval = value;
            }
        }

        public event EventHandler Tick;

        public void Start()
        {
            if (PhoneStandIn.Phone.Timers.Contains(this))
                return;
            Due = PhoneStandIn.Phone.Now + Period;
            PhoneStandIn.Phone.Timers.Add(this);
        }

        public void Stop()
        {
            PhoneStandIn.Phone.Timers.Remove(this);
        }

        // A zero Interval ticks each millisecond, so that the clock moves on
        internal long Period
        {
            get { return Math.Max(1, (long)Interval.TotalMilliseconds); }
        }

        internal void OnTick()
        {
            Tick?.Invoke(this, EventArgs.Empty);
        }
    }
}

namespace System.Windows.Navigation
{
    public class NavigationEventArgs : EventArgs
    {
    }
}
