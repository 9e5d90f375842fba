namespace Valvivio.Vallerix
{
    partial class PetCtPreparationForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lbPet = new System.Windows.Forms.Label();
            this.tbPet = new System.Windows.Forms.TextBox();
            this.btPetFile = new System.Windows.Forms.Button();
            this.btPetFolder = new System.Windows.Forms.Button();
            this.lbCt = new System.Windows.Forms.Label();
            this.tbCt = new System.Windows.Forms.TextBox();
            this.btCtFile = new System.Windows.Forms.Button();
            this.btCtFolder = new System.Windows.Forms.Button();
            this.btOpen = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.SuspendLayout();
            // 
            // lbPet
            // 
            this.lbPet.AutoSize = true;
            this.lbPet.Location = new System.Drawing.Point(12, 16);
            this.lbPet.Name = "lbPet";
            this.lbPet.Size = new System.Drawing.Size(29, 13);
            this.lbPet.Text = "PET";
            // 
            // tbPet
            // 
            this.tbPet.AllowDrop = true;
            this.tbPet.Location = new System.Drawing.Point(50, 12);
            this.tbPet.Name = "tbPet";
            this.tbPet.Size = new System.Drawing.Size(420, 20);
            this.tbPet.DragDrop += new System.Windows.Forms.DragEventHandler(this.tb_DragDrop);
            this.tbPet.DragEnter += new System.Windows.Forms.DragEventHandler(this.tb_DragEnter);
            // 
            // btPetFile
            // 
            this.btPetFile.Location = new System.Drawing.Point(478, 10);
            this.btPetFile.Name = "btPetFile";
            this.btPetFile.Size = new System.Drawing.Size(75, 23);
            this.btPetFile.Text = "File...";
            this.btPetFile.UseVisualStyleBackColor = true;
            this.btPetFile.Click += new System.EventHandler(this.btPetFile_Click);
            // 
            // btPetFolder
            // 
            this.btPetFolder.Location = new System.Drawing.Point(559, 10);
            this.btPetFolder.Name = "btPetFolder";
            this.btPetFolder.Size = new System.Drawing.Size(75, 23);
            this.btPetFolder.Text = "Folder...";
            this.btPetFolder.UseVisualStyleBackColor = true;
            this.btPetFolder.Click += new System.EventHandler(this.btPetFolder_Click);
            // 
            // lbCt
            // 
            this.lbCt.AutoSize = true;
            this.lbCt.Location = new System.Drawing.Point(12, 48);
            this.lbCt.Name = "lbCt";
            this.lbCt.Size = new System.Drawing.Size(29, 13);
            this.lbCt.Text = "CT";
            // 
            // tbCt
            // 
            this.tbCt.AllowDrop = true;
            this.tbCt.Location = new System.Drawing.Point(50, 44);
            this.tbCt.Name = "tbCt";
            this.tbCt.Size = new System.Drawing.Size(420, 20);
            this.tbCt.DragDrop += new System.Windows.Forms.DragEventHandler(this.tb_DragDrop);
            this.tbCt.DragEnter += new System.Windows.Forms.DragEventHandler(this.tb_DragEnter);
            // 
            // btCtFile
            // 
            this.btCtFile.Location = new System.Drawing.Point(478, 42);
            this.btCtFile.Name = "btCtFile";
            this.btCtFile.Size = new System.Drawing.Size(75, 23);
            this.btCtFile.Text = "File...";
            this.btCtFile.UseVisualStyleBackColor = true;
            this.btCtFile.Click += new System.EventHandler(this.btCtFile_Click);
            // 
            // btCtFolder
            // 
            this.btCtFolder.Location = new System.Drawing.Point(559, 42);
            this.btCtFolder.Name = "btCtFolder";
            this.btCtFolder.Size = new System.Drawing.Size(75, 23);
            this.btCtFolder.Text = "Folder...";
            this.btCtFolder.UseVisualStyleBackColor = true;
            this.btCtFolder.Click += new System.EventHandler(this.btCtFolder_Click);
            // 
            // btOpen
            // 
            this.btOpen.Location = new System.Drawing.Point(50, 76);
            this.btOpen.Name = "btOpen";
            this.btOpen.Size = new System.Drawing.Size(120, 27);
            this.btOpen.Text = "Open PET-CT";
            this.btOpen.UseVisualStyleBackColor = true;
            this.btOpen.Click += new System.EventHandler(this.btOpen_Click);
            // 
            // PetCtPreparationForm
            // 
            this.AcceptButton = this.btOpen;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(646, 115);
            this.Controls.Add(this.btOpen);
            this.Controls.Add(this.btCtFolder);
            this.Controls.Add(this.btCtFile);
            this.Controls.Add(this.tbCt);
            this.Controls.Add(this.lbCt);
            this.Controls.Add(this.btPetFolder);
            this.Controls.Add(this.btPetFile);
            this.Controls.Add(this.tbPet);
            this.Controls.Add(this.lbPet);
            this.Name = "PetCtPreparationForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PET-CT Preparation";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lbPet;
        private System.Windows.Forms.TextBox tbPet;
        private System.Windows.Forms.Button btPetFile;
        private System.Windows.Forms.Button btPetFolder;
        private System.Windows.Forms.Label lbCt;
        private System.Windows.Forms.TextBox tbCt;
        private System.Windows.Forms.Button btCtFile;
        private System.Windows.Forms.Button btCtFolder;
        private System.Windows.Forms.Button btOpen;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
    }
}
