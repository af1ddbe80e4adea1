using System.Windows;
using Microsoft.Phone.Controls;

namespace GWBALL
{
    public partial class App : Application
    {
        // Constructor: the frame that shows MainPage
        public App()
        {
            InitializeComponent();
            // Pages can be shown only after a frame becomes the root visual.
            RootVisual = new PhoneApplicationFrame();
        }
    }
}
