namespace Valvivio.Vallerix {
    partial class RegistrationForm {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent() {
            this.pbFusProjX = new System.Windows.Forms.PictureBox();
            this.pbFloProjX = new System.Windows.Forms.PictureBox();
            this.pbRefProjX = new System.Windows.Forms.PictureBox();
            this.tbRefMax = new System.Windows.Forms.TextBox();
            this.pbFusProjY = new System.Windows.Forms.PictureBox();
            this.pbRefProjY = new System.Windows.Forms.PictureBox();
            this.pbFloProjY = new System.Windows.Forms.PictureBox();
            this.pbFusProjZ = new System.Windows.Forms.PictureBox();
            this.pbRefProjZ = new System.Windows.Forms.PictureBox();
            this.pbFloProjZ = new System.Windows.Forms.PictureBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.tbFloMax = new System.Windows.Forms.TextBox();
            this.cbReverseZ = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.miFile = new System.Windows.Forms.ToolStripMenuItem();
            this.miOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.miOpenSample = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.miSave = new System.Windows.Forms.ToolStripMenuItem();
            this.miView = new System.Windows.Forms.ToolStripMenuItem();
            this.miRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.miMean = new System.Windows.Forms.ToolStripMenuItem();
            this.miMax = new System.Windows.Forms.ToolStripMenuItem();
            this.miSlice = new System.Windows.Forms.ToolStripMenuItem();
            this.sbRefMax = new System.Windows.Forms.HScrollBar();
            this.sbFloMax = new System.Windows.Forms.HScrollBar();
            this.lbRef = new System.Windows.Forms.Label();
            this.lbFlo = new System.Windows.Forms.Label();
            this.tbXSquare = new System.Windows.Forms.TextBox();
            this.tbYSquare = new System.Windows.Forms.TextBox();
            this.tbZSquare = new System.Windows.Forms.TextBox();
            this.tbSquare = new System.Windows.Forms.TextBox();
            this.cbEraser = new System.Windows.Forms.CheckBox();
            this.tbTransform = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.sbRotY = new System.Windows.Forms.HScrollBar();
            this.sbRotX = new System.Windows.Forms.HScrollBar();
            this.sbRotZ = new System.Windows.Forms.HScrollBar();
            this.sbMovX = new System.Windows.Forms.HScrollBar();
            this.sbMovZ = new System.Windows.Forms.VScrollBar();
            this.sbMovY = new System.Windows.Forms.VScrollBar();
            this.sbMovY2 = new System.Windows.Forms.HScrollBar();
            this.sbMovX2 = new System.Windows.Forms.HScrollBar();
            this.rbMean = new System.Windows.Forms.RadioButton();
            this.rbMax = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbSlice = new System.Windows.Forms.RadioButton();
            this.sbSliceY = new System.Windows.Forms.HScrollBar();
            this.sbSliceZ = new System.Windows.Forms.HScrollBar();
            this.sbSliceX = new System.Windows.Forms.HScrollBar();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.btFloatCentering = new System.Windows.Forms.Button();
            this.miEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.miBatchReslice = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.pbFusProjX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFloProjX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbRefProjX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFusProjY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbRefProjY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFloProjY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFusProjZ)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbRefProjZ)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFloProjZ)).BeginInit();
            this.menuStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pbFusProjX
            // 
            this.pbFusProjX.BackColor = System.Drawing.Color.Black;
            this.pbFusProjX.Location = new System.Drawing.Point(257, 110);
            this.pbFusProjX.Name = "pbFusProjX";
            this.pbFusProjX.Size = new System.Drawing.Size(180, 180);
            this.pbFusProjX.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbFusProjX.TabIndex = 3;
            this.pbFusProjX.TabStop = false;
            // 
            // pbFloProjX
            // 
            this.pbFloProjX.BackColor = System.Drawing.Color.Black;
            this.pbFloProjX.Location = new System.Drawing.Point(257, 474);
            this.pbFloProjX.Name = "pbFloProjX";
            this.pbFloProjX.Size = new System.Drawing.Size(180, 180);
            this.pbFloProjX.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbFloProjX.TabIndex = 3;
            this.pbFloProjX.TabStop = false;
            this.pbFloProjX.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pbFloProjX_MouseMove);
            this.pbFloProjX.DragDrop += new System.Windows.Forms.DragEventHandler(this.pbFlo_DragDrop);
            this.pbFloProjX.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbFloProjX_MouseDown);
            this.pbFloProjX.DragEnter += new System.Windows.Forms.DragEventHandler(this.pb_DragEnter);
            // 
            // pbRefProjX
            // 
            this.pbRefProjX.BackColor = System.Drawing.Color.Black;
            this.pbRefProjX.Location = new System.Drawing.Point(257, 292);
            this.pbRefProjX.Name = "pbRefProjX";
            this.pbRefProjX.Size = new System.Drawing.Size(180, 180);
            this.pbRefProjX.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbRefProjX.TabIndex = 3;
            this.pbRefProjX.TabStop = false;
            this.pbRefProjX.DragDrop += new System.Windows.Forms.DragEventHandler(this.pbRef_DragDrop);
            this.pbRefProjX.DragEnter += new System.Windows.Forms.DragEventHandler(this.pb_DragEnter);
            // 
            // tbRefMax
            // 
            this.tbRefMax.Location = new System.Drawing.Point(101, 130);
            this.tbRefMax.Name = "tbRefMax";
            this.tbRefMax.Size = new System.Drawing.Size(44, 19);
            this.tbRefMax.TabIndex = 5;
            // 
            // pbFusProjY
            // 
            this.pbFusProjY.BackColor = System.Drawing.Color.Black;
            this.pbFusProjY.Location = new System.Drawing.Point(443, 110);
            this.pbFusProjY.Name = "pbFusProjY";
            this.pbFusProjY.Size = new System.Drawing.Size(180, 180);
            this.pbFusProjY.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbFusProjY.TabIndex = 3;
            this.pbFusProjY.TabStop = false;
            // 
            // pbRefProjY
            // 
            this.pbRefProjY.BackColor = System.Drawing.Color.Black;
            this.pbRefProjY.Location = new System.Drawing.Point(443, 292);
            this.pbRefProjY.Name = "pbRefProjY";
            this.pbRefProjY.Size = new System.Drawing.Size(180, 180);
            this.pbRefProjY.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbRefProjY.TabIndex = 3;
            this.pbRefProjY.TabStop = false;
            this.pbRefProjY.DragDrop += new System.Windows.Forms.DragEventHandler(this.pbRef_DragDrop);
            this.pbRefProjY.DragEnter += new System.Windows.Forms.DragEventHandler(this.pb_DragEnter);
            // 
            // pbFloProjY
            // 
            this.pbFloProjY.BackColor = System.Drawing.Color.Black;
            this.pbFloProjY.Location = new System.Drawing.Point(443, 474);
            this.pbFloProjY.Name = "pbFloProjY";
            this.pbFloProjY.Size = new System.Drawing.Size(180, 180);
            this.pbFloProjY.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbFloProjY.TabIndex = 3;
            this.pbFloProjY.TabStop = false;
            this.pbFloProjY.DragDrop += new System.Windows.Forms.DragEventHandler(this.pbFlo_DragDrop);
            this.pbFloProjY.DragEnter += new System.Windows.Forms.DragEventHandler(this.pb_DragEnter);
            // 
            // pbFusProjZ
            // 
            this.pbFusProjZ.BackColor = System.Drawing.Color.Black;
            this.pbFusProjZ.Location = new System.Drawing.Point(629, 110);
            this.pbFusProjZ.Name = "pbFusProjZ";
            this.pbFusProjZ.Size = new System.Drawing.Size(180, 180);
            this.pbFusProjZ.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbFusProjZ.TabIndex = 3;
            this.pbFusProjZ.TabStop = false;
            // 
            // pbRefProjZ
            // 
            this.pbRefProjZ.BackColor = System.Drawing.Color.Black;
            this.pbRefProjZ.Location = new System.Drawing.Point(629, 292);
            this.pbRefProjZ.Name = "pbRefProjZ";
            this.pbRefProjZ.Size = new System.Drawing.Size(180, 180);
            this.pbRefProjZ.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbRefProjZ.TabIndex = 3;
            this.pbRefProjZ.TabStop = false;
            this.pbRefProjZ.DragDrop += new System.Windows.Forms.DragEventHandler(this.pbRef_DragDrop);
            this.pbRefProjZ.DragEnter += new System.Windows.Forms.DragEventHandler(this.pb_DragEnter);
            // 
            // pbFloProjZ
            // 
            this.pbFloProjZ.BackColor = System.Drawing.Color.Black;
            this.pbFloProjZ.Location = new System.Drawing.Point(629, 474);
            this.pbFloProjZ.Name = "pbFloProjZ";
            this.pbFloProjZ.Size = new System.Drawing.Size(180, 180);
            this.pbFloProjZ.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbFloProjZ.TabIndex = 3;
            this.pbFloProjZ.TabStop = false;
            this.pbFloProjZ.DragDrop += new System.Windows.Forms.DragEventHandler(this.pbFlo_DragDrop);
            this.pbFloProjZ.DragEnter += new System.Windows.Forms.DragEventHandler(this.pb_DragEnter);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(175, 187);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(52, 17);
            this.label3.TabIndex = 7;
            this.label3.Text = "Fusion";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Arial", 11.25F);
            this.label4.Location = new System.Drawing.Point(175, 357);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(76, 17);
            this.label4.TabIndex = 7;
            this.label4.Text = "Reference";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Arial", 11.25F);
            this.label5.Location = new System.Drawing.Point(188, 542);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(40, 17);
            this.label5.TabIndex = 7;
            this.label5.Text = "Float";
            // 
            // tbFloMax
            // 
            this.tbFloMax.Location = new System.Drawing.Point(100, 186);
            this.tbFloMax.Name = "tbFloMax";
            this.tbFloMax.Size = new System.Drawing.Size(44, 19);
            this.tbFloMax.TabIndex = 5;
            // 
            // cbReverseZ
            // 
            this.cbReverseZ.AutoSize = true;
            this.cbReverseZ.Location = new System.Drawing.Point(18, 249);
            this.cbReverseZ.Name = "cbReverseZ";
            this.cbReverseZ.Size = new System.Drawing.Size(77, 16);
            this.cbReverseZ.TabIndex = 8;
            this.cbReverseZ.Text = "Reverse Z";
            this.cbReverseZ.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(13, 133);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(82, 12);
            this.label6.TabIndex = 9;
            this.label6.Text = "Reference max";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(21, 189);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(56, 12);
            this.label7.TabIndex = 9;
            this.label7.Text = "Float max";
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miFile,
            this.miEdit,
            this.miView});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(853, 26);
            this.menuStrip1.TabIndex = 10;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // miFile
            // 
            this.miFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miOpen,
            this.miOpenSample,
            this.toolStripSeparator1,
            this.miSave});
            this.miFile.Name = "miFile";
            this.miFile.Size = new System.Drawing.Size(40, 22);
            this.miFile.Text = "&File";
            // 
            // miOpen
            // 
            this.miOpen.Name = "miOpen";
            this.miOpen.Size = new System.Drawing.Size(204, 22);
            this.miOpen.Text = "&Open";
            // 
            // miOpenSample
            // 
            this.miOpenSample.Name = "miOpenSample";
            this.miOpenSample.ShortcutKeys = System.Windows.Forms.Keys.F2;
            this.miOpenSample.Size = new System.Drawing.Size(204, 22);
            this.miOpenSample.Text = "Open sample &data";
            this.miOpenSample.Click += new System.EventHandler(this.miOpenSample_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(201, 6);
            // 
            // miSave
            // 
            this.miSave.Name = "miSave";
            this.miSave.Size = new System.Drawing.Size(204, 22);
            this.miSave.Text = "&Save";
            this.miSave.Click += new System.EventHandler(this.miSave_Click);
            // 
            // miView
            // 
            this.miView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miRefresh,
            this.toolStripSeparator2,
            this.miMean,
            this.miMax,
            this.miSlice});
            this.miView.Name = "miView";
            this.miView.Size = new System.Drawing.Size(48, 22);
            this.miView.Text = "&View";
            // 
            // miRefresh
            // 
            this.miRefresh.Name = "miRefresh";
            this.miRefresh.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.miRefresh.Size = new System.Drawing.Size(152, 22);
            this.miRefresh.Text = "&Refresh";
            this.miRefresh.Click += new System.EventHandler(this.miRefresh_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(149, 6);
            // 
            // miMean
            // 
            this.miMean.Checked = true;
            this.miMean.CheckOnClick = true;
            this.miMean.CheckState = System.Windows.Forms.CheckState.Checked;
            this.miMean.Name = "miMean";
            this.miMean.Size = new System.Drawing.Size(152, 22);
            this.miMean.Text = "&Mean";
            this.miMean.Click += new System.EventHandler(this.miMean_Click);
            // 
            // miMax
            // 
            this.miMax.CheckOnClick = true;
            this.miMax.Name = "miMax";
            this.miMax.Size = new System.Drawing.Size(152, 22);
            this.miMax.Text = "Ma&x";
            this.miMax.Click += new System.EventHandler(this.miMax_Click);
            // 
            // miSlice
            // 
            this.miSlice.CheckOnClick = true;
            this.miSlice.Name = "miSlice";
            this.miSlice.Size = new System.Drawing.Size(152, 22);
            this.miSlice.Text = "&Slice";
            this.miSlice.Click += new System.EventHandler(this.miSlice_Click);
            // 
            // sbRefMax
            // 
            this.sbRefMax.LargeChange = 5;
            this.sbRefMax.Location = new System.Drawing.Point(16, 152);
            this.sbRefMax.Maximum = 20;
            this.sbRefMax.Name = "sbRefMax";
            this.sbRefMax.Size = new System.Drawing.Size(129, 23);
            this.sbRefMax.TabIndex = 0;
            this.sbRefMax.Value = 5;
            this.sbRefMax.ValueChanged += new System.EventHandler(this.sb_ValueChanged);
            // 
            // sbFloMax
            // 
            this.sbFloMax.LargeChange = 5;
            this.sbFloMax.Location = new System.Drawing.Point(15, 208);
            this.sbFloMax.Maximum = 20;
            this.sbFloMax.Name = "sbFloMax";
            this.sbFloMax.Size = new System.Drawing.Size(129, 23);
            this.sbFloMax.TabIndex = 0;
            this.sbFloMax.Value = 5;
            this.sbFloMax.ValueChanged += new System.EventHandler(this.sb_ValueChanged);
            // 
            // lbRef
            // 
            this.lbRef.AutoSize = true;
            this.lbRef.Location = new System.Drawing.Point(179, 379);
            this.lbRef.Name = "lbRef";
            this.lbRef.Size = new System.Drawing.Size(39, 12);
            this.lbRef.TabIndex = 11;
            this.lbRef.Text = "No file";
            // 
            // lbFlo
            // 
            this.lbFlo.AutoSize = true;
            this.lbFlo.Location = new System.Drawing.Point(179, 568);
            this.lbFlo.Name = "lbFlo";
            this.lbFlo.Size = new System.Drawing.Size(39, 12);
            this.lbFlo.TabIndex = 11;
            this.lbFlo.Text = "No file";
            // 
            // tbXSquare
            // 
            this.tbXSquare.Location = new System.Drawing.Point(331, 660);
            this.tbXSquare.Name = "tbXSquare";
            this.tbXSquare.Size = new System.Drawing.Size(106, 19);
            this.tbXSquare.TabIndex = 12;
            // 
            // tbYSquare
            // 
            this.tbYSquare.Location = new System.Drawing.Point(519, 660);
            this.tbYSquare.Name = "tbYSquare";
            this.tbYSquare.Size = new System.Drawing.Size(106, 19);
            this.tbYSquare.TabIndex = 12;
            // 
            // tbZSquare
            // 
            this.tbZSquare.Location = new System.Drawing.Point(703, 660);
            this.tbZSquare.Name = "tbZSquare";
            this.tbZSquare.Size = new System.Drawing.Size(106, 19);
            this.tbZSquare.TabIndex = 12;
            // 
            // tbSquare
            // 
            this.tbSquare.Location = new System.Drawing.Point(443, 685);
            this.tbSquare.Name = "tbSquare";
            this.tbSquare.Size = new System.Drawing.Size(182, 19);
            this.tbSquare.TabIndex = 12;
            // 
            // cbEraser
            // 
            this.cbEraser.AutoSize = true;
            this.cbEraser.Location = new System.Drawing.Point(191, 638);
            this.cbEraser.Name = "cbEraser";
            this.cbEraser.Size = new System.Drawing.Size(57, 16);
            this.cbEraser.TabIndex = 13;
            this.cbEraser.Text = "Eraser";
            this.cbEraser.UseVisualStyleBackColor = true;
            // 
            // tbTransform
            // 
            this.tbTransform.Location = new System.Drawing.Point(16, 310);
            this.tbTransform.Name = "tbTransform";
            this.tbTransform.Size = new System.Drawing.Size(129, 19);
            this.tbTransform.TabIndex = 14;
            this.tbTransform.Text = "0,0,0,0,0,0";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 285);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(57, 12);
            this.label1.TabIndex = 15;
            this.label1.Text = "Transform";
            // 
            // sbRotY
            // 
            this.sbRotY.LargeChange = 5;
            this.sbRotY.Location = new System.Drawing.Point(443, 60);
            this.sbRotY.Maximum = 60;
            this.sbRotY.Minimum = -60;
            this.sbRotY.Name = "sbRotY";
            this.sbRotY.Size = new System.Drawing.Size(180, 23);
            this.sbRotY.TabIndex = 0;
            this.sbRotY.Scroll += new System.Windows.Forms.ScrollEventHandler(this.sbRotY_Scroll);
            // 
            // sbRotX
            // 
            this.sbRotX.LargeChange = 5;
            this.sbRotX.Location = new System.Drawing.Point(257, 60);
            this.sbRotX.Maximum = 60;
            this.sbRotX.Minimum = -60;
            this.sbRotX.Name = "sbRotX";
            this.sbRotX.Size = new System.Drawing.Size(180, 23);
            this.sbRotX.TabIndex = 0;
            this.sbRotX.Scroll += new System.Windows.Forms.ScrollEventHandler(this.sbRotX_Scroll);
            // 
            // sbRotZ
            // 
            this.sbRotZ.LargeChange = 5;
            this.sbRotZ.Location = new System.Drawing.Point(629, 60);
            this.sbRotZ.Maximum = 60;
            this.sbRotZ.Minimum = -60;
            this.sbRotZ.Name = "sbRotZ";
            this.sbRotZ.Size = new System.Drawing.Size(180, 23);
            this.sbRotZ.TabIndex = 0;
            this.sbRotZ.Scroll += new System.Windows.Forms.ScrollEventHandler(this.sbRotZ_Scroll);
            // 
            // sbMovX
            // 
            this.sbMovX.LargeChange = 5;
            this.sbMovX.Location = new System.Drawing.Point(629, 86);
            this.sbMovX.Maximum = 60;
            this.sbMovX.Minimum = -60;
            this.sbMovX.Name = "sbMovX";
            this.sbMovX.Size = new System.Drawing.Size(180, 23);
            this.sbMovX.TabIndex = 0;
            this.sbMovX.Scroll += new System.Windows.Forms.ScrollEventHandler(this.sbMovX_Scroll);
            // 
            // sbMovZ
            // 
            this.sbMovZ.Location = new System.Drawing.Point(231, 113);
            this.sbMovZ.Maximum = 60;
            this.sbMovZ.Minimum = -60;
            this.sbMovZ.Name = "sbMovZ";
            this.sbMovZ.Size = new System.Drawing.Size(26, 176);
            this.sbMovZ.TabIndex = 16;
            this.sbMovZ.Scroll += new System.Windows.Forms.ScrollEventHandler(this.sbMovZ_Scroll);
            // 
            // sbMovY
            // 
            this.sbMovY.Location = new System.Drawing.Point(812, 110);
            this.sbMovY.Maximum = 60;
            this.sbMovY.Minimum = -60;
            this.sbMovY.Name = "sbMovY";
            this.sbMovY.Size = new System.Drawing.Size(26, 176);
            this.sbMovY.TabIndex = 16;
            this.sbMovY.Scroll += new System.Windows.Forms.ScrollEventHandler(this.sbMovY_Scroll);
            // 
            // sbMovY2
            // 
            this.sbMovY2.LargeChange = 5;
            this.sbMovY2.Location = new System.Drawing.Point(257, 84);
            this.sbMovY2.Maximum = 60;
            this.sbMovY2.Minimum = -60;
            this.sbMovY2.Name = "sbMovY2";
            this.sbMovY2.Size = new System.Drawing.Size(180, 23);
            this.sbMovY2.TabIndex = 0;
            this.sbMovY2.Scroll += new System.Windows.Forms.ScrollEventHandler(this.sbMovY2_Scroll);
            // 
            // sbMovX2
            // 
            this.sbMovX2.LargeChange = 5;
            this.sbMovX2.Location = new System.Drawing.Point(443, 86);
            this.sbMovX2.Maximum = 60;
            this.sbMovX2.Minimum = -60;
            this.sbMovX2.Name = "sbMovX2";
            this.sbMovX2.Size = new System.Drawing.Size(180, 23);
            this.sbMovX2.TabIndex = 0;
            this.sbMovX2.Scroll += new System.Windows.Forms.ScrollEventHandler(this.sbMovX2_Scroll);
            // 
            // rbMean
            // 
            this.rbMean.AutoSize = true;
            this.rbMean.Location = new System.Drawing.Point(9, 13);
            this.rbMean.Name = "rbMean";
            this.rbMean.Size = new System.Drawing.Size(50, 16);
            this.rbMean.TabIndex = 0;
            this.rbMean.Text = "Mean";
            this.rbMean.UseVisualStyleBackColor = true;
            // 
            // rbMax
            // 
            this.rbMax.AutoSize = true;
            this.rbMax.Checked = true;
            this.rbMax.Location = new System.Drawing.Point(9, 35);
            this.rbMax.Name = "rbMax";
            this.rbMax.Size = new System.Drawing.Size(68, 16);
            this.rbMax.TabIndex = 0;
            this.rbMax.TabStop = true;
            this.rbMax.Text = "Maximun";
            this.rbMax.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbSlice);
            this.groupBox1.Controls.Add(this.rbMax);
            this.groupBox1.Controls.Add(this.rbMean);
            this.groupBox1.Location = new System.Drawing.Point(16, 32);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(107, 90);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Projection";
            // 
            // rbSlice
            // 
            this.rbSlice.AutoSize = true;
            this.rbSlice.Location = new System.Drawing.Point(9, 59);
            this.rbSlice.Name = "rbSlice";
            this.rbSlice.Size = new System.Drawing.Size(48, 16);
            this.rbSlice.TabIndex = 1;
            this.rbSlice.Text = "Slice";
            this.rbSlice.UseVisualStyleBackColor = true;
            this.rbSlice.CheckedChanged += new System.EventHandler(this.rbSlice_CheckedChanged);
            // 
            // sbSliceY
            // 
            this.sbSliceY.LargeChange = 5;
            this.sbSliceY.Location = new System.Drawing.Point(443, 37);
            this.sbSliceY.Maximum = 30;
            this.sbSliceY.Name = "sbSliceY";
            this.sbSliceY.Size = new System.Drawing.Size(180, 23);
            this.sbSliceY.TabIndex = 0;
            this.sbSliceY.Visible = false;
            this.sbSliceY.Scroll += new System.Windows.Forms.ScrollEventHandler(this.sbRotY_Scroll);
            // 
            // sbSliceZ
            // 
            this.sbSliceZ.LargeChange = 5;
            this.sbSliceZ.Location = new System.Drawing.Point(629, 37);
            this.sbSliceZ.Maximum = 30;
            this.sbSliceZ.Name = "sbSliceZ";
            this.sbSliceZ.Size = new System.Drawing.Size(180, 23);
            this.sbSliceZ.TabIndex = 0;
            this.sbSliceZ.Visible = false;
            this.sbSliceZ.Scroll += new System.Windows.Forms.ScrollEventHandler(this.sbRotZ_Scroll);
            // 
            // sbSliceX
            // 
            this.sbSliceX.LargeChange = 5;
            this.sbSliceX.Location = new System.Drawing.Point(257, 37);
            this.sbSliceX.Maximum = 30;
            this.sbSliceX.Name = "sbSliceX";
            this.sbSliceX.Size = new System.Drawing.Size(180, 23);
            this.sbSliceX.TabIndex = 0;
            this.sbSliceX.Visible = false;
            this.sbSliceX.Scroll += new System.Windows.Forms.ScrollEventHandler(this.sbRotX_Scroll);
            // 
            // btFloatCentering
            // 
            this.btFloatCentering.Location = new System.Drawing.Point(47, 521);
            this.btFloatCentering.Name = "btFloatCentering";
            this.btFloatCentering.Size = new System.Drawing.Size(116, 62);
            this.btFloatCentering.TabIndex = 17;
            this.btFloatCentering.Text = "Float Centering according to the center of gravity";
            this.btFloatCentering.UseVisualStyleBackColor = true;
            this.btFloatCentering.Click += new System.EventHandler(this.btFloatCentering_Click);
            // 
            // miEdit
            // 
            this.miEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miBatchReslice});
            this.miEdit.Name = "miEdit";
            this.miEdit.Size = new System.Drawing.Size(42, 22);
            this.miEdit.Text = "&Edit";
            // 
            // miBatchReslice
            // 
            this.miBatchReslice.Name = "miBatchReslice";
            this.miBatchReslice.Size = new System.Drawing.Size(153, 22);
            this.miBatchReslice.Text = "Batch Reslice";
            this.miBatchReslice.Click += new System.EventHandler(this.miBatchReslice_Click);
            // 
            // RegistrationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(853, 695);
            this.Controls.Add(this.btFloatCentering);
            this.Controls.Add(this.sbMovY);
            this.Controls.Add(this.sbMovZ);
            this.Controls.Add(this.sbMovX2);
            this.Controls.Add(this.sbMovY2);
            this.Controls.Add(this.sbSliceX);
            this.Controls.Add(this.sbRotX);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tbTransform);
            this.Controls.Add(this.cbEraser);
            this.Controls.Add(this.tbZSquare);
            this.Controls.Add(this.tbYSquare);
            this.Controls.Add(this.tbSquare);
            this.Controls.Add(this.tbXSquare);
            this.Controls.Add(this.sbFloMax);
            this.Controls.Add(this.sbMovX);
            this.Controls.Add(this.sbSliceZ);
            this.Controls.Add(this.sbSliceY);
            this.Controls.Add(this.sbRotZ);
            this.Controls.Add(this.sbRotY);
            this.Controls.Add(this.sbRefMax);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.cbReverseZ);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.tbFloMax);
            this.Controls.Add(this.tbRefMax);
            this.Controls.Add(this.pbFloProjZ);
            this.Controls.Add(this.pbRefProjZ);
            this.Controls.Add(this.pbRefProjY);
            this.Controls.Add(this.pbRefProjX);
            this.Controls.Add(this.pbFloProjY);
            this.Controls.Add(this.pbFloProjX);
            this.Controls.Add(this.pbFusProjZ);
            this.Controls.Add(this.pbFusProjY);
            this.Controls.Add(this.pbFusProjX);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.lbRef);
            this.Controls.Add(this.lbFlo);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "RegistrationForm";
            this.Text = "RegistrationForm";
            this.Load += new System.EventHandler(this.RegistrationForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pbFusProjX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFloProjX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbRefProjX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFusProjY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbRefProjY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFloProjY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFusProjZ)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbRefProjZ)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFloProjZ)).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox pbFusProjX;
        private System.Windows.Forms.PictureBox pbFloProjX;
        private System.Windows.Forms.PictureBox pbRefProjX;
        private System.Windows.Forms.TextBox tbRefMax;
        private System.Windows.Forms.PictureBox pbFusProjY;
        private System.Windows.Forms.PictureBox pbRefProjY;
        private System.Windows.Forms.PictureBox pbFloProjY;
        private System.Windows.Forms.PictureBox pbFusProjZ;
        private System.Windows.Forms.PictureBox pbRefProjZ;
        private System.Windows.Forms.PictureBox pbFloProjZ;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox tbFloMax;
        private System.Windows.Forms.CheckBox cbReverseZ;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem miFile;
        private System.Windows.Forms.ToolStripMenuItem miOpen;
        private System.Windows.Forms.ToolStripMenuItem miOpenSample;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem miSave;
        private System.Windows.Forms.HScrollBar sbRefMax;
        private System.Windows.Forms.HScrollBar sbFloMax;
        private System.Windows.Forms.ToolStripMenuItem miView;
        private System.Windows.Forms.ToolStripMenuItem miRefresh;
        private System.Windows.Forms.Label lbRef;
        private System.Windows.Forms.Label lbFlo;
        private System.Windows.Forms.TextBox tbXSquare;
        private System.Windows.Forms.TextBox tbYSquare;
        private System.Windows.Forms.TextBox tbZSquare;
        private System.Windows.Forms.TextBox tbSquare;
        private System.Windows.Forms.CheckBox cbEraser;
        private System.Windows.Forms.TextBox tbTransform;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.HScrollBar sbRotY;
        private System.Windows.Forms.HScrollBar sbRotX;
        private System.Windows.Forms.HScrollBar sbRotZ;
        private System.Windows.Forms.HScrollBar sbMovX;
        private System.Windows.Forms.VScrollBar sbMovZ;
        private System.Windows.Forms.VScrollBar sbMovY;
        private System.Windows.Forms.HScrollBar sbMovY2;
        private System.Windows.Forms.HScrollBar sbMovX2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem miMean;
        private System.Windows.Forms.ToolStripMenuItem miMax;
        private System.Windows.Forms.ToolStripMenuItem miSlice;
        private System.Windows.Forms.RadioButton rbMean;
        private System.Windows.Forms.RadioButton rbMax;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rbSlice;
        private System.Windows.Forms.HScrollBar sbSliceY;
        private System.Windows.Forms.HScrollBar sbSliceZ;
        private System.Windows.Forms.HScrollBar sbSliceX;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.Button btFloatCentering;
        private System.Windows.Forms.ToolStripMenuItem miEdit;
        private System.Windows.Forms.ToolStripMenuItem miBatchReslice;


    }
}
