/*
 * xUnit tests that drive FormTransactionAbortEvent through the step and abort event files a host
 * shares with it in one folder. Each step message carries StepCode, RT and AP tags, and the tests
 * check what the form logs, shows and enables in response. Every test shows a form, writes or
 * deletes files as the host would, then pumps the message loop until the expected state appears.
 * The constructor clears both files before each test, and Dispose closes whichever form the test
 * left behind.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace RedButtonAbortTransaction.Tests
{
    public class FormTransactionAbortEventTests : IDisposable
    {
        /// <summary>
        /// Read through reflection from the form's private static field, so the tests use exactly
        /// the folder the form watches.
        /// </summary>
        private static readonly string GeneralPath = (string) typeof(FormTransactionAbortEvent)
            .GetField("GeneralPath", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);

        private readonly string _stepFile = Path.Combine(GeneralPath, "TransactionStep.event");
        private readonly string _abortFile = Path.Combine(GeneralPath, "TransactionAbort.event");
        private FormTransactionAbortEvent _form;

        /// <summary>
        /// xUnit builds a new instance for every test, so each test starts with neither event file
        /// present; the folder is created first because File.Delete throws when the directory is
        /// missing.
        /// </summary>
        public FormTransactionAbortEventTests()
        {
            Directory.CreateDirectory(GeneralPath);
            File.Delete(_stepFile);
            File.Delete(_abortFile);
        }

        /// <summary>
        /// Close only if the test has not already closed the form; the final Dispose then releases
        /// the last form the test created.
        /// </summary>
        public void Dispose()
        {
            if (!_form.IsDisposed)
                _form.Close();

            _form.Dispose();
        }

        #region Helpers

        /// <summary>
        /// Passing -1 for both coordinates lets the form place itself, as the first test shows.
        /// </summary>
        private void Start(int top = -1, int left = -1)
        {
            _form = new FormTransactionAbortEvent(top, left);
            _form.Show();
        }

        /// <summary>
        /// Application.DoEvents lets the form's timer and file-change handlers run on this thread;
        /// after 10 seconds it returns false, and every caller wraps it in Assert.True.
        /// </summary>
        private static bool PumpUntil(Func<bool> condition)
        {
            var end = DateTime.Now.AddSeconds(10);

            while (!condition())
            {
                if (DateTime.Now > end)
                    return false;

                Application.DoEvents();
                Thread.Sleep(10);
            }

            return true;
        }

        /// <summary>
        /// Searches nested controls too; Single throws unless exactly one control has the name.
        /// </summary>
        private T Find<T>(string name) where T : Control
        {
            return (T) _form.Controls.Find(name, true).Single();
        }

        private Button Abort => Find<Button>("RedButtonAbort");

        private RichTextBox Log => Find<RichTextBox>("richTextBox1");

        private ToolStripItem Status(string name)
        {
            return Find<StatusStrip>("statusStrip1").Items[name];
        }

        /// <summary>
        /// Retries the file action until it stops throwing IOException or the 10 second limit
        /// passes.
        /// </summary>
        private static void AsHost(Action action)
        {
            Assert.True(PumpUntil(() =>
            {
                try
                {
                    action();
                    return true;
                }
                catch (IOException)
                {
                    return false; // the form's watcher is reading the file in this same process.
                }
            }));
        }

        private void Step(string message)
        {
            AsHost(() => File.WriteAllText(_stepFile, message));
        }

        /// <summary>
        /// The abort button reaching the expected state is the sign that the form has handled the
        /// message.
        /// </summary>
        private void StepAndWaitForAbort(string message, bool enabled)
        {
            Step(message);
            Assert.True(PumpUntil(() => Abort.Enabled == enabled));
        }

        #endregion

        [Fact]
        public void Start_PlacesTheForm_RemovesAStaleAbort_AndCreatesTheStepFile()
        {
            // A leftover abort file from an earlier run, which Start must remove.
            File.WriteAllText(_abortFile, "");

            Start();

            var screen = Screen.PrimaryScreen.Bounds;
            // Docked 8 pixels from the right and 44 from the bottom: a 1920x1080 screen and a
            // 400x300 form give Left 1512 and Top 736.
            Assert.Equal(screen.Width - _form.Width - 8, _form.Left);
            Assert.Equal(screen.Height - _form.Height - 44, _form.Top);
            Assert.False(File.Exists(_abortFile));
            Assert.True(File.Exists(_stepFile));

            // Closing a shown modeless form also disposes it, so only the second form is left for
            // Dispose.
            _form.Close();
            Start(120, 300);

            Assert.Equal(120, _form.Top);
            Assert.Equal(300, _form.Left);
        }

        [Fact]
        public void Steps_AreLogged_WithTheTimeLeft_AndTheAbortPermit()
        {
            Start();

            // AP 1 enables abort, and RT 45 appears in the remaining-time status.
            StepAndWaitForAbort("<StepCode>0070</StepCode><RT>45</RT><AP>1</AP>", true);
            Assert.Contains("בעל הכרטיס נדרש להזין את הקוד הסודי", Log.Text);
            Assert.Equal("פסק זמן ב- 45 שניות", Status("toolStripStatusRemainingTime").Text);
            Assert.True(Status("toolStripStatusUnlock").Visible);

            // AP 0 disables abort and swaps the unlock indicator for the lock one.
            StepAndWaitForAbort("<StepCode>0250</StepCode><RT>30</RT><AP>0</AP>", false);
            Assert.True(PumpUntil(() => Status("toolStripStatusLock").Visible));
            Assert.False(Status("toolStripStatusUnlock").Visible);

            // A code with no known text is logged by its number.
            Step("<StepCode>1234</StepCode><RT>20</RT><AP>0</AP>");
            Assert.True(PumpUntil(() => Log.Text.Contains("Step Code: 1234")));
        }

        [Fact]
        public void TimeOut_DisablesAbort_AndClosesTheForm()
        {
            Start();
            StepAndWaitForAbort("<StepCode>0070</StepCode><RT>45</RT><AP>1</AP>", true);
            // Captured while the form is alive, because the checks below run after it has been
            // disposed.
            var abort = Abort;
            var remainingTime = Status("toolStripStatusRemainingTime");

            // RT 0 is the timeout that closes the form.
            Step("<StepCode>0070</StepCode><RT>0</RT><AP>1</AP>");

            Assert.True(PumpUntil(() => _form.IsDisposed));
            Assert.Equal("פג הזמן הקצוב לעסקה", remainingTime.Text);
            Assert.False(abort.Enabled);
        }

        [Fact]
        public void Abort_WritesTheAbortEvent_AndClosesTheForm()
        {
            Start();
            StepAndWaitForAbort("<StepCode>0990</StepCode><RT>45</RT><AP>1</AP>", true);

            // PerformClick runs the handler synchronously, so the files can be checked at once,
            // while the close completes only after pumping.
            Abort.PerformClick();

            Assert.True(File.Exists(_abortFile));
            Assert.False(File.Exists(_stepFile));
            Assert.True(PumpUntil(() => _form.IsDisposed));
        }

        [Fact]
        public void HostDeletingTheStepFile_ClosesTheForm()
        {
            Start();

            AsHost(() => File.Delete(_stepFile));

            Assert.True(PumpUntil(() => _form.IsDisposed));
        }

        [Fact]
        public void WithoutAnyStep_AbortEnablesItselfAfter111Ticks()
        {
            // The form is never shown, so its timer does not run and ticks come only from the
            // reflection calls below.
            _form = new FormTransactionAbortEvent(-1, -1);
            var tick = typeof(FormTransactionAbortEvent).GetMethod("timer1_Tick", BindingFlags.NonPublic | BindingFlags.Instance);

            for (var i = 0; i < 111; i++)
                tick.Invoke(_form, new object[] { null, EventArgs.Empty });

            Assert.False(Abort.Enabled);

            tick.Invoke(_form, new object[] { null, EventArgs.Empty });

            Assert.True(Abort.Enabled);
        }

        [Fact]
        public void LogMenu_SelectsAll_Copies_AndCloses()
        {
            Start();
            StepAndWaitForAbort("<StepCode>0070</StepCode><RT>45</RT><AP>1</AP>", true);
            var menu = Log.ContextMenuStrip.Items;

            // The cashier clicks into the log first: Mono's SelectAll selects nothing while the caret stands at the end.
            Log.Select(0, 0);
            Log.ContextMenuStrip.Show(Log, 0, 0);
            menu["toolStripMenuItemSelectAllText"].PerformClick();
            Assert.Equal(Log.Text, Log.SelectedText);

            menu["toolStripMenuItemCopyText"].PerformClick();
            Assert.Contains("בעל הכרטיס נדרש להזין את הקוד הסודי", Clipboard.GetText());

            menu["closeToolStripMenuItem"].PerformClick();
            Assert.True(PumpUntil(() => _form.IsDisposed));
        }

        [Fact]
        public void HoverOnAbort_GrowsTheButton_ThenRestoresIt_OnlyWhenEnabled()
        {
            Start();
            var abort = Abort;
            var bounds = abort.Bounds;

            // A disabled button does not react to hover.
            Util.ButtonMouseEnter(abort);
            Assert.Equal(bounds, abort.Bounds);

            abort.Enabled = true;
            Util.ButtonMouseEnter(abort);
            Assert.Equal(bounds.Width + 4, abort.Width);
            Assert.Equal(bounds.Height + 2, abort.Height);

            Util.ButtonMouseLeave(abort);
            Assert.Equal(bounds, abort.Bounds);
        }
    }
}
