/*
 * Small dialog with no control box. Once activated, it keeps calling the supplied WaitDelegate
 * until that returns true, stepping the progress bar and pausing 200 ms between calls, then closes
 * itself. The whole loop runs inside the Activated handler.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CSharpToVBConverter
{
    internal class frmWait : Form
    {
        WaitDelegate _DLG;
        System.Windows.Forms.ProgressBar pgWait;
        System.Windows.Forms.Label lblWait;
        System.ComponentModel.Container components = null;

        internal frmWait(string title, string waitMessage, WaitDelegate dlg)
        {
            InitializeComponent();

            _DLG = dlg;

            this.pgWait.Maximum = 10;

            this.Text = title;
            this.lblWait.Text = waitMessage;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        void InitializeComponent()
        {
            this.pgWait = new System.Windows.Forms.ProgressBar();
            this.lblWait = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // pgWait
            // 
            this.pgWait.Location = new System.Drawing.Point(8, 32);
            this.pgWait.Name = "pgWait";
            this.pgWait.Size = new System.Drawing.Size(422, 20);
            this.pgWait.TabIndex = 0;
            // 
            // lblWait
            // 
            this.lblWait.Location = new System.Drawing.Point(8, 8);
            this.lblWait.Name = "lblWait";
            this.lblWait.Size = new System.Drawing.Size(430, 20);
            this.lblWait.TabIndex = 1;
            this.lblWait.Text = "<wait message>";
            // 
            // frmWait
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(439, 60);
            this.ControlBox = false;
            this.Controls.Add(this.lblWait);
            this.Controls.Add(this.pgWait);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmWait";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frmWait";
            this.Activated += new System.EventHandler(this.frmWait_Activated);
            this.ResumeLayout(false);
        }

        void frmWait_Activated(object eventSender, EventArgs eventArgs)
        {
            while (true)
            {
                bool Done = _DLG();

                if (Done)
                {
                    break;
                }

                // go to the next tick of the pg bar.
                int NewVal;

                // Cycles the bar through 1 to Maximum: at 9 the next value is 10 % 10 = 0, which
                // is shown as 10; at 10 it wraps to 1.
                NewVal = (this.pgWait.Value + 1) % this.pgWait.Maximum;

                if (NewVal == 0)
                {
                    NewVal = this.pgWait.Maximum;
                }

                this.pgWait.Value = NewVal;
                // Refresh repaints immediately, because the loop keeps the handler from returning
                // to the message loop.
                this.Refresh();
                System.Threading.Thread.Sleep(200);
            }

            this.Close();
        }
    }
}
