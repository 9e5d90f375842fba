namespace Valvivio.Vallerix {
    partial class MprForm {
        /// <summary>
        /// 必要なデザイナー変数です。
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

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MprForm));
            this.mprPanel1 = new Valvivio.Vallerix.MprPanel();
            this.menuStripEx1 = new Valvivio.Vallerix.MenuStripEx();
            this.miFile = new System.Windows.Forms.ToolStripMenuItem();
            this.miSaveFloat = new System.Windows.Forms.ToolStripMenuItem();
            this.miResliceVol1AlongVol2 = new System.Windows.Forms.ToolStripMenuItem();
            this.miResliceVol2AlongVol1 = new System.Windows.Forms.ToolStripMenuItem();
            this.miLoadSample = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.miSavePicture = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.miProperty = new System.Windows.Forms.ToolStripMenuItem();
            this.miEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.miChangePixelValue = new System.Windows.Forms.ToolStripMenuItem();
            this.miCopyDisplayStatus = new System.Windows.Forms.ToolStripMenuItem();
            this.miPasteDisplayStatus = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.miCopyImage = new System.Windows.Forms.ToolStripMenuItem();
            this.miView = new System.Windows.Forms.ToolStripMenuItem();
            this.miTrilinear = new System.Windows.Forms.ToolStripMenuItem();
            this.miClut = new System.Windows.Forms.ToolStripMenuItem();
            this.miFit = new System.Windows.Forms.ToolStripMenuItem();
            this.miRoughCentering = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.miFitShiftX = new System.Windows.Forms.ToolStripMenuItem();
            this.miFitShiftY = new System.Windows.Forms.ToolStripMenuItem();
            this.miFitShiftZ = new System.Windows.Forms.ToolStripMenuItem();
            this.miFitRotateX = new System.Windows.Forms.ToolStripMenuItem();
            this.miFitRotateY = new System.Windows.Forms.ToolStripMenuItem();
            this.miFitRotateZ = new System.Windows.Forms.ToolStripMenuItem();
            this.miMutualInformation = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lbRealLocation = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripEx1 = new Valvivio.Vallerix.ToolStripEx();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.btRedraw = new System.Windows.Forms.ToolStripButton();
            this.btAxi = new System.Windows.Forms.ToolStripButton();
            this.btCor = new System.Windows.Forms.ToolStripButton();
            this.btSag = new System.Windows.Forms.ToolStripButton();
            this.btNMI = new System.Windows.Forms.ToolStripButton();
            this.btNeurostat = new System.Windows.Forms.ToolStripButton();
            this.btNeurostat2 = new System.Windows.Forms.ToolStripButton();
            this.btNeurostatApply = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.ddLeft = new System.Windows.Forms.ToolStripDropDownButton();
            this.miLeftPan = new System.Windows.Forms.ToolStripMenuItem();
            this.miLeftZoom = new System.Windows.Forms.ToolStripMenuItem();
            this.miLeftPage = new System.Windows.Forms.ToolStripMenuItem();
            this.miLeftContrast = new System.Windows.Forms.ToolStripMenuItem();
            this.miLeftRoi = new System.Windows.Forms.ToolStripMenuItem();
            this.miLeftNone = new System.Windows.Forms.ToolStripMenuItem();
            this.ddRight = new System.Windows.Forms.ToolStripDropDownButton();
            this.miRightPan = new System.Windows.Forms.ToolStripMenuItem();
            this.miRightZoom = new System.Windows.Forms.ToolStripMenuItem();
            this.miRightNone = new System.Windows.Forms.ToolStripMenuItem();
            this.ddMiddle = new System.Windows.Forms.ToolStripDropDownButton();
            this.miMiddlePan = new System.Windows.Forms.ToolStripMenuItem();
            this.miMiddleNone = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.lbRotateFloating = new System.Windows.Forms.ToolStripLabel();
            this.btRotateFloatLt = new System.Windows.Forms.ToolStripButton();
            this.btRotateFloatRt = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.btRotateFovLt = new System.Windows.Forms.ToolStripButton();
            this.btRotateFovRt = new System.Windows.Forms.ToolStripButton();
            this.label1 = new System.Windows.Forms.Label();
            this.tbBrendRate = new System.Windows.Forms.TrackBar();
            this.label2 = new System.Windows.Forms.Label();
            this.chbBlink = new System.Windows.Forms.CheckBox();
            this.tmrBlink = new System.Windows.Forms.Timer(this.components);
            this.label3 = new System.Windows.Forms.Label();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.label4 = new System.Windows.Forms.Label();
            this.tbFovCenter = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.tbVectorXY = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.tbColorLevel = new System.Windows.Forms.TextBox();
            this.tbDisplayMatrix = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.button1 = new System.Windows.Forms.Button();
            this.dbarFloat = new Valvivio.Vallerix.DoubleTrackBar();
            this.dbarFixed = new Valvivio.Vallerix.DoubleTrackBar();
            this.mipPanel1 = new Valvivio.Vallerix.MipPanel();
            this.mprPanel3 = new Valvivio.Vallerix.MprPanel();
            this.mprPanel2 = new Valvivio.Vallerix.MprPanel();
            this.menuStripEx1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.toolStripEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbBrendRate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // mprPanel1
            // 
            this.mprPanel1.Location = new System.Drawing.Point(3, 4);
            this.mprPanel1.Name = "mprPanel1";
            this.mprPanel1.Size = new System.Drawing.Size(351, 304);
            this.mprPanel1.TabIndex = 1;
            this.mprPanel1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.mprPanel_MouseClick);
            this.mprPanel1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mprPanel1_MouseDown);
            this.mprPanel1.MouseEnter += new System.EventHandler(this.mprPanel_MouseEnter);
            this.mprPanel1.MouseLeave += new System.EventHandler(this.mprPanel_MouseLeave);
            this.mprPanel1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.mprPanel_MouseMove);
            // 
            // menuStripEx1
            // 
            this.menuStripEx1.ClickThrough = true;
            this.menuStripEx1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miFile,
            this.miEdit,
            this.miView,
            this.miClut,
            this.miFit,
            this.miMutualInformation});
            this.menuStripEx1.Location = new System.Drawing.Point(0, 0);
            this.menuStripEx1.Name = "menuStripEx1";
            this.menuStripEx1.Size = new System.Drawing.Size(1484, 26);
            this.menuStripEx1.TabIndex = 3;
            this.menuStripEx1.Text = "menuStripEx1";
            // 
            // miFile
            // 
            this.miFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miSaveFloat,
            this.miResliceVol1AlongVol2,
            this.miResliceVol2AlongVol1,
            this.miLoadSample,
            this.toolStripSeparator6,
            this.miSavePicture,
            this.toolStripSeparator4,
            this.miProperty});
            this.miFile.Name = "miFile";
            this.miFile.Size = new System.Drawing.Size(40, 22);
            this.miFile.Text = "&File";
            // 
            // miSaveFloat
            // 
            this.miSaveFloat.Name = "miSaveFloat";
            this.miSaveFloat.Size = new System.Drawing.Size(236, 22);
            this.miSaveFloat.Text = "&Save Floating Volume";
            this.miSaveFloat.Click += new System.EventHandler(this.miSaveFloat_Click);
            // 
            // miResliceVol1AlongVol2
            // 
            this.miResliceVol1AlongVol2.Name = "miResliceVol1AlongVol2";
            this.miResliceVol1AlongVol2.Size = new System.Drawing.Size(236, 22);
            this.miResliceVol1AlongVol2.Text = "Reslice Vol1 along with Vol2";
            this.miResliceVol1AlongVol2.Click += new System.EventHandler(this.miResliceVol1AlongVol2_Click);
            // 
            // miResliceVol2AlongVol1
            // 
            this.miResliceVol2AlongVol1.Name = "miResliceVol2AlongVol1";
            this.miResliceVol2AlongVol1.Size = new System.Drawing.Size(236, 22);
            this.miResliceVol2AlongVol1.Text = "Reslice Vol2 along with Vol1";
            this.miResliceVol2AlongVol1.Click += new System.EventHandler(this.miResliceVol2AlongVol1_Click);
            // 
            // miLoadSample
            // 
            this.miLoadSample.Name = "miLoadSample";
            this.miLoadSample.Size = new System.Drawing.Size(236, 22);
            this.miLoadSample.Text = "&Load Sample";
            this.miLoadSample.Click += new System.EventHandler(this.miLoadSample_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(233, 6);
            // 
            // miSavePicture
            // 
            this.miSavePicture.Name = "miSavePicture";
            this.miSavePicture.Size = new System.Drawing.Size(236, 22);
            this.miSavePicture.Text = "Save &Picture";
            this.miSavePicture.Click += new System.EventHandler(this.miSavePicture_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(233, 6);
            // 
            // miProperty
            // 
            this.miProperty.Name = "miProperty";
            this.miProperty.Size = new System.Drawing.Size(236, 22);
            this.miProperty.Text = "Propert&y";
            this.miProperty.Click += new System.EventHandler(this.miProperty_Click);
            // 
            // miEdit
            // 
            this.miEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miChangePixelValue,
            this.miCopyDisplayStatus,
            this.miPasteDisplayStatus,
            this.toolStripSeparator7,
            this.miCopyImage});
            this.miEdit.Name = "miEdit";
            this.miEdit.Size = new System.Drawing.Size(42, 22);
            this.miEdit.Text = "&Edit";
            // 
            // miChangePixelValue
            // 
            this.miChangePixelValue.Name = "miChangePixelValue";
            this.miChangePixelValue.Size = new System.Drawing.Size(196, 22);
            this.miChangePixelValue.Text = "&Change Pixel Value";
            this.miChangePixelValue.Click += new System.EventHandler(this.miChangePixelValue_Click);
            // 
            // miCopyDisplayStatus
            // 
            this.miCopyDisplayStatus.Name = "miCopyDisplayStatus";
            this.miCopyDisplayStatus.Size = new System.Drawing.Size(196, 22);
            this.miCopyDisplayStatus.Text = "Copy &Display Status";
            this.miCopyDisplayStatus.Click += new System.EventHandler(this.miCopyDisplayStatus_Click);
            // 
            // miPasteDisplayStatus
            // 
            this.miPasteDisplayStatus.Name = "miPasteDisplayStatus";
            this.miPasteDisplayStatus.Size = new System.Drawing.Size(196, 22);
            this.miPasteDisplayStatus.Text = "Paste Display Status";
            this.miPasteDisplayStatus.Click += new System.EventHandler(this.miPasteDisplayStatus_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(193, 6);
            // 
            // miCopyImage
            // 
            this.miCopyImage.Name = "miCopyImage";
            this.miCopyImage.Size = new System.Drawing.Size(196, 22);
            this.miCopyImage.Text = "Copy Image";
            // 
            // miView
            // 
            this.miView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miTrilinear});
            this.miView.Name = "miView";
            this.miView.Size = new System.Drawing.Size(48, 22);
            this.miView.Text = "&View";
            // 
            // miTrilinear
            // 
            this.miTrilinear.Checked = true;
            this.miTrilinear.CheckOnClick = true;
            this.miTrilinear.CheckState = System.Windows.Forms.CheckState.Checked;
            this.miTrilinear.Name = "miTrilinear";
            this.miTrilinear.Size = new System.Drawing.Size(202, 22);
            this.miTrilinear.Text = "Trilinear Interpolation";
            this.miTrilinear.Click += new System.EventHandler(this.miTrilinear_Click);
            // 
            // miClut
            // 
            this.miClut.Name = "miClut";
            this.miClut.Size = new System.Drawing.Size(52, 22);
            this.miClut.Text = "&CLUT";
            // 
            // miFit
            // 
            this.miFit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miRoughCentering,
            this.toolStripSeparator1,
            this.miFitShiftX,
            this.miFitShiftY,
            this.miFitShiftZ,
            this.miFitRotateX,
            this.miFitRotateY,
            this.miFitRotateZ});
            this.miFit.Name = "miFit";
            this.miFit.Size = new System.Drawing.Size(35, 22);
            this.miFit.Text = "&Fit";
            // 
            // miRoughCentering
            // 
            this.miRoughCentering.Name = "miRoughCentering";
            this.miRoughCentering.Size = new System.Drawing.Size(170, 22);
            this.miRoughCentering.Text = "Rough centering";
            this.miRoughCentering.Click += new System.EventHandler(this.miRoughCentering_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(167, 6);
            // 
            // miFitShiftX
            // 
            this.miFitShiftX.Name = "miFitShiftX";
            this.miFitShiftX.Size = new System.Drawing.Size(170, 22);
            this.miFitShiftX.Tag = "0";
            this.miFitShiftX.Text = "Shift X";
            this.miFitShiftX.Click += new System.EventHandler(this.miFit_Click);
            // 
            // miFitShiftY
            // 
            this.miFitShiftY.Name = "miFitShiftY";
            this.miFitShiftY.Size = new System.Drawing.Size(170, 22);
            this.miFitShiftY.Tag = "1";
            this.miFitShiftY.Text = "Shift Y";
            this.miFitShiftY.Click += new System.EventHandler(this.miFit_Click);
            // 
            // miFitShiftZ
            // 
            this.miFitShiftZ.Name = "miFitShiftZ";
            this.miFitShiftZ.Size = new System.Drawing.Size(170, 22);
            this.miFitShiftZ.Tag = "2";
            this.miFitShiftZ.Text = "Shift Z";
            this.miFitShiftZ.Click += new System.EventHandler(this.miFit_Click);
            // 
            // miFitRotateX
            // 
            this.miFitRotateX.Name = "miFitRotateX";
            this.miFitRotateX.Size = new System.Drawing.Size(170, 22);
            this.miFitRotateX.Tag = "3";
            this.miFitRotateX.Text = "Rotate X";
            this.miFitRotateX.Click += new System.EventHandler(this.miFit_Click);
            // 
            // miFitRotateY
            // 
            this.miFitRotateY.Name = "miFitRotateY";
            this.miFitRotateY.Size = new System.Drawing.Size(170, 22);
            this.miFitRotateY.Tag = "4";
            this.miFitRotateY.Text = "Rotate Y";
            this.miFitRotateY.Click += new System.EventHandler(this.miFit_Click);
            // 
            // miFitRotateZ
            // 
            this.miFitRotateZ.Name = "miFitRotateZ";
            this.miFitRotateZ.Size = new System.Drawing.Size(170, 22);
            this.miFitRotateZ.Tag = "5";
            this.miFitRotateZ.Text = "Rotate Z";
            this.miFitRotateZ.Click += new System.EventHandler(this.miFit_Click);
            // 
            // miMutualInformation
            // 
            this.miMutualInformation.Name = "miMutualInformation";
            this.miMutualInformation.Size = new System.Drawing.Size(59, 22);
            this.miMutualInformation.Text = "&Mutual";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lbRealLocation});
            this.statusStrip1.Location = new System.Drawing.Point(0, 773);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1484, 23);
            this.statusStrip1.TabIndex = 9;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // lbRealLocation
            // 
            this.lbRealLocation.Name = "lbRealLocation";
            this.lbRealLocation.Size = new System.Drawing.Size(37, 18);
            this.lbRealLocation.Text = "Hello";
            // 
            // toolStripEx1
            // 
            this.toolStripEx1.ClickThrough = true;
            this.toolStripEx1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton1,
            this.btRedraw,
            this.btAxi,
            this.btCor,
            this.btSag,
            this.btNMI,
            this.btNeurostat,
            this.btNeurostat2,
            this.btNeurostatApply,
            this.toolStripSeparator2,
            this.ddLeft,
            this.ddRight,
            this.ddMiddle,
            this.toolStripSeparator3,
            this.lbRotateFloating,
            this.btRotateFloatLt,
            this.btRotateFloatRt,
            this.toolStripSeparator5,
            this.toolStripLabel1,
            this.btRotateFovLt,
            this.btRotateFovRt});
            this.toolStripEx1.Location = new System.Drawing.Point(0, 26);
            this.toolStripEx1.Name = "toolStripEx1";
            this.toolStripEx1.Size = new System.Drawing.Size(1484, 25);
            this.toolStripEx1.TabIndex = 10;
            this.toolStripEx1.Text = "toolStripEx1";
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1.Image")));
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton1.Text = "toolStripButton1";
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // btRedraw
            // 
            this.btRedraw.AutoToolTip = false;
            this.btRedraw.Image = ((System.Drawing.Image)(resources.GetObject("btRedraw.Image")));
            this.btRedraw.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btRedraw.Name = "btRedraw";
            this.btRedraw.Size = new System.Drawing.Size(72, 22);
            this.btRedraw.Text = "Redraw";
            this.btRedraw.Click += new System.EventHandler(this.btRedraw_Click);
            // 
            // btAxi
            // 
            this.btAxi.AutoToolTip = false;
            this.btAxi.Image = ((System.Drawing.Image)(resources.GetObject("btAxi.Image")));
            this.btAxi.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btAxi.Name = "btAxi";
            this.btAxi.Size = new System.Drawing.Size(46, 22);
            this.btAxi.Text = "Axi";
            this.btAxi.Click += new System.EventHandler(this.btAxi_Click);
            // 
            // btCor
            // 
            this.btCor.AutoToolTip = false;
            this.btCor.Image = ((System.Drawing.Image)(resources.GetObject("btCor.Image")));
            this.btCor.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btCor.Name = "btCor";
            this.btCor.Size = new System.Drawing.Size(48, 22);
            this.btCor.Text = "Cor";
            this.btCor.Click += new System.EventHandler(this.btCor_Click);
            // 
            // btSag
            // 
            this.btSag.AutoToolTip = false;
            this.btSag.Image = ((System.Drawing.Image)(resources.GetObject("btSag.Image")));
            this.btSag.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btSag.Name = "btSag";
            this.btSag.Size = new System.Drawing.Size(50, 22);
            this.btSag.Text = "Sag";
            this.btSag.Click += new System.EventHandler(this.btSag_Click);
            // 
            // btNMI
            // 
            this.btNMI.Image = ((System.Drawing.Image)(resources.GetObject("btNMI.Image")));
            this.btNMI.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btNMI.Name = "btNMI";
            this.btNMI.Size = new System.Drawing.Size(52, 22);
            this.btNMI.Text = "NMI";
            this.btNMI.Click += new System.EventHandler(this.btNMI_Click);
            // 
            // btNeurostat
            // 
            this.btNeurostat.AutoToolTip = false;
            this.btNeurostat.Image = ((System.Drawing.Image)(resources.GetObject("btNeurostat.Image")));
            this.btNeurostat.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btNeurostat.Name = "btNeurostat";
            this.btNeurostat.Size = new System.Drawing.Size(100, 22);
            this.btNeurostat.Text = "NEUROSTAT";
            this.btNeurostat.Click += new System.EventHandler(this.btNeurostat_Click);
            // 
            // btNeurostat2
            // 
            this.btNeurostat2.AutoToolTip = false;
            this.btNeurostat2.Image = ((System.Drawing.Image)(resources.GetObject("btNeurostat2.Image")));
            this.btNeurostat2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btNeurostat2.Name = "btNeurostat2";
            this.btNeurostat2.Size = new System.Drawing.Size(107, 22);
            this.btNeurostat2.Text = "NEUROSTAT2";
            this.btNeurostat2.Click += new System.EventHandler(this.btNeurostat2_Click);
            // 
            // btNeurostatApply
            // 
            this.btNeurostatApply.AutoToolTip = false;
            this.btNeurostatApply.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btNeurostatApply.Image = ((System.Drawing.Image)(resources.GetObject("btNeurostatApply.Image")));
            this.btNeurostatApply.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btNeurostatApply.Name = "btNeurostatApply";
            this.btNeurostatApply.Size = new System.Drawing.Size(23, 22);
            this.btNeurostatApply.Text = "toolStripButton1";
            this.btNeurostatApply.Click += new System.EventHandler(this.tbNeurostatApply_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // ddLeft
            // 
            this.ddLeft.AutoToolTip = false;
            this.ddLeft.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.ddLeft.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miLeftPan,
            this.miLeftZoom,
            this.miLeftPage,
            this.miLeftContrast,
            this.miLeftRoi,
            this.miLeftNone});
            this.ddLeft.Image = ((System.Drawing.Image)(resources.GetObject("ddLeft.Image")));
            this.ddLeft.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ddLeft.Name = "ddLeft";
            this.ddLeft.Size = new System.Drawing.Size(44, 22);
            this.ddLeft.Text = "Left";
            // 
            // miLeftPan
            // 
            this.miLeftPan.Checked = true;
            this.miLeftPan.CheckState = System.Windows.Forms.CheckState.Checked;
            this.miLeftPan.Name = "miLeftPan";
            this.miLeftPan.Size = new System.Drawing.Size(126, 22);
            this.miLeftPan.Text = "Pan";
            this.miLeftPan.Click += new System.EventHandler(this.miLeftPan_Click);
            // 
            // miLeftZoom
            // 
            this.miLeftZoom.Name = "miLeftZoom";
            this.miLeftZoom.Size = new System.Drawing.Size(126, 22);
            this.miLeftZoom.Text = "Zoom";
            this.miLeftZoom.Click += new System.EventHandler(this.miLeftZoom_Click);
            // 
            // miLeftPage
            // 
            this.miLeftPage.Name = "miLeftPage";
            this.miLeftPage.Size = new System.Drawing.Size(126, 22);
            this.miLeftPage.Tag = "zzz";
            this.miLeftPage.Text = "Page";
            this.miLeftPage.Click += new System.EventHandler(this.miLeftPaging_Click);
            // 
            // miLeftContrast
            // 
            this.miLeftContrast.Name = "miLeftContrast";
            this.miLeftContrast.Size = new System.Drawing.Size(126, 22);
            this.miLeftContrast.Text = "Contrast";
            this.miLeftContrast.Click += new System.EventHandler(this.miLeftContrast_Click);
            // 
            // miLeftRoi
            // 
            this.miLeftRoi.Name = "miLeftRoi";
            this.miLeftRoi.Size = new System.Drawing.Size(126, 22);
            this.miLeftRoi.Text = "ROI";
            this.miLeftRoi.Click += new System.EventHandler(this.miLeftRoi_Click);
            // 
            // miLeftNone
            // 
            this.miLeftNone.Name = "miLeftNone";
            this.miLeftNone.Size = new System.Drawing.Size(126, 22);
            this.miLeftNone.Text = "None";
            this.miLeftNone.Click += new System.EventHandler(this.miLeftNone_Click);
            // 
            // ddRight
            // 
            this.ddRight.AutoToolTip = false;
            this.ddRight.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miRightPan,
            this.miRightZoom,
            this.miRightNone});
            this.ddRight.Image = ((System.Drawing.Image)(resources.GetObject("ddRight.Image")));
            this.ddRight.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ddRight.Name = "ddRight";
            this.ddRight.Size = new System.Drawing.Size(67, 22);
            this.ddRight.Text = "Right";
            // 
            // miRightPan
            // 
            this.miRightPan.Name = "miRightPan";
            this.miRightPan.Size = new System.Drawing.Size(110, 22);
            this.miRightPan.Text = "Pan";
            this.miRightPan.Click += new System.EventHandler(this.miRightPan_Click);
            // 
            // miRightZoom
            // 
            this.miRightZoom.Checked = true;
            this.miRightZoom.CheckState = System.Windows.Forms.CheckState.Checked;
            this.miRightZoom.Name = "miRightZoom";
            this.miRightZoom.Size = new System.Drawing.Size(110, 22);
            this.miRightZoom.Text = "Zoom";
            this.miRightZoom.Click += new System.EventHandler(this.miRightZoom_Click);
            // 
            // miRightNone
            // 
            this.miRightNone.Name = "miRightNone";
            this.miRightNone.Size = new System.Drawing.Size(110, 22);
            this.miRightNone.Text = "None";
            this.miRightNone.Click += new System.EventHandler(this.miRightNone_Click);
            // 
            // ddMiddle
            // 
            this.ddMiddle.AutoToolTip = false;
            this.ddMiddle.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miMiddlePan,
            this.miMiddleNone});
            this.ddMiddle.Image = ((System.Drawing.Image)(resources.GetObject("ddMiddle.Image")));
            this.ddMiddle.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ddMiddle.Name = "ddMiddle";
            this.ddMiddle.Size = new System.Drawing.Size(74, 22);
            this.ddMiddle.Text = "Middle";
            // 
            // miMiddlePan
            // 
            this.miMiddlePan.Name = "miMiddlePan";
            this.miMiddlePan.Size = new System.Drawing.Size(106, 22);
            this.miMiddlePan.Text = "Pan";
            this.miMiddlePan.Click += new System.EventHandler(this.miMiddlePan_Click);
            // 
            // miMiddleNone
            // 
            this.miMiddleNone.Name = "miMiddleNone";
            this.miMiddleNone.Size = new System.Drawing.Size(106, 22);
            this.miMiddleNone.Text = "None";
            this.miMiddleNone.Click += new System.EventHandler(this.miMiddleNone_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // lbRotateFloating
            // 
            this.lbRotateFloating.Name = "lbRotateFloating";
            this.lbRotateFloating.Size = new System.Drawing.Size(97, 22);
            this.lbRotateFloating.Text = "Rotate Floating";
            // 
            // btRotateFloatLt
            // 
            this.btRotateFloatLt.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btRotateFloatLt.Image = ((System.Drawing.Image)(resources.GetObject("btRotateFloatLt.Image")));
            this.btRotateFloatLt.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btRotateFloatLt.Name = "btRotateFloatLt";
            this.btRotateFloatLt.Size = new System.Drawing.Size(24, 22);
            this.btRotateFloatLt.Text = "←";
            this.btRotateFloatLt.Click += new System.EventHandler(this.btRotateFloatLeft_Click);
            // 
            // btRotateFloatRt
            // 
            this.btRotateFloatRt.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btRotateFloatRt.Image = ((System.Drawing.Image)(resources.GetObject("btRotateFloatRt.Image")));
            this.btRotateFloatRt.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btRotateFloatRt.Name = "btRotateFloatRt";
            this.btRotateFloatRt.Size = new System.Drawing.Size(24, 22);
            this.btRotateFloatRt.Text = "→";
            this.btRotateFloatRt.Click += new System.EventHandler(this.btRotateFloatRight_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(75, 22);
            this.toolStripLabel1.Text = "Rotate FOV";
            // 
            // btRotateFovLt
            // 
            this.btRotateFovLt.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btRotateFovLt.Image = ((System.Drawing.Image)(resources.GetObject("btRotateFovLt.Image")));
            this.btRotateFovLt.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btRotateFovLt.Name = "btRotateFovLt";
            this.btRotateFovLt.Size = new System.Drawing.Size(24, 22);
            this.btRotateFovLt.Text = "←";
            this.btRotateFovLt.Click += new System.EventHandler(this.btRotateFovLeft_Click);
            // 
            // btRotateFovRt
            // 
            this.btRotateFovRt.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btRotateFovRt.Image = ((System.Drawing.Image)(resources.GetObject("btRotateFovRt.Image")));
            this.btRotateFovRt.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btRotateFovRt.Name = "btRotateFovRt";
            this.btRotateFovRt.Size = new System.Drawing.Size(24, 22);
            this.btRotateFovRt.Text = "→";
            this.btRotateFovRt.Click += new System.EventHandler(this.btRotateFovRight_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(4, 249);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(64, 18);
            this.label1.TabIndex = 14;
            this.label1.Text = "Floating";
            // 
            // tbBrendRate
            // 
            this.tbBrendRate.Location = new System.Drawing.Point(4, 504);
            this.tbBrendRate.Maximum = 100;
            this.tbBrendRate.Name = "tbBrendRate";
            this.tbBrendRate.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.tbBrendRate.Size = new System.Drawing.Size(45, 150);
            this.tbBrendRate.TabIndex = 13;
            this.tbBrendRate.TickStyle = System.Windows.Forms.TickStyle.None;
            this.tbBrendRate.Value = 50;
            this.tbBrendRate.ValueChanged += new System.EventHandler(this.tbBrendRate_ValueChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Arial Narrow", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(5, 483);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(76, 20);
            this.label2.TabIndex = 14;
            this.label2.Text = "Brend Rate";
            // 
            // chbBlink
            // 
            this.chbBlink.AutoSize = true;
            this.chbBlink.Location = new System.Drawing.Point(7, 651);
            this.chbBlink.Name = "chbBlink";
            this.chbBlink.Size = new System.Drawing.Size(50, 16);
            this.chbBlink.TabIndex = 15;
            this.chbBlink.Text = "Blink";
            this.chbBlink.UseVisualStyleBackColor = true;
            this.chbBlink.CheckedChanged += new System.EventHandler(this.chbBlink_CheckedChanged);
            // 
            // tmrBlink
            // 
            this.tmrBlink.Interval = 10;
            this.tmrBlink.Tick += new System.EventHandler(this.tmrBlink_Tick);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(4, 4);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 18);
            this.label3.TabIndex = 18;
            this.label3.Text = "CT";
            this.label3.Click += new System.EventHandler(this.label3_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(10, 534);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(86, 17);
            this.label4.TabIndex = 20;
            this.label4.Text = "FOV Center";
            // 
            // tbFovCenter
            // 
            this.tbFovCenter.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbFovCenter.Location = new System.Drawing.Point(123, 523);
            this.tbFovCenter.Name = "tbFovCenter";
            this.tbFovCenter.Size = new System.Drawing.Size(354, 26);
            this.tbFovCenter.TabIndex = 21;
            this.tbFovCenter.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbFovCenter_KeyDown);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(10, 557);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(49, 17);
            this.label5.TabIndex = 20;
            this.label5.Text = "Vector";
            // 
            // tbVectorXY
            // 
            this.tbVectorXY.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbVectorXY.Location = new System.Drawing.Point(123, 550);
            this.tbVectorXY.Name = "tbVectorXY";
            this.tbVectorXY.Size = new System.Drawing.Size(354, 26);
            this.tbVectorXY.TabIndex = 21;
            this.tbVectorXY.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbFovCenter_KeyDown);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(10, 580);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(76, 17);
            this.label6.TabIndex = 20;
            this.label6.Text = "Color level";
            // 
            // tbColorLevel
            // 
            this.tbColorLevel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbColorLevel.Location = new System.Drawing.Point(123, 574);
            this.tbColorLevel.Name = "tbColorLevel";
            this.tbColorLevel.Size = new System.Drawing.Size(354, 26);
            this.tbColorLevel.TabIndex = 21;
            this.tbColorLevel.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbFovCenter_KeyDown);
            // 
            // tbDisplayMatrix
            // 
            this.tbDisplayMatrix.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbDisplayMatrix.Location = new System.Drawing.Point(123, 602);
            this.tbDisplayMatrix.Name = "tbDisplayMatrix";
            this.tbDisplayMatrix.Size = new System.Drawing.Size(354, 26);
            this.tbDisplayMatrix.TabIndex = 21;
            this.tbDisplayMatrix.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbFovCenter_KeyDown);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(10, 600);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(98, 17);
            this.label7.TabIndex = 20;
            this.label7.Text = "Display Matrix";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 51);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.button1);
            this.splitContainer1.Panel1.Controls.Add(this.dbarFloat);
            this.splitContainer1.Panel1.Controls.Add(this.dbarFixed);
            this.splitContainer1.Panel1.Controls.Add(this.label2);
            this.splitContainer1.Panel1.Controls.Add(this.chbBlink);
            this.splitContainer1.Panel1.Controls.Add(this.tbBrendRate);
            this.splitContainer1.Panel1.Controls.Add(this.label3);
            this.splitContainer1.Panel1.Controls.Add(this.label1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.mipPanel1);
            this.splitContainer1.Panel2.Controls.Add(this.mprPanel3);
            this.splitContainer1.Panel2.Controls.Add(this.mprPanel2);
            this.splitContainer1.Panel2.Controls.Add(this.tbFovCenter);
            this.splitContainer1.Panel2.Controls.Add(this.tbDisplayMatrix);
            this.splitContainer1.Panel2.Controls.Add(this.mprPanel1);
            this.splitContainer1.Panel2.Controls.Add(this.label4);
            this.splitContainer1.Panel2.Controls.Add(this.label7);
            this.splitContainer1.Panel2.Controls.Add(this.tbColorLevel);
            this.splitContainer1.Panel2.Controls.Add(this.label6);
            this.splitContainer1.Panel2.Controls.Add(this.label5);
            this.splitContainer1.Panel2.Controls.Add(this.tbVectorXY);
            this.splitContainer1.Size = new System.Drawing.Size(1484, 722);
            this.splitContainer1.SplitterDistance = 148;
            this.splitContainer1.TabIndex = 24;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(81, 30);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(57, 27);
            this.button1.TabIndex = 21;
            this.button1.Text = "6";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // dbarFloat
            // 
            this.dbarFloat.High = 4;
            this.dbarFloat.Location = new System.Drawing.Point(9, 273);
            this.dbarFloat.Low = 0;
            this.dbarFloat.Maximum = 10000;
            this.dbarFloat.Minimum = 0;
            this.dbarFloat.Name = "dbarFloat";
            this.dbarFloat.Size = new System.Drawing.Size(68, 200);
            this.dbarFloat.TabIndex = 20;
            this.dbarFloat.ValueChanged += new System.EventHandler(this.trackBar_ValueChanged);
            // 
            // dbarFixed
            // 
            this.dbarFixed.High = 200;
            this.dbarFixed.Location = new System.Drawing.Point(9, 30);
            this.dbarFixed.Low = 0;
            this.dbarFixed.Maximum = 10000;
            this.dbarFixed.Minimum = 0;
            this.dbarFixed.Name = "dbarFixed";
            this.dbarFixed.Size = new System.Drawing.Size(68, 200);
            this.dbarFixed.TabIndex = 19;
            this.dbarFixed.ValueChanged += new System.EventHandler(this.trackBar_ValueChanged);
            // 
            // mipPanel1
            // 
            this.mipPanel1.Location = new System.Drawing.Point(571, 437);
            this.mipPanel1.Name = "mipPanel1";
            this.mipPanel1.Size = new System.Drawing.Size(306, 278);
            this.mipPanel1.TabIndex = 23;
            this.mipPanel1.Click += new System.EventHandler(this.mipPanel1_Click);
            // 
            // mprPanel3
            // 
            this.mprPanel3.Location = new System.Drawing.Point(777, 20);
            this.mprPanel3.Name = "mprPanel3";
            this.mprPanel3.Size = new System.Drawing.Size(400, 400);
            this.mprPanel3.TabIndex = 22;
            this.mprPanel3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mprPanel1_MouseDown);
            this.mprPanel3.MouseEnter += new System.EventHandler(this.mprPanel_MouseEnter);
            this.mprPanel3.MouseLeave += new System.EventHandler(this.mprPanel_MouseLeave);
            this.mprPanel3.MouseMove += new System.Windows.Forms.MouseEventHandler(this.mprPanel_MouseMove);
            // 
            // mprPanel2
            // 
            this.mprPanel2.Location = new System.Drawing.Point(360, 12);
            this.mprPanel2.Name = "mprPanel2";
            this.mprPanel2.Size = new System.Drawing.Size(400, 400);
            this.mprPanel2.TabIndex = 22;
            this.mprPanel2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mprPanel1_MouseDown);
            this.mprPanel2.MouseEnter += new System.EventHandler(this.mprPanel_MouseEnter);
            this.mprPanel2.MouseLeave += new System.EventHandler(this.mprPanel_MouseLeave);
            this.mprPanel2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.mprPanel_MouseMove);
            // 
            // MprForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1484, 796);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.toolStripEx1);
            this.Controls.Add(this.menuStripEx1);
            this.Controls.Add(this.statusStrip1);
            this.MainMenuStrip = this.menuStripEx1;
            this.Name = "MprForm";
            this.Text = "MprForm";
            this.Load += new System.EventHandler(this.MprForm_Load);
            this.menuStripEx1.ResumeLayout(false);
            this.menuStripEx1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.toolStripEx1.ResumeLayout(false);
            this.toolStripEx1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbBrendRate)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private MprPanel mprPanel1;
        private MenuStripEx menuStripEx1;
        private System.Windows.Forms.ToolStripMenuItem miClut;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel lbRealLocation;
        private ToolStripEx toolStripEx1;
        private System.Windows.Forms.ToolStripButton btRedraw;
        private System.Windows.Forms.ToolStripButton btAxi;
        private System.Windows.Forms.ToolStripButton btCor;
        private System.Windows.Forms.ToolStripButton btSag;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TrackBar tbBrendRate;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox chbBlink;
        private System.Windows.Forms.Timer tmrBlink;
        private System.Windows.Forms.ToolStripButton btNMI;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ToolStripMenuItem miFit;
        private System.Windows.Forms.ToolStripMenuItem miFitShiftX;
        private System.Windows.Forms.ToolStripMenuItem miFitShiftY;
        private System.Windows.Forms.ToolStripMenuItem miFitShiftZ;
        private System.Windows.Forms.ToolStripMenuItem miFitRotateX;
        private System.Windows.Forms.ToolStripMenuItem miFitRotateY;
        private System.Windows.Forms.ToolStripMenuItem miFitRotateZ;
        private System.Windows.Forms.ToolStripMenuItem miFile;
        private System.Windows.Forms.ToolStripMenuItem miSaveFloat;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tbFovCenter;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox tbVectorXY;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox tbColorLevel;
        private System.Windows.Forms.ToolStripMenuItem miLoadSample;
        private System.Windows.Forms.ToolStripMenuItem miMutualInformation;
        private System.Windows.Forms.ToolStripMenuItem miRoughCentering;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton btNeurostat;
        private System.Windows.Forms.ToolStripButton btNeurostatApply;
        private System.Windows.Forms.ToolStripMenuItem miEdit;
        private System.Windows.Forms.ToolStripMenuItem miChangePixelValue;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripDropDownButton ddLeft;
        private System.Windows.Forms.ToolStripMenuItem miLeftPan;
        private System.Windows.Forms.ToolStripMenuItem miLeftZoom;
        private System.Windows.Forms.ToolStripMenuItem miLeftPage;
        private System.Windows.Forms.ToolStripDropDownButton ddRight;
        private System.Windows.Forms.ToolStripDropDownButton ddMiddle;
        private System.Windows.Forms.ToolStripMenuItem miRightPan;
        private System.Windows.Forms.ToolStripMenuItem miRightZoom;
        private System.Windows.Forms.ToolStripMenuItem miLeftContrast;
        private System.Windows.Forms.ToolStripMenuItem miLeftRoi;
        private System.Windows.Forms.ToolStripMenuItem miView;
        private System.Windows.Forms.ToolStripMenuItem miTrilinear;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem miProperty;
        private System.Windows.Forms.ToolStripMenuItem miCopyDisplayStatus;
        private System.Windows.Forms.TextBox tbDisplayMatrix;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ToolStripMenuItem miCopyImage;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem miSavePicture;
        private System.Windows.Forms.ToolStripLabel lbRotateFloating;
        private System.Windows.Forms.ToolStripButton btRotateFloatLt;
        private System.Windows.Forms.ToolStripButton btRotateFloatRt;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripButton btRotateFovLt;
        private System.Windows.Forms.ToolStripButton btRotateFovRt;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private MprPanel mprPanel2;
        private System.Windows.Forms.ToolStripMenuItem miPasteDisplayStatus;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private MprPanel mprPanel3;
        private DoubleTrackBar dbarFloat;
        private DoubleTrackBar dbarFixed;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripMenuItem miResliceVol1AlongVol2;
        private System.Windows.Forms.ToolStripMenuItem miLeftNone;
        private System.Windows.Forms.ToolStripMenuItem miRightNone;
        private System.Windows.Forms.ToolStripMenuItem miMiddlePan;
        private System.Windows.Forms.ToolStripMenuItem miMiddleNone;
        private System.Windows.Forms.ToolStripMenuItem miResliceVol2AlongVol1;
        private System.Windows.Forms.ToolStripButton btNeurostat2;
        private MipPanel mipPanel1;
        private System.Windows.Forms.Button button1;
    }
}
