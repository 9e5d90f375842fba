/*
 * A Panel whose mouse-wheel override does nothing, so wheel input neither scrolls it nor raises
 * MouseWheel.
 */
using System.Windows.Forms;

namespace Valvivio.Vallerix
{
    /// <summary>
    /// Mouseホイールの挙動をRadiantPETCTのものにしたPanelクラス
    /// </summary>
    class ModifiedPanel : Panel
    {
        public ModifiedPanel() { }
        protected override void OnMouseWheel(MouseEventArgs e) { }
    }
}
