using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Valvivio.Vallerix.Tests
{
    public class OpenFileTests
    {
        static OpenFileTests()
        {
            // Volume reads the user file rules first; an empty table holds none.
            Constants.RenrizaFileRuleCsv = Path.Combine(Path.GetTempPath(), "PraOpenUserFileRule.csv");
            File.WriteAllText(Constants.RenrizaFileRuleCsv, "");
        }

        [Fact]
        public void OpenShowsAVolumeFileAndAMacrosVolumesInViewForm()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            new Volume(6, 6, 4).Fill(1f).SaveTVD(Path.Combine(dir, "a.tvd"));
            new Volume(6, 6, 4).Fill(2f).SaveTVD(Path.Combine(dir, "b.tvd"));
            // Voxels of 1 x 2 x 3 mm holding 10 y + 100 z, shifted by 2 mm in y and 3 mm in z.
            new Volume(6, 6, 6, 1, 1, 2, 3).XyzfLoop((x, y, z, f) => 10 * y + 100 * z).SaveTVD(Path.Combine(dir, "c.tvd"));
            // The macro names its files relative to its own folder, one panel a line in file order.
            File.WriteAllText(Path.Combine(dir, "m.txt"), "PRAMacro\r\nMultiMatrixFusion\r\nb.tvd,0,0,0,0,0,0\r\na.tvd,0,0,0,0,0,0\r\nc.tvd,0,2,3,0,0,0");
            try
            {
                PRAMain.Open(Path.Combine(dir, "a.tvd"));
                PRAMain.Open(Path.Combine(dir, "m.txt"));
                // A file of no known format: Volume reports it, and the viewer shows no panel.
                File.WriteAllText(Path.Combine(dir, "note.txt"), "This is a plain text note, not a volume.");
                PRAMain.Open(Path.Combine(dir, "note.txt"));
                var views = Application.OpenForms.OfType<ViewForm>().ToList();
                Assert.Equal(3, views.Count);
                Assert.Equal(new float[] { 1 }, centreValues(views[0]));
                // The shifted panel's centre (3, 3, 2) shows the voxel at (3, 2, 3).
                Assert.Equal(new float[] { 2, 1, 320 }, centreValues(views[1]));
                Assert.Empty(centreValues(views[2]));
            }
            finally
            {
                foreach (var f in Application.OpenForms.OfType<ViewForm>().ToList())
                {
                    f.Close();
                }
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void TransformMacroSmoothsEveryFrame()
        {
            // TLE preparation's macro: "Gaussian5mm file" writes the smoothed volume as file + "g5".
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            Volume v = new Volume(12, 12, 1, 2).XyzfLoop((x, y, z, f) => 100 * (f + 1));
            v.FrameDuration = v.FrameStartTime = new double[2];
            v.SaveTVD(Path.Combine(dir, "a.tvd"));
            File.WriteAllText(Path.Combine(dir, "m.txt"), "PRAMacro\r\nTransform\r\nGaussian5mm a.tvd");
            PRAMain.Open(Path.Combine(dir, "m.txt"));
            Volume g = new Volume(Path.Combine(dir, "a.tvdg5"));
            Assert.Equal(100, g.GetVal(6, 6, 0, 0), 1);
            Assert.Equal(200, g.GetVal(6, 6, 0, 1), 1);
            Directory.Delete(dir, true);
        }

        static float[] centreValues(ViewForm f)
        {
            return f.Controls.OfType<TableLayoutPanel>().Single().Controls.OfType<MprPanel>()
                .Select(p => p.Vols[0].GetVal(3, 3, 2, 0)).ToArray();
        }
    }
}
