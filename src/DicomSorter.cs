/*
 * Form that sorts the files of one folder into subfolders of that folder, one for each patient ID
 * plus series description as the Dicom class reports them. The button handler builds a
 * file-name-safe folder name from those two values, creates the subfolder if needed and copies the
 * file into it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace Valvivio.Vallerix
{
    public class DicomSorter : Form
    {
        private IContainer components;
        private TextBox textBox1;
        private Button button1;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(41, 33);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(437, 19);
            this.textBox1.TabIndex = 0;
            this.textBox1.Text = "D:\\My Dropbox\\volume\\赤核MRI\\脳腫瘍MRI解凍";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(164, 96);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(173, 64);
            this.button1.TabIndex = 1;
            this.button1.Text = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // DicomSorter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(551, 262);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.textBox1);
            this.Name = "DicomSorter";
            this.Text = "DicomSorter";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        public DicomSorter()
        {
            InitializeComponent();
        }
        
        private void button1_Click(object sender, EventArgs e)
        {
            DirectoryInfo baseFolder=new DirectoryInfo(this.textBox1.Text);
           // GetFiles is not recursive, so only files directly in the folder are sorted; every
           // file is opened as Dicom, with no filter on extension.
           foreach (FileInfo dcmInfo in baseFolder.GetFiles())
            {
                Dicom dicom = new Dicom(dcmInfo.FullName, false, null);
                string pid = dicom.PatientID;
                string ser = dicom.SeriesDescription;

                // Spaces become '_' first, then every invalid file-name character does too; for
                // example, ID "12 34" with series "T1 AX" gives "12_34T1_AX".
                string newName = ToFolderName((pid + ser).Replace(' ', '_'));
                DirectoryInfo dcmFolder = new DirectoryInfo(Path.Combine(baseFolder.FullName, newName));
                string parentPath = Path.GetDirectoryName(dcmFolder.FullName.TrimEnd(Path.DirectorySeparatorChar));
                // Skips a file whose target would not sit directly inside the base folder,
                // comparing case-insensitively with trailing separators removed. Separators are
                // already replaced, so this catches names such as ".." or ".", which resolve
                // outside it.
                if (parentPath == null || !string.Equals(parentPath.TrimEnd(Path.DirectorySeparatorChar), baseFolder.FullName.TrimEnd(Path.DirectorySeparatorChar), StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }
                if (!dcmFolder.Exists)
                {
                    dcmFolder.Create();
                }
                // CopyTo does not overwrite, so a name that already exists in the subfolder throws
                // and ends the loop.
                dcmInfo.CopyTo(dcmFolder.FullName + "\\" + dcmInfo.Name);
            }
        }

        /// <summary>
        /// Replaces each character that is invalid in a file name, directory separators included,
        /// with '_'.
        /// </summary>
        private static string ToFolderName(string name)
        {
            foreach (char c in Path.GetInvalidFileNameChars())
            {
                name = name.Replace(c, '_');
            }
            return name;
        }
    }
}
