// Stand-in for NEUROSTAT's coregimg.exe, which MprForm's NEUROSTAT buttons run as
//   coregimg.exe image.img coregR.lib coregimg -i0|-i1 [options]
// It moves the image by the shift on the first line of the .lib file (-i0), or back by it (-i1),
// nearest neighbour on the same matrix, and writes coregimgRI.img/.hdr (prefix + "RI") as floats.
// The rotation in the .lib file is not applied (this coreg.exe stand-in always writes 0 0 0).
using System;
using System.Globalization;
using System.IO;
using System.Linq;

namespace NeurostatStandIn
{
    static class CoregImg
    {
        static void Main(string[] args)
        {
            NeurostatImage im = NeurostatImage.Read(args[0]);
            double[] p = File.ReadAllLines(args[1])[0].Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(s => double.Parse(s, CultureInfo.InvariantCulture)).ToArray();
            int sign = args.Contains("-i1") ? -1 : 1;
            NeurostatImage o = new NeurostatImage() { Nx = im.Nx, Ny = im.Ny, Nz = im.Nz, Px = im.Px, Py = im.Py, Pz = im.Pz };
            o.Vd = new float[im.Vd.Length];
            for (int z = 0; z < o.Nz; z++)
                for (int y = 0; y < o.Ny; y++)
                    for (int x = 0; x < o.Nx; x++)
                    {
                        o.Vd[o.Nx * (o.Ny * z + y) + x] = im.GetVal((int)Math.Round(x - sign * p[0]),
                            (int)Math.Round(y - sign * p[1]), (int)Math.Round(z - sign * p[2]));
                    }
            o.Write(args[2] + "RI");
        }
    }
}
