using System;
using System.IO;
using System.Windows.Forms;

namespace Valvivio.Vallerix
{
    public partial class SubtractionForm : Form
    {
        public SubtractionForm()
        {
            InitializeComponent();
        }

        private void tb_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.All;
        }

        private void tb_DragDrop(object sender, DragEventArgs e)
        {
            this.Activate();
            ((TextBox)sender).Text = ((string[])e.Data.GetData(DataFormats.FileDrop))[0];
        }

        /// <summary>
        /// Writes a Subtraction macro beside the base volume and runs it: each line is the file
        /// name and the six Transform numbers (move X, Y, Z, rotate X, Y, Z). The follow-up must
        /// lie in the base volume's folder.
        /// </summary>
        private void btRun_Click(object sender, EventArgs e)
        {
            if (tbBase.Text == "" || tbFollowUp.Text == "") return;
            string macro = Path.GetDirectoryName(tbBase.Text) + "\\Subtraction.macro";
            using (StreamWriter sw = new StreamWriter(macro))
            {
                sw.WriteLine("PRAMacro");
                sw.WriteLine("Subtraction");
                sw.WriteLine(Path.GetFileName(tbBase.Text) + "," + tbBaseTransform.Text);
                sw.WriteLine(Path.GetFileName(tbFollowUp.Text) + "," + tbFollowUpTransform.Text);
            }
            PRAMain.Macro(macro);
        }
    }
}
