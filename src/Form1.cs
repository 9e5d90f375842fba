using System.Drawing;
using System.Windows.Forms;

namespace Valvivio.Vallerix
{
    /// <summary>
    /// Double buffering demo: a circle follows the mouse and is redrawn without flicker.
    /// </summary>
    public class Form1 : Form
    {
        private Point mouse = new Point(100, 100);

        public Form1()
        {
            this.Text = "Double Buffer";
            this.ClientSize = new Size(400, 400);
            this.DoubleBuffered = true;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            mouse = e.Location;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(Color.White);
            e.Graphics.FillEllipse(Brushes.Red, mouse.X - 20, mouse.Y - 20, 40, 40);
        }
    }
}
