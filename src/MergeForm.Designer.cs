namespace Valvivio.Vallerix {
    partial class MergeForm {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent() {
            this.lb1 = new System.Windows.Forms.ListBox();
            this.btMerge = new System.Windows.Forms.Button();
            this.chbEraseParents = new System.Windows.Forms.CheckBox();
            this.btAlgorism = new System.Windows.Forms.Button();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.SuspendLayout();
            // 
            // lb1
            // 
            this.lb1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lb1.FormattingEnabled = true;
            this.lb1.ItemHeight = 12;
            this.lb1.Location = new System.Drawing.Point(16, 14);
            this.lb1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.lb1.Name = "lb1";
            this.lb1.Size = new System.Drawing.Size(471, 136);
            this.lb1.TabIndex = 0;
            // 
            // btMerge
            // 
            this.btMerge.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btMerge.Location = new System.Drawing.Point(16, 156);
            this.btMerge.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btMerge.Name = "btMerge";
            this.btMerge.Size = new System.Drawing.Size(114, 61);
            this.btMerge.TabIndex = 1;
            this.btMerge.Text = "Merge";
            this.btMerge.UseVisualStyleBackColor = true;
            this.btMerge.Click += new System.EventHandler(this.btMerge_Click);
            // 
            // chbEraseParents
            // 
            this.chbEraseParents.AutoSize = true;
            this.chbEraseParents.Location = new System.Drawing.Point(151, 178);
            this.chbEraseParents.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.chbEraseParents.Name = "chbEraseParents";
            this.chbEraseParents.Size = new System.Drawing.Size(137, 18);
            this.chbEraseParents.TabIndex = 2;
            this.chbEraseParents.Text = "Erase parent files";
            this.chbEraseParents.UseVisualStyleBackColor = true;
            // 
            // btAlgorism
            // 
            this.btAlgorism.Location = new System.Drawing.Point(395, 189);
            this.btAlgorism.Name = "btAlgorism";
            this.btAlgorism.Size = new System.Drawing.Size(92, 28);
            this.btAlgorism.TabIndex = 5;
            this.btAlgorism.Text = "Algorism";
            this.btAlgorism.UseVisualStyleBackColor = true;
            this.btAlgorism.Click += new System.EventHandler(this.btAlgorism_Click);
            // 
            // MergeForm
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(508, 228);
            this.Controls.Add(this.btAlgorism);
            this.Controls.Add(this.chbEraseParents);
            this.Controls.Add(this.btMerge);
            this.Controls.Add(this.lb1);
            this.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Name = "MergeForm";
            this.Text = "Merge";
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.MergeForm_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.MergeForm_DragEnter);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ListBox lb1;
        private System.Windows.Forms.Button btMerge;
        private System.Windows.Forms.CheckBox chbEraseParents;
        private System.Windows.Forms.Button btAlgorism;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
    }
}
