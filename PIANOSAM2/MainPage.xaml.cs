/*
 * Turns up to four simultaneous touches into presses and releases of a 25-key accordion keyboard
 * on a landscape phone page, playing one preloaded sound per key. A 10 ms DispatcherTimer calls
 * DetectionNote, which clears this tick's column of NoteGrid, lets PositionNote mark the key under
 * each touch, has PlayNotes start or stop keys whose state differs from the previous tick, then
 * copies the column across. The file names behind the sounds depend on the octave field:
 * ChangeInstrument builds them, and SampleInitSE must run after it to load the instances that the
 * key methods play. While the info panel grid2 is open, infoDisplay is true, touch polling is
 * skipped, and the settings checkboxes and store buttons respond. Notation choices, octave and
 * Instrument persist in application settings, and infoDisplay is kept in page State across
 * navigation.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Microsoft.Phone.Controls;
using Microsoft.Advertising.Mobile.UI;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input.Touch;
using System.Windows.Threading;
using System.IO.IsolatedStorage;

namespace PIANO
{
    public partial class MainPage : PhoneApplicationPage
    {

        /// <summary>
        /// Application-wide settings dictionary. SaveState writes notationIsDisplay,
        /// notationIsEnglish, octave and Instrument into it, and RestoreState reads the same store
        /// through IsolatedStorageSettings.ApplicationSettings.
        /// </summary>
        public IsolatedStorageSettings UserConfig = IsolatedStorageSettings.ApplicationSettings;
        /// <summary>
        /// Read once when the page is built. DetectionNote polls the touch panel only while
        /// IsConnected is true.
        /// </summary>
        TouchPanelCapabilities touchCap = TouchPanel.GetCapabilities();
        // durée de répétition
        DispatcherTimer Refresh = new DispatcherTimer();
        /// <summary>
        /// Given a 200 ms interval in the constructor but started only by the two octave buttons;
        /// its ticks go to ArrowRefresh_Tick.
        /// </summary>
        DispatcherTimer ArrowRefresh = new DispatcherTimer();
        /// <summary>
        /// Stored and reloaded with the other settings under the key "Instrument".
        /// </summary>
        int Instrument = 0;

        /// <summary>
        /// Octave number of the lowest row of labels. The buttons keep it between 2 and 6, the
        /// default 3 holds until a saved value is restored, and ChangeInstrument turns it into a
        /// file-number shift of 12 per step.
        /// </summary>
        int octave = 3;
        /// <summary>
        /// True while the info panel grid2 is shown at height 456: touch playback is off and the
        /// checkboxes and store buttons respond. It becomes false once button1_Click hides the
        /// panel, and the back key sets it true again.
        /// </summary>
        Boolean infoDisplay = true;
        /// <summary>
        /// Whether key labels are shown. When false, DisplayNotation blanks them through
        /// ClearNotation and checkBox2 is hidden.
        /// </summary>
        Boolean notationIsDisplay = true;
        /// <summary>
        /// True for letter names (C, D#...), false for Do, Re, Mi names. A checked checkBox2 means
        /// false.
        /// </summary>
        Boolean notationIsEnglish = true;
        /// <summary>
        /// True only between construction and the first OnNavigatedFrom, so OnNavigatedTo takes
        /// infoDisplay from page State only for a freshly built page object.
        /// </summary>
        Boolean newPageInstance;

        /// <summary>
        /// One row per key: row 0 drives the C3 sharp key methods and row 24 the C1 sharp ones.
        /// Column 0 holds this tick's state (1 touched, 0 not), and column 1 holds the state copied
        /// at the end of the previous tick. PlayNotes acts only where the two columns differ.
        /// </summary>
        int[,] NoteGrid = new int[25, 2];

        // SE Sample
        public SoundEffectInstance SEICS1, SEID1, SEIDS1, SEIE1, SEIF1, SEIFS1, SEIG1, SEIGS1, SEIA1, SEIAS1, SEIB1, SEIC2, SEICS2, SEID2, SEIDS2, SEIE2, SEIF2, SEIFS2, SEIG2, SEIGS2, SEIA2, SEIAS2, SEIB2, SEIC3, SEICS3;
        // Sample Filename
        string C1SHARP, D1, D1SHARP, E1, F1, F1SHARP, G1, G1SHARP, A1, A1SHARP, B1, C2, C2SHARP, D2, D2SHARP, E2, F2, F2SHARP, G2, G2SHARP, A2, A2SHARP, B2, C3, C3SHARP;

        // Constructeur
        public MainPage()
        {
            // Creates the XAML controls, so it must run before any named element below is touched.
            InitializeComponent();
            newPageInstance = true;
            // Saved settings are read before the checkboxes are set so that the controls show
            // them. Setting IsChecked can raise the Checked and Unchecked handlers, and since
            // infoDisplay starts true they run. They write back the same flag values and only
            // adjust checkBox2's height or the labels.
            RestoreState();
            if (notationIsDisplay == true)
            {
                checkBox1.IsChecked = true;
                // Height 72 shows the language checkbox and height 0 hides it, since the language
                // choice only matters while labels are shown.
                checkBox2.Height = 72;
            }
            else
            {
                checkBox1.IsChecked = false;
                checkBox2.Height = 0;
            }
            // checkBox2 is checked for Do, Re, Mi names, the inverse of notationIsEnglish.
            if (notationIsEnglish == true)
                checkBox2.IsChecked = false;
            else
                checkBox2.IsChecked = true;
            // Order matters here. DisplayNotation and ChangeInstrument read the restored octave,
            // and SampleInitSE opens the file names that ChangeInstrument has just filled in;
            // before that call those strings are null.
            DisplayNotation();
            ChangeInstrument();
            SampleInitSE();
            // Only the two landscape orientations are allowed, so MainPage_OrientationChanged sees
            // either LandscapeLeft or LandscapeRight.
            SupportedOrientations = SupportedPageOrientation.Landscape;
            // Rotations of grid1 pivot on its centre, so a 180-degree turn keeps it in place on
            // screen.
            grid1.RenderTransformOrigin = new System.Windows.Point(0.5, 0.5);
            OrientationChanged += new EventHandler<OrientationChangedEventArgs>(MainPage_OrientationChanged);
            // New int arrays start at zero, so every NoteGrid cell is already 0 here, including
            // rows 14 to 24, which this loop does not visit.
            for (Int32 X = 0; X <= 13; X++)
            {
                for (Int32 Y = 0; Y <= 1; Y++)
                {
                    NoteGrid[X, Y] = 0;
                }
            }
            // The page opens with the info panel shown, so touches are ignored until button1_Click
            // hides it.
            infoDisplay = true;
            grid2.Height = 456;
            // Replaces the instance from the field initializer. DispatcherTimer ticks run on the
            // UI thread, so DetectionNote never overlaps the click handlers that also touch
            // NoteGrid and the key images.
            Refresh = new DispatcherTimer();
            // Every 10 ms the touch state is sampled, which bounds how late a press or release is
            // heard.
            Refresh.Interval = TimeSpan.FromMilliseconds(10);
            Refresh.Tick += RefreshNote_Tick;
            Refresh.Start();

            // Not started here; OctaveDown_Click and OctaveUp_Click start it.
            ArrowRefresh = new DispatcherTimer();
            ArrowRefresh.Interval = TimeSpan.FromMilliseconds(200);
            ArrowRefresh.Tick += ArrowRefresh_Tick;
         
        }

        /// <summary>
        /// LandscapeLeft keeps the layout unrotated, while the other landscape side turns grid1 by
        /// 180 degrees about its centre. The labels, ad control and metronome image each also get a
        /// 180-degree turn about their own centre, all sharing one RotateTransform object.
        /// </summary>
        private void MainPage_OrientationChanged(object sender, OrientationChangedEventArgs e)
        {
            RotateTransform pageRotation = new RotateTransform();
            RotateTransform labelRotation = new RotateTransform();
            if (Orientation == PageOrientation.LandscapeLeft)
            {
                pageRotation.Angle = 0;
                labelRotation.Angle = 0;
            }
            else
            {
                pageRotation.Angle = 180;
                labelRotation.Angle = 180;
            }
            grid1.RenderTransform = pageRotation;

            // Only these elements receive the extra turn; the key images are not in the list.
            UIElement[] rotatedElements = 
            {
                textNoteCS0, textNoteD0, textNoteDS0, textNoteE0, textNoteF0, textNoteFS0, textNoteG0, textNoteGS0, textNoteA0, textNoteAS0, textNoteB0,
                textNoteC1, textNoteCS1, textNoteD1, textNoteDS1, textNoteE1, textNoteF1, textNoteFS1, textNoteG1, textNoteGS1, textNoteA1, textNoteAS1, textNoteB1,
                textNoteC2, textNoteCS2, adControl, imageMetronom
            };
            foreach (UIElement element in rotatedElements)
            {
                element.RenderTransformOrigin = new System.Windows.Point(0.5, 0.5);
                element.RenderTransform = labelRotation;
            }
        }

        /// <summary>
        /// Fills the 25 file-name fields with consecutive numbers starting at 3 + shift. At octave
        /// 3 the shift is 0 and the names run from 3.wav to 27.wav; at octave 4 the shift is 12,
        /// giving 15.wav to 39.wav. Over the buttons' range of 2 to 6, the shift runs from -12 to
        /// 36. The folder is always the same, and the names take effect only when SampleInitSE
        /// loads them.
        /// </summary>
        private void ChangeInstrument()
        {
            // the samples of the octave shown, 12 to an octave
            int shift = 12 * (octave - 3);
            C1SHARP = "Samples/Accordion/" + (3 + shift) + ".wav";
            D1 = "Samples/Accordion/" + (4 + shift) + ".wav";
            D1SHARP = "Samples/Accordion/" + (5 + shift) + ".wav";
            E1 = "Samples/Accordion/" + (6 + shift) + ".wav";
            F1 = "Samples/Accordion/" + (7 + shift) + ".wav";
            F1SHARP = "Samples/Accordion/" + (8 + shift) + ".wav";
            G1 = "Samples/Accordion/" + (9 + shift) + ".wav";
            G1SHARP = "Samples/Accordion/" + (10 + shift) + ".wav";
            A1 = "Samples/Accordion/" + (11 + shift) + ".wav";
            A1SHARP = "Samples/Accordion/" + (12 + shift) + ".wav";
            B1 = "Samples/Accordion/" + (13 + shift) + ".wav";
            C2 = "Samples/Accordion/" + (14 + shift) + ".wav";
            C2SHARP = "Samples/Accordion/" + (15 + shift) + ".wav";
            D2 = "Samples/Accordion/" + (16 + shift) + ".wav";
            D2SHARP = "Samples/Accordion/" + (17 + shift) + ".wav";
            E2 = "Samples/Accordion/" + (18 + shift) + ".wav";
            F2 = "Samples/Accordion/" + (19 + shift) + ".wav";
            F2SHARP = "Samples/Accordion/" + (20 + shift) + ".wav";
            G2 = "Samples/Accordion/" + (21 + shift) + ".wav";
            G2SHARP = "Samples/Accordion/" + (22 + shift) + ".wav";
            A2 = "Samples/Accordion/" + (23 + shift) + ".wav";
            A2SHARP = "Samples/Accordion/" + (24 + shift) + ".wav";
            B2 = "Samples/Accordion/" + (25 + shift) + ".wav";
            C3 = "Samples/Accordion/" + (26 + shift) + ".wav";
            C3SHARP = "Samples/Accordion/" + (27 + shift) + ".wav";
        }

        // Initialize Playing Sound Effect
        private void SampleInitSE()
        {
            // Decodes each of the 25 files into a SoundEffect and keeps one SoundEffectInstance
            // per key in the SEI fields; each stream is disposed right after decoding. Fields are
            // overwritten without stopping the previous instances, which is why the octave
            // handlers call AllNoteOff first. IsLooped false makes a held key play its sample once
            // rather than repeat it.
            using (var stream = TitleContainer.OpenStream(C1SHARP))
                SEICS1 = SoundEffect.FromStream(stream).CreateInstance();
            SEICS1.IsLooped = false;
            using (var stream = TitleContainer.OpenStream(D1))
                SEID1 = SoundEffect.FromStream(stream).CreateInstance();
            SEID1.IsLooped = false;
            using (var stream = TitleContainer.OpenStream(D1SHARP))
                SEIDS1 = SoundEffect.FromStream(stream).CreateInstance();
            SEIDS1.IsLooped = false;
            using (var stream = TitleContainer.OpenStream(E1))
                SEIE1 = SoundEffect.FromStream(stream).CreateInstance();
            SEIE1.IsLooped = false;
            using (var stream = TitleContainer.OpenStream(F1))
                SEIF1 = SoundEffect.FromStream(stream).CreateInstance();
            SEIF1.IsLooped = false;
            using (var stream = TitleContainer.OpenStream(F1SHARP))
                SEIFS1 = SoundEffect.FromStream(stream).CreateInstance();
            SEIFS1.IsLooped = false;
            using (var stream = TitleContainer.OpenStream(G1))
                SEIG1 = SoundEffect.FromStream(stream).CreateInstance();
            SEIG1.IsLooped = false;
            using (var stream = TitleContainer.OpenStream(G1SHARP))
                SEIGS1 = SoundEffect.FromStream(stream).CreateInstance();
            SEIGS1.IsLooped = false;
            using (var stream = TitleContainer.OpenStream(A1))
                SEIA1 = SoundEffect.FromStream(stream).CreateInstance();
            SEIA1.IsLooped = false;
            using (var stream = TitleContainer.OpenStream(A1SHARP))
                SEIAS1 = SoundEffect.FromStream(stream).CreateInstance();
            SEIAS1.IsLooped = false;
            using (var stream = TitleContainer.OpenStream(B1))
                SEIB1 = SoundEffect.FromStream(stream).CreateInstance();
            SEIB1.IsLooped = false;
            // C2 is file 14 + shift, the first name of the second group of twelve.
            using (var stream = TitleContainer.OpenStream(C2))
                SEIC2 = SoundEffect.FromStream(stream).CreateInstance();
            SEIC2.IsLooped = false;
            using (var stream = TitleContainer.OpenStream(C2SHARP))
                SEICS2 = SoundEffect.FromStream(stream).CreateInstance();
            SEICS2.IsLooped = false;
            using (var stream = TitleContainer.OpenStream(D2))
                SEID2 = SoundEffect.FromStream(stream).CreateInstance();
            SEID2.IsLooped = false;
            using (var stream = TitleContainer.OpenStream(D2SHARP))
                SEIDS2 = SoundEffect.FromStream(stream).CreateInstance();
            SEIDS2.IsLooped = false;
            using (var stream = TitleContainer.OpenStream(E2))
                SEIE2 = SoundEffect.FromStream(stream).CreateInstance();
            SEIE2.IsLooped = false;
            using (var stream = TitleContainer.OpenStream(F2))
                SEIF2 = SoundEffect.FromStream(stream).CreateInstance();
            SEIF2.IsLooped = false;
            using (var stream = TitleContainer.OpenStream(F2SHARP))
                SEIFS2 = SoundEffect.FromStream(stream).CreateInstance();
            SEIFS2.IsLooped = false;
            using (var stream = TitleContainer.OpenStream(G2))
                SEIG2 = SoundEffect.FromStream(stream).CreateInstance();
            SEIG2.IsLooped = false;
            using (var stream = TitleContainer.OpenStream(G2SHARP))
                SEIGS2 = SoundEffect.FromStream(stream).CreateInstance();
            SEIGS2.IsLooped = false;
            using (var stream = TitleContainer.OpenStream(A2))
                SEIA2 = SoundEffect.FromStream(stream).CreateInstance();
            SEIA2.IsLooped = false;
            using (var stream = TitleContainer.OpenStream(A2SHARP))
                SEIAS2 = SoundEffect.FromStream(stream).CreateInstance();
            SEIAS2.IsLooped = false;
            using (var stream = TitleContainer.OpenStream(B2))
                SEIB2 = SoundEffect.FromStream(stream).CreateInstance();
            SEIB2.IsLooped = false;
            using (var stream = TitleContainer.OpenStream(C3))
                SEIC3 = SoundEffect.FromStream(stream).CreateInstance();
            SEIC3.IsLooped = false;
            // C3SHARP is the 25th and highest-numbered file, 27 + shift.
            using (var stream = TitleContainer.OpenStream(C3SHARP))
                SEICS3 = SoundEffect.FromStream(stream).CreateInstance();
            SEICS3.IsLooped = false;
        }

        // Play UI Sample
        private void PlaySample(String Sample, String Command)
        {
            // Decodes the file anew on every call instead of using the preloaded instances. For
            // "play" it calls SoundEffect.Play, which starts a fire-and-forget playback. The
            // "stop" branch clears the local reference, and any other command string matches no
            // case.
            using (var stream = TitleContainer.OpenStream(Sample))
            {
                var sound = SoundEffect.FromStream(stream);

                // Required to play SoundEffect without XNA Game Studio
                FrameworkDispatcher.Update();

                // Command to control sound playback
                switch (Command)
                {
                    case "play":
                        sound.Play();
                        break;
                    case "stop":
                        sound = null;
                        break;
                }
            }
        }

        /// <summary>
        /// Drives one of the preloaded instances. "stop" halts it at once, so a release cuts the
        /// sample short, and a later "play" starts it again from the beginning. Any other string
        /// matches no case and leaves the sound as it is.
        /// </summary>
        private void PlaySEISample(SoundEffectInstance Sample, String Command)
        {

            switch (Command)
            {
                case "play":
                    Sample.Play();
                    break;
                case "stop":
                    Sample.Stop();
                    break;
            }
        }
        /// <summary>
        /// Each 10 ms tick runs one full poll-and-play cycle.
        /// </summary>
        private void RefreshNote_Tick(object sender, EventArgs e)
        {

            DetectionNote();
        }
        private void ArrowRefresh_Tick(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Marks column 0 of every key whose rectangle contains the point, in raw touch-panel
        /// pixels. Keys sit in three columns: left for 170 &lt; X &lt;= 270, middle from X = 270 to
        /// below 370 (row 15 excludes 270 itself), and right for 370 &lt; X &lt;= 480. Left and
        /// right keys fill 100-pixel bands from Y = 0 to 800, and middle keys are offset by half a
        /// band. Points outside these ranges mark nothing. Each test is independent, so a point on
        /// a shared edge can mark more than one key.
        /// </summary>
        private void PositionNote(float NotePositionX, float NotePositionY)
        {
            // Row 0, the C3 sharp key, is a half band at the top of the middle column, Y 0 to 50.
            if (NotePositionX >= 270 && NotePositionX < 370 && NotePositionY >= 0 && NotePositionY < 50)
                NoteGrid[0, 0] = 1;

            if (NotePositionX <= 480 && NotePositionX > 370 && NotePositionY >= 0 && NotePositionY < 100)
                NoteGrid[1, 0] = 1;

            // Row numbers increase, and pitch falls, as Y grows, taken in turn from the right,
            // left and middle columns.
            if (NotePositionX <= 270 && NotePositionX > 170 && NotePositionY >= 0 && NotePositionY < 100)
                NoteGrid[2, 0] = 1;

            // Example: a touch at (300, 120) lies in the middle band from 50 to 150, so only row
            // 3, the A2 sharp key, is marked.
            if (NotePositionX >= 270 && NotePositionX < 370 && NotePositionY >= 50 && NotePositionY < 150)
                NoteGrid[3, 0] = 1;

            // Example: a touch at (420, 150) falls in the right column's band from 100 to 200, so
            // only row 4, the A2 key, is marked.
            if (NotePositionX <= 480 && NotePositionX > 370 && NotePositionY >= 100 && NotePositionY < 200)
                NoteGrid[4, 0] = 1;

            if (NotePositionX <= 270 && NotePositionX > 170 && NotePositionY >= 100 && NotePositionY < 200)
                NoteGrid[5, 0] = 1;

            if (NotePositionX >= 270 && NotePositionX < 370 && NotePositionY >= 150 && NotePositionY < 250)
                NoteGrid[6, 0] = 1;

            if (NotePositionX <= 480 && NotePositionX > 370 && NotePositionY >= 200 && NotePositionY < 300)
                NoteGrid[7, 0] = 1;

            if (NotePositionX <= 270 && NotePositionX > 170 && NotePositionY >= 200 && NotePositionY < 300)
                NoteGrid[8, 0] = 1;

            if (NotePositionX >= 270 && NotePositionX < 370 && NotePositionY >= 250 && NotePositionY < 350)
                NoteGrid[9, 0] = 1;

            if (NotePositionX <= 480 && NotePositionX > 370 && NotePositionY >= 300 && NotePositionY < 400)
                NoteGrid[10, 0] = 1;

            if (NotePositionX <= 270 && NotePositionX > 170 && NotePositionY >= 300 && NotePositionY < 400)
                NoteGrid[11, 0] = 1;

            if (NotePositionX >= 270 && NotePositionX < 370 && NotePositionY >= 350 && NotePositionY < 450)
                NoteGrid[12, 0] = 1;

            if (NotePositionX <= 480 && NotePositionX > 370 && NotePositionY >= 400 && NotePositionY < 500)
                NoteGrid[13, 0] = 1;

            if (NotePositionX <= 270 && NotePositionX > 170 && NotePositionY >= 400 && NotePositionY < 500)
                NoteGrid[14, 0] = 1;

            if (NotePositionX > 270 && NotePositionX < 370 && NotePositionY >= 450 && NotePositionY < 550)
                NoteGrid[15, 0] = 1;

            if (NotePositionX <= 480 && NotePositionX > 370 && NotePositionY >= 500 && NotePositionY < 600)
                NoteGrid[16, 0] = 1;

            if (NotePositionX <= 270 && NotePositionX > 170 && NotePositionY >= 500 && NotePositionY < 600)
                NoteGrid[17, 0] = 1;

            if (NotePositionX >= 270 && NotePositionX < 370 && NotePositionY >= 550 && NotePositionY < 650)
                NoteGrid[18, 0] = 1;

            if (NotePositionX <= 480 && NotePositionX > 370 && NotePositionY >= 600 && NotePositionY < 700)
                NoteGrid[19, 0] = 1;

            if (NotePositionX <= 270 && NotePositionX > 170 && NotePositionY >= 600 && NotePositionY < 700)
                NoteGrid[20, 0] = 1;

            if (NotePositionX >= 270 && NotePositionX < 370 && NotePositionY >= 650 && NotePositionY < 750)
                NoteGrid[21, 0] = 1;

            if (NotePositionX <= 480 && NotePositionX > 370 && NotePositionY >= 700 && NotePositionY < 800)
                NoteGrid[22, 0] = 1;

            if (NotePositionX <= 270 && NotePositionX > 170 && NotePositionY >= 700 && NotePositionY < 800)
                NoteGrid[23, 0] = 1;

            // Row 24, the C1 sharp key, is the half band at the bottom of the middle column,
            // ending at Y = 800.
            if (NotePositionX >= 270 && NotePositionX < 370 && NotePositionY >= 750 && NotePositionY < 800)
                NoteGrid[24, 0] = 1;

        }
        /// <summary>
        /// Compares each row's two columns. A 1 now and a 0 before calls that key's Push, a 0 now
        /// and a 1 before calls its Release, and equal values call nothing, so a held key starts
        /// once rather than every 10 ms. Trace for row 4: a finger lands on A2, giving 1 and 0, so
        /// NoteA2Push runs; the next tick gives 1 and 1 and nothing happens; after the finger
        /// lifts, 0 and 1 calls NoteA2Release.
        /// </summary>
        private void PlayNotes()
        {
            // Rows are checked from 0 to 24, so within one tick the higher keys are handled before
            // the lower ones.
            if (NoteGrid[0, 0] > NoteGrid[0, 1])
                NoteC3SharpPush();
            if (NoteGrid[0, 0] < NoteGrid[0, 1])
                NoteC3SharpRelease();
            if (NoteGrid[1, 0] > NoteGrid[1, 1])
                NoteC3Push();
            if (NoteGrid[1, 0] < NoteGrid[1, 1])
                NoteC3Release();
            if (NoteGrid[2, 0] > NoteGrid[2, 1])
                NoteB2Push();
            if (NoteGrid[2, 0] < NoteGrid[2, 1])
                NoteB2Release();
            if (NoteGrid[3, 0] > NoteGrid[3, 1])
                NoteA2SharpPush();
            if (NoteGrid[3, 0] < NoteGrid[3, 1])
                NoteA2SharpRelease();
            if (NoteGrid[4, 0] > NoteGrid[4, 1])
                NoteA2Push();
            if (NoteGrid[4, 0] < NoteGrid[4, 1])
                NoteA2Release();
            if (NoteGrid[5, 0] > NoteGrid[5, 1])
                NoteG2SharpPush();
            if (NoteGrid[5, 0] < NoteGrid[5, 1])
                NoteG2SharpRelease();
            if (NoteGrid[6, 0] > NoteGrid[6, 1])
                NoteG2Push();
            if (NoteGrid[6, 0] < NoteGrid[6, 1])
                NoteG2Release();
            if (NoteGrid[7, 0] > NoteGrid[7, 1])
                NoteF2SharpPush();
            if (NoteGrid[7, 0] < NoteGrid[7, 1])
                NoteF2SharpRelease();
            if (NoteGrid[8, 0] > NoteGrid[8, 1])
                NoteF2Push();
            if (NoteGrid[8, 0] < NoteGrid[8, 1])
                NoteF2Release();
            if (NoteGrid[9, 0] > NoteGrid[9, 1])
                NoteE2Push();
            if (NoteGrid[9, 0] < NoteGrid[9, 1])
                NoteE2Release();
            if (NoteGrid[10, 0] > NoteGrid[10, 1])
                NoteD2SharpPush();
            if (NoteGrid[10, 0] < NoteGrid[10, 1])
                NoteD2SharpRelease();
            if (NoteGrid[11, 0] > NoteGrid[11, 1])
                NoteD2Push();
            if (NoteGrid[11, 0] < NoteGrid[11, 1])
                NoteD2Release();
            if (NoteGrid[12, 0] > NoteGrid[12, 1])
                NoteC2SharpPush();
            if (NoteGrid[12, 0] < NoteGrid[12, 1])
                NoteC2SharpRelease();
            if (NoteGrid[13, 0] > NoteGrid[13, 1])
                NoteC2Push();
            if (NoteGrid[13, 0] < NoteGrid[13, 1])
                NoteC2Release();
            if (NoteGrid[14, 0] > NoteGrid[14, 1])
                NoteB1Push();
            if (NoteGrid[14, 0] < NoteGrid[14, 1])
                NoteB1Release();
            if (NoteGrid[15, 0] > NoteGrid[15, 1])
                NoteA1SharpPush();
            if (NoteGrid[15, 0] < NoteGrid[15, 1])
                NoteA1SharpRelease();
            if (NoteGrid[16, 0] > NoteGrid[16, 1])
                NoteA1Push();
            if (NoteGrid[16, 0] < NoteGrid[16, 1])
                NoteA1Release();
            if (NoteGrid[17, 0] > NoteGrid[17, 1])
                NoteG1SharpPush();
            if (NoteGrid[17, 0] < NoteGrid[17, 1])
                NoteG1SharpRelease();
            if (NoteGrid[18, 0] > NoteGrid[18, 1])
                NoteG1Push();
            if (NoteGrid[18, 0] < NoteGrid[18, 1])
                NoteG1Release();
            if (NoteGrid[19, 0] > NoteGrid[19, 1])
                NoteF1SharpPush();
            if (NoteGrid[19, 0] < NoteGrid[19, 1])
                NoteF1SharpRelease();
            if (NoteGrid[20, 0] > NoteGrid[20, 1])
                NoteF1Push();
            if (NoteGrid[20, 0] < NoteGrid[20, 1])
                NoteF1Release();
            if (NoteGrid[21, 0] > NoteGrid[21, 1])
                NoteE1Push();
            if (NoteGrid[21, 0] < NoteGrid[21, 1])
                NoteE1Release();
            if (NoteGrid[22, 0] > NoteGrid[22, 1])
                NoteD1SharpPush();
            if (NoteGrid[22, 0] < NoteGrid[22, 1])
                NoteD1SharpRelease();
            if (NoteGrid[23, 0] > NoteGrid[23, 1])
                NoteD1Push();
            if (NoteGrid[23, 0] < NoteGrid[23, 1])
                NoteD1Release();
            if (NoteGrid[24, 0] > NoteGrid[24, 1])
                NoteC1SharpPush();
            if (NoteGrid[24, 0] < NoteGrid[24, 1])
                NoteC1SharpRelease();

        }
        /// <summary>
        /// Clears only column 0. Column 1 must keep the previous tick's state for PlayNotes to
        /// compare against.
        /// </summary>
        private void ResetNotes()
        {

            for (int i = 0; i <= 24; i++)
                NoteGrid[i, 0] = 0;
        }
        /// <summary>
        /// Does nothing while the info panel is open or no touch panel is connected, so NoteGrid
        /// keeps its last state until polling resumes. Otherwise it samples the current touches,
        /// rebuilds column 0 from scratch, plays the differences and saves column 0 as the previous
        /// state.
        /// </summary>
        private void DetectionNote()
        {
            if (touchCap.IsConnected == true && infoDisplay == false)
            {
                TouchCollection touchCollection = TouchPanel.GetState();

                // Clearing first means a key counts as held only if a touch is on it in this very
                // sample; rows under lifted fingers simply stay at 0.
                ResetNotes();

                // Only touch counts of 1 to 4 are handled. With no touches, or with five or more,
                // no row is marked, so every key still sounding from the last tick is released.
                if (touchCollection.Count == 1)
                {
                        PositionNote(touchCollection[0].Position.X, touchCollection[0].Position.Y);
                }
                if (touchCollection.Count == 2)
                {

                    PositionNote(touchCollection[0].Position.X, touchCollection[0].Position.Y);
                    PositionNote(touchCollection[1].Position.X, touchCollection[1].Position.Y);
                  
                }
                if (touchCollection.Count == 3)
                {
                    PositionNote(touchCollection[0].Position.X, touchCollection[0].Position.Y);
                    PositionNote(touchCollection[1].Position.X, touchCollection[1].Position.Y);
                    PositionNote(touchCollection[2].Position.X, touchCollection[2].Position.Y);
                }
                if (touchCollection.Count == 4)
                {
                    PositionNote(touchCollection[0].Position.X, touchCollection[0].Position.Y);

                    PositionNote(touchCollection[1].Position.X, touchCollection[1].Position.Y);

                    PositionNote(touchCollection[2].Position.X, touchCollection[2].Position.Y);

                    PositionNote(touchCollection[3].Position.X, touchCollection[3].Position.Y);
                }


                // Must run before the copy below, which would otherwise erase every difference it
                // looks for.
                PlayNotes();

                // Column 0 becomes the previous state for the next tick.
                for (int i = 0; i <= 24; i++)
                    NoteGrid[i, 1] = NoteGrid[i, 0];

            }
        }


        /// <summary>
        /// Reached from row 24. Each Push method swaps the key image for its pressed picture (black
        /// or white per key) and plays the key's preloaded instance; every call builds a new
        /// BitmapImage from the relative URI.
        /// </summary>
        private void NoteC1SharpPush()
        {
            NoteCSharp1.Source = (new BitmapImage(new Uri("Pictures/ButtonBlackON.png", UriKind.RelativeOrAbsolute)));
            PlaySEISample(SEICS1, "play");

        }

        /// <summary>
        /// Each Release method restores the unpressed picture and stops the instance, so the sound
        /// ends when the finger leaves the key rather than when the sample runs out.
        /// </summary>
        private void NoteC1SharpRelease()
        {
            NoteCSharp1.Source = (new BitmapImage(new Uri("Pictures/ButtonBlackOFF.png", UriKind.RelativeOrAbsolute)));
            PlaySEISample(SEICS1, "stop");
        }

        /// <summary>
        /// Reached from row 23. Natural keys use the white pictures.
        /// </summary>
        private void NoteD1Push()
        {

            NoteD1.Source = (new BitmapImage(new Uri("Pictures/ButtonWhiteON.png", UriKind.RelativeOrAbsolute)));
            PlaySEISample(SEID1, "play");

        }

        private void NoteD1Release()
        {
            NoteD1.Source = (new BitmapImage(new Uri("Pictures/ButtonWhiteOFF.png", UriKind.RelativeOrAbsolute)));
            PlaySEISample(SEID1, "stop");
        }

        private void NoteD1SharpPush()
        {
            NoteDSharp1.Source = (new BitmapImage(new Uri("Pictures/ButtonBlackON.png", UriKind.RelativeOrAbsolute)));
            PlaySEISample(SEIDS1, "play");
        }

        private void NoteD1SharpRelease()
        {
            NoteDSharp1.Source = (new BitmapImage(new Uri("Pictures/ButtonBlackOFF.png", UriKind.RelativeOrAbsolute)));
            PlaySEISample(SEIDS1, "stop");
        }

        /// <summary>
        /// Reached from row 21, the middle-column key from Y 650 to 750.
        /// </summary>
        private void NoteE1Push()
        {
            NoteE1.Source = (new BitmapImage(new Uri("Pictures/ButtonWhiteON.png", UriKind.RelativeOrAbsolute)));
            PlaySEISample(SEIE1, "play");
        }

        private void NoteE1Release()
        {
            NoteE1.Source = (new BitmapImage(new Uri("Pictures/ButtonWhiteOFF.png", UriKind.RelativeOrAbsolute)));
            PlaySEISample(SEIE1, "stop");
        }

        private void NoteF1Push()
        {
            NoteF1.Source = (new BitmapImage(new Uri("Pictures/ButtonWhiteON.png", UriKind.RelativeOrAbsolute)));
            PlaySEISample(SEIF1, "play");
        }

        private void NoteF1Release()
        {
            NoteF1.Source = (new BitmapImage(new Uri("Pictures/ButtonWhiteOFF.png", UriKind.RelativeOrAbsolute)));
            PlaySEISample(SEIF1, "stop");
        }

        private void NoteF1SharpPush()
        {
            NoteFSharp1.Source = (new BitmapImage(new Uri("Pictures/ButtonBlackON.png", UriKind.RelativeOrAbsolute)));
            PlaySEISample(SEIFS1, "play");
        }

        private void NoteF1SharpRelease()
        {
            NoteFSharp1.Source = (new BitmapImage(new Uri("Pictures/ButtonBlackOFF.png", UriKind.RelativeOrAbsolute)));
            PlaySEISample(SEIFS1, "stop");
        }

        /// <summary>
        /// Reached from row 18, the middle-column key from Y 550 to 650.
        /// </summary>
        private void NoteG1Push()
        {
            NoteG1.Source = (new BitmapImage(new Uri("Pictures/ButtonWhiteON.png", UriKind.RelativeOrAbsolute)));
            PlaySEISample(SEIG1, "play");
        }

        private void NoteG1Release()
        {
            NoteG1.Source = (new BitmapImage(new Uri("Pictures/ButtonWhiteOFF.png", UriKind.RelativeOrAbsolute)));
            PlaySEISample(SEIG1, "stop");
        }
        private void NoteG1SharpPush()
        {
            NoteGSharp1.Source = (new BitmapImage(new Uri("Pictures/ButtonBlackON.png", UriKind.RelativeOrAbsolute)));
            PlaySEISample(SEIGS1, "play");
        }

        private void NoteG1SharpRelease()
        {
            NoteGSharp1.Source = (new BitmapImage(new Uri("Pictures/ButtonBlackOFF.png", UriKind.RelativeOrAbsolute)));
            PlaySEISample(SEIGS1, "stop");
        }

        /// <summary>
        /// Reached from row 16, the right-column key from Y 500 to 600.
        /// </summary>
        private void NoteA1Push()
        {
            NoteA1.Source = (new BitmapImage(new Uri("Pictures/ButtonWhiteON.png", UriKind.RelativeOrAbsolute)));
            PlaySEISample(SEIA1, "play");
        }

        private void NoteA1Release()
        {
            NoteA1.Source = (new BitmapImage(new Uri("Pictures/ButtonWhiteOFF.png", UriKind.RelativeOrAbsolute)));
            PlaySEISample(SEIA1, "stop");
        }

        private void NoteA1SharpPush()
        {
            NoteASharp1.Source = (new BitmapImage(new Uri("Pictures/ButtonBlackON.png", UriKind.RelativeOrAbsolute)));
            PlaySEISample(SEIAS1, "play");
        }

        private void NoteA1SharpRelease()
        {
            NoteASharp1.Source = (new BitmapImage(new Uri("Pictures/ButtonBlackOFF.png", UriKind.RelativeOrAbsolute)));
            PlaySEISample(SEIAS1, "stop");
        }

        private void NoteB1Push()
        {
            NoteB1.Source = (new BitmapImage(new Uri("Pictures/ButtonWhiteON.png", UriKind.RelativeOrAbsolute)));
            PlaySEISample(SEIB1, "play");
        }

        private void NoteB1Release()
        {
            NoteB1.Source = (new BitmapImage(new Uri("Pictures/ButtonWhiteOFF.png", UriKind.RelativeOrAbsolute)));
            PlaySEISample(SEIB1, "stop");
        }


        /// <summary>
        /// Reached from row 13, the right-column key from Y 400 to 500. Its sample is C2, file 14 +
        /// shift.
        /// </summary>
        private void NoteC2Push()
        {
            NoteC2.Source = (new BitmapImage(new Uri("Pictures/ButtonWhiteON.png", UriKind.RelativeOrAbsolute)));
            PlaySEISample(SEIC2, "play");
        }

        private void NoteC2Release()
        {
            NoteC2.Source = (new BitmapImage(new Uri("Pictures/ButtonWhiteOFF.png", UriKind.RelativeOrAbsolute)));
            PlaySEISample(SEIC2, "stop");
        }
        private void NoteC2SharpPush()
        {
            NoteCSharp2.Source = (new BitmapImage(new Uri("Pictures/ButtonBlackON.png", UriKind.RelativeOrAbsolute)));
            PlaySEISample(SEICS2, "play");
        }

        private void NoteC2SharpRelease()
        {
            NoteCSharp2.Source = (new BitmapImage(new Uri("Pictures/ButtonBlackOFF.png", UriKind.RelativeOrAbsolute)));
            PlaySEISample(SEICS2, "stop");
        }

        private void NoteD2Push()
        {
            NoteD2.Source = (new BitmapImage(new Uri("Pictures/ButtonWhiteON.png", UriKind.RelativeOrAbsolute)));
            PlaySEISample(SEID2, "play");
        }

        private void NoteD2Release()
        {
            NoteD2.Source = (new BitmapImage(new Uri("Pictures/ButtonWhiteOFF.png", UriKind.RelativeOrAbsolute)));
            PlaySEISample(SEID2, "stop");
        }

        private void NoteD2SharpPush()
        {
            NoteDSharp2.Source = (new BitmapImage(new Uri("Pictures/ButtonBlackON.png", UriKind.RelativeOrAbsolute)));
            PlaySEISample(SEIDS2, "play");
        }

        private void NoteD2SharpRelease()
        {
            NoteDSharp2.Source = (new BitmapImage(new Uri("Pictures/ButtonBlackOFF.png", UriKind.RelativeOrAbsolute)));
            PlaySEISample(SEIDS2, "stop");
        }

        /// <summary>
        /// Reached from row 9, the middle-column key from Y 250 to 350.
        /// </summary>
        private void NoteE2Push()
        {
            NoteE2.Source = (new BitmapImage(new Uri("Pictures/ButtonWhiteON.png", UriKind.RelativeOrAbsolute)));
            PlaySEISample(SEIE2, "play");
        }

        private void NoteE2Release()
        {
            NoteE2.Source = (new BitmapImage(new Uri("Pictures/ButtonWhiteOFF.png", UriKind.RelativeOrAbsolute)));
            PlaySEISample(SEIE2, "stop");
        }

        private void NoteF2Push()
        {
            NoteF2.Source = (new BitmapImage(new Uri("Pictures/ButtonWhiteON.png", UriKind.RelativeOrAbsolute)));
            PlaySEISample(SEIF2, "play");
        }

        private void NoteF2Release()
        {
            NoteF2.Source = (new BitmapImage(new Uri("Pictures/ButtonWhiteOFF.png", UriKind.RelativeOrAbsolute)));
            PlaySEISample(SEIF2, "stop");
        }

        private void NoteF2SharpPush()
        {
            NoteFSharp2.Source = (new BitmapImage(new Uri("Pictures/ButtonBlackON.png", UriKind.RelativeOrAbsolute)));
            PlaySEISample(SEIFS2, "play");
        }

        private void NoteF2SharpRelease()
        {
            NoteFSharp2.Source = (new BitmapImage(new Uri("Pictures/ButtonBlackOFF.png", UriKind.RelativeOrAbsolute)));
            PlaySEISample(SEIFS2, "stop");
        }

        private void NoteG2Push()
        {
            NoteG2.Source = (new BitmapImage(new Uri("Pictures/ButtonWhiteON.png", UriKind.RelativeOrAbsolute)));
            PlaySEISample(SEIG2, "play");
        }

        private void NoteG2Release()
        {
            NoteG2.Source = (new BitmapImage(new Uri("Pictures/ButtonWhiteOFF.png", UriKind.RelativeOrAbsolute)));
            PlaySEISample(SEIG2, "stop");
        }

        private void NoteG2SharpPush()
        {
            NoteGSharp2.Source = (new BitmapImage(new Uri("Pictures/ButtonBlackON.png", UriKind.RelativeOrAbsolute)));
            PlaySEISample(SEIGS2, "play");
        }

        private void NoteG2SharpRelease()
        {
            NoteGSharp2.Source = (new BitmapImage(new Uri("Pictures/ButtonBlackOFF.png", UriKind.RelativeOrAbsolute)));
            PlaySEISample(SEIGS2, "stop");
        }

        /// <summary>
        /// Reached from row 4, the right-column key from Y 100 to 200.
        /// </summary>
        private void NoteA2Push()
        {
            NoteA2.Source = (new BitmapImage(new Uri("Pictures/ButtonWhiteON.png", UriKind.RelativeOrAbsolute)));
            PlaySEISample(SEIA2, "play");
        }

        private void NoteA2Release()
        {
            NoteA2.Source = (new BitmapImage(new Uri("Pictures/ButtonWhiteOFF.png", UriKind.RelativeOrAbsolute)));
            PlaySEISample(SEIA2, "stop");
        }

        private void NoteA2SharpPush()
        {
            NoteASharp2.Source = (new BitmapImage(new Uri("Pictures/ButtonBlackON.png", UriKind.RelativeOrAbsolute)));
            PlaySEISample(SEIAS2, "play");
        }

        private void NoteA2SharpRelease()
        {
            NoteASharp2.Source = (new BitmapImage(new Uri("Pictures/ButtonBlackOFF.png", UriKind.RelativeOrAbsolute)));
            PlaySEISample(SEIAS2, "stop");

        }

        private void NoteB2Push()
        {
            NoteB2.Source = (new BitmapImage(new Uri("Pictures/ButtonWhiteON.png", UriKind.RelativeOrAbsolute)));
            PlaySEISample(SEIB2, "play");
        }

        private void NoteB2Release()
        {
            NoteB2.Source = (new BitmapImage(new Uri("Pictures/ButtonWhiteOFF.png", UriKind.RelativeOrAbsolute)));
            PlaySEISample(SEIB2, "stop");
        }


        /// <summary>
        /// Reached from row 1, the top band of the right column.
        /// </summary>
        private void NoteC3Push()
        {
            NoteC3.Source = (new BitmapImage(new Uri("Pictures/ButtonWhiteON.png", UriKind.RelativeOrAbsolute)));
            PlaySEISample(SEIC3, "play");
        }

        private void NoteC3Release()
        {
            NoteC3.Source = (new BitmapImage(new Uri("Pictures/ButtonWhiteOFF.png", UriKind.RelativeOrAbsolute)));
            PlaySEISample(SEIC3, "stop");
        }

        /// <summary>
        /// Reached from row 0, the top half band of the middle column. It plays SEICS3, loaded from
        /// C3SHARP.
        /// </summary>
        private void NoteC3SharpPush()
        {
            NoteCSharp3.Source = (new BitmapImage(new Uri("Pictures/ButtonBlackON.png", UriKind.RelativeOrAbsolute)));
            PlaySEISample(SEICS3, "play");
        }

        private void NoteC3SharpRelease()
        {
            NoteCSharp3.Source = (new BitmapImage(new Uri("Pictures/ButtonBlackOFF.png", UriKind.RelativeOrAbsolute)));
            PlaySEISample(SEICS3, "stop");
        }

        /// <summary>
        /// Releases all 25 keys, resetting every image and stopping every instance whatever their
        /// state. NoteGrid is left as is, so a finger kept on a key through an octave change still
        /// reads 1 in both columns. That key stays silent until it is lifted and pressed again.
        /// </summary>
        private void AllNoteOff()
        {
            NoteC1SharpRelease();
            NoteD1Release();
            NoteD1SharpRelease();
            NoteE1Release();
            NoteF1Release();
            NoteF1SharpRelease();
            NoteG1Release();
            NoteG1SharpRelease();
            NoteA1Release();
            NoteA1SharpRelease();
            NoteB1Release();
            NoteC2Release();
            NoteC2SharpRelease();
            NoteD2Release();
            NoteD2SharpRelease();
            NoteE2Release();
            NoteF2Release();
            NoteF2SharpRelease();
            NoteG2Release();
            NoteG2SharpRelease();
            NoteA2Release();
            NoteA2SharpRelease();
            NoteB2Release();
            NoteC3Release();
            NoteC3SharpRelease();

        }

        /// <summary>
        /// Lowers the octave, but not below 2, then refreshes the labels. AllNoteOff must come
        /// before ChangeInstrument and SampleInitSE so the Stop calls reach the old instances
        /// before the fields are replaced. Example: going from 3 to 2 makes the labels start at C#2
        /// and the shift -12. At octave 2 a click still reloads the same files.
        /// </summary>
        private void OctaveDown_Click(object sender, RoutedEventArgs e)
        {
            if (octave > 2)
                octave--;
            DisplayNotation();
            AllNoteOff();
            ChangeInstrument();
            SampleInitSE();

            ArrowRefresh.Start();
        }

        /// <summary>
        /// Same sequence upward, capped at 6. Example: going from 5 to 6 makes the shift 36, the
        /// files run from 39.wav to 63.wav, and the labels span C#6 to C#8.
        /// </summary>
        private void OctaveUp_Click(object sender, RoutedEventArgs e)
        {
            if (octave < 6)
                octave++;
            DisplayNotation();
            AllNoteOff();
            ChangeInstrument();
            SampleInitSE();
            ArrowRefresh.Start();
        }

        /// <summary>
        /// Writes a name plus octave number into each of the 25 labels: the first 11 use octave,
        /// the next 12 use octave + 1, and the last two use octave + 2. Example at octave 3: C#3 up
        /// to B3, then C4 to B4, then C5 and C#5. When notation is off, all labels are blanked
        /// instead.
        /// </summary>
        private void DisplayNotation()
        {
            if (notationIsDisplay == true)
            {
                if (notationIsEnglish == true)
                {
                    textNoteCS0.Text = "C#" + (octave);
                    textNoteD0.Text = "D" + (octave);
                    textNoteDS0.Text = "D#" + (octave);
                    textNoteE0.Text = "E" + (octave);
                    textNoteF0.Text = "F" + (octave);
                    textNoteFS0.Text = "F#" + (octave);
                    textNoteG0.Text = "G" + (octave);
                    textNoteGS0.Text = "G#" + (octave);
                    textNoteA0.Text = "A" + (octave);
                    textNoteAS0.Text = "A#" + (octave);
                    textNoteB0.Text = "B" + (octave);
                    textNoteC1.Text = "C" + (octave + 1);
                    textNoteCS1.Text = "C#" + (octave + 1);
                    textNoteD1.Text = "D" + (octave + 1);
                    textNoteDS1.Text = "D#" + (octave + 1);
                    textNoteE1.Text = "E" + (octave + 1);
                    textNoteF1.Text = "F" + (octave + 1);
                    textNoteFS1.Text = "F#" + (octave + 1);
                    textNoteG1.Text = "G" + (octave + 1);
                    textNoteGS1.Text = "G#" + (octave + 1);
                    textNoteA1.Text = "A" + (octave + 1);
                    textNoteAS1.Text = "A#" + (octave + 1);
                    textNoteB1.Text = "B" + (octave + 1);
                    textNoteC2.Text = "C" + (octave + 2);
                    textNoteCS2.Text = "C#" + (octave + 2);
                }
                else
                {
                    // Same layout with Do, Re, Mi names, where Sol stands for G and Si for B.
                    textNoteCS0.Text = "Do#" + (octave);
                    textNoteD0.Text = "Re" + (octave);
                    textNoteDS0.Text = "Re#" + (octave);
                    textNoteE0.Text = "Mi" + (octave);
                    textNoteF0.Text = "Fa" + (octave);
                    textNoteFS0.Text = "Fa#" + (octave);
                    textNoteG0.Text = "Sol" + (octave);
                    textNoteGS0.Text = "Sol#" + (octave);
                    textNoteA0.Text = "La" + (octave);
                    textNoteAS0.Text = "La#" + (octave);
                    textNoteB0.Text = "Si" + (octave);
                    textNoteC1.Text = "Do" + (octave + 1);
                    textNoteCS1.Text = "Do#" + (octave + 1);
                    textNoteD1.Text = "Re" + (octave + 1);
                    textNoteDS1.Text = "Re#" + (octave + 1);
                    textNoteE1.Text = "Mi" + (octave + 1);
                    textNoteF1.Text = "Fa" + (octave + 1);
                    textNoteFS1.Text = "Fa#" + (octave + 1);
                    textNoteG1.Text = "Sol" + (octave + 1);
                    textNoteGS1.Text = "Sol#" + (octave + 1);
                    textNoteA1.Text = "La" + (octave + 1);
                    textNoteAS1.Text = "La#" + (octave + 1);
                    textNoteB1.Text = "Si" + (octave + 1);
                    textNoteC2.Text = "Do" + (octave + 2);
                    textNoteCS2.Text = "Do#" + (octave + 2);
                }
            }
            else
                ClearNotation();


        }

        /// <summary>
        /// Empties all 25 labels; the keys still play as before.
        /// </summary>
        private void ClearNotation()
        {
            textNoteCS0.Text = "";
            textNoteD0.Text = "";
            textNoteDS0.Text = "";
            textNoteE0.Text = "";
            textNoteF0.Text = "";
            textNoteFS0.Text = "";
            textNoteG0.Text = "";
            textNoteGS0.Text = "";
            textNoteA0.Text = "";
            textNoteAS0.Text = "";
            textNoteB0.Text = "";
            textNoteC1.Text = "";
            textNoteCS1.Text = "";
            textNoteD1.Text = "";
            textNoteDS1.Text = "";
            textNoteE1.Text = "";
            textNoteF1.Text = "";
            textNoteFS1.Text = "";
            textNoteG1.Text = "";
            textNoteGS1.Text = "";
            textNoteA1.Text = "";
            textNoteAS1.Text = "";
            textNoteB1.Text = "";
            textNoteC2.Text = "";
            textNoteCS2.Text = "";
        }

        /// <summary>
        /// Closes the info panel. The labels are refreshed with the current settings, grid2
        /// collapses to height 0, and clearing infoDisplay lets the next timer tick start reading
        /// touches.
        /// </summary>
        private void button1_Click(object sender, RoutedEventArgs e)
        {
            DisplayNotation();
            grid2.Height = 0;
            infoDisplay = false;
        }

        /// <summary>
        /// Acts only while the info panel is open, and opens the platform's review page for this
        /// app.
        /// </summary>
        private void buttonRate_Click(object sender, RoutedEventArgs e)
        {
            if (infoDisplay == true)
            {
                Microsoft.Phone.Tasks.MarketplaceReviewTask objAppReview = new Microsoft.Phone.Tasks.MarketplaceReviewTask();
                objAppReview.Show();
            }
        }

        /// <summary>
        /// Also gated on the info panel; opens a marketplace search with a fixed search term.
        /// </summary>
        private void buttonAd_Click(object sender, RoutedEventArgs e)
        {
            if (infoDisplay == true)
            {
                Microsoft.Phone.Tasks.MarketplaceSearchTask marketplaceSearchTask1 = new Microsoft.Phone.Tasks.MarketplaceSearchTask();

                marketplaceSearchTask1.SearchTerms = "contosoapps";

                marketplaceSearchTask1.Show();
            }
        }

        /// <summary>
        /// Opens the email composer with a fixed recipient and subject, but only while the info
        /// panel is open.
        /// </summary>
        private void button1_Click_1(object sender, RoutedEventArgs e)
        {
            if (infoDisplay == true)
            {
                Microsoft.Phone.Tasks.EmailComposeTask emailComposeTask = new Microsoft.Phone.Tasks.EmailComposeTask();

                emailComposeTask.To = "info@contosoapps.example";
                emailComposeTask.Subject = "AccordionPhone7";

                emailComposeTask.Show();
            }
        }


        /// <summary>
        /// While the keyboard is showing, Back reopens the info panel and cancels navigation, which
        /// also stops touch polling. While the panel is already open, Back is allowed to leave the
        /// page.
        /// </summary>
        protected override void OnBackKeyPress(System.ComponentModel.CancelEventArgs e)
        {

            base.OnBackKeyPress(e);

            if (infoDisplay == true)
            {
                e.Cancel = false;

            }
            else
            {
                // Height 456 restores the panel to the size the constructor gives it.
                grid2.Height = 456;
                infoDisplay = true;
                e.Cancel = true;
            }

        }

        /// <summary>
        /// Settings react only while the info panel is open. The null test covers a call made
        /// before checkBox2 is assigned. The labels are redrawn later, by button1_Click.
        /// </summary>
        private void checkBox1_Checked(object sender, RoutedEventArgs e)
        {
            if (infoDisplay == true)
            {
                notationIsDisplay = true;
                if (checkBox2 != null)
                    checkBox2.Height = 72;
            }
        }

        /// <summary>
        /// Blanks the labels at once and hides the language checkbox.
        /// </summary>
        private void checkBox1_Unchecked(object sender, RoutedEventArgs e)
        {
            if (infoDisplay == true)
            {
                notationIsDisplay = false;
                ClearNotation();
                checkBox2.Height = 0;
            }
        }

        /// <summary>
        /// A checked box selects Do, Re, Mi names and redraws the labels immediately.
        /// </summary>
        private void checkBox2_Checked(object sender, RoutedEventArgs e)
        {
            if (infoDisplay == true)
            {
                notationIsEnglish = false;
                DisplayNotation();
            }
        }

        /// <summary>
        /// An unchecked box returns to letter names and redraws the labels.
        /// </summary>
        private void checkBox2_Unchecked(object sender, RoutedEventArgs e)
        {
            if (infoDisplay == true)
            {
                notationIsEnglish = true;
                DisplayNotation();
            }
        }

        /// <summary>
        /// Opens the marketplace detail page for the application with the given content identifier;
        /// this button is not gated on the info panel.
        /// </summary>
        private void buttonMetronomy_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Phone.Tasks.MarketplaceDetailTask mktplaceTask = new Microsoft.Phone.Tasks.MarketplaceDetailTask();

            mktplaceTask.ContentIdentifier = "00000000-0000-0000-0000-000000000000";
            mktplaceTask.ContentType = Microsoft.Phone.Tasks.MarketplaceContentType.Applications;


            mktplaceTask.Show();

        }
        /// <summary>
        /// Writes the four settings, adding each key on the first save and overwriting it
        /// afterwards. The stored values are bool and int, which RestoreState's casts rely on.
        /// </summary>
        private void SaveState()
{
    // If the entry is not already in the dictionary
    if (!UserConfig.Contains("notationIsDisplay"))
    {
        UserConfig.Add("notationIsDisplay", notationIsDisplay);
    }
    else // update the value in the dictionary
    {
        UserConfig["notationIsDisplay"] = notationIsDisplay;
    }
    // If the entry is not already in the dictionary
    if (!UserConfig.Contains("notationIsEnglish"))
    {
        UserConfig.Add("notationIsEnglish", notationIsEnglish);
    }
    else // update the value in the dictionary
    {
        UserConfig["notationIsEnglish"] = notationIsEnglish;
    }

    // If the entry is not already in the dictionary
    if (!UserConfig.Contains("octave"))
    {
        UserConfig.Add("octave", octave);
    }
    else // update the value in the dictionary
    {
        UserConfig["octave"] = octave;
    }

    // If the entry is not already in the dictionary
    if (!UserConfig.Contains("Instrument"))
    {
        UserConfig.Add("Instrument", Instrument);
    }
    else // update the value in the dictionary
    {
        UserConfig["Instrument"] = Instrument;
    }
}

/// <summary>
/// Overwrites each field only when its key exists, so a first run keeps the field defaults: labels
/// shown, letter names, octave 3 and Instrument 0. The casts unbox, so each entry must hold exactly
/// a bool or an int, as SaveState writes them.
/// </summary>
private void RestoreState()
{
    if (IsolatedStorageSettings.ApplicationSettings.Contains("notationIsDisplay"))
    {
        notationIsDisplay = (bool)IsolatedStorageSettings.ApplicationSettings["notationIsDisplay"];
    }
    if (IsolatedStorageSettings.ApplicationSettings.Contains("notationIsEnglish"))
    {
        notationIsEnglish = (bool)IsolatedStorageSettings.ApplicationSettings["notationIsEnglish"];
    }
    if (IsolatedStorageSettings.ApplicationSettings.Contains("octave"))
    {
        octave = (int)IsolatedStorageSettings.ApplicationSettings["octave"];
    }

    if (IsolatedStorageSettings.ApplicationSettings.Contains("Instrument"))
    {
        Instrument = (int)IsolatedStorageSettings.ApplicationSettings["Instrument"];
    }

    
}
/// <summary>
/// Clearing newPageInstance tells OnNavigatedTo that this object already holds current values.
/// infoDisplay goes into the page's transient State, while SaveState writes the lasting settings.
/// </summary>
protected override void OnNavigatedFrom(System.Windows.Navigation.NavigationEventArgs e)
{
    // Set the page as not new
    newPageInstance = false;

    // Save the page state
    State["infoDisplay"] = infoDisplay;
    SaveState();
    base.OnNavigatedFrom(e);
}

// Check if the page instance is new, and restore state.
protected override void OnNavigatedTo(System.Windows.Navigation.NavigationEventArgs e)
{
    // State is read only for a newly built page; a page object that was merely navigated away from
    // and back to keeps its in-memory infoDisplay.
    if (State.ContainsKey("infoDisplay") && newPageInstance)
    {
        infoDisplay = (bool)State["infoDisplay"];
       
    }
    // Repeats the constructor's read of the settings, then redraws the labels from them.
    RestoreState();
    DisplayNotation();
    // The constructor always opens the panel, so a restored closed state has to collapse it here.
    if (infoDisplay == false)
        grid2.Height = 0;
    base.OnNavigatedTo(e);
}

        private void PhoneApplicationPage_Loaded(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Rebuilds the file names only. The key methods keep playing the instances last loaded by
        /// SampleInitSE until an octave button reloads them.
        /// </summary>
        private void listBox2_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ChangeInstrument();
        }

        /// <summary>
        /// Opens the web browser at a fixed address, whether or not the info panel is open.
        /// </summary>
        private void button3_Click(object sender, RoutedEventArgs e)
        {
             Microsoft.Phone.Tasks.WebBrowserTask webBrowserTask = new Microsoft.Phone.Tasks.WebBrowserTask();

             webBrowserTask.URL = "http://www.contosoapps.example";

             webBrowserTask.Show();
        }

        /// <summary>
        /// Works like button3_Click, but with a different fixed address.
        /// </summary>
        private void button2_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Phone.Tasks.WebBrowserTask webBrowserTask = new Microsoft.Phone.Tasks.WebBrowserTask();

            webBrowserTask.URL = "http://www.facebook.com/pages/Contosoapps/100000000000000?sk=wall";

            webBrowserTask.Show();
        }


    }
}
