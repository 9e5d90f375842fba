using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Valvivio.Vallerix
{
    /// <summary>
    /// The program's own numeric and file helpers.
    /// </summary>
    public static class PRALib
    {
        #region arrays and statistics

        public static float Max(float[] a)
        {
            float max = float.MinValue;
            foreach (float f in a)
            {
                if (f > max) max = f;
            }
            return max;
        }

        public static double Sum(double[] a)
        {
            double sum = 0;
            foreach (double d in a) sum += d;
            return sum;
        }

        public static float Mean(float[] a)
        {
            double sum = 0;
            foreach (float f in a) sum += f;
            return (float)(sum / a.Length);
        }

        public static double Mean(double[] a)
        {
            return Sum(a) / a.Length;
        }

        /// <summary>
        /// Sample standard deviation (divides by n - 1).
        /// </summary>
        public static float Stdev(float[] a)
        {
            return (float)Stdev(Array.ConvertAll(a, f => (double)f));
        }

        public static double Stdev(double[] a)
        {
            double mean = Mean(a);
            double sum2 = 0;
            foreach (double d in a) sum2 += (d - mean) * (d - mean);
            return Math.Sqrt(sum2 / (a.Length - 1));
        }

        /// <summary>
        /// Counts over equal bins from the smallest to the largest value; the largest value falls
        /// in the last bin.
        /// </summary>
        public static int[] Histogram(double[] a, int bins)
        {
            double min = a.Min();
            double max = a.Max();
            int[] hist = new int[bins];
            foreach (double d in a)
            {
                int i = (int)((d - min) / (max - min) * bins);
                if (i >= bins) i = bins - 1;
                hist[i]++;
            }
            return hist;
        }

        /// <summary>
        /// Rounds away from zero at the leading digit, for axis limits: 1234 gives 2000, 0.34 gives
        /// 0.4, -27 gives -30; 0 and values of one significant digit stay as they are.
        /// </summary>
        public static double UpperRound(double d)
        {
            if (d == 0) return 0;
            double a = Math.Abs(d);
            double p = Math.Pow(10, Math.Floor(Math.Log10(a)));
            return Math.Sign(d) * Math.Ceiling(Math.Round(a / p, 10)) * p;
        }

        /// <summary>
        /// Joins the mapped items with the separator.
        /// </summary>
        public static string MkString<T>(this IEnumerable<T> items, string separator, Func<T, string> map)
        {
            return string.Join(separator, items.Select(map));
        }

        #endregion

        #region kernels

        // FWHM = 2 sqrt(2 ln 2) sigma
        private static double sigmaOf(double fwhm)
        {
            return fwhm / (2 * Math.Sqrt(2 * Math.Log(2)));
        }

        private static double[] normalize(double[] k)
        {
            double sum = Sum(k);
            for (int i = 0; i < k.Length; i++) k[i] /= sum;
            return k;
        }

        /// <summary>
        /// (2n+1)x(2n+1) Gaussian indexed [x, y] with the centre at [n, n]; sums to 1. fwhm in
        /// pixels.
        /// </summary>
        public static double[,] Gaussian2D(double fwhm, int n)
        {
            double s = sigmaOf(fwhm);
            double[,] k = new double[2 * n + 1, 2 * n + 1];
            double sum = 0;
            for (int y = -n; y <= n; y++)
            {
                for (int x = -n; x <= n; x++)
                {
                    k[x + n, y + n] = Math.Exp(-(x * x + y * y) / (2 * s * s));
                    sum += k[x + n, y + n];
                }
            }
            for (int y = 0; y < 2 * n + 1; y++)
            {
                for (int x = 0; x < 2 * n + 1; x++)
                {
                    k[x, y] /= sum;
                }
            }
            return k;
        }

        public static double[] Gaussian3D(double fwhm, int width)
        {
            return Gaussian3D(fwhm, fwhm, fwhm, width);
        }

        /// <summary>
        /// width^3 Gaussian (width odd), flat with x fastest: x + width*y + width*width*z, the centre
        /// in the middle; sums to 1. FWHMs in voxels.
        /// </summary>
        public static double[] Gaussian3D(double fwhmX, double fwhmY, double fwhmZ, int width)
        {
            double sx = sigmaOf(fwhmX), sy = sigmaOf(fwhmY), sz = sigmaOf(fwhmZ);
            int m = (width - 1) / 2;
            double[] k = new double[width * width * width];
            int i = 0;
            for (int z = -m; z <= m; z++)
            {
                for (int y = -m; y <= m; y++)
                {
                    for (int x = -m; x <= m; x++)
                    {
                        k[i++] = Math.Exp(-x * x / (2 * sx * sx) - y * y / (2 * sy * sy) - z * z / (2 * sz * sz));
                    }
                }
            }
            return normalize(k);
        }

        // Hann window over the normalised radius r: 0.5 (1 + cos(pi r)) inside r < 1. With r = d / fwhm
        // it falls to half at d = fwhm / 2, so the full width at half maximum is fwhm.
        private static double hann(double r)
        {
            return r < 1 ? 0.5 * (1 + Math.Cos(Math.PI * r)) : 0;
        }

        /// <summary>
        /// (2n+1)^2 radial Hann kernel, flat x + width*y; sums to 1. fwhm in pixels.
        /// </summary>
        public static double[] Hann2D(double fwhm, int n)
        {
            int width = 2 * n + 1;
            double[] k = new double[width * width];
            int i = 0;
            for (int y = -n; y <= n; y++)
            {
                for (int x = -n; x <= n; x++)
                {
                    k[i++] = hann(Math.Sqrt(x * x + y * y) / fwhm);
                }
            }
            return normalize(k);
        }

        public static double[] Hann3D(double fwhm, int n)
        {
            return Hann3D(fwhm, fwhm, fwhm, n);
        }

        /// <summary>
        /// (2n+1)^3 Hann kernel, flat x + width*y + width*width*z; sums to 1. FWHMs in voxels.
        /// </summary>
        public static double[] Hann3D(double fwhmX, double fwhmY, double fwhmZ, int n)
        {
            int width = 2 * n + 1;
            double[] k = new double[width * width * width];
            int i = 0;
            for (int z = -n; z <= n; z++)
            {
                for (int y = -n; y <= n; y++)
                {
                    for (int x = -n; x <= n; x++)
                    {
                        double rx = x / fwhmX, ry = y / fwhmY, rz = z / fwhmZ;
                        k[i++] = hann(Math.Sqrt(rx * rx + ry * ry + rz * rz));
                    }
                }
            }
            return normalize(k);
        }

        #endregion

        #region random

        private static Ranq1 boxMullerRandom = new Ranq1(1);
        private static bool hasSpare;
        private static double spare;

        public static void BoxMullerInit(ulong seed)
        {
            boxMullerRandom = new Ranq1(seed);
            hasSpare = false;
        }

        /// <summary>
        /// Normal deviate; each pair of uniforms gives two, the second kept for the next call.
        /// </summary>
        public static double BoxMuller(double mean, double sd)
        {
            if (hasSpare)
            {
                hasSpare = false;
                return mean + sd * spare;
            }
            double r = Math.Sqrt(-2 * Math.Log(1 - boxMullerRandom.Double()));
            double t = 2 * Math.PI * boxMullerRandom.Double();
            spare = r * Math.Sin(t);
            hasSpare = true;
            return mean + sd * r * Math.Cos(t);
        }

        #endregion

        #region linear algebra

        /// <summary>
        /// Coordinates (s, t, u) of q in the basis a, b, c: q = s a + t b + u c.
        /// </summary>
        public static D3 Solve(D3 a, D3 b, D3 c, D3 q)
        {
            double det = D3.Inner(a, D3.Outer(b, c));
            return new D3(D3.Inner(q, D3.Outer(b, c)) / det,
                          D3.Inner(a, D3.Outer(q, c)) / det,
                          D3.Inner(a, D3.Outer(b, q)) / det);
        }

        /// <summary>
        /// Solves the augmented n x (n+1) matrix [A | b] by Gaussian elimination with partial
        /// pivoting. The matrix is left unchanged.
        /// </summary>
        public static double[] Solve(double[,] m)
        {
            int n = m.GetLength(0);
            double[,] a = (double[,])m.Clone();
            for (int col = 0; col < n; col++)
            {
                int p = col;
                for (int r = col + 1; r < n; r++)
                {
                    if (Math.Abs(a[r, col]) > Math.Abs(a[p, col])) p = r;
                }
                for (int j = 0; j <= n; j++)
                {
                    double t = a[col, j]; a[col, j] = a[p, j]; a[p, j] = t;
                }
                for (int r = col + 1; r < n; r++)
                {
                    double f = a[r, col] / a[col, col];
                    for (int j = col; j <= n; j++) a[r, j] -= f * a[col, j];
                }
            }
            double[] x = new double[n];
            for (int r = n - 1; r >= 0; r--)
            {
                double s = a[r, n];
                for (int j = r + 1; j < n; j++) s -= a[r, j] * x[j];
                x[r] = s / a[r, r];
            }
            return x;
        }

        #endregion

        #region resampling

        /// <summary>
        /// Linear resampling of a row; ratio = new pitch / old pitch. Gives (int)(length / ratio +
        /// 0.5) samples, the length Volume.Reslice indexes. Sample centres map back to
        /// -0.5 + ratio (i + 0.5); beyond the first and last centres the end values are kept.
        /// </summary>
        public static float[] Resample(float[] f, double ratio)
        {
            float[] res = new float[(int)(f.Length / ratio + 0.5)];
            for (int i = 0; i < res.Length; i++)
            {
                double pos = -0.5 + ratio * (i + 0.5);
                if (pos <= 0)
                {
                    res[i] = f[0];
                }
                else if (pos >= f.Length - 1)
                {
                    res[i] = f[f.Length - 1];
                }
                else
                {
                    int i0 = (int)pos;
                    double w = pos - i0;
                    res[i] = (float)((1 - w) * f[i0] + w * f[i0 + 1]);
                }
            }
            return res;
        }

        /// <summary>
        /// Resamples a row to n samples.
        /// </summary>
        public static float[] Resample(float[] f, int n)
        {
            return Resample(f, (double)f.Length / n);
        }

        /// <summary>
        /// Linear interpolation of (time, value) pairs onto whole seconds 0 .. last time. Times
        /// must ascend; a repeated time is passed over.
        /// </summary>
        public static double[] Interpolate(double[] t, double[] y)
        {
            double[] res = new double[(int)t[t.Length - 1] + 1];
            int k = 0;
            for (int s = 0; s < res.Length; s++)
            {
                while (k < t.Length - 2 && t[k + 1] < s) k++;
                res[s] = t[k + 1] == t[k] ? y[k + 1] : y[k] + (y[k + 1] - y[k]) * (s - t[k]) / (t[k + 1] - t[k]);
            }
            return res;
        }

        #endregion

        #region optimisation

        /// <summary>
        /// Hexagon pattern search: tries the six points at distance step around (x, y), moves to
        /// the best one while it lowers f, else halves step; stops when step falls below tol or
        /// after maxIter rounds. x and y return the best point.
        /// </summary>
        public static void RaderHexagon(Func<double, double, double> f, ref double x, ref double y, double step, double tol, int maxIter)
        {
            double v = f(x, y);
            for (int iter = 0; iter < maxIter && step >= tol; iter++)
            {
                double bx = x, by = y, bv = v;
                for (int k = 0; k < 6; k++)
                {
                    double x1 = x + step * Math.Cos(Math.PI / 3 * k);
                    double y1 = y + step * Math.Sin(Math.PI / 3 * k);
                    double v1 = f(x1, y1);
                    if (v1 < bv)
                    {
                        bx = x1; by = y1; bv = v1;
                    }
                }
                if (bv < v)
                {
                    x = bx; y = by; v = bv;
                }
                else
                {
                    step /= 2;
                }
            }
        }

        #endregion

        #region time

        /// <summary>
        /// Seconds since 1970/01/01 09:00:00, the origin of Volume's DoseStartTime and
        /// ScanStartTime. date is yyyyMMdd or yyyy/MM/dd, time HHmmss[.ffffff] or HH:mm:ss;
        /// fractions of a second are dropped.
        /// </summary>
        public static int GetOldStyleDatetime(string date, string time)
        {
            string d = new string(date.Where(char.IsDigit).ToArray());
            string t = new string(time.Split('.')[0].Where(char.IsDigit).ToArray()).PadRight(6, '0');
            DateTime dt = DateTime.ParseExact(d + t, "yyyyMMddHHmmss", CultureInfo.InvariantCulture);
            return (int)(dt - new DateTime(1970, 1, 1, 9, 0, 0)).TotalSeconds;
        }

        /// <summary>
        /// "yyyy/MM/dd HH:mm:ss" as written in the headers.
        /// </summary>
        public static int GetOldStyleDatetime(string datetime)
        {
            string[] s = datetime.Split(' ');
            return GetOldStyleDatetime(s[0], s[1]);
        }

        #endregion

        #region bytes

        /// <summary>
        /// Reads count 16-bit signed values from b at offset and stores value * slope into f from
        /// fOffset.
        /// </summary>
        public static void ByteToShortToFloat(byte[] b, int offset, float[] f, int fOffset, int count, float slope, bool bigEndian)
        {
            for (int i = 0; i < count; i++)
            {
                int p = offset + i * 2;
                short s = bigEndian ? (short)((b[p] << 8) | b[p + 1]) : (short)((b[p + 1] << 8) | b[p]);
                f[fOffset + i] = s * slope;
            }
        }

        public static ShortArrayAndFloat FloatArrayToShort(float[] f)
        {
            return FloatArrayToShort(f, 32767);
        }

        /// <summary>
        /// Scales so that the largest absolute value becomes maxShort. Float is the slope:
        /// value = short * Float.
        /// </summary>
        public static ShortArrayAndFloat FloatArrayToShort(float[] f, int maxShort)
        {
            float max = 0;
            foreach (float v in f)
            {
                if (Math.Abs(v) > max) max = Math.Abs(v);
            }
            float slope = max > 0 ? max / maxShort : 1f;
            short[] s = new short[f.Length];
            for (int i = 0; i < f.Length; i++)
            {
                s[i] = (short)Math.Round(f[i] / slope);
            }
            return new ShortArrayAndFloat(s, slope);
        }

        /// <summary>
        /// Reads a mask saved as int pairs (value, count) to the end of the file, as
        /// BrushRoi.SaveRetired writes it.
        /// </summary>
        public static byte[] LoadArrayByRunLength(string path)
        {
            List<byte> list = new List<byte>();
            using (BinaryReader br = new BinaryReader(new FileStream(path, FileMode.Open, FileAccess.Read)))
            {
                while (br.BaseStream.Position < br.BaseStream.Length)
                {
                    byte v = (byte)br.ReadInt32();
                    int count = br.ReadInt32();
                    for (int i = 0; i < count; i++) list.Add(v);
                }
            }
            return list.ToArray();
        }

        #endregion

        #region text and files

        /// <summary>
        /// Each non-empty line split at sep.
        /// </summary>
        public static List<string[]> ReadTextTable(string path, char sep)
        {
            List<string[]> table = new List<string[]>();
            foreach (string line in File.ReadAllLines(path))
            {
                if (line.Trim() == "") continue;
                table.Add(line.Split(sep));
            }
            return table;
        }

        public static void SaveTextFile(string text, string path)
        {
            File.WriteAllText(path, text);
        }

        /// <summary>
        /// Writes text to a file in Constants.TempDir and opens it with the viewer for .txt files.
        /// </summary>
        public static void SaveAndViewTempTextFile(string text)
        {
            string path = Constants.TempDir + "temp.txt";
            SaveTextFile(text, path);
            Process.Start(path);
        }

        /// <summary>
        /// Copies the list view as tab-separated text: a header line of column titles, then one line
        /// per item.
        /// </summary>
        public static void ListviewToClipboard(ListView lv)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(string.Join("\t", lv.Columns.Cast<ColumnHeader>().Select(c => c.Text)));
            sb.Append("\r\n");
            foreach (ListViewItem item in lv.Items)
            {
                sb.Append(string.Join("\t", item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text)));
                sb.Append("\r\n");
            }
            Clipboard.SetText(sb.ToString());
        }

        /// <summary>
        /// R.exe of the newest R under Program Files, else "R" from the PATH.
        /// </summary>
        public static string GetRPath()
        {
            string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "R");
            if (Directory.Exists(dir))
            {
                string r = Directory.GetFiles(dir, "R.exe", SearchOption.AllDirectories).OrderBy(s => s).LastOrDefault();
                if (r != null) return r;
            }
            return "R";
        }

        public static int GetNumberOfCPU()
        {
            return Environment.ProcessorCount;
        }

        #endregion

        #region colour tables

        /// <summary>
        /// One line per table entry, "R,G,B" with each 0-255; the first line is entry 0.
        /// </summary>
        public static Color[] LoadClutCsv(string path)
        {
            return ReadTextTable(path, ',').ConvertAll(s => Color.FromArgb(int.Parse(s[0]), int.Parse(s[1]), int.Parse(s[2]))).ToArray();
        }

        /// <summary>
        /// A colour bar image: a wide one is read along its top row from left to right, a tall one
        /// up its left column from the bottom (as the PET-CT form draws its colour bar).
        /// </summary>
        public static Color[] LoadClutBmp(string path)
        {
            using (Bitmap bmp = new Bitmap(path))
            {
                if (bmp.Width > bmp.Height)
                {
                    return Enumerable.Range(0, bmp.Width).Select(x => bmp.GetPixel(x, 0)).ToArray();
                }
                return Enumerable.Range(0, bmp.Height).Select(y => bmp.GetPixel(0, bmp.Height - 1 - y)).ToArray();
            }
        }

        #endregion
    }
}
