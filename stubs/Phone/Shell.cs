// Stand-in for the phone: the Windows Phone 7 shell (pages, frame, launchers) and the ad SDK, with only the members the apps call.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows;
using System.Windows.Navigation;
using PhoneStandIn;

namespace Microsoft.Phone.Controls
{
    public class PhoneApplicationPage : FrameworkElement
    {
        private PageOrientation orientation = PageOrientation.LandscapeLeft;

        public SupportedPageOrientation SupportedOrientations { get; set; }

        public IDictionary<string, object> State { get; } = new Dictionary<string, object>();

        public event EventHandler<OrientationChangedEventArgs> OrientationChanged;

        public PageOrientation Orientation
        {
            get { return orientation; }
            internal set
            {
                if (orientation == value)
                    return;
                orientation = value;
                // The real OrientationChangedEventArgs carries the new Orientation, but this one
                // is empty, so handlers must read the page's Orientation.
                OrientationChanged?.Invoke(this, new OrientationChangedEventArgs());
            }
        }

        protected virtual void OnBackKeyPress(CancelEventArgs e)
        {
        }

        protected virtual void OnNavigatedTo(NavigationEventArgs e)
        {
        }

        protected virtual void OnNavigatedFrom(NavigationEventArgs e)
        {
        }

        internal void BackKeyPress(CancelEventArgs e)
        {
            OnBackKeyPress(e);
        }

        internal void NavigatedTo()
        {
            OnNavigatedTo(new NavigationEventArgs());
        }

        internal void NavigatedFrom()
        {
            OnNavigatedFrom(new NavigationEventArgs());
        }
    }

    public class PhoneApplicationFrame : FrameworkElement
    {
        // Creates the class that the page's x:Class names, shows it and calls OnNavigatedTo
        internal PhoneApplicationPage Navigate(Uri source)
        {
            // The real frame's Navigate is public and asynchronous and returns a bool; this one
            // builds the page at once and returns it.
            Assembly assembly = Application.Current.GetType().Assembly;
            string pageClass = Xaml.Read(assembly, source).Attribute(Xaml.X + "Class").Value;
            PhoneApplicationPage page = (PhoneApplicationPage)Activator.CreateInstance(assembly.GetType(pageClass, true));
            Children.Clear();
            Children.Add(page);
            page.NavigatedTo();
            page.OnLoaded();
            return page;
        }
    }

    /// <summary>
    /// This enum has only Landscape, while the real one also has Portrait and PortraitOrLandscape;
    /// PageOrientation below also lacks portrait values.
    /// </summary>
    public enum SupportedPageOrientation
    {
        Landscape = 2
    }

    public enum PageOrientation
    {
        LandscapeLeft = 18,
        LandscapeRight = 34
    }

    public class OrientationChangedEventArgs : EventArgs
    {
    }
}

namespace Microsoft.Phone.Tasks
{
    // Show() reports the launch with its fields: the phone's own apps are not here
    public abstract class LauncherTask
    {
        public void Show()
        {
            string line = "launch " + GetType().Name;
            foreach (PropertyInfo property in GetType().GetProperties())
                line += " " + property.Name + "=" + property.GetValue(this);
            PhoneStandIn.Phone.Output.WriteLine(line);
        }
    }

    public class MarketplaceReviewTask : LauncherTask
    {
    }

    public class MarketplaceSearchTask : LauncherTask
    {
        public string SearchTerms { get; set; }
    }

    public class MarketplaceDetailTask : LauncherTask
    {
        public string ContentIdentifier { get; set; }
        public MarketplaceContentType ContentType { get; set; }
    }

    public enum MarketplaceContentType
    {
        Applications = 1
    }

    public class WebBrowserTask : LauncherTask
    {
        public string URL { get; set; }
    }

    public class EmailComposeTask : LauncherTask
    {
        public string To { get; set; }
        public string Subject { get; set; }
    }
}

namespace Microsoft.Advertising.Mobile.UI
{
    // Stand-in for the ad service: an element that shows no ad
    public class AdControl : FrameworkElement
    {
    }
}
