namespace Valvivio.Vallerix {
    partial class SubtractionForm {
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
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.tbBase = new System.Windows.Forms.TextBox();
            this.tbBaseTransform = new System.Windows.Forms.TextBox();
            this.tbFollowUp = new System.Windows.Forms.TextBox();
            this.tbFollowUpTransform = new System.Windows.Forms.TextBox();
            this.btRun = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(400, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "Drop a volume file on each box; Transform: move X,Y,Z,rotate X,Y,Z (degrees)";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 33);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(60, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "Base";
            // 
            // tbBase
            // 
            this.tbBase.AllowDrop = true;
            this.tbBase.Location = new System.Drawing.Point(80, 30);
            this.tbBase.Name = "tbBase";
            this.tbBase.Size = new System.Drawing.Size(300, 19);
            this.tbBase.TabIndex = 2;
            this.tbBase.DragDrop += new System.Windows.Forms.DragEventHandler(this.tb_DragDrop);
            this.tbBase.DragEnter += new System.Windows.Forms.DragEventHandler(this.tb_DragEnter);
            // 
            // tbBaseTransform
            // 
            this.tbBaseTransform.Location = new System.Drawing.Point(390, 30);
            this.tbBaseTransform.Name = "tbBaseTransform";
            this.tbBaseTransform.Size = new System.Drawing.Size(120, 19);
            this.tbBaseTransform.TabIndex = 3;
            this.tbBaseTransform.Text = "0,0,0,0,0,0";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 61);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(60, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "Follow-up";
            // 
            // tbFollowUp
            // 
            this.tbFollowUp.AllowDrop = true;
            this.tbFollowUp.Location = new System.Drawing.Point(80, 58);
            this.tbFollowUp.Name = "tbFollowUp";
            this.tbFollowUp.Size = new System.Drawing.Size(300, 19);
            this.tbFollowUp.TabIndex = 5;
            this.tbFollowUp.DragDrop += new System.Windows.Forms.DragEventHandler(this.tb_DragDrop);
            this.tbFollowUp.DragEnter += new System.Windows.Forms.DragEventHandler(this.tb_DragEnter);
            // 
            // tbFollowUpTransform
            // 
            this.tbFollowUpTransform.Location = new System.Drawing.Point(390, 58);
            this.tbFollowUpTransform.Name = "tbFollowUpTransform";
            this.tbFollowUpTransform.Size = new System.Drawing.Size(120, 19);
            this.tbFollowUpTransform.TabIndex = 6;
            this.tbFollowUpTransform.Text = "0,0,0,0,0,0";
            // 
            // btRun
            // 
            this.btRun.Location = new System.Drawing.Point(12, 88);
            this.btRun.Name = "btRun";
            this.btRun.Size = new System.Drawing.Size(100, 28);
            this.btRun.TabIndex = 7;
            this.btRun.Text = "Subtract";
            this.btRun.UseVisualStyleBackColor = true;
            this.btRun.Click += new System.EventHandler(this.btRun_Click);
            // 
            // SubtractionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(524, 128);
            this.Controls.Add(this.btRun);
            this.Controls.Add(this.tbFollowUpTransform);
            this.Controls.Add(this.tbFollowUp);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.tbBaseTransform);
            this.Controls.Add(this.tbBase);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Name = "SubtractionForm";
            this.Text = "Subtraction";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tbBase;
        private System.Windows.Forms.TextBox tbBaseTransform;
        private System.Windows.Forms.TextBox tbFollowUp;
        private System.Windows.Forms.TextBox tbFollowUpTransform;
        private System.Windows.Forms.Button btRun;
    }
}
