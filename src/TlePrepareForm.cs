using System;
using System.IO;
using System.Windows.Forms;

namespace Valvivio.Vallerix
{
    public partial class TlePrepareForm : Form
    {
        public TlePrepareForm()
        {
            InitializeComponent();
            cbOperation.SelectedIndex = 0;
        }

        private void TlePrepareForm_DragDrop(object sender, DragEventArgs e)
        {
            this.Activate();
            lb1.Items.AddRange((string[])e.Data.GetData(DataFormats.FileDrop));
        }

        private void TlePrepareForm_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.All;
        }

        /// <summary>
        /// Writes a Transform macro beside the first file and runs it. The macro names files
        /// relative to its own folder, so all files must lie in that folder.
        /// </summary>
        private void btRun_Click(object sender, EventArgs e)
        {
            if (lb1.Items.Count == 0) return;
            string macro = Path.GetDirectoryName(lb1.Items[0].ToString()) + "\\TlePrepare.macro";
            using (StreamWriter sw = new StreamWriter(macro))
            {
                sw.WriteLine("PRAMacro");
                sw.WriteLine("Transform");
                foreach (string f in lb1.Items)
                {
                    sw.WriteLine(cbOperation.Text + " " + Path.GetFileName(f));
                }
            }
            PRAMain.Macro(macro);
            PRAMain.Report("TLE preparation done: " + macro);
        }
    }
}
