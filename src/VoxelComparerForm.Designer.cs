namespace Valvivio.Vallerix {
    partial class VoxelComparerForm {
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
            this.tbA = new System.Windows.Forms.TextBox();
            this.tbB = new System.Windows.Forms.TextBox();
            this.btCompare = new System.Windows.Forms.Button();
            this.lbResult = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(200, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "Drop a volume file on each box";
            // 
            // tbA
            // 
            this.tbA.AllowDrop = true;
            this.tbA.Location = new System.Drawing.Point(12, 30);
            this.tbA.Name = "tbA";
            this.tbA.Size = new System.Drawing.Size(460, 19);
            this.tbA.TabIndex = 1;
            this.tbA.DragDrop += new System.Windows.Forms.DragEventHandler(this.tb_DragDrop);
            this.tbA.DragEnter += new System.Windows.Forms.DragEventHandler(this.tb_DragEnter);
            // 
            // tbB
            // 
            this.tbB.AllowDrop = true;
            this.tbB.Location = new System.Drawing.Point(12, 58);
            this.tbB.Name = "tbB";
            this.tbB.Size = new System.Drawing.Size(460, 19);
            this.tbB.TabIndex = 2;
            this.tbB.DragDrop += new System.Windows.Forms.DragEventHandler(this.tb_DragDrop);
            this.tbB.DragEnter += new System.Windows.Forms.DragEventHandler(this.tb_DragEnter);
            // 
            // btCompare
            // 
            this.btCompare.Location = new System.Drawing.Point(12, 88);
            this.btCompare.Name = "btCompare";
            this.btCompare.Size = new System.Drawing.Size(100, 28);
            this.btCompare.TabIndex = 3;
            this.btCompare.Text = "Compare";
            this.btCompare.UseVisualStyleBackColor = true;
            this.btCompare.Click += new System.EventHandler(this.btCompare_Click);
            // 
            // lbResult
            // 
            this.lbResult.AutoSize = true;
            this.lbResult.Location = new System.Drawing.Point(12, 126);
            this.lbResult.Name = "lbResult";
            this.lbResult.Size = new System.Drawing.Size(0, 12);
            this.lbResult.TabIndex = 4;
            // 
            // VoxelComparerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 150);
            this.Controls.Add(this.lbResult);
            this.Controls.Add(this.btCompare);
            this.Controls.Add(this.tbB);
            this.Controls.Add(this.tbA);
            this.Controls.Add(this.label1);
            this.Name = "VoxelComparerForm";
            this.Text = "Voxel Comparer";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbA;
        private System.Windows.Forms.TextBox tbB;
        private System.Windows.Forms.Button btCompare;
        private System.Windows.Forms.Label lbResult;
    }
}
