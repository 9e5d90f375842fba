/*
 * Holds an ellipsoid as a center point, three semi-axis lengths, three rotation values, an ID and
 * a type string. Every constructor fills only the center and the semi-axes, building a new D3 for
 * the center from the given coordinates. The other fields keep their defaults until set directly.
 */
using System;

namespace Valvivio.Vallerix
{
    public class Ellipsoid
    {
        public Ellipsoid()
        { }

        public Ellipsoid(double x, double y, double z, double rx, double ry, double rz)
        {
            this.Center = new D3(x, y, z);
            this.SemiAxisX = rx;
            this.SemiAxisY = ry;
            this.SemiAxisZ = rz;
        }

        public Ellipsoid(D3 d3, double rx, double ry, double rz)
        {
            this.Center = new D3(d3.X, d3.Y, d3.Z);
            this.SemiAxisX = rx;
            this.SemiAxisY = ry;
            this.SemiAxisZ = rz;
        }

        public Ellipsoid(D3 d3, D3 semiaxes)
        {
            this.Center = new D3(d3.X, d3.Y, d3.Z);
            this.SemiAxisX = semiaxes.X;
            this.SemiAxisY = semiaxes.Y;
            this.SemiAxisZ = semiaxes.Z;
        }

        /// <summary>
        /// Sphere form: all three semi-axes take sphereR.
        /// </summary>
        public Ellipsoid(D3 d3, double sphereR)
        {
            this.Center = new D3(d3.X, d3.Y, d3.Z);
            this.SemiAxisX = sphereR;
            this.SemiAxisY = sphereR;
            this.SemiAxisZ = sphereR;
        }

        public int ID;

        public D3 Center;
        public double SemiAxisX;
        public double SemiAxisY;
        public double SemiAxisZ;

        public double RotateX;
        public double RotateY;
        public double RotateZ;

        /// <summary>
        /// Builds a new D3 from the semi-axis fields on every read, so changes to the returned
        /// value never reach the fields.
        /// </summary>
        public D3 Semiaxes { get { return new D3(SemiAxisX, SemiAxisY, SemiAxisZ); } }
        public string Type;
    }
}
