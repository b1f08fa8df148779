/*
 * Shows a small, always-on-top window that follows a transaction through two files in a folder
 * under roaming application data. Step messages with tags are written into TransactionStep.event.
 * Pressing the abort button creates TransactionAbort.event and deletes the step file. A
 * FileSystemWatcher passes each new step text to the UI thread through _stepMessage; timer1_Tick,
 * running on the UI thread, then reads the tags, updates the log, the countdown and the lock
 * icons, and enables or disables the button. Several places request closing by setting _onClose,
 * but only the timer acts on it by calling Close, after which FormClosing stops the watcher and
 * removes the step file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace RedButtonAbortTransaction
{
    public class FormTransactionAbortEvent : Form
    {
        /// <summary>
        /// Both event files live in this folder, which the watcher observes; it is a subfolder of
        /// the current user's roaming application-data directory.
        /// </summary>
        private static readonly string GeneralPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"EVTETEC\CPS\");

        private readonly FileSystemWatcher _watcherInputDir;
        /// <summary>
        /// Step file: its text is read as the latest step message, and when it is deleted, by
        /// anyone including the abort button, the form closes on the next tick.
        /// </summary>
        private readonly string _transactionStepEvent = Path.Combine(GeneralPath, "TransactionStep.event");
        /// <summary>
        /// Abort file: deleted at startup and created empty when the abort button is clicked.
        /// </summary>
        private readonly string _transactionAbortEvent = Path.Combine(GeneralPath, "TransactionAbort.event");

        /// <summary>
        /// Close request flag, set from the watcher thread, the timeout branch or the context menu;
        /// only timer1_Tick reads it and calls Close.
        /// </summary>
        private bool _onClose;
        /// <summary>
        /// Latest unread step text, written by OnFileChanged on a thread-pool thread and cleared by
        /// timer1_Tick once handled; empty means nothing is pending.
        /// </summary>
        private string _stepMessage = "";
        /// <summary>
        /// Last step text that was logged, so a change that rewrites the same content neither
        /// appends a duplicate line nor grows the form again.
        /// </summary>
        private string _lastStepMessage = "";
        /// <summary>
        /// Idle-tick countdown: each tick with no pending message decrements it, and the button is
        /// enabled on the tick that finds it at zero. From 111 that is the 112th idle tick, about
        /// 11 seconds at the timer's default 100 ms interval; every received message resets it to
        /// 1111, about 111 seconds.
        /// </summary>
        private int _notRtCounter = 111;

        #region Constructor

        /// <summary>
        /// Any pair summing to -2, such as -1 and -1, places the form at the bottom-right of the
        /// primary screen instead; with a 1920×1080 screen and a 280×205 form, Left = 1920 - 280 -
        /// 8 = 1632 and Top = 1080 - 205 - 44 = 831.
        /// </summary>
        public FormTransactionAbortEvent(int topLocation, int leftLocation)
        {
            InitializeComponent();

            if (topLocation + leftLocation == -2)
            {
                leftLocation = Screen.PrimaryScreen.Bounds.Width - Width - 8;
                topLocation = Screen.PrimaryScreen.Bounds.Height - Height - 44;
            }

            Top = topLocation;
            Left = leftLocation;

            // Removes any existing abort file and makes sure the step file exists before the
            // watcher starts; I/O errors here are swallowed, so the form still opens.
            try
            {
                if (File.Exists(_transactionAbortEvent))
                    File.Delete(_transactionAbortEvent);

                if (!File.Exists(_transactionStepEvent))
                    File.Create(_transactionStepEvent).Close();
            }
            catch
            {
                // ignored
            }

            // No SynchronizingObject is set, so Deleted and Changed fire on thread-pool threads;
            // the handlers only set fields and leave all control updates to the timer.
            _watcherInputDir = new FileSystemWatcher
            {
                Path = GeneralPath,
                Filter = "*.event",
                NotifyFilter = NotifyFilters.LastWrite | NotifyFilters.FileName | NotifyFilters.DirectoryName
                               | NotifyFilters.Attributes | NotifyFilters.Size
                               | NotifyFilters.LastAccess | NotifyFilters.CreationTime | NotifyFilters.Security
            };

            _watcherInputDir.Deleted += OnFileDeleted;
            _watcherInputDir.Changed += OnFileChanged;
            _watcherInputDir.EnableRaisingEvents = true;

            // The log starts with an empty line, so the first step description lands on the second
            // line.
            richTextBox1.AppendText("\r\n");
        }

        #endregion Constructor

        #region ToolTip

        private void ButtonBreak_MouseEnter(object sender, EventArgs e)
        {
            Util.ButtonMouseEnter(sender);
        }

        private void ButtonBreak_MouseLeave(object sender, EventArgs e)
        {
            Util.ButtonMouseLeave(sender);
        }

        #endregion

        /// <summary>
        /// Creates the abort file, then deletes the step file; that deletion reaches OnFileDeleted,
        /// which sets _onClose, so the form closes on a later tick rather than here.
        /// </summary>
        private void ButtonBreak_Click(object sender, EventArgs e)
        {
            File.Create(_transactionAbortEvent).Close();

            if (File.Exists(_transactionStepEvent))
                File.Delete(_transactionStepEvent);
        }

        /// <summary>
        /// Only deletion of the step file counts; deleting the abort file or any other .event file
        /// is ignored.
        /// </summary>
        private void OnFileDeleted(object source, FileSystemEventArgs e)
        {
            if (e.Name == "TransactionStep.event")
                _onClose = true;
        }

        /// <summary>
        /// Stores the whole file text for the timer to parse; a read that throws is ignored,
        /// leaving the previous pending text in place until a later Changed event reads again.
        /// </summary>
        private void OnFileChanged(object source, FileSystemEventArgs e)
        {
            if (e.Name != "TransactionStep.event" || !File.Exists(_transactionStepEvent))
                return;

            try
            {
                _stepMessage = File.ReadAllText(_transactionStepEvent);
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// The watcher is stopped and disposed before the step file is deleted, so that deletion
        /// raises no further events into a closing form.
        /// </summary>
        private void FormTransactionAbortEvent_FormClosing(object sender, FormClosingEventArgs e)
        {
            _watcherInputDir.EnableRaisingEvents = false;
            _watcherInputDir.Dispose();

            if (File.Exists(_transactionStepEvent))
                File.Delete(_transactionStepEvent);
        }

        /// <summary>
        /// Works on a snapshot of _stepMessage, because the watcher may replace the field while
        /// this runs. Only messages with a positive RT value are logged; a message without RT still
        /// resets the idle countdown and refreshes the lock icons but adds no log line.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (_stepMessage != "")
            {
                var stepMessage = _stepMessage;
                // Any received message restarts the idle countdown.
                _notRtCounter = 1111;
                var remainingTime = false;
                if (stepMessage.Contains("</RT>")) // remaining time.
                {
                    // With the default closing marker this reads the text between <RT> and </RT>,
                    // e.g. 45 from <RT>45</RT>; a missing or non-numeric value leaves rt at 0 and
                    // is handled as a timeout.
                    int.TryParse(Util.GetStringBetweenTwoStrings(stepMessage, "<RT>", "</"), out var rt);
                    
                    remainingTime = rt > 0;
                    if (remainingTime)
                        toolStripStatusRemainingTime.Text = $"פסק זמן ב- {rt} שניות";
                    else
                    {
                        // Timeout: the button is disabled and _onClose is set, so Close runs at
                        // the end of this same tick.
                        toolStripStatusRemainingTime.Text = "פג הזמן הקצוב לעסקה";
                        richTextBox1.SelectionColor = Color.DarkRed;
                        richTextBox1.SelectionFont = new Font("Microsoft Sans Serif", 10F, FontStyle.Underline);
                        RedButtonAbort.Enabled = false;

                        _onClose = true; // close the Break button.
                    }
                }

                // Only positive-RT messages reach here, and those that also contain a closing
                // Remaining tag are not logged.
                if (remainingTime && !stepMessage.Contains("</Remaining>"))
                {
                    if (_lastStepMessage != stepMessage)
                    {
                        _lastStepMessage = stepMessage;
                        
                        // Grows the form by up to two 12-pixel steps per new message while Height
                        // is under 242, moving Top up by the same amount so the bottom edge stays
                        // put; from 205 it goes to 217 and 229 on one message, then 241 and 253 on
                        // the next, and stops. Sleep blocks the UI thread for 100 ms between the
                        // steps, and Refresh repaints each one.
                        for (var i = 0; i < 2; i++)
                        {
                            if (Height < 242)
                            {
                                Height += 12;
                                Top -= 12;
                            }
                            
                            if (i == 0)
                                Thread.Sleep(100);

                            Refresh();
                        }

                        // Abort is allowed only when the message carries exactly <AP>1</AP>; any
                        // other value, or no tag at all, disables the button.
                        var abortPermit = stepMessage.Contains("<AP>1</AP>");

                        if (RedButtonAbort != null && RedButtonAbort.Enabled != abortPermit)
                        {
                            RedButtonAbort.Enabled = abortPermit;
                            RedButtonAbort.Refresh();
                        }

                        // The colour and font set here apply to the text appended next, so
                        // permitted steps are logged in green and others in black.
                        richTextBox1.SelectionColor = abortPermit ? Color.DarkGreen : Color.Black;
                        richTextBox1.SelectionFont = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular);

                        // If the StepCode tag is missing the code is empty, and GetStepDescription
                        // then returns the bare "Step Code: " prefix.
                        var stepCode = Util.GetStringBetweenTwoStrings(stepMessage, "<StepCode>", "</");
                        richTextBox1.AppendText(GetStepDescription(stepCode));
                        richTextBox1.ScrollToCaret();
                    }
                }
                
                if (RedButtonAbort != null)
                {
                    // Exactly one of the lock and unlock icons is visible, matching the button's
                    // state after this message.
                    toolStripStatusUnlock.Visible = RedButtonAbort.Enabled;
                    toolStripStatusLock.Visible = !RedButtonAbort.Enabled;
                }

                Interlocked.CompareExchange(ref _stepMessage, "", stepMessage); // keep a step that came in meanwhile.
            }
            else
            {
                // Post-decrement compares the old value, so the button is enabled once as the
                // countdown passes zero; later idle ticks take it negative and do nothing.
                if (_notRtCounter-- == 0)
                    RedButtonAbort.Enabled = true;
            }

            // Checked on every tick, whether or not a message arrived, so close requests from the
            // watcher thread or the menu take effect within one tick.
            if (_onClose)
                Close();
        }

        /// <summary>
        /// Maps step codes to Hebrew descriptions; filled on first use by GetStepDescription and
        /// shared by all instances.
        /// </summary>
        private static readonly Dictionary<string, string> DictionaryHelps = new Dictionary<string, string>();

        /// <summary>
        /// Add throws on a duplicate key, so each code may appear only once; keys match exactly, so
        /// 0010 and 10 are different codes.
        /// </summary>
        private static void SetDictionaryHelp()
        {
            DictionaryHelps.Add("0010", "בקשת העסקה הגיעה לאפליקציית אשראית");
            DictionaryHelps.Add("0020", "מחזיק הכרטיס מתבקש להציג את כרטיסו");
            DictionaryHelps.Add("0030", "בעל הכרטיס העביר את הכרטיס בקורא הכרטיס המגנטי");
            DictionaryHelps.Add("0031", "בעל הכרטיס העביר כרטיס בפס המגנטי, אבל הוא חייב להשתמש בקורא חכם");
            DictionaryHelps.Add("0040", "בעל הכרטיס הכניס את הכרטיס לקורא החכם");
            DictionaryHelps.Add("0050", "בעל הכרטיס הצמיד את הכרטיס למסך הפינפד");
            DictionaryHelps.Add("0060", "בעל הכרטיס הצמיד את הטלפון הנייד למסך הפינפד");
            DictionaryHelps.Add("0070", "בעל הכרטיס נדרש להזין את הקוד הסודי");
            DictionaryHelps.Add("0071", "בעל הכרטיס נדרש להזין את הקוד הסודי בשנית  (הקוד הקודם היה שגוי)");
            DictionaryHelps.Add("0072", "בעל הכרטיס נדרש להזין את הקוד הסודי פעם נוספת, ניסיון אחרון להזנת הקוד. קוד סודי שגוי נוסף יגרום לחסימת כרטיס האשראי");
            DictionaryHelps.Add("0073", "בעל הכרטיס נדרש להזין את הקוד הסודי - זהו הניסיון הראשון אבל זה גם הניסיון האחרון. קוד לא נכון יגרום לחסימת כרטיס האשראי");
            DictionaryHelps.Add("0074", "בעל הכרטיס הזין ספרה בשלב הקשת הקוד");
            DictionaryHelps.Add("0075", "בעל הכרטיס מחק ספרה אחת");
            DictionaryHelps.Add("0076", "בעל הכרטיס לחץ על הכפתור הירוק כדי לאשר את הקוד");
            DictionaryHelps.Add("0077", "בעל הכרטיס לחץ על הכפתור האדום כדי לבטל את ערך הזיהוי, לא ניתן להשלים את העסקה");
            DictionaryHelps.Add("0078", "הקוד שהכניס בעל הכרטיס תקין");
            DictionaryHelps.Add("0079", "הקוד שהכניס בעל הכרטיס לא תקין");
            DictionaryHelps.Add("0085", "בעל הכרטיס הוציא את כרטיס האשראי שלו באמצע הזיהוי, לא ניתן להשלים את העסקה");
            DictionaryHelps.Add("0086", "הפינפד מחכה להסרת הכרטיס");
            DictionaryHelps.Add("0087", "בעל הכרטיס צריך להזין נתונים באמצעות מקשי הפינפד");
            DictionaryHelps.Add("0100", "בעל הכרטיס נדרש להזין את מספר תעודת הזהות שלו");
            DictionaryHelps.Add("0110", "בעל הכרטיס נדרש להקליד CVV");
            DictionaryHelps.Add("0120", "נדרש להזין את מספר הכרטיס");
            DictionaryHelps.Add("0130", "נדרש להכניס תוקף כרטיס");
            DictionaryHelps.Add("0200", "הפינפד רושם את העסקה בקובץ עסקאות");
            DictionaryHelps.Add("0210", "העסקה נרשמה בקובץ העסקאות");
            DictionaryHelps.Add("0220", "אשראית EMV בודקת את הרשאות הכרטיס");
            DictionaryHelps.Add("0250", "הפינפד מתקשר לשב\"א לקבלת אישור לעסקה");
            DictionaryHelps.Add("0260", "התקשורת לשב\"א הסתיימה");
            DictionaryHelps.Add("0300", "מתבצעת התקשרות לשב\"א");
            DictionaryHelps.Add("0310", "מתבצע עדכון פרמטרים משב\"א");
            DictionaryHelps.Add("0320", "מתבצע שידור עסקאות לשב\"א");
            DictionaryHelps.Add("0330", "מתבצע עדכון קובץ חסומים משב\"א");
            DictionaryHelps.Add("0340", "מתבצע עדכון פרמטרים של הפינפד משב\"א");
            DictionaryHelps.Add("0350", "תקשורת מלאה לשב\"א הסתיימה");
            DictionaryHelps.Add("0400", "בעל הכרטיס חייב להעביר את הכרטיס בפס המגנטי");
            DictionaryHelps.Add("0500", "עסקה אושרה. יש להוציא את הכרטיס מהקורא החכם");
            DictionaryHelps.Add("0505", "עסקה נדחתה. יש להוציא את הכרטיס מהקורא החכם");
            DictionaryHelps.Add("0510", "שגיאת עיבוד. יש להוציא את הכרטיס מהקורא החכם");
            DictionaryHelps.Add("0515", "העסקה בוטלה. יש להוציא את הכרטיס מהקורא החכם");
            DictionaryHelps.Add("0520", "העסקה נכשלה. כרטיס לא תקין. יש להוציא את הכרטיס מהקורא החכם");
            DictionaryHelps.Add("0525", "בעל הכרטיס הסיר את הכרטיס");
            DictionaryHelps.Add("0530", "עסקה נכשלה. AID חסום. יש להוציא את הכרטיס מהקורא החכם");
            DictionaryHelps.Add("0535", "עסקה בוטלה על ידי המשתמש בזמן הקשת הקוד. יש להוציא את הכרטיס מהקורא החכם");
            DictionaryHelps.Add("0540", "עסקה נכשלה. כרטיס חסום. יש להוציא את הכרטיס מהקורא החכם");
            DictionaryHelps.Add("0545", "עסקה נכשלה. אין התאמת AID. יש להוציא את הכרטיס מהקורא החכם");
            DictionaryHelps.Add("0600", "על המשתמש להציג את הכרטיס פעם נוספת");
            DictionaryHelps.Add("0605", "המשתמש הציג יותר מכרטיס אחד. יש להציג כרטיס אחד בלבד");
            DictionaryHelps.Add("0960", "ביטול אפשרי בשלב זה");
            DictionaryHelps.Add("0990", "ביטול אפשרי בשלב זה");
            DictionaryHelps.Add("0999", "ביטול אפשרי בשלב זה");
            DictionaryHelps.Add("9000", "סיום העסקה");
            DictionaryHelps.Add("0", "ביטול עסקה נוכחית");
        }

        /// <summary>
        /// Returns the description of a known code, or "Step Code: " plus the code for an unknown
        /// one, always ending in CRLF so each call gives one log line; e.g. 1234 gives "Step Code:
        /// 1234".
        /// </summary>
        public static string GetStepDescription(string stepCode)
        {
            var res = "Step Code: " + stepCode;

            // The table is filled the first time it is found empty.
            if (DictionaryHelps.Count == 0)
                SetDictionaryHelp();

            if (DictionaryHelps.ContainsKey(stepCode))
                res = DictionaryHelps[stepCode];

            return res + "\r\n";
        }

        private void toolStripMenuItemCopyText_Click(object sender, EventArgs e)
        {
            richTextBox1.Focus();
            // Copies only the current selection; with nothing selected no text is copied.
            richTextBox1.Copy();
        }

        private void toolStripMenuItemSelectAllText_Click(object sender, EventArgs e)
        {
            richTextBox1.Focus();
            richTextBox1.SelectAll();
        }

        private void closeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only raises the flag; timer1_Tick performs the close, which then runs FormClosing.
            _onClose = true;  // close the Break button.
        }

        #region Designer

        /// <summary>
        ///     Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The watcher is not part of components; it is disposed in FormClosing.
            if (disposing && (components != null))
                components.Dispose();
            
            base.Dispose(disposing);
        }

        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormTransactionAbortEvent));
            this.MyToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.RedButtonAbort = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusRemainingTime = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusSeparator1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusUnlock = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLock = new System.Windows.Forms.ToolStripStatusLabel();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.panelLogFill = new System.Windows.Forms.Panel();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.contextMenuSelectCopy = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemCopyText = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemSelectAllText = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panelImageLogo = new System.Windows.Forms.Panel();
            this.pictureBoxImageLogo = new System.Windows.Forms.PictureBox();
            this.panelRight = new System.Windows.Forms.Panel();
            this.panelFill = new System.Windows.Forms.Panel();
            this.statusStrip1.SuspendLayout();
            this.panelBottom.SuspendLayout();
            this.panelLogFill.SuspendLayout();
            this.contextMenuSelectCopy.SuspendLayout();
            this.panelImageLogo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxImageLogo)).BeginInit();
            this.panelFill.SuspendLayout();
            this.SuspendLayout();
            // 
            // MyToolTip
            // 
            this.MyToolTip.IsBalloon = true;
            // 
            // RedButtonAbort
            // 
            this.RedButtonAbort.BackColor = System.Drawing.Color.OrangeRed;
            this.RedButtonAbort.Enabled = false;
            this.RedButtonAbort.ForeColor = System.Drawing.Color.White;
            this.RedButtonAbort.Image = ((System.Drawing.Image)(resources.GetObject("RedButtonAbort.Image")));
            this.RedButtonAbort.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.RedButtonAbort.Location = new System.Drawing.Point(65, 3);
            this.RedButtonAbort.Name = "RedButtonAbort";
            this.RedButtonAbort.Size = new System.Drawing.Size(150, 82);
            this.RedButtonAbort.TabIndex = 89;
            this.RedButtonAbort.Text = "\r\nAbort";
            this.MyToolTip.SetToolTip(this.RedButtonAbort, "Abort Current Transaction");
            this.RedButtonAbort.UseVisualStyleBackColor = false;
            this.RedButtonAbort.Click += new System.EventHandler(this.ButtonBreak_Click);
            this.RedButtonAbort.MouseEnter += new System.EventHandler(this.ButtonBreak_MouseEnter);
            this.RedButtonAbort.MouseLeave += new System.EventHandler(this.ButtonBreak_MouseLeave);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusRemainingTime,
            this.toolStripStatusSeparator1,
            this.toolStripStatusUnlock,
            this.toolStripStatusLock});
            this.statusStrip1.Location = new System.Drawing.Point(0, 179);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(280, 26);
            this.statusStrip1.TabIndex = 95;
            this.statusStrip1.Text = "statusStrip1";
            this.statusStrip1.UseWaitCursor = true;
            // 
            // toolStripStatusRemainingTime
            // 
            this.toolStripStatusRemainingTime.AutoSize = false;
            this.toolStripStatusRemainingTime.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top)
                        | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right)
                        | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.toolStripStatusRemainingTime.Name = "toolStripStatusRemainingTime";
            this.toolStripStatusRemainingTime.Size = new System.Drawing.Size(220, 21);
            this.toolStripStatusRemainingTime.Text = "  Waiting time...";
            this.toolStripStatusRemainingTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripStatusSeparator1
            // 
            this.toolStripStatusSeparator1.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripStatusSeparator1.Name = "toolStripStatusSeparator1";
            this.toolStripStatusSeparator1.Size = new System.Drawing.Size(14, 21);
            this.toolStripStatusSeparator1.Text = "|";
            // 
            // toolStripStatusUnlock
            // 
            this.toolStripStatusUnlock.BackColor = System.Drawing.SystemColors.Window;
            this.toolStripStatusUnlock.Image = ((System.Drawing.Image)(resources.GetObject("toolStripStatusUnlock.Image")));
            this.toolStripStatusUnlock.Name = "toolStripStatusUnlock";
            this.toolStripStatusUnlock.Size = new System.Drawing.Size(16, 21);
            // 
            // toolStripStatusLock
            // 
            this.toolStripStatusLock.BackColor = System.Drawing.SystemColors.Control;
            this.toolStripStatusLock.Image = ((System.Drawing.Image)(resources.GetObject("toolStripStatusLock.Image")));
            this.toolStripStatusLock.Name = "toolStripStatusLock";
            this.toolStripStatusLock.Size = new System.Drawing.Size(16, 21);
            // 
            // panelBottom
            // 
            this.panelBottom.BackColor = System.Drawing.Color.White;
            this.panelBottom.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelBottom.Controls.Add(this.RedButtonAbort);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Location = new System.Drawing.Point(0, 89);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(280, 90);
            this.panelBottom.TabIndex = 96;
            // 
            // panelLogFill
            // 
            this.panelLogFill.Controls.Add(this.richTextBox1);
            this.panelLogFill.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelLogFill.Location = new System.Drawing.Point(0, 59);
            this.panelLogFill.Name = "panelLogFill";
            this.panelLogFill.Size = new System.Drawing.Size(276, 26);
            this.panelLogFill.TabIndex = 97;
            // 
            // richTextBox1
            // 
            this.richTextBox1.BackColor = System.Drawing.Color.White;
            this.richTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox1.ContextMenuStrip = this.contextMenuSelectCopy;
            this.richTextBox1.DetectUrls = false;
            this.richTextBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBox1.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.richTextBox1.ForeColor = System.Drawing.Color.Black;
            this.richTextBox1.Location = new System.Drawing.Point(0, 0);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.richTextBox1.Size = new System.Drawing.Size(276, 26);
            this.richTextBox1.TabIndex = 5;
            this.richTextBox1.Text = "";
            // 
            // contextMenuSelectCopy
            // 
            this.contextMenuSelectCopy.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemCopyText,
            this.toolStripMenuItemSelectAllText,
            this.toolStripMenuItem1,
            this.closeToolStripMenuItem});
            this.contextMenuSelectCopy.Name = "contextMenuStrip1";
            this.contextMenuSelectCopy.Size = new System.Drawing.Size(123, 76);
            // 
            // toolStripMenuItemCopyText
            // 
            this.toolStripMenuItemCopyText.Name = "toolStripMenuItemCopyText";
            this.toolStripMenuItemCopyText.Size = new System.Drawing.Size(122, 22);
            this.toolStripMenuItemCopyText.Text = "Copy";
            this.toolStripMenuItemCopyText.Click += new System.EventHandler(this.toolStripMenuItemCopyText_Click);
            // 
            // toolStripMenuItemSelectAllText
            // 
            this.toolStripMenuItemSelectAllText.Name = "toolStripMenuItemSelectAllText";
            this.toolStripMenuItemSelectAllText.Size = new System.Drawing.Size(122, 22);
            this.toolStripMenuItemSelectAllText.Text = "Select All";
            this.toolStripMenuItemSelectAllText.Click += new System.EventHandler(this.toolStripMenuItemSelectAllText_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(119, 6);
            // 
            // closeToolStripMenuItem
            // 
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            this.closeToolStripMenuItem.Size = new System.Drawing.Size(122, 22);
            this.closeToolStripMenuItem.Text = "Close";
            this.closeToolStripMenuItem.Click += new System.EventHandler(this.closeToolStripMenuItem_Click);
            // 
            // panelImageLogo
            // 
            this.panelImageLogo.BackColor = System.Drawing.Color.White;
            this.panelImageLogo.Controls.Add(this.pictureBoxImageLogo);
            this.panelImageLogo.Controls.Add(this.panelRight);
            this.panelImageLogo.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelImageLogo.Location = new System.Drawing.Point(0, 0);
            this.panelImageLogo.Name = "panelImageLogo";
            this.panelImageLogo.Size = new System.Drawing.Size(276, 59);
            this.panelImageLogo.TabIndex = 98;
            // 
            // pictureBoxImageLogo
            // 
            this.pictureBoxImageLogo.Dock = System.Windows.Forms.DockStyle.Right;
            this.pictureBoxImageLogo.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxImageLogo.Image")));
            this.pictureBoxImageLogo.Location = new System.Drawing.Point(94, 0);
            this.pictureBoxImageLogo.Name = "pictureBoxImageLogo";
            this.pictureBoxImageLogo.Size = new System.Drawing.Size(167, 59);
            this.pictureBoxImageLogo.TabIndex = 2;
            this.pictureBoxImageLogo.TabStop = false;
            // 
            // panelRight
            // 
            this.panelRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelRight.Location = new System.Drawing.Point(261, 0);
            this.panelRight.Name = "panelRight";
            this.panelRight.Size = new System.Drawing.Size(15, 59);
            this.panelRight.TabIndex = 1;
            // 
            // panelFill
            // 
            this.panelFill.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelFill.Controls.Add(this.panelLogFill);
            this.panelFill.Controls.Add(this.panelImageLogo);
            this.panelFill.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelFill.Location = new System.Drawing.Point(0, 0);
            this.panelFill.Name = "panelFill";
            this.panelFill.Size = new System.Drawing.Size(280, 89);
            this.panelFill.TabIndex = 99;
            // 
            // FormTransactionAbortEvent
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(280, 205);
            this.Controls.Add(this.panelFill);
            this.Controls.Add(this.panelBottom);
            this.Controls.Add(this.statusStrip1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "FormTransactionAbortEvent";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormTransactionAbortEvent_FormClosing);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.panelBottom.ResumeLayout(false);
            this.panelLogFill.ResumeLayout(false);
            this.contextMenuSelectCopy.ResumeLayout(false);
            this.panelImageLogo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxImageLogo)).EndInit();
            this.panelFill.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #region Controls and designer data types

        internal ToolTip MyToolTip;
        /// <summary>
        /// Created disabled by the designer; enabled by an &lt;AP&gt;1&lt;/AP&gt; step or by the
        /// idle countdown, and disabled on timeout.
        /// </summary>
        internal Button RedButtonAbort;
        
        #endregion

        /// <summary>
        /// Enabled in the designer with no Interval set, so it ticks at the default 100 ms
        /// interval.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusRemainingTime;
        private ToolStripStatusLabel toolStripStatusSeparator1;
        private Panel panelBottom;
        
        private Panel panelLogFill;
        /// <summary>
        /// Right-to-left log of step descriptions; its context menu offers Copy, Select All and
        /// Close.
        /// </summary>
        private RichTextBox richTextBox1;
        private ContextMenuStrip contextMenuSelectCopy;
        private ToolStripMenuItem toolStripMenuItemCopyText;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem toolStripMenuItemSelectAllText;
        private ToolStripMenuItem closeToolStripMenuItem;
        private ToolStripStatusLabel toolStripStatusLock;
        private ToolStripStatusLabel toolStripStatusUnlock;
        private Panel panelImageLogo;
        private PictureBox pictureBoxImageLogo;
        private Panel panelRight;
        private Panel panelFill;
    }
}
