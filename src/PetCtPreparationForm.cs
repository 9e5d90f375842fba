/*
 * Lets the user name a PET and a CT source by typing a path, dropping one onto a text box, or
 * picking a file or folder, then loads both and opens them together in PetCtForm. The pick buttons
 * only fill the text boxes; nothing is read until Open is clicked. At that point openVolume turns
 * each path into a Volume, shows any problem in a message box and returns null, which stops the
 * opening. The PET is loaded first, so a failing PET means the CT path is never read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace Valvivio.Vallerix
{
    /// <summary>
    /// Takes a PET and a CT volume, each a file or a DICOM folder, and opens them in PetCtForm.
    /// </summary>
    public partial class PetCtPreparationForm : Form
    {
        public PetCtPreparationForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Accepts every drag without checking its format; tb_DragDrop then reads the file-drop
        /// list.
        /// </summary>
        private void tb_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.All;
        }

        /// <summary>
        /// When several files or folders are dropped, only the first path is kept.
        /// </summary>
        private void tb_DragDrop(object sender, DragEventArgs e)
        {
            ((TextBox)sender).Text = ((string[])e.Data.GetData(DataFormats.FileDrop))[0];
        }

        private void btPetFile_Click(object sender, EventArgs e)
        {
            chooseFile(tbPet);
        }

        private void btCtFile_Click(object sender, EventArgs e)
        {
            chooseFile(tbCt);
        }

        private void btPetFolder_Click(object sender, EventArgs e)
        {
            chooseFolder(tbPet);
        }

        private void btCtFolder_Click(object sender, EventArgs e)
        {
            chooseFolder(tbCt);
        }

        private void chooseFile(TextBox tb)
        {
            openFileDialog1.Filter = "All Files|*.*";
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                tb.Text = openFileDialog1.FileName;
            }
        }

        private void chooseFolder(TextBox tb)
        {
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                tb.Text = folderBrowserDialog1.SelectedPath;
            }
        }

        private void btOpen_Click(object sender, EventArgs e)
        {
            var pet = openVolume("PET", tbPet.Text);
            if (pet == null)
            {
                return;
            }
            var ct = openVolume("CT", tbCt.Text);
            if (ct == null)
            {
                return;
            }
            new PetCtForm(pet, ct).Show();
        }

        /// <summary>
        /// A folder is read as one DICOM series in ImageID order, as DICOM to TVD does; a file is
        /// read by Volume. Returns null after telling the user when the input cannot be read.
        /// </summary>
        private Volume openVolume(string name, string path)
        {
            // An empty or mistyped text box ends here with the not-found message, because neither
            // check accepts such a path.
            if (!File.Exists(path) && !Directory.Exists(path))
            {
                MessageBox.Show(name + " not found: " + path, Text);
                return null;
            }
            try
            {
                if (Directory.Exists(path))
                {
                    var dcms = new List<Dicom>();
                    // Only the folder's own files are read, not its subfolders; if the Dicom
                    // constructor throws on any one file, the catch below reports the whole folder
                    // as unreadable.
                    foreach (FileInfo f in new DirectoryInfo(path).GetFiles())
                    {
                        dcms.Add(new Dicom(f.FullName));
                    }
                    // Slices go in ascending ImageID order regardless of file names, so files with
                    // ImageIDs 3, 1 and 2 become slices 1, 2 and 3.
                    dcms.Sort((x, y) => x.ImageID - y.ImageID);
                    return Volume.BuildVolume(dcms, 2);
                }
                var v = new Volume(path);
                if (v.FileType == "Unknown")
                {
                    MessageBox.Show(name + ": unknown file type: " + path, Text);
                    return null;
                }
                return v;
            }
            catch (Exception ex)
            {
                MessageBox.Show(name + " cannot be read: " + path + "\r\n" + ex.Message, Text);
                return null;
            }
        }
    }
}
