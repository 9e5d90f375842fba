using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Valvivio.Vallerix
{
    public partial class DicomJpegChecker : Form
    {
        public DicomJpegChecker()
        {
            InitializeComponent();
        }

        private void tbFolder_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.All;
        }

        private void tbFolder_DragDrop(object sender, DragEventArgs e)
        {
            this.Activate();
            tbFolder.Text = ((string[])e.Data.GetData(DataFormats.FileDrop))[0];
        }

        /// <summary>
        /// Lists the DICOM files directly in the folder whose transfer syntax is a JPEG one
        /// (1.2.840.10008.1.2.4.*) and counts the others; files that are not DICOM are skipped.
        /// </summary>
        private void btCheck_Click(object sender, EventArgs e)
        {
            if (Directory.Exists(tbFolder.Text) == false) return;
            StringBuilder sb = new StringBuilder();
            int jpeg = 0, notJpeg = 0;
            foreach (FileInfo fi in new DirectoryInfo(tbFolder.Text).GetFiles())
            {
                string ts = transferSyntax(fi.FullName);
                if (ts == null) continue;
                if (ts.StartsWith("1.2.840.10008.1.2.4."))
                {
                    sb.Append(fi.FullName + "\t" + ts + "\r\n");
                    jpeg++;
                }
                else
                {
                    notJpeg++;
                }
            }
            sb.Append(string.Format("{0} JPEG-compressed, {1} not.", jpeg, notJpeg));
            tbResult.Text = sb.ToString();
            PRAMain.Report(tbResult.Text);
        }

        /// <summary>
        /// (0002,0010) from the file meta header, which follows the 128-byte preamble and "DICM"
        /// in explicit VR little endian. Null for a file that is not DICOM.
        /// </summary>
        private static string transferSyntax(string path)
        {
            using (BinaryReader br = new BinaryReader(File.OpenRead(path)))
            {
                if (br.BaseStream.Length < 132) return null;
                br.BaseStream.Seek(128, SeekOrigin.Begin);
                if (Encoding.ASCII.GetString(br.ReadBytes(4)) != "DICM") return null;
                while (br.BaseStream.Position + 8 <= br.BaseStream.Length)
                {
                    int group = br.ReadUInt16();
                    int element = br.ReadUInt16();
                    string vr = Encoding.ASCII.GetString(br.ReadBytes(2));
                    if (group != 2) break;
                    int len;
                    // These VRs have two reserved bytes and a 4-byte length.
                    if (vr == "OB" || vr == "OW" || vr == "OF" || vr == "SQ" || vr == "UT" || vr == "UN")
                    {
                        br.ReadUInt16();
                        len = br.ReadInt32();
                    }
                    else
                    {
                        len = br.ReadUInt16();
                    }
                    byte[] val = br.ReadBytes(len);
                    if (element == 0x10) return Encoding.ASCII.GetString(val).TrimEnd('\0', ' ');
                }
            }
            return "";
        }
    }
}
