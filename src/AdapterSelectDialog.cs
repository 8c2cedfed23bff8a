/*
 * Three adapter pickers built on AdapterSelectDialog, one each for CAN2USB, PEAK and RP1210
 * adapters. Each constructor fills comboBox1 from the matching info list reached through Adapter,
 * in list order. It selects the first entry when there is one and sets the prompt in label1.
 * Selecting an entry runs a handler that looks up the item at the same index and writes its
 * non-empty fields into richTextBox1, one per line. InitializeComponent in each class only
 * attaches that handler and sets the form size and name. The controls themselves come from the
 * base dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TalraLix
{
    /*************** AdapterSelectDialogCAN2USB *******************/
    public class AdapterSelectDialogCAN2USB : AdapterSelectDialog
    {
        private System.ComponentModel.IContainer components;

        public AdapterSelectDialogCAN2USB()
        {
            // InitializeComponent attaches the selection handler first, so setting SelectedIndex
            // below fills richTextBox1 at once.
            InitializeComponent();

            // Items are added in list order, so a combo index is also an index into
            // mCAN2USBAdapterInfoList.
            foreach (CAN2USBAdapterInfo item in Adapter.mCAN2USBAdapterInfoList)
            {
                string adapterFormatName = item.mFormatName;
                comboBox1.Items.Add(adapterFormatName);
            }

            if (comboBox1.Items.Count > 0)
            {
                comboBox1.SelectedIndex = 0;
            }

            label1.Text = "Please select which one CAN2USB adapter to use:";
        }

        /// <summary>
        /// Runs on SelectedIndexChanged, so the details refresh whenever the selection changes.
        /// The bounds check guards against -1 when nothing is selected and against
        /// a list that has shrunk.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox thisBox = sender as ComboBox;
            if (   (0 <= thisBox.SelectedIndex)
                && (thisBox.SelectedIndex < Adapter.mCAN2USBAdapterInfoList.Count))
            {
                CAN2USBAdapterInfo item = Adapter.mCAN2USBAdapterInfoList[thisBox.SelectedIndex] as CAN2USBAdapterInfo;
                string description = "";
                // Only a non-empty name adds a line. Otherwise the box is set to an empty string.
                if (item.mFormatName.Length > 0)
                {
                    description += "\nName: " + item.mFormatName;
                }
                
                richTextBox1.Text = description;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Attaches the selection handler and sizes the form. comboBox1 and the other controls are
        /// inherited from the base dialog.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.ClientSize = new System.Drawing.Size(422, 315);
            this.Name = "Form3";
            this.ResumeLayout(false);
        }
    }
    /*************** AdapterSelectDialogPeak *******************/
    public class AdapterSelectDialogPeak : AdapterSelectDialog
    {
        private System.ComponentModel.IContainer components;

        public AdapterSelectDialogPeak()
        {
            InitializeComponent();

            // Same list-order rule as the CAN2USB dialog, here over mPeakAdapterInfoList.
            foreach (PeakAdapterInfo item in Adapter.mPeakAdapterInfoList)
            {
                string adapterFormatName = item.mFormatName;
                comboBox1.Items.Add(adapterFormatName);
            }

            if (comboBox1.Items.Count > 0)
            {
                comboBox1.SelectedIndex = 0;
            }

            // Replaces the label text that InitializeComponent set.
            label1.Text = "Please select which one PCAN adapter to use:";
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (   (0 <= comboBox1.SelectedIndex)
                && (comboBox1.SelectedIndex < Adapter.mPeakAdapterInfoList.Count))
            {
                PeakAdapterInfo item = Adapter.mPeakAdapterInfoList[comboBox1.SelectedIndex] as PeakAdapterInfo;

                // mHandle is shown as two hex digits followed by h, so 0x51 gives "USB handle:
                // 51h". The device ID line is always present, and each later line appears only
                // when its text is non-empty.
                string description = string.Format("USB handle: {0:X2}h", item.mHandle);
                description += string.Format("\nDevice ID: {0}", item.mDeviceID);
                
                if (item.mHwName.Length > 0)
                {
                    description += "\nHardware Name: " + item.mHwName;
                }
                if (item.mAPIversion.Length > 0)
                {
                    description += "\nAPI Version: " + item.mAPIversion;
                }
                if (item.mChnVersion.Length > 0)
                {
                    description += "\nChannel Version: " + item.mChnVersion;
                }
                if (item.mTraceLocation.Length > 0)
                {
                    description += "\nTrace location: " + item.mTraceLocation;
                }
                richTextBox1.Text = description;
            }
        }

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
            this.SuspendLayout();
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            this.label1.Text = "Please select an adapter";
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.ClientSize = new System.Drawing.Size(422, 315);
            this.Name = "AdapterSelectDialogPeak";
            this.ResumeLayout(false);
        }
    }
    /*************** AdapterSelectDialogRP1210 *******************/
    public class AdapterSelectDialogRP1210 : AdapterSelectDialog
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Builds the same text the selection handler below builds inline. Vendor, DLL, API version
        /// and protocol lines appear only when non-empty, and the client ID line always appears.
        /// </summary>
        string prepareAdapterInfo(RP1210AdapterInfo adapter)
        {
            string description = "";
            if (adapter.mVendor.Length > 0)
            {
                description += "Vendor: " + adapter.mVendor;
            }
            if (adapter.mDLLname.Length > 0)
            {
                description += "\nDLL: " + adapter.mDLLname;
            }
            if (adapter.mAPIversion.Length > 0)
            {
                description += "\nAPI version: " + adapter.mAPIversion;
            }
            if (adapter.mProtocol.Length > 0)
            {
                description += "\nProtocol: " + adapter.mProtocol;
            }
            description += string.Format("\nClient ID: {0}", adapter.mClientID);

            return description;
        }

        public AdapterSelectDialogRP1210()
        {
            InitializeComponent();

            foreach (RP1210AdapterInfo item in Adapter.mRP1210AdapterInfoList)
            {
                // The combo text joins the DLL name and client ID, so a DLL named X with client 2
                // shows "X, ID: 2".
                string adapterNameForComboBox = string.Format("{0}, ID: {1}", item.mDLLname, item.mClientID);
                comboBox1.Items.Add(adapterNameForComboBox);
            }

            if (comboBox1.Items.Count > 0)
            {
                comboBox1.SelectedIndex = 0;
            }

            label1.Text = "Please select which one RP1210 adapter to use:";
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The bounds check covers -1 when nothing is selected and any index past the end of
            // the list.
            if (   (0 <= comboBox1.SelectedIndex)
                && (comboBox1.SelectedIndex < Adapter.mRP1210AdapterInfoList.Count))
            {
                RP1210AdapterInfo item = Adapter.mRP1210AdapterInfoList[comboBox1.SelectedIndex] as RP1210AdapterInfo;

                string description = "";
                if (item.mVendor.Length > 0)
                {
                    description += "Vendor: " + item.mVendor;
                }
                if (item.mDLLname.Length > 0)
                {
                    description += "\nDLL: " + item.mDLLname;
                }
                if (item.mAPIversion.Length > 0)
                {
                    description += "\nAPI version: " + item.mAPIversion;
                }
                if (item.mProtocol.Length > 0)
                {
                    description += "\nProtocol: " + item.mProtocol;
                }
                description += string.Format("\nClient ID: {0}", item.mClientID);
                richTextBox1.Text = description;
            }
        }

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
            this.SuspendLayout();
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.ClientSize = new System.Drawing.Size(422, 315);
            this.Name = "AdapterSelectDialogRP1210";
            this.ResumeLayout(false);
        }
    }
}
