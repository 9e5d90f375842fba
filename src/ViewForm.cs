using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Valvivio.Vallerix
{
    /// <summary>
    /// The plain volume viewer: one slice of each volume at a time, side by side in array order,
    /// in grey from the volume's minimum to its maximum.
    /// </summary>
    public class ViewForm : Form
    {
        Volume[] vols;
        MprPanel[] panels;
        int[] frames;

        public ViewForm(Volume v) : this(new Volume[] { v })
        {
        }

        public ViewForm(Volume[] vs)
        {
            vols = vs;
            panels = new MprPanel[vs.Length];
            frames = new int[vs.Length];
            var table = new TableLayoutPanel();
            table.Dock = DockStyle.Fill;
            table.ColumnCount = vs.Length;
            table.RowCount = 2;
            table.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            Color[] grey = Enumerable.Range(0, 256).Select(g => Color.FromArgb(g, g, g)).ToArray();
            for (int i = 0; i < vs.Length; i++)
            {
                int n = i;
                table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f / vs.Length));
                // A volume that could not be read has no voxels; its column stays empty.
                if (vs[i].Vd == null) continue;
                var p = new MprPanel();
                p.Dock = DockStyle.Fill;
                p.CrosslineCircleVisible = false;
                p.EllipsoidsVisible = false;
                p.Type = MprPanel.Types.Axial;
                float min = vs[i].Vd.Min();
                p.SetVolume(frameOf(vs[i], 0, min));
                p.DisplayInfos = new VolumeDisplayInfo[] { new VolumeDisplayInfo() };
                p.DisplayInfos[0].ColorTable = grey;
                p.DisplayInfos[0].SetParams(vs[i].Vd.Max(), min, 1);
                // With LargeChange 1 the bar reaches Maximum, the last slice.
                p.Scrollbar.LargeChange = 1;
                p.Scrollbar.Maximum = vs[i].Nz - 1;
                p.Scrollbar.Value = vs[i].Nz / 2;
                p.Scrollbar.ValueChanged += (o, e) => draw(n);
                p.Paint += (o, e) => draw(n);
                p.SizeChanged += (o, e) => p.Invalidate();
                table.Controls.Add(p, i, 0);
                panels[i] = p;
                if (vs[i].Nf > 1)
                {
                    var fb = new HScrollBar();
                    fb.Dock = DockStyle.Fill;
                    fb.LargeChange = 1;
                    fb.Maximum = vs[i].Nf - 1;
                    fb.ValueChanged += (o, e) =>
                    {
                        frames[n] = fb.Value;
                        p.SetVolume(frameOf(vols[n], fb.Value, min));
                        draw(n);
                    };
                    table.Controls.Add(fb, i, 1);
                }
            }
            Controls.Add(table);
            Text = string.Join("  ", vs.Select(v => v.Fullpath));
            if (Config.ViewFormIsMaximumAtFirst)
            {
                WindowState = FormWindowState.Maximized;
            }
            else
            {
                StartPosition = FormStartPosition.Manual;
                Location = new Point(Config.ViewFormLeftTopX, Config.ViewFormLeftTopY);
                Size = new Size(Config.ViewFormWidth, Config.ViewFormHeight);
            }
        }

        /// <summary>
        /// MprPanel draws frame 0 in real coordinates, so it gets the chosen frame with axes along
        /// the matrix: slices show as stored, whatever the volume's own orientation. Around the
        /// matrix it shows min, the bottom of the window.
        /// </summary>
        private static Volume frameOf(Volume v, int f, float min)
        {
            Volume d;
            if (v.Nf > 1)
            {
                d = v.TrimF(f, 1);
            }
            else
            {
                d = v.CloneWithoutVd();
                d.Vd = v.Vd;
            }
            d.Position = new D3(0, 0, 0);
            d.Vx = new D3(v.Px, 0, 0);
            d.Vy = new D3(0, v.Py, 0);
            d.Vz = new D3(0, 0, v.Pz);
            d.OutOfMatrix = min;
            return d;
        }

        /// <summary>
        /// Fits the slice into the panel beside its scrollbar and draws it.
        /// </summary>
        private void draw(int i)
        {
            MprPanel p = panels[i];
            Volume v = vols[i];
            int w = p.Width - 2 * p.Scrollbar.Width;
            if (w <= 0 || p.Height <= 0)
            {
                return;
            }
            double s = Math.Max(v.Nx * v.Px / w, v.Ny * v.Py / p.Height);
            p.SetVectors(new D3(s, 0, 0), new D3(0, s, 0), new D3(0, 0, v.Pz));
            p.FovCenter = new D3((v.Nx - 1) * v.Px / 2, (v.Ny - 1) * v.Py / 2, p.Scrollbar.Value * v.Pz);
            p.LeftTopTexts.Clear();
            p.LeftTopTexts.Add("Slice " + p.Scrollbar.Value + "/" + v.Nz);
            if (v.Nf > 1)
            {
                p.LeftTopTexts.Add("Frame " + frames[i] + "/" + v.Nf);
            }
            p.DrawFull();
        }
    }
}
