/*
 * Button that cannot be selected, so clicking it never takes keyboard focus.
 */
using System.Windows.Forms;

namespace Valvivio.Vallerix
{
    public class ButtonEx : Button
    {
        public ButtonEx()
            : base()
        {
            this.SetStyle(ControlStyles.Selectable, false);
        }
    }
}
