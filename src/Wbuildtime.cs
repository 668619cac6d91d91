/*
 * Shows how long a build took, as a small always-on-top window. The constructor checks the first
 * argument, a start time such as "H:MM:SS" or "HH:MM:SS" with an optional fraction after a dot.
 * ValidtimeCheckandAdjust parses that time into AdjustArgs, and the constructor then measures the
 * time from it to the current clock time. It shows start, end and elapsed times, plus a project
 * name if a second argument is given. On bad input it shows a red usage message instead, and the
 * OK button ends the application.
 */
using System;
using System.Windows.Forms;             // 載入 Windows 表單要使用的類別 
using System.Drawing;                   // 載入字型/色彩要使用的類別
using System.Media;



namespace WBuildtime         // 將我們自訂的類別都放在 WBuildtime 命名空間裡
{
    public class Wbuildtime : Form  // 繼承 Form 類別，表單類別
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.RichTextBox MessagerichTextBox;
        private System.Windows.Forms.Button OKbutton;     // 定義按鈕物件為私有變數
        /// <summary>
        /// Holds hour, minute and second, in that order, as filled by ValidtimeCheckandAdjust. The
        /// constructor reads them only after that method returns true, because a failed parse can
        /// leave them partly written.
        /// </summary>
        public int[] AdjustArgs = new int[3];

        public Wbuildtime(string[] args)         // Wbuildtime 類別建構函式
        {
            bool IsHourZeroPadded = false;
            bool IsValidtime = true;
            // Must run before anything touches MessagerichTextBox, since that control is created
            // here.
            InitializeComponent();


            SystemSounds.Asterisk.Play();
            if (args.Length < 1)
            {
                IsValidtime = false;
            }
            else
            {
                // The shortest accepted form, "H:MM:SS", is 7 characters long. This guard keeps
                // the index reads in the one-digit branch in range; the two-digit branch checks
                // for its eighth character itself.
                if (args[0].Length < 7)
                { IsValidtime = false; }
                else
                {
                    if (!ValidtimeCheckandAdjust(args)) 
                        IsValidtime = false;
                }

            }


            if (IsValidtime)
            {
                DateTime EndTime = System.DateTime.Now;
                // Both times are placed on the same fixed day, so only the time of day takes part
                // in the subtraction.
                DateTime BeginTimeMAX = new DateTime(2018, 12, 20, AdjustArgs[0], AdjustArgs[1], AdjustArgs[2]);
                TimeSpan TotalTime = new DateTime(2018,12,20, EndTime.Hour,EndTime.Minute,EndTime.Second) - BeginTimeMAX;
                // A negative span means the build crossed midnight. For example, a start of
                // 23:50:00 and an end of 00:10:00 give -23:40:00, and adding one day gives
                // 00:20:00.
                if (TotalTime < TimeSpan.Zero)
                    TotalTime += TimeSpan.FromDays(1);

                MessagerichTextBox.ForeColor = Color.Green;
                MessagerichTextBox.Text = "Start time  : ";
                // Copies the argument up to the first '.', so any fractional seconds are dropped
                // from the display.
                for (int i = 0; i < args[0].Length; i++)
                {
                    if (args[0][i] == '.')
                        break;
                    // This tests index 1, not i, so a one-digit hour gets a single leading "0"
                    // before its first character. For example, "9:05:03.12" is shown as
                    // "09:05:03".
                    if (args[0][1] == ':')
                    {
                        if (IsHourZeroPadded == false) MessagerichTextBox.Text += "0";
                        IsHourZeroPadded = true;
                    }
                    MessagerichTextBox.Text += args[0][i];
                }
                MessagerichTextBox.Text += Environment.NewLine;
                MessagerichTextBox.Text += "End time   : " + EndTime.Hour.ToString("D2") + ":" + EndTime.Minute.ToString("D2") + ":" + EndTime.Second.ToString("D2") + Environment.NewLine;
                // The span always lies from zero to just under one day, so Hours, Minutes and
                // Seconds together give the whole elapsed time.
                MessagerichTextBox.Text += "Build time : " + TotalTime.Hours.ToString("D2") + ":" + TotalTime.Minutes.ToString("D2") + ":" + TotalTime.Seconds.ToString("D2") + Environment.NewLine;
                if (args.Length >= 2)
                {
                    MessagerichTextBox.Text += "Project: " + args[1];
                }
            }
            else
            {
                PrintHelp();
            }
        }

        private void richTextBox1_TextChanged(object sender, EventArgs e)
        {

        }

        private void button1_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }
        void PrintHelp()
        {
            MessagerichTextBox.ForeColor = Color.Red;
            MessagerichTextBox.Text += "Wrong parameter" + Environment.NewLine +
                                        "Example:" + Environment.NewLine +
                                        "WBuildtime %time%" + Environment.NewLine +
                                        "or" + Environment.NewLine +
                                        "WBuildtime %time% Veb_Name" + Environment.NewLine;
        }
        /// <summary>
        /// Returns true and fills AdjustArgs only when the hour, minute and second digits are all
        /// in range.
        /// </summary>
        bool ValidtimeCheckandAdjust(string[] Thisargs)
        {
            int Time,T;
            // The position of the first colon picks the one-digit or two-digit hour layout.
            if (Thisargs[0][1] == ':') //1:23:45.xx
            {
                //hour
                T = Thisargs[0][0] - '0';
                // Subtracting '0' gives a negative number for characters below '0', so each digit
                // is tested against both bounds.
                if (T < 0 || T > 9) return false;
                AdjustArgs[0] = T;
                //min
                T = Thisargs[0][2] - '0';
                Time = Thisargs[0][3] - '0';
                // A tens digit of at most 5 keeps minutes in 00 to 59. The same rule applies to
                // seconds.
                if (T < 0 || T > 5) return false;
                if (Time < 0 || Time > 9) return false;
                T *= 10;
                T += Time;
                AdjustArgs[1] = T;
                //sec
                if (Thisargs[0][4] != ':') return false;
                T = Thisargs[0][5] - '0';
                Time = Thisargs[0][6] - '0';
                if (T < 0 || T > 5) return false;
                if (Time < 0 || Time > 9) return false;
                T *= 10;
                T += Time;
                AdjustArgs[2] = T;
                return true;
            }
            else if (Thisargs[0][2] == ':') //12:34:56.xx
            {
                //hour
                T = Thisargs[0][0] - '0';
                Time = Thisargs[0][1] - '0';
                if (T < 0 || T > 2) return false;
                if (Time < 0 || Time > 9) return false;
                T *= 10;
                T += Time;
                // The tens check alone would still allow hours such as 29, so the whole value is
                // limited to 23 here.
                if (T > 23) return false;
                AdjustArgs[0] = T;
                //min
                T = Thisargs[0][3] - '0';
                Time = Thisargs[0][4] - '0';
                if (T < 0 || T > 5) return false;
                if (Time < 0 || Time > 9) return false;
                T *= 10;
                T += Time;
                AdjustArgs[1] = T;
                //sec
                if (Thisargs[0][5] != ':' || Thisargs[0].Length < 8) return false;
                T = Thisargs[0][6] - '0';
                Time = Thisargs[0][7] - '0';
                if (T < 0 || T > 5) return false;
                if (Time < 0 || Time > 9) return false;
                T *= 10;
                T += Time;
                AdjustArgs[2] = T;
                return true;
            }
            // Neither index 1 nor index 2 holds a colon, so the text matches no accepted layout.
            return false;
        }

        private void button1_Click_1(object sender, EventArgs e)
        {
            // This handler is attached to OKbutton's Click event and closes the application.
            Application.Exit();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // Releases the designer's component container, and only when disposal comes from
                // managed code.
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Wbuildtime));
            this.MessagerichTextBox = new System.Windows.Forms.RichTextBox();
            this.OKbutton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // MessagerichTextBox
            // 
            this.MessagerichTextBox.Cursor = System.Windows.Forms.Cursors.No;
            this.MessagerichTextBox.Font = new System.Drawing.Font("新細明體", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.MessagerichTextBox.Location = new System.Drawing.Point(7, 16);
            this.MessagerichTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.MessagerichTextBox.Name = "MessagerichTextBox";
            this.MessagerichTextBox.ReadOnly = true;
            this.MessagerichTextBox.Size = new System.Drawing.Size(464, 175);
            this.MessagerichTextBox.TabIndex = 1;
            this.MessagerichTextBox.Text = "";
            this.MessagerichTextBox.TextChanged += new System.EventHandler(this.richTextBox1_TextChanged);
            // 
            // OKbutton
            // 
            this.OKbutton.BackgroundImage = global::WBuildtime.Properties.Resources.ok1;
            this.OKbutton.Cursor = System.Windows.Forms.Cursors.Default;
            this.OKbutton.Location = new System.Drawing.Point(8, 200);
            this.OKbutton.Margin = new System.Windows.Forms.Padding(4);
            this.OKbutton.Name = "OKbutton";
            this.OKbutton.Size = new System.Drawing.Size(465, 189);
            this.OKbutton.TabIndex = 3;
            this.OKbutton.UseVisualStyleBackColor = true;
            this.OKbutton.Click += new System.EventHandler(this.button1_Click_1);
            // 
            // Wbuildtime
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(476, 391);
            this.Controls.Add(this.OKbutton);
            this.Controls.Add(this.MessagerichTextBox);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "Wbuildtime";
            this.Text = "WBuildtime V1.0.8 (OBVATO)";
            this.TopMost = true;
            this.ResumeLayout(false);

        }
    }
}
