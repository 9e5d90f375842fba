/*
 * Builds small DICOM files byte by byte and checks that the program's reader, converter, sorter
 * and diagnose form get back what was written. It also round-trips volumes through the program's
 * other file formats. WriteSlice assembles the dataset in memory through writeElement, with text
 * padding values to even length and sequence wrapping one item. It prepends the preamble, prefix
 * and meta group only after the dataset stream is complete. TempDir gives each test a fresh
 * folder, and the form tests drive private handlers through the Ui helpers while a WinForms timer
 * answers the modal dialogs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;
using static Valvivio.Vallerix.Tests.Ui;

namespace Valvivio.Vallerix.Tests
{
    /// <summary>
    /// Every stored pixel is (slice + 1) * 10 + index, and every file carries rescale slope 0.5, so
    /// the expected values below follow from that rule: slice 1, index 0 is stored as 20 and scales
    /// to 10.
    /// </summary>
    public class DicomTests
    {
        /// <summary>
        /// Writes a small DICOM slice: 3 x 2 pixels (or columns x rows) of value (slice + 1) * 10 +
        /// index, at z = 5 + 2.5 * slice, with a radiopharmaceutical sequence and, in explicit VR, a nested private
        /// sequence of undefined length.
        /// </summary>
        internal static void WriteSlice(string path, bool implicitVR, int series, int slice, int columns = 3, int rows = 2)
        {
            // The dataset is gathered here first because in the file the meta group must come
            // before it, yet the meta group is written last.
            var ds = new MemoryStream();
            // el binds the dataset stream and the chosen encoding, so each call below only names
            // the tag, the VR and the value.
            Action<int, int, string, byte[]> el = (g, e, vr, v) => writeElement(ds, implicitVR, g, e, vr, v);
            el(0x0008, 0x0020, "DA", text("20240102"));
            el(0x0008, 0x0032, "TM", text("101500"));
            el(0x0008, 0x0060, "CS", text("PT"));
            el(0x0008, 0x103E, "LO", text("Series " + series));
            el(0x0010, 0x0010, "PN", text("Doe^John"));
            el(0x0010, 0x0020, "LO", text("P123"));
            el(0x0010, 0x1030, "DS", text("60.5"));
            el(0x0020, 0x000D, "UI", text("1.2.3.4"));
            el(0x0020, 0x0011, "IS", text(series.ToString()));
            el(0x0020, 0x0013, "IS", text((slice + 1).ToString()));
            // Image position x\y\z: slice 1 gives z = 5 + 2.5 * 1 = 7.5, the value the reading
            // tests expect.
            el(0x0020, 0x0032, "DS", text("-10\\-20\\" + (5 + 2.5 * slice)));
            el(0x0020, 0x0037, "DS", text("1\\0\\0\\0\\1\\0"));
            // US values go in as the two raw bytes of the unsigned short, rows before columns in
            // tag order.
            el(0x0028, 0x0010, "US", BitConverter.GetBytes((ushort)rows));
            el(0x0028, 0x0011, "US", BitConverter.GetBytes((ushort)columns));
            // DICOM stores row spacing first, and the reading test expects X = 1.5 and Y = 2, so
            // the reader maps the second value to X.
            el(0x0028, 0x0030, "DS", text("2\\1.5"));
            el(0x0028, 0x0100, "US", BitConverter.GetBytes((ushort)16));
            // Rescale slope 0.5: a stored 20 becomes 10 in a volume, as
            // OpeningADicomFileGivesItsSlice checks.
            el(0x0028, 0x1053, "DS", text("0.5"));

            // The radiopharmaceutical elements go to their own stream so that sequence can wrap
            // them as one item.
            var item = new MemoryStream();
            writeElement(item, implicitVR, 0x0018, 0x0031, "LO", text("FDG"));
            writeElement(item, implicitVR, 0x0018, 0x1072, "TM", text("093000"));
            writeElement(item, implicitVR, 0x0018, 0x1074, "DS", text("185000000"));
            writeElement(item, implicitVR, 0x0018, 0x1075, "DS", text("6586.2"));
            // The item gets an undefined length only in explicit VR, but the SQ element itself
            // always carries the defined byte count of the whole wrapped sequence, delimiters
            // included.
            el(0x0054, 0x0016, "SQ", sequence(item.ToArray(), !implicitVR));
            el(0x0054, 0x1001, "CS", text("BQML"));
            if (!implicitVR)
            {
                // A private sequence holding a sequence, both of undefined length.
                var inner = new MemoryStream();
                // An empty item inside an undefined-length SQ, nested one level down; the diagnose
                // test looks for tag 0009,1001 at depth 1.
                writeElement(inner, false, 0x0009, 0x1001, "SQ", sequence(new byte[0], true), true);
                // Written straight to ds rather than through el because it needs the
                // undefinedLength flag, which el does not pass on.
                writeElement(ds, false, 0x0009, 0x1000, "SQ", sequence(inner.ToArray(), true), true);
            }

            // Pixel values in row-major order; for 3 x 2 pixels and slice 1 they run from 20 to
            // 25.
            short[] pixels = Enumerable.Range(0, rows * columns).Select(i => (short)((slice + 1) * 10 + i)).ToArray();
            byte[] pd = new byte[pixels.Length * 2];
            // BlockCopy counts bytes, hence pd.Length rather than pixels.Length.
            Buffer.BlockCopy(pixels, 0, pd, 0, pd.Length);
            el(0x7FE0, 0x0010, "OW", pd);

            var meta = new MemoryStream();
            // The meta group is always explicit VR whatever the dataset uses, and its one element
            // is the transfer syntax UID that tells the reader which encoding follows.
            writeElement(meta, false, 0x0002, 0x0010, "UI", text(implicitVR ? "1.2.840.10008.1.2" : "1.2.840.10008.1.2.1"));
            using (var fs = new FileStream(path, FileMode.Create))
            {
                // 128 zero bytes of preamble, then the DICM prefix that readers look for at offset
                // 128.
                fs.Write(new byte[128], 0, 128);
                fs.Write(Encoding.ASCII.GetBytes("DICM"), 0, 4);
                meta.WriteTo(fs);
                ds.WriteTo(fs);
            }
        }

        private static byte[] text(string s)
        {
            // DICOM values have even length, so an odd string gets a trailing space: "FDG" is
            // written as "FDG " and the reading test expects "FDG" back.
            if (s.Length % 2 == 1) s += " ";
            return Encoding.ASCII.GetBytes(s);
        }

        /// <summary>
        /// One item; undefined lengths (with delimiters) or defined ones.
        /// </summary>
        private static byte[] sequence(byte[] itemContent, bool undefined)
        {
            var ms = new MemoryStream();
            Action<int, int, uint> head = (g, e, l) =>
            {
                ms.Write(BitConverter.GetBytes((ushort)g), 0, 2);
                ms.Write(BitConverter.GetBytes((ushort)e), 0, 2);
                ms.Write(BitConverter.GetBytes(l), 0, 4);
            };
            // Item tag FFFE,E000; 0xFFFFFFFF marks an undefined length, otherwise the length is
            // the item's byte count.
            head(0xFFFE, 0xE000, undefined ? 0xFFFFFFFF : (uint)itemContent.Length);
            ms.Write(itemContent, 0, itemContent.Length);
            if (undefined)
            {
                // An undefined-length item is closed by its delimiter and the undefined-length SQ
                // by the sequence delimiter; with defined lengths, the byte counts take the place
                // of both.
                head(0xFFFE, 0xE00D, 0);
                head(0xFFFE, 0xE0DD, 0);
            }
            return ms.ToArray();
        }

        private static void writeElement(Stream s, bool implicitVR, int g, int e, string vr, byte[] v, bool undefinedLength = false)
        {
            // Group, then element, each as an unsigned 16-bit value in BitConverter's byte order.
            s.Write(BitConverter.GetBytes((ushort)g), 0, 2);
            s.Write(BitConverter.GetBytes((ushort)e), 0, 2);
            // undefinedLength replaces v.Length only in the header; the value bytes are still
            // written in full after it.
            uint len = undefinedLength ? 0xFFFFFFFF : (uint)v.Length;
            if (implicitVR)
            {
                // Implicit VR puts no VR on disk, only a 4-byte length, so the vr argument goes
                // unused here.
                s.Write(BitConverter.GetBytes(len), 0, 4);
            }
            else
            {
                s.Write(Encoding.ASCII.GetBytes(vr), 0, 2);
                // These VRs take two reserved zero bytes and a 4-byte length; every other VR gets
                // a 2-byte length.
                if (vr == "OB" || vr == "OW" || vr == "SQ" || vr == "UN")
                {
                    s.Write(new byte[2], 0, 2);
                    s.Write(BitConverter.GetBytes(len), 0, 4);
                }
                else
                {
                    s.Write(BitConverter.GetBytes((ushort)len), 0, 2);
                }
            }
            s.Write(v, 0, v.Length);
        }

        internal static string TempDir()
        {
            // The GUID's N format gives 32 hex digits without hyphens, so each call makes a
            // distinct folder under the temp path.
            string dir = Path.Combine(Path.GetTempPath(), "dicomtest" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// Both encodings must yield the same header fields, sequence contents and pixels; series
        /// 3, slice 1 gives ImageID 2 and z = 7.5.
        /// </summary>
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void ReadsHeaderSequenceAndPixels(bool implicitVR)
        {
            string path = Path.Combine(TempDir(), "a.dcm");
            WriteSlice(path, implicitVR, 3, 1);
            Dicom d = new Dicom(path);
            Assert.Equal(3, d.SeriesID);
            Assert.Equal(2, d.ImageID);
            Assert.Equal("Series 3", d.SeriesDescription);
            Assert.Equal("1.2.3.4", d.StudyInstanceUID);
            Assert.Equal(2, d.Rows);
            Assert.Equal(3, d.Columns);
            Assert.Equal(new D3(-10, -20, 7.5), d.ImagePosition);
            Assert.Equal(new D3(0, 1, 0), d.PatientDirectionY);
            Assert.Equal(1.5, d.PixelSpacing.X);
            Assert.Equal(2, d.PixelSpacing.Y);
            // These are the stored values before the slope is applied: slice 1 gives 20 through
            // 25.
            Assert.Equal(new short[] { 20, 21, 22, 23, 24, 25 }, d.PdShort);
            Assert.Equal("093000", d.InjectionTime);
            Assert.Equal("FDG", d.Radiopharmaceutical);
            // Dosage and half-life come from inside the radiopharmaceutical sequence item.
            Assert.Equal(185000000f, d.Dosage);
            Assert.Equal(6586.2f, d.IsotopeHalflife);
            Assert.Equal("BQML", d.Unit);
            Assert.Equal(60.5f, d.BodyWeight);
            // No element written by WriteSlice supplies this factor, and it reads as 0.
            Assert.Equal(0, d.PhilipsFactor);
        }

        [Fact]
        public void NonDicomFileThrows()
        {
            // The 300 bytes reach past the 128-byte preamble and the 4-byte prefix position but
            // hold no DICM, so the constructor throws DicomFileCannotReadException.
            string path = Path.Combine(TempDir(), "a.txt");
            File.WriteAllText(path, new string('x', 300));
            Assert.Throws<DicomFileCannotReadException>(() => new Dicom(path));
        }

        [Fact]
        public void DiagnoseReportGetsNestedTags()
        {
            // DiagnoseDicomFile's callback: the nested private sequence arrives in a List<DicomTag>.
            string path = Path.Combine(TempDir(), "a.dcm");
            WriteSlice(path, false, 1, 0);
            var got = new List<object>();
            // got.Add receives every object the reader reports; the checks look for a tag list, a
            // list of group numbers, and a single tag by its text.
            new Dicom(path, false, got.Add);
            Assert.Contains(got, o => o is List<DicomTag> && ((List<DicomTag>)o).Any(t => t.Group == 0x0009 && t.Element == 0x1001 && t.Depth == 1));
            Assert.Contains(got, o => o is List<int> && ((List<int>)o).Contains(0x0028));
            Assert.Contains(got, o => o is DicomTag && o.ToString().StartsWith("0020 0032 DS"));
        }

        [Fact]
        public void DiagnoseCopyAllCopiesTheListAndNothingAfterClear()
        {
            string path = Path.Combine(TempDir(), "a.dcm");
            WriteSlice(path, false, 1, 0);
            using (var f = new DiagnoseDicomFile())
            {
                // The drag-drop handler is given the file's path, so the form lists that file's
                // tags.
                call(f, "DiagnoseDicomFile_DragDrop", f, drop(path));
                // button1_Click is Copy All, which puts the listed tag lines on the clipboard.
                call(f, "button1_Click", f, EventArgs.Empty);
                Assert.Contains("0020 0032 DS", Clipboard.GetText());
                // Copy All after Clear leaves the clipboard as it was.
                call(f, "btClear_Click", f, EventArgs.Empty);
                call(f, "button1_Click", f, EventArgs.Empty);
                Assert.Contains("0020 0032 DS", Clipboard.GetText());
            }
        }
        /// <summary>
        /// Volume's file loads read the user file rules first; an empty table holds no rule.
        /// </summary>
        private static void noFileRules()
        {
            // The empty rules file becomes the static path that every later Volume load reads, so
            // that setting stays changed for the tests that follow.
            string rules = Path.Combine(TempDir(), "UserFileRule.csv");
            File.WriteAllText(rules, "");
            Constants.RenrizaFileRuleCsv = rules;
        }

        [Fact]
        public void OpeningADicomFileGivesItsSlice()
        {
            // PRAMain's File > Open: new Volume(path) on one slice.
            noFileRules();
            string path = Path.Combine(TempDir(), "a.dcm");
            WriteSlice(path, false, 1, 1);
            // new Volume(path) reads a single DICOM slice; the stored values 20..25 times slope
            // 0.5 give 10 to 12.5.
            Volume v = new Volume(path);
            Assert.Equal("DICOM", v.FileType);
            Assert.Equal(new float[] { 10, 10.5f, 11, 11.5f, 12, 12.5f }, v.Vd);
            Assert.Equal(1.5, v.Px);
            Assert.Equal(2, v.Py);
            Assert.Equal("Doe^John", v.PatientName);
            Assert.Equal(new D3(-10, -20, 7.5), v.Position);
        }

        [Fact]
        public void ConverterOpensTheChosenSeriesAsAVolume()
        {
            // DicomConverterForm: Read a folder of two series, choose the second button, build.
            string dir = TempDir();
            // Series 3 is implicit VR, with files in slice order. Series 7 is explicit VR with its
            // files in reverse z order: s7_0 is slice 2, at z = 10.
            for (int i = 0; i < 2; i++)
                WriteSlice(Path.Combine(dir, "s3_" + i), true, 3, i);
            for (int i = 0; i < 3; i++)
                WriteSlice(Path.Combine(dir, "s7_" + i), false, 7, 2 - i);
            // A non-DICOM file in the folder must not stop the read.
            File.WriteAllText(Path.Combine(dir, "readme.txt"), new string('x', 300));

            // The converter's dialogs are modal, so a timer on the UI thread answers them while
            // listViewToVolume waits.
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                // Picks "Series 7"; any other prompt (the direction InputBox) is cancelled.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    if (f is MultipleChoiceForm)
                        f.Controls.OfType<Button>().First(b => (int)b.Tag == 1).PerformClick();
                    else
                        f.Close();
                }
            };
            timer.Start();
            var form = new DicomConverterForm(dir);
            form.Show();
            var volume = (Volume)call(form, "listViewToVolume");
            string mes = field<TextBox>(form, "tbMes").Text;
            form.Close();
            timer.Stop();

            Assert.Contains("[Normal angle test]: OK", mes);
            Assert.Equal("Series 7", volume.StudyDescription);
            Assert.Equal(3, volume.Nz);
            Assert.Equal(2.5, volume.Pz, 6);
            // Position z = 5 belongs to slice 0, so the volume is ordered by z rather than by file
            // name.
            Assert.Equal(new D3(-10, -20, 5), volume.Position);
            Assert.Equal(5, volume.GetVal(0, 0, 0, 0));
            // Voxel (2, 1, 2) is index 2 + 3 * 1 = 5 of slice 2, stored as (2 + 1) * 10 + 5 = 35,
            // and 35 * 0.5 = 17.5.
            Assert.Equal(17.5, volume.GetVal(2, 1, 2, 0));
        }

        [Fact]
        public void ConverterDasbStopsOnABlankTrimWithReportingOn()
        {
            // 109 slices of 128 x 128 make one DASB frame. The save dialog opens in the folder
            // above, a fresh one.
            string dir = Path.Combine(TempDir(), "dasb");
            Directory.CreateDirectory(dir);
            // Only the first slice is generated; the other 108 files are copies of it, so every
            // file has the same z.
            WriteSlice(Path.Combine(dir, "s0"), false, 1, 0, 128, 128);
            for (int i = 1; i < 109; i++)
                File.Copy(Path.Combine(dir, "s0"), Path.Combine(dir, "s" + i));

            var timer = new Timer { Interval = 200 };
            // Saves under the offered name; the message is closed.
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    f.Controls.OfType<Button>().First(b => b.Text == "Save" || b.Text == "OK").PerformClick();
            };
            timer.Start();
            var form = new DicomConverterForm(dir);
            form.Show();
            // The head-side trim box is emptied before the DASB 128 build runs.
            field<TextBox>(form, "tbTrimHeadside").Text = "";
            call(form, "btDasb128_Click", form, EventArgs.Empty);
            form.Close();
            timer.Stop();
            // After the build, reporting through PRAMain's WriteLine is still enabled.
            Assert.True(PRAMain.WriteLineEnabled);
        }

        [Fact]
        public void SorterCopiesEachSeriesIntoAFolderNamedByPatientAndDescription()
        {
            // Others > Dicom Sorter: the folder typed in the box, then the button.
            string dir = TempDir();
            for (int i = 0; i < 2; i++)
                WriteSlice(Path.Combine(dir, "a" + i), true, 3, i);
            for (int i = 0; i < 3; i++)
                WriteSlice(Path.Combine(dir, "b" + i), false, 7, i);
            using (var f = new DicomSorter())
            {
                // The sorter takes its source folder from the text box; the click handler is
                // called directly with a null sender.
                field<TextBox>(f, "textBox1").Text = dir;
                call(f, "button1_Click", null, EventArgs.Empty);
            }
            Func<string, string[]> names = d => Directory.GetFiles(d).Select(Path.GetFileName).OrderBy(n => n).ToArray();
            // Folder names join the patient ID and the series description, with the space turned
            // into an underscore: P123 and "Series 3" give P123Series_3.
            Assert.Equal(new[] { "P123Series_3", "P123Series_7" }, Directory.GetDirectories(dir).Select(Path.GetFileName).OrderBy(n => n));
            Assert.Equal(new[] { "a0", "a1" }, names(Path.Combine(dir, "P123Series_3")));
            Assert.Equal(new[] { "b0", "b1", "b2" }, names(Path.Combine(dir, "P123Series_7")));
            // File b1 is slice 1, whose first stored pixel is 20, so the copy keeps its content.
            Assert.Equal(20, new Dicom(Path.Combine(dir, "P123Series_7", "b1")).PdShort[0]);
            Directory.Delete(dir, true);
        }

        [Theory]
        [InlineData("tvd")]
        [InlineData("tvd rle")]
        [InlineData("analyze")]
        [InlineData("drview")]
        [InlineData("analyze float")]
        [InlineData("nifti int16")]
        [InlineData("neurostat")]
        public void WrittenVolumeReadsBack(string format)
        {
            noFileRules();
            // One frame of 4 x 3 x 2 voxels with spacing 2, 3 and 4, read back below; the values
            // start at -3 and rise in steps of 0.5.
            Volume v = new Volume(4, 3, 2, 1, 2, 3, 4);
            for (int i = 0; i < v.Length; i++)
                v.SetVal(i, i * 0.5f - 3);
            // A name with double-byte characters, as the header text is written in code page 932.
            v.PatientName = "Doe \u5C71\u7530";
            string path = Path.Combine(TempDir(), "v");
            // TVD and Dr.View write the path itself; the others add their extensions.
            string read = format.StartsWith("tvd") || format == "drview" ? path : format == "nifti int16" ? path + ".nii" : path + ".img";
            if (format == "tvd")
                v.SaveTVD(path);
            else if (format == "tvd rle")
                v.SaveTVD(path, true);
            else if (format == "analyze")
                v.SaveAsAnalyzeInt16(path);
            else if (format == "analyze float")
            {
                v.SaveAsAnalyzeFloat32(path);
                // The scale factor other programs multiply by: 1.0 as a float.
                Assert.Equal(1f, BitConverter.ToSingle(File.ReadAllBytes(path + ".hdr"), 112));
            }
            else if (format == "nifti int16")
                v.SaveAsNifti(path, 1);
            else if (format == "neurostat")
            {
                v.SaveAsNeurostat(path);
                // A blank line, as a header edited by hand may hold.
                File.WriteAllText(path + ".hdr", "\r\n" + File.ReadAllText(path + ".hdr"));
            }
            else
                v.SaveAsDrView(path);

            // Volume chooses its reader from the file it is given, whichever format was written.
            Volume r = new Volume(read);
            Assert.Equal(new double[] { 2, 3, 4 }, new double[] { r.Px, r.Py, r.Pz });
            for (int i = 0; i < v.Length; i++)
                Assert.Equal(v.Vd[i], r.Vd[i], 2);
            // Only TVD and Dr.View, which are read from the path itself, are checked for the
            // patient name.
            if (read == path)
                Assert.Equal(v.PatientName, r.PatientName);
        }

        [Fact]
        public void CoronalSlicesKeepTheirRescaleIntercept()
        {
            // BuildVolume along axis 1, as the converter builds coronal slices; CT values are
            // stored with an intercept of -1024.
            string dir = TempDir();
            var dcms = new List<Dicom>();
            for (int i = 0; i < 2; i++)
            {
                // Both slices belong to series 1; the first stored pixel of slice 0 is 10.
                WriteSlice(Path.Combine(dir, "c" + i), false, 1, i);
                // The intercept is set on the header after reading, not written into the file.
                dcms.Add(new Dicom(Path.Combine(dir, "c" + i)) { RescaleIntercept = -1024 });
            }
            Volume v = Volume.BuildVolume(dcms, 1);
            // 10 * 0.5 - 1024 is the first pixel of slice 0 after slope and intercept, so building
            // along axis 1 applies both.
            Assert.Equal(10 * 0.5f - 1024, v.GetVal(0, 1, 0, 0));
        }

        [Fact]
        public void RotatingLeavesBlankWhatComesFromOutsideTheMatrix()
        {
            // PetCtForm's MIP polygon turns its columns with RotateZFast: by -90 degrees, row 0
            // comes from x = 4, past the right edge, and must not wrap to the start of a row.
            Volume v = new Volume(4, 4, 1).Fill(1f).RotateZFast(-90);
            // Row 0 is all zeros after the turn, and the sum of 12 shows the other 12 voxels still
            // hold 1.
            Assert.Equal(new float[] { 0, 0, 0, 0 }, v.Vd.Take(4));
            Assert.Equal(12, v.Vd.Sum());
        }
    }
}
