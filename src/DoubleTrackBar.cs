/*
 * User control that holds a low and a high double value, each shown on its own vertical TrackBar
 * and in a text box. Both bars share one linear mapping: bar position p stands for p * slope() +
 * Minimum, where slope() spreads Maximum − Minimum over barLow.Maximum steps. Setting High or Low
 * widens the range to include the value, then repositions both bars and refreshes both boxes.
 * Dragging a bar or pressing Enter in a box updates the values and raises ValueChanged. The
 * property setters do not raise the event.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Valvivio.Vallerix
{
    public class DoubleTrackBar : System.Windows.Forms.UserControl
    {
        public event System.EventHandler ValueChanged;
        private double low;
        public DoubleTrackBar()
        {
            InitializeComponent();
        }
        public double High
        {
            set
            {
                high = value;
                // High and Low are independent: nothing stops High from being set below Low.
                if (maximum < high) maximum = high;
                if (minimum > high) minimum = high;
                doubleToBar();
                doubleToText();
            }
            get
            {
                return high;
            }
        }
        public double Low
        {
            set
            {
                low = value;
                // Lowers Minimum (or raises Maximum) so Low stays on the bar.
                if (minimum > low) minimum = low;
                if (maximum < low) maximum = low;
                doubleToBar();
                doubleToText();
            }
            get
            {
                return low;
            }
        }
        private double minimum;
        private double maximum = 10;
        private double high = 10;
        public double Maximum
        {
            set
            {
                // Moves the bars so they keep showing the same values, but leaves the text boxes
                // as they are. Callers must keep High and Low within the new range, because a
                // position outside 0..10000 makes TrackBar.Value throw.
                maximum = value;
                doubleToBar();
            }
            get
            {
                return maximum;
            }
        }
        public double Minimum
        {
            set
            {
                minimum = value;
                doubleToBar();
            }
            get
            {
                return minimum;
            }
        }

        private void tbHigh_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                double v;
                // Text that does not parse shows a message and leaves High and the box text
                // unchanged.
                if (!double.TryParse(tbHigh.Text, out v))
                {
                    MessageBox.Show("Invalid value of Double Track Bar");
                    return;
                }
                High = v;
                if (ValueChanged != null) ValueChanged(this, e);
            }
        }
        private void tbLow_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                double v;
                if (!double.TryParse(tbLow.Text, out v))
                {
                    MessageBox.Show("Invalid value of Double Track Bar");
                    return;
                }
                Low = v;
                if (ValueChanged != null) ValueChanged(this, e);
            }
        }

        /// <summary>
        /// Both bars share this handler, so scrolling either one reads both positions again.
        /// </summary>
        private void barScroll(object sender, EventArgs e)
        {
            barToDouble();
            doubleToText();
            if (ValueChanged != null) ValueChanged(this, e);
        }
        private void barToDouble()
        {
            // Example: Minimum 0, Maximum 10 and barLow.Maximum 10000 give slope 0.001, so bar
            // position 3000 maps to 3.0.
            high = barHigh.Value * slope()+minimum;
            low = barLow.Value * slope()+minimum;
        }
        private void doubleToBar()
        {
            // The cast truncates toward zero, so a value between steps lands on the lower step,
            // while high and low keep their exact doubles.
            barHigh.Value = (int)((high - minimum) / slope());
            barLow.Value = (int)((low - minimum) / slope());
        }
        private void doubleToText()
        {
            tbHigh.Text = high.ToString();
            tbLow.Text = low.ToString();
        }
        public double slope()
        {
            // Both bars use barLow.Maximum, which holds because InitializeComponent sets both to
            // 10000; keep the two Maximums equal when editing the designer code.
            return (maximum - minimum) / barLow.Maximum;
        }
        #region コンポーネント デザイナで生成されたコード

        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TrackBar barLow;
        private System.Windows.Forms.TrackBar barHigh;
        private System.Windows.Forms.TextBox tbHigh;
        private System.Windows.Forms.TextBox tbLow;
        /// <summary> 
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.barLow = new System.Windows.Forms.TrackBar();
            this.barHigh = new System.Windows.Forms.TrackBar();
            this.tbHigh = new System.Windows.Forms.TextBox();
            this.tbLow = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.barLow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barHigh)).BeginInit();
            this.SuspendLayout();
            // 
            // barLow
            // 
            this.barLow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left));
            this.barLow.Location = new System.Drawing.Point(11, 19);
            this.barLow.Maximum = 10000;
            this.barLow.Name = "barLow";
            this.barLow.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.barLow.Size = new System.Drawing.Size(45, 87);
            this.barLow.TabIndex = 0;
            this.barLow.TickStyle = System.Windows.Forms.TickStyle.None;
            this.barLow.Scroll += new System.EventHandler(this.barScroll);
            // 
            // barHigh
            // 
            this.barHigh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left));
            this.barHigh.Location = new System.Drawing.Point(34, 19);
            this.barHigh.Maximum = 10000;
            this.barHigh.Name = "barHigh";
            this.barHigh.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.barHigh.Size = new System.Drawing.Size(45, 87);
            this.barHigh.TabIndex = 1;
            this.barHigh.TickStyle = System.Windows.Forms.TickStyle.None;
            this.barHigh.Value = 3000;
            this.barHigh.Scroll += new System.EventHandler(this.barScroll);
            // 
            // tbHigh
            // 
            this.tbHigh.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbHigh.Location = new System.Drawing.Point(7, 3);
            this.tbHigh.Name = "tbHigh";
            this.tbHigh.Size = new System.Drawing.Size(59, 21);
            this.tbHigh.TabIndex = 2;
            this.tbHigh.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbHigh_KeyDown);
            // 
            // tbLow
            // 
            this.tbLow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.tbLow.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbLow.Location = new System.Drawing.Point(7, 104);
            this.tbLow.Name = "tbLow";
            this.tbLow.Size = new System.Drawing.Size(58, 21);
            this.tbLow.TabIndex = 3;
            this.tbLow.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbLow_KeyDown);
            // 
            // DoubleTrackBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tbLow);
            this.Controls.Add(this.tbHigh);
            this.Controls.Add(this.barHigh);
            this.Controls.Add(this.barLow);
            this.Name = "DoubleTrackBar";
            this.Size = new System.Drawing.Size(74, 127);
            ((System.ComponentModel.ISupportInitialize)(this.barLow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barHigh)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
