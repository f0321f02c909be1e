/*
 * NUnit tests for the progress bar control, run inside a real host form whose message queue the
 * test pumps by hand. Each test sets properties, starts or stops the animation timer, then polls a
 * condition with PumpUntil, usually by rendering the bar into a bitmap and measuring its blue fill
 * with FillLength. Exceptions thrown by the control's message handlers are collected through
 * Application.ThreadException between SetUp and TearDown, so tests can assert that none occurred.
 * Every wait is capped at GUARD_SECONDS, and PumpUntil returns the condition's last answer, so a
 * stalled animation fails an assertion instead of hanging.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;

namespace Valmebex.CommonStuff.Tests
{
    [TestFixture]
    public class ValmebexProgressBarTests
    {
        #region Constants

        /// <summary>
        /// Seconds a test waits for a form or an animation before it fails instead of hanging.
        /// </summary>
        internal const int GUARD_SECONDS = 10;

        #endregion

        #region Members

        /// <summary>
        /// What the control's message handlers threw during a test. Mono's message loop hands it
        /// to Application.ThreadException instead of ending the program.
        /// </summary>
        private readonly List<Exception> m_UiExceptions = new List<Exception>();

        #endregion

        #region Setup

        [SetUp]
        public void SetUp()
        {
            // The list belongs to the fixture instance, which NUnit reuses across tests, so it is
            // emptied before each test.
            m_UiExceptions.Clear();
            Application.ThreadException += RecordUiException;
        }

        [TearDown]
        public void TearDown()
        {
            // Application.ThreadException is static, so without this each test would add another
            // handler and record every exception more than once.
            Application.ThreadException -= RecordUiException;
        }

        private void RecordUiException(object a_Sender, ThreadExceptionEventArgs a_Args)
        {
            m_UiExceptions.Add(a_Args.Exception);
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Pumps the message queue until a_Done answers true or GUARD_SECONDS pass, and returns
        /// its last answer.
        /// </summary>
        internal static bool PumpUntil(Func<bool> a_Done)
        {
            DateTime deadline = DateTime.Now.AddSeconds(GUARD_SECONDS);
            // a_Done is checked before any pumping, so a condition that already holds returns at
            // once.
            while (!a_Done() && DateTime.Now < deadline)
            {
                // The tests run no message loop of their own, so this is what delivers the bar's
                // timer ticks and paint messages.
                Application.DoEvents();
                Thread.Sleep(10);
            }
            // Asked once more so the result reflects the state after the last pump, including a
            // condition that became true just as the deadline passed.
            return a_Done();
        }

        /// <summary>
        /// Pumps the message queue for a_Milliseconds.
        /// </summary>
        private static void PumpFor(int a_Milliseconds)
        {
            DateTime until = DateTime.Now.AddMilliseconds(a_Milliseconds);
            // Reuses the PumpUntil loop with a condition that turns true at the given time; the
            // GUARD_SECONDS cap never cuts in for waits shorter than that.
            PumpUntil(() => DateTime.Now >= until);
        }

        /// <summary>
        /// Blue filled bar of the given orientation, shown in a host form at the client origin.
        /// </summary>
        private static ValmebexProgressBar ShowBar(Form a_Host, ValmebexProgressBar.eOrientation a_Orientation)
        {
            ValmebexProgressBar bar = new ValmebexProgressBar();
            bar.Orientation = a_Orientation;
            // The long side is always 200 px, so 40 percent of it is 80 px in either orientation.
            bar.Size = a_Orientation == ValmebexProgressBar.eOrientation.Horizontal ? new Size(200, 30) : new Size(30, 200);
            // Both gradient ends are the same colour, so every fill pixel is plain blue and
            // FillLength can use a single threshold.
            bar.GradientLow = Color.Blue;
            bar.GradientHigh = Color.Blue;
            a_Host.Controls.Add(bar);
            // Showing the host creates the window handles that the timer and DrawToBitmap need.
            a_Host.Show();
            return bar;
        }

        /// <summary>
        /// Length in pixels of the painted fill that runs unbroken from the bar's start: the left
        /// edge when horizontal, the bottom edge when vertical.
        /// </summary>
        private static int FillLength(ValmebexProgressBar a_Bar)
        {
            Size size = a_Bar.ClientSize;
            bool horizontal = a_Bar.Orientation == ValmebexProgressBar.eOrientation.Horizontal;
            int length = horizontal ? size.Width : size.Height;
            using (Bitmap bitmap = new Bitmap(size.Width, size.Height))
            {
                a_Bar.DrawToBitmap(bitmap, new Rectangle(Point.Empty, size));
                for (int i = 0; i < length; i++)
                {
                    // Samples along the centre line; a vertical bar is read from its bottom row
                    // upward, so i is always the distance from the start of the fill.
                    Color pixel = horizontal ? bitmap.GetPixel(i, size.Height / 2) : bitmap.GetPixel(size.Width / 2, size.Height - 1 - i);
                    // The background is grey; the blue fill lets it show through.
                    if (pixel.B - pixel.R < 40)
                    {
                        // Pure blue (0, 0, 255) scores 255 and a mid grey (128, 128, 128) scores
                        // 0, so the first pixel under 40 ends the fill.
                        return i;
                    }
                }
            }
            // No pixel failed the test, so the whole length counts as fill.
            return length;
        }

        #endregion

        #region Tests

        [Test]
        public void CurrentValue_StaysWithinZeroAndMaxValue()
        {
            ValmebexProgressBar bar = new ValmebexProgressBar();
            bar.CurrentValue = 150;
            // 150 is clamped to the default MaxValue, which this assertion shows to be 100.
            Assert.AreEqual(100f, bar.CurrentValue);
            bar.CurrentValue = -5;
            Assert.AreEqual(0f, bar.CurrentValue);
            bar.CurrentValue = 80;
            // Lowering MaxValue below the current value pulls the value down with it: 80 becomes
            // 50.
            bar.MaxValue = 50;
            Assert.AreEqual(50f, bar.CurrentValue);
        }

        [TestCase(ValmebexProgressBar.eOrientation.Horizontal)]
        [TestCase(ValmebexProgressBar.eOrientation.Vertical)]
        public void TimerStart_PaintsFillFromTheStartUpToTheTarget(ValmebexProgressBar.eOrientation a_Orientation)
        {
            using (Form host = new Form())
            {
                ValmebexProgressBar bar = ShowBar(host, a_Orientation);
                bar.CurrentValue = 40;
                // For a 200 px long side this gives 0.4 * 200 = 80 px.
                int target = (int) (0.4f * (a_Orientation == ValmebexProgressBar.eOrientation.Horizontal ? bar.ClientSize.Width : bar.ClientSize.Height));
                bar.TimerStart();
                // The 2 px tolerance absorbs rounding in how the bar paints its fill.
                bool reached = PumpUntil(() => Math.Abs(FillLength(bar) - target) <= 2);
                bar.TimerStop();
                Assert.IsTrue(reached, "fill of {0} px never reached {1} px", FillLength(bar), target);
            }
        }

        [Test]
        public void IsClosing_AtMaxValue_RaisesClosingOnceTheFillStandsAtTheTarget()
        {
            using (Form host = new Form())
            {
                ValmebexProgressBar bar = ShowBar(host, ValmebexProgressBar.eOrientation.Horizontal);
                int fillAtClosing = -1;
                // Measuring inside the handler shows what is drawn at the moment Closing is
                // raised, not after it.
                bar.Closing += delegate { fillAtClosing = FillLength(bar); };
                bar.CurrentValue = bar.MaxValue;
                bar.IsClosing = true;
                bar.TimerStart();
                // fillAtClosing stays at -1 until the handler runs, so this waits for the event
                // itself.
                Assert.IsTrue(PumpUntil(() => fillAtClosing >= 0), "Closing was not raised");
                // The fill must already span the full 200 px width when Closing is raised.
                Assert.AreEqual(bar.ClientSize.Width, fillAtClosing, 2);
            }
        }

        [Test]
        public void IsClosing_WithNoClosingHandler_StopsWithoutAnError()
        {
            using (Form host = new Form())
            {
                ValmebexProgressBar bar = ShowBar(host, ValmebexProgressBar.eOrientation.Horizontal);
                bar.CurrentValue = bar.MaxValue;
                bar.TimerStart();
                PumpUntil(() => FillLength(bar) == bar.ClientSize.Width);
                // Extra pumping after the fill is full lets the animation settle before the timer
                // is stopped.
                PumpFor(300);
                bar.TimerStop();
                bar.IsClosing = true;
                // A new height keeps the settled fill at its target, so the Resize draw closes the bar.
                bar.Height += 10;
                PumpFor(300);
                // No Closing handler is attached, so any exception from closing would land in
                // m_UiExceptions.
                CollectionAssert.IsEmpty(m_UiExceptions);
            }
        }

        [Test]
        public void Resize_ToAnEmptyClientArea_AndBack_KeepsAnimating()
        {
            using (Form host = new Form())
            {
                ValmebexProgressBar bar = ShowBar(host, ValmebexProgressBar.eOrientation.Horizontal);
                bar.CurrentValue = 40;
                bar.TimerStart();
                // Leaves a zero-sized client area while the timer is still ticking.
                bar.Size = Size.Empty;
                PumpFor(300);
                bar.Size = new Size(200, 30);
                // 80 px is 40 percent of the restored 200 px width.
                bool reached = PumpUntil(() => Math.Abs(FillLength(bar) - 80) <= 2);
                bar.TimerStop();
                CollectionAssert.IsEmpty(m_UiExceptions);
                Assert.IsTrue(reached, "fill of {0} px never reached 80 px", FillLength(bar));
            }
        }

        [Test]
        public void TimerStart_Twice_LeavesNoTimerTickingAfterTimerStop()
        {
            using (Form host = new Form())
            {
                ValmebexProgressBar bar = ShowBar(host, ValmebexProgressBar.eOrientation.Horizontal);
                bar.TimerStart();
                // A second start comes before any stop, so TimerStop must halt whatever both calls
                // set running.
                bar.TimerStart();
                bar.TimerStop();
                // The value is set only after TimerStop, so any fill above 0 could only have been
                // drawn by a timer still ticking.
                bar.CurrentValue = 40;
                PumpFor(500);
                Assert.AreEqual(0, FillLength(bar), "a timer still draws after TimerStop");
            }
        }

        #endregion
    }
}
