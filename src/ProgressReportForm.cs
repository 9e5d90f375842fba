/*
 * Wraps a BackgroundWorker whose work the caller supplies: the caller attaches DoWork handlers to
 * Bgw before showing the form, and the Shown event starts the worker. Its ProgressChanged and
 * RunWorkerCompleted events then update the bar, the percentage label and the message log. Stop
 * and closing the window only set CancellationPending, so work ends early only if the DoWork code
 * checks that flag. After completion the Stop button becomes Close.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Valvivio.Vallerix
{
    /// <summary>
    /// Runs the DoWork handlers the caller adds to Bgw when the form is shown, and shows the
    /// reported percentage and messages. Stop asks the worker to cancel (CancellationPending).
    /// </summary>
    public class ProgressReportForm : Form
    {
        public BackgroundWorker Bgw = new BackgroundWorker();
        private ProgressBar progressBar1 = new ProgressBar();
        private Label lbPercent = new Label();
        private TextBox tbMessage = new TextBox();
        private Button btStop = new Button();

        public ProgressReportForm() : this("Progress")
        {
        }

        public ProgressReportForm(string title)
        {
            this.Text = title;
            this.ClientSize = new Size(400, 300);
            this.progressBar1.SetBounds(10, 10, 320, 23);
            this.progressBar1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lbPercent.SetBounds(340, 14, 50, 20);
            this.lbPercent.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.tbMessage.SetBounds(10, 40, 380, 215);
            this.tbMessage.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tbMessage.Multiline = true;
            this.tbMessage.ReadOnly = true;
            this.tbMessage.ScrollBars = ScrollBars.Both;
            this.btStop.SetBounds(315, 265, 75, 25);
            this.btStop.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btStop.Text = "Stop";
            this.btStop.Click += new EventHandler(this.btStop_Click);
            this.Controls.AddRange(new Control[] { progressBar1, lbPercent, tbMessage, btStop });

            // Both flags must be on, or ReportProgress and CancelAsync would throw
            // InvalidOperationException.
            Bgw.WorkerReportsProgress = true;
            Bgw.WorkerSupportsCancellation = true;
            Bgw.ProgressChanged += new ProgressChangedEventHandler(this.Bgw_ProgressChanged);
            Bgw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.Bgw_RunWorkerCompleted);
            // Starting on Shown means every DoWork handler added between construction and Show is
            // already attached when the work begins.
            this.Shown += (s, e) => Bgw.RunWorkerAsync();
            this.FormClosing += (s, e) => Bgw.CancelAsync();
        }

        private void Bgw_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // The worker may go on reporting after the window was closed.
            if (IsDisposed) return;
            // ProgressBar.Value throws outside 0..100, so only the bar is clamped while the label
            // shows the raw figure: 120 gives a full bar and the text 120%.
            progressBar1.Value = Math.Max(0, Math.Min(100, e.ProgressPercentage));
            lbPercent.Text = e.ProgressPercentage + "%";
            // A non-null UserState is logged as one line, using its ToString text.
            if (e.UserState != null)
            {
                tbMessage.AppendText(e.UserState + "\r\n");
            }
        }

        private void Bgw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (IsDisposed) return;
            if (e.Error != null)
            {
                tbMessage.AppendText(e.Error.Message + "\r\n");
            }
            tbMessage.AppendText(e.Cancelled ? "Stopped\r\n" : "Finished\r\n");
            btStop.Text = "Close";
        }

        /// <summary>
        /// While the worker runs, a click only requests cancellation; once RunWorkerCompleted has
        /// relabelled the button, the same click closes the form.
        /// </summary>
        private void btStop_Click(object sender, EventArgs e)
        {
            if (Bgw.IsBusy)
            {
                Bgw.CancelAsync();
            }
            else
            {
                this.Close();
            }
        }
    }
}
