/*
 * Builds a synthetic volume by running a text protocol, one command per line. The first
 * space-separated word picks the operation and the second holds comma-separated arguments.
 * Commands act in order on one working volume, so later shapes paint over earlier ones. Some
 * commands replace that volume with a returned one, while others write voxels in place. An
 * exception stops the protocol at that line and is reported, and the volume built so far is still
 * returned with a temp path.
 */
using System;
using System.Windows.Forms;

namespace Valvivio.Vallerix
{
    /// <summary>
    /// Generate the mock PET image
    /// </summary>
    class PhantomGenerator
    {
        /// <summary>
        /// Mock generator
        /// </summary>
        /// <param name="protocol">protocol text, one command per line</param>
        public static Volume Generate(string protocol)
        {
            // Without a Matrix or Load command, every command works on this 1×1×1 volume.
            Volume v = new Volume(1,1,1,1,1,1,1);
            try
            {
                // CRLF, lone CR and lone LF each end a line.
                string lines = protocol.Replace("\r\n", "\r");
                string[] ls = lines.Split('\r', '\n');//for multi-platform
                foreach (string l in ls)
                {
                    string line = l;
                    while (line.Contains("  ")) line = line.Replace("  ", " ");
                    // Runs of spaces have been collapsed, so a line splits into the command and
                    // its argument list. A line that starts with a space yields an empty first
                    // word and matches no command.
                    string[] args = line.Split(' ');
                    // Each test is a separate if, so every line is checked against all commands.
                    // Every command except Noise reads args[1], and a missing argument throws.
                    if (args[0] == "Matrix")
                    {
                        string[] mats = args[1].Split(',');
                        int nx = int.Parse(mats[0]);
                        int ny = int.Parse(mats[1]);
                        int nz = int.Parse(mats[2]);
                        // This makes a new volume, which discards earlier content and spacing, so
                        // PixelSpacing must come after it.
                        v = new Volume(nx, ny, nz, 1, 1, 1, 1);
                    }
                    if (args[0] == "PixelSpacing")
                    {
                        string[] mats = args[1].Split(',');
                        v.Px = Double.Parse(mats[0]);
                        v.Py = Double.Parse(mats[1]);
                        v.Pz = Double.Parse(mats[2]);
                    }
                    if (args[0] == "Load")
                    {
                        // The path is the second word as it stands, so a path containing a space
                        // is cut off at that space.
                        v = new Volume( args[1], 0);
                    }
                    if (args[0] == "Background")
                    {
                        float bk = float.Parse(args[1]);
                        v = v.Fill(bk);
                    }
                    if (args[0] == "Sphere")
                    {
                        string[] mats = args[1].Split(',');
                        int x = int.Parse(mats[0]); int y = int.Parse(mats[1]); int z = int.Parse(mats[2]);
                        // The arguments are integers, and the value must fit in a short, so 40000
                        // throws.
                        int s = int.Parse(mats[3]); short u = short.Parse(mats[4]);
                        Roi roi = new Roi(new D3(x, y, z), s, Roi.Shape.Sphere,"");
                        foreach (I3 pos in roi.GetAllPoint())
                        {
                            v.SetVal(pos.X, pos.Y, pos.Z, 0, u);
                        }
                    }
                    if (args[0] == "GradualSphere")
                    {
                        string[] mats = args[1].Split(',');
                        // The coordinates and size are parsed as integers and then widened to
                        // float, so a value such as 10.5 throws; only the last field accepts
                        // decimals.
                        float x = int.Parse(mats[0]); float y = int.Parse(mats[1]); float z = int.Parse(mats[2]);
                        float s = int.Parse(mats[3]); float u = float.Parse(mats[4]);
                        v = v.SphereGradual(x, y, z, s, u);
                    }
                    if (args[0] == "Torus")
                    {
                        string[] mats = args[1].Split(',');
                        int x = int.Parse(mats[0]); int y = int.Parse(mats[1]); int z = int.Parse(mats[2]);
                        int s = int.Parse(mats[3]); int u = int.Parse(mats[4]); float w = float.Parse(mats[5]);
                        v = v.Torus(x, y, z, s, u, w);
                    }
                    if (args[0] == "GradualTorus")
                    {
                        string[] mats = args[1].Split(',');
                        float x = int.Parse(mats[0]); float y = int.Parse(mats[1]); float z = int.Parse(mats[2]);
                        // Unlike Torus, the fifth field is parsed as an integer and widened to
                        // float here, and only the last field accepts decimals.
                        float s = int.Parse(mats[3]); float u = int.Parse(mats[4]); float w = float.Parse(mats[5]);
                        v = v.TorusGradual(x, y, z, s, u, w);
                    }
                    if (args[0] == "MonteSphere")
                    {
                        string[] mats = args[1].Split(',');
                        // Blends each voxel toward u by the fraction of its unit cube that lies
                        // inside the sphere. Voxels clearly inside are set outright, voxels
                        // clearly outside are left untouched, and boundary voxels are sampled.
                        float x = float.Parse(mats[0]); float y = float.Parse(mats[1]); float z = float.Parse(mats[2]);
                        D3 center = new D3(x, y, z);
                        double rad = double.Parse(mats[3]); float u = float.Parse(mats[4]);
                        // √3/2 is half a voxel's diagonal. For rad = 5, mid ≈ 4.134 and max ≈
                        // 5.866, so centres nearer than 4.134 are fully inside and centres beyond
                        // 5.866 are fully outside.
                        double mid = Math.Abs(Math.Sqrt(3.0) / 2.0 - rad), max = Math.Sqrt(3.0) / 2.0 + rad;
                        double mid2 = mid * mid, max2 = max * max;
                        // The constant seed gives the same samples each time the command runs.
                        Ranq1 rnd = new Ranq1(1);
                        for (int iz = 0; iz < v.Nz; iz++)
                        {
                            for (int iy = 0; iy < v.Ny; iy++)
                            {
                                for (int ix = 0; ix < v.Nx; ix++)
                                {
                                    // Voxel ix spans ix to ix + 1, so its centre is ix + 0.5, and
                                    // the random samples below fall in that same cube.
                                    D3 pix = new D3(ix + 0.5, iy + 0.5, iz + 0.5);
                                    double dis = D3.SqDistance(pix, center);
                                    if (dis < mid2)
                                    {
                                        v.SetVal(ix, iy, iz, 0, u);
                                    }
                                    else if (dis <= max2)
                                    {
                                        // Example: 25,000 hits out of 100,000 blends a previous
                                        // value of 0 toward u = 200 by a quarter, giving 50.
                                        int times = 100000;
                                        int count = 0;
                                        for (int a = 0; a < times; a++)
                                        {
                                            double a0 = ix + rnd.Double();
                                            double a1 = iy + rnd.Double();
                                            double a2 = iz + rnd.Double();
                                            if ((a0 - x) * (a0 - x) + (a1 - y) * (a1 - y) + (a2 - z) * (a2 - z) <= rad * rad)
                                            {
                                                count++;
                                            }
                                        }
                                        float pre = v.GetVal(ix, iy, iz, 0);
                                        v.SetVal(ix, iy, iz, 0, (float)(pre + (u - pre) * ((double)count / times)));
                                    }
                                }
                            }
                        }
                    }
                    if (args[0] == "Box")
                    {
                        string[] mats = args[1].Split(',');
                        int x = int.Parse(mats[0]); int y = int.Parse(mats[1]); int z = int.Parse(mats[2]);
                        int Sx = int.Parse(mats[3]); int Sy = int.Parse(mats[4]); int Sz = int.Parse(mats[5]);
                        float val = float.Parse(mats[6]);
                        Roi roi = new Roi(new D3(x, y, z), new D3(Sx, Sy, Sz), Roi.Shape.Box,"");
                        foreach (I3 pos in roi.GetAllPoint())
                        {
                            v.SetVal(pos.X, pos.Y, pos.Z, 0, val);
                        }
                    }
                    if (args[0] == "Noise")
                    {
                        v = v.BoxMuller();
                    }
                    if (args[0] == "Filter")
                    {
                        string[] mats = args[1].Split(',');
                        // Only Gaussian is recognised; its second field is parsed as an integer
                        // and passed together with a fixed 5.
                        if (mats[0] == "Gaussian")
                        {
                            v = v.Gaussian3D(Int32.Parse(mats[1]), 5);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Commands before the failing line keep their effect.
                PRAMain.Report("Error: " + e.Message);
            }
            // The path is set even after an error, so the returned volume points at temp.vol under
            // Constants.TempDir.
            v.Fullpath = Constants.TempDir + "temp.vol";
            return v;
        }
    }
}
