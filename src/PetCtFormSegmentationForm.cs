using System.Windows.Forms;

namespace Valvivio.Vallerix
{
    /// <summary>
    /// Segmentation window of PetCtForm; no control opens it yet, and it holds nothing.
    /// </summary>
    public class PetCtFormSegmentationForm : Form
    {
        public PetCtFormSegmentationForm()
        {
            this.Text = "Segmentation";
        }
    }
}
