namespace Valvivio.Vallerix
{
    partial class CbfGraphDemo
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true、破棄しない場合は false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.tbBloodCount = new System.Windows.Forms.TextBox();
            this.trCbf = new System.Windows.Forms.TrackBar();
            this.trP = new System.Windows.Forms.TrackBar();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.tbCbf = new System.Windows.Forms.TextBox();
            this.tbP = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.btFit = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tab1 = new System.Windows.Forms.TabPage();
            this.tabControl2 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.btLBFGS = new System.Windows.Forms.Button();
            this.label18 = new System.Windows.Forms.Label();
            this.tbCounter = new System.Windows.Forms.TextBox();
            this.btDraw = new System.Windows.Forms.Button();
            this.label16 = new System.Windows.Forms.Label();
            this.tbFixP = new System.Windows.Forms.TextBox();
            this.tbPve = new System.Windows.Forms.TextBox();
            this.btPowell2 = new System.Windows.Forms.Button();
            this.btPowell = new System.Windows.Forms.Button();
            this.btCopyCalculatedTac = new System.Windows.Forms.Button();
            this.chbRedraw = new System.Windows.Forms.CheckBox();
            this.tbDelayCorrection = new System.Windows.Forms.TextBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.rbConvolution = new System.Windows.Forms.RadioButton();
            this.rbKatoh = new System.Windows.Forms.RadioButton();
            this.tbFitFrom = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.tbE2 = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.btFitBin = new System.Windows.Forms.Button();
            this.btGolf = new System.Windows.Forms.Button();
            this.btRader = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.tbPrecisionOfGolf = new System.Windows.Forms.TextBox();
            this.tbV0OfGolf = new System.Windows.Forms.TextBox();
            this.numIter = new System.Windows.Forms.NumericUpDown();
            this.btAltitude = new System.Windows.Forms.Button();
            this.tbNumOfDivision = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.graphPanel1 = new Valvivio.Vallerix.GraphPanel();
            this.tab2 = new System.Windows.Forms.TabPage();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.tbCbv = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btPastePet = new System.Windows.Forms.Button();
            this.tbPetCount = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btPasteArterial = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.trCbf)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trP)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tab1.SuspendLayout();
            this.tabControl2.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numIter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.graphPanel1)).BeginInit();
            this.tab2.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbBloodCount
            // 
            this.tbBloodCount.Location = new System.Drawing.Point(32, 41);
            this.tbBloodCount.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tbBloodCount.Multiline = true;
            this.tbBloodCount.Name = "tbBloodCount";
            this.tbBloodCount.Size = new System.Drawing.Size(204, 409);
            this.tbBloodCount.TabIndex = 1;
            // 
            // trCbf
            // 
            this.trCbf.Location = new System.Drawing.Point(142, 72);
            this.trCbf.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.trCbf.Maximum = 100;
            this.trCbf.Name = "trCbf";
            this.trCbf.Size = new System.Drawing.Size(179, 45);
            this.trCbf.TabIndex = 3;
            this.trCbf.Value = 50;
            this.trCbf.Scroll += new System.EventHandler(this.trCbf_Scroll);
            // 
            // trP
            // 
            this.trP.Location = new System.Drawing.Point(142, 114);
            this.trP.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.trP.Maximum = 100;
            this.trP.Name = "trP";
            this.trP.Size = new System.Drawing.Size(179, 45);
            this.trP.TabIndex = 3;
            this.trP.Value = 50;
            this.trP.Scroll += new System.EventHandler(this.trP_Scroll);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(138, 19);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(31, 14);
            this.label2.TabIndex = 4;
            this.label2.Text = "CBF";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(154, 47);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(15, 14);
            this.label3.TabIndex = 4;
            this.label3.Text = "P";
            // 
            // tbCbf
            // 
            this.tbCbf.Location = new System.Drawing.Point(177, 16);
            this.tbCbf.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tbCbf.Name = "tbCbf";
            this.tbCbf.Size = new System.Drawing.Size(75, 22);
            this.tbCbf.TabIndex = 5;
            this.tbCbf.Text = "0.5";
            // 
            // tbP
            // 
            this.tbP.Location = new System.Drawing.Point(177, 44);
            this.tbP.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tbP.Name = "tbP";
            this.tbP.Size = new System.Drawing.Size(75, 22);
            this.tbP.TabIndex = 5;
            this.tbP.Text = "0.5";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(260, 19);
            this.label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(61, 14);
            this.label4.TabIndex = 4;
            this.label4.Text = "ml/min/g";
            // 
            // btFit
            // 
            this.btFit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btFit.Location = new System.Drawing.Point(12, 18);
            this.btFit.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btFit.Name = "btFit";
            this.btFit.Size = new System.Drawing.Size(123, 38);
            this.btFit.TabIndex = 7;
            this.btFit.Text = "Fit by lattice";
            this.btFit.UseVisualStyleBackColor = true;
            this.btFit.Click += new System.EventHandler(this.btFit_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.tabControl1.Controls.Add(this.tab1);
            this.tabControl1.Controls.Add(this.tab2);
            this.tabControl1.Location = new System.Drawing.Point(3, 3);
            this.tabControl1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(657, 764);
            this.tabControl1.TabIndex = 8;
            // 
            // tab1
            // 
            this.tab1.Controls.Add(this.tabControl2);
            this.tab1.Controls.Add(this.graphPanel1);
            this.tab1.Location = new System.Drawing.Point(4, 26);
            this.tab1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tab1.Name = "tab1";
            this.tab1.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tab1.Size = new System.Drawing.Size(649, 734);
            this.tab1.TabIndex = 0;
            this.tab1.Text = "Graph";
            this.tab1.UseVisualStyleBackColor = true;
            // 
            // tabControl2
            // 
            this.tabControl2.Controls.Add(this.tabPage1);
            this.tabControl2.Controls.Add(this.tabPage2);
            this.tabControl2.Location = new System.Drawing.Point(8, 460);
            this.tabControl2.Name = "tabControl2";
            this.tabControl2.SelectedIndex = 0;
            this.tabControl2.Size = new System.Drawing.Size(634, 268);
            this.tabControl2.TabIndex = 21;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.btLBFGS);
            this.tabPage1.Controls.Add(this.label18);
            this.tabPage1.Controls.Add(this.tbCounter);
            this.tabPage1.Controls.Add(this.btDraw);
            this.tabPage1.Controls.Add(this.label16);
            this.tabPage1.Controls.Add(this.tbFixP);
            this.tabPage1.Controls.Add(this.tbPve);
            this.tabPage1.Controls.Add(this.btPowell2);
            this.tabPage1.Controls.Add(this.btPowell);
            this.tabPage1.Controls.Add(this.btCopyCalculatedTac);
            this.tabPage1.Controls.Add(this.chbRedraw);
            this.tabPage1.Controls.Add(this.tbCbf);
            this.tabPage1.Controls.Add(this.tbDelayCorrection);
            this.tabPage1.Controls.Add(this.groupBox3);
            this.tabPage1.Controls.Add(this.tbFitFrom);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.tbP);
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Controls.Add(this.label15);
            this.tabPage1.Controls.Add(this.tbE2);
            this.tabPage1.Controls.Add(this.label14);
            this.tabPage1.Controls.Add(this.label4);
            this.tabPage1.Controls.Add(this.label13);
            this.tabPage1.Controls.Add(this.label17);
            this.tabPage1.Controls.Add(this.trCbf);
            this.tabPage1.Controls.Add(this.trP);
            this.tabPage1.Controls.Add(this.label10);
            this.tabPage1.Location = new System.Drawing.Point(4, 23);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(626, 241);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Main";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // btLBFGS
            // 
            this.btLBFGS.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btLBFGS.Location = new System.Drawing.Point(12, 105);
            this.btLBFGS.Name = "btLBFGS";
            this.btLBFGS.Size = new System.Drawing.Size(119, 29);
            this.btLBFGS.TabIndex = 23;
            this.btLBFGS.Text = "L-BFGS";
            this.btLBFGS.UseVisualStyleBackColor = true;
            this.btLBFGS.Click += new System.EventHandler(this.btLBFGS_Click);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(482, 221);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(55, 14);
            this.label18.TabIndex = 22;
            this.label18.Text = "counter";
            // 
            // tbCounter
            // 
            this.tbCounter.Location = new System.Drawing.Point(541, 213);
            this.tbCounter.Name = "tbCounter";
            this.tbCounter.Size = new System.Drawing.Size(79, 22);
            this.tbCounter.TabIndex = 21;
            this.tbCounter.Text = "0";
            // 
            // btDraw
            // 
            this.btDraw.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btDraw.Location = new System.Drawing.Point(12, 6);
            this.btDraw.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btDraw.Name = "btDraw";
            this.btDraw.Size = new System.Drawing.Size(123, 32);
            this.btDraw.TabIndex = 8;
            this.btDraw.Text = "Draw";
            this.btDraw.UseVisualStyleBackColor = true;
            this.btDraw.Click += new System.EventHandler(this.btDraw_Click);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(344, 184);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(135, 14);
            this.label16.TabIndex = 19;
            this.label16.Text = "Partial volume effect";
            // 
            // tbFixP
            // 
            this.tbFixP.Location = new System.Drawing.Point(295, 44);
            this.tbFixP.Name = "tbFixP";
            this.tbFixP.Size = new System.Drawing.Size(53, 22);
            this.tbFixP.TabIndex = 20;
            // 
            // tbPve
            // 
            this.tbPve.Location = new System.Drawing.Point(485, 181);
            this.tbPve.Name = "tbPve";
            this.tbPve.Size = new System.Drawing.Size(91, 22);
            this.tbPve.TabIndex = 18;
            this.tbPve.Text = "1";
            // 
            // btPowell2
            // 
            this.btPowell2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btPowell2.Location = new System.Drawing.Point(12, 74);
            this.btPowell2.Name = "btPowell2";
            this.btPowell2.Size = new System.Drawing.Size(73, 28);
            this.btPowell2.TabIndex = 15;
            this.btPowell2.Text = "Powell";
            this.btPowell2.UseVisualStyleBackColor = true;
            this.btPowell2.Click += new System.EventHandler(this.btPowell2_Click);
            // 
            // btPowell
            // 
            this.btPowell.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btPowell.Location = new System.Drawing.Point(12, 44);
            this.btPowell.Name = "btPowell";
            this.btPowell.Size = new System.Drawing.Size(123, 28);
            this.btPowell.TabIndex = 15;
            this.btPowell.Text = "Powell Old";
            this.btPowell.UseVisualStyleBackColor = true;
            this.btPowell.Click += new System.EventHandler(this.btPowell_Click);
            // 
            // btCopyCalculatedTac
            // 
            this.btCopyCalculatedTac.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btCopyCalculatedTac.Location = new System.Drawing.Point(146, 165);
            this.btCopyCalculatedTac.Name = "btCopyCalculatedTac";
            this.btCopyCalculatedTac.Size = new System.Drawing.Size(184, 52);
            this.btCopyCalculatedTac.TabIndex = 17;
            this.btCopyCalculatedTac.Text = "Copy Calculated TAC";
            this.btCopyCalculatedTac.UseVisualStyleBackColor = true;
            this.btCopyCalculatedTac.Click += new System.EventHandler(this.btCopyCalculatedTac_Click);
            // 
            // chbRedraw
            // 
            this.chbRedraw.AutoSize = true;
            this.chbRedraw.Checked = true;
            this.chbRedraw.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbRedraw.Location = new System.Drawing.Point(12, 215);
            this.chbRedraw.Name = "chbRedraw";
            this.chbRedraw.Size = new System.Drawing.Size(100, 18);
            this.chbRedraw.TabIndex = 11;
            this.chbRedraw.Text = "Draw graph";
            this.chbRedraw.UseVisualStyleBackColor = true;
            // 
            // tbDelayCorrection
            // 
            this.tbDelayCorrection.Location = new System.Drawing.Point(469, 134);
            this.tbDelayCorrection.Name = "tbDelayCorrection";
            this.tbDelayCorrection.Size = new System.Drawing.Size(59, 22);
            this.tbDelayCorrection.TabIndex = 12;
            this.tbDelayCorrection.Text = "0";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.rbConvolution);
            this.groupBox3.Controls.Add(this.rbKatoh);
            this.groupBox3.Location = new System.Drawing.Point(12, 140);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(121, 69);
            this.groupBox3.TabIndex = 16;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "groupBox3";
            // 
            // rbConvolution
            // 
            this.rbConvolution.AutoSize = true;
            this.rbConvolution.Checked = true;
            this.rbConvolution.Location = new System.Drawing.Point(11, 41);
            this.rbConvolution.Name = "rbConvolution";
            this.rbConvolution.Size = new System.Drawing.Size(81, 17);
            this.rbConvolution.TabIndex = 0;
            this.rbConvolution.TabStop = true;
            this.rbConvolution.Text = "Convolution";
            this.rbConvolution.UseVisualStyleBackColor = true;
            // 
            // rbKatoh
            // 
            this.rbKatoh.AutoSize = true;
            this.rbKatoh.Location = new System.Drawing.Point(11, 24);
            this.rbKatoh.Name = "rbKatoh";
            this.rbKatoh.Size = new System.Drawing.Size(53, 17);
            this.rbKatoh.TabIndex = 0;
            this.rbKatoh.Text = "Katoh";
            this.rbKatoh.UseVisualStyleBackColor = true;
            // 
            // tbFitFrom
            // 
            this.tbFitFrom.Location = new System.Drawing.Point(415, 44);
            this.tbFitFrom.Name = "tbFitFrom";
            this.tbFitFrom.Size = new System.Drawing.Size(59, 22);
            this.tbFitFrom.TabIndex = 12;
            this.tbFitFrom.Text = "0";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(443, 114);
            this.label15.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(99, 14);
            this.label15.TabIndex = 4;
            this.label15.Text = "(PET TAC shift)";
            // 
            // tbE2
            // 
            this.tbE2.Location = new System.Drawing.Point(392, 16);
            this.tbE2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tbE2.Name = "tbE2";
            this.tbE2.Size = new System.Drawing.Size(123, 22);
            this.tbE2.TabIndex = 5;
            this.tbE2.Text = "0.5";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(436, 88);
            this.label14.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(107, 14);
            this.label14.TabIndex = 4;
            this.label14.Text = "delay correction";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(355, 47);
            this.label13.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(53, 14);
            this.label13.TabIndex = 4;
            this.label13.Text = "FitFrom";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(265, 47);
            this.label17.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(32, 14);
            this.label17.TabIndex = 4;
            this.label17.Text = "FixP";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(352, 19);
            this.label10.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(33, 14);
            this.label10.TabIndex = 4;
            this.label10.Text = "e^2";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.btFit);
            this.tabPage2.Controls.Add(this.btFitBin);
            this.tabPage2.Controls.Add(this.btGolf);
            this.tabPage2.Controls.Add(this.btRader);
            this.tabPage2.Controls.Add(this.label6);
            this.tabPage2.Controls.Add(this.tbPrecisionOfGolf);
            this.tabPage2.Controls.Add(this.tbV0OfGolf);
            this.tabPage2.Controls.Add(this.numIter);
            this.tabPage2.Controls.Add(this.btAltitude);
            this.tabPage2.Controls.Add(this.tbNumOfDivision);
            this.tabPage2.Controls.Add(this.label5);
            this.tabPage2.Controls.Add(this.label12);
            this.tabPage2.Controls.Add(this.label11);
            this.tabPage2.Location = new System.Drawing.Point(4, 23);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(626, 241);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Retired";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // btFitBin
            // 
            this.btFitBin.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btFitBin.Location = new System.Drawing.Point(12, 62);
            this.btFitBin.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btFitBin.Name = "btFitBin";
            this.btFitBin.Size = new System.Drawing.Size(123, 35);
            this.btFitBin.TabIndex = 7;
            this.btFitBin.Text = "Fit by 3by3";
            this.btFitBin.UseVisualStyleBackColor = true;
            this.btFitBin.Click += new System.EventHandler(this.btFitBin_Click);
            // 
            // btGolf
            // 
            this.btGolf.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btGolf.Location = new System.Drawing.Point(12, 103);
            this.btGolf.Name = "btGolf";
            this.btGolf.Size = new System.Drawing.Size(123, 34);
            this.btGolf.TabIndex = 13;
            this.btGolf.Text = "Fit by Golf";
            this.btGolf.UseVisualStyleBackColor = true;
            this.btGolf.Click += new System.EventHandler(this.btGolf_Click);
            // 
            // btRader
            // 
            this.btRader.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btRader.Location = new System.Drawing.Point(12, 143);
            this.btRader.Name = "btRader";
            this.btRader.Size = new System.Drawing.Size(123, 24);
            this.btRader.TabIndex = 14;
            this.btRader.Text = "Fit by Rader";
            this.btRader.UseVisualStyleBackColor = true;
            this.btRader.Click += new System.EventHandler(this.btRader_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(138, 113);
            this.label6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(107, 14);
            this.label6.TabIndex = 4;
            this.label6.Text = "Precision of Golf";
            // 
            // tbPrecisionOfGolf
            // 
            this.tbPrecisionOfGolf.Location = new System.Drawing.Point(258, 110);
            this.tbPrecisionOfGolf.Name = "tbPrecisionOfGolf";
            this.tbPrecisionOfGolf.Size = new System.Drawing.Size(59, 22);
            this.tbPrecisionOfGolf.TabIndex = 12;
            this.tbPrecisionOfGolf.Text = "0.001";
            // 
            // tbV0OfGolf
            // 
            this.tbV0OfGolf.Location = new System.Drawing.Point(398, 110);
            this.tbV0OfGolf.Name = "tbV0OfGolf";
            this.tbV0OfGolf.Size = new System.Drawing.Size(59, 22);
            this.tbV0OfGolf.TabIndex = 12;
            this.tbV0OfGolf.Text = "0.001";
            // 
            // numIter
            // 
            this.numIter.Location = new System.Drawing.Point(225, 75);
            this.numIter.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.numIter.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numIter.Name = "numIter";
            this.numIter.Size = new System.Drawing.Size(50, 22);
            this.numIter.TabIndex = 9;
            this.numIter.Value = new decimal(new int[] {
            6,
            0,
            0,
            0});
            // 
            // btAltitude
            // 
            this.btAltitude.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btAltitude.Location = new System.Drawing.Point(12, 173);
            this.btAltitude.Name = "btAltitude";
            this.btAltitude.Size = new System.Drawing.Size(123, 29);
            this.btAltitude.TabIndex = 10;
            this.btAltitude.Text = "Altitude";
            this.btAltitude.UseVisualStyleBackColor = true;
            this.btAltitude.Click += new System.EventHandler(this.btAltitude_Click);
            // 
            // tbNumOfDivision
            // 
            this.tbNumOfDivision.Location = new System.Drawing.Point(162, 177);
            this.tbNumOfDivision.Name = "tbNumOfDivision";
            this.tbNumOfDivision.Size = new System.Drawing.Size(59, 22);
            this.tbNumOfDivision.TabIndex = 12;
            this.tbNumOfDivision.Text = "100";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(140, 182);
            this.label5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(15, 14);
            this.label5.TabIndex = 4;
            this.label5.Text = "n";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(324, 113);
            this.label12.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(67, 14);
            this.label12.TabIndex = 4;
            this.label12.Text = "V0 of Golf";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(138, 77);
            this.label11.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(79, 14);
            this.label11.TabIndex = 4;
            this.label11.Text = "iter of 3by3";
            // 
            // graphPanel1
            // 
            this.graphPanel1.BackColor = System.Drawing.Color.White;
            this.graphPanel1.Location = new System.Drawing.Point(8, 7);
            this.graphPanel1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.graphPanel1.Name = "graphPanel1";
            this.graphPanel1.Size = new System.Drawing.Size(630, 447);
            this.graphPanel1.TabIndex = 0;
            this.graphPanel1.TabStop = false;
            this.graphPanel1.X1 = null;
            this.graphPanel1.X2 = null;
            this.graphPanel1.Xmax = -1.7976931348623157E+308D;
            this.graphPanel1.Xmin = 1.7976931348623157E+308D;
            this.graphPanel1.Y1 = null;
            this.graphPanel1.Y2 = null;
            this.graphPanel1.Ymax = -1.7976931348623157E+308D;
            this.graphPanel1.Ymin = 1.7976931348623157E+308D;
            // 
            // tab2
            // 
            this.tab2.Controls.Add(this.label9);
            this.tab2.Controls.Add(this.label8);
            this.tab2.Controls.Add(this.tbCbv);
            this.tab2.Controls.Add(this.groupBox2);
            this.tab2.Controls.Add(this.groupBox1);
            this.tab2.Location = new System.Drawing.Point(4, 26);
            this.tab2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tab2.Name = "tab2";
            this.tab2.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tab2.Size = new System.Drawing.Size(649, 734);
            this.tab2.TabIndex = 1;
            this.tab2.Text = "Data";
            this.tab2.UseVisualStyleBackColor = true;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(264, 565);
            this.label9.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(45, 14);
            this.label9.TabIndex = 6;
            this.label9.Text = "mg/ml";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(31, 565);
            this.label8.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(32, 14);
            this.label8.TabIndex = 5;
            this.label8.Text = "CBV";
            // 
            // tbCbv
            // 
            this.tbCbv.Location = new System.Drawing.Point(77, 561);
            this.tbCbv.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tbCbv.Name = "tbCbv";
            this.tbCbv.Size = new System.Drawing.Size(177, 22);
            this.tbCbv.TabIndex = 4;
            this.tbCbv.Text = "0.074";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btPastePet);
            this.groupBox2.Controls.Add(this.tbPetCount);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Location = new System.Drawing.Point(323, 33);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.groupBox2.Size = new System.Drawing.Size(279, 490);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "PET";
            // 
            // btPastePet
            // 
            this.btPastePet.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btPastePet.Location = new System.Drawing.Point(21, 454);
            this.btPastePet.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btPastePet.Name = "btPastePet";
            this.btPastePet.Size = new System.Drawing.Size(232, 30);
            this.btPastePet.TabIndex = 3;
            this.btPastePet.Text = "Paste";
            this.btPastePet.UseVisualStyleBackColor = true;
            this.btPastePet.Click += new System.EventHandler(this.btPastePetCount_Click);
            // 
            // tbPetCount
            // 
            this.tbPetCount.Location = new System.Drawing.Point(21, 41);
            this.tbPetCount.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tbPetCount.Multiline = true;
            this.tbPetCount.Name = "tbPetCount";
            this.tbPetCount.Size = new System.Drawing.Size(232, 409);
            this.tbPetCount.TabIndex = 1;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(18, 24);
            this.label7.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(130, 14);
            this.label7.TabIndex = 2;
            this.label7.Text = "Second (tab) Count";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btPasteArterial);
            this.groupBox1.Controls.Add(this.tbBloodCount);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(18, 33);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.groupBox1.Size = new System.Drawing.Size(297, 490);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Arterial Blood";
            // 
            // btPasteArterial
            // 
            this.btPasteArterial.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btPasteArterial.Location = new System.Drawing.Point(32, 454);
            this.btPasteArterial.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btPasteArterial.Name = "btPasteArterial";
            this.btPasteArterial.Size = new System.Drawing.Size(204, 30);
            this.btPasteArterial.TabIndex = 3;
            this.btPasteArterial.Text = "Paste";
            this.btPasteArterial.UseVisualStyleBackColor = true;
            this.btPasteArterial.Click += new System.EventHandler(this.btPasteArterial_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(29, 23);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(130, 14);
            this.label1.TabIndex = 2;
            this.label1.Text = "Second (tab) Count";
            // 
            // CbfGraphDemo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(668, 779);
            this.Controls.Add(this.tabControl1);
            this.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Name = "CbfGraphDemo";
            this.Text = "CBF Demo";
            this.Load += new System.EventHandler(this.CbfGraphDemo_Load);
            ((System.ComponentModel.ISupportInitialize)(this.trCbf)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trP)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tab1.ResumeLayout(false);
            this.tabControl2.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numIter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.graphPanel1)).EndInit();
            this.tab2.ResumeLayout(false);
            this.tab2.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.TextBox tbBloodCount;
        private GraphPanel graphPanel1;
        private System.Windows.Forms.TrackBar trCbf;
        private System.Windows.Forms.TrackBar trP;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tbCbf;
        private System.Windows.Forms.TextBox tbP;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btFit;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tab1;
        private System.Windows.Forms.TabPage tab2;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox tbPetCount;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox tbCbv;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button btDraw;
        private System.Windows.Forms.TextBox tbE2;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Button btPastePet;
        private System.Windows.Forms.Button btFitBin;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.NumericUpDown numIter;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btPasteArterial;
        private System.Windows.Forms.Button btAltitude;
        private System.Windows.Forms.CheckBox chbRedraw;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.TextBox tbNumOfDivision;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btGolf;
        private System.Windows.Forms.TextBox tbPrecisionOfGolf;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox tbV0OfGolf;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Button btRader;
        private System.Windows.Forms.Button btPowell;
        private System.Windows.Forms.TextBox tbFitFrom;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox tbDelayCorrection;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RadioButton rbConvolution;
        private System.Windows.Forms.RadioButton rbKatoh;
        private System.Windows.Forms.Button btCopyCalculatedTac;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox tbPve;
        private System.Windows.Forms.TextBox tbFixP;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TabControl tabControl2;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox tbCounter;
        private System.Windows.Forms.Button btLBFGS;
        private System.Windows.Forms.Button btPowell2;
    }
}
