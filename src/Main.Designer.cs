namespace TalraLix
{
    partial class Main
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelAdapter = new System.Windows.Forms.Label();
            this.comboBoxAdapter = new System.Windows.Forms.ComboBox();
            this.labelBaudrate = new System.Windows.Forms.Label();
            this.comboBoxBaudrate = new System.Windows.Forms.ComboBox();
            this.labelFacility = new System.Windows.Forms.Label();
            this.textBoxFacility = new System.Windows.Forms.TextBox();
            this.labelVehicle = new System.Windows.Forms.Label();
            this.textBoxVehicle = new System.Windows.Forms.TextBox();
            this.labelMake = new System.Windows.Forms.Label();
            this.textBoxMake = new System.Windows.Forms.TextBox();
            this.labelModel = new System.Windows.Forms.Label();
            this.textBoxModel = new System.Windows.Forms.TextBox();
            this.labelTechnician = new System.Windows.Forms.Label();
            this.textBoxTechnician = new System.Windows.Forms.TextBox();
            this.labelComment = new System.Windows.Forms.Label();
            this.textBoxComment = new System.Windows.Forms.TextBox();
            this.checkBoxSpinning = new System.Windows.Forms.CheckBox();
            this.buttonConnect = new System.Windows.Forms.Button();
            this.buttonRecorder = new System.Windows.Forms.Button();
            this.buttonScan = new System.Windows.Forms.Button();
            this.buttonData = new System.Windows.Forms.Button();
            this.richTextBoxLog = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // labelAdapter
            // 
            this.labelAdapter.Location = new System.Drawing.Point(12, 15);
            this.labelAdapter.Name = "labelAdapter";
            this.labelAdapter.Size = new System.Drawing.Size(110, 23);
            this.labelAdapter.TabIndex = 0;
            this.labelAdapter.Text = "Adapter:";
            // 
            // comboBoxAdapter
            // 
            this.comboBoxAdapter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAdapter.FormattingEnabled = true;
            this.comboBoxAdapter.Items.AddRange(new object[] { "PEAK USB", "RP1210", "CAN2USB" });
            this.comboBoxAdapter.Location = new System.Drawing.Point(128, 12);
            this.comboBoxAdapter.Name = "comboBoxAdapter";
            this.comboBoxAdapter.Size = new System.Drawing.Size(180, 24);
            this.comboBoxAdapter.TabIndex = 1;
            this.comboBoxAdapter.SelectionChangeCommitted += new System.EventHandler(this.comboBoxAdapter_SelectionChangeCommitted);
            // 
            // labelBaudrate
            // 
            this.labelBaudrate.Location = new System.Drawing.Point(12, 45);
            this.labelBaudrate.Name = "labelBaudrate";
            this.labelBaudrate.Size = new System.Drawing.Size(110, 23);
            this.labelBaudrate.TabIndex = 2;
            this.labelBaudrate.Text = "Bit rate:";
            // 
            // comboBoxBaudrate
            // 
            this.comboBoxBaudrate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBaudrate.FormattingEnabled = true;
            this.comboBoxBaudrate.Location = new System.Drawing.Point(128, 42);
            this.comboBoxBaudrate.Name = "comboBoxBaudrate";
            this.comboBoxBaudrate.Size = new System.Drawing.Size(180, 24);
            this.comboBoxBaudrate.TabIndex = 3;
            this.comboBoxBaudrate.SelectedIndexChanged += new System.EventHandler(this.comboBoxBaudrate_SelectedIndexChanged);
            // 
            // labelFacility
            // 
            this.labelFacility.Location = new System.Drawing.Point(12, 83);
            this.labelFacility.Name = "labelFacility";
            this.labelFacility.Size = new System.Drawing.Size(110, 23);
            this.labelFacility.TabIndex = 4;
            this.labelFacility.Text = "Facility:";
            // 
            // textBoxFacility
            // 
            this.textBoxFacility.Location = new System.Drawing.Point(128, 80);
            this.textBoxFacility.Name = "textBoxFacility";
            this.textBoxFacility.Size = new System.Drawing.Size(180, 22);
            this.textBoxFacility.TabIndex = 5;
            // 
            // labelVehicle
            // 
            this.labelVehicle.Location = new System.Drawing.Point(12, 113);
            this.labelVehicle.Name = "labelVehicle";
            this.labelVehicle.Size = new System.Drawing.Size(110, 23);
            this.labelVehicle.TabIndex = 6;
            this.labelVehicle.Text = "Vehicle:";
            // 
            // textBoxVehicle
            // 
            this.textBoxVehicle.Location = new System.Drawing.Point(128, 110);
            this.textBoxVehicle.Name = "textBoxVehicle";
            this.textBoxVehicle.Size = new System.Drawing.Size(180, 22);
            this.textBoxVehicle.TabIndex = 7;
            // 
            // labelMake
            // 
            this.labelMake.Location = new System.Drawing.Point(12, 143);
            this.labelMake.Name = "labelMake";
            this.labelMake.Size = new System.Drawing.Size(110, 23);
            this.labelMake.TabIndex = 8;
            this.labelMake.Text = "Make:";
            // 
            // textBoxMake
            // 
            this.textBoxMake.Location = new System.Drawing.Point(128, 140);
            this.textBoxMake.Name = "textBoxMake";
            this.textBoxMake.Size = new System.Drawing.Size(180, 22);
            this.textBoxMake.TabIndex = 9;
            // 
            // labelModel
            // 
            this.labelModel.Location = new System.Drawing.Point(12, 173);
            this.labelModel.Name = "labelModel";
            this.labelModel.Size = new System.Drawing.Size(110, 23);
            this.labelModel.TabIndex = 10;
            this.labelModel.Text = "Model:";
            // 
            // textBoxModel
            // 
            this.textBoxModel.Location = new System.Drawing.Point(128, 170);
            this.textBoxModel.Name = "textBoxModel";
            this.textBoxModel.Size = new System.Drawing.Size(180, 22);
            this.textBoxModel.TabIndex = 11;
            // 
            // labelTechnician
            // 
            this.labelTechnician.Location = new System.Drawing.Point(12, 203);
            this.labelTechnician.Name = "labelTechnician";
            this.labelTechnician.Size = new System.Drawing.Size(110, 23);
            this.labelTechnician.TabIndex = 12;
            this.labelTechnician.Text = "Technician:";
            // 
            // textBoxTechnician
            // 
            this.textBoxTechnician.Location = new System.Drawing.Point(128, 200);
            this.textBoxTechnician.Name = "textBoxTechnician";
            this.textBoxTechnician.Size = new System.Drawing.Size(180, 22);
            this.textBoxTechnician.TabIndex = 13;
            // 
            // labelComment
            // 
            this.labelComment.Location = new System.Drawing.Point(12, 233);
            this.labelComment.Name = "labelComment";
            this.labelComment.Size = new System.Drawing.Size(110, 23);
            this.labelComment.TabIndex = 14;
            this.labelComment.Text = "Comment:";
            // 
            // textBoxComment
            // 
            this.textBoxComment.Location = new System.Drawing.Point(128, 230);
            this.textBoxComment.Name = "textBoxComment";
            this.textBoxComment.Size = new System.Drawing.Size(180, 22);
            this.textBoxComment.TabIndex = 15;
            // 
            // checkBoxSpinning
            // 
            this.checkBoxSpinning.Location = new System.Drawing.Point(12, 260);
            this.checkBoxSpinning.Name = "checkBoxSpinning";
            this.checkBoxSpinning.Size = new System.Drawing.Size(296, 24);
            this.checkBoxSpinning.TabIndex = 16;
            this.checkBoxSpinning.Text = "No data-log download while spinning";
            this.checkBoxSpinning.UseVisualStyleBackColor = true;
            this.checkBoxSpinning.CheckedChanged += new System.EventHandler(this.checkBoxSpinning_CheckedChanged);
            // 
            // buttonConnect
            // 
            this.buttonConnect.Location = new System.Drawing.Point(330, 12);
            this.buttonConnect.Name = "buttonConnect";
            this.buttonConnect.Size = new System.Drawing.Size(200, 33);
            this.buttonConnect.TabIndex = 17;
            this.buttonConnect.Text = "Connect to Device";
            this.buttonConnect.UseVisualStyleBackColor = true;
            this.buttonConnect.Click += new System.EventHandler(this.buttonConnect_Click);
            // 
            // buttonRecorder
            // 
            this.buttonRecorder.Location = new System.Drawing.Point(330, 52);
            this.buttonRecorder.Name = "buttonRecorder";
            this.buttonRecorder.Size = new System.Drawing.Size(200, 33);
            this.buttonRecorder.TabIndex = 18;
            this.buttonRecorder.Text = "Network Data Recorder";
            this.buttonRecorder.UseVisualStyleBackColor = true;
            this.buttonRecorder.Click += new System.EventHandler(this.buttonRecorder_Click);
            // 
            // buttonScan
            // 
            this.buttonScan.Location = new System.Drawing.Point(330, 92);
            this.buttonScan.Name = "buttonScan";
            this.buttonScan.Size = new System.Drawing.Size(200, 33);
            this.buttonScan.TabIndex = 19;
            this.buttonScan.Text = "Bus Scan";
            this.buttonScan.UseVisualStyleBackColor = true;
            this.buttonScan.Click += new System.EventHandler(this.buttonScan_Click);
            // 
            // buttonData
            // 
            this.buttonData.Location = new System.Drawing.Point(330, 132);
            this.buttonData.Name = "buttonData";
            this.buttonData.Size = new System.Drawing.Size(200, 33);
            this.buttonData.TabIndex = 20;
            this.buttonData.Text = "Data Logs";
            this.buttonData.UseVisualStyleBackColor = true;
            this.buttonData.Click += new System.EventHandler(this.buttonData_Click);
            // 
            // richTextBoxLog
            // 
            this.richTextBoxLog.Location = new System.Drawing.Point(12, 294);
            this.richTextBoxLog.Name = "richTextBoxLog";
            this.richTextBoxLog.ReadOnly = true;
            this.richTextBoxLog.Size = new System.Drawing.Size(518, 200);
            this.richTextBoxLog.TabIndex = 21;
            this.richTextBoxLog.Text = "";
            // 
            // Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(542, 506);
            this.Controls.Add(this.labelAdapter);
            this.Controls.Add(this.comboBoxAdapter);
            this.Controls.Add(this.labelBaudrate);
            this.Controls.Add(this.comboBoxBaudrate);
            this.Controls.Add(this.labelFacility);
            this.Controls.Add(this.textBoxFacility);
            this.Controls.Add(this.labelVehicle);
            this.Controls.Add(this.textBoxVehicle);
            this.Controls.Add(this.labelMake);
            this.Controls.Add(this.textBoxMake);
            this.Controls.Add(this.labelModel);
            this.Controls.Add(this.textBoxModel);
            this.Controls.Add(this.labelTechnician);
            this.Controls.Add(this.textBoxTechnician);
            this.Controls.Add(this.labelComment);
            this.Controls.Add(this.textBoxComment);
            this.Controls.Add(this.checkBoxSpinning);
            this.Controls.Add(this.buttonConnect);
            this.Controls.Add(this.buttonRecorder);
            this.Controls.Add(this.buttonScan);
            this.Controls.Add(this.buttonData);
            this.Controls.Add(this.richTextBoxLog);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "Main";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "TalraLix";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelAdapter;
        private System.Windows.Forms.ComboBox comboBoxAdapter;
        private System.Windows.Forms.Label labelBaudrate;
        private System.Windows.Forms.ComboBox comboBoxBaudrate;
        private System.Windows.Forms.Label labelFacility;
        private System.Windows.Forms.TextBox textBoxFacility;
        private System.Windows.Forms.Label labelVehicle;
        private System.Windows.Forms.TextBox textBoxVehicle;
        private System.Windows.Forms.Label labelMake;
        private System.Windows.Forms.TextBox textBoxMake;
        private System.Windows.Forms.Label labelModel;
        private System.Windows.Forms.TextBox textBoxModel;
        private System.Windows.Forms.Label labelTechnician;
        private System.Windows.Forms.TextBox textBoxTechnician;
        private System.Windows.Forms.Label labelComment;
        private System.Windows.Forms.TextBox textBoxComment;
        private System.Windows.Forms.CheckBox checkBoxSpinning;
        private System.Windows.Forms.Button buttonConnect;
        private System.Windows.Forms.Button buttonRecorder;
        private System.Windows.Forms.Button buttonScan;
        private System.Windows.Forms.Button buttonData;
        private System.Windows.Forms.RichTextBox richTextBoxLog;
    }
}
