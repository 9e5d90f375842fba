/*
 * Shows two volumes and lets the user align them: vols[0] is the reference and vols[1] the
 * floating volume. Four panels show them: three slice panels and a projection panel, held in one
 * list. Each panel is oriented by its VecX and VecY vectors around a FovCenter point. Mouse
 * handlers, toolbar buttons and text boxes change those vectors, the floating volume's position
 * and axes, or the display ranges, and then call draw. draw writes the state back into the text
 * boxes and redraws every panel. Mouse drags go through delegate fields picked from the Left,
 * Right and Middle drop-downs. Alignment is done either by a one-parameter mutual-information
 * search in the form, or by writing both volumes to TempDir, running external tools there and
 * reading their results back.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Diagnostics;

namespace Valvivio.Vallerix {

    public partial class MprForm : Form {
        /// <summary>
        /// Index 0 is the reference volume and index 1 the floating one. It is null until a
        /// volume-taking constructor or miLoadSample_Click fills it; MprForm_Load and
        /// mprPanel_MouseMove return early while it is null.
        /// </summary>
        Volume[] vols;
        /// <summary>
        /// The order is fixed as mprPanel1, mprPanel2, mprPanel3, mipPanel1. draw fills the text
        /// boxes from panels[0], so mprPanel1 must stay first.
        /// </summary>
        List<MprPanel> panels;
        /// <summary>
        /// Set on MouseEnter and cleared on MouseLeave only if it is still the same panel. Wheel
        /// paging acts on this panel, not on the event's sender.
        /// </summary>
        MprPanel mouseOnPanel;
        /// <summary>
        /// Reset on MouseDown and after every move, so each drag action works from the step since
        /// the previous mouse event.
        /// </summary>
        Point prevMousePos;
        /// <summary>
        /// Drag actions per mouse button, swapped by the drop-down menu handlers. The Ctrl+middle
        /// action is fixed to zoom in CommonJobsOfConstructors.
        /// </summary>
        Action<MprPanel, MouseEventArgs> mouseMoveWLtClick, mouseMoveWRtClick, mouseMoveWMdClick, mouseMoveWMdClickWCtrl,
            mouseUpWLtClick, mouseUpWRtClick, mouseUpWMdClick;

        /// <summary>
        /// Asks for confirmation, then copies the tool folder into TempDir. It writes vols[0] as
        /// ref and vols[1], resliced onto vols[0]'s grid, as tar, and runs a two-line batch through
        /// runBatch. The results stay in TempDir for tbNeurostatApply_Click to read.
        /// </summary>
        private void neurostat() {
            DialogResult r = MessageBox.Show("calc neurostat", "", MessageBoxButtons.YesNo);
            if (r == DialogResult.No)
                return;
            // Overwrites any same-named file, so TempDir holds the current copies from
            // NeurostatDir before the tools start.
            foreach (FileInfo fi in new DirectoryInfo(Constants.NeurostatDir).GetFiles())
                fi.CopyTo(Constants.TempDir + fi.Name, true);
            vols[0].SaveAsNeurostat(Constants.TempDir + "ref", true);
            vols[1].ResliceAlongWith(vols[0]).SaveAsNeurostat(Constants.TempDir + "tar", true);
            // Every line must have a space after the program name, because runBatch reads s[1]
            // without checking.
            using (StreamWriter sw = new StreamWriter(Constants.TempDir + "coreg_batch.bat")) {
                sw.WriteLine("coreg.exe ref.img tar.img coreg -r0 -s0 -n0 -q1.0 -c5");
                sw.WriteLine("coregimg.exe tar.img coregR.lib coregimg -i0 -q1.0");
            }
            runBatch(Constants.TempDir + "coreg_batch.bat");
        }

        // A .bat file cannot be started under Mono, so each of its lines, "program arguments", is
        // run on its own in TempDir (whose backslashes Mono does not map for a working directory).
        // WaitForExit blocks the UI thread until the tool ends; this holds the form while it runs.
        private void runBatch(string path) {
            foreach (string line in File.ReadAllLines(path)) {
                // A count of 2 splits only at the first space. For "coreg.exe ref.img tar.img
                // ...", s[0] is "coreg.exe" and s[1] keeps the rest with its spaces.
                string[] s = line.Split(new char[] { ' ' }, 2);
                Process p = new Process();
                // The program is taken from TempDir, where the caller has just copied it.
                p.StartInfo.FileName = Constants.TempDir + s[0];
                p.StartInfo.Arguments = s[1];
                p.StartInfo.WorkingDirectory = Constants.TempDir.Replace('\\', Path.DirectorySeparatorChar);
                p.Start();
                p.WaitForExit();
            }
        }

        /// <summary>
        /// Runs the same pipeline as neurostat, but with no confirmation and no reslicing of the
        /// target. A copy of vols[0] is flipped in Z first when its Z axis vector points negative.
        /// The second tool is run on ref.img instead of tar.img.
        /// </summary>
        private void neurostat2() {
            foreach (FileInfo fi in new DirectoryInfo(Constants.NeurostatDir).GetFiles())
                fi.CopyTo(Constants.TempDir + fi.Name, true);
            Volume rv = vols[0];
            // The flipped result goes only into rv, which is used for saving; vols[0] is replaced
            // later by RI.
            if (vols[0].Vz.Z < 0)
                rv = rv.ReverseZ();
            rv.SaveAsNeurostat(Constants.TempDir + "ref", true);
            vols[1].SaveAsNeurostat(Constants.TempDir + "tar", true);
            using (StreamWriter sw = new StreamWriter(Constants.TempDir + "coreg_batch.bat")) {
                sw.WriteLine("coreg.exe ref.img tar.img coreg -r0 -s0 -n0 -q1.0 -c5");
                sw.WriteLine("coregimg.exe ref.img coregR.lib coregimg -i1 -q1.0");
            }
            runBatch(Constants.TempDir + "coreg_batch.bat");
            // The tool's output is read back and given the floating volume's axis vectors, then it
            // replaces the reference volume whether or not the save dialog is confirmed, in the
            // mip panel's own array too.
            Volume RI = new Volume(Constants.TempDir + "coregimgRI.img", 0);
            RI.Vx = vols[1].Vx; RI.Vy = vols[1].Vy; RI.Vz = vols[1].Vz;
            // Falls back to temp.tvd in TempDir when vols[0] has no file path, so the dialog still
            // has a folder and a name to start with.
            FileInfo fi1 = new FileInfo(vols[0].Fullpath ?? Constants.TempDir + "temp.tvd");
            saveFileDialog1.InitialDirectory = fi1.Directory.ToString();
            saveFileDialog1.FileName = fi1.Name;
            saveFileDialog1.DefaultExt = "tvd";
            saveFileDialog1.Filter = "TVD (tagged volume data)|*.tvd|All Files|*.*";
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                RI.SaveTVD(saveFileDialog1.FileName, false);
            vols[0] = RI;
            mipPanel1.ChangeVols(0, RI);
        }

        #region form-construction
        /// <summary>
        /// Shared setup for both constructors. The default drag actions are chosen by clicking the
        /// menu items in code, so the delegate fields and the check marks are set by the same
        /// handlers a user would trigger.
        /// </summary>
        public void CommonJobsOfConstructors() {
            InitializeComponent();
            // These clicks must follow InitializeComponent and come before any mouse event,
            // because mprPanel_MouseMove calls the delegates without a null check. Left and right
            // drags start as no-ops and middle drag as pan.
            miLeftNone.PerformClick();
            miRightNone.PerformClick();
            miMiddlePan.PerformClick();
            mouseMoveWMdClickWCtrl = zoom;
            // Adds one menu entry per file in the CLUT folder under the start-up path. The entry
            // text is the file name, which miChangeClut_Click passes to SetColorTable.
            foreach (FileInfo fi in new DirectoryInfo(Application.StartupPath + "\\CLUT").GetFiles())
                miClut.DropDownItems.Add(fi.Name);
            foreach(ToolStripItem item in miClut.DropDownItems)
                item.Click += miChangeClut_Click;
            panels = new List<MprPanel>() { mprPanel1, mprPanel2, mprPanel3, mipPanel1 };
            // Starting planes: panel 0 uses E1-E2, panels 1 and 3 use E1-E3, and panel 2 uses
            // E2-E3. These match what btAxi, btCor and btSag later set on mprPanel1. panels[i] and
            // the named field are the same object.
            mprPanel1.VecX = D3.E1; panels[0].VecY = D3.E2;
            mprPanel2.VecX = D3.E1; panels[1].VecY = D3.E3;
            mprPanel3.VecX = D3.E2; panels[2].VecY = D3.E3;
            mipPanel1.VecX = D3.E1; panels[3].VecY = D3.E3;
            // MouseWheel is attached in code for all four panels, each sharing one handler.
            foreach (var p in panels)
                p.MouseWheel += mprPanel_MouseWheel;
        }

        public MprForm() {
            CommonJobsOfConstructors();
        }

        /// <summary>
        /// The slice panels get the whole array, while the projection panel gets only vols[0].
        /// initScale always creates exactly two display infos per panel, one for each of vols[0]
        /// and vols[1].
        /// </summary>
        public MprForm(Volume[] volumes) {
            CommonJobsOfConstructors();
            vols = volumes;
            mprPanel1.SetVols(vols);
            mprPanel2.SetVols(vols);
            mprPanel3.SetVols(vols);
            mipPanel1.SetVols(new Volume[] { vols[0] });
            initScale();
        }

        /// <summary>
        /// Does nothing after the parameterless constructor, where vols is still null. Otherwise
        /// every panel is centred on vols[0]'s gravity centre, converted from matrix to real
        /// coordinates, before the first draw.
        /// </summary>
        private void MprForm_Load(object sender, EventArgs e) {
            if (vols == null)
                return;
            mprPanel1.Focus();
            foreach (var p in panels)
                p.FovCenter = vols[0].ToRealCoord(vols[0].GetGravityCenter(0).D3);
            draw();
        }

        /// <summary>
        /// Index 0 (reference) gets a rainbow table and index 1 (floating) a gray one.
        /// trackBar_ValueChanged later overwrites their Min and Max whenever either double track
        /// bar moves.
        /// </summary>
        private void initScale() {
            foreach (var p in panels) {
                p.DisplayInfos = new VolumeDisplayInfo[] { new VolumeDisplayInfo(), new VolumeDisplayInfo() };
                p.DisplayInfos[0].SetColorTable("(standard)Rainbow_Nakamura.csv");
                p.DisplayInfos[1].SetColorTable("(standard)Gray_BlackScreen.csv");
                p.DisplayInfos[0].SetParams(6, 0, 0.5);
                p.DisplayInfos[1].SetParams(200, -100, 0.5);
            }
        }

        #endregion

        /// <summary>
        /// Reports the floating volume's position and axis vectors. For each volume it then gives
        /// the origin and the far corner, computed two ways. The first is the origin plus (N-1)
        /// times the pixel size per axis; the second is ToRealCoord of the last voxel index. For a
        /// 128x128x64 volume with 2 mm pixels at origin 0, the first way gives (254, 254, 126).
        /// </summary>
        private void info() {
            var f = new Func<Volume, string>(v => { 
                var diag = v.Position + new D3((v.Nx - 1) * v.Px, (v.Ny - 1) * v.Py, (v.Nz - 1) * v.Pz);
                return string.Format("Home {0};; Diag {1};; Diag2 {2}\r\n", v.Position.ToString(2), diag.ToString(2), 
                    v.ToRealCoord(new D3(v.Nx - 1, v.Ny - 1, v.Nz - 1)).ToString(2));
            });
            string sx = string.Format("{0}  {1}  {2}  {3}\r\n", vols[1].Position.ToString(1), 
                vols[1].Vx.ToString(3), vols[1].Vy.ToString(3), vols[1].Vz.ToString(3));
            PRAMain.Report(sx + f(vols[0]) + f(vols[1]));
        }

        /// <summary>
        /// Loads the same file into both slots, then repeats what the constructor and Load do.
        /// Unlike the constructor, the projection panel here gets both volumes.
        /// </summary>
        private void miLoadSample_Click(object sender, EventArgs e) {
            vols = new Volume[] { new Volume("D:\\Dropbox\\volume\\mrifdg\\fdg.tvd", 0), new Volume("D:\\Dropbox\\volume\\mrifdg\\fdg.tvd", 0) };

            foreach (var p in panels) {
                p.SetVols(vols);
                p.FovCenter = vols[0].ToRealCoord(vols[0].GetGravityCenter(0).D3);
            }
            initScale();
            draw();
        }

        /// <summary>
        /// Writes the current state into the four text boxes in the format reflectParameters reads
        /// back, then redraws every panel. With the designer defaults, the color-level box reads "0
        /// 200  0 4  50": fixed low and high, floating low and high, then the blend rate.
        /// </summary>
        private void draw() {
            tbFovCenter.Text = panels[0].FovCenter.ToString(1);
            tbVectorXY.Text = panels[0].VecX.ToString(3) + "  " + panels[0].VecY.ToString(3);
            tbColorLevel.Text = string.Format("{0:f0} {1:f0}  {2:f0} {3:f0}  {4:f0}",
                dbarFixed.Low, dbarFixed.High, dbarFloat.Low, dbarFloat.High, tbBrendRate.Value);
            // The display matrix is mprPanel1's pixel size, for example "351 304" at the designer
            // size.
            tbDisplayMatrix.Text = string.Format("{0} {1}", mprPanel1.Size.Width, mprPanel1.Size.Height);
            foreach (var p in panels)
                p.DrawFull();
        }

        /// <summary>
        /// Asks which volume index to recolor, limited to 0 through vols.Length-1; null means
        /// cancel. The clicked file name becomes that index's color table, on mprPanel1 only.
        /// </summary>
        private void miChangeClut_Click(object sender, EventArgs e) {
            string message = "Volume Number\r\n" + vols.MkString("\r\n", v => "#" + v.StudyDescription);
            var id = InputBox.InputInt(message, 0, 0, vols.Length - 1);
            if (id == null)
                return;
            mprPanel1.DisplayInfos[id.Value].SetColorTable(((ToolStripMenuItem)sender).Text);
        }

        #region mouse-operations

        private void mprPanel1_MouseDown(object sender, MouseEventArgs e) {
            prevMousePos = e.Location;
        }

        /// <summary>
        /// The status bar shows the pixel, its matrix coordinates in volume 0 and in volume 1 (or
        /// "-" if there is only one volume), and its real coordinate. All of these are computed
        /// through mprPanel1.
        /// </summary>
        private void showMousePos(MouseEventArgs e) {
            string a1 = string.Format("{0},{1}", e.Location.X, e.Location.Y);
            string a2 = mprPanel1.ToMatrixCoord(e.Location, 0).ToString(1);
            string a3 = vols.Length > 1 ? mprPanel1.ToMatrixCoord(e.Location, 1).ToString(1) : "-";
            string a4 = mprPanel1.ToRealCoord(e.Location).ToString(1);
            lbRealLocation.Text = string.Format("Display {0};  Matrix[0] {1};  Matrix[1] {2}; Real {3}", a1, a2, a3, a4);
        }

        /// <summary>
        /// prevMousePos is updated only after the drag action runs, because the actions read it as
        /// the previous location. ModifierKeys must equal Control alone, so Ctrl+Shift with the
        /// middle button takes the plain middle action.
        /// </summary>
        private void mprPanel_MouseMove(object sender, MouseEventArgs e) {
            if (vols == null)
                return;
            showMousePos(e);
            MprPanel p = ((MprPanel)sender);
            if (e.Button == MouseButtons.Left)
                mouseMoveWLtClick(p, e);
            if (e.Button == MouseButtons.Right)
                mouseMoveWRtClick(p, e);
            if (e.Button == MouseButtons.Middle)
                if (Control.ModifierKeys == Keys.Control)
                    mouseMoveWMdClickWCtrl(p, e);
                else
                    mouseMoveWMdClick(p, e);
            prevMousePos = e.Location;
        }

        /// <summary>
        /// Moves the hovered panel's centre along the unit normal VecX×VecY. Delta is 120 per
        /// notch, so one notch moves 10 units, or 1 with Shift alone. Because of integer division,
        /// a Delta of 60 moves 10*60/120 = 5, and with Shift 1*60/120 = 0.
        /// </summary>
        private void mprPanel_MouseWheel(object sender, MouseEventArgs e) {
            int f = Control.ModifierKeys == Keys.Shift ? 1 : 10;
            var p = mouseOnPanel;
            if (p == null)
                return;
            p.FovCenter += D3.Outer(p.VecX, p.VecY).UnitVector() * (f * e.Delta / 120);
            draw();
        }

        #endregion
        #region button-actions

        private void btRotateFloatLeft_Click(object sender, EventArgs e) {
            rotateSub(-0.01);
        }
        private void btRotateFloatRight_Click(object sender, EventArgs e) {
            rotateSub(0.01);
        }
        /// <summary>
        /// Rotates the floating volume about mprPanel1's plane normal, through mprPanel1's
        /// FovCenter. The position point gets move-rotate-move-back, while the axis vectors get
        /// only the rotation, since they are directions. The buttons pass -0.01 for left and 0.01
        /// for right.
        /// </summary>
        private void rotateSub(double angle) {
            TMatrix ma = TMatrix.Rotate(D3.Outer(mprPanel1.VecX, mprPanel1.VecY), angle);
            TMatrix m = TMatrix.Move(mprPanel1.FovCenter) * ma * TMatrix.Move(mprPanel1.FovCenter * -1);
            vols[1].Position = m.MovePoint(vols[1].Position);
            vols[1].Vx = ma.MovePoint(vols[1].Vx);
            vols[1].Vy = ma.MovePoint(vols[1].Vy);
            vols[1].Vz = ma.MovePoint(vols[1].Vz);
            draw();
        }

        private void btRedraw_Click(object sender, EventArgs e) {
            draw();
        }
        /// <summary>
        /// Both double track bars share this handler. It copies their Low and High into every
        /// panel: index 0 from dbarFixed and index 1 from dbarFloat.
        /// </summary>
        private void trackBar_ValueChanged(object sender, EventArgs e) {
            foreach (MprPanel p in panels) {
                p.DisplayInfos[0].Min = dbarFixed.Low;
                p.DisplayInfos[0].Max = dbarFixed.High;
                p.DisplayInfos[1].Min = dbarFloat.Low;
                p.DisplayInfos[1].Max = dbarFloat.High;
            }
            draw();
        }
        private void mprPanel_MouseClick(object sender, MouseEventArgs e) {
            ((MprPanel)sender).MyFocus_retired = null;
            ((MprPanel)sender).Focus();
        }
        /// <summary>
        /// Keeps the current scale and resets only the direction, on mprPanel1 alone. After zooming
        /// VecX to length 1.5, Axi sets VecX to (1.5,0,0) and VecY to (0,1.5,0).
        /// </summary>
        private void btAxi_Click(object sender, EventArgs e) {
            double f = mprPanel1.VecX.Length();
            mprPanel1.VecX = D3.E1 * f;
            mprPanel1.VecY = D3.E2 * f;
            draw();
        }

        /// <summary>
        /// The same scale-keeping reset, into the E1-E3 plane.
        /// </summary>
        private void btCor_Click(object sender, EventArgs e) {
            double f = mprPanel1.VecX.Length();
            mprPanel1.VecX = D3.E1 * f;
            mprPanel1.VecY = D3.E3 * f;
            draw();
        }

        /// <summary>
        /// The same scale-keeping reset, into the E2-E3 plane.
        /// </summary>
        private void btSag_Click(object sender, EventArgs e) {
            double f = mprPanel1.VecX.Length();
            mprPanel1.VecX = D3.E2 * f;
            mprPanel1.VecY = D3.E3 * f;
            draw();
        }
        /// <summary>
        /// Resets the step to 5 on every toggle; the timer keeps its current step as a boxed int in
        /// Tag.
        /// </summary>
        private void chbBlink_CheckedChanged(object sender, EventArgs e) {
            tmrBlink.Tag = 5;
            tmrBlink.Enabled = chbBlink.Checked;
        }
        /// <summary>
        /// Bounces tbBrendRate between 0 and 100 in steps of 5. At 100 the next value would be 105,
        /// so the step flips to -5 and the value goes to 95. Setting Value also raises
        /// tbBrendRate_ValueChanged, which updates the blend weights.
        /// </summary>
        private void tmrBlink_Tick(object sender, EventArgs e) {
            int shift = (int)tmrBlink.Tag;
            if (tbBrendRate.Value + shift > 100 || tbBrendRate.Value + shift < 0)
                shift = -shift;
            tbBrendRate.Value += shift;
            tmrBlink.Tag = shift;
            draw();
        }

        private void btNMI_Click(object sender, EventArgs e) {
            // Scores the two volumes as they are now.
            PRAMain.Report(MutualInformation.calcFast(vols[0], vols[1]));
        }
        private void miFit_Click(object sender, EventArgs e) {
            double best, bestScore;
            best = 0;
            bestScore = 0;
            // Each search starts from all six parameters at zero and changes only
            // the chosen one.
            double[] a = new double[6];
            // The clicked item's Tag picks the parameter: 0-2 are shifts and 3-5 are rotations.
            int fix = int.Parse(((ToolStripMenuItem)sender).Tag.ToString());
            for (int j = 0; j < 20; j++) {
                // Shifts try -10 to 9 in steps of 1, and rotations try -0.2 to 0.18 in steps of
                // 0.02. Twenty trials never reach +10 or +0.2.
                double g = fix < 3 ? j - 10 : (j * 0.02 - 0.2);
                a[fix] = g;
                // Each trial result is only scored against vols[0]; vols[1] is replaced once,
                // after the loop.
                Volume moved = vols[1].ShiftRotate(a);
                double score = MutualInformation.calcFast(vols[0], moved);
                // Only a strictly larger score is kept, and bestScore starts at 0, so if no trial scores
                // above zero the parameter ends at 0 and the volume is left as is.
                if (score > bestScore) {
                    bestScore = score;
                    best = a[fix];
                }
            }
            a[fix] = best;
            vols[1] = vols[1].ShiftRotate(a);
            draw();
            // The report lists all six parameters, and only the chosen one can be non-zero.
            PRAMain.Report(string.Format("{0} {1} {2} {3} {4} {5}\r\n", a[0], a[1], a[2], a[3], a[4], a[5]));
        }

        /// <summary>
        /// Maps the 0-100 track bar to weights that add up to 1 on mprPanel1: at 30, the reference
        /// gets 0.7 and the floating volume 0.3.
        /// </summary>
        private void tbBrendRate_ValueChanged(object sender, EventArgs e) {
            double d = tbBrendRate.Value / 100.0;
            mprPanel1.DisplayInfos[0].Weight = 1 - d;
            mprPanel1.DisplayInfos[1].Weight = d;
            draw();
        }
        /// <summary>
        /// Saves vols[1] with its current position and axes. The default name is its own path, or
        /// temp.tvd in TempDir when it has none.
        /// </summary>
        private void miSaveFloat_Click(object sender, EventArgs e) {
            FileInfo fi1 = new FileInfo(vols[1].Fullpath ?? Constants.TempDir + "temp.tvd");
            saveFileDialog1.InitialDirectory = fi1.Directory.ToString();
            saveFileDialog1.FileName = fi1.Name;
            saveFileDialog1.DefaultExt = "tvd";
            saveFileDialog1.Filter = "TVD (tagged volume data)|*.tvd|All Files|*.*";
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                vols[1].SaveTVD(saveFileDialog1.FileName, false);
        }

        /// <summary>
        /// Resamples vols[0] onto vols[1]'s grid and saves only the file; the form's volumes are
        /// unchanged.
        /// </summary>
        private void miResliceVol1AlongVol2_Click(object sender, EventArgs e) {
            FileInfo fi1 = new FileInfo(vols[0].Fullpath ?? Constants.TempDir + "temp.tvd");
            saveFileDialog1.InitialDirectory = fi1.Directory.ToString();
            saveFileDialog1.FileName = fi1.Name;
            saveFileDialog1.DefaultExt = "tvd";
            saveFileDialog1.Filter = "TVD (tagged volume data)|*.tvd|All Files|*.*";
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                vols[0].ResliceAlongWith(vols[1]).SaveTVD(saveFileDialog1.FileName, false);
        }

        /// <summary>
        /// Resamples vols[1] onto vols[0]'s grid. The default name comes from vols[0]'s path, so
        /// saving without renaming targets the reference file.
        /// </summary>
        private void miResliceVol2AlongVol1_Click(object sender, EventArgs e) {
            FileInfo fi1 = new FileInfo(vols[0].Fullpath ?? Constants.TempDir + "temp.tvd");
            saveFileDialog1.InitialDirectory = fi1.Directory.ToString();
            saveFileDialog1.FileName = fi1.Name;
            saveFileDialog1.DefaultExt = "tvd";
            saveFileDialog1.Filter = "TVD (tagged volume data)|*.tvd|All Files|*.*";
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                vols[1].ResliceAlongWith(vols[0]).SaveTVD(saveFileDialog1.FileName, false);
        }

        /// <summary>
        /// Translates vols[1] so both gravity centres meet in real space. Centres at (10,0,0) and
        /// (4,2,0) move vols[1] by (6,-2,0). The axes do not change.
        /// </summary>
        private void miRoughCentering_Click(object sender, EventArgs e) {
            D3 c0 = vols[0].ToRealCoord(vols[0].GetGravityCenter(0).D3);
            D3 c1 = vols[1].ToRealCoord(vols[1].GetGravityCenter(0).D3);
            vols[1].Position += c0 - c1;
            draw();
        }

        private void btNeurostat_Click(object sender, EventArgs e) {
            neurostat();
        }

        private void btNeurostat2_Click(object sender, EventArgs e) {
            neurostat2();
        }

        /// <summary>
        /// Needs coregR.lib, left in TempDir by a prior external run. Its first line is parsed into
        /// a translation (ds[0]) and three angles in degrees (ds[1]). The X·Y·Z rotation is applied
        /// to vols[1] about the in-plane centre of vols[0]'s first slice, and then the translation
        /// is added, scaled by 2.25.
        /// </summary>
        private void tbNeurostatApply_Click(object sender, EventArgs e) {
            string str;
            using (StreamReader sr = new StreamReader(Constants.TempDir + "\\coregR.lib")) {
                str = sr.ReadLine();
            }
            Volume V0 = vols[0], V1 = vols[1];
            D3[] ds = D3.Parse6(str);
            TMatrix rx = TMatrix.RotateX(ds[1].X * Math.PI / 180);
            TMatrix ry = TMatrix.RotateY(ds[1].Y * Math.PI / 180);
            TMatrix rz = TMatrix.RotateZ(ds[1].Z * Math.PI / 180);
            TMatrix r = rx * ry * rz;
            // Nx/2 is integer division: for Nx=128 the x index is 63.5, and for Nx=127 it is 62.5.
            D3 center = V0.ToRealCoord(new D3(V0.Nx / 2 - 0.5, V0.Ny / 2 - 0.5, 0));
            TMatrix m = TMatrix.Move(ds[0] * 2.25) * TMatrix.Move(center) * r * TMatrix.Move(-center);
            V1.Position = m.MovePoint(V1.Position);
            V1.Vx = (r.MovePoint(V1.Vx));
            V1.Vy = (r.MovePoint(V1.Vy));
            V1.Vz = (r.MovePoint(V1.Vz));
            draw();
        }

        private void miChangePixelValue_Click(object sender, EventArgs e) {
            // Takes four numbers separated by spaces. The default "64 64 64 10000" sets voxel
            // (64,64,64) of vols[1], with 0 as the fourth index, to 10000. Parse errors are not
            // caught here.
            string s = InputBox.InputString("MatrixCoord X Y Z Value", "64 64 64 10000");
            if (s == null)
                return;
            string[] strs = s.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
            vols[1].SetVal(int.Parse(strs[0]), int.Parse(strs[1]), int.Parse(strs[2]), 0, float.Parse(strs[3]));
            draw();
        }
        private void btRotateFovLeft_Click(object sender, EventArgs e) {
            rotateFov(0.01);
        }
        private void btRotateFovRight_Click(object sender, EventArgs e) {
            rotateFov(-0.01);
        }
        /// <summary>
        /// Turns mprPanel1's view vectors within their own plane, about its normal. Left uses +0.01
        /// and right -0.01, the opposite signs of the floating-rotation buttons.
        /// </summary>
        private void rotateFov(double r) {
            TMatrix m = TMatrix.Rotate(D3.Outer(mprPanel1.VecX, mprPanel1.VecY), r);
            mprPanel1.VecX = m.MovePoint(mprPanel1.VecX);
            mprPanel1.VecY = m.MovePoint(mprPanel1.VecY);
            draw();
        }

        private void miLeftPan_Click(object sender, EventArgs e) {
            mouseMoveWLtClick = pan;
            miLeftSub(sender);
        }

        private void miLeftZoom_Click(object sender, EventArgs e) {
            mouseMoveWLtClick = zoom;
            miLeftSub(sender);
        }

        private void miLeftPaging_Click(object sender, EventArgs e) {
            mouseMoveWLtClick = page;
            miLeftSub(sender);
        }

        private void miLeftContrast_Click(object sender, EventArgs e) {
            mouseMoveWLtClick = contrast;
            miLeftSub(sender);
        }

        private void miLeftRoi_Click(object sender, EventArgs e) {
            mouseMoveWLtClick = setRoi;
            miLeftSub(sender);
        }

        private void miLeftNone_Click(object sender, EventArgs e) {
            mouseMoveWLtClick = doNothing;
            miLeftSub(sender);
        }

        private void miRightPan_Click(object sender, EventArgs e) {
            mouseMoveWRtClick = pan;
            miRightSub(sender);
        }

        private void miRightZoom_Click(object sender, EventArgs e) {
            mouseMoveWRtClick = zoom;
            miRightSub(sender);
        }
        private void miRightNone_Click(object sender, EventArgs e) {
            mouseMoveWRtClick = doNothing;
            miRightSub(sender);
        }

        private void miMiddlePan_Click(object sender, EventArgs e) {
            mouseMoveWMdClick = pan;
            miMiddleSub(sender);
        }

        private void miMiddleNone_Click(object sender, EventArgs e) {
            mouseMoveWMdClick = doNothing;
            miMiddleSub(sender);
        }

        /// <summary>
        /// Radio-style check: clears every item, then checks the sender. The loop casts every item
        /// to ToolStripMenuItem, so these drop-downs must hold only menu items.
        /// </summary>
        private void miLeftSub(object sender) {
            foreach (ToolStripMenuItem item in ddLeft.DropDownItems)
                item.Checked = false;
            ((ToolStripMenuItem)sender).Checked = true;
        }
        private void miRightSub(object sender) {
            foreach (ToolStripMenuItem item in ddRight.DropDownItems)
                item.Checked = false;
            ((ToolStripMenuItem)sender).Checked = true;
        }
        private void miMiddleSub(object sender) {
            foreach (ToolStripMenuItem item in ddMiddle.DropDownItems)
                item.Checked = false;
            ((ToolStripMenuItem)sender).Checked = true;
        }

        private void doNothing(MprPanel p, MouseEventArgs e) {
        }
        /// <summary>
        /// Turns the pixel step into a real-space step through the panel vectors. Dragging 5 px
        /// right and 2 px down with VecX (2,0,0) and VecY (0,0,2) gives (10,0,4). With Shift alone,
        /// the floating volume moves by that step; otherwise the centre moves the opposite way.
        /// </summary>
        private void pan(MprPanel p, MouseEventArgs e) {
            D3 diff = p.VecX * (e.X - prevMousePos.X) + p.VecY * (e.Y - prevMousePos.Y);
            if (Control.ModifierKeys == Keys.Shift)
                vols[1].Position += diff;
            else
                p.FovCenter -= diff;
            draw();
        }
        /// <summary>
        /// Scales both vectors by 1.01 per pixel of vertical drag: 10 px down multiplies them by
        /// 1.01^10, about 1.105, and dragging up shrinks them.
        /// </summary>
        private void zoom(MprPanel p, MouseEventArgs e) {
            double mag = Math.Pow(1.01, e.Y - prevMousePos.Y);
            p.VecX *= mag;
            p.VecY *= mag;
            draw();
        }
        /// <summary>
        /// Moves the centre along the unit plane normal, one unit per pixel of vertical drag.
        /// </summary>
        private void page(MprPanel p, MouseEventArgs e) {
            p.FovCenter += D3.Outer(p.VecX, p.VecY).UnitVector() * (e.Y - prevMousePos.Y);
            draw();
        }
        private void contrast(MprPanel p, MouseEventArgs e) {

        }
        private void setRoi(MprPanel p, MouseEventArgs e) {

        }

        private void miTrilinear_Click(object sender, EventArgs e) {
            // CheckOnClick toggles Checked before Click fires, so this reads the new state. Only
            // index 0 of mprPanel1's flags follows it.
            mprPanel1.Trilinear[0] = miTrilinear.Checked;
            draw();
        }

        /// <summary>
        /// All four text boxes share this handler, and Return applies every box at once.
        /// </summary>
        private void tbFovCenter_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Return)
                reflectParameters();
            else
                return;
        }

        /// <summary>
        /// Each field group is parsed in its own try. A bad group shows the message, while the
        /// other groups still apply; a bad vector next to a valid centre still moves the centre.
        /// Inside a group, assignments made before the failing parse stay in place.
        /// </summary>
        private void reflectParameters() {
            // The return ends only the lambda, not reflectParameters.
            Action f = () => { MessageBox.Show("Illegal values"); return; };
            try {
                mprPanel1.FovCenter = D3.Parse(tbFovCenter.Text);
            } catch { f(); }
            try {
                D3[] ds = D3.Parse6(tbVectorXY.Text);
                mprPanel1.VecX = ds[0];
                mprPanel1.VecY = ds[1];
            } catch { f(); }
            try {
                string[] ss = tbColorLevel.Text.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                dbarFixed.Low = int.Parse(ss[0]);
                dbarFixed.High = int.Parse(ss[1]);
                dbarFloat.Low = int.Parse(ss[2]);
                dbarFloat.High = int.Parse(ss[3]);
                // A TrackBar outside 0-100 throws, which the catch turns into the message; a valid
                // value raises tbBrendRate_ValueChanged.
                tbBrendRate.Value = int.Parse(ss[4]);
            } catch { f(); }
            try {
                string[] ss = tbDisplayMatrix.Text.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                int sx = int.Parse(ss[0]), sy = int.Parse(ss[1]);
                // Panel sizes are accepted only from 0 to 1000 on each axis; anything else goes to
                // the message.
                if (sx < 0 || 1000 < sx || sy < 0 || 1000 < sy)
                    throw new Exception();
                mprPanel1.Size = new Size(sx, sy);
            } catch { f(); }
            draw();
        }

        private void miProperty_Click(object sender, EventArgs e) {
            info();
        }

        private void miCopyDisplayStatus_Click(object sender, EventArgs e) {
            // Writes one line per text box, in the order miPasteDisplayStatus expects.
            Clipboard.SetText(tbFovCenter.Text + "\r\n" + tbVectorXY.Text + "\r\n" + tbColorLevel.Text + "\r\n" + tbDisplayMatrix.Text);
        }

        private void miPasteDisplayStatus_Click(object sender, EventArgs e) {
            // CRLF is folded to CR first, so CRLF and bare-CR text split the same way. Text
            // separated only by LF gives one row and is rejected.
            string[] rows = Clipboard.GetText().Replace("\r\n", "\r").Split(new char[] { '\r' });
            if (rows.Length < 4) {
                MessageBox.Show("Illegal values");
                return;
            }
            tbFovCenter.Text = rows[0];
            tbVectorXY.Text = rows[1];
            tbColorLevel.Text = rows[2];
            tbDisplayMatrix.Text = rows[3];
            reflectParameters();
            draw();
        }

        private void miSavePicture_Click(object sender, EventArgs e) {
            // Prepares the dialog with picture.bmp in vols[0]'s folder.
            FileInfo fi1 = new FileInfo(Path.GetDirectoryName(vols[0].Fullpath) + "\\picture.bmp");
            saveFileDialog1.InitialDirectory = fi1.Directory.ToString();
            saveFileDialog1.FileName = fi1.Name;
            saveFileDialog1.DefaultExt = "bmp";
            saveFileDialog1.Filter = "BMP|*.bmp|All Files|*.*";
        }

        /// <summary>
        /// Times ten full redraws of mprPanel1 and reports the total milliseconds.
        /// </summary>
        private void toolStripButton1_Click(object sender, EventArgs e) {
            Stopwatch sw = new Stopwatch();
            sw.Start();
            for (int i = 0; i < 10; i++)
                mprPanel1.DrawFull();
            sw.Stop();
            PRAMain.Report(sw.ElapsedMilliseconds);
        }

        private void mprPanel_MouseEnter(object sender, EventArgs e) {
            mouseOnPanel = (MprPanel)sender;
        }

        private void mprPanel_MouseLeave(object sender, EventArgs e) {
            if (mouseOnPanel == (MprPanel)sender)
                mouseOnPanel = null;
        }

        private void mprPanel_DoubleClick(object sender, EventArgs e) {
            MprPanel p = (MprPanel)sender;
            Point location = p.PointToClient(Control.MousePosition);
            D3 real = p.ToRealCoord(location);
            p.MyFocus_retired = location;
            draw();
        }

        /// <summary>
        /// Resets the projection panel to a fixed view in the X-Z plane centred at (0,0,400), with
        /// a rainbow table. Only this panel is redrawn, so draw's text boxes are not updated.
        /// </summary>
        private void mipPanel1_Click(object sender, EventArgs e) {
            mipPanel1.FovCenter = new D3(0, 0, 400);
            mipPanel1.VecX = new D3(2, 0, 0);
            mipPanel1.VecY = new D3(0, 0, 2);
            mipPanel1.DisplayInfos[0].SetColorTable("(standard)Rainbow_Nakamura.csv");
            mipPanel1.DisplayInfos[0].SetParams(4, 0, 1);
            mipPanel1.DrawFull();
        }

        private void label3_Click(object sender, EventArgs e) {

        }

        #endregion
    }
}
