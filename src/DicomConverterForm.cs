/*
 * Reads a folder of DICOM files into a list view, lets the user filter, sort and prune that list,
 * and turns the listed files into a Volume that is opened in a view or written to disk in one of
 * several formats. btRead_Click fills the list. Every later action reads the rows back and reloads
 * each file from the path in the first column, so the row order decides slice and frame order. The
 * fixed-layout processes read the list in blocks of slices per frame, resample each frame and copy
 * it into one multi-frame volume. getDirection checks the geometry and writes its findings to
 * tbMes before a volume is built.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.IO;

namespace Valvivio.Vallerix
{
    public partial class DicomConverterForm : Form
    {
        /// <summary>
        /// Column and direction of the last sort made by listView1_ColumnClick. -1 means no sort
        /// has been made yet, so the first click on any column sorts ascending.
        /// </summary>
        private int lastSorterIndex = -1;
        private int lastSorterFlag = -1;

        public DicomConverterForm()
        {
            InitializeComponent();
        }

        public DicomConverterForm(string path)
        {
            InitializeComponent();

            // The path is only stored here; the Load handler presses read, so this folder is
            // listed when the form first shows.
            tbPath.Text = path;
        }

        private void DicomConverterForm_Load(object sender, EventArgs e)
        {
            // If tbPath is empty or not an existing folder, btRead_Click returns at once and the
            // list stays empty.
            btRead.PerformClick();
        }

        private void btRead_Click(object sender, EventArgs e)
        {
            if (!Directory.Exists(tbPath.Text))
                return;

            List<Dicom> dcms = new List<Dicom>();
            Dictionary<int, string> serieses = new Dictionary<int, string>();
            DirectoryInfo di = new DirectoryInfo(tbPath.Text);
            // The save dialog opens one level above the DICOM folder, so outputs land beside it
            // rather than among the slices.
            this.saveFileDialog1.InitialDirectory = di.Parent.FullName;

            int cnt = 0;
            // A file that Dicom cannot parse is reported and skipped, and reading goes on, so the
            // list holds only files that loaded.
            foreach (FileInfo fi in di.GetFiles())
            {
                try
                {
                    Dicom dcm = new Dicom(fi.FullName);
                    dcms.Add(dcm);
                    // Only the first description seen for each SeriesID is kept.
                    if (!serieses.Keys.Contains(dcm.SeriesID))
                        serieses.Add(dcm.SeriesID, dcm.SeriesDescription);
                }
                catch (Exception ex)
                {
                    PRAMain.Report("Error in " + fi.FullName + "\r\n" + ex.Message);
                }

                if (++cnt % 100 == 0)
                    PRAMain.Report(string.Format("Reading DICOM files {0}/{1}", cnt, di.GetFiles().Count()));
            }

            // With two or more series the user picks one. Closing the chooser with no choice
            // returns before showDicomList, so the previous list is left untouched.
            if (serieses.Keys.Count > 1)
            {
                List<string> items = new List<string>();
                foreach (KeyValuePair<int, string> pair in serieses)
                    items.Add("Series " + pair.Key + " " + pair.Value);

                MultipleChoiceForm form = new MultipleChoiceForm("Different serieses found. Select a series to show.", 1, items.ToArray());
                form.ShowDialog();

                if (form.Results.Count == 0)
                    return;

                // Results[0] is the index of the chosen button, in the order of the keys.
                int selectedSeries = serieses.Keys.ElementAt(form.Results[0]);

                if (serieses.Keys.Contains(selectedSeries))
                    dcms.RemoveAll(dcm => dcm.SeriesID != selectedSeries);
            }

            // The frame count shown is the number of distinct AcquisitionTime values. For example,
            // 300 files sharing 10 acquisition times show 10.
            HashSet<string> timeSet = new HashSet<string>();
            foreach(Dicom dcm in dcms)
                timeSet.Add(dcm.AcquisitionTime);
            tbFrames.Text = timeSet.Count.ToString();

            // Rows are ordered by ascending ImageID. The block-based FMZ and DASB processes rely
            // on this order to find frame T's slices.
            dcms.Sort((d1, d2) => d1.ImageID - d2.ImageID);
            showDicomList(dcms);
        }

        private void btOpen_Click(object sender, EventArgs e)
        {
            // The volume comes from the rows as they stand now. The form closes after the view
            // opens when the checkbox is ticked, which it is by default.
            new ViewForm(new Volume[] { listViewToVolume() }).Show();

            if (chbAutomaticallyCloseThisForm.Checked)
                Close();
        }

        private void btConvert_Click(object sender, EventArgs e)
        {
            // Only the default format gets ".tvd" appended here; the Dr.View and Analyze writers
            // receive the bare chosen name.
            saveFileDialog1.FileName = "notitle";
            if (saveFileDialog1.ShowDialog() == DialogResult.Cancel)
                return;

            Volume v = listViewToVolume();
            // RevZ is applied after the build and before saving, whatever format is chosen.
            if (chbRevz.Checked)
                v = v.ReverseZ();

            if (rbSaveAsDefault.Checked)
                v.SaveTVD(saveFileDialog1.FileName + ".tvd");
            else if (rbSaveAsDrview.Checked)
                v.SaveAsDrView(saveFileDialog1.FileName);
            else
                v.SaveAsAnalyzeInt16(saveFileDialog1.FileName);
        }

        /// <summary>
        /// Each row is reloaded from disk in list order, so sorting or removing rows changes the
        /// volume directly. A direction other than 1 or 2, including the -1 from a failed check or
        /// 0 for sagittal, prompts the user. A cancelled prompt (null) falls back to 1.
        /// </summary>
        private Volume listViewToVolume()
        {
            List<Dicom> dcms = new List<Dicom>();
            foreach (ListViewItem item in listView1.Items)
                dcms.Add(new Dicom(item.SubItems[0].Text));
            // Cleared so that tbMes shows only this build's check results.
            tbMes.Clear();
            int direction = getDirection(dcms);
            if (direction != 1 && direction != 2)
            {
                int? di = InputBox.InputInt("Unknown direction. 1:coronal  2:axial", 2, 1, 2);
                if (di == null)
                    direction = 1;
                else
                    direction = (int)di;
            }
            Volume v = Volume.BuildVolume(dcms, direction);
            string folder = new FileInfo(dcms[0].FileName).DirectoryName;
            // DirectoryName has no trailing separator, so a folder "C:\data\scan" gives Fullpath
            // "C:\data\scanvolume".
            v.Fullpath = folder + "volume";
            return v;
        }

        private int filenum(Dicom d)
        {
            // Takes the text after the last '.' of the full path as an integer: "IM.0001.0042"
            // gives 42. A non-numeric tail throws FormatException.
            return int.Parse(d.FileName.Split('.').Last());
        }

        private void btClear_Click(object sender, EventArgs e)
        {
            listView1.Items.Clear();
        }

        private void showDicomList(List<Dicom> dcms)
        {
            // Column 0 holds the full path that every later step reloads. Columns 1 to 4 hold
            // numbers, which listView1_ColumnClick parses when sorting.
            listView1.Items.Clear();
            foreach (Dicom dcm in dcms)
            {
                ListViewItem item = new ListViewItem(
                    new string[]
                    {
                        dcm.FileName,
                        dcm.ImageID.ToString(),
                        dcm.ImagePosition.X.ToString(),
                        dcm.ImagePosition.Y.ToString(),
                        dcm.ImagePosition.Z.ToString(),
                        dcm.SeriesTime,
                        dcm.AcquisitionTime
                    }
                );

                listView1.Items.Add(item);
            }
        }

        /// <summary>
        /// 0:X(sagittal) 1:Y(coronal) 2:Z(axial) -1:abort 
        /// </summary>
        private int getDirection(List<Dicom> dcms)
        {
            // Every file must carry the first file's StudyInstanceUID and SeriesID, or the check
            // stops with -1.
            if (dcms.Any(d => d.StudyInstanceUID != dcms[0].StudyInstanceUID || d.SeriesID != dcms[0].SeriesID))
            {
                writeLine("Different studies or serieses are contained. Not suitable for volume construction.");
                return -1;
            }
            writeLine("[Single study and single series test]: OK");

            // The first interslice step is the reference, so at least two slices are needed. Every
            // later step must differ from it by no more than 0.1 in length (compared squared, 0.01).
            if (dcms.Count < 2)
            {
                writeLine("Less than two slices. No interslice vector.");
                return -1;
            }
            D3 v = dcms[1].ImagePosition - dcms[0].ImagePosition;
            for (int i = 2; i < dcms.Count; i++)
            {
                // Worked case: z positions 0, 3 and 3.05 give steps 3 and 0.05. Their difference
                // has length 2.95, squared about 8.7, well over 0.01, so the check fails.
                // Positions 0, 3 and 6.05 give a difference of 0.05, squared 0.0025, and pass.
                D3 v2 = dcms[i].ImagePosition - dcms[i - 1].ImagePosition;
                double dif = (v2 - v).LengthSquare();
                if (dif > 0.1 * 0.1)
                {
                    writeLine("dif " + (v2 - v));
                    writeLine("Interslice vectors are not homogenous.");
                    return -1;
                }
            }
            writeLine("[Single interslice vector test]: OK");

            double thr = 0.999;
            // The criterion is 0.999 * pi / 2, about 1.5692 rad. Any pair among the two in-plane
            // directions and the slice step that closes narrower than this fails.
            double criterion = Math.PI / 2 * thr;
            // Orientation is read from each file, so every slice is checked against the shared
            // step v and not only the first one.
            for (int i = 0; i < dcms.Count; i++)
            {
                Dicom dcm = dcms[i];

                double ang = D3.Angle(dcm.PatientDirectionX, dcm.PatientDirectionY);
                double ang2 = D3.Angle(dcm.PatientDirectionX, v);
                double ang3 = D3.Angle(dcm.PatientDirectionY, v);
                if (ang < criterion || ang2 < criterion || ang3 < criterion)
                { 
                    writeLine("Non-normal angle vectors are contained.");
                    return -1;
                }
            }
            writeLine("[Normal angle test]: OK");
            
            writeLine(string.Format("Interslice vector:\r\n{0:0.00000} {1:0.00000} {2:0.00000}", v.X, v.Y, v.Z));

            // Axes 0, 1 and 2 are named in the message. Any other value leaves "none" and is
            // returned unchanged.
            int axis = v.Largest();
            string s = "none";
            if (axis == 0)
                s = "sagittal";
            if (axis == 1)
                s = "coronal";
            if (axis == 2)
                s = "axial";
            writeLine("Estimated direction of the slices: " + s);

            return axis;
        }

        private int dicomSorter1(Dicom d1, Dicom d2)
        {
            // Orders slices by X, then Y, then Z of ImagePosition; it returns 0 only when all
            // three are equal.
            if (d1.ImagePosition.X > d2.ImagePosition.X) return 1;
            if (d1.ImagePosition.X < d2.ImagePosition.X) return -1;
            if (d1.ImagePosition.Y > d2.ImagePosition.Y) return 1;
            if (d1.ImagePosition.Y < d2.ImagePosition.Y) return -1;
            if (d1.ImagePosition.Z > d2.ImagePosition.Z) return 1;
            if (d1.ImagePosition.Z < d2.ImagePosition.Z) return -1;
            return 0;

        }

        private void writeLine(string s)
        {
            // tbMes is read-only and multiline; each message ends with CRLF so the next one starts
            // on a new line.
            tbMes.AppendText(s + "\r\n");
        }

        /// <summary>
        /// The trim is read before a process's frame loop turns reporting off, so a blank or
        /// non-numeric entry stops the process there.
        /// </summary>
        private bool readTrimHeadside(out int trimHeadside)
        {
            // TryParse also accepts negative values; on failure the caller returns before any
            // volume is allocated.
            if (int.TryParse(this.tbTrimHeadside.Text, out trimHeadside))
                return true;
            MessageBox.Show("Trim head-side is not a whole number. Process aborted.");
            return false;
        }

        private void btProcessFmz_Click(object sender, EventArgs e)
        {
            // The list must hold 109 × 27 = 2943 rows, read as 27 consecutive blocks of 109
            // slices, one block per frame.
            int nslices = 109;

            PRAMain.Report("Started 'DICOM to Dr.View for FMZ' process.");

            saveFileDialog1.FileName = "fmz_dyn";
            // The output name is asked for before the row count is checked, so a wrong count
            // aborts after the dialog.
            if (saveFileDialog1.ShowDialog() == DialogResult.Cancel)
                return;
            
            if ( listView1.Items.Count  != nslices * 27)
            {
                MessageBox.Show("The Number of dicom files are not " + nslices.ToString() + "*27. Process aborted.");
                return;
            }

            int trimHeadside;
            if (!readTrimHeadside(out trimHeadside))
                return;

            Volume v;
            int iorg;
            if (rbAllTheFrames.Checked)
            {
                // The loops read the first four arguments as Nx, Ny, Nz and Nf. The single-frame
                // case uses iorg 17, so its block is rows 17 × 109 = 1853 to 1961.
                v = new Volume(128, 128, 63, 27, 1, 1, 1);
                iorg = 0;
            }
            else
            {
                v = new Volume(128, 128, 63, 1, 1, 1, 1);
                iorg = 17;
            }

            
            Dicom dcm = new Dicom();
            Volume v1 = new Volume(1,1,1,1,1,1,1);
            for (int T = 0; T < v.Nf; T++)
            {
                PRAMain.Report(string.Format("Processing Frame#{0}/{1}...", T, v.Nf));

                // Turned off for the body of each frame and turned back on at its end, so each
                // frame's progress report runs with it on.
                PRAMain.WriteLineEnabled = false;
                v1 = new Volume(256, 256, nslices, 1, 1, 1, 1);
                int i = 0;
                for (int z = 0; z < v1.Nz; z++)
                {
                    // Row index (T + iorg) × nslices + z; for example T = 2, z = 5 with iorg 0
                    // gives row 223. j restarts at each slice while i runs through the whole
                    // volume, so slices are laid end to end along z. Each value is the raw pixel
                    // multiplied by RescaleSlope only.
                    dcm = new Dicom(listView1.Items[(T + iorg) * nslices + z].SubItems[0].Text);
                    int j = 0;
                    for (int y = 0; y < v1.Ny; y++)
                        for (int x = 0; x < v1.Nx; x++)
                            v1.SetVal(i++, (float)dcm.RescaleSlope * dcm.PdShort[j++]);
                }
                // The in-plane spacing comes from the last slice read; the slice spacing is set to
                // a fixed value.
                v1.Px = (float)dcm.PixelSpacing.X;
                v1.Py = (float)dcm.PixelSpacing.Y;
                v1.Pz = 2.027f;

                // x and y are resampled first, then z, then the trims. TrimZ2 receives the
                // resampled Nz minus the head-side count, so with the default of 15 it receives Nz
                // − 15.
                v1 = v1.Reslice2(0, 1.716);
                v1 = v1.Reslice2(1, 1.716);
                v1 = v1.Reslice2(2, 2.425);
                v1 = v1.Trim(128);
                v1 = v1.TrimZ2(v1.Nz - trimHeadside);
                v1 = v1.TrimZ(64);

                // The copy runs over v1's dimensions and writes into frame T of v.
                for (int z = 0; z < v1.Nz; z++)
                    for (int y = 0; y < v1.Ny; y++)
                        for (int x = 0; x < v1.Nx; x++)
                            v.SetVal(x, y, z, T, v1.GetVal(x, y, z, 0));
                PRAMain.WriteLineEnabled = true;
            }

            PRAMain.Report("Final process...");
            PRAMain.WriteLineEnabled = false;
            // The output spacing is taken from the last frame's resampled volume.
            v.Px = v1.Px;
            v.Py = v1.Py;
            v.Pz = v1.Pz;

            // Always written as Dr.View (type 1); the Save-as radio buttons are not consulted
            // here.
            save(v, saveFileDialog1.FileName, 1);
            PRAMain.WriteLineEnabled = true;
            PRAMain.Report("Finished 'DICOM to Dr.View for FMZ' process.");
        }

        private void btDasb128_Click(object sender, EventArgs e)
        {
            int nslices = 109;

            PRAMain.Report("Started 'DICOM to Dr.View for DASB 128' process.");

            saveFileDialog1.FileName = "dasb_dyn";
            if (saveFileDialog1.ShowDialog() == DialogResult.Cancel)
                return;

            // The frame count follows from the file count. For example, 2180 files give 20 frames,
            // while 2181 files also give 20, and 20 × 109 = 2180 ≠ 2181, so the run is rejected.
            int nTFrame = listView1.Items.Count / nslices;
            if (listView1.Items.Count != nslices * nTFrame)
            {
                MessageBox.Show("Invalid numbers of files. Process aborted.");
                return;
            }

            int trimHeadside;
            if (!readTrimHeadside(out trimHeadside))
                return;

            Volume v;
            int iorg;
            v = new Volume(128, 128, 63, nTFrame, 1, 1, 1);
            iorg = 0;

            Dicom dcm = new Dicom();
            Volume v1 = new Volume(1, 1, 1, 1, 1, 1, 1);
            for (int T = 0; T < v.Nf; T++)
            {
                PRAMain.Report(string.Format("Processing Frame#{0}/{1}...", T, v.Nf));

                PRAMain.WriteLineEnabled = false;
                // Unlike the FMZ process, each input slice is read as 128 × 128.
                v1 = new Volume(128, 128, nslices, 1, 1, 1, 1);
                int i = 0;
                for (int z = 0; z < v1.Nz; z++)
                {
                    dcm = new Dicom(listView1.Items[(T + iorg) * nslices + z].SubItems[0].Text);
                    int j = 0;
                    for (int y = 0; y < v1.Ny; y++)
                        for (int x = 0; x < v1.Nx; x++)
                            v1.SetVal(i++, (float)dcm.RescaleSlope * dcm.PdShort[j++]);
                }
                v1.Px = (float)dcm.PixelSpacing.X;
                v1.Py = (float)dcm.PixelSpacing.Y;
                v1.Pz = 2.027f;

                v1 = v1.Reslice2(0, 1.716);
                v1 = v1.Reslice2(1, 1.716);
                v1 = v1.Reslice2(2, 2.425);
                v1 = v1.Trim(128);
                v1 = v1.TrimZ2(v1.Nz - trimHeadside);
                v1 = v1.TrimZ(64);

                for (int z = 0; z < v1.Nz; z++)
                    for (int y = 0; y < v1.Ny; y++)
                        for (int x = 0; x < v1.Nx; x++)
                            v.SetVal(x, y, z, T, v1.GetVal(x, y, z, 0));
                PRAMain.WriteLineEnabled = true;
            }

            PRAMain.Report("Final process...");
            PRAMain.WriteLineEnabled = false;
            v.Px = v1.Px;
            v.Py = v1.Py;
            v.Pz = v1.Pz;

            save(v, saveFileDialog1.FileName, 1);
            PRAMain.WriteLineEnabled = true;
            PRAMain.Report("Finished 'DICOM to Dr.View for DASB 128' process.");
        }

        private void btProcessFmzOld_Click(object sender, EventArgs e)
        {
            const int nslices = 148;

            PRAMain.Report("Started 'DICOM to Dr.View for FMZ' process.");

            saveFileDialog1.FileName = "fmz_dyn";
            if (saveFileDialog1.ShowDialog() == DialogResult.Cancel)
                return;

            // 3996 = 148 × 27: 27 frames of 148 slices each, with a different fixed slice spacing
            // below.
            if (listView1.Items.Count != 3996)
            {
                MessageBox.Show("The Number of dicom files are not 148*27. Process aborted.");
                return;
            }

            int trimHeadside;
            if (!readTrimHeadside(out trimHeadside))
                return;

            Volume v;
            int iorg;
            if (rbAllTheFrames.Checked)
            {
                v = new Volume(128, 128, 63, 27, 1, 1, 1);
                iorg = 0;
            }
            else
            {
                v = new Volume(128, 128, 63, 1, 1, 1, 1);
                iorg = 17;
            }

            Dicom dcm = new Dicom();
            Volume v1 = new Volume(1, 1, 1, 1, 1, 1, 1);
            for (int T = 0; T < v.Nf; T++)
            {
                PRAMain.Report(string.Format("Processing Frame#{0}/{1}...", T, v.Nf));
                
                PRAMain.WriteLineEnabled = false;
                v1 = new Volume(256, 256, 148, 1, 1, 1, 1);
                int i = 0;
                for (int z = 0; z < v1.Nz; z++)
                {
                    dcm = new Dicom(listView1.Items[(T + iorg) * nslices + z].SubItems[0].Text);
                    int j = 0;
                    for (int y = 0; y < v1.Ny; y++)
                        for (int x = 0; x < v1.Nx; x++)
                            v1.SetVal(i++, (float)dcm.RescaleSlope * dcm.PdShort[j++]);
                }
                v1.Px = (float)dcm.PixelSpacing.X;
                v1.Py = (float)dcm.PixelSpacing.Y;
                v1.Pz = 1.5f;

                v1 = v1.Reslice2(0, 1.716);
                v1 = v1.Reslice2(1, 1.716);
                v1 = v1.Reslice2(2, 2.425);
                v1 = v1.Trim(128);
                v1 = v1.TrimZ2(v1.Nz - trimHeadside);
                v1 = v1.TrimZ(64);

                for (int z = 0; z < v1.Nz; z++)
                    for (int y = 0; y < v1.Ny; y++)
                        for (int x = 0; x < v1.Nx; x++)
                            v.SetVal(x, y, z, T, v1.GetVal(x, y, z, 0));
                PRAMain.WriteLineEnabled = true;
            }

            PRAMain.Report("Final process...");
            PRAMain.WriteLineEnabled = false;
            v.Px = v1.Px;
            v.Py = v1.Py;
            v.Pz = v1.Pz;

            save(v, saveFileDialog1.FileName, 1);
            PRAMain.WriteLineEnabled = true;
            PRAMain.Report("Finished 'DICOM to Dr.View for FMZ' process.");
        }
       
        private void btForNavi_Click(object sender, EventArgs e)
        {
            short maxi = 0;

            List<Dicom> dcms = new List<Dicom>();
            foreach (ListViewItem item in listView1.Items)
            {
                string filename = item.SubItems[0].Text;
                Dicom dcm = new Dicom(filename);
                dcms.Add(dcm);

                if (maxi < dcm.PdShort.Max())
                    maxi = dcm.PdShort.Max();
            }

            tbMes.Clear();
            // The estimated direction is only written to tbMes; the build always uses direction 2.
            int direction = getDirection(dcms);
            Volume v = Volume.BuildVolume(dcms, 2);
            v.Pz = 3;
            // Spacing along z is set before the reversal, so the reversed volume keeps a z spacing
            // of 3.
            v = v.ReverseZ();

            // ネガティブボクセルはゼロに
            for (int i = 0; i < v.Length; i++)
            {
                float val = v.GetVal(i);
                if (val < 0)
                    val = 0;
                v.SetVal(i, val);
            }

            saveFileDialog1.FileName = "ecat-style_voldata";
            // All the loading and clamping happens before this dialog, so cancelling discards the
            // work. Yes writes with SaveAsEcat7 and No with SaveAsEcat7old.
            if(saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                if (MessageBox.Show("2010/7/31 SaveAsEcat7 method renewed. If you'd like to use the old version, click NO.", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question)
                    == DialogResult.Yes)
                {
                    v.SaveAsEcat7(saveFileDialog1.FileName);
                }
                else
                {
                    v.SaveAsEcat7old(saveFileDialog1.FileName);
                }
      
            }
        }

        private void btForNavi2_Click(object sender, EventArgs e)
        {
            short maxi = 0;
            short mini = Int16.MaxValue;

            List<Dicom> dcms = new List<Dicom>();
            foreach (ListViewItem item in listView1.Items)
            {
                string filename = item.SubItems[0].Text;
                Dicom dcm = new Dicom(filename);
                dcms.Add(dcm);

                if (maxi < dcm.PdShort.Max())
                    maxi = dcm.PdShort.Max();

                if (mini > dcm.PdShort.Min())
                    mini = dcm.PdShort.Min();
            }

            tbMes.Clear();
            int direction = getDirection(dcms);
            Volume v = Volume.BuildVolume(dcms, 2);

            v.Pz = 3;
            // Unlike btForNavi, x and y are resampled to 0.65625, z is reversed only when RevZ is
            // ticked, and SaveAsEcat7 is always used.
            v = v.Reslice(0, 0.65625);
            v = v.Reslice(1, 0.65625);
            
            if(chbRevz.Checked)
                v = v.ReverseZ();

            // ネガティブボクセルはゼロに
            for (int i = 0; i < v.Length; i++)
            {
                float val = v.GetVal(i);
                if (val < 0)
                    val = 0;
                v.SetVal(i, val);
            }

            saveFileDialog1.FileName = "ecat-style_voldata";
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                v.SaveAsEcat7(saveFileDialog1.FileName);
        }

       
        private void DicomConverterForm_DragDrop(object sender, DragEventArgs e)
        {
            Activate();
            // GetData returns null when the drop carries no file list. Only the first dropped path
            // is used, and btRead_Click ignores it unless it is an existing folder.
            string[] items = (string[])e.Data.GetData(DataFormats.FileDrop);
            if (items == null) return;
            tbPath.Text = items[0];
            btRead.PerformClick();
        }

        private void DicomConverterForm_DragEnter(object sender, DragEventArgs e)
        {
            // Any drag is accepted here; non-file drops are filtered out by the DragDrop handler.
            e.Effect = DragDropEffects.All;
        }

        private void save(Volume v, string filename, int type)
        {
            // Type 1 is Dr.View, type 2 is Analyze, and any other value is TVD. Every call in this
            // form passes 1.
            if (type == 1)
                v.SaveAsDrView(filename);
            else if (type == 2)
                v.SaveAsAnalyzeInt16(filename);
            else
                v.SaveTVD(filename);
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btTestC11F18_Click(object sender, EventArgs e)
        {
	        saveFileDialog1.FileName ="notitle";
	        if(saveFileDialog1.ShowDialog() == DialogResult.Cancel)
		        return ;
	        Volume	v=listViewToVolume();
	
	        // These assignments replace the header fields after the build, leaving the voxel data
	        // as built. Each start equals the previous start plus the previous duration, e.g. 0 +
	        // 40000 = 40000 and 40000 + 20000 = 60000. The 21st frame starts at 1500000 and ends
	        // at 1800000.
	        v.Nf=21 ;
            v.Nz = 1;
	        v.Nx=v.Ny=256 ;
	        double[]	sts={0, 40000 ,60000 ,80000 ,100000 ,120000 ,140000 ,160000 ,180000 ,200000 ,220000 ,240000 ,300000,360000, 420000, 480000, 660000, 840000 ,1020000, 1200000 ,1500000 } ;
	        double[]	fds={40000 ,20000 ,20000 ,20000 ,20000 ,20000 ,20000 ,20000 ,20000 ,20000 ,20000 ,60000, 60000, 60000, 60000, 180000, 180000, 180000, 180000, 300000, 300000 } ;
	        v.FrameStartTime	= sts;
	        v.FrameDuration	= fds;
	
            // Unlike btConvert_Click, the default format gets no ".tvd" appended and RevZ is not
            // applied.
            if (rbSaveAsDefault.Checked)
                v.SaveTVD(saveFileDialog1.FileName);
            else if (rbSaveAsDrview.Checked)
                v.SaveAsDrView(saveFileDialog1.FileName);
            else
                v.SaveAsAnalyzeInt16(saveFileDialog1.FileName);
        }

        private void btTableToClipboard_Click(object sender, EventArgs e)
        {
            PRALib.ListviewToClipboard(this.listView1);
        }

        private void listView1_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            int index = e.Column;
            // Only columns 0 to 4 sort; the time columns 5 and 6 are ignored.
            if (index > 4)
                return;

            // A second click on the same column after an ascending sort gives descending. Any
            // other click gives ascending.
            int flag = (lastSorterIndex == index && lastSorterFlag == 1) ? -1 : 1;
            
            ListViewItem[] items = new ListViewItem[this.listView1.Items.Count];
            listView1.Items.CopyTo(items, 0);
            List<ListViewItem> list = items.ToList();
            // Column 0 is compared as text and columns 1 to 4 as parsed doubles. Math.Sign keeps
            // the comparison at −1, 0 or 1, and flag then reverses it for a descending sort.
            if (index == 0)
                list.Sort((ListViewItem a, ListViewItem b) => flag * string.Compare(a.SubItems[index].Text, b.SubItems[index].Text));
            else
                list.Sort((ListViewItem a, ListViewItem b) => flag * Math.Sign(double.Parse(a.SubItems[index].Text) - double.Parse(b.SubItems[index].Text)));

            // The sorted rows replace the list contents, so the new order is the order later
            // volume builds read.
            listView1.Items.Clear();
            listView1.Items.AddRange(list.ToArray());

            lastSorterIndex = index;
            lastSorterFlag = flag;
        }

        private void cmRemove_Click(object sender, EventArgs e)
        {
            // MultiSelect is off, so at most one row is selected; removing it keeps that file out
            // of every later build.
            if (listView1.SelectedItems.Count == 0)
                return;
            ListViewItem selectedItem = listView1.SelectedItems[0];
            listView1.Items.Remove(selectedItem);
        }
    }
}
