/*
 * Provides a modal text-entry dialog that is reached only through its static helpers. Each helper
 * builds a fresh private instance per prompt, shows it, and reads its result field after Dispose.
 * OK stores the combo box text in result and Cancel stores null; closing the window by its frame
 * also leaves null, so every helper treats null as a cancel. The int, double and ROI helpers loop,
 * showing an error and reopening the dialog until the input parses and, for numbers, falls within
 * the inclusive range.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Valvivio.Vallerix
{
    /// <summary>
    /// 簡易入力ボックス
    /// </summary>
    public class InputBox : Form
    {
        #region 静的メソッド
        /// <summary>
        /// 整数を入力するフォームを表示する。
        /// </summary>
        /// <param name="mes">説明</param>
        /// <param name="Default">本フォームの場合、null未対応</param>
        /// <param name="min">本フォームの場合、null未対応</param>
        /// <param name="max">本フォームの場合、null未対応</param>
        public static int? InputInt(string mes, int Default, int min, int max)
        {
            // Each retry reopens with Default, not the rejected text; e.g. with min 1 and max 10,
            // typing 0 or 11 shows the error and prompts again.
            while (true)
            {
                InputBox f = new InputBox("Input an integer",
                    String.Format("{0} ({1}~{2})", mes, min, max),
                    Default.ToString());
                f.ShowDialog();
                f.Dispose();
                if (f.result == null)
                {
                    return null;
                }
                int i;
                if (int.TryParse(f.result, out i) && i >= min && i <= max)
                {
                    return i;
                }
                else
                {
                    commonErrorMessage();
                }
            }
        }
        /// <summary>
        /// 実数を入力するフォームを表示する。
        /// </summary>
        /// <param name="min">本フォームの場合、null未対応</param>
        /// <param name="max">本フォームの場合、null未対応</param>
        public static double? InputDouble(string mes, double Default, double min, double max)
        {
            while (true)
            {
                InputBox f = new InputBox("Input a real number",
                    String.Format("{0} ({1}~{2})", mes, min, max),
                    Default.ToString());
                f.ShowDialog();
                f.Dispose();
                if (f.result == null)
                {
                    return null;
                }

                double d;
                // Without a format provider, double.TryParse uses the current culture's number
                // format.
                if (double.TryParse(f.result, out d) && d >= min && d <= max)
                {
                    return d;
                }
                else
                {
                    commonErrorMessage();
                }
            }
        }
        /// <summary>
        /// No validation or loop: returns the text as typed, or null on cancel.
        /// </summary>
        public static string InputString(string mes, string Default)
        {
            InputBox f = new InputBox("Input a string", String.Format("{0}", mes), Default);
            f.ShowDialog();
            f.Dispose();
            return f.result;
        }
        public static Roi InputRoi(string mes, Roi Default)
        {
            while (true)
            {
                InputBox f = new InputBox("Input a ROI information", String.Format("{0}", mes), Default.ToString());
                f.ShowDialog();
                f.Dispose();
                if (f.result == null)
                {
                    return null;
                }
                // Any exception from Roi.Parse counts as bad input and triggers another prompt.
                try
                {
                    return Roi.Parse(f.result);
                }
                catch
                {
                    commonErrorMessage();
                }
            }
        }
        #endregion
        #region 部品
        private IContainer components;
        private ComboBox cb1;
        private Button btCancel;
        private Button btOk;
        private TextBox lb1;
        #endregion

        private InputBox()
        {
            InitializeComponent();
        }
        private InputBox(string title, string mes, string init)
        {
            InitializeComponent();
            Text = title;
            this.lb1.Text = mes;
            // The prompt text appears in the read-only box, and init becomes the editable default.
            this.cb1.Text = init;
        }

        private void btOk_Click(object sender, EventArgs e)
        {
            result = cb1.Text;
            Close();
        }

        /// <summary>
        /// Stays null unless OK is pressed, which is how the helpers detect a cancel.
        /// </summary>
        private string result = null;

        private void btCancel_Click(object sender, EventArgs e)
        {
            result = null;
            Close();
        }
        private static void commonErrorMessage()
        {
            MessageBox.Show("Illegal value. Input again.");
        }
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
            this.cb1 = new System.Windows.Forms.ComboBox();
            this.btCancel = new System.Windows.Forms.Button();
            this.btOk = new System.Windows.Forms.Button();
            this.lb1 = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // cb1
            // 
            this.cb1.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.cb1.FormattingEnabled = true;
            this.cb1.Location = new System.Drawing.Point(14, 104);
            this.cb1.Name = "cb1";
            this.cb1.Size = new System.Drawing.Size(565, 27);
            this.cb1.TabIndex = 5;
            // 
            // btCancel
            // 
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(170, 137);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(150, 28);
            this.btCancel.TabIndex = 7;
            this.btCancel.Text = "Cancel";
            this.btCancel.UseVisualStyleBackColor = true;
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // btOk
            // 
            this.btOk.Location = new System.Drawing.Point(14, 137);
            this.btOk.Name = "btOk";
            this.btOk.Size = new System.Drawing.Size(150, 28);
            this.btOk.TabIndex = 6;
            this.btOk.Text = "OK";
            this.btOk.UseVisualStyleBackColor = true;
            this.btOk.Click += new System.EventHandler(this.btOk_Click);
            // 
            // lb1
            // 
            this.lb1.Location = new System.Drawing.Point(13, 10);
            this.lb1.Multiline = true;
            this.lb1.Name = "lb1";
            this.lb1.ReadOnly = true;
            this.lb1.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.lb1.Size = new System.Drawing.Size(566, 84);
            this.lb1.TabIndex = 8;
            // 
            // InputBox
            // 
            this.AcceptButton = this.btOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size(591, 172);
            this.Controls.Add(this.lb1);
            this.Controls.Add(this.cb1);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btOk);
            this.Name = "InputBox";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "InputBox";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }
}
