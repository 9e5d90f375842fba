/*
 * Checks numeric routines against hand-worked values: GraphPanel's axis rounding, the size, sum
 * and fall-off of the Gaussian and Hann kernels, the linear solvers, resampled lengths, run-length
 * files and encoding, the Ranq1 generator and the FFT overloads. Each test builds its data in
 * place. The kernels are read through their flat index x + w*y + w*w*z, with the centre at offset
 * n. The only file touched is a temp mask, which is deleted in a finally block.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace Valvivio.Vallerix.Tests
{
    public class PRALibTests
    {
        [Fact]
        public void GraphPanelAutoScaleRoundsAxisLimits()
        {
            using (GraphPanel g = new GraphPanel())
            {
                g.Size = new Size(300, 200);
                // Draw sets the limits from both series together: x reaches 360 and rounds up to
                // 400, while y spans -27 to 1234 and widens to -30 and 2000.
                g.X1 = new double[] { 0, 10, 360 };
                g.Y1 = new double[] { -27, 1234, 40 };
                g.X2 = new double[] { 0, 5 };
                g.Y2 = new double[] { 0, 0.34 };
                g.Draw();
                Assert.Equal(400, g.Xmax, 9);
                Assert.Equal(0, g.Xmin, 9);
                Assert.Equal(2000, g.Ymax, 9);
                Assert.Equal(-30, g.Ymin, 9);

                // X from 12 on and Y all below zero: the axes still hold every point.
                g.X1 = new double[] { 12, 360 };
                g.Y1 = new double[] { -7, -20 };
                g.X2 = new double[] { 12, 50 };
                g.Y2 = new double[] { -8, -12 };
                g.Draw();
                // The limits still include zero: x starts at 0 though the data begin at 12, and
                // Ymax stays 0 when every y is negative.
                Assert.Equal(0, g.Xmin, 9);
                Assert.Equal(0, g.Ymax, 9);
            }
        }

        [Fact]
        public void Gaussian3DIsANormalisedSymmetricCubeWithXFastest()
        {
            // Volume.Gaussian3D and getFFTfilter3D index it as x + w*y + w*w*z.
            int w = 7;
            // FWHMs of 2, 4 and 6 voxels in a cube of side 7, so the offsets run from -3 to 3.
            double[] k = PRALib.Gaussian3D(2, 4, 6, w);
            Assert.Equal(w * w * w, k.Length);
            Assert.Equal(1, k.Sum(), 9);
            // at shifts each offset by 3 to reach the array index, with x varying fastest.
            Func<int, int, int, double> at = (x, y, z) => k[(x + 3) + w * (y + 3) + w * w * (z + 3)];
            // Point symmetry: (2, -1, 3) and its negation hold the same weight.
            Assert.Equal(at(2, -1, 3), at(-2, 1, -3), 15);
            Assert.Equal(k.Max(), at(0, 0, 0));
            // Half the peak at half the FWHM along each axis (here 1, 2 and 3 voxels).
            Assert.Equal(0.5, at(1, 0, 0) / at(0, 0, 0), 9);
            Assert.Equal(0.5, at(0, 2, 0) / at(0, 0, 0), 9);
            Assert.Equal(0.5, at(0, 0, 3) / at(0, 0, 0), 9);
        }

        [Fact]
        public void Hann2DFallsToHalfAtHalfTheFwhmAndToZeroAtTheFwhm()
        {
            int n = 4, w = 2 * n + 1;
            // Width 4 with n = 4 gives a 9 x 9 kernel whose centre is at index n + w*n.
            double[] k = PRALib.Hann2D(4, n);
            Assert.Equal(w * w, k.Length);
            Assert.Equal(1, k.Sum(), 9);
            // Offset 2 in x, half the width, holds half the centre weight; offset 4 in y, the full
            // width, holds 0.
            Assert.Equal(0.5, k[(n + 2) + w * n] / k[n + w * n], 9);
            Assert.Equal(0, k[n + w * (n + 4)]);
        }

        [Fact]
        public void SolveGivesCoordinatesInABasis()
        {
            // Test.cs button37: (2, 4, 6) = 2 a + 2 b + 4 c.
            D3 r = PRALib.Solve(new D3(1, 0, 0), new D3(0, 0, 1), new D3(0, 1, 1), new D3(2, 4, 6));
            Assert.True((r - new D3(2, 2, 4)).Length() < 1e-12);
        }

        [Fact]
        public void SolveAugmentedMatrixPivotsPastAZeroLeadingEntry()
        {
            // Test.cs btSolve: the first row starts with 0.
            double[] x = PRALib.Solve(new double[,] { { 0, 3, 2, 12 }, { 2, 4, 0, 10 }, { 3, 1, 5, 20 } });
            // The answers are checked by putting them back into the three equations.
            Assert.Equal(12, 3 * x[1] + 2 * x[2], 9);
            Assert.Equal(10, 2 * x[0] + 4 * x[1], 9);
            Assert.Equal(20, 3 * x[0] + x[1] + 5 * x[2], 9);
        }

        [Fact]
        public void ResampleGivesTheLengthTheReslicerIndexes()
        {
            // Volume.Reslice writes (int)(n / ratio + 0.5) samples per row.
            float[] row = new float[] { 0, 10, 20, 30, 40, 50, 60, 70, 80, 90 };
            // Ratio 0.4 gives 10 / 0.4 = 25 samples.
            float[] fine = PRALib.Resample(row, 0.4);
            Assert.Equal(25, fine.Length);
            // Output centre 2 lies at input position -0.5 + 0.4 * 2.5 = 0.5.
            Assert.Equal(5f, fine[2], 4);
            // Ratio 4 gives (int)(10 / 4 + 0.5) = 3 samples.
            Assert.Equal(3, PRALib.Resample(row, 4.0).Length);
            // Test.cs bt1dresamp asks for 21 samples of 4.
            Assert.Equal(21, PRALib.Resample(new float[] { 0, 150, 100, 250 }, 21).Length);
        }

        [Fact]
        public void RunLengthMaskIsExpanded()
        {
            // The int pairs (value, count) BrushRoi.SaveRetired writes.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".msk");
            try
            {
                using (BinaryWriter bw = new BinaryWriter(File.Create(path)))
                {
                    // The pairs (0, 2), (1, 3) and (2, 1), each number a 4-byte int, expand to two
                    // 0s, three 1s and one 2.
                    bw.Write(0); bw.Write(2);
                    bw.Write(1); bw.Write(3);
                    bw.Write(2); bw.Write(1);
                }
                Assert.Equal(new byte[] { 0, 0, 1, 1, 1, 2 }, PRALib.LoadArrayByRunLength(path));
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public async Task RunLengthEncodingCountsARunOfNaNOnce()
        {
            // PetCtForm's undo history and SaveTVD's RLE encode the voxels, NaN too.
            float[] data = { 1, float.NaN, float.NaN, 2 };
            // Encoding runs on a worker so that the 10-second delay can end the test if it never
            // returns.
            var encode = Task.Run(() => RunLengthEncoding.Encode(data));
            Assert.Same(encode, await Task.WhenAny(encode, Task.Delay(10000)));
            RunLengthEncoding rle = await encode;
            // NaN never equals NaN under ==, yet the two NaNs must form one run of 2 between two
            // runs of 1.
            Assert.Equal(new[] { 1, 2, 1 }, rle.Len);
            Assert.Equal(data, rle.Decode());
        }

        [Fact]
        public void Ranq1RepeatsItsSequenceAndStaysBelowOne()
        {
            // Equal seeds give equal sequences, and every draw lies in [0, 1).
            Ranq1 a = new Ranq1(2), b = new Ranq1(2);
            for (int i = 0; i < 100000; i++)
            {
                double d = a.Double();
                Assert.Equal(d, b.Double());
                Assert.True(d >= 0 && d < 1);
            }
        }

        [Fact]
        public void FftOverloadsShareTheForwardSignAndIfftUndoesThem()
        {
            // Test form's btFft1dn8 compares these; an impulse at 1 gives e^(-2πik/8), -i at k = 2.
            double[] d = { 0, 1, 0, 0, 0, 0, 0, 0 };
            Complex[] c = d.Select(x => new Complex(x, 0)).ToArray();
            // The 3 is the log2 of the 8 samples; each overload must give imaginary part -1 at bin
            // 2.
            Assert.Equal(-1, FFTCLASS.FFT_standard(d, 3)[2].Im, 12);
            Assert.Equal(-1, FFTCLASS.FFT_innercomplex(c, 3)[2].Im, 12);
            Assert.Equal(-1, FFTCLASS.FFT_standard(c, 3)[2].Im, 12);
            // The two-array overload returns the real and imaginary parts as a pair, with the
            // imaginary parts in Item2.
            Assert.Equal(-1, FFTCLASS.FFT_standard(d, new double[8], 3).Item2[2], 12);
            // IFFT of the same order restores the impulse: 1 at index 1 and 0 elsewhere, for
            // example at index 7.
            Complex[] back = FFTCLASS.IFFT(FFTCLASS.FFT_standard(d, 3), 3);
            Assert.Equal(1, back[1].Re, 12);
            Assert.Equal(0, back[7].Re, 12);
        }
    }
}
