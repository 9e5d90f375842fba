using System;
using System.Windows.Forms;

namespace Valvivio.Vallerix
{
    public partial class BatchReslicerFrom : Form
    {
        public BatchReslicerFrom()
        {
            InitializeComponent();
        }

        private void BatchReslicerFrom_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.All;
        }

        private void BatchReslicerFrom_DragDrop(object sender, DragEventArgs e)
        {
            this.Activate();
            string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
            // A file that fails is reported and the rest still go on.
            foreach (string f in files)
            {
                try
                {
                    reslice(f);
                }
                catch (Exception ex)
                {
                    PRAMain.Report("Cannot reslice " + f + ": " + ex.Message);
                }
            }
        }

        /// <summary>
        /// An empty voxel size gives isotropic voxels of the X spacing; a typed one is applied to
        /// all three axes. The result is saved as TVD beside the source.
        /// </summary>
        private void reslice(string path)
        {
            Volume v = new Volume(path, 0);
            if (v.FileType == "Unknown") return;
            if (tbVoxelSize.Text == "")
            {
                v = v.ResliceIntoIsotropic();
            }
            else
            {
                double p = double.Parse(tbVoxelSize.Text);
                v = v.Reslice2(0, p).Reslice2(1, p).Reslice2(2, p);
            }
            v.SaveTVD(path + "_resliced", false);
            PRAMain.Report(string.Format("Resliced: {0}_resliced ({1}x{2}x{3}, {4:0.000}x{5:0.000}x{6:0.000}mm)", path, v.Nx, v.Ny, v.Nz, v.Px, v.Py, v.Pz));
        }
    }
}
