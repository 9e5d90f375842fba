using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static Valvivio.Vallerix.Tests.Ui;

namespace Valvivio.Vallerix.Tests
{
    public class ViewerTests : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), "praviewers" + Guid.NewGuid().ToString("N"));

        static ViewerTests()
        {
            // Under the test host the exe's folder is the SDK's: the shipped tables are read from
            // the test output, and Volume's user file rules from an empty table of our own.
            Constants.ClutDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CLUT") + Path.DirectorySeparatorChar;
            Constants.RenrizaFileRuleCsv = Path.Combine(Path.GetTempPath(), "PraViewersUserFileRule.csv");
            File.WriteAllText(Constants.RenrizaFileRuleCsv, "");
        }

        // PetCtForm and MprForm list the tables in CLUT\ beside the exe: the shipped copies in the
        // test output.
        readonly ExeFolder exe = new ExeFolder(AppDomain.CurrentDomain.BaseDirectory);

        public ViewerTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            exe.Dispose();
            Directory.Delete(dir, true);
        }

        // A volume with unit axes of the given pitch, voxel i holding f(i).
        static Volume volume(int nx, int ny, int nz, double p, D3 position, Func<int, float> f)
        {
            Volume v = new Volume(nx, ny, nz, 1, p, p, p);
            v.Vx = new D3(p, 0, 0);
            v.Vy = new D3(0, p, 0);
            v.Vz = new D3(0, 0, p);
            v.Position = position;
            for (int i = 0; i < v.Length; i++) v.SetVal(i, f(i));
            return v;
        }

        // An axial panel of 20 x 20 pixels, 0.1 mm each, centred on the real point c.
        static MprPanel panel(D3 c, params Volume[] vols)
        {
            MprPanel p = new MprPanel();
            p.Size = new Size(20, 20);
            p.Type = MprPanel.Types.Axial;
            p.SetVolume(vols);
            p.SetVectors(new D3(0.1, 0, 0), new D3(0, 0.1, 0), new D3(0, 0, 1));
            p.FovCenter = c;
            p.CrosslineCircleVisible = false;
            p.EllipsoidsVisible = false;
            return p;
        }

        [Fact]
        public void VoxelIsDrawnInItsTableColour()
        {
            MprPanel p = panel(new D3(0, 0, 0), volume(1, 1, 1, 1, new D3(0, 0, 0), i => 3));
            VolumeDisplayInfo di = new VolumeDisplayInfo();
            di.SetColorTable("Rainbow1.csv");
            di.SetParams(8, 0, 1);
            p.DisplayInfos = new VolumeDisplayInfo[] { di };
            p.DrawFull();
            // 256 entries over 0 to 8: the value 3 takes entry 3 * 256 / 8 = 96.
            Assert.Equal(di.ColorTable[96].ToArgb(), p.Bmp1.GetPixel(10, 10).ToArgb());
        }

        [Fact]
        public void LabelPanelShowsLabelValueAsTableEntry()
        {
            // PetCtForm's MTV panel: labels over CT, half and half; label 1024 has the tumour bit.
            Volume label = volume(2, 1, 1, 1, new D3(0, 0, 0), i => i == 0 ? 1 : 1024);
            Volume ct = volume(2, 1, 1, 1, new D3(0, 0, 0), i => -100);
            MprPanel p = panel(new D3(0.5, 0, 0), label, ct);
            p.DisplayInfos = new VolumeDisplayInfo[] { new VolumeDisplayInfo(), new VolumeDisplayInfo() };
            p.DisplayInfos[0].SetTricolorTable(1024);
            p.DisplayInfos[1].SetColorTable("Gray_BlackToWhite.csv");
            p.DisplayInfos[0].SetParams(2048, 0, 0.5);
            p.DisplayInfos[1].SetParams(200, -100, 0.5);
            p.DrawFull();
            Color a = p.DisplayInfos[0].ColorTable[1], b = p.DisplayInfos[0].ColorTable[1024];
            Assert.NotEqual(a, b);
            Assert.Equal(Color.FromArgb(a.R / 2, a.G / 2, a.B / 2).ToArgb(), p.Bmp1.GetPixel(5, 10).ToArgb());
            Assert.Equal(Color.FromArgb(b.R / 2, b.G / 2, b.B / 2).ToArgb(), p.Bmp1.GetPixel(15, 10).ToArgb());
        }

        [Fact]
        public void PlacedEllipsoidListsMaxMeanSdAndVolume()
        {
            // 15 mm voxels: 8 at the centre, 2 on its six faces, 1 elsewhere. The 30 mm sphere the
            // form starts with, placed at the centre, holds the centre and the six faces, which lie
            // exactly on its edge; as the form turns Z downwards, one Z face is at the search box's
            // swapped low end.
            Volume pet = volume(5, 5, 5, 15, new D3(0, 0, 0), i => 1);
            pet.SetVal(2, 2, 2, 0, 8);
            foreach (I3 d in new[] { new I3(1, 2, 2), new I3(3, 2, 2), new I3(2, 1, 2), new I3(2, 3, 2), new I3(2, 2, 1), new I3(2, 2, 3) })
                pet.SetVal(d, 0, 2);
            // The CT, one voxel: the form takes the coarser volume for the PET.
            using (PetCtForm f = new PetCtForm(pet, volume(1, 1, 1, 1, new D3(30, 30, 30), i => 0)))
            {
                f.Show();
                Application.DoEvents();
                call(f, "miNewSphericalRoi_Click", null, EventArgs.Empty);
                ListViewItem row = ((ListView)f.Controls.Find("lvRoi", true)[0]).Items[0];
                // Max, mean 20/7, sample SD sqrt(1512/49/6), then 7 voxels of 3.375 ml.
                Assert.Equal(new[] { "8.000", "2.857", "2.268", "23.625" }, new[] { row.SubItems[2].Text, row.SubItems[3].Text, row.SubItems[4].Text, row.SubItems[11].Text });
            }
        }

        [Fact]
        public void PointerOverTheMipBeforeTheFirstDrawShowsItsValue()
        {
            // The window can open under the pointer: a move over the MIP comes before any draw.
            using (PetCtForm f = new PetCtForm(volume(4, 4, 4, 15, new D3(0, 0, 0), i => 5), volume(1, 1, 1, 1, new D3(0, 0, 0), i => 0)))
            {
                MprPanel mip = field<MprPanel>(f, "mipPanel2");
                call(f, "mprPanel_MouseMove", mip, new MouseEventArgs(MouseButtons.None, 0, mip.Width / 2, mip.Height / 2, 0));
                Assert.EndsWith("degree   5", field<ToolStripStatusLabel>(f, "lbRealLocation").Text);
            }
        }

        [Fact]
        public void LayoutsShowThePlanesTheyAreNamedFor()
        {
            using (PetCtForm f = new PetCtForm(volume(4, 4, 4, 15, new D3(0, 0, 0), i => 5), volume(1, 1, 1, 1, new D3(0, 0, 0), i => 0)))
            {
                f.Show();
                // The Layout menu is built from petctlayouts.txt; these are the form's fixed layouts.
                foreach (var layout in new[] { Tuple.Create("AxiCorMip", "Axial Coronal MIP"), Tuple.Create("AxiSagMip", "Axial Sagittal MIP"),
                                               Tuple.Create("CorSagMip", "Coronal Sagittal MIP"), Tuple.Create("AxiCorSagMip", "Axial Coronal Sagittal MIP") })
                {
                    call(f, "changeLayout" + layout.Item1);
                    var shown = field<List<MprPanel>>(f, "panels").Where(p => p.Visible).Select(p => p.Type).Distinct().OrderBy(t => t);
                    Assert.Equal(layout.Item2, string.Join(" ", shown));
                }
            }
        }

        [Fact]
        public void MarkingAllAsTumourOrNotKeepsTheLabelsAndRedoneMarksUndoAgain()
        {
            using (PetCtForm f = new PetCtForm(volume(4, 4, 4, 15, new D3(0, 0, 0), i => 5), volume(1, 1, 1, 1, new D3(0, 0, 0), i => 0)))
            {
                f.Show();
                // Label 1, and label 1 with the tumour bit (1024).
                Volume label = field<Volume>(f, "Vlabel");
                label.SetVal(0, 1);
                label.SetVal(1, 1025);
                Func<string> marks = () => label.GetVal(0) + " " + label.GetVal(1);
                call(f, "miMarkTumor4All_Click", null, EventArgs.Empty);
                Assert.Equal("1025 1025", marks());
                call(f, "miMarkNS4All_Click", null, EventArgs.Empty);
                Assert.Equal("1 1", marks());
                // Undo, redo (toolStripMenuItem1_Click), undo: back before the non-tumour marking,
                // then once more to the start.
                call(f, "miUndo_Click", null, EventArgs.Empty);
                call(f, "toolStripMenuItem1_Click", null, EventArgs.Empty);
                Assert.Equal("1 1", marks());
                call(f, "miUndo_Click", null, EventArgs.Empty);
                Assert.Equal("1025 1025", marks());
                call(f, "miUndo_Click", null, EventArgs.Empty);
                Assert.Equal("1 1025", marks());
            }
        }

        [Fact]
        public void PickedUpPeaksLabelTheirRegionsFromOne()
        {
            // One row of label-255 voxels over PET 1 5 1 1 3: peaks at x = 1 and x = 4.
            Volume pet = volume(5, 5, 5, 15, new D3(0, 0, 0), i => 0);
            float[] row = { 1, 5, 1, 1, 3 };
            for (int x = 0; x < 5; x++) pet.SetVal(x, 2, 2, 0, row[x]);
            using (PetCtForm f = new PetCtForm(pet, volume(1, 1, 1, 1, new D3(0, 0, 0), i => 0)))
            {
                f.Show();
                Volume label = field<Volume>(f, "Vlabel");
                for (int x = 0; x < 5; x++) label.SetVal(x, 2, 2, 0, 255);
                call(f, "miPickUpPeaks_Click", null, EventArgs.Empty);
                Assert.Equal(new float[] { 1, 1, 1, 2, 2 }, Enumerable.Range(0, 5).Select(x => label.GetVal(x, 2, 2, 0)));
            }
        }

        [Fact]
        public void MrpViewerOnOneVolumeShowsThePointersPosition()
        {
            volume(8, 6, 5, 1, new D3(0, 0, 0), i => 1).SaveTVD(Path.Combine(dir, "one.tvd"), false);
            PRAMain instance = PRAMain.Instance;
            using (PRAMain m = new PRAMain())
            {
                m.Show();
                call(m, "lbxVolumeFiles_DragDrop", m, drop(Path.Combine(dir, "one.tvd")));
                call(m, "btMpr_Click", null, EventArgs.Empty);
                using (MprForm f = Application.OpenForms.OfType<MprForm>().Single())
                {
                    MprPanel p = field<MprPanel>(f, "mprPanel1");
                    call(f, "mprPanel_MouseMove", p, new MouseEventArgs(MouseButtons.None, 0, 3, 4, 0));
                    // The panel is centred on the volume's centre (3.5, 2.5, 2); with 1 mm voxels at the
                    // origin, matrix and real coordinates are the same, and there is no Matrix[1].
                    Assert.Equal("Display 3,4;  Matrix[0] -198.0 -170.0 2.0;  Matrix[1] -; Real -198.0 -170.0 2.0",
                        field<ToolStripStatusLabel>(f, "lbRealLocation").Text);
                }
            }
            PRAMain.Instance = instance;
        }

        [Fact]
        public void RoughCentringMovesTheFloatingVolumesCentreOntoTheReferences()
        {
            // One hot voxel each: the reference's is the real point (12, 24, 36), the floating
            // one's (5, 6, 7).
            Volume reference = volume(4, 4, 4, 2, new D3(10, 20, 30), i => 0);
            reference.SetVal(1, 2, 3, 0, 5);
            Volume floating = volume(8, 8, 8, 1, new D3(0, 0, 0), i => 0);
            floating.SetVal(5, 6, 7, 0, 5);
            reference.SaveTVD(Path.Combine(dir, "reference.tvd"), false);
            floating.SaveTVD(Path.Combine(dir, "floating.tvd"), false);
            // As PRAMain's "(retired) MRP Viewer" opens its file list.
            Volume[] vols = { new Volume(Path.Combine(dir, "reference.tvd")), new Volume(Path.Combine(dir, "floating.tvd")) };
            using (MprForm f = new MprForm(vols))
            {
                f.Show();
                call(f, "miRoughCentering_Click", null, EventArgs.Empty);
                Assert.Equal(new D3(12, 24, 36), vols[1].ToRealCoord(new D3(5, 6, 7)));
            }
        }

        [Fact]
        public void ShiftFitMovesTheFloatingBarOntoTheReferences()
        {
            // Bars along X of 0.25 mm voxels: the reference's on x 2 to 41, the floating one's
            // 2 mm further (x 10 to 49) with a hot left half. The fit tries -10 to 9 mm on
            // every 4th voxel and takes the best score; 2 mm back lays the bars on each other.
            // The matrix is 64 wide and 32 deep, which the MIP panel draws on opening.
            Volume reference = volume(64, 32, 4, 0.25, new D3(0, 0, 0), i => i % 64 >= 2 && i % 64 < 42 ? 1 : 0);
            Volume floating = volume(64, 32, 4, 0.25, new D3(0, 0, 0), i => i % 64 >= 10 && i % 64 < 50 ? (i % 64 < 30 ? 3 : 1) : 0);
            Volume[] vols = { reference, floating };
            using (MprForm f = new MprForm(vols))
            {
                f.Show();
                call(f, "miFit_Click", field<ToolStripMenuItem>(f, "miFitShiftX"), EventArgs.Empty);
                Assert.Equal(-2, vols[1].Position.X, 6);
            }
        }
    }
}
