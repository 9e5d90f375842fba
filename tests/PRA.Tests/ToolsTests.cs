/*
 * Drives the utility forms through their private handlers on small volumes written into a per-test
 * temporary folder, then checks the files and form fields they produce. The static constructor
 * writes an empty file-rule table once per class. Each instance creates its folder; Dispose
 * disposes the forms opened since construction and deletes the folder with every output. The
 * volume helper writes a TVD whose voxel values are a function of linear index, and viewed returns
 * the volumes of the newest ViewForm the test opened. Handlers that raise a message box or an
 * InputBox are answered by a Timer polling OpenForms, started just before the blocking call.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static Valvivio.Vallerix.Tests.Ui;

namespace Valvivio.Vallerix.Tests
{
    /// <summary>
    /// xUnit creates one instance per test, so dir and before never carry over between tests.
    /// </summary>
    public class ToolsTests : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), "pratools" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Snapshot of forms already open, subtracted later so only the test's own forms are seen.
        /// </summary>
        readonly Form[] before = Application.OpenForms.Cast<Form>().ToArray();

        static ToolsTests()
        {
            // Volume reads the user file rules beside the exe, which under the test host is the
            // SDK's folder: an empty table of our own stands in.
            Constants.RenrizaFileRuleCsv = Path.Combine(Path.GetTempPath(), "PraToolsUserFileRule.csv");
            // The same empty table serves every test of the class, under a file name of its own.
            File.WriteAllText(Constants.RenrizaFileRuleCsv, "");
        }

        public ToolsTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            // ToArray comes first because disposing a form removes it from OpenForms during the
            // loop.
            foreach (Form f in Application.OpenForms.Cast<Form>().Except(before).ToArray()) f.Dispose();
            // Recursive, so outputs such as _resliced, g5 and merged files go as well.
            Directory.Delete(dir, true);
        }

        // A TVD file of the given matrix whose voxel i holds f(i).
        string volume(string name, int nx, int ny, int nz, Func<int, float> f, double pz = 1)
        {
            // One frame, 1 mm in X and Y, with pz setting the slice spacing.
            Volume v = new Volume(nx, ny, nz, 1, 1, 1, pz);
            // i is the linear voxel index; in a 4x4x2 volume it runs from 0 to 31.
            for (int i = 0; i < v.Length; i++) v.SetVal(i, f(i));
            string path = Path.Combine(dir, name);
            v.SaveTVD(path);
            return path;
        }

        // The ViewForm the test's own action opened.
        Volume[] viewed()
        {
            // Last picks the newest ViewForm among the new forms, and the private vols field gives
            // its volumes.
            return field<Volume[]>(Application.OpenForms.Cast<Form>().Except(before).Last(x => x is ViewForm), "vols");
        }

        [Fact]
        public void BatchReslicerSavesIsotropicVolumeBesideTheSource()
        {
            // Two slices 2 mm apart span 4 mm in Z, so an isotropic 1 mm reslice needs 4 slices.
            string src = volume("a", 4, 4, 2, i => i, 2);
            using (var f = new BatchReslicerFrom())
            {
                // The drop alone triggers the reslice, and the output is written as the source
                // path plus "_resliced".
                call(f, "BatchReslicerFrom_DragDrop", f, drop(src));
            }
            Volume r = new Volume(src + "_resliced");
            Assert.Equal(4, r.Nz);
            Assert.Equal(1, r.Pz, 6);
            // The axis vector is scaled with the spacing, so the file reads back without
            // "Contravercial Pxyz vs Vxyz".
            Assert.Equal(1, r.Vz.Length(), 6);
        }

        [Fact]
        public void DvConvertorWritesTheDroppedEcatFileAsDrViewNamedByTheRule()
        {
            // The ECAT7 writer's template and the naming rules are read beside the exe, here dir.
            Directory.CreateDirectory(Path.Combine(dir, "samples"));
            // The shipped template is copied because ExeFolder(dir) makes dir the exe's folder for
            // the converter.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "samples", "ecat.header"), Path.Combine(dir, "samples", "ecat.header"));
            // The study description below is "Brain FDG" with a space, yet the output name takes
            // BR from the "BrainFDG" rule.
            File.WriteAllLines(Path.Combine(dir, "DvNamingRule.csv"), new[] { "description,newName", "WholeBody,WB", "BrainFDG,BR" });
            Volume v = new Volume(4, 3, 2, 1, 2, 2, 3);
            // Values run from -20 at i = 0 to 23 * 7 - 20 = 141 at the last voxel.
            for (int i = 0; i < v.Length; i++) v.SetVal(i, i * 7 - 20);
            v.PatientName = "Doe, John";
            v.StudyDescription = "Brain FDG";
            // Scan times count seconds from 1970/1/1 9:00.
            v.ScanStartTime = (int)(new DateTime(2024, 3, 15, 10, 0, 0) - new DateTime(1970, 1, 1, 9, 0, 0)).TotalSeconds;
            using (new ExeFolder(dir))
            using (var f = new DvConvertorForm())
            {
                // Saved inside the ExeFolder scope because the ECAT7 writer reads its template
                // beside the exe.
                v.SaveAsEcat7(Path.Combine(dir, "scan.v"));
                // "Do you apply ALL the files in this folder?" is answered No, then Yes.
                string answer = "No";
                var t = new Timer { Interval = 50 };
                t.Tick += (s, e) =>
                {
                    // Matched by type name, so other open forms are ignored.
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.GetType().Name == "MessageBoxForm");
                    if (box == null) return;
                    t.Stop();
                    // PerformClick closes the box with the chosen answer, letting the blocked
                    // handler continue.
                    box.Controls.OfType<Button>().First(b => b.Text.Contains(answer)).PerformClick();
                };
                t.Start();
                // No takes the dropped folder alone, which is no ECAT file.
                call(f, "DvConvertorForm_DragDrop", f, drop(dir));
                Assert.Empty(field<ListBox>(f, "listBox1").Items);
                answer = "Yes";
                // The timer stopped itself after the first answer, so it must be restarted for the
                // second box.
                t.Start();
                call(f, "DvConvertorForm_DragDrop", f, drop(dir));
                call(f, "buttonConvert_Click", f, EventArgs.Empty);
                Assert.Equal("Process was successfully completed.", field<TextBox>(f, "textBox1").Text);
            }
            // Name before the comma, month and day, the rule's name for "BrainFDG".
            Volume r = new Volume(Path.Combine(dir, "Doe0315BR"));
            Assert.Equal("DrView", r.FileType);
            Assert.Equal(new[] { 4, 3, 2 }, new[] { r.Nx, r.Ny, r.Nz });
            // Every voxel, the last row, column and slice too, within the 16-bit steps (141 / 32767)
            // of the ECAT7 and Dr.View files.
            for (int i = 0; i < v.Length; i++)
                Assert.InRange(r.Vd[i], v.Vd[i] - 0.01, v.Vd[i] + 0.01);
        }

        [Fact]
        public void VoxelComparerCountsDifferingVoxelsAndTheLargestDifference()
        {
            // a holds 0 to 26 in a 3x3x3 matrix.
            string a = volume("a", 3, 3, 3, i => i);
            // b differs only at voxel 4 (7 against 4, difference 3) and voxel 20 (22 against 20,
            // difference 2): two voxels, largest difference 3.
            string b = volume("b", 3, 3, 3, i => i == 4 ? 7 : i == 20 ? 22 : i);
            using (var f = new VoxelComparerForm())
            {
                // The sender is the target text box, so the one handler fills whichever box
                // received the drop.
                call(f, "tb_DragDrop", field<TextBox>(f, "tbA"), drop(a));
                call(f, "tb_DragDrop", field<TextBox>(f, "tbB"), drop(b));
                call(f, "btCompare_Click", f, EventArgs.Empty);
                Assert.Equal("Matrices agree (3x3x3x1); 2 of 27 voxels differ; max absolute difference 3", field<Label>(f, "lbResult").Text);
            }
        }

        [Fact]
        public void TlePreparationWritesAMacroAndSmoothsEachFile()
        {
            // A point source in the middle of an 11x11 slice spreads out under Gaussian5mm.
            string src = volume("t", 11, 11, 1, i => i == 60 ? 100 : 0);
            using (var f = new TlePrepareForm())
            {
                call(f, "TlePrepareForm_DragDrop", f, drop(src));
                call(f, "btRun_Click", f, EventArgs.Empty);
            }
            // The macro lands beside the source and names the file by its bare name t.
            Assert.Equal(new[] { "PRAMacro", "Transform", "Gaussian5mm t" }, File.ReadAllLines(Path.Combine(dir, "TlePrepare.macro")));
            Volume g = new Volume(src + "g5");
            // The centre keeps less than the full 100 after spreading, but more than 1.
            Assert.InRange(g.GetVal(5, 5, 0, 0), 1f, 99f);
            Assert.True(g.GetVal(6, 5, 0, 0) > 0);
        }

        [Fact]
        public void DicomJpegCheckerListsJpegFilesAndCountsTheOthers()
        {
            Func<string, byte[]> dicom = ts =>
            {
                var ms = new MemoryStream();
                var bw = new BinaryWriter(ms);
                bw.Write(new byte[128]);
                bw.Write("DICM".ToCharArray());
                // (0002,0001) OB comes first with its 4-byte length, then (0002,0010) UI.
                bw.Write((ushort)2); bw.Write((ushort)1); bw.Write("OB".ToCharArray()); bw.Write((ushort)0); bw.Write(2); bw.Write((ushort)256);
                bw.Write((ushort)2); bw.Write((ushort)0x10); bw.Write("UI".ToCharArray()); bw.Write((ushort)ts.Length); bw.Write(ts.ToCharArray());
                // Modality (0008,0060) = PT follows the group 0002 elements.
                bw.Write((ushort)8); bw.Write((ushort)0x60); bw.Write("CS".ToCharArray()); bw.Write((ushort)2); bw.Write("PT".ToCharArray());
                return ms.ToArray();
            };
            File.WriteAllBytes(Path.Combine(dir, "jpeg.dcm"), dicom("1.2.840.10008.1.2.4.70\0"));
            File.WriteAllBytes(Path.Combine(dir, "plain.dcm"), dicom("1.2.840.10008.1.2.1\0"));
            // Not DICOM, and the summary shows it in neither count.
            File.WriteAllText(Path.Combine(dir, "note.txt"), "not DICOM");
            using (var f = new DicomJpegChecker())
            {
                call(f, "tbFolder_DragDrop", f, drop(dir));
                call(f, "btCheck_Click", f, EventArgs.Empty);
                string[] lines = field<TextBox>(f, "tbResult").Lines;
                // The path and the transfer syntax, separated by a tab, with the trailing null not
                // shown.
                Assert.Equal(Path.Combine(dir, "jpeg.dcm") + "\t1.2.840.10008.1.2.4.70", lines[0]);
                Assert.Equal("1 JPEG-compressed, 1 not.", lines[1]);
            }
        }

        [Fact]
        public void VolumeFileIndexerWritesARowPerReadableFile()
        {
            Volume v = new Volume(2, 3, 4, 1, 1, 1, 1);
            v.PatientID = "ID7";
            v.StudyDescription = "brain";
            v.SaveTVD(Path.Combine(dir, "v1"));
            // Unreadable as a volume, so it gets no row: a header plus v1 makes two.
            File.WriteAllText(Path.Combine(dir, "junk"), "junk");
            using (var f = new VolumeFileIndexer())
            {
                call(f, "tbFolder_DragDrop", f, drop(dir));
                call(f, "btIndex_Click", f, EventArgs.Empty);
            }
            string[] rows = File.ReadAllLines(Path.Combine(dir, "VolumeFileIndex.txt"));
            Assert.Equal(2, rows.Length);
            // The patient name was never set and reads "Anonymous"; the fifth column is empty and
            // the matrix shows as 2x3x4x1.
            Assert.Equal(new[] { Path.Combine(dir, "v1"), "ID7", "Anonymous", "brain", "", "2x3x4x1" }, rows[1].Split('\t').Take(6));
        }

        [Fact]
        public void VolumeFileSearcherListsMatchingRows()
        {
            string c = volume("c", 2, 2, 2, i => i);
            string index = Path.Combine(dir, "VolumeFileIndex.txt");
            // Header plus three rows; only c's path exists on disk.
            File.WriteAllLines(index, new[] { "Path\tPatientID", "a\tID1", "b\tID2", c + "\tID22" });
            using (var f = new VolumeFileSearcher())
            {
                call(f, "tbIndex_DragDrop", f, drop(index));
                field<TextBox>(f, "tbText").Text = "ID2";
                call(f, "btSearch_Click", f, EventArgs.Empty);
                // The match is on substrings, so "ID2" finds ID2 and ID22, and whole lines are
                // listed.
                Assert.Equal(new object[] { "b\tID2", c + "\tID22" }, field<ListBox>(f, "lbRows").Items.Cast<object>());
                // The chosen row's file opens in ViewForm.
                field<TextBox>(f, "tbText").Text = "ID22";
                call(f, "btSearch_Click", f, EventArgs.Empty);
                field<ListBox>(f, "lbRows").SelectedIndex = 0;
                call(f, "btOpen_Click", f, EventArgs.Empty);
                Assert.Equal(c, viewed()[0].Fullpath);
            }
        }

        [Fact]
        public void MergeSumsTheDroppedVolumes()
        {
            string a = volume("a", 2, 2, 2, i => i);
            string b = volume("b", 2, 2, 2, i => 10);
            // At voxel 7 the three hold 7, 10 and 700.
            string c = volume("c", 2, 2, 2, i => 100 * i);
            string merged = Path.Combine(dir, "merged");
            using (var f = new MergeForm())
            {
                call(f, "MergeForm_DragDrop", f, drop(a, b, c));
                // Erase parents is still unchecked, so a, b and c all survive this save.
                call(f, "mergeAs", merged);
                // Saved over the first source with Erase parents: the sum stays, the others go.
                field<CheckBox>(f, "chbEraseParents").Checked = true;
                // The sum overwrites a, and b and c are deleted.
                call(f, "mergeAs", a);
            }
            Volume m = new Volume(merged);
            Assert.Equal(10f, m.GetVal(0));
            Assert.Equal(7 + 10 + 700f, m.GetVal(7));
            Assert.Equal(m.Vd, new Volume(a).Vd);
            Assert.False(File.Exists(b) || File.Exists(c));
            // A smaller volume stops the merge before anything is saved.
            string d = volume("d", 2, 2, 1, i => 1);
            using (var f = new MergeForm())
            {
                call(f, "MergeForm_DragDrop", f, drop(merged, d));
                // The target c was deleted above and must still be absent afterwards.
                call(f, "mergeAs", c);
            }
            Assert.False(File.Exists(c));
        }

        [Fact]
        public void CbfDemoLbfgsLowersTheErrorOfTheSampleCurves()
        {
            using (var f = new CbfGraphDemo())
            {
                // The form is never shown, so its Load handler is called directly to fill the
                // sample curves.
                call(f, "CbfGraphDemo_Load", f, EventArgs.Empty);
                double start = double.Parse(field<TextBox>(f, "tbE2").Text);
                call(f, "btLBFGS_Click", f, EventArgs.Empty);
                // L-BFGS must at least halve the error shown before it ran.
                Assert.True(double.Parse(field<TextBox>(f, "tbE2").Text) < start / 2);
                Assert.NotEqual("0", field<TextBox>(f, "tbCounter").Text);
            }
        }

        [Fact]
        public void CbfSteadyStateWritesFourResultVolumes()
        {
            // A folder whose name holds a dollar sign, as an administrative share's does.
            string d = Directory.CreateDirectory(Path.Combine(dir, "c$")).FullName;
            // Path.Combine accepts the forward slash, so the files land in the c$ folder.
            volume("c$/co", 2, 2, 1, i => 1000);
            volume("c$/o2", 2, 2, 1, i => 2000);
            volume("c$/co2", 2, 2, 1, i => 3000);
            using (var f = new CbfSteadyState())
            {
                // Lines: the folder, the three volume names, then eight numbers the handler reads.
                field<TextBox>(f, "tbData").Text = d + "\r\nco\r\no2\r\nco2\r\n5244.37\r\n4038.68\r\n768.32\r\n6112.12\r\n6599.34\r\n13.6\r\n97.9\r\n1.15";
                call(f, "btCalc_Click", f, EventArgs.Empty);
            }
            // CBF = 100 A / (blood CO2 / 0.247 / (CO2 * mbr / 2.081) - 1).
            double pco2 = 3000 * 1.15 / 2.081;
            // Worked through: pco2 = 3450 / 2.081 ≈ 1657.9; 6112.12 / 0.247 ≈ 24745.4; the ratio ≈
            // 14.93, minus 1 ≈ 13.93; so CBF ≈ 34.03 / 13.93 ≈ 2.44, checked to 2 decimals.
            Assert.Equal(100 * 0.340278 / (6112.12 / 0.247 / pco2 - 1), new Volume(Path.Combine(d, "CBF.vol")).GetVal(3), 2);
            foreach (string r in new[] { "CBV.vol", "OEF.vol", "CMRO2.vol" })
            {
                // 2x2x1 gives 4 voxels in each result.
                Assert.Equal(4, new Volume(Path.Combine(d, r)).Length);
            }
        }

        [Fact]
        public void CbfSteadyStateMedianFillsTheWhole55By55Output()
        {
            // The matrix the Kato calculation asks for, with every voxel uniform.
            volume("co", 128, 128, 63, i => 1000);
            volume("o2", 128, 128, 63, i => 2000);
            volume("co2", 128, 128, 63, i => 3000);
            using (var f = new CbfSteadyState())
            {
                field<TextBox>(f, "tbData").Text = dir + "\r\nco\r\no2\r\nco2\r\n5244.37\r\n4038.68\r\n768.32\r\n6112.12\r\n6599.34\r\n13.6\r\n97.9\r\n1.15";
                // "Input volume files require 128*128*63" is answered Yes.
                var t = new Timer { Interval = 50 };
                t.Tick += (s, e) =>
                {
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.GetType().Name == "MessageBoxForm");
                    if (box == null) return;
                    t.Stop();
                    box.Controls.OfType<Button>().First(b => b.Text.Contains("Yes")).PerformClick();
                };
                t.Start();
                call(f, "btCalcKato_Click", f, EventArgs.Empty);
            }
            // Uniform input: the corners of the output hold the same flow as its middle.
            Volume cbf = new Volume(Path.Combine(dir, "CBF.vol"));
            Assert.NotEqual(0, cbf.GetVal(27, 27, 15, 0));
            // Index 27 is the middle of 0 to 54, so these compare the middle with both far
            // corners.
            Assert.Equal(cbf.GetVal(27, 27, 15, 0), cbf.GetVal(0, 0, 0, 0));
            Assert.Equal(cbf.GetVal(27, 27, 15, 0), cbf.GetVal(54, 54, 30, 0));
        }

        [Fact]
        public void RegistrationAlignsAChosenFrameAndBatchReslicesIt()
        {
            // One frame with 2 mm voxels and a single 100 at (3, 3, 2).
            Volume r = new Volume(8, 8, 4, 1, 2, 2, 2);
            r.SetVal(3, 3, 2, 0, 100);
            string refPath = Path.Combine(dir, "ref");
            r.SaveTVD(refPath);
            // Frame 1 of three holds the same spot one voxel (2 mm) along X.
            Volume fl = new Volume(8, 8, 4, 3, 2, 2, 2);
            fl.SetVal(4, 3, 2, 1, 100);
            // Both fields share one zeroed three-element array.
            fl.FrameDuration = fl.FrameStartTime = new double[3];
            string floPath = Path.Combine(dir, "flo");
            fl.SaveTVD(floPath);
            using (var f = new RegistrationForm())
            {
                // Called directly because the form is never shown.
                call(f, "RegistrationForm_Load", f, EventArgs.Empty);
                call(f, "pbRef_DragDrop", f, drop(refPath));
                // The frame number is answered in InputBox as a user would.
                var t = new Timer { Interval = 50 };
                t.Tick += (s, e) =>
                {
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x is InputBox);
                    if (box == null) return;
                    t.Stop();
                    field<ComboBox>(box, "cb1").Text = "1";
                    call(box, "btOk_Click", box, EventArgs.Empty);
                };
                t.Start();
                // Blocks in the InputBox until the timer types frame 1 and presses OK.
                call(f, "pbFlo_DragDrop", f, drop(floPath));
                // Frame 1's spot sits at x = 4, so (3, 3, 2) is empty before any transform.
                Assert.Equal(0, field<Volume>(f, "tFlo").GetVal(3, 3, 2, 0));
                // The first of six values shifts -2 mm in X, one voxel, which brings the spot back
                // to x = 3.
                field<TextBox>(f, "tbTransform").Text = "-2,0,0,0,0,0";
                call(f, "miRefresh_Click", f, EventArgs.Empty);
                Assert.Equal(100, field<Volume>(f, "tFlo").GetVal(3, 3, 2, 0));
                // Reference green plus float red: an opaque yellow spot in the fused Z projection.
                Assert.Equal(System.Drawing.Color.FromArgb(255, 255, 255, 0), ((System.Drawing.Bitmap)field<PictureBox>(f, "pbFusProjZ").Image).GetPixel(3, 3));
                call(f, "miBatchReslice_Click", f, EventArgs.Empty);
            }
            // The batch reslice applies the same transform to the file and writes it as the path
            // plus "_resliced".
            Volume b = new Volume(floPath + "_resliced");
            // Frame 1 keeps the spot at (3, 3, 2) within interpolation error.
            Assert.InRange(b.GetVal(3, 3, 2, 1), 99f, 101f);
        }

        [Fact]
        public void SubtractionShowsBaseFollowUpAndTheirDifference()
        {
            // Base 400 (one voxel under the 150 threshold), follow-up 200: 400 - 200 * 1.1 + 100.
            string b = volume("base", 50, 50, 3, i => i == 0 ? 120 : 400);
            string u = volume("follow", 50, 50, 3, i => 200);
            using (var f = new SubtractionForm())
            {
                call(f, "tb_DragDrop", field<TextBox>(f, "tbBase"), drop(b));
                call(f, "tb_DragDrop", field<TextBox>(f, "tbFollowUp"), drop(u));
                call(f, "btRun_Click", f, EventArgs.Empty);
            }
            // The third volume of the ViewForm, after base and follow-up.
            Volume d = viewed()[2];
            // The base voxel under the threshold gives 100.
            Assert.Equal(100f, d.GetVal(0, 0, 0, 0));
            Assert.Equal(280f, d.GetVal(1, 1, 1, 0));
        }

        [Fact]
        public void PhantomMakerOpensTheTypedPhantom()
        {
            using (var f = new PhantomMakerForm())
            {
                // A sphere of radius 2 and value 9, centred at (5, 5, 5), in a background of 1.
                field<TextBox>(f, "tbProtocol").Text = "Matrix 10,10,10\r\nBackground 1\r\nSphere 5,5,5,2,9\r\n";
                call(f, "btConstruct_Click", f, EventArgs.Empty);
            }
            Volume v = viewed()[0];
            // y = 7 lies 2 from the centre and is still inside, while y = 8 lies 3 away and is
            // outside.
            Assert.Equal(9f, v.GetVal(5, 7, 5, 0));
            Assert.Equal(1f, v.GetVal(5, 8, 5, 0));
        }
    }
}
