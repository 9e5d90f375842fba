using System;
using System.Drawing;
using System.Windows.Forms;

namespace Valvivio.Vallerix
{
    /// <summary>
    /// Shows a message and hands every dropped file or folder to onDrop, one call per path. It
    /// stays open for more drops until the user closes it.
    /// </summary>
    public class DragDrogForm : Form
    {
        Action<string> onDrop;

        public DragDrogForm(Action<string> onDrop) : this(onDrop, "Drag and drop here files or folders")
        {
        }

        public DragDrogForm(Action<string> onDrop, string message)
        {
            this.onDrop = onDrop;
            var label = new Label();
            label.Dock = DockStyle.Fill;
            label.TextAlign = ContentAlignment.MiddleCenter;
            label.Text = message;
            // The label fills the form, so it is the drop target.
            label.AllowDrop = true;
            label.DragEnter += DragDrogForm_DragEnter;
            label.DragDrop += DragDrogForm_DragDrop;
            Controls.Add(label);
            ClientSize = new Size(420, 160);
            Text = "Drag and Drop";
        }

        private void DragDrogForm_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.All;
        }

        private void DragDrogForm_DragDrop(object sender, DragEventArgs e)
        {
            this.Activate();
            foreach (var path in (string[])e.Data.GetData(DataFormats.FileDrop))
            {
                onDrop(path);
            }
        }
    }
}
