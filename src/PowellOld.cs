/*
 * Performs the same direction-set minimization as Powell, but indexes from 1. p, the directions
 * and every scratch array use elements 1 to n inside fixed-size buffers, leaving element 0 unused.
 * The objective is a PowellFunc that receives these arrays, so it must read only elements 1 to n.
 * From f1dim it gets a 100-element array with zeros outside that range. PowellStart drives linmin,
 * which fills the shared pcom, xicom and ncom fields before mnbrak and brent evaluate the line
 * through f1dim.
 */
using System;

namespace Valvivio.Vallerix
{

    class PowellOld
    {
        private PowellFunc powellFunc;

        /// <summary>
        /// GOLD widens a bracket by the golden ratio, and CGOLD, equal to 2 minus GOLD, is the
        /// golden-section fraction. GLIMIT caps one extrapolation at 100 times the current step.
        /// </summary>
        private const double GOLD = 1.618034;
        private const double CGOLD = 0.381966;
        private const double GLIMIT = 100.0;

        /// <summary>
        /// With iter starting at 1, this allows at most 100 sweeps in PowellStart and 100
        /// iterations in brent.
        /// </summary>
        private const double ITMAX = 100.0;

        /// <summary>
        /// TINY bounds the parabola denominator in mnbrak, and ZEPS keeps brent's tolerance above
        /// zero near x = 0. TOL is the fractional precision brent seeks.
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

        public PowellOld(PowellFunc pf)
        {
            powellFunc = pf;
        }
        private double SQR(double a)
        {
            arg = a;
            if (a == 0.0) return 0.0;
            else return (a * a);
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

        public void PowellStart(int n, double[] p, double ftol)

        {
            // p needs at least n + 1 elements and is overwritten with the minimum found. directionSet is
            // read up to index n·n + n, so n may be at most 13 (13·13 + 13 = 182 < 200; 14 gives
            // 210).
            int i, ibig, j;

            double del, fp, fstart, fptt, t;

            // pt, ptt and lineDirection allow n up to 99, and pcom up to 49. directionSet is the tightest limit.
            double[] pt = new double[100];
            double[] ptt = new double[100];
            double[] lineDirection = new double[100];
            double[] directionSet = new double[200];

            // Only elements n·1+1 through n·n+n are cleared and set, the same range the direction
            // reads use.
            for (i = 1; i <= n; i++)
            {
                for (j = 1; j <= n; j++)
                {
                    directionSet[n  * i + j] = 0.0;
                }
            }
            for (i = 1; i <= n; i++)
            {
                directionSet[n  * i + i] = 1.0;
            }
            // The caller's own p array is passed to the objective here; later evaluations use ptt
            // or f1dim's buffer.
            fp = powellFunc(p);
            for (j = 1; j <= n; j++)
            {
                pt[j] = p[j];
            }

            for (int iter = 1; ; iter++)
            {
                fstart = fp;
                ibig = 0;
                del = 0.0;
                for (i = 1; i <= n; i++)
                {
                    for (int k= 1;k<=n;k++)
                    {
                        // Element n*k + i of directionSet is component k of direction i. The directions
                        // start as unit vectors.
                        lineDirection[k] = directionSet[n * k + i];
                    }
                    fptt = fp;

                    linmin(p, lineDirection, n, out fp);


                    if (Math.Abs(fptt - fp) > del)
                    {
                        del = Math.Abs(fptt - fp);
                        ibig = i;
                    }
                }
                // With ftol 1e-3, fstart 4 and fp 3.999, 2 × 0.001 = 0.002 is below 1e-3 × 7.999 ≈
                // 0.008, so the search returns.
                if (2.0 * Math.Abs(fstart - fp) <= ftol * (Math.Abs(fstart) + Math.Abs(fp)))
                {
                    return;
                }
                if (iter == ITMAX) return;
                for (j = 1; j <= n; j++)
                {
                    // Starting at pt 1 and ending at p 3 gives ptt 5 and a trial direction of 2.
                    ptt[j] = 2.0 * p[j] - pt[j];
                    lineDirection[j] = p[j] - pt[j];
                    pt[j] = p[j];
                }
                fptt = powellFunc(ptt);
                if (fptt < fstart)
                {
                    // t combines the sweep's total drop fstart − fp, the largest single drop del,
                    // and the drop to ptt. Only a negative t replaces a direction.
                    t = 2.0 * (fstart - 2.0 * fp + fptt) * SQR(fstart - fp - del) - del * SQR(fstart - fptt);
                    if (t < 0.0)
                    {
                        linmin(p, lineDirection, n, out fp);
                        for (j = 1; j <= n; j++)
                        {
                            // Direction ibig, which gave the largest single drop, is replaced by
                            // direction n. The new direction lineDirection, already scaled by linmin to the
                            // step taken, becomes direction n.
                            directionSet[n * j + ibig] = directionSet[n * j + n];
                            directionSet[n * j + n] = lineDirection[j];
                        }
                    }
                }
            }

        }


        /// <summary>
        /// On return, p is at the line minimum, xi holds the step taken, and fret holds the value
        /// there. pcom and xicom are reallocated on each call as 50-element buffers, and elements 1
        /// to n are copied into them.
        /// </summary>
        private void linmin(double[] p, double[] xi, int n, out double fret)
        {
            int j;
            double xx, xmin, fx, fb, fa, bx, ax;


            pcom = new double[50];
            xicom = new double[50];

            ncom = n;
            for (j = 1; j <= n; j++)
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
            for (j = 1; j <= n; j++)
            {
                xi[j] *= xmin;
                p[j] += xi[j];
            }
        }



        /// <summary>
        /// Fills elements 1 to ncom of a new 100-element array with pcom + x · xicom, leaving
        /// element 0 and the rest at zero, then evaluates the objective there.
        /// </summary>
        private double f1dim(double x)
        {
            double fx;
            double[] xt;

            xt = new double[100];

            for (int j = 1; j <= ncom; j++)
            {
                xt[j] = pcom[j] + x * xicom[j];
            }
            fx = powellFunc(xt);
            return fx;
        }


        /// <summary>
        /// Narrows the bracket (ax, bx, cx) to the minimum of f1dim and returns its value, with its
        /// step length in xmin. Each iteration tries a parabola through x (best point), w (second
        /// best) and v (previous w). The vertex is accepted only if it stays inside (a, b) and
        /// moves less than half the step before last; otherwise a CGOLD fraction of the larger
        /// segment is taken.
        /// </summary>
        private double brent(double ax, double bx, double cx, double tol, out double xmin)
        {
            double d = 0, xm, tol1, tol2, t2, temp, p, q, r, fv, fw, fx, w, v, x, e = 0;
            double a, b;

            a = (ax < cx ? ax : cx);
            b = (ax > cx ? ax : cx);
            w = v = x = bx;
            fx = f1dim(x);
            fv = fw = fx;

            for (int iter = 1; iter <= ITMAX; iter++)
            {
                xm = 0.5 * (a + b);
                tol1 = tol * Math.Abs(x) + ZEPS;
                tol2 = 2.0 * tol1;
                // With TOL 2e-4 and x = 5, tol1 is about 0.001, so the bracket must shrink to
                // about 0.004.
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
                // No probe lands closer to x than tol1; a smaller step is rounded up to tol1 in
                // its own direction.
                t2 = (Math.Abs(d) >= tol1 ? x + d : x + SIGN(tol1, d));
                var fu = f1dim(t2);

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
                    // A worse point still tightens the bracket on its side and may become w or v
                    // for later parabolas.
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
        /// Expands from step lengths ax and bx, reordered so the function falls from ax to bx,
        /// until fb is no longer above fc. This gives brent a triple whose middle value is not
        /// above either end. With ax 0 and bx 1, the first cx is 2.618034, or −1.618034 if the two
        /// points were swapped.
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
                u = bx - ((bx - cx) * q - (bx - ax) * r) / (2.0 * SIGN(FMAX(Math.Abs(q - r), TINY), q - r));
                // ug is the farthest extrapolation allowed: GLIMIT times the step from bx to cx.
                ug = bx + GLIMIT * (cx - bx);
                // When u lies between bx and cx, a value below fc or above fb ends the search;
                // otherwise a GOLD step past cx is taken.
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
