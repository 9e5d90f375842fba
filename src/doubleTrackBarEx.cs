/*
 * A vertical range selector. The upper button sets High, measured down from Maximum, and the lower
 * button sets Low, measured up from Minimum. Values and positions are linked through perPixel, the
 * value span per pixel of free travel. Setting a property moves the buttons through reflect, and
 * dragging a button recomputes its value from the new position and raises ValueChanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Valvivio.Vallerix
{
    public partial class doubleTrackBarEx : UserControl
    {
        public event EventHandler ValueChanged;
        
        /// <summary>
        /// Defaults span 0 to 200, with High 150 and Low 30. The setters neither clamp nor order
        /// these values, and they do not raise ValueChanged.
        /// </summary>
        double maximum = 200, high = 150, low = 30;
        double minimum;
        public double Maximum
        {
            get { return maximum; }
            set {
                maximum = value;
                reflect();
            }
        }
        public double Minimum
        {
            get { return minimum; }
            set {
                minimum = value;
                reflect();
            }
        }
        
        public double High
        {
            get { return high; }
            set {
                high = value;
                reflect();
            }
        }
        public double Low
        {
            get { return low; }
            set {
                low = value;
                reflect();
            }
        }

        public void reflect()
        {
            // With Height 98 and both buttons 36 high, perPixel is 200 / 27, about 7.41, so a High
            // of 150 puts btHigh.Top at (int)(50 / 7.41) = 6.
            btHigh.Top = (int)((maximum-high) / perPixel());
            btLow.Top = this.ClientSize.Height - btLow.Height - (int)((low - minimum) / perPixel());
            reflectText();
        }
        public void reflectText()
        {
            btHigh.Text = high.ToString();
            btLow.Text = low.ToString();
        }


        public doubleTrackBarEx()
        {
            InitializeComponent();
            // reflect must follow InitializeComponent because it reads the buttons' sizes.
            reflect();
        }

        Point prevMousePosition;


        private void btHigh_MouseDown(object sender, MouseEventArgs e)
        {
            prevMousePosition = this.PointToClient(Control.MousePosition);
        }

        private void btHigh_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                // The button moves by the mouse's change since the last event, and its new top is
                // kept between 0 and just above btLow.
                int p = btHigh.Top + this.PointToClient(Control.MousePosition).Y - prevMousePosition.Y;
                if (p < 0) p = 0;
                if (p + btHigh.Height > btLow.Top) p = btLow.Top - btHigh.Height;
                btHigh.Top = p;
                high = maximum - btHigh.Top * perPixel();
                reflectText();
                if (ValueChanged != null) ValueChanged(this, e);
            }
            // This position is updated on every move, pressed or not, so the next change is
            // measured from here.
            prevMousePosition = this.PointToClient(Control.MousePosition);
        }

        private void btLow_MouseDown(object sender, MouseEventArgs e)
        {
            prevMousePosition = this.PointToClient(Control.MousePosition);
        }

        private void btLow_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                int p = btLow.Top + this.PointToClient(Control.MousePosition).Y - prevMousePosition.Y;
                // btLow is kept one pixel below btHigh and inside the client area; Low is then
                // measured up from the client bottom.
                if (p < btHigh.Bottom) p = btHigh.Bottom + 1;
                if (p + btLow.Height > this.ClientSize.Height) p = this.ClientSize.Height - btLow.Height;
                btLow.Top = p;
                low = minimum + (this.ClientSize.Height-btLow.Bottom) * perPixel();
                reflectText();
                if (ValueChanged != null) ValueChanged(this, e);
            }
            prevMousePosition = this.PointToClient(Control.MousePosition);
        }
        private double perPixel()
        {
            return (maximum - minimum) / (this.Height - btHigh.Height - btLow.Height + 1);
        }
    }
}
