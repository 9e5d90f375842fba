/*
 * Treats each subfolder of the folder typed in the text box as one series. It loads every file in
 * the subfolder as a Dicom, sorts the files by ImageID, builds a Volume from them and saves it
 * with SaveTVD under a fixed output folder, named after the subfolder. A failed build is replaced
 * by a 1x1x1 volume, so each subfolder still produces a file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace Valvivio.Vallerix
{
    public class DicomToTVD : Form
    {
        #region フォーム
        private System.ComponentModel.IContainer components;
        private TextBox textBox1;
        private Button button1;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(83, 38);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(347, 19);
            this.textBox1.TabIndex = 0;
            this.textBox1.Text = "D:\\Users\\Administrator\\Desktop\\dcmuncompress";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(139, 88);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(190, 69);
            this.button1.TabIndex = 1;
            this.button1.Text = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // DicomToPRAformat
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(481, 263);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.textBox1);
            this.Name = "DicomToPRAformat";
            this.Text = "DicomToPRAformat";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public DicomToTVD()
        {
            InitializeComponent();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            DirectoryInfo origin = new DirectoryInfo(textBox1.Text);
            var patients = origin.GetDirectories();

            foreach (var patient in patients)
            {
                List<Dicom> dcms = new List<Dicom>();
                foreach (FileInfo f in patient.GetFiles())
                {
                    // Every file is parsed, whatever its extension, and no callback is passed. An
                    // exception here leaves the handler, so no later subfolder is processed.
                    dcms.Add(new Dicom(f.FullName, false, null));
                }

                // Subtracting IDs gives an ascending order: IDs 3 and 7 compare as -4, so 3 comes
                // first.
                dcms.Sort((x, y) => x.ImageID - y.ImageID);
                Volume v;
                try
                {
                    v = Volume.BuildVolume(dcms, 2);
                }
                catch
                {
                    v = new Volume(1, 1, 1, 1, 1, 1, 1);
                }

                v.SaveTVD(@"C:\Users\user\Desktop\新しいフォルダー\" + patient.Name, false);
            }
        }
    }
}
