/*
 * Runs a list of TaskItem jobs in parallel and shows them in a list view, one row per task in list
 * order. On Shown the rows are created and one background thread is started per processor. Each
 * thread repeatedly claims the first Pending task under queueLock and runs it outside the lock. A
 * 500 ms timer calls refresh, which redraws the rows whose StatusChanged flag is set and closes
 * the form once every task is Complete. Tasks must be assigned before the form is shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;

namespace Valvivio.Vallerix
{
    /// <summary>
    /// Shows the queued tasks and runs them, one worker thread per CPU. A worker takes the next
    /// pending task, marks it Active with its own name and the start time, runs Do(), then sets
    /// the end time and marks it Complete. A timer redraws the rows whose StatusChanged is set;
    /// the window closes when every task is complete.
    /// </summary>
    public class QueueManager : Form
    {
        private IContainer components;
        private ListView lvTasks;
        private ColumnHeader chName;
        private ColumnHeader chStatus;
        private ColumnHeader chWorker;
        private ColumnHeader chStart;
        private ColumnHeader chEnd;
        private System.Windows.Forms.Timer tmrRefresh;

        /// <summary>
        /// Read-only and covariant, so a List of any TaskItem subclass can be assigned.
        /// </summary>
        public IReadOnlyList<TaskItem> Tasks;

        /// <summary>
        /// Guards only the search for a Pending task and its claim, so two workers never take the
        /// same task.
        /// </summary>
        private object queueLock = new object();

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lvTasks = new System.Windows.Forms.ListView();
            this.chName = new System.Windows.Forms.ColumnHeader();
            this.chStatus = new System.Windows.Forms.ColumnHeader();
            this.chWorker = new System.Windows.Forms.ColumnHeader();
            this.chStart = new System.Windows.Forms.ColumnHeader();
            this.chEnd = new System.Windows.Forms.ColumnHeader();
            this.tmrRefresh = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // lvTasks
            // 
            this.lvTasks.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chName,
            this.chStatus,
            this.chWorker,
            this.chStart,
            this.chEnd});
            this.lvTasks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvTasks.FullRowSelect = true;
            this.lvTasks.Name = "lvTasks";
            this.lvTasks.View = System.Windows.Forms.View.Details;
            this.chName.Text = "Name";
            this.chName.Width = 90;
            this.chStatus.Text = "Status";
            this.chStatus.Width = 70;
            this.chWorker.Text = "Worker";
            this.chWorker.Width = 110;
            this.chStart.Text = "Start";
            this.chStart.Width = 70;
            this.chEnd.Text = "End";
            this.chEnd.Width = 70;
            // 
            // tmrRefresh
            // 
            this.tmrRefresh.Interval = 500;
            this.tmrRefresh.Tick += new System.EventHandler(this.tmrRefresh_Tick);
            // 
            // QueueManager
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(430, 240);
            this.Controls.Add(this.lvTasks);
            this.Name = "QueueManager";
            this.Text = "Queue";
            this.Shown += new System.EventHandler(this.QueueManager_Shown);
            this.ResumeLayout(false);
        }

        public QueueManager()
        {
            InitializeComponent();
        }

        private void QueueManager_Shown(object sender, EventArgs e)
        {
            foreach (TaskItem t in Tasks)
            {
                // Rows are added in the same order as Tasks, which lets refresh find a task's row
                // by its index.
                lvTasks.Items.Add(new ListViewItem(new string[] { t.Name, "", "", "", "" }));
                // Forces the first refresh to fill in every row's status columns.
                t.StatusChanged = true;
            }
            refresh();
            for (int i = 0; i < Environment.ProcessorCount; i++)
            {
                Thread th = new Thread(work);
                // Background threads do not keep the process alive after the main window closes.
                th.IsBackground = true;
                th.Start(Environment.MachineName + " #" + (i + 1));
            }
            tmrRefresh.Start();
        }

        /// <summary>
        /// Worker loop: takes pending tasks until none is left.
        /// </summary>
        private void work(object worker)
        {
            while (true)
            {
                TaskItem t = null;
                lock (queueLock)
                {
                    foreach (TaskItem item in Tasks)
                    {
                        if (item.Status == TaskItem.TaskStatus.Pending)
                        {
                            t = item;
                            break;
                        }
                    }
                    // No Pending task is left, so this worker ends while others may still be
                    // running theirs.
                    if (t == null) return;
                    t.Worker = (string)worker;
                    t.StartTime = DateTime.Now;
                    t.Status = TaskItem.TaskStatus.Active;
                }
                // Do runs outside the lock so the other workers can claim tasks meanwhile.
                t.Do();
                t.EndTime = DateTime.Now;
                t.Status = TaskItem.TaskStatus.Complete;
            }
        }

        private void tmrRefresh_Tick(object sender, EventArgs e)
        {
            refresh();
        }

        /// <summary>
        /// Redraws the rows of tasks whose status changed and resets their flags.
        /// </summary>
        private void refresh()
        {
            int complete = 0;
            for (int i = 0; i < Tasks.Count; i++)
            {
                TaskItem t = Tasks[i];
                if (t.StatusChanged)
                {
                    t.StatusChanged = false;
                    ListViewItem lvi = lvTasks.Items[i];
                    lvi.SubItems[1].Text = t.Status.ToString();
                    lvi.SubItems[2].Text = t.Worker;
                    // The start time is shown from Active onwards; the end time only once the task
                    // is Complete.
                    lvi.SubItems[3].Text = t.Status == TaskItem.TaskStatus.Pending ? "" : t.StartTime.ToString("HH:mm:ss");
                    lvi.SubItems[4].Text = t.Status == TaskItem.TaskStatus.Complete ? t.EndTime.ToString("HH:mm:ss") : "";
                }
                if (t.Status == TaskItem.TaskStatus.Complete) complete++;
            }
            Text = String.Format("Queue {0}/{1} complete", complete, Tasks.Count);
            // Closing when all are done lets a caller's ShowDialog go on.
            if (complete == Tasks.Count)
            {
                // An empty Tasks list also counts as complete (0 of 0), so the window closes at
                // the first refresh.
                tmrRefresh.Stop();
                Close();
            }
        }
    }
}
