/*
 * Estimates by Monte Carlo sampling how the directions from a point split against a cylinder wall
 * or a plane disk above a sphere, with all parameters read from text boxes. The single buttons
 * show one fraction. The continuous button sweeps h over 0..99 and copies tab-separated lines to
 * the clipboard. The exhaustive buttons evaluate points on the middle y row of a 3-D grid and open
 * the two fractions as separate volumes in ViewForm windows. All sampling draws from one Random
 * with a fixed seed, so the same sequence of clicks repeats its results.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Valvivio.Vallerix
{
    public class CountRateForm : Form
    {
        #region Form

        private IContainer components;
        private TextBox tbAns;
        private Button button2;
        private Button button1;
        private Label label2;
        private Label label5;
        private Label label4;
        private Label label3;
        private Label label1;
        private TextBox tbH;
        private TextBox tbz;
        private TextBox tby;
        private TextBox tbx;
        private TextBox tbR;
        private Button button3;
        private Button button4;
        private TextBox tbLargeR;
        private Label label6;
        private Button button5;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tbAns = new System.Windows.Forms.TextBox();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tbH = new System.Windows.Forms.TextBox();
            this.tbz = new System.Windows.Forms.TextBox();
            this.tby = new System.Windows.Forms.TextBox();
            this.tbx = new System.Windows.Forms.TextBox();
            this.tbR = new System.Windows.Forms.TextBox();
            this.button3 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.tbLargeR = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.button5 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // tbAns
            // 
            this.tbAns.Location = new System.Drawing.Point(35, 193);
            this.tbAns.Name = "tbAns";
            this.tbAns.Size = new System.Drawing.Size(228, 19);
            this.tbAns.TabIndex = 18;
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(72, 226);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(149, 24);
            this.button2.TabIndex = 16;
            this.button2.Text = "exhaustive calc";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(72, 116);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(149, 24);
            this.button1.TabIndex = 17;
            this.button1.Text = "single calc";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(70, 81);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(11, 12);
            this.label2.TabIndex = 15;
            this.label2.Text = "h";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(160, 15);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(10, 12);
            this.label5.TabIndex = 13;
            this.label5.Text = "z";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(90, 15);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(11, 12);
            this.label4.TabIndex = 14;
            this.label4.Text = "y";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(21, 15);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(11, 12);
            this.label3.TabIndex = 12;
            this.label3.Text = "x";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(70, 46);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(9, 12);
            this.label1.TabIndex = 11;
            this.label1.Text = "r";
            // 
            // tbH
            // 
            this.tbH.Location = new System.Drawing.Point(89, 78);
            this.tbH.Name = "tbH";
            this.tbH.Size = new System.Drawing.Size(120, 19);
            this.tbH.TabIndex = 10;
            this.tbH.Text = "10";
            // 
            // tbz
            // 
            this.tbz.Location = new System.Drawing.Point(172, 12);
            this.tbz.Name = "tbz";
            this.tbz.Size = new System.Drawing.Size(49, 19);
            this.tbz.TabIndex = 7;
            this.tbz.Text = "0";
            // 
            // tby
            // 
            this.tby.Location = new System.Drawing.Point(105, 12);
            this.tby.Name = "tby";
            this.tby.Size = new System.Drawing.Size(49, 19);
            this.tby.TabIndex = 6;
            this.tby.Text = "0";
            // 
            // tbx
            // 
            this.tbx.Location = new System.Drawing.Point(35, 12);
            this.tbx.Name = "tbx";
            this.tbx.Size = new System.Drawing.Size(49, 19);
            this.tbx.TabIndex = 9;
            this.tbx.Text = "0";
            // 
            // tbR
            // 
            this.tbR.Location = new System.Drawing.Point(91, 43);
            this.tbR.Name = "tbR";
            this.tbR.Size = new System.Drawing.Size(119, 19);
            this.tbR.TabIndex = 8;
            this.tbR.Text = "20";
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(105, 144);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(149, 24);
            this.button3.TabIndex = 17;
            this.button3.Text = "continuous calc";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(306, 28);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(127, 48);
            this.button4.TabIndex = 19;
            this.button4.Text = "calc sphere";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // tbLargeR
            // 
            this.tbLargeR.Location = new System.Drawing.Point(321, 92);
            this.tbLargeR.Name = "tbLargeR";
            this.tbLargeR.Size = new System.Drawing.Size(49, 19);
            this.tbLargeR.TabIndex = 9;
            this.tbLargeR.Text = "40";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(304, 92);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(13, 12);
            this.label6.TabIndex = 11;
            this.label6.Text = "R";
            // 
            // button5
            // 
            this.button5.Location = new System.Drawing.Point(386, 92);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(127, 48);
            this.button5.TabIndex = 19;
            this.button5.Text = "exhaustive calc sphere";
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // CountRateForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(578, 262);
            this.Controls.Add(this.button5);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.tbAns);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tbH);
            this.Controls.Add(this.tbz);
            this.Controls.Add(this.tby);
            this.Controls.Add(this.tbLargeR);
            this.Controls.Add(this.tbx);
            this.Controls.Add(this.tbR);
            this.Name = "CountRateForm";
            this.Text = "CountRateForm";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Shared by every calculation through rand360. The fixed seed makes runs repeatable, but a
        /// result depends on how many samples earlier clicks have already drawn.
        /// </summary>
        Random rand = new Random(123);
        public CountRateForm()
        {
            InitializeComponent();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            double r = double.Parse(tbR.Text);
            double h = double.Parse(tbH.Text);
            double x = double.Parse(tbx.Text);
            double y = double.Parse(tby.Text);
            double z = double.Parse(tbz.Text);
            // With the default text (r 20, h 10, point at the origin), this shows about 0.447, the
            // share of directions with |z| < 1/sqrt(5).
            double ans = calcSylinder(x, y, z, r, h).Item1;
            tbAns.Text = string.Format("{0}", ans);
        }

        private void button4_Click(object sender, EventArgs e)
        {
            double r = double.Parse(tbR.Text);
            double R = double.Parse(tbLargeR.Text);
            double x = double.Parse(tbx.Text);
            double y = double.Parse(tby.Text);
            double z = double.Parse(tbz.Text);
            double ans = calcSphere(x, y, z, R, r).Item1;
            tbAns.Text = string.Format("{0}", ans);
        }

        private void button3_Click(object sender, EventArgs e)
        {
            //円柱の中心から一定距離の標本点に対して
            //円柱の中心から円柱壁をみた立体角を逐一出力し 瞬間にCBして結果をペーストする

            double r = double.Parse(tbR.Text);
            double x = double.Parse(tbx.Text);
            double y = double.Parse(tby.Text);
            double z = double.Parse(tbz.Text);
            string ans = string.Empty;
            // At h = 0 the band (-0, 0) is empty, so the first line always shows 0.
            for (double h = 0; h < 100; h++)
            {
                double a = calcSylinder(x, y, z, r, h).Item1;
                ans += string.Format("{0}\t{1}\r\n", h, a);
            }
            Clipboard.SetText(ans);
            MessageBox.Show("set to clipboard");
        }

        private void button2_Click(object sender, EventArgs e)
        {
            //画像化する

            double hosei = 2;
            double R = double.Parse(tbR.Text);
            double H = double.Parse(tbH.Text);

            List<double> ans = new List<double>();
            List<double> ans_outside = new List<double>();
            int height = 1000;
            int row = 100;
            int col = 100;
            for (int z = 0; z < height; z++)
            {
                for (int y = 0; y < row; y++)
                {
                    for (int x = 0; x < col; x++)
                    {
                        if (y != row / 2)
                        { ans.Add(0); ans_outside.Add(0); continue; }
                        // Grid index maps to coordinates by subtracting the centre index and
                        // dividing by hosei: x from 0..99 gives -25..24.5 and z from 0..999 gives
                        // -250..249.5. Only y = 50 reaches here, so iy is always 0.
                        double ix = (x - row / 2) / hosei;
                        double iy = (y - row / 2) / hosei;
                        double iz = (z - height / 2) / hosei;

                        // Points farther than R from the z axis are stored as 0 without sampling.
                        // Each point that is sampled costs 100000 draws.
                        if (ix * ix + iy * iy <= R * R)
                        {
                            var a = calcSylinder(ix, iy, iz, R, H);
                            ans.Add(a.Item1);
                            ans_outside.Add(a.Item2);
                        }
                        else
                        { ans.Add(0); ans_outside.Add(0); }
                    }
                }
            }

            // The lists are filled with x varying fastest, then y, then z, and are copied into Vd
            // in that same order.
            Volume v = new Volume(row, col, height, 1, 1, 1, 1);
            v.Fullpath = @"D:\a";
            for (int i = 0; i < ans.Count; i++)
            { v.Vd[i] = (float)ans[i]; }
            new ViewForm(new Volume[] { v }).Show();

            Volume v2 = new Volume(row, col, height, 1, 1, 1, 1);
            v2.Fullpath = @"D:\b";
            for (int i = 0; i < ans.Count; i++)
            { v2.Vd[i] = (float)ans_outside[i]; }
            new ViewForm(new Volume[] { v2 }).Show();
        }

        private void button5_Click(object sender, EventArgs e)
        {
            //画像化する

            double hosei = 1;
            double r = double.Parse(tbR.Text);
            double R = double.Parse(tbLargeR.Text);
            // With R 40 and r 20 this is sqrt(1200) ≈ 34.64. If r > R it is NaN, the iz <
            // capHeight test fails everywhere, and every voxel is 0.
            double capHeight = Math.Sqrt(R * R - r * r);

            List<double> ans = new List<double>();
            List<double> ans_outside = new List<double>();
            int height = 100;
            int row = 100;
            int col = 100;
            for (int z = 0; z < height; z++)
            {
                for (int y = 0; y < row; y++)
                {
                    for (int x = 0; x < col; x++)
                    {
                        if (y != row / 2)
                        { ans.Add(0); ans_outside.Add(0); continue; }
                        double ix = (x - row / 2) / hosei;
                        double iy = (y - row / 2) / hosei;
                        double iz = (z - height / 2) / hosei;

                        if (ix * ix + iy * iy + iz * iz < R * R && iz < capHeight)
                        {
                            var a = calcSphere(ix, iy, iz, R, r);
                            ans.Add(a.Item1);
                            ans_outside.Add(a.Item2);
                        }
                        else
                        { ans.Add(0); ans_outside.Add(0); }
                    }
                }
            }

            Volume v = new Volume(row, col, height, 1, 1, 1, 1);
            v.Fullpath = @"D:\a";
            for (int i = 0; i < ans.Count; i++)
            { v.Vd[i] = (float)ans[i]; }
            new ViewForm(new Volume[] { v }).Show();

            Volume v2 = new Volume(row, col, height, 1, 1, 1, 1);
            v2.Fullpath = @"D:\b";
            for (int i = 0; i < ans.Count; i++)
            { v2.Vd[i] = (float)ans_outside[i]; }
            new ViewForm(new Volume[] { v2 }).Show();
        }

        private Tuple<double, double> calcSylinder(
            double x1, double y1, double z1, //円柱の中心からの距離
            double r, //円柱カーネルの半径
            double h //円柱カーネルの高さ
            )
        {
            int inside = 0;
            int outside = 0;
            // With 100000 samples the standard error of a fraction p is sqrt(p(1-p)/100000), about
            // 0.0016 at p = 0.447.
            int sampleCount = 100000;
            for (int i = 0; i < sampleCount; i++)
            {
                double x, y, z;
                rand360(out x, out y, out z); //単位球殻から一様サンプリング

                //d1=r, d2=hでの判定を行う
                var tmp11 = Math.Sqrt((r * r - x1 * x1) * y * y + 2 * x1 * x * y1 * y - x * x * y1 * y1 + r * r * x * x);
                // The two roots are the line parameters where the line through the point along the
                // sampled direction meets the wall x² + y² = r². For a point inside the wall ans11
                // lies behind the point and ans12 ahead of it.
                var tmp12 = y1 * y + x1 * x;
                double ans11 = -(tmp11 + tmp12) / (y * y + x * x);
                double ans12 = (tmp11 - tmp12) / (y * y + x * x);

                // Heights of the two wall crossings. From the origin with r 20 they are
                // ±20z/sqrt(1-z²), so both fall inside (-10, 10) for h 10 exactly when |z| <
                // 0.447.
                double ans21 = z1 + ans11 * z;
                double ans22 = z1 + ans12 * z;

                // Item1 counts lines whose two crossings both lie within the band, and Item2
                // counts those with exactly one inside. Lines with neither crossing inside, or
                // with NaN roots from a point outside the wall, add to neither, so the two
                // fractions can sum to less than 1.
                if (-h < ans21 && ans21 < h && -h < ans22 && ans22 < h) { inside++; }
                else
                {
                    if (-h < ans21 && ans21 < h) { if (-h < ans22 && ans22 < h) { } else { outside++; continue; } }
                    if (-h < ans22 && ans22 < h) { if (-h < ans21 && ans21 < h) { } else { outside++; continue; } }
                }
            }
            return new Tuple<double, double>((double)inside / sampleCount, (double)outside / sampleCount);
        }

        private Tuple<double, double> calcSphere(
            double x1, double y1, double z1, //球の中心からの距離
            double R,
            double r
            )
        {
            // Example: at the origin with R 40 and r 20, the disk is seen at a half-angle of 30°,
            // so Item2 is about (1 - cos 30°)/2 ≈ 0.067.
            int inside = 0, outside = 0;
            int sampleCount = 100000;
            for (int i = 0; i < sampleCount; i++)
            {
                double x, y, z;
                rand360(out x, out y, out z); //単位球殻から一様サンプリング

                // Line parameter where the direction meets the plane z = sqrt(R²-r²). A negative
                // one is a crossing behind the point, which the direction never reaches.
                double capDistance = (Math.Sqrt(R * R - r * r) - z1) / z;
                double d_x = x1 + capDistance * x;
                double d_y = y1 + capDistance * y;

                // A forward crossing within radius r of the axis counts as outside. Every sample
                // lands in exactly one count, so Item1 + Item2 = 1.
                if (capDistance > 0 && d_x * d_x + d_y * d_y < r * r) { outside++; }
                else { inside++; }
            }
            return new Tuple<double, double>((double)inside / sampleCount, (double)outside / sampleCount);
        }

        /// <summary>
        /// z uniform on [-1, 1) with an independent uniform angle gives a point spread uniformly
        /// over the unit sphere (Archimedes' hat-box result), and the returned vector always has
        /// length 1.
        /// </summary>
        private void rand360(out double x, out double y, out double z)
        {
            z = rand.NextDouble() * 2 - 1;
            double angle = rand.NextDouble() * Math.PI * 2;
            x = Math.Sqrt(1 - z * z) * Math.Cos(angle);
            y = Math.Sqrt(1 - z * z) * Math.Sin(angle);
        }
    }
}
