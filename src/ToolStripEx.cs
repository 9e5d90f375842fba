/*
 * A tool strip that, when ClickThrough is set, lets the first click on an inactive window both
 * activate the window and reach the strip. Without it, activation consumes that click. The file
 * also declares a memory-status struct and the mouse-activation message constants used here.
 */
using System;
using System.Windows.Forms;

namespace Valvivio.Vallerix
{
    public class ToolStripEx : ToolStrip
    {
        private bool clickThrough = false;

        public bool ClickThrough
        {
            get { return clickThrough; }
            set { clickThrough = value; }
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            // Runs after base processing and changes only an activate-and-discard reply, turning
            // it into a plain activate.
            if (this.clickThrough && m.Msg == NativeConstants.WM_MOUSEACTIVATE && m.Result == (IntPtr)NativeConstants.MA_ACTIVATEANDEAT)
            {
                m.Result = (IntPtr)NativeConstants.MA_ACTIVATE;
            }
        }
    }

    /// <summary>
    /// The field order and the 32-bit int fields define the layout, so they must stay in this
    /// order.
    /// </summary>
    public struct tagMEMORYSTATUS
    {
        public int
        dwLength,       // sizeof(MEMORYSTATUS)
        dwMemoryLoad,
        dwTotalPhys,
        dwAvialPhys,
        dwTotalPageFile,
        dwAvailPageFile,
        dwTotalVirtual,
        dwAvailVirtual;
    };

    internal sealed class NativeConstants
    {
        // Methods
        private NativeConstants()
        {
        }
        // Fields
        internal const uint WM_MOUSEACTIVATE = 33;
        internal const uint MA_ACTIVATE = 1;
        internal const uint MA_ACTIVATEANDEAT = 2;
        internal const uint MA_NOACTIVATE = 3;
        internal const uint MA_NOACTIVATEANDEAT = 4;

    }
}
