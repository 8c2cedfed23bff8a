// Stand-in for the FlexibleMessageBox dialog: a message box whose text is shown in FONT.
using System.Drawing;
using System.Windows.Forms;

namespace TalraLix
{
    static class FlexibleMessageBox
    {
        public static Font FONT = SystemFonts.MessageBoxFont;

        /// <summary>
        /// The icon argument is ignored in this stub, unlike FlexibleMessageBox, which shows the
        /// matching system icon beside the text.
        /// </summary>
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            using (Form dialog = new Form())
            {
                dialog.Text = caption;
                dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
                dialog.StartPosition = FormStartPosition.CenterParent;
                dialog.MinimizeBox = false;
                dialog.MaximizeBox = false;
                dialog.AutoSize = true;
                dialog.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                dialog.Padding = new Padding(12);

                FlowLayoutPanel layout = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true };
                Label label = new Label { Text = text, Font = FONT, AutoSize = true };
                layout.Controls.Add(label);

                FlowLayoutPanel buttonRow = new FlowLayoutPanel { AutoSize = true };
                foreach (DialogResult result in Results(buttons))
                {
                    Button button = new Button { Text = result.ToString(), DialogResult = result };
                    buttonRow.Controls.Add(button);
                    if (dialog.AcceptButton == null)
                        dialog.AcceptButton = button;
                    dialog.CancelButton = button;
                }
                layout.Controls.Add(buttonRow);
                dialog.Controls.Add(layout);
                return dialog.ShowDialog();
            }
        }

        private static DialogResult[] Results(MessageBoxButtons buttons)
        {
            switch (buttons)
            {
                case MessageBoxButtons.OKCancel: return new[] { DialogResult.OK, DialogResult.Cancel };
                case MessageBoxButtons.YesNo: return new[] { DialogResult.Yes, DialogResult.No };
                case MessageBoxButtons.YesNoCancel: return new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel };
                case MessageBoxButtons.RetryCancel: return new[] { DialogResult.Retry, DialogResult.Cancel };
                case MessageBoxButtons.AbortRetryIgnore: return new[] { DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore };
                default: return new[] { DialogResult.OK };
            }
        }
    }
}
