namespace TalraLix
{
    partial class LogRecorder
    {
        private System.ComponentModel.IContainer components = null;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LogRecorder));
            this.groupBoxElapsed = new System.Windows.Forms.GroupBox();
            this.textBoxLoad = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxRate = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxMessageCount = new System.Windows.Forms.TextBox();
            this.textBoxSessionTime = new System.Windows.Forms.TextBox();
            this.textBoxStartTime = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.richTextBoxStatus = new System.Windows.Forms.RichTextBox();
            this.TimerRate = new System.Windows.Forms.Timer(this.components);
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.buttonDLRequest = new System.Windows.Forms.Button();
            this.comboBoxAddress = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.comboBoxRegulator = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.groupBoxElapsed.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxElapsed
            // 
            this.groupBoxElapsed.Controls.Add(this.textBoxLoad);
            this.groupBoxElapsed.Controls.Add(this.label2);
            this.groupBoxElapsed.Controls.Add(this.textBoxRate);
            this.groupBoxElapsed.Controls.Add(this.label1);
            this.groupBoxElapsed.Controls.Add(this.textBoxMessageCount);
            this.groupBoxElapsed.Controls.Add(this.textBoxSessionTime);
            this.groupBoxElapsed.Controls.Add(this.textBoxStartTime);
            this.groupBoxElapsed.Controls.Add(this.label21);
            this.groupBoxElapsed.Controls.Add(this.label17);
            this.groupBoxElapsed.Controls.Add(this.label16);
            this.groupBoxElapsed.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxElapsed.ForeColor = System.Drawing.Color.Indigo;
            this.groupBoxElapsed.Location = new System.Drawing.Point(16, 15);
            this.groupBoxElapsed.Margin = new System.Windows.Forms.Padding(4);
            this.groupBoxElapsed.Name = "groupBoxElapsed";
            this.groupBoxElapsed.Padding = new System.Windows.Forms.Padding(4);
            this.groupBoxElapsed.Size = new System.Drawing.Size(347, 212);
            this.groupBoxElapsed.TabIndex = 50;
            this.groupBoxElapsed.TabStop = false;
            this.groupBoxElapsed.Text = "Counters:";
            // 
            // textBoxLoad
            // 
            this.textBoxLoad.BackColor = System.Drawing.Color.Black;
            this.textBoxLoad.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxLoad.ForeColor = System.Drawing.Color.LimeGreen;
            this.textBoxLoad.Location = new System.Drawing.Point(191, 160);
            this.textBoxLoad.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.textBoxLoad.Name = "textBoxLoad";
            this.textBoxLoad.ReadOnly = true;
            this.textBoxLoad.Size = new System.Drawing.Size(132, 30);
            this.textBoxLoad.TabIndex = 73;
            this.textBoxLoad.TabStop = false;
            this.textBoxLoad.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.label2.Location = new System.Drawing.Point(11, 167);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(155, 18);
            this.label2.TabIndex = 72;
            this.label2.Text = "Network Load (%):";
            // 
            // textBoxRate
            // 
            this.textBoxRate.BackColor = System.Drawing.Color.Black;
            this.textBoxRate.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxRate.ForeColor = System.Drawing.Color.LimeGreen;
            this.textBoxRate.Location = new System.Drawing.Point(191, 128);
            this.textBoxRate.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.textBoxRate.Name = "textBoxRate";
            this.textBoxRate.ReadOnly = true;
            this.textBoxRate.Size = new System.Drawing.Size(132, 30);
            this.textBoxRate.TabIndex = 71;
            this.textBoxRate.TabStop = false;
            this.textBoxRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.label1.Location = new System.Drawing.Point(37, 135);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(132, 18);
            this.label1.TabIndex = 70;
            this.label1.Text = "Rate (msg/sec):";
            // 
            // textBoxMessageCount
            // 
            this.textBoxMessageCount.BackColor = System.Drawing.Color.Black;
            this.textBoxMessageCount.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxMessageCount.ForeColor = System.Drawing.Color.LimeGreen;
            this.textBoxMessageCount.Location = new System.Drawing.Point(191, 95);
            this.textBoxMessageCount.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.textBoxMessageCount.Name = "textBoxMessageCount";
            this.textBoxMessageCount.ReadOnly = true;
            this.textBoxMessageCount.Size = new System.Drawing.Size(132, 30);
            this.textBoxMessageCount.TabIndex = 69;
            this.textBoxMessageCount.TabStop = false;
            this.textBoxMessageCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBoxSessionTime
            // 
            this.textBoxSessionTime.BackColor = System.Drawing.Color.Black;
            this.textBoxSessionTime.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxSessionTime.ForeColor = System.Drawing.Color.LimeGreen;
            this.textBoxSessionTime.Location = new System.Drawing.Point(191, 63);
            this.textBoxSessionTime.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.textBoxSessionTime.Name = "textBoxSessionTime";
            this.textBoxSessionTime.ReadOnly = true;
            this.textBoxSessionTime.Size = new System.Drawing.Size(132, 30);
            this.textBoxSessionTime.TabIndex = 68;
            this.textBoxSessionTime.TabStop = false;
            this.textBoxSessionTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBoxStartTime
            // 
            this.textBoxStartTime.BackColor = System.Drawing.Color.Black;
            this.textBoxStartTime.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxStartTime.ForeColor = System.Drawing.Color.LimeGreen;
            this.textBoxStartTime.Location = new System.Drawing.Point(191, 31);
            this.textBoxStartTime.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.textBoxStartTime.Name = "textBoxStartTime";
            this.textBoxStartTime.ReadOnly = true;
            this.textBoxStartTime.Size = new System.Drawing.Size(132, 30);
            this.textBoxStartTime.TabIndex = 67;
            this.textBoxStartTime.TabStop = false;
            this.textBoxStartTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label21.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.label21.Location = new System.Drawing.Point(33, 102);
            this.label21.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(130, 18);
            this.label21.TabIndex = 66;
            this.label21.Text = "Message Count:";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label17.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.label17.Location = new System.Drawing.Point(28, 70);
            this.label17.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(134, 18);
            this.label17.TabIndex = 65;
            this.label17.Text = "Session Minutes:";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label16.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.label16.Location = new System.Drawing.Point(79, 38);
            this.label16.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(93, 18);
            this.label16.TabIndex = 64;
            this.label16.Text = "Start Time:";
            // 
            // richTextBoxStatus
            // 
            this.richTextBoxStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.richTextBoxStatus.BackColor = System.Drawing.Color.Black;
            this.richTextBoxStatus.ForeColor = System.Drawing.Color.LimeGreen;
            this.richTextBoxStatus.Location = new System.Drawing.Point(385, 26);
            this.richTextBoxStatus.Margin = new System.Windows.Forms.Padding(4);
            this.richTextBoxStatus.Name = "richTextBoxStatus";
            this.richTextBoxStatus.ReadOnly = true;
            this.richTextBoxStatus.Size = new System.Drawing.Size(509, 365);
            this.richTextBoxStatus.TabIndex = 51;
            this.richTextBoxStatus.Text = "";
            // 
            // TimerRate
            // 
            this.TimerRate.Interval = 2000;
            this.TimerRate.Tick += new System.EventHandler(this.TimerRate_Tick);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.buttonDLRequest);
            this.groupBox1.Controls.Add(this.comboBoxAddress);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.comboBoxRegulator);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.ForeColor = System.Drawing.Color.Indigo;
            this.groupBox1.Location = new System.Drawing.Point(16, 248);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox1.Size = new System.Drawing.Size(347, 143);
            this.groupBox1.TabIndex = 52;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Request Data Log:";
            // 
            // buttonDLRequest
            // 
            this.buttonDLRequest.Location = new System.Drawing.Point(21, 98);
            this.buttonDLRequest.Name = "buttonDLRequest";
            this.buttonDLRequest.Size = new System.Drawing.Size(289, 37);
            this.buttonDLRequest.TabIndex = 77;
            this.buttonDLRequest.Text = "Send";
            this.buttonDLRequest.UseVisualStyleBackColor = true;
            this.buttonDLRequest.Click += new System.EventHandler(this.buttonSendDLRequest_Click);
            // 
            // comboBoxAddress
            // 
            this.comboBoxAddress.FormattingEnabled = true;
            this.comboBoxAddress.Items.AddRange(new object[] {
            "0x1A",
            "0x2B",
            "0x1E",
            "0xF3",
            "0xF4",
            "0xF5",
            "0xF6"});
            this.comboBoxAddress.Location = new System.Drawing.Point(208, 59);
            this.comboBoxAddress.Name = "SelectAddress";
            this.comboBoxAddress.Size = new System.Drawing.Size(102, 33);
            this.comboBoxAddress.TabIndex = 76;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.label3.Location = new System.Drawing.Point(205, 38);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(74, 18);
            this.label3.TabIndex = 75;
            this.label3.Text = "Address:";
            // 
            // comboBoxRegulator
            // 
            this.comboBoxRegulator.FormattingEnabled = true;
            this.comboBoxRegulator.Location = new System.Drawing.Point(21, 59);
            this.comboBoxRegulator.Name = "comboBoxRegulator";
            this.comboBoxRegulator.Size = new System.Drawing.Size(151, 33);
            this.comboBoxRegulator.TabIndex = 74;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.label6.Location = new System.Drawing.Point(25, 38);
            this.label6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(64, 18);
            this.label6.TabIndex = 65;
            this.label6.Text = "Device:";
            // 
            // LogRecorder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(912, 409);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.richTextBoxStatus);
            this.Controls.Add(this.groupBoxElapsed);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MinimumSize = new System.Drawing.Size(927, 297);
            this.Name = "LogRecorder";
            this.Text = "Network Data Recorder";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.LogRecorder_FormClosing);
            this.Load += new System.EventHandler(this.LogRecorder_Load);
            this.groupBoxElapsed.ResumeLayout(false);
            this.groupBoxElapsed.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox groupBoxElapsed;
        private System.Windows.Forms.TextBox textBoxMessageCount;
        private System.Windows.Forms.TextBox textBoxSessionTime;
        private System.Windows.Forms.TextBox textBoxStartTime;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.RichTextBox richTextBoxStatus;
        private System.Windows.Forms.TextBox textBoxRate;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxLoad;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Timer TimerRate;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox comboBoxRegulator;
        private System.Windows.Forms.Button buttonDLRequest;
        private System.Windows.Forms.ComboBox comboBoxAddress;
        private System.Windows.Forms.Label label3;
    }
}
