namespace Valvivio.Vallerix {
    partial class doubleTrackBarEx {
        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent() {
            this.btHigh = new System.Windows.Forms.Button();
            this.btLow = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btHigh
            // 
            this.btHigh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.btHigh.Font = new System.Drawing.Font("メイリオ", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btHigh.Location = new System.Drawing.Point(-1, 9);
            this.btHigh.Name = "btHigh";
            this.btHigh.Size = new System.Drawing.Size(90, 36);
            this.btHigh.TabIndex = 0;
            this.btHigh.Text = "High";
            this.btHigh.UseVisualStyleBackColor = true;
            this.btHigh.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btHigh_MouseDown);
            this.btHigh.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btHigh_MouseMove);
            // 
            // btLow
            // 
            this.btLow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.btLow.Font = new System.Drawing.Font("メイリオ", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btLow.Location = new System.Drawing.Point(-1, 51);
            this.btLow.Name = "btLow";
            this.btLow.Size = new System.Drawing.Size(90, 36);
            this.btLow.TabIndex = 0;
            this.btLow.Text = "Low";
            this.btLow.UseVisualStyleBackColor = true;
            this.btLow.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btLow_MouseDown);
            this.btLow.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btLow_MouseMove);
            // 
            // doubleTrackBarEx
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.btLow);
            this.Controls.Add(this.btHigh);
            this.Name = "doubleTrackBarEx";
            this.Size = new System.Drawing.Size(92, 98);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btHigh;
        private System.Windows.Forms.Button btLow;
    }
}
