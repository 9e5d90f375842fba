/*
 * Shows a question with one button per choice plus a trailing Cancel button, and records the
 * zero-based indexes of clicked choices in Results. The constructor stacks the buttons and tags
 * each with its index. bt_Click then clears Results on Cancel, closes after one pick when
 * HowManyAnswers is 1, or otherwise toggles picks until their count reaches HowManyAnswers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace Valvivio.Vallerix
{
    public partial class MultipleChoiceForm : Form
    {
        public List<int> Results = new List<int>();
        public MultipleChoiceForm()
        {
            InitializeComponent();
        }
        public int HowManyAnswers;
        public MultipleChoiceForm(string question, int howManyAnswers, params string[] choices)
        {
            InitializeComponent();

            // Params
            int leftmargin = 30;
            int topmargin = 100;
            Size buttonShape = new Size(400, 70);
            int spacing = 10;
            HowManyAnswers = howManyAnswers;

            // Makes Cancel
            var allChoices = choices.ToList();
            // Cancel goes last, so its index is choices.Length and never equals a real choice's
            // index.
            allChoices.Add("Cancel");

            // Lbを作る
            lbQuestion.Text = question;

            // Btを作る
            Button bt = new Button();
            for (int i = 0; i < allChoices.Count; i++)
            {
                bt = new Button();
                bt.Text = allChoices[i];
                bt.TextAlign = ContentAlignment.TopLeft;
                bt.Size = buttonShape;
                // Stacks buttons vertically: with height 70 and spacing 10, button 2 sits at y = 2
                // * 80 + 100 = 260.
                bt.Location = new Point(leftmargin, i * (buttonShape.Height + spacing) + topmargin);
                bt.UseVisualStyleBackColor = true;
                bt.FlatStyle = FlatStyle.Flat;
                bt.BackColor = this.BackColor;
                bt.Tag = i;

                bt.Click += new EventHandler(bt_Click);
                Controls.Add(bt);

                // A choice literally named "Cancel" is set here too, but the real Cancel comes
                // last and takes its place.
                if (bt.Text == "Cancel") CancelButton = bt;
            }

            // After the loop bt is the last button, Cancel, so the form is sized to fit every
            // button plus the margins.
            this.Size = new Size(bt.Right + leftmargin, bt.Bottom + topmargin);
        }

        void bt_Click(object sender, EventArgs e)
        {
            int index = (int)((Button)sender).Tag;

            if(sender == CancelButton)
            {
                // Cancel empties any picks already made, so Results reads as nothing chosen.
                Results.Clear();
                Close();
                return;
            }

            if (HowManyAnswers == 1)
            {
                Results.Add(index);
                Close();
                return;
            }
            else if (Results.Contains(index))
            {
                // A second click on a picked button unselects it and restores the form's
                // background color.
                Results.Remove(index);
                ((Button)sender).BackColor = this.BackColor;
                return;
            }
            else
            {
                Results.Add(index);
                ((Button)sender).BackColor = Color.SkyBlue;

                // Closes once HowManyAnswers distinct indexes are selected; with 3 needed, the
                // third pick closes the form.
                if (Results.Count == HowManyAnswers)
                    Close();
                else
                    return;
            }
        }
    }
}
