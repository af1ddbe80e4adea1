using System;
using System.IO;
using System.Linq;
using System.Windows.Controls;
using PhoneStandIn;
using Xunit;

// The phone stand-in and the apps' static classes are shared: one test at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    // Each test installs the app afresh and launches it as the phone does
    public abstract class PhoneTest
    {
        protected readonly StringWriter Output = new StringWriter();

        protected PhoneTest(string app)
        {
            // Output is set before the uninstall and the launch, so whatever they print lands in
            // this test's own writer.
            Phone.Output = Output;
            Phone.Uninstall(app);
            Phone.Launch(app);
        }

        protected static string Text(string name)
        {
            return ((TextBlock)Phone.Find(name)).Text;
        }

        protected static double Height(string name)
        {
            return Phone.Find(name).Height;
        }

        // A finger down on a point, then lifted
        protected static void Press(params float[] points)
        {
            Phone.Touch(points);
            // A press moves the phone's clock on by 40 ms in all, which the timing tests count in.
            Phone.Wait(20);
            Phone.Release();
            Phone.Wait(20);
        }

        protected static bool Shows(string line)
        {
            return Phone.Show().Split(Environment.NewLine).Contains(line);
        }

        // Opens a file of the app's alone: throws while a stream that the app opened still holds it
        protected static void AssertClosed(string file)
        {
            File.Open(Path.Combine(AppContext.BaseDirectory, file), FileMode.Open, FileAccess.Read, FileShare.None).Dispose();
        }

        protected string[] Printed()
        {
            // Empty entries are dropped, so Last() is the last line printed, not the blank after
            // the final newline.
            return Output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
        }
    }
}
