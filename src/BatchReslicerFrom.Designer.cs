namespace Valvivio.Vallerix {
    partial class BatchReslicerFrom {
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
            this.tbVoxelSize = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(300, 36);
            this.label1.TabIndex = 0;
            this.label1.Text = "Drop volume files here: each is saved as <name>_resliced.\r\nVoxel size (mm), empty for isotropic:";
            // 
            // tbVoxelSize
            // 
            this.tbVoxelSize.Location = new System.Drawing.Point(12, 60);
            this.tbVoxelSize.Name = "tbVoxelSize";
            this.tbVoxelSize.Size = new System.Drawing.Size(100, 19);
            this.tbVoxelSize.TabIndex = 1;
            // 
            // BatchReslicerFrom
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 100);
            this.Controls.Add(this.tbVoxelSize);
            this.Controls.Add(this.label1);
            this.Name = "BatchReslicerFrom";
            this.Text = "Batch Reslicer";
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.BatchReslicerFrom_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.BatchReslicerFrom_DragEnter);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbVoxelSize;
    }
}
