/*
 * Assigns each voxel inside a list of ROIs to a cluster with an external R script. For each chosen
 * frame it then fits one value per cluster, so that the Gaussian-filtered cluster image best
 * matches the measured frame. kmeans must run first: it fills allAddress and cluster, two parallel
 * lists in the same voxel order, which smoothingFitting and setValueOfCluster read. Analyze and
 * Analyze23_33 copy each fitted one-frame volume into that frame's block of Result and show Result
 * in a ViewForm.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Diagnostics;
using System.Linq;

namespace Valvivio.Vallerix
{
    public class PartialVolumeCorrection
    {
        public Volume Matrix;
        public Volume Result;
        public List<Roi> RoiList;
        List<I3> allAddress;
        List<int> cluster;

        public PartialVolumeCorrection(Volume mat, List<Roi> rlist)
        {
            Matrix = mat;
            RoiList = rlist;
        }

        public void Analyze23_33()
        {
            kmeans(4);
            Result = Matrix.CloneWithoutVd().CreateBlankVd();
            Result.PatientName = "Dynamic Result";
            int pl = Matrix.Nx * Matrix.Ny * Matrix.Nz;
            for (int i = 23; i <= 33; i++)
            {
                PRAMain.Report("i=" + i.ToString());
                Volume res = smoothingFitting(i);
                for (int j = 0; j < res.Length; j++)
                {
                    // Result.Vd holds frames one after another, each pl voxels long, so frame i
                    // starts at pl * i. With a 64x64x32 matrix, pl is 131072 and frame 23 starts
                    // at 3014656.
                    Result.Vd[pl * i + j] = res.Vd[j];
                }
            }

            ViewForm f = new ViewForm(new Volume[]{Result});
            f.Show();
        }

        public void Analyze(int fromF, int nF, int numOfCluster)
        {
            kmeans(numOfCluster);
            Result = Matrix.CloneWithoutVd().CreateBlankVd();
            Result.PatientName = "Dynamic Result";
            int pl = Matrix.Nx * Matrix.Ny * Matrix.Nz;
            for (int i = 0; i < nF; i++)
            {
                PRAMain.Report("frame# "+(i+fromF).ToString());
                // Frame i + fromF is fitted and stored at its own block, as in Analyze23_33.
                Volume res = smoothingFitting(i + fromF);
                for (int j = 0; j < res.Length; j++)
                {
                    Result.Vd[pl * (i + fromF) + j] = res.Vd[j];
                }
            }

            ViewForm f = new ViewForm(new Volume[] { Result });
            f.Show();
        }


        void kmeans(int n)
        {
            // allAddress is rebuilt on each call, and a voxel in more than one ROI is written once
            // per ROI.
            allAddress = new List<I3>();
            StringBuilder sb = new StringBuilder();
            foreach (Roi r in RoiList)
            {
                foreach (I3 i3 in r.GetAllPoint())
                {
                    allAddress.Add(i3);
                    // Each line is X, Y and Z, then the voxel's value in every frame,
                    // tab-separated and ended by a carriage return only.
                    sb.AppendFormat("{0}\t{1}\t{2}", i3.X, i3.Y, i3.Z);
                    for (int i = 0; i < Matrix.Nf; i++)
                    {
                        sb.AppendFormat("\t{0}", Matrix.GetVal(i3, i));
                    }
                    sb.Append("\r");
                }
            }
            PRALib.SaveTextFile(sb.ToString(), Constants.TempDir + "voxels.txt");

            string quote = "\"";
            string rPath = quote + PRALib.GetRPath() + quote;
            string parameter = " --vanilla -f " + 
                quote + @"C:\Users\jdoe\Dropbox\Codes\PRA\PRA\bin\Debug\temp\cluster1.R" +quote;
            parameter += " "+
                 quote + Constants.TempDir.Replace(@"\",@"/") + quote +" "+ n.ToString();

            // R gets the script, the temp directory with backslashes turned to forward slashes,
            // and the cluster count; the call blocks until R exits.
            Process p = Process.Start(rPath, parameter);
            p.WaitForExit();
            p.Dispose();
            // conversion from clusterResults.csv
            cluster = new List<int>();
            string line;
            using (StreamReader sr = new StreamReader(Constants.TempDir + "clusterResults.csv"))
            {
                // The first line is skipped as a header. Each later line must hold one integer,
                // read in the same order as allAddress, because the two lists are matched by
                // index.
                sr.ReadLine();
                while (!sr.EndOfStream)
                {
                    line = sr.ReadLine();
                    cluster.Add(int.Parse(line));
                }
            }
            // Labels are shifted down by one so they index arrays directly: labels 1 to 4 become 0
            // to 3.
            for (int i = 0; i < cluster.Count; i++)
            {
                cluster[i]--;
            }
        }

        Volume smoothingFitting(int fr)
        {
            int len = cluster.Max() + 1;

            double[] avg = new double[len];
            int[] cnt = new int[len];

            // avg becomes the mean of each cluster's measured values in frame fr and is Powell's
            // starting point.
            for (int i = 0; i < cluster.Count; i++)
            {
                avg[cluster[i]] += Matrix.GetVal(allAddress[i], fr);
                cnt[cluster[i]] ++;
            }
            for (int i = 0; i < avg.Length; i++)
            {
                avg[i] /= cnt[i];
            }

            Volume v = new Volume(Matrix.Nx, Matrix.Ny, Matrix.Nz, 1, Matrix.Px, Matrix.Py, Matrix.Pz);

            int counter = 0;
            
            //// gauusian filter
            double[] gk = PRALib.Gaussian3D(1.8/v.Px, 1.8/v.Py, 2.6/v.Pz, 19);
            // The Gaussian kernel's widths are divided by each axis's voxel size. The kernel is
            // turned into a frequency-domain filter once, outside the cost function, and split
            // into real and imaginary arrays for FreqFilter.
            Complex[] cplx = v.getFFTfilter3D(gk);
            double[] filterR = new double[cplx.Length];
            double[] filterI = new double[cplx.Length];
            for (int i = 0; i < cplx.Length; i++)
            {
                filterR[i] = cplx[i].Re;
                filterI[i] = cplx[i].Im;
            }

            // The cost is the sum of squared differences between measured and filtered values over
            // ROI voxels only. The lambda replaces the captured v with the filtered volume on
            // every call. Its progress line reads x[1], so it needs at least two clusters.
            Func<double[], double> func = x =>
            {
                setValueOfCluster1(v, x);
                v = v.FreqFilter(filterR, filterI);
               
                double sum = 0;
                foreach (I3 ad in allAddress)
                {
                    float diff = Matrix.GetVal(ad, fr) - v.GetVal(ad, 0);
                    sum += diff * diff;
                }
                PRAMain.Report(string.Format("{0} {1:0.00000} {2:0.00000} {3:0.00000}", 
                    counter++, 
                    sum,
                    x[0], x[1]));
                return sum;
            };

            Powell powell = new Powell(func);

            double[] x0 = new double[len];
            for (int i = 0; i < len; i++)
            {
                x0[i] = avg[i];
            }
            // Whatever x0 holds when PowellStart returns is written into v unfiltered, replacing
            // the last filtered volume the cost function left there.
            powell.PowellStart(x0, 0.1);
            PRAMain.Report("Done");
            setValueOfCluster1(v, x0);
            v.PatientName = "Optimized " + fr.ToString();
            return v;
        }

        void setValueOfCluster1(Volume vol, double[] x)
        {
            // Clear runs first so values from an earlier call do not remain. Only ROI voxels are
            // then set, each to its cluster's parameter.
            vol.Clear();
            for (int i = 0; i < cluster.Count; i++)
            {
                vol.SetVal(allAddress[i], 0, (float)x[cluster[i]]);
            }
        }

        void setValueOfCluster(Volume vol, double[] x)
        {
            vol.Clear();
            for (int i = 0; i < cluster.Count; i++)
            {
                vol.SetVal(allAddress[i], 0, (float)x[cluster[i]]);
            }
        }

        void showSample(double[] x)
        {
            // Builds a one-frame volume with the matrix's size and voxel pitch, holding x as
            // cluster values, for display.
            Volume v = new Volume(Matrix.Nx, Matrix.Ny, Matrix.Nz, 1, Matrix.Px, Matrix.Py, Matrix.Pz);
            setValueOfCluster(v, x);
            ViewForm f = new ViewForm(new Volume[] { v });
            f.Show();
        }
    }
}
