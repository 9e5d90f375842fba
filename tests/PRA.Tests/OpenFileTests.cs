using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Valvivio.Vallerix.Tests
{
    public class OpenFileTests
    {
        [Fact]
        public void OpenShowsAVolumeFileAndAMacrosVolumesInViewForm()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            // Volume reads the user file rules first; an empty table holds none.
            Constants.RenrizaFileRuleCsv = Path.Combine(Path.GetTempPath(), "PraOpenUserFileRule.csv");
            File.WriteAllText(Constants.RenrizaFileRuleCsv, "");
            new Volume(6, 6, 4).Fill(1f).SaveTVD(Path.Combine(dir, "a.tvd"));
            new Volume(6, 6, 4).Fill(2f).SaveTVD(Path.Combine(dir, "b.tvd"));
            // The macro names its files relative to its own folder, one panel a line in file order.
            File.WriteAllText(Path.Combine(dir, "m.txt"), "PRAMacro\r\nMultiMatrixFusion\r\nb.tvd,0,0,0,0,0,0\r\na.tvd,0,0,0,0,0,0");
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
                Assert.Equal(new float[] { 2, 1 }, centreValues(views[1]));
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

        static float[] centreValues(ViewForm f)
        {
            return f.Controls.OfType<TableLayoutPanel>().Single().Controls.OfType<MprPanel>()
                .Select(p => p.Vols[0].GetVal(3, 3, 2, 0)).ToArray();
        }
    }
}
