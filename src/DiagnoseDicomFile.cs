/*
 * A drag-and-drop form that parses the first dropped file with Dicom, passing report as the
 * callback. report turns strings, int lists, single DicomTags and DicomTag lists into lines in one
 * shared StringBuilder, which is then shown in the text box. The pixel data tag 7FE0,0010 is
 * replaced by a short note. Output from successive drops keeps accumulating until Clear empties
 * both the buffer and the box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace Valvivio.Vallerix
{
    public class DiagnoseDicomFile : Form
    {
        private IContainer components;
        private TextBox tbResult;
        private Button btClear;
        private Button button1;


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tbResult = new System.Windows.Forms.TextBox();
            this.btClear = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // tbResult
            // 
            this.tbResult.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbResult.Font = new System.Drawing.Font("Consolas", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbResult.Location = new System.Drawing.Point(40, 62);
            this.tbResult.Multiline = true;
            this.tbResult.Name = "tbResult";
            this.tbResult.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tbResult.Size = new System.Drawing.Size(1005, 526);
            this.tbResult.TabIndex = 0;
            // 
            // btClear
            // 
            this.btClear.Location = new System.Drawing.Point(174, 605);
            this.btClear.Name = "btClear";
            this.btClear.Size = new System.Drawing.Size(75, 23);
            this.btClear.TabIndex = 1;
            this.btClear.Text = "Clear";
            this.btClear.UseVisualStyleBackColor = true;
            this.btClear.Click += new System.EventHandler(this.btClear_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(40, 605);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 1;
            this.button1.Text = "Copy All";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // DiagnoseDicomFile
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1095, 640);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.btClear);
            this.Controls.Add(this.tbResult);
            this.Name = "DiagnoseDicomFile";
            this.Text = "DiagnoseDicomFile";
            this.Load += new System.EventHandler(this.DiagnoseDicomFile_Load);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.DiagnoseDicomFile_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.DiagnoseDicomFile_DragEnter);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Shared by every drop. Only btClear resets it, so each drop shows all earlier output as
        /// well.
        /// </summary>
        StringBuilder sb = new StringBuilder();

        public DiagnoseDicomFile()
        {
            InitializeComponent();
        }

        private void DiagnoseDicomFile_Load(object sender, EventArgs e)
        {

        }

        private void DiagnoseDicomFile_DragDrop(object sender, DragEventArgs e)
        {
            Activate();
            String[] filenames = (String[])e.Data.GetData(DataFormats.FileDrop);
            // Only the first of several dropped files is opened.
            if (filenames == null || filenames.Length == 0) return;
            open(filenames[0]);
        }

        private void DiagnoseDicomFile_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.All;
        }

        private void open(String filename)
        {
            try
            {
                // The object is not kept; the listing comes from what arrives through report. Any
                // exception ends parsing but keeps the lines reported before it.
                Dicom dcm = new Dicom(filename, false, report);
            }
            catch (Exception exception)
            {
                appendLine(exception.ToString());
            }

            // Replace edits sb in place, so NUL characters are removed from the stored text as
            // well as from this display.
            tbResult.Text = sb.Replace("\0", "").ToString();
        }

        private void report(object obj)
        {
            // The checks compare exact runtime types, so subclasses or other collection types
            // match no branch and add nothing.
            if (obj.GetType() == typeof(string))
            {
                appendLine(obj);
            }
            else if (obj.GetType() == typeof(List<int>))
            {
                foreach (int i in (List<int>)obj)
                {
                    // Each value is printed in decimal and then as 4-digit hex, so 32736 gives
                    // "32736 7fe0".
                    appendLine(string.Format("{0} {1:x4}", i, i));
                }
            }
            else if (obj.GetType() == typeof(DicomTag))
            {
                DicomTag t = (DicomTag)obj;
                if (t.Group == 0x7fe0 && t.Element == 0x0010)
                {
                    appendLine("7FE0 0010 very long so omitted");
                    return;
                }
                // appendLine calls the tag's ToString, and the catch keeps one bad tag from ending
                // the listing.
                try
                {
                    appendLine(t);
                }
                catch
                {
                    appendLine("Error in DicomTag parsing process. Probably this error doesn't mean DICOM reading problem.");
                }
            }
            else if (obj.GetType() == typeof(List<DicomTag>))
            {
                foreach (DicomTag t in (List<DicomTag>)obj)
                {
                    if (t.Group == 0x7fe0 && t.Element == 0x0010)
                    {
                        appendLine("7FE0 0010 very long so omitted");
                        continue;
                    }
                    try
                    {
                        appendLine(t);
                    }
                    catch
                    {
                        appendLine("Error in DicomTag parsing process. Probably this error doesn't mean DICOM reading problem.");
                    }
                }
            }
        }

        private void appendLine(object o)
        {
            sb.AppendLine(o.ToString());
        }

        private void btClear_Click(object sender, EventArgs e)
        {
            tbResult.Clear();
            sb.Clear();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // SetText throws on empty text: with nothing listed there is nothing to copy.
            if (tbResult.Text != "")
                Clipboard.SetText(tbResult.Text);
        }
    }

    public class DicomFileInterpretationException : Exception
    {
        public DicomFileInterpretationException(string message)
            : base(message)
        {
        }
    }
}
