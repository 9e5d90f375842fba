using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Valvivio.Vallerix
{
    public partial class PetCtForm : Form
    {
        /// <summary>
        /// All view panels share the same mouse handlers, but the MIP panels get no MouseUp.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PetCtForm));
            this.mprPanelA1 = new MprPanel();
            this.mprPanelC1 = new MprPanel();
            this.menuStripEx1 = new MenuStripEx();
            this.miView = new System.Windows.Forms.ToolStripMenuItem();
            this.miTrilinearPet = new System.Windows.Forms.ToolStripMenuItem();
            this.miTrilinearCt = new System.Windows.Forms.ToolStripMenuItem();
            this.miUpsideDown = new System.Windows.Forms.ToolStripMenuItem();
            this.miCrosslineVisibility = new System.Windows.Forms.ToolStripMenuItem();
            this.miSphereRoiVisibility = new System.Windows.Forms.ToolStripMenuItem();
            this.miRoiListVisible = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.miPreference = new System.Windows.Forms.ToolStripMenuItem();
            this.miLayout = new System.Windows.Forms.ToolStripMenuItem();
            this.miClut = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lbRealLocation = new System.Windows.Forms.ToolStripStatusLabel();
            this.tbBrendRate = new System.Windows.Forms.TrackBar();
            this.tmrBlink = new System.Windows.Forms.Timer(this.components);
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.mipPanel1 = new MipPanel();
            this.mprPanelC2 = new MprPanel();
            this.mprPanelA2 = new MprPanel();
            this.mprPanelS1 = new MprPanel();
            this.mprPanelS2 = new MprPanel();
            this.tbPetScaleMax = new System.Windows.Forms.TextBox();
            this.btChangeScaleMax4 = new ButtonExEx();
            this.btChangeScaleMax3 = new ButtonExEx();
            this.btCTbone = new ButtonExEx();
            this.btCTlung = new ButtonExEx();
            this.btCtDefault = new ButtonExEx();
            this.btChangeScaleMax1 = new ButtonExEx();
            this.btChangeScaleMax2 = new ButtonExEx();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.btLtScroll = new ButtonExEx();
            this.btLtZoom = new ButtonExEx();
            this.label4 = new System.Windows.Forms.Label();
            this.btLtPan = new ButtonExEx();
            this.btRtNone = new ButtonExEx();
            this.btLtNone = new ButtonExEx();
            this.btChangeScaleMax5 = new ButtonExEx();
            this.btRtPan = new ButtonExEx();
            this.btRtZoom = new ButtonExEx();
            this.btRtScroll = new ButtonExEx();
            this.btChangeScaleMax6 = new ButtonExEx();
            this.btCTother = new ButtonExEx();
            this.label5 = new System.Windows.Forms.Label();
            this.mprPanelA3 = new MprPanel();
            this.label8 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.btSphereDiameter1 = new ButtonExEx();
            this.btSphereDiameter2 = new ButtonExEx();
            this.btPlaceSphere = new ButtonExEx();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.panel1 = new System.Windows.Forms.Panel();
            this.mprPanelS4 = new MprPanel();
            this.mprPanelS3 = new MprPanel();
            this.mprPanelA4 = new MprPanel();
            this.mipPanel2 = new MipPanel();
            this.mprPanelC4 = new MprPanel();
            this.mprPanelC3 = new MprPanel();
            this.lvRoi = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader12 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.cmListViewSphere = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miListViewRoiToClipboard = new System.Windows.Forms.ToolStripMenuItem();
            this.miLvroiUpdate = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.cmThisIsTumor = new System.Windows.Forms.ToolStripMenuItem();
            this.cmThisIsBrain = new System.Windows.Forms.ToolStripMenuItem();
            this.cmThisIsLiver = new System.Windows.Forms.ToolStripMenuItem();
            this.cmThisIsBloodPool = new System.Windows.Forms.ToolStripMenuItem();
            this.cmThisIsBladder = new System.Windows.Forms.ToolStripMenuItem();
            this.cmThisIsNonspecific = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.cmEditSphere = new System.Windows.Forms.ToolStripMenuItem();
            this.cmDeleteSphere = new System.Windows.Forms.ToolStripMenuItem();
            this.btSphereDiameter3 = new ButtonExEx();
            this.btSphereDiameter4 = new ButtonExEx();
            this.tmrMip = new System.Windows.Forms.Timer(this.components);
            this.btSphereDiameter5 = new ButtonExEx();
            this.btSphereDiameter6 = new ButtonExEx();
            this.btAxisYdec = new ButtonExEx();
            this.tbAxisY = new System.Windows.Forms.TextBox();
            this.btAxisYinc = new ButtonExEx();
            this.btAxisXinc = new ButtonExEx();
            this.btAxisXdec = new ButtonExEx();
            this.tbAxisX = new System.Windows.Forms.TextBox();
            this.btAxisZinc = new ButtonExEx();
            this.btAxisZdec = new ButtonExEx();
            this.tbAxisZ = new System.Windows.Forms.TextBox();
            this.btSphereDiameter7 = new ButtonExEx();
            this.btSphereDiameter8 = new ButtonExEx();
            this.menuStripEx1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbBrendRate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.cmListViewSphere.SuspendLayout();
            this.SuspendLayout();
            // 
            // mprPanelA1
            // 
            this.mprPanelA1.FovCenterX = 0;
            this.mprPanelA1.FovCenterY = 0;
            this.mprPanelA1.FovCenterZ = 0;
            this.mprPanelA1.Location = new System.Drawing.Point(29, 16);
            this.mprPanelA1.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.mprPanelA1.Name = "mprPanelA1";
            this.mprPanelA1.Size = new System.Drawing.Size(50, 50);
            this.mprPanelA1.TabIndex = 1;
            this.mprPanelA1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.mprPanel_MouseClick);
            this.mprPanelA1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.mprPanel_MouseDoubleClick);
            this.mprPanelA1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mprPanel_MouseDown);
            this.mprPanelA1.MouseEnter += new System.EventHandler(this.mprPanel_MouseEnter);
            this.mprPanelA1.MouseLeave += new System.EventHandler(this.mprPanel_MouseLeave);
            this.mprPanelA1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.mprPanel_MouseMove);
            this.mprPanelA1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.mprPanel_MouseUp);
            // 
            // mprPanelC1
            // 
            this.mprPanelC1.FovCenterX = 0;
            this.mprPanelC1.FovCenterY = 0;
            this.mprPanelC1.FovCenterZ = 0;
            this.mprPanelC1.Location = new System.Drawing.Point(293, 84);
            this.mprPanelC1.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.mprPanelC1.Name = "mprPanelC1";
            this.mprPanelC1.Size = new System.Drawing.Size(50, 50);
            this.mprPanelC1.TabIndex = 22;
            this.mprPanelC1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.mprPanel_MouseClick);
            this.mprPanelC1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.mprPanel_MouseDoubleClick);
            this.mprPanelC1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mprPanel_MouseDown);
            this.mprPanelC1.MouseEnter += new System.EventHandler(this.mprPanel_MouseEnter);
            this.mprPanelC1.MouseLeave += new System.EventHandler(this.mprPanel_MouseLeave);
            this.mprPanelC1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.mprPanel_MouseMove);
            this.mprPanelC1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.mprPanel_MouseUp);
            // 
            // menuStripEx1
            // 
            this.menuStripEx1.ClickThrough = true;
            this.menuStripEx1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miView,
            this.miLayout,
            this.miClut,
            this.toolStripMenuItem3});
            this.menuStripEx1.Location = new System.Drawing.Point(0, 0);
            this.menuStripEx1.Name = "menuStripEx1";
            this.menuStripEx1.Padding = new System.Windows.Forms.Padding(8, 2, 0, 2);
            this.menuStripEx1.Size = new System.Drawing.Size(1394, 24);
            this.menuStripEx1.TabIndex = 3;
            this.menuStripEx1.Text = "menuStripEx1";
            // 
            // miView
            // 
            this.miView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miTrilinearPet,
            this.miTrilinearCt,
            this.miUpsideDown,
            this.miCrosslineVisibility,
            this.miSphereRoiVisibility,
            this.miRoiListVisible,
            this.toolStripMenuItem1,
            this.toolStripMenuItem2,
            this.toolStripSeparator1,
            this.miPreference});
            this.miView.Name = "miView";
            this.miView.Size = new System.Drawing.Size(44, 20);
            this.miView.Text = "&View";
            // 
            // miTrilinearPet
            // 
            this.miTrilinearPet.CheckOnClick = true;
            this.miTrilinearPet.Name = "miTrilinearPet";
            this.miTrilinearPet.Size = new System.Drawing.Size(229, 22);
            this.miTrilinearPet.Text = "Trilinear Interpolation for PET";
            this.miTrilinearPet.Click += new System.EventHandler(this.miTrilinearPet_Click);
            // 
            // miTrilinearCt
            // 
            this.miTrilinearCt.CheckOnClick = true;
            this.miTrilinearCt.Name = "miTrilinearCt";
            this.miTrilinearCt.Size = new System.Drawing.Size(229, 22);
            this.miTrilinearCt.Text = "Trilinear Inerpolation for CT";
            this.miTrilinearCt.Click += new System.EventHandler(this.miTrilinearCt_Click);
            // 
            // miUpsideDown
            // 
            this.miUpsideDown.Name = "miUpsideDown";
            this.miUpsideDown.Size = new System.Drawing.Size(229, 22);
            this.miUpsideDown.Text = "Upside down";
            this.miUpsideDown.Click += new System.EventHandler(this.miUpsideDown_Click);
            // 
            // miCrosslineVisibility
            // 
            this.miCrosslineVisibility.Checked = true;
            this.miCrosslineVisibility.CheckState = System.Windows.Forms.CheckState.Checked;
            this.miCrosslineVisibility.Name = "miCrosslineVisibility";
            this.miCrosslineVisibility.Size = new System.Drawing.Size(229, 22);
            this.miCrosslineVisibility.Text = "Crossline and Circle";
            this.miCrosslineVisibility.Click += new System.EventHandler(this.miCrosslineVisibility_Click);
            // 
            // miSphereRoiVisibility
            // 
            this.miSphereRoiVisibility.Checked = true;
            this.miSphereRoiVisibility.CheckState = System.Windows.Forms.CheckState.Checked;
            this.miSphereRoiVisibility.Name = "miSphereRoiVisibility";
            this.miSphereRoiVisibility.Size = new System.Drawing.Size(229, 22);
            this.miSphereRoiVisibility.Text = "Placed ROI";
            this.miSphereRoiVisibility.Click += new System.EventHandler(this.miSphereRoiVisibility_Click);
            // 
            // miRoiListVisible
            // 
            this.miRoiListVisible.Checked = true;
            this.miRoiListVisible.CheckOnClick = true;
            this.miRoiListVisible.CheckState = System.Windows.Forms.CheckState.Checked;
            this.miRoiListVisible.Name = "miRoiListVisible";
            this.miRoiListVisible.Size = new System.Drawing.Size(229, 22);
            this.miRoiListVisible.Text = "ROI list";
            this.miRoiListVisible.Click += new System.EventHandler(this.miRoiListVisible_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.CheckOnClick = true;
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(229, 22);
            this.toolStripMenuItem1.Text = "MIP animation";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem7_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(229, 22);
            this.toolStripMenuItem2.Text = "Show Color Bar";
            this.toolStripMenuItem2.Click += new System.EventHandler(this.toolStripMenuItem2_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(226, 6);
            // 
            // miPreference
            // 
            this.miPreference.Name = "miPreference";
            this.miPreference.Size = new System.Drawing.Size(229, 22);
            this.miPreference.Text = "Preference";
            this.miPreference.Click += new System.EventHandler(this.miPreference_Click);
            // 
            // miLayout
            // 
            this.miLayout.Name = "miLayout";
            this.miLayout.Size = new System.Drawing.Size(55, 20);
            this.miLayout.Text = "Layout";
            // 
            // miClut
            // 
            this.miClut.Name = "miClut";
            this.miClut.Size = new System.Drawing.Size(48, 20);
            this.miClut.Text = "&CLUT";
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem4});
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(54, 20);
            this.toolStripMenuItem3.Text = "Others";
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(107, 22);
            this.toolStripMenuItem4.Text = "About";
            this.toolStripMenuItem4.Click += new System.EventHandler(this.toolStripMenuItem4_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lbRealLocation});
            this.statusStrip1.Location = new System.Drawing.Point(0, 786);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Padding = new System.Windows.Forms.Padding(2, 0, 18, 0);
            this.statusStrip1.Size = new System.Drawing.Size(1394, 23);
            this.statusStrip1.TabIndex = 9;
            this.statusStrip1.Text = "statusStrip1";
            this.statusStrip1.Visible = false;
            // 
            // lbRealLocation
            // 
            this.lbRealLocation.Name = "lbRealLocation";
            this.lbRealLocation.Size = new System.Drawing.Size(35, 18);
            this.lbRealLocation.Text = "Hello";
            // 
            // tbBrendRate
            // 
            this.tbBrendRate.Location = new System.Drawing.Point(8, 413);
            this.tbBrendRate.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.tbBrendRate.Maximum = 100;
            this.tbBrendRate.Name = "tbBrendRate";
            this.tbBrendRate.Size = new System.Drawing.Size(79, 45);
            this.tbBrendRate.TabIndex = 13;
            this.tbBrendRate.TickStyle = System.Windows.Forms.TickStyle.None;
            this.tbBrendRate.Value = 50;
            this.tbBrendRate.ValueChanged += new System.EventHandler(this.tbBrendRate_ValueChanged);
            // 
            // tmrBlink
            // 
            this.tmrBlink.Interval = 10;
            this.tmrBlink.Tick += new System.EventHandler(this.tmrBlink_Tick);
            // 
            // mipPanel1
            // 
            this.mipPanel1.FovCenterX = 0;
            this.mipPanel1.FovCenterY = 0;
            this.mipPanel1.FovCenterZ = 0;
            this.mipPanel1.Location = new System.Drawing.Point(220, 16);
            this.mipPanel1.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.mipPanel1.Name = "mipPanel1";
            this.mipPanel1.Size = new System.Drawing.Size(50, 50);
            this.mipPanel1.TabIndex = 23;
            this.mipPanel1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.mprPanel_MouseClick);
            this.mipPanel1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.mprPanel_MouseDoubleClick);
            this.mipPanel1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mprPanel_MouseDown);
            this.mipPanel1.MouseEnter += new System.EventHandler(this.mprPanel_MouseEnter);
            this.mipPanel1.MouseLeave += new System.EventHandler(this.mprPanel_MouseLeave);
            this.mipPanel1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.mprPanel_MouseMove);
            // 
            // mprPanelC2
            // 
            this.mprPanelC2.FovCenterX = 0;
            this.mprPanelC2.FovCenterY = 0;
            this.mprPanelC2.FovCenterZ = 0;
            this.mprPanelC2.Location = new System.Drawing.Point(29, 84);
            this.mprPanelC2.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.mprPanelC2.Name = "mprPanelC2";
            this.mprPanelC2.Size = new System.Drawing.Size(50, 50);
            this.mprPanelC2.TabIndex = 22;
            this.mprPanelC2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.mprPanel_MouseClick);
            this.mprPanelC2.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.mprPanel_MouseDoubleClick);
            this.mprPanelC2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mprPanel_MouseDown);
            this.mprPanelC2.MouseEnter += new System.EventHandler(this.mprPanel_MouseEnter);
            this.mprPanelC2.MouseLeave += new System.EventHandler(this.mprPanel_MouseLeave);
            this.mprPanelC2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.mprPanel_MouseMove);
            this.mprPanelC2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.mprPanel_MouseUp);
            // 
            // mprPanelA2
            // 
            this.mprPanelA2.FovCenterX = 0;
            this.mprPanelA2.FovCenterY = 0;
            this.mprPanelA2.FovCenterZ = 0;
            this.mprPanelA2.Location = new System.Drawing.Point(89, 16);
            this.mprPanelA2.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.mprPanelA2.Name = "mprPanelA2";
            this.mprPanelA2.Size = new System.Drawing.Size(50, 50);
            this.mprPanelA2.TabIndex = 22;
            this.mprPanelA2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.mprPanel_MouseClick);
            this.mprPanelA2.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.mprPanel_MouseDoubleClick);
            this.mprPanelA2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mprPanel_MouseDown);
            this.mprPanelA2.MouseEnter += new System.EventHandler(this.mprPanel_MouseEnter);
            this.mprPanelA2.MouseLeave += new System.EventHandler(this.mprPanel_MouseLeave);
            this.mprPanelA2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.mprPanel_MouseMove);
            this.mprPanelA2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.mprPanel_MouseUp);
            // 
            // mprPanelS1
            // 
            this.mprPanelS1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mprPanelS1.FovCenterX = 0;
            this.mprPanelS1.FovCenterY = 0;
            this.mprPanelS1.FovCenterZ = 0;
            this.mprPanelS1.Location = new System.Drawing.Point(293, 16);
            this.mprPanelS1.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.mprPanelS1.Name = "mprPanelS1";
            this.mprPanelS1.Size = new System.Drawing.Size(54, 50);
            this.mprPanelS1.TabIndex = 22;
            this.mprPanelS1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.mprPanel_MouseClick);
            this.mprPanelS1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.mprPanel_MouseDoubleClick);
            this.mprPanelS1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mprPanel_MouseDown);
            this.mprPanelS1.MouseEnter += new System.EventHandler(this.mprPanel_MouseEnter);
            this.mprPanelS1.MouseLeave += new System.EventHandler(this.mprPanel_MouseLeave);
            this.mprPanelS1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.mprPanel_MouseMove);
            this.mprPanelS1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.mprPanel_MouseUp);
            // 
            // mprPanelS2
            // 
            this.mprPanelS2.FovCenterX = 0;
            this.mprPanelS2.FovCenterY = 0;
            this.mprPanelS2.FovCenterZ = 0;
            this.mprPanelS2.Location = new System.Drawing.Point(89, 84);
            this.mprPanelS2.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.mprPanelS2.Name = "mprPanelS2";
            this.mprPanelS2.Size = new System.Drawing.Size(50, 50);
            this.mprPanelS2.TabIndex = 22;
            this.mprPanelS2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.mprPanel_MouseClick);
            this.mprPanelS2.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.mprPanel_MouseDoubleClick);
            this.mprPanelS2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mprPanel_MouseDown);
            this.mprPanelS2.MouseEnter += new System.EventHandler(this.mprPanel_MouseEnter);
            this.mprPanelS2.MouseLeave += new System.EventHandler(this.mprPanel_MouseLeave);
            this.mprPanelS2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.mprPanel_MouseMove);
            this.mprPanelS2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.mprPanel_MouseUp);
            // 
            // tbPetScaleMax
            // 
            this.tbPetScaleMax.Font = new System.Drawing.Font("Lucida Console", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbPetScaleMax.Location = new System.Drawing.Point(8, 117);
            this.tbPetScaleMax.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.tbPetScaleMax.Name = "tbPetScaleMax";
            this.tbPetScaleMax.ReadOnly = true;
            this.tbPetScaleMax.Size = new System.Drawing.Size(80, 19);
            this.tbPetScaleMax.TabIndex = 22;
            this.tbPetScaleMax.Click += new System.EventHandler(this.tbPetScaleMax_Click);
            // 
            // btChangeScaleMax4
            // 
            this.btChangeScaleMax4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(255)))));
            this.btChangeScaleMax4.FlatAppearance.BorderSize = 0;
            this.btChangeScaleMax4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btChangeScaleMax4.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.btChangeScaleMax4.ForeColor = System.Drawing.Color.Black;
            this.btChangeScaleMax4.Location = new System.Drawing.Point(8, 172);
            this.btChangeScaleMax4.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.btChangeScaleMax4.Name = "btChangeScaleMax4";
            this.btChangeScaleMax4.Selected = false;
            this.btChangeScaleMax4.Size = new System.Drawing.Size(36, 24);
            this.btChangeScaleMax4.TabIndex = 21;
            this.btChangeScaleMax4.TabStop = false;
            this.btChangeScaleMax4.Text = "8";
            this.btChangeScaleMax4.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btChangeScaleMax4.UseVisualStyleBackColor = false;
            this.btChangeScaleMax4.Click += new System.EventHandler(this.btChangeScaleMax_Click);
            // 
            // btChangeScaleMax3
            // 
            this.btChangeScaleMax3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(255)))));
            this.btChangeScaleMax3.FlatAppearance.BorderSize = 0;
            this.btChangeScaleMax3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btChangeScaleMax3.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.btChangeScaleMax3.ForeColor = System.Drawing.Color.Black;
            this.btChangeScaleMax3.Location = new System.Drawing.Point(52, 172);
            this.btChangeScaleMax3.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.btChangeScaleMax3.Name = "btChangeScaleMax3";
            this.btChangeScaleMax3.Selected = false;
            this.btChangeScaleMax3.Size = new System.Drawing.Size(36, 24);
            this.btChangeScaleMax3.TabIndex = 21;
            this.btChangeScaleMax3.TabStop = false;
            this.btChangeScaleMax3.Text = "6";
            this.btChangeScaleMax3.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btChangeScaleMax3.UseVisualStyleBackColor = false;
            this.btChangeScaleMax3.Click += new System.EventHandler(this.btChangeScaleMax_Click);
            // 
            // btCTbone
            // 
            this.btCTbone.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(255)))));
            this.btCTbone.FlatAppearance.BorderSize = 0;
            this.btCTbone.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btCTbone.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.btCTbone.ForeColor = System.Drawing.Color.Black;
            this.btCTbone.Location = new System.Drawing.Point(7, 321);
            this.btCTbone.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.btCTbone.Name = "btCTbone";
            this.btCTbone.Selected = false;
            this.btCTbone.Size = new System.Drawing.Size(80, 24);
            this.btCTbone.TabIndex = 21;
            this.btCTbone.TabStop = false;
            this.btCTbone.Text = "Bone";
            this.btCTbone.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btCTbone.UseVisualStyleBackColor = false;
            this.btCTbone.Click += new System.EventHandler(this.btCTbone_Click);
            // 
            // btCTlung
            // 
            this.btCTlung.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(255)))));
            this.btCTlung.FlatAppearance.BorderSize = 0;
            this.btCTlung.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btCTlung.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.btCTlung.ForeColor = System.Drawing.Color.Black;
            this.btCTlung.Location = new System.Drawing.Point(8, 289);
            this.btCTlung.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.btCTlung.Name = "btCTlung";
            this.btCTlung.Selected = false;
            this.btCTlung.Size = new System.Drawing.Size(80, 24);
            this.btCTlung.TabIndex = 21;
            this.btCTlung.TabStop = false;
            this.btCTlung.Text = "Lung";
            this.btCTlung.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btCTlung.UseVisualStyleBackColor = false;
            this.btCTlung.Click += new System.EventHandler(this.btCTlung_Click);
            // 
            // btCtDefault
            // 
            this.btCtDefault.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(255)))));
            this.btCtDefault.FlatAppearance.BorderSize = 0;
            this.btCtDefault.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btCtDefault.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.btCtDefault.ForeColor = System.Drawing.Color.Black;
            this.btCtDefault.Location = new System.Drawing.Point(8, 257);
            this.btCtDefault.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.btCtDefault.Name = "btCtDefault";
            this.btCtDefault.Selected = false;
            this.btCtDefault.Size = new System.Drawing.Size(80, 24);
            this.btCtDefault.TabIndex = 21;
            this.btCtDefault.TabStop = false;
            this.btCtDefault.Text = "Default";
            this.btCtDefault.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btCtDefault.UseVisualStyleBackColor = false;
            this.btCtDefault.Click += new System.EventHandler(this.btCtDefault_Click);
            // 
            // btChangeScaleMax1
            // 
            this.btChangeScaleMax1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(255)))));
            this.btChangeScaleMax1.FlatAppearance.BorderSize = 0;
            this.btChangeScaleMax1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btChangeScaleMax1.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.btChangeScaleMax1.ForeColor = System.Drawing.Color.Black;
            this.btChangeScaleMax1.Location = new System.Drawing.Point(52, 201);
            this.btChangeScaleMax1.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.btChangeScaleMax1.Name = "btChangeScaleMax1";
            this.btChangeScaleMax1.Selected = false;
            this.btChangeScaleMax1.Size = new System.Drawing.Size(36, 24);
            this.btChangeScaleMax1.TabIndex = 21;
            this.btChangeScaleMax1.TabStop = false;
            this.btChangeScaleMax1.Text = "2";
            this.btChangeScaleMax1.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btChangeScaleMax1.UseVisualStyleBackColor = false;
            this.btChangeScaleMax1.Click += new System.EventHandler(this.btChangeScaleMax_Click);
            // 
            // btChangeScaleMax2
            // 
            this.btChangeScaleMax2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(255)))));
            this.btChangeScaleMax2.FlatAppearance.BorderSize = 0;
            this.btChangeScaleMax2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btChangeScaleMax2.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.btChangeScaleMax2.ForeColor = System.Drawing.Color.Black;
            this.btChangeScaleMax2.Location = new System.Drawing.Point(8, 201);
            this.btChangeScaleMax2.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.btChangeScaleMax2.Name = "btChangeScaleMax2";
            this.btChangeScaleMax2.Selected = false;
            this.btChangeScaleMax2.Size = new System.Drawing.Size(36, 24);
            this.btChangeScaleMax2.TabIndex = 21;
            this.btChangeScaleMax2.TabStop = false;
            this.btChangeScaleMax2.Text = "4";
            this.btChangeScaleMax2.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btChangeScaleMax2.UseVisualStyleBackColor = false;
            this.btChangeScaleMax2.Click += new System.EventHandler(this.btChangeScaleMax_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // btLtScroll
            // 
            this.btLtScroll.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(255)))));
            this.btLtScroll.FlatAppearance.BorderSize = 0;
            this.btLtScroll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btLtScroll.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.btLtScroll.ForeColor = System.Drawing.Color.Black;
            this.btLtScroll.Location = new System.Drawing.Point(348, 52);
            this.btLtScroll.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.btLtScroll.Name = "btLtScroll";
            this.btLtScroll.Selected = false;
            this.btLtScroll.Size = new System.Drawing.Size(80, 35);
            this.btLtScroll.TabIndex = 2;
            this.btLtScroll.TabStop = false;
            this.btLtScroll.Text = "Scroll";
            this.btLtScroll.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btLtScroll.UseVisualStyleBackColor = false;
            this.btLtScroll.Click += new System.EventHandler(this.btLtScroll_Click);
            // 
            // btLtZoom
            // 
            this.btLtZoom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(255)))));
            this.btLtZoom.FlatAppearance.BorderSize = 0;
            this.btLtZoom.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btLtZoom.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.btLtZoom.ForeColor = System.Drawing.Color.Black;
            this.btLtZoom.Location = new System.Drawing.Point(264, 52);
            this.btLtZoom.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.btLtZoom.Name = "btLtZoom";
            this.btLtZoom.Selected = false;
            this.btLtZoom.Size = new System.Drawing.Size(80, 35);
            this.btLtZoom.TabIndex = 2;
            this.btLtZoom.TabStop = false;
            this.btLtZoom.Text = "Zoom";
            this.btLtZoom.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btLtZoom.UseVisualStyleBackColor = false;
            this.btLtZoom.Click += new System.EventHandler(this.btLtZoom_Click);
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.label4.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(96, 32);
            this.label4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(332, 14);
            this.label4.TabIndex = 1;
            this.label4.Text = "Left button";
            // 
            // btLtPan
            // 
            this.btLtPan.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(255)))));
            this.btLtPan.FlatAppearance.BorderSize = 0;
            this.btLtPan.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btLtPan.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.btLtPan.ForeColor = System.Drawing.Color.Black;
            this.btLtPan.Location = new System.Drawing.Point(180, 52);
            this.btLtPan.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.btLtPan.Name = "btLtPan";
            this.btLtPan.Selected = false;
            this.btLtPan.Size = new System.Drawing.Size(80, 35);
            this.btLtPan.TabIndex = 0;
            this.btLtPan.TabStop = false;
            this.btLtPan.Text = "Pan";
            this.btLtPan.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btLtPan.UseVisualStyleBackColor = false;
            this.btLtPan.Click += new System.EventHandler(this.btLtPan_Click);
            // 
            // btRtNone
            // 
            this.btRtNone.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(255)))));
            this.btRtNone.FlatAppearance.BorderSize = 0;
            this.btRtNone.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btRtNone.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.btRtNone.ForeColor = System.Drawing.Color.Black;
            this.btRtNone.Location = new System.Drawing.Point(435, 52);
            this.btRtNone.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.btRtNone.Name = "btRtNone";
            this.btRtNone.Selected = false;
            this.btRtNone.Size = new System.Drawing.Size(80, 35);
            this.btRtNone.TabIndex = 0;
            this.btRtNone.Text = "None";
            this.btRtNone.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btRtNone.UseVisualStyleBackColor = false;
            this.btRtNone.Click += new System.EventHandler(this.btRtNone_Click);
            // 
            // btLtNone
            // 
            this.btLtNone.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(255)))));
            this.btLtNone.FlatAppearance.BorderSize = 0;
            this.btLtNone.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btLtNone.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.btLtNone.ForeColor = System.Drawing.Color.Black;
            this.btLtNone.Location = new System.Drawing.Point(96, 52);
            this.btLtNone.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.btLtNone.Name = "btLtNone";
            this.btLtNone.Selected = false;
            this.btLtNone.Size = new System.Drawing.Size(80, 35);
            this.btLtNone.TabIndex = 0;
            this.btLtNone.TabStop = false;
            this.btLtNone.Text = "None";
            this.btLtNone.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btLtNone.UseVisualStyleBackColor = false;
            this.btLtNone.Click += new System.EventHandler(this.btLtNone_Click);
            // 
            // btChangeScaleMax5
            // 
            this.btChangeScaleMax5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(255)))));
            this.btChangeScaleMax5.FlatAppearance.BorderSize = 0;
            this.btChangeScaleMax5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btChangeScaleMax5.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.btChangeScaleMax5.ForeColor = System.Drawing.Color.Black;
            this.btChangeScaleMax5.Location = new System.Drawing.Point(52, 143);
            this.btChangeScaleMax5.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.btChangeScaleMax5.Name = "btChangeScaleMax5";
            this.btChangeScaleMax5.Selected = false;
            this.btChangeScaleMax5.Size = new System.Drawing.Size(36, 24);
            this.btChangeScaleMax5.TabIndex = 21;
            this.btChangeScaleMax5.TabStop = false;
            this.btChangeScaleMax5.Text = "10";
            this.btChangeScaleMax5.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btChangeScaleMax5.UseVisualStyleBackColor = false;
            this.btChangeScaleMax5.Click += new System.EventHandler(this.btChangeScaleMax_Click);
            // 
            // btRtPan
            // 
            this.btRtPan.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(255)))));
            this.btRtPan.FlatAppearance.BorderSize = 0;
            this.btRtPan.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btRtPan.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.btRtPan.ForeColor = System.Drawing.Color.Black;
            this.btRtPan.Location = new System.Drawing.Point(519, 52);
            this.btRtPan.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.btRtPan.Name = "btRtPan";
            this.btRtPan.Selected = false;
            this.btRtPan.Size = new System.Drawing.Size(80, 35);
            this.btRtPan.TabIndex = 0;
            this.btRtPan.TabStop = false;
            this.btRtPan.Text = "Pan";
            this.btRtPan.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btRtPan.UseVisualStyleBackColor = false;
            this.btRtPan.Click += new System.EventHandler(this.btRtPan_Click);
            // 
            // btRtZoom
            // 
            this.btRtZoom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(255)))));
            this.btRtZoom.FlatAppearance.BorderSize = 0;
            this.btRtZoom.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btRtZoom.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.btRtZoom.ForeColor = System.Drawing.Color.Black;
            this.btRtZoom.Location = new System.Drawing.Point(603, 52);
            this.btRtZoom.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.btRtZoom.Name = "btRtZoom";
            this.btRtZoom.Selected = false;
            this.btRtZoom.Size = new System.Drawing.Size(80, 35);
            this.btRtZoom.TabIndex = 2;
            this.btRtZoom.TabStop = false;
            this.btRtZoom.Text = "Zoom";
            this.btRtZoom.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btRtZoom.UseVisualStyleBackColor = false;
            this.btRtZoom.Click += new System.EventHandler(this.btRtZoom_Click);
            // 
            // btRtScroll
            // 
            this.btRtScroll.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(255)))));
            this.btRtScroll.FlatAppearance.BorderSize = 0;
            this.btRtScroll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btRtScroll.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.btRtScroll.ForeColor = System.Drawing.Color.Black;
            this.btRtScroll.Location = new System.Drawing.Point(687, 52);
            this.btRtScroll.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.btRtScroll.Name = "btRtScroll";
            this.btRtScroll.Selected = false;
            this.btRtScroll.Size = new System.Drawing.Size(80, 35);
            this.btRtScroll.TabIndex = 2;
            this.btRtScroll.TabStop = false;
            this.btRtScroll.Text = "Scroll";
            this.btRtScroll.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btRtScroll.UseVisualStyleBackColor = false;
            this.btRtScroll.Click += new System.EventHandler(this.btRtScroll_Click);
            // 
            // btChangeScaleMax6
            // 
            this.btChangeScaleMax6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(255)))));
            this.btChangeScaleMax6.FlatAppearance.BorderSize = 0;
            this.btChangeScaleMax6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btChangeScaleMax6.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.btChangeScaleMax6.ForeColor = System.Drawing.Color.Black;
            this.btChangeScaleMax6.Location = new System.Drawing.Point(8, 143);
            this.btChangeScaleMax6.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.btChangeScaleMax6.Name = "btChangeScaleMax6";
            this.btChangeScaleMax6.Selected = false;
            this.btChangeScaleMax6.Size = new System.Drawing.Size(36, 24);
            this.btChangeScaleMax6.TabIndex = 21;
            this.btChangeScaleMax6.TabStop = false;
            this.btChangeScaleMax6.Text = "12";
            this.btChangeScaleMax6.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btChangeScaleMax6.UseVisualStyleBackColor = false;
            this.btChangeScaleMax6.Click += new System.EventHandler(this.btChangeScaleMax_Click);
            // 
            // btCTother
            // 
            this.btCTother.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(255)))));
            this.btCTother.FlatAppearance.BorderSize = 0;
            this.btCTother.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btCTother.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.btCTother.ForeColor = System.Drawing.Color.Black;
            this.btCTother.Location = new System.Drawing.Point(7, 353);
            this.btCTother.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.btCTother.Name = "btCTother";
            this.btCTother.Selected = false;
            this.btCTother.Size = new System.Drawing.Size(80, 24);
            this.btCTother.TabIndex = 21;
            this.btCTother.TabStop = false;
            this.btCTother.Text = "Other";
            this.btCTother.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btCTother.UseVisualStyleBackColor = false;
            this.btCTother.Click += new System.EventHandler(this.btCTother_Click);
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.label5.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(435, 32);
            this.label5.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(332, 14);
            this.label5.TabIndex = 1;
            this.label5.Text = "Right button";
            // 
            // mprPanelA3
            // 
            this.mprPanelA3.FovCenterX = 0;
            this.mprPanelA3.FovCenterY = 0;
            this.mprPanelA3.FovCenterZ = 0;
            this.mprPanelA3.Location = new System.Drawing.Point(159, 16);
            this.mprPanelA3.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.mprPanelA3.Name = "mprPanelA3";
            this.mprPanelA3.Size = new System.Drawing.Size(50, 50);
            this.mprPanelA3.TabIndex = 22;
            this.mprPanelA3.MouseClick += new System.Windows.Forms.MouseEventHandler(this.mprPanel_MouseClick);
            this.mprPanelA3.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.mprPanel_MouseDoubleClick);
            this.mprPanelA3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mprPanel_MouseDown);
            this.mprPanelA3.MouseEnter += new System.EventHandler(this.mprPanel_MouseEnter);
            this.mprPanelA3.MouseLeave += new System.EventHandler(this.mprPanel_MouseLeave);
            this.mprPanelA3.MouseMove += new System.Windows.Forms.MouseEventHandler(this.mprPanel_MouseMove);
            this.mprPanelA3.MouseUp += new System.Windows.Forms.MouseEventHandler(this.mprPanel_MouseUp);
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.label8.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(8, 95);
            this.label8.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(80, 14);
            this.label8.TabIndex = 1;
            this.label8.Text = "SUV Scale";
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.label1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(8, 231);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 14);
            this.label1.TabIndex = 1;
            this.label1.Text = "CT window";
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.label3.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(8, 391);
            this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(80, 14);
            this.label3.TabIndex = 1;
            this.label3.Text = "Brend rate";
            // 
            // label10
            // 
            this.label10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.label10.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new System.Drawing.Point(5, 459);
            this.label10.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(80, 31);
            this.label10.TabIndex = 1;
            this.label10.Text = "Ellipsoid Size x,y,z mm";
            // 
            // btSphereDiameter1
            // 
            this.btSphereDiameter1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(255)))));
            this.btSphereDiameter1.FlatAppearance.BorderSize = 0;
            this.btSphereDiameter1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btSphereDiameter1.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.btSphereDiameter1.ForeColor = System.Drawing.Color.Black;
            this.btSphereDiameter1.Location = new System.Drawing.Point(5, 566);
            this.btSphereDiameter1.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.btSphereDiameter1.Name = "btSphereDiameter1";
            this.btSphereDiameter1.Selected = false;
            this.btSphereDiameter1.Size = new System.Drawing.Size(36, 24);
            this.btSphereDiameter1.TabIndex = 21;
            this.btSphereDiameter1.TabStop = false;
            this.btSphereDiameter1.Text = "10";
            this.btSphereDiameter1.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btSphereDiameter1.UseVisualStyleBackColor = false;
            this.btSphereDiameter1.Click += new System.EventHandler(this.btChangeSphereDiameter_Click);
            // 
            // btSphereDiameter2
            // 
            this.btSphereDiameter2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(255)))));
            this.btSphereDiameter2.FlatAppearance.BorderSize = 0;
            this.btSphereDiameter2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btSphereDiameter2.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.btSphereDiameter2.ForeColor = System.Drawing.Color.Black;
            this.btSphereDiameter2.Location = new System.Drawing.Point(49, 566);
            this.btSphereDiameter2.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.btSphereDiameter2.Name = "btSphereDiameter2";
            this.btSphereDiameter2.Selected = false;
            this.btSphereDiameter2.Size = new System.Drawing.Size(36, 24);
            this.btSphereDiameter2.TabIndex = 21;
            this.btSphereDiameter2.TabStop = false;
            this.btSphereDiameter2.Text = "20";
            this.btSphereDiameter2.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btSphereDiameter2.UseVisualStyleBackColor = false;
            this.btSphereDiameter2.Click += new System.EventHandler(this.btChangeSphereDiameter_Click);
            // 
            // btPlaceSphere
            // 
            this.btPlaceSphere.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(255)))));
            this.btPlaceSphere.FlatAppearance.BorderSize = 0;
            this.btPlaceSphere.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btPlaceSphere.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.btPlaceSphere.ForeColor = System.Drawing.Color.Black;
            this.btPlaceSphere.Location = new System.Drawing.Point(8, 32);
            this.btPlaceSphere.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.btPlaceSphere.Name = "btPlaceSphere";
            this.btPlaceSphere.Selected = false;
            this.btPlaceSphere.Size = new System.Drawing.Size(80, 55);
            this.btPlaceSphere.TabIndex = 0;
            this.btPlaceSphere.TabStop = false;
            this.btPlaceSphere.Text = "Place Ellipsoid";
            this.btPlaceSphere.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btPlaceSphere.UseVisualStyleBackColor = false;
            this.btPlaceSphere.Click += new System.EventHandler(this.miNewSphericalRoi_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                        | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitContainer1.Location = new System.Drawing.Point(97, 94);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.panel1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.lvRoi);
            this.splitContainer1.Panel2MinSize = 0;
            this.splitContainer1.Size = new System.Drawing.Size(1291, 710);
            this.splitContainer1.SplitterDistance = 1103;
            this.splitContainer1.SplitterWidth = 10;
            this.splitContainer1.TabIndex = 24;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.mprPanelA1);
            this.panel1.Controls.Add(this.mprPanelS4);
            this.panel1.Controls.Add(this.mprPanelS3);
            this.panel1.Controls.Add(this.mprPanelS2);
            this.panel1.Controls.Add(this.mprPanelC1);
            this.panel1.Controls.Add(this.mprPanelA4);
            this.panel1.Controls.Add(this.mprPanelA3);
            this.panel1.Controls.Add(this.mipPanel2);
            this.panel1.Controls.Add(this.mipPanel1);
            this.panel1.Controls.Add(this.mprPanelS1);
            this.panel1.Controls.Add(this.mprPanelC4);
            this.panel1.Controls.Add(this.mprPanelC3);
            this.panel1.Controls.Add(this.mprPanelC2);
            this.panel1.Controls.Add(this.mprPanelA2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1101, 708);
            this.panel1.TabIndex = 24;
            this.panel1.SizeChanged += new System.EventHandler(this.panel1_SizeChanged);
            // 
            // mprPanelS4
            // 
            this.mprPanelS4.FovCenterX = 0;
            this.mprPanelS4.FovCenterY = 0;
            this.mprPanelS4.FovCenterZ = 0;
            this.mprPanelS4.Location = new System.Drawing.Point(89, 216);
            this.mprPanelS4.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.mprPanelS4.Name = "mprPanelS4";
            this.mprPanelS4.Size = new System.Drawing.Size(50, 50);
            this.mprPanelS4.TabIndex = 22;
            this.mprPanelS4.MouseClick += new System.Windows.Forms.MouseEventHandler(this.mprPanel_MouseClick);
            this.mprPanelS4.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.mprPanel_MouseDoubleClick);
            this.mprPanelS4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mprPanel_MouseDown);
            this.mprPanelS4.MouseEnter += new System.EventHandler(this.mprPanel_MouseEnter);
            this.mprPanelS4.MouseLeave += new System.EventHandler(this.mprPanel_MouseLeave);
            this.mprPanelS4.MouseMove += new System.Windows.Forms.MouseEventHandler(this.mprPanel_MouseMove);
            this.mprPanelS4.MouseUp += new System.Windows.Forms.MouseEventHandler(this.mprPanel_MouseUp);
            // 
            // mprPanelS3
            // 
            this.mprPanelS3.FovCenterX = 0;
            this.mprPanelS3.FovCenterY = 0;
            this.mprPanelS3.FovCenterZ = 0;
            this.mprPanelS3.Location = new System.Drawing.Point(89, 152);
            this.mprPanelS3.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.mprPanelS3.Name = "mprPanelS3";
            this.mprPanelS3.Size = new System.Drawing.Size(50, 50);
            this.mprPanelS3.TabIndex = 22;
            this.mprPanelS3.MouseClick += new System.Windows.Forms.MouseEventHandler(this.mprPanel_MouseClick);
            this.mprPanelS3.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.mprPanel_MouseDoubleClick);
            this.mprPanelS3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mprPanel_MouseDown);
            this.mprPanelS3.MouseEnter += new System.EventHandler(this.mprPanel_MouseEnter);
            this.mprPanelS3.MouseLeave += new System.EventHandler(this.mprPanel_MouseLeave);
            this.mprPanelS3.MouseMove += new System.Windows.Forms.MouseEventHandler(this.mprPanel_MouseMove);
            this.mprPanelS3.MouseUp += new System.Windows.Forms.MouseEventHandler(this.mprPanel_MouseUp);
            // 
            // mprPanelA4
            // 
            this.mprPanelA4.FovCenterX = 0;
            this.mprPanelA4.FovCenterY = 0;
            this.mprPanelA4.FovCenterZ = 0;
            this.mprPanelA4.Location = new System.Drawing.Point(159, 84);
            this.mprPanelA4.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.mprPanelA4.Name = "mprPanelA4";
            this.mprPanelA4.Size = new System.Drawing.Size(50, 50);
            this.mprPanelA4.TabIndex = 22;
            this.mprPanelA4.MouseClick += new System.Windows.Forms.MouseEventHandler(this.mprPanel_MouseClick);
            this.mprPanelA4.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.mprPanel_MouseDoubleClick);
            this.mprPanelA4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mprPanel_MouseDown);
            this.mprPanelA4.MouseEnter += new System.EventHandler(this.mprPanel_MouseEnter);
            this.mprPanelA4.MouseLeave += new System.EventHandler(this.mprPanel_MouseLeave);
            this.mprPanelA4.MouseMove += new System.Windows.Forms.MouseEventHandler(this.mprPanel_MouseMove);
            this.mprPanelA4.MouseUp += new System.Windows.Forms.MouseEventHandler(this.mprPanel_MouseUp);
            // 
            // mipPanel2
            // 
            this.mipPanel2.FovCenterX = 0;
            this.mipPanel2.FovCenterY = 0;
            this.mipPanel2.FovCenterZ = 0;
            this.mipPanel2.Location = new System.Drawing.Point(220, 84);
            this.mipPanel2.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.mipPanel2.Name = "mipPanel2";
            this.mipPanel2.Size = new System.Drawing.Size(50, 50);
            this.mipPanel2.TabIndex = 23;
            this.mipPanel2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.mprPanel_MouseClick);
            this.mipPanel2.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.mprPanel_MouseDoubleClick);
            this.mipPanel2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mprPanel_MouseDown);
            this.mipPanel2.MouseEnter += new System.EventHandler(this.mprPanel_MouseEnter);
            this.mipPanel2.MouseLeave += new System.EventHandler(this.mprPanel_MouseLeave);
            this.mipPanel2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.mprPanel_MouseMove);
            // 
            // mprPanelC4
            // 
            this.mprPanelC4.FovCenterX = 0;
            this.mprPanelC4.FovCenterY = 0;
            this.mprPanelC4.FovCenterZ = 0;
            this.mprPanelC4.Location = new System.Drawing.Point(29, 210);
            this.mprPanelC4.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.mprPanelC4.Name = "mprPanelC4";
            this.mprPanelC4.Size = new System.Drawing.Size(50, 50);
            this.mprPanelC4.TabIndex = 22;
            this.mprPanelC4.MouseClick += new System.Windows.Forms.MouseEventHandler(this.mprPanel_MouseClick);
            this.mprPanelC4.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.mprPanel_MouseDoubleClick);
            this.mprPanelC4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mprPanel_MouseDown);
            this.mprPanelC4.MouseEnter += new System.EventHandler(this.mprPanel_MouseEnter);
            this.mprPanelC4.MouseLeave += new System.EventHandler(this.mprPanel_MouseLeave);
            this.mprPanelC4.MouseMove += new System.Windows.Forms.MouseEventHandler(this.mprPanel_MouseMove);
            this.mprPanelC4.MouseUp += new System.Windows.Forms.MouseEventHandler(this.mprPanel_MouseUp);
            // 
            // mprPanelC3
            // 
            this.mprPanelC3.FovCenterX = 0;
            this.mprPanelC3.FovCenterY = 0;
            this.mprPanelC3.FovCenterZ = 0;
            this.mprPanelC3.Location = new System.Drawing.Point(29, 152);
            this.mprPanelC3.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.mprPanelC3.Name = "mprPanelC3";
            this.mprPanelC3.Size = new System.Drawing.Size(50, 50);
            this.mprPanelC3.TabIndex = 22;
            this.mprPanelC3.MouseClick += new System.Windows.Forms.MouseEventHandler(this.mprPanel_MouseClick);
            this.mprPanelC3.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.mprPanel_MouseDoubleClick);
            this.mprPanelC3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mprPanel_MouseDown);
            this.mprPanelC3.MouseEnter += new System.EventHandler(this.mprPanel_MouseEnter);
            this.mprPanelC3.MouseLeave += new System.EventHandler(this.mprPanel_MouseLeave);
            this.mprPanelC3.MouseMove += new System.Windows.Forms.MouseEventHandler(this.mprPanel_MouseMove);
            this.mprPanelC3.MouseUp += new System.Windows.Forms.MouseEventHandler(this.mprPanel_MouseUp);
            // 
            // lvRoi
            // 
            this.lvRoi.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader10,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader11,
            this.columnHeader12,
            this.columnHeader6,
            this.columnHeader9,
            this.columnHeader8,
            this.columnHeader7});
            this.lvRoi.ContextMenuStrip = this.cmListViewSphere;
            this.lvRoi.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvRoi.FullRowSelect = true;
            this.lvRoi.Location = new System.Drawing.Point(0, 0);
            this.lvRoi.Name = "lvRoi";
            this.lvRoi.Size = new System.Drawing.Size(176, 708);
            this.lvRoi.TabIndex = 0;
            this.lvRoi.UseCompatibleStateImageBehavior = false;
            this.lvRoi.View = System.Windows.Forms.View.Details;
            this.lvRoi.SelectedIndexChanged += new System.EventHandler(this.lvRoi_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "ID";
            this.columnHeader1.Width = 50;
            // 
            // columnHeader10
            // 
            this.columnHeader10.Text = "Type";
            this.columnHeader10.Width = 20;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Max";
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Mean";
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "SD";
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "AxisX(mm)";
            // 
            // columnHeader11
            // 
            this.columnHeader11.Text = "AxisY(mm)";
            // 
            // columnHeader12
            // 
            this.columnHeader12.Text = "AxisZ(mm)";
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "CenterX(mm)";
            // 
            // columnHeader9
            // 
            this.columnHeader9.Text = "CenterY(mm)";
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "CenterZ(mm)";
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "Volume(ml)";
            // 
            // cmListViewSphere
            // 
            this.cmListViewSphere.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miListViewRoiToClipboard,
            this.miLvroiUpdate,
            this.toolStripSeparator2,
            this.cmThisIsTumor,
            this.cmThisIsBrain,
            this.cmThisIsLiver,
            this.cmThisIsBloodPool,
            this.cmThisIsBladder,
            this.cmThisIsNonspecific,
            this.toolStripSeparator3,
            this.cmEditSphere,
            this.cmDeleteSphere});
            this.cmListViewSphere.Name = "contextMenuStrip1";
            this.cmListViewSphere.Size = new System.Drawing.Size(179, 236);
            this.cmListViewSphere.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // miListViewRoiToClipboard
            // 
            this.miListViewRoiToClipboard.Name = "miListViewRoiToClipboard";
            this.miListViewRoiToClipboard.Size = new System.Drawing.Size(178, 22);
            this.miListViewRoiToClipboard.Text = "Clipboard";
            this.miListViewRoiToClipboard.Click += new System.EventHandler(this.miListViewRoiToClipboard_Click);
            // 
            // miLvroiUpdate
            // 
            this.miLvroiUpdate.Name = "miLvroiUpdate";
            this.miLvroiUpdate.Size = new System.Drawing.Size(178, 22);
            this.miLvroiUpdate.Text = "Update";
            this.miLvroiUpdate.Click += new System.EventHandler(this.miLvroiUpdate_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(175, 6);
            // 
            // cmThisIsTumor
            // 
            this.cmThisIsTumor.Name = "cmThisIsTumor";
            this.cmThisIsTumor.Size = new System.Drawing.Size(178, 22);
            this.cmThisIsTumor.Text = "This is Tumor";
            this.cmThisIsTumor.Click += new System.EventHandler(this.cmThisIsTumor_Click);
            // 
            // cmThisIsBrain
            // 
            this.cmThisIsBrain.Name = "cmThisIsBrain";
            this.cmThisIsBrain.Size = new System.Drawing.Size(178, 22);
            this.cmThisIsBrain.Text = "This is Brain";
            this.cmThisIsBrain.Click += new System.EventHandler(this.cmThisIsBrain_Click);
            // 
            // cmThisIsLiver
            // 
            this.cmThisIsLiver.Name = "cmThisIsLiver";
            this.cmThisIsLiver.Size = new System.Drawing.Size(178, 22);
            this.cmThisIsLiver.Text = "This is Liver";
            this.cmThisIsLiver.Click += new System.EventHandler(this.cmThisIsLiver_Click);
            // 
            // cmThisIsBloodPool
            // 
            this.cmThisIsBloodPool.Name = "cmThisIsBloodPool";
            this.cmThisIsBloodPool.Size = new System.Drawing.Size(178, 22);
            this.cmThisIsBloodPool.Text = "This is Blood Pool";
            this.cmThisIsBloodPool.Click += new System.EventHandler(this.cmThisIsBloodPool_Click);
            // 
            // cmThisIsBladder
            // 
            this.cmThisIsBladder.Name = "cmThisIsBladder";
            this.cmThisIsBladder.Size = new System.Drawing.Size(178, 22);
            this.cmThisIsBladder.Text = "This is Bladder";
            this.cmThisIsBladder.Click += new System.EventHandler(this.cmThisIsBladder_Click);
            // 
            // cmThisIsNonspecific
            // 
            this.cmThisIsNonspecific.Name = "cmThisIsNonspecific";
            this.cmThisIsNonspecific.Size = new System.Drawing.Size(178, 22);
            this.cmThisIsNonspecific.Text = "This is Non-specific";
            this.cmThisIsNonspecific.Click += new System.EventHandler(this.cmThisIsNonspecific_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(175, 6);
            // 
            // cmEditSphere
            // 
            this.cmEditSphere.Name = "cmEditSphere";
            this.cmEditSphere.Size = new System.Drawing.Size(178, 22);
            this.cmEditSphere.Text = "Edit";
            // 
            // cmDeleteSphere
            // 
            this.cmDeleteSphere.Name = "cmDeleteSphere";
            this.cmDeleteSphere.Size = new System.Drawing.Size(178, 22);
            this.cmDeleteSphere.Text = "Delete";
            this.cmDeleteSphere.Click += new System.EventHandler(this.cmDeleteSphere_Click);
            // 
            // btSphereDiameter3
            // 
            this.btSphereDiameter3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(255)))));
            this.btSphereDiameter3.FlatAppearance.BorderSize = 0;
            this.btSphereDiameter3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btSphereDiameter3.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.btSphereDiameter3.ForeColor = System.Drawing.Color.Black;
            this.btSphereDiameter3.Location = new System.Drawing.Point(5, 598);
            this.btSphereDiameter3.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.btSphereDiameter3.Name = "btSphereDiameter3";
            this.btSphereDiameter3.Selected = false;
            this.btSphereDiameter3.Size = new System.Drawing.Size(36, 24);
            this.btSphereDiameter3.TabIndex = 21;
            this.btSphereDiameter3.TabStop = false;
            this.btSphereDiameter3.Text = "30";
            this.btSphereDiameter3.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btSphereDiameter3.UseVisualStyleBackColor = false;
            this.btSphereDiameter3.Click += new System.EventHandler(this.btChangeSphereDiameter_Click);
            // 
            // btSphereDiameter4
            // 
            this.btSphereDiameter4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(255)))));
            this.btSphereDiameter4.FlatAppearance.BorderSize = 0;
            this.btSphereDiameter4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btSphereDiameter4.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.btSphereDiameter4.ForeColor = System.Drawing.Color.Black;
            this.btSphereDiameter4.Location = new System.Drawing.Point(49, 598);
            this.btSphereDiameter4.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.btSphereDiameter4.Name = "btSphereDiameter4";
            this.btSphereDiameter4.Selected = false;
            this.btSphereDiameter4.Size = new System.Drawing.Size(36, 24);
            this.btSphereDiameter4.TabIndex = 21;
            this.btSphereDiameter4.TabStop = false;
            this.btSphereDiameter4.Text = "40";
            this.btSphereDiameter4.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btSphereDiameter4.UseVisualStyleBackColor = false;
            this.btSphereDiameter4.Click += new System.EventHandler(this.btChangeSphereDiameter_Click);
            // 
            // tmrMip
            // 
            this.tmrMip.Interval = 1;
            this.tmrMip.Tick += new System.EventHandler(this.tmrMip_Tick);
            // 
            // btSphereDiameter5
            // 
            this.btSphereDiameter5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(255)))));
            this.btSphereDiameter5.FlatAppearance.BorderSize = 0;
            this.btSphereDiameter5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btSphereDiameter5.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.btSphereDiameter5.ForeColor = System.Drawing.Color.Black;
            this.btSphereDiameter5.Location = new System.Drawing.Point(5, 630);
            this.btSphereDiameter5.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.btSphereDiameter5.Name = "btSphereDiameter5";
            this.btSphereDiameter5.Selected = false;
            this.btSphereDiameter5.Size = new System.Drawing.Size(36, 24);
            this.btSphereDiameter5.TabIndex = 21;
            this.btSphereDiameter5.TabStop = false;
            this.btSphereDiameter5.Text = "50";
            this.btSphereDiameter5.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btSphereDiameter5.UseVisualStyleBackColor = false;
            this.btSphereDiameter5.Click += new System.EventHandler(this.btChangeSphereDiameter_Click);
            // 
            // btSphereDiameter6
            // 
            this.btSphereDiameter6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(255)))));
            this.btSphereDiameter6.FlatAppearance.BorderSize = 0;
            this.btSphereDiameter6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btSphereDiameter6.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.btSphereDiameter6.ForeColor = System.Drawing.Color.Black;
            this.btSphereDiameter6.Location = new System.Drawing.Point(49, 630);
            this.btSphereDiameter6.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.btSphereDiameter6.Name = "btSphereDiameter6";
            this.btSphereDiameter6.Selected = false;
            this.btSphereDiameter6.Size = new System.Drawing.Size(36, 24);
            this.btSphereDiameter6.TabIndex = 21;
            this.btSphereDiameter6.TabStop = false;
            this.btSphereDiameter6.Text = "60";
            this.btSphereDiameter6.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btSphereDiameter6.UseVisualStyleBackColor = false;
            this.btSphereDiameter6.Click += new System.EventHandler(this.btChangeSphereDiameter_Click);
            // 
            // btAxisYdec
            // 
            this.btAxisYdec.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(255)))));
            this.btAxisYdec.FlatAppearance.BorderSize = 0;
            this.btAxisYdec.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btAxisYdec.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btAxisYdec.ForeColor = System.Drawing.Color.Black;
            this.btAxisYdec.Location = new System.Drawing.Point(5, 515);
            this.btAxisYdec.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.btAxisYdec.Name = "btAxisYdec";
            this.btAxisYdec.Selected = false;
            this.btAxisYdec.Size = new System.Drawing.Size(20, 22);
            this.btAxisYdec.TabIndex = 21;
            this.btAxisYdec.TabStop = false;
            this.btAxisYdec.Text = "<";
            this.btAxisYdec.UseVisualStyleBackColor = false;
            this.btAxisYdec.Click += new System.EventHandler(this.btAxisYdec_Click);
            // 
            // tbAxisY
            // 
            this.tbAxisY.Font = new System.Drawing.Font("Lucida Console", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbAxisY.Location = new System.Drawing.Point(25, 517);
            this.tbAxisY.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.tbAxisY.Name = "tbAxisY";
            this.tbAxisY.ReadOnly = true;
            this.tbAxisY.Size = new System.Drawing.Size(40, 19);
            this.tbAxisY.TabIndex = 22;
            this.tbAxisY.Text = "30.0";
            this.tbAxisY.Click += new System.EventHandler(this.tbAxisY_Click);
            // 
            // btAxisYinc
            // 
            this.btAxisYinc.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(255)))));
            this.btAxisYinc.FlatAppearance.BorderSize = 0;
            this.btAxisYinc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btAxisYinc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btAxisYinc.ForeColor = System.Drawing.Color.Black;
            this.btAxisYinc.Location = new System.Drawing.Point(65, 515);
            this.btAxisYinc.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.btAxisYinc.Name = "btAxisYinc";
            this.btAxisYinc.Selected = false;
            this.btAxisYinc.Size = new System.Drawing.Size(20, 22);
            this.btAxisYinc.TabIndex = 21;
            this.btAxisYinc.TabStop = false;
            this.btAxisYinc.Text = ">";
            this.btAxisYinc.UseVisualStyleBackColor = false;
            this.btAxisYinc.Click += new System.EventHandler(this.btAxisYinc_Click);
            // 
            // btAxisXinc
            // 
            this.btAxisXinc.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(255)))));
            this.btAxisXinc.FlatAppearance.BorderSize = 0;
            this.btAxisXinc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btAxisXinc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btAxisXinc.ForeColor = System.Drawing.Color.Black;
            this.btAxisXinc.Location = new System.Drawing.Point(65, 491);
            this.btAxisXinc.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.btAxisXinc.Name = "btAxisXinc";
            this.btAxisXinc.Selected = false;
            this.btAxisXinc.Size = new System.Drawing.Size(20, 22);
            this.btAxisXinc.TabIndex = 21;
            this.btAxisXinc.TabStop = false;
            this.btAxisXinc.Text = ">";
            this.btAxisXinc.UseVisualStyleBackColor = false;
            this.btAxisXinc.Click += new System.EventHandler(this.btAxisXinc_Click);
            // 
            // btAxisXdec
            // 
            this.btAxisXdec.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(255)))));
            this.btAxisXdec.FlatAppearance.BorderSize = 0;
            this.btAxisXdec.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btAxisXdec.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btAxisXdec.ForeColor = System.Drawing.Color.Black;
            this.btAxisXdec.Location = new System.Drawing.Point(5, 491);
            this.btAxisXdec.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.btAxisXdec.Name = "btAxisXdec";
            this.btAxisXdec.Selected = false;
            this.btAxisXdec.Size = new System.Drawing.Size(20, 22);
            this.btAxisXdec.TabIndex = 21;
            this.btAxisXdec.TabStop = false;
            this.btAxisXdec.Text = "<";
            this.btAxisXdec.UseVisualStyleBackColor = false;
            this.btAxisXdec.Click += new System.EventHandler(this.btAxisXdec_Click);
            // 
            // tbAxisX
            // 
            this.tbAxisX.Font = new System.Drawing.Font("Lucida Console", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbAxisX.Location = new System.Drawing.Point(25, 493);
            this.tbAxisX.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.tbAxisX.Name = "tbAxisX";
            this.tbAxisX.ReadOnly = true;
            this.tbAxisX.Size = new System.Drawing.Size(40, 19);
            this.tbAxisX.TabIndex = 22;
            this.tbAxisX.Text = "30.0";
            this.tbAxisX.Click += new System.EventHandler(this.tbAxisX_Click);
            // 
            // btAxisZinc
            // 
            this.btAxisZinc.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(255)))));
            this.btAxisZinc.FlatAppearance.BorderSize = 0;
            this.btAxisZinc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btAxisZinc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btAxisZinc.ForeColor = System.Drawing.Color.Black;
            this.btAxisZinc.Location = new System.Drawing.Point(65, 539);
            this.btAxisZinc.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.btAxisZinc.Name = "btAxisZinc";
            this.btAxisZinc.Selected = false;
            this.btAxisZinc.Size = new System.Drawing.Size(20, 22);
            this.btAxisZinc.TabIndex = 21;
            this.btAxisZinc.TabStop = false;
            this.btAxisZinc.Text = ">";
            this.btAxisZinc.UseVisualStyleBackColor = false;
            this.btAxisZinc.Click += new System.EventHandler(this.btAxisZinc_Click);
            // 
            // btAxisZdec
            // 
            this.btAxisZdec.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(255)))));
            this.btAxisZdec.FlatAppearance.BorderSize = 0;
            this.btAxisZdec.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btAxisZdec.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btAxisZdec.ForeColor = System.Drawing.Color.Black;
            this.btAxisZdec.Location = new System.Drawing.Point(5, 539);
            this.btAxisZdec.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.btAxisZdec.Name = "btAxisZdec";
            this.btAxisZdec.Selected = false;
            this.btAxisZdec.Size = new System.Drawing.Size(20, 22);
            this.btAxisZdec.TabIndex = 21;
            this.btAxisZdec.TabStop = false;
            this.btAxisZdec.Text = "<";
            this.btAxisZdec.UseVisualStyleBackColor = false;
            this.btAxisZdec.Click += new System.EventHandler(this.btAxisZdec_Click);
            // 
            // tbAxisZ
            // 
            this.tbAxisZ.Font = new System.Drawing.Font("Lucida Console", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbAxisZ.Location = new System.Drawing.Point(25, 541);
            this.tbAxisZ.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.tbAxisZ.Name = "tbAxisZ";
            this.tbAxisZ.ReadOnly = true;
            this.tbAxisZ.Size = new System.Drawing.Size(40, 19);
            this.tbAxisZ.TabIndex = 22;
            this.tbAxisZ.Text = "30.0";
            this.tbAxisZ.Click += new System.EventHandler(this.tbAxisZ_Click);
            this.tbAxisZ.TextChanged += new System.EventHandler(this.tbAxisZ_TextChanged);
            // 
            // btSphereDiameter7
            // 
            this.btSphereDiameter7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(255)))));
            this.btSphereDiameter7.FlatAppearance.BorderSize = 0;
            this.btSphereDiameter7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btSphereDiameter7.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.btSphereDiameter7.ForeColor = System.Drawing.Color.Black;
            this.btSphereDiameter7.Location = new System.Drawing.Point(6, 662);
            this.btSphereDiameter7.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.btSphereDiameter7.Name = "btSphereDiameter7";
            this.btSphereDiameter7.Selected = false;
            this.btSphereDiameter7.Size = new System.Drawing.Size(36, 24);
            this.btSphereDiameter7.TabIndex = 21;
            this.btSphereDiameter7.TabStop = false;
            this.btSphereDiameter7.Text = "70";
            this.btSphereDiameter7.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btSphereDiameter7.UseVisualStyleBackColor = false;
            this.btSphereDiameter7.Click += new System.EventHandler(this.btChangeSphereDiameter_Click);
            // 
            // btSphereDiameter8
            // 
            this.btSphereDiameter8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(255)))));
            this.btSphereDiameter8.FlatAppearance.BorderSize = 0;
            this.btSphereDiameter8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btSphereDiameter8.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.btSphereDiameter8.ForeColor = System.Drawing.Color.Black;
            this.btSphereDiameter8.Location = new System.Drawing.Point(49, 662);
            this.btSphereDiameter8.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.btSphereDiameter8.Name = "btSphereDiameter8";
            this.btSphereDiameter8.Selected = false;
            this.btSphereDiameter8.Size = new System.Drawing.Size(36, 24);
            this.btSphereDiameter8.TabIndex = 21;
            this.btSphereDiameter8.TabStop = false;
            this.btSphereDiameter8.Text = "80";
            this.btSphereDiameter8.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btSphereDiameter8.UseVisualStyleBackColor = false;
            this.btSphereDiameter8.Click += new System.EventHandler(this.btChangeSphereDiameter_Click);
            // 
            // PetCtForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1394, 809);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.tbPetScaleMax);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.tbBrendRate);
            this.Controls.Add(this.tbAxisY);
            this.Controls.Add(this.tbAxisZ);
            this.Controls.Add(this.tbAxisX);
            this.Controls.Add(this.btChangeScaleMax6);
            this.Controls.Add(this.btChangeScaleMax5);
            this.Controls.Add(this.btChangeScaleMax4);
            this.Controls.Add(this.btRtScroll);
            this.Controls.Add(this.btChangeScaleMax3);
            this.Controls.Add(this.btCTother);
            this.Controls.Add(this.btCTbone);
            this.Controls.Add(this.btLtZoom);
            this.Controls.Add(this.btCTlung);
            this.Controls.Add(this.btCtDefault);
            this.Controls.Add(this.btSphereDiameter4);
            this.Controls.Add(this.btSphereDiameter3);
            this.Controls.Add(this.btSphereDiameter5);
            this.Controls.Add(this.btSphereDiameter6);
            this.Controls.Add(this.btSphereDiameter7);
            this.Controls.Add(this.btSphereDiameter8);
            this.Controls.Add(this.btSphereDiameter2);
            this.Controls.Add(this.btSphereDiameter1);
            this.Controls.Add(this.btAxisZdec);
            this.Controls.Add(this.btAxisYdec);
            this.Controls.Add(this.btAxisXdec);
            this.Controls.Add(this.btChangeScaleMax1);
            this.Controls.Add(this.btAxisYinc);
            this.Controls.Add(this.btAxisZinc);
            this.Controls.Add(this.btAxisXinc);
            this.Controls.Add(this.btChangeScaleMax2);
            this.Controls.Add(this.btLtScroll);
            this.Controls.Add(this.menuStripEx1);
            this.Controls.Add(this.btRtZoom);
            this.Controls.Add(this.btPlaceSphere);
            this.Controls.Add(this.btRtNone);
            this.Controls.Add(this.btLtNone);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.btRtPan);
            this.Controls.Add(this.btLtPan);
            this.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStripEx1;
            this.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.Name = "PetCtForm";
            this.Text = "Vallerix PET-CT";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PetCtForm_FormClosing);
            this.Shown += new System.EventHandler(this.PetCtForm_Shown);
            this.menuStripEx1.ResumeLayout(false);
            this.menuStripEx1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbBrendRate)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.cmListViewSphere.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
