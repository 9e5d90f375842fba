/*
 * Fits a two-parameter model to a pasted arterial curve and a pasted PET curve and plots the fit.
 * draw() is the single objective: it parses both tab-separated curves from the text boxes, scales
 * and interpolates them, shifts the PET curve, runs the Katoh recurrence or the convolution model,
 * and returns the sum of squared errors. Every search routine passes its candidate by writing f
 * and p into tbCbf and tbP and then calling draw(), so those boxes are the shared state and hold
 * the last point tried unless a routine writes a best point back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;

namespace Valvivio.Vallerix
{
    public partial class CbfGraphDemo : Form
    {
        public CbfGraphDemo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Seeds both data boxes with sample rows, one "time&lt;TAB&gt;count" pair per CRLF line,
        /// and draws once so that the graph, tbE2 and ct_last are filled before any button is used.
        /// </summary>
        private void CbfGraphDemo_Load(object sender, EventArgs e)
        {
            tbBloodCount.Text =
            "30\t11675.76\r\n" +
            "45\t23790.53\r\n" +
            "60\t29433.92\r\n" +
            "75\t36634.85\r\n" +
            "90\t42074\r\n" +
            "105\t46453.48\r\n" +
            "120\t26428.68\r\n" +
            "135\t20430.23\r\n" +
            "150\t18361.37\r\n" +
            "165\t17405.95\r\n" +
            "180\t16787.1\r\n" +
            "210\t16694.03\r\n" +
            "240\t15695.14\r\n" +
            "270\t14950.99\r\n" +
            "300\t14473.73\r\n" +
            "360\t13674.55";

            tbPetCount.Text =
            "0\t0\r\n" +
            "15\t2572.124602\r\n" +
            "37.5\t13605.93379\r\n" +
            "52.5\t22405.07869\r\n" +
            "67.5\t32651.58802\r\n" +
            "82.5\t44702.59539\r\n" +
            "97.5\t52846.1258\r\n" +
            "112.5\t53188.53847\r\n" +
            "127.5\t52381.60091\r\n" +
            "142.5\t51309.64392\r\n" +
            "157.5\t50583.53928\r\n" +
            "172.5\t49885.99339\r\n" +
            "195\t48647.27336\r\n" +
            "225\t47057.49967\r\n" +
            "255\t45596.95446\r\n" +
            "285\t45174.85342\r\n" +
            "315\t43295.48056\r\n" +
            "345\t40900.56203";

            draw();
        }

        private double[] textToDoubleArray(string s)
        {
            // Produces an array shifted by one, where result[0] is 0 and result[i] is the i-th
            // line. Blank lines at either end are trimmed away as stray commas. A blank line in
            // the middle leaves an empty entry, and double.Parse throws on it. Example:
            // "5\r\n7\r\n" gives {0, 5, 7}.
            string s2 = s.Replace("\r\n", ",").Trim(new char[] { ',' });
            string[] vals = s2.Split(new char[] { ',' });
            double[] count = new double[vals.Length + 1]; //インデックスを合わせたいので
            count[0] = 0;
            for (int i = 1; i < count.Length; i++)
            {
                count[i] = double.Parse(vals[i - 1]);
            }
            return count;
        }
        /// <summary>
        /// 時間-カウントの数字の組が改行とタブの区切り文字列が貼り付けられているのをパースする
        /// </summary>
        /// <param name="s"></param>
        /// <param name="times"></param>
        /// <param name="counts"></param>
        private void textToTimeCount(string s, out double[] times, out double[] counts)
        {
            // Rows split on CRLF only, and each row splits on tabs. Only the first two fields are
            // read, so extra columns are ignored and a one-field row throws
            // IndexOutOfRangeException. Index 0 of both outputs keeps the default 0, so each curve
            // gains a (0, 0) point ahead of the pasted rows; the sample PET data, which already
            // starts at 0, holds that point twice.
            string s2 = s.Replace("\r\n", ",").Trim(new char[] { ',' });
            string[] lines = s2.Split(new char[] { ',' });
            times = new double[lines.Length + 1]; //インデックスを合わせたいので
            counts = new double[lines.Length + 1]; //インデックスを合わせたいので
            for (int i = 1; i < times.Length; i++)
            {
                string[] fields = lines[i - 1].Split(new char[] { '\t' });
                times[i] = double.Parse(fields[0]);
                counts[i] = double.Parse(fields[1]);
            }
        }

        /// <summary>
        /// Refreshed by every draw(). tfrom is the first sample index summed into the error by both
        /// models, and delayCorrection is how many samples the PET curve is shifted.
        /// </summary>
        private int tfrom;
        private int delayCorrection;

        private double draw()
        {
            // Both boxes must hold integers, otherwise FormatException is thrown before any data
            // is read.
            tfrom = int.Parse(tbFitFrom.Text);
            delayCorrection = int.Parse(tbDelayCorrection.Text);

            double[] ctArteries, cbArteries;
            textToTimeCount(tbBloodCount.Text, out ctArteries, out cbArteries);
            double[] ctPet, cbPet;
            textToTimeCount(tbPetCount.Text, out ctPet, out cbPet);


            for (int i = 0; i < cbArteries.Length; i++)
            {
                cbArteries[i] /= 9.139;//以後cbは[uCi/ml]
            }
            // The models treat each index of these interpolated arrays as one step of dt = 1 and
            // divide by 60 to reach minutes; the same index is the plotted x value.
            double[] dAif = PRALib.Interpolate(ctArteries, cbArteries);

            //PET Count Rate [kBq/g]
            double pveCorrection = double.Parse(tbPve.Text);
            // tbPve scales the whole PET curve linearly, and its default of 1 leaves the curve
            // unchanged.
            for (int i = 0; i < cbPet.Length; i++)
            {
                cbPet[i] *= 0.033783783783783786 * pveCorrection; //以後単位時間あたりのカウント数を全て[μCi/g/min]の値にしておく
            }
            double[] dCt = PRALib.Interpolate(ctPet, cbPet);

            //delay correction
            double[] dCt2 = new double[dCt.Length];
            // Shifts the PET curve right by delayCorrection samples, zero-filling the front. A
            // negative value shifts it left and pads the tail with the last sample. Example with
            // 10 samples: delay 3 gives dCt2[0..2] = 0 and dCt2[3] = dCt[0]; delay -2 gives
            // dCt2[7], dCt2[8] and dCt2[9] all equal to dCt[9].
            for (int i = 0; i < dCt.Length; i++)
            {
                if (i - delayCorrection < 0)
                {
                    dCt2[i] = 0;
                }
                else if (i - delayCorrection >= dCt.Length)
                {
                    dCt2[i] = dCt[dCt.Length - 1];
                }
                else
                {
                    dCt2[i] = dCt[i - delayCorrection];
                }
            }
            dCt = dCt2;
            

            double cbf = double.Parse(tbCbf.Text);
            double p = double.Parse(tbP.Text);
            double cbv = double.Parse(tbCbv.Text);

            // When the convolution model runs instead, a non-empty tbFixP overrides p.
            if (rbKatoh.Checked) return this.func_Cbf(dAif, dCt, cbf, p, cbv);
            return this.func_Cbf_convolution(dAif, dCt, cbf, p, cbv);
        }

        /// <summary>
        /// Curve from the latest model run, read by btCopyCalculatedTac_Click. With chbRedraw
        /// ticked it holds the blended tissue-plus-blood curve that was plotted. Unticked, it holds
        /// the bare tissue curve.
        /// </summary>
        double[] ct_last;
        /// <summary>
        /// Solves ct = f * integral(cb) - (f / p) * integral(ct) by the trapezoid rule, one step
        /// per index, and scores the result against r. Both integrals start at 0 and ct1[0] stays
        /// 0, so the curve starts from rest.
        /// </summary>
        double func_Cbf(double[] cb, double[] r, double f, double p, double va)
        {
            int len;        //処理回数
            double lambda, Cv;
            double dt = 1.0;    //時間刻み
            // Two samples are dropped from the shorter curve, and the error loop stops two further
            // short, at len - 3.
            len = Math.Min(cb.Length, r.Length) - 2;//bの長さとrの長さを一致させる
            double r2=0;
            double[] ct1 = new double[len];
            lambda = 1.06;

            double divisor, bloodIntegral, tissueIntegral=0, minDivisor;
            bloodIntegral = 0;
            tissueIntegral = 0;
            minDivisor = 1e-20;

            // Half a step in minutes (1/120), the trapezoid weight for each end of an interval.
            Cv = dt / 60.0 / 2.0;//刻み×ペア

            for (int i = 1; i < len; i++)
            {
                divisor = 1 + f / p * Cv;
                // The floor is reached only when f / p is below about -120, for example a negative
                // f from a search stepping past zero. With p = 0 the terms become NaN.
                if (divisor < minDivisor) divisor = minDivisor;
                // Implicit update. The unknown ct1[i] appears on both sides of the trapezoid sum,
                // so its coefficient is moved into divisor and divided out.
                ct1[i] = (f * bloodIntegral +
                    f * Cv * cb[i - 1] +
                    f * Cv * cb[i] -
                    f / p * tissueIntegral -
                    f / p * Cv * ct1[i - 1]) / (divisor);
                // The running integrals must be updated after ct1[i] is computed, because the
                // formula above uses them only up to i - 1.
                tissueIntegral += (ct1[i - 1] + ct1[i]) * Cv;
                bloodIntegral += (cb[i - 1] + cb[i]) * Cv;

                
            }

            r2 = 0;
            // A tfrom at or beyond len - 2 leaves the error at 0, and a negative tfrom throws
            // IndexOutOfRangeException.
            for (int i = tfrom; i < len - 2; i++)
            {
                double val = (1 - va) * lambda * ct1[i] + va * cb[i] - r[i];
                r2 += val * val;
            }

            // This block comes after the error sum because the loop below overwrites ct1 in place
            // with the blended curve. The y range is fixed at 0 to 4000 whatever the data, and
            // Refresh repaints at once, so the graph follows each evaluation of a running fit.
            if (chbRedraw.Checked)
            {
                double[] px = new double[ct1.Length];
                for (int i = 0; i < px.Length; i++) px[i] = i;
                double[] rx = new double[r.Length];
                for (int i = 0; i < rx.Length; i++) rx[i] = i;
                graphPanel1.X1 = rx;
                graphPanel1.Y1 = r;
                graphPanel1.X2 = px;
                for (int i = 0; i < len; i++)
                    ct1[i] = ((1 - va) * lambda * ct1[i]) + (va * cb[i]);
                graphPanel1.Y2 = ct1;
                graphPanel1.Xmax = len-1;
                graphPanel1.Xmin = 0;
                graphPanel1.Ymax = 4000;
                graphPanel1.Ymin = 0;
                graphPanel1.Draw(false);
                this.Refresh();
            }
            tbE2.Text = r2.ToString();
            ct_last = ct1;
            return r2;
        }

        /// <summary>
        /// Builds the tissue curve as F times the input convolved with exp(-F / P * t), t in
        /// minutes, by a rectangle sum of width 1/60 (Cv * 2). It then scores and draws exactly
        /// like func_Cbf. Cost grows with the square of len. Example: ct1[1] = F * cb[1] / 60 and
        /// ct1[2] = F / 60 * (cb[2] + cb[1] * exp(-F / P / 60)).
        /// </summary>
        double func_Cbf_convolution(double[] cb, double[] r, double F, double P, double Vas)
        {
            // While tbFixP holds text, the P from tbP, and any search over it, has no effect on
            // the result; text that is not a number throws.
            if (tbFixP.Text != "")
            {
                P = double.Parse(tbFixP.Text);
            }
            int len;        //処理回数
            double lambda;
            double dt = 1.0;    //時間刻み
            len = Math.Min(cb.Length, r.Length) - 2;//bの長さとrの長さを一致させる
            double r2;
            double[] ct1 = new double[len];
            lambda = 1.06;

            double Cv;




            Cv = dt / 60.0 / 2.0;//刻み×ペア

            for (int i = 1; i < len; i++)
            {
                double sum = 0;
                for (int j = 0; j < i; j++)
                {
                    // cb[i - j] runs from cb[i] down to cb[1], so cb[0] never contributes. P = 0
                    // makes the j = 0 term NaN.
                    sum += F*cb[i-j] * Math.Exp(-F / P * j / 60.0) *Cv*2;
                }

                ct1[i] = sum;

            }

            r2 = 0;
            for (int i = tfrom; i < len - 2; i++)
            {
                double val = (1 - Vas) * lambda * ct1[i] + Vas * cb[i] - r[i];
                r2 += val * val;
            }

            if (chbRedraw.Checked)
            {
                double[] px = new double[ct1.Length];
                for (int i = 0; i < px.Length; i++) px[i] = i;
                double[] rx = new double[r.Length];
                for (int i = 0; i < rx.Length; i++) rx[i] = i;
                graphPanel1.X1 = rx;
                graphPanel1.Y1 = r;
                graphPanel1.X2 = px;
                for (int i = 0; i < len; i++)
                    ct1[i] = ((1 - Vas) * lambda * ct1[i]) + (Vas * cb[i]);
                graphPanel1.Y2 = ct1;
                graphPanel1.Xmax = len-1;
                graphPanel1.Xmin = 0;
                graphPanel1.Ymax = 4000;
                graphPanel1.Ymin = 0;
                graphPanel1.Draw(false);
                this.Refresh();
            }
            tbE2.Text = r2.ToString();
            ct_last = ct1;
            return r2;
        }

        private void buttonCalc_Click(object sender, EventArgs e)
        {
            draw();
        }

        private void trCbf_Scroll(object sender, EventArgs e)
        {
            // Track bar range 0..100 maps to 0.00..1.00 in steps of 0.01. draw() reads the text
            // box, not the bar.
            tbCbf.Text = (trCbf.Value / 100.0).ToString();
            draw();
        }

        private void trP_Scroll(object sender, EventArgs e)
        {
            tbP.Text = (trP.Value / 100.0).ToString();
            draw();
        }

        private void btDraw_Click(object sender, EventArgs e)
        {
            draw();
        }

        /// <summary>
        /// Two-stage lattice search. The coarse pass steps f from 0 and p from 0.1 by 0.1; the sums
        /// accumulate so the last value lands just under 1.0. The fine pass scans ±0.1 around the
        /// best coarse point by 0.01, about 21 by 21 points, and may reach f or p at or below zero.
        /// The best error is kept across both passes, each point is appended as a tab-separated
        /// row, and the best point is written back and redrawn.
        /// </summary>
        private void btFit_Click(object sender, EventArgs e)
        {
            StringBuilder sb = new StringBuilder();
            
            sb.Append("\r\nCBF\tP\tE^2\tLog(E^2)\r\n");
            double minE2 = double.MaxValue;
            double min_f=0;
            double min_p=0;

            for (double cbft = 0; cbft <= 1.0; cbft += 0.1)
            {
                for (double pt = 0.1; pt <= 1.0; pt += 0.1)
                {
                    tbCbf.Text = cbft.ToString();
                    tbP.Text = pt.ToString();
                    double e2 = draw();
                    sb.Append(cbft.ToString());
                    sb.Append('\t');
                    sb.Append(pt.ToString());
                    sb.Append('\t');
                    sb.Append(e2.ToString());
                    sb.Append('\t');
                    // An error of exactly 0 is logged as -Infinity, and a NaN error as NaN; the
                    // row is still written.
                    sb.Append(Math.Log(e2, 10).ToString());
                    sb.Append("\r\n");
                    if (e2 < minE2)
                    {
                        minE2 = e2;
                        min_f = cbft;
                        min_p = pt;
                    }
                }
            }

            double from_f = min_f - 0.1;
            double to_f = min_f + 0.1;
            double from_p = min_p - 0.1;
            double to_p = min_p + 0.1;

            for (double cbft = from_f; cbft <= to_f; cbft += 0.01)
            {
                for (double pt = from_p; pt <= to_p; pt += 0.01)
                {
                    tbCbf.Text = cbft.ToString();
                    tbP.Text = pt.ToString();
                    double e2 = draw();
                    sb.Append(cbft.ToString());
                    sb.Append('\t');
                    sb.Append(pt.ToString());
                    sb.Append('\t');
                    sb.Append(e2.ToString());
                    sb.Append('\t');
                    sb.Append(Math.Log(e2, 10).ToString());
                    sb.Append("\r\n");
                    if (e2 < minE2)
                    {
                        minE2 = e2;
                        min_f = cbft;
                        min_p = pt;
                    }
                }
            }
            PRAMain.Report(sb.ToString());

            tbCbf.Text = min_f.ToString();
            tbP.Text = min_p.ToString();
            draw();
            // The same table is reported a second time, after the best point is redrawn.
            PRAMain.Report(sb.ToString());
        }

        /// <summary>
        /// Shrinking 3×3 pattern search. Each of numIter rounds halves the step, evaluates the nine
        /// points centre ± step in f and p, and moves the centre to the best point seen so far.
        /// Example from (0.51, 0.51) with step 0.9: round one tries f and p in {0.06, 0.51, 0.96},
        /// and round two uses step 0.225. Six rounds end at step 0.0140625 after 54 evaluations.
        /// </summary>
        private void btFitBin_Click(object sender, EventArgs e)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("\r\nCBF\tP\tE^2\tLog(E^2)\r\n");
            double minE2 = double.MaxValue;
            // If every error is NaN, no comparison succeeds, and min_f and min_p stay at
            // double.MaxValue, which becomes the next centre.
            double min_f = double.MaxValue;
            double min_p = double.MaxValue;

            double cbf = 0.51;
            double p = 0.51;
            double interval = 0.9;
            int count = 0;
            int maxIter = (int)numIter.Value;
            for (int iter = 0; iter < maxIter; iter++)
            {

                interval /= 2.0;

                for (int a = -1; a <= 1; a++)
                {
                    var btf = interval * a + cbf;

                    for (int b = -1; b <= 1; b++)
                    {
                        var btp = interval * b + p;

                        tbCbf.Text = btf.ToString();
                        tbP.Text = btp.ToString();
                        double e2 = draw();
                        count++;
                        if (e2 < minE2)
                        {
                            minE2 = e2;
                            min_f = btf;
                            min_p = btp;
                        }

                        sb.Append(btf.ToString());
                        sb.Append('\t');
                        sb.Append(btp.ToString());
                        sb.Append('\t');
                        sb.Append(e2.ToString());
                        sb.Append('\t');
                        sb.Append(Math.Log(e2, 10).ToString());
                        sb.Append("\r\n");
                        
                    }

                }
                cbf = min_f;
                p = min_p;
            }
            tbCbf.Text = min_f.ToString();
            tbP.Text = min_p.ToString();
            draw();
            PRAMain.Report(sb.ToString());
        }
        /// <summary>
        /// Fit by Golf
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void btGolf_Click(object sender, EventArgs e)
        {
            // Step descent from the current boxes. Each round estimates the downhill direction
            // from forward differences of size delta and takes a step of length v0 that way. When
            // the new direction turns against the previous step, v0 is halved, and the search
            // stops once v0 drops below delta, when both differences are zero, or after 1000
            // rounds. The best point seen is written back. With both defaults at 0.001, the first
            // reversal halves v0 to 0.0005 and ends the search.
            double x = double.Parse(tbCbf.Text);//初期値代入
            double y = double.Parse(tbP.Text);
            double v0 = double.Parse(tbV0OfGolf.Text);//初期値代入
            int maxIter = 1000;
            double Vx = 0, Vy = 0;//初期速度
            int count = 0;
            double m = double.MaxValue;//最小値
            double minx=0, miny=0;
            double delta = double.Parse(tbPrecisionOfGolf.Text);
            double val = 0;
            for (int i = 0; i < maxIter; i++)
            {
                // Only round 0 evaluates the start point itself; later rounds reuse val from the
                // step taken at the end of the previous round.
                if (i == 0)
                {
                    tbCbf.Text = x.ToString();
                    tbP.Text = y.ToString();
                    val = draw();
                    count++;
                }
                if (val < m)
                {   
                    m = val;
                    minx = x;
                    miny = y;
                }
                tbCbf.Text = (x + delta).ToString();
                tbP.Text = y.ToString();
                double xplus = draw();
                count++;
                if (xplus < m)
                {
                    m = xplus;
                    minx = x + delta;
                    miny = y;
                }
                tbCbf.Text = x.ToString();
                tbP.Text = (y + delta).ToString();
                double yplus = draw();
                count++;
                if (yplus < m)
                {
                    m = yplus;
                    minx = x;
                    miny = y + delta;
                }

                // Positive when moving +delta lowers the error, so (dx, dy) points downhill. The
                // zero check prevents dividing by a zero slopeLength below.
                double dx = val - xplus;
                double dy = val - yplus;
                if (dx == 0 && dy == 0)
                    break;
                // In the first round Vx and Vy are 0, so the dot product is 0 and v0 is never
                // halved there.
                if (dx * Vx + dy * Vy < 0)
                {
                    v0 /= 2;
                    if (v0 < delta)
                        break;
                }
                double slopeLength = Math.Sqrt(dx * dx + dy * dy);
                dx = dx * v0 / slopeLength;
                dy = dy * v0 / slopeLength;

                tbCbf.Text = (x + dx).ToString();
                tbP.Text = (y + dy).ToString();
                val = draw();
                count++;

                Vx = dx;
                Vy = dy;
                x += dx;
                y += dy;
                PRAMain.Report(string.Format("{0:0.0000}  {1:0.0000}  {2}",x,y,v0));
            }

            // Three evaluations per round plus the start point.
            PRAMain.Report(count.ToString());


            x = minx;
            y = miny;
            tbCbf.Text = x.ToString();
            tbP.Text = y.ToString();
            
            draw();

        }

        /// <summary>
        /// Fit by Rader
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void btRader_Click(object sender, EventArgs e)
        {
            double x0 = 0.5;
            double y0 = 0.8;

            // Starts the hexagon routine at (0.5, 0.8) with errorForRader as the objective. x0 and
            // y0 go by reference, and the boxes end at whatever point was evaluated last.
            PRALib.RaderHexagon(errorForRader, ref x0, ref y0, 0.1, 0.001, 100);
        }

        private void btPastePetCount_Click(object sender, EventArgs e)
        {
            // Only the text is replaced. It is parsed on the next draw(), where malformed rows
            // throw.
            tbPetCount.Text = Clipboard.GetText();
        }

        private void btPasteArterial_Click(object sender, EventArgs e)
        {
            tbBloodCount.Text = Clipboard.GetText();
        }

        private void btAltitude_Click(object sender, EventArgs e)
        {
            StringBuilder sb = new StringBuilder();
            int div = int.Parse(tbNumOfDivision.Text);
            double interval = 1.0 / div;
            // div x div grid: rows vary f over [0, 1) and columns p over (0, 1], as the models
            // divide by p. Values are log10 of the error, so an error of 0 or less gives a
            // non-finite entry.
            for (int i = 0; i < div; i++)
            {
                double f = interval * i;
                for (int j = 0; j < div; j++)
                {
                    double p = interval * (j + 1);

                    tbCbf.Text = f.ToString();
                    tbP.Text = p.ToString();
                    double e2 = draw();
                    sb.Append(Math.Log(e2,10).ToString("0.0000000"));
                    sb.Append(',');
                }
                // Drops the row's trailing comma before the line break.
                sb.Remove(sb.Length - 1, 1);
                sb.Append("\r\n");
            }
            // The whole grid is evaluated before the dialog opens, so cancelling discards it. The
            // file starts with a "div,div,1" line, followed by div rows of div values. Example:
            // div = 100 costs 10,000 draw() calls.
            if (saveFileDialog1.ShowDialog() != DialogResult.OK) return;
            StreamWriter sw = new StreamWriter(saveFileDialog1.FileName);
            try
            {
                sw.WriteLine(string.Format("{0},{1},1", div, div));
                sw.Write(sb.ToString());
            }
            finally
            {
                if (sw != null) sw.Dispose();
            }
        }

        /// <summary>
        /// PRALibのラダー法解析の際にデリゲートで２つの値のみの場合に使う
        /// </summary>
        /// <param name="f"></param>
        /// <param name="p"></param>
        /// <returns></returns>
        double errorForRader(double f, double p)
        {
            tbCbf.Text = f.ToString();
            tbP.Text = p.ToString();
            return draw();
        }

        /// <summary>
        /// ピールキンシカフ法解析の際にデリゲートで引数が配列の場合
        /// </summary>
        /// <param name="k"></param>
        /// <returns></returns>
        double errorForPowellOld(double[] k)
        {
            // Reads k[1] and k[2], not k[0]; the array is 1-based to match btPowell_Click, which
            // leaves x[0] unused and passes 2 as the dimension. Each call logs the point and
            // increments tbCounter, which must hold an integer or int.Parse throws. Nothing here
            // resets the counter, so it accumulates across runs.
            PRAMain.Report(string.Format("{0} {1}", k[1], k[2]));
            tbCbf.Text = k[1].ToString();
            tbP.Text = k[2].ToString();
            double d = draw();
            int c = int.Parse(tbCounter.Text);
            tbCounter.Text = (c + 1).ToString();
            return d;
        }
        double errorForPowell(double[] k)
        {
            // 0-based counterpart of errorForPowellOld, used by Powell, with the same logging and
            // counter.
            PRAMain.Report(string.Format("{0} {1}", k[0], k[1]));
            tbCbf.Text = k[0].ToString();
            tbP.Text = k[1].ToString();
            double d = draw();
            int c = int.Parse(tbCounter.Text);
            tbCounter.Text = (c + 1).ToString();
            return d;
        }
        /// <summary>
        /// Matches the alglib.ndimensional_func signature, and the error goes out through func. The
        /// optimizer estimates gradients numerically, so extra calls are made for that, and each
        /// one also increments tbCounter.
        /// </summary>
        void brigdeForLBFGSfunc(double[] k, ref double func, object obj)
        {
            tbCbf.Text = k[0].ToString();
            tbP.Text = k[1].ToString();
            double d = draw();
            int c = int.Parse(tbCounter.Text);
            tbCounter.Text = (c + 1).ToString();
            func = d;
        }

        private void btPowell2_Click(object sender, EventArgs e)
        {
            double[] x = new double[2];
            x[0] = double.Parse(tbCbf.Text);
            x[1] = double.Parse(tbP.Text);
            var powell = new Powell(errorForPowell);
            // Starts from the current boxes with tolerance 0.00001. The boxes and graph end at the
            // last point Powell evaluated.
            powell.PowellStart(x, 0.00001);
        }
        private void btPowell_Click(object sender, EventArgs e)
        {
            double[] x;
            PowellOld powell;
            //引数1にdouble[]を渡す
            x = new double[3];
            x[1] = double.Parse(tbCbf.Text);
            x[2] = double.Parse(tbP.Text);

            powell = new PowellOld(new PowellFunc(errorForPowellOld));
            powell.PowellStart(2, x, 0.00001);
        }

        void btLBFGS_Click(object sender, EventArgs e)
        {

            double[] x = new double[2];
            x[0] = double.Parse(tbCbf.Text);
            x[1] = double.Parse(tbP.Text);

            double epsg = 0.001;
            double epsf = 0;
            double epsx = 0;
            double diffstep = 0.0001;
            int maxits = 0;
            alglib.minlbfgsstate state;
            // Uses one correction pair and numerical differentiation with step 0.0001. With epsf,
            // epsx and maxits all 0, the run stops on the gradient condition epsg = 0.001 alone,
            // as maxits 0 means no iteration limit in alglib.
            alglib.minlbfgscreatef(1, x, diffstep, out state);
            alglib.minlbfgssetcond(state, epsg, epsf, epsx, maxits);
            alglib.minlbfgsoptimize(state, new alglib.ndimensional_func(brigdeForLBFGSfunc), null, null);
            alglib.minlbfgsreport rep;
            alglib.minlbfgsresults(state, out x, out rep);//結果をxに返す
            // The text boxes and the graph show the fitted point, not the last one evaluated.
            tbCbf.Text = x[0].ToString();
            tbP.Text = x[1].ToString();
            draw();
        }

        private void btCopyCalculatedTac_Click(object sender, EventArgs e)
        {
            string s = "";
            // Load draws once, so ct_last is filled before this runs. Output is one value per CRLF
            // line, formatted with the current culture.
            for (int i = 0; i < ct_last.Length; i++)
            {
                s += ct_last[i] + "\r\n";
            }
            Clipboard.SetText(s);
        }
    }
}
