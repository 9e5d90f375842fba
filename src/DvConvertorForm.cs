/*
 * Form that collects files dropped onto it into a list and converts each listed file with
 * Volume.SaveAsDrView, writing the result next to the source. A drop asks whether to add every
 * matching file in the folder or only the dropped one, and it keeps only files that IsEcatFile
 * accepts. Conversion shifts each volume by the pixel offsets in the two move boxes and can
 * rescale 256 x 256 volumes. It names the output from the patient name, the study date and a study
 * description mapped through DvNamingRule.csv. Automatic centering fills in the offsets from the
 * selected file's gravity center.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;

namespace Valvivio.Vallerix
{
    public class DvConvertorForm : Form
    {
        private System.ComponentModel.IContainer components;
        public DvConvertorForm()
        {
            InitializeComponent();
		}
        private void DvConvertorForm_DragDrop(object sender, DragEventArgs e)
        {
            this.Activate();
            // GetData returns null when the drop carries no file list; only the first dropped path
            // is used.
            string[] fileNames = (string[])e.Data.GetData(DataFormats.FileDrop);
            if (fileNames == null) return;
            // A dropped file is not a directory, so its containing folder is used instead.
            DirectoryInfo di = new DirectoryInfo(fileNames[0]);
            if (!di.Exists)
            {
                FileInfo fi = new FileInfo(fileNames[0]);
                di = fi.Directory;
            }
            // Cancel adds nothing. Yes scans the folder (not its subfolders) and skips paths
            // already listed. No adds only the dropped path, with no duplicate check.
            DialogResult res = MessageBox.Show("Do you apply ALL the files in this folder?","Question",MessageBoxButtons.YesNoCancel,MessageBoxIcon.Question);
            if (res == DialogResult.Yes) 
            {
                foreach (FileInfo file in di.GetFiles())
                {
                    if (IsEcatFile(file.FullName) && (!listBox1.Items.Contains(file.FullName)))
                    {
                        listBox1.Items.Add(file.FullName);
                    }
                }
            }
            else if (res == DialogResult.No)
            {
                if (IsEcatFile(fileNames[0]))
                {
                    listBox1.Items.Add(fileNames[0]);
                }
            }
        }

        private void DvConvertorForm_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.All;
         }
        /// <summary>
        /// True only when the first 7 bytes read as "MATRIX7". A shorter file leaves zero bytes in
        /// the buffer, so it never matches, and a path that cannot be read as a file (a folder, a
        /// locked file) is no ECAT file either.
        /// </summary>
        private bool IsEcatFile(string filename)
        {
            try
            {
                using (FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read))
                {
                    byte[] buff = new byte[7];
                    fs.Read(buff, 0, 7);
                    string first7bytes = "";
                    for (int i = 0; i < buff.Length; i++)
                    {
                        // Each byte is cast straight to a char, so the comparison uses raw byte
                        // values, not a text encoding.
                        first7bytes += (char)buff[i];
                    }
                    if (first7bytes == "MATRIX7")
                    {
                        return true;
                    }
                    return false;
                }
            }
            catch (IOException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
        }
        /// <summary>
        /// Reads DvNamingRule.csv from the application folder and skips its first line. Each
        /// remaining line is kept whole; ConvertIntoDv splits it on ',' into the normalized study
        /// description and the replacement name. If the file is missing this throws, and
        /// buttonConvert_Click reports it.
        /// </summary>
        private string[] getDvNamingRule()
        {
            List<string> dvRule = new List<string>();
            using (var sr = new StreamReader(Application.StartupPath + "\\DvNamingRule.csv"))
            {
                sr.ReadLine(); //header
                while (!sr.EndOfStream)
                {
                    dvRule.Add(sr.ReadLine());
                }

            }
            return dvRule.ToArray();
        }
        private void ConvertIntoDv()
        {
            string[] dvRule = getDvNamingRule();
            for (int i = 0; i < listBox1.Items.Count; i++)
            {
                string filename = listBox1.Items[i].ToString();
                // Marks the file being processed in the list.
                listBox1.SelectedIndex = i;
                Volume baseVol = new Volume(filename, 0);
                // The offsets are parsed inside the loop, so an entry that is not an integer
                // throws on the first file and stops the run.
                int mvup = int.Parse(this.tbMovePix.Text);
                int mvleft = int.Parse(this.tbMovePixL.Text);
                // The left value is passed as x and the up value as y.
                TMatrix m = TMatrix.Move(mvleft, mvup, 0);
                baseVol = baseVol.Transform(m);
                // Runs only for 256 x 256 volumes: each in-plane axis goes through Reslice with
                // factor 4/3, then Trim(128) is applied.
                if ((this.checkBoxBonConv.Checked) && (baseVol.Nx == 256) && (baseVol.Ny == 256))
                {
                    double bonZoomCoeff = 4.0 / 3;
                    baseVol = baseVol.Reslice(0, bonZoomCoeff);
                    baseVol = baseVol.Reslice(1, bonZoomCoeff);
                    baseVol = baseVol.Trim(128);
                }
                string pname;
                // Keeps only the part before the first comma; for example, "ABC,DEF" gives "ABC".
                if (baseVol.PatientName.Contains(","))
                {
                    pname = baseVol.PatientName.Split(',')[0];
                }
                else
                {
                    pname = baseVol.PatientName;
                }
                // With no matching rule (or none at all) the normalized description is kept, with
                // spaces removed and "\" turned into "_".
                string studyName = baseVol.StudyDescription.Replace(" ", "").Replace(@"\", "_");
                int j;
                for (j = 0; j < dvRule.Length; j++)
                {
                    // Exact, case-sensitive match on the first field, and the first matching rule
                    // wins. A rule line without a comma throws IndexOutOfRangeException, but only
                    // when its first field matches.
                    if (dvRule[j].Split(',')[0] == studyName)
                    {
                        studyName = dvRule[j].Split(',')[1];
                        break;
                    }
                }
                // The name is the patient part, then the study month and day (MMdd, for example
                // 0315), then the study name. The whole name is made file-name safe and placed in
                // the source file's folder.
                string newName = Path.GetDirectoryName(filename) + "\\" + ToFileName(pname + baseVol.StudyDateTime.ToString("MMdd") + studyName);
                baseVol.SaveAsDrView(newName);
            }
        }

        private static string ToFileName(string name)
        {
            foreach (char c in Path.GetInvalidFileNameChars())
            {
                name = name.Replace(c, '_');
            }
            return name;
        }



        /// <summary>
        /// Refresh repaints so the status text shows before the long synchronous conversion starts.
        /// </summary>
        private void buttonConvert_Click(object sender, EventArgs e)
        {
            try
            {
                this.textBox1.Text = "Now Processing.";
                this.Refresh();
                ConvertIntoDv();
                
                
                this.textBox1.Text = "Process was successfully completed.";
                // The list is cleared only on success. After an error it stays, and files before
                // the failing one have already been written.
                listBox1.Items.Clear();
            }
            catch (Exception ex)
            {
                this.textBox1.Text = "ERROR. " + ex.Message;
            }
        }

        private void buttonClear_Click(object sender, EventArgs e)
        {
            listBox1.Items.Clear();
        }

        private void btAutoCenter_Click(object sender, EventArgs e)
        {
            if (listBox1.SelectedIndex == -1)
            {
                MessageBox.Show("Select a reference study");
                return;
            }
            // Loads the selected file and measures its gravity center, passing Nf / 2.
            Volume refVol = new Volume((string)listBox1.SelectedItem, 0);
            I3 gc = refVol.GetGravityCenter(refVol.Nf / 2);

            // Each offset is the gravity center minus half the image size; for example, Ny 128 and
            // gc.Y 70 give 70 − 64 = 6 in the up box.
            tbMovePix.Text = (gc.Y - refVol.Ny / 2).ToString();
            tbMovePixL.Text = (gc.X - refVol.Nx / 2).ToString();
        }
 

        #region Windows Form Designer generated code

        private ListBox listBox1;
        private Button buttonConvert;
        private Button buttonClear;
        private CheckBox checkBoxReverseZ;
        private TextBox textBox1;
        private CheckBox checkBoxBonConv;
        private TextBox tbMovePix;
        private Label label1;
        private Label label2;
        private Label label3;
        private TextBox tbMovePixL;
        private Button btAutoCenter;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースは破棄する場合は true を指定します。false の場合は破棄しない。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.buttonConvert = new System.Windows.Forms.Button();
            this.buttonClear = new System.Windows.Forms.Button();
            this.checkBoxReverseZ = new System.Windows.Forms.CheckBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.checkBoxBonConv = new System.Windows.Forms.CheckBox();
            this.tbMovePix = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.tbMovePixL = new System.Windows.Forms.TextBox();
            this.btAutoCenter = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listBox1
            // 
            this.listBox1.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listBox1.FormattingEnabled = true;
            this.listBox1.Location = new System.Drawing.Point(16, 14);
            this.listBox1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.listBox1.Name = "listBox1";
            this.listBox1.ScrollAlwaysVisible = true;
            this.listBox1.Size = new System.Drawing.Size(428, 95);
            this.listBox1.TabIndex = 0;
            // 
            // buttonConvert
            // 
            this.buttonConvert.Location = new System.Drawing.Point(16, 167);
            this.buttonConvert.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.buttonConvert.Name = "buttonConvert";
            this.buttonConvert.Size = new System.Drawing.Size(169, 67);
            this.buttonConvert.TabIndex = 1;
            this.buttonConvert.Text = "Convert into Dr.View";
            this.buttonConvert.UseVisualStyleBackColor = true;
            this.buttonConvert.Click += new System.EventHandler(this.buttonConvert_Click);
            // 
            // buttonClear
            // 
            this.buttonClear.Location = new System.Drawing.Point(195, 167);
            this.buttonClear.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Size = new System.Drawing.Size(169, 67);
            this.buttonClear.TabIndex = 2;
            this.buttonClear.Text = "Clear";
            this.buttonClear.UseVisualStyleBackColor = true;
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            // 
            // checkBoxReverseZ
            // 
            this.checkBoxReverseZ.AutoSize = true;
            this.checkBoxReverseZ.Enabled = false;
            this.checkBoxReverseZ.Location = new System.Drawing.Point(16, 238);
            this.checkBoxReverseZ.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.checkBoxReverseZ.Name = "checkBoxReverseZ";
            this.checkBoxReverseZ.Size = new System.Drawing.Size(89, 18);
            this.checkBoxReverseZ.TabIndex = 3;
            this.checkBoxReverseZ.Text = "Reverse Z";
            this.checkBoxReverseZ.UseVisualStyleBackColor = true;
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(16, 120);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox1.Size = new System.Drawing.Size(428, 41);
            this.textBox1.TabIndex = 4;
            // 
            // checkBoxBonConv
            // 
            this.checkBoxBonConv.AutoSize = true;
            this.checkBoxBonConv.Checked = true;
            this.checkBoxBonConv.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxBonConv.Location = new System.Drawing.Point(16, 259);
            this.checkBoxBonConv.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.checkBoxBonConv.Name = "checkBoxBonConv";
            this.checkBoxBonConv.Size = new System.Drawing.Size(276, 18);
            this.checkBoxBonConv.TabIndex = 3;
            this.checkBoxBonConv.Text = "BON CONV (enabled only for 256 x 256)";
            this.checkBoxBonConv.UseVisualStyleBackColor = true;
            // 
            // tbMovePix
            // 
            this.tbMovePix.Location = new System.Drawing.Point(62, 318);
            this.tbMovePix.Name = "tbMovePix";
            this.tbMovePix.Size = new System.Drawing.Size(66, 22);
            this.tbMovePix.TabIndex = 5;
            this.tbMovePix.Text = "0";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(16, 321);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 14);
            this.label1.TabIndex = 6;
            this.label1.Text = "Move";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(137, 322);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(193, 14);
            this.label2.TabIndex = 7;
            this.label2.Text = "pixels to the top (minus y; ↑)";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(137, 350);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(192, 14);
            this.label3.TabIndex = 9;
            this.label3.Text = "pixels to the left (minus x; ←)";
            // 
            // tbMovePixL
            // 
            this.tbMovePixL.Location = new System.Drawing.Point(62, 346);
            this.tbMovePixL.Name = "tbMovePixL";
            this.tbMovePixL.Size = new System.Drawing.Size(66, 22);
            this.tbMovePixL.TabIndex = 8;
            this.tbMovePixL.Text = "0";
            // 
            // btAutoCenter
            // 
            this.btAutoCenter.Location = new System.Drawing.Point(16, 283);
            this.btAutoCenter.Name = "btAutoCenter";
            this.btAutoCenter.Size = new System.Drawing.Size(224, 29);
            this.btAutoCenter.TabIndex = 10;
            this.btAutoCenter.Text = "Automatic centering";
            this.btAutoCenter.UseVisualStyleBackColor = true;
            this.btAutoCenter.Click += new System.EventHandler(this.btAutoCenter_Click);
            // 
            // DvConvertorForm
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(458, 387);
            this.Controls.Add(this.btAutoCenter);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.tbMovePixL);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tbMovePix);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.checkBoxBonConv);
            this.Controls.Add(this.checkBoxReverseZ);
            this.Controls.Add(this.buttonClear);
            this.Controls.Add(this.buttonConvert);
            this.Controls.Add(this.listBox1);
            this.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Name = "DvConvertorForm";
            this.Text = "Dr.View Convertor  ver. 1.8 built on 2009/1/5";
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.DvConvertorForm_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.DvConvertorForm_DragEnter);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #endregion
       
    }
}
