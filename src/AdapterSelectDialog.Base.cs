/*
 * Shows a dialog where the user picks one item from a drop-down list and sees read-only info text.
 * Clicking OK copies the selected index into mSelectedIndex and closes. Cancel closes without
 * changing it, and Escape does the same.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace TalraLix
{
    public class AdapterSelectDialog : Form
    {
        private System.ComponentModel.IContainer components;
        private Button button2;
        private Button button1;

        protected ComboBox comboBox1;
        protected RichTextBox richTextBox1;
        protected Label label1;

        /// <summary>
        /// Stays -1 unless OK is clicked. After OK it holds the combo box's SelectedIndex, which is
        /// also -1 when the list was empty.
        /// </summary>
        public int mSelectedIndex = -1;

        public AdapterSelectDialog()
        {
            InitializeComponent();
            button1.DialogResult = DialogResult.OK;
            button2.DialogResult = DialogResult.Cancel;
            this.CancelButton = button2;
            // Preselects the first entry only if items already exist.
            if (comboBox1.Items.Count > 0)
            {
                comboBox1.SelectedIndex = 0;
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            mSelectedIndex = comboBox1.SelectedIndex;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            richTextBox1 = new RichTextBox();
            button2 = new Button();
            button1 = new Button();
            comboBox1 = new ComboBox();
            label1 = new Label();
            SuspendLayout();
            // 
            // richTextBox1
            // 
            richTextBox1.BackColor = Color.FromArgb(224, 224, 224);
            richTextBox1.Font = new Font("Noto Sans Cond", 10.75F);
            richTextBox1.Location = new Point(10, 117);
            richTextBox1.Name = "richTextBox1";
            richTextBox1.ReadOnly = true;
            richTextBox1.Size = new Size(400, 195);
            richTextBox1.TabIndex = 4;
            richTextBox1.Text = "Adapter Info:";
            // 
            // button2
            // 
            button2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            button2.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            button2.DialogResult = DialogResult.Cancel;
            button2.Font = new Font("Source Code Pro", 10.8F);
            button2.Location = new Point(306, 63);
            button2.Name = "button2";
            button2.Size = new Size(100, 33);
            button2.TabIndex = 3;
            button2.Text = "Cancel";
            button2.UseVisualStyleBackColor = true;
            // 
            // button1
            // 
            button1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            button1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            button1.DialogResult = DialogResult.OK;
            button1.Font = new Font("Source Code Pro", 10.8F);
            button1.Location = new Point(306, 12);
            button1.MinimumSize = new Size(94, 0);
            button1.Name = "button1";
            button1.Size = new Size(100, 33);
            button1.TabIndex = 2;
            button1.Text = "Ok";
            button1.UseVisualStyleBackColor = true;
            button1.Click += new EventHandler(button1_Click);
            // 
            // comboBox1
            // 
            comboBox1.BackColor = Color.FromArgb(224, 224, 224);
            comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox1.Font = new Font("Source Code Pro", 10.8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            comboBox1.FormattingEnabled = true;
            comboBox1.Location = new Point(10, 70);
            comboBox1.Name = "comboBox1";
            comboBox1.Size = new Size(275, 31);
            comboBox1.TabIndex = 1;
            // 
            // label1
            // 
            label1.Font = new Font("Source Code Pro", 10.2F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            label1.Location = new Point(10, 10);
            label1.Name = "label1";
            label1.Size = new Size(275, 52);
            label1.TabIndex = 0;
            label1.Text = "Please select which one adapter to use";
            // 
            // AdapterSelectDialog
            // 
            AutoScaleDimensions = new SizeF(8F, 16F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            BackgroundImage = Properties.Resources.solmedex_background_red;
            ClientSize = new Size(422, 323);
            Controls.Add(richTextBox1);
            Controls.Add(label1);
            Controls.Add(comboBox1);
            Controls.Add(button2);
            Controls.Add(button1);
            Name = "AdapterSelectDialog";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "CAN J1939 Diagnostic";
            TopMost = true;
            ResumeLayout(false);
        }
    }
}
