using System.IO.IsolatedStorage;
using System.Linq;
using Microsoft.Phone.Controls;
using PhoneStandIn;
using Xunit;

namespace Tests
{
    // PIANOSAM2, "AccordionPhone7": key zones in the panel's portrait pixels, as PositionNote reads them
    public class PianoTests : PhoneTest
    {
        /// <summary>
        /// Each key point is an x, y pair; Touch takes several flat pairs at once, so four keys can
        /// be held together.
        /// </summary>
        static readonly float[] A2 = { 425, 150 }, G2 = { 320, 200 }, FSharp2 = { 425, 250 }, CSharp3 = { 320, 25 };

        public PianoTests() : base("PIANOSAM2")
        {
        }

        /// <summary>
        /// The first Back at the keyboard only returns to the info panel, and the second leaves the
        /// app, so two presses also cover leaving from the keyboard.
        /// </summary>
        static void Leave()
        {
            Phone.Back();
            Phone.Back();
        }

        [Fact]
        public void LaunchShowsTheInfoPanelWithTheKeyNamesInCDE()
        {
            // At launch the info panel is open at full height, and the note names start at octave
            // three.
            Assert.Equal(456, Height("grid2"));
            Assert.True(Shows("checkBox1 checked"));
            Assert.True(Shows("checkBox2 unchecked height 72"));
            Assert.Equal("C#3", Text("textNoteCS0"));
            Assert.Equal("B3", Text("textNoteB0"));
            Assert.Equal("C4", Text("textNoteC1"));
            Assert.Equal("C#5", Text("textNoteCS2"));
            // The sample must be openable with no sharing, so no stream from launch may still hold
            // it.
            AssertClosed("Samples/Accordion/3.wav");
        }

        [Fact]
        public void PlayHidesTheInfoPanelAndShowsTheKeyNames()
        {
            Phone.Tap("checkBox1");
            Phone.Tap("checkBox1");
            // After checkBox1 is switched off and on again, the A name stays empty until Play
            // fills the names in.
            Assert.Equal("", Text("textNoteA0"));
            Phone.Tap("button1");
            Assert.Equal(0, Height("grid2"));
            Assert.Equal("A3", Text("textNoteA0"));
        }

        [Fact]
        public void KeyShowsPressedAndPlaysItsSampleUntilLifted()
        {
            Phone.Tap("button1");
            Phone.Touch(A2);
            Phone.Wait(1000);
            Assert.True(Shows("NoteA2 Pictures/ButtonWhiteON.png"));
            // The sample starts only once, although the finger is held for a whole second.
            Assert.Equal(new[] { "sound Samples/Accordion/23.wav" }, Printed());
            Phone.Release();
            Phone.Wait(20);
            Assert.True(Shows("NoteA2 Pictures/ButtonWhiteOFF.png"));
            Assert.Equal("sound stop Samples/Accordion/23.wav", Printed().Last());
        }

        [Fact]
        public void FourKeysSoundAtOnce()
        {
            Phone.Tap("button1");
            Phone.Touch(A2[0], A2[1], G2[0], G2[1], FSharp2[0], FSharp2[1], CSharp3[0], CSharp3[1]);
            Phone.Wait(20);
            Assert.True(Shows("NoteA2 Pictures/ButtonWhiteON.png"));
            Assert.True(Shows("NoteG2 Pictures/ButtonWhiteON.png"));
            Assert.True(Shows("NoteFSharp2 Pictures/ButtonBlackON.png"));
            Assert.True(Shows("NoteCSharp3 Pictures/ButtonBlackON.png"));
            // Four distinct sound lines mean each key played its own sample.
            Assert.Equal(4, Printed().Distinct().Count());
        }

        [Fact]
        public void NoKeySoundsWhileTheInfoPanelShows()
        {
            // A finger that is already down when Play hides the panel does not sound either, and
            // neither does a new touch after Back reopens the panel.
            Phone.Touch(A2);
            Phone.Wait(20);
            Phone.Tap("button1");
            Phone.Release();
            Phone.Wait(20);
            Phone.Back();
            Phone.Touch(A2);
            Phone.Wait(20);
            Assert.True(Shows("NoteA2 Pictures/ButtonWhiteOFF.png"));
            Assert.Empty(Printed());
        }

        [Fact]
        public void OctaveButtonsRenameAndRetuneTheKeysWithinTwoToSixAndReleaseEveryNote()
        {
            Phone.Tap("button1");
            Phone.Touch(A2);
            Phone.Wait(20);
            // Changing the octave lifts the held A2 and stops its sample before the keys are
            // renamed.
            Phone.Tap("OctaveUp");
            Assert.True(Shows("NoteA2 Pictures/ButtonWhiteOFF.png"));
            Assert.Equal("sound stop Samples/Accordion/23.wav", Printed().Last());
            Assert.Equal("C#4", Text("textNoteCS0"));
            Assert.Equal("C#6", Text("textNoteCS2"));
            Press(G2);
            // Press ends with a release, so the last line is the stop and the one before it is the
            // start.
            Assert.Equal("sound Samples/Accordion/33.wav", Printed()[^2]);
            // From octave 4, five more taps would reach 9, but the names stop at C#6.
            for (int i = 0; i < 5; i++)
                Phone.Tap("OctaveUp");
            Assert.Equal("C#6", Text("textNoteCS0"));
            Press(CSharp3);
            Assert.Equal("sound Samples/Accordion/63.wav", Printed()[^2]);
            // Nine taps down from 6 would reach -3, but the names stop at C#2.
            for (int i = 0; i < 9; i++)
                Phone.Tap("OctaveDown");
            Assert.Equal("C#2", Text("textNoteCS0"));
            Press(CSharp3);
            Assert.Equal("sound Samples/Accordion/15.wav", Printed()[^2]);
        }

        [Fact]
        public void CheckBoxesShowOrClearTheNamesAndSwitchToDoReMi()
        {
            // Do-re-mi names keep the octave number, and Sol# stands for G#.
            Phone.Tap("checkBox2");
            Assert.Equal("Do#3", Text("textNoteCS0"));
            Assert.Equal("Sol#4", Text("textNoteGS1"));
            Assert.Equal("Do5", Text("textNoteC2"));
            Phone.Tap("checkBox2");
            Assert.Equal("G#4", Text("textNoteGS1"));
            Phone.Tap("checkBox1");
            Assert.Equal("", Text("textNoteGS1"));
            // Clearing the names also hides checkBox2 by setting its height to 0.
            Assert.True(Shows("checkBox2 unchecked height 0"));
            Phone.Tap("checkBox1");
            Assert.True(Shows("checkBox2 unchecked height 72"));
        }

        [Fact]
        public void SettingsAreSavedOnLeavingAndReadBackAtLaunch()
        {
            Phone.Tap("checkBox2");
            Phone.Tap("button1");
            Phone.Tap("OctaveUp");
            Phone.Tap("OctaveUp");
            Leave();
            Phone.Launch("PIANOSAM2");
            // Do-re-mi and the octave raised twice, from 3 to 5, survive leaving and launching
            // again.
            Assert.True(Shows("checkBox2 checked height 72"));
            Assert.Equal("Do#5", Text("textNoteCS0"));
            // The instrument is saved as well, and it still holds 0 because no other instrument
            // was chosen.
            Assert.Equal(0, IsolatedStorageSettings.ApplicationSettings["Instrument"]);

            Phone.Tap("checkBox1");
            Leave();
            Phone.Launch("PIANOSAM2");
            Assert.True(Shows("checkBox1 unchecked"));
            // checkBox2 stays checked but hidden while the names are switched off.
            Assert.True(Shows("checkBox2 checked height 0"));
            Assert.Equal("", Text("textNoteCS0"));
        }

        [Fact]
        public void BackAtTheKeyboardShowsTheInfoPanelAndOnThePanelLeaves()
        {
            Phone.Tap("button1");
            // Back returns false while it only reopens the panel, and true when it leaves, which
            // prints "exit".
            Assert.False(Phone.Back());
            Assert.Equal(456, Height("grid2"));
            Assert.True(Phone.Back());
            Assert.Equal("exit", Printed().Last());
        }

        [Fact]
        public void TurningThePhoneTurnsThePageTheNamesTheAdAndTheMetronome()
        {
            // LandscapeRight turns the page, the names, the ad and the metronome by 180 degrees,
            // and LandscapeLeft turns the ad back to 0.
            Phone.Rotate(PageOrientation.LandscapeRight);
            Assert.True(Shows("grid1 rotation 180"));
            Assert.True(Shows("textNoteA0 \"A3\" rotation 180"));
            Assert.True(Shows("adControl rotation 180"));
            Assert.True(Shows("imageMetronom Pictures/Metronom.png rotation 180"));
            Phone.Rotate(PageOrientation.LandscapeLeft);
            Assert.True(Shows("adControl rotation 0"));
        }

        [Fact]
        public void InfoPanelLinksLaunchAndRateMoreAppsAndMailOnlyWhileItShows()
        {
            // All six panel buttons launch their tasks while the panel shows.
            foreach (string button in new[] { "buttonRate", "buttonAd", "buttonMail", "button3", "button2", "buttonMetronomy" })
                Phone.Tap(button);
            Phone.Tap("button1");
            // Of these four taps after Play, only the last launches anything again, which is the
            // seventh expected line.
            foreach (string button in new[] { "buttonRate", "buttonAd", "buttonMail", "button3" })
                Phone.Tap(button);
            Assert.Equal(new[]
            {
                "launch MarketplaceReviewTask",
                "launch MarketplaceSearchTask SearchTerms=contosoapps",
                "launch EmailComposeTask To=info@contosoapps.example Subject=AccordionPhone7",
                "launch WebBrowserTask URL=http://www.contosoapps.example",
                "launch WebBrowserTask URL=http://www.facebook.com/pages/Contosoapps/100000000000000?sk=wall",
                "launch MarketplaceDetailTask ContentIdentifier=00000000-0000-0000-0000-000000000000 ContentType=Applications",
                "launch WebBrowserTask URL=http://www.contosoapps.example"
            }, Printed());
        }

        [Fact]
        public void ChoosingAccordionKeepsTheAccordionSamples()
        {
            // Picking from listBox2 still plays from the accordion sample folder.
            Phone.Tap("listBox2");
            Phone.Tap("button1");
            Phone.Touch(CSharp3);
            Phone.Wait(20);
            Assert.Equal(new[] { "sound Samples/Accordion/27.wav" }, Printed());
        }
    }
}
