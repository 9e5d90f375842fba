// Stands for the ALGLIB library (not served as a package): only the L-BFGS members the program
// calls. The minimisation is handed on to MathNet.Numerics' LimitedMemoryBfgsMinimizer, with the
// gradient taken by forward differences of step diffstep, as minlbfgscreatef asks.
using System;
using System.Globalization;
using System.Linq;
using MathNet.Numerics.LinearAlgebra;
using MathNet.Numerics.Optimization;

namespace Valvivio.Vallerix
{
    public static class alglib
    {
        public delegate void ndimensional_func(double[] arg, ref double func, object obj);
        public delegate void ndimensional_rep(double[] arg, double func, object obj);

        public class minlbfgsstate
        {
            internal int m;
            internal double[] x;
            internal double diffstep;
            internal double epsg, epsf, epsx;
            internal int maxits;
            internal int terminationtype;
        }

        public class minlbfgsreport
        {
            /// <summary>
            /// 2: step below epsx, 4: gradient norm below epsg, 5: maxits reached,
            /// 7: no further progress possible.
            /// </summary>
            public int terminationtype;
        }

        public static void minlbfgscreatef(int m, double[] x, double diffstep, out minlbfgsstate state)
        {
            state = new minlbfgsstate();
            state.m = m;
            state.x = (double[])x.Clone();
            state.diffstep = diffstep;
        }

        /// <summary>
        /// Zero for a tolerance or maxits switches that condition off.
        /// </summary>
        public static void minlbfgssetcond(minlbfgsstate state, double epsg, double epsf, double epsx, int maxits)
        {
            state.epsg = epsg;
            state.epsf = epsf;
            state.epsx = epsx;
            state.maxits = maxits;
        }

        /// <summary>
        /// rep is not called: the program never asks for progress reports.
        /// </summary>
        public static void minlbfgsoptimize(minlbfgsstate state, ndimensional_func func, ndimensional_rep rep, object obj)
        {
            double[] best = (double[])state.x.Clone();
            double bestValue = double.MaxValue;
            int sinceBest = 0;
            Func<Vector<double>, double> f = v =>
            {
                double[] a = v.ToArray();
                double value = 0;
                func(a, ref value, obj);
                if (value < bestValue)
                {
                    bestValue = value;
                    best = a;
                    sinceBest = 0;
                }
                else if (++sinceBest > 100)
                {
                    // The line searches no longer find a lower value: further improvement is
                    // impossible at this precision (ALGLIB's termination type 7).
                    throw new NoProgressException();
                }
                return value;
            };
            Func<Vector<double>, Vector<double>> g = v =>
            {
                double f0 = f(v);
                Vector<double> grad = Vector<double>.Build.Dense(v.Count);
                for (int i = 0; i < v.Count; i++)
                {
                    Vector<double> v1 = v.Clone();
                    v1[i] += state.diffstep;
                    grad[i] = (f(v1) - f0) / state.diffstep;
                }
                return grad;
            };
            var minimizer = new LimitedMemoryBfgsMinimizer(state.epsg, state.epsx, state.epsf, state.m,
                state.maxits == 0 ? int.MaxValue : state.maxits);
            try
            {
                MinimizationResult result = minimizer.FindMinimum(ObjectiveFunction.Gradient(f, g),
                    Vector<double>.Build.DenseOfArray(state.x));
                state.x = result.MinimizingPoint.ToArray();
                // MathNet reports every stop as a gradient one, so the gradient is looked at here.
                if (result.FunctionInfoAtMinimum.Gradient.L2Norm() < state.epsg)
                {
                    state.terminationtype = 4;
                }
                else if (state.maxits > 0 && result.Iterations >= state.maxits)
                {
                    state.terminationtype = 5;
                }
                else
                {
                    state.terminationtype = state.epsx > 0 ? 2 : 7;
                }
            }
            catch (Exception)
            {
                // No progress, or the line search gave up because the difference gradient no
                // longer points downhill.
                state.x = best;
                state.terminationtype = 7;
            }
        }

        private class NoProgressException : Exception
        {
        }

        public static void minlbfgsresults(minlbfgsstate state, out double[] x, out minlbfgsreport rep)
        {
            x = (double[])state.x.Clone();
            rep = new minlbfgsreport();
            rep.terminationtype = state.terminationtype;
        }

        public static class ap
        {
            /// <summary>
            /// e.g. {-3.00,3.00} for dps 2.
            /// </summary>
            public static string format(double[] a, int dps)
            {
                string fmt = "F" + dps;
                return "{" + string.Join(",", a.Select(d => d.ToString(fmt, CultureInfo.InvariantCulture))) + "}";
            }
        }
    }
}
