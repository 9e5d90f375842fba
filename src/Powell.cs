/*
 * Minimizes a function of several variables without derivatives, using Powell's direction-set
 * method. PowellStart moves the point p in place along each direction of a set by calling linmin.
 * After each sweep it may replace the direction of largest decrease with the sweep's net move.
 * linmin copies the point and direction into pcom, xicom and ncom, which f1dim reads to treat the
 * function as one of a single step length. mnbrak brackets a minimum of that function and brent
 * narrows it, so those three calls have meaning only inside linmin.
 */
using System;

namespace Valvivio.Vallerix
{
    /// <summary>
    /// Signature of the objective taken by PowellOld; this class takes a Func of the same shape
    /// instead.
    /// </summary>
    internal delegate double PowellFunc(double[] k);

    class Powell
    {
        private Func<double[], double> func;

        /// <summary>
        /// GOLD is the golden ratio used to widen a bracket. CGOLD, equal to 2 minus GOLD, is the
        /// fraction of the larger segment probed by a golden-section step.
        /// </summary>
        private const double GOLD = 1.618034;
        private const double CGOLD = 0.381966;
        /// <summary>
        /// Caps a single mnbrak extrapolation at 100 times the current step.
        /// </summary>
        private const double GLIMIT = 100.0;

        /// <summary>
        /// Bounds both the sweeps in PowellStart and the iterations in brent.
        /// </summary>
        private const double ITMAX = 100.0;

        /// <summary>
        /// TINY keeps mnbrak's parabola denominator away from zero. ZEPS keeps brent's tolerance
        /// positive when the minimum is at 0. TOL is the fractional precision brent seeks in the
        /// step length.
        /// </summary>
        private const double TINY = 1.0e-20;
        private const double ZEPS = 1.0e-30;
        private const double TOL = 2.0e-4;

        private double arg;
        private double arg1;
        private double arg2;


        private int ncom;
        private double[] pcom;
        private double[] xicom;

        public Powell(Func<double[], double> function)
        {
            func = function;
        }
        private double SQR(double a)
        {
            arg = a;
            return (a * a);
        }

        private double FMAX(double a, double b)
        {
            arg1 = a;
            arg2 = b;
            return (a > b ? a : b);
        }

        private double SIGN(double a, double b)
        {
            return (b >= 0.0 ? Math.Abs(a) : -Math.Abs(a));
        }

        //powell----------------------------------------------------

        public void PowellStart(double[] p, double ftol)

        {
            int i, ibig, j;
            int n = p.Length;
            double del, fp, fstart, fptt, t;

            double[] pt = new double[p.Length];
            double[] ptt = new double[p.Length];
            // directionSet holds the n directions as columns: element n*k + i is component k of direction
            // i. They start as the unit vectors. lineDirection is the scratch direction passed to linmin.
            double[] lineDirection = new double[n * n];
            double[] directionSet = new double[n * n];

            for (i = 0; i < n; i++)
            {
                directionSet[n  * i + i] = 1.0;
            }
            fp = func(p);
            // pt holds the point where the current sweep began.
            for (j = 0; j < n; j++)
            {
                pt[j] = p[j];
            }

            for (int iter = 0; ; iter++)
            {
                fstart = fp;
                ibig = 0;
                del = 0.0;
                for (i = 0; i < n; i++)
                {
                    for (int k= 0;k<n;k++)
                    {
                        lineDirection[k] = directionSet[n * k + i];
                    }
                    fptt = fp;

                    // linmin moves p along lineDirection and updates fp. del and ibig record the direction
                    // that gave the largest single drop.
                    linmin(p, lineDirection, n, out fp);


                    if (Math.Abs(fptt - fp) > del)
                    {
                        del = Math.Abs(fptt - fp);
                        ibig = i;
                    }
                }
                // Stops when a whole sweep lowers the value by a relative amount of at most ftol.
                // With ftol 1e-4, fstart 10 and fp 9.9995, 2 × 0.0005 = 0.001 is below 1e-4 ×
                // 19.9995 ≈ 0.002, so it returns.
                if (2.0 * Math.Abs(fstart - fp) <= ftol * (Math.Abs(fstart) + Math.Abs(fp)))
                {
                    return;
                }
                // iter counts from 0 and is checked after each sweep, so at most 101 sweeps run.
                if (iter == ITMAX) return;
                for (j = 0; j < n; j++)
                {
                    // ptt is the point extrapolated twice as far along this sweep's net move. lineDirection
                    // holds that net move as a candidate direction.
                    ptt[j] = 2.0 * p[j] - pt[j];
                    lineDirection[j] = p[j] - pt[j];
                    pt[j] = p[j];
                }
                fptt = func(ptt);
                // The net move is considered only if the extrapolated point beats the sweep's
                // starting value. It is adopted only if t, which weighs the total drop against the
                // largest single drop del, comes out negative.
                if (fptt < fstart)
                {
                    t = 2.0 * (fstart - 2.0 * fp + fptt) * SQR(fstart - fp - del) - del * SQR(fstart - fptt);
                    if (t < 0.0)
                    {
                        linmin(p, lineDirection, n, out fp);
                        for (j = 0; j < n; j++)
                        {
                            // Direction ibig is dropped: the last column moves into its place, and
                            // lineDirection takes the last column. linmin has already scaled lineDirection to the
                            // step actually taken.
                            directionSet[n * j + ibig] = directionSet[n * j + n-1];
                            directionSet[n * j + n-1] = lineDirection[j];
                        }
                    }
                }
            }

        }


        /// <summary>
        /// Searches along xi from p, using the trial step lengths 0 and 1. The initial bx value is
        /// overwritten by mnbrak as the third bracket point. fret returns the function value at the
        /// line minimum.
        /// </summary>
        private void linmin(double[] p, double[] xi, int n, out double fret)
        {
            int j;
            double xx, xmin, fx, fb, fa, bx, ax;


            pcom = new double[n];
            xicom = new double[n];

            ncom = n;
            for (j = 0; j < n; j++)
            {
                pcom[j] = p[j];
                xicom[j] = xi[j];
            }
            ax = 0.0;
            xx = 1.0;
            bx = 0.0;
            fa = 0.0;
            fx = 0.0;
            fb = 0.0;
            mnbrak(ref ax, ref xx, ref bx, ref fa, ref fx, ref fb);
            fret = brent(ax, xx, bx, TOL, out xmin);
            // Both arrays change in place: xi becomes the step actually taken, xmin times the
            // direction, and p moves by it. A step length of 0 leaves p unchanged and zeroes xi.
            for (j = 0; j < n; j++)
            {
                xi[j] *= xmin;
                p[j] += xi[j];
            }
        }



        /// <summary>
        /// Evaluates the objective at pcom + x · xicom in a new array each call, so x is a step
        /// length along the current line.
        /// </summary>
        private double f1dim(double x)
        {
            double fx;
            double[] xt;

            xt = new double[ncom];

            for (int j = 0; j < ncom; j++)
            {
                xt[j] = pcom[j] + x * xicom[j];
            }
            fx = func(xt);
            return fx;
        }


        /// <summary>
        /// Finds the minimum of f1dim inside the bracket ax, bx, cx and returns its value, with its
        /// location in xmin. x is the best point so far, w the second best, v the previous w, and e
        /// the size of the step before last.
        /// </summary>
        private double brent(double ax, double bx, double cx, double tol, out double xmin)
        {
            double d = 0, xm, tol1, tol2, t2, temp, p, q, r, fu, fv, fw, fx, w, v, x, e = 0;
            double a, b;

            a = (ax < cx ? ax : cx);
            b = (ax > cx ? ax : cx);
            w = v = x = bx;
            fx = f1dim(x);
            fv = fw = fx;

            for (int iter = 0; iter < ITMAX; iter++)
            {
                xm = 0.5 * (a + b);
                tol1 = tol * Math.Abs(x) + ZEPS;
                tol2 = 2.0 * tol1;
                // Returns once x lies within tol2 − (b − a)/2 of the midpoint, which needs b − a ≤
                // 4 × tol1.
                if (Math.Abs(x - xm) <= (tol2 - 0.5 * (b - a)))
                {
                    xmin = x;
                    return fx;
                }

                if (Math.Abs(e) > tol1)
                {
                    r = (x - w) * (fx - fv);
                    q = (x - v) * (fx - fw);
                    p = (x - v) * q - (x - w) * r;
                    q = 2.0 * (q - r);
                    if (q > 0.0) p = -p;
                    q = Math.Abs(q);
                    temp = e;
                    e = d;
                    // The parabola's vertex is rejected if it moves at least half the step before
                    // last or falls outside (a, b). A golden-section step into the larger segment
                    // is used instead.
                    if (Math.Abs(p) >= Math.Abs(0.5 * q * temp) || p <= q * (a - x) || p >= q * (b - x))
                    {
                        e = (x >= xm ? a - x : b - x);
                        d = CGOLD * e;
                    }
                    else
                    {
                        d = p / q;
                        t2 = x + d;
                        if (t2 - a < tol2 || b - t2 < tol2) d = SIGN(tol1, xm - x);
                    }
                }
                else
                {
                    e = (x >= xm ? a - x : b - x);
                    d = CGOLD * e;
                }
                // A step shorter than tol1 is lengthened to tol1, so the new point differs from x
                // by at least that much.
                t2 = (Math.Abs(d) >= tol1 ? x + d : x + SIGN(tol1, d));
                fu = f1dim(t2);

                if (fu <= fx)
                {
                    if (t2 >= x) a = x;  else b = x;
                    v = w;
                    w = x;
                    x = t2;
                    fv = fw;
                    fw = fx;
                    fx = fu;
                }
                else
                {
                    if (t2 < x) a = t2; else b = t2;
                    if (fu <= fw || w == x)
                    {
                        v = w;
                        w = t2;
                        fv = fw;
                        fw = fu;
                    }
                    else if (fu <= fv || v == x || v == w)
                    {
                        v = t2;
                        fv = fu;
                    }
                }
            }
            xmin = x;
            return fx;
        }





        /// <summary>
        /// Starts from two step lengths and swaps them so the function falls from ax to bx. It
        /// steps on by GOLD and keeps extending until fb is no longer above fc. From ax 0 and bx 1,
        /// the first guess is cx = 2.618034.
        /// </summary>
        private void mnbrak(ref double ax, ref double bx, ref double cx, ref double fa, ref double fb, ref double fc)
        {
            double u, r, q, fu;

            fa = f1dim(ax);
            fb = f1dim(bx);
            if (fb > fa)
            {
                double dum = ax;
                ax = bx;
                bx = dum;
                dum = fb;
                fb = fa;
                fa = dum;
            }
            cx = bx + GOLD * (bx - ax);
            fc = f1dim(cx);
            while (fb > fc)
            {
                double ug;
                r = (bx - ax) * (fb - fc);
                q = (bx - cx) * (fb - fa);
                // u is the vertex of the parabola through the three points. The denominator keeps
                // the sign of q − r but is never smaller than TINY in size.
                u = bx - ((bx - cx) * q - (bx - ax) * r) / (2.0 * SIGN(FMAX(Math.Abs(q - r), TINY), q - r));
                ug = bx + GLIMIT * (cx - bx);
                if ((bx - u) * (u - cx) > 0.0)
                {
                    fu = f1dim(u);
                    if (fu < fc)
                    {
                        ax = bx;
                        fa = fb;
                        bx = u;
                        fb = fu;
                        break;
                    }
                    else if (fu > fb)
                    {
                        cx = u;
                        fc = fu;
                        break;
                    }
                    u = cx + GOLD * (cx - bx);
                    fu = f1dim(u);
                }
                else if ((cx - u) * (u - ug) > 0.0)
                {
                    fu = f1dim(u);
                    if (fu < fc)
                    {
                        bx = cx;
                        cx = u;
                        u = cx + GOLD * (cx - bx);
                        fb = fc;
                        fc = fu;
                        fu = f1dim(u);
                    }
                }
                else if ((u - ug) * (ug - cx) >= 0.0)
                {
                    u = ug;
                    fu = f1dim(u);
                }
                else
                {
                    u = cx + GOLD * (cx - bx);
                    fu = f1dim(u);
                }

                ax = bx;
                bx = cx;
                cx = u;
                fa = fb;
                fb = fc;
                fc = fu;
            }
        }


    }
}
