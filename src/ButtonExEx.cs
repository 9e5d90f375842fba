/*
 * A flat-styled button that switches between two color schemes: setting Selected stores the flag
 * and immediately recolors the button through ColorUpdate, which picks the active or inactive
 * pair.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Valvivio.Vallerix
{
    public class ButtonExEx:ButtonEx
    {
        private bool _selected = false;
        /// <summary>
        /// These colors are static, so every instance shares them; changing one recolors an
        /// existing button only when ColorUpdate next runs on it.
        /// </summary>
        public static Color ActiveForeColor = Color.White;
        public static Color ActiveBackColor = Color.FromArgb(160, 160, 255);
        public static Color InactiveForeColor = Color.Black;
        public static Color InactiveBackColor = Color.FromArgb(225, 225, 255);
        public ButtonExEx() {
            this.FlatStyle = FlatStyle.Flat;
            this.Font= new Font("Century Gothic", 9f);
        }
        public bool Selected {
            get
            {
                return _selected;
            }
            set {
                _selected = value;
                this.ColorUpdate();
            }
        }
        public void ColorUpdate()
        {
            if (_selected)
            {
                this.BackColor = ActiveBackColor;
                this.ForeColor = ActiveForeColor;
            }
            else
            {
                this.BackColor = InactiveBackColor;
                this.ForeColor = InactiveForeColor;
            }

        }
    }
}
