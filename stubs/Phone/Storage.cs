// Stand-in for the phone: Windows Phone 7's isolated storage settings, kept in a file beside the app so that they last from one run to the next.
using System.Collections.Generic;
using System.Globalization;
using PhoneStandIn;

namespace System.IO.IsolatedStorage
{
    public sealed class IsolatedStorageSettings
    {
        private static IsolatedStorageSettings applicationSettings;
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        // Read from the app's file, one "key, type, value" line a setting
        public static IsolatedStorageSettings ApplicationSettings
        {
            get
            {
                if (applicationSettings == null)
                {
                    applicationSettings = new IsolatedStorageSettings();
                    if (File.Exists(Phone.SettingsFile))
                    {
                        foreach (string line in File.ReadAllLines(Phone.SettingsFile))
                        {
                            string[] fields = line.Split('\t');
                            applicationSettings.values[fields[0]] = Convert.ChangeType(fields[2], Type.GetType(fields[1]), CultureInfo.InvariantCulture);
                        }
                    }
                }
                return applicationSettings;
            }
        }

        public object this[string key]
        {
            get { return values[key]; }
            set { values[key] = value; }
        }

        public bool Contains(string key)
        {
            return values.ContainsKey(key);
        }

        public void Add(string key, object value)
        {
            values.Add(key, value);
        }

        public void Save()
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, object> setting in values)
                lines.Add(setting.Key + "\t" + setting.Value.GetType().FullName + "\t" + Convert.ToString(setting.Value, CultureInfo.InvariantCulture));
            File.WriteAllLines(Phone.SettingsFile, lines);
        }

        // A new launch reads the file again
        internal static void Reset()
        {
            applicationSettings = null;
        }
    }
}
