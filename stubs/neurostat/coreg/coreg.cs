// Stand-in for NEUROSTAT's coreg.exe, which MprForm's NEUROSTAT buttons run as
//   coreg.exe ref.img tar.img coreg [options]
// It writes coregR.lib (prefix + "R.lib"), whose first line holds the move of the target onto the
// reference: shift x y z in voxels, then rotation about x y z in degrees. This stand-in matches
// the centres of gravity only, so the rotation is always 0 0 0; the options are ignored.
using System;
using System.Globalization;
using System.IO;

namespace NeurostatStandIn
{
    static class Coreg
    {
        static void Main(string[] args)
        {
            double[] r = NeurostatImage.Read(args[0]).GravityCenter();
            double[] t = NeurostatImage.Read(args[1]).GravityCenter();
            File.WriteAllText(args[2] + "R.lib", string.Format(CultureInfo.InvariantCulture,
                "{0:0.000} {1:0.000} {2:0.000} 0 0 0\r\n", r[0] - t[0], r[1] - t[1], r[2] - t[2]));
        }
    }
}
