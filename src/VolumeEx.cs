/*
 * Pairs a Volume with its display settings: a Min–Max value window, which defaults to 0 to 10, and
 * a color table loaded by name from the CLUT directory.
 */
using System;
using System.Drawing;

namespace Valvivio.Vallerix
{
    public class VolumeEx
    {
        public Volume Vol;
        private int currentHistoryNumber=0;
        public double
            Min,Max=10;
        public Color[] ColorTable;
        public string ColorTableName;

        public VolumeEx(Volume newMatrix)
        {
            Vol = newMatrix;
        }
        public void Replace(Volume newMatrix)
        {
            Vol = newMatrix;
        }

        public VolumeEx Clone()
        {
            // ColorTable is the same array in both objects, so changes to its elements show in
            // both.
            VolumeEx _data = new VolumeEx(Vol);
            _data.Max = this.Max;
            _data.Min = this.Min;
            _data.ColorTable = this.ColorTable;
            _data.ColorTableName = this.ColorTableName;
            return _data;
        }

        public bool Undo()
        {
            // Returns false, changing nothing, while the counter is at 0.
            if (currentHistoryNumber > 0)
            {
                currentHistoryNumber--;
                return true;
            }
            else
            {
                return false;
            }
        }

        public void SetColorTable(string name)
        {
            // Names ending in .csv (case-sensitive) load through the CSV loader, and any other
            // name goes to the bitmap loader. The name is stored only after the load returns.
            if (name.EndsWith(".csv"))
            {
                ColorTable = PRALib.LoadClutCsv(Constants.ClutDir + name);
            }
            else
            {
                ColorTable = PRALib.LoadClutBmp(Constants.ClutDir + name);
            }
            ColorTableName = name;
        }
    }
}
