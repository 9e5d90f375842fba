using System;
using System.IO;
using Xunit;

namespace Valvivio.Vallerix.Tests
{
    public class CbfTests
    {
        [Fact]
        public void CbfTaskFitsKnownFlowIntoItsSlices()
        {
            string dir = Path.Combine(Path.GetTempPath(), "pra_cbf_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // Volume's file loads read the user file rules first; an empty table holds none.
            File.WriteAllText(Path.Combine(dir, "UserFileRule.csv"), "");
            Constants.RenrizaFileRuleCsv = Path.Combine(dir, "UserFileRule.csv");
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
            Volume cbv = new Volume(2, 1, 2).Fill((float)(va * 100));
            string product = Path.Combine(dir, "CBF.qvd");
            // Slice 0 holds an earlier task's CBF; the P map starts blank, as calcCbf leaves both.
            new Volume(2, 1, 2).Fill(5f).SaveTVD(product, false);
            new Volume(2, 1, 2).SaveTVD(product + "_P", false);

            CbfTaskItem task = new CbfTaskItem();
            task.nx = 2;
            task.ny = 1;
            task.z = 1;
            task.nz = 1;
            task.Co2 = co2;
            task.Cbv = cbv;
            task.BloodCo2Times = new double[] { 0, 1, 120 };
            task.BloodCo2 = new double[] { 0, c * 9.139, c * 9.139 };
            task.ProductFile = product;
            task.Do();

            Volume cbf = new Volume(product, 0);
            Volume pv = new Volume(product + "_P", 0);
            for (int x = 0; x < 2; x++)
            {
                Assert.InRange(cbf.GetVal(x, 0, 1, 0), f[x] * 100 * 0.99, f[x] * 100 * 1.01);
                Assert.InRange(pv.GetVal(x, 0, 1, 0), p[x] * 0.99, p[x] * 1.01);
                Assert.Equal(5, cbf.GetVal(x, 0, 0, 0));
                Assert.Equal(0, pv.GetVal(x, 0, 0, 0));
            }
        }
    }
}
