// The phone's emulator: launches the app named on the command line and drives it from commands read one a line,
// as the phone's screen and buttons would. See README.md for the commands.
using System;
using System.Globalization;
using System.Linq;
using Microsoft.Phone.Controls;
using PhoneStandIn;

namespace Emulator
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: Emulator GWBALL|PIANOSAM2");
                return 2;
            }
            Phone.Launch(args[0]);
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                try
                {
                    if (words.Length > 0 && Run(words))
                        return 0;
                }
                catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException)
                {
                    Console.WriteLine("error: " + e.Message);
                }
            }
            // The end of the input leaves the app as the Back key on its first page would
            Phone.Close();
            return 0;
        }

        // Runs one command; returns true when the app has closed
        private static bool Run(string[] words)
        {
            switch (words[0])
            {
                case "touch":
                    Phone.Touch(words.Skip(1).Select(word => float.Parse(word, CultureInfo.InvariantCulture)).ToArray());
                    break;
                case "release":
                    Phone.Release();
                    break;
                case "wait":
                    Phone.Wait(long.Parse(words[1], CultureInfo.InvariantCulture));
                    break;
                case "tap":
                    Phone.Tap(words[1], words.Length > 2 ? int.Parse(words[2], CultureInfo.InvariantCulture) : 0);
                    break;
                case "back":
                    return Phone.Back();
                case "rotate":
                    Phone.Rotate(words[1] == "right" ? PageOrientation.LandscapeRight : words[1] == "left" ? PageOrientation.LandscapeLeft : throw new ArgumentException("rotate left or rotate right"));
                    break;
                case "show":
                    Console.Write(Phone.Show());
                    break;
                default:
                    throw new ArgumentException("unknown command " + words[0]);
            }
            return false;
        }
    }
}
