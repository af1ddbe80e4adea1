using System;
using System.IO.IsolatedStorage;
using System.Linq;
using Microsoft.Phone.Controls;
using PhoneStandIn;
using Xunit;

namespace Tests
{
    // GWBALL, "LCDR-ESCAPE IT": touch zones in the panel's portrait pixels, as PositionTouch reads them
    public class GwballTests : PhoneTest
    {
        /// <summary>
        /// Up and Down share x 120, Left and Right x 280; y 100 lies at one end of the panel and y
        /// 680 at the other.
        /// </summary>
        static readonly float[] Up = { 120, 100 }, Left = { 280, 100 }, Right = { 280, 680 }, Down = { 120, 680 };
        /// <summary>
        /// M1 starts game A and pauses, M3 starts game B and resumes play, M2 switches the sound.
        /// </summary>
        static readonly float[] M1 = { 60, 280 }, M2 = { 410, 100 }, M3 = { 60, 540 };

        public GwballTests() : base("GWBALL")
        {
        }

        // The LED field as the screen shows it, a row a line
        static string[] Field()
        {
            // Only rows of exactly 16 LEDs are kept: '#' at full light, 'o' lit, '.' off; every
            // other line of Show is dropped.
            return Phone.Show().Split(Environment.NewLine).Where(line => line.Length == 16 && line.All(led => "#o.".Contains(led))).ToArray();
        }

        // Row and screen column of the ship, the LED at full light
        static (int, int) Ship()
        {
            string[] field = Field();
            // With no '#', FindIndex gives -1 and the indexing throws; after a crash row 0 is all
            // '#', so this no longer finds the ship.
            int row = Array.FindIndex(field, line => line.Contains('#'));
            return (row, field[row].IndexOf('#'));
        }

        static void StartGame(float[] zone)
        {
            Phone.Tap("button1");
            Press(zone);
        }

        // Right twice puts the ship in the start wall, which meets it on the ninth row scrolled
        static void Crash()
        {
            // From column 7 two Rights reach column 9, just past the three-LED gap at columns 6 to
            // 8.
            Press(Right);
            Press(Right);
            // The wall stands on row 11 after three rows and climbs a row each step, so it reaches
            // row 5 after nine; 3000 ms covers them.
            Phone.Wait(3000);
        }

        [Fact]
        public void LaunchShowsTheInfoPanelWithScoreAndRecordBlank()
        {
            Assert.Equal(480, Height("grid2"));
            Assert.Equal("", Text("textScore"));
            Assert.Equal("", Text("textRecord"));
        }

        [Fact]
        public void PlayHidesTheInfoPanel()
        {
            Phone.Tap("button1");
            Assert.Equal(0, Height("grid2"));
        }

        [Fact]
        public void GameAScrollsARowEvery300MillisecondsForTenPoints()
        {
            StartGame(M1);
            // Counting the press's 40 ms, three 300 ms steps fit: 30 points and three Move3
            // sounds.
            Phone.Wait(900);
            Assert.Equal("GAME A", Text("textBlockGame"));
            Assert.Equal("30", Text("textScore"));
            Assert.Equal("0", Text("textRecord"));
            string[] field = Field();
            Assert.Equal(".......#........", field[5]);
            Assert.Equal("oooooo...ooooooo", field[11]);
            Assert.Equal(".oooo...........", field[19]);
            Assert.Equal(".o..............", field[20]);
            Assert.Equal(3, Printed().Count(line => line == "sound Sounds/Move3.wav"));
            AssertClosed("Sounds/Move3.wav");
        }

        [Fact]
        public void GameBMirrorsTheLettersEvery150MillisecondsForTwentyPoints()
        {
            StartGame(M3);
            // Counting the press's 40 ms, three 150 ms steps fit, at 20 points each: 60.
            Phone.Wait(430);
            Assert.Equal("GAME B", Text("textBlockGame"));
            Assert.Equal("60", Text("textScore"));
            Assert.Equal("...........oooo.", Field()[19]);
            Assert.Equal("..............o.", Field()[20]);
        }

        [Fact]
        public void EachPassOfTheLettersSpeedsTheFieldUpUntilItRunsFlatOut()
        {
            StartGame(M3);
            Phone.Wait(1500);
            // Past the start wall, onto the edge column that game B's letters never light
            for (int i = 0; i < 8; i++)
                Press(Right);
            Phone.Wait(6000);
            int score = int.Parse(Text("textScore"));
            Phone.Wait(1300);
            Assert.Equal(score + 200, int.Parse(Text("textScore")));
            Phone.Wait(30000);
            score = int.Parse(Text("textScore"));
            Phone.Wait(100);
            // At least 200 points in 100 ms is at least ten steps of 20, one each 10 ms or faster.
            Assert.True(int.Parse(Text("textScore")) >= score + 200);
        }

        [Fact]
        public void PauseStopsTheFieldAndTheShipUntilPressedAgain()
        {
            StartGame(M1);
            Phone.Wait(300);
            // Paused after one row; Up must leave the ship on its start LED (5, 7) and 1000 ms
            // must add no row.
            Press(M1);
            Press(Up);
            Phone.Wait(1000);
            Assert.Equal("10", Text("textScore"));
            Assert.Equal((5, 7), Ship());
            Press(M3);
            Phone.Wait(300);
            Assert.Equal("20", Text("textScore"));
            Assert.Equal(2, Printed().Count(line => line == "sound Sounds/Pause.wav"));
        }

        [Fact]
        public void ArrowsMoveTheShipOneLedWithinTheField()
        {
            StartGame(M1);
            Press(Up);
            Assert.Equal((4, 7), Ship());
            Press(Left);
            Assert.Equal((4, 6), Ship());
            Press(Down);
            Press(Right);
            Assert.Equal((5, 7), Ship());
            Assert.Equal(4, Printed().Count(line => line == "sound Sounds/SpaceShip.wav"));
            // From (5, 7) five Ups and seven Lefts reach the corner; the extra press of each shows
            // the ship stops at the edge.
            for (int i = 0; i < 6; i++)
                Press(Up);
            for (int i = 0; i < 8; i++)
                Press(Left);
            Assert.Equal((0, 0), Ship());
            Assert.True(Shows("ALeft Pics/ButtonR.png"));
        }

        [Fact]
        public void CrashEndsTheGameAndKeepsTheRecordOnlyWhenBeaten()
        {
            StartGame(M1);
            Crash();
            Assert.Equal("90", Text("textScore"));
            string[] field = Field();
            Assert.Equal("################", field[0]);
            Assert.Equal("oooooo####oooooo", field[5]);
            Assert.Equal("sound Sounds/GameOver.wav", Printed().Last());
            Assert.Equal(90, IsolatedStorageSettings.ApplicationSettings["SpacePointRecord"]);

            Press(M1);
            Assert.Equal("90", Text("textRecord"));
            // Three Downs put the ship on row 8, which the wall reaches after six rows: 60, short
            // of the kept 90.
            Press(Down);
            Press(Down);
            Press(Down);
            Crash();
            Assert.Equal("60", Text("textScore"));
            Assert.Equal(90, IsolatedStorageSettings.ApplicationSettings["SpacePointRecord"]);

            // On the info panel, the mode zone neither starts the ended game again nor pauses the next one
            Phone.Back();
            Press(M1);
            Press(M1);
            Phone.Wait(1000);
            Assert.Equal("60", Text("textScore"));
            Press(M1);
            Phone.Tap("button1");
            Press(M1);
            Press(Up);
            Assert.Equal((4, 7), Ship());
        }

        [Fact]
        public void SoundZoneMutesAndUnmutesAndIsSaved()
        {
            StartGame(M1);
            Press(M2);
            Assert.True(Shows("MuteIcon Pics/Mute.png"));
            Assert.Equal(false, IsolatedStorageSettings.ApplicationSettings["SoundEffects"]);
            int printed = Printed().Length;
            Phone.Wait(1000);
            Press(Up);
            Assert.Equal(printed, Printed().Length);
            Press(M2);
            Assert.True(Shows("MuteIcon Pics/Mute.png opacity 0.1"));
            Phone.Wait(300);
            Assert.Equal("sound Sounds/Move3.wav", Printed().Last());

            // The info panel leaves the sound as it is
            Press(M2);
            Phone.Back();
            Press(M2);
            Assert.True(Shows("MuteIcon Pics/Mute.png"));
        }

        [Fact]
        public void RecordAndSoundSettingLastToTheNextLaunch()
        {
            StartGame(M1);
            Crash();
            Press(M2);
            Phone.Back();
            Phone.Back();
            Phone.Launch("GWBALL");
            // Cleared so that only the second launch is checked: the saved mute must keep it
            // silent.
            Output.GetStringBuilder().Clear();
            StartGame(M1);
            Phone.Wait(300);
            Assert.Equal("90", Text("textRecord"));
            Assert.True(Shows("MuteIcon Pics/Mute.png"));
            Assert.Empty(Printed());
        }

        [Fact]
        public void BackInPlayShowsTheInfoPanelAndOnTheInfoPanelLeaves()
        {
            StartGame(M1);
            Phone.Wait(300);
            // False means Back was handled by showing the panel; true, on the panel, means the app
            // left.
            Assert.False(Phone.Back());
            Assert.Equal(480, Height("grid2"));
            // The game waits behind the panel and goes on with play
            Phone.Wait(3000);
            Assert.Equal("10", Text("textScore"));
            Phone.Tap("button1");
            Phone.Wait(300);
            Assert.Equal("20", Text("textScore"));
            Assert.False(Phone.Back());
            Assert.True(Phone.Back());
            Assert.Equal("exit", Printed().Last());
        }

        [Fact]
        public void TurningThePhoneTurnsThePlayArea()
        {
            Phone.Rotate(PageOrientation.LandscapeRight);
            Assert.True(Shows("grid1 rotation 180"));
            Phone.Rotate(PageOrientation.LandscapeLeft);
            Assert.True(Shows("grid1 rotation 0"));
        }

        [Fact]
        public void InfoPanelLinksLaunchAndRateMoreAppsAndMailOnlyWhileItShows()
        {
            foreach (string button in new[] { "buttonRate", "buttonAd", "buttonMail", "button2", "button3" })
                Phone.Tap(button);
            Phone.Tap("button1");
            foreach (string button in new[] { "buttonRate", "buttonAd", "buttonMail", "button3" })
                Phone.Tap(button);
            Assert.Equal(new[]
            {
                "launch MarketplaceReviewTask",
                "launch MarketplaceSearchTask SearchTerms=samplestudio",
                "launch EmailComposeTask To=info@samplestudio.example Subject=LCDR-ESCAPE IT",
                "launch WebBrowserTask URL=http://www.facebook.com/pages/samplestudio",
                "launch WebBrowserTask URL=http://www.samplestudio.example",
                "launch WebBrowserTask URL=http://www.samplestudio.example"
            }, Printed());
        }

        [Fact]
        public void FourFingersAtOnceEachPressTheirZone()
        {
            StartGame(M1);
            // Four fingers stay down through the wait with no Release: Up and Left both move the
            // ship, from (5, 7) to (4, 6).
            Phone.Touch(Up[0], Up[1], Left[0], Left[1], M2[0], M2[1], M3[0], M3[1]);
            Phone.Wait(1000);
            Assert.True(Shows("AUp Pics/ButtonP.png"));
            Assert.True(Shows("ALeft Pics/ButtonP.png"));
            Assert.True(Shows("AM2 Pics/ModeP.png"));
            Assert.True(Shows("AM3 Pics/ModeP.png"));
            Assert.Equal((4, 6), Ship());
            Assert.True(Shows("MuteIcon Pics/Mute.png"));
            Assert.Equal("0", Text("textScore"));
        }
    }
}
