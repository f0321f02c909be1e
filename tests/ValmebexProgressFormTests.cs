/*
 * NUnit tests for the progress form, each with a worker thread that drives the dialog from outside
 * the UI thread. The form is built with an item count, a worker and a parameter; ShowDialogEx
 * shows it modally and runs the worker, which calls Increment, the caption members and CloseEx.
 * Results are read after the modal call returns, or, for caption layout, snapshotted on the UI
 * thread through Invoke. ShowDialogGuarded wraps the modal call with a Windows Forms timer that
 * closes a stuck dialog after GUARD_SECONDS and reports the timeout.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;

namespace Valmebex.CommonStuff.Tests
{
    [TestFixture]
    public class ValmebexProgressFormTests
    {
        #region Helpers

        /// <summary>
        /// Shows a_Form with ShowDialogEx. A guard timer closes it after GUARD_SECONDS, so a
        /// dialog that never closes fails instead of hanging. True when it closed by itself.
        /// </summary>
        private static bool ShowDialogGuarded(ValmebexProgressForm a_Form)
        {
            bool timedOut = false;
            // A Windows Forms timer ticks on the UI thread inside the modal loop, so the Close
            // call in its handler runs on the form's own thread.
            using (System.Windows.Forms.Timer guard = new System.Windows.Forms.Timer())
            {
                // GUARD_SECONDS of 10 gives an interval of 10000 ms.
                guard.Interval = ValmebexProgressBarTests.GUARD_SECONDS * 1000;
                guard.Tick += delegate
                {
                    guard.Stop();
                    timedOut = true;
                    // Closing the form ends ShowDialogEx, so the test goes on to report the
                    // timeout instead of waiting forever.
                    a_Form.Close();
                };
                guard.Start();
                a_Form.ShowDialogEx();
            }
            return !timedOut;
        }

        #endregion

        #region Tests

        [Test]
        public void ShowDialogEx_StartsWorkerWithParams_AndClosesAfterCloseEx()
        {
            object received = null;
            ValmebexProgressForm form = null;
            Thread worker = new Thread(delegate(object a_Params)
            {
                received = a_Params;
                form.Increment();
                // One plus four items makes 5, the item count the form was built with.
                form.Increment(4f);
                form.CloseEx();
            });
            // The worker reads the captured form variable only when it runs, which is after this
            // assignment.
            form = new ValmebexProgressForm(5, worker, "items");

            Assert.IsTrue(ShowDialogGuarded(form), "the dialog did not close by itself");
            Assert.AreEqual("items", received);
            Assert.AreEqual(5f, form.Value);
        }

        [Test]
        public void CloseEx_BelowMaxItems_ClosesDialogWhoseWorkerTookNoArgument()
        {
            ValmebexProgressForm form = null;
            // A parameterless worker checks that a null parameter with a plain ThreadStart still
            // runs.
            Thread worker = new Thread(delegate()
            {
                form.Increment();
                form.Increment();
                form.Increment();
                form.CloseEx();
            });
            form = new ValmebexProgressForm(5, worker, null);

            Assert.IsTrue(ShowDialogGuarded(form), "the dialog did not close by itself");
            // Three increments leave the value at 3 of 5, so CloseEx closes the dialog even when
            // the count is not reached.
            Assert.AreEqual(3f, form.Value);
        }

        [Test]
        public void CaptionCalls_FromWorker_SetTheLabel_AndOnlyAWideCaptionGrowsTheForm()
        {
            // The wide caption has spaces to break at; the path that follows has none and can
            // break only at backslashes.
            const string wide = "Copying C:\\Data\\Projects\\Reports\\2026\\the quarterly figures for every region and office.xlsx";
            const string path = "C:\\Data\\TheQuarterlyFiguresForEveryRegionAndOfficeInTheWholeCompanyForTheYear2026.xlsx";
            string[] texts = new string[5];
            Size[] labelSizes = new Size[5];
            int[] barGaps = new int[5];
            int[] formHeights = new int[5];
            ValmebexProgressForm form = null;
            Control label = null;
            Control bar = null;
            Action<int> record = delegate(int a_Step)
            {
                // Invoke blocks the worker until the snapshot is taken on the UI thread, so each
                // record sees the effect of the call made just before it.
                form.Invoke((MethodInvoker) delegate
                {
                    texts[a_Step] = form.Caption;
                    labelSizes[a_Step] = label.Size;
                    barGaps[a_Step] = bar.Top - label.Bottom;
                    formHeights[a_Step] = form.Height;
                });
            };
            Thread worker = new Thread(delegate()
            {
                record(0);
                form.Caption = "Short";
                record(1);
                form.ChangeCaption(wide);
                record(2);
                form.ChangeCaption(path);
                record(3);
                form.Increment("Done");
                record(4);
                form.CloseEx();
            });
            form = new ValmebexProgressForm(1, worker, null);
            // The label and bar are found by their control names in the form's Controls
            // collection.
            label = form.Controls["m_lblCaption"];
            bar = form.Controls["m_barGraphic"];

            Assert.IsTrue(ShowDialogGuarded(form), "the dialog did not close by itself");
            // A wide caption is shown wrapped: spaces, then backslashes, become line breaks.
            Assert.AreEqual(new string[] { "", "Short", wide, path, "Done" },
                            new string[] { texts[0], texts[1], texts[2].Replace('\n', ' '), texts[3].Replace("\n", ""), texts[4] });
            StringAssert.Contains("\n", texts[2]);
            StringAssert.Contains("\n", texts[3]);
            // No doubled line break means each backslash break is inserted once.
            StringAssert.DoesNotContain("\n\n", texts[3]);
            // A short caption changes neither the label size nor the form height.
            Assert.AreEqual(labelSizes[0], labelSizes[1]);
            Assert.AreEqual(formHeights[0], formHeights[1]);
            // A wide caption keeps the label's width and grows its height, and the form grows with
            // it.
            Assert.AreEqual(labelSizes[0].Width, labelSizes[2].Width);
            Assert.Greater(labelSizes[2].Height, labelSizes[0].Height);
            Assert.Greater(formHeights[2], formHeights[0]);
            // The gap stays 9 px at every step, so the bar moves down along with the label.
            Assert.AreEqual(new int[] { 9, 9, 9, 9, 9 }, barGaps);
            // Increment("Done") counts one item as well as setting the caption.
            Assert.AreEqual(1f, form.Value);
        }

        [Test]
        public void ShowEx_ShowsTheDialogOwnedByParent_AndCloseExClosesIt()
        {
            using (Form parent = new Form())
            {
                // The parent is shown first so it can own the dialog.
                parent.Show();
                ValmebexProgressForm form = new ValmebexProgressForm();
                bool closed = false;
                form.FormClosed += delegate { closed = true; };
                form.ShowEx(parent);
                Assert.AreSame(parent, form.Owner);
                Assert.IsTrue(form.Visible);

                form.CloseEx();
                // Pumps the queue until FormClosed sets closed, failing after GUARD_SECONDS
                // instead of hanging.
                Assert.IsTrue(ValmebexProgressBarTests.PumpUntil(() => closed), "CloseEx did not close the dialog");
            }
        }

        #endregion
    }
}
