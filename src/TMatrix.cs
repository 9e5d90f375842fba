/*
 * Builds and composes 4×4 affine transforms stored row-major in M, with the translation in column
 * 3. Factory methods build translation, uniform scale and rotations. Operator * composes two
 * transforms, or applies one to a D3 point through MovePoint, which gives the point a fourth
 * coordinate of 1 and never reads row 3.
 */
using System;
using System.Text;

namespace Valvivio.Vallerix
{
    /// <summary>
    /// A 4×4 affine transform acting on column vectors: (A * B).MovePoint(p) applies B first.
    /// </summary>
    public class TMatrix
    {
        /// <summary>
        /// Indexed as M[row, column]. Every factory here keeps row 3 at 0 0 0 1.
        /// </summary>
        public double[,] M = new double[4, 4];

        public TMatrix()
        {
            // The new array is all zero, so setting the diagonal gives the identity, which leaves
            // every point where it is.
            for (int i = 0; i < 4; i++) M[i, i] = 1;
        }

        /// <summary>Sixteen elements row by row.</summary>
        public TMatrix(params double[] e)
        {
            // Element i goes to row i / 4, column i % 4, so e[7] lands at M[1, 3], the y
            // translation. Fewer than 16 arguments throw IndexOutOfRangeException, and any beyond
            // 16 are ignored.
            for (int i = 0; i < 16; i++) M[i / 4, i % 4] = e[i];
        }

        public static TMatrix Move(double x, double y, double z)
        {
            return new TMatrix(1, 0, 0, x, 0, 1, 0, y, 0, 0, 1, z, 0, 0, 0, 1);
        }

        public static TMatrix Move(D3 d) { return Move(d.X, d.Y, d.Z); }

        public static TMatrix Scale(double s)
        {
            return new TMatrix(s, 0, 0, 0, 0, s, 0, 0, 0, 0, s, 0, 0, 0, 0, 1);
        }

        public static TMatrix RotateX(double rad)
        {
            double c = Math.Cos(rad), s = Math.Sin(rad);
            // Seen from +x looking back, this turns counterclockwise: with rad = π/2, (0, 1, 0)
            // maps to (0, 0, 1).
            return new TMatrix(1, 0, 0, 0, 0, c, -s, 0, 0, s, c, 0, 0, 0, 0, 1);
        }

        public static TMatrix RotateY(double rad)
        {
            double c = Math.Cos(rad), s = Math.Sin(rad);
            // The sine signs sit opposite to RotateX and RotateZ so that rad = π/2 maps (0, 0, 1)
            // to (1, 0, 0).
            return new TMatrix(c, 0, s, 0, 0, 1, 0, 0, -s, 0, c, 0, 0, 0, 0, 1);
        }

        public static TMatrix RotateZ(double rad)
        {
            double c = Math.Cos(rad), s = Math.Sin(rad);
            // With rad = π/2, c = 0 and s = 1, so (1, 0, 0) maps to (0, 1, 0).
            return new TMatrix(c, -s, 0, 0, s, c, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1);
        }

        /// <summary>Rotation by rad about an axis through the origin; the axis need not be of unit length.</summary>
        public static TMatrix Rotate(D3 axis, double rad)
        {
            D3 u = axis.UnitVector();
            double c = Math.Cos(rad), s = Math.Sin(rad), t = 1 - c;
            // This is Rodrigues' formula, c·I + s·[u]× + t·u·uᵀ. With u = (0, 0, 1) it reduces
            // exactly to RotateZ.
            return new TMatrix(
                t * u.X * u.X + c, t * u.X * u.Y - s * u.Z, t * u.X * u.Z + s * u.Y, 0,
                t * u.X * u.Y + s * u.Z, t * u.Y * u.Y + c, t * u.Y * u.Z - s * u.X, 0,
                t * u.X * u.Z - s * u.Y, t * u.Y * u.Z + s * u.X, t * u.Z * u.Z + c, 0,
                0, 0, 0, 1);
        }

        public static TMatrix operator *(TMatrix a, TMatrix b)
        {
            TMatrix r = new TMatrix();
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++)
                {
                    double s = 0;
                    // Row i of a times column j of b. The result is a new matrix, so a and b stay
                    // unchanged, and a * b generally differs from b * a.
                    for (int k = 0; k < 4; k++) s += a.M[i, k] * b.M[k, j];
                    r.M[i, j] = s;
                }
            return r;
        }

        public static D3 operator *(TMatrix m, D3 p) { return m.MovePoint(p); }

        public D3 MovePoint(D3 p)
        {
            double x, y, z;
            MovePoint(p.X, p.Y, p.Z, out x, out y, out z);
            return new D3(x, y, z);
        }

        public void MovePoint(double x, double y, double z, out double nx, out double ny, out double nz)
        {
            // The implicit w of 1 makes column 3 add the translation, so a direction vector passed
            // here would be shifted too.
            nx = M[0, 0] * x + M[0, 1] * y + M[0, 2] * z + M[0, 3];
            ny = M[1, 0] * x + M[1, 1] * y + M[1, 2] * z + M[1, 3];
            nz = M[2, 0] * x + M[2, 1] * y + M[2, 2] * z + M[2, 3];
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < 4; i++)
                sb.AppendFormat("{0}\t{1}\t{2}\t{3}\r\n", M[i, 0], M[i, 1], M[i, 2], M[i, 3]);
            return sb.ToString();
        }
    }
}
