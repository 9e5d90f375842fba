using System;

namespace Valvivio.Vallerix
{
    /// <summary>
    /// An ellipsoid whose three semi-axes are equal.
    /// </summary>
    public class Sphere : Ellipsoid
    {
        public Sphere(double x, double y, double z, double r) : base(x, y, z, r, r, r) { }

        public double Radius
        {
            get { return SemiAxisX; }
            set { SemiAxisX = SemiAxisY = SemiAxisZ = value; }
        }

        /// <summary>Distance from the centre to the plane through the three points.</summary>
        public double DistanceFromPlane(D3 p0, D3 p1, D3 p2)
        {
            D3 n = D3.Outer(p1 - p0, p2 - p0).UnitVector();
            return Math.Abs(D3.Inner(Center - p0, n));
        }
    }
}
