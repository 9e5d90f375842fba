/*
 * Loads a reference volume and a float volume, moves the float by six parameters and draws X, Y
 * and Z projections of each, plus a fused overlay and per-axis squared differences. The text box
 * tbTransform holds the shared state: each scrollbar handler reads it with getParams, changes one
 * entry, writes it back with setParams and calls draw(). draw() calls transform() first, so tFlo
 * is rebuilt from oFlo on every redraw and never carries changes from earlier redraws. The eraser
 * edits oFlo directly, so erased voxels survive later transforms.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Valvivio.Vallerix {
    public partial class RegistrationForm : Form {
        /// <summary>
        /// Path of the last float file dropped; batch reslice reloads the float volume from this
        /// path. Loading the sample data does not set it.
        /// </summary>
        string oFloFilename;
        /// <summary>
        /// oRef and oFlo are the loaded volumes. tRef is always oRef itself; tFlo is the
        /// transformed copy shown on screen.
        /// </summary>
        Volume oRef, oFlo, tRef, tFlo;
        public RegistrationForm() {
            InitializeComponent();
        }


        private void RegistrationForm_Load(object sender, EventArgs e) {
            pbRefProjX.AllowDrop = true;
            pbRefProjY.AllowDrop = true;
            pbRefProjZ.AllowDrop = true;
            pbFloProjX.AllowDrop = true;
            pbFloProjY.AllowDrop = true;
            pbFloProjZ.AllowDrop = true;

            // Fills both max text boxes from the scrollbar defaults before any draw() parses them;
            // with value 5 each becomes 1.
            sb_ValueChanged(sender, e);
        }

        /// <summary>
        /// The projection arrays start with length 1 so they are never null below. Only rbMax
        /// decides max versus mean projection.
        /// </summary>
        void draw() {
            transform();

            double[] px = new double[1];
            double[] py = new double[1];
            double[] pz = new double[1];
            double[] fx = new double[1];
            double[] fy = new double[1];
            double[] fz = new double[1];
            if (tRef != null) {
                double max = double.Parse(tbRefMax.Text);
                px = tRef.ProjectionX(rbMax.Checked);
                py = tRef.ProjectionY(rbMax.Checked);
                pz = tRef.ProjectionZ(rbMax.Checked);

                // The X projection image is Ny wide and the Y and Z images are Nx wide.
                // Multiplying by 0x100 puts the reference in the green byte of each pixel, and
                // 0x10000 puts the float in the red byte, so parts that match appear yellow in the
                // fused image.
                draw(px, tRef.Ny, pbRefProjX, max, 0x100);
                draw(py, tRef.Nx, pbRefProjY, max, 0x100);
                draw(pz, tRef.Nx, pbRefProjZ, max, 0x100);
            }
            if (tFlo != null) {
                double max = double.Parse(tbFloMax.Text);
                fx = tFlo.ProjectionX(rbMax.Checked);
                fy = tFlo.ProjectionY(rbMax.Checked);
                fz = tFlo.ProjectionZ(rbMax.Checked);

                draw(fx, tFlo.Ny, pbFloProjX, max, 0x10000);
                draw(fy, tFlo.Nx, pbFloProjY, max, 0x10000);
                draw(fz, tFlo.Nx, pbFloProjZ, max, 0x10000);
            }

            if (tRef != null && tFlo != null) {
                double max1 = double.Parse(tbRefMax.Text);
                double max2 = double.Parse(tbFloMax.Text);
                draw(px, fx, tRef.Ny, pbFusProjX, max1, max2, 0x100, 0x10000);
                draw(py, fy, tRef.Nx, pbFusProjY, max1, max2, 0x100, 0x10000);
                draw(pz, fz, tRef.Nx, pbFusProjZ, max1, max2, 0x100, 0x10000);

                // Pairs the normalised projections by index, so both volumes must project to
                // arrays of the same length. Example: px=2 with max1=2 gives 1, fx=1 with max2=2
                // gives 0.5, so 0.25 is added.
                double sx = 0, sy = 0, sz = 0;
                for (int i = 0; i < px.Length; i++) {
                    double t = px[i] / max1 - fx[i] / max2;
                    sx += t * t;
                }
                for (int i = 0; i < py.Length; i++) {
                    double t = py[i] / max1 - fy[i] / max2;
                    sy += t * t;
                }
                for (int i = 0; i < pz.Length; i++) {
                    double t = pz[i] / max1 - fz[i] / max2;
                    sz += t * t;
                }
                tbXSquare.Text = sx.ToString();
                tbYSquare.Text = sy.ToString();
                tbZSquare.Text = sz.ToString();
                tbSquare.Text = (sx + sy + sz).ToString();
            }
        }

        /// <summary>
        /// The image height comes from proj.Length / nx. A value equal to max scales to 256 and is
        /// clamped to 255; negative values become 0. Example: proj 0.5 with max 1 gives 128, which
        /// is written as 128*color. Writing to p[t] with one linear index works because 32bpp rows
        /// have no padding.
        /// </summary>
        unsafe void draw(double[] proj, int nx, PictureBox picBox, double max, int color) {
            int ny = proj.Length / nx;
            Bitmap b = new Bitmap(nx, ny, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            picBox.Image = b;
            System.Drawing.Imaging.BitmapData bdat = b.LockBits(new Rectangle(0, 0, nx, ny), System.Drawing.Imaging.ImageLockMode.WriteOnly, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            int* p = (int*)bdat.Scan0;
            int t = 0;
            for (int y = 0; y < ny; y++) {
                for (int x = 0; x < nx; x++) {
                    int v = (int)(proj[t] / max * 256);
                    if (v > 255) v = 255;
                    if (v < 0) v = 0;
                    p[t] = color * v;
                    t++;
                }
            }
            b.UnlockBits(bdat);
        }

        /// <summary>
        /// The two colours sit in different bytes, so adding them cannot carry from one channel
        /// into the other; the largest pixel is 255*0x10000 + 255*0x100.
        /// </summary>
        unsafe void draw(double[] proj1, double[] proj2, int nx, PictureBox picBox, double max1, double max2, int color1, int color2) {
            int ny = proj1.Length / nx;
            Bitmap b = new Bitmap(nx, ny, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            picBox.Image = b;
            System.Drawing.Imaging.BitmapData bdat = b.LockBits(new Rectangle(0, 0, nx, ny), System.Drawing.Imaging.ImageLockMode.WriteOnly, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            int* p = (int*)bdat.Scan0;
            int t = 0;
            for (int y = 0; y < ny; y++) {
                for (int x = 0; x < nx; x++) {
                    int v1 = (int)(proj1[t] / max1 * 256);
                    if (v1 > 255) v1 = 255;
                    if (v1 < 0) v1 = 0;
                    int v2 = (int)(proj2[t] / max2 * 256);
                    if (v2 > 255) v2 = 255;
                    if (v2 < 0) v2 = 0;
                    p[t] = color1 * v1;
                    p[t] += color2 * v2;
                    t++;
                }
            }
            b.UnlockBits(bdat);
        }

        /// <summary>
        /// getParams must return at least six numbers: entries 0–2 come from the move bars and
        /// entries 3–5 from the rotation bars.
        /// </summary>
        void transform() {
            if (oFlo != null) {
                float[] d = getParams();
                tFlo = oFlo.Transform(d[0], d[1], d[2], d[3], d[4], d[5]);
            }
        }
        /// <summary>
        /// Builds one matrix from the same six values: it moves the volume centre to the origin,
        /// rotates by the negated angles converted from degrees to radians, moves the centre back
        /// and shifts by the negated translations.
        /// </summary>
        void transformOldVer() {
            if (oFlo != null) {
                const float degreesPerRadian = 57.29578f;
                float[] d = getParams();
                TMatrix m =
                    TMatrix.Move(-d[0], -d[1], -d[2]) * TMatrix.Move(oFlo.Nx / 2, oFlo.Ny / 2, oFlo.Nz / 2) *
                    TMatrix.RotateZ(-d[5] / degreesPerRadian) * TMatrix.RotateY(-d[4] / degreesPerRadian) * TMatrix.RotateX(-d[3] / degreesPerRadian) *
                    TMatrix.Move(-oFlo.Nx / 2, -oFlo.Ny / 2, -oFlo.Nz / 2);
                tFlo = oFlo.Transform(m);
            }
        }

        /// <summary>
        /// Loads both volumes from the samples folder under the startup path. Unlike drag and drop,
        /// it does not reslice to isotropic voxels or update the labels.
        /// </summary>
        private void miOpenSample_Click(object sender, EventArgs e) {
            string d = Application.StartupPath + "\\samples";
            oRef = new Volume(d + "\\CMRO2data", 0);
            oFlo = new Volume(d + "\\CMdata", 0);
            if (cbReverseZ.Checked) {
                oRef = oRef.ReverseZ();
                oFlo = oFlo.ReverseZ();
            }
            tRef = oRef;
            tFlo = oFlo;
            draw();
        }

        /// <summary>
        /// Saves the transformed volume tFlo. The extension is stripped because SaveAsAnalyzeInt16
        /// receives a base path.
        /// </summary>
        private void miSave_Click(object sender, EventArgs e) {
            FileInfo t = new FileInfo(tFlo.Fullpath);
            saveFileDialog1.InitialDirectory = t.Directory.ToString();
            saveFileDialog1.FileName = t.Name;
            saveFileDialog1.DefaultExt = "";
            saveFileDialog1.Filter = "All Files|*.*";
            DialogResult r = saveFileDialog1.ShowDialog();
            if (r == DialogResult.OK) {
                tFlo.SaveAsAnalyzeInt16(Path.ChangeExtension(saveFileDialog1.FileName, null));
            }
        }

        /// <summary>
        /// Moving either bar rewrites both max boxes and redraws.
        /// </summary>
        private void sb_ValueChanged(object sender, EventArgs e) {
            tbRefMax.Text = sb_ValueChanged_Sub(sbRefMax.Value);
            tbFloMax.Text = sb_ValueChanged_Sub(sbFloMax.Value);
            draw();
        }

        /// <summary>
        /// Each scrollbar step multiplies the max by 1.5. Examples: 5 gives 1, 7 gives 2.25, 0
        /// gives 0.13.
        /// </summary>
        private string sb_ValueChanged_Sub(double d) {
            return Math.Round(Math.Pow(1.5, d - 5), 2).ToString();
        }

        private void miRefresh_Click(object sender, EventArgs e) {
            draw();
        }

        /// <summary>
        /// Only the first dropped file is used. Z is reversed before the isotropic reslice.
        /// </summary>
        private void pbRef_DragDrop(object sender, DragEventArgs e) {
            string[] f = (string[])e.Data.GetData(DataFormats.FileDrop);
            oRef = new Volume(f[0], 0);
            if (cbReverseZ.Checked)
                oRef = oRef.ReverseZ();
            oRef = oRef.ResliceIntoIsotropic();
            tRef = oRef;
            lbRef.Text=oRef.StudyDescription;
            draw();
        }

        private void pbFlo_DragDrop(object sender, DragEventArgs e) {
            string[] f = (string[])e.Data.GetData(DataFormats.FileDrop);
            oFloFilename = f[0];
            oFlo = new Volume(f[0], 0);

            // 4Dボリューム（マルチフレームボリューム）の場合
            if (oFlo.Nf != 1) {
                // The dialog offers the middle frame as the default; Cancel gives -1, turned away below.
                int v = InputBox.InputInt("Frame Number", oFlo.Nf / 2, 0, oFlo.Nf - 1) ?? -1;
                // Cancel gives -1, which fails this check like any out-of-range frame.
                if (v < 0 || v >= oFlo.Nf) {
                    MessageBox.Show("Out of range.");
                    return;
                }
                // Copies the chosen frame into frame 0 and then sets Nf to 1, so later code reads
                // a single-frame volume.
                if (v > 0) {
                    for (int k = 0; k < oFlo.Nz; k++)
                        for (int j = 0; j < oFlo.Ny; j++)
                            for (int i = 0; i < oFlo.Nx; i++)
                                oFlo.SetVal(i, j, k, 0, oFlo.GetVal(i, j, k, v));
                    oFlo.Nf = 1; // 強制的にフレーム数1つにする。
                }
            }

            // Reverse and reslice run after frame selection, so they only work on frame 0.
            if (cbReverseZ.Checked)
                oFlo = oFlo.ReverseZ();
            oFlo = oFlo.ResliceIntoIsotropic();
            tFlo = oFlo;
            lbFlo.Text = oFlo.StudyDescription;
            draw();
        }

        /// <summary>
        /// Accepts any drag; the drop handlers read DataFormats.FileDrop themselves.
        /// </summary>
        private void pb_DragEnter(object sender, DragEventArgs e) {
            e.Effect = DragDropEffects.All;
        }

        private void pbFloProjX_MouseDown(object sender, MouseEventArgs e) {
            if (e.Button == MouseButtons.Left && cbEraser.Checked) {
                double x = e.X;
                double y = e.Y;
                // The X projection image is Ny by Nz, and Zoom scales it by the smaller ratio and
                // centres it. Example: a 180×180 box with Ny=90 and Nz=60 gives c=2, so a click at
                // (90,90) maps to voxel (45,30).
                double c = Math.Min((double)pbFloProjX.Width / tFlo.Ny, (double)pbFloProjX.Height / tFlo.Nz);
                double mx = (x - pbFloProjX.Width / 2d) / c + tFlo.Ny / 2d;
                double my = (y - pbFloProjX.Height / 2d) / c + tFlo.Nz / 2d;

                int px = (int)(mx + 0.5);
                int py = (int)(my + 0.5);
                // Zeroes a 3×3 block in oFlo along the whole X line. The coordinates come from
                // tFlo's size, but the edit goes into oFlo so it survives the next transform().
                for (int i = 0; i < tFlo.Nx; i++)
                    for (int j = -1; j <= 1; j++)
                        for (int k = -1; k <= 1; k++)
                            oFlo.SetVal(i, px + j, py + k, 0, 0f);
                draw();
            }
        }

        private void pbFloProjX_MouseMove(object sender, MouseEventArgs e) {
            // Reusing MouseDown lets a held left button erase continuously; the button check there
            // ignores moves made without it.
            pbFloProjX_MouseDown(sender, e);
        }

        /// <summary>
        /// Returns as many numbers as there are comma-separated entries; callers index entries 0 to
        /// 5.
        /// </summary>
        float[] getParams() {
            string[] s = tbTransform.Text.Split(',');
            float[] f = new float[s.Length];
            for (int i = 0; i < f.Length; i++)
                f[i] = float.Parse(s[i]);
            return f;
        }

        void setParams(float[] dd) {
            string s = "";
            for (int i = 0; i < dd.Length; i++)
                s += dd[i] + ",";
            // Trims the trailing comma, so {1,0,0,0,0,0} becomes "1,0,0,0,0,0".
            tbTransform.Text = s.Trim(',');
        }

        /// <summary>
        /// sbMovX and sbMovX2 both control entry 0 and are kept in step. Setting Value in code does
        /// not raise Scroll, so the two handlers do not call each other in a loop. draw() only runs
        /// when the value actually changes.
        /// </summary>
        private void sbMovX_Scroll(object sender, ScrollEventArgs e) {
            float[] d = getParams();
            if (d[0] != sbMovX.Value) {
                d[0] = sbMovX.Value;
                setParams(d);
                sbMovX2.Value = sbMovX.Value;
                draw();
            }
        }

        private void sbMovX2_Scroll(object sender, ScrollEventArgs e) {
            float[] d = getParams();
            if (d[0] != sbMovX2.Value) {
                d[0] = sbMovX2.Value;
                setParams(d);
                sbMovX.Value = sbMovX2.Value;
                draw();
            }

        }

        private void sbMovY_Scroll(object sender, ScrollEventArgs e) {
            float[] d = getParams();
            if (d[1] != sbMovY.Value) {
                d[1] = sbMovY.Value;
                setParams(d);
                sbMovY2.Value = sbMovY.Value;
                draw();
            }
        }

        private void sbMovY2_Scroll(object sender, ScrollEventArgs e) {
            float[] d = getParams();
            if (d[1] != sbMovY2.Value) {
                d[1] = sbMovY2.Value;
                setParams(d);
                sbMovY.Value = sbMovY2.Value;
                draw();
            }
        }

        /// <summary>
        /// The vertical Z bar is stored negated and has no partner bar.
        /// </summary>
        private void sbMovZ_Scroll(object sender, ScrollEventArgs e) {
            float[] d = getParams();
            if (d[2] != -sbMovZ.Value) {
                d[2] = -sbMovZ.Value;
                setParams(d);
                draw();
            }
        }

        /// <summary>
        /// X rotation is stored as the bar reads; the Y and Z handlers below store the negated
        /// value.
        /// </summary>
        private void sbRotX_Scroll(object sender, ScrollEventArgs e) {
            float[] d = getParams();
            if (d[3] != sbRotX.Value) {
                d[3] = sbRotX.Value;
                setParams(d);
                draw();
            }
        }

        private void sbRotY_Scroll(object sender, ScrollEventArgs e) {
            float[] d = getParams();
            if (d[4] != -sbRotY.Value) {
                d[4] = -sbRotY.Value;
                setParams(d);
                draw();
            }
        }

        private void sbRotZ_Scroll(object sender, ScrollEventArgs e) {
            float[] d = getParams();
            if (d[5] != -sbRotZ.Value) {
                d[5] = -sbRotZ.Value;
                setParams(d);
                draw();
            }
        }

        /// <summary>
        /// Sets the three view items by hand so only one stays checked, since CheckOnClick alone
        /// would toggle each one independently.
        /// </summary>
        private void miMean_Click(object sender, EventArgs e) {
            miMean.Checked = true;
            miMax.Checked = miSlice.Checked = false;
            draw();
        }

        private void miMax_Click(object sender, EventArgs e) {
            miMax.Checked = true;
            miSlice.Checked = miMean.Checked = false;
            draw();
        }

        private void miSlice_Click(object sender, EventArgs e) {
            miSlice.Checked = true;
            miMax.Checked = miMean.Checked = false;
            draw();
        }

        /// <summary>
        /// The message appears on every change, whether the button is checked or unchecked.
        /// </summary>
        private void rbSlice_CheckedChanged(object sender, EventArgs e) {
            sbSliceX.Visible = sbSliceY.Visible = sbSliceZ.Visible = rbSlice.Checked;
            MessageBox.Show("Sorry, but now under construction.");
        }

        /// <summary>
        /// The shift moves the gravity centre of frame 0 to the volume centre in X and Y only.
        /// Example: Nx=128 and g.X=50 give a shift of 14. The Z and rotation entries are kept.
        /// </summary>
        private void btFloatCentering_Click(object sender, EventArgs e) {
            I3 g = oFlo.GetGravityCenter(0);
            int px = oFlo.Nx / 2 - g.X;
            int py = oFlo.Ny / 2 - g.Y;
            float[] d = getParams();
            d[0] = px;
            d[1] = py;
            setParams(d);
            draw();
        }

        /// <summary>
        /// Reloads the float from disk, so frame selection, Z reversal and erasing are not applied.
        /// It then reslices to isotropic voxels, applies the current transform and reslices with
        /// the voxel-size ratio; for example, an original Pz of 3 and an isotropic Pz of 1 give 3.
        /// Restoring oFlo afterwards keeps the displayed volume; tFlo stays resliced until the next
        /// draw().
        /// </summary>
        private void miBatchReslice_Click(object sender, EventArgs e) {
            Volume oVolSaved = oFlo;
            oFlo = new Volume(oFloFilename, 0);
            double originalPz = oFlo.Pz;
            oFlo = oFlo.ResliceIntoIsotropic();
            transform();
            tFlo = tFlo.Reslice(2, originalPz / tFlo.Pz);
            tFlo.SaveAsDrView(oFloFilename + "_resliced");
            oFlo = oVolSaved;
        }
    }
}
