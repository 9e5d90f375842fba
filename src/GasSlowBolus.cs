/*
 * Collects a slice range and a choice of maps in a dialog, reads a study information file through
 * GasDataReader, and writes CBV, CBF, OEF and CMRO2 volumes into that file's directory. The Next
 * button runs the checked steps in a fixed order: CBV, then CBF, then OEF. Each later step reopens
 * earlier results from disk by the constant file names, so CBV must exist before CBF, and both
 * must exist before OEF. CBV and OEF/CMRO2 are computed voxel by voxel here, while CBF is split
 * into slice-range tasks and handed to a QueueManager dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.IO;

namespace Valvivio.Vallerix
{
    public class GasSlowBolus : Form
    {
        /// <summary>
        /// Output file names, each joined to reader.Directory with a backslash; later steps reload
        /// them by these names.
        /// </summary>
        const string cbvfile="CBV.qvd";
        const string cbffile="CBF.qvd";
        const string oeffile="OEF.qvd";
        const string cmro2file="CMRO2.qvd";
        #region 部品

        private IContainer components;
        private Label label6;
        private Label label4;
        private Label label5;
        private NumericUpDown numSlicesPerTask;
        private NumericUpDown numLastSlice;
        private NumericUpDown numFirstSlice;
        private Label label2;
        private Label label1;
        private Button btNext;
        private Label label3;
        private ComboBox cbInfoFile;
        private Button btCancel;
        private Label label10;
        private CheckBox chbCbv;
        private CheckBox chbCbf;
        private CheckBox chbOef;
        private Button btSingleThread;
        /// <summary>
        /// Set anew on each Next click before any calc method runs; all three read paths and
        /// calibration values from it.
        /// </summary>
        private GasDataReader reader;
        #endregion
        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GasSlowBolus));
            this.label6 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.numSlicesPerTask = new System.Windows.Forms.NumericUpDown();
            this.numLastSlice = new System.Windows.Forms.NumericUpDown();
            this.numFirstSlice = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btNext = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.cbInfoFile = new System.Windows.Forms.ComboBox();
            this.btCancel = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.chbCbv = new System.Windows.Forms.CheckBox();
            this.chbCbf = new System.Windows.Forms.CheckBox();
            this.chbOef = new System.Windows.Forms.CheckBox();
            this.btSingleThread = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numSlicesPerTask)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLastSlice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFirstSlice)).BeginInit();
            this.SuspendLayout();
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // numSlicesPerTask
            // 
            resources.ApplyResources(this.numSlicesPerTask, "numSlicesPerTask");
            this.numSlicesPerTask.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numSlicesPerTask.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numSlicesPerTask.Name = "numSlicesPerTask";
            this.numSlicesPerTask.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // numLastSlice
            // 
            resources.ApplyResources(this.numLastSlice, "numLastSlice");
            this.numLastSlice.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.numLastSlice.Name = "numLastSlice";
            this.numLastSlice.Value = new decimal(new int[] {
            25,
            0,
            0,
            0});
            // 
            // numFirstSlice
            // 
            resources.ApplyResources(this.numFirstSlice, "numFirstSlice");
            this.numFirstSlice.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.numFirstSlice.Name = "numFirstSlice";
            this.numFirstSlice.Value = new decimal(new int[] {
            25,
            0,
            0,
            0});
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // btNext
            // 
            resources.ApplyResources(this.btNext, "btNext");
            this.btNext.Name = "btNext";
            this.btNext.UseVisualStyleBackColor = true;
            this.btNext.Click += new System.EventHandler(this.btNext_Click);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // cbInfoFile
            // 
            this.cbInfoFile.FormattingEnabled = true;
            this.cbInfoFile.Items.AddRange(new object[] {
            resources.GetString("cbInfoFile.Items"),
            resources.GetString("cbInfoFile.Items1")});
            resources.ApplyResources(this.cbInfoFile, "cbInfoFile");
            this.cbInfoFile.Name = "cbInfoFile";
            // 
            // btCancel
            // 
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btCancel, "btCancel");
            this.btCancel.Name = "btCancel";
            this.btCancel.UseVisualStyleBackColor = true;
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // chbCbv
            // 
            resources.ApplyResources(this.chbCbv, "chbCbv");
            this.chbCbv.Checked = true;
            this.chbCbv.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbCbv.Name = "chbCbv";
            this.chbCbv.UseVisualStyleBackColor = true;
            // 
            // chbCbf
            // 
            resources.ApplyResources(this.chbCbf, "chbCbf");
            this.chbCbf.Checked = true;
            this.chbCbf.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbCbf.Name = "chbCbf";
            this.chbCbf.UseVisualStyleBackColor = true;
            // 
            // chbOef
            // 
            resources.ApplyResources(this.chbOef, "chbOef");
            this.chbOef.Name = "chbOef";
            this.chbOef.UseVisualStyleBackColor = true;
            // 
            // btSingleThread
            // 
            resources.ApplyResources(this.btSingleThread, "btSingleThread");
            this.btSingleThread.Name = "btSingleThread";
            this.btSingleThread.UseVisualStyleBackColor = true;
            // 
            // GasForm
            // 
            this.AcceptButton = this.btNext;
            this.AllowDrop = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btCancel;
            this.Controls.Add(this.btSingleThread);
            this.Controls.Add(this.chbOef);
            this.Controls.Add(this.chbCbf);
            this.Controls.Add(this.chbCbv);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btNext);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.numSlicesPerTask);
            this.Controls.Add(this.numLastSlice);
            this.Controls.Add(this.numFirstSlice);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cbInfoFile);
            this.Name = "GasForm";
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.CbfTaskPrepareForm_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.CbfTaskPrepareForm_DragEnter);
            ((System.ComponentModel.ISupportInitialize)(this.numSlicesPerTask)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLastSlice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFirstSlice)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        public GasSlowBolus()
        {
            InitializeComponent();

        }
        private void btNext_Click(object sender, EventArgs e)
        {
            // An empty path stops here; otherwise the file is parsed once and shared by every
            // checked step below.
            if (cbInfoFile.Text == "")
            {
                MessageBox.Show("No information file.");
                return;
            }
            reader = new GasDataReader();
            reader.Read(cbInfoFile.Text);


            #region CBV
            // This order matters because calcCbf opens the CBV file and calcOef opens both CBV and
            // CBF files; unchecking an earlier step relies on files left by a previous run.
            if (chbCbv.Checked)
            {
                calcCbv();
                PRAMain.Report("CBV finished.");
            }
            #endregion
            #region CBF
            if (chbCbf.Checked)
            {
                calcCbf();
                PRAMain.Report("CBF finished.");
            }
            #endregion
            #region OEF
            if (chbOef.Checked)
            {
                calcOef();
                PRAMain.Report("OEF/CMRO2 finished.");
            }
            #endregion

        }
        private void btCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
        private void calcCbv()
        {
            FileInfo inf = new FileInfo(reader.Directory + "\\" + cbvfile);
            // Answering Yes keeps the existing CBV file untouched; No, or a missing file,
            // recomputes and overwrites it.
            if (inf.Exists && DialogResult.Yes == MessageBox.Show("CBV file exists. Do you use it?", "PRA, PET Research Assistant", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk))
            {
                return;
            }
            Volume co = new Volume(
                reader.COFile, 0);
            // Scales every voxel of the CO image by one factor built from the reader's calibration
            // factor and CO value.
            co.Multiply((float)(reader.CalibFac / (reader.CO / 0.247) / 0.85 * 100));
            co.StudyDescription = "CBV";
            co.Unit = "ml/100g";
            co.SaveTVD(reader.Directory + "\\" + cbvfile, false);
        }
        private void calcCbf()
        {
            int fs = (int)numFirstSlice.Value;
            int ls = (int)numLastSlice.Value;
            int np = (int)numSlicesPerTask.Value;

            Volume co2 = new Volume(reader.CO2File, 0);

            Volume cbv = new Volume(reader.Directory + "\\" + cbvfile, 0);
            List<CbfTaskItem> ts = new List<CbfTaskItem>();

            // Splits slices fs..ls into tasks of up to np slices; e.g. fs=21, ls=25, np=2 gives
            // z=21 (nz 2), z=23 (nz 2) and z=25, where Math.Min(2, 25-25+1) trims the last task to
            // 1 slice. If fs exceeds ls, no tasks are made.
            for (int i = fs; i <= ls; i += np)
            {
                CbfTaskItem t = new CbfTaskItem();
                t.x = 0;
                t.y = 0;
                t.z = i;
                t.nx = co2.Nx;
                t.ny = co2.Ny;
                t.nz = Math.Min(np, ls - i + 1);
                t.Cbv = cbv;
                t.Co2 = co2;
                t.BloodCo2Times = reader.CO2time;
                t.BloodCo2 = reader.CO2count;
                // Names use the two-digit first and last slice, e.g. CBF21-22 or CBF25-25.
                string slices = String.Format("{0:00}-{1:00}", t.z, t.z + t.nz - 1);
                t.Name = "CBF" + slices;
                t.ProductFile = reader.Directory + "\\" + cbffile;
                // Every task rewrites the same blank single-frame output file and its _P
                // companion, so both exist before the queue dialog opens; all tasks share one Cbv
                // and one Co2 object.
                Volume cbf = co2.CloneWithoutVd();
                cbf.Nf = 1;
                cbf.StudyDescription = "CBF";
                cbf.Unit = "ml/100mg";
                cbf.CreateBlankVd();
                cbf.SaveTVD(t.ProductFile, false);
                cbf.SaveTVD(t.ProductFile + "_P", false);
                ts.Add(t);
            }
            // ShowDialog blocks, so the CBF finished report in btNext follows the closing of this
            // dialog.
            new QueueManager()
            {
                Tasks = ts,
            }.ShowDialog();


        }
        private void calcOef()
        {
            // The loops walk cbf's dimensions and read CBV and O2 at the same indices; both
            // outputs copy the O2 layout with one blank frame.
            Volume cbv0 = new Volume(reader.Directory + "\\" + cbvfile, 0);
            Volume cbf = new Volume(reader.Directory + "\\" + cbffile, 0);
            Volume o2Vol = new Volume(reader.O2File, 0);
            Volume oef = o2Vol.CloneWithoutVd();
            oef.Nf = 1;
            oef.StudyDescription = "OEF";
            oef.Unit = "---";
            oef.CreateBlankVd();
            Volume cmro2 = o2Vol.CloneWithoutVd();
            cmro2.Nf = 1;
            cmro2.StudyDescription = "CMRO2";
            cmro2.Unit = "ml/min/100g";
            cmro2.CreateBlankVd();
            //マジックナンバー
            //  α: O2の溶解度 ml/100ml mmHg
            //  β: OEF一定。
            //  c: NO回路とO2電池の濃度比
            //  Hk: 脳内ヘマトクリット
            //  so2: 血液SO2
            double α = 0.340278;
            double β = 1.0;
            double c = reader.O2 / 0.247 / 37;
            double Hk = 1.0;
            double so2 = reader.SO2;
            double Hb = reader.Hb;
            for (int z = 0; z < cbf.Nz; z++)
            {
                for (int y = 0; y < cbf.Ny; y++)
                {
                    for (int x = 0; x < cbf.Nx; x++)
                    {
                        // CBV and CBF are divided by 100, so the CBF > 0.05 test keeps voxels
                        // whose stored CBF exceeds 5.
                        double cbv = cbv0.GetVal(x, y, z, 0) / 100f;
                        double CBF = cbf.GetVal(x, y, z, 0) / 100f;
                        double o2 = o2Vol.GetVal(x, y, z, 0) * (1 / 37.0) *
                            (reader.CalibFac / Hk) / 2.081;
                        double oefValue;
                        if (CBF > 0.05)
                        {
                            // Voxels at or below the threshold get OEF 0, and therefore CMRO2 0;
                            // above it, OEF is clamped to 0..1.
                            oefValue = ((CBF / β + α) * (o2 - cbv * c) - CBF * 0.176 * c) / (CBF * 0.824 * c);
                            if (oefValue > 1) oefValue = 1;
                            if (oefValue < 0) oefValue = 0;
                        }
                        else
                        {
                            oefValue = 0;
                        }
                        oef.SetVal(x, y, z, 0, (float)oefValue);
                        // Capped at 100; e.g. Hb 15, so2 98, OEF 0.4, CBF 0.5 gives
                        // 1.39*15*0.98*0.4*0.5 ≈ 4.09.
                        double cmro2Value = 1.39 * Hb * (so2 / 100d) * oefValue * CBF;
                        if (cmro2Value > 100)
                        {
                            cmro2Value = 100;
                        }
                        cmro2.SetVal(x, y, z, 0, (float)cmro2Value);
                    }
                }
            }
            oef.SaveTVD(reader.Directory + "\\" + oeffile, false);
            cmro2.SaveTVD(reader.Directory + "\\" + cmro2file, false);

        }
        #region ドラッグアンドドロップ
        private void CbfTaskPrepareForm_DragDrop(object sender, DragEventArgs e)
        {
            Activate();
            // Only the first dropped path is used; a drop without file data leaves the box
            // unchanged.
            string[] fileNames = (string[])e.Data.GetData(DataFormats.FileDrop);
            if (fileNames == null) return;
            cbInfoFile.Text = fileNames[0];
        }

        private void CbfTaskPrepareForm_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.All;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            this.numFirstSlice.Value = 21;
            this.numLastSlice.Value = 21;
        }
        #endregion
    }
}
