/*
 * Collects dropped file paths in a list, then adds the volumes they name voxel by voxel into the
 * first one and saves the sum under a path the user picks. Dropping only appends paths. The Merge
 * button derives a default name from the first entry, shows the save dialog and calls mergeAs.
 * mergeAs loads every listed file, sums them into the first, writes it with SaveTVD and can delete
 * the sources.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Valvivio.Vallerix
{
    public partial class MergeForm : Form
    {
        public MergeForm()
        {
            InitializeComponent();
        }

        private void MergeForm_DragDrop(object sender, DragEventArgs e)
        {
            this.Activate();
            // FileDrop data is an array of full paths; any other dropped data gives null and is
            // ignored. Paths are appended without a duplicate check, so a file dropped twice is
            // listed twice.
            string[] s = (string[])e.Data.GetData(DataFormats.FileDrop);
            if (s == null) return;
            lb1.Items.AddRange(s);
        }

        private void MergeForm_DragEnter(object sender, DragEventArgs e)
        {
            // Every drag is accepted whatever its data; the drop handler filters out anything that
            // is not files.
            e.Effect = DragDropEffects.All;
        }

        private void btMerge_Click(object sender, EventArgs e)
        {
            if (lb1.Items.Count == 0) return;
            string s = lb1.Items[0].ToString();
            System.IO.Path.GetDirectoryName(s);
            // The default name replaces the last 8 characters of the first path with "Merged", so
            // a 20-character path keeps its first 12. A path of 8 characters or fewer is used
            // unchanged.
            if (s.Length > 8)
            {
                s = s.Substring(0, s.Length - 8) +"Merged";
            }
            
            saveFileDialog1.FileName = s;
            if (saveFileDialog1.ShowDialog() != DialogResult.OK) return;

            // The merge runs synchronously on the UI thread, with the wait cursor shown and the
            // button disabled until it returns.
            this.Cursor = Cursors.WaitCursor;
            btMerge.Enabled = false;
            mergeAs(saveFileDialog1.FileName);
            this.Cursor = Cursors.Default;
            btMerge.Enabled = true;
        }

        private void mergeAs(string s)
        {
            // Every listed file is loaded before any size check is made.
            Volume[] vol = new Volume[lb1.Items.Count];
            for (int i = 0; i < lb1.Items.Count; i++)
            {
                vol[i] = new Volume(lb1.Items[i].ToString(), 0);
            }
            
            // Adds every later volume into vol[0] voxel by voxel. Sizes come from vol[0], so the
            // other files must be at least as large; a smaller one stops the merge unsaved.
            for (int f = 1; f < vol.Length; f++)
            {
                if (vol[f].Nx < vol[0].Nx || vol[f].Ny < vol[0].Ny || vol[f].Nz < vol[0].Nz || vol[f].Nf < vol[0].Nf)
                {
                    PRAMain.Report(lb1.Items[f] + " is smaller than " + lb1.Items[0] + ". Nothing was merged.");
                    return;
                }
                for (int k = 0; k < vol[0].Nf; k++)
                {
                    for (int z = 0; z < vol[0].Nz; z++)
                    {
                        for (int y = 0; y < vol[0].Ny; y++)
                        {
                            for (int x = 0; x < vol[0].Nx; x++)
                            {
                                float val0 = vol[0].GetVal(x, y, z, k);
                                float val = vol[f].GetVal(x, y, z, k);
                                vol[0].SetVal(x, y, z, k, val0 + val);
                            }
                        }
                    }
                }
            }
            vol[0].SaveTVD(s, false);
            // Source files are deleted only after SaveTVD returns, all but the one saved over.
            if (chbEraseParents.Checked)
            {
                foreach (string fp in lb1.Items)
                {
                    // Both paths go through GetFullPath and are compared ignoring case, so another
                    // spelling of the save path still counts as the same file.
                    if (!string.Equals(System.IO.Path.GetFullPath(fp), System.IO.Path.GetFullPath(s), StringComparison.OrdinalIgnoreCase))
                        System.IO.File.Delete(fp);
                }
            }
        }

        private void btAlgorism_Click(object sender, EventArgs e)
        {
            string ar = "The algorism of merging:\r\n" +
                        "Simple \"OR operation\" of all voxels.\r\n"+
                        "Duplication is not checked.";
            PRAMain.Report(ar);
        }
    }
}
