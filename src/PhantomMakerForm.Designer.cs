namespace Valvivio.Vallerix
{
    partial class PhantomMakerForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btSaveAndSee;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox tbProtocol;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox tbFormatOfObjectExpression;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox tbFilterParam;
        private System.Windows.Forms.ComboBox cbFilter;
        private System.Windows.Forms.Button btSample1;
        private System.Windows.Forms.Button btInitRand;
        private System.Windows.Forms.Button btSample2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button btSample5;

        /// <summary>
        /// Disposes resources used by the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.btSaveAndSee = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.tbProtocol = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.tbFormatOfObjectExpression = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.tbFilterParam = new System.Windows.Forms.TextBox();
            this.cbFilter = new System.Windows.Forms.ComboBox();
            this.btSample1 = new System.Windows.Forms.Button();
            this.btInitRand = new System.Windows.Forms.Button();
            this.btSample2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.btSample5 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 9);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(66, 18);
            this.label1.TabIndex = 1;
            this.label1.Text = "Protocol";
            // 
            // btSaveAndSee
            // 
            this.btSaveAndSee.Location = new System.Drawing.Point(34, 428);
            this.btSaveAndSee.Margin = new System.Windows.Forms.Padding(4);
            this.btSaveAndSee.Name = "btSaveAndSee";
            this.btSaveAndSee.Size = new System.Drawing.Size(258, 38);
            this.btSaveAndSee.TabIndex = 9;
            this.btSaveAndSee.Text = "Construct";
            this.btSaveAndSee.UseVisualStyleBackColor = true;
            this.btSaveAndSee.Click += new System.EventHandler(this.btConstruct_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(31, 46);
            this.label6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(61, 18);
            this.label6.TabIndex = 13;
            this.label6.Text = "Objects";
            // 
            // tbProtocol
            // 
            this.tbProtocol.Location = new System.Drawing.Point(34, 68);
            this.tbProtocol.Margin = new System.Windows.Forms.Padding(4);
            this.tbProtocol.Multiline = true;
            this.tbProtocol.Name = "tbProtocol";
            this.tbProtocol.Size = new System.Drawing.Size(258, 216);
            this.tbProtocol.TabIndex = 14;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(297, 46);
            this.label7.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(74, 18);
            this.label7.TabIndex = 15;
            this.label7.Text = "Grammer";
            // 
            // tbFormatOfObjectExpression
            // 
            this.tbFormatOfObjectExpression.Location = new System.Drawing.Point(300, 68);
            this.tbFormatOfObjectExpression.Margin = new System.Windows.Forms.Padding(4);
            this.tbFormatOfObjectExpression.Multiline = true;
            this.tbFormatOfObjectExpression.Name = "tbFormatOfObjectExpression";
            this.tbFormatOfObjectExpression.ReadOnly = true;
            this.tbFormatOfObjectExpression.Size = new System.Drawing.Size(277, 126);
            this.tbFormatOfObjectExpression.TabIndex = 16;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(31, 397);
            this.label8.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(43, 18);
            this.label8.TabIndex = 17;
            this.label8.Text = "Filter";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(244, 397);
            this.label9.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(94, 18);
            this.label9.TabIndex = 18;
            this.label9.Text = "Filter Param";
            // 
            // tbFilterParam
            // 
            this.tbFilterParam.Location = new System.Drawing.Point(346, 394);
            this.tbFilterParam.Margin = new System.Windows.Forms.Padding(4);
            this.tbFilterParam.Name = "tbFilterParam";
            this.tbFilterParam.Size = new System.Drawing.Size(139, 26);
            this.tbFilterParam.TabIndex = 19;
            // 
            // cbFilter
            // 
            this.cbFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFilter.FormattingEnabled = true;
            this.cbFilter.Items.AddRange(new object[] {
            "None",
            "Gaussian",
            "Hann",
            "Mesian"});
            this.cbFilter.Location = new System.Drawing.Point(82, 394);
            this.cbFilter.Margin = new System.Windows.Forms.Padding(4);
            this.cbFilter.Name = "cbFilter";
            this.cbFilter.Size = new System.Drawing.Size(154, 26);
            this.cbFilter.TabIndex = 20;
            // 
            // btSample1
            // 
            this.btSample1.Location = new System.Drawing.Point(34, 292);
            this.btSample1.Margin = new System.Windows.Forms.Padding(4);
            this.btSample1.Name = "btSample1";
            this.btSample1.Size = new System.Drawing.Size(86, 40);
            this.btSample1.TabIndex = 21;
            this.btSample1.Text = "Sample1";
            this.btSample1.UseVisualStyleBackColor = true;
            this.btSample1.Click += new System.EventHandler(this.btSample1_Click);
            // 
            // btInitRand
            // 
            this.btInitRand.Location = new System.Drawing.Point(34, 340);
            this.btInitRand.Margin = new System.Windows.Forms.Padding(4);
            this.btInitRand.Name = "btInitRand";
            this.btInitRand.Size = new System.Drawing.Size(172, 40);
            this.btInitRand.TabIndex = 23;
            this.btInitRand.Text = "Initialize Random";
            this.btInitRand.UseVisualStyleBackColor = true;
            this.btInitRand.Click += new System.EventHandler(this.btInitRand_Click);
            // 
            // btSample2
            // 
            this.btSample2.Location = new System.Drawing.Point(120, 292);
            this.btSample2.Margin = new System.Windows.Forms.Padding(4);
            this.btSample2.Name = "btSample2";
            this.btSample2.Size = new System.Drawing.Size(86, 40);
            this.btSample2.TabIndex = 21;
            this.btSample2.Text = "Sample2";
            this.btSample2.UseVisualStyleBackColor = true;
            this.btSample2.Click += new System.EventHandler(this.btSample2_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(206, 292);
            this.button1.Margin = new System.Windows.Forms.Padding(4);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(86, 40);
            this.button1.TabIndex = 21;
            this.button1.Text = "Sample3";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(300, 292);
            this.button2.Margin = new System.Windows.Forms.Padding(4);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(86, 40);
            this.button2.TabIndex = 21;
            this.button2.Text = "Sample4";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // btSample5
            // 
            this.btSample5.Location = new System.Drawing.Point(394, 292);
            this.btSample5.Margin = new System.Windows.Forms.Padding(4);
            this.btSample5.Name = "btSample5";
            this.btSample5.Size = new System.Drawing.Size(86, 40);
            this.btSample5.TabIndex = 21;
            this.btSample5.Text = "Sample5";
            this.btSample5.UseVisualStyleBackColor = true;
            this.btSample5.Click += new System.EventHandler(this.btSample5_Click);
            // 
            // PhantomMakerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(591, 508);
            this.Controls.Add(this.btInitRand);
            this.Controls.Add(this.btSample5);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.btSample2);
            this.Controls.Add(this.btSample1);
            this.Controls.Add(this.cbFilter);
            this.Controls.Add(this.tbFilterParam);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.tbFormatOfObjectExpression);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.tbProtocol);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.btSaveAndSee);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "PhantomMaker";
            this.Text = "Phantom Maker";
            this.Load += new System.EventHandler(this.PhantomMaker_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
