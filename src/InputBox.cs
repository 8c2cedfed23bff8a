/*
 * Shows a modal prompt with one text box and OK/Cancel buttons, and writes the entered text back
 * into the caller's ref argument only when the user confirms with OK.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TalraLix
{
    /// <summary>
    /// A small dialog that asks for one line of text.
    /// </summary>
    public class InputBox : Form
    {
        private Label labelPrompt;
        private TextBox textBoxValue;
        private Button buttonOk;
        private Button buttonCancel;

        public InputBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the prompt with value filled in; on OK, value holds the text entered.
        /// </summary>
        public static DialogResult Show(string title, string prompt, int maxLength, ref string value)
        {
            // The using block disposes the form once Show returns, so the text is read from the
            // box before that.
            using (InputBox box = new InputBox())
            {
                box.Text = title;
                box.labelPrompt.Text = prompt;
                box.textBoxValue.MaxLength = maxLength;
                box.textBoxValue.Text = value;
                DialogResult result = box.ShowDialog();
                // Cancel, Escape or closing the window leave value as it was.
                if (result == DialogResult.OK)
                {
                    value = box.textBoxValue.Text;
                }
                return result;
            }
        }

        private void InitializeComponent()
        {
            this.labelPrompt = new Label();
            this.textBoxValue = new TextBox();
            this.buttonOk = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            // 
            // labelPrompt
            // 
            this.labelPrompt.Location = new Point(12, 9);
            this.labelPrompt.Name = "labelPrompt";
            this.labelPrompt.Size = new Size(372, 40);
            this.labelPrompt.TabIndex = 0;
            // 
            // textBoxValue
            // 
            this.textBoxValue.Location = new Point(12, 52);
            this.textBoxValue.Name = "textBoxValue";
            this.textBoxValue.Size = new Size(372, 22);
            this.textBoxValue.TabIndex = 1;
            // 
            // buttonOk
            // 
            this.buttonOk.DialogResult = DialogResult.OK;
            this.buttonOk.Location = new Point(228, 86);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new Size(75, 28);
            this.buttonOk.TabIndex = 2;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(309, 86);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 28);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // InputBox
            // 
            this.AcceptButton = this.buttonOk;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(396, 126);
            this.Controls.Add(this.labelPrompt);
            this.Controls.Add(this.textBoxValue);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InputBox";
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
