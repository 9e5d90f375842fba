using System;
using System.IO;
using System.Windows.Forms;

namespace Valvivio.Vallerix
{
    public partial class VolumeFileSearcher : Form
    {
        public VolumeFileSearcher()
        {
            InitializeComponent();
        }

        private void tbIndex_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.All;
        }

        private void tbIndex_DragDrop(object sender, DragEventArgs e)
        {
            this.Activate();
            tbIndex.Text = ((string[])e.Data.GetData(DataFormats.FileDrop))[0];
        }

        /// <summary>
        /// Lists the rows of the index (below its header line) that contain the text; an empty
        /// text lists them all.
        /// </summary>
        private void btSearch_Click(object sender, EventArgs e)
        {
            if (File.Exists(tbIndex.Text) == false) return;
            lbRows.Items.Clear();
            string[] rows = File.ReadAllLines(tbIndex.Text);
            for (int i = 1; i < rows.Length; i++)
            {
                if (rows[i].Contains(tbText.Text))
                {
                    lbRows.Items.Add(rows[i]);
                }
            }
        }

        /// <summary>
        /// The first column of the chosen row is the volume file's path.
        /// </summary>
        private void btOpen_Click(object sender, EventArgs e)
        {
            if (lbRows.SelectedItem == null) return;
            PRAMain.Open(lbRows.SelectedItem.ToString().Split('\t')[0]);
        }
    }
}
