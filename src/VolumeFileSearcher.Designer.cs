namespace Valvivio.Vallerix {
    partial class VolumeFileSearcher {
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
            this.tbIndex = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tbText = new System.Windows.Forms.TextBox();
            this.btSearch = new System.Windows.Forms.Button();
            this.lbRows = new System.Windows.Forms.ListBox();
            this.btOpen = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(200, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "Index file (VolumeFileIndex.txt, type or drop)";
            // 
            // tbIndex
            // 
            this.tbIndex.AllowDrop = true;
            this.tbIndex.Location = new System.Drawing.Point(12, 30);
            this.tbIndex.Name = "tbIndex";
            this.tbIndex.Size = new System.Drawing.Size(560, 19);
            this.tbIndex.TabIndex = 1;
            this.tbIndex.DragDrop += new System.Windows.Forms.DragEventHandler(this.tbIndex_DragDrop);
            this.tbIndex.DragEnter += new System.Windows.Forms.DragEventHandler(this.tbIndex_DragEnter);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 63);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(30, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "Text";
            // 
            // tbText
            // 
            this.tbText.Location = new System.Drawing.Point(50, 60);
            this.tbText.Name = "tbText";
            this.tbText.Size = new System.Drawing.Size(200, 19);
            this.tbText.TabIndex = 3;
            // 
            // btSearch
            // 
            this.btSearch.Location = new System.Drawing.Point(260, 56);
            this.btSearch.Name = "btSearch";
            this.btSearch.Size = new System.Drawing.Size(100, 28);
            this.btSearch.TabIndex = 4;
            this.btSearch.Text = "Search";
            this.btSearch.UseVisualStyleBackColor = true;
            this.btSearch.Click += new System.EventHandler(this.btSearch_Click);
            // 
            // lbRows
            // 
            this.lbRows.FormattingEnabled = true;
            this.lbRows.HorizontalScrollbar = true;
            this.lbRows.ItemHeight = 12;
            this.lbRows.Location = new System.Drawing.Point(12, 92);
            this.lbRows.Name = "lbRows";
            this.lbRows.Size = new System.Drawing.Size(560, 196);
            this.lbRows.TabIndex = 5;
            // 
            // btOpen
            // 
            this.btOpen.Location = new System.Drawing.Point(12, 296);
            this.btOpen.Name = "btOpen";
            this.btOpen.Size = new System.Drawing.Size(100, 28);
            this.btOpen.TabIndex = 6;
            this.btOpen.Text = "Open";
            this.btOpen.UseVisualStyleBackColor = true;
            this.btOpen.Click += new System.EventHandler(this.btOpen_Click);
            // 
            // VolumeFileSearcher
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 336);
            this.Controls.Add(this.btOpen);
            this.Controls.Add(this.lbRows);
            this.Controls.Add(this.btSearch);
            this.Controls.Add(this.tbText);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tbIndex);
            this.Controls.Add(this.label1);
            this.Name = "VolumeFileSearcher";
            this.Text = "Volume File Searcher";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbIndex;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbText;
        private System.Windows.Forms.Button btSearch;
        private System.Windows.Forms.ListBox lbRows;
        private System.Windows.Forms.Button btOpen;
    }
}
