/*
 * Takes a folder, typed or dropped, and indexes the files directly inside it. Each file is opened
 * as a Volume, and its patient, study, modality, matrix size and scan time are written as one
 * tab-separated row of an index file in the same folder. Files that cannot be read are reported
 * and skipped, and at the end the number of rows written is reported.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace Valvivio.Vallerix
{
    public partial class VolumeFileIndexer : Form
    {
        const string IndexFileName = "VolumeFileIndex.txt";

        public VolumeFileIndexer()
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
            // Only the first dropped path is kept. If a file rather than a folder is dropped, the
            // Directory.Exists check makes indexing do nothing.
            tbFolder.Text = ((string[])e.Data.GetData(DataFormats.FileDrop))[0];
        }

        /// <summary>
        /// Reads every file directly in the folder with Volume and writes one tab-separated row
        /// per readable file into VolumeFileIndex.txt in that folder.
        /// </summary>
        private void btIndex_Click(object sender, EventArgs e)
        {
            // A missing or empty path returns without any report.
            if (Directory.Exists(tbFolder.Text) == false) return;
            string index = tbFolder.Text + "\\" + IndexFileName;
            int count = 0;
            // Any earlier index is overwritten. It is created before the folder is listed, so
            // GetFiles returns it and it has to be skipped by name.
            using (StreamWriter sw = new StreamWriter(index))
            {
                sw.WriteLine("Path\tPatientID\tPatientName\tStudyDescription\tModality\tMatrix\tScanTime");
                foreach (FileInfo fi in new DirectoryInfo(tbFolder.Text).GetFiles())
                {
                    if (fi.Name == IndexFileName) continue;
                    try
                    {
                        Volume v = new Volume(fi.FullName, 0);
                        // A file whose FileType is "Unknown" and a file whose reading throws are
                        // both left out of the index and the count.
                        if (v.FileType == "Unknown")
                        {
                            PRAMain.Report("Cannot read: " + fi.FullName);
                            continue;
                        }
                        // The matrix reads Nx x Ny x Nz x Nf, for example 128x128x63x1 for a
                        // single-frame volume.
                        sw.WriteLine(string.Join("\t", fi.FullName, v.PatientID, v.PatientName, v.StudyDescription, v.Modality,
                            string.Format("{0}x{1}x{2}x{3}", v.Nx, v.Ny, v.Nz, v.Nf), v.StudyDateTime.ToString("yyyy/MM/dd HH:mm:ss")));
                        count++;
                    }
                    catch (Exception ex)
                    {
                        PRAMain.Report("Cannot read: " + fi.FullName + " (" + ex.Message + ")");
                    }
                }
            }
            // The count covers only the rows written, not the files seen.
            PRAMain.Report(string.Format("{0} volume files indexed in {1}", count, index));
        }
    }
}
