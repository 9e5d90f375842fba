using System;

namespace Valvivio.Vallerix
{
    /// <summary>
    /// Fits CBF and P voxel by voxel with the convolution model of CbfGraphDemo: the blood and
    /// tissue curves are prepared as its draw() does (default settings: no delay correction, fit
    /// from 0, partial volume factor 1, P free) and the squared error is minimised by Powell from
    /// CBF 0.5 and P 0.5. The blood fraction Vas of each voxel is CBV / 100.
    /// </summary>
    public class CalcCbf
    {
        public Volume CO2Matrix;
        public Volume CbvMatrix;
        /// <summary>
        /// Blood sampling times [s] and counts, each with the (0, 0) point ahead.
        /// </summary>
        public double[] Times;
        public double[] BloodData;

        /// <summary>
        /// Returns [0] CBF [ml/min/g] and [1] P for the block, x fastest, then y, then z.
        /// </summary>
        public double[][] Calculate(int x, int nx, int y, int ny, int z, int nz)
        {
            double[] cbArteries = new double[BloodData.Length];
            for (int i = 0; i < cbArteries.Length; i++)
            {
                cbArteries[i] = BloodData[i] / 9.139;//以後cbは[uCi/ml]
            }
            double[] dAif = PRALib.Interpolate(Times, cbArteries);

            // Tissue times are the frame middles in seconds (frame times are in msec), with a
            // (0, 0) point ahead as the blood curve has.
            int nf = CO2Matrix.Nf;
            double[] ctPet = new double[nf + 1];
            for (int f = 0; f < nf; f++)
            {
                ctPet[f + 1] = (CO2Matrix.FrameStartTime[f] + CO2Matrix.FrameDuration[f] / 2) / 1000.0;
            }

            double[][] ret = new double[][] { new double[nx * ny * nz], new double[nx * ny * nz] };
            int q = 0;
            for (int k = z; k < z + nz; k++)
            {
                for (int j = y; j < y + ny; j++)
                {
                    for (int i = x; i < x + nx; i++)
                    {
                        double[] cbPet = new double[nf + 1];
                        for (int f = 0; f < nf; f++)
                        {
                            cbPet[f + 1] = CO2Matrix.GetVal(i, j, k, f) * 0.033783783783783786; //以後単位時間あたりのカウント数を全て[μCi/g/min]の値にしておく
                        }
                        double[] dCt = PRALib.Interpolate(ctPet, cbPet);
                        double vas = CbvMatrix.GetVal(i, j, k, 0) / 100.0;

                        double[] fp = new double[] { 0.5, 0.5 };
                        var powell = new Powell(p => func_Cbf_convolution(dAif, dCt, p[0], p[1], vas));
                        powell.PowellStart(fp, 0.00001);
                        ret[0][q] = fp[0];
                        ret[1][q] = fp[1];
                        q++;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Convolution model: the tissue curve is F times blood convolved with exp(-F/P * t),
        /// one-second steps, F and P per minute. Returns the squared error against r.
        /// </summary>
        double func_Cbf_convolution(double[] cb, double[] r, double F, double P, double Vas)
        {
            int len;        //処理回数
            double lambda;
            double dt = 1.0;    //時間刻み
            len = Math.Min(cb.Length, r.Length) - 2;//bの長さとrの長さを一致させる
            double r2;
            double[] ct1 = new double[len];
            lambda = 1.06;

            double Cv;

            Cv = dt / 60.0 / 2.0;//刻み×ペア

            // The kernel depends only on the lag j, so it is computed once per call.
            double[] kernel = new double[len];
            for (int j = 0; j < len; j++)
            {
                kernel[j] = Math.Exp(-F / P * j / 60.0);
            }

            for (int i = 1; i < len; i++)
            {
                double sum = 0;
                for (int j = 0; j < i; j++)
                {
                    sum += F * cb[i - j] * kernel[j] * Cv * 2;
                }

                ct1[i] = sum;
            }

            r2 = 0;
            for (int i = 0; i < len - 2; i++)
            {
                double val = (1 - Vas) * lambda * ct1[i] + Vas * cb[i] - r[i];
                r2 += val * val;
            }
            return r2;
        }
    }
}
