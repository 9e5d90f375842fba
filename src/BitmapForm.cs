/*
 * Small tool window whose docked, stretching picture box shows a bitmap.
 */
using System.Windows.Forms;

namespace Valvivio.Vallerix
{
    public partial class BitmapForm : Form
    {
        public BitmapForm()
        {
            InitializeComponent();
        }
    }
}
