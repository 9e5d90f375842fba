/*
 * Compares two dropped volume files voxel by voxel and shows the summary in the result label, then
 * hands the same text to PRAMain.Report. Each drop fills the box it lands on, and Compare loads
 * both paths before comparing.
 */
using System;
using System.Windows.Forms;

namespace Valvivio.Vallerix
{
    public partial class VoxelComparerForm : Form
    {
        public VoxelComparerForm()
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

        private void btCompare_Click(object sender, EventArgs e)
        {
            // With either box empty nothing is loaded and the previous result stays.
            if (tbA.Text == "" || tbB.Text == "") return;
            Volume a = new Volume(tbA.Text, 0);
            Volume b = new Volume(tbB.Text, 0);
            lbResult.Text = compare(a, b);
            PRAMain.Report(lbResult.Text);
        }

        /// <summary>
        /// Voxel by voxel over the same index as Test's compare, but counting every difference.
        /// Volumes of different matrices are not compared.
        /// </summary>
        private string compare(Volume a, Volume b)
        {
            string ma = string.Format("{0}x{1}x{2}x{3}", a.Nx, a.Ny, a.Nz, a.Nf);
            string mb = string.Format("{0}x{1}x{2}x{3}", b.Nx, b.Ny, b.Nz, b.Nf);
            // For example, 64x64x32x1 against 64x64x32x2 stops here, so the loop never reads past
            // the smaller volume.
            if (ma != mb)
            {
                return "Matrices differ: " + ma + " and " + mb;
            }
            int count = 0;
            float max = 0;
            for (int i = 0; i < a.Length; i++)
            {
                // Equal voxels are skipped, so identical volumes give a count of 0 and a max of 0.
                if (a.GetVal(i) != b.GetVal(i))
                {
                    count++;
                    max = Math.Max(max, Math.Abs(a.GetVal(i) - b.GetVal(i)));
                }
            }
            return string.Format("Matrices agree ({0}); {1} of {2} voxels differ; max absolute difference {3}", ma, count, a.Length, max);
        }
    }
}
