/*
 * An integer triple, mostly a voxel address, with addition, squared distance, conversion to a D3
 * and parsing from text through D3.ParseNumbers.
 */
using System;

namespace Valvivio.Vallerix
{
    /// <summary>
    /// An integer point, mostly a voxel address (x, y, z).
    /// </summary>
    public struct I3
    {
        public int X;
        public int Y;
        public int Z;

        public I3(int x, int y, int z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public D3 D3 { get { return new D3(X, Y, Z); } }

        public static I3 operator +(I3 a, I3 b) { return new I3(a.X + b.X, a.Y + b.Y, a.Z + b.Z); }

        /// <summary>
        /// Squared distance, with no square root: (0,0,0) to (1,2,2) gives 1 + 4 + 4 = 9.
        /// </summary>
        public static int DistanceSquare(I3 a, I3 b)
        {
            int dx = a.X - b.X, dy = a.Y - b.Y, dz = a.Z - b.Z;
            return dx * dx + dy * dy + dz * dz;
        }

        public override string ToString() { return string.Format("{0} {1} {2}", X, Y, Z); }

        public static I3 Parse(string s)
        {
            double[] d = D3.ParseNumbers(s);
            if (d.Length != 3) throw new FormatException("Three numbers are needed: " + s);
            // The casts truncate toward zero, so 2.7 becomes 2 and -2.7 becomes -2.
            return new I3((int)d[0], (int)d[1], (int)d[2]);
        }
    }
}
