using System.Drawing;
using System.Windows.Forms;

namespace Valvivio.Vallerix
{
    /// <summary>
    /// View > Preference of PetCtForm: the form's own properties in a property grid.
    /// </summary>
    public class PetCtPreferenceForm : Form
    {
        private PropertyGrid propertyGrid1;

        public PetCtPreferenceForm(PetCtForm form)
        {
            this.propertyGrid1 = new PropertyGrid();
            this.propertyGrid1.Dock = DockStyle.Fill;
            this.propertyGrid1.SelectedObject = form;
            this.ClientSize = new Size(350, 500);
            this.Controls.Add(this.propertyGrid1);
            this.Text = "Preference";
        }
    }
}
