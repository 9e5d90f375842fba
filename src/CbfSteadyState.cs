/*
 * Reads a fixed series of lines from a text box: a directory, three volume file names for the CO,
 * O2 and CO2 scans, then eight numbers. From these it computes CBV, CBF, OEF and CMRO2 volumes
 * voxel by voxel and saves them to that directory. Both calculate handlers parse the box the same
 * way and apply the same per-voxel formula. One handler uses every voxel of the loaded volumes as
 * they are; the other trims and median-filters them first and fills a fixed 55×55 output window.
 * Dropping a folder fills the first four lines by reading each large file's tracer label, and
 * dropping a text file loads its contents into the box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace Valvivio.Vallerix
{
	public class CbfSteadyState : System.Windows.Forms.Form
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Holds the input as CRLF-separated lines in the order label1 lists them. Both calculate
		/// handlers read it, and the drop and sample handlers overwrite it.
		/// </summary>
		private System.Windows.Forms.TextBox tbData;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btCalcKato;
		private System.Windows.Forms.Button btCalc;
		private System.Windows.Forms.Button btSample;
        private Button btSample2;
        /// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.tbData = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btCalcKato = new System.Windows.Forms.Button();
            this.btCalc = new System.Windows.Forms.Button();
            this.btSample = new System.Windows.Forms.Button();
            this.btSample2 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // tbData
            // 
            this.tbData.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.tbData.Location = new System.Drawing.Point(103, 12);
            this.tbData.Multiline = true;
            this.tbData.Name = "tbData";
            this.tbData.Size = new System.Drawing.Size(343, 229);
            this.tbData.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.Location = new System.Drawing.Point(8, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(89, 192);
            this.label1.TabIndex = 1;
            this.label1.Text = "Directory\r\nCO file\r\nO2 file\r\nCO2 file\r\nblood CO\r\nblood O2\r\nplasma O2\r\nblood CO2\r\np" +
    "lasma CO2\r\nHb\r\nSaO2\r\nCalibration";
            // 
            // btCalcKato
            // 
            this.btCalcKato.Location = new System.Drawing.Point(302, 283);
            this.btCalcKato.Name = "btCalcKato";
            this.btCalcKato.Size = new System.Drawing.Size(144, 46);
            this.btCalcKato.TabIndex = 2;
            this.btCalcKato.Text = "(Retired)\r\ncalc with Kato median";
            this.btCalcKato.UseVisualStyleBackColor = true;
            this.btCalcKato.Click += new System.EventHandler(this.btCalcKato_Click);
            // 
            // btCalc
            // 
            this.btCalc.Location = new System.Drawing.Point(12, 253);
            this.btCalc.Name = "btCalc";
            this.btCalc.Size = new System.Drawing.Size(127, 46);
            this.btCalc.TabIndex = 2;
            this.btCalc.Text = "Calc";
            this.btCalc.UseVisualStyleBackColor = true;
            this.btCalc.Click += new System.EventHandler(this.btCalc_Click);
            // 
            // btSample
            // 
            this.btSample.Location = new System.Drawing.Point(302, 254);
            this.btSample.Name = "btSample";
            this.btSample.Size = new System.Drawing.Size(144, 23);
            this.btSample.TabIndex = 3;
            this.btSample.Text = "Sample";
            this.btSample.UseVisualStyleBackColor = true;
            this.btSample.Click += new System.EventHandler(this.btSample_Click);
            // 
            // btSample2
            // 
            this.btSample2.Location = new System.Drawing.Point(12, 306);
            this.btSample2.Name = "btSample2";
            this.btSample2.Size = new System.Drawing.Size(127, 23);
            this.btSample2.TabIndex = 3;
            this.btSample2.Text = "Sample2";
            this.btSample2.UseVisualStyleBackColor = true;
            this.btSample2.Click += new System.EventHandler(this.btSample2_Click);
            // 
            // CbfSteadyState
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(466, 352);
            this.Controls.Add(this.btSample2);
            this.Controls.Add(this.btSample);
            this.Controls.Add(this.btCalc);
            this.Controls.Add(this.btCalcKato);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tbData);
            this.Name = "CbfSteadyState";
            this.Text = "CBF Steady-State";
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.CbfSteadyState_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.CbfSteadyState_DragEnter);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
		public CbfSteadyState()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		private void btCalcKato_Click(object sender, System.EventArgs e)
		{
			// Answering No returns before any file is read or written.
			if (MessageBox.Show("Input volume files require 128*128*63, so called BON CONV file.", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) {
				return;
			}
			// Splitting only on CRLF and keeping empty entries makes each line's index its
			// meaning. A missing line throws IndexOutOfRangeException and a non-numeric value
			// throws FormatException. Lines past the twelfth, such as the trailing names in the
			// Sample text, are ignored.
			string[] lines = tbData.Text.Split(new[] { "\r\n" }, StringSplitOptions.None);
			int il = 0;
			string dir = lines[il++];
			string co = lines[il++];
			string o2 = lines[il++];
			string co2 = lines[il++];
			double blood_co = double.Parse(lines[il++]);
			double blood_o2 = double.Parse(lines[il++]);
			double plasma_o2 = double.Parse(lines[il++]);
			double blood_co2 = double.Parse(lines[il++]);
			double plasma_co2 = double.Parse(lines[il++]);
			double hb = double.Parse(lines[il++]);
			double sao2 = double.Parse(lines[il++]);
			double mbr = double.Parse(lines[il++]);
			// File names are joined to the first line with a backslash, so the first line must be
			// the folder itself.
			Volume voco = new Volume(dir + "\\" + co, 0);
			Volume vcco2 = new Volume(dir + "\\" + co2, 0);
			Volume voo2 = new Volume(dir + "\\" + o2, 0);
			// The trimmed and median-filtered results replace the loaded volumes, so all sampling
			// below uses the filtered data.
			voco = voco.TrimZ2(62).MedianXYZ();
			vcco2 = vcco2.TrimZ2(62).MedianXYZ();
			voo2 = voo2.TrimZ2(62).MedianXYZ();
			// The z loop below runs up to voco.Nz, so this fixed 31-slice depth has to match the
			// slice count of the trimmed volume.
			Volume vCBV = new Volume(55, 55, 31, 1, 1, 1, 1);
			vCBV.Px = vCBV.Py = 3.432f;
			vCBV.Pz = 4.85f;
			vCBV.Unit = "ml/100g";
			Volume vCBF = new Volume(vCBV.Nx, vCBV.Ny, vCBV.Nz, 1, 1, 1, 1);
			vCBF.Px = vCBF.Py = 3.432f;
			vCBF.Pz = 4.85f;
			vCBF.Unit = "ml/100g/min";
			Volume vOEF = new Volume(vCBV.Nx, vCBV.Ny, vCBV.Nz, 1, 1, 1, 1);
			vOEF.Px = vOEF.Py = 3.432f;
			vOEF.Pz = 4.85f;
			vOEF.Unit = "unitless";
			Volume vCMRO2 = new Volume(vCBV.Nx, vCBV.Ny, vCBV.Nz, 1, 1, 1, 1);
			vCMRO2.Unit = "ml/100g/min";
			vCMRO2.Px = vCMRO2.Py = 3.432f;
			vCMRO2.Pz = 4.85f;
			voco.GetVdAddress(128, 128, 30, 0);
			for (int z = 0; z < voco.Nz; z++) {
				// The window y 5..59 and x 3..57 spans 55 voxels on each axis; the shift below
				// puts it at output indices 0..54.
				for (int y = 5; y <= 59; y++) {
					for (int x = 3; x <= 57; x++) {
						double co_val = voco.GetVal(x, y, z, 0);
						double co2_val = vcco2.GetVal(x, y, z, 0);
						double o2_val = voo2.GetVal(x, y, z, 0);
						// Blood and plasma inputs are divided by k. Tissue CO2 and O2 are the
						// image value times mbr divided by 2.081, while tissue CO is the image
						// value times mbr alone.
						double k = 0.247;
						double blood_co2_conc = blood_co2 / k;
						double plasma_co2_conc = plasma_co2 / k;
						double tissue_co2 = co2_val * mbr / 2.081;
						double blood_o2_conc = blood_o2 / k;
						double plasma_o2_conc = plasma_o2 / k;
						double tissue_o2 = o2_val * mbr / 2.081;
						double blood_co_conc = blood_co / k;
						double tissue_co = co_val * mbr;
						// Each ratio below is computed only when its guard exceeds delta; a failed
						// guard leaves the result at 0.
						double delta = 0.000001;
						double A = 0.340278;
						double OA = 0;
						double OB = 0;
						double VB = 0;
						double oef = 0;
						// Example: if blood_co2_conc is three times tissue_co2, the guard is 2 and
						// OA = A / 2 ≈ 0.170, stored as CBF 17.0. A zero tissue_co2 gives an
						// infinite ratio and OA = 0.
						if ((blood_co2_conc / tissue_co2 - 1) > delta) OA = A / (blood_co2_conc / tissue_co2 - 1);
						// Example: tissue_co 0.034 with blood_co_conc 1 gives OB = 0.04, stored as
						// CBV 4.0.
						if (blood_co_conc * 0.85 > delta) OB = tissue_co / (blood_co_conc * 0.85);
						// VB stays 0 unless the blood-to-plasma O2 ratio exceeds the CO2 ratio by
						// more than delta.
						if ((blood_o2_conc / plasma_o2_conc - blood_co2_conc / plasma_co2_conc) > delta) VB = ((tissue_o2 / tissue_co2 * (blood_co2_conc / plasma_o2_conc)) - blood_co2_conc / plasma_co2_conc) / (blood_o2_conc / plasma_o2_conc - blood_co2_conc / plasma_co2_conc);
						// With OB = 0 and OA > 0 the ratio is infinite, so D = 0 and oef = VB.
						// With both at 0, NaN fails the test and oef stays 0.
						if (OA / OB + A > delta) {
							double D = (OA + A) / (OA / OB + A);
							oef = (VB - D) / (1 - D);
						}
						if (OA < 0) OB = 0;
						if (OB < 0) OB = 0;
						if (oef < 0) oef = 0;
						// Any CBF below 10 (OA × 100) forces oef to 0; for example, OA = 0.09
						// gives 9.
						if (OA * 100 < 10) oef = 0;
						// Example: OA 0.5, oef 0.4, hb 13.6 and sao2 97.9 give 0.5 × 0.4 × 1.39 ×
						// 13.6 × 0.979 ≈ 3.70.
						double cmr = OA * oef * 1.39 * hb * sao2 * 0.01;
						int ix = -3, iy = -5;
						// vCBV gets OB * 100 (saved as CBV.vol), and vOEF gets oef (saved as OEF.vol).
						vCBV.SetVal(x + ix, y + iy, z, 0, (float)(OB * 100));
						vCBF.SetVal(x + ix, y + iy, z, 0, (float)(OA * 100));
						vOEF.SetVal(x + ix, y + iy, z, 0, (float)(oef));
						vCMRO2.SetVal(x + ix, y + iy, z, 0, (float)(cmr));
					}
				}
			}
			// Both calculate handlers write these same fixed names in the input directory, so a
			// later run overwrites an earlier one.
			vCBV.SaveTVD(dir + "\\CBV.vol", false);
			vCBF.SaveTVD(dir + "\\CBF.vol", false);
			vOEF.SaveTVD(dir + "\\OEF.vol", false);
			vCMRO2.SaveTVD(dir + "\\CMRO2.vol", false);
			// The box text is stored beside the results; dropping this file back on the form
			// restores the inputs.
			using (StreamWriter info = new StreamWriter(dir + "\\info_katomedian.txt")) {
				info.Write(tbData.Text);
			}
		}
		/// <summary>
		/// Uses the same parsing and formula as the handler above, without trimming or filtering.
		/// The outputs copy the CO volume's dimensions and voxel sizes and are filled by flat
		/// index, so the O2 and CO2 volumes need at least voco.Length voxels.
		/// </summary>
		private void btCalc_Click(object sender, System.EventArgs e)
		{
			string[] lines = tbData.Text.Split(new[] { "\r\n" }, StringSplitOptions.None);
			int il = 0;
			string dir = lines[il++];
			string co = lines[il++];
			string o2 = lines[il++];
			string co2 = lines[il++];
			double blood_co = double.Parse(lines[il++]);
			double blood_o2 = double.Parse(lines[il++]);
			double plasma_o2 = double.Parse(lines[il++]);
			double blood_co2 = double.Parse(lines[il++]);
			double plasma_co2 = double.Parse(lines[il++]);
			double hb = double.Parse(lines[il++]);
			double sao2 = double.Parse(lines[il++]);
			double mbr = double.Parse(lines[il++]);
			Volume voco = new Volume(dir + "\\" + co, 0);
			Volume vcco2 = new Volume(dir + "\\" + co2, 0);
			Volume voo2 = new Volume(dir + "\\" + o2, 0);
			Volume vCBV = new Volume(voco.Nx, voco.Ny, voco.Nz, 1, voco.Px, voco.Py, voco.Pz);
			Volume vCBF = new Volume(vCBV.Nx, vCBV.Ny, vCBV.Nz, 1, voco.Px, voco.Py, voco.Pz);
			Volume vOEF = new Volume(vCBV.Nx, vCBV.Ny, vCBV.Nz, 1, voco.Px, voco.Py, voco.Pz);
			Volume vCMRO2 = new Volume(vCBV.Nx, vCBV.Ny, vCBV.Nz, 1, voco.Px, voco.Py, voco.Pz);
			vCBV.Unit = "ml/100g";
			vCBF.Unit = "ml/100g/min";
			vOEF.Unit = "unitless";
			vCMRO2.Unit = "ml/100g/min";
			for (int i = 0; i < voco.Length; i++) {
				double co_val = voco.GetVal(i);
				double co2_val = vcco2.GetVal(i);
				double o2_val = voo2.GetVal(i);
				double k = 0.247;
				double blood_co2_conc = blood_co2 / k;
				double plasma_co2_conc = plasma_co2 / k;
				double tissue_co2 = co2_val * mbr / 2.081;
				double blood_o2_conc = blood_o2 / k;
				double plasma_o2_conc = plasma_o2 / k;
				double tissue_o2 = o2_val * mbr / 2.081;
				double blood_co_conc = blood_co / k;
				double tissue_co = co_val * mbr;
				double delta = 0.000001;
				double A = 0.340278;
				double OA = 0;
				double OB = 0;
				double VB = 0;
				double oef = 0;
				if ((blood_co2_conc / tissue_co2 - 1) > delta) OA = A / (blood_co2_conc / tissue_co2 - 1);
				if (blood_co_conc * 0.85 > delta) OB = tissue_co / (blood_co_conc * 0.85);
				if ((blood_o2_conc / plasma_o2_conc - blood_co2_conc / plasma_co2_conc) > delta) VB = ((tissue_o2 / tissue_co2 * (blood_co2_conc / plasma_o2_conc)) - blood_co2_conc / plasma_co2_conc) / (blood_o2_conc / plasma_o2_conc - blood_co2_conc / plasma_co2_conc);
				if (OA / OB + A > delta) {
					double D = (OA + A) / (OA / OB + A);
					oef = (VB - D) / (1 - D);
				}
				// Negative results are clamped to 0, and oef is zeroed when CBF (OA × 100) is
				// below 10.
				if (OA < 0) OA = 0;
				if (OB < 0) OB = 0;
				if (oef < 0) oef = 0;
				if (OA * 100 < 10) oef = 0;
				double cmr = OA * oef * 1.39 * hb * sao2 * 0.01;
				vCBV.SetVal(i, (float)(OB * 100));
				vCBF.SetVal(i, (float)(OA * 100));
				vOEF.SetVal(i, (float)(oef));
				vCMRO2.SetVal(i, (float)(cmr));
			}
			vCBV.SaveTVD(dir + "\\CBV.vol", false);
			vCBF.SaveTVD(dir + "\\CBF.vol", false);
			vOEF.SaveTVD(dir + "\\OEF.vol", false);
			vCMRO2.SaveTVD(dir + "\\CMRO2.vol", false);
			using (StreamWriter info = new StreamWriter(dir + "\\info.txt")) {
				info.Write(tbData.Text);
			}
		}
		private void btSample_Click(object sender, EventArgs e)
		{
            // Lines after the twelfth in this preset are not read by either calculate handler.
            tbData.Text = "T:\\Valvivio\\sample_PRA_steadystate_comparison\r\nsubj0723co\r\nsubj0723o2\r\nsubj0723co2\r\n5244.37\r\n4038.67999\r\n768.31661\r\n6112.11896\r\n6599.33839\r\n13.6\r\n97.9\r\n1.15\r\n\r\nsubjS_1da_9f0_13.v\r\nsubjS_1da_a5d_12.v\r\nsubjS_1da_1ea_11.v";
		}
        private void btSample2_Click(object sender, EventArgs e)
        {
            // Holds the same numbers as Sample but names the three .v files as the CO, O2 and CO2
            // inputs.
            tbData.Text = "T:\\Valvivio\\sample_PRA_steadystate_comparison\r\nsubjS_1da_9f0_13.v\r\nsubjS_1da_a5d_12.v\r\nsubjS_1da_1ea_11.v\r\n5244.37\r\n4038.67999\r\n768.31661\r\n6112.11896\r\n6599.33839\r\n13.6\r\n97.9\r\n1.15";
        }

        private void CbfSteadyState_DragEnter(object sender, DragEventArgs e)
        {
            // Accepts any dragged data; the drop handler decides what it can use.
            e.Effect = DragDropEffects.All;
        }

        private void CbfSteadyState_DragDrop(object sender, DragEventArgs e)
        {
            this.Activate();
            // Only the first dropped path is used; the other paths are ignored.
            string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
            if (files == null) return;
            string fp = files[0];
            DirectoryInfo dinfo = new DirectoryInfo(fp);
            if (dinfo.Exists)
            {
                string co_f = "", o2_f = "", co2_f = "";
                foreach (FileInfo finfo in dinfo.GetFiles())
                {
                    // Only files of at least 8,000,000 bytes are opened. A later file with the
                    // same tracer replaces an earlier match, and files that fail to load are
                    // skipped without a message.
                    if (finfo.Length >= 8 * 1000 * 1000)
                    {
                        try
                        {
                            Volume vv = new Volume(finfo.FullName, 0);
                            if (vv.Tracer == "O-15 CO")
                            {
                                co_f = finfo.Name;
                            }
                            if (vv.Tracer == "O-15 O2")
                            {
                                o2_f = finfo.Name;
                            }
                            if (vv.Tracer == "O-15 CO2")
                            {
                                co2_f = finfo.Name;
                            }
                        }
                        catch
                        {
                        }
                    }
                }
                // Only the first four lines are written. A tracer with no match leaves its line
                // empty, and the numeric lines must still be typed in.
                this.tbData.Text = fp + "\r\n" + co_f + "\r\n" + o2_f + "\r\n" + co2_f + "\r\n";
            }
            else
            {
                //try loading as a .txt file
                try
                {
                    // A path that is not a folder is read as text and replaces the whole box, for
                    // example an info.txt saved by a calculation.
                    using (StreamReader sr = new StreamReader(fp))
                    {
                        this.tbData.Text = sr.ReadToEnd();
                    }
                }
                catch
                {
                    MessageBox.Show("Cannot interpret");
                }
            }
        }
	}
}
