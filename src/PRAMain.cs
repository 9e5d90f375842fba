/*
 * The main window: it owns the message text box, the volume file list and the menus, and it routes
 * files to viewer and tool forms. The static Instance lets any code call Report or ReportWoReturn,
 * which marshal text onto the UI thread with Invoke before appending it to tbMain. Files arrive
 * through the Open menu, a drop on the form, the most recent record, or the list box. Open(string)
 * sends a folder to the DICOM converter, a macro text file to Macro, a common bitmap to a
 * grey-scale Volume and anything else to the Volume constructor, then shows a ViewForm.
 * Config.Load runs at load time and again when an external configuration editor exits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;
using System.IO;

namespace Valvivio.Vallerix
{
    public partial class PRAMain : Form
    {
        //originals
        public static PRAMain Instance;
        /// <summary>
        /// Process-wide switch checked together with Config.ReportEnabled in writeLine and write;
        /// while false, reports are discarded.
        /// </summary>
        public static bool WriteLineEnabled = true;
        
        public PRAMain()
        {
            // Instance is assigned only after InitializeComponent, so tbMain already exists when
            // the first Report reaches writeLine.
            InitializeComponent();
            Instance = this;
            // The temporary directory is created up front so later code can write into
            // Constants.TempDir without checking for it.
            var td = new DirectoryInfo(Constants.TempDir);
            if (td.Exists != true)
            {
                td.Create();
            }
        }

        private void PRAMain_Load(object sender, EventArgs e)
        {
            // The date in the welcome line is the last-write time of the executable named by the
            // first command-line argument.
            FileInfo fi = new FileInfo(Environment.GetCommandLineArgs()[0]);
            Report("Welcome! PRA, PET Research Assistant (" + fi.LastWriteTime.ToShortDateString() + " version)");
            // The welcome Report above runs before this call, so it is filtered by the report
            // settings in effect before the configuration file is read.
            Config.Load();
        } private void PRAMain_Shown(object sender, EventArgs e)
        {
            // Shown fires after Load, so this flag already reflects the loaded configuration.
            // PerformClick runs the same handler as the Test Form menu item.
            if (Config.DirectlyOpenTestForm == true)
            {
                miTestForm.PerformClick();
            }
        }

        //open check batch etc.
        private void PRAMain_DragDrop(object sender, DragEventArgs e)
        {
            this.Activate();
            // Only the first dropped path is used; the others are ignored.
            var path = ((string[])e.Data.GetData(DataFormats.FileDrop))[0];
            // The path is recorded before opening, so the F1 item can reopen it even if Open then
            // throws.
            PRAMain.saveRecentPath(path);
            PRAMain.Open(path);
        }
        private void PRAMain_DragEnter(object sender, DragEventArgs e)
        {
            // Every effect is allowed, so any drag over the form is accepted and reaches
            // PRAMain_DragDrop.
            e.Effect = DragDropEffects.All;
        }


        private void lvMulti_DragDrop(object sender, DragEventArgs e)
        {
            this.Activate();
            // Only the first dropped path is passed on.
            string path = ((string[])e.Data.GetData(DataFormats.FileDrop))[0];
            openList(path);
        }

        private void lbxVolumeFiles_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.All;
        }
        /// <summary>
        /// When the first dropped path ends with ".txt", it is read as a list of volume paths, one
        /// per line, and any other dropped files are ignored. Otherwise every dropped path is
        /// appended as is. New entries go after the existing ones, so the list keeps drop order,
        /// which the Classical and PET-CT buttons rely on.
        /// </summary>
        private void lbxVolumeFiles_DragDrop(object sender, DragEventArgs e)
        {
            var paths = ((string[])e.Data.GetData(DataFormats.FileDrop));
            if (paths[0].EndsWith(".txt"))
            {
                using (StreamReader sr = new StreamReader(paths[0]))
                {
                    var dir = "";
                    var lines = new List<string>();
                    // The whole file is read first because the relative-path decision below looks
                    // at the first line before any entry is added.
                    while (!sr.EndOfStream)
                    {
                        lines.Add(sr.ReadLine());
                    }
                    // When the first line holds no backslash, all lines are taken as names
                    // relative to the list file's folder; the decision is made once for the whole
                    // file. An empty list file adds nothing.
                    if (lines.Count > 0 && lines[0].Contains('\\') == false)
                    {
                        dir = Path.GetDirectoryName(paths[0]) + "\\";
                    }
                    foreach (var line in lines)
                    {
                        // Only empty lines are skipped; a line holding only spaces is still added.
                        if (line != "")
                        {
                            lbxVolumeFiles.Items.Add(dir + line);
                        }
                    }
                }
            }
            else
            {
                lbxVolumeFiles.Items.AddRange(paths);

            }
        }
        private void openList(string path)
        {
            var ms = new List<string>();
            if (path.EndsWith(".txt"))
            {
                return;
            }
            ms.Add(path);
        }

        //by TLE preparation
        public static void Macro(string filename)
        {
            // Volume names in a macro are joined to the macro's own folder with a backslash.
            string dirname = Path.GetDirectoryName(filename);
            using (StreamReader sr = new StreamReader(filename))
            {
                // The first line is the header that Open already matched. The second line names
                // the mode ("Transform", "MultiMatrixFusion" or "Subtraction"), and each mode
                // reads the rest of the file itself. Any other mode does nothing.
                sr.ReadLine();
                var s = sr.ReadLine();
                if (s == "Transform")
                {
                    while (sr.EndOfStream == false)
                    {
                        var l = sr.ReadLine();
                        // Transform lines are a command and a file name separated by one space.
                        // Unknown commands are skipped, and each result is saved next to its input
                        // with "g5" appended to the file name.
                        var items = l.Split(' ');
                        if (items[0] == "Gaussian5mm")
                        {
                            var v = new Volume(dirname + "\\" + items[1]);
                            var v2 = v.Gaussian2D(5, 5);
                            v2.SaveTVD(dirname + "\\" + items[1] + "g5");
                        }
                        if (items[0] == "512to168+G5")
                        {
                            var v = new Volume(dirname + "\\" + items[1]);
                            // Scale factor for taking a 512 matrix down to 168: for Px = 0.5,
                            // scale = 0.5 * 512 / 168, about 1.52. It is applied to axes 0 and 1
                            // after the 2-D Gaussian, so smoothing happens at the original
                            // resolution.
                            var scale = v.Px * 512 / 168;
                            var v2 = v.Gaussian2D(5, 5).Reslice2(0, scale).Reslice2(1, scale);
                            v2.SaveTVD(dirname + "\\" + items[1] + "g5");
                        }
                    }
                }
                if (s == "MultiMatrixFusion")
                {
                    var vs = new List<Volume>();
                    while (sr.EndOfStream == false)
                    {
                        var l = sr.ReadLine();
                        // Each line is a file name followed by six comma-separated numbers for
                        // Volume.Transform. double.Parse uses the current culture, so the decimal
                        // separator follows the machine settings. Every line becomes one panel, in
                        // file order.
                        var items = l.Split(',');
                        var v = new Volume(dirname + "\\" + items[0]);
                        var vt = v.Transform(double.Parse(items[1]), double.Parse(items[2]), double.Parse(items[3]), double.Parse(items[4]), double.Parse(items[5]), double.Parse(items[6]));
                        vs.Add(vt);
                    }
                    new ViewForm(vs.ToArray()).Show();
                }
                if (s == "Subtraction")
                {
                    var vs = new List<Volume>();
                    // Exactly two lines of the same comma format are read; any later lines are
                    // ignored.
                    for (int i = 0; i < 2; i++)
                    {
                        var l = sr.ReadLine();
                        var items = l.Split(',');
                        Volume v = new Volume(dirname + "\\" + items[0]);
                        vs.Add(v.Transform(double.Parse(items[1]), double.Parse(items[2]), double.Parse(items[3]), double.Parse(items[4]), double.Parse(items[5]), double.Parse(items[6])));
                    }
                    var weight = new double[] { 1.1, 1.1, 1.15, 1.2 };
                    for (int j = 0; j < 1; j++)
                    {
                        Volume vn = vs[0].CloneWithoutVd();
                        for (int i = 0; i < vn.Length; i++)
                        {
                            // Voxels below 150 in the first volume are set to the baseline 100.
                            // Elsewhere the value is first minus second times 1.1 plus 100, cast
                            // to short, which truncates toward zero. For example, 400 and 200 give
                            // 400 - 220 + 100 = 280, while 200 and 200 give 80.
                            if (vs[0].GetVal(i) < 150f)
                            {
                                vn.SetVal(i, 100f);
                            }
                            else
                            {
                                vn.SetVal(i, (short)(vs[0].GetVal(i) - vs[1].GetVal(i) * weight[j] + 100));
                            }
                        }
                        // The difference is appended after the two inputs, so ViewForm receives
                        // three panels: first, second, difference.
                        vs.Add(vn);
                    }
                    for (int i = 0; i < vs.Count; i++)
                    {
                        // Trim(50) is applied to the inputs and the difference alike, so all
                        // volumes handed to ViewForm have been through the same trim.
                        vs[i] = vs[i].Trim(50);
                    }

                    new ViewForm(vs.ToArray()).Show();
                }

            }
        }
        private static void saveRecentPath(string path)
        {
            // The record is overwritten, not appended, so it holds only the latest path on one
            // line; miOpenMostRecent reads that line back.
            using (StreamWriter sw = new StreamWriter(Constants.Recent, false))
            {
                sw.WriteLine(path);
            }
        }

        public static void Open(string path)
        {

            // A folder is checked before any attempt to read the path as a file, and it goes to
            // the DICOM converter instead of a viewer.
            if (Directory.Exists(path))
            {
                new DicomConverterForm(path).Show();
                return;
            }
            using (StreamReader sr = new StreamReader(path))
            {
                var s = sr.ReadLine();
                // The first line is compared with the three macro headers before the extension is
                // looked at, so a macro file runs as a macro whatever its extension.
                if (s == "PRAMacro" || s == "VPMacro" || s == "QuadViewMacro")
                {
                    Macro(path);
                    return;
                }
            }
            //match image formats to bitmap
            Volume v;
            // The extension is lower-cased, so ".JPG" matches. ".tiff" and ".png" are not in the
            // list and go to the Volume constructor.
            var ext = Path.GetExtension(path).ToLower();
            if (ext == ".jpg" || ext == ".jpeg" || ext == ".bmp" || ext == ".tif")
            {
                v = openBitmap(path);
            }
            else
            {
                v = new Volume(path);
            }
            Open(v);
        }

        public static void Open(Volume matrix)
        {
            // Each call opens a separate non-modal ViewForm; earlier viewers stay open.
            new ViewForm(matrix).Show();
        }
        private void miOpen_Click(object sender, EventArgs e)
        {
            // The filter is reset to all files on every use. A file chosen here is not written to
            // the recent record, unlike a dropped file.
            openFileDialog1.Filter = "All Files|*.*";
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                Open(openFileDialog1.FileName);
            }
        }

        private static Volume openBitmap(string path)
        {
            // The bitmap's width and height become the volume's Nx and Ny, with one slice. Each
            // pixel becomes one value.
            Bitmap bmp = new Bitmap(path);
            Volume v = new Volume(bmp.Width, bmp.Height, 1, 1, 1d, 1d, 1d);
            v.Fullpath = path;
            for (int y = 0; y < v.Ny; y++)
            {
                for (int x = 0; x < v.Nx; x++)
                {
                    Color p = bmp.GetPixel(x, y);
                    // The three weights sum to about 1, so a grey pixel keeps its level: white
                    // (255,255,255) gives 255.0, and pure red (255,0,0) gives about 76.2.
                    float f = 0.298912f * p.R + 0.586611f * p.G + 0.114478f * p.B;
                    v.SetVal(x, y, 0, 0, f);
                }
            }
            return v;
        }

        private void miQuit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        //About function
        private void miAbout_Click(object sender, EventArgs e)
        {
            System.Reflection.Assembly asm = System.Reflection.Assembly.GetExecutingAssembly();
            // The version comes from the executing assembly's metadata and is shown as four
            // dot-separated parts.
            Version ver = asm.GetName().Version;
            string fv = ver.Major + "." + ver.Minor + "." + ver.Build + "." + ver.Revision;
            MessageBox.Show("PRA, PET Research Assistant\r\nVersion  " + fv + "\r\nCopyright 2007-2013 Example Author", "About PRA, PET Research Assistant", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }


        private void miBatchReslicer_Click(object sender, EventArgs e)
        {
            new BatchReslicerFrom().Show();
        }

        private void miVoxelComparer_Click(object sender, EventArgs e)
        {
            new VoxelComparerForm().Show();
        }

        private void miPhantom_Click(object sender, EventArgs e)
        {
            new PhantomMakerForm().Show();
        }

        private void miCbfDemo_Click(object sender, EventArgs e)
        {
            new CbfGraphDemo().Show();
        }

        private void miMerge_Click(object sender, EventArgs e)
        {
            new MergeForm().Show();
        }
        #region CBF
        private void miCbf_Click(object sender, EventArgs e)
        {
            new GasSlowBolus().Show();
        }
        private void miCbfSteadyState_Click(object sender, EventArgs e)
        {
            new CbfSteadyState().Show();
        }
        #endregion

        #region report
        //prepare public functions
        public static void Report(object s) { if (Instance != null) Instance.writeLine2(s.ToString()); }
        /// <summary>
        /// Both static entry points return quietly when there is no main form. Otherwise they block
        /// until the UI thread has written the text, because Control.Invoke is synchronous; a call
        /// made on the UI thread runs directly.
        /// </summary>
        public static void ReportWoReturn(object s) { if (Instance != null) Instance.write2(s.ToString()); }

        /// <summary>
        /// writeLine2 and write2 exist so that writeLine and write, which touch tbMain, always run
        /// on the thread that owns the control.
        /// </summary>
        void writeLine2(string s) { Invoke(new Action<string>(writeLine), s); }
        void writeLine(string s)
        {
            // Text appears only when both the static switch and the configuration flag are true.
            if (WriteLineEnabled && Config.ReportEnabled)
            {
                if (Config.TimeStampWithReport)
                {
                    // The optional prefix is the time with milliseconds followed by a tab, such as
                    // "14:03:07.125\t".
                    tbMain.AppendText(DateTime.Now.ToString("HH:mm:ss.fff\t"));
                }
                tbMain.AppendText(s + "\r\n");
                // DoEvents lets the text box repaint during long work on the UI thread. It also
                // processes queued input, so other handlers can run before the caller continues.
                Application.DoEvents();
            }
        }
        void write2(string s) { Invoke(new Action<string>(write), s); }
        /// <summary>
        /// Same filter as writeLine but with no timestamp or line break, so one line can be built
        /// from several calls.
        /// </summary>
        void write(string s)
        {
            if (WriteLineEnabled && Config.ReportEnabled)
            {
                tbMain.AppendText(s);
                Application.DoEvents();
            }
        }
        #endregion
        #region menu commands
        private void miClear_Click(object sender, EventArgs e)
        {
            this.tbMain.Clear();
        }
        private void miSelectAll_Click(object sender, EventArgs e)
        {
            this.tbMain.SelectAll();
        }
        private void miCopy_Click(object sender, EventArgs e)
        {
            // Clipboard.SetText throws on empty text, so an empty selection copies nothing.
            if (this.tbMain.SelectionLength > 0) Clipboard.SetText(this.tbMain.SelectedText);
        }
        private void miCopyAll_Click(object sender, EventArgs e)
        {
            if (this.tbMain.TextLength > 0) Clipboard.SetText(this.tbMain.Text);
        }

        private void miTopMost_Click(object sender, EventArgs e)
        {
            // CheckOnClick flips Checked before Click is raised, so this reads the new state.
            this.TopMost = ((ToolStripMenuItem)sender).Checked;
        }
        #endregion
        private void miDvConv_Click(object sender, EventArgs e)
        {
            new DvConvertorForm().Show();
        }
        private void miRegistration_Click(object sender, EventArgs e)
        {
            new RegistrationForm().Show();
        }
        private void miDicomConverter_Click(object sender, EventArgs e)
        {
            new DicomConverterForm().Show();
        }
        private void miOpenByMmf_Click(object sender, EventArgs e)
        {
            folderBrowserDialog1.Description = "Multi-Matrix Form: Select Rest Folder";
            string restPath = @"L:\DiamoxP2\23Patients\subject0529\";
            Volume restCBF = new Volume(restPath + "CBFdata");
            Volume restCBV = new Volume(restPath + "CBVdata");
            Volume restP = new Volume(restPath + "Pdata");
            folderBrowserDialog1.Description = "Multi-Matrix Form: Select Diamox Folder";
            string diaPath = @"L:\DiamoxP2\23Patients\subject0529dia\";
            Volume diaCBF = new Volume(diaPath + "CBFdata");
            Volume diaCBV = new Volume(diaPath + "CBVdata");
            Volume diaP = new Volume(diaPath + "Pdata");
            int rcx, rcy;
            int dcx, dcy;
            // CenterG.prn holds the x centre on its first line and the y centre on its second, as
            // integers; int.Parse throws on anything else.
            using (StreamReader sr = new StreamReader(restPath + "CenterG.prn"))
            {
                rcx = int.Parse(sr.ReadLine());
                rcy = int.Parse(sr.ReadLine());
            }
            using (StreamReader sr = new StreamReader(diaPath + "CenterG.prn"))
            {
                dcx = int.Parse(sr.ReadLine());
                dcy = int.Parse(sr.ReadLine());
            }

            // Centres from CenterG.prn are divided by 1.3333 and rounded half-up before the shift;
            // e.g. rcx - dcx = 8 gives floor(6.0 + 0.5) = 6 voxels, and -8 gives -6. The same shift
            // is applied to all three drug-challenge volumes so they stay aligned with each other.
            TMatrix tm = TMatrix.Move((int)Math.Floor((rcx - dcx) / 1.3333f + 0.5f), (int)Math.Floor((rcy - dcy) / 1.3333f + 0.5f), 0);
            diaCBF = diaCBF.Transform(tm);
            diaCBV = diaCBV.Transform(tm);
            diaP = diaP.Transform(tm);

            // Panel order is rest CBF, CBV, P, then drug-challenge CBF, CBV, P; ViewForm
            // receives them in this order.
            Volume[] ms = { restCBF, restCBV, restP, diaCBF, diaCBV, diaP };
            new ViewForm(ms).Show();
        }
        private void miTlePrepare_Click(object sender, EventArgs e)
        {
            new TlePrepareForm().Show();
        }
        private void miOpenMostRecent_Click(object sender, EventArgs e)
        {
            try
            {
                string path;
                // Only the first line of the record is used. A ".txt" path goes to openList and
                // every other path goes to Open.
                using (StreamReader sr = new StreamReader(Constants.Recent))
                {
                    path = sr.ReadLine();
                }
                if (path.EndsWith(".txt"))
                {
                    openList(path);
                }
                else
                {
                    Open(path);
                }
            }
            catch (FileNotFoundException)
            {
                MessageBox.Show("Recent record not found.");
            }
        }
        private void miOpenAppFolder_Click(object sender, EventArgs e)
        {
            // Process.Start with a folder path opens that folder in the shell's file browser.
            Process.Start(Application.StartupPath);
        }
        private void miOpenTempDir_Click(object sender, EventArgs e)
        {
            Process.Start(Constants.TempDir);
        }

        private void miPhantomMaker_Click(object sender, EventArgs e)
        {
            new PhantomMakerForm().Show();
        }


        private void miConfigulation_Click(object sender, EventArgs e)
        {
            // The configuration file opens in its associated program, and Config.Load runs again
            // when that process exits.
            var p = Process.Start(Constants.ConfigFile);
            // No new process when a running editor takes the file: nothing to wait for.
            if (p == null) return;
            // EnableRaisingEvents must be set for Exited to fire. SynchronizingObject makes the
            // handler run on this form's UI thread.
            p.EnableRaisingEvents = true;
            p.SynchronizingObject = this;
            p.Exited += (x, y) =>
            {
                Config.Load();
            };
        }

        private void miTestForm_Click(object sender, EventArgs e)
        {
            new Test().Show();
        }

        private void miOpenMultiCBF_Click(object sender, EventArgs e)
        {
            // The dropped folder's grandparent is taken as the study root. Dropping
            // root\FloatingP\patient opens patient\CBFdata and root\P06\patient\CBFdata as two
            // panels.
            var f = new DragDrogForm((path) =>
            {
                var dir = new DirectoryInfo(path);
                var v1 = new Volume(path + "\\CBFdata");
                var v2 = new Volume(dir.Parent.Parent.FullName + "\\P06\\" + dir.Name + "\\CBFdata");
                Volume[] vs = { v1, v2 };
                new ViewForm(vs).Show();
            },
                "Drug and drop here a patient folder in \"FloatingP\" folder,\r\nthen \"CBFdata\" files in this folder and brothers\r\n(P06, P08 and P10) are opened\r\nusing MultiMatrixForm."
                );
            f.Show();
        }
        private void miOpenMultiCBF2_Click(object sender, EventArgs e)
        {
            // Same layout as miOpenMultiCBF_Click, but the second CBF comes from the same-named
            // folder under the DC_11Fix07 sibling.
            var f = new DragDrogForm((path) =>
            {
                var dir = new DirectoryInfo(path);
                var v1 = new Volume(path + "\\CBFdata");
                var v2 = new Volume(dir.Parent.Parent.FullName + "\\DC_11Fix07\\" + dir.Name + "\\CBFdata");
                Volume[] vs = { v1, v2 };
                new ViewForm(vs).Show();
            },
                "Drug and drop here a patient folder in \"FloatingP\" folder,\r\nthen \"CBFdata\" files in this folder and brothers\r\n(P07) are opened\r\nusing MultiMatrixForm."
                );
            f.Show();
        }
        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            folderBrowserDialog1.SelectedPath = @"M:\DiamoxP2\DC_11Patients";
            folderBrowserDialog1.Description = "Multi-Matrix Form: Select Rest Folder";
            // Cancelling the dialog loads nothing. A trailing backslash is added before the file
            // names, and the rest-state CBF and P are shown as two panels.
            if (folderBrowserDialog1.ShowDialog() != DialogResult.OK) return;
            string restPath = folderBrowserDialog1.SelectedPath + @"\";
            Volume restCBF = new Volume(restPath + "CBFdata");
            Volume restP = new Volume(restPath + "Pdata");

            Volume[] ms = { restCBF, restP };
            new ViewForm(ms).Show();
        }

        private void miGasCBFfloatFixed_Click(object sender, EventArgs e)
        {
            // Shows three panels: CBF from the dropped folder, CBF from the same-named folder
            // under the DC_22_Fix07 sibling of its parent, and P from the dropped folder.
            var f = new DragDrogForm((path) =>
            {
                var dir = new DirectoryInfo(path);
                var v1 = new Volume(path + "\\CBFdata");
                var v3 = new Volume(dir.Parent.Parent.FullName + @"\DC_22_Fix07\" + dir.Name + "\\CBFdata");
                var v4 = new Volume(path + @"\Pdata");
                Volume[] vs = { v1, v3, v4 };
                new ViewForm(vs).Show();
            },
                "Drug and drop here a patient folder in \"DC_22_Float\" folder"
                );
            f.Show();
        }

        private void miGasCBFfloatFixedforNormal_Click(object sender, EventArgs e)
        {
            // Same three-panel layout as miGasCBFfloatFixed_Click, but the second CBF comes from
            // the fix07 sibling.
            var f = new DragDrogForm((path) =>
            {
                var dir = new DirectoryInfo(path);
                var v1 = new Volume(path + "\\CBFdata");
                var v3 = new Volume(dir.Parent.Parent.FullName + @"\fix07\" + dir.Name + "\\CBFdata");
                var v4 = new Volume(path + @"\Pdata");
                Volume[] vs = { v1, v3, v4 };
                new ViewForm(vs).Show();
            },
                "Drug and drop here a volunteer folder in \"float\" folder"
                );
            f.Show();
        }

        private void miMultimatrixRetired_Click(object sender, EventArgs e)
        {
            var vv = new List<Volume>();
            var f = new DragDrogForm((path) =>
            {
                vv.Add(new Volume(path));
            },
                "Drug and drop here a volume file"
                );
            // ShowDialog blocks, so each drop made while the dialog is open adds one volume to vv
            // in drop order. After it closes, one viewer shows them all, or nothing appears if
            // nothing was dropped.
            f.ShowDialog();
            if (vv.Count > 0)
            {
                new ViewForm(vv.ToArray()).Show();
            }
        }

        private void btUp_Click(object sender, EventArgs e)
        {
            // Only the first selected entry is moved, and it stays selected. Order matters because
            // the Classical button opens panels in list order and the PET-CT button reads entries
            // 0 and 1.
            if (lbxVolumeFiles.SelectedIndices.Count == 0)
            {
                return;
            }
            var i = lbxVolumeFiles.SelectedIndices[0];
            // An entry already at the top is left in place.
            if (i > 0)
            {
                var o = lbxVolumeFiles.Items[i];
                lbxVolumeFiles.Items.RemoveAt(i);
                lbxVolumeFiles.Items.Insert(i - 1, o);
                lbxVolumeFiles.SelectedIndex = i - 1;
            }
        }

        private void btDown_Click(object sender, EventArgs e)
        {
            if (lbxVolumeFiles.SelectedIndices.Count == 0)
            {
                return;
            }
            var i = lbxVolumeFiles.SelectedIndices[0];
            // An entry already last is left in place.
            if (i < lbxVolumeFiles.Items.Count - 1)
            {
                var o = lbxVolumeFiles.Items[i];
                lbxVolumeFiles.Items.RemoveAt(i);
                lbxVolumeFiles.Items.Insert(i + 1, o);
                lbxVolumeFiles.SelectedIndex = i + 1;
            }
        }

        private void btOpenMulti_Click(object sender, EventArgs e)
        {
            // Every entry is loaded in list order. An exception from any Volume constructor ends
            // the handler before a viewer is shown.
            if (lbxVolumeFiles.Items.Count > 0)
            {
                var vms = new List<Volume>();
                foreach (var item in lbxVolumeFiles.Items)
                {
                    vms.Add(new Volume(item.ToString()));
                }
                new ViewForm(vms.ToArray()).Show();
            }
        }

        private void btMpr_Click(object sender, EventArgs e)
        {
            var vms = new List<Volume>();
            // Same loading as the Classical button, but the volumes go to MprForm.
            for (int i = 0; i < lbxVolumeFiles.Items.Count; i++)
            {
                vms.Add(new Volume(lbxVolumeFiles.Items[i].ToString()));
            }
            if (vms.Count > 0)
            {
                new MprForm(vms.ToArray()).Show();
            }
        }

        private void btClear_Click(object sender, EventArgs e)
        {
            // Shared by the Clear button and the Edit menu's Clear File List item.
            lbxVolumeFiles.Items.Clear();
        }
        #region menu cmds part2
        private void miDicomSorter_Click(object sender, EventArgs e)
        {
            new DicomSorter().Show();
        }

        private void miSubtraction_Click(object sender, EventArgs e)
        {
            new SubtractionForm().Show();
        }

        private void miDicomToPRAformat_Click(object sender, EventArgs e)
        {
            new DicomToTVD().Show();
        }

        private void btCoreg_Click(object sender, EventArgs e)
        {

        }

        private void miDicomJpegChecker_Click(object sender, EventArgs e)
        {
            new DicomJpegChecker().Show();
        }

        private void miVolumeFileIndexer_Click(object sender, EventArgs e)
        {
            new VolumeFileIndexer().Show();
        }

        private void miVolueFileSearcher_Click(object sender, EventArgs e)
        {
            new VolumeFileSearcher().Show();
        }
        #endregion
        private void btPetCt_Click(object sender, EventArgs e)
        {
            // With fewer than two listed files, the preparation form opens instead. Otherwise
            // entry 0 is the PET volume, entry 1 the CT volume, and later entries are ignored.
            if (lbxVolumeFiles.Items.Count < 2)
            {
                new PetCtPreparationForm().Show();
                return;
            }
            var pet = new Volume(lbxVolumeFiles.Items[0].ToString());
            var ct = new Volume(lbxVolumeFiles.Items[1].ToString());
            new PetCtForm(pet, ct).Show();
        }

        private void miDiagnoseDicomFile_Click(object sender, EventArgs e)
        {
            new DiagnoseDicomFile().Show();
        }

        private void miTestPetCtForm_Click(object sender, EventArgs e)
        {
            // Builds a synthetic pair for PetCtForm. Both volumes have their Position at the
            // origin. Each Torus call returns a new volume that replaces pet, so the three calls
            // with 25/10, 50/20 and 75/30 as their third and fourth arguments build on one
            // another.
            var pet = new Volume(100, 100, 100, 1, 1, 1, 1);
            pet.Vx = new D3(10, 0, 0);
            pet.Vy = new D3(0, 10, 0);
            pet.Vz = new D3(0, 0, 10);
            pet.Position = new D3(0, 0, 0);
            pet = pet.Torus(50, 50, 25, 10, 5, 10);
            pet = pet.Torus(50, 50, 50, 20, 5, 10);
            pet = pet.Torus(50, 50, 75, 30, 5, 10);

            var ct = new Volume(200, 200, 200, 1, 0.5, 0.5, 0.5);
            ct.Vx = new D3(5, 0, 0);
            ct.Vy = new D3(0, 5, 0);
            ct.Vz = new D3(0, 0, 5);
            ct.Position = new D3(0, 0, 0);
            // The CT stays empty except for one value of 1 at index (100, 100, 100), the middle of
            // its 200-step grid.
            ct.SetVal(100, 100, 100, 0, 1f);
            new PetCtForm(pet, ct).Show();
        }
    }
}
