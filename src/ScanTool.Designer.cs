namespace TalraLix
{
    partial class ScanTool
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnScan;
        private System.Windows.Forms.ProgressBar progressBarScan;
        private System.Windows.Forms.Timer timerScan;
		private System.Windows.Forms.Label labelScanStatus;
		private System.Windows.Forms.RichTextBox richTextBoxStatus;
		private System.Windows.Forms.Timer TimerRate;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScanTool));
            this.btnScan = new System.Windows.Forms.Button();
            this.progressBarScan = new System.Windows.Forms.ProgressBar();
            this.timerScan = new System.Windows.Forms.Timer(this.components);
            this.labelScanStatus = new System.Windows.Forms.Label();
            this.richTextBoxStatus = new System.Windows.Forms.RichTextBox();
            this.TimerRate = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // btnScan
            // 
            this.btnScan.Location = new System.Drawing.Point(33, 35);
            this.btnScan.Name = "btnScan";
            this.btnScan.Size = new System.Drawing.Size(195, 46);
            this.btnScan.TabIndex = 0;
            this.btnScan.Text = "Scan for SOLMEDEX Charging Devices";
            this.btnScan.UseVisualStyleBackColor = true;
            this.btnScan.Click += new System.EventHandler(this.btnScan_Click);
            // 
            // progressBarScan
            // 
            this.progressBarScan.Enabled = false;
            this.progressBarScan.Location = new System.Drawing.Point(299, 45);
            this.progressBarScan.Name = "progressBarScan";
            this.progressBarScan.Size = new System.Drawing.Size(382, 23);
            this.progressBarScan.TabIndex = 1;
            // 
            // timerScan
            // 
            this.timerScan.Interval = 1000;
            this.timerScan.Tick += new System.EventHandler(this.timerScan_Tick);
            // 
            // labelScanStatus
            // 
            this.labelScanStatus.Location = new System.Drawing.Point(299, 71);
            this.labelScanStatus.Name = "labelScanStatus";
            this.labelScanStatus.Size = new System.Drawing.Size(382, 23);
            this.labelScanStatus.TabIndex = 2;
            this.labelScanStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // richTextBoxStatus
            // 
            this.richTextBoxStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.richTextBoxStatus.Location = new System.Drawing.Point(12, 395);
            this.richTextBoxStatus.Name = "richTextBoxStatus";
            this.richTextBoxStatus.ReadOnly = true;
            this.richTextBoxStatus.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.richTextBoxStatus.Size = new System.Drawing.Size(735, 160);
            this.richTextBoxStatus.TabIndex = 3;
            this.richTextBoxStatus.Text = "";
            // 
            // TimerRate
            // 
            this.TimerRate.Interval = 2000;
            this.TimerRate.Tick += new System.EventHandler(this.TimerRate_Tick);
            // 
            // ScanTool
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(759, 567);
            this.Controls.Add(this.richTextBoxStatus);
            this.Controls.Add(this.labelScanStatus);
            this.Controls.Add(this.progressBarScan);
            this.Controls.Add(this.btnScan);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ScanTool";
            this.Text = "SOLMEDEX Scan Tool";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ScanTool_FormClosing);
            this.Load += new System.EventHandler(this.ScanTool_Load);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
