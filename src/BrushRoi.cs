/*
 * Holds a per-voxel byte mask sized to a Volume's Length, with constants for the Inside, Outside
 * and Forbidden values, and writes the mask to a file as run-length pairs.
 */
using System.IO;

namespace Valvivio.Vallerix
{
    /// <summary>
    /// BrushRoi functions.
    /// </summary>
    class BrushRoi
    {
        public const byte Inside = 1;
        public const byte Outside = 0;
        public const byte Forbidden = 2;
        /// <summary>
        /// One byte per voxel. It stays null after the parameterless constructor, and both Clear
        /// and SaveRetired then throw.
        /// </summary>
        public byte[] V;

        public BrushRoi() { }
        public BrushRoi(Volume matrix) { V = new byte[matrix.Length]; }
        public void Clear()
        {
            for (int i = 0; i < V.Length; i++)
                V[i] = 0;
        }

        public void SaveRetired(string fullpath)
        {
            using (var fs = new FileStream(fullpath, FileMode.Create))
            {
                var bw = new BinaryWriter(fs);

                // Each run is written as two 4-byte ints, the value and then its length: V =
                // {0,0,1} writes (0,2) then (1,1). An empty V throws on the first read of V[0].
                int offset = 0, count;
                do
                {
                    count = 0;
                    int v = V[offset]; //先頭の値を取得する
                    //終端に達した or offsetとoffset+1のデータに差がある => その地点が区切りになる。
                    while (offset < V.Length && V[offset] == v)
                    {
                        offset++; count++;
                    }
                    bw.Write(v);
                    bw.Write(count);
                } while (offset != V.Length);
            }
        }
    }
}
