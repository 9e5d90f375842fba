/*
 * Loads voxel images from many file formats into one float array with a shared header, transforms
 * and samples them, and writes them back out in several formats. The private read() pulls the file
 * into BA and picks a format reader by file name, extension or magic bytes. Each reader fills the
 * header fields, the sizes Nx, Ny, Nz, Nf and the voxel array Vd, and BA is then released. Voxels
 * are laid out x fastest, then y, z and frame, and every accessor, filter and saver depends on
 * that order. Many operations return a new Volume built by CloneWithoutVd, while Clear, Multiply,
 * Normalize and the readers change this instance. The save methods reuse BA and the BigEndian flag
 * as a scratch buffer filled through the put helpers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using System.Text.RegularExpressions;

namespace Valvivio.Vallerix
    {
    /// <summary>
    /// Holds one image as a flat float array plus the header needed to place it in space and
    /// describe the study. Placement uses Position and the step vectors Vx, Vy, Vz. Spacing is kept
    /// twice, as Px, Py, Pz and as the lengths of Vx, Vy, Vz, and read() reports when the two
    /// disagree.
    /// </summary>
    public class Volume
    {
        /// <summary>
        /// Raw bytes of the file being read or written. Readers decode from it through getShort,
        /// getInt, getFloat and getString, which obey BigEndian, and savers fill it through put
        /// before writing it out. read() sets it to null once a format has been recognised.
        /// </summary>
        private byte[] BA;
        /// <summary>
        /// Byte order used by the get and put helpers. Each reader and saver sets it before
        /// touching BA, so afterwards it reflects the last file read or written.
        /// </summary>
        public bool BigEndian;
        public int BirthDate;
        public float BodyWeight;
        /// <summary>
        /// Returned by GetVal2 for coordinates outside the matrix, so Gaussian2D sees this value
        /// beyond the edges; SaveTVD also writes it into the header.
        /// </summary>
        public float DefaultValue;
        /// <summary>
        /// GetCorrectedDosage accepts only values that start with ADMIN or START and throws on
        /// anything else.
        /// </summary>
        public string DecayCorrection = "START";
        public float Dosage;
        public int DoseStartTime;
        public string FileType;
        /// <summary>
        /// Frame timing in milliseconds, one entry per frame: the TVD and PRA headers label them
        /// msec, and ToString divides by 1000 to show seconds. The default one-element arrays fit a
        /// volume whose Nf is 1.
        /// </summary>
        public double[] FrameDuration = new double[1];
        public double[] FrameStartTime = new double[1];
        public string Fullpath;
        public string IsotopeName = "Radioisotope";
        public float IsotopeHalflife;
        public string Modality = "";
        public int Nf = 1;
        public int Nx;
        public int Ny;
        public int Nz;
        public string Nickname = "";
        /// <summary>
        /// Returned by the bounds-checked GetVal for any coordinate outside the matrix.
        /// CalcBilinearStandard, Median3 and the Trim methods can carry it into their results near
        /// or beyond the edges.
        /// </summary>
        public float OutOfMatrix = -100000000000f;
        public double PhilipsFactor;
        public string PatientID = "UnknownID";
        public string PatientName = "Anonymous";
        public string PatientSex = "O";
        public string PatientAge = "";
        /// <summary>
        /// Real coordinate of voxel (0,0,0). ToRealCoord adds x*Vx + y*Vy + z*Vz to it, and
        /// ToMatrixCoord inverts that.
        /// </summary>
        public D3 Position = new D3(0, 0, 0);
        public double Px, Py, Pz;
        public string Tracer = "";
        public int ScanStartTime;
        public string Scanner;
        public string StudyDescription = "";
        public string Unit = "undefined";
        /// <summary>
        /// Values are stored frame-major, index = x + Nx*(y + Ny*(z + Nz*f)), so the length is
        /// Nx*Ny*Nz*Nf. Readers and CreateBlankVd size it from the dimension fields, which must
        /// therefore be set first.
        /// </summary>
        public float[] Vd; //VoxelData
        public D3 Vx, Vy, Vz;
        /// <summary>
        /// Code page 932 encoding, used for every header string read or written and for counting
        /// header bytes. Header lengths are therefore bytes in this encoding, not characters.
        /// </summary>
        public Encoding Enc = Encoding.GetEncoding(932);

        /// <summary>
        /// Creates a zero-filled volume of the given size with spacing defaulting to 1. Vx, Vy and
        /// Vz are not assigned here, so geometry calls such as ToRealCoord need them set
        /// afterwards.
        /// </summary>
        public Volume(int nx, int ny, int nz, int nf = 1, double px = 1.0, double py = 1.0, double pz = 1.0)
            {
            Nx = nx;
            Ny = ny;
            Nz = nz;
            Nf = nf;
            Px = px;
            Py = py;
            Pz = pz;
            CreateBlankVd();
            }

        /// <summary>
        /// Zeroes the voxels in place, keeping the array and all header fields.
        /// </summary>
        public void Clear()
            {
            for(int i = 0; i < Length; i++)
                {
                Vd[i] = 0;
                }
            }

        /// <summary>
        /// Replaces Vd with a new zeroed array sized from the current Nx, Ny, Nz and Nf, so callers
        /// must change those fields first. Returning this allows chaining, as in Gaussian3D. An
        /// out-of-memory failure is reported through PRAMain.Report and then thrown again.
        /// </summary>
        public Volume CreateBlankVd()
            {
            try
                {
                Vd = new float[Nx * Ny * Nz * Nf];
                }
            catch(OutOfMemoryException e)
                {
                PRAMain.Report("Out of Memory Exception Occured.");
                throw e;
                }
            return this;
            }

        /// <summary>
        /// Reads and decodes the file at once; byteslimit caps how many bytes are read, and 0 means
        /// the whole file. FileType becomes "Unknown" when no reader matches, and
        /// "ImgWithoutHdrError" when an .img has no .hdr.
        /// </summary>
        public Volume(string filename, int byteslimit = 0)
            {
            this.Fullpath = filename;
            read(byteslimit);
            }

        /// <summary>
        /// Coordinates go through GetVdAddress, which clamps them, so an out-of-range write lands
        /// on the nearest edge voxel instead of throwing.
        /// </summary>
        public void SetVal(int x, int y, int z, int frame, float data)
            {
            SetVal(GetVdAddress(x, y, z, frame), data);
            }

        /// <summary>
        /// Writes at a flat index with no range check; an index outside Vd throws
        /// IndexOutOfRangeException.
        /// </summary>
        public void SetVal(int address, float data)
            {
            Vd[address] = data;
            }

        public void SetVal(I3 p, int frame, float data)
            {
            SetVal(GetVdAddress(p.X, p.Y, p.Z, frame), data);
            }

        /// <summary>
        /// Rounds each coordinate by adding 0.5 and truncating, so (2.4, 2.6, 0.5) becomes (2, 3,
        /// 1). The result is then clamped like the other overloads.
        /// </summary>
        public void SetVal(D3 p, int frame, float data)
            {
            SetVal(GetVdAddress((int)(p.X + 0.5), (int)(p.Y + 0.5), (int)(p.Z + 0.5), frame), data);
            }

        public float GetVal(int address)
            {
            return Vd[address];
            }

        /// <summary>
        /// Bounds-checked read: any coordinate outside 0..N-1 on its axis, frame included, yields
        /// OutOfMatrix. Worked address for Nx=4, Ny=3, Nz=2 at (1,2,1) in frame 1: Nz*f+z is 3,
        /// times Ny is 9, plus y is 11, times Nx is 44, and plus x gives 45.
        /// </summary>
        public float GetVal(int x, int y, int z, int f)
            {
            if(x < 0 || x >= Nx || y < 0 || y >= Ny || z < 0 || z >= Nz || f < 0 || f >= Nf)
                {
                return OutOfMatrix;
                }
            return Vd[Nx * ((Ny * (Nz * f + z)) + y) + x];
            }

        /// <summary>
        /// Uses the same address as GetVal, but out-of-range reads return DefaultValue, which
        /// callers can set, instead of OutOfMatrix.
        /// </summary>
        public float GetVal2(int x, int y, int z, int f)
            {
            if(f >= 0 && f < Nf && x >= 0 && x < Nx && y >= 0 && y < Ny && z >= 0 && z < Nz)
                {
                return Vd[Nx * ((Ny * (Nz * f + z)) + y) + x];
                }
            return DefaultValue;
            }

        public float GetVal(I3 p3, int frame = 0)
            {
            return GetVal(p3.X, p3.Y, p3.Z, frame);
            }

        /// <summary>
        /// Samples every point the ROI yields from GetAllPoint, in that order, in the given frame.
        /// Out-of-matrix points give OutOfMatrix.
        /// </summary>
        public float[] GetValues(Roi r, int frame)
            {
            return r.GetAllPoint().ToList().ConvertAll(p => GetVal(p.X, p.Y, p.Z, frame)).ToArray();
            }

        public float[] GetValues(List<I3> points, int frame)
            {
            return points.ConvertAll(p => GetVal(p.X, p.Y, p.Z, frame)).ToArray();
            }

        /// <summary>
        /// Maximum over all frames, taken by PRALib.Max over the whole array.
        /// </summary>
        public float GetMaxVal()
            {
            return PRALib.Max(Vd);
            }

        /// <summary>
        /// Fills BA with up to byteslimit bytes in 10,000,000-byte chunks, reporting progress after
        /// each chunk. The array always has the full file length, so bytes past the limit stay
        /// zero.
        /// </summary>
        private void read(long byteslimit)
            {
            PRAMain.Report("Loading file to RAM: " + Fullpath);

            using(FileStream fs = new FileStream(Fullpath, FileMode.Open, FileAccess.Read))
                {
                BA = new byte[fs.Length];

                // A limit of 0, or one larger than the file, means the whole file is read.
                if(byteslimit == 0 || byteslimit > fs.Length)
                    {
                    byteslimit = fs.Length;
                    }
                int chunk = 10000000;
                for(int c = 0; c < byteslimit; c += chunk)
                    {
                    var size = Math.Min(chunk, (int)byteslimit - c);
                    fs.Read(BA, c, size);
                    PRAMain.Report(string.Format("{0:0.0}/{1:0.0} MBytes loaded.", (c + size) / 1000000.0, fs.Length / 1000000.0));
                    }
                }


            //ファイルの種類を判定
            string filename = Path.GetFileNameWithoutExtension(Fullpath);
            string ext = Path.GetExtension(Fullpath);
            // Rule-table patterns are matched against the file name with its extension but without
            // the directory.
            string coreext = Path.GetFileName(Fullpath);

            // Formats are tried in a fixed order and the first match wins. The order is: a name
            // matching any regular expression in column 0 of the rule table, then the extensions
            // .nii, .img and .xml, then magic text at known offsets, and last a file whose first
            // four bytes are all zero. The length tests before the offset checks keep getString
            // inside BA.
            if(PRALib.ReadTextTable(Constants.RenrizaFileRuleCsv, ',').Exists(x => new Regex(x[0]).IsMatch(coreext)))
                {
                readRenrizaFile(coreext);
                }
            else if(ext == ".nii")
                {
                readNii();
                }
            else if(ext == ".img")
                {
                readImg();
                }
            else if(ext == ".xml")
                {
                readXifDir();
                }
            else if(BA.Length > 414 && getString(402, 12) == "GCA-9300A/DI")
                {
                readGca();
                }
            else if(getString(0, 7) == "MATRIX7")
                {
                readEcat7();
                }
            else if(getString(0, 10) == "PRAFORMAT1")
                {
                readPRA();
                }
            else if(getString(0, 7) == "HUNM1.0")
                {
                readHUNM();
                }
            else if(getString(0, 6) == "TVD1.0")
                {
                readTVD();
                }
            else if(BA.Length > 132 && getString(128, 4) == "DICM")
                {
                readDicom();
                }
            else if(BA.Length > 4 && BA[0] + BA[1] + BA[2] + BA[3] == 0)
                {
                readDrView();
                }
            else
                {
                PRAMain.Report("Unknown file type.");
                FileType = "Unknown";
                // An unknown file returns here, before the geometry check and before BA is
                // released.
                return;
                }

            //右手系基底のVxyzに0が含まれていたら不正。左手系にしたいが座標の取り違えを起こしているのでハックで対応
            if(Vx == D3.O || Vy == D3.O || Vz == D3.O)
                {
                // When any step vector equals D3.O after decoding, all three are rebuilt
                // axis-aligned from Px, Py and Pz. This overrides any partial orientation a reader
                // did set.
                Vx = new D3(Px, 0, 0);
                Vy = new D3(0, Py, 0);
                Vz = new D3(0, 0, Pz);
                }

            // Only reports a mismatch between the spacing fields and the step-vector lengths;
            // nothing is corrected.
            comparePxyzVxyz();

            // Releases the file bytes once Vd holds the decoded image.
            BA = null;
            }

        /// <summary>
        /// Decodes a single DICOM file as a one-slice stack through BuildVolume along axis 2, so Pz
        /// falls back to 1 and this one file supplies the whole header.
        /// </summary>
        private void readDicom()
            {
            FileType = "DICOM";

            Dicom d = new Dicom(Fullpath, false, null);
            Volume V = Volume.BuildVolume(new List<Dicom> { d }, 2);
            // Takes over the built volume, voxels and header, keeping this file's path and type.
            foreach(var f in typeof(Volume).GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance))
                {
                // Only public instance fields are copied, so properties and the private BA keep
                // their values; BA still holds this file's bytes until read() clears it.
                if(f.Name != "Fullpath" && f.Name != "FileType")
                    {
                    f.SetValue(this, f.GetValue(V));
                    }
                }
            }

        /// <summary>
        /// Decodes a single-file NIfTI image. Header values sit at fixed offsets, and voxels start
        /// at vox_offset as 16-bit signed integers or 32-bit floats, each multiplied by scl_slope
        /// and offset by scl_inter.
        /// </summary>
        private void readNii()
            {
            BigEndian = false;
            // The header-size field must read 348. If it does not in little-endian order, the
            // order is flipped and tried again. A second failure is only reported, and decoding
            // continues in big-endian order.
            if(getInt(0) != 348)
                {
                BigEndian = !BigEndian;
                if(getInt(0) != 348)
                    {
                    PRAMain.Report("This file has .nii but does not begin with 0x15C, probably not a NIfTI file.");
                    }
                }

            PRAMain.Report("NIfTI format");

            Nx = getShort(42);
            Ny = getShort(44);
            Nz = getShort(46);
            Nf = getShort(48);
            // A zero fourth dimension, as in a plain 3-D file, still means one frame.
            if(Nf == 0) Nf = 1;

            short datatype = getShort(70);

            Px = getFloat(80);
            Py = getFloat(84);
            Pz = getFloat(88);

            // vox_offset is stored as a float and truncated to a byte offset.
            int voxOffset = (int)getFloat(108);
            float sclSlope = getFloat(112);
            // A scl_slope of 0 is taken as 1 so unscaled files keep their values. For example, a
            // stored short 120 with slope 0 and inter 5 becomes 125.
            if(sclSlope == 0) sclSlope = 1;
            float sclInter = getFloat(116);
            string descrip = getString(148, 80);
            short qform_code = getShort(254);
            float quaternion_b = getFloat(256);
            float quaternion_c = getFloat(260);
            float quaternion_d = getFloat(264);
            float qoffset_x = getFloat(268);
            float qoffset_y = getFloat(272);
            float qoffset_z = getFloat(276);

            //QForm
            // r11 r12 r13 qoffset_x
            // r21 r22 r23 qoffset_y
            // r31 r32 r33 qoffset_z

            float r11 = getFloat(280);
            float r12 = getFloat(284);
            float r13 = getFloat(288);
            float r14 = getFloat(292);
            float r21 = getFloat(296);
            float r22 = getFloat(300);
            float r23 = getFloat(304);
            float r24 = getFloat(308);
            float r31 = getFloat(312);
            float r32 = getFloat(316);
            float r33 = getFloat(320);
            float r34 = getFloat(324);
            string intent = getString(344, 4);

            //datatype 4: signed short, otherwise float
            int bytes = datatype == 4 ? 2 : 4;
            // Datatype 4 gives 2 bytes per voxel, and any other code is decoded as 4-byte floats.
            // The byte count is passed as a double so the product cannot overflow int before
            // checkDataLength compares it with the file length.
            checkDataLength(voxOffset + (double)Nx * Ny * Nz * Nf * bytes, BA.Length);
            Vd = new float[Nx * Ny * Nz * Nf];

            for(int i = 0; i < Vd.Length; i++)
                {
                // Voxels are decoded in file order, which already matches the x-fastest layout of
                // Vd.
                Vd[i] = (bytes == 2 ? getShort(voxOffset + i * 2) : getFloat(voxOffset + i * 4)) * sclSlope + sclInter;
                }

            //左右反転する必要があるかどうか
            if(qform_code > 0)
                {
                // With a qform present, each axis whose diagonal srow entry (offsets 280, 300,
                // 320) is positive is mirrored. Each Reverse call builds a whole new volume, but
                // only its Vd is kept, so ReverseZ's change to Vz and Position does not reach this
                // instance. SaveAsNifti writes -1 on all three diagonals, so its files read back
                // unmirrored.
                if(r11 > 0)
                    {
                    Vd = this.ReverseX().Vd;
                    }
                if(r22 > 0)
                    {
                    Vd = this.ReverseY().Vd;
                    }
                if(r33 > 0)
                    {
                    Vd = this.ReverseZ().Vd;
                    }
                }
            }

        /// <summary>
        /// Pairs the image bytes with a separate header file and decides between a binary Analyze
        /// header and a NEUROSTAT text header.
        /// </summary>
        private void readImg()
            {
            // The header path swaps the last three characters of the path for "hdr", so a.img
            // pairs with a.hdr in the same folder.
            string hdrfilename = Fullpath.Substring(0, Fullpath.Length - 3) + "hdr";
            FileInfo fi = new FileInfo(hdrfilename);
            if(!fi.Exists)
                {
                PRAMain.Report("Image file without hdr file");
                this.FileType = "ImgWithoutHdrError";
                return;
                }

            // The image bytes are kept aside in imgba while BA is reused for the header, because
            // the getters read only BA.
            byte[] imgba = BA;
            using(FileStream fs = new FileStream(hdrfilename, FileMode.Open, FileAccess.Read))
                {
                BA = new byte[fs.Length];
                //Read the source file into a byte array
                fs.Read(BA, 0, (int)fs.Length);
                }

            // An Analyze header starts with the integer 348 in either byte order, which also fixes
            // BigEndian for the voxels. Any other header is parsed as NEUROSTAT text.
            if(_getIntBE(0) == 348)
                {
                BigEndian = true;
                readAnalyze(imgba);
                }
            else if(_getIntLE(0) == 348)
                {
                BigEndian = false;
                readAnalyze(imgba);
                }
            else
                {
                readNeurostat(imgba);
                }
            }

        /// <summary>
        /// Parses the text header line by line as "key := value" pairs, matching keys by substring,
        /// then decodes imgba with the sizes and scale gathered.
        /// </summary>
        private void readNeurostat(byte[] imgba)
            {

            PRAMain.Report("NEUROSTAT format");
            FileType = "NEUROSTAT";

            bool isShort = true;
            // Without a pixel scaling line, each short is multiplied by 32700. With one, the
            // factor is that value divided by 32700, so 65.4 gives 0.002. SaveAsNeurostat writes
            // its slope times 32700 there, so this division restores the slope.
            float scaleFactor = 32700f;
            string hdrfilename =
                Fullpath.Substring(0, Fullpath.Length - 3) + "hdr";
            using(StreamReader sr = new StreamReader(hdrfilename))
                {

                while(!sr.EndOfStream)
                    {
                    string line = sr.ReadLine();
                    // Replacing ":=" with '$' before splitting turns each assignment into two
                    // parts; lines without one are skipped.
                    string[] buf = line.Replace(":=", "$").Split('$');
                    if(buf.Length < 2)
                        {
                        continue;
                        }
                    string a = buf[0].Trim();
                    string b = buf[1].Trim();
                    // BigEndian keeps its earlier value unless this line names the order.
                    if(a.Contains("imagedata byte order"))
                        {
                        BigEndian = b == "BIGENDIAN";
                        }
                    if(a.Contains("matrix size [1]"))
                        {
                        Nx = int.Parse(b);
                        }
                    if(a.Contains("matrix size [2]"))
                        {
                        Ny = int.Parse(b);
                        }
                    if(a.Contains("number of slices"))
                        {
                        Nz = int.Parse(b);
                        }
                    if(a.Contains("number format"))
                        {
                        // Any number format other than "signed integer" is decoded as 4-byte
                        // floats.
                        isShort = b == "signed integer";
                        }
                    if(a.Contains("scaling factor (mm/pixel) [1]"))
                        {
                        Px = float.Parse(b);
                        }
                    if(a.Contains("scaling factor (mm/pixel) [2]"))
                        {
                        Py = float.Parse(b);
                        }
                    if(a.Contains("pixel scaling value"))
                        {
                        scaleFactor = float.Parse(b) / 32700;
                        }
                    if(a.Contains("slice thickness (mm/pixel)"))
                        {
                        Pz = float.Parse(b);
                        }
                    }
                // The format carries no frames, so Nf is forced to 1.
                Nf = 1;
                }
            interpretImg(imgba, isShort, scaleFactor);
            }

        /// <summary>
        /// Reads dimensions, spacing and the scale factor at offset 112 from the Analyze header
        /// already in BA, using the byte order readImg fixed. Only short (4) and float (16) voxels
        /// are decoded.
        /// </summary>
        private void readAnalyze(byte[] imgba)
            {
            PRAMain.Report("Analyze format");
            FileType = "Analyze";
            Nx = getShort(42);
            Ny = getShort(44);
            Nz = getShort(46);
            Nf = getShort(48);
            Px = getFloat(80);
            Py = getFloat(84);
            Pz = getFloat(88);
            float scaleFactor = getFloat(112);
            // A zero scale factor is taken as 1.
            if(scaleFactor == 0) scaleFactor = 1;
            int datatype = getShort(70);
            //datatype:  1: bit(Check Pixel Data)
            //           2: unsigned char
            //           4: signed short
            //           8: signed integer
            //          16: float
            //          32: complex
            //          64: double
            // 128: unsigned signed int RGB
            switch(datatype)
                {
                case 4:
                    interpretImg(imgba, true, scaleFactor);
                    break;
                case 16:
                    interpretImg(imgba, false, scaleFactor);
                    break;
                // Other data types are only reported, and no voxels are decoded.
                default:
                    PRAMain.Report("Analyze format neither int16 nor float32 cannot be read.");
                    break;
                }
            // Mirroring y and z here undoes the same flips SaveAsAnalyzeInt16 and
            // SaveAsAnalyzeFloat32 apply before writing.
            Vd = ReverseY().ReverseZ().Vd;
            }

        /// <summary>
        /// Decodes consecutive 2-byte signed integers or 4-byte floats from imgba, starting at
        /// offset, into a fresh Vd in file order. Only the shorts are multiplied by scalefactor;
        /// floats are stored as read.
        /// </summary>
        private void interpretImg(byte[] imgba, bool isShort, float scalefactor, int offset = 0)
            {
            checkDataLength(offset + (double)Nx * Ny * Nz * Nf * (isShort ? 2 : 4), imgba.Length);
            CreateBlankVd();
            int ofs = offset;
            for(int i = 0; i < Vd.Length; i++)
                {
                if(isShort)
                    {
                    Int16 val;
                    if(BigEndian)
                        {
                        // Big-endian shorts put the first byte high: bytes 0x01 0x02 give 258, and
                        // 0xFF 0xFE give -2 once cast to Int16.
                        val = (Int16)((imgba[ofs] << 8) | imgba[ofs + 1]);
                        }
                    else
                        {
                        val = (Int16)((imgba[ofs + 1] << 8) | imgba[ofs + 0]);
                        }
                    Vd[i] = val * scalefactor;
                    ofs += 2;
                    }
                else
                    {
                    if(BigEndian)
                        {
                        // The four bytes are reversed so BitConverter.ToSingle sees them in the
                        // same order _getFloatBE passes it.
                        byte[] b = { imgba[ofs + 3], imgba[ofs + 2], imgba[ofs + 1], imgba[ofs + 0] };
                        Vd[i] = BitConverter.ToSingle(b, 0);
                        }
                    else
                        {
                        Vd[i] = BitConverter.ToSingle(imgba, ofs);
                        }
                    ofs += 4;
                    }
                }
            }

        /// <summary>
        /// Reads an XML descriptor, then a second XML header it names, then a scaling-factor XML.
        /// It loads two raw files: 4-byte floats for the voxels and one 8-byte double per slice and
        /// frame as multipliers. Every file name inside the XML is resolved against the folder of
        /// the first descriptor.
        /// </summary>
        private void readXifDir()
            {
            XmlDocument doc = new XmlDocument();
            // With no resolver, external references in the XML are not fetched while loading.
            doc.XmlResolver = null;
            doc.Load(Fullpath);

            string imagedata_header_file =
                Path.GetDirectoryName(Fullpath) + "\\" +
                doc.GetElementsByTagName("raw_data_file")[0].InnerText;

            string voxel_sizeS =
                doc.GetElementsByTagName("voxel_size")[0].InnerText;

            string frame_durationS =
              doc.GetElementsByTagName("frame_duration")[0].InnerText;

            string coordinate_space_offsetS =
              doc.GetElementsByTagName("coordinate_space_offset")[0].InnerText;

            string internal_scaling_factor_file =
             Path.GetDirectoryName(Fullpath) + "\\" +
              doc.GetElementsByTagName("internal_scaling_factor_file")[0].InnerText;

            //Read imagedata.header
            doc.Load(imagedata_header_file);
            // This raw_data_file comes from the second header, after doc was reloaded; the
            // descriptor's own raw_data_file only located that header.
            string rawdatafile = Path.GetDirectoryName(Fullpath) + "\\" +
              doc.GetElementsByTagName("raw_data_file")[0].InnerText;

            string dimS =
              doc.GetElementsByTagName("dim")[0].InnerText;
            // dim is tab-separated: entries 0, 1 and 2 are the matrix size and entry 4 the frame
            // count, while entry 3 is not read.
            string[] buf = dimS.Split('\t');
            Nx = int.Parse(buf[0]);
            Ny = int.Parse(buf[1]);
            Nz = int.Parse(buf[2]);
            Nf = int.Parse(buf[4]);

            buf = voxel_sizeS.Split('\t');
            Px = float.Parse(buf[0]);
            Py = float.Parse(buf[1]);
            Pz = float.Parse(buf[2]);

            buf = frame_durationS.Split('\t');
            FrameDuration = new double[Nf];
            FrameStartTime = new double[Nf];
            Position = D3.Parse(coordinate_space_offsetS);

            for(int i = 0; i < Nf; i++)
                {
                FrameDuration[i] = double.Parse(buf[i]);
                }
            // Start times are running sums of the durations from 0, so durations 10, 20, 30 give
            // starts 0, 10, 30.
            for(int i = 1; i < Nf; i++)
                {
                FrameStartTime[i] = FrameStartTime[i - 1] + FrameDuration[i - 1];
                }

            //Read Internal Scaling Factor
            doc.Load(internal_scaling_factor_file);
            string internal_scaling_datafile =
          Path.GetDirectoryName(Fullpath) + "\\" +
              doc.GetElementsByTagName("raw_data_file")[0].InnerText;

            using(FileStream fs = new FileStream(rawdatafile, FileMode.Open, FileAccess.Read))
                {
                //Create a byte array to store the raw data file into
                BA = new byte[fs.Length];
                //Read the source file into a byte array
                fs.Read(BA, 0, (int)fs.Length);
                }
            byte[] scaleba;
            using(FileStream fs = new FileStream(internal_scaling_datafile, FileMode.Open, FileAccess.Read))
                {
                scaleba = new byte[fs.Length];
                fs.Read(scaleba, 0, (int)fs.Length);
                }

            // Both raw files must hold at least the bytes the dimensions require: four per voxel,
            // and eight per slice of every frame.
            checkDataLength((double)Nx * Ny * Nz * Nf * 4, BA.Length);
            checkDataLength((double)Nz * Nf * 8, scaleba.Length);
            Vd = new float[Nx * Ny * Nz * Nf];
            int addr = 0;
            for(int i = 0; i < Nz * Nf; i++)
                {
                double scale = BitConverter.ToDouble(scaleba, i * 8);
                // Any path containing ".vol." ignores the stored multipliers and uses 1.
                if(Fullpath.Contains(".vol."))
                    {
                    scale = 1;
                    }
                // Each double scales one Nx by Ny slice, so voxel addr uses multiplier number addr
                // / (Nx*Ny).
                for(int j = 0; j < Nx * Ny; j++)
                    {
                    Vd[addr] = (float)(BitConverter.ToSingle(BA, addr * 4) * scale);
                    addr++;
                    }
                }
            }

        /// <summary>
        /// Fixed-layout format: geometry is set here rather than read, and 128 x 128 x 40
        /// big-endian floats are taken from byte 3072 onward.
        /// </summary>
        private void readGca()
            {
            PRAMain.Report("GCA9300 format");
            FileType = "GCA9300";

            Nx = Ny = 128;
            Nz = 40;
            Nf = 1;
            Px = Py = 1.72f;
            Pz = 3.44f;
            CreateBlankVd();

            BigEndian = true;
            for(int i = 0; i < Vd.Length; i++)
                {
                Vd[i] = getFloat(3072 + i * 4);
                }
            }

        /// <summary>
        /// Reads a text header of "key=value" entries separated by ";;" and closed by HEADER_END,
        /// followed by little-endian floats right after the header.
        /// </summary>
        private void readPRA()
            {
            PRAMain.Report("PRA format");
            FileType = "PRA";
            BigEndian = false;

            string headerString = "";
            // The marker must start within the first 10000 bytes; the header string runs from byte
            // 0 through the end of the marker.
            for(int i = 0; i < 10000; i++)
                {
                string s = getString(i, "HEADER_END".Length);
                if(s == "HEADER_END")
                    {
                    headerString = getString(0, i + "HEADER_END".Length);
                    break;
                    }
                }
            if(headerString == "")
                {
                throw new Exception("No HEADER_END found in the file");
                }

            foreach(string line in headerString.Split(new string[] { ";;" }, StringSplitOptions.None))
                {
                var buf = line.Split('=');
                // Entries whose value itself contains '=' split into more than two parts and are
                // ignored, as are pieces without '='.
                if(buf.Length == 2)
                    {
                    var label = buf[0].Trim();
                    var content = buf[1].Trim();
                    if(label == "PatientID") PatientID = content;
                    if(label == "PatientName") PatientName = content;
                    if(label == "PatientSex") PatientSex = content;
                    if(label == "BodyWeight(kg)") BodyWeight = float.Parse(content);
                    // DoseStart and ScanStart hold a date and a time separated by one space, and
                    // the two parts are passed separately to PRALib.GetOldStyleDatetime.
                    if(label == "DoseStart")
                        {
                        var bu = content.Split(' ');
                        DoseStartTime = PRALib.GetOldStyleDatetime(bu[0], bu[1]);
                        }
                    if(label == "ScanStart")
                        {
                        var bu = content.Split(' ');
                        ScanStartTime = PRALib.GetOldStyleDatetime(bu[0], bu[1]);
                        }
                    if(label == "IsotopeName") IsotopeName = content;
                    if(label == "IsotopeHalflife(sec)") IsotopeHalflife = float.Parse(content);
                    if(label == "Tracer") Tracer = content;
                    if(label == "Dosage(Bq)") Dosage = float.Parse(content);
                    if(label == "StudyDescription") StudyDescription = content;
                    if(label == "Unit") Unit = content;
                    if(label == "Nx") Nx = int.Parse(content);
                    if(label == "Ny") Ny = int.Parse(content);
                    if(label == "Nz") Nz = int.Parse(content);
                    if(label == "Nf") Nf = int.Parse(content);
                    if(label == "Px(mm)") Px = float.Parse(content);
                    if(label == "Py(mm)") Py = float.Parse(content);
                    if(label == "Pz(mm)") Pz = float.Parse(content);
                    if(label == "Position") Position = D3.Parse(content);
                    // The frame arrays are sized from the Nf parsed so far, so the Nf entry must
                    // come before FrameDuration and FrameStartTime in the header. Each of those
                    // needs at least Nf comma-separated values.
                    if(label == "FrameDuration(msec)")
                        {
                        FrameDuration = new double[Nf];
                        var bu = content.Split(',');
                        for(int i = 0; i < Nf; i++)
                            {
                            FrameDuration[i] = double.Parse(bu[i]);
                            }
                        }
                    if(label == "FrameStartTime(msec)")
                        {
                        FrameStartTime = new double[Nf];
                        var bu = content.Split(',');
                        for(int i = 0; i < Nf; i++)
                            {
                            FrameStartTime[i] = double.Parse(bu[i]);
                            }
                        }
                    }
                }

            // The voxel offset is the header's length in bytes of Enc, not in characters, so
            // double-byte header text still lands on the first voxel.
            int headerEndAdr = Enc.GetByteCount(headerString);
            checkDataLength(headerEndAdr + (double)Nx * Ny * Nz * Nf * 4, BA.Length);
            CreateBlankVd();

            for(int i = 0; i < Length; i++)
                {
                Vd[i] = BitConverter.ToSingle(BA, headerEndAdr + i * 4);
                }
            }

        /// <summary>
        /// Uses the same layout as the PRA reader with a different end marker. It also accepts
        /// Modality, one Matrix entry for all three sizes, and PixelSpacing(mm) for all three
        /// spacings.
        /// </summary>
        private void readHUNM()
            {
            PRAMain.Report("HUNM format");
            FileType = "HUNM1.0";
            BigEndian = false;

            string splitter = ";;";
            string headerString = "";
            for(int i = 0; i < 10000; i++)
                {
                string s = getString(i, Constants.HeaderEndOfHUNMformat.Length);
                if(s == Constants.HeaderEndOfHUNMformat)
                    {
                    headerString = getString(0, i + Constants.HeaderEndOfHUNMformat.Length);
                    break;
                    }
                }
            if(headerString == "")
                {
                throw new Exception("No HEADER_END found in the file");
                }

            foreach(string line in headerString.Split(new string[] { splitter }, StringSplitOptions.None))
                {
                var buf = line.Split('=');
                if(buf.Length == 2)
                    {
                    var label = buf[0].Trim();
                    var content = buf[1].Trim();
                    if(label == "Modality") Modality = content;
                    if(label == "PatientID") PatientID = content;
                    if(label == "PatientName") PatientName = content;
                    if(label == "PatientSex") PatientSex = content;
                    if(label == "BodyWeight(kg)") BodyWeight = float.Parse(content);
                    // Here each time entry is one string passed whole to
                    // PRALib.GetOldStyleDatetime.
                    if(label == "DoseStart") DoseStartTime = PRALib.GetOldStyleDatetime(content);
                    if(label == "ScanStart") ScanStartTime = PRALib.GetOldStyleDatetime(content);
                    if(label == "IsotopeName") IsotopeName = content;
                    if(label == "IsotopeHalflife(sec)") IsotopeHalflife = float.Parse(content);
                    if(label == "Tracer") Tracer = content;
                    if(label == "Dosage(Bq)") Dosage = float.Parse(content);
                    if(label == "StudyDescription") StudyDescription = content;
                    if(label == "Unit") Unit = content;
                    if(label == "Matrix")
                        {
                        var v = I3.Parse(content);
                        Nx = v.X;
                        Ny = v.Y;
                        Nz = v.Z;
                        }
                    if(label == "Frames") Nf = int.Parse(content);
                    if(label == "PixelSpacing(mm)")
                        {
                        var v = D3.Parse(content);
                        Px = v.X;
                        Py = v.Y;
                        Pz = v.Z;
                        // Spacing also sets axis-aligned step vectors, so this format carries no
                        // other orientation.
                        Vx = new D3(Px, 0, 0);
                        Vy = new D3(0, Py, 0);
                        Vz = new D3(0, 0, Pz);
                        }
                    if(label == "Position(mm)") Position = D3.Parse(content);
                    // FrameDuration still depends on Frames appearing earlier, while
                    // FrameStartTime takes as many comma-separated values as it finds.
                    if(label == "FrameDuration(msec)")
                        {
                        FrameDuration = new double[Nf];
                        var bu = content.Split(',');
                        for(int i = 0; i < Nf; i++)
                            {
                            FrameDuration[i] = double.Parse(bu[i]);
                            }
                        }
                    if(label == "FrameStartTime(msec)")
                        {
                        FrameStartTime = content.Split(',').ToList().ConvertAll(x => double.Parse(x)).ToArray();
                        }
                    }
                }

            int headerEndAdr = Enc.GetByteCount(headerString);
            checkDataLength(headerEndAdr + (double)Nx * Ny * Nz * Nf * 4, BA.Length);
            CreateBlankVd();

            for(int i = 0; i < Length; i++)
                {
                Vd[i] = BitConverter.ToSingle(BA, headerEndAdr + i * 4);
                }
            }

        /// <summary>
        /// Reads the format SaveTVD writes: a ";;"-separated header ending with the TVD marker,
        /// then either raw little-endian floats or run-length pairs when the header says RLE=True.
        /// </summary>
        private void readTVD()
            {
            PRAMain.Report("TVD format");
            FileType = "TVD1.0";
            BigEndian = false;

            string splitter = ";;";

            // FirstOrDefault returns 0 when the marker is absent, so 0 doubles as "not found";
            // read() only sends files that start with "TVD1.0" here.
            int headerEndAdr = Enumerable.Range(0, 10000).FirstOrDefault(i => getString(i, Constants.HeaderEndOfTVDformat.Length) == Constants.HeaderEndOfTVDformat);
            if(headerEndAdr == 0)
                {
                throw new Exception("No HEADER_END found in the file");
                }
            string headerString = getString(0, headerEndAdr + Constants.HeaderEndOfTVDformat.Length);
            bool isRle = false;

            foreach(string line in headerString.Split(new string[] { splitter }, StringSplitOptions.None))
                {
                var buf = line.Split('=');
                if(buf.Length == 2)
                    {
                    var label = buf[0].Trim();
                    var content = buf[1].Trim();
                    if(label == "Modality") Modality = content;
                    if(label == "PatientID") PatientID = content;
                    if(label == "PatientName") PatientName = content;
                    if(label == "PatientSex") PatientSex = content;
                    if(label == "BodyWeight(kg)") BodyWeight = float.Parse(content);
                    if(label == "DoseStart") DoseStartTime = PRALib.GetOldStyleDatetime(content);
                    if(label == "ScanStart") ScanStartTime = PRALib.GetOldStyleDatetime(content);
                    if(label == "IsotopeName") IsotopeName = content;
                    if(label == "IsotopeHalflife(sec)") IsotopeHalflife = float.Parse(content);
                    if(label == "Tracer") Tracer = content;
                    if(label == "Dosage(Bq)") Dosage = float.Parse(content);
                    if(label == "StudyDescription") StudyDescription = content;
                    if(label == "Unit") Unit = content;
                    if(label == "Matrix")
                        {
                        var v = I3.Parse(content);
                        Nx = v.X;
                        Ny = v.Y;
                        Nz = v.Z;
                        }
                    // Unlike HUNM, orientation comes from explicit step vectors, which read()
                    // keeps unless one of them equals D3.O.
                    if(label == "VectorX(mm)") Vx = D3.Parse(content);
                    if(label == "VectorY(mm)") Vy = D3.Parse(content);
                    if(label == "VectorZ(mm)") Vz = D3.Parse(content);

                    if(label == "Frames") Nf = int.Parse(content);
                    if(label == "PixelSpacing(mm)")
                        {
                        var v = D3.Parse(content);
                        Px = v.X;
                        Py = v.Y;
                        Pz = v.Z;
                        }
                    if(label == "Position(mm)") Position = D3.Parse(content);
                    if(label == "FrameDuration(msec)")
                        {
                        // Frame lists are space-separated and sized by their own entry count, so
                        // header order does not matter for them.
                        FrameDuration = content.Split(new string[] { @" " }, StringSplitOptions.RemoveEmptyEntries).ToList().ConvertAll(x => double.Parse(x)).ToArray();
                        }
                    if(label == "FrameStartTime(msec)")
                        {
                        FrameStartTime = content.Split(new string[] { @" " }, StringSplitOptions.RemoveEmptyEntries).ToList().ConvertAll(x => double.Parse(x)).ToArray();
                        }
                    // bool.Parse accepts "True" or "False" in any letter case; other text throws.
                    if(label == "RLE") isRle = bool.Parse(content);
                    }
                }

            // headerEndAdr is reused: it held the marker's position and now becomes the header
            // length in bytes, which is where the data begins.
            headerEndAdr = Enc.GetByteCount(headerString);
            if(!isRle)
                {
                checkDataLength(headerEndAdr + (double)Nx * Ny * Nz * Nf * 4, BA.Length);
                }
            CreateBlankVd();
            if(!isRle)
                {
                for(int i = 0; i < Length; i++)
                    {
                    Vd[i] = BitConverter.ToSingle(BA, headerEndAdr + i * 4);
                    }
                }
            else
                {
                // Each run takes 8 bytes, a float value then a 4-byte int count. For example, 12
                // bytes after the header give one run, and the last 4 bytes are ignored.
                int runCount = (BA.Length - headerEndAdr) / 8;
                float[] val = new float[runCount];
                int[] len = new int[runCount];
                for(int i = 0; i < runCount; i++)
                    {
                    val[i] = BitConverter.ToSingle(BA, headerEndAdr + i * 8);
                    len[i] = BitConverter.ToInt32(BA, headerEndAdr + i * 8 + 4);
                    }
                var r = new RunLengthEncoding();
                r.Val = val;
                r.Len = len;
                // The decoded array replaces the blank one, so its length, not the header's
                // matrix, decides Vd.Length.
                Vd = r.Decode();
                }
            }

        /// <summary>
        /// Big-endian layout: a 1024-byte main header, then for each frame a 512-byte subheader
        /// followed by Nx*Ny*Nz 16-bit values. Each frame is scaled by its subheader factor times
        /// the main-header factor at offset 144.
        /// </summary>
        private void readEcat7()
            {
            PRAMain.Report("ECAT7 format");
            FileType = "ECAT7";
            BigEndian = true;
            short scannerType = getShort(48);
            if(scannerType == 962) this.Scanner = "EXACT HR+";
            if(scannerType == 922) this.Scanner = "EXACT 47";
            ScanStartTime = getInt(62);
            IsotopeName = getString(66, 8);
            IsotopeHalflife = getFloat(74);
            Tracer = getString(78, 32);
            PatientID = getString(166, 16);
            PatientName = eraseCapitalBeforeComma(getString(182, 32));
            PatientSex = getString(214, 1);
            BodyWeight = getFloat(224);
            BirthDate = getInt(228);
            // Age is the whole number of years between birth and scan. The gap in seconds is added
            // to a fixed base date, and the base year is subtracted from the resulting year, so a
            // gap of 40.5 years gives 40.
            DateTime ageAsDate = new DateTime(2000, 1, 1).AddSeconds((long)this.ScanStartTime - this.BirthDate);
            PatientAge = string.Format("{0:0}", ageAsDate.Year - 2000);
            StudyDescription = getString(296, 32);
            // The frame count is the product of two shorts; SaveAsEcat7 writes Nf and 1 there.
            Nf = (short)(getShort(354) * getShort(356));
            DoseStartTime = getInt(454);
            Dosage = getFloat(458);

            FrameDuration = new double[Nf];
            FrameStartTime = new double[Nf];
            Nickname = getString(976, 16);
            Unit = getString(466, 32);

            // Sizes and spacing come from the first frame's subheader at 1024 (offsets 4, 6, 8 and
            // 34, 38, 42), the same places the savers write them.
            Nx = getShort(1028);
            Ny = getShort(1030);
            Nz = getShort(1032);
            // Spacing is multiplied by 10 here, and the savers divide it by 10 again.
            Px = getFloat(1058) * 10;
            Py = getFloat(1062) * 10;
            Pz = getFloat(1066) * 10;

            // The file must hold the main header plus, for each frame, 512 bytes and two bytes per
            // voxel.
            checkDataLength(1024 + (512 + 2.0 * Nx * Ny * Nz) * Nf, BA.Length);
            CreateBlankVd();

            float scalefactor = getFloat(144);

            int memberLen = Nx * Ny * Nz;
            int ad = 0;
            for(int j = 0; j < Nf; j++)
                {
                //subheader
                int hi = 1024 + (512 + memberLen * 2) * j;

                // Frame j's subheader sits at 1024 + (512 + 2*Nx*Ny*Nz)*j. With 128x128x63 voxels,
                // frame 1 starts at 1024 + 512 + 2064384 = 2065920, and its timing is stored as
                // read.
                FrameDuration[j] = getInt(hi + 46);
                FrameStartTime[j] = getInt(hi + 50);

                // The per-frame factor multiplies the main factor read at offset 144, and that
                // product scales every value of the frame.
                float slopefactor = getFloat(hi + 26) * scalefactor;
                int pixelStart = hi + 512;

                PRALib.ByteToShortToFloat(BA, pixelStart, Vd, ad, memberLen, slopefactor, true);
                ad += memberLen;
                pixelStart += memberLen * 2;
                }
            }

        /// <summary>
        /// Walks a tag stream in which every entry is a 2-byte group, a 2-byte element and a 4-byte
        /// length, all big-endian, followed by that many value bytes. The walk stops at an entry of
        /// group 0x7FE0. Selected entries set sizes, spacing, slope and frame durations, and the
        /// pixel offset comes from its own entry rather than from where the walk stops.
        /// </summary>
        private void readDrView()
            {
            PRAMain.Report("Dr. View format");
            FileType = "DrView";
            long group = 0;
            long element = 0;
            long fullelement = 0;
            int pos = 0;
            int pixelstart = 0;
            float PixelValueSlope = 1;
            string PixelFrameDurationString = "";
            while(group != 0x7FE0)
                {
                int group1 = BA[pos];
                int group2 = BA[pos + 1];
                int element1 = BA[pos + 2];
                int element2 = BA[pos + 3];
                group = (group1 * 256) + group2;
                element = (element1 * 256) + element2;
                // Group and element combine into one key, so group 0x0028 and element 0x0010 give
                // 0x280010.
                fullelement = (group * 65536) + element;
                int vallen = this._getIntBE(pos + 4);
                // pos now points at the value; after the switch it skips vallen bytes to the next
                // entry.
                pos += 8;

                switch(fullelement)
                    {
                    case 0x90100: //=590080, pixel start
                        pixelstart = this._getIntBE(pos);
                        break;

                    case 0x100010: //=1048592, patient name
                        this.PatientName = this.eraseCapitalBeforeComma(this.getString(pos, vallen));
                        break;

                    case 0x210100: //=2162944
                        Nz = _getIntBE(pos);
                        break;

                    case 0x210110: //=2162960
                        this.Nf = (short)this._getIntBE(pos);
                        break;

                    case 0x280010: //=2621456
                        Nx = _getShortBE(pos);
                        break;

                    case 0x280011: //=2621457
                        Ny = _getShortBE(pos);
                        break;

                    case 0x280030: //=2621488, pixel spacing
                        string PixelSpacing = this.getString(pos, vallen);
                        // Pixel spacing is "x\y" or, if there is no backslash, "x y".
                        string[] buf = PixelSpacing.Split('\\');
                        if(buf.Length == 1)
                            {
                            buf = PixelSpacing.Split(' ');
                            }

                        this.Px = float.Parse(buf[0]);
                        this.Py = float.Parse(buf[1]);
                        break;

                    case 0x290090: //=2687120, FrameDurationString
                        PixelFrameDurationString = this.getString(pos, vallen);
                        break;

                    case 0x290100: //=2687232
                        this.Pz = float.Parse(this.getString(pos, vallen));
                        break;

                    case 0x290120: //=2687264
                        PixelValueSlope = float.Parse(this.getString(pos, vallen));
                        break;

                    default:
                        break;
                    }
                pos += vallen;
                }
            // Data runs from the stored pixel offset as 16-bit values, two bytes per voxel across
            // all frames.
            checkDataLength(pixelstart + (double)Nx * Ny * Nz * Nf * 2, BA.Length);
            CreateBlankVd();

            int memberlen = Nx * Ny * Nz;
            int ad = 0;

            // All frames are converted in one call and scaled by PixelValueSlope.
            PRALib.ByteToShortToFloat(BA, pixelstart, Vd, ad, memberlen * Nf, PixelValueSlope, true);
            ad += memberlen;
            pixelstart += memberlen * 2;

            // Slices are stored in the opposite z order; SaveAsDrView flips them the same way
            // before writing.
            Vd = ReverseZ().Vd;

            FrameDuration = new double[Nf];
            FrameStartTime = new double[Nf];
            string[] buffer;
            // Durations are backslash-separated or, without a backslash, packed in fixed
            // 12-character fields, so 24 characters give two. Each value is multiplied by 1000,
            // and start times accumulate from 0.
            if(PixelFrameDurationString.Contains(@"\"))
                {
                buffer = PixelFrameDurationString.Split('\\');
                }
            else
                {
                buffer = new string[PixelFrameDurationString.Length / 12];
                for(int i = 0; i < buffer.Length; i++)
                    {
                    buffer[i] = PixelFrameDurationString.Substring(i * 12, 12);
                    }
                }
            if(buffer.Length > 0)
                {
                for(int i = 0; i < this.Nf; i++)
                    {
                    double srctime = double.Parse(buffer[i]);
                    FrameDuration[i] = srctime * 1000;
                    if(i >= 1) FrameStartTime[i] = FrameStartTime[i - 1] + FrameDuration[i - 1];
                    }
                }
            }

        /// <summary>
        /// Decodes a headerless file whose layout comes from the first rule-table row whose pattern
        /// matches the file name. Columns 1 to 3 give the size, 4 the byte offset, 5 the
        /// multiplier, 6 and 7 the description and unit, 10 a value subtracted from every voxel,
        /// and 11 the nickname.
        /// </summary>
        private void readRenrizaFile(string core)
            {
            PRAMain.Report("Renriza format");
            FileType = "Renriza";
            int ofs = 0;
            float val = 0;
            List<string[]> rules = PRALib.ReadTextTable(Constants.RenrizaFileRuleCsv, ',');
            string[] rule = rules.Find(x => new Regex(x[0]).IsMatch(core));

            Nx = int.Parse(rule[1]);
            Ny = int.Parse(rule[2]);
            Nz = int.Parse(rule[3]);
            ofs = int.Parse(rule[4]);
            float mul = float.Parse(rule[5]);
            StudyDescription = rule[6];
            Unit = rule[7];
            val = float.Parse(rule[10]);
            Nickname = rule[11];

            // Only one frame is read, Nf keeping its default of 1, as 16-bit values at the offset
            // scaled by the multiplier.
            checkDataLength(ofs + (double)Nx * Ny * Nz * 2, BA.Length);
            CreateBlankVd();
            PRALib.ByteToShortToFloat(BA, ofs, Vd, 0, Nx * Ny * Nz, mul, true);

            // For example, a stored 500 with multiplier 0.1 and subtracted value 20 gives 500*0.1
            // - 20 = 30.
            for(int i = 0; i < Vd.Length; i++)
                {
                Vd[i] = Vd[i] - val;
                }

            Px = Py = 3.432f;
            Pz = 4.85f;

            // Patient details come from side files in the same folder.
            readRenrizaFileSub();

            Vd = ReverseZ().Vd;
            }

        private void readRenrizaFileSub()
            {
            string dir = Path.GetDirectoryName(Fullpath);
            // Returns the first line of the named file in the image folder, or "" when it does not
            // exist.
            Func<string, string> f = s =>
            {
                string fn = dir + "\\" + s;
                if(File.Exists(fn))
                    {
                    using(StreamReader sr = new StreamReader(fn))
                        {
                        return sr.ReadLine();
                        }
                    }
                else return "";
            };

            PatientID = f("patID.prn");
            PatientName = f("patname.prn");

            string datestr = f("patDATE.prn");
            DateTime datetime;
            if(datestr != "" && DateTime.TryParse(datestr, out datetime))
                {
                // Scan time is kept as whole seconds from the same base moment that StudyDateTime
                // adds them back to.
                TimeSpan ts = datetime - new DateTime(1970, 1, 1, 9, 0, 0);
                ScanStartTime = (int)ts.TotalSeconds;
                }
            }

        private void comparePxyzVxyz()
            {
            double tolerance = 0.0001;
            double dx = Math.Abs(Px - Vx.Length());
            double dy = Math.Abs(Py - Vy.Length());
            double dz = Math.Abs(Pz - Vz.Length());
            // The test is written as !(d < tolerance), so a NaN difference also counts as a
            // mismatch. Px 2.0 against a step length of 2.00005 passes; 2.001 does not.
            if(!(dx < tolerance) || !(dy < tolerance) || !(dz < tolerance))
                {
                PRAMain.Report("Contravercial Pxyz vs Vxyz");
                }
            }

        /// <summary>
        /// Clamps each coordinate into range before computing the flat index, so with positive
        /// sizes the result always lies inside Vd. For example, x=-3 becomes 0 and x=Nx+5 becomes
        /// Nx-1.
        /// </summary>
        public int GetVdAddress(int x, int y, int z, int f)
            {
            if(f < 0) f = 0;
            else if(f >= Nf) f = Nf - 1;
            if(x < 0) x = 0;
            else if(x >= Nx) x = Nx - 1;
            if(y < 0) y = 0;
            else if(y >= Ny) y = Ny - 1;
            if(z < 0) z = 0;
            else if(z >= Nz) z = Nz - 1;
            return (Nx * ((Ny * (Nz * f + z)) + y) + x);
            }

        /// <summary>
        /// Same clamping, with illegal set when any coordinate had to move.
        /// </summary>
        public int GetVdAddress(int x, int y, int z, int f, out bool illegal)
            {
            illegal = false;
            if(f < 0)
                {
                f = 0;
                illegal = true;
                }
            else if(f >= Nf)
                {
                f = Nf - 1;
                illegal = true;
                }
            if(x < 0)
                {
                x = 0;
                illegal = true;
                }
            else if(x >= Nx)
                {
                x = Nx - 1;
                illegal = true;
                }
            if(y < 0)
                {
                y = 0;
                illegal = true;
                }
            else if(y >= Ny)
                {
                y = Ny - 1;
                illegal = true;
                }
            if(z < 0)
                {
                z = 0;
                illegal = true;
                }
            else if(z >= Nz)
                {
                z = Nz - 1;
                illegal = true;
                }
            return (Nx * ((Ny * (Nz * f + z)) + y) + x);
            }

        /// <summary>
        /// Returns -1 unless x, y and z are at most N-2, which leaves room for the +1 neighbours
        /// the interpolators read; the frame may use its full range.
        /// </summary>
        public int GetVdAddressFast(int x, int y, int z, int f)
            {
            if(x < 0 || x >= (Nx - 1) ||
                y < 0 || y >= (Ny - 1) ||
                z < 0 || z >= (Nz - 1) ||
                f < 0 || f >= Nf)
                {
                return -1;
                }
            return (Nx * ((Ny * (Nz * f + z)) + y) + x);
            }

        /// <summary>
        /// Trilinear interpolation from the eight voxels around (x, y, z), blending along x, then
        /// y, then z. Outside the range GetVdAddressFast accepts, it returns -1e4.
        /// </summary>
        public float CalcBilinearFastest(double x, double y, double z, int f)
            {
            int x0 = (int)(x);
            double rx = x - x0;
            int y0 = (int)(y);
            double ry = y - y0;

            int z0 = (int)(z);
            double rz = z - z0;
            // A point exactly on the last index would fail the range check, so it moves to the
            // lower cell with fraction 1. With Nx=4, x=3.0 becomes x0=2, rx=1 and returns the
            // value at x=3.
            if(x0 == Nx - 1 && rx == 0) { x0--; rx = 1; }
            if(y0 == Ny - 1 && ry == 0) { y0--; ry = 1; }
            if(z0 == Nz - 1 && rz == 0) { z0--; rz = 1; }

            int add = GetVdAddressFast(x0, y0, z0, f);
            if(add < 0)
                {
                return -1e4f;
                }

            // Offsets 1, Nx and Nx*Ny step one voxel along x, y and z in the flat layout.
            int nxny = Nx * Ny;

            double a = rx * (Vd[add + 1] - Vd[add]) + Vd[add];
            double b = rx * (Vd[add + 1 + Nx] - Vd[add + Nx]) + Vd[add + Nx];
            double c = rx * (Vd[add + 1 + nxny] - Vd[add + nxny]) + Vd[add + nxny];
            double d = rx * (Vd[add + 1 + Nx + nxny] - Vd[add + Nx + nxny]) + Vd[add + Nx + nxny];
            double e = ry * (b - a) + a;
            double g = ry * (d - c) + c;
            return (float)(rz * (g - e) + e);
            }

        /// <summary>
        /// In-plane version for a whole slice index z. Because it shares GetVdAddressFast, z must
        /// also be at most Nz-2.
        /// </summary>
        public float CalcBilinearFastest(double x, double y, int z, int f)
            {
            int x0 = (int)(x);
            double rx = x - x0;
            int y0 = (int)(y);
            double ry = y - y0;

            int add = GetVdAddressFast(x0, y0, z, f);
            if(add < 0)
                {
                return -1e4f;
                }

            double r1 = rx * (Vd[add + 1] - Vd[add]) + Vd[add];
            double r2 = rx * (Vd[add + 1 + Nx] - Vd[add + Nx]) + Vd[add + Nx];
            return (float)(ry * (r2 - r1) + r1);
            }

        /// <summary>
        /// Weights each of the eight corners by the product of its distances and reads them through
        /// the bounds-checked GetVal. A corner with zero weight adds nothing even when out of
        /// range, but any weighted corner outside the matrix brings OutOfMatrix into the sum.
        /// </summary>
        public float CalcBilinearStandard(double x, double y, double z, int f)
            {
            int x0 = (int)x;
            int x1 = x0 + 1;
            double rx = x - x0;
            int y0 = (int)y;
            int y1 = y0 + 1;
            double ry = y - y0;
            int z0 = (int)z;
            int z1 = z0 + 1;
            double rz = z - z0;
            double vox =
            (1 - rx) * (1 - ry) * (1 - rz) * GetVal(x0, y0, z0, f) +
            (1 - rx) * (1 - ry) * rz * GetVal(x0, y0, z1, f) +
            (1 - rx) * ry * (1 - rz) * GetVal(x0, y1, z0, f) +
            (1 - rx) * ry * rz * GetVal(x0, y1, z1, f) +
            rx * (1 - ry) * (1 - rz) * GetVal(x1, y0, z0, f) +
            rx * (1 - ry) * rz * GetVal(x1, y0, z1, f) +
            rx * ry * (1 - rz) * GetVal(x1, y1, z0, f) +
            rx * ry * rz * GetVal(x1, y1, z1, f);

            return (float)vox;
            }

        public float CalcBilinearStandard(D3 p, int f)
            {
            return CalcBilinearStandard(p.X, p.Y, p.Z, f);
            }

        /// <summary>
        /// Converts a real position to fractional matrix indices with ToMatrixCoord, so oblique
        /// step vectors are honoured, then interpolates.
        /// </summary>
        public float CalcBilinearOnRealCoordStandard(D3 real, int f)
            {
            D3 Ps = ToMatrixCoord(real);
            return CalcBilinearStandard(Ps.X, Ps.Y, Ps.Z, f);
            }

        /// <summary>
        /// Unlike the method above, assumes axis-aligned steps of Px, Py and Pz from Position.
        /// </summary>
        public float CalcNearestNeighborOnRealCoordStandard(D3 p, int f)
            {
            D3 rs = p - Position;
            D3 Ps = new D3(rs.X / Px, rs.Y / Py, rs.Z / Pz);

            //四捨五入
            return GetVal((int)(Ps.X + 0.5), (int)(Ps.Y + 0.5), (int)(Ps.Z + 0.5), f);
            }

        /// <summary>
        /// Inverse of ToRealCoord: PRALib.Solve is given the three step vectors and the offset from
        /// Position, and returns the coefficients for them.
        /// </summary>
        public D3 ToMatrixCoord(D3 real)
            {
            D3 q = real - Position;
            return PRALib.Solve(Vx, Vy, Vz, q);
            }

        /// <summary>
        /// Maps matrix indices to a real position. Position (10,0,0), Vx (2,0,0) and x=3 give 16 on
        /// the x axis when Vy and Vz have no x part.
        /// </summary>
        public D3 ToRealCoord(D3 matrixCoord)
            {
            return Position + matrixCoord.X * Vx + matrixCoord.Y * Vy + matrixCoord.Z * Vz;
            }

        /// <summary>
        /// The scan time is stored as whole seconds added to a fixed base moment. DoseDateTime uses
        /// the same base, and readRenrizaFileSub subtracts it.
        /// </summary>
        public DateTime StudyDateTime
            {
            get
                {
                DateTime dt = new DateTime(1970, 1, 1, 9, 0, 0);
                return dt.AddSeconds(ScanStartTime);
                }
            }

        public DateTime DoseDateTime
            {
            get
                {
                DateTime dt = new DateTime(1970, 1, 1, 9, 0, 0);
                return dt.AddSeconds(DoseStartTime);
                }
            }

        /// <summary>
        /// Value-weighted mean of one frame's voxel indices, rounded by adding 0.5 and truncating.
        /// Values 1 at x=0 and 3 at x=4 give (0*1 + 4*3)/4 = 3.
        /// </summary>
        public I3 GetGravityCenter(int frame = 0)
            {
            float tot_x = 0;
            float tot_y = 0;
            float tot_z = 0;
            float tot = 0;
            int offset = 0;
            for(int z = 0; z < Nz; z++)
                {
                for(int y = 0; y < Ny; y++)
                    {
                    for(int x = 0; x < Nx; x++)
                        {
                        float val = Vd[frame * Nx * Ny * Nz + offset];
                        offset++;
                        tot_x += x * val;
                        tot_y += y * val;
                        tot_z += z * val;
                        tot += val;
                        }
                    }
                }
            I3 p = new I3((int)(tot_x / tot + 0.5f), (int)(tot_y / tot + 0.5f), (int)(tot_z / tot + 0.5f));
            return p;
            }

        /// <summary>
        /// Returns 0 when the half-life is 0. ADMIN returns the dose as stored. START decays it to
        /// scan start by 0.5 raised to the elapsed seconds over the half-life, so elapsed time
        /// equal to one half-life halves it and two quarter it.
        /// </summary>
        public double GetCorrectedDosage()
            {
            if(this.IsotopeHalflife != 0)
                {
                double rdose;
                if(this.DecayCorrection.StartsWith("ADMIN"))
                    {
                    rdose = this.Dosage;
                    }
                else if(this.DecayCorrection.StartsWith("START"))
                    {
                    rdose = this.Dosage * Math.Pow(0.5, (ScanStartTime - this.DoseStartTime) / this.IsotopeHalflife);
                    }
                else
                    {
                    throw new UnknownDosageCorrectionException("Neither START nor ADMIN for (0054,1102)");
                    }
                return rdose;
                }
            else
                {
                return 0;
                }
            }

        /// <summary>
        /// Reads 16 bits at pos in the order BigEndian selects.
        /// </summary>
        private short getShort(int pos)
            {
            if(BigEndian)
                {
                return _getShortBE(pos);
                }
            return _getShortLE(pos);
            }

        /// <summary>
        /// The two bytes are reversed so BitConverter sees them in the order the _LE helper passes
        /// directly from BA.
        /// </summary>
        private short _getShortBE(int pos)
            {
            byte[] b = { BA[pos + 1], BA[pos] };
            return BitConverter.ToInt16(b, 0);
            }

        private short _getShortLE(int pos)
            {
            return BitConverter.ToInt16(BA, pos);
            }

        /// <summary>
        /// Reads 32 bits at pos in the order BigEndian selects; _getIntBE reverses all four bytes.
        /// </summary>
        private int getInt(int pos)
            {
            if(BigEndian)
                {
                return _getIntBE(pos);
                }
            return _getIntLE(pos);
            }

        private int _getIntBE(int pos)
            {
            byte[] b = { BA[pos + 3], BA[pos + 2], BA[pos + 1], BA[pos] };
            return BitConverter.ToInt32(b, 0);
            }

        private int _getIntLE(int pos)
            {
            return BitConverter.ToInt32(BA, pos);
            }

        /// <summary>
        /// Reads a 4-byte float in the order BigEndian selects, by the same byte reversal as the
        /// integer helpers.
        /// </summary>
        private float getFloat(int pos)
            {
            if(BigEndian)
                {
                return _getFloatBE(pos);
                }
            return _getFloatLE(pos);
            }

        private float _getFloatBE(int pos)
            {
            byte[] b = { BA[pos + 3], BA[pos + 2], BA[pos + 1], BA[pos] };
            return BitConverter.ToSingle(b, 0);
            }

        private float _getFloatLE(int pos)
            {
            return BitConverter.ToSingle(BA, pos);
            }

        private char getChar(int pos)
            {
            return (char)BA[pos];
            }

        /// <summary>
        /// Throws before any allocation when a dimension is negative, the voxel count exceeds
        /// int.MaxValue, or the bytes needed exceed those available. Callers pass the needed count
        /// as a double, so a product like 512*512*512*16*4, about 8.6e9, is compared rather than
        /// wrapped.
        /// </summary>
        private void checkDataLength(double requiredBytes, long availableBytes)
            {
            double voxels = (double)Nx * Ny * Nz * Nf;
            if(Nx < 0 || Ny < 0 || Nz < 0 || Nf < 0 || voxels > int.MaxValue || requiredBytes < 0 || requiredBytes > availableBytes)
                {
                throw new Exception("Image dimensions in the header exceed the data in the file");
                }
            }

        /// <summary>
        /// Decodes len bytes with Enc and trims NUL padding at both ends; len counts bytes, not
        /// characters.
        /// </summary>
        private string getString(int pos, int len)
            {
            string s = Enc.GetString(BA, pos, len);
            return s.Trim('\0');
            }

        /// <summary>
        /// Writes the Enc bytes of the text with no terminator or length prefix; null writes
        /// nothing.
        /// </summary>
        private void put(int pos, string val)
            {
            if(val == null)
                {
                val = "";
                }
            byte[] b = Enc.GetBytes(val);
            for(int i = 0; i < b.Length; i++)
                {
                BA[pos + i] = b[i];
                }
            }

        /// <summary>
        /// GetBytes gives machine order, and the bytes are reversed when BigEndian is set,
        /// mirroring the getters.
        /// </summary>
        private void put(int pos, short val)
            {
            byte[] b = BitConverter.GetBytes(val);
            if(BigEndian)
                {
                Array.Reverse(b);
                }
            BA[pos] = b[0];
            BA[pos + 1] = b[1];
            }

        private void put(int pos, int val)
            {
            byte[] b = BitConverter.GetBytes(val);
            if(BigEndian)
                {
                Array.Reverse(b);
                }
            BA[pos] = b[0];
            BA[pos + 1] = b[1];
            BA[pos + 2] = b[2];
            BA[pos + 3] = b[3];
            }

        private void put(int pos, float val)
            {
            byte[] b = BitConverter.GetBytes(val);
            if(BigEndian)
                {
                Array.Reverse(b);
                }
            BA[pos] = b[0];
            BA[pos + 1] = b[1];
            BA[pos + 2] = b[2];
            BA[pos + 3] = b[3];
            }

        /// <summary>
        /// Removes the first upper-case A-Z letter that sits directly before a comma, then stops.
        /// "ABC,DE" becomes "AB,DE", while "ab,c" is unchanged.
        /// </summary>
        private string eraseCapitalBeforeComma(string s)
            {
            for(int i = 1; i < s.Length; i++)
                {
                if(s[i] == ',' && 'A' <= s[i - 1] && s[i - 1] <= 'Z')
                    {
                    s = s.Remove(i - 1, 1);
                    break;
                    }
                }
            return s;
            }

        /// <summary>
        /// Writes the format readTVD reads: a header of ";;"-separated "key=value" entries that
        /// starts with TVD1.0 and ends with the TVD marker. The voxels follow as little-endian
        /// floats, or as (value, count) pairs when RLE is set.
        /// </summary>
        public void SaveTVD(string filename, bool RLE = false)
            {
            BigEndian = false;
            StringBuilder header = new StringBuilder("TVD1.0");
            Action nl = () => header.Append(";;");

            nl();
            // The separator is appended before each entry, so the header is one ";;"-joined line
            // that readTVD splits back apart.
            header.Append(string.Format("Modality={0}", Modality));

            nl();
            header.Append(string.Format("PatientID={0}", PatientID));

            nl();
            // Values are written as they are, so one containing ";;" or "=" would not read back as
            // the same entry.
            header.Append(string.Format("PatientName={0}", PatientName));

            nl();
            header.Append(string.Format("PatientSex={0}", PatientSex));

            nl();
            header.Append(string.Format("BodyWeight(kg)={0}", BodyWeight));

            nl();
            // Times are written as text through DoseDateTime and StudyDateTime and parsed back by
            // PRALib.GetOldStyleDatetime in readTVD.
            header.Append(string.Format("DoseStart={0}", DoseDateTime.ToString("yyyy/MM/dd HH:mm:ss")));

            nl();
            header.Append(string.Format("ScanStart={0}", StudyDateTime.ToString("yyyy/MM/dd HH:mm:ss")));

            nl();
            header.Append(string.Format("IsotopeName={0}", IsotopeName));

            nl();
            header.Append(string.Format("IsotopeHalflife(sec)={0}", IsotopeHalflife));

            nl();
            header.Append(string.Format("Tracer={0}", Tracer));

            nl();
            header.Append(string.Format("Dosage(Bq)={0}", Dosage));

            nl();
            header.Append(string.Format("StudyDescription={0}", StudyDescription));

            nl();
            header.Append(string.Format("Unit={0}", Unit));

            nl();
            header.Append(string.Format("Nickname={0}", Nickname));

            nl();
            header.Append(string.Format("Matrix={0} {1} {2}", Nx, Ny, Nz));

            nl();
            header.Append(string.Format("Frames={0}", Nf));

            nl();
            header.Append(string.Format("PixelSpacing(mm)={0} {1} {2}", Px, Py, Pz));

            nl();
            // Position and the step vectors go out through their ToString and come back through
            // D3.Parse, so those two formats must agree.
            header.Append(string.Format("Position(mm)={0}", Position));

            nl();
            header.Append(string.Format("VectorX(mm)={0}", Vx));

            nl();
            header.Append(string.Format("VectorY(mm)={0}", Vy));

            nl();
            header.Append(string.Format("VectorZ(mm)={0}", Vz));

            nl();
            StringBuilder durations = new StringBuilder();
            StringBuilder startTimes = new StringBuilder();

            for(int i = 0; i < Nf; i++)
                {
                // Frame times are truncated to whole milliseconds and space-separated, so 1500.7
                // is written as 1500.
                durations.Append(string.Format("{0} ", (int)FrameDuration[i]));
                startTimes.Append(string.Format("{0} ", (int)FrameStartTime[i]));
                }
            header.Append(string.Format("FrameDuration(msec)={0}", durations.ToString().Trim()));

            nl();
            header.Append(string.Format("FrameStartTime(msec)={0}", startTimes.ToString().Trim()));

            nl();
            header.Append(string.Format("DefaultValue={0}", DefaultValue));

            nl();
            header.Append("PixelFormat=Float");
            nl();

            // The flag is an ordinary header entry; without it readTVD expects raw floats.
            if(RLE)
                {
                header.Append("RLE=True");
                nl();
                }

            header.Append(Constants.HeaderEndOfTVDformat);

            string hdr = header.ToString();
            // Voxels start right after the header, at its byte count in Enc, which is the same
            // offset readTVD computes.
            int headerlen = Enc.GetByteCount(hdr);

            if(!RLE)
                {
                BA = new byte[headerlen + Nx * Ny * Nz * Nf * sizeof(float)];
                this.put(0, hdr);

                for(int i = 0; i < this.Length; i++)
                    {
                    this.put(headerlen + i * 4, Vd[i]);
                    }
                }
            else
                {
                //run lengh encoding
                RunLengthEncoding RLEB = RunLengthEncoding.Encode(Vd);
                // Each run takes 8 bytes: the float value, then its int count.
                BA = new byte[headerlen + RLEB.Val.Length * sizeof(float) * 2];
                this.put(0, hdr);

                for(int i = 0; i < RLEB.Val.Length; i++)
                    {
                    put(headerlen + i * 8, RLEB.Val[i]);
                    put(headerlen + i * 8 + 4, RLEB.Len[i]);
                    }
                }

            using(FileStream fs = new FileStream(filename, FileMode.Create, FileAccess.Write))
                {
                fs.Write(BA, 0, BA.Length);
                }
            }

        /// <summary>
        /// Writes a big-endian layout from the template header in the samples folder; only the
        /// first 1536 bytes come from the template. The main scale factor is set to 1, and each
        /// frame gets a subheader with sizes, the common slope and spacing divided by 10, followed
        /// by its shorts high byte first.
        /// </summary>
        public void SaveAsEcat7old(string filename)
            {
            int memberLen = Nx * Ny * Nz;

            BigEndian = true;
            BA = new byte[1024 + (512 + memberLen * 2) * Nf];
            using(FileStream fs = new FileStream(Application.StartupPath + @"\samples\ecat.header", FileMode.Open, FileAccess.Read))
                {
                fs.Read(BA, 0, 512 * 3);
                }
            this.put(144, 1.0f); //scalefactor

            int ad = 0;
            // PRALib.FloatArrayToShort yields the short array and one float factor shared by all
            // frames. The reader multiplies the shorts by that factor at subheader offset 26,
            // times the 1.0 at offset 144.
            ShortArrayAndFloat sa = PRALib.FloatArrayToShort(Vd);

            for(int j = 0; j < Nf; j++)
                {
                //fill subheader
                int hi = 1024 + (512 + Nx * Ny * Nz * 2) * j;

                put(hi + 4, (Int16)Nx);
                put(hi + 6, (Int16)Ny);
                put(hi + 8, (Int16)Nz);
                put(hi + 26, sa.Float);
                put(hi + 34, (float)(this.Px / 10));
                put(hi + 38, (float)(this.Py / 10));
                put(hi + 42, (float)(this.Pz / 10));

                hi += 512;
                for(int i = 0; i < memberLen; i++)
                    {
                    short val = sa.Shortarray[ad++];
                    BA[hi++] = (byte)((val / 256) % 256);
                    BA[hi++] = (byte)((val % 256));
                    }
                }
            using(FileStream fs = new FileStream(filename, FileMode.Create, FileAccess.Write))
                {
                fs.Write(BA, 0, BA.Length);
                }
            }

        /// <summary>
        /// Besides the subheader fields, fills the main-header fields that readEcat7 reads, storing
        /// the frame count as the product Nf times 1.
        /// </summary>
        public void SaveAsEcat7(string filename)
            {
            int memberLen = Nx * Ny * Nz;

            BigEndian = true;
            BA = new byte[1024 + (512 + memberLen * 2) * Nf];
            using(FileStream fs = new FileStream(Application.StartupPath + @"\samples\ecat.header", FileMode.Open, FileAccess.Read))
                {
                fs.Read(BA, 0, 512 * 3);
                }
            // Each field is padded or cut to its length in bytes, as double-byte text takes two a character.
            Func<string, int, string> memberinsert = (x, y) => Enc.GetString(Enc.GetBytes(x + new String('\0', y)), 0, y);

            // Times and the birth date go back as the same integer seconds they were read as.
            put(62, ScanStartTime);//time
            put(66, memberinsert(IsotopeName, 8));
            put(74, IsotopeHalflife);
            put(78, memberinsert(Tracer, 32));
            put(144, 1.0f); //scalefactor
            put(166, memberinsert(PatientID, 16));
            put(182, memberinsert(PatientName, 32));
            put(214, memberinsert(PatientSex, 1));
            put(224, BodyWeight);
            put(228, BirthDate);
            put(296, memberinsert(StudyDescription, 32));
            put(454, DoseStartTime);
            put(458, Dosage);
            put(466, memberinsert(Unit, 32));

            // Nf is cast to short, so it must fit in 16 bits.
            put(354, (short)Nf);
            put(356, (short)1);

            int ad = 0;
            ShortArrayAndFloat sa = PRALib.FloatArrayToShort(Vd);

            for(int j = 0; j < Nf; j++)
                {
                //fill subheader
                int hi = 1024 + (512 + Nx * Ny * Nz * 2) * j;

                put(hi + 4, (Int16)Nx);
                put(hi + 6, (Int16)Ny);
                put(hi + 8, (Int16)Nz);
                put(hi + 26, sa.Float);
                put(hi + 34, (float)this.Px / 10);
                put(hi + 38, (float)this.Py / 10);
                put(hi + 42, (float)this.Pz / 10);

                hi += 512;
                for(int i = 0; i < memberLen; i++)
                    {
                    // GetBytes returns machine order, and the bytes are written reversed, matching
                    // the swap _getShortBE performs on reading.
                    byte[] b = BitConverter.GetBytes(sa.Shortarray[ad++]);
                    BA[hi++] = b[1];
                    BA[hi++] = b[0];
                    }
                }
            using(FileStream fs = new FileStream(filename, FileMode.Create, FileAccess.Write))
                {
                fs.Write(BA, 0, BA.Length);
                }
            }

        /// <summary>
        /// Writes the tag stream readDrView parses. It starts with an all-zero tag, which is how
        /// read() recognises the format, and a pixel-offset tag patched at the end. Then come the
        /// name, the z and frame counts, the x and y sizes, spacing and slope as text, and a 0x7FE0
        /// tag, after which the z-flipped shorts follow big-endian.
        /// </summary>
        public void SaveAsDrView(string filename)
            {
            BigEndian = true;
            ShortArrayAndFloat sp = PRALib.FloatArrayToShort(this.ReverseZ().Vd);

            // The tag section is assembled in a 1000-byte scratch buffer and copied into a
            // right-sized array later, so it, including the patient name bytes, must fit in 1000
            // bytes.
            BA = new byte[1000];
            int i = 0;
            this.put(i, 0);
            i += 4;
            this.put(i, 4);
            i += 4;
            this.put(i, 42);
            i += 4;
            this.put(i, 0x90100);
            i += 4;
            this.put(i, 4);
            i += 4;
            // The pixel-offset value is left blank here and filled once the header length is
            // known.
            int p_pixelstart = i;
            i += 4;
            this.put(i, 0x100010);
            i += 4;
            this.put(i, Enc.GetByteCount(PatientName));
            i += 4;
            this.put(i, PatientName);
            i += Enc.GetByteCount(PatientName);
            this.put(i, 0x210100);
            i += 4;
            this.put(i, 4);
            i += 4;
            this.put(i, Nz);
            i += 4;
            this.put(i, 0x210110);
            i += 4;
            this.put(i, 4);
            i += 4;
            this.put(i, Nf);
            i += 4;
            this.put(i, 0x280010);
            i += 4;
            this.put(i, 2);
            i += 4;
            this.put(i, (short)Nx);
            i += 2;
            this.put(i, 0x280011);
            i += 4;
            this.put(i, 2);
            i += 4;
            this.put(i, (short)Ny);
            i += 2;
            this.put(i, 0x280030);
            i += 4;

            // Text values are counted in characters, which equals their byte count only for
            // single-byte text. The spacing string ends in a NUL that getString trims on reading.
            string valueString = string.Format("{0:0.0000000000}\\{1:0.0000000000}\0", this.Px, this.Py);
            this.put(i, valueString.Length);
            i += 4;
            this.put(i, valueString);
            i += valueString.Length;
            this.put(i, 0x290100);
            i += 4;
            valueString = string.Format("{0:0.0000000000}", this.Pz);
            this.put(i, valueString.Length);
            i += 4;
            this.put(i, valueString);
            i += valueString.Length;

            this.put(i, 0x290120);
            i += 4;
            valueString = string.Format("{0:0.0000000000}", sp.Float);
            this.put(i, valueString.Length);
            i += 4;
            this.put(i, valueString);
            i += valueString.Length;

            // Group 0x7FE0 ends readDrView's walk at this tag; its 4-byte value is skipped, and
            // the stored pixel offset, not this position, locates the data.
            this.put(i, 0x7FE00000);
            i += 4;
            this.put(i, 4);
            i += 4;
            this.put(i, 0x085E0008);
            i += 4;
            int imagelen = this.Nx * this.Ny * this.Nz * 2 * this.Nf;
            this.put(i, 0x7FE00010); //pixel start
            i += 4;
            this.put(i, imagelen);
            i += 4; //pixel len
            // Pixel data begins right after the last length field, and that offset is written back
            // into the slot reserved earlier.
            this.put(p_pixelstart, i);
            byte[] tmpba = new byte[i];
            Array.Copy(this.BA, tmpba, i);
            this.BA = new byte[i + imagelen];
            Array.Copy(tmpba, this.BA, i);
            foreach(var v in sp.Shortarray)
                {
                put(i, v);
                i += 2;
                }
            using(FileStream fs = new FileStream(filename, FileMode.Create, FileAccess.Write))
                {
                fs.Write(this.BA, 0, this.BA.Length);
                }
            }

        /// <summary>
        /// Writes a text header and a little-endian .img that readNeurostat reads. Shorts come from
        /// PRALib.FloatArrayToShort with 32700 passed in. The header's pixel scaling value is that
        /// slope times 32700, which the reader divides back out.
        /// </summary>
        public void SaveAsNeurostat(string filenameWithoutExt, bool isFloat = false)
            {
            ShortArrayAndFloat sp = null;
            if(!isFloat)
                {
                sp = PRALib.FloatArrayToShort(Vd, 32700);
                }

            using(StreamWriter sw = new StreamWriter(filenameWithoutExt + ".hdr", false))
                {
                sw.WriteLine("!data offset in bytes :=0");
                sw.WriteLine("!imagedata byte order :=LITTLEENDIAN");
                sw.WriteLine("!matrix size [1] :=" + Nx);
                sw.WriteLine("!matrix size [2] :=" + Ny);
                if(isFloat)
                    {
                    sw.WriteLine("!data format :=3");
                    }
                sw.WriteLine("!number format :=" + (isFloat ? "floating point" : "signed integer"));
                sw.WriteLine("!number of bytes per pixel :=" + (isFloat ? "4" : "2"));
                sw.WriteLine("scaling factor (mm/pixel) [1] :=" + Px);
                sw.WriteLine("scaling factor (mm/pixel) [2] :=" + Py);
                // For floats, 32700 is written so the reader's factor becomes 1.
                sw.WriteLine("!pixel scaling value :=" + (isFloat ? "32700" : (sp.Float * 32700).ToString()));
                sw.WriteLine("!number of slices :=" + Nz);
                sw.WriteLine("!slice thickness (mm/pixel) :=" + Pz);
                sw.WriteLine("!the right brain on the left   :=1");
                sw.WriteLine("!the anterior to the posterior :=1");
                sw.WriteLine("!the superior to the inferior  :=1");
                sw.WriteLine("!END OF HEADER:=");
                }

            using(FileStream fs = new FileStream(filenameWithoutExt + ".img", FileMode.Create, FileAccess.Write))
                {
                if(!isFloat)
                    {
                    foreach(short v in sp.Shortarray)
                        {
                        // Low byte first, matching the LITTLEENDIAN line in the header.
                        fs.WriteByte((byte)(v & 0xFF));
                        fs.WriteByte((byte)(v >> 8));
                        }
                    }
                else
                    {
                    using(BinaryWriter bw = new BinaryWriter(fs))
                        {
                        foreach(float v in this.Vd)
                            {
                            bw.Write(v);
                            }
                        }
                    }
                }
            }

        /// <summary>
        /// Writes a 348-byte big-endian header and big-endian shorts of the y- and z-flipped
        /// volume. readAnalyze detects the order from the 348 at offset 0 and flips the volume
        /// back.
        /// </summary>
        public void SaveAsAnalyzeInt16(string filenameWithoutExt)
            {
            //Analyze7.5はx',y',z'=Position + x*pitch()
            var targetVolume = this.ReverseY().ReverseZ();

            // The slope from FloatArrayToShort goes to offset 112, which readAnalyze multiplies
            // the shorts by.
            ShortArrayAndFloat sp = PRALib.FloatArrayToShort(targetVolume.Vd, 32767);

            this.BigEndian = true;

            BA = new byte[348];

            put(0, 348); //sizeof_hdr 0
            BA[38] = (byte)'r'; //files orientation 38
            put(40, (Int16)4);
            put(42, (Int16)Nx);
            put(44, (Int16)Ny);
            put(46, (Int16)Nz);
            put(48, (Int16)Nf);
            // Offset 70 carries the data type, 4 for short, that readAnalyze switches on.
            put(70, (Int16)4); //short
            put(72, (Int16)16); //float
            put(76, (float)0);
            put(80, (float)this.Px);
            put(84, (float)this.Py);
            put(88, (float)this.Pz);
            put(112, sp.Float);
            put(140, Vd.Max());//maxvalはいらないが

            using(FileStream fs = new FileStream(filenameWithoutExt + ".hdr", FileMode.Create, FileAccess.Write))
                {
                fs.Write(BA, 0, BA.Length);
                }

            using(FileStream fs2 = new FileStream(filenameWithoutExt + ".img", FileMode.Create, FileAccess.Write))
                {
                foreach(var v in sp.Shortarray)
                    {
                    // High byte first, matching the big-endian header.
                    fs2.WriteByte((byte)(v >> 8));
                    fs2.WriteByte((byte)(v & 0xFF));
                    }
                }
            }

        /// <summary>
        /// Little-endian counterpart that writes floats with slope 1; BinaryWriter always writes
        /// little-endian, matching the header's order.
        /// </summary>
        public void SaveAsAnalyzeFloat32(string filenameWoExt)
            {
            var targetVolume = this.ReverseY().ReverseZ();

            //Analyze7.5はx',y',z'=Position + x*pitch()

            this.BigEndian = false;

            BA = new byte[348];

            put(0, 348); //sizeof_hdr 0
            BA[38] = (byte)'r'; //files orientation 38
            put(40, (Int16)4);
            put(42, (Int16)Nx);
            put(44, (Int16)Ny);
            put(46, (Int16)Nz);
            put(48, (Int16)Nf);
            put(70, (Int16)16);
            put(72, (Int16)16);
            put(76, (float)0);
            put(80, (float)this.Px);
            put(84, (float)this.Py);
            put(88, (float)this.Pz);
            put(112, 1f);
            put(140, Vd.Max());//maxvalはいらないが


            using(FileStream fs = new FileStream(filenameWoExt + ".hdr", FileMode.Create, FileAccess.Write))
                {
                fs.Write(BA, 0, BA.Length);
                }

            using(FileStream fs2 = new FileStream(filenameWoExt + ".img", FileMode.Create, FileAccess.Write))
                {
                BinaryWriter bw = new BinaryWriter(fs2);
                // The flipped volume is written, while the maximum at offset 140 comes from the
                // unflipped data, which has the same maximum.
                foreach(float v in targetVolume.Vd)
                    {
                    bw.Write(v);
                    }
                }
            }

        /// <summary>
        /// Writes one .nii file: a 352-byte header (the 348 bytes readNii reads plus four zero
        /// bytes), then the voxels from byte 352 without flipping. Type 0 writes floats and type 1
        /// shorts with their slope in scl_slope. Any other type writes the header alone with
        /// datatype 0.
        /// </summary>
        public void SaveAsNifti(string filenameWoExt, int type)
            {
            this.BigEndian = false;

            BA = new byte[352];

            put(0, 348); //sizeof_hdr 0
            BA[38] = (byte)'r'; //files orientation 38
            put(40, (Int16)6);
            put(42, (Int16)Nx);
            put(44, (Int16)Ny);
            put(46, (Int16)Nz);
            put(48, (Int16)Nf);
            put(50, (Int16)1); //dim[5]
            put(52, (Int16)1); //dim[6]
            put(54, (Int16)1); //dim[7]

            //IEEEfloat
            if(type == 0)
                {
                put(70, (Int16)16);
                }
            //short
            else if(type == 1)
                {
                put(70, (Int16)4);
                }

            put(72, (Int16)16); //float
            put(76, 1f); //i
            put(80, (float)this.Px);
            put(84, (float)this.Py);
            put(88, (float)this.Pz);
            // vox_offset 352 matches the header size, so the data follows immediately.
            put(108, (float)352); //v
            // Only the short type is quantised; its slope goes into scl_slope.
            ShortArrayAndFloat sp = type == 1 ? PRALib.FloatArrayToShort(Vd) : null;
            put(112, type == 1 ? sp.Float : 1f); //scl_slope
            put(124, (float)10); //v
            put(128, (float)0); //v

            put(140, Vd.Max());//maxvalはいらないが
            put(254, (Int16)1); //qform,i
            int addr = 0;
            // The srow diagonal is -1 on each axis with qform_code 1, so readNii, which mirrors
            // only axes with a positive diagonal, reads the voxels back in the same order.
            put(280 + addr++ * 4, -1f); //r11
            put(280 + addr++ * 4, 0f); //r12
            put(280 + addr++ * 4, 0f); //r13
            put(280 + addr++ * 4, 0f); //r14

            put(280 + addr++ * 4, 0f); //r21
            put(280 + addr++ * 4, -1f); //r22
            put(280 + addr++ * 4, 0f); //r23
            put(280 + addr++ * 4, 0f); //r24

            put(280 + addr++ * 4, 0f); //r31
            put(280 + addr++ * 4, 0f); //r32
            put(280 + addr++ * 4, -1f); //r33
            put(280 + addr++ * 4, 0f); //r34

            //types
            put(344, "n+1"); //magic

            using(FileStream fs = new FileStream(filenameWoExt + ".nii", FileMode.Create, FileAccess.Write))
                {
                fs.Write(BA, 0, BA.Length);
                BinaryWriter bw = new BinaryWriter(fs);

                if(type == 0)
                    {
                    //write float to img
                    foreach(float v in Vd)
                        {
                        bw.Write(v);
                        }
                    }
                //save as short image
                else if(type == 1)
                    {
                    // Low byte first, the order readNii assumes for little-endian files.
                    foreach(short v in sp.Shortarray)
                        {
                        //Little Endian
                        fs.WriteByte((byte)(v & 0xFF));
                        fs.WriteByte((byte)(v >> 8));
                        }
                    }
                }
            }

        /// <summary>
        /// Returns a copy of the header with every voxel of every frame set to val.
        /// </summary>
        public Volume Fill(float val)
            {
            return this.XyzfLoop((x, y, z, f) => val);
            }

        /// <summary>
        /// Sets voxels inside a torus to signal and copies the rest. The ring has radius R about
        /// (cx, cy) in the xy plane at height cz, with tube radius r, all in voxel units. A voxel
        /// is inside when (distance from the axis minus R) squared plus (z - cz) squared is at most
        /// r squared. With R=10, r=2 and centre 0, (12,0,0) is inside and (13,0,0) is not.
        /// </summary>
        public Volume Torus(double cx, double cy, double cz, double R, double r, float signal)
            {
            return this.XyzfLoop((x, y, z, f) =>
                {
                double br = Math.Sqrt((x - cx) * (x - cx) + (y - cy) * (y - cy)) - R;
                double left = br * br + ((z - cz) * (z - cz)) - (r * r);
                if(left <= 0)
                    {
                    return signal;
                    }
                else
                    {
                    return GetVal(x, y, z, f);
                    }
                });
            }

        /// <summary>
        /// Replaces every voxel with iso*r divided by its distance to the ring, so the value is iso
        /// at distance r and halves at 2r.
        /// </summary>
        public Volume TorusGradual(double cx, double cy, double cz, double R, double r, float iso)
            {
            return this.XyzfLoop((int x, int y, int z, int f) =>
            {
                double br = Math.Sqrt((x - cx) * (x - cx) + (y - cy) * (y - cy)) - R;
                double dist = Math.Sqrt((br * br) + ((z - cz) * (z - cz)));
                return (float)(iso * r / dist);
            });
            }

        /// <summary>
        /// Adds iso*r*r divided by the squared distance from the centre to each voxel, giving iso
        /// at distance r. The voxel exactly at the centre is set to float.MaxValue instead.
        /// </summary>
        public Volume SphereGradual(double cx, double cy, double cz, double r, float iso)
            {
            return this.XyzfLoop((x, y, z, f) =>
            {
                double left = (x - cx) * (x - cx) + ((y - cy) * (y - cy)) + ((z - cz) * (z - cz));
                if(left <= 0)
                    {
                    return float.MaxValue;
                    }
                else
                    {
                    return GetVal(x, y, z, f) + (float)(iso * r * r / left);
                    }
            });
            }

        /// <summary>
        /// Builds a Gaussian kernel with PRALib.Gaussian3D using Px for all three axes, then
        /// convolves through the frequency domain with getFFTfilter3D and FreqFilter.
        /// </summary>
        public Volume Gaussian3Dfft(double fwhm_mm, int n)
            {
            //filter作成
            double[] FIR = PRALib.Gaussian3D(fwhm_mm / Px, n);

            //filterのFFT
            Complex[] FI = getFFTfilter3D(FIR);

            //FFTでフィルタを実行
            return Filter3DByFft(FI);
            }

        /// <summary>
        /// Converts each axis's width to voxels with that axis's own spacing.
        /// </summary>
        public Volume Gaussian3Dfft(double xfwhm_mm, double yfwhm_mm, double zfwhm_mm, int n)
            {
            //filter作成
            double[] FIR = PRALib.Gaussian3D(xfwhm_mm / Px, yfwhm_mm / Py, zfwhm_mm / Pz, n);

            //filterのFFT
            Complex[] FI = getFFTfilter3D(FIR);

            //FFTでフィルタを実行
            return Filter3DByFft(FI);
            }

        public Volume Hann2Dfft(double fwhm_mm, int n)
            {
            //filter作成
            double[] Hann = PRALib.Hann2D(fwhm_mm / Px, n);
            // The 2-D Hann kernel of (2n+1) squared values is placed in the middle plane z=n of a
            // (2n+1)-cube of zeros, so the 3-D filter smooths only within slices.
            int a = (2 * n + 1);
            double[] buf = new double[a * a * a];
            for(int i = 0; i < a * a; i++)
                {
                buf[a * a * n + i] = Hann[i];
                }

            //filterのFFT
            return Filter3DByFft(getFFTfilter3D(buf));
            }

        public Volume Hann3Dfft(double fwhm_mm, int n)
            {
            //filter作成
            double[] FIR = PRALib.Hann3D(fwhm_mm / Px, fwhm_mm / Py, fwhm_mm / Pz, n);

            //filterのFFT
            Complex[] FI = getFFTfilter3D(FIR);

            //FFTでフィルタを実行
            return Filter3DByFft(FI);
            }

        /// <summary>
        /// Normalises the kernel to sum 1, changing the caller's array, then wraps it into a
        /// volume-sized array with its centre at index 0: kernel position x goes to (x - m + Nx)
        /// mod Nx. For a 5-wide kernel m is 2, and x=0 lands at Nx-2. The transform of that array
        /// is returned for FreqFilter.
        /// </summary>
        public Complex[] getFFTfilter3D(double[] filterR)
            {
            // The edge length is the rounded cube root, and any length that is not the cube of an
            // odd number throws: 125 passes with 5, 64 fails.
            int bs = (int)(Math.Pow(filterR.Length, 1.0 / 3) + 0.5);
            if((bs * bs * bs != filterR.Length) || ((bs % 2) == 0))
                {
                throw new Exception("Apply3DFilter error: filter array size must be cubic of odd number");
                }
            int m = (bs - 1) / 2;

            double sum = filterR.Sum();
            for(int i = 0; i < filterR.Length; i++)
                {
                filterR[i] /= sum;
                }

            Complex[] complexFilter = new Complex[Nx * Ny * Nz];
            int i2 = 0;
            for(int z = 0; z < bs; z++)
                {
                for(int y = 0; y < bs; y++)
                    {
                    for(int x = 0; x < bs; x++)
                        {
                        int X = (x - m + Nx) % Nx;
                        int Y = (y - m + Ny) % Ny;
                        int Z = (z - m + Nz) % Nz;
                        complexFilter[X + Y * Nx + Z * Nx * Ny] = new Complex(filterR[i2++],0);
                        }
                    }
                }
            return FFTCLASS.FFT3D(complexFilter, Nx, Ny, Nz, false);
            }


        public Volume Filter3DByFft(Complex[] FI)
            {
            return FreqFilter(FI);
            }

        /// <summary>
        /// Forward 3-D transform of the voxel values with this volume's Nx, Ny and Nz.
        /// </summary>
        public Complex[] Fft3d()
            {
            return FFTCLASS.FFT3D(Complex.ToComplexArray(Vd), Nx, Ny, Nz, false);
            }

        /// <summary>
        /// Count of values in Vd, which equals Nx*Ny*Nz*Nf only while the array and the size fields
        /// agree.
        /// </summary>
        public int Length {
            get
                {
                return this.Vd.Length;
                }
            }

        /// <summary>
        /// Finds the smallest power of two not below the largest dimension, so 128, 128, 47 gives
        /// 128 and 200 gives 256. x and y are then cropped or padded about the centre with Trim,
        /// and z with TrimZ3. Padded x and y voxels take GetVal's OutOfMatrix, while slices added
        /// by TrimZ3 stay 0.
        /// </summary>
        public Volume Expand2n()
            {
            int ma = Math.Max(Nx, Math.Max(Ny, Nz));
            int re = 1;
            while(ma > re)
                re *= 2;
            return this.Trim(re).TrimZ3(re);
            }

        /// <summary>
        /// Multiplies the volume's spectrum element by element with FI and inverse transforms,
        /// keeping the real parts in a new volume with this header. FI must come from a transform
        /// of the same Nx, Ny, Nz, such as getFFTfilter3D.
        /// </summary>
        public Volume FreqFilter(Complex[] FI)
            {
            Complex[] FD= FFTCLASS.FFT3D(Complex.ToComplexArray(Vd), Nx, Ny, Nz, false);

            //Filterをかける
            Complex[] C = new Complex[FD.Length];
            for(int i = 0; i < this.Length; i++)
                {
                C[i] = FD[i] * FI[i];
                }

            //逆FFT
            Complex[]R = FFTCLASS.FFT3D(C, Nx, Ny, Nz, true);

            //Vを上書きする
            Volume targetVolume = this.CloneWithoutVd();
            targetVolume.CreateBlankVd();
            for(int i = 0; i < Length; i++)
                {
                targetVolume.SetVal(i, (float)R[i].Re);
                }
            return targetVolume;
            }

        /// <summary>
        /// Same filtering with the filter's real and imaginary parts in separate arrays; the
        /// products follow (a+bi)(c+di) = (ac-bd) + (ad+bc)i.
        /// </summary>
        public Volume FreqFilter(double[] filterR, double[] filterI)
            {
            double[] realIn = new double[Vd.Length];
            for(int i = 0; i < Vd.Length; i++)
                {
                realIn[i] = Vd[i];
                }
            //FFT
            var dTu = FFTCLASS.FFT3D(realIn, new double[Vd.Length], Nx, Ny, Nz, false);

            double[] filteredR = new double[dTu.Item1.Length];
            double[] filteredI = new double[dTu.Item1.Length];

            //Filterをかける
            for(int i = 0; i < this.Length; i++)
                {
                filteredR[i] = dTu.Item1[i] * filterR[i] - dTu.Item2[i] * filterI[i];
                filteredI[i] = dTu.Item1[i] * filterI[i] + dTu.Item2[i] * filterR[i];
                }

            //逆FFT
            var resTu = FFTCLASS.FFT3D(filteredR, filteredI, Nx, Ny, Nz, true);

            //Vを上書きする
            Volume targetVolume = this.CloneWithoutVd();
            targetVolume.CreateBlankVd();
            for(int i = 0; i < Length; i++)
                {
                targetVolume.Vd[i] = (float)resTu.Item1[i];
                }
            return targetVolume;
            }

        /// <summary>
        /// Creates a volume of the same size with a zeroed Vd and copies the header, cloning the
        /// two frame arrays. Scanner, BirthDate, OutOfMatrix and Enc are not copied and keep their
        /// defaults.
        /// </summary>
        public Volume CloneWithoutVd()
            {
            Volume V = new Volume(this.Nx, this.Ny, this.Nz, this.Nf);
            V.BigEndian = this.BigEndian;
            V.BodyWeight = this.BodyWeight;
            V.DecayCorrection = this.DecayCorrection;
            V.DefaultValue = this.DefaultValue;
            V.Dosage = this.Dosage;
            V.DoseStartTime = this.DoseStartTime;
            V.FileType = this.FileType;
            V.Fullpath = this.Fullpath;
            V.FrameDuration = (double[])this.FrameDuration.Clone();
            V.FrameStartTime = (double[])this.FrameStartTime.Clone();
            V.IsotopeHalflife = this.IsotopeHalflife;
            V.IsotopeName = this.IsotopeName;
            V.Modality = this.Modality;
            V.Nickname = this.Nickname;
            V.Nf = this.Nf;
            V.Nx = this.Nx;
            V.Ny = this.Ny;
            V.Nz = this.Nz;
            V.PatientID = this.PatientID;
            V.PatientName = this.PatientName;
            V.PatientSex = this.PatientSex;
            V.PatientAge = this.PatientAge;
            V.PhilipsFactor = this.PhilipsFactor;
            V.Position = this.Position;
            V.Px = this.Px;
            V.Py = this.Py;
            V.Pz = this.Pz;
            V.Tracer = this.Tracer;
            V.ScanStartTime = this.ScanStartTime;
            V.StudyDescription = this.StudyDescription;
            V.Unit = this.Unit;
            V.Vx = this.Vx;
            V.Vy = this.Vy;
            V.Vz = this.Vz;
            return V;
            }

        /// <summary>
        /// Builds a multi-line report. For SUV data the Bq/mL-per-SUV line comes first, and frame
        /// times are divided by 1000 for display.
        /// </summary>
        public override string ToString()
            {
            StringBuilder sb = new StringBuilder();
            if(Unit == "SUV")
                {
                sb.Append("\r\nBQML / SUV: " + getBqmlPerSUV());
                }

            sb.Append("-File Information");
            sb.Append("\r\nFilename: " + Fullpath);
            sb.Append("\r\nFileType: " + FileType);
            sb.Append("\r\nEndian: " + (this.BigEndian ? "BIGENDIAN" : "LITTLEENDIAN"));

            sb.Append("\r\n\r\n-Patient Information");
            sb.Append("\r\nPatient Name: " + PatientName);
            sb.Append("\r\nPatient ID: " + PatientID);
            sb.Append("\r\nPatient Age: " + PatientAge);
            sb.Append("\r\nPatient Sex: " + PatientSex);
            sb.Append("\r\nBody Weight: " + BodyWeight);
            sb.Append("\r\n\r\n-Study Information");
            sb.Append("\r\nScanner: " + Scanner);
            sb.Append("\r\nStudy Date: " + StudyDateTime.ToString("yyyy/MM/dd") + " (y/m/d)");
            sb.Append("\r\nInjection Time: " + DoseDateTime.ToString("HH:mm:ss") + " (h:m:s)");
            sb.Append("\r\nScan Time: " + StudyDateTime.ToString("HH:mm:ss") + " (h:m:s)");
            sb.Append("\r\nStudy Description: " + StudyDescription);
            sb.Append("\r\nTracer: " + Tracer);
            sb.Append("\r\nIsotope Name: " + IsotopeName);
            sb.Append("\r\nIsotope Halflife: " + IsotopeHalflife + " sec");
            sb.Append("\r\nDosage: " + Dosage);
            sb.Append("\r\nUnit of Pixel Data: " + Unit);

            sb.Append("\r\nPhilips SUV Factor: " + PhilipsFactor);

            sb.Append(string.Format("\r\nMatrix: {0}x{1}x{2}", Nx, Ny, Nz));
            sb.Append(string.Format("\r\nVoxel: {0:0.000}x{1:0.000}x{2:0.000}mm", Px, Py, Pz));
            sb.Append("\r\nPosision: " + Position);
            sb.Append("\r\n\r\n-Frame Information");
            sb.Append("\r\nNumber of Frames: " + Nf);
            sb.Append("\r\nTotal Scanning Time: " + PRALib.Sum(FrameDuration) + "sec");
            sb.Append("\r\nFrame#\tStart_Time(sec)\tDuration(sec)\tConstant_Factor");
            for(int i = 0; i < Nf; i++)
                {
                sb.Append(string.Format("\r\n#{0}\t{1}\t{2}",
                    i, FrameStartTime[i] / 1000, FrameDuration[i] / 1000));
                }
            return sb.ToString();
            }

        /// <summary>
        /// Short report with the file name, patient, study date and description only.
        /// </summary>
        public string ToShortString()
            {
            StringBuilder sb = new StringBuilder();
            sb.Append("\r\nFilename: " + Fullpath);
            sb.Append("\r\nPatient Name: " + PatientName);
            sb.Append("\r\nPatient ID: " + PatientID);
            sb.Append("\r\nStudy Date: " + StudyDateTime.ToString("yyyy/MM/dd") + " (y/m/d)");
            sb.Append("\r\nStudy Description: " + StudyDescription);

            return sb.ToString();
            }

        /// <summary>
        /// Shared loop behind Fill, the Trim, Reverse and median methods, and others. A new volume
        /// gets this header with Nx, Ny and Nz replaced, and func is called with target coordinates
        /// for every voxel in the inclusive start..end ranges. newNf only bounds the frame loop,
        /// since the target keeps this volume's Nf. Voxels outside the ranges stay 0.
        /// </summary>
        public Volume XyzfLoop(Func<int, int, int, int, float> func, int newNx, int newNy, int newNz, int newNf, int startX, int startY, int startZ, int startF, int endX, int endY, int endZ, int endF)
            {
            Volume target = this.CloneWithoutVd();
            target.Nx = newNx;
            target.Ny = newNy;
            target.Nz = newNz;
            target.CreateBlankVd();
            for(int f = startF; f <= endF; f++)
                {
                for(int z = startZ; z <= endZ; z++)
                    {
                    for(int y = startY; y <= endY; y++)
                        {
                        // The row start is fetched once and the address then simply incremented,
                        // since x changes fastest; GetVdAddress clamps, so starts outside the
                        // target land on its edges.
                        int addr = target.GetVdAddress(startX, y, z, f);
                        for(int x = startX; x <= endX; x++)
                            {
                            target.Vd[addr++] = func(x, y, z, f);
                            }
                        }
                    }
                }
            return target;
            }

        public Volume XyzfLoop(Func<int, int, int, int, float> func, int newNx, int newNy, int newNz, int newNf)
            {
            return XyzfLoop(func, newNx, newNy, newNz, newNf, 0, 0, 0, 0, newNx - 1, newNy - 1, newNz - 1, newNf - 1);
            }

        public Volume XyzfLoop(Func<int, int, int, int, float> func)
            {
            return XyzfLoop(func, Nx, Ny, Nz, Nf);
            }

        /// <summary>
        /// Crops or pads x and y to n by n about the matrix centre, keeping every slice.
        /// </summary>
        public Volume Trim(int n)
            {
            return Trim(n, Nx / 2, Ny / 2);
            }

        /// <summary>
        /// Centres the crop on the gravity centre of the middle frame, Nf/2.
        /// </summary>
        public Volume Trim2(int n)
            {
            I3 g = GetGravityCenter(Nf / 2);
            return Trim(n, g.X, g.Y);
            }

        /// <summary>
        /// n-sized cube around (gx, gy, gz), with the same shift on all three axes.
        /// </summary>
        public Volume Trim(int n, int gx, int gy, int gz)
            {
            return XyzfLoop((x, y, z, f) => GetVal(x + (gx - n / 2), y + (gy - n / 2), z + (gz - n / 2), f), n, n, n, Nf);
            }

        /// <summary>
        /// Target x maps to source x + gx - n/2, so n=64 and gx=100 put target 0 at source 68.
        /// Points outside the source take OutOfMatrix from GetVal.
        /// </summary>
        public Volume Trim(int n, int gx, int gy)
            {
            return XyzfLoop((x, y, z, f) => GetVal(x + (gx - n / 2), y + (gy - n / 2), z, f), n, n, Nz, Nf);
            }

        /// <summary>
        /// Keeps the first nz slices; a larger nz pads the end with OutOfMatrix.
        /// </summary>
        public Volume TrimZ(int nz)
            {
            return XyzfLoop((x, y, z, f) => GetVal(x, y, z, f), Nx, Ny, nz, Nf);
            }

        /// <summary>
        /// Keeps the last nz slices: target z reads source z + Nz - nz.
        /// </summary>
        public Volume TrimZ2(int nz)
            {
            return XyzfLoop((x, y, z, f) => GetVal(x, y, z + Nz - nz, f), Nx, Ny, nz, Nf);
            }

        /// <summary>
        /// Centres the old slices in nz. With Nz=47 and nz=64, the loop covers target 8 to 54 and
        /// reads source z - 8, because -17/2 is -8 in C#. Slices 0 to 7 and 55 to 63 stay 0.
        /// </summary>
        public Volume TrimZ3(int nz)
            {
            return XyzfLoop((x, y, z, f) => GetVal(x, y, z + (Nz - nz) / 2, f),
                Nx, Ny, nz, Nf, 0, 0, (nz - Nz) / 2, 0, Nx - 1, Ny - 1, (nz + Nz) / 2 - 1, Nf - 1);
            }

        /// <summary>
        /// Keeps slices startZ through lastZ inclusive.
        /// </summary>
        public Volume TrimZ4(int startZ, int lastZ)
            {
            return XyzfLoop((x, y, z, f) => GetVal(x, y, z + startZ, f), Nx, Ny, lastZ - startZ + 1, Nf);
            }

        /// <summary>
        /// Copies newNf frames from start, with clamping. A start outside 0..Nf-1 becomes 0, a
        /// negative count becomes 1, and a count running past the end is cut, so Nf=10, start 8,
        /// newNf 5 gives 2 frames. Timings are copied for the kept frames.
        /// </summary>
        public Volume TrimF(int start, int newNf)
            {
            Volume target = this.CloneWithoutVd();
            if(start < 0 || start >= Nf)
                {
                start = 0;
                }
            if(newNf < 0)
                {
                newNf = 1;
                }
            if(start + newNf > Nf)
                {
                newNf = Nf - start;
                }
            target.Nf = (short)newNf;
            target.CreateBlankVd();
            for(int f = 0; f < newNf; f++)
                {
                PRAMain.Report(string.Format("Processing Frame#{0}/{1}...", f, newNf));
                target.FrameDuration[f] = FrameDuration[start + f];
                target.FrameStartTime[f] = FrameStartTime[start + f];
                for(int z = 0; z < Nz; z++)
                    {
                    for(int y = 0; y < Ny; y++)
                        {
                        for(int x = 0; x < Nx; x++)
                            {
                            target.SetVal(x, y, z, f, GetVal(x, y, z, start + f));
                            }
                        }
                    }
                }
            return target;
            }

        /// <summary>
        /// Mirrors x; the geometry fields are left as they are.
        /// </summary>
        public Volume ReverseX()
            {
            return XyzfLoop((x, y, z, f) => GetVal(Nx - x - 1, y, z, f));
            }

        /// <summary>
        /// Mirrors y; the geometry fields are left as they are.
        /// </summary>
        public Volume ReverseY()
            {
            return XyzfLoop((x, y, z, f) => GetVal(x, Ny - y - 1, z, f));
            }

        /// <summary>
        /// Mirrors z and moves the geometry with it. Vz is negated and Position becomes the old
        /// last slice, so new slice z' lies at Position + (Nz-1-z')*Vz, the same real place as
        /// before.
        /// </summary>
        public Volume ReverseZ()
            {
            Volume V = XyzfLoop((x, y, z, f) => GetVal(x, y, Nz - z - 1, f));
            V.Vz = -V.Vz;
            V.Position = Position + (Nz - 1) * Vz;
            return V;
            }

        /// <summary>
        /// Swaps x and y together with their sizes; spacing and step vectors are not swapped.
        /// </summary>
        public Volume ChangeXY()
            {
            return XyzfLoop((x, y, z, f) => GetVal(y, x, z, f), Ny, Nx, Nz, Nf);
            }

        /// <summary>
        /// Swaps y and z together with their sizes; spacing and step vectors are not swapped.
        /// </summary>
        public Volume ChangeYZ()
            {
            return XyzfLoop((x, y, z, f) => GetVal(x, z, y, f), Nx, Nz, Ny, Nf);
            }

        /// <summary>
        /// Converts every value in place to a z-score, using the mean and standard deviation of
        /// only the voxels above half the maximum. For 0, 6, 8, 10 the threshold is 5, the mean of
        /// 6, 8, 10 is 8, and the deviation is sqrt(200/3 - 64), about 1.63, so 10 becomes about
        /// 1.22.
        /// </summary>
        public Volume Normalize()
            {
            float max = PRALib.Max(Vd);
            float sum = 0;
            float sum2 = 0;
            int n = 0;
            for(int i = 0; i < Vd.Length; i++)
                {
                if(Vd[i] > max / 2)
                    {
                    sum += Vd[i];
                    sum2 += Vd[i] * Vd[i];
                    n++;
                    }
                }
            float mean = sum / n;
            float sd = (float)(Math.Sqrt(sum2 / n - mean * mean));

            for(int i = 0; i < Vd.Length; i++)
                {
                Vd[i] = (Vd[i] - mean) / sd;
                }

            Unit = "Z";
            return this;
            }

        /// <summary>
        /// Convolves every slice of every frame with a normalised (2n+1)-square kernel from
        /// PRALib.Gaussian2D and caps results at 32767. Reads beyond the edges go through GetVal2,
        /// so DefaultValue fills there.
        /// </summary>
        public Volume Gaussian2D(double fwhm_mm, int n)
            {
            double[,] A = PRALib.Gaussian2D(fwhm_mm / Px, n);
            double sum = 0;
            foreach(var v in A)
                {
                sum += v;
                }
            //規格化
            for(int i = 0; i < (int)Math.Sqrt(A.Length); i++)
                {
                for(int ii = 0; ii < (int)Math.Sqrt(A.Length); ii++)
                    {
                    A[i, ii] /= sum;
                    }
                }

            Volume target = this.CloneWithoutVd();
            target.CreateBlankVd();
            for(int f = 0; f < Nf; f++)
                {
                for(int z = 0; z < Nz; z++)
                    {
                    for(int y = 0; y < Ny; y++)
                        {
                        for(int x = 0; x < Nx; x++)
                            {
                            float sum2 = 0;
                            for(int k = 0; k < n * 2 + 1; k++)
                                {
                                for(int j = 0; j < n * 2 + 1; j++)
                                    {
                                    // A[j, k] pairs index j with x and index k with y.
                                    sum2 += (float)A[j, k] * this.GetVal2(x - n + j, y - n + k, z, f);
                                    }
                                }
                            if(sum2 > 32767)
                                {
                                sum2 = 32767;
                                }
                            target.SetVal(x, y, z, f, sum2);
                            }
                        }
                    }
                PRAMain.Report("frame " + f);
                }
            return target;
            }

        /// <summary>
        /// Direct 3-D convolution with a normalised Gaussian of edge l. Only voxels at least m =
        /// (l-1)/2 from every edge are computed, so l=5 leaves a two-voxel border of 0.
        /// </summary>
        public Volume Gaussian3D(double fwhm_mm, int l)
            {
            int m = (l - 1) / 2;
            double[] mat = PRALib.Gaussian3D(fwhm_mm / Px, l);
            double sum = mat.Sum();
            for(int i = 0; i < mat.Length; i++)
                {
                mat[i] /= sum;
                }
            Volume target = this.CloneWithoutVd().CreateBlankVd();
            for(int f = 0; f < Nf; f++)
                {
                for(int z = m; z < Nz - m; z++)
                    {
                    for(int y = m; y < Ny - m; y++)
                        {
                        for(int x = m; x < Nx - m; x++)
                            {
                            float res = 0;
                            int addr = 0;
                            for(int qz = 0; qz < m * 2 + 1; qz++)
                                {
                                for(int qy = 0; qy < m * 2 + 1; qy++)
                                    {
                                    for(int qx = 0; qx < m * 2 + 1; qx++)
                                        {
                                        res += (float)(mat[addr++] * this.GetVal(x - m + qx, y - m + qy, z - m + qz, f));
                                        }
                                    }
                                }
                            target.SetVal(x, y, z, f, res);
                            }
                        }
                    PRAMain.Report("z " + z);
                    }
                }
            return target;
            }

        /// <summary>
        /// Same direct convolution for any odd cubic kernel, normalised in place in the caller's
        /// array. Results are capped at 32767, and the m-voxel border stays 0.
        /// </summary>
        public Volume ApplyFilterInRealSpace(double[] filter)
            {
            int bs = (int)(Math.Pow(filter.Length, 1.0 / 3) + 0.5);
            if((bs * bs * bs != filter.Length) || ((bs % 2) == 0))
                {
                throw new Exception("Apply3DFilter error: not an odd cubic filter");
                }
            int m = (bs - 1) / 2;

            double sum = filter.Sum();
            for(int i = 0; i < filter.Length; i++)
                {
                filter[i] /= sum;
                }
            Volume target = this.CloneWithoutVd();
            target.CreateBlankVd();
            for(int f = 0; f < Nf; f++)
                {
                for(int z = m; z < Nz - m; z++)
                    {
                    for(int y = m; y < Ny - m; y++)
                        {
                        for(int x = m; x < Nx - m; x++)
                            {
                            float res = 0;
                            int addr = 0;
                            for(int qz = 0; qz < m * 2 + 1; qz++)
                                {
                                for(int qy = 0; qy < m * 2 + 1; qy++)
                                    {
                                    for(int qx = 0; qx < m * 2 + 1; qx++)
                                        {
                                        res += (float)filter[addr++] * this.GetVal(x - m + qx, y - m + qy, z - m + qz, f);
                                        }
                                    }
                                }
                            if(res > 32767) res = 32767;
                            target.SetVal(x, y, z, f, res);
                            }
                        }
                    }
                PRAMain.Report("frame " + f);
                }
            return target;
            }

        /// <summary>
        /// Replaces each voxel with PRALib.BoxMuller called with the value and its square root,
        /// cast through short so the results are whole numbers.
        /// </summary>
        public Volume BoxMuller()
            {
            Volume target = this.CloneWithoutVd();

            for(int i = 0; i < Vd.Length; i++)
                {
                target.Vd[i] = (short)PRALib.BoxMuller(Vd[i], Math.Sqrt(Vd[i]));
                }

            return target;
            }

        /// <summary>
        /// Grows a region from seed on frame 0 within the box spanned by the ROI's first two
        /// points, returning one label per voxel in the states listed below. Each pass works on a
        /// copy: it adds 6-connected fresh neighbours above the threshold and seals points with no
        /// fresh neighbour. Passes stop when one changes nothing or maxiter passes have run.
        /// </summary>
        public byte[] RegionGrowingOld(int f, I3 seed, Roi roi, double thresh, int maxiter)
            {
            byte[] result = new byte[Nx * Ny * Nz];
            result[seed.X + seed.Y * Nx + seed.Z * Nx * Ny] = 2;
            double minx = roi.Points[0].X;
            double miny = roi.Points[0].Y;
            double minz = roi.Points[0].Z;
            double maxx = roi.Points[1].X;
            double maxy = roi.Points[1].Y;
            double maxz = roi.Points[1].Z;

            // The fixed threshold is thresh times the seed value. Adaptive mode recomputes it each
            // pass as thresh times the mean of labelled (2 or 3) voxels in the box.
            float val = (float)thresh * GetVal(seed.X, seed.Y, seed.Z, 0);
            for(int k = 0; k < maxiter; k++)
                {
                if(Config.RegionGrowingIsAdaptive)
                    {
                    //val設定
                    double s = 0;
                    int d = 0;
                    for(int zz = (int)minz; zz <= maxz; zz++)
                        {
                        for(int yy = (int)miny; yy <= maxy; yy++)
                            {
                            int adr = (int)(minx + yy * Nx + zz * Nx * Ny);
                            for(int xx = (int)minx; xx <= maxx; xx++)
                                {
                                if(result[adr] == 3 || result[adr] == 2)
                                    {
                                    s += Vd[adr];
                                    d++;
                                    }
                                adr++;
                                }
                            }
                        }
                    val = (float)(thresh * (s / d));
                    }

                //操作中の配列
                byte[] result2 = (byte[])result.Clone();

                bool exitFlag = false;

                // Offsets to the six face neighbours in the flat index; the box must stay one
                // voxel inside the volume so these never leave the array.
                int[] table = new int[] { -1, 1, -Nx, Nx, -Nx * Ny, Nx * Ny };

                //Start Region Grow Algolithm
                for(int z = (int)minz; z <= maxz; z++)
                    {
                    for(int y = (int)miny; y <= maxy; y++)
                        {
                        int adr = (int)(minx + y * Nx + z * Nx * Ny);
                        for(int x = (int)minx; x <= maxx; x++)
                            {
                            //0 if point is fresh
                            //1 if point is not in target relm
                            //2 if point is waitting to judge
                            //3 if point is determined within target ream
                            if(result[adr] == 2)
                                {
                                //側面評価
                                bool isMarginalPoint = false;
                                for(int i = 0; i < table.Length; i++)
                                    {
                                    // Testing result2, which this pass already updates, keeps a
                                    // neighbour from being added twice in one pass.
                                    if(result2[adr + table[i]] == 0)
                                        {
                                        isMarginalPoint = true;
                                        float nextPointValue = Vd[adr + table[i]];
                                        if(nextPointValue > val)
                                            {
                                            result2[adr + table[i]] = 2;
                                            exitFlag = true;
                                            }
                                        }
                                    }
                                if(!isMarginalPoint)
                                    {
                                    result2[adr] = 3;
                                    exitFlag = true;
                                    }
                                }
                            adr++;
                            }
                        }
                    }
                if(!exitFlag) break;
                result = result2;
                }
            return result;
            }

        /// <summary>
        /// Frontier-based growth from a flat seed index over the first Nx*Ny*Nz values. Each pass
        /// visits only points still marked 2 and adds neighbours above the threshold. Pivots that
        /// had a fresh neighbour are kept for the next pass, and the rest are marked 3.
        /// </summary>
        public byte[] RegionGrowing2(int seed_ad, double thresh, int maxiter)
            {
            byte[] result = new byte[Nx * Ny * Nz];

            LinkedList<int> pivots_ad = new LinkedList<int>();
            result[seed_ad] = 2;
            pivots_ad.AddLast(seed_ad);
            float s = Vd[seed_ad];
            int n = 1;

            // s and n are the running sum and count of accepted voxels for the adaptive threshold.
            // With seed 100 and thresh 0.5 it starts at 50; after adding 80 and 60 the mean is 80,
            // so the threshold becomes 40.
            float val = (float)thresh * s;
            int[] table = new int[] { -1, 1, -Nx, Nx, -Nx * Ny, Nx * Ny };
            for(int iter = 0; iter < maxiter; iter++)
                {
                if(Config.RegionGrowingIsAdaptive)
                    {
                    val = (float)thresh * s / n;
                    }
                LinkedList<int> pivots_new_ad = new LinkedList<int>();
                bool exitFlag = false;
                foreach(int pivot_ad in pivots_ad)
                    {
                    bool isMarginalPoint = false;
                    for(int i = 0; i < table.Length; i++)
                        {
                        int next_ad = pivot_ad + table[i];
                        if(next_ad < 0 || next_ad >= result.Length) continue;
                        if(result[next_ad] == 0)
                            {
                            isMarginalPoint = true;
                            if(Vd[next_ad] > val)
                                {
                                result[next_ad] = 2;
                                pivots_new_ad.AddLast(next_ad);
                                exitFlag = true;
                                s += Vd[next_ad];
                                n++;
                                }
                            }
                        }
                    if(isMarginalPoint)
                        {
                        //側面は選んだが、もしかしたらまだ他に追加できるかもしれない
                        pivots_new_ad.AddLast(pivot_ad);
                        }
                    else
                        {
                        //追加の余地がない（完全内部）
                        result[pivot_ad] = 3;
                        exitFlag = true;
                        }
                    }
                if(!exitFlag)
                    {
                    break;
                    }
                pivots_ad = pivots_new_ad;
                }
            return result;
            }

        /// <summary>
        /// Scales every voxel in place.
        /// </summary>
        public void Multiply(float mul)
            {
            for(int i = 0; i < this.Length; i++)
                {
                Vd[i] *= mul;
                }
            }

        /// <summary>
        /// 3x3x3 median for each voxel, taken as entry 13 of the 27 sorted samples. At the edges,
        /// out-of-matrix samples are OutOfMatrix, sort lowest and pull the median down.
        /// </summary>
        public Volume Median3()
            {
            return this.XyzfLoop((x, y, z, f) =>
            {
                List<float> pixels = new List<float>();
                for(int i = -1; i <= 1; i++)
                    {
                    for(int j = -1; j <= 1; j++)
                        {
                        for(int k = -1; k <= 1; k++)
                            {
                            pixels.Add(GetVal(x + k, y + j, z + i, f));
                            }
                        }
                    }
                pixels.Sort();
                return pixels[pixels.Count / 2];
            }
                );
            }

        /// <summary>
        /// Returns a scaled copy in SUV, or this same instance when no factor applies. For Bq/cc or
        /// BQML the factor is body weight times 1000 over the decay-corrected dose, so 60 kg and
        /// 300e6 Bq give 0.0002, turning 10000 into 2. For CNTS the factor is PhilipsFactor.
        /// </summary>
        public Volume TryToSuvVolume()
            {
            float constant = 0;
            string constantDescription = "";

            if(Unit == "Bq/cc" || Unit == "BQML")
                {
                // A zero dose or weight leaves the factor at 0, so the volume is returned
                // unchanged.
                if((GetCorrectedDosage() * this.BodyWeight) != 0)
                    {
                    constant = (float)(1 / getBqmlPerSUV());
                    constantDescription = "SUV=conc*BW/dosage";
                    }
                }
            else if(Unit == "CNTS")
                {
                if(PhilipsFactor != 0)
                    {
                    constant = (float)PhilipsFactor;
                    constantDescription = "SUV=CNTS*PhilipsSUVfactor";
                    }
                }

            if(constant == 0)
                {
                return this;
                }

            Volume V = this.XyzfLoop((x, y, z, f) => GetVal(x, y, z, f) * constant);
            V.Unit = "SUV";
            V.StudyDescription = V.StudyDescription + " " + constantDescription;

            return V;
            }

        private double getBqmlPerSUV()
            {
            return GetCorrectedDosage() / (BodyWeight * 1000);
            }

        /// <summary>
        /// Samples frame 0 of this volume with trilinear interpolation at each voxel of c, placed
        /// axis-aligned from c's Position and spacing. Only c's matrix size is copied; the other
        /// header fields stay this volume's.
        /// </summary>
        public Volume ResclieCorrespondingTo(Volume c)
            {
            Volume r = this.CloneWithoutVd();
            r.Nx = c.Nx;
            r.Ny = c.Ny;
            r.Nz = c.Nz;
            r.CreateBlankVd();
            for(int z = 0; z < r.Nz; z++)
                {
                for(int y = 0; y < r.Ny; y++)
                    {
                    for(int x = 0; x < r.Nx; x++)
                        {
                        D3 p = c.Position + new D3(c.Px * x, c.Py * y, c.Pz * z);
                        D3 q = p - this.Position;
                        D3 t = new D3(q.X / this.Px, q.Y / this.Py, q.Z / this.Pz);
                        r.SetVal(x, y, z, 0, this.CalcBilinearStandard(t.X, t.Y, t.Z, 0));
                        }
                    }
                }
            return r;
            }

        /// <summary>
        /// Stacks decoded DICOM images into a volume. Axis 2 makes each image a z slice; axis 1
        /// makes each image a y row in reverse list order, with z from the image rows. Header
        /// fields come from the first image only, and an empty list yields a 1x1x1 volume.
        /// </summary>
        public static Volume BuildVolume(List<Dicom> dcms, int dir)
            {
            if(dcms.Count == 0)
                {
                return new Volume(1, 1, 1, 1);
                }
            Volume V;
            Dicom firstDicom = dcms[0];
            Dicom endDicom = dcms[0];

            // All images must share one rescale intercept, or conversion stops with an exception.
            if(dcms.Any(dcm => dcm.RescaleIntercept != dcms[0].RescaleIntercept))
                {
                throw new DicomFileConvertingException("Not single rescale intercept");
                }
            int p = 0;
            switch(dir)
                {
                case 1:
                    V = new Volume(firstDicom.Columns, dcms.Count, firstDicom.Rows);
                    for(int z = 0; z < V.Nz; z++)
                        {
                        for(int y = 0; y < V.Ny; y++)
                            {
                            for(int x = 0; x < V.Nx; x++)
                                {
                                Dicom d = dcms[V.Ny - y - 1];
                                V.SetVal(p, d.PdShort[z * V.Nx + x] * (float)d.RescaleSlope + (float)d.RescaleIntercept);
                                p++;
                                }
                            }
                        }
                    V.Px = (float)(firstDicom.PixelSpacing.X);
                    if(dcms.Count > 1)
                        {
                        // Slice spacing is the distance between the first two image positions, so
                        // the list must be in spatial order; a single image gets 1.
                        V.Py = (float)Math.Sqrt((dcms[1].ImagePosition - dcms[0].ImagePosition).LengthSquare());
                        }
                    else
                        {
                        V.Py = 1;
                        }
                    V.Pz = (float)(firstDicom.PixelSpacing.Y);
                    break;

                case 2:
                    V = new Volume(firstDicom.Columns, firstDicom.Rows, dcms.Count);
                    for(int z = 0; z < V.Nz; z++)
                        {
                        Dicom d = dcms[z];
                        float sc = (float)d.RescaleSlope;
                        float ic = (float)d.RescaleIntercept;
                        // A rescale slope of 0 is taken as 1 on this axis only.
                        if(sc == 0) sc = 1;

                        for(int y = 0; y < V.Ny; y++)
                            {
                            for(int x = 0; x < V.Nx; x++)
                                {
                                V.SetVal(p, d.PdShort[y * V.Nx + x] * sc + ic);
                                p++;
                                }
                            }
                        }
                    V.Vx = new D3(firstDicom.PixelSpacing.X, 0, 0);
                    V.Px = (float)(firstDicom.PixelSpacing.X);
                    V.Vy = new D3(0, firstDicom.PixelSpacing.Y, 0);
                    V.Py = (float)(firstDicom.PixelSpacing.Y);
                    if(dcms.Count > 1)
                        {
                        V.Vz = dcms[1].ImagePosition - dcms[0].ImagePosition;
                        V.Pz = V.Vz.Length();
                        }
                    else
                        {
                        V.Pz = 1;
                        }
                    break;

                default:
                    throw new DicomFileConvertingException("Unknown Axis");
                }

            V.Modality = firstDicom.Modality;
            V.PhilipsFactor = firstDicom.PhilipsFactor;
            V.Position = firstDicom.ImagePosition;
            V.Tracer = firstDicom.Radiopharmaceutical;
            V.Scanner = firstDicom.ModelName + " (" + firstDicom.Manufacturer + ")";

            //患者情報
            V.PatientName = firstDicom.PatientName;
            V.PatientID = firstDicom.PatientID;
            V.BodyWeight = firstDicom.BodyWeight;
            V.IsotopeHalflife = firstDicom.IsotopeHalflife;
            V.DecayCorrection = firstDicom.DecayCorrection;
            V.Dosage = firstDicom.Dosage;

            V.StudyDescription = firstDicom.StudyDescription + "," + firstDicom.SeriesDescription;
            if(firstDicom.StudyDescription == "" || firstDicom.StudyDescription == "")
                {
                V.StudyDescription = firstDicom.SeriesDescription;
                }
            // Dose start combines the first image's study date with its injection time. Scan start
            // is the earliest acquisition time among all images.
            if(firstDicom.InjectionTime != "" && firstDicom.AcquisitionTime != "")
                {
                V.DoseStartTime = PRALib.GetOldStyleDatetime(firstDicom.StudyDate, firstDicom.InjectionTime);
                V.ScanStartTime = getOldStyleEarliestAcquisitionTime(dcms);
                }
            // Any description containing "MET" overrides the tracer text.
            if(V.StudyDescription.Contains("MET"))
                {
                V.Tracer = "C-11 Methionine";
                }
            V.Unit = firstDicom.Unit;
            return V;
            }

        public Volume Reslice(int newNx,int newNy,int newNz)
            {

            return this;
            }
        public Volume Reslice(float newPx,float newPy,float newPz)
            {

            return this;
            }
        /// <summary>
        /// Resamples one axis (0 for x, 1 for y, anything else z) to the given spacing. The ratio
        /// new/old goes to Reslice, and the spacing is then set exactly, because Reslice stores old
        /// spacing times ratio.
        /// </summary>
        public Volume Reslice2(int axis,double newPixelSpacing)
            {
            double ratio;
            if(axis == 0)
                {
                ratio = newPixelSpacing / Px;
                }
            else if(axis == 1)
                {
                ratio = newPixelSpacing / Py;
                }
            else
                {
                ratio = newPixelSpacing / Pz;
                }
            Volume V = Reslice(axis, ratio);
            if(axis == 0)
                {
                V.Px = newPixelSpacing;
                }
            else if(axis == 1)
                {
                V.Py = newPixelSpacing;
                }
            else
                {
                V.Pz = newPixelSpacing;
                }
            return V;
            }

        //ratio=new/old
        //Pitchが細かくなる方にresampleしたい　New Pixel=Old Pixel*ratio
        //resampled用のプレースホルダをAxisに合わせて作る
        public Volume Reslice(int axis, double ratio)
            {
            // Resamples each line along the chosen axis with PRALib.Resample, frame by frame. The
            // new size is N/ratio rounded, so Nz=47, old Pz 3.27 and new spacing 2 give ratio
            // 0.6116 and 77 slices. Spacing and the step vector on that axis are multiplied by
            // ratio.
            PRAMain.Report("Started reslicing (" + "xyz"[axis] + "axis).");
            Volume V2 = CloneWithoutVd();

            float[] res;
            float[] bufin;
            switch(axis)
                {
                case 0:
                    int newnx = (int)(Nx / ratio + 0.5);
                        bufin= new float[Nx];
                        res= new float[Nf * newnx * Ny * Nz];
                        for (int f= 0;f < Nf;f++)
                            {
                            PRAMain.Report(string.Format("Processing Frame#{0}/{1}...", f, Nf));
                        
                                for (int z= 0;z < Nz;z++)
                                    {
                                    for (int y= 0;y < Ny;y++)
                                        {               
                                        for (int x= 0;x < Nx;x++)
                                            {
                                                // One row's x values are copied into bufin,
                                                // resampled, and stored at the new row width newnx.
                                                bufin[x]= Vd[f * Nx * Ny * Nz + x + y * Nx + z * Nx * Ny];
                                            }
                                     
                                                float[] buf2 = PRALib.Resample(bufin, ratio);
                                                for (int newx= 0;newx < buf2.Length;newx++)
                                                    {
                                                        res[f * newnx * Ny * Nz + newx + y * newnx + z * newnx * Ny]= buf2[newx];
                                                    }
                                    
                                        }
                                    }
                            }
                        V2.Nx= newnx;
                        V2.Px= (float)(Px*ratio);
                        V2.Vx = Vx * ratio;
                        break;
                    case 1:
                    int newny = (int)(Ny / ratio + 0.5);
                        bufin= new float[Ny];
                        res= new float[Nf * Nx * newny * Nz];
                        for (int f= 0;f < Nf;f++)
                            {
                                PRAMain.Report(string.Format("Processing Frame#{0}/{1}...", f, Nf));
                                for (int z= 0;z < Nz;z++)
                                    {
                                        for (int x= 0;x < Nx;x++)
                                            {
                                                for (int y= 0;y < Ny;y++)
                                                    {
                                                        bufin[y]= Vd[f * Nx * Ny * Nz + x + y * Nx + z * Nx * Ny];
                                                    }
                                                float[] buf2= PRALib.Resample(bufin, ratio);
                                                for (int newy= 0;newy < buf2.Length;newy++)
                                                    {
                                                        res[f * Nx * newny * Nz + x + newy * Nx + z * Nx * newny]= buf2[newy];
                                                    }
                                            }
                                    }
                            }
                        V2.Ny= newny;
                        V2.Py = (float)(Py * ratio);
                        V2.Vy = Vy * ratio;
                        break;
                    case 2:
                    int newnz = (int)(Nz / ratio + 0.5);
                        bufin= new float[Nz];
                        res= new float[Nf * Nx * Ny * newnz];
                        for (int f= 0;f < Nf;f++)
                            {
                                PRAMain.Report(string.Format("Processing Frame#{0}/{1}...", f, Nf));
                                for (int y= 0;y < Ny;y++)
                                    {
                                        for (int x= 0;x < Nx;x++)
                                            {
                                                for (int z= 0;z < Nz;z++)
                                                    {
                                                bufin[z]= Vd[f * Nx * Ny * Nz + x + y * Nx + z * Nx * Ny];
                                                    }
                                                float[] buf2= PRALib.Resample(bufin, ratio);
                                                for (int newz= 0;newz < buf2.Length;newz++)
                                                    {
                                                res[f * Nx * Ny * newnz + x + y * Nx + newz * Nx * Ny]= buf2[newz];
                                                    }
                                            }
                                    }
                            }
                        V2.Nz= newnz;
                        V2.Pz = (float)(Pz * ratio);
                        V2.Vz = Vz * ratio;
                        break;
                    default:
                        res = new float[1];
                        break;
                    }
            V2.Vd = res;
            PRAMain.Report("Finished reslicing.");
            return V2;
            }

        /// <summary>
        /// Earliest acquisition time among the images, each combined with its own study date.
        /// </summary>
        private static int getOldStyleEarliestAcquisitionTime(List<Dicom> dcms)
            {
            return dcms.ConvertAll(d => PRALib.GetOldStyleDatetime(d.StudyDate, d.AcquisitionTime)).Min();
            }

        /// <summary>
        /// Resamples y and then z to the x spacing Px; x is left as it is.
        /// </summary>
        public Volume ResliceIntoIsotropic()
            {
            //isotropic spacingに変換する関数
            return
            this.Reslice2(1, Px).Reslice2(2, Px);
            }

        /// <summary>
        /// Samples frame 0 of this volume on R's grid. It takes R's sizes, spacing, step vectors
        /// and Position while keeping this volume's other header fields. Only the first frame's
        /// block is filled.
        /// </summary>
        public Volume ResliceAlongWith(Volume R)
            {
            Volume V = this.CloneWithoutVd();
            V.Nf = R.Nf;
            V.Nx = R.Nx;
            V.Ny = R.Ny;
            V.Nz = R.Nz;
            V.Px = R.Px;
            V.Py = R.Py;
            V.Pz = R.Pz;
            V.Vx = R.Vx;
            V.Vy = R.Vy;
            V.Vz = R.Vz;
            V.Position = R.Position;
            V.CreateBlankVd();
            int addr = 0;
            for(int z = 0; z < R.Nz; z++)
                {
                for(int y = 0; y < R.Ny; y++)
                    {
                    // The real point of x=0 and the step to x=1 are computed once per row and the
                    // step is then added, instead of calling ToRealCoord for every voxel.
                    D3 p1 = R.ToRealCoord(new D3(0, y, z));
                    D3 p2 = R.ToRealCoord(new D3(1, y, z));
                    var h = p2 - p1;
                    for(int x = 0; x < R.Nx; x++)
                        {
                        V.Vd[addr++] = CalcBilinearOnRealCoordStandard(p1, 0);
                        p1 += h;
                        }
                    }
                }
            return V;
            }

        /// <summary>
        /// Same resampling with one ToRealCoord per voxel; here the whole header, not just the
        /// geometry, comes from R.
        /// </summary>
        public Volume ResliceAlongWithStandard(Volume R)
            {
            Volume target = R.CloneWithoutVd();
            target.CreateBlankVd();
            for(int z = 0; z < R.Nz; z++)
                {
                for(int y = 0; y < R.Ny; y++)
                    {
                    for(int x = 0; x < R.Nx; x++)
                        {
                        //RのPxyzの整数値を実座標に落とす(x[mm]=x*Px+Positionx)    
                        D3 t = R.ToRealCoord(new D3(x, y, z));
                        //実座標をThisの整数座標に落とす
                        target.SetVal(x, y, z, 0, CalcBilinearOnRealCoordStandard(t, 0));
                        }
                    }
                }
            return target;
            }

        /// <summary>
        /// Rotation in degrees about the matrix centre, done through Transform.
        /// </summary>
        public Volume RotateX(double alpha)
            {
            return Transform(0, 0, 0, alpha, 0, 0);
            }

        public Volume RotateY(double alpha)
            {
            return Transform(0, 0, 0, 0, alpha, 0);
            }

        public Volume RotateZ(double alpha)
            {
            return Transform(0, 0, 0, 0, 0, alpha);
            }

        /// <summary>
        /// Rotates every slice in-plane by alpha degrees about (Nx/2, Ny/2), sampling the lower
        /// source pixel by truncation. A table built once for one slice maps each target pixel to a
        /// source pixel or -1 and is reused for every slice. Only the first frame's block is
        /// filled, and pixels mapping outside stay 0.
        /// </summary>
        public Volume RotateZFast(double alpha)
            {
            Volume V = this.CloneWithoutVd();
            V.CreateBlankVd();

            double ar = alpha / 180 * Math.PI * (-1);
            double cosar = Math.Cos(ar);
            double sinar = Math.Sin(ar);

            int[] table = new int[Nx * Ny];
            int adr = 0;
            for(int yy = 0; yy < Ny; yy++)
                {
                for(int xx = 0; xx < Nx; xx++)
                    {
                    //回転運動
                    double ofsx = xx - Nx / 2;
                    double ofsy = yy - Ny / 2;
                    double nx = (ofsx * cosar) - (ofsy * sinar) + Nx / 2;
                    double ny = (ofsx * sinar) + (ofsy * cosar) + Ny / 2;
                    //sinarの正負を入れ替えた
                    int add = (int)nx + (int)ny * Nx;

                    // Negative coordinates fail this test before the address is used.
                    if(0 <= nx && nx < Nx && 0 <= ny && ny < Ny)
                        {
                        table[adr]=add;
                        }
                    else
                        {
                        table[adr] = -1;
                        }
                    adr++;
                    }
                }
            int nxny = Nx*Ny;

            for(int z = 0; z < Nz; z++)
                {
                int sliceAdr = 0;
                for(int yy = 0; yy < Ny; yy++)
                    {
                    for(int xx = 0; xx < Nx; xx++)
                        {
                        int u = table[sliceAdr];
                        if(u>=0) {
                            V.Vd[sliceAdr + nxny * z] = Vd[u + nxny * z];
                            }
                        sliceAdr++;
                        }
                    }
                }
            return V;
            }

        /// <summary>
        /// Uses the same rotation table, then keeps, for each slice and row, the maximum over x of
        /// frame 0. The result is an Ny by Nz image indexed y + z*Ny, and a row with no pixel
        /// inside stays float.MinValue.
        /// </summary>
        public float[] RotateZFastAndProjectX(double alpha)
            {
            float[] projected = new float[Ny * Nz];

            double ar = alpha / 180 * Math.PI * (-1);
            double cosar = Math.Cos(ar);
            double sinar = Math.Sin(ar);

            int nxny = Nx * Ny;
            int[] table = new int[nxny];

            int adr = 0;
            //get table
            for(int yy = 0; yy < Ny; yy++)
                {
                for(int xx = 0; xx < Nx; xx++)
                    {
                    //回転運動
                    double ofsx = xx - Nx / 2;
                    double ofsy = yy - Ny / 2;
                    double nx = (ofsx * cosar) - (ofsy * sinar) + Nx / 2;
                    double ny = (ofsx * sinar) + (ofsy * cosar) + Ny / 2;
                    //sinarの正負を入れ替えた
                    if (0 <= nx && nx < Nx && 0 <= ny && ny < Ny) {
                        table[adr] = (int)nx + (int)ny * Nx;
                        }
                    else
                        {
                        table[adr] = -1;
                        }
                    adr++;
                    }
                }

            // Slices run in parallel; each writes only its own row of projected, and the table is
            // only read.
            Parallel.For(0, Nz, (z) =>
            {
                int adr2 = 0;
                for(int yy = 0; yy < Ny; yy++)
                    {
                    float max = float.MinValue;
                    for(int xx = 0; xx < Nx; xx++)
                        {
                        int u = table[adr2];
                        if(u >= 0 && max < Vd[u + nxny * z])
                            {
                            max = Vd[u + nxny * z];
                            }
                        adr2++;
                        }
                    projected[yy + z * Ny] = max;
                    }
            }
                );
            return projected;
            }

        public Volume ShiftRotate(double[] par)
            {
            return ShiftRotate(par[0], par[1], par[2], par[3], par[4], par[5]);
            }

        /// <summary>
        /// Moves the volume in space without resampling. Rotations are applied around the real
        /// position of the matrix centre, followed by the shift. The result gets the moved Position
        /// and rotated step vectors but shares this volume's voxel array, so writes to one show in
        /// the other.
        /// </summary>
        public Volume ShiftRotate(double sx, double sy, double sz, double rx, double ry, double rz)
            {
            TMatrix rM = TMatrix.RotateX(rx) * TMatrix.RotateY(ry) * TMatrix.RotateZ(rz);
            // Nx/2 - 0.5 is midway between the two central indices for even sizes, such as 63.5
            // for 128.
            D3 p = new D3(Nx / 2 - 0.5, Ny / 2 - 0.5, Nz / 2 - 0.5);
            var cofs = this.ToRealCoord(p);

            TMatrix sM = TMatrix.Move(sx, sy, sz);

            TMatrix trans = sM * TMatrix.Move(cofs) * rM * TMatrix.Move(cofs * -1);

            Volume res = this.CloneWithoutVd();
            res.Position = trans.MovePoint(Position);
            res.Vx = rM.MovePoint(Vx);
            res.Vy = rM.MovePoint(Vy);
            res.Vz = rM.MovePoint(Vz);
            res.Vd = Vd;
            return res;
            }

        public Volume Transform(double shiftX, double shiftY, double shiftZ, double rotXdeg, double rotYdeg, double rotZdeg)
            {
            return Transform(
                shiftX,
                shiftY,
                shiftZ,
                rotXdeg,
                rotYdeg,
                rotZdeg,
                0, 0, 0, 0, Nf - 1, Nx - 1, Ny - 1, Nz - 1);
            }

        /// <summary>
        /// Composes, by the matrix products shown, a shift converted from millimetres to voxels
        /// with rotations in degrees about the matrix centre. The x and y shifts and the y and x
        /// angles are negated; z and the z angle are not.
        /// </summary>
        public Volume Transform(double shiftX, double shiftY, double shiftZ, double rotX, double rotY, double rotZ, int startf, int startx, int starty, int startz, int endf, int endx, int endy, int endz)
            {
            double degreesPerRadian = 180.0 / Math.PI;

            TMatrix trans =
            TMatrix.Move(Nx / 2, Ny / 2, Nz / 2) *
            TMatrix.RotateZ(rotZ / degreesPerRadian) *
            TMatrix.RotateY(-rotY / degreesPerRadian) *
            TMatrix.RotateX(-rotX / degreesPerRadian) *
            TMatrix.Move(-Nx / 2, -Ny / 2, -Nz / 2) *
            TMatrix.Move((float)(-shiftX) / Px, (float)(-shiftY) / Py, (float)shiftZ / Pz);

            I3 start = new I3(startx, starty, startz);
            I3 end = new I3(endx, endy, endz);

            return Transform(trans, startf, start, endf, end);
            }

        public Volume Transform(TMatrix tm)
            {
            return Transform(tm, 0, new I3(0, 0, 0), Nf - 1, new I3(Nx - 1, Ny - 1, Nz - 1));
            }

        /// <summary>
        /// Same result as Transform, but writes each voxel through SetVal instead of a running
        /// address.
        /// </summary>
        public Volume Transform_singlethread(TMatrix tm, int startf, I3 start, int endf, I3 end)
            {
            Volume V2 = this.CloneWithoutVd();
            for(int f = startf; f <= endf; f++)
                {
                for(int z = start.Z; z <= end.Z; z++)
                    {
                    for(int y = start.Y; y <= end.Y; y++)
                        {
                        for(int x = start.X; x <= end.X; x++)
                            {
                            double nx, ny, nz;
                            tm.MovePoint(x, y, z, out nx, out ny, out nz);
                            V2.SetVal(x, y, z, f, this.CalcBilinearFastest(nx, ny, nz, f));
                            }
                        }
                    }
                }
            return V2;
            }

        /// <summary>
        /// Maps each output voxel in the inclusive box through tm to source indices and
        /// interpolates there with CalcBilinearFastest, so tm must map output to input. Points
        /// outside the interpolation range become -1e4, and voxels outside the box stay 0.
        /// </summary>
        public Volume Transform(TMatrix tm, int startf, I3 start, int endf, I3 end)
            {
            Volume V2 = this.CloneWithoutVd();
            for(int f = startf; f <= endf; f++)
                {
                for(int z = start.Z; z <= end.Z; z++)
                    {
                    for(int y = start.Y; y <= end.Y; y++)
                        {
                        int addr = V2.GetVdAddress(start.X, y, z, f);
                        for(int x = start.X; x <= end.X; x++)
                            {
                            double nx, ny, nz;
                            tm.MovePoint(x, y, z, out nx, out ny, out nz);
                            V2.Vd[addr++] = this.CalcBilinearFastest(nx, ny, nz, f);
                            }
                        }
                    }
                }
            return V2;
            }

        /// <summary>
        /// Halves every axis, taking the mean of the two middle values of each 2x2x2 block, and
        /// doubles the spacing. An odd size drops its last index, so Nx=5 gives 2; step vectors are
        /// not changed.
        /// </summary>
        public Volume MedianXYZ()
            {
            Volume v = this.XyzfLoop((x, y, z, f) =>
            {
                float[] r = new float[]
                {
                GetVal(x*2+0,y*2+0,z*2+0,f),
                GetVal(x*2+0,y*2+0,z*2+1,f),
                GetVal(x*2+0,y*2+1,z*2+0,f),
                GetVal(x*2+0,y*2+1,z*2+1,f),
                GetVal(x*2+1,y*2+0,z*2+0,f),
                GetVal(x*2+1,y*2+0,z*2+1,f),
                GetVal(x*2+1,y*2+1,z*2+0,f),
                GetVal(x*2+1,y*2+1,z*2+1,f)
                };
                Array.Sort(r);
                return ((r[3] + r[4]) / 2);
            },
            Nx / 2, Ny / 2, Nz / 2, Nf);
            v.Px *= 2;
            v.Py *= 2;
            v.Pz *= 2;
            return v;
            }

        /// <summary>
        /// Halves x and y using each 2x2 block's mean of the middle two values; z is kept.
        /// </summary>
        public Volume MedianXY()
            {
            Volume v = this.XyzfLoop((x, y, z, f) =>
            {
                float[] r = new float[]
                {
                GetVal(x*2+0,y*2+0,z,f),
                GetVal(x*2+1,y*2+0,z,f),
                GetVal(x*2+0,y*2+1,z,f),
                GetVal(x*2+1,y*2+1,z,f)
                };
                Array.Sort(r);
                return ((r[1] + r[2]) / 2);
            },
            Nx / 2, Ny / 2, Nz, Nf);
            v.Px *= 2;
            v.Py *= 2;
            return v;
            }

        /// <summary>
        /// One-frame volume holding frame 25 divided by frame 14, times 100, set to 0 where frame
        /// 25 is below 1000. Both frames must exist, or GetVal's OutOfMatrix enters the ratio.
        /// </summary>
        public Volume Subtract()
            {
            Volume res = this.CloneWithoutVd();
            res.Nf = 1;
            res.CreateBlankVd();
            for(int p = 0; p < Nz; p++)
                {
                for(int yy = 0; yy < Ny; yy++)
                    {
                    for(int xx = 0; xx < Nx; xx++)
                        {
                        float val = (GetVal(xx, yy, p, 25) / GetVal(xx, yy, p, 14)) * 100;
                        if(GetVal(xx, yy, p, 25) < 1000) val = 0;
                        res.SetVal(xx, yy, p, 0, val);
                        }
                    }
                }
            return res;
            }

        /// <summary>
        /// Mean over z of frame 0, giving one slice.
        /// </summary>
        public Volume Average()
            {
            Volume target = this.CloneWithoutVd();
            target.Nf = 1;
            target.Nz = 1;
            target.CreateBlankVd();
            for(int j = 0; j < Ny; j++)
                {
                for(int i = 0; i < Nx; i++)
                    {
                    float f = 0.0f;
                    for(int p = 0; p < Nz; p++)
                        {
                        f += GetVal(i, j, p, 0);
                        }
                    f /= Nz;
                    target.SetVal(i, j, 0, 0, f);
                    }
                }
            return target;
            }

        /// <summary>
        /// Mean over x of frame 0, giving one plane at x=0.
        /// </summary>
        public Volume AverageSag()
            {
            Volume target = this.CloneWithoutVd();
            target.Nf = 1;
            target.Nx = 1;
            target.CreateBlankVd();
            for(int j = 0; j < Nz; j++)
                {
                for(int i = 0; i < Ny; i++)
                    {
                    float f = 0.0f;
                    for(int p = 0; p < Nx; p++)
                        {
                        f += GetVal(p, i, j, 0);
                        }
                    f /= Nx;
                    target.SetVal(0, i, j, 0, f);
                    }
                }
            return target;
            }

        /// <summary>
        /// For each (y, z), the maximum or mean along x of frame 0, stored at index y + z*Ny.
        /// </summary>
        public double[] ProjectionX(bool maximum)
            {
            double[] result = new double[Ny * Nz];
            int xy = 0;
            for(int i = 0; i < Nz; i++)
                {
                if(maximum)
                    {
                    for(int j = 0; j < Ny; j++)
                        {
                        double max = double.MinValue;
                        for(int l = 0; l < Nx; l++)
                            {
                            double val = GetVal(l, j, i, 0);
                            if(max < val) max = val;
                            }
                        result[xy++] = max;
                        }
                    }
                else
                    {
                    for(int j = 0; j < Ny; j++)
                        {
                        double sum = 0.0;
                        for(int l = 0; l < Nx; l++)
                            {
                            sum += GetVal(l, j, i, 0);
                            }
                        result[xy++] = sum / Nx;
                        }
                    }
                }
            return result;
            }

        /// <summary>
        /// For each (x, z), the maximum or mean along y of frame 0, stored at index x + z*Nx.
        /// </summary>
        public double[] ProjectionY(bool maximum)
            {
            double[] result = new double[Nx * Nz];
            int xy = 0;
            for(int i = 0; i < Nz; i++)
                {
                if(maximum)
                    {
                    for(int j = 0; j < Nx; j++)
                        {
                        double max = double.MinValue;
                        for(int l = 0; l < Ny; l++)
                            {
                            double val = GetVal(j, l, i, 0);
                            if(max < val) max = val;
                            }
                        result[xy++] = max;
                        }
                    }
                else
                    {
                    for(int x = 0; x < Nx; x++)
                        {
                        double sum = 0.0;
                        for(int l = 0; l < Ny; l++)
                            {
                            sum += GetVal(x, l, i, 0);
                            }
                        result[xy++] = sum / Ny;
                        }
                    }
                }
            return result;
            }

        /// <summary>
        /// Float version of ProjectionY with the same layout.
        /// </summary>
        public float[] ProjectionY_float(bool maximum)
            {
            float[] result = new float[Nx * Nz];
            int xy = 0;
            for(int i = 0; i < Nz; i++)
                {
                if(maximum)
                    {
                    for(int x = 0; x < Nx; x++)
                        {
                        float max = float.MinValue;
                        for(int l = 0; l < Ny; l++)
                            {
                            float val = GetVal(x, l, i, 0);
                            if(max < val) max = val;
                            }
                        result[xy++] = max;
                        }
                    }
                else
                    {
                    for(int x = 0; x < Nx; x++)
                        {
                        float sum = 0.0f;
                        for(int l = 0; l < Ny; l++)
                            {
                            sum += GetVal(x, l, i, 0);
                            }
                        result[xy++] = sum / Ny;
                        }
                    }
                }
            return result;
            }

        /// <summary>
        /// For each (x, z), walks y up from 0 and records the first value reaching thresh, or
        /// thresh itself when none does.
        /// </summary>
        public float[] SurfaceProjectionY_float(double thresh)
            {
            float[] result = new float[Nx * Nz];
            int xy = 0;
            for(int i = 0; i < Nz; i++)
                {
                    for(int x = 0; x < Nx; x++)
                        {
                    float surface = (float)thresh;
                        for(int l = 0; l < Ny; l++)
                            {
                            float val = GetVal(x, l, i, 0);
                        if(thresh<= val)
                            {
                            surface = val;
                            break;
                            }
                            }
                        result[xy++] = surface;
                        }
                    
                }
            return result;
            }

        /// <summary>
        /// Sums frame 0 along y, weighting each voxel by exp of minus a value accumulated from the
        /// CT volume. Each CT voxel goes through the piecewise linear map to mu and is multiplied
        /// by Py. A running sum along y then makes T at y hold the total from 0 through y. T is
        /// read at this volume's coordinates.
        /// </summary>
        public float[] ProjectionY_AC(Volume CT)
            {
            Volume T = CT.CloneWithoutVd();
            for(int i = 0; i < CT.Length; i++)
                {
                float val = CT.Vd[i];
                double mu = val < -13.04 ? 0.1506 + 0.0001518 * val : 0.1497 + 0.00007739 * val;
                T.Vd[i] = (float)(mu * CT.Py);
                }
            for(int z = 0; z < T.Nz; z++)
                {
                for(int x = 0; x < T.Nx; x++)
                    {
                    for(int y = 1; y < T.Ny; y++)
                        {
                        T.SetVal(x, y, z, 0, T.GetVal(x, y, z, 0) + T.GetVal(x, y - 1, z, 0));
                        }
                    }
                }
            float[] result = new float[Nx * Nz];
            int xy = 0;
            for(int i = 0; i < Nz; i++)
                {
                for(int x = 0; x < Nx; x++)
                    {
                    double sum = 0;
                    for(int l = 0; l < Ny; l++)
                        {
                        sum += GetVal(x, l, i, 0) * Math.Exp(-T.GetVal(x, l, i, 0));
                        }
                    result[xy++] = (float)sum;
                    }
                }
            return result;
            }

        /// <summary>
        /// For each (x, y), the maximum or mean along z of frame 0, stored at index x + y*Nx.
        /// </summary>
        public double[] ProjectionZ(bool maximum)
            {
            double[] result = new double[Nx * Ny];
            int xy = 0;
            for(int i = 0; i < Ny; i++)
                {
                if(maximum)
                    {
                    for(int l = 0; l < Nx; l++)
                        {
                        double max = double.MinValue;
                        for(int j = 0; j < Nz; j++)
                            {
                            double val = GetVal(l, i, j, 0);
                            if(max < val) max = val;
                            }
                        result[xy++] = max;
                        }
                    }
                else
                    {
                    for(int l = 0; l < Nx; l++)
                        {
                        double sum = 0.0;
                        for(int j = 0; j < Nz; j++)
                            {
                            sum += GetVal(l, i, j, 0);
                            }
                        result[xy++] = sum / Nz;
                        }
                    }
                }
            return result;
            }
        }
    }
