/*
 * Drives a real MainForm the way a user would. Clicks are raised on the board picture, found by
 * its designer name, and the message loop is pumped so that the form's timer ticks and the
 * computer can move.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Chess.Tests
{
    public class MainFormTests
    {
        /// <summary>
        /// Raises the board picture's MouseClick in the middle of the square, as the mouse does
        /// </summary>
        static void Click(MainForm form, string square)
        {
            RowCol at = Moves.At(square);
            // OnMouseClick is protected on Control, so reflection is needed; it raises MouseClick,
            // which reaches the form's boardBox_MouseClick handler.
            MethodInfo onMouseClick = typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance);
            // With 60-pixel squares, adding 30 aims at the centre; e2 is row 6, column 4, which
            // gives the point (270, 390).
            onMouseClick.Invoke(form.Controls["boardBox"],
                new object[] { new MouseEventArgs(MouseButtons.Left, 1, at.Col * 60 + 30, at.Row * 60 + 30, 0) });
        }

        /// <summary>
        /// Runs the form's messages, and so its timer, until the condition holds or the time is up
        /// </summary>
        static void RunUntil(Func<bool> condition, int milliseconds)
        {
            var clock = Stopwatch.StartNew();
            // The loop also ends on timeout without failing, so the caller's assertions decide the
            // outcome. Sleeping between passes keeps it from spinning.
            while (!condition() && clock.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        [Fact]
        public void ClicksPlayAGameToItsResultAndThenMoveNothing()
        {
            using (var form = new MainForm())
            {
                form.Show();
                Click(form, "g1");
                Click(form, "f3");
                Assert.IsType<Knight>(form.board.getSpace(Moves.At("f3")));
                Assert.Equal("Black to move", form.Controls["turnLabel"].Text);
                Click(form, "g8");
                Click(form, "f6");
                Assert.IsType<Knight>(form.board.getSpace(Moves.At("f6")));
                Assert.Equal("White to move", form.Controls["turnLabel"].Text);
                // The clicks come in select-and-target pairs that shuttle both knights until the
                // starting position has occurred three times.
                foreach (string square in "f3 g1 f6 g8 g1 f3 g8 f6 f3 g1 f6 g8 g1 f3 g8 f6 f3 g1 f6 g8".Split(' '))
                    Click(form, square);

                Assert.Equal("Draw by threefold repetition", form.Controls["resultLabel"].Text);
                // Once the game is over, clickSquare returns at once, so this click selects
                // nothing.
                Click(form, "g1");
                Assert.Null(form.board.lastSelected);
            }
        }

        [Fact]
        public void TheComputerAnswersAPersonsMoveOnlyWhenSwitchedOn()
        {
            using (var form = new MainForm())
            {
                form.Show();
                Click(form, "e2");
                Click(form, "e4");
                // With the computer off, the wait is expected to run out (about three 500 ms
                // ticks) with Black still to move.
                RunUntil(() => form.board.isWhitesTurn, 1500);
                Assert.Equal("Black", form.board.getTurn());

                ((CheckBox)form.Controls["blackAIBox"]).Checked = true;
                RunUntil(() => form.board.isWhitesTurn, 5000);
                Assert.Equal("White", form.board.getTurn());
                Assert.Equal("White to move", form.Controls["turnLabel"].Text);
            }
        }
    }
}
