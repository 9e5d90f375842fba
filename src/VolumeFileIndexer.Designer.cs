namespace Valvivio.Vallerix {
    partial class VolumeFileIndexer {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent() {
            this.label1 = new System.Windows.Forms.Label();
            this.tbFolder = new System.Windows.Forms.TextBox();
            this.btIndex = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(200, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "Folder of volume files (type or drop)";
            // 
            // tbFolder
            // 
            this.tbFolder.AllowDrop = true;
            this.tbFolder.Location = new System.Drawing.Point(12, 30);
            this.tbFolder.Name = "tbFolder";
            this.tbFolder.Size = new System.Drawing.Size(460, 19);
            this.tbFolder.TabIndex = 1;
            this.tbFolder.DragDrop += new System.Windows.Forms.DragEventHandler(this.tbFolder_DragDrop);
            this.tbFolder.DragEnter += new System.Windows.Forms.DragEventHandler(this.tbFolder_DragEnter);
            // 
            // btIndex
            // 
            this.btIndex.Location = new System.Drawing.Point(12, 58);
            this.btIndex.Name = "btIndex";
            this.btIndex.Size = new System.Drawing.Size(100, 28);
            this.btIndex.TabIndex = 2;
            this.btIndex.Text = "Index";
            this.btIndex.UseVisualStyleBackColor = true;
            this.btIndex.Click += new System.EventHandler(this.btIndex_Click);
            // 
            // VolumeFileIndexer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 98);
            this.Controls.Add(this.btIndex);
            this.Controls.Add(this.tbFolder);
            this.Controls.Add(this.label1);
            this.Name = "VolumeFileIndexer";
            this.Text = "Volume File Indexer";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbFolder;
        private System.Windows.Forms.Button btIndex;
    }
}
