/*
 * A MenuStrip that, when ClickThrough is set, rewrites the activate-and-discard reply to a
 * mouse-activation message as a plain activate, so a click on an inactive window also reaches the
 * menu.
 */
using System;
using System.Windows.Forms;
namespace Valvivio.Vallerix {
  public class MenuStripEx : MenuStrip {
    public MenuStripEx()
      : base() {
    }
    private bool clickThrough;

    public bool ClickThrough {
      get { return this.clickThrough; }
      set { this.clickThrough = value; }
    }
    private static readonly int WM_MOUSEACTIVATE = 0x0021;
    private static readonly int MA_ACTIVATE = 1;
    private static readonly int MA_ACTIVATEANDEAT = 2;

    protected override void WndProc(ref Message m) {
      // The base handler runs first so its reply can be inspected and rewritten.
      base.WndProc(ref m);
      if (this.clickThrough && m.Msg == WM_MOUSEACTIVATE) {
        if (m.Result == (IntPtr)MA_ACTIVATEANDEAT) {
          // Enable click-through
          m.Result = (IntPtr)MA_ACTIVATE;
        }
      }
    }
  }
}//namespace
