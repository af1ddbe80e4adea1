// Stand-in for the phone: XNA's dispatcher, title files, sound and touch panel on Windows Phone 7, with only the members the apps call.
using System;
using System.IO;
using System.Text;

namespace Microsoft.Xna.Framework
{
    public static class FrameworkDispatcher
    {
        /// <summary>
        /// This does nothing here, whereas on the phone XNA needs regular calls to process
        /// framework events such as sound.
        /// </summary>
        public static void Update()
        {
        }
    }

    // The app's files beside its assembly
    public static class TitleContainer
    {
        public static Stream OpenStream(string name)
        {
            return File.OpenRead(Path.Combine(Path.GetDirectoryName(PhoneStandIn.Phone.AppPath), name));
        }
    }

    public struct Vector2
    {
        public Vector2(float x, float y)
        {
            X = x;
            Y = y;
        }

        public float X;
        public float Y;
    }
}

namespace Microsoft.Xna.Framework.Audio
{
    // Plays by writing a line: this machine has no sound device
    public class SoundEffect
    {
        internal string Name;

        // Reads a PCM WAV and refuses a stream that isn't one
        public static SoundEffect FromStream(Stream stream)
        {
            byte[] bytes = new byte[stream.Length];
            stream.ReadExactly(bytes);
            // Only the fmt chunk's format code is checked, so PCM with any channel count or bit
            // depth passes, unlike XNA.
            bool pcm = false, data = false;
            if (bytes.Length >= 12 && Encoding.ASCII.GetString(bytes, 0, 4) == "RIFF" && Encoding.ASCII.GetString(bytes, 8, 4) == "WAVE")
            {
                for (long at = 12; at + 8 <= bytes.Length; at += 8 + BitConverter.ToUInt32(bytes, (int)at + 4))
                {
                    string chunk = Encoding.ASCII.GetString(bytes, (int)at, 4);
                    if (chunk == "fmt " && at + 10 <= bytes.Length)
                        pcm = BitConverter.ToInt16(bytes, (int)at + 8) == 1;
                    if (chunk == "data")
                        data = true;
                }
            }
            if (!pcm || !data)
                throw new ArgumentException("Ensure that the specified stream contains valid PCM mono or stereo wave data.");
            SoundEffect sound = new SoundEffect();
            if (stream is FileStream file)
                sound.Name = Path.GetRelativePath(Path.GetDirectoryName(PhoneStandIn.Phone.AppPath), file.Name).Replace('\\', '/');
            return sound;
        }

        public void Play()
        {
            PhoneStandIn.Phone.Output.WriteLine("sound " + Name);
        }

        public SoundEffectInstance CreateInstance()
        {
            return new SoundEffectInstance(this);
        }
    }

    public class SoundEffectInstance
    {
        private readonly SoundEffect sound;
        private bool playing;

        internal SoundEffectInstance(SoundEffect sound)
        {
            this.sound = sound;
        }

        /// <summary>
        /// This is stored but ignored: Play writes one line whether or not the sound loops.
        /// </summary>
        public bool IsLooped { get; set; }

        public void Play()
        {
            if (playing)
                return;
            playing = true;
            sound.Play();
        }

        public void Stop()
        {
            if (!playing)
                return;
            playing = false;
            PhoneStandIn.Phone.Output.WriteLine("sound stop " + sound.Name);
        }
    }
}

namespace Microsoft.Xna.Framework.Input.Touch
{
    // The fingers that the phone holds on the panel (Phone.Touch)
    public static class TouchPanel
    {
        public static TouchPanelCapabilities GetCapabilities()
        {
            return new TouchPanelCapabilities();
        }

        public static TouchCollection GetState()
        {
            return new TouchCollection(PhoneStandIn.Phone.Fingers.ToArray());
        }
    }

    public struct TouchPanelCapabilities
    {
        public bool IsConnected
        {
            get { return true; }
        }
    }

    public struct TouchCollection
    {
        private readonly Vector2[] fingers;

        internal TouchCollection(Vector2[] fingers)
        {
            this.fingers = fingers;
        }

        public int Count
        {
            get { return fingers.Length; }
        }

        public TouchLocation this[int index]
        {
            // The real TouchLocation also has an Id and a State such as Pressed; here only
            // Position is set.
            get { return new TouchLocation(fingers[index]); }
        }
    }

    public struct TouchLocation
    {
        internal TouchLocation(Vector2 position)
        {
            Position = position;
        }

        public Vector2 Position { get; }
    }
}
