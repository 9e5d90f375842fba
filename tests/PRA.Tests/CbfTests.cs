using System;
using System.IO;
using System.Windows.Forms;
using Xunit;
using static Valvivio.Vallerix.Tests.Ui;

namespace Valvivio.Vallerix.Tests
{
    public class CbfTests
    {
        static CbfTests()
        {
            // Volume's file loads read the user file rules first; an empty table holds none.
            Constants.RenrizaFileRuleCsv = Path.Combine(Path.GetTempPath(), "PraCbfUserFileRule.csv");
            File.WriteAllText(Constants.RenrizaFileRuleCsv, "");
        }

        [Fact]
        public void NextFitsKnownFlowAndGivesOefFromIt()
        {
            string dir = Path.Combine(Path.GetTempPath(), "pra_cbf_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // Blood 100 uCi/ml from 1 s on (counts 9.139 per uCi/ml); frames of 1 s centred on 1..100 s.
            double c = 100, va = 0.04;
            double[] f = { 0.4, 0.8 }, p = { 0.7, 0.9 };
            Volume co2 = new Volume(2, 1, 2, 100);
            co2.FrameDuration = new double[100];
            co2.FrameStartTime = new double[100];
            for (int t = 1; t <= 100; t++)
            {
                co2.FrameDuration[t - 1] = 1000;
                co2.FrameStartTime[t - 1] = (t - 0.5) * 1000;
                for (int x = 0; x < 2; x++)
                {
                    // The model's 1-s convolution of a constant input, in closed form.
                    double k = f[x] / p[x] / 60;
                    double ct = f[x] * c / 60 * (1 - Math.Exp(-k * t)) / (1 - Math.Exp(-k));
                    double pet = (1 - va) * 1.06 * ct + va * c;
                    co2.SetVal(x, 0, 1, t - 1, (float)(pet / 0.033783783783783786));
                }
            }
            co2.SaveTVD(Path.Combine(dir, "co2"));
            // With CO 0.247 and calib fac 1 the CO image times 100 / 0.85 is CBV: 4 ml/100g.
            new Volume(2, 1, 2).Fill((float)(va * 0.85)).SaveTVD(Path.Combine(dir, "co"));
            // O2 23.0991 gives 23.0991 / 37 / 2.081 = 0.3 in the OEF formula.
            new Volume(2, 1, 2).Fill(23.0991f).SaveTVD(Path.Combine(dir, "o2"));
            string info = Path.Combine(dir, "info.txt");
            File.WriteAllLines(info, new[] { "[CO]", "0.247", "[O2]", "9.139", "[calib fac]", "1", "[Hb]", "14", "[SO2 %]", "98",
                "[COfile]", "co", "[CO2file]", "co2", "[O2file]", "o2", "[CO2]", "1 913.9", "120 913.9", "" });

            // Slice 1 only, in one task; the queue closes itself when done.
            using (var form = new GasSlowBolus())
            {
                call(form, "CbfTaskPrepareForm_DragDrop", form, drop(info));
                field<NumericUpDown>(form, "numFirstSlice").Value = 1;
                field<NumericUpDown>(form, "numLastSlice").Value = 1;
                field<CheckBox>(form, "chbOef").Checked = true;
                call(form, "btNext_Click", form, EventArgs.Empty);
            }

            Volume cbf = new Volume(Path.Combine(dir, "CBF.qvd"), 0);
            Volume pv = new Volume(Path.Combine(dir, "CBF.qvd_P"), 0);
            Volume oef = new Volume(Path.Combine(dir, "OEF.qvd"), 0);
            for (int x = 0; x < 2; x++)
            {
                Assert.InRange(cbf.GetVal(x, 0, 1, 0), f[x] * 100 * 0.99, f[x] * 100 * 1.01);
                Assert.InRange(pv.GetVal(x, 0, 1, 0), p[x] * 0.99, p[x] * 1.01);
                // By hand: c = 9.139 / 0.247 / 37 = 1, o2 = 0.3, CBV 0.04, CBF in ml/min/g.
                double F = cbf.GetVal(x, 0, 1, 0) / 100;
                Assert.Equal(((F + 0.340278) * (0.3 - 0.04) - F * 0.176) / (F * 0.824), oef.GetVal(x, 0, 1, 0), 4);
                // Slice 0 was not fitted: no flow, so no OEF.
                Assert.Equal(0, cbf.GetVal(x, 0, 0, 0));
                Assert.Equal(0, oef.GetVal(x, 0, 0, 0));
            }
            Directory.Delete(dir, true);
        }

        [Fact]
        public void CbfTaskThatCannotStoreItsMapsSaysSoInTheMessageArea()
        {
            PRAMain instance = PRAMain.Instance;
            string tempDir = Constants.TempDir;
            // A main window whose temp folder already exists; its handle lets workers report.
            Constants.TempDir = Path.GetTempPath();
            PRAMain m = new PRAMain();
            try
            {
                IntPtr handle = m.Handle;
                Volume co2 = new Volume(1, 1, 1, 2);
                co2.FrameDuration = new double[] { 1000, 1000 };
                co2.FrameStartTime = new double[] { 500, 1500 };
                // The blank CBF map the task fills in was never made.
                CbfTaskItem task = new CbfTaskItem { Name = "CBF00-00", nx = 1, ny = 1, nz = 1, Co2 = co2, Cbv = new Volume(1, 1, 1),
                    BloodCo2Times = new double[] { 0, 1, 120 }, BloodCo2 = new double[] { 0, 913.9, 913.9 },
                    ProductFile = Path.Combine(Path.GetTempPath(), "pra_none_" + Guid.NewGuid().ToString("N"), "CBF.qvd") };
                task.Do();
                Assert.Contains("CBF00-00 failed", field<TextBox>(m, "tbMain").Text);
            }
            finally
            {
                m.Dispose();
                PRAMain.Instance = instance;
                Constants.TempDir = tempDir;
            }
        }
    }
}
