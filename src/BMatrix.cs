/*
 * Models a 2x2 matrix of doubles kept in a private array, with indexer access, arithmetic
 * operators that each build a new result, and an inverse by the adjugate formula. A new matrix
 * starts as identity, so the operators either overwrite every cell or zero a cell before summing
 * into it.
 */
using System;

namespace Valvivio.Vallerix
{
    /// <summary>
    /// 2x2 matrix of double type
    /// </summary>
    public class BMatrix
    {
        /// <summary>
        /// Row-major storage indexed [row, column]. The indexer passes indices straight through, so
        /// anything outside 0..1 throws IndexOutOfRangeException.
        /// </summary>
        private double[,] t = new double[2, 2];
        public BMatrix() { init(); }

        public BMatrix(double m00, double m01, double m10, double m11)
        {
            t[0, 0] = m00; t[0, 1] = m01;
            t[1, 0] = m10; t[1, 1] = m11;
        }
        public double this[int i, int j] { get { return t[i, j]; } set { t[i, j] = value; } }

        public void init()
        {
            t[0, 0] = 1; t[0, 1] = 0;
            t[1, 0] = 0; t[1, 1] = 1;
        }

        public override string ToString()
        {
            string ans = "";
            for (int i = 0; i < 2; i++)
            {
                ans += "| ";
                for (int j = 0; j < 2; j++)
                {
                    ans += string.Format("{0,6:0.000} ", t[i, j]);
                }
                ans += "|\r\n";
            }
            // Each cell is padded to width 6 with three decimals, so 1 prints as " 1.000". The
            // trailing "\r\n" of the last row is cut off.
            return ans.Substring(0, ans.Length - 2);
        }

        #region operator

        public static BMatrix operator *(BMatrix a, BMatrix b)
        {
            BMatrix ans = new BMatrix();
            for (int i = 0; i < 2; i++)
            {
                for (int j = 0; j < 2; j++)
                {
                    // ans starts as identity, so each cell must be zeroed before the products are
                    // summed into it, or the diagonal would be one too large.
                    ans.t[i, j] = 0;
                    for (int k = 0; k < 2; k++)
                        ans.t[i, j] += a.t[i, k] * b.t[k, j];
                }
            }
            return ans;
        }

        public static BMatrix operator +(BMatrix a, BMatrix b)
        {
            BMatrix ans = new BMatrix();
            ans.t[0, 0] = a.t[0, 0] + b.t[0, 0];
            ans.t[0, 1] = a.t[0, 1] + b.t[0, 1];
            ans.t[1, 0] = a.t[1, 0] + b.t[1, 0];
            ans.t[1, 1] = a.t[1, 1] + b.t[1, 1];
            return ans;
        }

        public static BMatrix operator -(BMatrix a, BMatrix b)
        {
            BMatrix ans = new BMatrix();
            ans.t[0, 0] = a.t[0, 0] - b.t[0, 0];
            ans.t[0, 1] = a.t[0, 1] - b.t[0, 1];
            ans.t[1, 0] = a.t[1, 0] - b.t[1, 0];
            ans.t[1, 1] = a.t[1, 1] - b.t[1, 1];
            return ans;
        }

        public static BMatrix operator -(BMatrix a)
        {
            BMatrix ans = new BMatrix();
            ans.t[0, 0] = -a.t[0, 0];
            ans.t[0, 1] = -a.t[0, 1];
            ans.t[1, 0] = -a.t[1, 0];
            ans.t[1, 1] = -a.t[1, 1];
            return ans;
        }
        #endregion

        public BMatrix Inverse()
        {
            BMatrix ans = new BMatrix();
            double det = t[0, 0] * t[1, 1] - t[0, 1] * t[1, 0];
            // The threshold is absolute rather than relative, so a matrix can be rejected even if
            // it has an inverse: 0.0005 times identity has det 2.5e-7 and throws.
            if (Math.Abs(det) < 1.0e-6)
                throw new DivideByZeroException(@"BMatrix.Inverse() cannot calculate the inverse of the 2x2 matrix");
            // Adjugate over determinant: [[2,0],[0,4]] has det 8 and gives [[0.5,0],[0,0.25]].
            ans.t[0, 0] = t[1, 1] / det;
            ans.t[0, 1] = -t[0, 1] / det;
            ans.t[1, 0] = -t[1, 0] / det;
            ans.t[1, 1] = t[0, 0] / det;
            return ans;
        }
    }
}
