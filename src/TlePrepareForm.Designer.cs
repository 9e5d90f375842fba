namespace Valvivio.Vallerix {
    partial class TlePrepareForm {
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
            this.cbOperation = new System.Windows.Forms.ComboBox();
            this.btRun = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lb1
            // 
            this.lb1.FormattingEnabled = true;
            this.lb1.ItemHeight = 12;
            this.lb1.Location = new System.Drawing.Point(12, 12);
            this.lb1.Name = "lb1";
            this.lb1.Size = new System.Drawing.Size(460, 124);
            this.lb1.TabIndex = 0;
            // 
            // cbOperation
            // 
            this.cbOperation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbOperation.FormattingEnabled = true;
            this.cbOperation.Items.AddRange(new object[] {
            "Gaussian5mm",
            "512to168+G5"});
            this.cbOperation.Location = new System.Drawing.Point(12, 146);
            this.cbOperation.Name = "cbOperation";
            this.cbOperation.Size = new System.Drawing.Size(140, 20);
            this.cbOperation.TabIndex = 1;
            // 
            // btRun
            // 
            this.btRun.Location = new System.Drawing.Point(162, 142);
            this.btRun.Name = "btRun";
            this.btRun.Size = new System.Drawing.Size(100, 28);
            this.btRun.TabIndex = 2;
            this.btRun.Text = "Run";
            this.btRun.UseVisualStyleBackColor = true;
            this.btRun.Click += new System.EventHandler(this.btRun_Click);
            // 
            // TlePrepareForm
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 182);
            this.Controls.Add(this.btRun);
            this.Controls.Add(this.cbOperation);
            this.Controls.Add(this.lb1);
            this.Name = "TlePrepareForm";
            this.Text = "TLE Preparation";
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.TlePrepareForm_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.TlePrepareForm_DragEnter);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ListBox lb1;
        private System.Windows.Forms.ComboBox cbOperation;
        private System.Windows.Forms.Button btRun;
    }
}
