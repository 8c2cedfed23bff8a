/*
 * Dialog for choosing one device from a list of DevicePgnInfo entries. The constructor fills the
 * combo box with each entry's name in list order, so a combo index is also a list index, and
 * preselects the first. Each selection change shows that entry's formatAsText output in the
 * read-only text box. Pressing Ok copies the combo index into mSelectedIndex, which the caller
 * reads after the dialog closes.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TalraLix
{
    public class SOLMEDEX_DeviceSelectDialog : Form
    {
        ArrayList mDeviceList;
        IContainer components;
        Button button2;
        Button button1;
        ComboBox comboBox1;
        /// <summary>
        /// Stays -1 unless Ok is pressed, so Cancel or closing the window leaves it at -1.
        /// </summary>
        public int mSelectedIndex = -1;

        RichTextBox richTextBox1;
        Label label1;

        #region Constructors
        public SOLMEDEX_DeviceSelectDialog(ArrayList deviceList)
        {
            InitializeComponent();

            //-- Save the device list, and set up this dialog.
            mDeviceList = deviceList;
            button1.DialogResult = DialogResult.OK;
            button2.DialogResult = DialogResult.Cancel;
            CancelButton = button2;

            //-- Load the combobox with the device list names.
            foreach (DevicePgnInfo spec in mDeviceList)
            {
                comboBox1.Items.Add(spec.mDeviceName);
            }
            //-- Pre-set the combobox to the first device.
            if (comboBox1.Items.Count > 0)
            {
                // Setting the index raises SelectedValueChanged, so the first device's details
                // show at once; an empty list leaves the placeholder text.
                comboBox1.SelectedIndex = 0;
            }
        }

        #endregion
        private void button1_Click(object sender, EventArgs e)
        {

            //-- Save the combobox selection for the caller.
            mSelectedIndex = comboBox1.SelectedIndex;

            //-- Close and return.
            this.Close();
        }


        private void comboBox1_SelectedValueChanged(object sender, EventArgs e)
        {
            ComboBox cb = sender as ComboBox;

            // The range check skips the -1 index a combo box with no selection reports.
            if ((0 <= cb.SelectedIndex) && (cb.SelectedIndex < mDeviceList.Count))
            {
                DevicePgnInfo spec = mDeviceList[cb.SelectedIndex] as DevicePgnInfo;
                richTextBox1.Text = spec.formatAsText();
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) { components.Dispose(); }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // richTextBox1
            // 
            this.richTextBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.richTextBox1.Font = new System.Drawing.Font("Noto Sans Cond", 10.75F);
            this.richTextBox1.Location = new System.Drawing.Point(10, 117);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ReadOnly = true;
            this.richTextBox1.Size = new System.Drawing.Size(400, 195);
            this.richTextBox1.TabIndex = 4;
            this.richTextBox1.Text = "Norvane Device Info:";
            // 
            // button2
            // 
            this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button2.Font = new System.Drawing.Font("Source Code Pro", 10.8F);
            this.button2.Location = new System.Drawing.Point(306, 63);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(94, 33);
            this.button2.TabIndex = 3;
            this.button2.Text = "Cancel";
            this.button2.UseVisualStyleBackColor = true;
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button1.Font = new System.Drawing.Font("Source Code Pro", 10.8F);
            this.button1.Location = new System.Drawing.Point(306, 12);
            this.button1.MinimumSize = new System.Drawing.Size(94, 0);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(94, 33);
            this.button1.TabIndex = 2;
            this.button1.Text = "Ok";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // comboBox1
            // 
            this.comboBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.Font = new System.Drawing.Font("Source Code Pro", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(10, 70);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(275, 31);
            this.comboBox1.TabIndex = 1;
            this.comboBox1.SelectedValueChanged += new System.EventHandler(this.comboBox1_SelectedValueChanged);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Source Code Pro", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(10, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(275, 52);
            this.label1.TabIndex = 0;
            this.label1.Text = "Please select which one Norvane device to use";
            // 
            // SOLMEDEX_DeviceSelectDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackgroundImage = TalraLix.Properties.Resources.solmedex_background_red;
            this.ClientSize = new System.Drawing.Size(422, 323);
            this.Controls.Add(this.richTextBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Name = "SOLMEDEX_DeviceSelectDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CAN J1939 Diagnostic";
            this.TopMost = true;
            this.ResumeLayout(false);
        }
        #endregion

    }
}
