/*
 * Shows a string read-only in a text box that fills a 600×300 client area.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Valvivio.Vallerix
{
    /// <summary>
    /// Shows a text read-only, e.g. PetCtForm's summary and time record.
    /// </summary>
    public class TextViewerForm : Form
    {
        private TextBox tbText;

        public TextViewerForm(string text)
        {
            this.tbText = new TextBox();
            this.tbText.Dock = DockStyle.Fill;
            this.tbText.Multiline = true;
            this.tbText.ReadOnly = true;
            this.tbText.ScrollBars = ScrollBars.Both;
            // With wrapping off and both scroll bars on, long lines scroll sideways and keep their
            // layout.
            this.tbText.WordWrap = false;
            this.tbText.Text = text;
            this.ClientSize = new Size(600, 300);
            this.Controls.Add(this.tbText);
            this.Text = "Text Viewer";
        }
    }
}
