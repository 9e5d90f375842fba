using System;
using System.Linq;

namespace Valvivio.Vallerix
{
    /// <summary>
    /// A point or vector of three doubles (real coordinates in mm, or matrix coordinates).
    /// </summary>
    public struct D3
    {
        public double X;
        public double Y;
        public double Z;

        public D3(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public static readonly D3 O = new D3(0, 0, 0);
        public static readonly D3 E1 = new D3(1, 0, 0);
        public static readonly D3 E2 = new D3(0, 1, 0);
        public static readonly D3 E3 = new D3(0, 0, 1);

        /// <summary>Truncated toward zero.</summary>
        public I3 I3 { get { return new I3((int)X, (int)Y, (int)Z); } }

        /// <summary>Rounded to the nearest integer.</summary>
        public I3 I3r { get { return new I3((int)Math.Round(X), (int)Math.Round(Y), (int)Math.Round(Z)); } }

        public static D3 operator +(D3 a, D3 b) { return new D3(a.X + b.X, a.Y + b.Y, a.Z + b.Z); }
        public static D3 operator -(D3 a, D3 b) { return new D3(a.X - b.X, a.Y - b.Y, a.Z - b.Z); }
        public static D3 operator -(D3 a) { return new D3(-a.X, -a.Y, -a.Z); }
        public static D3 operator *(D3 a, double d) { return new D3(a.X * d, a.Y * d, a.Z * d); }
        public static D3 operator *(double d, D3 a) { return a * d; }
        public static D3 operator /(D3 a, double d) { return new D3(a.X / d, a.Y / d, a.Z / d); }
        public static bool operator ==(D3 a, D3 b) { return a.X == b.X && a.Y == b.Y && a.Z == b.Z; }
        public static bool operator !=(D3 a, D3 b) { return !(a == b); }

        public override bool Equals(object obj) { return obj is D3 && this == (D3)obj; }
        public override int GetHashCode() { return X.GetHashCode() ^ (Y.GetHashCode() * 397) ^ (Z.GetHashCode() * 7919); }

        public double LengthSquare() { return X * X + Y * Y + Z * Z; }
        public double Length() { return Math.Sqrt(LengthSquare()); }
        public D3 UnitVector() { return this / Length(); }

        public static double Inner(D3 a, D3 b) { return a.X * b.X + a.Y * b.Y + a.Z * b.Z; }

        /// <summary>Cross product a × b.</summary>
        public static D3 Outer(D3 a, D3 b)
        {
            return new D3(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);
        }

        /// <summary>Angle between two vectors in radians, 0 to pi.</summary>
        public static double Angle(D3 a, D3 b)
        {
            double c = Inner(a, b) / (a.Length() * b.Length());
            return Math.Acos(Math.Max(-1, Math.Min(1, c)));
        }

        public static double SqDistance(D3 a, D3 b) { return (a - b).LengthSquare(); }

        /// <summary>Index (0 X, 1 Y, 2 Z) of the component with the largest absolute value.</summary>
        public int Largest()
        {
            double ax = Math.Abs(X), ay = Math.Abs(Y), az = Math.Abs(Z);
            if (ax >= ay && ax >= az) return 0;
            return ay >= az ? 1 : 2;
        }

        public override string ToString() { return string.Format("{0} {1} {2}", X, Y, Z); }

        /// <summary>Each component with the given number of decimals.</summary>
        public string ToString(int digits)
        {
            string f = "F" + digits;
            return X.ToString(f) + " " + Y.ToString(f) + " " + Z.ToString(f);
        }

        /// <summary>A composite format with the places {0}, {1} and {2}.</summary>
        public string ToString(string format) { return string.Format(format, X, Y, Z); }

        internal static double[] ParseNumbers(string s)
        {
            return s.Split(new[] { ' ', ',', '\t', ';', '(', ')', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(double.Parse).ToArray();
        }

        /// <summary>Reads three numbers separated by spaces, commas or tabs (what ToString writes).</summary>
        public static D3 Parse(string s)
        {
            double[] d = ParseNumbers(s);
            if (d.Length != 3) throw new FormatException("Three numbers are needed: " + s);
            return new D3(d[0], d[1], d[2]);
        }

        /// <summary>Reads six numbers as two vectors.</summary>
        public static D3[] Parse6(string s)
        {
            double[] d = ParseNumbers(s);
            if (d.Length != 6) throw new FormatException("Six numbers are needed: " + s);
            return new[] { new D3(d[0], d[1], d[2]), new D3(d[3], d[4], d[5]) };
        }
    }
}
