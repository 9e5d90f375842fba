namespace Valvivio.Vallerix
{
    partial class DicomConverterForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tbPath = new System.Windows.Forms.TextBox();
            this.btRead = new System.Windows.Forms.Button();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.btClear = new System.Windows.Forms.Button();
            this.tbMes = new System.Windows.Forms.TextBox();
            this.btConvert = new System.Windows.Forms.Button();
            this.btProcessFmz = new System.Windows.Forms.Button();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.btForNavi = new System.Windows.Forms.Button();
            this.rb17thFrame = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.rbAllTheFrames = new System.Windows.Forms.RadioButton();
            this.tbTrimHeadside = new System.Windows.Forms.TextBox();
            this.btProcessFmzOld = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.rbSaveAsAnalyze = new System.Windows.Forms.RadioButton();
            this.rbSaveAsDrview = new System.Windows.Forms.RadioButton();
            this.rbSaveAsDefault = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.btOpen = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.btTestC11F18 = new System.Windows.Forms.Button();
            this.btTableToClipboard = new System.Windows.Forms.Button();
            this.btForNavi2 = new System.Windows.Forms.Button();
            this.chbRevz = new System.Windows.Forms.CheckBox();
            this.chbAutomaticallyCloseThisForm = new System.Windows.Forms.CheckBox();
            this.tbFrames = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.btDasb128 = new System.Windows.Forms.Button();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmRemove = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbPath
            // 
            this.tbPath.Location = new System.Drawing.Point(197, 13);
            this.tbPath.Name = "tbPath";
            this.tbPath.Size = new System.Drawing.Size(536, 20);
            this.tbPath.TabIndex = 0;
            // 
            // btRead
            // 
            this.btRead.Location = new System.Drawing.Point(739, 13);
            this.btRead.Name = "btRead";
            this.btRead.Size = new System.Drawing.Size(64, 23);
            this.btRead.TabIndex = 1;
            this.btRead.Text = "read";
            this.btRead.UseVisualStyleBackColor = true;
            this.btRead.Click += new System.EventHandler(this.btRead_Click);
            // 
            // listView1
            // 
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader5,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader6,
            this.columnHeader7});
            this.listView1.ContextMenuStrip = this.contextMenuStrip1;
            this.listView1.FullRowSelect = true;
            this.listView1.Location = new System.Drawing.Point(184, 42);
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(768, 347);
            this.listView1.TabIndex = 3;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listView1_ColumnClick);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Filename";
            this.columnHeader1.Width = 415;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Im";
            this.columnHeader5.Width = 39;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "PosX";
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "PosY";
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "PosZ";
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "SeriesTime";
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "AcquisitionTime";
            // 
            // btClear
            // 
            this.btClear.Location = new System.Drawing.Point(595, 462);
            this.btClear.Name = "btClear";
            this.btClear.Size = new System.Drawing.Size(70, 27);
            this.btClear.TabIndex = 4;
            this.btClear.Text = "clear";
            this.btClear.UseVisualStyleBackColor = true;
            this.btClear.Click += new System.EventHandler(this.btClear_Click);
            // 
            // tbMes
            // 
            this.tbMes.Location = new System.Drawing.Point(958, 42);
            this.tbMes.Multiline = true;
            this.tbMes.Name = "tbMes";
            this.tbMes.ReadOnly = true;
            this.tbMes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbMes.Size = new System.Drawing.Size(243, 347);
            this.tbMes.TabIndex = 5;
            // 
            // btConvert
            // 
            this.btConvert.Location = new System.Drawing.Point(19, 312);
            this.btConvert.Name = "btConvert";
            this.btConvert.Size = new System.Drawing.Size(68, 50);
            this.btConvert.TabIndex = 1;
            this.btConvert.Text = "Convert";
            this.btConvert.UseVisualStyleBackColor = true;
            this.btConvert.Click += new System.EventHandler(this.btConvert_Click);
            // 
            // btProcessFmz
            // 
            this.btProcessFmz.Location = new System.Drawing.Point(10, 20);
            this.btProcessFmz.Name = "btProcessFmz";
            this.btProcessFmz.Size = new System.Drawing.Size(79, 41);
            this.btProcessFmz.TabIndex = 6;
            this.btProcessFmz.Text = "DICOM to Dr.View";
            this.btProcessFmz.UseVisualStyleBackColor = true;
            this.btProcessFmz.Click += new System.EventHandler(this.btProcessFmz_Click);
            // 
            // btForNavi
            // 
            this.btForNavi.Location = new System.Drawing.Point(19, 430);
            this.btForNavi.Name = "btForNavi";
            this.btForNavi.Size = new System.Drawing.Size(120, 59);
            this.btForNavi.TabIndex = 7;
            this.btForNavi.Text = "For ope-navi Biograph64-DICOM to ECAT-style";
            this.btForNavi.UseVisualStyleBackColor = true;
            this.btForNavi.Click += new System.EventHandler(this.btForNavi_Click);
            // 
            // rb17thFrame
            // 
            this.rb17thFrame.AutoSize = true;
            this.rb17thFrame.Location = new System.Drawing.Point(17, 67);
            this.rb17thFrame.Name = "rb17thFrame";
            this.rb17thFrame.Size = new System.Drawing.Size(97, 17);
            this.rb17thFrame.TabIndex = 8;
            this.rb17thFrame.Text = "17th frame only";
            this.rb17thFrame.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.rbAllTheFrames);
            this.groupBox1.Controls.Add(this.tbTrimHeadside);
            this.groupBox1.Controls.Add(this.btProcessFmzOld);
            this.groupBox1.Controls.Add(this.btProcessFmz);
            this.groupBox1.Controls.Add(this.rb17thFrame);
            this.groupBox1.Location = new System.Drawing.Point(19, 86);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(140, 143);
            this.groupBox1.TabIndex = 9;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Biograph64 FMZ";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 117);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(76, 13);
            this.label1.TabIndex = 10;
            this.label1.Text = "Trim head-side";
            // 
            // rbAllTheFrames
            // 
            this.rbAllTheFrames.AutoSize = true;
            this.rbAllTheFrames.Checked = true;
            this.rbAllTheFrames.Location = new System.Drawing.Point(17, 91);
            this.rbAllTheFrames.Name = "rbAllTheFrames";
            this.rbAllTheFrames.Size = new System.Drawing.Size(88, 17);
            this.rbAllTheFrames.TabIndex = 10;
            this.rbAllTheFrames.TabStop = true;
            this.rbAllTheFrames.Text = "All the frames";
            this.rbAllTheFrames.UseVisualStyleBackColor = true;
            // 
            // tbTrimHeadside
            // 
            this.tbTrimHeadside.Location = new System.Drawing.Point(95, 114);
            this.tbTrimHeadside.Name = "tbTrimHeadside";
            this.tbTrimHeadside.Size = new System.Drawing.Size(36, 20);
            this.tbTrimHeadside.TabIndex = 10;
            this.tbTrimHeadside.Text = "15";
            // 
            // btProcessFmzOld
            // 
            this.btProcessFmzOld.Location = new System.Drawing.Point(95, 20);
            this.btProcessFmzOld.Name = "btProcessFmzOld";
            this.btProcessFmzOld.Size = new System.Drawing.Size(39, 41);
            this.btProcessFmzOld.TabIndex = 6;
            this.btProcessFmzOld.Text = "Old";
            this.btProcessFmzOld.UseVisualStyleBackColor = true;
            this.btProcessFmzOld.Click += new System.EventHandler(this.btProcessFmzOld_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.rbSaveAsAnalyze);
            this.groupBox2.Controls.Add(this.rbSaveAsDrview);
            this.groupBox2.Controls.Add(this.rbSaveAsDefault);
            this.groupBox2.Location = new System.Drawing.Point(19, 235);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(140, 70);
            this.groupBox2.TabIndex = 11;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Save as ...";
            // 
            // rbSaveAsAnalyze
            // 
            this.rbSaveAsAnalyze.AutoSize = true;
            this.rbSaveAsAnalyze.Location = new System.Drawing.Point(71, 20);
            this.rbSaveAsAnalyze.Name = "rbSaveAsAnalyze";
            this.rbSaveAsAnalyze.Size = new System.Drawing.Size(62, 17);
            this.rbSaveAsAnalyze.TabIndex = 12;
            this.rbSaveAsAnalyze.Text = "Analyze";
            this.rbSaveAsAnalyze.UseVisualStyleBackColor = true;
            // 
            // rbSaveAsDrview
            // 
            this.rbSaveAsDrview.AutoSize = true;
            this.rbSaveAsDrview.Location = new System.Drawing.Point(8, 43);
            this.rbSaveAsDrview.Name = "rbSaveAsDrview";
            this.rbSaveAsDrview.Size = new System.Drawing.Size(62, 17);
            this.rbSaveAsDrview.TabIndex = 12;
            this.rbSaveAsDrview.Text = "Dr.View";
            this.rbSaveAsDrview.UseVisualStyleBackColor = true;
            // 
            // rbSaveAsDefault
            // 
            this.rbSaveAsDefault.AutoSize = true;
            this.rbSaveAsDefault.Checked = true;
            this.rbSaveAsDefault.Location = new System.Drawing.Point(8, 20);
            this.rbSaveAsDefault.Name = "rbSaveAsDefault";
            this.rbSaveAsDefault.Size = new System.Drawing.Size(59, 17);
            this.rbSaveAsDefault.TabIndex = 12;
            this.rbSaveAsDefault.TabStop = true;
            this.rbSaveAsDefault.Text = "Default";
            this.rbSaveAsDefault.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(163, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 13);
            this.label2.TabIndex = 12;
            this.label2.Text = "Path";
            // 
            // btOpen
            // 
            this.btOpen.Location = new System.Drawing.Point(19, 9);
            this.btOpen.Name = "btOpen";
            this.btOpen.Size = new System.Drawing.Size(138, 50);
            this.btOpen.TabIndex = 1;
            this.btOpen.Text = "Open";
            this.btOpen.UseVisualStyleBackColor = true;
            this.btOpen.Click += new System.EventHandler(this.btOpen_Click);
            // 
            // btCancel
            // 
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(711, 400);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(92, 27);
            this.btCancel.TabIndex = 1;
            this.btCancel.Text = "Cancel";
            this.btCancel.UseVisualStyleBackColor = true;
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // btTestC11F18
            // 
            this.btTestC11F18.Location = new System.Drawing.Point(481, 397);
            this.btTestC11F18.Name = "btTestC11F18";
            this.btTestC11F18.Size = new System.Drawing.Size(140, 27);
            this.btTestC11F18.TabIndex = 1;
            this.btTestC11F18.Text = "Test (C11-F18)";
            this.btTestC11F18.UseVisualStyleBackColor = true;
            this.btTestC11F18.Click += new System.EventHandler(this.btTestC11F18_Click);
            // 
            // btTableToClipboard
            // 
            this.btTableToClipboard.Location = new System.Drawing.Point(456, 462);
            this.btTableToClipboard.Name = "btTableToClipboard";
            this.btTableToClipboard.Size = new System.Drawing.Size(133, 27);
            this.btTableToClipboard.TabIndex = 13;
            this.btTableToClipboard.Text = "Table to Clipboard";
            this.btTableToClipboard.UseVisualStyleBackColor = true;
            this.btTableToClipboard.Click += new System.EventHandler(this.btTableToClipboard_Click);
            // 
            // btForNavi2
            // 
            this.btForNavi2.Location = new System.Drawing.Point(151, 430);
            this.btForNavi2.Name = "btForNavi2";
            this.btForNavi2.Size = new System.Drawing.Size(120, 59);
            this.btForNavi2.TabIndex = 7;
            this.btForNavi2.Text = "Ver 2 For ope-navi Biograph64-DICOM to ECAT-style";
            this.btForNavi2.UseVisualStyleBackColor = true;
            this.btForNavi2.Click += new System.EventHandler(this.btForNavi2_Click);
            // 
            // chbRevz
            // 
            this.chbRevz.AutoSize = true;
            this.chbRevz.Location = new System.Drawing.Point(97, 332);
            this.chbRevz.Name = "chbRevz";
            this.chbRevz.Size = new System.Drawing.Size(53, 17);
            this.chbRevz.TabIndex = 14;
            this.chbRevz.Text = "RevZ";
            this.chbRevz.UseVisualStyleBackColor = true;
            // 
            // chbAutomaticallyCloseThisForm
            // 
            this.chbAutomaticallyCloseThisForm.AutoSize = true;
            this.chbAutomaticallyCloseThisForm.Checked = true;
            this.chbAutomaticallyCloseThisForm.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbAutomaticallyCloseThisForm.Location = new System.Drawing.Point(3, 62);
            this.chbAutomaticallyCloseThisForm.Name = "chbAutomaticallyCloseThisForm";
            this.chbAutomaticallyCloseThisForm.Size = new System.Drawing.Size(158, 17);
            this.chbAutomaticallyCloseThisForm.TabIndex = 15;
            this.chbAutomaticallyCloseThisForm.Text = "Automatically close this form";
            this.chbAutomaticallyCloseThisForm.UseVisualStyleBackColor = true;
            // 
            // tbFrames
            // 
            this.tbFrames.Location = new System.Drawing.Point(74, 369);
            this.tbFrames.Name = "tbFrames";
            this.tbFrames.Size = new System.Drawing.Size(65, 20);
            this.tbFrames.TabIndex = 16;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(25, 373);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 13);
            this.label3.TabIndex = 17;
            this.label3.Text = "Frames";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.Red;
            this.label4.Location = new System.Drawing.Point(52, 397);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(97, 13);
            this.label4.TabIndex = 18;
            this.label4.Text = "Under construction";
            // 
            // btDasb128
            // 
            this.btDasb128.Location = new System.Drawing.Point(277, 430);
            this.btDasb128.Name = "btDasb128";
            this.btDasb128.Size = new System.Drawing.Size(112, 59);
            this.btDasb128.TabIndex = 19;
            this.btDasb128.Text = "DASB 128 to Dr.View";
            this.btDasb128.UseVisualStyleBackColor = true;
            this.btDasb128.Click += new System.EventHandler(this.btDasb128_Click);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmRemove});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(118, 26);
            // 
            // cmRemove
            // 
            this.cmRemove.Name = "cmRemove";
            this.cmRemove.Size = new System.Drawing.Size(152, 22);
            this.cmRemove.Text = "Remove";
            this.cmRemove.Click += new System.EventHandler(this.cmRemove_Click);
            // 
            // DicomConverterForm
            // 
            this.AcceptButton = this.btOpen;
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size(1210, 514);
            this.Controls.Add(this.btDasb128);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.tbFrames);
            this.Controls.Add(this.chbAutomaticallyCloseThisForm);
            this.Controls.Add(this.chbRevz);
            this.Controls.Add(this.btTableToClipboard);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btForNavi2);
            this.Controls.Add(this.btForNavi);
            this.Controls.Add(this.tbMes);
            this.Controls.Add(this.btClear);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btOpen);
            this.Controls.Add(this.btTestC11F18);
            this.Controls.Add(this.btConvert);
            this.Controls.Add(this.btRead);
            this.Controls.Add(this.tbPath);
            this.Name = "DicomConverterForm";
            this.Text = "Dicom Convertor";
            this.Load += new System.EventHandler(this.DicomConverterForm_Load);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.DicomConverterForm_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.DicomConverterForm_DragEnter);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox tbPath;
        private System.Windows.Forms.Button btRead;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.Button btClear;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.TextBox tbMes;
        private System.Windows.Forms.Button btConvert;
        private System.Windows.Forms.Button btProcessFmz;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.Button btForNavi;
        private System.Windows.Forms.RadioButton rb17thFrame;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rbAllTheFrames;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbTrimHeadside;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton rbSaveAsAnalyze;
        private System.Windows.Forms.RadioButton rbSaveAsDrview;
        private System.Windows.Forms.RadioButton rbSaveAsDefault;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btOpen;
        private System.Windows.Forms.Button btCancel;
        private System.Windows.Forms.Button btTestC11F18;
        private System.Windows.Forms.Button btTableToClipboard;
        private System.Windows.Forms.Button btForNavi2;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.CheckBox chbRevz;
        private System.Windows.Forms.CheckBox chbAutomaticallyCloseThisForm;
        private System.Windows.Forms.Button btProcessFmzOld;
        private System.Windows.Forms.TextBox tbFrames;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btDasb128;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem cmRemove;
    }
}
