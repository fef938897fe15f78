using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Shapes;
using Silverlight;
using Xunit;

// Every test starts the app on the one static page, so none may run beside another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace color2.Tests
{
    public class GameTests
    {
        /// <summary>
        /// Keys for the top row from the left, so TopKeys[top] hits the circle that Fill(top) and
        /// Lit() index.
        /// </summary>
        static readonly Key[] TopKeys = { Key.H, Key.J, Key.K, Key.L };
        /// <summary>
        /// Maps the fill a hit asks for to the key that answers it and to the name prefix of its
        /// two colour circles; a Blue fill, for example, is answered by D and shown on blue1 and
        /// blue2.
        /// </summary>
        static readonly Dictionary<string, (Key Key, string Name)> Colours = new()
        {
            ["Red"] = (Key.A, "red"), ["Green"] = (Key.S, "green"), ["Blue"] = (Key.D, "blue"), ["Orange"] = (Key.F, "orenge"),
        };

        readonly App app = new App();
        readonly Plugin plugin;

        public GameTests() => plugin = new Plugin(app);

        FrameworkElement Page => (FrameworkElement)app.RootVisual;
        string Text(string name) => ((TextBlock)Page.FindName(name)).Text;
        // Top row from the left: ellipse4 (H) to ellipse1 (L); the mirror of ellipse4 is ellipse8.
        string Fill(int top, int row = 0) => ((Shape)Page.FindName("ellipse" + (4 - top + 4 * row))).Fill.ToString();
        /// <summary>
        /// Index of the yellow circle in the top row, or -1 when none is lit; a lit ellipse2 gives
        /// 2.
        /// </summary>
        int Lit() => Array.FindIndex(new[] { 0, 1, 2, 3 }, top => Fill(top) == "Yellow");
        /// <summary>
        /// Ticks due within one Advance all run, in time order, so Tick(n) steps n whole level-1
        /// rounds.
        /// </summary>
        void Tick(int ticks = 1) => plugin.Advance(TimeSpan.FromMilliseconds(1700 * ticks));

        void Press(Key key)
        {
            plugin.KeyDown(key);
            plugin.KeyUp(key);
        }

        /// <summary>Lights a pair and hits it, then the colour it asks for: 20 points, two ticks; and a shown bonus if asked.</summary>
        void PlayPair(bool takeBonus = false)
        {
            Tick();
            int lit = Lit();
            Press(TopKeys[lit]);
            Press(Colours[Fill(lit)].Key);
            // Space is pressed only when a gold bonus is on the board.
            if (takeBonus && plugin.Screen.Contains("bonus=Gold"))
                Press(Key.Space);
            Tick();
        }

        [Fact]
        public void The_plug_in_starts_the_app_on_the_launch_screen()
        {
            // The start rectangle's White stroke is listed because Screen leaves out only black
            // strokes.
            Assert.Equal(
                "Score: 0 Level: 1 15: To go [Info]\n" +
                "Level 1\n" +
                "ellipse4=White ellipse3=White ellipse2=White ellipse1=White orenge2=Orange blue2=Blue green2=Green red2=Red\n" +
                "ellipse8=White ellipse7=White ellipse6=White ellipse5=White orenge1=Orange blue1=Blue green1=Green red1=Red\n" +
                "start=DarkSlateBlue stroke=White\n" +
                "Start", plugin.Screen);
        }

        [Fact]
        public void A_click_on_start_begins_a_game_and_Enter_restarts_it_after_game_over()
        {
            Assert.True(plugin.Click("start"));
            Assert.Equal(Visibility.Collapsed, ((Grid)Page.FindName("startButton")).Visibility);
            PlayPair();
            // PlayPair used two ticks, so 28 more make the thirty that end the game on its 20
            // points.
            Tick(28);
            Assert.Equal("Game Over\nyour score: 20\nTry Again", Text("startButtonText"));

            // Enter restarts from game over: the score is back to 0, and the next tick starts a
            // fresh count.
            Press(Key.Enter);
            Assert.DoesNotContain("Game Over", plugin.Screen);
            Assert.Equal("Score: 0", Text("textScore"));
            Tick();
            Assert.Equal("14: To go", Text("colorCount"));
        }

        [Fact]
        public void Rounds_light_a_mirrored_pair_then_reset_and_end_on_the_tick_after_the_fifteenth()
        {
            Press(Key.Enter);
            Tick();
            int lit = Lit();
            // The lit circle's bottom-row mirror lights too, and these two are the only yellow
            // fills.
            Assert.Equal("Yellow", Fill(lit, 1));
            Assert.Equal(2, Regex.Matches(plugin.Screen, "Yellow").Count);
            Assert.Equal("14: To go", Text("colorCount"));
            Tick();
            Assert.Equal(-1, Lit());
            Assert.Equal("White", Fill(lit, 1));

            // Ticks 3 to 29 run rounds two to fifteen with their resets, leaving a count of 0 with
            // no game over until tick 30.
            Tick(27);
            Assert.Equal("0: To go", Text("colorCount"));
            Assert.DoesNotContain("Game Over", plugin.Screen);
            Tick();
            Assert.Contains("Game Over", plugin.Screen);
        }

        [Fact]
        public void A_lit_circle_hit_by_key_or_click_scores_and_asks_for_a_colour_and_an_unlit_one_does_nothing()
        {
            Press(Key.Enter);
            Tick();
            int lit = Lit();
            // (lit + 1) % 4 is never the lit circle, so its key must score nothing.
            Press(TopKeys[(lit + 1) % 4]);
            Assert.Equal("Score: 0", Text("textScore"));

            // 8 - lit names the bottom mirror of the lit circle, so lit 1 (ellipse3) gives
            // ellipse7; clicking it scores like the key.
            Assert.True(plugin.Click("ellipse" + (8 - lit)));
            Assert.Equal("Score: 10", Text("textScore"));
            Assert.Equal("Points +10", Text("textBlock2"));
            Assert.Contains(Fill(lit), Colours.Keys);
            // The hit pair is refilled with one of the four colours, the same on both rows.
            Assert.Equal(Fill(lit), Fill(lit, 1));

            Tick(2);
            Press(TopKeys[Lit()]);
            Assert.Equal("Score: 20", Text("textScore"));
        }

        [Fact]
        public void The_colour_asked_for_scores_once_with_a_purple_stroke_while_held_and_a_wrong_one_does_nothing()
        {
            Press(Key.Enter);
            Tick();
            int lit = Lit();
            Press(TopKeys[lit]);
            var (key, name) = Colours[Fill(lit)];
            // A is the wrong key unless A is the one asked for, in which case S is.
            Press(key == Key.A ? Key.S : Key.A);
            Assert.Equal("Score: 10", Text("textScore"));

            // While the key is held, both circles of the asked colour have a purple stroke; the
            // score is read only after release.
            plugin.KeyDown(key);
            Assert.Contains($"{name}2={Fill(lit)} stroke=Purple", plugin.Screen);
            Assert.Contains($"{name}1={Fill(lit)} stroke=Purple", plugin.Screen);
            plugin.KeyUp(key);
            Assert.DoesNotContain("Purple", plugin.Screen);
            Assert.Equal("Score: 20", Text("textScore"));
            Assert.Equal("Points +20", Text("textBlock2"));

            Press(key);
            Assert.Equal("Score: 20", Text("textScore"));
        }

        [Fact]
        public void Space_takes_a_shown_bonus_and_does_nothing_without_one()
        {
            Press(Key.Enter);
            Press(Key.Space);
            Assert.Equal("Score: 0", Text("textScore"));

            // Up to 50 games of up to 18 ticks each, stopping once a gold bonus shows; each Enter
            // resets the score, so the 40 below comes from the bonus alone.
            for (int game = 0; game < 50 && !plugin.Screen.Contains("bonus=Gold"); game++)
            {
                Press(Key.Enter);
                for (int tick = 0; tick < 18 && !plugin.Screen.Contains("bonus=Gold"); tick++)
                    Tick();
            }
            Assert.Contains("bonus1=Gold", plugin.Screen);
            Press(Key.Space);
            Assert.Equal("Score: 40", Text("textScore"));
            Assert.Equal("Points +40", Text("textBlock2"));
            Assert.DoesNotContain("Gold", plugin.Screen);
        }

        [Fact]
        public void Reaching_250_by_a_hit_or_a_bonus_raises_the_level_and_shortens_the_round_by_50_ms()
        {
            Press(Key.Enter);
            // Twelve pairs make 240, and the next hit makes 250.
            for (int pair = 0; pair < 12; pair++)
                PlayPair();
            Tick();
            Press(TopKeys[Lit()]);
            Assert.Equal("Score: 250", Text("textScore"));
            Assert.Equal("Level: 2", Text("textLevel"));
            Assert.Equal("Level: 2", Text("levelLabel"));

            Tick();
            // At level 2 the next pair lights after 1650 ms and not before, and the count reads 14
            // again.
            plugin.Advance(TimeSpan.FromMilliseconds(1649));
            Assert.Equal(-1, Lit());
            plugin.Advance(TimeSpan.FromMilliseconds(1));
            Assert.NotEqual(-1, Lit());
            Assert.Equal("14: To go", Text("colorCount"));

            // A game of nine pairs that shows both bonuses reaches 220 before the second one.
            Tick();
            // Only a game that took both bonuses ends on exactly 260 (180 from nine pairs plus 2 ×
            // 40), so games are replayed until one does; reaching 250 this way gives levelLabel
            // "Level 2" with no colon and a count of 15.
            for (int game = 0; game < 100 && Text("textScore") != "Score: 260"; game++)
            {
                Press(Key.Enter);
                for (int pair = 0; pair < 9; pair++)
                    PlayPair(takeBonus: true);
            }
            Assert.Equal("Score: 260", Text("textScore"));
            Assert.Equal("Level 2", Text("levelLabel"));
            Assert.Equal("15: To go", Text("colorCount"));
        }

        [Fact]
        public void The_message_timer_moves_the_latest_message_up()
        {
            Press(Key.Enter);
            Tick();
            Press(TopKeys[Lit()]);
            // 300 ms falls short of the 1700 ms round, so this checks the message timer alone.
            plugin.Advance(TimeSpan.FromMilliseconds(300));
            Assert.Equal("Points +10", Text("textBlock1"));
            Assert.Equal("", Text("textBlock2"));
        }

        [Fact]
        public void Info_pauses_a_running_game_until_closed_and_leaves_a_finished_board_still()
        {
            Press(Key.Enter);
            // P opens the Info child window; while it is open, ticks leave the count unchanged.
            Press(Key.P);
            Assert.Contains("== Info ==", plugin.Screen);
            Assert.Contains("[OK]\n[Cancel]", plugin.Screen);
            string count = Text("colorCount");
            Tick(3);
            Assert.Equal(count, Text("colorCount"));
            Assert.True(plugin.Click("OKButton"));
            Assert.DoesNotContain("Info ==", plugin.Screen);
            Tick();
            Assert.Equal("14: To go", Text("colorCount"));

            Assert.True(plugin.Click("info"));
            Tick(2);
            // Cancel resumes the game too: the first tick after it resets and the second lights a
            // pair, giving 13.
            Assert.True(plugin.Click("CancelButton"));
            Tick(2);
            Assert.Equal("13: To go", Text("colorCount"));

            Tick(27);
            Assert.Contains("Game Over", plugin.Screen);
            Press(Key.I);
            Tick();
            plugin.Click("OKButton");
            Tick(2);
            Assert.Equal("0: To go", Text("colorCount"));
            Assert.Equal(-1, Lit());
        }

        [Fact]
        public void An_error_that_escapes_reaches_the_report_to_the_page_and_the_game_goes_on()
        {
            // HtmlWindow.Eval writes page script to standard error, so capturing it shows what the
            // app reports.
            var console = new StringWriter();
            Console.SetError(console);
            Press(Key.Enter);
            // The throwing work runs inside Dispatcher.Run on the next Advance; if the app's
            // handler did not mark it handled, Tick would rethrow and fail the test.
            Deployment.Current.Dispatcher.BeginInvoke(() => throw new InvalidOperationException("a \"quoted\" fault"));
            Tick();
            // The report comes as a script error, with the message's double quotes turned into
            // single ones.
            Assert.StartsWith("throw new Error(\"Unhandled Error in Silverlight Application a 'quoted' fault", console.ToString());
            Assert.Equal("14: To go", Text("colorCount"));
        }
    }
}
