using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Valvivio.Vallerix
{
    /// <summary>
    /// One data element of a DICOM file. A sequence (SQ) holds its items, each a list of tags.
    /// </summary>
    public class DicomTag
    {
        public int Group;
        public int Element;
        /// <summary>
        /// Two letters from the file in explicit VR, "--" in implicit VR.
        /// </summary>
        public string VR;
        /// <summary>
        /// -1 for undefined length.
        /// </summary>
        public long Length;
        public byte[] Value;
        /// <summary>
        /// Items of a sequence, null for any other tag.
        /// </summary>
        public List<List<DicomTag>> Items;
        /// <summary>
        /// 0 for the top level, 1 inside a sequence item, and so on.
        /// </summary>
        public int Depth;

        public DicomTag(int group, int element, string vr, long length, int depth)
        {
            Group = group;
            Element = element;
            VR = vr;
            Length = length;
            Depth = depth;
        }

        /// <summary>
        /// Text value with trailing spaces and NULs removed; "" when the tag holds no value.
        /// </summary>
        public string GetString()
        {
            if (Value == null)
                return "";
            return Encoding.Default.GetString(Value).TrimEnd(' ', '\0');
        }

        /// <summary>
        /// Backslash-separated numbers of a DS or IS value.
        /// </summary>
        public double[] GetDoubles()
        {
            string[] parts = GetString().Split('\\');
            double[] d = new double[parts.Length];
            for (int i = 0; i < parts.Length; i++)
                d[i] = double.Parse(parts[i].Trim(' ', '\0'), CultureInfo.InvariantCulture);
            return d;
        }

        public ushort GetUShort()
        {
            return BitConverter.ToUInt16(Value, 0);
        }

        /// <summary>
        /// "GGGG EEEE VR length value", indented by depth. Binary values show their first bytes in
        /// hex; text values are shown without their trailing spaces and NULs.
        /// </summary>
        public override string ToString()
        {
            string head = new string(' ', Depth * 4) + string.Format("{0:X4} {1:X4} {2} {3}", Group, Element, VR, Length);
            if (Items != null)
                return head + " " + Items.Count + " item(s)";
            if (Value == null)
                return head;
            if (VR == "US" && Value.Length >= 2)
                return head + " " + GetUShort();
            if (VR == "UL" && Value.Length >= 4)
                return head + " " + BitConverter.ToUInt32(Value, 0);
            if (VR == "SS" && Value.Length >= 2)
                return head + " " + BitConverter.ToInt16(Value, 0);
            if (VR == "SL" && Value.Length >= 4)
                return head + " " + BitConverter.ToInt32(Value, 0);
            if (VR == "FL" && Value.Length >= 4)
                return head + " " + BitConverter.ToSingle(Value, 0);
            if (VR == "FD" && Value.Length >= 8)
                return head + " " + BitConverter.ToDouble(Value, 0);
            if (VR == "OB" || VR == "OW" || VR == "UN" || !isText())
                return head + " " + BitConverter.ToString(Value, 0, Math.Min(Value.Length, 16)) + (Value.Length > 16 ? "..." : "");
            return head + " " + GetString();
        }

        private bool isText()
        {
            foreach (byte b in Value)
                if (b < 0x20 && b != 0 && b != 0x1b && b != '\r' && b != '\n')
                    return false;
            return true;
        }
    }
}
