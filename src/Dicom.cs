/*
 * Parses a DICOM file into the public fields of one Dicom object. The path constructor reads the
 * whole file into buf, checks the marker after the preamble, and reads the group 0002 meta header
 * to learn the transfer syntax. It then walks the dataset with readTag. For sequences readTag
 * recurses through readItems, and for encapsulated pixel data it calls skipFragments; all of them
 * advance the shared cursor pos. The collected top-level tags are then looked up by group and
 * element to fill the fields. tell forwards each stage to the optional callback and to the log.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Valvivio.Vallerix
{
    /// <summary>
    /// One DICOM file holding one 2-D slice. Reads implicit and explicit VR little endian with
    /// nested sequences and 16-bit uncompressed pixel data. Compressed pixel data is not decoded
    /// and PdShort stays null.
    /// </summary>
    public class Dicom
    {
        public string FileName = "";

        public int ImageID;
        public int SeriesID;
        public string SeriesDescription = "";
        public string StudyDescription = "";
        public string StudyInstanceUID = "";
        public string StudyDate = "";
        public string SeriesTime = "";
        public string AcquisitionTime = "";

        // From the first item of the radiopharmaceutical information sequence (0054,0016).
        public string InjectionTime = "";
        public string Radiopharmaceutical = "";
        public float IsotopeHalflife;
        public float Dosage;

        public D3 ImagePosition = new D3(0, 0, 0);
        /// <summary>
        /// Direction of a row and of a column, the two halves of (0020,0037).
        /// </summary>
        public D3 PatientDirectionX = new D3(1, 0, 0);
        public D3 PatientDirectionY = new D3(0, 1, 0);
        /// <summary>
        /// X is the spacing along a row (between columns), Y between rows; (0028,0030) holds them
        /// the other way round.
        /// </summary>
        public D2 PixelSpacing = new D2(1, 1);
        public int Rows;
        public int Columns;
        /// <summary>
        /// Stored pixel values copied byte for byte as signed 16-bit little endian, with no rescale
        /// applied; the length is the pixel byte count over 2, so a 512 by 512 slice gives 262144
        /// values.
        /// </summary>
        public short[] PdShort;
        /// <summary>
        /// Kept at 1 when (0028,1053) is absent, so a missing slope does not zero the values; the
        /// intercept falls to 0 instead.
        /// </summary>
        public double RescaleSlope = 1;
        public double RescaleIntercept;
        public double SliceLocation;
        public int EchoNumber;

        public string Modality = "";
        public string Manufacturer = "";
        public string ModelName = "";
        public string PatientName = "";
        public string PatientID = "";
        public float BodyWeight;
        public string DecayCorrection = "";
        public string Unit = "";
        /// <summary>
        /// Philips private SUV scale factor (7053,1000), 0 where absent.
        /// </summary>
        public double PhilipsFactor;

        /// <summary>
        /// The whole file, held only while the constructor runs and set to null at its end.
        /// </summary>
        private byte[] buf;
        /// <summary>
        /// Read cursor shared by readTag, readItems and skipFragments; each leaves it just past
        /// what it consumed.
        /// </summary>
        private int pos;
        /// <summary>
        /// Decided once from the transfer syntax; readTag switches it for the items of a UN
        /// sequence and restores it afterward.
        /// </summary>
        private bool implicitVR;
        private Action<object> report;

        /// <summary>
        /// Leaves every field at its default and reads no file.
        /// </summary>
        public Dicom()
        {
        }

        public Dicom(string path)
            : this(path, false, null)
        {
        }

        /// <param name="headerOnly">true leaves the pixel data unread.</param>
        /// <param name="report">Receives messages (string), the groups found (List&lt;int&gt;), each
        /// top-level tag (DicomTag) and the tags inside each sequence (List&lt;DicomTag&gt;); may be
        /// null.</param>
        public Dicom(string path, bool headerOnly, Action<object> report)
        {
            this.report = report;
            FileName = path;
            buf = File.ReadAllBytes(path);

            // A file must have a 128-byte preamble followed by the four ASCII bytes DICM; anything
            // shorter or without them throws.
            if (buf.Length < 132 || buf[128] != 'D' || buf[129] != 'I' || buf[130] != 'C' || buf[131] != 'M')
                throw new DicomFileCannotReadException();
            tell("File: " + path);

            // The file meta information (group 0002) is always explicit VR little endian.
            pos = 132;
            string syntax = "";
            // Stops at the first element outside group 0002, which leaves pos at the start of the
            // dataset.
            while (pos + 4 <= buf.Length && BitConverter.ToUInt16(buf, pos) == 0x0002)
            {
                DicomTag t = readTag(0);
                tell(t);
                if (t.Element == 0x0010)
                    syntax = t.GetString();
            }
            tell("Transfer syntax: " + syntax);

            // Big endian is refused; every other syntax that is not exactly implicit VR, JPEG ones
            // included, is read as explicit VR little endian.
            if (syntax == "1.2.840.10008.1.2.2")
                throw new EndianException();
            implicitVR = syntax == "1.2.840.10008.1.2";
            tell(implicitVR ? "Implicit VR little endian" : "Explicit VR little endian");

            List<DicomTag> tags = new List<DicomTag>();
            // Any failure in the walk is rethrown with the byte offset where pos stopped.
            try
            {
                // Eight bytes is the smallest element header, a 4-byte tag plus the shortest VR
                // and length form.
                while (pos + 8 <= buf.Length)
                {
                    DicomTag t = readTag(0);
                    tags.Add(t);
                    tell(t);
                    if (t.Items != null)
                        tell(flatten(t.Items, 1));
                }
            }
            catch (Exception ex)
            {
                throw new DicomFileInterpretationException(string.Format("Cannot interpret {0} at byte {1}: {2}", path, pos, ex.Message));
            }
            tell(tags.Select(t => t.Group).Distinct().ToList());

            // Searches only top-level tags and returns the first match; tags inside sequence items
            // are not found here.
            Func<int, int, DicomTag> find = (g, e) => tags.Find(t => t.Group == g && t.Element == e);
            Func<int, int, string> str = (g, e) => find(g, e) == null ? "" : find(g, e).GetString();
            // An absent or empty tag gives 0, otherwise the first number of its value; for
            // example, without (0020,0013) ImageID stays 0.
            Func<int, int, double> num = (g, e) => str(g, e) == "" ? 0 : find(g, e).GetDoubles()[0];

            ImageID = (int)num(0x0020, 0x0013);
            SeriesID = (int)num(0x0020, 0x0011);
            SeriesDescription = str(0x0008, 0x103E);
            StudyDescription = str(0x0008, 0x1030);
            StudyInstanceUID = str(0x0020, 0x000D);
            StudyDate = str(0x0008, 0x0020);
            SeriesTime = str(0x0008, 0x0031);
            AcquisitionTime = str(0x0008, 0x0032);
            Modality = str(0x0008, 0x0060);
            Manufacturer = str(0x0008, 0x0070);
            ModelName = str(0x0008, 0x1090);
            PatientName = str(0x0010, 0x0010);
            PatientID = str(0x0010, 0x0020);
            BodyWeight = (float)num(0x0010, 0x1030);
            EchoNumber = (int)num(0x0018, 0x0086);
            SliceLocation = num(0x0020, 0x1041);
            DecayCorrection = str(0x0054, 0x1102);
            Unit = str(0x0054, 0x1001);
            PhilipsFactor = num(0x7053, 0x1000);
            if (str(0x0028, 0x1053) != "")
                RescaleSlope = num(0x0028, 0x1053);
            RescaleIntercept = num(0x0028, 0x1052);

            if (str(0x0020, 0x0032) != "")
            {
                // The value is taken to hold three numbers, x, y and z in patient coordinates.
                double[] p = find(0x0020, 0x0032).GetDoubles();
                ImagePosition = new D3(p[0], p[1], p[2]);
            }
            if (str(0x0020, 0x0037) != "")
            {
                double[] o = find(0x0020, 0x0037).GetDoubles();
                PatientDirectionX = new D3(o[0], o[1], o[2]);
                PatientDirectionY = new D3(o[3], o[4], o[5]);
            }
            if (str(0x0028, 0x0030) != "")
            {
                double[] s = find(0x0028, 0x0030).GetDoubles();
                // For a stored value 0.5\0.8, X becomes 0.8 and Y 0.5.
                PixelSpacing = new D2(s[1], s[0]);
            }

            DicomTag radio = find(0x0054, 0x0016);
            // Only the first item of the sequence is used.
            if (radio != null && radio.Items != null && radio.Items.Count > 0)
            {
                List<DicomTag> item = radio.Items[0];
                // Gives "" for a tag absent from the item, which the checks below rely on.
                Func<int, int, string> istr = (g, e) => item.Exists(t => t.Group == g && t.Element == e) ? item.Find(t => t.Group == g && t.Element == e).GetString() : "";
                InjectionTime = istr(0x0018, 0x1072);
                Radiopharmaceutical = istr(0x0018, 0x0031);
                if (istr(0x0018, 0x1075) != "")
                    IsotopeHalflife = (float)item.Find(t => t.Group == 0x0018 && t.Element == 0x1075).GetDoubles()[0];
                if (istr(0x0018, 0x1074) != "")
                    Dosage = (float)item.Find(t => t.Group == 0x0018 && t.Element == 0x1074).GetDoubles()[0];
            }

            DicomTag rows = find(0x0028, 0x0010);
            DicomTag columns = find(0x0028, 0x0011);
            if (rows != null)
                Rows = rows.GetUShort();
            if (columns != null)
                Columns = columns.GetUShort();

            DicomTag bits = find(0x0028, 0x0100);
            DicomTag pixel = find(0x7FE0, 0x0010);
            // With headerOnly, or with compressed or non-16-bit data, PdShort stays null.
            if (!headerOnly && pixel != null)
            {
                // Value is null when readTag skipped encapsulated fragments, since only the
                // plain-value branch fills it.
                if (pixel.Value == null || bits == null || bits.GetUShort() != 16)
                {
                    tell("Pixel data is compressed or not 16-bit; not read.");
                }
                else
                {
                    PdShort = new short[pixel.Value.Length / 2];
                    Buffer.BlockCopy(pixel.Value, 0, PdShort, 0, PdShort.Length * 2);
                }
            }
            // Frees the file bytes; readTag and readItems cannot run after this.
            buf = null;
        }

        /// <summary>
        /// Reads one data element at pos, with the items of a sequence, and moves pos past it.
        /// </summary>
        private DicomTag readTag(int depth)
        {
            int group = BitConverter.ToUInt16(buf, pos);
            int element = BitConverter.ToUInt16(buf, pos + 2);
            pos += 4;

            string vr = "--";
            long length;
            // Item and delimiter tags (FFFE) have no VR, also in explicit VR.
            if (group == 0x0002 || (!implicitVR && group != 0xFFFE))
            {
                // The VR is two ASCII characters right after the tag.
                vr = new string(new char[] { (char)buf[pos], (char)buf[pos + 1] });
                pos += 2;
                // These VRs have two reserved bytes and then a 4-byte length; all others have a
                // 2-byte length, so for example a US element has an 8-byte header.
                if (vr == "OB" || vr == "OW" || vr == "OF" || vr == "OD" || vr == "OL" || vr == "OV" || vr == "SQ" || vr == "UT" || vr == "UN" || vr == "UC" || vr == "UR" || vr == "SV" || vr == "UV")
                {
                    pos += 2;
                    length = BitConverter.ToUInt32(buf, pos);
                    pos += 4;
                }
                else
                {
                    length = BitConverter.ToUInt16(buf, pos);
                    pos += 2;
                }
            }
            else
            {
                // In implicit VR a 4-byte length follows the tag directly.
                length = BitConverter.ToUInt32(buf, pos);
                pos += 4;
            }
            // The undefined length 0xFFFFFFFF becomes -1, which the branches below and readItems
            // treat as "read until a delimiter".
            if (length == 0xFFFFFFFF)
                length = -1;

            // depth is the nesting level: 0 at top level and one more inside each sequence.
            DicomTag tag = new DicomTag(group, element, vr, length, depth);

            // Undefined-length pixel data holds fragments rather than a plain value, so no Value
            // is stored for it.
            if (group == 0x7FE0 && element == 0x0010 && length == -1)
            {
                // Encapsulated (compressed) pixel data: its fragments are skipped.
                skipFragments();
            }
            else if (vr == "SQ" || (length == -1 && group != 0xFFFE) || (vr == "--" && group != 0x7FE0 && length >= 8 && BitConverter.ToUInt16(buf, pos) == 0xFFFE && BitConverter.ToUInt16(buf, pos + 2) == 0xE000))
            {
                // A sequence. In implicit VR it is known by its undefined length or by an item
                // tag at the start of its value. Items of UN with undefined length are implicit.
                bool wasImplicit = implicitVR;
                if (vr == "UN")
                    implicitVR = true;
                tag.Items = readItems(length, depth + 1);
                // Restored so the elements after the sequence are read with the file's own syntax.
                implicitVR = wasImplicit;
            }
            else
            {
                if (pos + length > buf.Length)
                    throw new DicomFileInterpretationException(string.Format("({0:X4},{1:X4}) runs past the end of the file", group, element));
                tag.Value = new byte[length];
                Array.Copy(buf, pos, tag.Value, 0, length);
                pos += (int)length;
            }
            return tag;
        }

        private List<List<DicomTag>> readItems(long length, int depth)
        {
            List<List<DicomTag>> items = new List<List<DicomTag>>();
            // With undefined length, items are read until a sequence delimiter or the end of the
            // buffer.
            long end = length == -1 ? buf.Length : pos + length;
            while (pos < end)
            {
                int group = BitConverter.ToUInt16(buf, pos);
                int element = BitConverter.ToUInt16(buf, pos + 2);
                // An item header is always 8 bytes, a tag and a 4-byte length with no VR.
                long itemLength = BitConverter.ToUInt32(buf, pos + 4);
                pos += 8;
                // The sequence delimiter (FFFE,E0DD) ends an undefined-length sequence; a
                // defined-length one ends when pos reaches end.
                if (group == 0xFFFE && element == 0xE0DD)
                    break;
                if (group != 0xFFFE || element != 0xE000)
                    throw new DicomFileInterpretationException(string.Format("Item expected, ({0:X4},{1:X4}) found", group, element));

                List<DicomTag> item = new List<DicomTag>();
                // An undefined item length reads tags until the item delimiter (FFFE,E00D).
                long itemEnd = itemLength == 0xFFFFFFFF ? buf.Length : pos + itemLength;
                while (pos < itemEnd)
                {
                    // The item delimiter and its 4-byte length are consumed here so the next item
                    // starts cleanly.
                    if (BitConverter.ToUInt16(buf, pos) == 0xFFFE && BitConverter.ToUInt16(buf, pos + 2) == 0xE00D)
                    {
                        pos += 8;
                        break;
                    }
                    item.Add(readTag(depth));
                }
                items.Add(item);
            }
            return items;
        }

        private void skipFragments()
        {
            // Each fragment has an 8-byte header; only the element number is checked for the
            // sequence delimiter.
            while (pos + 8 <= buf.Length)
            {
                int element = BitConverter.ToUInt16(buf, pos + 2);
                long fragmentLength = BitConverter.ToUInt32(buf, pos + 4);
                pos += 8;
                if (element == 0xE0DD)
                    break;
                // Jumps over the fragment data, the first, offset-table item included.
                pos += (int)fragmentLength;
            }
        }

        /// <summary>
        /// The tags inside the items in file order, nested sequences included, each item opened by
        /// an item tag (FFFE,E000).
        /// </summary>
        private List<DicomTag> flatten(List<List<DicomTag>> items, int depth)
        {
            List<DicomTag> list = new List<DicomTag>();
            foreach (List<DicomTag> item in items)
            {
                // The item tag is made up for the listing, and its length field holds the number
                // of tags in the item, not a byte count.
                list.Add(new DicomTag(0xFFFE, 0xE000, "--", item.Count, depth));
                foreach (DicomTag t in item)
                {
                    list.Add(t);
                    if (t.Items != null)
                        list.AddRange(flatten(t.Items, depth + 1));
                }
            }
            return list;
        }

        /// <summary>
        /// Passes obj to the report callback, and writes it to PRAMain's report with
        /// Config.DicomLogOutput.
        /// </summary>
        private void tell(object obj)
        {
            // The callback receives every object whether or not logging is on.
            if (report != null)
                report(obj);
            if (!Config.DicomLogOutput)
                return;
            // A tag list is written one tag per line, and a group list as four-digit hex numbers
            // on one line.
            if (obj is List<DicomTag>)
                foreach (DicomTag t in (List<DicomTag>)obj)
                    PRAMain.Report(t.ToString());
            else if (obj is List<int>)
                PRAMain.Report("Groups: " + string.Join(" ", ((List<int>)obj).Select(g => g.ToString("x4"))));
            else
                PRAMain.Report(obj.ToString());
        }
    }
}
