/*
 * Renders two x–y series as line plots onto a bitmap shown in this picture box. Draw builds the
 * image through CreateImage and assigns it. CreateImage sets a plot area inset 40 pixels from each
 * edge and can rescale the shared axis limits from both series. It then draws the axes and six
 * tick labels per axis, and maps each data point to pixels through transform. The limit fields are
 * shared state: when autoScale is false, CreateImage uses whatever Xmax, Xmin, Ymax and Ymin hold,
 * whether set through the properties or left by an earlier autoscaled draw.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Valvivio.Vallerix
{
    public class GraphPanel : PictureBox
    {
        /// <summary>
        /// Each y array is indexed up to the length of its x array, so it must be at least that
        /// long. Series 1 is drawn in black and series 2 in red.
        /// </summary>
        private double[] x1;
        private double[] y1;
        private double[] x2;
        private double[] y2;

        public double[] X1
        {
            get { return x1; }
            set { x1 = value; }
        }

        public double[] Y1
        {
            get { return y1; }
            set { y1 = value; }
        }
        public double[] X2
        {
            get { return x2; }
            set { x2 = value; }
        }

        public double[] Y2
        {
            get { return y2; }
            set { y2 = value; }
        }

        private double xmax;
        private double xmin;
        private double ymax;
        private double ymin;

        public double Xmax
        {
            get { return xmax; }
            set { xmax = value; }
        }
        public double Xmin
        {
            get { return xmin; }
            set { xmin = value; }
        }
        public double Ymax
        {
            get { return ymax; }
            set { ymax = value; }
        }
        public double Ymin
        {
            get { return ymin; }
            set { ymin = value; }
        }
        /// <summary>
        /// The font lives in a private field that defaults to 12-point Times New Roman and is used
        /// for every label. Its height also centers each y label on its tick.
        /// </summary>
        public override Font Font
        {
            get { return fn; }
            set { fn = value; }
        }

        private Font fn = new Font("Times New Roman", 12F, FontStyle.Regular);
        private string doubleNumberFormat = "0.00";
        private Bitmap bitmap;
        private Rectangle GA;

        public GraphPanel()
        {

        }

        public void Draw()
        {
            Draw(true);
        }

        public void Draw(bool autoScale)
        {
            CreateImage(autoScale);
            this.Image = bitmap;
        }
        public void CreateImage(bool autoScale)
        {
            // For a 480 by 360 control, the plot area is 400 by 280 and starts at (40, 40).
            GA = new Rectangle(40, 40, this.Width - 80, this.Height - 80);
            if (autoScale)
            { 
            double xmax1 = double.MinValue;
            double xmin1 = double.MaxValue;
            double ymax1 = double.MinValue;
            double ymin1 = double.MaxValue;
            // An empty series leaves its limits at the extreme starting values, so the Math.Max
            // and Math.Min calls below take the other series' limits.
            for (int i = 0; i < x1.Length; i++)
            {
                if (xmax1 < x1[i]) xmax1 = x1[i];
                if (xmin1 > x1[i]) xmin1 = x1[i];
                if (ymax1 < y1[i]) ymax1 = y1[i];
                if (ymin1 > y1[i]) ymin1 = y1[i];
            }


            double xmax2 = double.MinValue;
            double xmin2 = double.MaxValue;
            double ymax2 = double.MinValue;
            double ymin2 = double.MaxValue;
            for (int i = 0; i < x2.Length; i++)
            {
                if (xmax2 < x2[i]) xmax2 = x2[i];
                if (xmin2 > x2[i]) xmin2 = x2[i];
                if (ymax2 < y2[i]) ymax2 = y2[i];
                if (ymin2 > y2[i]) ymin2 = y2[i];
            }

            xmax = Math.Max(xmax1, xmax2);
            xmin = Math.Min(xmin1, xmin2);
            ymax = Math.Max(ymax1, ymax2);
            ymin = Math.Min(ymin1, ymin2);

            // UpperRound rounds away from zero, so a minimum above zero (a maximum below zero)
            // takes zero instead, and every point stays inside the plot.
            xmax = Math.Max(0, PRALib.UpperRound(xmax));
            xmin = Math.Min(0, PRALib.UpperRound(xmin));
            ymax = Math.Max(0, PRALib.UpperRound(ymax));
            ymin = Math.Min(0, PRALib.UpperRound(ymin));
            }

            // A new bitmap is created on every call and filled white before anything is drawn.
            bitmap = new Bitmap(this.Width, this.Height, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            Graphics grp = Graphics.FromImage(bitmap);
            Pen axisPen = Pens.Black;
            Pen pen1 = new Pen(Color.Black);
            Pen pen2 = new Pen(Color.Red);
            Brush brush = Brushes.Black;

            grp.FillRectangle(new SolidBrush(Color.White), 0, 0, this.bitmap.Width, this.bitmap.Height);

            //軸の描写
            grp.DrawLine(axisPen, GA.X, GA.Y, GA.X, GA.Bottom);
            grp.DrawLine(axisPen, GA.X, GA.Bottom, GA.Right, GA.Bottom);



            //軸の上の部分の描写
            //値の描写
            int exponent;
            // Labels are scaled by a power of ten taken from ymax, or from -ymin when no value is
            // above zero, and 0 when all are zero. Worked: ymax 2500 gives exponent 3, so 1250
            // shows as "1.25" under "x10^3".
            double ya = ymax > 0 ? ymax : -ymin;
            exponent = ya > 0 ? (int)Math.Log10(ya) : 0;
            grp.DrawString("x10^" + exponent, fn, brush, 0, 0);
            int numberOfAxis = 5;
            for (int j = 0; j <= numberOfAxis; j++)
            {
                // j = 0 is the bottom of the plot area. Each step moves up one fifth of the height
                // while the value rises by one fifth of the y range. With ymin 0 and ymax 2500, j
                // = 2 labels 1000 as '1.00'.
                int py = GA.Y + (int)((numberOfAxis - j) * ((double)GA.Height / (double)numberOfAxis));
                int px = 0;
                double w = (ymax - ymin) * (double)j / (double)numberOfAxis + ymin;
                string s = string.Format("{0:" + doubleNumberFormat + "}", w / Math.Pow(10, exponent));
                grp.DrawString(s, fn, brush, px, py - fn.Height / 2);
                grp.DrawLine(axisPen, GA.X, py, GA.X + 2, py);
            }

            //軸の右の部分の描写
            //値の描写
            exponent =  (int)Math.Log10(xmax);
            // The x labels use the power of ten of xmax alone: xmax 600 gives exponent 2, so a
            // tick at 300 reads '3.00'.
            grp.DrawString("x10^" + exponent, fn, brush, GA.Right - 20, GA.Bottom + 20);

            for (int i = 0; i <= numberOfAxis; i++)
            {
                int px = GA.X + (int)(i * ((double)GA.Width / (double)numberOfAxis));
                int py = GA.Bottom + 2;
                double w = (xmax - xmin) * (double)i / (double)numberOfAxis + xmin;
                string s = string.Format("{0:" + doubleNumberFormat + "}", w / Math.Pow(10, exponent));
                grp.DrawString(s, fn, brush, px - 20, py);
                grp.DrawLine(axisPen, px, GA.Bottom, px, GA.Bottom - 2);
            }


            //データの描写
            try
            {
                // Any exception while plotting is swallowed, so the axes and labels stay drawn,
                // and if series 1 fails, series 2 is not plotted.
                Point[] points1 = new Point[x1.Length];
                for (int i = 0; i < x1.Length; i++)
                {
                    points1[i] = transform(x1[i], y1[i]);
                }
                grp.DrawLines(pen1, points1);

                Point[] points2 = new Point[x2.Length];
                for (int i = 0; i < x2.Length; i++)
                {
                    points2[i] = transform(x2[i], y2[i]);
                }
                grp.DrawLines(pen2, points2);
            }
            catch { }
        }
        /// <summary>
        /// x runs from xmin to xmax across GA.X to GA.X plus width minus one, and y is flipped so
        /// ymin lands on the bottom edge. With a 400-pixel-wide area, xmin 0 and xmax 100, x = 50
        /// gives 50 × 3.99 = 199.5. That is truncated to 199, and adding 40 gives pixel 239.
        /// </summary>
        private Point transform(double x, double y) {
            double dx = (double)(GA.Width - 1) / (xmax - xmin);
            int px = (int)((x - xmin) * dx)+ GA.X;
            double dy = (double)(GA.Height - 1) / (ymax - ymin);
            int py = GA.Height - (int)((y - ymin) * dy) + GA.Y;
            return new Point(px, py);
        }
    }
}
