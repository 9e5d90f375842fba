using System;
using System.Windows.Forms;

namespace Valvivio.Vallerix
{
    partial class PRAMain
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PRAMain));
            this.menuStrip1 = new MenuStripEx();
            this.miFile = new System.Windows.Forms.ToolStripMenuItem();
            this.miOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.miOpenMostRecent = new System.Windows.Forms.ToolStripMenuItem();
            this.miOpenByMmf = new System.Windows.Forms.ToolStripMenuItem();
            this.miOpenMultiCBF = new System.Windows.Forms.ToolStripMenuItem();
            this.miOpenMultiCBF2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.miGasCBFfloatFixed = new System.Windows.Forms.ToolStripMenuItem();
            this.miGasCBFfloatFixedforNormal = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.miOpenAppFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.miOpenTempDir = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.miQuit = new System.Windows.Forms.ToolStripMenuItem();
            this.miEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.miSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.miCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.miClear = new System.Windows.Forms.ToolStripMenuItem();
            this.miCopyAll = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.miClearFileList = new System.Windows.Forms.ToolStripMenuItem();
            this.miAnalyze = new System.Windows.Forms.ToolStripMenuItem();
            this.miCbfSteadyState = new System.Windows.Forms.ToolStripMenuItem();
            this.miCbf = new System.Windows.Forms.ToolStripMenuItem();
            this.miTools = new System.Windows.Forms.ToolStripMenuItem();
            this.miCoregUsingNeurostat = new System.Windows.Forms.ToolStripMenuItem();
            this.miDicomConverter = new System.Windows.Forms.ToolStripMenuItem();
            this.miBatchReslicer = new System.Windows.Forms.ToolStripMenuItem();
            this.imVoxelComparer = new System.Windows.Forms.ToolStripMenuItem();
            this.miPhantomMaker = new System.Windows.Forms.ToolStripMenuItem();
            this.miPhantom = new System.Windows.Forms.ToolStripMenuItem();
            this.miCbfDemo = new System.Windows.Forms.ToolStripMenuItem();
            this.miDvConv = new System.Windows.Forms.ToolStripMenuItem();
            this.miRegistration = new System.Windows.Forms.ToolStripMenuItem();
            this.miTlePrepare = new System.Windows.Forms.ToolStripMenuItem();
            this.miMerge = new System.Windows.Forms.ToolStripMenuItem();
            this.miDicomSorter = new System.Windows.Forms.ToolStripMenuItem();
            this.miSubtraction = new System.Windows.Forms.ToolStripMenuItem();
            this.miDicomToPRAformat = new System.Windows.Forms.ToolStripMenuItem();
            this.miDicomJpegChecker = new System.Windows.Forms.ToolStripMenuItem();
            this.miDiagnoseDicomFile = new System.Windows.Forms.ToolStripMenuItem();
            this.miVolumeFileIndexer = new System.Windows.Forms.ToolStripMenuItem();
            this.miVolueFileSearcher = new System.Windows.Forms.ToolStripMenuItem();
            this.miMultimatrix = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.miConfigulation = new System.Windows.Forms.ToolStripMenuItem();
            this.miMprViewer = new System.Windows.Forms.ToolStripMenuItem();
            this.miWindow = new System.Windows.Forms.ToolStripMenuItem();
            this.miTopMost = new System.Windows.Forms.ToolStripMenuItem();
            this.miOthers = new System.Windows.Forms.ToolStripMenuItem();
            this.miAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.miTestForm = new System.Windows.Forms.ToolStripMenuItem();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.panel2 = new System.Windows.Forms.Panel();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.btDown = new System.Windows.Forms.Button();
            this.btUp = new System.Windows.Forms.Button();
            this.btPetCt1 = new System.Windows.Forms.Button();
            this.btClear = new System.Windows.Forms.Button();
            this.btClassical1 = new System.Windows.Forms.Button();
            this.lbxVolumeFiles = new System.Windows.Forms.ListBox();
            this.tbMain = new System.Windows.Forms.TextBox();
            this.miTestPetCtForm = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.ClickThrough = true;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miFile,
            this.miEdit,
            this.miAnalyze,
            this.miTools,
            this.miWindow,
            this.miOthers});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Padding = new System.Windows.Forms.Padding(4, 1, 0, 1);
            this.menuStrip1.Size = new System.Drawing.Size(479, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // miFile
            // 
            this.miFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miOpen,
            this.miOpenMostRecent,
            this.miOpenByMmf,
            this.miOpenMultiCBF,
            this.miOpenMultiCBF2,
            this.toolStripMenuItem1,
            this.miGasCBFfloatFixed,
            this.miGasCBFfloatFixedforNormal,
            this.toolStripSeparator9,
            this.miOpenAppFolder,
            this.miOpenTempDir,
            this.toolStripSeparator8,
            this.miQuit});
            this.miFile.Name = "miFile";
            this.miFile.Size = new System.Drawing.Size(37, 22);
            this.miFile.Text = "&File";
            // 
            // miOpen
            // 
            this.miOpen.Name = "miOpen";
            this.miOpen.Size = new System.Drawing.Size(316, 22);
            this.miOpen.Text = "&Open";
            this.miOpen.Click += new System.EventHandler(this.miOpen_Click);
            // 
            // miOpenMostRecent
            // 
            this.miOpenMostRecent.Name = "miOpenMostRecent";
            this.miOpenMostRecent.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.miOpenMostRecent.Size = new System.Drawing.Size(316, 22);
            this.miOpenMostRecent.Text = "Open the most recent file";
            this.miOpenMostRecent.Click += new System.EventHandler(this.miOpenMostRecent_Click);
            // 
            // miOpenByMmf
            // 
            this.miOpenByMmf.Name = "miOpenByMmf";
            this.miOpenByMmf.Size = new System.Drawing.Size(316, 22);
            this.miOpenByMmf.Text = "Open a gas study by Multi-Matrix form";
            this.miOpenByMmf.Click += new System.EventHandler(this.miOpenByMmf_Click);
            // 
            // miOpenMultiCBF
            // 
            this.miOpenMultiCBF.Name = "miOpenMultiCBF";
            this.miOpenMultiCBF.Size = new System.Drawing.Size(316, 22);
            this.miOpenMultiCBF.Text = "Open Multi CBF";
            this.miOpenMultiCBF.Click += new System.EventHandler(this.miOpenMultiCBF_Click);
            // 
            // miOpenMultiCBF2
            // 
            this.miOpenMultiCBF2.Name = "miOpenMultiCBF2";
            this.miOpenMultiCBF2.Size = new System.Drawing.Size(316, 22);
            this.miOpenMultiCBF2.Text = "Open Multi CBF 2";
            this.miOpenMultiCBF2.Click += new System.EventHandler(this.miOpenMultiCBF2_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(316, 22);
            this.toolStripMenuItem1.Text = "Simply open a gas study by Multi-Matrix form";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            // 
            // miGasCBFfloatFixed
            // 
            this.miGasCBFfloatFixed.Name = "miGasCBFfloatFixed";
            this.miGasCBFfloatFixed.Size = new System.Drawing.Size(316, 22);
            this.miGasCBFfloatFixed.Text = "Gas CBFfloat CBFfixed P";
            this.miGasCBFfloatFixed.Click += new System.EventHandler(this.miGasCBFfloatFixed_Click);
            // 
            // miGasCBFfloatFixedforNormal
            // 
            this.miGasCBFfloatFixedforNormal.Name = "miGasCBFfloatFixedforNormal";
            this.miGasCBFfloatFixedforNormal.Size = new System.Drawing.Size(316, 22);
            this.miGasCBFfloatFixedforNormal.Text = "Gas CBFfloat CBFfixed P for normal";
            this.miGasCBFfloatFixedforNormal.Click += new System.EventHandler(this.miGasCBFfloatFixedforNormal_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(313, 6);
            // 
            // miOpenAppFolder
            // 
            this.miOpenAppFolder.Name = "miOpenAppFolder";
            this.miOpenAppFolder.Size = new System.Drawing.Size(316, 22);
            this.miOpenAppFolder.Text = "Open Application Folder";
            this.miOpenAppFolder.Click += new System.EventHandler(this.miOpenAppFolder_Click);
            // 
            // miOpenTempDir
            // 
            this.miOpenTempDir.Name = "miOpenTempDir";
            this.miOpenTempDir.Size = new System.Drawing.Size(316, 22);
            this.miOpenTempDir.Text = "Open Temporay Directory";
            this.miOpenTempDir.Click += new System.EventHandler(this.miOpenTempDir_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(313, 6);
            // 
            // miQuit
            // 
            this.miQuit.Name = "miQuit";
            this.miQuit.Size = new System.Drawing.Size(316, 22);
            this.miQuit.Text = "&Quit";
            this.miQuit.Click += new System.EventHandler(this.miQuit_Click);
            // 
            // miEdit
            // 
            this.miEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miSelectAll,
            this.miCopy,
            this.miClear,
            this.miCopyAll,
            this.toolStripSeparator1,
            this.miClearFileList});
            this.miEdit.Name = "miEdit";
            this.miEdit.Size = new System.Drawing.Size(39, 22);
            this.miEdit.Text = "&Edit";
            // 
            // miSelectAll
            // 
            this.miSelectAll.Name = "miSelectAll";
            this.miSelectAll.Size = new System.Drawing.Size(177, 22);
            this.miSelectAll.Text = "Select &All";
            this.miSelectAll.Click += new System.EventHandler(this.miSelectAll_Click);
            // 
            // miCopy
            // 
            this.miCopy.Name = "miCopy";
            this.miCopy.Size = new System.Drawing.Size(177, 22);
            this.miCopy.Text = "&Copy";
            this.miCopy.Click += new System.EventHandler(this.miCopy_Click);
            // 
            // miClear
            // 
            this.miClear.Name = "miClear";
            this.miClear.Size = new System.Drawing.Size(177, 22);
            this.miClear.Text = "C&lear Message Area";
            this.miClear.Click += new System.EventHandler(this.miClear_Click);
            // 
            // miCopyAll
            // 
            this.miCopyAll.Name = "miCopyAll";
            this.miCopyAll.Size = new System.Drawing.Size(177, 22);
            this.miCopyAll.Text = "Copy All";
            this.miCopyAll.Click += new System.EventHandler(this.miCopyAll_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(174, 6);
            // 
            // miClearFileList
            // 
            this.miClearFileList.Name = "miClearFileList";
            this.miClearFileList.Size = new System.Drawing.Size(177, 22);
            this.miClearFileList.Text = "Clear File List";
            this.miClearFileList.Click += new System.EventHandler(this.btClear_Click);
            // 
            // miAnalyze
            // 
            this.miAnalyze.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miCbfSteadyState,
            this.miCbf});
            this.miAnalyze.Name = "miAnalyze";
            this.miAnalyze.Size = new System.Drawing.Size(60, 22);
            this.miAnalyze.Text = "&Analyze";
            // 
            // miCbfSteadyState
            // 
            this.miCbfSteadyState.Name = "miCbfSteadyState";
            this.miCbfSteadyState.Size = new System.Drawing.Size(162, 22);
            this.miCbfSteadyState.Text = "CBF &steady-state";
            this.miCbfSteadyState.Click += new System.EventHandler(this.miCbfSteadyState_Click);
            // 
            // miCbf
            // 
            this.miCbf.Name = "miCbf";
            this.miCbf.Size = new System.Drawing.Size(162, 22);
            this.miCbf.Text = "&CBF dynamic";
            this.miCbf.Click += new System.EventHandler(this.miCbf_Click);
            // 
            // miTools
            // 
            this.miTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miCoregUsingNeurostat,
            this.miDicomConverter,
            this.miBatchReslicer,
            this.imVoxelComparer,
            this.miPhantomMaker,
            this.miPhantom,
            this.miCbfDemo,
            this.miDvConv,
            this.miRegistration,
            this.miTlePrepare,
            this.miMerge,
            this.miDicomSorter,
            this.miSubtraction,
            this.miDicomToPRAformat,
            this.miDicomJpegChecker,
            this.miDiagnoseDicomFile,
            this.miVolumeFileIndexer,
            this.miVolueFileSearcher,
            this.miMultimatrix,
            this.miMprViewer,
            this.toolStripSeparator3,
            this.miConfigulation});
            this.miTools.Name = "miTools";
            this.miTools.Size = new System.Drawing.Size(48, 22);
            this.miTools.Text = "&Tools";
            // 
            // miCoregUsingNeurostat
            // 
            this.miCoregUsingNeurostat.Name = "miCoregUsingNeurostat";
            this.miCoregUsingNeurostat.Size = new System.Drawing.Size(217, 22);
            this.miCoregUsingNeurostat.Text = "Coreg using Neurostat";
            this.miCoregUsingNeurostat.Click += new System.EventHandler(this.btCoreg_Click);
            // 
            // miDicomConverter
            // 
            this.miDicomConverter.Name = "miDicomConverter";
            this.miDicomConverter.Size = new System.Drawing.Size(217, 22);
            this.miDicomConverter.Text = "&Dicom Converter";
            this.miDicomConverter.Click += new System.EventHandler(this.miDicomConverter_Click);
            // 
            // miBatchReslicer
            // 
            this.miBatchReslicer.Name = "miBatchReslicer";
            this.miBatchReslicer.Size = new System.Drawing.Size(217, 22);
            this.miBatchReslicer.Text = "&Batch Reslicer";
            this.miBatchReslicer.Click += new System.EventHandler(this.miBatchReslicer_Click);
            // 
            // imVoxelComparer
            // 
            this.imVoxelComparer.Name = "imVoxelComparer";
            this.imVoxelComparer.Size = new System.Drawing.Size(217, 22);
            this.imVoxelComparer.Text = "&Voxel Comparer";
            this.imVoxelComparer.Click += new System.EventHandler(this.miVoxelComparer_Click);
            // 
            // miPhantomMaker
            // 
            this.miPhantomMaker.Name = "miPhantomMaker";
            this.miPhantomMaker.Size = new System.Drawing.Size(217, 22);
            this.miPhantomMaker.Text = "&Phantom Maker";
            this.miPhantomMaker.Click += new System.EventHandler(this.miPhantomMaker_Click);
            // 
            // miPhantom
            // 
            this.miPhantom.Name = "miPhantom";
            this.miPhantom.Size = new System.Drawing.Size(217, 22);
            this.miPhantom.Text = "(retired) Make a &Phantom";
            this.miPhantom.Click += new System.EventHandler(this.miPhantom_Click);
            // 
            // miCbfDemo
            // 
            this.miCbfDemo.Name = "miCbfDemo";
            this.miCbfDemo.Size = new System.Drawing.Size(217, 22);
            this.miCbfDemo.Text = "CB&F NLS Demo";
            this.miCbfDemo.Click += new System.EventHandler(this.miCbfDemo_Click);
            // 
            // miDvConv
            // 
            this.miDvConv.Name = "miDvConv";
            this.miDvConv.Size = new System.Drawing.Size(217, 22);
            this.miDvConv.Text = "D&V Convertor";
            this.miDvConv.Click += new System.EventHandler(this.miDvConv_Click);
            // 
            // miRegistration
            // 
            this.miRegistration.Name = "miRegistration";
            this.miRegistration.Size = new System.Drawing.Size(217, 22);
            this.miRegistration.Text = "&Registration";
            this.miRegistration.Click += new System.EventHandler(this.miRegistration_Click);
            // 
            // miTlePrepare
            // 
            this.miTlePrepare.Name = "miTlePrepare";
            this.miTlePrepare.Size = new System.Drawing.Size(217, 22);
            this.miTlePrepare.Text = "&TLE Preperation";
            this.miTlePrepare.Click += new System.EventHandler(this.miTlePrepare_Click);
            // 
            // miMerge
            // 
            this.miMerge.Name = "miMerge";
            this.miMerge.Size = new System.Drawing.Size(217, 22);
            this.miMerge.Text = "&Merge";
            this.miMerge.Click += new System.EventHandler(this.miMerge_Click);
            // 
            // miDicomSorter
            // 
            this.miDicomSorter.Name = "miDicomSorter";
            this.miDicomSorter.Size = new System.Drawing.Size(217, 22);
            this.miDicomSorter.Text = "Dicom Sorter";
            this.miDicomSorter.Click += new System.EventHandler(this.miDicomSorter_Click);
            // 
            // miSubtraction
            // 
            this.miSubtraction.Name = "miSubtraction";
            this.miSubtraction.Size = new System.Drawing.Size(217, 22);
            this.miSubtraction.Text = "Subtraction";
            this.miSubtraction.Click += new System.EventHandler(this.miSubtraction_Click);
            // 
            // miDicomToPRAformat
            // 
            this.miDicomToPRAformat.Name = "miDicomToPRAformat";
            this.miDicomToPRAformat.Size = new System.Drawing.Size(217, 22);
            this.miDicomToPRAformat.Text = "DICOM to PRAformat form";
            this.miDicomToPRAformat.Click += new System.EventHandler(this.miDicomToPRAformat_Click);
            // 
            // miDicomJpegChecker
            // 
            this.miDicomJpegChecker.Name = "miDicomJpegChecker";
            this.miDicomJpegChecker.Size = new System.Drawing.Size(217, 22);
            this.miDicomJpegChecker.Text = "DICOM Jpeg Checker";
            this.miDicomJpegChecker.Click += new System.EventHandler(this.miDicomJpegChecker_Click);
            // 
            // miDiagnoseDicomFile
            // 
            this.miDiagnoseDicomFile.Name = "miDiagnoseDicomFile";
            this.miDiagnoseDicomFile.Size = new System.Drawing.Size(217, 22);
            this.miDiagnoseDicomFile.Text = "Diagnose DICOM file";
            this.miDiagnoseDicomFile.Click += new System.EventHandler(this.miDiagnoseDicomFile_Click);
            // 
            // miVolumeFileIndexer
            // 
            this.miVolumeFileIndexer.Name = "miVolumeFileIndexer";
            this.miVolumeFileIndexer.Size = new System.Drawing.Size(217, 22);
            this.miVolumeFileIndexer.Text = "Volume File Indexer";
            this.miVolumeFileIndexer.Click += new System.EventHandler(this.miVolumeFileIndexer_Click);
            // 
            // miVolueFileSearcher
            // 
            this.miVolueFileSearcher.Name = "miVolueFileSearcher";
            this.miVolueFileSearcher.Size = new System.Drawing.Size(217, 22);
            this.miVolueFileSearcher.Text = "Volume File Searcher";
            this.miVolueFileSearcher.Click += new System.EventHandler(this.miVolueFileSearcher_Click);
            // 
            // miMultimatrix
            // 
            this.miMultimatrix.Name = "miMultimatrix";
            this.miMultimatrix.Size = new System.Drawing.Size(217, 22);
            this.miMultimatrix.Text = "(retired) Multimatrix";
            this.miMultimatrix.Click += new System.EventHandler(this.miMultimatrixRetired_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(214, 6);
            // 
            // miConfigulation
            // 
            this.miConfigulation.Name = "miConfigulation";
            this.miConfigulation.ShortcutKeys = System.Windows.Forms.Keys.F12;
            this.miConfigulation.Size = new System.Drawing.Size(217, 22);
            this.miConfigulation.Text = "&Configuration";
            this.miConfigulation.Click += new System.EventHandler(this.miConfigulation_Click);
            // 
            // miMprViewer
            // 
            this.miMprViewer.Name = "miMprViewer";
            this.miMprViewer.Size = new System.Drawing.Size(217, 22);
            this.miMprViewer.Text = "(retired) MRP Viewer";
            this.miMprViewer.Click += new System.EventHandler(this.btMpr_Click);
            // 
            // miWindow
            // 
            this.miWindow.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miTopMost});
            this.miWindow.Name = "miWindow";
            this.miWindow.Size = new System.Drawing.Size(63, 22);
            this.miWindow.Text = "&Window";
            // 
            // miTopMost
            // 
            this.miTopMost.CheckOnClick = true;
            this.miTopMost.Name = "miTopMost";
            this.miTopMost.Size = new System.Drawing.Size(152, 22);
            this.miTopMost.Text = "&Top most";
            this.miTopMost.Click += new System.EventHandler(this.miTopMost_Click);
            // 
            // miOthers
            // 
            this.miOthers.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miAbout,
            this.toolStripSeparator4,
            this.miTestForm,
            this.miTestPetCtForm});
            this.miOthers.Name = "miOthers";
            this.miOthers.Size = new System.Drawing.Size(54, 22);
            this.miOthers.Text = "&Others";
            // 
            // miAbout
            // 
            this.miAbout.Name = "miAbout";
            this.miAbout.Size = new System.Drawing.Size(168, 22);
            this.miAbout.Text = "&About";
            this.miAbout.Click += new System.EventHandler(this.miAbout_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(165, 6);
            // 
            // miTestForm
            // 
            this.miTestForm.Name = "miTestForm";
            this.miTestForm.ShortcutKeys = System.Windows.Forms.Keys.F11;
            this.miTestForm.Size = new System.Drawing.Size(168, 22);
            this.miTestForm.Text = "&Test Form";
            this.miTestForm.Click += new System.EventHandler(this.miTestForm_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // folderBrowserDialog1
            // 
            this.folderBrowserDialog1.SelectedPath = "E:\\Valvivio_DiamoxP\\";
            this.folderBrowserDialog1.ShowNewFolderButton = false;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.panel2);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.tbMain);
            this.splitContainer1.Size = new System.Drawing.Size(1384, 136);
            this.splitContainer1.SplitterDistance = 479;
            this.splitContainer1.TabIndex = 5;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.splitContainer2);
            this.panel2.Controls.Add(this.menuStrip1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(479, 136);
            this.panel2.TabIndex = 4;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 24);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.btDown);
            this.splitContainer2.Panel1.Controls.Add(this.btUp);
            this.splitContainer2.Panel1.Controls.Add(this.btPetCt1);
            this.splitContainer2.Panel1.Controls.Add(this.btClear);
            this.splitContainer2.Panel1.Controls.Add(this.btClassical1);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.lbxVolumeFiles);
            this.splitContainer2.Size = new System.Drawing.Size(479, 112);
            this.splitContainer2.SplitterDistance = 74;
            this.splitContainer2.TabIndex = 3;
            this.splitContainer2.TabStop = false;
            // 
            // btDown
            // 
            this.btDown.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btDown.Location = new System.Drawing.Point(35, 50);
            this.btDown.Name = "btDown";
            this.btDown.Size = new System.Drawing.Size(35, 25);
            this.btDown.TabIndex = 2;
            this.btDown.TabStop = false;
            this.btDown.Text = "↓";
            this.btDown.UseVisualStyleBackColor = true;
            this.btDown.Click += new System.EventHandler(this.btDown_Click);
            // 
            // btUp
            // 
            this.btUp.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btUp.Location = new System.Drawing.Point(0, 50);
            this.btUp.Name = "btUp";
            this.btUp.Size = new System.Drawing.Size(35, 25);
            this.btUp.TabIndex = 2;
            this.btUp.TabStop = false;
            this.btUp.Text = "↑";
            this.btUp.UseVisualStyleBackColor = true;
            this.btUp.Click += new System.EventHandler(this.btUp_Click);
            // 
            // btPetCt1
            // 
            this.btPetCt1.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btPetCt1.Location = new System.Drawing.Point(0, 25);
            this.btPetCt1.Name = "btPetCt1";
            this.btPetCt1.Size = new System.Drawing.Size(70, 25);
            this.btPetCt1.TabIndex = 1;
            this.btPetCt1.TabStop = false;
            this.btPetCt1.Text = "PET-CT";
            this.btPetCt1.UseVisualStyleBackColor = true;
            this.btPetCt1.Click += new System.EventHandler(this.btPetCt_Click);
            // 
            // btClear
            // 
            this.btClear.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btClear.Location = new System.Drawing.Point(0, 75);
            this.btClear.Name = "btClear";
            this.btClear.Size = new System.Drawing.Size(70, 25);
            this.btClear.TabIndex = 0;
            this.btClear.TabStop = false;
            this.btClear.Text = "Clear";
            this.btClear.UseVisualStyleBackColor = true;
            this.btClear.Click += new System.EventHandler(this.btClear_Click);
            // 
            // btClassical1
            // 
            this.btClassical1.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btClassical1.Location = new System.Drawing.Point(0, 0);
            this.btClassical1.Name = "btClassical1";
            this.btClassical1.Size = new System.Drawing.Size(70, 25);
            this.btClassical1.TabIndex = 0;
            this.btClassical1.TabStop = false;
            this.btClassical1.Text = "Classical";
            this.btClassical1.UseVisualStyleBackColor = true;
            this.btClassical1.Click += new System.EventHandler(this.btOpenMulti_Click);
            // 
            // lbxVolumeFiles
            // 
            this.lbxVolumeFiles.AllowDrop = true;
            this.lbxVolumeFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbxVolumeFiles.FormattingEnabled = true;
            this.lbxVolumeFiles.HorizontalScrollbar = true;
            this.lbxVolumeFiles.Location = new System.Drawing.Point(0, 0);
            this.lbxVolumeFiles.Name = "lbxVolumeFiles";
            this.lbxVolumeFiles.Size = new System.Drawing.Size(401, 112);
            this.lbxVolumeFiles.TabIndex = 2;
            this.lbxVolumeFiles.DragDrop += new System.Windows.Forms.DragEventHandler(this.lbxVolumeFiles_DragDrop);
            this.lbxVolumeFiles.DragEnter += new System.Windows.Forms.DragEventHandler(this.lbxVolumeFiles_DragEnter);
            // 
            // tbMain
            // 
            this.tbMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbMain.Font = new System.Drawing.Font("Consolas", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbMain.Location = new System.Drawing.Point(0, 0);
            this.tbMain.Margin = new System.Windows.Forms.Padding(2);
            this.tbMain.Multiline = true;
            this.tbMain.Name = "tbMain";
            this.tbMain.ReadOnly = true;
            this.tbMain.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbMain.Size = new System.Drawing.Size(901, 136);
            this.tbMain.TabIndex = 1;
            this.tbMain.WordWrap = false;
            // 
            // miTestPetCtForm
            // 
            this.miTestPetCtForm.Name = "miTestPetCtForm";
            this.miTestPetCtForm.Size = new System.Drawing.Size(168, 22);
            this.miTestPetCtForm.Text = "Test PET-CT form";
            this.miTestPetCtForm.Click += new System.EventHandler(this.miTestPetCtForm_Click);
            // 
            // PRAMain
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1384, 136);
            this.Controls.Add(this.splitContainer1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "PRAMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "PRA";
            this.Load += new System.EventHandler(this.PRAMain_Load);
            this.Shown += new System.EventHandler(this.PRAMain_Shown);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.PRAMain_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.PRAMain_DragEnter);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private MenuStripEx menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem miFile;
        private System.Windows.Forms.ToolStripMenuItem miAnalyze;
        private System.Windows.Forms.ToolStripMenuItem miTools;
        private System.Windows.Forms.ToolStripMenuItem miOthers;
        private System.Windows.Forms.ToolStripMenuItem miOpen;
        private System.Windows.Forms.ToolStripMenuItem miQuit;
        private System.Windows.Forms.ToolStripMenuItem miCbf;
        private System.Windows.Forms.ToolStripMenuItem miBatchReslicer;
        private System.Windows.Forms.ToolStripMenuItem miMerge;
        private System.Windows.Forms.ToolStripMenuItem imVoxelComparer;
        private System.Windows.Forms.ToolStripMenuItem miPhantom;
        private System.Windows.Forms.ToolStripMenuItem miCbfDemo;
        private System.Windows.Forms.ToolStripMenuItem miAbout;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.ToolStripMenuItem miEdit;
        private System.Windows.Forms.ToolStripMenuItem miSelectAll;
        private System.Windows.Forms.ToolStripMenuItem miCopy;
        private System.Windows.Forms.ToolStripMenuItem miClear;
        private System.Windows.Forms.ToolStripMenuItem miWindow;
        private System.Windows.Forms.ToolStripMenuItem miTopMost;
        private System.Windows.Forms.ToolStripMenuItem miDvConv;
        private System.Windows.Forms.ToolStripMenuItem miRegistration;
        private System.Windows.Forms.ToolStripMenuItem miDicomConverter;
        private System.Windows.Forms.ToolStripMenuItem miOpenByMmf;
        private FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.ToolStripMenuItem miTlePrepare;
        private System.Windows.Forms.ToolStripMenuItem miOpenMostRecent;
        private System.Windows.Forms.ToolStripMenuItem miPhantomMaker;
        private System.Windows.Forms.ToolStripMenuItem miOpenAppFolder;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem miTestForm;
        private System.Windows.Forms.ToolStripMenuItem miConfigulation;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem miOpenMultiCBF;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem miOpenMultiCBF2;
        private System.Windows.Forms.ToolStripMenuItem miGasCBFfloatFixed;
        private System.Windows.Forms.ToolStripMenuItem miGasCBFfloatFixedforNormal;
        private System.Windows.Forms.ToolStripMenuItem miCopyAll;
        private System.Windows.Forms.ToolStripMenuItem miMultimatrix;
        private System.Windows.Forms.ToolStripMenuItem miCbfSteadyState;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripMenuItem miOpenTempDir;
        private System.Windows.Forms.ToolStripMenuItem miDicomSorter;
        private System.Windows.Forms.ToolStripMenuItem miSubtraction;
        private System.Windows.Forms.ToolStripMenuItem miDicomToPRAformat;
        private System.Windows.Forms.ToolStripMenuItem miDicomJpegChecker;
        private System.Windows.Forms.ToolStripMenuItem miVolumeFileIndexer;
        private System.Windows.Forms.ToolStripMenuItem miVolueFileSearcher;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.TextBox tbMain;
        private System.Windows.Forms.ListBox lbxVolumeFiles;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem miClearFileList;
        private ToolStripMenuItem miCoregUsingNeurostat;
        private ToolStripMenuItem miMprViewer;
        private SplitContainer splitContainer2;
        private Button btDown;
        private Button btUp;
        private Button btPetCt1;
        private Button btClassical1;
        private Button btClear;
        private ToolStripMenuItem miDiagnoseDicomFile;
        private ToolStripMenuItem miTestPetCtForm;
    }
}
