// Stand-in for the NEUROSTAT image files that the outside programs coreg.exe and coregimg.exe
// read and write: a text .hdr of "key :=value" lines and a raw little-endian .img (signed 16-bit
// scaled by "pixel scaling value" / 32700, or 32-bit float), as Volume.SaveAsNeurostat writes them.
using System;
using System.IO;

namespace NeurostatStandIn
{
    class NeurostatImage
    {
        public int Nx, Ny, Nz;
        public float Px, Py, Pz;
        public float[] Vd;

        public static NeurostatImage Read(string imgPath)
        {
            NeurostatImage im = new NeurostatImage();
            bool isShort = true;
            float scale = 1;
            foreach (string line in File.ReadAllLines(Path.ChangeExtension(imgPath, ".hdr")))
            {
                string[] kv = line.Split(new string[] { ":=" }, StringSplitOptions.None);
                if (kv.Length != 2) continue;
                string k = kv[0], v = kv[1].Trim();
                if (k.Contains("matrix size [1]")) im.Nx = int.Parse(v);
                if (k.Contains("matrix size [2]")) im.Ny = int.Parse(v);
                if (k.Contains("number of slices")) im.Nz = int.Parse(v);
                if (k.Contains("number format")) isShort = v == "signed integer";
                if (k.Contains("scaling factor (mm/pixel) [1]")) im.Px = float.Parse(v);
                if (k.Contains("scaling factor (mm/pixel) [2]")) im.Py = float.Parse(v);
                if (k.Contains("slice thickness (mm/pixel)")) im.Pz = float.Parse(v);
                if (k.Contains("pixel scaling value")) scale = float.Parse(v) / 32700;
            }
            byte[] b = File.ReadAllBytes(imgPath);
            im.Vd = new float[im.Nx * im.Ny * im.Nz];
            for (int i = 0; i < im.Vd.Length; i++)
            {
                im.Vd[i] = isShort ? BitConverter.ToInt16(b, i * 2) * scale : BitConverter.ToSingle(b, i * 4);
            }
            return im;
        }

        /// <summary>
        /// Writes the image as floats with a header in the same form.
        /// </summary>
        public void Write(string pathWithoutExt)
        {
            using (StreamWriter sw = new StreamWriter(pathWithoutExt + ".hdr", false))
            {
                sw.WriteLine("!data offset in bytes :=0");
                sw.WriteLine("!imagedata byte order :=LITTLEENDIAN");
                sw.WriteLine("!matrix size [1] :=" + Nx);
                sw.WriteLine("!matrix size [2] :=" + Ny);
                sw.WriteLine("!data format :=3");
                sw.WriteLine("!number format :=floating point");
                sw.WriteLine("!number of bytes per pixel :=4");
                sw.WriteLine("scaling factor (mm/pixel) [1] :=" + Px);
                sw.WriteLine("scaling factor (mm/pixel) [2] :=" + Py);
                sw.WriteLine("!pixel scaling value :=32700");
                sw.WriteLine("!number of slices :=" + Nz);
                sw.WriteLine("!slice thickness (mm/pixel) :=" + Pz);
                sw.WriteLine("!END OF HEADER:=");
            }
            using (BinaryWriter bw = new BinaryWriter(new FileStream(pathWithoutExt + ".img", FileMode.Create, FileAccess.Write)))
            {
                foreach (float f in Vd) bw.Write(f);
            }
        }

        public float GetVal(int x, int y, int z)
        {
            if (x < 0 || x >= Nx || y < 0 || y >= Ny || z < 0 || z >= Nz) return 0;
            return Vd[Nx * (Ny * z + y) + x];
        }

        /// <summary>
        /// Centre of gravity of the positive values, in voxels (a resliced image holds a large
        /// negative value outside its source).
        /// </summary>
        public double[] GravityCenter()
        {
            double sx = 0, sy = 0, sz = 0, s = 0;
            for (int z = 0; z < Nz; z++)
                for (int y = 0; y < Ny; y++)
                    for (int x = 0; x < Nx; x++)
                    {
                        float v = Math.Max(GetVal(x, y, z), 0);
                        sx += v * x; sy += v * y; sz += v * z; s += v;
                    }
            return new double[] { sx / s, sy / s, sz / s };
        }
    }
}
