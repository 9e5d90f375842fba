using System.Drawing;
using System.Linq;

namespace Valvivio.Vallerix
{
    /// <summary>
    /// One layer's display window, colour table and blend weight. MprPanel and MipPanel draw a
    /// value v with table entry (int)((v - Min) * Constant), clamped to the table.
    /// </summary>
    public class VolumeDisplayInfo
    {
        public double Min, Max, Weight, Constant;
        /// <summary>
        /// The channels of ColorTable, 0 to 255 per entry, as Init last built them.
        /// </summary>
        public double[] R, G, B;
        public Color[] ColorTable { get; set; }

        /// <summary>
        /// Rebuilds Constant and R, G, B from the window and ColorTable, so edits to either show
        /// at the next render. The table spans Min to Max in equal steps: with 256 entries and a
        /// window of 0 to 6, a value of 3 takes entry 128.
        /// </summary>
        public void Init()
        {
            Constant = ColorTable.Length / (Max - Min);
            R = ColorTable.Select(c => (double)c.R).ToArray();
            G = ColorTable.Select(c => (double)c.G).ToArray();
            B = ColorTable.Select(c => (double)c.B).ToArray();
        }

        public void SetParams(double max, double min, double weight)
        {
            Max = max;
            Min = min;
            Weight = weight;
        }

        /// <summary>
        /// name is relative to Constants.ClutDir; names ending in ".csv" load as CSV, all others
        /// as bitmaps, as VolumeEx does.
        /// </summary>
        public void SetColorTable(string name)
        {
            if (name.EndsWith(".csv"))
            {
                ColorTable = PRALib.LoadClutCsv(Constants.ClutDir + name);
            }
            else
            {
                ColorTable = PRALib.LoadClutBmp(Constants.ClutDir + name);
            }
        }

        /// <summary>
        /// A table of 2n entries for label volumes shown over 0 to 2n, where entry i is label i:
        /// 0 is black, 1 to n-1 green and n and above (the tumour bit n set) red.
        /// </summary>
        public void SetTricolorTable(int n)
        {
            ColorTable = new Color[n * 2];
            for (int i = 0; i < ColorTable.Length; i++)
            {
                if (i == 0) ColorTable[i] = Color.Black;
                else if (i < n) ColorTable[i] = Color.FromArgb(0, 255, 0);
                else ColorTable[i] = Color.FromArgb(255, 0, 0);
            }
        }
    }
}
