/*
 * A Windows Forms test harness: a tabbed form whose buttons each run a self-contained experiment.
 * The experiments cover printed filter kernels, timing benchmarks, random-number checks,
 * FFT-versus-real-space convolution comparisons, region-growing and surface-area studies on
 * synthetic phantoms, and small drawing tests. Results go out through PRAMain.Report, a ViewForm
 * window, STL files in Constants.TempDir, or a ProgressReportForm log. Long loops run inside that
 * form's BackgroundWorker: the handler attaches a DoWork delegate, then shows the form, and
 * reports text through ReportProgress. Handlers share little state: the ranq1 generator field,
 * which several phantom tests draw from so each click continues its sequence, and the two
 * checkboxes read by commonSubCreatePhantom.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Threading;
using System.Diagnostics;
using System.Text;
using System.Reflection;
using System.Text.RegularExpressions;

namespace Valvivio.Vallerix
{
    /// <summary>
    /// Every experiment lives in one form class; each click handler builds its own inputs, so
    /// handlers can run in any order, with the stated exceptions of btSubtraction (reads files
    /// written by btFftFilterPet) and settings changed in Config.
    /// </summary>
    public class Test : System.Windows.Forms.Form
    {
        /// <summary>
        /// Container the designer uses for non-visual components; Dispose releases it only when it
        /// is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btPrimeNumber;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Button btDebug;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.Button button6;
        private System.Windows.Forms.Button button7;
        private System.Windows.Forms.Button btReflection;
        private System.Windows.Forms.Button miRanq1;
        private System.Windows.Forms.Button btBM;
        private System.Windows.Forms.Button btHann3d;
        private System.Windows.Forms.Button btDicomHeader;
        private System.Windows.Forms.Button btTalairach;
        private System.Windows.Forms.Button btMeanImage;
        private System.Windows.Forms.Button btShortFloat;
        private System.Windows.Forms.Button btGetSystemInfo;
        private System.Windows.Forms.Button btMax;
        private System.Windows.Forms.Button btPhantomTest5;
        private System.Windows.Forms.Button btLambda2;
        private System.Windows.Forms.Button btSubtraction;
        private System.Windows.Forms.Button btSaveFloat;
        private System.Windows.Forms.Button btPhantommaker;
        private System.Windows.Forms.Button btPhantomtest2;
        private System.Windows.Forms.Button btMT;
        private System.Windows.Forms.Button btMTNoise;
        private System.Windows.Forms.Button btPhantomTest3;
        private System.Windows.Forms.Button btphantomtest4;
        private System.Windows.Forms.Button btSimpleRg;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button btHann2d;
        private System.Windows.Forms.Button btHann2dinto3d;
        private System.Windows.Forms.Button btHannFilterTest;
        private System.Windows.Forms.Button btParallelTransform;
        private System.Windows.Forms.Button button8;
        private System.Windows.Forms.Button button9;
        private System.Windows.Forms.Button button10;
        private System.Windows.Forms.Button button11;
        private System.Windows.Forms.Button button12;
        private System.Windows.Forms.Button bt1dresamp;
        private System.Windows.Forms.Button bt2dresamp;
        private System.Windows.Forms.Button button13;
        private System.Windows.Forms.Button button14;
        private System.Windows.Forms.Button miStartR;
        private System.Windows.Forms.Button button15;
        private System.Windows.Forms.Button miSphereSurface;
        private System.Windows.Forms.Button miStl;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Button btOuter;
        private System.Windows.Forms.Button button16;
        private System.Windows.Forms.Button btStringFormat;
        private System.Windows.Forms.Button button17;
        private System.Windows.Forms.Button button18;
        private System.Windows.Forms.Button button19;
        private System.Windows.Forms.Button button20;
        private System.Windows.Forms.Button button21;
        private System.Windows.Forms.Button button22;
        private System.Windows.Forms.Button button23;
        private System.Windows.Forms.Button button24;
        private System.Windows.Forms.Button button25;
        private System.Windows.Forms.Button button26;
        private System.Windows.Forms.Button button27;
        private System.Windows.Forms.Button button28;
        private System.Windows.Forms.Button button29;
        private System.Windows.Forms.Button button30;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button button31;
        private System.Windows.Forms.Panel panelOut;
        private System.Windows.Forms.Panel panelIn;
        private System.Windows.Forms.Button button32;
        private System.Windows.Forms.Button button33;
        private System.Windows.Forms.Button button34;
        private System.Windows.Forms.Button button35;
        private System.Windows.Forms.Button button36;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.Button btFft2d;
        private System.Windows.Forms.Button bt3dFilterFft;
        private System.Windows.Forms.Button btFft3dtest;
        private System.Windows.Forms.Button btFftFilterPet;
        private System.Windows.Forms.Button btFft1d;
        private System.Windows.Forms.Button btFft1dn8;
        private System.Windows.Forms.Button btSolve;
        private System.Windows.Forms.Button button37;
        private System.Windows.Forms.Button button39;
        private System.Windows.Forms.Button button40;
        private System.Windows.Forms.Button btD3test;
        private System.Windows.Forms.Button btDD3test;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.Button btCountRate;
        private System.Windows.Forms.Button button38;
        private System.Windows.Forms.Button button41;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.Button button44;
        private System.Windows.Forms.Button button45;
        private System.Windows.Forms.Button button43;
        private System.Windows.Forms.Button button42;
        private System.Windows.Forms.Button button51;
        private System.Windows.Forms.Button button50;
        private System.Windows.Forms.Button button49;
        private System.Windows.Forms.Button button48;
        private System.Windows.Forms.Button button47;
        private System.Windows.Forms.Button button46;
        private System.Windows.Forms.Button btSUVpeakPhantom;
        private System.Windows.Forms.Button btSUVpeakPhantom2;
        private System.Windows.Forms.Button button52;
        private System.Windows.Forms.Button button53;
        private System.Windows.Forms.TabPage tabPage6;
        private Panel panel2;
        private Button button54;
        private Button button55;
        private Button button56;
        private CheckBox cbSmoothing;
        private CheckBox cbWithNoise;
        private Button button57;
        /// <summary>
        /// Shared generator with seed 1, drawn on by btPhantommaker, btPhantomtest2 and btSimpleRg
        /// to jitter sphere centres; its state persists across clicks, so a second run of any of
        /// them draws different offsets unless the form is recreated.
        /// </summary>
        Ranq1 ranq1 = new Ranq1(0x1);

        public Test()
        {
            // Creates every control and wires all event handlers; pictureBox1 is null until this
            // has run, so it must come first.
            InitializeComponent();

            // Leaves the picture box with no image, so anything shown there comes only from the
            // explicit drawing in the load, redraw and paint handlers.
            pictureBox1.Image = null;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // disposing is true only on an explicit Dispose call; managed members are touched only
            // then, never from the finalizer path.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // The base Form call releases the window handle and child controls, so it runs after
            // the local cleanup in every case.
            base.Dispose(disposing);
        }


        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btPrimeNumber = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.btDebug = new System.Windows.Forms.Button();
            this.button5 = new System.Windows.Forms.Button();
            this.button6 = new System.Windows.Forms.Button();
            this.button7 = new System.Windows.Forms.Button();
            this.btReflection = new System.Windows.Forms.Button();
            this.miRanq1 = new System.Windows.Forms.Button();
            this.btBM = new System.Windows.Forms.Button();
            this.btHann3d = new System.Windows.Forms.Button();
            this.btDicomHeader = new System.Windows.Forms.Button();
            this.btTalairach = new System.Windows.Forms.Button();
            this.btMeanImage = new System.Windows.Forms.Button();
            this.btShortFloat = new System.Windows.Forms.Button();
            this.btGetSystemInfo = new System.Windows.Forms.Button();
            this.btMax = new System.Windows.Forms.Button();
            this.btPhantomTest5 = new System.Windows.Forms.Button();
            this.btLambda2 = new System.Windows.Forms.Button();
            this.btSubtraction = new System.Windows.Forms.Button();
            this.btSaveFloat = new System.Windows.Forms.Button();
            this.btPhantommaker = new System.Windows.Forms.Button();
            this.btPhantomtest2 = new System.Windows.Forms.Button();
            this.btMT = new System.Windows.Forms.Button();
            this.btMTNoise = new System.Windows.Forms.Button();
            this.btPhantomTest3 = new System.Windows.Forms.Button();
            this.btphantomtest4 = new System.Windows.Forms.Button();
            this.btSimpleRg = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.btHann2d = new System.Windows.Forms.Button();
            this.btHann2dinto3d = new System.Windows.Forms.Button();
            this.btHannFilterTest = new System.Windows.Forms.Button();
            this.btParallelTransform = new System.Windows.Forms.Button();
            this.button8 = new System.Windows.Forms.Button();
            this.button9 = new System.Windows.Forms.Button();
            this.button10 = new System.Windows.Forms.Button();
            this.button11 = new System.Windows.Forms.Button();
            this.button12 = new System.Windows.Forms.Button();
            this.bt1dresamp = new System.Windows.Forms.Button();
            this.bt2dresamp = new System.Windows.Forms.Button();
            this.button13 = new System.Windows.Forms.Button();
            this.button14 = new System.Windows.Forms.Button();
            this.miStartR = new System.Windows.Forms.Button();
            this.button15 = new System.Windows.Forms.Button();
            this.miSphereSurface = new System.Windows.Forms.Button();
            this.miStl = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.cbSmoothing = new System.Windows.Forms.CheckBox();
            this.button53 = new System.Windows.Forms.Button();
            this.button52 = new System.Windows.Forms.Button();
            this.btSUVpeakPhantom2 = new System.Windows.Forms.Button();
            this.btSUVpeakPhantom = new System.Windows.Forms.Button();
            this.button56 = new System.Windows.Forms.Button();
            this.button44 = new System.Windows.Forms.Button();
            this.button45 = new System.Windows.Forms.Button();
            this.button43 = new System.Windows.Forms.Button();
            this.button42 = new System.Windows.Forms.Button();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.panel2 = new System.Windows.Forms.Panel();
            this.button55 = new System.Windows.Forms.Button();
            this.button54 = new System.Windows.Forms.Button();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.button38 = new System.Windows.Forms.Button();
            this.button24 = new System.Windows.Forms.Button();
            this.button26 = new System.Windows.Forms.Button();
            this.button22 = new System.Windows.Forms.Button();
            this.button25 = new System.Windows.Forms.Button();
            this.button40 = new System.Windows.Forms.Button();
            this.button30 = new System.Windows.Forms.Button();
            this.button29 = new System.Windows.Forms.Button();
            this.button28 = new System.Windows.Forms.Button();
            this.button27 = new System.Windows.Forms.Button();
            this.button23 = new System.Windows.Forms.Button();
            this.button21 = new System.Windows.Forms.Button();
            this.button20 = new System.Windows.Forms.Button();
            this.button19 = new System.Windows.Forms.Button();
            this.button18 = new System.Windows.Forms.Button();
            this.button17 = new System.Windows.Forms.Button();
            this.button16 = new System.Windows.Forms.Button();
            this.button39 = new System.Windows.Forms.Button();
            this.button37 = new System.Windows.Forms.Button();
            this.btSolve = new System.Windows.Forms.Button();
            this.btStringFormat = new System.Windows.Forms.Button();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.button41 = new System.Windows.Forms.Button();
            this.btDD3test = new System.Windows.Forms.Button();
            this.btD3test = new System.Windows.Forms.Button();
            this.button36 = new System.Windows.Forms.Button();
            this.button35 = new System.Windows.Forms.Button();
            this.panelOut = new System.Windows.Forms.Panel();
            this.panelIn = new System.Windows.Forms.Panel();
            this.button32 = new System.Windows.Forms.Button();
            this.button31 = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.button34 = new System.Windows.Forms.Button();
            this.button33 = new System.Windows.Forms.Button();
            this.btOuter = new System.Windows.Forms.Button();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.button51 = new System.Windows.Forms.Button();
            this.button50 = new System.Windows.Forms.Button();
            this.button49 = new System.Windows.Forms.Button();
            this.button48 = new System.Windows.Forms.Button();
            this.button47 = new System.Windows.Forms.Button();
            this.button46 = new System.Windows.Forms.Button();
            this.btFft2d = new System.Windows.Forms.Button();
            this.bt3dFilterFft = new System.Windows.Forms.Button();
            this.btFft3dtest = new System.Windows.Forms.Button();
            this.btFftFilterPet = new System.Windows.Forms.Button();
            this.btFft1dn8 = new System.Windows.Forms.Button();
            this.btFft1d = new System.Windows.Forms.Button();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.btCountRate = new System.Windows.Forms.Button();
            this.cbWithNoise = new System.Windows.Forms.CheckBox();
            this.button57 = new System.Windows.Forms.Button();
            this.tabControl1.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.tabPage6.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.panelOut.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tabPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.SuspendLayout();
            // 
            // btPrimeNumber
            // 
            this.btPrimeNumber.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btPrimeNumber.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.btPrimeNumber.Location = new System.Drawing.Point(5, 44);
            this.btPrimeNumber.Name = "btPrimeNumber";
            this.btPrimeNumber.Size = new System.Drawing.Size(67, 48);
            this.btPrimeNumber.TabIndex = 0;
            this.btPrimeNumber.Text = "PRIME NUMBER\r\nusing progress report";
            this.btPrimeNumber.UseVisualStyleBackColor = true;
            this.btPrimeNumber.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button2.Location = new System.Drawing.Point(71, 6);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(67, 48);
            this.button2.TabIndex = 1;
            this.button2.Text = "Gaussian\r\n2D";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button3
            // 
            this.button3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button3.Location = new System.Drawing.Point(71, 161);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(67, 48);
            this.button3.TabIndex = 2;
            this.button3.Text = "Database\r\ndummy data";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // button4
            // 
            this.button4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button4.Location = new System.Drawing.Point(5, 201);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(67, 48);
            this.button4.TabIndex = 3;
            this.button4.Text = "ValvivioLib.UpperRound";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // btDebug
            // 
            this.btDebug.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btDebug.Location = new System.Drawing.Point(5, 6);
            this.btDebug.Name = "btDebug";
            this.btDebug.Size = new System.Drawing.Size(67, 48);
            this.btDebug.TabIndex = 4;
            this.btDebug.Text = "DEBUG";
            this.btDebug.UseVisualStyleBackColor = true;
            this.btDebug.Click += new System.EventHandler(this.btDebug_Click);
            // 
            // button5
            // 
            this.button5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button5.Location = new System.Drawing.Point(5, 239);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(67, 48);
            this.button5.TabIndex = 5;
            this.button5.Text = "powell";
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // button6
            // 
            this.button6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button6.Location = new System.Drawing.Point(71, 239);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(67, 48);
            this.button6.TabIndex = 6;
            this.button6.Text = "TMatrix";
            this.button6.UseVisualStyleBackColor = true;
            this.button6.Click += new System.EventHandler(this.button6_Click);
            // 
            // button7
            // 
            this.button7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button7.Location = new System.Drawing.Point(71, 278);
            this.button7.Name = "button7";
            this.button7.Size = new System.Drawing.Size(67, 48);
            this.button7.TabIndex = 6;
            this.button7.Text = "BMatrix";
            this.button7.UseVisualStyleBackColor = true;
            this.button7.Click += new System.EventHandler(this.button7_Click);
            // 
            // btReflection
            // 
            this.btReflection.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btReflection.Location = new System.Drawing.Point(5, 83);
            this.btReflection.Name = "btReflection";
            this.btReflection.Size = new System.Drawing.Size(67, 48);
            this.btReflection.TabIndex = 7;
            this.btReflection.Text = "Reflection";
            this.btReflection.UseVisualStyleBackColor = true;
            this.btReflection.Click += new System.EventHandler(this.btReflection_Click);
            // 
            // miRanq1
            // 
            this.miRanq1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.miRanq1.Location = new System.Drawing.Point(138, 6);
            this.miRanq1.Name = "miRanq1";
            this.miRanq1.Size = new System.Drawing.Size(67, 48);
            this.miRanq1.TabIndex = 8;
            this.miRanq1.Text = "Ranq1";
            this.miRanq1.UseVisualStyleBackColor = true;
            this.miRanq1.Click += new System.EventHandler(this.miRanq1_Click);
            // 
            // btBM
            // 
            this.btBM.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btBM.Location = new System.Drawing.Point(271, 6);
            this.btBM.Name = "btBM";
            this.btBM.Size = new System.Drawing.Size(67, 48);
            this.btBM.TabIndex = 8;
            this.btBM.Text = "Box-Muller";
            this.btBM.UseVisualStyleBackColor = true;
            this.btBM.Click += new System.EventHandler(this.btBM_Click);
            // 
            // btHann3d
            // 
            this.btHann3d.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btHann3d.Location = new System.Drawing.Point(71, 121);
            this.btHann3d.Name = "btHann3d";
            this.btHann3d.Size = new System.Drawing.Size(67, 48);
            this.btHann3d.TabIndex = 1;
            this.btHann3d.Text = "Hann3D";
            this.btHann3d.UseVisualStyleBackColor = true;
            this.btHann3d.Click += new System.EventHandler(this.btHann3d_Click);
            // 
            // btDicomHeader
            // 
            this.btDicomHeader.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btDicomHeader.Location = new System.Drawing.Point(5, 121);
            this.btDicomHeader.Name = "btDicomHeader";
            this.btDicomHeader.Size = new System.Drawing.Size(67, 48);
            this.btDicomHeader.TabIndex = 7;
            this.btDicomHeader.Text = "DICOM Header";
            this.btDicomHeader.UseVisualStyleBackColor = true;
            this.btDicomHeader.Click += new System.EventHandler(this.btDicomHeader_Click);
            // 
            // btTalairach
            // 
            this.btTalairach.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btTalairach.Location = new System.Drawing.Point(138, 161);
            this.btTalairach.Name = "btTalairach";
            this.btTalairach.Size = new System.Drawing.Size(67, 48);
            this.btTalairach.TabIndex = 9;
            this.btTalairach.Text = "Talairach";
            this.btTalairach.UseVisualStyleBackColor = true;
            this.btTalairach.Click += new System.EventHandler(this.btTalairach_Click);
            // 
            // btMeanImage
            // 
            this.btMeanImage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btMeanImage.Location = new System.Drawing.Point(138, 201);
            this.btMeanImage.Name = "btMeanImage";
            this.btMeanImage.Size = new System.Drawing.Size(67, 48);
            this.btMeanImage.TabIndex = 10;
            this.btMeanImage.Text = "MeanImage";
            this.btMeanImage.UseVisualStyleBackColor = true;
            this.btMeanImage.Click += new System.EventHandler(this.btMeanImage_Click);
            // 
            // btShortFloat
            // 
            this.btShortFloat.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btShortFloat.Location = new System.Drawing.Point(5, 161);
            this.btShortFloat.Name = "btShortFloat";
            this.btShortFloat.Size = new System.Drawing.Size(67, 48);
            this.btShortFloat.TabIndex = 11;
            this.btShortFloat.Text = "short\r\nfloat";
            this.btShortFloat.UseVisualStyleBackColor = true;
            this.btShortFloat.Click += new System.EventHandler(this.btShortFloat_Click);
            // 
            // btGetSystemInfo
            // 
            this.btGetSystemInfo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btGetSystemInfo.Location = new System.Drawing.Point(71, 201);
            this.btGetSystemInfo.Name = "btGetSystemInfo";
            this.btGetSystemInfo.Size = new System.Drawing.Size(67, 48);
            this.btGetSystemInfo.TabIndex = 10;
            this.btGetSystemInfo.Text = "GetSystemInfo";
            this.btGetSystemInfo.UseVisualStyleBackColor = true;
            this.btGetSystemInfo.Click += new System.EventHandler(this.btGetSystemInfo_Click);
            // 
            // btMax
            // 
            this.btMax.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btMax.Location = new System.Drawing.Point(138, 239);
            this.btMax.Name = "btMax";
            this.btMax.Size = new System.Drawing.Size(67, 48);
            this.btMax.TabIndex = 10;
            this.btMax.Text = "MAX";
            this.btMax.UseVisualStyleBackColor = true;
            this.btMax.Click += new System.EventHandler(this.btMax_Click);
            // 
            // btPhantomTest5
            // 
            this.btPhantomTest5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btPhantomTest5.Location = new System.Drawing.Point(271, 44);
            this.btPhantomTest5.Name = "btPhantomTest5";
            this.btPhantomTest5.Size = new System.Drawing.Size(67, 48);
            this.btPhantomTest5.TabIndex = 10;
            this.btPhantomTest5.Text = "Phantom test5";
            this.btPhantomTest5.UseVisualStyleBackColor = true;
            this.btPhantomTest5.Click += new System.EventHandler(this.btPhantomTest5_Click);
            // 
            // btLambda2
            // 
            this.btLambda2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btLambda2.Location = new System.Drawing.Point(271, 83);
            this.btLambda2.Name = "btLambda2";
            this.btLambda2.Size = new System.Drawing.Size(67, 48);
            this.btLambda2.TabIndex = 10;
            this.btLambda2.Text = "Lambda2";
            this.btLambda2.UseVisualStyleBackColor = true;
            this.btLambda2.Click += new System.EventHandler(this.btLambda2_Click);
            // 
            // btSubtraction
            // 
            this.btSubtraction.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btSubtraction.Location = new System.Drawing.Point(205, 201);
            this.btSubtraction.Name = "btSubtraction";
            this.btSubtraction.Size = new System.Drawing.Size(67, 48);
            this.btSubtraction.TabIndex = 2;
            this.btSubtraction.Text = "Subtraction";
            this.btSubtraction.UseVisualStyleBackColor = true;
            this.btSubtraction.Click += new System.EventHandler(this.btSubtraction_Click);
            // 
            // btSaveFloat
            // 
            this.btSaveFloat.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btSaveFloat.Location = new System.Drawing.Point(205, 239);
            this.btSaveFloat.Name = "btSaveFloat";
            this.btSaveFloat.Size = new System.Drawing.Size(67, 48);
            this.btSaveFloat.TabIndex = 2;
            this.btSaveFloat.Text = "SaveFloat";
            this.btSaveFloat.UseVisualStyleBackColor = true;
            this.btSaveFloat.Click += new System.EventHandler(this.btSaveFloat_Click);
            // 
            // btPhantommaker
            // 
            this.btPhantommaker.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btPhantommaker.Location = new System.Drawing.Point(271, 121);
            this.btPhantommaker.Name = "btPhantommaker";
            this.btPhantommaker.Size = new System.Drawing.Size(67, 48);
            this.btPhantommaker.TabIndex = 10;
            this.btPhantommaker.Text = "Phantom test1";
            this.btPhantommaker.UseVisualStyleBackColor = true;
            this.btPhantommaker.Click += new System.EventHandler(this.btPhantommaker_Click);
            // 
            // btPhantomtest2
            // 
            this.btPhantomtest2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btPhantomtest2.Location = new System.Drawing.Point(271, 161);
            this.btPhantomtest2.Name = "btPhantomtest2";
            this.btPhantomtest2.Size = new System.Drawing.Size(67, 48);
            this.btPhantomtest2.TabIndex = 10;
            this.btPhantomtest2.Text = "Phantom test2";
            this.btPhantomtest2.UseVisualStyleBackColor = true;
            this.btPhantomtest2.Click += new System.EventHandler(this.btPhantomtest2_Click);
            // 
            // btMT
            // 
            this.btMT.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btMT.Location = new System.Drawing.Point(138, 44);
            this.btMT.Name = "btMT";
            this.btMT.Size = new System.Drawing.Size(67, 48);
            this.btMT.TabIndex = 8;
            this.btMT.Text = "MT vs Ranq1";
            this.btMT.UseVisualStyleBackColor = true;
            this.btMT.Click += new System.EventHandler(this.btMT_Click);
            // 
            // btMTNoise
            // 
            this.btMTNoise.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btMTNoise.Location = new System.Drawing.Point(138, 83);
            this.btMTNoise.Name = "btMTNoise";
            this.btMTNoise.Size = new System.Drawing.Size(67, 48);
            this.btMTNoise.TabIndex = 8;
            this.btMTNoise.Text = "M-T Noise";
            this.btMTNoise.UseVisualStyleBackColor = true;
            this.btMTNoise.Click += new System.EventHandler(this.btMTNoise_Click);
            // 
            // btPhantomTest3
            // 
            this.btPhantomTest3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btPhantomTest3.Location = new System.Drawing.Point(271, 201);
            this.btPhantomTest3.Name = "btPhantomTest3";
            this.btPhantomTest3.Size = new System.Drawing.Size(67, 48);
            this.btPhantomTest3.TabIndex = 10;
            this.btPhantomTest3.Text = "Phantom test3";
            this.btPhantomTest3.UseVisualStyleBackColor = true;
            this.btPhantomTest3.Click += new System.EventHandler(this.btPhantomTest3_Click);
            // 
            // btphantomtest4
            // 
            this.btphantomtest4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btphantomtest4.Location = new System.Drawing.Point(271, 239);
            this.btphantomtest4.Name = "btphantomtest4";
            this.btphantomtest4.Size = new System.Drawing.Size(67, 48);
            this.btphantomtest4.TabIndex = 10;
            this.btphantomtest4.Text = "Phantom test4";
            this.btphantomtest4.UseVisualStyleBackColor = true;
            this.btphantomtest4.Click += new System.EventHandler(this.btphantomtest4_Click);
            // 
            // btSimpleRg
            // 
            this.btSimpleRg.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btSimpleRg.Location = new System.Drawing.Point(338, 6);
            this.btSimpleRg.Name = "btSimpleRg";
            this.btSimpleRg.Size = new System.Drawing.Size(67, 48);
            this.btSimpleRg.TabIndex = 10;
            this.btSimpleRg.Text = "SimpleRG";
            this.btSimpleRg.UseVisualStyleBackColor = true;
            this.btSimpleRg.Click += new System.EventHandler(this.btSimpleRg_Click);
            // 
            // button1
            // 
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.Location = new System.Drawing.Point(338, 47);
            this.button1.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(67, 48);
            this.button1.TabIndex = 13;
            this.button1.Text = "Parallel.For";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click_1);
            // 
            // btHann2d
            // 
            this.btHann2d.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btHann2d.Location = new System.Drawing.Point(71, 44);
            this.btHann2d.Name = "btHann2d";
            this.btHann2d.Size = new System.Drawing.Size(67, 48);
            this.btHann2d.TabIndex = 1;
            this.btHann2d.Text = "Hann2D";
            this.btHann2d.UseVisualStyleBackColor = true;
            this.btHann2d.Click += new System.EventHandler(this.btHann2d_Click);
            // 
            // btHann2dinto3d
            // 
            this.btHann2dinto3d.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btHann2dinto3d.Location = new System.Drawing.Point(71, 83);
            this.btHann2dinto3d.Name = "btHann2dinto3d";
            this.btHann2dinto3d.Size = new System.Drawing.Size(67, 48);
            this.btHann2dinto3d.TabIndex = 1;
            this.btHann2dinto3d.Text = "Hann2D\r\ninto 3D";
            this.btHann2dinto3d.UseVisualStyleBackColor = true;
            this.btHann2dinto3d.Click += new System.EventHandler(this.btHann2dinto3d_Click);
            // 
            // btHannFilterTest
            // 
            this.btHannFilterTest.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btHannFilterTest.Location = new System.Drawing.Point(338, 84);
            this.btHannFilterTest.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.btHannFilterTest.Name = "btHannFilterTest";
            this.btHannFilterTest.Size = new System.Drawing.Size(67, 48);
            this.btHannFilterTest.TabIndex = 13;
            this.btHannFilterTest.Text = "HannFilter\r\nTest";
            this.btHannFilterTest.UseVisualStyleBackColor = true;
            this.btHannFilterTest.Click += new System.EventHandler(this.btHannFilterTest_Click);
            // 
            // btParallelTransform
            // 
            this.btParallelTransform.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btParallelTransform.Location = new System.Drawing.Point(338, 121);
            this.btParallelTransform.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.btParallelTransform.Name = "btParallelTransform";
            this.btParallelTransform.Size = new System.Drawing.Size(67, 48);
            this.btParallelTransform.TabIndex = 13;
            this.btParallelTransform.Text = "Parallel Transform";
            this.btParallelTransform.UseVisualStyleBackColor = true;
            this.btParallelTransform.Click += new System.EventHandler(this.btParallelTransform_Click);
            // 
            // button8
            // 
            this.button8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button8.Location = new System.Drawing.Point(338, 161);
            this.button8.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.button8.Name = "button8";
            this.button8.Size = new System.Drawing.Size(67, 48);
            this.button8.TabIndex = 13;
            this.button8.Text = "float test";
            this.button8.UseVisualStyleBackColor = true;
            this.button8.Click += new System.EventHandler(this.button8_Click);
            // 
            // button9
            // 
            this.button9.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button9.Location = new System.Drawing.Point(338, 202);
            this.button9.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.button9.Name = "button9";
            this.button9.Size = new System.Drawing.Size(67, 48);
            this.button9.TabIndex = 13;
            this.button9.Text = "float vs double";
            this.button9.UseVisualStyleBackColor = true;
            this.button9.Click += new System.EventHandler(this.button9_Click);
            // 
            // button10
            // 
            this.button10.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button10.Location = new System.Drawing.Point(338, 240);
            this.button10.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.button10.Name = "button10";
            this.button10.Size = new System.Drawing.Size(67, 48);
            this.button10.TabIndex = 13;
            this.button10.Text = "linq";
            this.button10.UseVisualStyleBackColor = true;
            this.button10.Click += new System.EventHandler(this.button10_Click);
            // 
            // button11
            // 
            this.button11.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button11.Location = new System.Drawing.Point(404, 7);
            this.button11.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.button11.Name = "button11";
            this.button11.Size = new System.Drawing.Size(67, 48);
            this.button11.TabIndex = 13;
            this.button11.Text = "vol reslice test";
            this.button11.UseVisualStyleBackColor = true;
            this.button11.Click += new System.EventHandler(this.button11_Click);
            // 
            // button12
            // 
            this.button12.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button12.Location = new System.Drawing.Point(404, 47);
            this.button12.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.button12.Name = "button12";
            this.button12.Size = new System.Drawing.Size(67, 48);
            this.button12.TabIndex = 13;
            this.button12.Text = "vol reslice test";
            this.button12.UseVisualStyleBackColor = true;
            this.button12.Click += new System.EventHandler(this.button12_Click);
            // 
            // bt1dresamp
            // 
            this.bt1dresamp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bt1dresamp.Location = new System.Drawing.Point(471, 7);
            this.bt1dresamp.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.bt1dresamp.Name = "bt1dresamp";
            this.bt1dresamp.Size = new System.Drawing.Size(67, 48);
            this.bt1dresamp.TabIndex = 13;
            this.bt1dresamp.Text = "1D resampling";
            this.bt1dresamp.UseVisualStyleBackColor = true;
            this.bt1dresamp.Click += new System.EventHandler(this.bt1dresamp_Click);
            // 
            // bt2dresamp
            // 
            this.bt2dresamp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bt2dresamp.Location = new System.Drawing.Point(471, 47);
            this.bt2dresamp.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.bt2dresamp.Name = "bt2dresamp";
            this.bt2dresamp.Size = new System.Drawing.Size(67, 48);
            this.bt2dresamp.TabIndex = 13;
            this.bt2dresamp.Text = "2D resampling";
            this.bt2dresamp.UseVisualStyleBackColor = true;
            this.bt2dresamp.Click += new System.EventHandler(this.bt2dresamp_Click);
            // 
            // button13
            // 
            this.button13.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button13.Location = new System.Drawing.Point(404, 84);
            this.button13.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.button13.Name = "button13";
            this.button13.Size = new System.Drawing.Size(67, 48);
            this.button13.TabIndex = 13;
            this.button13.Text = "test";
            this.button13.UseVisualStyleBackColor = true;
            this.button13.Click += new System.EventHandler(this.button13_Click);
            // 
            // button14
            // 
            this.button14.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button14.Location = new System.Drawing.Point(404, 124);
            this.button14.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.button14.Name = "button14";
            this.button14.Size = new System.Drawing.Size(67, 48);
            this.button14.TabIndex = 13;
            this.button14.Text = "coreg";
            this.button14.UseVisualStyleBackColor = true;
            this.button14.Click += new System.EventHandler(this.button14_Click);
            // 
            // miStartR
            // 
            this.miStartR.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.miStartR.Location = new System.Drawing.Point(471, 83);
            this.miStartR.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.miStartR.Name = "miStartR";
            this.miStartR.Size = new System.Drawing.Size(67, 48);
            this.miStartR.TabIndex = 13;
            this.miStartR.Text = "Start R";
            this.miStartR.UseVisualStyleBackColor = true;
            this.miStartR.Click += new System.EventHandler(this.miStartR_Click);
            // 
            // button15
            // 
            this.button15.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button15.Location = new System.Drawing.Point(5, 278);
            this.button15.Name = "button15";
            this.button15.Size = new System.Drawing.Size(67, 48);
            this.button15.TabIndex = 6;
            this.button15.Text = "Open\r\nFullGas";
            this.button15.UseVisualStyleBackColor = true;
            this.button15.Click += new System.EventHandler(this.button15_Click);
            // 
            // miSphereSurface
            // 
            this.miSphereSurface.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.miSphereSurface.Location = new System.Drawing.Point(471, 124);
            this.miSphereSurface.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.miSphereSurface.Name = "miSphereSurface";
            this.miSphereSurface.Size = new System.Drawing.Size(67, 48);
            this.miSphereSurface.TabIndex = 13;
            this.miSphereSurface.Text = "Sphere\r\nSurface";
            this.miSphereSurface.UseVisualStyleBackColor = true;
            this.miSphereSurface.Click += new System.EventHandler(this.miSphereSurface_Click);
            // 
            // miStl
            // 
            this.miStl.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.miStl.Location = new System.Drawing.Point(471, 161);
            this.miStl.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.miStl.Name = "miStl";
            this.miStl.Size = new System.Drawing.Size(67, 48);
            this.miStl.TabIndex = 13;
            this.miStl.Text = "STL";
            this.miStl.UseVisualStyleBackColor = true;
            this.miStl.Click += new System.EventHandler(this.miStl_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.Controls.Add(this.tabPage6);
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Location = new System.Drawing.Point(17, 16);
            this.tabControl1.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(548, 532);
            this.tabControl1.TabIndex = 14;
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.cbWithNoise);
            this.tabPage5.Controls.Add(this.cbSmoothing);
            this.tabPage5.Controls.Add(this.button53);
            this.tabPage5.Controls.Add(this.button52);
            this.tabPage5.Controls.Add(this.btSUVpeakPhantom2);
            this.tabPage5.Controls.Add(this.btSUVpeakPhantom);
            this.tabPage5.Controls.Add(this.button57);
            this.tabPage5.Controls.Add(this.button56);
            this.tabPage5.Controls.Add(this.button44);
            this.tabPage5.Controls.Add(this.button45);
            this.tabPage5.Controls.Add(this.button43);
            this.tabPage5.Controls.Add(this.button42);
            this.tabPage5.Location = new System.Drawing.Point(4, 23);
            this.tabPage5.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Padding = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.tabPage5.Size = new System.Drawing.Size(540, 505);
            this.tabPage5.TabIndex = 4;
            this.tabPage5.Text = "Digital Phantom";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // cbSmoothing
            // 
            this.cbSmoothing.AutoSize = true;
            this.cbSmoothing.Location = new System.Drawing.Point(173, 153);
            this.cbSmoothing.Name = "cbSmoothing";
            this.cbSmoothing.Size = new System.Drawing.Size(84, 18);
            this.cbSmoothing.TabIndex = 4;
            this.cbSmoothing.Text = "smoothing";
            this.cbSmoothing.UseVisualStyleBackColor = true;
            // 
            // button53
            // 
            this.button53.Location = new System.Drawing.Point(47, 357);
            this.button53.Name = "button53";
            this.button53.Size = new System.Drawing.Size(114, 65);
            this.button53.TabIndex = 3;
            this.button53.Text = "button53";
            this.button53.UseVisualStyleBackColor = true;
            this.button53.Click += new System.EventHandler(this.button53_Click);
            // 
            // button52
            // 
            this.button52.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button52.Location = new System.Drawing.Point(297, 296);
            this.button52.Name = "button52";
            this.button52.Size = new System.Drawing.Size(124, 46);
            this.button52.TabIndex = 2;
            this.button52.Text = "dat";
            this.button52.UseVisualStyleBackColor = true;
            this.button52.Click += new System.EventHandler(this.button52_Click);
            // 
            // btSUVpeakPhantom2
            // 
            this.btSUVpeakPhantom2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btSUVpeakPhantom2.Location = new System.Drawing.Point(365, 63);
            this.btSUVpeakPhantom2.Name = "btSUVpeakPhantom2";
            this.btSUVpeakPhantom2.Size = new System.Drawing.Size(155, 46);
            this.btSUVpeakPhantom2.TabIndex = 1;
            this.btSUVpeakPhantom2.Text = "SUVpeak phantom 2";
            this.btSUVpeakPhantom2.UseVisualStyleBackColor = true;
            this.btSUVpeakPhantom2.Click += new System.EventHandler(this.btSUVpeakPhantom2_Click);
            // 
            // btSUVpeakPhantom
            // 
            this.btSUVpeakPhantom.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btSUVpeakPhantom.Location = new System.Drawing.Point(365, 11);
            this.btSUVpeakPhantom.Name = "btSUVpeakPhantom";
            this.btSUVpeakPhantom.Size = new System.Drawing.Size(155, 46);
            this.btSUVpeakPhantom.TabIndex = 1;
            this.btSUVpeakPhantom.Text = "SUVpeak phantom 1";
            this.btSUVpeakPhantom.UseVisualStyleBackColor = true;
            this.btSUVpeakPhantom.Click += new System.EventHandler(this.btSUVpeakPhantom_Click);
            // 
            // button56
            // 
            this.button56.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button56.Location = new System.Drawing.Point(4, 142);
            this.button56.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.button56.Name = "button56";
            this.button56.Size = new System.Drawing.Size(158, 33);
            this.button56.TabIndex = 0;
            this.button56.Text = "Sphere 1 frame";
            this.button56.UseVisualStyleBackColor = true;
            this.button56.Click += new System.EventHandler(this.button56_Click);
            // 
            // button44
            // 
            this.button44.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button44.Location = new System.Drawing.Point(4, 296);
            this.button44.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.button44.Name = "button44";
            this.button44.Size = new System.Drawing.Size(158, 33);
            this.button44.TabIndex = 0;
            this.button44.Text = "Sphere 3 frames";
            this.button44.UseVisualStyleBackColor = true;
            this.button44.Click += new System.EventHandler(this.button44_Click);
            // 
            // button45
            // 
            this.button45.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button45.Location = new System.Drawing.Point(4, 78);
            this.button45.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.button45.Name = "button45";
            this.button45.Size = new System.Drawing.Size(158, 33);
            this.button45.TabIndex = 0;
            this.button45.Text = "HeteroCircle+Necrosis";
            this.button45.UseVisualStyleBackColor = true;
            this.button45.Click += new System.EventHandler(this.button45_Click);
            // 
            // button43
            // 
            this.button43.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button43.Location = new System.Drawing.Point(4, 41);
            this.button43.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.button43.Name = "button43";
            this.button43.Size = new System.Drawing.Size(158, 33);
            this.button43.TabIndex = 0;
            this.button43.Text = "Circle+Necrosis";
            this.button43.UseVisualStyleBackColor = true;
            this.button43.Click += new System.EventHandler(this.button43_Click);
            // 
            // button42
            // 
            this.button42.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button42.Location = new System.Drawing.Point(4, 4);
            this.button42.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.button42.Name = "button42";
            this.button42.Size = new System.Drawing.Size(158, 33);
            this.button42.TabIndex = 0;
            this.button42.Text = "Circle";
            this.button42.UseVisualStyleBackColor = true;
            this.button42.Click += new System.EventHandler(this.button42_Click);
            // 
            // tabPage6
            // 
            this.tabPage6.Controls.Add(this.panel2);
            this.tabPage6.Controls.Add(this.button55);
            this.tabPage6.Controls.Add(this.button54);
            this.tabPage6.Location = new System.Drawing.Point(4, 23);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Size = new System.Drawing.Size(540, 505);
            this.tabPage6.TabIndex = 5;
            this.tabPage6.Text = "tabPage6";
            this.tabPage6.UseVisualStyleBackColor = true;
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Location = new System.Drawing.Point(15, 73);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(507, 417);
            this.panel2.TabIndex = 1;
            // 
            // button55
            // 
            this.button55.Location = new System.Drawing.Point(95, 12);
            this.button55.Name = "button55";
            this.button55.Size = new System.Drawing.Size(74, 39);
            this.button55.TabIndex = 0;
            this.button55.Text = "button54";
            this.button55.UseVisualStyleBackColor = true;
            this.button55.Click += new System.EventHandler(this.button55_Click);
            // 
            // button54
            // 
            this.button54.Location = new System.Drawing.Point(15, 12);
            this.button54.Name = "button54";
            this.button54.Size = new System.Drawing.Size(74, 39);
            this.button54.TabIndex = 0;
            this.button54.Text = "button54";
            this.button54.UseVisualStyleBackColor = true;
            this.button54.Click += new System.EventHandler(this.button54_Click);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.btDebug);
            this.tabPage1.Controls.Add(this.button12);
            this.tabPage1.Controls.Add(this.btPrimeNumber);
            this.tabPage1.Controls.Add(this.button13);
            this.tabPage1.Controls.Add(this.button38);
            this.tabPage1.Controls.Add(this.button2);
            this.tabPage1.Controls.Add(this.button14);
            this.tabPage1.Controls.Add(this.btHann2d);
            this.tabPage1.Controls.Add(this.button24);
            this.tabPage1.Controls.Add(this.button26);
            this.tabPage1.Controls.Add(this.button22);
            this.tabPage1.Controls.Add(this.button25);
            this.tabPage1.Controls.Add(this.button40);
            this.tabPage1.Controls.Add(this.button30);
            this.tabPage1.Controls.Add(this.button29);
            this.tabPage1.Controls.Add(this.button28);
            this.tabPage1.Controls.Add(this.button27);
            this.tabPage1.Controls.Add(this.button23);
            this.tabPage1.Controls.Add(this.button21);
            this.tabPage1.Controls.Add(this.button20);
            this.tabPage1.Controls.Add(this.button19);
            this.tabPage1.Controls.Add(this.button18);
            this.tabPage1.Controls.Add(this.button17);
            this.tabPage1.Controls.Add(this.button16);
            this.tabPage1.Controls.Add(this.miStl);
            this.tabPage1.Controls.Add(this.btHann2dinto3d);
            this.tabPage1.Controls.Add(this.miSphereSurface);
            this.tabPage1.Controls.Add(this.btHann3d);
            this.tabPage1.Controls.Add(this.miStartR);
            this.tabPage1.Controls.Add(this.button3);
            this.tabPage1.Controls.Add(this.bt2dresamp);
            this.tabPage1.Controls.Add(this.bt1dresamp);
            this.tabPage1.Controls.Add(this.button11);
            this.tabPage1.Controls.Add(this.button10);
            this.tabPage1.Controls.Add(this.button9);
            this.tabPage1.Controls.Add(this.btSubtraction);
            this.tabPage1.Controls.Add(this.button8);
            this.tabPage1.Controls.Add(this.btSaveFloat);
            this.tabPage1.Controls.Add(this.btParallelTransform);
            this.tabPage1.Controls.Add(this.button4);
            this.tabPage1.Controls.Add(this.btHannFilterTest);
            this.tabPage1.Controls.Add(this.button5);
            this.tabPage1.Controls.Add(this.button1);
            this.tabPage1.Controls.Add(this.button6);
            this.tabPage1.Controls.Add(this.button7);
            this.tabPage1.Controls.Add(this.btShortFloat);
            this.tabPage1.Controls.Add(this.button15);
            this.tabPage1.Controls.Add(this.btSimpleRg);
            this.tabPage1.Controls.Add(this.btReflection);
            this.tabPage1.Controls.Add(this.btphantomtest4);
            this.tabPage1.Controls.Add(this.btDicomHeader);
            this.tabPage1.Controls.Add(this.btPhantomTest3);
            this.tabPage1.Controls.Add(this.button39);
            this.tabPage1.Controls.Add(this.button37);
            this.tabPage1.Controls.Add(this.btSolve);
            this.tabPage1.Controls.Add(this.miRanq1);
            this.tabPage1.Controls.Add(this.btPhantomtest2);
            this.tabPage1.Controls.Add(this.btMT);
            this.tabPage1.Controls.Add(this.btPhantommaker);
            this.tabPage1.Controls.Add(this.btMTNoise);
            this.tabPage1.Controls.Add(this.btLambda2);
            this.tabPage1.Controls.Add(this.btBM);
            this.tabPage1.Controls.Add(this.btPhantomTest5);
            this.tabPage1.Controls.Add(this.btTalairach);
            this.tabPage1.Controls.Add(this.btStringFormat);
            this.tabPage1.Controls.Add(this.btMax);
            this.tabPage1.Controls.Add(this.btMeanImage);
            this.tabPage1.Controls.Add(this.btGetSystemInfo);
            this.tabPage1.Location = new System.Drawing.Point(4, 23);
            this.tabPage1.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.tabPage1.Size = new System.Drawing.Size(540, 505);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            this.tabPage1.Click += new System.EventHandler(this.tabPage1_Click);
            this.tabPage1.DoubleClick += new System.EventHandler(this.tabPage1_DoubleClick);
            // 
            // button38
            // 
            this.button38.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button38.Location = new System.Drawing.Point(205, 83);
            this.button38.Name = "button38";
            this.button38.Size = new System.Drawing.Size(67, 48);
            this.button38.TabIndex = 1;
            this.button38.Text = "Gaussian\r\n3D";
            this.button38.UseVisualStyleBackColor = true;
            this.button38.Click += new System.EventHandler(this.button38_Click);
            // 
            // button24
            // 
            this.button24.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button24.Location = new System.Drawing.Point(180, 351);
            this.button24.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.button24.Name = "button24";
            this.button24.Size = new System.Drawing.Size(83, 42);
            this.button24.TabIndex = 13;
            this.button24.Text = "GradualTorus";
            this.button24.UseVisualStyleBackColor = true;
            this.button24.Click += new System.EventHandler(this.button24_Click);
            // 
            // button26
            // 
            this.button26.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button26.Location = new System.Drawing.Point(93, 428);
            this.button26.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.button26.Name = "button26";
            this.button26.Size = new System.Drawing.Size(194, 42);
            this.button26.TabIndex = 13;
            this.button26.Text = "Multi GradualSphere";
            this.button26.UseVisualStyleBackColor = true;
            this.button26.Click += new System.EventHandler(this.button26_Click);
            // 
            // button22
            // 
            this.button22.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button22.Location = new System.Drawing.Point(93, 351);
            this.button22.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.button22.Name = "button22";
            this.button22.Size = new System.Drawing.Size(83, 42);
            this.button22.TabIndex = 13;
            this.button22.Text = "GradualSphere";
            this.button22.UseVisualStyleBackColor = true;
            this.button22.Click += new System.EventHandler(this.button22_Click);
            // 
            // button25
            // 
            this.button25.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button25.Location = new System.Drawing.Point(93, 388);
            this.button25.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.button25.Name = "button25";
            this.button25.Size = new System.Drawing.Size(282, 44);
            this.button25.TabIndex = 13;
            this.button25.Text = "Sphere phantom sphericity test with varying threshold";
            this.button25.UseVisualStyleBackColor = true;
            this.button25.Click += new System.EventHandler(this.button25_Click);
            // 
            // button40
            // 
            this.button40.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button40.Location = new System.Drawing.Point(5, 385);
            this.button40.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.button40.Name = "button40";
            this.button40.Size = new System.Drawing.Size(67, 51);
            this.button40.TabIndex = 13;
            this.button40.Text = "SpaceTrim";
            this.button40.UseVisualStyleBackColor = true;
            this.button40.Click += new System.EventHandler(this.button40_Click);
            // 
            // button30
            // 
            this.button30.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button30.Location = new System.Drawing.Point(5, 322);
            this.button30.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.button30.Name = "button30";
            this.button30.Size = new System.Drawing.Size(67, 51);
            this.button30.TabIndex = 13;
            this.button30.Text = "Double Buffer";
            this.button30.UseVisualStyleBackColor = true;
            this.button30.Click += new System.EventHandler(this.button30_Click);
            // 
            // button29
            // 
            this.button29.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button29.Location = new System.Drawing.Point(471, 475);
            this.button29.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.button29.Name = "button29";
            this.button29.Size = new System.Drawing.Size(67, 51);
            this.button29.TabIndex = 13;
            this.button29.Text = "Invoke";
            this.button29.UseVisualStyleBackColor = true;
            // 
            // button28
            // 
            this.button28.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button28.Location = new System.Drawing.Point(471, 423);
            this.button28.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.button28.Name = "button28";
            this.button28.Size = new System.Drawing.Size(67, 51);
            this.button28.TabIndex = 13;
            this.button28.Text = "Parallel";
            this.button28.UseVisualStyleBackColor = true;
            this.button28.Click += new System.EventHandler(this.button28_Click);
            // 
            // button27
            // 
            this.button27.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button27.Location = new System.Drawing.Point(404, 369);
            this.button27.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.button27.Name = "button27";
            this.button27.Size = new System.Drawing.Size(67, 51);
            this.button27.TabIndex = 13;
            this.button27.Text = "Count Islands";
            this.button27.UseVisualStyleBackColor = true;
            this.button27.Click += new System.EventHandler(this.button27_Click);
            // 
            // button23
            // 
            this.button23.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button23.Location = new System.Drawing.Point(471, 285);
            this.button23.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.button23.Name = "button23";
            this.button23.Size = new System.Drawing.Size(67, 84);
            this.button23.TabIndex = 13;
            this.button23.Text = "Compare\r\nMC MT\r\nTorus 1point";
            this.button23.UseVisualStyleBackColor = true;
            this.button23.Click += new System.EventHandler(this.button23_Click);
            // 
            // button21
            // 
            this.button21.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button21.Location = new System.Drawing.Point(404, 285);
            this.button21.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.button21.Name = "button21";
            this.button21.Size = new System.Drawing.Size(67, 70);
            this.button21.TabIndex = 13;
            this.button21.Text = "Compare\r\nMC MT\r\nTorus";
            this.button21.UseVisualStyleBackColor = true;
            this.button21.Click += new System.EventHandler(this.button21_Click);
            // 
            // button20
            // 
            this.button20.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button20.Location = new System.Drawing.Point(337, 285);
            this.button20.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.button20.Name = "button20";
            this.button20.Size = new System.Drawing.Size(67, 70);
            this.button20.TabIndex = 13;
            this.button20.Text = "Compare\r\nMC MT\r\nVentricle";
            this.button20.UseVisualStyleBackColor = true;
            this.button20.Click += new System.EventHandler(this.button20_Click);
            // 
            // button19
            // 
            this.button19.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button19.Location = new System.Drawing.Point(271, 285);
            this.button19.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.button19.Name = "button19";
            this.button19.Size = new System.Drawing.Size(67, 70);
            this.button19.TabIndex = 13;
            this.button19.Text = "Compare\r\nMC MT\r\nSphere";
            this.button19.UseVisualStyleBackColor = true;
            this.button19.Click += new System.EventHandler(this.button19_Click);
            // 
            // button18
            // 
            this.button18.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button18.Location = new System.Drawing.Point(205, 285);
            this.button18.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.button18.Name = "button18";
            this.button18.Size = new System.Drawing.Size(67, 48);
            this.button18.TabIndex = 13;
            this.button18.Text = "Marching\r\nCubes";
            this.button18.UseVisualStyleBackColor = true;
            this.button18.Click += new System.EventHandler(this.button18_Click);
            // 
            // button17
            // 
            this.button17.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button17.Location = new System.Drawing.Point(471, 245);
            this.button17.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.button17.Name = "button17";
            this.button17.Size = new System.Drawing.Size(67, 48);
            this.button17.TabIndex = 13;
            this.button17.Text = "getMCtable";
            this.button17.UseVisualStyleBackColor = true;
            this.button17.Click += new System.EventHandler(this.button17_Click);
            // 
            // button16
            // 
            this.button16.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button16.Location = new System.Drawing.Point(471, 202);
            this.button16.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.button16.Name = "button16";
            this.button16.Size = new System.Drawing.Size(67, 48);
            this.button16.TabIndex = 13;
            this.button16.Text = "STL2";
            this.button16.UseVisualStyleBackColor = true;
            this.button16.Click += new System.EventHandler(this.button16_Click);
            // 
            // button39
            // 
            this.button39.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button39.Location = new System.Drawing.Point(205, 161);
            this.button39.Name = "button39";
            this.button39.Size = new System.Drawing.Size(67, 48);
            this.button39.TabIndex = 8;
            this.button39.Text = "Regular Expression";
            this.button39.UseVisualStyleBackColor = true;
            this.button39.Click += new System.EventHandler(this.button39_Click);
            // 
            // button37
            // 
            this.button37.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button37.Location = new System.Drawing.Point(205, 44);
            this.button37.Name = "button37";
            this.button37.Size = new System.Drawing.Size(67, 48);
            this.button37.TabIndex = 8;
            this.button37.Text = "Solve2";
            this.button37.UseVisualStyleBackColor = true;
            this.button37.Click += new System.EventHandler(this.button37_Click);
            // 
            // btSolve
            // 
            this.btSolve.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btSolve.Location = new System.Drawing.Point(205, 6);
            this.btSolve.Name = "btSolve";
            this.btSolve.Size = new System.Drawing.Size(67, 48);
            this.btSolve.TabIndex = 8;
            this.btSolve.Text = "Solve";
            this.btSolve.UseVisualStyleBackColor = true;
            this.btSolve.Click += new System.EventHandler(this.btSolve_Click);
            // 
            // btStringFormat
            // 
            this.btStringFormat.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btStringFormat.Location = new System.Drawing.Point(138, 278);
            this.btStringFormat.Name = "btStringFormat";
            this.btStringFormat.Size = new System.Drawing.Size(67, 48);
            this.btStringFormat.TabIndex = 10;
            this.btStringFormat.Text = "string.format";
            this.btStringFormat.UseVisualStyleBackColor = true;
            this.btStringFormat.Click += new System.EventHandler(this.btStringFormat_Click);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.button41);
            this.tabPage2.Controls.Add(this.btDD3test);
            this.tabPage2.Controls.Add(this.btD3test);
            this.tabPage2.Controls.Add(this.button36);
            this.tabPage2.Controls.Add(this.button35);
            this.tabPage2.Controls.Add(this.panelOut);
            this.tabPage2.Controls.Add(this.button32);
            this.tabPage2.Controls.Add(this.button31);
            this.tabPage2.Controls.Add(this.panel1);
            this.tabPage2.Controls.Add(this.pictureBox1);
            this.tabPage2.Controls.Add(this.button34);
            this.tabPage2.Controls.Add(this.button33);
            this.tabPage2.Controls.Add(this.btOuter);
            this.tabPage2.Location = new System.Drawing.Point(4, 23);
            this.tabPage2.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.tabPage2.Size = new System.Drawing.Size(540, 505);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // button41
            // 
            this.button41.Location = new System.Drawing.Point(112, 100);
            this.button41.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.button41.Name = "button41";
            this.button41.Size = new System.Drawing.Size(70, 43);
            this.button41.TabIndex = 8;
            this.button41.Text = "filter test";
            this.button41.UseVisualStyleBackColor = true;
            this.button41.Click += new System.EventHandler(this.button41_Click);
            // 
            // btDD3test
            // 
            this.btDD3test.Location = new System.Drawing.Point(21, 323);
            this.btDD3test.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.btDD3test.Name = "btDD3test";
            this.btDD3test.Size = new System.Drawing.Size(82, 52);
            this.btDD3test.TabIndex = 7;
            this.btDD3test.Text = "DD3 test";
            this.btDD3test.UseVisualStyleBackColor = true;
            this.btDD3test.Click += new System.EventHandler(this.btDD3test_Click);
            // 
            // btD3test
            // 
            this.btD3test.Location = new System.Drawing.Point(20, 266);
            this.btD3test.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.btD3test.Name = "btD3test";
            this.btD3test.Size = new System.Drawing.Size(82, 52);
            this.btD3test.TabIndex = 7;
            this.btD3test.Text = "D3 test";
            this.btD3test.UseVisualStyleBackColor = true;
            this.btD3test.Click += new System.EventHandler(this.btD3test_Click);
            // 
            // button36
            // 
            this.button36.Location = new System.Drawing.Point(19, 173);
            this.button36.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.button36.Name = "button36";
            this.button36.Size = new System.Drawing.Size(83, 72);
            this.button36.TabIndex = 6;
            this.button36.Text = "GetVal Test Phantom2x2";
            this.button36.UseVisualStyleBackColor = true;
            this.button36.Click += new System.EventHandler(this.button36_Click);
            // 
            // button35
            // 
            this.button35.Location = new System.Drawing.Point(108, 22);
            this.button35.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.button35.Name = "button35";
            this.button35.Size = new System.Drawing.Size(61, 35);
            this.button35.TabIndex = 5;
            this.button35.Text = "struct test";
            this.button35.UseVisualStyleBackColor = true;
            this.button35.Click += new System.EventHandler(this.button35_Click);
            // 
            // panelOut
            // 
            this.panelOut.AutoScroll = true;
            this.panelOut.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelOut.Controls.Add(this.panelIn);
            this.panelOut.Location = new System.Drawing.Point(236, 246);
            this.panelOut.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.panelOut.Name = "panelOut";
            this.panelOut.Size = new System.Drawing.Size(227, 167);
            this.panelOut.TabIndex = 4;
            // 
            // panelIn
            // 
            this.panelIn.Location = new System.Drawing.Point(0, 0);
            this.panelIn.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.panelIn.Name = "panelIn";
            this.panelIn.Size = new System.Drawing.Size(80, 58);
            this.panelIn.TabIndex = 0;
            // 
            // button32
            // 
            this.button32.Location = new System.Drawing.Point(325, 430);
            this.button32.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.button32.Name = "button32";
            this.button32.Size = new System.Drawing.Size(113, 35);
            this.button32.TabIndex = 3;
            this.button32.Text = "redraw";
            this.button32.UseVisualStyleBackColor = true;
            this.button32.Click += new System.EventHandler(this.button32_Click);
            // 
            // button31
            // 
            this.button31.Location = new System.Drawing.Point(325, 177);
            this.button31.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.button31.Name = "button31";
            this.button31.Size = new System.Drawing.Size(113, 35);
            this.button31.TabIndex = 3;
            this.button31.Text = "redraw";
            this.button31.UseVisualStyleBackColor = true;
            this.button31.Click += new System.EventHandler(this.button31_Click_1);
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Location = new System.Drawing.Point(388, 40);
            this.panel1.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(147, 121);
            this.panel1.TabIndex = 2;
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pictureBox1.Location = new System.Drawing.Point(219, 40);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(139, 122);
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox1_Paint);
            // 
            // button34
            // 
            this.button34.Location = new System.Drawing.Point(19, 120);
            this.button34.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.button34.Name = "button34";
            this.button34.Size = new System.Drawing.Size(67, 33);
            this.button34.TabIndex = 0;
            this.button34.Text = "int double";
            this.button34.UseVisualStyleBackColor = true;
            this.button34.Click += new System.EventHandler(this.button34_Click);
            // 
            // button33
            // 
            this.button33.Location = new System.Drawing.Point(19, 73);
            this.button33.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.button33.Name = "button33";
            this.button33.Size = new System.Drawing.Size(67, 33);
            this.button33.TabIndex = 0;
            this.button33.Text = "LINQ from";
            this.button33.UseVisualStyleBackColor = true;
            this.button33.Click += new System.EventHandler(this.button33_Click);
            // 
            // btOuter
            // 
            this.btOuter.Location = new System.Drawing.Point(19, 22);
            this.btOuter.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.btOuter.Name = "btOuter";
            this.btOuter.Size = new System.Drawing.Size(67, 33);
            this.btOuter.TabIndex = 0;
            this.btOuter.Text = "Outer";
            this.btOuter.UseVisualStyleBackColor = true;
            this.btOuter.Click += new System.EventHandler(this.btOuter_Click);
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.button51);
            this.tabPage3.Controls.Add(this.button50);
            this.tabPage3.Controls.Add(this.button49);
            this.tabPage3.Controls.Add(this.button48);
            this.tabPage3.Controls.Add(this.button47);
            this.tabPage3.Controls.Add(this.button46);
            this.tabPage3.Controls.Add(this.btFft2d);
            this.tabPage3.Controls.Add(this.bt3dFilterFft);
            this.tabPage3.Controls.Add(this.btFft3dtest);
            this.tabPage3.Controls.Add(this.btFftFilterPet);
            this.tabPage3.Controls.Add(this.btFft1dn8);
            this.tabPage3.Controls.Add(this.btFft1d);
            this.tabPage3.Location = new System.Drawing.Point(4, 23);
            this.tabPage3.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(540, 505);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Fourier&Powell";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // button51
            // 
            this.button51.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button51.Location = new System.Drawing.Point(387, 146);
            this.button51.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.button51.Name = "button51";
            this.button51.Size = new System.Drawing.Size(139, 31);
            this.button51.TabIndex = 21;
            this.button51.Text = "FFT3D";
            this.button51.UseVisualStyleBackColor = true;
            this.button51.Click += new System.EventHandler(this.button51_Click);
            // 
            // button50
            // 
            this.button50.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button50.Location = new System.Drawing.Point(387, 178);
            this.button50.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.button50.Name = "button50";
            this.button50.Size = new System.Drawing.Size(139, 31);
            this.button50.TabIndex = 22;
            this.button50.Text = "FFT 1D";
            this.button50.UseVisualStyleBackColor = true;
            this.button50.Click += new System.EventHandler(this.button50_Click);
            // 
            // button49
            // 
            this.button49.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button49.Location = new System.Drawing.Point(387, 210);
            this.button49.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.button49.Name = "button49";
            this.button49.Size = new System.Drawing.Size(139, 31);
            this.button49.TabIndex = 23;
            this.button49.Text = "Filter test";
            this.button49.UseVisualStyleBackColor = true;
            this.button49.Click += new System.EventHandler(this.button49_Click);
            // 
            // button48
            // 
            this.button48.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button48.Location = new System.Drawing.Point(387, 50);
            this.button48.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.button48.Name = "button48";
            this.button48.Size = new System.Drawing.Size(139, 31);
            this.button48.TabIndex = 18;
            this.button48.Text = "PowellOld Test";
            this.button48.UseVisualStyleBackColor = true;
            this.button48.Click += new System.EventHandler(this.button48_Click);
            // 
            // button47
            // 
            this.button47.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button47.Location = new System.Drawing.Point(387, 114);
            this.button47.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.button47.Name = "button47";
            this.button47.Size = new System.Drawing.Size(139, 31);
            this.button47.TabIndex = 19;
            this.button47.Text = "Powell Test";
            this.button47.UseVisualStyleBackColor = true;
            this.button47.Click += new System.EventHandler(this.button47_Click);
            // 
            // button46
            // 
            this.button46.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button46.Location = new System.Drawing.Point(387, 82);
            this.button46.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.button46.Name = "button46";
            this.button46.Size = new System.Drawing.Size(139, 31);
            this.button46.TabIndex = 20;
            this.button46.Text = "L-BFGS Test";
            this.button46.UseVisualStyleBackColor = true;
            this.button46.Click += new System.EventHandler(this.button46_Click);
            // 
            // btFft2d
            // 
            this.btFft2d.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btFft2d.Location = new System.Drawing.Point(14, 94);
            this.btFft2d.Name = "btFft2d";
            this.btFft2d.Size = new System.Drawing.Size(193, 38);
            this.btFft2d.TabIndex = 15;
            this.btFft2d.Text = "2D filter using FFT 2D";
            this.btFft2d.UseVisualStyleBackColor = true;
            this.btFft2d.Click += new System.EventHandler(this.btFft2d_Click);
            // 
            // bt3dFilterFft
            // 
            this.bt3dFilterFft.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bt3dFilterFft.Location = new System.Drawing.Point(14, 134);
            this.bt3dFilterFft.Name = "bt3dFilterFft";
            this.bt3dFilterFft.Size = new System.Drawing.Size(193, 38);
            this.bt3dFilterFft.TabIndex = 16;
            this.bt3dFilterFft.Text = "3D filter using FFT 2D";
            this.bt3dFilterFft.UseVisualStyleBackColor = true;
            this.bt3dFilterFft.Click += new System.EventHandler(this.bt3dFilterFft_Click);
            // 
            // btFft3dtest
            // 
            this.btFft3dtest.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btFft3dtest.Location = new System.Drawing.Point(14, 174);
            this.btFft3dtest.Name = "btFft3dtest";
            this.btFft3dtest.Size = new System.Drawing.Size(193, 38);
            this.btFft3dtest.TabIndex = 13;
            this.btFft3dtest.Text = "2 methods FFT3D test";
            this.btFft3dtest.UseVisualStyleBackColor = true;
            this.btFft3dtest.Click += new System.EventHandler(this.btFft3dtest_Click);
            // 
            // btFftFilterPet
            // 
            this.btFftFilterPet.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btFftFilterPet.Location = new System.Drawing.Point(14, 214);
            this.btFftFilterPet.Name = "btFftFilterPet";
            this.btFftFilterPet.Size = new System.Drawing.Size(193, 38);
            this.btFftFilterPet.TabIndex = 14;
            this.btFftFilterPet.Text = "FFT filter PET image";
            this.btFftFilterPet.UseVisualStyleBackColor = true;
            this.btFftFilterPet.Click += new System.EventHandler(this.btFftFilterPet_Click);
            // 
            // btFft1dn8
            // 
            this.btFft1dn8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btFft1dn8.Location = new System.Drawing.Point(14, 14);
            this.btFft1dn8.Name = "btFft1dn8";
            this.btFft1dn8.Size = new System.Drawing.Size(193, 38);
            this.btFft1dn8.TabIndex = 17;
            this.btFft1dn8.Text = "FFT 1D n=8";
            this.btFft1dn8.UseVisualStyleBackColor = true;
            this.btFft1dn8.Click += new System.EventHandler(this.btFft1dn8_Click);
            // 
            // btFft1d
            // 
            this.btFft1d.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btFft1d.Location = new System.Drawing.Point(14, 54);
            this.btFft1d.Name = "btFft1d";
            this.btFft1d.Size = new System.Drawing.Size(193, 38);
            this.btFft1d.TabIndex = 17;
            this.btFft1d.Text = "FFT 1D";
            this.btFft1d.UseVisualStyleBackColor = true;
            this.btFft1d.Click += new System.EventHandler(this.btFft1d_Click);
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.btCountRate);
            this.tabPage4.Location = new System.Drawing.Point(4, 23);
            this.tabPage4.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new System.Drawing.Size(540, 505);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "tabPage4";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // btCountRate
            // 
            this.btCountRate.Location = new System.Drawing.Point(32, 23);
            this.btCountRate.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.btCountRate.Name = "btCountRate";
            this.btCountRate.Size = new System.Drawing.Size(141, 61);
            this.btCountRate.TabIndex = 0;
            this.btCountRate.Text = "Count Rate";
            this.btCountRate.UseVisualStyleBackColor = true;
            this.btCountRate.Click += new System.EventHandler(this.btCountRate_Click);
            // 
            // cbWithNoise
            // 
            this.cbWithNoise.AutoSize = true;
            this.cbWithNoise.Location = new System.Drawing.Point(277, 153);
            this.cbWithNoise.Name = "cbWithNoise";
            this.cbWithNoise.Size = new System.Drawing.Size(84, 18);
            this.cbWithNoise.TabIndex = 4;
            this.cbWithNoise.Text = "with noise";
            this.cbWithNoise.UseVisualStyleBackColor = true;
            // 
            // button57
            // 
            this.button57.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button57.Location = new System.Drawing.Point(4, 179);
            this.button57.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.button57.Name = "button57";
            this.button57.Size = new System.Drawing.Size(158, 33);
            this.button57.TabIndex = 0;
            this.button57.Text = "Sphere 1 frame with nec";
            this.button57.UseVisualStyleBackColor = true;
            this.button57.Click += new System.EventHandler(this.button57_Click);
            // 
            // Test
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(604, 586);
            this.Controls.Add(this.tabControl1);
            this.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.Location = new System.Drawing.Point(300, 180);
            this.Name = "Test";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Test";
            this.Load += new System.EventHandler(this.Test_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage5.ResumeLayout(false);
            this.tabPage5.PerformLayout();
            this.tabPage6.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.panelOut.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.tabPage3.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region picture box / double buffer

        /// <summary>
        /// Paints a solid blue 100x100 bitmap at the top-left of three surfaces: the picture box,
        /// panel1 and the form itself. CreateGraphics draws straight to the screen, so nothing is
        /// retained: any later repaint of pictureBox1 or panel1 runs their Paint handlers, which
        /// fill the same square red.
        /// </summary>
        private void Test_Load(object sender, EventArgs e)
        {
            // The bitmap is drawn once in memory and then copied unscaled onto each target, so all
            // three show identical pixels at 1:1 size.
            Bitmap bmp = new Bitmap(100, 100);
            Graphics g0 = Graphics.FromImage(bmp);
            g0.FillRectangle(Brushes.Blue, 0, 0, 100, 100);

            // Drawn at (0,0) of the picture box's client area, which is 139x122, so the whole
            // 100x100 square fits.
            Graphics g = pictureBox1.CreateGraphics();
            g.DrawImageUnscaled(bmp, 0, 0);

            Graphics g2 = panel1.CreateGraphics();
            g2.DrawImageUnscaled(bmp, 0, 0);

            // The form's own surface sits under tabControl1, which starts at (17,16), so only the
            // uncovered strip along the top and left edges of the square can show.
            Graphics g3 = this.CreateGraphics();
            g3.DrawImageUnscaled(bmp, 0, 0);
        }

        /// <summary>
        /// Repeats the load-time drawing on demand from the redraw button on tabPage2, for checking
        /// what survives after the controls have repainted.
        /// </summary>
        private void button31_Click_1(object sender, EventArgs e)
        {
            Bitmap bmp = new Bitmap(100, 100);
            Graphics g0 = Graphics.FromImage(bmp);
            g0.FillRectangle(Brushes.Blue, 0, 0, 100, 100);

            Graphics g = pictureBox1.CreateGraphics();
            g.DrawImageUnscaled(bmp, 0, 0);

            Graphics g2 = panel1.CreateGraphics();
            g2.DrawImageUnscaled(bmp, 0, 0);

            Graphics g3 = this.CreateGraphics();
            g3.DrawImageUnscaled(bmp, 0, 0);
        }

        /// <summary>
        /// On every repaint of panel1, fills its top-left 100x100 red through a Graphics taken from
        /// the panel rather than the one carried in e.
        /// </summary>
        private void panel1_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = panel1.CreateGraphics();
            g.FillRectangle(Brushes.Red, 0, 0, 100, 100);
        }

        /// <summary>
        /// Same red fill for the picture box; it runs whenever the box is invalidated, covering any
        /// blue square drawn earlier.
        /// </summary>
        private void pictureBox1_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = pictureBox1.CreateGraphics();
            g.FillRectangle(Brushes.Red, 0, 0, 100, 100);
        }

        #endregion

        #region Progress Report For

        /// <summary>
        /// Counts primes below successive powers of two in a background worker and streams each
        /// count to a progress dialog. The worker finishes or stops when the dialog's Stop button
        /// sets CancellationPending.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            ProgressReportForm f = new ProgressReportForm("PRIME NUMBER");
            // Runs on the BackgroundWorker thread, not the UI thread; it talks to the dialog only
            // through f.Bgw, whose ReportProgress hands the text back to the dialog.
            Action<object, DoWorkEventArgs> bgwdowork = (s, e2) =>
            {
                // Upper exponent: i goes from 1 to 99, and max doubles every step.
                int maxpow = 100;
                for (int i = 1; i < maxpow; i++)
                {
                    double ct = 0;
                    // Worked example: for i = 3, max = 8, j runs 2..7 and finds 2, 3, 5, 7, so ct
                    // = 4 and the progress value is 100*(3+1)/100 = 4 percent.
                    double max = Math.Pow(2, i);
                    for (int j = 2; j < max; j++)
                    {
                        // Stop button在Cancel中断
                        if (f.Bgw.CancellationPending)
                        {
                            // Setting Cancel marks the worker's result as cancelled; break leaves
                            // only the j loop, so the check after it is needed to leave the i loop
                            // too.
                            e2.Cancel = true;
                            break;
                        }

                        // Here is the main job
                        bool isPrime = true;
                        // Trial division up to the square root of j suffices because any factor
                        // pair has one member at or below it; for j = 2 and 3 the bound is under
                        // 2, the loop body never runs, and they count as prime.
                        for (int k = 2; k <= Math.Sqrt(j); k++)
                        {
                            if (j % k == 0)
                            {
                                isPrime = false;
                                break;
                            }
                        }
                        if (isPrime) ct++;
                    }
                    // Stops before ReportProgress so a cancelled pass does not report a partial
                    // count.
                    if (e2.Cancel) break;
                    // ReportProgressにはパーセント（int型）とメッセージ（object型）を格納可能
                    f.Bgw.ReportProgress(100 * (i + 1) / maxpow, "# of PRIME NUMBER under " + max.ToString() + " " + ct.ToString());
                }
            };
            // The delegate is attached before ShowDialog, which blocks this handler until the
            // dialog is closed.
            f.Bgw.DoWork += new DoWorkEventHandler(bgwdowork);
            f.ShowDialog();
        }

        #endregion

        #region 2D Gaussian

        /// <summary>
        /// Prints a 2D Gaussian kernel row by row, tab-separated. The 21 in both loops equals
        /// 2*10+1 for the second argument 10, so the two must change together.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            double[,] kernel = PRALib.Gaussian2D(10d, 10);

            for (int y = 0; y < 21; y++)
            {
                string s = "";
                for (int x = 0; x < 21; x++)
                {
                    // The array is indexed [x, y], so each printed line is a fixed y with x
                    // running across the columns.
                    s += kernel[x, y] + "\t";
                }
                PRAMain.Report(s);
            }
        }

        #endregion

        #region 2D Hann

        /// <summary>
        /// Prints the 2D Hann kernel for roi 3 as a 7x7 grid; the kernel comes back as a flat array
        /// laid out row by row.
        /// </summary>
        private void btHann2d_Click(object sender, EventArgs e)
        {
            int roi = 3;
            // A window of roi on each side of the centre gives 2*3+1 = 7 samples per axis.
            int width = roi * 2 + 1;
            double[] kernel = PRALib.Hann2D(3d, roi);

            for (int y = 0; y < width; y++)
            {
                string s = "";
                for (int x = 0; x < width; x++)
                {
                    // Row-major flat index: x varies fastest, so (x=2, y=1) is element 2 + 1*7 =
                    // 9.
                    s += kernel[x + y * width] + "\t";
                }
                PRAMain.Report(s);
            }
        }

        #endregion 

        #region 2D Hann into 3D

        /// <summary>
        /// Embeds the 7x7 Hann kernel as the middle slice of an otherwise zero 7x7x7 filter, then
        /// prints it slice by slice, which shows a 2D filter expressed in 3D form.
        /// </summary>
        private void btHann2dinto3d_Click(object sender, EventArgs e)
        {
            int roi = 3;
            int width = roi * 2 + 1;
            double[] kernel = PRALib.Hann2D(3d, roi);
            // new double[] starts at zero, so every slice except the middle one stays zero.
            double[] filter = new double[width * width * width];


            for (int i = 0; i < width * width; i++)
            {
                // Offset width*width*roi = 49*3 = 147 is the start of slice z = 3, so kernel
                // entries 0..48 land in filter entries 147..195.
                filter[width * width * roi + i] = kernel[i];
            }

            // Layout x + y*width + z*width*width matches the copy above; a blank line separates
            // slices.
            for (int z = 0; z < width; z++)
            {
                for (int y = 0; y < width; y++)
                {
                    string s = "";
                    for (int x = 0; x < width; x++)
                    {
                        s += filter[x + y * width + z * width * width] + "\t";
                    }
                    PRAMain.Report(s);
                }
                PRAMain.Report("");
            }
        }
        #endregion

        #region button3_Click (Test database)

        private void button3_Click(object sender, System.EventArgs e2)
        {
        }

        #endregion

        #region button4_Click (ValvivioLib.UpperRound)

        /// <summary>
        /// Shows the rounding of 0, 100, 200, ... 99900, one line per value, as a table of input
        /// against PRALib.UpperRound output.
        /// </summary>
        private void button4_Click(object sender, System.EventArgs e)
        {
            for (int i = 0; i < 1000; i++)
            {
                // Stepping by 100 keeps the 1000 inputs spread across five orders of magnitude.
                double d = i * 100.0;

                PRAMain.Report(d + " -> " + PRALib.UpperRound(d));
            }
        }

        #endregion

        #region debug

        private void btDebug_Click(object sender, System.EventArgs e)
        {
        }
        #endregion

        #region button5_Click (Powell)

        /// <summary>
        /// Minimises the same two-variable function with the current Powell class and with
        /// PowellOld, reporting the final vector of each.
        /// </summary>
        private void button5_Click(object sender, System.EventArgs e)
        {
            // The function is the square of 17x² - 30xy + 17y². That quadratic form is positive
            // definite (17*17 - 15*15 = 64 > 0), so its only minimum is 0 at the origin, which
            // both runs should approach.
            Func<double[], double> func = (x) =>
            {
                double t = 17d * x[0] * x[0] - 30d * x[0] * x[1] + 17d * x[1] * x[1];
                return t * t;
            };
            // The newer API takes a plain Func<double[], double>; tolerance 1e-07 is passed at
            // start.
            Powell p = new Powell(func);
            double[] vec = new double[] { 1d, 1d };
            p.PowellStart(vec, 1e-07);
            // The result is read from vec after PowellStart returns.
            PRAMain.Report(string.Format("{0}    {1}", vec[0], vec[1]));

            // Same function shifted to indices 1 and 2, matching the three-element vector handed
            // to PowellOld with 2 as the count of variables; element 0 is never read by func2.
            Func<double[], double> func2 = (x) =>
            {
                double t = 17d * x[1] * x[1] - 30d * x[1] * x[2] + 17d * x[2] * x[2];
                return t * t;
            };
            PowellFunc pf = new PowellFunc(func2);
            // PowellOld needs the function wrapped in a PowellFunc delegate rather than a Func.
            PowellOld pOld = new PowellOld(pf);
            vec = new double[] { 0d, 1d, 1d };
            pOld.PowellStart(2, vec, 1e-07);
            PRAMain.Report(string.Format("{0}    {1}", vec[1], vec[2]));
        }

        #endregion

        #region button6_Click (TMatrix) debug

        /// <summary>
        /// Builds a composite transform from a scale, a translation and an explicit 4x4 matrix with
        /// entries 1 to 16, prints each part and the product, and applies the product to the point
        /// (1,2,3).
        /// </summary>
        private void button6_Click(object sender, System.EventArgs e)
        {
            PRAMain.Report("TMatrix test");
            // Matrix products are evaluated left to right, so this is (Scale*Move)*M; changing the
            // order changes the result.
            TMatrix m = TMatrix.Scale(2d) * TMatrix.Move(1d, 0d, 0d) *
                new TMatrix(1d, 2d, 3d, 4d, 5d, 6d, 7d, 8d, 9d, 10d, 11d, 12d, 13d, 14d, 15d, 16d);
            TMatrix m1 = m;
            D3 d = new D3(1d, 2d, 3d);
            PRAMain.Report(TMatrix.Scale(2d).ToString());
            PRAMain.Report("");
            PRAMain.Report(TMatrix.Move(1d, 0d, 0d).ToString());
            PRAMain.Report("");
            PRAMain.Report(m.ToString());
            PRAMain.Report("");
            PRAMain.Report(d.ToString("{0,6:0.000} {1,6:0.000} {2,6:0.000}"));
            // One iteration: it prints m applied to d once; the m1 *= m after it powers the matrix
            // for a longer loop.
            for (int i = 0; i < 1; i++)
            {
                PRAMain.Report((m1 * d).ToString("{0,6:0.000} {1,6:0.000} {2,6:0.000}"));
                m1 *= m;
            }

            return;

        }
        #endregion

        #region button7_Click  (BMatrix)
        private void button7_Click(object sender, System.EventArgs e)
        {
        }
        #endregion

        /// <summary>
        /// Calls int.Parse through reflection: GetMethod picks the overload whose parameter list is
        /// exactly one string, Invoke is given null as the target because the method is static, and
        /// the boxed result unboxes to 123.
        /// </summary>
        private void btReflection_Click(object sender, EventArgs e)
        {
            Type type = typeof(int);
            object[] param = new object[] { "123" };
            // Naming the parameter types is required, because int has several Parse overloads and
            // GetMethod with only a name would find more than one.
            MethodInfo mi = type.GetMethod("Parse", new Type[] { typeof(string) });
            int i = (int)mi.Invoke(null, param);
        }

        #region miRanq1_Click

        /// <summary>
        /// Checks pair uniformity of Ranq1: draws 10,000,000 pairs, bins each into a 100x100 grid,
        /// and prints the counts, which should sit near 1000 per cell.
        /// </summary>
        private void miRanq1_Click(object sender, EventArgs e)
        {
            int size = 100;
            // stats[i, j] counts pairs whose first value falls in bin i and second in bin j.
            int[,] stats = new int[size, size];
            Ranq1 r1 = new Ranq1(2);

            // size*size*1000 = 10,000,000 pairs, so the expected count per cell is 10,000,000 /
            // 10,000 = 1000.
            for (int i = 0; i < size * size * 1000; i++)
            {
                double x1 = r1.Double();
                double x2 = r1.Double();

                // The bin index stays within 0..99 only while Double() returns values below 1; a
                // value of exactly 1.0 would index 100.
                stats[(int)(x1 * size), (int)(x2 * size)]++;
            }

            // Rows are i (first draw), columns j (second draw), tab-separated, one line per row.
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < size; i++)
            {
                for (int j = 0; j < size; j++)
                {
                    sb.Append(string.Format("{0}\t", stats[i, j]));
                }
                sb.Append("\r\n");
            }
            PRAMain.Report(sb.ToString());
        }
        #endregion

        /// <summary>
        /// Samples N normal deviates with mean 5000 and SD 500 through Box-Muller in a background
        /// worker, then reports the sample mean, SD and a 1000-bin histogram unless cancelled.
        /// </summary>
        private void btBM_Click(object sender, EventArgs e)
        {
            // Returns null when the prompt is cancelled; otherwise a value within 1 to
            // 1,000,000,000, defaulting to 1,000,000.
            int? N = InputBox.InputInt("N=", 1000000, 1, 1000000000);
            if (N == null)
            {
                return;
            }
            ProgressReportForm f = new ProgressReportForm();

            Action<object, DoWorkEventArgs> bwdowork = new Action<object, DoWorkEventArgs>((s, e2) =>
            {
                // All samples are kept so the mean, SD and histogram can be computed from the full
                // set afterwards.
                double[] r1 = new double[(int)N];
                double mean = 5000;
                double sd = 500;

                for (int i = 0; i < (int)N; i++)
                {
                    r1[i] = PRALib.BoxMuller(mean, sd);
                    // Reports about every N/100 samples; Math.Max(1, ...) keeps the modulus at
                    // least 1, so for N = 50 (where N/100 is 0) it reports on every sample instead
                    // of dividing by zero.
                    int j = i % Math.Max(1, (int)N / 100);
                    if (j == 0)
                    {
                        // The 100L makes the product 64-bit: for i near 1,000,000,000, i*100 would
                        // overflow int.
                        f.Bgw.ReportProgress((int)(i * 100L / (int)N));
                    }
                    // Checked every sample, so Stop takes effect within one draw; once Cancel is
                    // set, the statistics block below is skipped.
                    e2.Cancel = f.Bgw.CancellationPending;
                    if (e2.Cancel) break;
                }
                // Both summaries go through ReportProgress with 0 percent, which carries the text
                // to the dialog from the worker thread.
                if (!e2.Cancel)
                {
                    string mes = "Final Mean: " + PRALib.Mean(r1) + " SD: " + PRALib.Stdev(r1);
                    f.Bgw.ReportProgress(0, mes);

                    // The histogram is printed one bin per line, in bin order.
                    int[] hist = PRALib.Histogram(r1, 1000);
                    string mes2 = "";
                    foreach (int m in hist)
                    {
                        mes2 += m + "\r\n";
                    }
                    f.Bgw.ReportProgress(0, mes2);
                }
            });
            f.Bgw.DoWork += new DoWorkEventHandler(bwdowork);
            f.ShowDialog();
        }

        #region btHann3d_Click

        /// <summary>
        /// Prints a 13x13x13 3D Hann kernel that has three differing first arguments, one slice per
        /// block headed by its Z index.
        /// </summary>
        private void btHann3d_Click(object sender, EventArgs e)
        {
            int roi = 6;
            // roi 6 gives 2*6+1 = 13 samples per axis, 2197 values in all.
            double[] kernel = PRALib.Hann3D(2, 4, 6, roi);

            int width = roi * 2 + 1;
            for (int z = 0; z < width; z++)
            {
                PRAMain.Report("Z=" + z);
                for (int y = 0; y < width; y++)
                {
                    string mes = "\t";
                    for (int x = 0; x < width; x++)
                    {
                        // Same flat layout as elsewhere: x fastest, then y, then z.
                        mes += kernel[x + width * y + width * width * z] + "\t";
                    }
                    PRAMain.Report(mes);
                }
                PRAMain.Report("");
            }
        }

        #endregion

        #region btDicomHeader_Click

        /// <summary>
        /// Opens a drag-and-drop window; f is called with the path of each file to parse as DICOM
        /// with header logging switched on.
        /// </summary>
        private void btDicomHeader_Click(object sender, EventArgs e)
        {
            // The global logging flag is saved, forced on for this one parse, and put back
            // afterwards, so other DICOM reads keep their previous setting.
            Action<string> f = (s) =>
            {
                bool prev = Config.DicomLogOutput;
                Config.DicomLogOutput = true;
                new Dicom(s, false, null);
                // The Dicom object itself is discarded; only the log written while it is
                // constructed matters here.
                Config.DicomLogOutput = prev;
            };

            // Show rather than ShowDialog, so the drop window stays open for several files while
            // the test form remains usable.
            new DragDrogForm(f).Show();
        }
        #endregion

        /// <summary>
        /// Writes a table that maps voxel indices of a 128x128 grid over a chosen slice range to
        /// scaled, offset coordinates, keeps only those inside a fixed box, and opens it as a text
        /// file.
        /// </summary>
        private void btTalairach_Click(object sender, EventArgs e)
        {
            int? sz = InputBox.InputInt("Start Z", 30, 0, 59);
            if (sz == null) return;
            int s = sz.Value;
            // The end slice defaults to the start and may not be below it, so the z loop always
            // runs at least once.
            int? ez = InputBox.InputInt("End Z", s, s, 59);
            if (ez == null) return;
            int en = ez.Value;

            StringBuilder sb = new StringBuilder();
            for (int z = s; z <= en; z++)
            {
                for (int y = 0; y < 128; y++)
                {
                    for (int x = 0; x < 128; x++)
                    {
                        // Worked example: x = 64 gives (64 - 63.5) * 2.25 = 1.125, inside the box;
                        // x = 0 gives -142.875, outside. The y and z mappings carry a minus sign,
                        // so they run opposite to the index.
                        double tx = (x - 63.5) * 2.25;
                        double ty = (y - 57d) * -2.25;
                        double tz = (z - 32d) * -2.25;
                        // All six bounds are strict, so a point exactly on a face is dropped.
                        if (tx > -80 && tx < 80 && ty > -110 && ty < 80 && tz > -60 && tz < 80)
                        {
                            sb.Append(string.Format("{0}\t{1}\t{2}\t{3}\t{4}\t{5}\r\n",
                                tx, ty, tz, x, y, z));
                        }
                    }
                }
            }
            // The header names match the six columns written above: three mapped coordinates, then
            // the three indices.
            string s2 = "Tx\tTy\tTz\tNx\tNy\tNz\r\n" + sb.ToString();
            PRALib.SaveAndViewTempTextFile(s2);
        }

        #region btMeanImage_Click
        /// <summary>
        /// Averages seven volumes voxel by voxel into the first volume and saves the result; all
        /// seven must be at least as long as the first.
        /// </summary>
        private void btMeanImage_Click(object sender, EventArgs e)
        {
            Volume[] vs = new Volume[7] {
                new Volume("E:\\NEUROSTAT_task\\subject01PW.hdr", 0),
                new Volume("E:\\NEUROSTAT_task\\subject02PW.hdr", 0),
                new Volume("E:\\NEUROSTAT_task\\subject03PW.hdr", 0),
                new Volume("E:\\NEUROSTAT_task\\subject04PW.hdr", 0),
                new Volume("E:\\NEUROSTAT_task\\subject05PW.hdr", 0),
                new Volume("E:\\NEUROSTAT_task\\subject06PW.hdr", 0),
                new Volume("E:\\NEUROSTAT_task\\subject07PW.hdr", 0)};
            // At each index every source is read before vs[0] is written, so the overwrite never
            // leaks into the average at that index.
            for (int i = 0; i < vs[0].Length; i++)
            {
                float f = 0f;
                for (int j = 0; j < vs.Length; j++)
                {
                    f += vs[j].GetVal(i);
                }
                // Dividing by vs.Length (7) gives the plain mean.
                vs[0].SetVal(i, f / vs.Length);
            }
            vs[0].SaveAsNeurostat("E:\\NEUROSTAT_task\\MeanP.hdr", false);
        }
        #endregion

        #region btShortFloat_Click

        /// <summary>
        /// Menu for seven micro-benchmarks on short and float arithmetic; choices 7 to 10 are
        /// accepted by the prompt but run nothing.
        /// </summary>
        private void btShortFloat_Click(object sender, EventArgs e)
        {
            // A cancelled prompt returns null; comparing null with any number is false in C#, so
            // nothing runs.
            int? choice = InputBox.InputInt("0: short float increment\r\n1: short float multiply\r\n2: float increment multiply\r\n3: float short exchange\r\n4: Multiply-Divide\r\n5: Multply-Divide-2\r\n6: Memory Reserve", 0, 0, 10);

            if (choice == 0) { shortFloatIncrement(); }
            if (choice == 1) { shortFloatMultiply(); }
            if (choice == 2) { floatIncrementMultiply(); }
            if (choice == 3) { floatShortExchange(); }
            if (choice == 4) { MultiplyDivide(); }
            if (choice == 5) { MultiplyDivide2(); }
            if (choice == 6) { MemoryReserve(); }
        }

        /// <summary>
        /// Times ten passes of incrementing 200,000,000 shorts against the same for floats,
        /// reporting each pass.
        /// </summary>
        private void shortFloatIncrement()
        {
            Stopwatch stw = new Stopwatch();
            // n elements cost 400 MB as shorts and 800 MB as floats, both held at once.
            int n = 200000000;
            short[] shortarray = new short[n];
            float[] floatarray = new float[n];
            Random r = new Random(100);

            for (int i = 0; i < n; i++)
            {
                double d = r.NextDouble();
                // d is below 1, so shorts start at most 32699; ten increments reach at most 32709,
                // below short.MaxValue 32767, so no value wraps.
                shortarray[i] = (short)(d * 32700);
                floatarray[i] = (float)d;
            }

            // Seed 100 makes the data the same on every run, so timings compare like with like.
            for (int i = 0; i < 10; i++)
            {
                stw.Reset();
                stw.Start();
                for (int j = 0; j < n; j++)
                {
                    // shortarray[j]++ on a short converts to int and back implicitly, which is
                    // part of what is being timed.
                    shortarray[j]++;
                }
                stw.Stop();
                PRAMain.Report(string.Format("short: {0}", stw.ElapsedMilliseconds));

                stw.Reset();
                stw.Start();
                for (int j = 0; j < n; j++)
                {
                    floatarray[j]++;
                }
                stw.Stop();
                PRAMain.Report(string.Format("float: {0}", stw.ElapsedMilliseconds));
            }
        }

        /// <summary>
        /// As above, but multiplying by 0.987 each pass: the short path multiplies in float and
        /// truncates back to short.
        /// </summary>
        private void shortFloatMultiply()
        {
            Stopwatch stw = new Stopwatch();
            int n = 200000000;
            short[] shortarray = new short[n];
            float[] floatarray = new float[n];
            Random r = new Random(100);

            for (int i = 0; i < n; i++)
            {
                double d = r.NextDouble();
                shortarray[i] = (short)(d * 32700);
                floatarray[i] = (float)d;
            }

            // After ten passes the factor is 0.987^10, about 0.877, so values shrink and never
            // overflow.
            float mul = 0.987f;
            for (int i = 0; i < 10; i++)
            {
                stw.Reset();
                stw.Start();
                for (int j = 0; j < n; j++)
                {
                    // The cast truncates toward zero, so shorts lose their fractional part on
                    // every pass, while the float array keeps it.
                    shortarray[j] = (short)(shortarray[j] * mul);
                }
                stw.Stop();
                PRAMain.Report(string.Format("short: {0}", stw.ElapsedMilliseconds));

                stw.Reset();
                stw.Start();
                for (int j = 0; j < n; j++)
                {
                    floatarray[j] *= mul;
                }
                stw.Stop();
                PRAMain.Report(string.Format("float: {0}", stw.ElapsedMilliseconds));
            }
        }

        /// <summary>
        /// Times float increment against float multiply on the same array, alternating within each
        /// of ten rounds.
        /// </summary>
        private void floatIncrementMultiply()
        {
            Stopwatch stw = new Stopwatch();
            int n = 200000000;
            short[] shortarray = new short[n];
            float[] floatarray = new float[n];
            Random r = new Random(100);

            for (int i = 0; i < n; i++)
            {
                double d = r.NextDouble();
                shortarray[i] = (short)(d * 32700);
                floatarray[i] = (float)d;
            }

            // Each round adds 1 and multiplies by 2.1297, so values grow roughly 2.13^10, about
            // 1900-fold, well inside float range.
            float mul = 2.1297f;
            for (int i = 0; i < 10; i++)
            {
                stw.Reset();
                stw.Start();
                for (int j = 0; j < n; j++)
                {
                    floatarray[j]++;
                }
                stw.Stop();
                PRAMain.Report(string.Format("float inc: {0}", stw.ElapsedMilliseconds));

                stw.Reset();
                stw.Start();
                for (int j = 0; j < n; j++)
                {
                    floatarray[j] *= mul;
                }
                stw.Stop();
                PRAMain.Report(string.Format("float mult: {0}", stw.ElapsedMilliseconds));
            }
        }

        /// <summary>
        /// Round-trips every short 0..32766 through a float scaled by a random power of ten and
        /// back, counting values that do not come back exact, over 100,000 trials.
        /// </summary>
        private void floatShortExchange()
        {
            short[] shortarray = new short[32767];
            float[] floatarray = new float[shortarray.Length];
            // The short loop counter works because the length 32767 is at most short.MaxValue; i
            // reaches 32767, fails the test and stops. A length of 32768 would need i to exceed
            // 32767, which a short cannot hold.
            for (short i = 0; i < shortarray.Length; i++)
            {
                shortarray[i] = i;
            }

            int total = 0;
            Random r = new Random(100);
            for (int j = 0; j < 100000; j++)
            {
                // The exponent is uniform in [-33, 33), so mul ranges from 1e-33 to just under
                // 1e33. The largest product 32766 * 1e33 is about 3.3e37, below float's maximum of
                // about 3.4e38, and 1 * 1e-33 is above float's smallest normal value of about
                // 1.2e-38.
                float mul = (float)Math.Pow(10, (r.NextDouble() - 0.5) * 2 * 33);
                for (int k = 0; k < shortarray.Length; k++)
                {
                    floatarray[k] = shortarray[k] * mul;
                }

                short[] shortarray1 = new short[shortarray.Length];
                // The reverse step multiplies by a precomputed reciprocal instead of dividing,
                // matching the faster path measured in MultiplyDivide.
                float div = 1f / mul;
                for (int k = 0; k < shortarray.Length; k++)
                {
                    // Adding 0.5 before the cast rounds to nearest for these non-negative values,
                    // because the cast itself truncates.
                    shortarray1[k] = (short)(floatarray[k] * div + 0.5);
                }

                // Mismatches are summed over all trials into total, the one number reported.
                int count = 0;
                for (int k = 0; k < shortarray.Length; k++)
                {
                    if (shortarray[k] != shortarray1[k]) count++;
                }
                total += count;
            }
            PRAMain.Report(string.Format("Total mismatch {0}", total));
        }

        /// <summary>
        /// Times three stages on 111,476,736 elements: short to float by multiplying, and float
        /// back to short by dividing versus multiplying by a precomputed reciprocal.
        /// </summary>
        private void MultiplyDivide()
        {
            int n = 111476736;
            short[] sv = new short[n];
            float[] fv = new float[sv.Length];
            short[] rv = new short[sv.Length];

            Random r = new Random(100);
            for (int i = 0; i < sv.Length; i++)
            {
                sv[i] = (short)r.Next(32767);
            }

            for (int i = 0; i < 10; i++)
            {
                // A new random scale is drawn each round, from the same range as
                // floatShortExchange.
                float mul = (float)Math.Pow(10, (r.NextDouble() - 0.5) * 2 * 33);
                Stopwatch sw = new Stopwatch();
                sw.Reset();
                sw.Start();
                for (int j = 0; j < sv.Length; j++)
                {
                    fv[j] = sv[j] * mul;
                }
                sw.Stop();
                long time1 = sw.ElapsedMilliseconds;

                sw.Reset();
                sw.Start();
                for (int j = 0; j < sv.Length; j++)
                {
                    // Division path; the third loop below writes the same rv via the reciprocal so
                    // the two can be timed side by side.
                    rv[j] = (short)(fv[j] / mul + 0.5);
                }
                sw.Stop();
                long time2 = sw.ElapsedMilliseconds;

                // Computing 1/mul once moves the division out of the loop.
                float div = 1 / mul;

                sw.Reset();
                sw.Start();
                for (int j = 0; j < sv.Length; j++)
                {
                    rv[j] = (short)(fv[j] * div + 0.5);
                }
                sw.Stop();
                long time3 = sw.ElapsedMilliseconds;
                PRAMain.Report(string.Format("short to float {0}, float to short1 {1}, float to short2 {2}", time1, time2, time3));
            }
        }

        /// <summary>
        /// Compares float multiply, divide, and divide-by-reciprocal on neighbouring elements of
        /// one array, ten rounds.
        /// </summary>
        private void MultiplyDivide2()
        {
            int n = 111476736;
            float[] fv = new float[n];
            float[] rv = new float[n];

            Random r = new Random(100);
            for (int i = 0; i < fv.Length; i++)
            {
                // Values span 1e-18 to 1e18, so products and quotients stay within about 1e±36,
                // inside float range.
                fv[i] = (float)(Math.Pow(10, (r.NextDouble() - 0.5) * 2 * 18));
            }

            for (int i = 0; i < 10; i++)
            {
                Stopwatch sw = new Stopwatch();
                sw.Reset();
                sw.Start();
                // Stops at Length-1 because every step reads element j+1.
                for (int j = 0; j < fv.Length - 1; j++)
                {
                    rv[j] = (fv[j] * fv[j + 1]);
                }
                sw.Stop();
                long time1 = sw.ElapsedMilliseconds;

                sw.Reset();
                sw.Start();
                for (int j = 0; j < fv.Length - 1; j++)
                {
                    rv[j] = (fv[j] / fv[j + 1]);
                }
                sw.Stop();
                long time2 = sw.ElapsedMilliseconds;

                sw.Reset();
                sw.Start();
                for (int j = 0; j < fv.Length - 1; j++)
                {
                    // Here the reciprocal is taken per element, so each step still divides once
                    // before multiplying.
                    float f = 1 / fv[j + 1];
                    rv[j] = (fv[j] * f);
                }
                sw.Stop();
                long time3 = sw.ElapsedMilliseconds;

                PRAMain.Report(string.Format("multiply {0}, divide {1}, inv {2}", time1, time2, time3));
            }
        }

        /// <summary>
        /// Allocates a short array and a float array of 111,476,736 elements and writes them in
        /// halves, pausing 5 seconds between steps. All of it runs on the UI thread, so the form
        /// does not respond for about 25 seconds.
        /// </summary>
        private void MemoryReserve()
        {
            int n = 111476736;
            short[] sv = new short[n];
            // Each pause separates allocation from first write, and one half from the other, so
            // memory use can be seen changing step by step.
            Thread.Sleep(5000);
            float[] fv = new float[sv.Length];
            Thread.Sleep(5000);
            for (int i = 0; i < sv.Length / 2; i++)
            {
                sv[i] = 1;
            }
            Thread.Sleep(5000);
            for (int i = sv.Length / 2; i < sv.Length; i++)
            {
                sv[i] = 1;
            }
            Thread.Sleep(5000);
            for (int i = 0; i < fv.Length / 2; i++)
            {
                fv[i] = 1;
            }
            Thread.Sleep(5000);
            for (int i = fv.Length / 2; i < fv.Length; i++)
            {
                fv[i] = 1;
            }
        }
        #endregion

        #region btGetSystemInfo_Click
        private void btGetSystemInfo_Click(object sender, EventArgs e)
        {
            // Reports the CPU count found by PRALib.GetNumberOfCPU.
            PRAMain.Report(PRALib.GetNumberOfCPU().ToString());
        }
        #endregion

        #region btMax_Click
        /// <summary>
        /// Times three ways of taking the maximum of 100,000,000 floats spread over 1e-18 to 1e18,
        /// each printing elapsed milliseconds and the value found.
        /// </summary>
        private void btMax_Click(object sender, EventArgs e)
        {
            PRAMain.Report("Random numbers are being generated.");
            float[] fv = new float[100000000];
            Random r = new Random(100);
            for (int i = 0; i < fv.Length; i++)
            {
                // The same seed and formula as MultiplyDivide2, so the data can be compared across
                // tests.
                fv[i] = (float)(Math.Pow(10, (r.NextDouble() - 0.5) * 2 * 18));
            }
            PRAMain.Report("Random numbers has been generated.");

            {
                Stopwatch sw = new Stopwatch();
                sw.Start();
                // Each measurement sits in its own block so sw and max can be declared again
                // without clashing.
                float max = PRALib.Max(fv);
                sw.Stop();
                PRAMain.Report(string.Format("ValvivioLib.Max() {0} {1}", sw.ElapsedMilliseconds.ToString(), max));
            }

            {
                Stopwatch sw = new Stopwatch();
                sw.Start();
                // The explicit type argument binds to the generic Enumerable.Max<TSource>, whereas
                // fv.Max() below binds to the non-generic float overload; the two are timed
                // separately.
                float max = fv.Max<float>();
                sw.Stop();
                PRAMain.Report(string.Format("LINQ Max<float>() {0} {1}", sw.ElapsedMilliseconds.ToString(), max));
            }

            {
                Stopwatch sw = new Stopwatch();
                sw.Start();
                float max = fv.Max();
                sw.Stop();
                PRAMain.Report(string.Format("LINQ Max() {0} {1}", sw.ElapsedMilliseconds.ToString(), max));
            }
        }
        #endregion

        #region Generate Lambda 2

        #region btPhantomTest5_Click
        /// <summary>
        /// Builds a 32x32x32 box phantom from a text description, sets voxel sizes 1, 1 and 2,
        /// smooths it with Hann3Dfft and displays the result.
        /// </summary>
        private void btPhantomTest5_Click(object sender, EventArgs e)
        {
            // The generator reads one directive per line: the grid size, the background value,
            // then the shape with its numeric arguments.
            Volume v = PhantomGenerator.Generate("Matrix 32,32,32\r\nBackground 0\r\nBox 16,16,16,16,16,16,100");
            v.Px = 1d;
            v.Py = 1d;
            v.Pz = 2d;
            // Hann3Dfft returns a new volume; v is reassigned, so the unfiltered phantom is not
            // shown.
            v = v.Hann3Dfft(10d, 15);
            new ViewForm(new Volume[] { v }).Show();
        }
        #endregion

        #region btLambda2_Click
        private void btLambda2_Click(object sender, EventArgs e)
        {
            // Only loads the file; nothing is done with the volume afterwards.
            Volume v = new Volume(@"D:\Users\Administrator\Desktop\a.prf", 0);
        }
        #endregion

        #region Compare two volumes
        /// <summary>
        /// True when every voxel of a equals the voxel at the same index in b, compared as exact
        /// floats; it stops at the first difference. An empty a gives true, and b must be at least
        /// as long as a.
        /// </summary>
        private bool compare(Volume a, Volume b)
        {
            bool same = true;
            for (int i = 0; i < a.Length; i++)
            {
                // Exact != on floats, so results differing only in the last bit count as
                // different.
                if (a.GetVal(i) != b.GetVal(i))
                {
                    same = false;
                    break;
                }
            }
            return same;
        }
        #endregion

        #endregion

        /// <summary>
        /// Times 10,000 runs of FFT_standard against FFT_innercomplex on a 256-point ramp, then
        /// checks that the two results are exactly equal.
        /// </summary>
        private void btFft1d_Click(object sender, EventArgs e)
        {
            int n = 8;
            // n is the order: 1 << 8 = 256 samples with values 0..255.
            int s = 1 << n;
            Complex[] c = new Complex[s];
            for (int i = 0; i < c.Length; i++)
            {
                c[i] = new Complex(i, 0);
            }


            Stopwatch sw = new Stopwatch();
            sw.Start();
            // The loop results are discarded; a further call after each loop keeps an output for
            // the comparison, and that call falls inside the timing too.
            for (int i = 0; i < 10000; i++)
            {
                FFTCLASS.FFT_standard(c, n);
            }
            Complex[] c1 = FFTCLASS.FFT_standard(c, n);
            sw.Stop();
            PRAMain.Report("Standard:  " + sw.ElapsedMilliseconds);

            sw.Reset();
            sw.Start();
            for (int i = 0; i < 10000; i++)
            {
                FFTCLASS.FFT_innercomplex(c, n);
            }
            Complex[] c2 = FFTCLASS.FFT_innercomplex(c, n);
            sw.Stop();
            PRAMain.Report("Optimized: " + sw.ElapsedMilliseconds);

            // Exact element equality, so the check reports true only if both methods round
            // identically.
            bool same = true;
            for (int i = 0; i < c1.Length; i++)
            {
                if (c1[i] != c2[i]) same = false;
            }
            PRAMain.Report("Comparison: " + same);
        }

        /// <summary>
        /// Checks that multiplying 2D FFTs reproduces a direct 3x3 filter on an 8x8 grid, printing
        /// every matrix, the largest error and the mean squared error.
        /// </summary>
        private void btFft2d_Click(object sender, EventArgs e)
        {
            int width = 8;
            Complex[,] c1 = new Complex[width, width];
            for (int y = 0; y < width; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    // Test data value = 100 + 10y + x, so every cell is distinct and easy to find
                    // in the printout.
                    c1[x, y] = new Complex(100 + y * 10 + x, 0);
                }
            }

            // Kernel weights are count/45 for count 1..9; their sum is 45/45 = 1.
            Complex[,] f = new Complex[3, 3];
            int count = 1;
            for (int y = 0; y < 3; y++)
            {
                for (int x = 0; x < 3; x++)
                {
                    // [x, y] order, matching the data array.
                    f[x, y] = new Complex(count / 45.0, 0);
                    count++;
                }
            }

            // The kernel is flipped in both axes and zero-padded to 8x8. The FFT product gives a
            // circular convolution c3[n] = sum of f2[m]*c1[n-m]; with f2[x,y] = f[2-x, 2-y] this
            // becomes c3[i+2, j+2] = sum of f[x,y]*c1[i+x, j+y], the same sum as r[i, j], so the
            // comparison reads c3 shifted by 2.
            Complex[,] f2 = new Complex[width, width];
            for (int y = 0; y < 3; y++)
            {
                for (int x = 0; x < 3; x++)
                {
                    f2[x, y] = f[2 - x, 2 - y]; count++;
                }
            }

            // Both inputs go through a forward 2D FFT at the full 8x8 size, which the elementwise
            // product requires.
            Complex[,] fft1 = FFTCLASS.FFT2D(c1, width, width);
            Complex[,] fft2 = FFTCLASS.FFT2D(f2, width, width);
            Complex[,] fft3 = new Complex[width, width];
            for (int y = 0; y < width; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    fft3[x, y] = fft1[x, y] * fft2[x, y];
                }
            }
            // Back to the spatial domain; c3 is then compared against the direct result.
            Complex[,] c3 = FFTCLASS.IFFT2D(fft3, width, width);

            // The direct filter covers only the 6x6 region where the 3x3 window fits inside the
            // data. In that region the circular convolution never wraps, so the two results should
            // differ only by rounding.
            Complex[,] r = new Complex[width - 2, width - 2];
            for (int j = 0; j < width - 2; j++)
            {
                for (int i = 0; i < width - 2; i++)
                {
                    for (int y = 0; y < 3; y++)
                    {
                        for (int x = 0; x < 3; x++)
                        {
                            r[i, j] += c1[i + x, j + y] * f[x, y];
                        }
                    }
                }
            }

            Complex max = new Complex(0, 0);
            double sumofsquare = 0;
            for (int j = 0; j < width - 2; j++)
            {
                for (int i = 0; i < width - 2; i++)
                {
                    // Worked case: r[0,0] holds the window at (0..2, 0..2), and its FFT
                    // counterpart is c3[2,2].
                    Complex err = c3[i + 2, j + 2] - r[i, j];
                    sumofsquare += err.Mod2();
                    if (max.Mod2() < err.Mod2()) max = err;
                }
            }
            // Divides by 36, the number of compared cells, giving the mean squared error.
            sumofsquare /= (width - 2) * (width - 2);

            showMatrix(c1, "a (raw data)");
            showMatrix(f, "filter");
            showMatrix(f2, "b (matrix for FFT. Rearranged from filter)");
            showMatrix(c3, "c (filtered data using FFT)");
            showMatrix(r, "r (filtered data using real space filter)");
            PRAMain.Report("Comparison of c with r");
            PRAMain.Report("max= " + max.ToString() + "  sum of e2= " + sumofsquare.ToString());
        }

        /// <summary>
        /// 3D version of the FFT filter check: an 8x8x8 grid, a 3x3x3 kernel, the same flip-and-pad
        /// step, and the same +2 index shift when comparing.
        /// </summary>
        private void bt3dFilterFft_Click(object sender, EventArgs e)
        {
            int width = 8;
            Complex[, ,] s = new Complex[width, width, width];
            for (int z = 0; z < width; z++)
            {
                for (int y = 0; y < width; y++)
                {
                    for (int x = 0; x < width; x++)
                    {
                        s[x, y, z] = new Complex(1000 + z * 100 + y * 10 + x, 0);
                    }
                }
            }

            // The weights count/378 for count 1..27 sum to 27*28/2/378 = 1.
            Complex[, ,] f = new Complex[3, 3, 3];
            int count = 1;
            for (int z = 0; z < 3; z++)
            {
                for (int y = 0; y < 3; y++)
                {
                    for (int x = 0; x < 3; x++)
                    {
                        // The kernel is stored [x, y, z] like the data.
                        f[x, y, z] = new Complex(count / 378.0, 0);
                        count++;
                    }
                }
            }

            // Flipped in all three axes and zero-padded to 8x8x8, so that c[i+2, j+2, k+2] lines
            // up with r[i, j, k].
            Complex[, ,] f2 = new Complex[width, width, width];
            for (int z = 0; z < 3; z++)
            {
                for (int y = 0; y < 3; y++)
                {
                    for (int x = 0; x < 3; x++)
                    {
                        f2[x, y, z] = f[2 - x, 2 - y, 2 - z];
                    }
                }
            }

            // false for the two forward transforms; the call with true below brings the product
            // back to real space.
            Complex[, ,] fft1 = FFTCLASS.FFT3D(s, width, width, width, false);
            Complex[, ,] fft2 = FFTCLASS.FFT3D(f2, width, width, width, false);
            Complex[, ,] fft3 = new Complex[width, width, width];
            for (int z = 0; z < width; z++)
            {
                for (int y = 0; y < width; y++)
                {
                    for (int x = 0; x < width; x++)
                    {
                        fft3[x, y, z] = fft1[x, y, z] * fft2[x, y, z];
                    }
                }
            }
            // The inverse transform; its output c is what gets compared with the direct filter.
            Complex[, ,] c = FFTCLASS.FFT3D(fft3, width, width, width, true);

            // 6x6x6 valid region, where the window never wraps around the grid.
            Complex[, ,] r = new Complex[width - 2, width - 2, width - 2];
            for (int k = 0; k < width - 2; k++)
            {
                for (int j = 0; j < width - 2; j++)
                {
                    for (int i = 0; i < width - 2; i++)
                    {
                        for (int z = 0; z < 3; z++)
                        {
                            for (int y = 0; y < 3; y++)
                            {
                                for (int x = 0; x < 3; x++)
                                {
                                    r[i, j, k] += s[i + x, j + y, k + z] * f[x, y, z];
                                }
                            }
                        }
                    }
                }
            }

            Complex max = new Complex(0, 0);
            double sumofsquare = 0;
            for (int k = 0; k < width - 2; k++)
            {
                for (int j = 0; j < width - 2; j++)
                {
                    for (int i = 0; i < width - 2; i++)
                    {
                        // Difference at matching positions, with the +2 offset on all three axes.
                        Complex rc = c[i + 2, j + 2, k + 2] - r[i, j, k];
                        sumofsquare += rc.Mod2();
                        if (max.Mod2() < rc.Mod2()) max = rc;
                    }
                }
            }
            sumofsquare /= (width - 2) * (width - 2);

            showMatrix(s, "a (raw data)");
            showMatrix(f, "filter");
            showMatrix(f2, "b (matrix for FFT. Rearranged from filter)");
            showMatrix(c, "c (filtered data using FFT)");
            showMatrix(r, "r (filtered data using real space filter)");
            PRAMain.Report("Comparison of c with r");
            PRAMain.Report("max= " + max.ToString() + "  sum of e2= " + sumofsquare.ToString());
        }

        /// <summary>
        /// Prints a 2D complex array under a heading, one line per y with x across, then a blank
        /// line.
        /// </summary>
        private void showMatrix(Complex[,] c, string mes)
        {
            PRAMain.Report(mes);
            for (int y = 0; y < c.GetLength(1); y++)
            {
                string s = "";
                for (int x = 0; x < c.GetLength(0); x++)
                {
                    s += c[x, y] + " ";
                }
                PRAMain.Report(s);
            }
            PRAMain.Report("");
        }

        /// <summary>
        /// 3D variant: slices by z, rows by y, a blank line after each slice and another after the
        /// whole array.
        /// </summary>
        private void showMatrix(Complex[, ,] c, string mes)
        {
            PRAMain.Report(mes);
            for (int z = 0; z < c.GetLength(2); z++)
            {
                for (int y = 0; y < c.GetLength(1); y++)
                {
                    string s = "";
                    for (int x = 0; x < c.GetLength(0); x++)
                    {
                        s += c[x, y, z] + " ";
                    }
                    PRAMain.Report(s);
                }
                PRAMain.Report("");
            }
            PRAMain.Report("");
        }

        /// <summary>
        /// Same layout for a double array.
        /// </summary>
        private void showMatrix(double[, ,] c, string mes)
        {
            PRAMain.Report(mes);
            for (int z = 0; z < c.GetLength(2); z++)
            {
                for (int y = 0; y < c.GetLength(1); y++)
                {
                    string s = "";
                    for (int x = 0; x < c.GetLength(0); x++)
                    {
                        s += c[x, y, z] + " ";
                    }
                    PRAMain.Report(s);
                }
                PRAMain.Report("");
            }
            PRAMain.Report("");
        }

        /// <summary>
        /// Checks that the FFT3D overload for a 3D array and the overload for a flat array give the
        /// same spectrum on identical data.
        /// </summary>
        private void btFft3dtest_Click(object sender, EventArgs e)
        {
            int width = 8;

            Complex[, ,] c = new Complex[width, width, width];
            Complex[] c1 = new Complex[width * width * width];
            for (int z = 0; z < width; z++)
            {
                for (int y = 0; y < width; y++)
                {
                    for (int x = 0; x < width; x++)
                    {
                        // The chained assignment gives both forms the same value; the flat index
                        // puts x fastest, then y, then z.
                        c[x, y, z] = c1[x + y * width + z * width * width]
                            = new Complex(1000 + z * 100 + y * 10 + x, 0);
                    }
                }
            }

            // Both calls are forward transforms (last argument false).
            Complex[, ,] fft1 = FFTCLASS.FFT3D(c, width, width, width, false);
            Complex[] fft2 = FFTCLASS.FFT3D(c1, width, width, width, false);

            Complex max = new Complex(0, 0);
            double sumofsquare = 0;
            for (int z = 0; z < width; z++)
            {
                for (int y = 0; y < width; y++)
                {
                    for (int x = 0; x < width; x++)
                    {
                        // Each 3D element is compared with the flat element at the matching index.
                        Complex rc = fft1[x, y, z] - fft2[x + y * width + z * width * width];
                        sumofsquare += rc.Mod2();
                        if (max.Mod2() < rc.Mod2()) max = rc;
                    }
                }
            }
            sumofsquare /= (width) * (width) * (width);

            PRAMain.Report("Comparison of two methods of FFT3D");
            PRAMain.Report("max= " + max.ToString() + "  sum of e2= " + sumofsquare.ToString());
        }

        /// <summary>
        /// Filters one loaded volume with a real-space 3D Gaussian and with an FFT Gaussian of the
        /// same FWHM and size, and saves both results so btSubtraction can difference them; it must
        /// run first.
        /// </summary>
        private void btFftFilterPet_Click(object sender, EventArgs e)
        {
            Volume v = new Volume("E:\\VolumeData\\MET-adaptiveRG\\Raw_data\\raw初回分\\subjectB_4ad_13eb_10.v", 0);

            // Read before v is replaced, so the second Reslice of each result uses the slice
            // spacing of the loaded volume.
            double old_pz = v.Pz;
            // Reslices axis 2 by Px/Pz, then keeps 128 slices; both filters see this same resliced
            // input.
            v = v.Reslice(2, v.Px / v.Pz);
            v = v.TrimZ(128);

            double fwhm = 5;
            // Real-space result, resliced back with old_pz / v.Px and saved.
            Volume v1 = v.Gaussian3D(fwhm, 5);
            v1 = v1.Reslice(2, old_pz / v.Px);
            v1.SaveAsAnalyzeFloat32("C:\\Users\\user1\\Desktop\\aaaa\\real");
            int size = 5;
            // FFT result, resliced back the same way and saved under another name.
            Volume v2 = v.Gaussian3Dfft(fwhm, size);
            v2 = v2.Reslice(2, old_pz / v.Px);
            v2.SaveAsAnalyzeFloat32("C:\\Users\\user1\\Desktop\\aaaa\\fft");
        }

        /// <summary>
        /// Loads the two files written by btFftFilterPet and saves their voxelwise difference, fft
        /// minus real; both must have the same length.
        /// </summary>
        private void btSubtraction_Click(object sender, EventArgs e)
        {
            Volume v1 = new Volume("C:\\Users\\user1\\Desktop\\aaaa\\real.hdr", 0);
            Volume v2 = new Volume("C:\\Users\\user1\\Desktop\\aaaa\\fft.hdr", 0);
            for (int i = 0; i < v1.Length; i++)
            {
                float real = v1.GetVal(i);
                float fft = v2.GetVal(i);
                // The difference overwrites v1 in place, and v1 is then saved under a new name.
                v1.SetVal(i, fft - real);
            }
            v1.SaveAsAnalyzeFloat32("C:\\Users\\user1\\Desktop\\aaaa\\subtract_fft-real");
        }

        private void btSaveFloat_Click(object sender, EventArgs e)
        {
            // Converts one volume file to Analyze 32-bit float format.
            Volume v = new Volume("E:\\VolumeData\\MET-adaptiveRG\\Raw_data\\raw初回分\\subjectB_4ad_13eb_10.v", 0);
            v.SaveAsAnalyzeFloat32("C:\\Users\\user1\\Desktop\\aaaa\\float");
        }

        /// <summary>
        /// Region-growing volume study on Monte Carlo sphere phantoms: for 50 radii and 100
        /// jittered centres each, lowers the threshold until the grown region exceeds a configured
        /// volume, and reports the last volume below it.
        /// </summary>
        private void btPhantommaker_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < 50; i++)
            {
                // Radii 0.5, 0.7, ... up to 0.5 + 49*0.2 = 10.3.
                double radius = 0.5 + i * 0.2;
                string out1 = "";
                for (int j = 0; j < 100; j++)
                {
                    // Each offset is 16 plus a draw from the shared ranq1, so the centre moves
                    // about within the seed voxel's neighbourhood between trials.
                    double offsx = 16d + ranq1.Double();
                    double offsy = 16d + ranq1.Double();
                    double offsz = 16d + ranq1.Double();
                    string ph = string.Format("Matrix 32,32,32\r\nBackground 1\r\nMonteSphere {0},{1},{2},{3},2", offsx, offsy, offsz, radius);
                    Volume v0 = PhantomGenerator.Generate(ph);
                    // The seed is always voxel (16,16,16) of frame 0, whatever the jitter.
                    int i0 = v0.GetVdAddress(16, 16, 16, 0);

                    double roiH = 100;
                    double roiL = 0;
                    double roiS = 1;
                    double oldvol = 0;
                    // (100 - 0) / 1 gives 100 steps, k = 0..99.
                    for (int k = 0; k < (roiH - roiL) / roiS; k++)
                    {
                        // The threshold falls from 1.00 at k = 0 to 0.01 at k = 99, in steps of
                        // 0.01.
                        double th1 = roiH / 100 - roiS * k / 100;
                        // Grows a region from the seed at each threshold; the 1000 is passed
                        // unchanged to every call.
                        byte[] result = v0.RegionGrowing2(i0, th1, 1000);
                        int bct = 0;
                        double bsum = 0;
                        for (int l = 0; l < v0.Length; l++)
                        {
                            // Voxels with label 2 or 3 count toward the region.
                            if (result[l] == 3 || result[l] == 2)
                            {
                                bct++;
                                bsum += v0.GetVal(l);
                            }
                        }
                        // Voxel count times voxel volume, divided by 1000: the scale on which the
                        // Config limit is checked.
                        double vol = bct * v0.Px * v0.Py * v0.Pz / 1000;
                        // Stops at the first threshold whose region passes the limit; oldvol then
                        // keeps the previous step's volume, or 0 if the very first step already
                        // passed it.
                        if (vol > Config.RegionGrowingAutomaticStopVolumeML) break;
                        oldvol = vol;
                    }
                    // One value per trial, space-separated, so each reported line holds 100
                    // volumes for one radius.
                    out1 += oldvol + " ";
                }
                PRAMain.Report(string.Format("Radius {0} {1}", radius, out1));
            }
        }

        #region btPhantomtest2_Click
        /// <summary>
        /// Background-worker version of the region-growing study, looping over the values in ratios
        /// and over radii, with a fixed stop at volume 30 and cancel support.
        /// </summary>
        private void btPhantomtest2_Click(object sender, EventArgs e)
        {
            ProgressReportForm f = new ProgressReportForm("Phantom Test 2");
            // Runs on the worker thread; the results reach the non-modal dialog through
            // ReportProgress.
            Action<object, DoWorkEventArgs> bwdowork1 = new Action<object, DoWorkEventArgs>((s, e2) =>
            {
                f.Bgw.ReportProgress(0, string.Format("Phantom test without filter"));

                // Each value is passed as the fifth MonteSphere argument and echoed in the report
                // as TBratio.
                double[] ratios = new double[] { 1.1, 1.3, 1.6, 2, 3, 4, 6, 10 };
                foreach (double ratio in ratios)
                {
                    for (int ro = 0; ro < 20; ro++)
                    {
                        // Radii 1, 1.5, ... 10.5 (20 steps).
                        double radius = 1 + ro * 0.5;
                        string out1 = "";
                        for (int j = 0; j < 100; j++)
                        {
                            // Checked once per trial; the break leaves the j loop only.
                            if (f.Bgw.CancellationPending)
                            {
                                e2.Cancel = true;
                                break;
                            }
                            double offsx = 16d + ranq1.Double();
                            double offsy = 16d + ranq1.Double();
                            double offsz = 16d + ranq1.Double();
                            string ph = string.Format("Matrix 32,32,32\r\nBackground 1\r\nMonteSphere {0},{1},{2},{3},{4}", offsx, offsy, offsz, radius, ratio);
                            Volume v0 = PhantomGenerator.Generate(ph);
                            int i0 = v0.GetVdAddress(16, 16, 16, 0);

                            double roiH = 100;
                            double roiL = 0;
                            double roiS = 1;
                            double oldvol = 0;
                            for (int k = 0; k < (roiH - roiL) / roiS; k++)
                            {
                                double th1 = roiH / 100 - roiS * k / 100;
                                byte[] result = v0.RegionGrowing2(i0, th1, 1000);
                                int bct = 0;
                                double bsum = 0;
                                for (int l = 0; l < v0.Length; l++)
                                {
                                    if (result[l] == 3 || result[l] == 2)
                                    {
                                        bct++;
                                        bsum += v0.GetVal(l);
                                    }
                                }
                                double vol = bct * v0.Px * v0.Py * v0.Pz / 1000;
                                // A fixed limit here instead of the Config value used by
                                // btPhantommaker.
                                if (vol > 30) break;
                                oldvol = vol;
                            }
                            out1 += oldvol + " ";
                        }
                        // Leaves the radius loop without reporting the partial line. The ratio
                        // loop then moves on, but each remaining ratio stops at its first check
                        // because CancellationPending stays set.
                        if (e2.Cancel) break;
                        f.Bgw.ReportProgress(0, string.Format("Radius {0} TBratio {1} {2}", radius, ratio, out1));
                    }
                }
            }
            );
            f.Bgw.DoWork += new DoWorkEventHandler(bwdowork1);
            // Show instead of ShowDialog, so this handler returns at once while the dialog stays
            // up.
            f.Show();
        }
        #endregion

        private void btphantomtest4_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs 1,000,000,000 draws from MersenneTwister and then from Ranq1, marking each phase
        /// with a report; the time between messages shows the relative speed. It runs on the UI
        /// thread.
        /// </summary>
        private void btMT_Click(object sender, EventArgs e)
        {
            MersenneTwister mt = new MersenneTwister(1u);
            Ranq1 r = new Ranq1(1);
            // Both generators are seeded with 1 and their outputs are discarded; only generation
            // speed is observed.
            int n = 1000000000;
            PRAMain.Report("MersenneTwister start");
            for (int i = 0; i < n; i++)
            {
                mt.NextDouble();
            }
            PRAMain.Report("Ranq1 start");
            for (int i = 0; i < n; i++)
            {
                r.Double();
            }
            PRAMain.Report("Ranq1 end");
        }

        /// <summary>
        /// Drops 100,000,000 random points onto a 1000x1000 single-slice volume and shows the hit
        /// counts as an image of Poisson-like noise.
        /// </summary>
        private void btMTNoise_Click(object sender, EventArgs e)
        {
            Volume v = new Volume(1000, 1000, 1, 1, 1d, 1d, 1d);
            MersenneTwister mt = new MersenneTwister(1u);
            for (int i = 0; i < 100000000; i++)
            {
                // Scaling by 999 and truncating gives coordinates 0..998, so about 1e8 / 998²,
                // roughly 100 hits, land on each of those pixels.
                int x = (int)(mt.NextDouble() * 999d);
                int y = (int)(mt.NextDouble() * 999d);
                int ad = v.GetVdAddress(x, y, 0, 0);
                // Adds 1 to the voxel at the computed address.
                v.SetVal(ad, v.GetVal(ad) + 1f);
            }
            new ViewForm(new Volume[] { v }).Show();
        }

        #region btSimpleRg_Click

        /// <summary>
        /// Region-growing study on Hann-smoothed 64³ sphere phantoms: for each ratio and radius,
        /// lowers the threshold until the region exceeds the sphere's true volume, and reports the
        /// threshold, the volumes either side of the crossing and the seed voxel's value.
        /// </summary>
        private void btSimpleRg_Click(object sender, EventArgs e)
        {
            // Changes a global setting and leaves it changed, so region growing elsewhere in the
            // program is also non-adaptive after this runs.
            Config.RegionGrowingIsAdaptive = false;
            // Built once outside the worker and reused; only the FFT filter derived from it is
            // rebuilt per volume, because getFFTfilter3D is called on each phantom.
            double[] hann = PRALib.Hann3D(8d, 16);

            ProgressReportForm f = new ProgressReportForm("SimpleRG");
            Action<object, DoWorkEventArgs> bwdowork2 = new Action<object, DoWorkEventArgs>((s, e2) =>
            {
                f.Bgw.ReportProgress(0, string.Format("Phantom test using Hann 8mm"));

                double[] ratios = new double[] { 1.3, 2, 4, 10 };
                foreach (double ratio in ratios)
                {
                    for (int ro = 0; ro < 20 * 2; ro++)
                    {
                        // 40 steps: radii 1 to 20.5 in halves.
                        double radius = 1 + ro * 0.5;
                        string out1 = "";
                        string out2 = "";
                        string out3 = "";
                        string outp = "";
                        for (int j = 0; j < 100; j++)
                        {
                            if (f.Bgw.CancellationPending)
                            {
                                e2.Cancel = true;
                                break;
                            }
                            // Centre jitter in [32, 33) per axis, around the seed voxel
                            // (32,32,32).
                            double offsx = 32d + ranq1.Double();
                            double offsy = 32d + ranq1.Double();
                            double offsz = 32d + ranq1.Double();
                            string ph = string.Format("Matrix 64,64,64\r\nBackground 1\r\nMonteSphere {0},{1},{2},{3},{4}",
                                offsx, offsy, offsz, radius, ratio);
                            Volume v0 = PhantomGenerator.Generate(ph);
                            // Smooths the phantom before growing, so thresholds are probed on the
                            // filtered intensities.
                            v0 = v0.Filter3DByFft(v0.getFFTfilter3D(hann));
                            int i0 = v0.GetVdAddress(32, 32, 32, 0);

                            double roiH = 100;
                            double roiL = 0;
                            double roiS = 1;
                            double prevvol = 0, nextvol = 0;
                            double threshold = 0;
                            for (int k = 0; k < (roiH - roiL) / roiS; k++)
                            {
                                double th1 = roiH / 100 - roiS * k / 100;
                                byte[] result = v0.RegionGrowing2(i0, th1, 1000);
                                int bct = 0;
                                double bsum = 0;
                                for (int l = 0; l < v0.Length; l++)
                                {
                                    if (result[l] == 3 || result[l] == 2)
                                    {
                                        bct++;
                                        bsum += v0.GetVal(l);
                                    }
                                }
                                double vol = bct * v0.Px * v0.Py * v0.Pz / 1000;
                                // Stops when the region first exceeds the sphere's own volume 4/3
                                // pi r³ / 1000; for r = 5 that is 523.6 / 1000, about 0.524.
                                if (vol > 4 * 3.141592 / 3 * radius * radius * radius / 1000)
                                {
                                    nextvol = vol;
                                    break;
                                }
                                // prevvol and threshold keep the last step still below the sphere
                                // volume; nextvol keeps the first step above it, or 0 if none was.
                                prevvol = vol;
                                threshold = th1;
                            }
                            // Four space-separated series of 100 values are built, one entry per
                            // trial.
                            out1 += threshold + " ";
                            out2 += prevvol + " ";
                            out3 += nextvol + " ";
                            outp += v0.GetVal(i0) + " ";
                        }
                        if (e2.Cancel) break;
                        // Placeholder {5} takes outp, the seed voxel values, though it appears
                        // before {3} in the text.
                        f.Bgw.ReportProgress(0, string.Format("Radius {0} TBratio {1} thresh {2} max {5} prevol {3} nextvol {4}",
                            radius, ratio, out1, out2, out3, outp));
                    }
                }
            }
            );
            f.Bgw.DoWork += new DoWorkEventHandler(bwdowork2);
            // Non-modal, like btPhantomtest2.
            f.Show();

        }

        #endregion

        private void button1_Click_1(object sender, EventArgs e)
        {
        }

        private void btPhantomTest3_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Loads one volume, trims it in z, applies Hann3Dfft at FWHM 14, 16 and 18, trims each
        /// result again and saves it under the FWHM number.
        /// </summary>
        private void btHannFilterTest_Click(object sender, EventArgs e)
        {
            string path = "D:\\My Dropbox\\DiamoxP3\\";
            Volume v = new Volume(path + "subjectA_32f_505_se3.v", 0);
            // TrimZ3 is applied before filtering and again, with a different argument, after it.
            v = v.TrimZ3(256);
            // fwhm < 20 with step 2 gives exactly three runs.
            for (int fwhm = 14; fwhm < 20; fwhm += 2)
            {
                Volume v1 = v.Hann3Dfft(fwhm, 20);
                v1 = v1.TrimZ3(63);
                v1.SaveAsAnalyzeFloat32(path + fwhm.ToString());
            }
        }

        /// <summary>
        /// Times Transform against Transform_singlethread on one loaded volume with the same
        /// rotation matrix, then checks that the two results are exactly equal.
        /// </summary>
        private void btParallelTransform_Click(object sender, EventArgs e)
        {
            Volume v = new Volume("E:\\VolumeData\\fdg_BON_subjectC\\subjectC_155_978_7.v", 0);
            // start and end span the whole volume, so both transforms cover every voxel.
            TMatrix m = TMatrix.RotateZ(1d);
            I3 start = new I3(0, 0, 0);
            I3 end = new I3(v.Nx - 1, v.Ny - 1, v.Nz - 1);
            PRAMain.Report("parallel");
            Volume v1 = v;
            Volume v2 = v;
            // 20 timed parallel runs but only 3 single-threaded ones; only the last result of each
            // loop is compared.
            for (int i = 0; i < 20; i++)
            {
                Stopwatch sw = new Stopwatch();
                sw.Start();
                v1 = v.Transform(m, 0, start, v.Nf, end);
                sw.Stop();
                PRAMain.Report(sw.ElapsedMilliseconds.ToString());
            }
            PRAMain.Report("non-parallel");
            // Each run starts again from v, so the runs are independent.
            for (int i = 0; i < 3; i++)
            {
                Stopwatch sw = new Stopwatch();
                sw.Start();
                v2 = v.Transform_singlethread(m, 0, start, v.Nf, end);
                sw.Stop();
                PRAMain.Report(sw.ElapsedMilliseconds.ToString());
            }
            bool consistent = true;
            // Exact float equality, voxel by voxel, stopping at the first difference.
            for (int i = 0; i < v1.Length; i++)
            {
                if (v1.GetVal(i) != v2.GetVal(i))
                {
                    consistent = false;
                    break;
                }
            }
            PRAMain.Report("consistence = " + consistent);
        }

        /// <summary>
        /// Fills 100 voxels along x with 2^x and saves in two formats.
        /// </summary>
        private void button8_Click(object sender, EventArgs e)
        {
            Volume v = new Volume(100, 1, 1, 1, 1d, 1d, 1d);
            for (int x = 0; x < v.Nx; x++)
            {
                // Powers of two up to 2^99 are exact in float, whose range ends near 2^128, so the
                // values stored are exact.
                v.SetVal(x, 0, 0, 0, (float)Math.Pow(2, x));
            }
            // The same volume is written as a TVD file and as a 16-bit Analyze image.
            v.SaveTVD("E:\\VolumeData\\fdg_BON_subjectC\\pra.vol", false);
            v.SaveAsAnalyzeInt16("E:\\VolumeData\\fdg_BON_subjectC\\pra");
        }

        /// <summary>
        /// Times the same polynomial update on 5,000,000 floats and on 5,000,000 doubles, ten
        /// passes each.
        /// </summary>
        private void button9_Click(object sender, EventArgs e)
        {
            float[] fa = new float[5000000];
            double[] da = new double[fa.Length];
            for (int i = 0; i < fa.Length; i++)
            {
                // 1.0001^i passes float's maximum near i = 887,000 (ln 3.4e38 / ln 1.0001), so
                // from there on the float entries are infinity while the doubles, up to about
                // e^500, stay finite; the two arrays do not hold the same values.
                fa[i] = (float)Math.Pow(1.0001, i);
                da[i] = Math.Pow(1.0001, i);
            }

            PRAMain.Report("float");
            for (int i = 0; i < 10; i++)
            {
                Stopwatch sw = new Stopwatch();
                sw.Start();
                for (int j = 0; j < fa.Length; j++)
                {
                    // Each pass feeds its output into the next.
                    fa[j] = fa[j] * fa[j] * (1f - fa[j]) * (2f - fa[j]);
                }
                sw.Stop();
                PRAMain.Report(sw.ElapsedMilliseconds.ToString());
            }

            PRAMain.Report("double");
            for (int i = 0; i < 10; i++)
            {
                Stopwatch sw = new Stopwatch();
                sw.Start();
                // The bound uses fa.Length, equal to da.Length by construction.
                for (int j = 0; j < fa.Length; j++)
                {
                    da[j] = da[j] * da[j] * (1d - da[j]) * (2d - da[j]);
                }
                sw.Stop();
                PRAMain.Report(sw.ElapsedMilliseconds.ToString());
            }
        }

        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Hello");
        }

        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Hello");
        }

        private void button10_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Resamples a 10-voxel ramp 0..9 along x with Reslice2 at 0.99 and prints the original and
        /// resampled values side by side.
        /// </summary>
        private void button11_Click(object sender, EventArgs e)
        {
            Volume v = new Volume(10, 1, 1, 1, 1d, 1d, 1d);
            for (int i = 0; i < 10; i++)
            {
                v.SetVal(i, (float)i);
            }
            // Axis 0 is x.
            Volume v1 = v.Reslice2(0, 0.99);
            for (int i = 0; i < 10; i++)
            {
                PRAMain.Report(string.Format("{0} {1}", v.GetVal(i), v1.GetVal(i)));
            }
            // Reads index 10 of the result, which exists only if resampling made the row longer
            // than 10 voxels.
            PRAMain.Report(string.Format("{0}", v1.GetVal(10)));
        }

        private void button12_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Resamples a four-point signal to 21 points with a hand-written cubic convolution and
        /// sets the result beside PRALib.Resample for the same input.
        /// </summary>
        private void bt1dresamp_Click(object sender, EventArgs e)
        {
            float[] f = new float[] { 0f, 150f, 100f, 250f };
            int n = 21;
            // 4/21, about 0.190 input samples per output sample.
            float ratio = (float)f.Length / n;
            float[] f1 = new float[n];

            // The cubic convolution kernel with parameter a = -1: |x|³ - 2x² + 1 within one
            // sample, and -|x|³ + 5x² - 8|x| + 4 between one and two; it is 0 beyond.
            Func<float, float> cubic = (x) =>
            {
                float ax = Math.Abs(x);
                // At x = 0 this gives 1 and at |x| = 1 it gives 0, so at integer positions the
                // input is reproduced exactly.
                if (ax <= 1f)
                {
                    return 1f - 2f * ax * ax + ax * ax * ax;
                }
                if (1f < ax && ax <= 2f)
                {
                    return 4f - 8f * ax + 5f * ax * ax - ax * ax * ax;
                }
                return 0f;
            };

            for (int i = 0; i < f1.Length; i++)
            {
                // Maps output sample centres onto input sample centres; for i = 8, pos = -0.5 +
                // 0.190*8.5, about 1.119.
                float pos = -0.5f + ratio * (i + 0.5f);
                // The cast truncates toward zero, so a negative pos such as -0.405 (i = 0) gives
                // i1 = 0 and i0 = -1.
                int i1 = (int)pos;
                int i0 = i1 - 1;
                int i2 = i1 + 1;
                int i3 = i1 + 2;
                float w0 = cubic(pos - i0);
                float w1 = cubic(pos - i1);
                float w2 = cubic(pos - i2);
                float w3 = cubic(pos - i3);
                // All four neighbours must exist; with these numbers only outputs 8 to 12 qualify.
                // For example i = 13 gives pos about 2.07, so i3 = 4 lies past the end.
                if (i0 >= 0 && i3 < f.Length)
                {
                    f1[i] = w0 * f[i0] + w1 * f[i1] + w2 * f[i2] + w3 * f[i3];
                }
                else
                {
                    // -1 marks outputs that have no full four-point neighbourhood.
                    f1[i] = -1f;
                }
            }

            // Library resampler, printed next to f1 for comparison.
            float[] f3 = PRALib.Resample(f, n);

            PRAMain.Report("f");
            foreach (float val in f)
            {
                PRAMain.Report(val.ToString());
            }
            PRAMain.Report("f1");
            foreach (float val in f1)
            {
                PRAMain.Report(val.ToString());
            }
            PRAMain.Report("f3");
            foreach (float val in f3)
            {
                PRAMain.Report(val.ToString());
            }
        }

        /// <summary>
        /// Builds a 4x4 test image, shows it, then shows it resampled along x and then y with
        /// Reslice2 at 0.01.
        /// </summary>
        private void bt2dresamp_Click(object sender, EventArgs e)
        {
            Volume v = new Volume(4, 4, 1, 1, 1d, 1d, 1d);
            float[] row = new float[] { 0f, 100f, 50f, 150f };
            for (int y = 0; y < 4; y++)
            {
                for (int x = 0; x < 4; x++)
                {
                    // Writes Vd directly with x + y*4; each row repeats the pattern 0, 100, 50,
                    // 150, raised by 30 per row.
                    v.Vd[x + y * 4] = row[x] + y * 30;
                }
            }
            new ViewForm(new Volume[] { v }).Show();
            // The x pass runs first and the y pass works on its output.
            v = v.Reslice2(0, 0.01).Reslice2(1, 0.01);
            new ViewForm(new Volume[] { v }).Show();
        }

        /// <summary>
        /// Packs six floats into shorts with a shared float value, serialises the shorts high byte
        /// first, and decodes them with PRALib.ByteToShortToFloat into result.
        /// </summary>
        private void button13_Click(object sender, EventArgs e)
        {
            float[] fa = new float[] { -4.2f, -0.6f, -0.3f, 0.1f, 0.6f, 22.3f };
            // 32767 is passed as the short limit for the packing.
            ShortArrayAndFloat saf = PRALib.FloatArrayToShort(fa, 32767);
            List<byte> bytes = new List<byte>();
            foreach (short s in saf.Shortarray)
            {
                // On a little-endian machine GetBytes gives the low byte first, so adding b[1]
                // then b[0] writes each short big-endian.
                byte[] b = BitConverter.GetBytes(s);
                bytes.Add(b[1]);
                bytes.Add(b[0]);
            }

            float[] result = new float[100];
            // result has room for 100 values; fa.Length (6) is passed as the count to decode.
            PRALib.ByteToShortToFloat(bytes.ToArray(), 0, result, 0, fa.Length, saf.Float, true);
        }

        private void button14_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Locates an R executable, writes a batch file and an R script into the temp folder, and
        /// opens the batch file, which runs the script.
        /// </summary>
        private void miStartR_Click(object sender, EventArgs e)
        {
            List<string> candidates = new List<string>() {
                "C:\\Program Files\\R\\R-2.11.1\\bin\\R.exe",
                "D:\\Program Files\\R\\R-2.11.1\\bin\\R.exe",
                "D:\\Program Files\\R\\R-2.10.1\\bin\\R.exe",
                "C:\\Program Files (x86)\\R\\R-2.11.1\\bin\\R.exe",
                "C:\\Program Files\\R\\R-2.15.3\\bin\\x64\\R.exe",
                "C:\\Program Files\\R\\R-2.15.2\\bin\\x64\\R.exe" };
            // The first candidate that exists on disk wins; null if none does.
            string rPath = candidates.FirstOrDefault((x) => new FileInfo(x).Exists);
            if (rPath == null)
            {
                // Falls back to asking the user for the path, and gives up with a message if the
                // typed path does not exist.
                rPath = InputBox.InputString("R.exe not found. Please input fullpath including \"R.exe\"", "");
                FileInfo fi = new FileInfo(rPath);
                if (!fi.Exists)
                {
                    MessageBox.Show("Invalid path");
                    return;
                }
            }

            string batchFilename = Constants.TempDir + "r_batch.bat";
            string rScriptfilename = Constants.TempDir + "test.r";
            string batch = "\r\ncd $TEMPPATH$\r\n$RPATH$ -f $RFILENAME$\r\n";
            string script = "\r\na <- 1:10\r\nb <- a*a\r\nwrite.csv(b, $data.csv$, row.names=FALSE, eol=$__CR$)\r\n\r\nplot(a,b)\r\nabline(a=1, b=10)\r\n\r\n";

            // Placeholders are replaced before $ becomes a quote, so $TEMPPATH$ turns into the
            // temp folder in quotes; __CR becomes a carriage-return character.
            Func<string, string> replace = (s) =>
                s.Replace("TEMPPATH", Constants.TempDir).Replace("RPATH", rPath).Replace("RFILENAME", rScriptfilename)
                 .Replace("$", "\"").Replace("__CR", "\r");

            using (StreamWriter sw = new StreamWriter(batchFilename))
            {
                sw.WriteLine(replace(batch));
            }
            using (StreamWriter sw = new StreamWriter(rScriptfilename))
            {
                // The script gets forward slashes in place of backslashes, so the paths in it
                // reach R with forward slashes; the batch file keeps backslashes.
                sw.WriteLine(replace(script).Replace('\\', '/'));
            }
            // Opens the batch file through the shell.
            Process.Start(batchFilename);
        }

        /// <summary>
        /// Opens eight volumes from one folder and its d subfolder, aligns the d volumes to the
        /// others by an in-plane shift taken from two centre files, and shows all eight together.
        /// </summary>
        private void button15_Click(object sender, EventArgs e)
        {
            string path = "\\\\fileserver.example\\share\\DiamoxP2\\volume\\subjectD";
            Action<string> open = (s) =>
            {
                s += "\\";
                Volume cbf = new Volume(s + "CBFdata", 0);
                Volume cbv = new Volume(s + "CBVdata", 0);
                Volume p = new Volume(s + "Pdata", 0);
                Volume cmro2 = new Volume(s + "CMRO2data", 0);
                Volume oef = new Volume(s + "OEFdata", 0);
                Volume dcbf = new Volume(s + "d\\CBFdata", 0);
                Volume dcbv = new Volume(s + "d\\CBVdata", 0);
                Volume dp = new Volume(s + "d\\Pdata", 0);

                // Each centre file holds x on its first line and y on its second; a missing file
                // or a non-integer line throws.
                int x0, y0, x1, y1;
                using (StreamReader sr = new StreamReader(s + "CenterG.prn"))
                {
                    x0 = int.Parse(sr.ReadLine());
                    y0 = int.Parse(sr.ReadLine());
                }
                using (StreamReader sr = new StreamReader(s + "d\\CenterG.prn"))
                {
                    x1 = int.Parse(sr.ReadLine());
                    y1 = int.Parse(sr.ReadLine());
                }

                // Worked example: x0 - x1 = 4 gives 4 / 1.3333 + 0.5, about 3.5, truncated to 3
                // voxels. No shift in z.
                TMatrix m = TMatrix.Move((int)((x0 - x1) / 1.3333f + 0.5f), (int)((y0 - y1) / 1.3333f + 0.5f), 0d);
                dcbf = dcbf.Transform(m);
                dcbv = dcbv.Transform(m);
                dp = dp.Transform(m);

                new ViewForm(new Volume[] { cbf, cbv, p, cmro2, oef, dcbf, dcbv, dp }).Show();
            };
            open(path);
        }

        private void miSphereSurface_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Builds a 50³ phantom holding a radius-10 sphere, extracts a surface with CreateBricks at
        /// threshold 1, and opens the STL file it leaves in the temp folder.
        /// </summary>
        private void miStl_Click(object sender, EventArgs e)
        {
            int r = 10;
            // The radius is put into the phantom text by replacing the <r> token.
            Volume v = PhantomGenerator.Generate("Matrix 50,50,50\r\nBackground 0\r\nSphere 25,25,25,<r>,10000".Replace("<r>", r.ToString()));
            Surface s = new Surface(v, 1f);
            s.CreateBricks("DEFAULT");
            // The file name here must match where the DEFAULT output is written.
            Process.Start(Constants.TempDir + "stl.stl");
        }

        /// <summary>
        /// Builds two edges of the triangle through (1,0,0), (0,1,0) and (0,0,1), namely (-1,1,0)
        /// and (-1,0,1), and reports D3.Outer of them; their cross product is (1,1,1), the
        /// triangle's normal direction.
        /// </summary>
        private void btOuter_Click(object sender, EventArgs e)
        {
            D3 d0 = new D3(1d, 0d, 0d);
            D3 d1 = new D3(0d, 1d, 0d);
            D3 d2 = new D3(0d, 0d, 1d);
            D3 v1 = d1 - d0;
            D3 v2 = d2 - d0;
            // The argument order matters: swapping v1 and v2 reverses the sign of a cross product.
            D3 outer = D3.Outer(v1, v2);
            PRAMain.Report(outer);
        }

        /// <summary>
        /// Meshes a 2x2x2 block of ones inside a 4x4x4 volume with marching tetrahedra at threshold
        /// 1, and opens the STL.
        /// </summary>
        private void button16_Click(object sender, EventArgs e)
        {
            // The block sits at indices 1..2 on every axis, so a layer of zero voxels surrounds it
            // on all sides.
            Volume v = new Volume(4, 4, 4, 1, 1d, 1d, 1d);
            v.SetVal(1, 1, 1, 0, 1f);
            v.SetVal(2, 1, 1, 0, 1f);
            v.SetVal(1, 2, 1, 0, 1f);
            v.SetVal(2, 2, 1, 0, 1f);

            v.SetVal(1, 1, 2, 0, 1f);
            v.SetVal(2, 1, 2, 0, 1f);
            v.SetVal(1, 2, 2, 0, 1f);
            v.SetVal(2, 2, 2, 0, 1f);

            Surface s = new Surface(v, 1f);
            // The file opened below must be where the DEFAULT output is written.
            s.MarchingTetrahedra("DEFAULT");
            Process.Start(Constants.TempDir + "stl2.stl");
        }

        /// <summary>
        /// D3 pads an integer to three digits, so 1 prints as 001.
        /// </summary>
        private void btStringFormat_Click(object sender, EventArgs e)
        {
            PRAMain.Report(string.Format("{0:D3}", 1));
        }

        private void button17_Click(object sender, EventArgs e)
        {
            // Runs the marching-cubes table routine of a fresh Surface.
            new Surface().getMCtable();
        }

        /// <summary>
        /// Same 2x2x2 block test as button16, but in a 5x5x5 volume at indices 2..3 and meshed with
        /// marching cubes.
        /// </summary>
        private void button18_Click(object sender, EventArgs e)
        {
            // One voxel larger per axis than button16's volume, so the block has two empty layers
            // on its low side.
            Volume v = new Volume(5, 5, 5, 1, 1d, 1d, 1d);
            v.SetVal(2, 2, 2, 0, 1f);
            v.SetVal(3, 2, 2, 0, 1f);
            v.SetVal(2, 3, 2, 0, 1f);
            v.SetVal(3, 3, 2, 0, 1f);

            v.SetVal(2, 2, 3, 0, 1f);
            v.SetVal(3, 2, 3, 0, 1f);
            v.SetVal(2, 3, 3, 0, 1f);
            v.SetVal(3, 3, 3, 0, 1f);

            Surface s = new Surface(v, 1f);
            s.MarchingCubes("DEFAULT");
            Process.Start(Constants.TempDir + "stl_mc.stl");
        }

        #region button_Click
        /// <summary>
        /// Compares the surface area from marching cubes, marching tetrahedra and bricks against 4
        /// pi r² for spheres of radius 0 to 100 in a 250³ grid, one tab-separated line per radius.
        /// </summary>
        private void button19_Click(object sender, EventArgs e)
        {
            PRAMain.Report(string.Format("r\treals\tMC\tMT\tBr"));
            for (int i = 0; i < 101; i++)
            {
                // The centre is 125, so radius 100 spans 25..225 and stays inside the grid.
                Volume v = PhantomGenerator.Generate("Matrix 250,250,250\r\nBackground 0\r\nSphere 125,125,125,<r>,1".Replace("<r>", i.ToString()));

                // A two-digit radius prefixes each output file; D2 pads, so 5 becomes 05 while 100
                // stays 100.
                string out1 = string.Format("{0}{1:D2}", Constants.TempDir, i);
                Surface s1 = new Surface(v, 1f);
                double mcArea = s1.MarchingCubes(out1 + "mc.stl");
                Surface s2 = new Surface(v, 1f);
                double mtArea = s2.MarchingTetrahedra(out1 + "mt.stl");
                Surface s3 = new Surface(v, 1f);
                double brArea = s3.CreateBricks(out1 + "br.stl");
                // Columns: radius, exact area, then the three mesh areas in the header's order.
                PRAMain.Report(string.Format("{0}\t{1}\t{2}\t{3}\t{4}", i, 4 * Math.PI * i * i, mcArea, mtArea, brArea));
            }
        }

        /// <summary>
        /// Same three-way area comparison for a hollow sphere: an outer sphere of 1 with a
        /// concentric inner sphere of 0.
        /// </summary>
        private void button20_Click(object sender, EventArgs e)
        {
            PRAMain.Report("Sphere with ventricle");
            PRAMain.Report(string.Format("R\tr\treals\tMC\tMT\tBr"));
            // Outer radius 10, 19, ... 109; inner radii start at a tenth of it and step by 7 while
            // below it; e.g. R = 10 gives r = 1 and 8.
            for (int i1 = 10; i1 < 110; i1 += 9)
            {
                for (int i = i1 / 10; i < i1; i += 7)
                {
                    // The inner sphere is listed second and overwrites the outer one's values with
                    // 0, leaving a shell.
                    Volume v = PhantomGenerator.Generate("Matrix 250,250,250\r\nBackground 0\r\nSphere 125,125,125,<R>,1\r\nSphere 125,125,125,<r>,0\r\n".Replace("<R>", i1.ToString()).Replace("<r>", i.ToString()));

                    string out1 = string.Format("{0}_{1:D2}_{2:D3}", Constants.TempDir, i1, i);
                    Surface s1 = new Surface(v, 1f);
                    double mcArea = s1.MarchingCubes(out1 + "mc.stl");
                    Surface s2 = new Surface(v, 1f);
                    double mtArea = s2.MarchingTetrahedra(out1 + "mt.stl");
                    Surface s3 = new Surface(v, 1f);
                    double brArea = s3.CreateBricks(out1 + "br.stl");
                    // The true area counts both surfaces of the shell.
                    double realArea = 4 * Math.PI * (i1 * i1 + i * i);
                    PRAMain.Report(string.Format("{0}\t{1}\t{2}\t{3}\t{4}\t{5}", i1, i, realArea, mcArea, mtArea, brArea));
                }
            }
        }

        /// <summary>
        /// Torus version of the three-way area comparison over a grid of major and minor radii.
        /// </summary>
        private void button21_Click(object sender, EventArgs e)
        {
            PRAMain.Report("Torus");
            PRAMain.Report(string.Format("R\tr\treals\tMC\tMT\tBr"));
            // R = 30, 39, ... 102.
            for (int i1 = 30; i1 < 110; i1 += 9)
            {
                // (R + r) * 2 < 300 keeps the outer edge within 150 of the centre at 150, so the
                // torus fits the 300³ grid.
                for (int i = i1 / 10; (i + i1) * 2 < 300 && i < i1; i += 7)
                {
                    torus_sub(i1, i);
                }
            }
        }

        private void button23_Click(object sender, EventArgs e)
        {
            torus_sub(30, 20);
        }

        /// <summary>
        /// Generates a torus of major radius R and minor radius r in a 300³ grid, meshes it three
        /// ways and reports the areas against 4 pi² R r.
        /// </summary>
        private void torus_sub(int R, int r)
        {
            Volume v = PhantomGenerator.Generate("Matrix 300,300,300\r\nBackground 0\r\nTorus 150,150,150,<R>,<r>,1\r\n".Replace("<R>", R.ToString()).Replace("<r>", r.ToString()));

            string out1 = string.Format("{0}_{1:D2}_{2:D3}", Constants.TempDir, R, r);
            Surface s1 = new Surface(v, 1f);
            double mcArea = s1.MarchingCubes(out1 + "mc.stl");
            Surface s2 = new Surface(v, 1f);
            double mtArea = s2.MarchingTetrahedra(out1 + "mt.stl");
            Surface s3 = new Surface(v, 1f);
            double brArea = s3.CreateBricks(out1 + "br.stl");
            // Worked example: R = 30, r = 20 gives 4 * 9.8696 * 600, about 23,687.
            double realArea = 4 * Math.PI * Math.PI * R * r;
            PRAMain.Report(string.Format("{0}\t{1}\t{2}\t{3}\t{4}\t{5}", R, r, realArea, mcArea, mtArea, brArea));
        }

        /// <summary>
        /// Meshes one sphere of user-chosen radius built with SphereGradual, reports its area
        /// against 4 pi r², and opens the STL.
        /// </summary>
        private void button22_Click(object sender, EventArgs e)
        {
            double? sr = InputBox.InputDouble("r", 20, 0, 100);
            if (sr == null) return;
            double r = sr.Value;

            // Fill and SphereGradual return the volume, so the calls chain. The centre is 50, so
            // radii above 50 reach past the grid edge.
            Volume v = new Volume(100, 100, 100, 1, 1d, 1d, 1d).Fill(0f).SphereGradual(50, 50, 50, r, 1f);

            string out1 = string.Format("{0}{1}mc.stl", Constants.TempDir, r);
            Surface s = new Surface(v, 1f);
            double mcArea = s.MarchingCubes(out1);

            double realArea = 4 * Math.PI * (r * r);
            PRAMain.Report(string.Format("{0}\t{1}\t{2}", r, realArea, mcArea));

            Process.Start(out1);
        }

        /// <summary>
        /// Torus counterpart of button22, with both radii prompted and the same chained
        /// construction; the first reported column is r.
        /// </summary>
        private void button24_Click(object sender, EventArgs e)
        {
            double? sR = InputBox.InputDouble("R", 30, 0, 100);
            if (sR == null) return;
            double? sr = InputBox.InputDouble("r", 20, 0, 100);
            if (sr == null) return;
            double R = sR.Value;
            double r = sr.Value;

            Volume v = new Volume(100, 100, 100, 1, 1d, 1d, 1d).Fill(0f).TorusGradual(50, 50, 50, R, r, 1f);

            string out1 = string.Format("{0}{1}_{2}mc.stl", Constants.TempDir, R, r);
            Surface s = new Surface(v, 1f);
            double mcArea = s.MarchingCubes(out1);

            double realArea = 4 * Math.PI * Math.PI * R * r;
            PRAMain.Report(string.Format("{0}\t{1}\t{2}", r, realArea, mcArea));

            Process.Start(out1);
        }

        /// <summary>
        /// Meshes one loaded volume at thresholds 3.0 to 5.0 in steps of 0.1, writing one STL per
        /// threshold named with one decimal.
        /// </summary>
        private void button25_Click(object sender, EventArgs e)
        {
            Volume v = new Volume("D:\\My Dropbox\\volume\\3__.vol", 0);

            // th builds up float rounding over the steps; a bound of 5.1 rather than 5 keeps the
            // step near 5.0 in range despite it.
            for (float th = 3f; th < 5.1; th += 0.1f)
            {
                string out1 = string.Format("{0}{1:0.0}.stl", Constants.TempDir, th);
                Surface s = new Surface(v, th);
                s.MarchingCubes(out1);
            }
        }

        /// <summary>
        /// Meshes two gradual spheres of radius 15 centred at x = 30 and x = 70 and reports the
        /// mesh area beside 4 pi r² for a single sphere.
        /// </summary>
        private void button26_Click(object sender, EventArgs e)
        {
            double r = 15;

            // The centres are 40 apart, more than the 30 of two radii.
            Volume v = new Volume(100, 100, 100, 1, 1d, 1d, 1d).Fill(0f)
                .SphereGradual(30, 50, 50, r, 1f)
                .SphereGradual(70, 50, 50, r, 1f);

            string out1 = string.Format("{0}{1}mc.stl", Constants.TempDir, r);
            Surface s = new Surface(v, 1f);
            double mcArea = s.MarchingCubes(out1);

            double realArea = 4 * Math.PI * (r * r);
            PRAMain.Report(string.Format("{0}\t{1}\t{2}", r, realArea, mcArea));

            Process.Start(out1);
        }

        /// <summary>
        /// Counts and labels connected islands above threshold 3 within a brush mask over the first
        /// 26 slices of a loaded volume, then shows the label map in place of the intensities.
        /// </summary>
        private void button27_Click(object sender, EventArgs e)
        {
            string vp = "E:\\VolumeData\\MET_subjectB\\";

            Volume v = new Volume(vp + "subjectB_4ad_13eb_10.v", 0);
            BrushRoi br = new BrushRoi();
            // The mask is read with the run-length loader, and a voxel with mask value 0 counts as
            // outside.
            br.V = PRALib.LoadArrayByRunLength(vp + "subjectB_4ad_13eb_10.msk");

            // new float[] starts at zero, and 0 means not yet labelled.
            float[] labels = new float[v.Length];
            for (int i = 0; i < v.Length; i++)
            {
                // Voxels outside the mask are zeroed so they can never pass the threshold.
                if (br.V[i] == 0)
                {
                    v.SetVal(i, 0);
                }
            }

            float th = 3;
            // Island labels count up from 1 in scan order.
            int label = 1;
            // Scans slices 0 to 25. Labels start at 1, so a 0 label means a voxel not yet labelled.
            for (int i = v.GetVdAddress(0, 0, 0, 0); i < v.GetVdAddress(0, 0, 25, 0) + v.Nx * v.Ny; i++)
            {
                // Starts a new island only at an unlabelled voxel above threshold; the flood fill
                // then labels its whole island, so later voxels of it are skipped.
                if (labels[i] == 0 && v.GetVal(i) > th)
                {
                    countIslandsSub(v, labels, i, th, label);
                    label++;
                }
            }

            // Replaces the intensities with the label values, so the viewer shows island numbers.
            v.Vd = labels;
            new ViewForm(new Volume[] { v }).Show();
        }

        /// <summary>
        /// Flood fill over the six face neighbours, kept on a stack of labelled voxels whose
        /// neighbours are still to be looked at, so a large island cannot overflow the call stack.
        /// result serves as both the label output and the visited marker. No step crosses the
        /// volume's edge.
        /// </summary>
        private void countIslandsSub(Volume v, float[] result, int ad, float th, int label)
        {
            // The start voxel is labelled before it is pushed; every voxel is labelled as it is
            // pushed, so none enters the stack twice.
            result[ad] = label;
            Stack<int> todo = new Stack<int>();
            todo.Push(ad);
            while (todo.Count > 0)
            {
                ad = todo.Pop();
                // Decodes the linear address. Worked example with Nx = Ny = 128: ad = 16513 gives
                // x = 1, y = 129 % 128 = 1 and z = 16513 / 16384 = 1.
                int x = ad % v.Nx, y = ad / v.Nx % v.Ny, z = ad / (v.Nx * v.Ny) % v.Nz;
                int neighbour = ad - 1;
                // The bound test runs first, and && short-circuits, so an edge voxel never reads
                // across a row, slice or array end.
                if (x > 0 && result[neighbour] == 0 && v.GetVal(neighbour) > th)
                {
                    result[neighbour] = label; todo.Push(neighbour);
                }
                neighbour = ad + 1;
                if (x < v.Nx - 1 && result[neighbour] == 0 && v.GetVal(neighbour) > th)
                {
                    result[neighbour] = label; todo.Push(neighbour);
                }
                neighbour = ad - v.Nx;
                if (y > 0 && result[neighbour] == 0 && v.GetVal(neighbour) > th)
                {
                    result[neighbour] = label; todo.Push(neighbour);
                }
                neighbour = ad + v.Nx;
                if (y < v.Ny - 1 && result[neighbour] == 0 && v.GetVal(neighbour) > th)
                {
                    result[neighbour] = label; todo.Push(neighbour);
                }
                neighbour = ad - v.Nx * v.Ny;
                if (z > 0 && result[neighbour] == 0 && v.GetVal(neighbour) > th)
                {
                    result[neighbour] = label; todo.Push(neighbour);
                }
                // The slice above is ad + Nx*Ny, tested against Nz - 1 the same way.
                neighbour = ad + v.Nx * v.Ny;
                if (z < v.Nz - 1 && result[neighbour] == 0 && v.GetVal(neighbour) > th)
                {
                    result[neighbour] = label; todo.Push(neighbour);
                }
            }
        }

        private void button28_Click(object sender, EventArgs e)
        {
        }

        #endregion

        private void button30_Click(object sender, EventArgs e)
        {
            // Opens Form1 non-modally.
            new Form1().Show();
        }

        private void tabPage1_Click(object sender, EventArgs e)
        {
            PRAMain.Report("CLICK");
        }

        private void tabPage1_DoubleClick(object sender, EventArgs e)
        {
            PRAMain.Report("DOUBLECLICK");
        }

        /// <summary>
        /// Grows panelIn to 500x500 inside the auto-scrolling panelOut and draws 500 diagonal lines
        /// on it with a red ramp that repeats every 256 lines.
        /// </summary>
        private void button32_Click(object sender, EventArgs e)
        {
            int size = 500;
            // Larger than panelOut's 227x167, so AutoScroll brings up scroll bars.
            panelIn.Size = new Size(size, size);
            Graphics g = panelIn.CreateGraphics();
            for (int i = 0; i < size; i++)
            {
                Pen p = new Pen(Color.FromArgb(i % 256, 0, 0));
                g.DrawLine(p, i, 0, 0, i);
            }
        }

        /// <summary>
        /// A LINQ cross join: every x in 0..2 with every y in 0..3 gives 12 products, x outer:
        /// 0,0,0,0, 0,1,2,3, 0,2,4,6.
        /// </summary>
        private void button33_Click(object sender, EventArgs e)
        {
            var a = from i in Enumerable.Range(0, 3) select i;
            var b = from i in Enumerable.Range(0, 4) select i;
            // Two from clauses make a SelectMany, so b is walked again for each x.
            var c = from x in a from y in b select x * y;

            foreach (int x in c)
            {
                PRAMain.Report(x);
            }
        }

        /// <summary>
        /// Times about a billion loop steps with a double counter, each adding an int shift, and
        /// reports the elapsed time and j.
        /// </summary>
        private void button34_Click(object sender, EventArgs e)
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();
            int j = 0;
            // A step of 1e-9 from 1 to 2 is about 1e9 iterations.
            for (double i = 1; i < 2; i += 0.000000001)
            {
                // The cast binds tighter than <<, and (int)i is 1 for every i in [1, 2), so each
                // step adds 4.
                j += (int)i << 2;
            }
            // The reports below fall outside the timing.
            sw.Stop();
            PRAMain.Report(sw.ElapsedMilliseconds);
            PRAMain.Report(j);
        }

        private void button35_Click(object sender, EventArgs e)
        {
            D3 d = new D3(1, 2, 3);
            d.X = 3 * 3;
        }

        /// <summary>
        /// Loads powers of two into a 2x2x2 volume, reports values by linear index and by
        /// coordinates, then compares three bilinear interpolation routines at ten random points.
        /// </summary>
        private void button36_Click(object sender, EventArgs e)
        {
            Volume v = new Volume(2, 2, 2, 1, 0.1, 0.1, 0.2);
            // Values 1..128 in Vd order, x fastest, so (1,1,1) is the last one, 128.
            v.Vd = new float[] { 1, 2, 4, 8, 16, 32, 64, 128 };
            PRAMain.Report("GetVal(int)");
            for (int i = 0; i < v.Length; i++)
            {
                PRAMain.Report(v.GetVal(i));
            }
            PRAMain.Report("GetVal(x,y,z)");
            PRAMain.Report(v.GetVal(0, 0, 0, 0));
            PRAMain.Report(v.GetVal(1, 1, 1, 0));

            Ranq1 ran = new Ranq1(1);
            PRAMain.Report("Standard Fastest RealCoord");
            for (int i = 0; i < 10; i++)
            {
                // Each coordinate lies in [0, 1), inside the interpolation span of a two-voxel
                // axis.
                double x0 = ran.Double(), x1 = ran.Double(), x2 = ran.Double();
                // The real-coordinate routine gets the same point multiplied by the voxel sizes,
                // so all three columns should agree.
                PRAMain.Report(string.Format("{0} {1} {2}",
                    v.CalcBilinearStandard(x0, x1, x2, 0),
                    v.CalcBilinearFastest(x0, x1, x2, 0),
                    v.CalcBilinearOnRealCoordStandard(new D3(x0 * v.Px, x1 * v.Py, x2 * v.Pz), 0)));
            }
        }

        /// <summary>
        /// Transforms the 8-point sequence 0,0,1,1,2,2,3,3 with the complex and the double
        /// overloads of FFT_standard, then runs IFFT on the second result.
        /// </summary>
        private void btFft1dn8_Click(object sender, EventArgs e)
        {
            Complex[] ca = new Complex[] {
                new Complex(0, 0), new Complex(0, 0),
                new Complex(1, 0), new Complex(1, 0),
                new Complex(2, 0), new Complex(2, 0),
                new Complex(3, 0), new Complex(3, 0) };

            // Order 3 means 2³ = 8 points, the array length.
            Complex[] ca2 = FFTCLASS.FFT_standard(ca, 3);
            foreach (Complex caa in ca2) PRAMain.Report(caa);

            PRAMain.Report("");

            double[] da = new double[] {
                0, 0, 1, 1, 2, 2, 3, 3 };

            // The double overload takes real input only, with no imaginary array to fill.
            Complex[] ca3 = FFTCLASS.FFT_standard(da, 3);
            foreach (Complex caa in ca3) PRAMain.Report(caa);

            PRAMain.Report("");

            // ca4 can be set against the original eight values.
            Complex[] ca4 = FFTCLASS.IFFT(ca3, 3);
            foreach (Complex caa in ca4) PRAMain.Report(caa);
        }

        #region beamSolver
        /// <summary>
        /// Solves a 3x3 linear system given as an augmented matrix and reports the solution, one
        /// component per line.
        /// </summary>
        private void btSolve_Click(object sender, EventArgs e)
        {
            // Rows are 3y + 2z = 12, 2x + 4y = 10 and 3x + y + 5z = 20; the solution is x = 1, y =
            // 2, z = 3. The 0 at the top-left means the first row cannot serve as the first pivot.
            double[,] m = new double[,] { { 0, 3, 2, 12},
                                          { 2, 4, 0, 10 },
                                          { 3, 1, 5, 20 } };
            // The last column is the right-hand side.
            double[] vec = PRALib.Solve(m);
            vec.ToList().ForEach((d) => PRAMain.Report(d));
        }

        #endregion

        /// <summary>
        /// Passes three vectors and a target to PRALib.Solve. With d0 = (1,0,0), d1 = (0,0,1), d2 =
        /// (0,1,1) and d = (2,4,6), the answer is (2,2,4) whether the vectors are read as rows or
        /// as columns.
        /// </summary>
        private void button37_Click(object sender, EventArgs e)
        {
            D3 d0 = new D3(1, 0, 0);
            D3 d1 = new D3(0, 0, 1);
            D3 d2 = new D3(0, 1, 1);
            D3 d = new D3(2, 4, 6);
            PRAMain.Report(PRALib.Solve(d0, d1, d2, d));
        }

        /// <summary>
        /// The pattern allows spaces around a run of digits and dots, so on "   7.89  " it makes
        /// one match covering the whole string.
        /// </summary>
        private void button39_Click(object sender, EventArgs e)
        {
            Regex r = new Regex(" *[0-9.]+ *");
            MatchCollection mc = r.Matches("   7.89  ");
        }

        /// <summary>
        /// Parses a string that mixes a comma, runs of spaces and leading and trailing padding.
        /// </summary>
        private void button40_Click(object sender, EventArgs e)
        {
            string s = "    123.4,  53   88821  ";
            PRAMain.Report(D3.Parse(s));
        }

        #region btD3test_Click
        /// <summary>
        /// Allocates and sums 10,000,000 D3 values and reports the sum and the elapsed time.
        /// </summary>
        private void btD3test_Click(object sender, EventArgs e)
        {
            int n = 10000000;
            Stopwatch sw = new Stopwatch();
            sw.Start();
            // The sum's components should come to n(n-1)/2 = 49,999,995,000,000, then that plus n,
            // then plus 2n.
            D3[] ds = new D3[n];
            D3 sum = D3.O;
            for (int i = 0; i < n; i++)
            {
                ds[i] = new D3(i, i + 1, i + 2);
                sum += ds[i];
            }
            // The report comes before sw.Stop, so its time is included.
            PRAMain.Report(sum);
            sw.Stop();
            PRAMain.Report("A: " + sw.ElapsedMilliseconds);
        }
        #endregion

        private void btDD3test_Click(object sender, EventArgs e)
        {
        }

        private void btCountRate_Click(object sender, EventArgs e)
        {
            new CountRateForm().Show();
        }

        /// <summary>
        /// Prints every value of a 3D Gaussian kernel (three differing first arguments, 3 last) one
        /// per line in flat array order.
        /// </summary>
        private void button38_Click(object sender, EventArgs e)
        {
            double[] kernel = PRALib.Gaussian3D(2, 4, 6, 3);
            foreach (double f in kernel)
            {
                PRAMain.Report(f);
            }
        }

        /// <summary>
        /// Filters a single-voxel impulse in a 32³ volume with anisotropic voxels and shows the
        /// result, which is the filter's response.
        /// </summary>
        private void button41_Click(object sender, EventArgs e)
        {
            // Voxel size 0.4 in-plane and 0.8 in z.
            Volume v = new Volume(32, 32, 32, 1, 0.4, 0.4, 0.8);

            v.SetVal(16, 16, 16, 0, 1f);
            // Each width is divided by that axis's voxel size: 1.8 / 0.4 = 4.5, 1.8 / 0.4 = 4.5
            // and 2.6 / 0.8 = 3.25.
            double[] d = PRALib.Gaussian3D(1.8 / v.Px, 1.8 / v.Py, 2.6 / v.Pz, 19);
            Complex[] filter = v.getFFTfilter3D(d);

            // Filter3DByFft returns a new volume, which replaces v.
            v = v.Filter3DByFft(filter);
            new ViewForm(new Volume[] { v }).Show();
        }

        /// <summary>
        /// Draws a filled disc of value 100 and radius 16 centred at (16,16) in a 32x32 single
        /// slice and shows it.
        /// </summary>
        private void button42_Click(object sender, EventArgs e)
        {
            int n = 32;
            int roi = 16;
            float value = 100;
            Volume v = new Volume(n, n, 1, 1, 1d, 1d, 1d);
            for (int i = 0; i < n; i++)
            {
                for (int j = 0; j < n; j++)
                {
                    // Strict <, so points at squared distance exactly 256, such as (0,16), stay 0.
                    if ((i - n / 2) * (i - n / 2) + (j - n / 2) * (j - n / 2)
                        < roi * roi)
                    {
                        v.SetVal(i, j, 0, 0, value);
                    }
                }
            }
            new ViewForm(new Volume[] { v }).Show();
        }

        /// <summary>
        /// Builds a three-frame 32³ sphere phantom with values 100, 200 and 250, smooths each frame
        /// with the same FFT Gaussian, adds Gaussian noise of SD 10 and shows it.
        /// </summary>
        private void button44_Click(object sender, EventArgs e)
        {
            int n = 32;
            int frs = 3;
            int roi = 10;
            float[] frameValues = new float[] { 100, 200, 250 };
            Volume v = new Volume(n, n, n, frs, 1d, 1d, 1d);
            // One duration and one start time per frame, three of each, in step with frs.
            v.FrameDuration = new double[] { 1, 1, 1 };
            v.FrameStartTime = new double[] { 0, 1, 2 };
            for (int i = 0; i < n; i++)
            {
                for (int j = 0; j < n; j++)
                {
                    for (int k = 0; k < n; k++)
                    {
                        if ((i - n / 2) * (i - n / 2) + (j - n / 2) * (j - n / 2)
                            + (k - n / 2) * (k - n / 2) < roi * roi)
                        {
                            for (int h = 0; h < frs; h++)
                            {
                                v.SetVal(i, j, k, h, frameValues[h]);
                            }
                        }
                    }
                }
            }
            // Built once from v and reused for every frame, since all frames share the same grid
            // size.
            Complex[] filter = v.getFFTfilter3D(PRALib.Gaussian3D(4, 4, 4, 19));
            for (int h = 0; h < v.Nf; h++)
            {
                // TrimF(h, 1) extracts frame h alone, so each frame is filtered on its own.
                Volume v1 = v.TrimF(h, 1);
                Volume v2 = v1.Filter3DByFft(filter);
                for (int i = 0; i < v2.Length; i++)
                {
                    // Frame h starts at h*Nx*Ny*Nz; with 32³ that is 32768 per frame, so frame 2
                    // starts at 65536.
                    v.Vd[i + h * v.Nx * v.Ny * v.Nz] = v2.Vd[i];
                }
            }

            // Noise is added after smoothing, so it stays unsmoothed.
            int stdev = 10;
            for (int i = 0; i < v.Length; i++)
            {
                v.Vd[i] += (float)PRALib.BoxMuller(0, stdev);
            }
            v.StudyDescription = string.Format("Gaussian noize sigma={0}", stdev);
            new ViewForm(new Volume[] { v }).Show();
        }

        #region buttons for test phantom

        /// <summary>
        /// Builds a single-frame 32³ sphere phantom of radius 10 and value 100 and passes it to the
        /// shared smoothing, noise and display step.
        /// </summary>
        private void button56_Click(object sender, EventArgs e)
        {
            int n = 32;
            int frs = 1;
            int roi = 10;
            float[] frameValues = new float[] { 100f };
            Volume v = new Volume(n, n, n, frs, 1d, 1d, 1d);
            v.FrameDuration = new double[] { 1 };
            v.FrameStartTime = new double[] { 0 };
            for (int i = 0; i < n; i++)
            {
                for (int j = 0; j < n; j++)
                {
                    for (int k = 0; k < n; k++)
                    {
                        if ((i - n / 2) * (i - n / 2) + (j - n / 2) * (j - n / 2)
                            + (k - n / 2) * (k - n / 2) < roi * roi)
                        {
                            for (int h = 0; h < frs; h++)
                            {
                                v.SetVal(i, j, k, h, frameValues[h]);
                            }
                        }
                    }
                }
            }
            // The checkboxes decide there whether smoothing and noise are applied.
            commonSubCreatePhantom(v);
        }
        #endregion

        #region button57
        /// <summary>
        /// Single-frame sphere of radius 10 with a radius-5 core set to 0, then the shared
        /// smoothing, noise and display step.
        /// </summary>
        private void button57_Click(object sender, EventArgs e)
        {
            int n = 32;
            int frs = 1;
            int roi1 = 10;
            int roi2 = 5;
            float[] frameValues = new float[] { 100f };
            Volume v = new Volume(n, n, n, frs, 1d, 1d, 1d);
            v.FrameDuration = new double[] { 1 };
            v.FrameStartTime = new double[] { 0 };
            for (int i = 0; i < n; i++)
            {
                for (int j = 0; j < n; j++)
                {
                    for (int k = 0; k < n; k++)
                    {
                        if ((i - n / 2) * (i - n / 2) + (j - n / 2) * (j - n / 2)
                            + (k - n / 2) * (k - n / 2) < roi1 * roi1)
                        {
                            for (int h = 0; h < frs; h++)
                            {
                                v.SetVal(i, j, k, h, frameValues[h]);
                            }
                        }
                    }
                }
            }

            // Must follow the outer-sphere pass: it overwrites the core with 0 to carve the hole.
            for (int i = 0; i < n; i++)
            {
                for (int j = 0; j < n; j++)
                {
                    for (int k = 0; k < n; k++)
                    {
                        if ((i - n / 2) * (i - n / 2) + (j - n / 2) * (j - n / 2)
                            + (k - n / 2) * (k - n / 2) < roi2 * roi2)
                        {
                            for (int h = 0; h < frs; h++)
                            {
                                v.SetVal(i, j, k, h, 0);
                            }
                        }
                    }
                }
            }

            commonSubCreatePhantom(v);
        }
        #endregion
        /// <summary>
        /// Shared finishing step for the test phantoms: optional FFT Gaussian smoothing per frame,
        /// then optional Gaussian noise, then display. Both options are read from the checkboxes at
        /// call time.
        /// </summary>
        private void commonSubCreatePhantom(Volume v)
        {
            if (cbSmoothing.Checked)
            {
                // Smoothing
                Complex[] filter = v.getFFTfilter3D(PRALib.Gaussian3D(4, 4, 4, 19));
                // Same per-frame trim, filter and copy-back as button44, using frame offsets of
                // h*Nx*Ny*Nz.
                for (int h = 0; h < v.Nf; h++)
                {
                    Volume v1 = v.TrimF(h, 1);
                    Volume v2 = v1.Filter3DByFft(filter);
                    for (int i = 0; i < v2.Length; i++)
                    {
                        v.Vd[i + h * v.Nx * v.Ny * v.Nz] = v2.Vd[i];
                    }
                }
            }

            // Runs after smoothing, so the noise is never smoothed; StudyDescription records the
            // SD only when noise is added.
            if (cbWithNoise.Checked)
            {
                // Add noise
                int stdev = 10;
                for (int i = 0; i < v.Length; i++)
                {
                    v.Vd[i] += (float)PRALib.BoxMuller(0, stdev);
                }
                v.StudyDescription = string.Format("Gaussian noize sigma={0}", stdev);
            }

            new ViewForm(new Volume[] { v }).Show();
        }

        #region L-BFGS and Powell tests
        /// <summary>
        /// ALGLIB library sample.
        /// </summary>
        /// <param name="x"></param>
        /// <param name="func"></param>
        /// <param name="obj"></param>
        public void function1_func(double[] x, ref double func, object obj)
        {
            // The function is 100(x+3)^4 + (y-3)^4, whose minimum is 0 at (-3, 3); each evaluation
            // is also reported, which traces the optimiser's path.
            func = 100 * Math.Pow(x[0] + 3, 4) + Math.Pow(x[1] - 3, 4);
            PRAMain.Report(string.Format("{0} {1}", x[0], x[1]));
        }

        /// <summary>
        /// The same function, returned instead of passed by ref, for the Powell class.
        /// </summary>
        public double function2_func(double[] x)
        {
            PRAMain.Report(string.Format("{0} {1}", x[0], x[1]));
            return 100 * Math.Pow(x[0] + 3, 4) + Math.Pow(x[1] - 3, 4);
        }

        /// <summary>
        /// The same function on elements 1 and 2, matching PowellOld's use of a three-element
        /// vector with element 0 unread.
        /// </summary>
        public double function3_func(double[] x)
        {
            PRAMain.Report(string.Format("{0} {1}", x[1], x[2]));
            return 100 * Math.Pow(x[1] + 3, 4) + Math.Pow(x[2] - 3, 4);
        }

        /// <summary>
        /// Runs ALGLIB's L-BFGS on function1_func from (0,0) with numerical gradients, and reports
        /// the termination type and the solution to two decimals.
        /// </summary>
        private void button46_Click(object sender, EventArgs e)
        {
            double[] x = new double[2];
            double epsg = 0.0000000001;
            double epsf = 0;
            double epsx = 0;
            double diffstep = 0.000001;
            int maxits = 0;
            alglib.minlbfgsstate state;
            alglib.minlbfgsreport rep;

            // The f variant builds the gradient by finite differences with step diffstep, since
            // only function values are supplied; 1 is the number of correction pairs kept.
            alglib.minlbfgscreatef(1, x, diffstep, out state);
            // Stops on gradient norm 1e-10; the zeros switch off the function and step tests and,
            // for maxits, set no iteration limit.
            alglib.minlbfgssetcond(state, epsg, epsf, epsx, maxits);
            alglib.minlbfgsoptimize(state, function1_func, null, null);
            // The result x replaces the starting array, and rep carries the termination code.
            alglib.minlbfgsresults(state, out x, out rep);

            PRAMain.Report(string.Format("{0}", rep.terminationtype));
            PRAMain.Report(string.Format("{0}", alglib.ap.format(x, 2)));
        }

        /// <summary>
        /// Powell on function2_func from (0,0) with tolerance 1e-4; the answer shows only through
        /// the reported evaluation points.
        /// </summary>
        private void button47_Click(object sender, EventArgs e)
        {
            Powell p = new Powell(function2_func);
            double[] vec = new double[2];
            p.PowellStart(vec, 0.0001);
        }

        /// <summary>
        /// PowellOld with two variables held in a three-element vector, matching function3_func's
        /// use of elements 1 and 2.
        /// </summary>
        private void button48_Click(object sender, EventArgs e)
        {
            PowellFunc f = new PowellFunc(function3_func);
            PowellOld p = new PowellOld(f);
            double[] vec = new double[3];
            p.PowellStart(2, vec, 0.0001);
        }
        #endregion

        /// <summary>
        /// Filters an impulse of 100 at the centre of a 64³ volume by two routes, Filter3DByFft
        /// with a complex filter and FreqFilter with separate real and imaginary arrays, and
        /// reports sums, times and any difference.
        /// </summary>
        private void button49_Click(object sender, EventArgs e)
        {
            int n = 64;
            int frs = 1;
            Volume v = new Volume(n, n, n, frs, 1d, 1d, 1d);
            v.SetVal(n / 2, n / 2, n / 2, 0, 100);

            // The sum before and after filtering shows whether the filter keeps the total.
            PRAMain.Report("pre  count " + v.Vd.Sum());

            Complex[] filter = v.getFFTfilter3D(PRALib.Gaussian3D(5, 1, 10, 19));

            Stopwatch sw = new Stopwatch();
            sw.Start();
            Volume v2 = v.Filter3DByFft(filter);
            sw.Stop();

            PRAMain.Report("post count " + v2.Vd.Sum());
            PRAMain.Report("time elapsed " + sw.ElapsedMilliseconds);

            new ViewForm(new Volume[] { v2 }).Show();

            {
                PRAMain.Report("pre  count " + v.Vd.Sum());
                // Splits the complex filter into the two arrays that FreqFilter takes.
                double[] filterr = new double[filter.Length];
                double[] filteri = new double[filter.Length];
                for (int i = 0; i < filter.Length; i++)
                {
                    filterr[i] = filter[i].Re;
                    filteri[i] = filter[i].Im;
                }

                Stopwatch sw2 = new Stopwatch();
                sw2.Start();
                Volume v3 = v.FreqFilter(filterr, filteri);
                sw2.Stop();
                PRAMain.Report("post count " + v3.Vd.Sum());
                PRAMain.Report("time elapsed " + sw2.ElapsedMilliseconds);
                new ViewForm(new Volume[] { v3 }).Show();

                // Exact equality, stopping at the first difference found.
                for (int i = 0; i < v2.Length; i++)
                {
                    if (v2.Vd[i] != v3.Vd[i])
                    {
                        PRAMain.Report("different v1 from v2");
                        break;
                    }
                }
            }

            PRAMain.Report("done");
        }

        /// <summary>
        /// Times a 2^20-point FFT done on separate real and imaginary arrays against the same size
        /// done on a Complex array.
        /// </summary>
        private void button50_Click(object sender, EventArgs e)
        {
            int order = 20;
            // 1 << 20 = 1,048,576 points.
            int n = 1 << order;

            double[] r = new double[n];
            double[] i = new double[n];
            for (int j = 0; j < r.Length; j++)
            {
                r[j] = j;
            }

            Stopwatch sw = new Stopwatch();
            sw.Start();
            FFTCLASS.FFT_standard(r, i, order);
            sw.Stop();

            // c is filled from r and i as they stand after the first call; only the two timings
            // are compared.
            Complex[] c = new Complex[r.Length];
            for (int j = 0; j < c.Length; j++)
            {
                c[j] = new Complex(r[j], i[j]);
            }

            Stopwatch sw2 = new Stopwatch();
            sw2.Start();
            FFTCLASS.FFT_standard(c, order);
            sw2.Stop();

            PRAMain.Report("sw1 time elapsed " + sw.ElapsedMilliseconds);
            PRAMain.Report("sw2 time elapsed " + sw2.ElapsedMilliseconds);
        }

        /// <summary>
        /// Runs FFT3D with the inverse flag through the tuple-returning overload and the Complex
        /// overload on a 4x4x4 ramp, and prints their outputs side by side.
        /// </summary>
        private void button51_Click(object sender, EventArgs e)
        {
            int order = 2;
            int n = 1 << order;

            double[] r = new double[n * n * n];
            double[] i = new double[n * n * n];
            for (int j = 0; j < r.Length; j++)
            {
                r[j] = j;
            }

            // order 2 gives n = 4, so 64 samples.
            Tuple<double[], double[]> t0 = FFTCLASS.FFT3D(r, i, n, n, n, true);
            Complex[] c = new Complex[r.Length];
            for (int j = 0; j < c.Length; j++)
            {
                c[j] = new Complex(r[j], i[j]);
            }
            // c is filled from r and i as they stand after the first call.
            Complex[] c2 = FFTCLASS.FFT3D(c, n, n, n, true);

            for (int j = 0; j < c.Length; j++)
            {
                PRAMain.Report(string.Format("{0} {1} {2} {3}", t0.Item1[j], t0.Item2[j], c2[j].Re, c2[j].Im));
            }
        }

        #region SUVpeak evaluator phantom

        /// <summary>
        /// Builds a test volume of two smoothed spots plus one sharp single voxel, and shows it.
        /// </summary>
        private void btSUVpeakPhantom_Click(object sender, EventArgs e)
        {
            Volume v = new Volume(32, 32, 32, 1, 1.2, 1.2, 2.4);
            v.SetVal(10, 10, 16, 0, 100);
            v.SetVal(15, 15, 16, 0, 200);

            Complex[] filter = v.getFFTfilter3D(PRALib.Gaussian3D(6, 6, 6, 15));
            // The two impulses of 100 and 200 are blurred into spots by the Gaussian filter.
            v = v.FreqFilter(filter);

            // Set after filtering, so this voxel stays an unsmoothed spike of 50 and replaces
            // whatever the blur left there.
            v.SetVal(19, 19, 16, 0, 50);

            new ViewForm(new Volume[] { v }).Show();
        }

        /// <summary>
        /// Same as the first SUVpeak phantom, but the unsmoothed spike is a 5 at (23,23,16),
        /// farther from the blurred spots.
        /// </summary>
        private void btSUVpeakPhantom2_Click(object sender, EventArgs e)
        {
            Volume v = new Volume(32, 32, 32, 1, 1.2, 1.2, 2.4);
            v.SetVal(10, 10, 16, 0, 100);
            v.SetVal(15, 15, 16, 0, 200);

            Complex[] filter = v.getFFTfilter3D(PRALib.Gaussian3D(6, 6, 6, 15));
            v = v.FreqFilter(filter);

            // As before, the value is set after filtering so it stays a single-voxel spike.
            v.SetVal(23, 23, 16, 0, 5);

            new ViewForm(new Volume[] { v }).Show();
        }
        #endregion

        private void button43_Click(object sender, EventArgs e)
        {
        }

        private void button45_Click(object sender, EventArgs e)
        {
        }

        #region button52_Click

        /// <summary>
        /// Reads x,y,z,w lines from a result file into a 128x128x60 volume and shows it.
        /// </summary>
        private void button52_Click(object sender, EventArgs e)
        {
            //Read all lines
            //next line if output line is [x,y,z,w]
            //Show in Form

            string folder = @"C:\Users\user1\Dropbox\RedNucleus\neurostatRunningSpace";
            string imageNamePrefix = @"\resultPatientA_LRNCTZSFM";

            string fn = folder + imageNamePrefix + @".dat";

            Volume v = new Volume(128, 128, 60, 1, 1, 1, 1);

            using (StreamReader file = new StreamReader(fn))
            {
                while (!file.EndOfStream)
                {
                    string ln = file.ReadLine();
                    string[] xyzw = ln.Split(new char[] { ',' });
                    // Lines without exactly three commas are skipped; a malformed number or an
                    // index outside the grid throws.
                    if (xyzw.Length == 4)
                    {
                        int x = int.Parse(xyzw[0]);
                        int y = int.Parse(xyzw[1]);
                        int z = int.Parse(xyzw[2]);
                        // float.Parse follows the current culture's decimal separator.
                        float w = float.Parse(xyzw[3]);
                        v.SetVal(x, y, z, 0, w);
                    }
                }
            }

            new ViewForm(new Volume[] { v }).Show();
        }

        #endregion

        #region button53_Click

        /// <summary>
        /// Reports the value of DistanceFromPlane for a Sphere(2,2,2,2) and the plane through the
        /// three unit axis points, x + y + z = 1. The point (2,2,2) lies |6 - 1| / sqrt 3, about
        /// 2.887, from that plane.
        /// </summary>
        private void button53_Click(object sender, EventArgs e)
        {
            Sphere s = new Sphere(2, 2, 2, 2);
            D3 d0 = new D3(1, 0, 0);
            D3 d1 = new D3(0, 1, 0);
            D3 d2 = new D3(0, 0, 1);
            // The three points define the plane in the order given.
            double d = s.DistanceFromPlane(d0, d1, d2);
            PRAMain.Report(d);
        }

        #endregion

        #region button54_Click

        /// <summary>
        /// Plots the curve x²/4 + xy/10 + y²/9 = 1 by solving for its two y values at each x and
        /// drawing each branch as a dashed polyline on panel2.
        /// </summary>
        private void button54_Click(object sender, EventArgs e)
        {
            Graphics g = panel2.CreateGraphics();
            List<PointF> p1 = new List<PointF>();
            List<PointF> p2 = new List<PointF>();
            // x from -4 to 4 in steps of 0.02, about 400 samples.
            for (double x = -4; x <= 4; x += 0.02)
            {
                Tuple<double, double> t = testfunction(x);
                double y1 = t.Item1;
                double y2 = t.Item2;
                // Screen mapping: 50 pixels per unit, origin at (200,200), and y negated so that
                // up is positive.
                double rx = x * 50 + 200;
                // NaN marks an x with no real solution; that sample is left out of the branch.
                if (!double.IsNaN(y1))
                {
                    double ry = -y1 * 50 + 200;
                    p1.Add(new PointF((float)rx, (float)ry));
                }
                if (!double.IsNaN(y2))
                {
                    double ry = -y2 * 50 + 200;
                    p2.Add(new PointF((float)rx, (float)ry));
                }
            }
            Pen p = new Pen(Color.Black);
            p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;

            // DrawLines needs at least two points in each list.
            g.DrawLines(p, p1.ToArray());
            g.DrawLines(p, p2.ToArray());
        }

        /// <summary>
        /// Treats x²/4 + xy/10 + y²/9 = 1 as a quadratic in y (a = 1/9, b = x/10, c = x²/4 - 1) and
        /// returns both roots. Worked example: x = 0 gives d = 4/9 and roots (2/3) / (2/9) = 3 and
        /// -3.
        /// </summary>
        private Tuple<double, double> testfunction(double x)
        {
            double a = 1d / 9;
            double b = x / 10;
            double c = x * x / 4 - 1;
            // The discriminant is b² - 4ac.
            double d = b * b - 4 * a * c;
            if (d < 0)
            {
                // A discriminant just below zero, down to -0.0001, returns a pair of zeros instead
                // of NaN.
                if (d > -0.0001)
                {
                    return new Tuple<double, double>(0, 0);
                }
                else
                {
                    return new Tuple<double, double>(double.NaN, double.NaN);
                }
            }
            // Item1 is the + root and Item2 the - root, one per branch.
            double e = (-b + Math.Sqrt(d)) / (2 * a);
            double f = (-b - Math.Sqrt(d)) / (2 * a);
            return new Tuple<double, double>(e, f);
        }

        #endregion

        #region button55_Click

        /// <summary>
        /// Draws the same curve as button54 from its polar form, at 60 angles spaced pi/30 apart,
        /// as a dashed polyline at the same scale and origin.
        /// </summary>
        private void button55_Click(object sender, EventArgs e)
        {
            Graphics g = panel2.CreateGraphics();
            List<PointF> p1 = new List<PointF>();
            // th < 2 pi, so the last point drawn is at 59 pi/30.
            for (double th = 0; th < Math.PI * 2; th += Math.PI / 30)
            {
                // Converts the radius at angle th back to x, y, then to the same screen mapping as
                // button54.
                double r = testFunction2(th);
                double x = r * Math.Cos(th);
                double y = r * Math.Sin(th);
                double rx = x * 50 + 200;
                double ry = -y * 50 + 200;
                p1.Add(new PointF((float)rx, (float)ry));
            }
            Pen p = new Pen(Color.Black);
            p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;

            g.DrawLines(p, p1.ToArray());
        }

        /// <summary>
        /// Polar radius of the curve: putting x = r cos and y = r sin into x²/4 + xy/10 + y²/9 = 1
        /// gives r = 1 / sqrt(a). Worked example: th = 0 gives a = 1/4 and r = 2; th = pi/2 gives a
        /// = 1/9 and r = 3.
        /// </summary>
        private double testFunction2(double th)
        {
            double cos = Math.Cos(th);
            double sin = Math.Sin(th);
            // a is positive at every angle because (1/4)(1/9) exceeds (1/20)², so the square root
            // is always real.
            double a = cos * cos / 4 + sin * cos / 10 + sin * sin / 9;
            return Math.Sqrt(1 / a);
        }
        #endregion
    }
}
