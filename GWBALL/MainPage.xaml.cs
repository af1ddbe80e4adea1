/*
 * Runs a single-page LED-matrix dodging game in which a 22 by 16 integer grid in
 * MyMatrix.MatrixLed is drawn onto 21 by 16 XAML rectangles: 1 is a lit obstacle, 3 an unlit cell
 * and 0 the player's cell. A 10 ms touch timer polls the XNA touch panel and maps each finger to
 * one of seven on-screen button zones. It fires push and release handlers only when a zone's state
 * changes. Direction pushes move the player at once, while the three mode buttons start Game A or
 * Game B, pause a running game, or toggle sound. A per-game timer scrolls the rows toward row 0,
 * feeds a new row from MyMatrix.SpaceA, adds to the score, speeds up after each pass, and ends the
 * game when the player meets a lit cell. An info panel (grid2) blocks game input while it is
 * shown; the back key opens it and button1_Click closes it.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using Microsoft.Phone.Controls;
using System.Windows.Threading;
using System.Windows.Media.Imaging;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using System.IO.IsolatedStorage;
using Microsoft.Phone.Tasks;

namespace GWBALL
{
    public partial class MainPage : PhoneApplicationPage
    {
        /// <summary>
        /// Maps grid cells to the XAML rectangles; RefreshScreen fills rows 0 to 20 on first use,
        /// so row 21 of the 22 has no rectangle and whatever it holds is never drawn.
        /// </summary>
        public Rectangle[,] arrayLed = new Rectangle[22, 16];
        /// <summary>
        /// False until RefreshScreen has filled arrayLed, so the long mapping block runs once, on
        /// the first refresh.
        /// </summary>
        public bool FirstArrayInitialisation;
        // Compatibility Multi Touch
        private TouchPanelCapabilities touchCap = TouchPanel.GetCapabilities();
        // Image Button
        public BitmapImage ButtonP = new BitmapImage(new Uri("Pics/ButtonP.png", UriKind.Relative));
        /// <summary>
        /// ButtonP is shown while a direction button is held and ButtonR after release; ModeP and
        /// ModeR do the same for the three mode buttons.
        /// </summary>
        public BitmapImage ButtonR = new BitmapImage(new Uri("Pics/ButtonR.png", UriKind.Relative));
        public BitmapImage ModeP = new BitmapImage(new Uri("Pics/ModeP.png", UriKind.Relative));
        public BitmapImage ModeR = new BitmapImage(new Uri("Pics/ModeR.png", UriKind.Relative));
        // Touch Grid Button
        int[,] TouchGrid = new int[7, 2];
        // Timer
        DispatcherTimer TimerLed = new DispatcherTimer();
        /// <summary>
        /// TimerLed drives the game steps and is replaced for each new game; TimerTouchLed polls
        /// touch input for the page's whole life.
        /// </summary>
        DispatcherTimer TimerTouchLed = new DispatcherTimer();
        // Constructor
        public MainPage()
        {
            InitializeComponent();
            // A height of 480 shows the info panel at startup; button1_Click collapses it to 0 and
            // OnBackKeyPress restores 480.
            grid2.Height = 480;
            // Whatever Restauration leaves in MatrixLed is replaced by the fresh grid allocated a
            // few lines below; InitMatrix refills that grid when a game starts.
            MyMatrix.Restauration();
            // Seeds from the clock; in the default unchecked context the cast keeps only the low
            // 32 bits of the tick count.
            MyMatrix.RandomX = new Random((int)(DateTime.Now.Ticks));
            SupportedOrientations = SupportedPageOrientation.Landscape;
            // Rotating about the centre (0.5, 0.5) lets the 180-degree turn in
            // MainPage_OrientationChanged keep grid1 in the same place on screen.
            grid1.RenderTransformOrigin = new Point(0.5, 0.5);
            OrientationChanged += new EventHandler<OrientationChangedEventArgs>(MainPage_OrientationChanged);
            MyMatrix.MatrixLed = new int[22, 16];
            textScore.Text = "";
            textRecord.Text = "";
            // all x milisecond
            TimerTouchLed = new DispatcherTimer();
            // Touch is sampled every 10 ms regardless of game speed, so presses are still seen
            // while the game timer is stopped or paused.
            TimerTouchLed.Interval = TimeSpan.FromMilliseconds(10);
            TimerTouchLed.Tick += new EventHandler(appgameTouch_Tick);
            TimerTouchLed.Start();

        }
        // Orientation Sample
        private void MainPage_OrientationChanged(object sender, OrientationChangedEventArgs e)
        {
            // LandscapeLeft leaves grid1 unrotated; any other orientation turns it 180 degrees
            // about its centre.
            RotateTransform rt = new RotateTransform();
            if (Orientation == PageOrientation.LandscapeLeft)
                rt.Angle = 0;
            else
                rt.Angle = 180;
            grid1.RenderTransform = rt;
        }
        // Catch System BACK Button
        protected override void OnBackKeyPress(System.ComponentModel.CancelEventArgs e)
        {
            base.OnBackKeyPress(e);
            // While the info panel is hidden, Back reopens it, stops the game timer and cancels
            // navigation; only when the panel is already shown does Back go through.
            if (!MyMatrix.infoDisplay)
            {
                grid2.Height = 480; MyMatrix.infoDisplay = true;
                // isGamePaused is left as it is, so closing the panel with button1_Click resumes a
                // game that was running.
                TimerLed.Stop();
                e.Cancel = true;
            }
            else
                e.Cancel = false;
        }

        // SPACE CONSTRUCTOR
        private void SpaceConstructor()
        {

            // The mute icon is faint (0.1) while sound is on and fully opaque while muted, the
            // same convention M2Push uses.
            if (MyMatrix.SoundEffects == true) MuteIcon.Opacity = 0.1;
            else MuteIcon.Opacity = 1;
            // Space matrix reset
            InitMatrix();
            // Space screen refresh
            RefreshScreen();
            // The player starts at row 5, column 8; PositionSpaceX indexes rows and PositionSpaceY
            // columns of MatrixLed throughout this page.
            MyMatrix.SpacePoint = 0;
            MyMatrix.PositionSpaceX = 5;
            MyMatrix.PositionSpaceY = 8;

            textRecord.Text = MyMatrix.SpacePointRecord.ToString();
            textScore.Text = MyMatrix.SpacePoint.ToString();
            // Avoid a cumulation
            TimerLed = new DispatcherTimer();
            // all x milisecond
            TimerLed.Interval = TimeSpan.FromMilliseconds(MyMatrix.SpeedSpace);
            // The handler goes on the new timer only; earlier games' timers, stopped by GameOver,
            // keep their handler but no longer tick.
            TimerLed.Tick += new EventHandler(appspace_Tick);
            TimerLed.Start();
        }

        // Timer Function
        private void appspace_Tick(object sender, EventArgs e)
        {
            // One game step: advance the world first, then redraw all 21 visible rows so the shift
            // and new row appear together.
            UpdateSpace();
            RefreshScreen();
        }

        // Update Space Function
        private void UpdateSpace()
        {

            // Each step scores 10 in Game A and 20 in Game B; for example 25 steps in Game B give
            // 500 points.
            if (MyMatrix.XMode == false) MyMatrix.SpacePoint += 10;
            else MyMatrix.SpacePoint += 20;
            PlaySound("Move3.wav");
            ScoreLineRefresh();
            // Applies any pending move and redraws the player before the rows shift, so a move and
            // the scroll in the same step are each checked for collision.
            UpdateUserSpace();

            // slide down Matrix
            for (int Y = 1; Y <= 21; Y++)
            {
                // Row Y is copied into row Y-1 for Y from 1 to 21, so row 0's old contents drop
                // off and row 21 is left to be refilled below.
                for (int X = 0; X <= 15; X++)
                {
                    MyMatrix.MatrixLed[Y - 1, X] = MyMatrix.MatrixLed[Y, X];
                    // Any 0 carried along, such as the player's own mark, becomes an unlit 3; the
                    // player's cell is marked again after the shift, so the player stays put while
                    // obstacles move toward row 0.
                    if (MyMatrix.MatrixLed[Y - 1, X] == 0) MyMatrix.MatrixLed[Y - 1, X] = 3;
                }

            }

            // Add new element from the top of Matrix
            if (MyMatrix.XMode == false)
            {
                // Game A copies the current SpaceA row as stored, column 0 into column 0 and so on
                // up to 15.
                for (int X = 0; X <= 15; X++)
                {
                    // Copy LetterIndex in TopMatrix
                    MyMatrix.MatrixLed[21, X] = MyMatrix.SpaceA[MyMatrix.LetterIndex, X];
                }
            }
            else
            {
                // Game B mirrors the row: column X takes SpaceA column 15-X, so column 0 gets
                // stored column 15 and column 15 gets stored column 0.
                for (int X = 0; X <= 15; X++)
                {
                    // Copy LetterIndex in TopMatrix
                    MyMatrix.MatrixLed[21, X] = MyMatrix.SpaceA[MyMatrix.LetterIndex, 15 - X];
                }
            }
            // Reinit the Reading of the letters
            if (MyMatrix.SpaceA[MyMatrix.LetterIndex, 0] == 10)
            {
                // A 10 in column 0 of the current SpaceA row ends the sequence: reading restarts
                // at row 0 and each full pass takes 20 ms off the step interval.
                MyMatrix.LetterIndex = 0;
                MyMatrix.SpeedSpace -= 20;
                // Math.Max keeps the interval from going negative: from 300 ms Game A reaches 0
                // after 15 passes, while Game B goes 150, 130 and so on down to 10, and on the 8th
                // pass -10 is clamped to 0.
                TimerLed.Interval = TimeSpan.FromMilliseconds(Math.Max(0, MyMatrix.SpeedSpace));
            }
            else
                MyMatrix.LetterIndex++;

            // The shift may have brought a lit cell onto the player's row and column, so collision
            // is checked again before the player's mark is written.
            SpaceCollisionDetection();

            // Writes the player's 0 over whatever the shift left in that cell.
            MyMatrix.MatrixLed[MyMatrix.PositionSpaceX, MyMatrix.PositionSpaceY] = 0;
        }

        // Update User Space
        private void UpdateUserSpace()
        {

            // MovingLed holds one pending direction, and each direction case sets it back to stop,
            // so one push gives one step; any other value skips the switch but still runs the
            // collision check and redraw below.
            switch (MyMatrix.MovingLed)
            {
                case ("up"):
                    // Row 0 is the edge in this direction; a push there is used up without moving.
                    if (MyMatrix.PositionSpaceX > 0)
                    {
                        // The cell being left is cleared to 3 before the position changes, so no
                        // stray 0 is left behind; each case does the same.
                        MyMatrix.MatrixLed[MyMatrix.PositionSpaceX, MyMatrix.PositionSpaceY] = 3;
                        MyMatrix.PositionSpaceX = MyMatrix.PositionSpaceX - 1;
                        PlaySound("SpaceShip.wav");
                    }
                    MyMatrix.MovingLed = "stop";
                    break;
                case ("down"):
                    // 20 is the last row with a rectangle, so the player cannot enter row 21,
                    // which only holds the next incoming row.
                    if (MyMatrix.PositionSpaceX < 20)
                    {
                        MyMatrix.MatrixLed[MyMatrix.PositionSpaceX, MyMatrix.PositionSpaceY] = 3;
                        MyMatrix.PositionSpaceX = MyMatrix.PositionSpaceX + 1;
                        PlaySound("SpaceShip.wav");
                    }
                    MyMatrix.MovingLed = "stop";
                    break;
                case ("left"):
                    // Left raises the column index, up to 15.
                    if (MyMatrix.PositionSpaceY < 15)
                    {
                        MyMatrix.MatrixLed[MyMatrix.PositionSpaceX, MyMatrix.PositionSpaceY] = 3;
                        MyMatrix.PositionSpaceY = MyMatrix.PositionSpaceY + 1;
                        PlaySound("SpaceShip.wav");
                    }
                    MyMatrix.MovingLed = "stop";
                    break;
                case ("right"):
                    // Right lowers the column index, down to 0.
                    if (MyMatrix.PositionSpaceY > 0)
                    {
                        MyMatrix.MatrixLed[MyMatrix.PositionSpaceX, MyMatrix.PositionSpaceY] = 3;
                        MyMatrix.PositionSpaceY = MyMatrix.PositionSpaceY - 1;
                        PlaySound("SpaceShip.wav");
                    }
                    MyMatrix.MovingLed = "stop";
                    break;
            }
            // The new cell is checked for a 1 before the player's mark overwrites it, since after
            // that the obstacle value would be gone.
            SpaceCollisionDetection();
            MyMatrix.MatrixLed[MyMatrix.PositionSpaceX, MyMatrix.PositionSpaceY] = 0;
            // Redraws at once so a move from a touch push shows without waiting for the next game
            // step.
            RefreshScreen();
        }

        // Collison Detection Function
        private void SpaceCollisionDetection()
        {
            // Only a value of 1 ends the game; cells holding 3 or 0 can be entered freely.
            if (MyMatrix.MatrixLed[MyMatrix.PositionSpaceX, MyMatrix.PositionSpaceY] == 1)
            {
                SpaceFatalCollision();
                // clear point
                MyMatrix.MatrixLed[MyMatrix.PositionSpaceX, MyMatrix.PositionSpaceY] = 0;
            }
        }

        // End of game
        private void SpaceFatalCollision()
        {
            // Resets the SpaceA read position for the next game; SpeedSpace and the score are
            // reset by the start handlers and SpaceConstructor.
            MyMatrix.LetterIndex = 0;
            // The record is raised before GameOver so the Sauvegarde call there sees the new
            // value; a score equal to the record leaves it unchanged.
            if (MyMatrix.SpacePoint > MyMatrix.SpacePointRecord)
                MyMatrix.SpacePointRecord = MyMatrix.SpacePoint;
            GameOver();
        }

        // Score Info Refresh
        private void ScoreLineRefresh()
        {
            textScore.Text = MyMatrix.SpacePoint.ToString();

        }


        // Multi Touch
        private void appgameTouch_Tick(object sender, EventArgs e)
        {
            // Without a connected touch panel nothing is polled and none of the seven buttons can
            // fire.
            if (touchCap.IsConnected)
            {
                TouchCollection touchCollection = TouchPanel.GetState();

                // TouchGrid column 0 holds this sample's pressed state for the seven zones and
                // column 1 the previous sample's; column 0 is cleared and rebuilt on every poll.
                ResetTouchGrid();
                // Only touch counts of 1 to 4 are read; with five or more fingers down no zone is
                // set, so every zone that was held reports a release.
                if (touchCollection.Count == 1)
                {
                    PositionTouch(touchCollection[0].Position.X, touchCollection[0].Position.Y);
                }
                if (touchCollection.Count == 2)
                {
                    PositionTouch(touchCollection[0].Position.X, touchCollection[0].Position.Y);
                    PositionTouch(touchCollection[1].Position.X, touchCollection[1].Position.Y);
                }
                if (touchCollection.Count == 3)
                {
                    PositionTouch(touchCollection[0].Position.X, touchCollection[0].Position.Y);
                    PositionTouch(touchCollection[1].Position.X, touchCollection[1].Position.Y);
                    PositionTouch(touchCollection[2].Position.X, touchCollection[2].Position.Y);
                }
                if (touchCollection.Count == 4)
                {
                    PositionTouch(touchCollection[0].Position.X, touchCollection[0].Position.Y);
                    PositionTouch(touchCollection[1].Position.X, touchCollection[1].Position.Y);
                    PositionTouch(touchCollection[2].Position.X, touchCollection[2].Position.Y);
                    PositionTouch(touchCollection[3].Position.X, touchCollection[3].Position.Y);

                }
                // Edges are compared before the current state is copied into the previous one, so
                // each press or release fires its handler once per change.
                TouchTick();
                for (int i = 0; i <= 6; i++)
                    TouchGrid[i, 1] = TouchGrid[i, 0];

            }

        }


        // Reseting control
        private void ResetTouchGrid()
        {
            for (int i = 0; i <= 6; i++)
                TouchGrid[i, 0] = 0;
        }


        // Position control
        private void PositionTouch(float TouchPositionX, float TouchPositionY)
        {

            // Zones are inclusive rectangles in touch-panel coordinates and do not overlap; a
            // point outside all of them is ignored. For example (300, 100) falls only in zone 0,
            // which TouchTick sends to ALeft.
            if (TouchPositionX >= 220 && TouchPositionX <= 350 && TouchPositionY >= 50 && TouchPositionY <= 160)
                TouchGrid[0, 0] = 1;

            // Zone 1 is sent to AUp.
            if (TouchPositionX >= 50 && TouchPositionX <= 190 && TouchPositionY >= 50 && TouchPositionY <= 160)
                TouchGrid[1, 0] = 1;

            // Zone 2 is sent to ARight.
            if (TouchPositionX >= 220 && TouchPositionX <= 350 && TouchPositionY >= 620 && TouchPositionY <= 730)
                TouchGrid[2, 0] = 1;

            // Zone 3 is sent to ABottom.
            if (TouchPositionX >= 50 && TouchPositionX <= 190 && TouchPositionY >= 620 && TouchPositionY <= 730)
                TouchGrid[3, 0] = 1;

            // Zone 4 is sent to M1 (start Game A or pause).
            if (TouchPositionX >= 40 && TouchPositionX <= 90 && TouchPositionY >= 230 && TouchPositionY <= 330)
                TouchGrid[4, 0] = 1;

            // Zone 5 is sent to M2 (sound toggle).
            if (TouchPositionX >= 390 && TouchPositionX <= 440 && TouchPositionY >= 50 && TouchPositionY <= 160)
                TouchGrid[5, 0] = 1;

            // Zone 6 is sent to M3 (start Game B or pause).
            if (TouchPositionX >= 40 && TouchPositionX <= 90 && TouchPositionY >= 490 && TouchPositionY <= 590)
                TouchGrid[6, 0] = 1;
        }

        // NoteKey Request
        private void TouchTick()
        {
            // A rise from 0 to 1 counts as a push and a fall from 1 to 0 as a release; a finger
            // held still in a zone fires nothing further.
            if (TouchGrid[0, 0] > TouchGrid[0, 1]) ALeftPush();
            if (TouchGrid[0, 0] < TouchGrid[0, 1]) ALeftRelease();
            if (TouchGrid[1, 0] > TouchGrid[1, 1]) AUpPush();
            if (TouchGrid[1, 0] < TouchGrid[1, 1]) AUpRelease();
            if (TouchGrid[2, 0] > TouchGrid[2, 1]) ARightPush();
            if (TouchGrid[2, 0] < TouchGrid[2, 1]) ARightRelease();
            if (TouchGrid[3, 0] > TouchGrid[3, 1]) ABottomPush();
            if (TouchGrid[3, 0] < TouchGrid[3, 1]) ABottomRelease();
            if (TouchGrid[4, 0] > TouchGrid[4, 1]) M1Push();
            if (TouchGrid[4, 0] < TouchGrid[4, 1]) M1Release();
            if (TouchGrid[5, 0] > TouchGrid[5, 1]) M2Push();
            if (TouchGrid[5, 0] < TouchGrid[5, 1]) M2Release();
            if (TouchGrid[6, 0] > TouchGrid[6, 1]) M3Push();
            if (TouchGrid[6, 0] < TouchGrid[6, 1]) M3Release();
        }
        private void ALeftPush()
        {
            // The pressed image is shown on every push, even when the move is refused because the
            // game is paused, inactive or behind the info panel.
            ALeft.Source = ButtonP;
            // The opposite-direction test compares against MovingLed, which UpdateUserSpace sets
            // back to stop after every direction move.
            if (MyMatrix.MovingLed != "right" && !MyMatrix.isGamePaused && MyMatrix.isGameActive && !MyMatrix.infoDisplay)
            {
                MyMatrix.MovingLed = "left";
                // The move happens immediately instead of waiting for the game step, so the player
                // moves as often as the button is tapped.
                UpdateUserSpace();
            }
        }


        private void ALeftRelease()
        {
            // A release only restores the image; it has no effect on the game, and the other
            // release handlers behave the same way.
            ALeft.Source = ButtonR;
        }

        private void ARightPush()
        {
            ARight.Source = ButtonP;
            if (MyMatrix.MovingLed != "left" && !MyMatrix.isGamePaused && MyMatrix.isGameActive && !MyMatrix.infoDisplay)
            {
                MyMatrix.MovingLed = "right";
                UpdateUserSpace();
            }
        }

        private void ARightRelease()
        {
            ARight.Source = ButtonR;
        }

        private void AUpPush()
        {
            AUp.Source = ButtonP;
            if (MyMatrix.MovingLed != "down" && !MyMatrix.isGamePaused && MyMatrix.isGameActive && !MyMatrix.infoDisplay)
            {
                MyMatrix.MovingLed = "up";
                UpdateUserSpace();
            }
        }
        private void AUpRelease()
        {
            AUp.Source = ButtonR;
        }

        private void ABottomPush()
        {
            ADown.Source = ButtonP;
            // Unlike the other three direction pushes, this one does not test MovingLed before
            // setting it.
            if (!MyMatrix.isGamePaused && MyMatrix.isGameActive && !MyMatrix.infoDisplay)
            {
                MyMatrix.MovingLed = "down";
                UpdateUserSpace();
            }
        }
        private void ABottomRelease()
        {
            ADown.Source = ButtonR;
        }

        private void M1Push()
        {
            // With no game running and the info panel hidden, M1 starts Game A at 300 ms per step;
            // during a game it toggles pause instead.
            if (!MyMatrix.isGameActive && !MyMatrix.infoDisplay)
            {
                MyMatrix.XMode = false;
                MyMatrix.SpeedSpace = 300;
                // SpaceConstructor starts the timer before isGameActive is set, but the first tick
                // only comes one interval later on the same UI thread, after this handler has
                // finished.
                SpaceConstructor();
                MyMatrix.isGameActive = true;
                ModeIcon.Opacity = 1;
                textBlockGame.Text = "GAME A";
                PlaySound("Menu.wav");
            }
            else if (MyMatrix.isGameActive && !MyMatrix.infoDisplay)
            {
                if (!MyMatrix.isGamePaused)
                {
                    // Pausing only stops TimerLed; touch polling goes on, and direction pushes are
                    // refused while isGamePaused is set.
                    TimerLed.Stop();
                    MyMatrix.isGamePaused = true;
                    PlaySound("Pause.wav");
                }
                else
                {
                    TimerLed.Start();
                    MyMatrix.isGamePaused = false;
                    PlaySound("Pause.wav");
                }
            }
            // The pressed image is set at the end of every M1 push, including while the info panel
            // is shown.
            AM1.Source = ModeP;
        }



        private void M1Release()
        {
            AM1.Source = ModeR;
        }


        private void M2Push()
        {
            // Sound is toggled only while the info panel is hidden, but Sauvegarde runs on every
            // M2 push either way.
            if (MyMatrix.SoundEffects && !MyMatrix.infoDisplay) { MyMatrix.SoundEffects = false; MuteIcon.Opacity = 1; }
            else if (!MyMatrix.infoDisplay) { MyMatrix.SoundEffects = true; MuteIcon.Opacity = 0.1; }
            MyMatrix.Sauvegarde();
            AM2.Source = ModeP;
        }

        private void M2Release()
        {
            AM2.Source = ModeR;
        }

        private void M3Push()
        {
            // Works like M1Push but starts Game B, with mirrored rows, 150 ms steps and 20 points
            // per step.
            if (!MyMatrix.isGameActive && !MyMatrix.infoDisplay)
            {
                MyMatrix.XMode = true;
                MyMatrix.SpeedSpace = 150;
                SpaceConstructor();
                MyMatrix.isGameActive = true;
                ModeIcon.Opacity = 1;
                textBlockGame.Text = "GAME B";
                PlaySound("Menu.wav");
            }

            else if (MyMatrix.isGameActive && !MyMatrix.infoDisplay)
            {
                if (!MyMatrix.isGamePaused)
                {
                    TimerLed.Stop();
                    MyMatrix.isGamePaused = true;
                    PlaySound("Pause.wav");
                }
                else
                {
                    TimerLed.Start();
                    MyMatrix.isGamePaused = false;
                    PlaySound("Pause.wav");
                }
            }
            AM3.Source = ModeP;
        }

        private void M3Release()
        {
            AM3.Source = ModeR;
        }

        // End of Game
        private void GameOver()
        {
            // Stopping the timer prevents further steps, but the step that detected the collision
            // still runs to its end in the caller.
            TimerLed.Stop();
            MyMatrix.Sauvegarde();
            // Clearing isGameActive turns M1 and M3 back into start buttons and makes the
            // direction pushes refuse moves.
            MyMatrix.isGameActive = false;
            PlaySound("GameOver.wav");
            // Inverts the 21 drawn rows as a game-over picture: unlit 3 becomes full-opacity 0 and
            // 0 becomes unlit 3, while obstacles (1) stay lit; the hidden row 21 is left alone.
            for (int Y = 0; Y < 21; Y++)
            {
                for (int X = 0; X < 16; X++)
                {
                    switch (MyMatrix.MatrixLed[Y, X])
                    {
                        case 3:
                            MyMatrix.MatrixLed[Y, X] = 0;
                            break;
                        case 1:
                            MyMatrix.MatrixLed[Y, X] = 1;
                            break;
                        case 0:
                            MyMatrix.MatrixLed[Y, X] = 3;
                            break;
                    }
                }
            }
            RefreshScreen();
        }

        // Refresh Led Screen
        public bool RefreshScreen()
        {
            // The 336 named rectangles LEDr_c go to arrayLed[r-1, c-1], so LED1_1 lands at [0, 0]
            // and LED21_16 at [20, 15].
            if (!FirstArrayInitialisation)
            {
                // first initialisation (arrayLed mapping)
                arrayLed[0, 0] = LED1_1;
                arrayLed[0, 1] = LED1_2;
                arrayLed[0, 2] = LED1_3;
                arrayLed[0, 3] = LED1_4;
                arrayLed[0, 4] = LED1_5;
                arrayLed[0, 5] = LED1_6;
                arrayLed[0, 6] = LED1_7;
                arrayLed[0, 7] = LED1_8;
                arrayLed[0, 8] = LED1_9;
                arrayLed[0, 9] = LED1_10;
                arrayLed[0, 10] = LED1_11;
                arrayLed[0, 11] = LED1_12;
                arrayLed[0, 12] = LED1_13;
                arrayLed[0, 13] = LED1_14;
                arrayLed[0, 14] = LED1_15;
                arrayLed[0, 15] = LED1_16;
                arrayLed[1, 0] = LED2_1;
                arrayLed[1, 1] = LED2_2;
                arrayLed[1, 2] = LED2_3;
                arrayLed[1, 3] = LED2_4;
                arrayLed[1, 4] = LED2_5;
                arrayLed[1, 5] = LED2_6;
                arrayLed[1, 6] = LED2_7;
                arrayLed[1, 7] = LED2_8;
                arrayLed[1, 8] = LED2_9;
                arrayLed[1, 9] = LED2_10;
                arrayLed[1, 10] = LED2_11;
                arrayLed[1, 11] = LED2_12;
                arrayLed[1, 12] = LED2_13;
                arrayLed[1, 13] = LED2_14;
                arrayLed[1, 14] = LED2_15;
                arrayLed[1, 15] = LED2_16;
                arrayLed[2, 0] = LED3_1;
                arrayLed[2, 1] = LED3_2;
                arrayLed[2, 2] = LED3_3;
                arrayLed[2, 3] = LED3_4;
                arrayLed[2, 4] = LED3_5;
                arrayLed[2, 5] = LED3_6;
                arrayLed[2, 6] = LED3_7;
                arrayLed[2, 7] = LED3_8;
                arrayLed[2, 8] = LED3_9;
                arrayLed[2, 9] = LED3_10;
                arrayLed[2, 10] = LED3_11;
                arrayLed[2, 11] = LED3_12;
                arrayLed[2, 12] = LED3_13;
                arrayLed[2, 13] = LED3_14;
                arrayLed[2, 14] = LED3_15;
                arrayLed[2, 15] = LED3_16;
                arrayLed[3, 0] = LED4_1;
                arrayLed[3, 1] = LED4_2;
                arrayLed[3, 2] = LED4_3;
                arrayLed[3, 3] = LED4_4;
                arrayLed[3, 4] = LED4_5;
                arrayLed[3, 5] = LED4_6;
                arrayLed[3, 6] = LED4_7;
                arrayLed[3, 7] = LED4_8;
                arrayLed[3, 8] = LED4_9;
                arrayLed[3, 9] = LED4_10;
                arrayLed[3, 10] = LED4_11;
                arrayLed[3, 11] = LED4_12;
                arrayLed[3, 12] = LED4_13;
                arrayLed[3, 13] = LED4_14;
                arrayLed[3, 14] = LED4_15;
                arrayLed[3, 15] = LED4_16;
                arrayLed[4, 0] = LED5_1;
                arrayLed[4, 1] = LED5_2;
                arrayLed[4, 2] = LED5_3;
                arrayLed[4, 3] = LED5_4;
                arrayLed[4, 4] = LED5_5;
                arrayLed[4, 5] = LED5_6;
                arrayLed[4, 6] = LED5_7;
                arrayLed[4, 7] = LED5_8;
                arrayLed[4, 8] = LED5_9;
                arrayLed[4, 9] = LED5_10;
                arrayLed[4, 10] = LED5_11;
                arrayLed[4, 11] = LED5_12;
                arrayLed[4, 12] = LED5_13;
                arrayLed[4, 13] = LED5_14;
                arrayLed[4, 14] = LED5_15;
                arrayLed[4, 15] = LED5_16;
                arrayLed[5, 0] = LED6_1;
                arrayLed[5, 1] = LED6_2;
                arrayLed[5, 2] = LED6_3;
                arrayLed[5, 3] = LED6_4;
                arrayLed[5, 4] = LED6_5;
                arrayLed[5, 5] = LED6_6;
                arrayLed[5, 6] = LED6_7;
                arrayLed[5, 7] = LED6_8;
                arrayLed[5, 8] = LED6_9;
                arrayLed[5, 9] = LED6_10;
                arrayLed[5, 10] = LED6_11;
                arrayLed[5, 11] = LED6_12;
                arrayLed[5, 12] = LED6_13;
                arrayLed[5, 13] = LED6_14;
                arrayLed[5, 14] = LED6_15;
                arrayLed[5, 15] = LED6_16;
                arrayLed[6, 0] = LED7_1;
                arrayLed[6, 1] = LED7_2;
                arrayLed[6, 2] = LED7_3;
                arrayLed[6, 3] = LED7_4;
                arrayLed[6, 4] = LED7_5;
                arrayLed[6, 5] = LED7_6;
                arrayLed[6, 6] = LED7_7;
                arrayLed[6, 7] = LED7_8;
                arrayLed[6, 8] = LED7_9;
                arrayLed[6, 9] = LED7_10;
                arrayLed[6, 10] = LED7_11;
                arrayLed[6, 11] = LED7_12;
                arrayLed[6, 12] = LED7_13;
                arrayLed[6, 13] = LED7_14;
                arrayLed[6, 14] = LED7_15;
                arrayLed[6, 15] = LED7_16;
                arrayLed[7, 0] = LED8_1;
                arrayLed[7, 1] = LED8_2;
                arrayLed[7, 2] = LED8_3;
                arrayLed[7, 3] = LED8_4;
                arrayLed[7, 4] = LED8_5;
                arrayLed[7, 5] = LED8_6;
                arrayLed[7, 6] = LED8_7;
                arrayLed[7, 7] = LED8_8;
                arrayLed[7, 8] = LED8_9;
                arrayLed[7, 9] = LED8_10;
                arrayLed[7, 10] = LED8_11;
                arrayLed[7, 11] = LED8_12;
                arrayLed[7, 12] = LED8_13;
                arrayLed[7, 13] = LED8_14;
                arrayLed[7, 14] = LED8_15;
                arrayLed[7, 15] = LED8_16;
                arrayLed[8, 0] = LED9_1;
                arrayLed[8, 1] = LED9_2;
                arrayLed[8, 2] = LED9_3;
                arrayLed[8, 3] = LED9_4;
                arrayLed[8, 4] = LED9_5;
                arrayLed[8, 5] = LED9_6;
                arrayLed[8, 6] = LED9_7;
                arrayLed[8, 7] = LED9_8;
                arrayLed[8, 8] = LED9_9;
                arrayLed[8, 9] = LED9_10;
                arrayLed[8, 10] = LED9_11;
                arrayLed[8, 11] = LED9_12;
                arrayLed[8, 12] = LED9_13;
                arrayLed[8, 13] = LED9_14;
                arrayLed[8, 14] = LED9_15;
                arrayLed[8, 15] = LED9_16;
                arrayLed[9, 0] = LED10_1;
                arrayLed[9, 1] = LED10_2;
                arrayLed[9, 2] = LED10_3;
                arrayLed[9, 3] = LED10_4;
                arrayLed[9, 4] = LED10_5;
                arrayLed[9, 5] = LED10_6;
                arrayLed[9, 6] = LED10_7;
                arrayLed[9, 7] = LED10_8;
                arrayLed[9, 8] = LED10_9;
                arrayLed[9, 9] = LED10_10;
                arrayLed[9, 10] = LED10_11;
                arrayLed[9, 11] = LED10_12;
                arrayLed[9, 12] = LED10_13;
                arrayLed[9, 13] = LED10_14;
                arrayLed[9, 14] = LED10_15;
                arrayLed[9, 15] = LED10_16;
                arrayLed[10, 0] = LED11_1;
                arrayLed[10, 1] = LED11_2;
                arrayLed[10, 2] = LED11_3;
                arrayLed[10, 3] = LED11_4;
                arrayLed[10, 4] = LED11_5;
                arrayLed[10, 5] = LED11_6;
                arrayLed[10, 6] = LED11_7;
                arrayLed[10, 7] = LED11_8;
                arrayLed[10, 8] = LED11_9;
                arrayLed[10, 9] = LED11_10;
                arrayLed[10, 10] = LED11_11;
                arrayLed[10, 11] = LED11_12;
                arrayLed[10, 12] = LED11_13;
                arrayLed[10, 13] = LED11_14;
                arrayLed[10, 14] = LED11_15;
                arrayLed[10, 15] = LED11_16;
                arrayLed[11, 0] = LED12_1;
                arrayLed[11, 1] = LED12_2;
                arrayLed[11, 2] = LED12_3;
                arrayLed[11, 3] = LED12_4;
                arrayLed[11, 4] = LED12_5;
                arrayLed[11, 5] = LED12_6;
                arrayLed[11, 6] = LED12_7;
                arrayLed[11, 7] = LED12_8;
                arrayLed[11, 8] = LED12_9;
                arrayLed[11, 9] = LED12_10;
                arrayLed[11, 10] = LED12_11;
                arrayLed[11, 11] = LED12_12;
                arrayLed[11, 12] = LED12_13;
                arrayLed[11, 13] = LED12_14;
                arrayLed[11, 14] = LED12_15;
                arrayLed[11, 15] = LED12_16;
                arrayLed[12, 0] = LED13_1;
                arrayLed[12, 1] = LED13_2;
                arrayLed[12, 2] = LED13_3;
                arrayLed[12, 3] = LED13_4;
                arrayLed[12, 4] = LED13_5;
                arrayLed[12, 5] = LED13_6;
                arrayLed[12, 6] = LED13_7;
                arrayLed[12, 7] = LED13_8;
                arrayLed[12, 8] = LED13_9;
                arrayLed[12, 9] = LED13_10;
                arrayLed[12, 10] = LED13_11;
                arrayLed[12, 11] = LED13_12;
                arrayLed[12, 12] = LED13_13;
                arrayLed[12, 13] = LED13_14;
                arrayLed[12, 14] = LED13_15;
                arrayLed[12, 15] = LED13_16;
                arrayLed[13, 0] = LED14_1;
                arrayLed[13, 1] = LED14_2;
                arrayLed[13, 2] = LED14_3;
                arrayLed[13, 3] = LED14_4;
                arrayLed[13, 4] = LED14_5;
                arrayLed[13, 5] = LED14_6;
                arrayLed[13, 6] = LED14_7;
                arrayLed[13, 7] = LED14_8;
                arrayLed[13, 8] = LED14_9;
                arrayLed[13, 9] = LED14_10;
                arrayLed[13, 10] = LED14_11;
                arrayLed[13, 11] = LED14_12;
                arrayLed[13, 12] = LED14_13;
                arrayLed[13, 13] = LED14_14;
                arrayLed[13, 14] = LED14_15;
                arrayLed[13, 15] = LED14_16;
                arrayLed[14, 0] = LED15_1;
                arrayLed[14, 1] = LED15_2;
                arrayLed[14, 2] = LED15_3;
                arrayLed[14, 3] = LED15_4;
                arrayLed[14, 4] = LED15_5;
                arrayLed[14, 5] = LED15_6;
                arrayLed[14, 6] = LED15_7;
                arrayLed[14, 7] = LED15_8;
                arrayLed[14, 8] = LED15_9;
                arrayLed[14, 9] = LED15_10;
                arrayLed[14, 10] = LED15_11;
                arrayLed[14, 11] = LED15_12;
                arrayLed[14, 12] = LED15_13;
                arrayLed[14, 13] = LED15_14;
                arrayLed[14, 14] = LED15_15;
                arrayLed[14, 15] = LED15_16;
                arrayLed[15, 0] = LED16_1;
                arrayLed[15, 1] = LED16_2;
                arrayLed[15, 2] = LED16_3;
                arrayLed[15, 3] = LED16_4;
                arrayLed[15, 4] = LED16_5;
                arrayLed[15, 5] = LED16_6;
                arrayLed[15, 6] = LED16_7;
                arrayLed[15, 7] = LED16_8;
                arrayLed[15, 8] = LED16_9;
                arrayLed[15, 9] = LED16_10;
                arrayLed[15, 10] = LED16_11;
                arrayLed[15, 11] = LED16_12;
                arrayLed[15, 12] = LED16_13;
                arrayLed[15, 13] = LED16_14;
                arrayLed[15, 14] = LED16_15;
                arrayLed[15, 15] = LED16_16;
                arrayLed[16, 0] = LED17_1;
                arrayLed[16, 1] = LED17_2;
                arrayLed[16, 2] = LED17_3;
                arrayLed[16, 3] = LED17_4;
                arrayLed[16, 4] = LED17_5;
                arrayLed[16, 5] = LED17_6;
                arrayLed[16, 6] = LED17_7;
                arrayLed[16, 7] = LED17_8;
                arrayLed[16, 8] = LED17_9;
                arrayLed[16, 9] = LED17_10;
                arrayLed[16, 10] = LED17_11;
                arrayLed[16, 11] = LED17_12;
                arrayLed[16, 12] = LED17_13;
                arrayLed[16, 13] = LED17_14;
                arrayLed[16, 14] = LED17_15;
                arrayLed[16, 15] = LED17_16;
                arrayLed[17, 0] = LED18_1;
                arrayLed[17, 1] = LED18_2;
                arrayLed[17, 2] = LED18_3;
                arrayLed[17, 3] = LED18_4;
                arrayLed[17, 4] = LED18_5;
                arrayLed[17, 5] = LED18_6;
                arrayLed[17, 6] = LED18_7;
                arrayLed[17, 7] = LED18_8;
                arrayLed[17, 8] = LED18_9;
                arrayLed[17, 9] = LED18_10;
                arrayLed[17, 10] = LED18_11;
                arrayLed[17, 11] = LED18_12;
                arrayLed[17, 12] = LED18_13;
                arrayLed[17, 13] = LED18_14;
                arrayLed[17, 14] = LED18_15;
                arrayLed[17, 15] = LED18_16;
                arrayLed[18, 0] = LED19_1;
                arrayLed[18, 1] = LED19_2;
                arrayLed[18, 2] = LED19_3;
                arrayLed[18, 3] = LED19_4;
                arrayLed[18, 4] = LED19_5;
                arrayLed[18, 5] = LED19_6;
                arrayLed[18, 6] = LED19_7;
                arrayLed[18, 7] = LED19_8;
                arrayLed[18, 8] = LED19_9;
                arrayLed[18, 9] = LED19_10;
                arrayLed[18, 10] = LED19_11;
                arrayLed[18, 11] = LED19_12;
                arrayLed[18, 12] = LED19_13;
                arrayLed[18, 13] = LED19_14;
                arrayLed[18, 14] = LED19_15;
                arrayLed[18, 15] = LED19_16;
                arrayLed[19, 0] = LED20_1;
                arrayLed[19, 1] = LED20_2;
                arrayLed[19, 2] = LED20_3;
                arrayLed[19, 3] = LED20_4;
                arrayLed[19, 4] = LED20_5;
                arrayLed[19, 5] = LED20_6;
                arrayLed[19, 6] = LED20_7;
                arrayLed[19, 7] = LED20_8;
                arrayLed[19, 8] = LED20_9;
                arrayLed[19, 9] = LED20_10;
                arrayLed[19, 10] = LED20_11;
                arrayLed[19, 11] = LED20_12;
                arrayLed[19, 12] = LED20_13;
                arrayLed[19, 13] = LED20_14;
                arrayLed[19, 14] = LED20_15;
                arrayLed[19, 15] = LED20_16;
                arrayLed[20, 0] = LED21_1;
                arrayLed[20, 1] = LED21_2;
                arrayLed[20, 2] = LED21_3;
                arrayLed[20, 3] = LED21_4;
                arrayLed[20, 4] = LED21_5;
                arrayLed[20, 5] = LED21_6;
                arrayLed[20, 6] = LED21_7;
                arrayLed[20, 7] = LED21_8;
                arrayLed[20, 8] = LED21_9;
                arrayLed[20, 9] = LED21_10;
                arrayLed[20, 10] = LED21_11;
                arrayLed[20, 11] = LED21_12;
                arrayLed[20, 12] = LED21_13;
                arrayLed[20, 13] = LED21_14;
                arrayLed[20, 14] = LED21_15;
                arrayLed[20, 15] = LED21_16;
                FirstArrayInitialisation = true;
            }
            // Only rows 0 to 20 are drawn; row 21 holds the incoming row until the next shift.
            for (int Y = 0; Y < 21; Y++)
            {
                for (int X = 0; X < 16; X++)
                {
                    // 3 is drawn at opacity 0.1, 1 at 0.5 and 0 at full opacity; any other value
                    // leaves the rectangle as it was.
                    switch (MyMatrix.MatrixLed[Y, X])
                    {
                        case 3:
                            LightOFFled(arrayLed[Y, X]);
                            break;
                        case 1:
                            LightONled(arrayLed[Y, X]);
                            break;
                        case 0:
                            LightSPACEled(arrayLed[Y, X]);
                            break;
                    }
                }
            }
            // Always returns true, and the callers in this page ignore the result.
            return true;
        }

        // Led Light ON
        private void LightONled(Rectangle Led)
        {
            Led.Opacity = 0.5;
        }


        // Led Light OFF
        private void LightOFFled(Rectangle Led)
        {
            Led.Opacity = 0.1;
        }

        // Led SPACE
        private void LightSPACEled(Rectangle Led)
        {
            Led.Opacity = 1;
        }

        public void PlaySound(String Sound)
        {
            // When sound is muted nothing is loaded or played.
            if (MyMatrix.SoundEffects)
            {
                // XNA audio used from a Silverlight page needs FrameworkDispatcher.Update to be
                // pumped before SoundEffect calls.
                FrameworkDispatcher.Update();
                // Loads the named WAV from the Sounds folder of the app package on every call; the
                // stream is disposed once FromStream returns, and Play does not wait for the sound
                // to finish.
                using (var stream = TitleContainer.OpenStream("Sounds/" + Sound))
                    SoundEffect.FromStream(stream).Play();
            }
        }

        // Init Matrix
        private void InitMatrix()
        {
            // Copies all 22 rows, so the hidden row 21 also starts from initWall.
            for (int Y = 0; Y < 22; Y++)
            {
                for (int X = 0; X < 16; X++)
                    MyMatrix.MatrixLed[Y, X] = MyMatrix.initWall[Y, X];
            }
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            // Hides the info panel and restarts the game timer only for a running, unpaused game,
            // so a pause set with M1 or M3 survives a visit to the panel.
            grid2.Height = 0;
            MyMatrix.infoDisplay = false;
            if (MyMatrix.isGameActive && !MyMatrix.isGamePaused) TimerLed.Start();
        }

        private void buttonRate_Click(object sender, RoutedEventArgs e)
        {
            // Opens the store review page only while infoDisplay is set.
            if (MyMatrix.infoDisplay)
            {
                MarketplaceReviewTask marketplaceReviewTask = new MarketplaceReviewTask();
                marketplaceReviewTask.Show();
            }

        }

        private void buttonAd_Click(object sender, RoutedEventArgs e)
        {
            if (MyMatrix.infoDisplay)
            {
                // Opens a store search with fixed search terms, only while infoDisplay is set.
                MarketplaceSearchTask marketplaceSearchTask = new MarketplaceSearchTask();
                marketplaceSearchTask.SearchTerms = "samplestudio";
                marketplaceSearchTask.Show();
            }
        }


        private void button2_Click(object sender, RoutedEventArgs e)
        {
            // Opens the browser at a fixed address; unlike the review, search and email handlers,
            // it does not test infoDisplay.
            WebBrowserTask webBrowserTask = new WebBrowserTask();
            webBrowserTask.URL = "http://www.facebook.com/pages/samplestudio";
            webBrowserTask.Show();
        }

        private void button3_Click(object sender, RoutedEventArgs e)
        {
            // Also opens the browser at a fixed address without testing infoDisplay.
            WebBrowserTask webBrowserTask = new WebBrowserTask();
            webBrowserTask.URL = "http://www.samplestudio.example";
            webBrowserTask.Show();
        }

        private void button1_Click_1(object sender, RoutedEventArgs e)
        {
            // Opens the email composer with a fixed recipient and subject, only while infoDisplay
            // is set; the user still has to send the message.
            if (MyMatrix.infoDisplay)
            {
                EmailComposeTask email = new EmailComposeTask();
                email.To = "info@samplestudio.example";
                email.Subject = "LCDR-ESCAPE IT";
                email.Show();
            }
        }

    }
}
