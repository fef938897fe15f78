/*
 * Runs a timed colour-matching game. The game timer calls rendomColor, which on alternate ticks
 * lights one pair of white circles yellow or turns all eight white again. Clicking a lit circle
 * scores and paints both circles of that pair one random colour, kept in nextButton; clicking the
 * colour circle holding that same brush then scores again. Keys reuse the mouse handlers with a
 * null event argument. Reaching 250, 500 and so on raises the level and speeds the timer, and
 * fifteen lit pairs within one level end the game.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Collections.Generic;
using System.Windows.Shapes;
using System.Windows.Input;
using System.Windows.Threading;

namespace color2
{
    public partial class MainPage : UserControl
    {

        /// <summary>
        /// Game timer. Its Tick runs rendomColor, and start_Click recreates it at 1700 ms for each
        /// game.
        /// </summary>
        DispatcherTimer dTmr;
        /// <summary>
        /// Message timer: once a second it moves textBlock2 into textBlock1 and clears textBlock2,
        /// so a points message moves up one line and then disappears.
        /// </summary>
        DispatcherTimer dTmr2;
        const bool left = false, right = true;
        /// <summary>
        /// Phase of rendomColor: left means the next tick lights a pair, and right means it turns
        /// every circle white.
        /// </summary>
        bool state = left;
        /// <summary>
        /// count is the number of pairs lit since the game started or the level last rose;
        /// colorCount shows 15 minus it.
        /// </summary>
        int score, level, count;       
        Random rnd;
        private List<Brush> brushs;
        private List<Ellipse> whiteEllipses;
        /// <summary>
        /// Colour the player must click next, or brushs[4] (white) when none is pending; it is
        /// compared with Fill by reference.
        /// </summary>
        private Brush nextButton;
        private object locker = new object();
        /// <summary>
        /// Set to 1 by the first KeyDown and cleared by KeyUp, so auto-repeated KeyDown events from
        /// a held key are ignored.
        /// </summary>
        private int buttonPresedCounter = 0;
        
        public MainPage()
        {            
            InitializeComponent();            
            rnd = new Random();
            // Indices 0 to 3 and 4 to 7 form pairs: circle n and circle n + 4 are lit and
            // recoloured together.
            whiteEllipses = new List<Ellipse> { ellipse1, ellipse2, ellipse3, ellipse4, ellipse5, ellipse6, ellipse7, ellipse8 };
            // Indices 0 to 3 are the four playable colours, 4 is white (idle) and 5 is yellow
            // (lit).
            brushs = new List<Brush> { new SolidColorBrush(Colors.Red), new SolidColorBrush(Colors.Green), new SolidColorBrush(Colors.Blue),
                new SolidColorBrush(Colors.Orange), new SolidColorBrush(Colors.White), new SolidColorBrush(Colors.Yellow) };
            // The coloured circles hold the very brushes of brushs, since colours are compared by reference.
            red1.Fill = red2.Fill = brushs[0];
            green1.Fill = green2.Fill = brushs[1];
            blue1.Fill = blue2.Fill = brushs[2];
            orenge1.Fill = orenge2.Fill = brushs[3];
            dTmr2 = new DispatcherTimer();
            dTmr2.Interval = TimeSpan.FromSeconds(1);
            dTmr2.Tick += new EventHandler(dTmr2_Tick);
        }
        #region main
        private void dTmr2_Tick(object sender, EventArgs e)
        {
            textBlock1.Text = textBlock2.Text;
            textBlock2.Text = "";
        }

        /// <summary>
        /// From a fresh start state is left, so the first tick lights a pair (say n = 2: ellipse3
        /// and ellipse7) and count becomes 1. The next tick turns all eight white, so each lit pair
        /// stays for one interval.
        /// </summary>
        private void rendomColor(object sender, EventArgs e)
        {
            // Once fifteen pairs have been lit this level, the game timer stops and the Game Over
            // panel appears.
            if (count == 15)
                endGame();
            
            // A bonus shown on one tick is hidden on the next, so it stays clickable for a single
            // interval.
            if (bonus.Visibility == Visibility.Visible)
            {
                bonus.Visibility = Visibility.Collapsed;
                bonus1.Visibility = Visibility.Collapsed;
            }

            if (state == right)
            {
                foreach (Ellipse el in whiteEllipses)
                {
                    el.Fill = brushs[4];
                }
                // Resetting nextButton means a colour still pending from the last lit pair can no
                // longer be matched.
                nextButton = brushs[4];
                state = !state;
            }
            else
            {
                // rnd.Next(0, 4) yields 0 to 3, so n + 4 stays within the eight circles.
                int n = rnd.Next(0, 4);

                whiteEllipses[n].Fill = whiteEllipses[n + 4].Fill = brushs[5];
                count++;
                // A bonus may appear only on the 4th and 9th lit pair of a level, each time with a
                // one-in-two chance.
                if (count == 4 || count == 9)
                {
                    if (rnd.Next(0, 2) == 1)
                    {                        
                        bonus.Visibility = Visibility.Visible;
                        bonus1.Visibility = Visibility.Visible;
                    }
                }
                colorCount.Text = (15 - count).ToString()+": To go";
                state = !state;
            }
        }

        /// <summary>
        /// Called for both clicks of a round: litCircle is true for the yellow circle and false for
        /// the matching colour circle.
        /// </summary>
        private void updateScore(bool litCircle)
        {
            textBlock1.Text = textBlock2.Text;
            score += 10;
            textBlock2.Text = litCircle? "Points +10" : "Points +20";
            // The pending colour is cleared on either kind of click; after a lit click, the caller
            // sets it again straight away.
            nextButton = brushs[4];
            textScore.Text = "Score: " + score.ToString();
            // Points arrive in steps of 10 here and 40 from the bonus, so the score stays a
            // multiple of 10. Reaching 250 resets count, raises the level and cuts the interval,
            // for example from 1700 to 1650 ms.
            if (score % 250 == 0)
            {
                count = 0;
                level++;
                textLevel.Text = "Level: " + level.ToString();
                levelLabel.Text = "Level: " + level.ToString();
                dTmr.Interval = dTmr.Interval.Subtract(TimeSpan.FromMilliseconds(50));
            }
        }

        /// <summary>
        /// The start button also serves as the Game Over panel; start_Click hides it again.
        /// </summary>
        private void endGame()
        {
            dTmr.Stop();
            startButtonText.Text = "Game Over\nyour score: "+ score.ToString()+"\nTry Again";
            startButton.Visibility = Visibility.Visible;
        }

        private void start_Click(object sender, RoutedEventArgs e)
        {
            dTmr2.Start();
            startButton.Visibility = Visibility.Collapsed;
            if (dTmr != null)
                dTmr.Stop();
            // A fresh timer replaces the stopped one, so a restart always begins at 1700 ms with a
            // single rendomColor handler.
            dTmr = new DispatcherTimer();
            dTmr.Interval = TimeSpan.FromMilliseconds(1700);
            dTmr.Tick += new EventHandler(rendomColor);
            dTmr.Start();
            score = 0;
            level = 1;
            count = 0;
            levelLabel.Text = "Level " + level.ToString();
            textScore.Text = "Score: " + score.ToString();
            textLevel.Text = "Level: " + level.ToString();
            colorCount.Text = (15- count).ToString()+ ":To go";
        }

        /// <summary>
        /// This toggles a running game; before the first start and after Game Over it does nothing.
        /// The info window calls it once on opening and once on closing, so the game pauses and then
        /// resumes.
        /// </summary>
        private void Pause_Click(object sender, RoutedEventArgs e)
        {
            if (dTmr != null && startButton.Visibility == Visibility.Collapsed)
            {
                if (dTmr.IsEnabled)
                {
                    dTmr.Stop();
                }
                else
                {
                    dTmr.Start();
                }
            }
        }
        #endregion
        #region event handlers
                 
        /// <summary>
        /// Shared by every circle and by the keyboard, which passes null, so e is never read.
        /// </summary>
        private void ellipse_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Ellipse ellipse = (Ellipse)sender;
            // A white-group circle that already shows a random colour is ignored; only white or
            // yellow ones go on.
            if ((whiteEllipses.Contains(ellipse)) && !((ellipse.Fill == brushs[4]) || (ellipse.Fill == brushs[5])))
                return;
            if (ellipse.Fill == brushs[5])
            {
                updateScore(true);
                // Finds the partner circle: index 1 gives 5, and index 6 gives 2.
                int n = whiteEllipses.IndexOf(ellipse) + ((whiteEllipses.IndexOf(ellipse) < 4) ? 4 : -4);
                int k = rnd.Next(0, 4);
                // Both circles and nextButton get the same brush instance, so the reference
                // comparison with a colour circle's Fill can later match.
                nextButton = ellipse.Fill = whiteEllipses[n].Fill = brushs[k];

            }
            else
            {
                if (ellipse.Fill == brushs[4])
                    return;
                // With no colour pending, colour circles score nothing.
                if (nextButton == brushs[4])
                    return;
                // A wrong colour is ignored without penalty, and nextButton stays pending.
                if (nextButton == ellipse.Fill)
                {
                    updateScore(false);

                }
            }

        }

        private void bonus_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (bonus.Visibility == Visibility.Visible)
            {
                bonus.Visibility = Visibility.Collapsed;
                bonus1.Visibility = Visibility.Collapsed;
                textBlock1.Text = textBlock2.Text;
                textBlock2.Text = "Points +40";
                // Example: from 230 the score becomes 270, and 270 % 250 = 20, which is below 40,
                // so the block below raises the level.
                score += 40;
                // The bonus can carry the score past a multiple of 250, so it raises the level too.
                if (score % 250 < 40)
                {
                    count = 0;
                    level++;
                    dTmr.Interval = dTmr.Interval.Subtract(TimeSpan.FromMilliseconds(50));
                }
                textScore.Text = "Score: " + score.ToString();                 
                textLevel.Text = "Level: " + level.ToString();                
                levelLabel.Text = "Level " + level.ToString();                
                colorCount.Text = (15- count).ToString()+": To go";
            }
        }

        #region  keyboard events
        /// <summary>
        /// Scoring happens on key release. H, J, K and L click ellipse4 down to ellipse1. A, S, D
        /// and F click the red, green, blue and orange circles and restore the black outline that
        /// KeyDown turned purple.
        /// </summary>
        private void UserControl_KeyUp(object sender, KeyEventArgs e)
        {
            lock(locker)
            {
                // Releasing any key lets the next KeyDown through again.
                if (buttonPresedCounter > 0)
                buttonPresedCounter = 0;
            }            
            if (e.Key.Equals(Key.H))
                ellipse_MouseLeftButtonDown(ellipse4, null);
            if (e.Key.Equals(Key.J))
                ellipse_MouseLeftButtonDown(ellipse3, null);
            if (e.Key.Equals(Key.K))
                ellipse_MouseLeftButtonDown(ellipse2, null);
            if (e.Key.Equals(Key.L))
                ellipse_MouseLeftButtonDown(ellipse1, null);
            if (e.Key.Equals(Key.F))
            {
                orenge1.Stroke = new SolidColorBrush(Colors.Black);
                orenge2.Stroke = new SolidColorBrush(Colors.Black);
                ellipse_MouseLeftButtonDown(orenge2, null);
            }
            if (e.Key.Equals(Key.D))
            {
                blue1.Stroke = new SolidColorBrush(Colors.Black);
                blue2.Stroke = new SolidColorBrush(Colors.Black);
                ellipse_MouseLeftButtonDown(blue2, null);
            }
            if (e.Key.Equals(Key.S))
            {
                green1.Stroke = new SolidColorBrush(Colors.Black);
                green2.Stroke = new SolidColorBrush(Colors.Black);
                ellipse_MouseLeftButtonDown(green2, null);
            }
            if (e.Key.Equals(Key.A))
            {
                red1.Stroke = new SolidColorBrush(Colors.Black);
                red2.Stroke = new SolidColorBrush(Colors.Black);
                ellipse_MouseLeftButtonDown(red2, null);
            }
            if (e.Key.Equals(Key.Space))
                bonus_MouseLeftButtonDown(bonus1, null);
            if (e.Key.Equals(Key.Enter))
                start_Click(sender, null);
            if (e.Key.Equals(Key.P) || e.Key.Equals(Key.I))
                info_Click(sender, null);
        }
        /// <summary>
        /// Only highlights the pressed colour's circles; any scoring waits for KeyUp.
        /// </summary>
        private void UserControl_KeyDown(object sender, KeyEventArgs e)
        {
            lock (locker)
            {
                if (buttonPresedCounter > 0)
                    return;
                buttonPresedCounter++;                
            }
            
            if (e.Key.Equals(Key.F))
            {
                orenge1.Stroke = new SolidColorBrush(Colors.Purple);
                orenge2.Stroke = new SolidColorBrush(Colors.Purple);
            }
            if (e.Key.Equals(Key.D))
            {
                blue1.Stroke = new SolidColorBrush(Colors.Purple);
                blue2.Stroke = new SolidColorBrush(Colors.Purple);
            }
            if (e.Key.Equals(Key.S))
            {
                green1.Stroke = new SolidColorBrush(Colors.Purple);
                green2.Stroke = new SolidColorBrush(Colors.Purple);
            }
            if (e.Key.Equals(Key.A))
            {
                red1.Stroke = new SolidColorBrush(Colors.Purple);
                red2.Stroke = new SolidColorBrush(Colors.Purple);
            }
        }
        
        #endregion

        #endregion

        /// <summary>
        /// Lets a click on the start panel begin a game, just as the button does.
        /// </summary>
        private void start_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            start_Click(sender, null);
        }

        private void info_Click(object sender, RoutedEventArgs e)
        {
            Pause_Click(sender, e);
            // Show returns without waiting, so the game is resumed only through the Closed
            // handler.
            ChildWindow cWindow = new color2.info();            
            cWindow.Closed += new EventHandler(cWindow_Closed);
            cWindow.Show(); 
        }

        private void cWindow_Closed(object sender, EventArgs e)
        {
            Pause_Click(sender, null);
        }
    }
}
