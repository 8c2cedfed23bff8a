namespace TalraLix
{
    partial class Dashboard_N3273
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Dashboard_N3273));
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.hBarRPM2 = new ctlGauge.hBar();
            this.textBoxAlternatorSpeed2 = new System.Windows.Forms.TextBox();
            this.hBarRPM = new ctlGauge.hBar();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.label6 = new System.Windows.Forms.Label();
            this.textBoxAlternatorSpeed = new System.Windows.Forms.TextBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.textBoxSetPoint2 = new System.Windows.Forms.TextBox();
            this.textBoxBatteryVoltage2 = new System.Windows.Forms.TextBox();
            this.textBoxAlternatorVoltage2 = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.textBoxSetPoint = new System.Windows.Forms.TextBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxBatteryVoltage = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxAlternatorVoltage = new System.Windows.Forms.TextBox();
            this.textBoxPercentField2 = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.textBoxPercentField = new System.Windows.Forms.TextBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.textBoxAlternatorTemperature2 = new System.Windows.Forms.TextBox();
            this.textBoxBatteryTemperature2 = new System.Windows.Forms.TextBox();
            this.textBoxRegulatorTemperature2 = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.textBoxAlternatorTemperature = new System.Windows.Forms.TextBox();
            this.radioButtonC = new System.Windows.Forms.RadioButton();
            this.radioButtonF = new System.Windows.Forms.RadioButton();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.labelBatteryTemperature = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.textBoxBatteryTemperature = new System.Windows.Forms.TextBox();
            this.textBoxRegulatorTemperature = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.textBoxLEDStatus2 = new System.Windows.Forms.TextBox();
            this.textBoxLEDStatus = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.textBoxTransistorFailure2 = new System.Windows.Forms.TextBox();
            this.textBoxWarningLight2 = new System.Windows.Forms.TextBox();
            this.textBoxData2 = new System.Windows.Forms.TextBox();
            this.textBoxOVCO2 = new System.Windows.Forms.TextBox();
            this.textBoxSpin2 = new System.Windows.Forms.TextBox();
            this.textBoxRamp2 = new System.Windows.Forms.TextBox();
            this.textBoxTransistorFailure1 = new System.Windows.Forms.TextBox();
            this.textBoxWarningLight = new System.Windows.Forms.TextBox();
            this.textBoxData = new System.Windows.Forms.TextBox();
            this.textBoxOVCO = new System.Windows.Forms.TextBox();
            this.textBoxSpin = new System.Windows.Forms.TextBox();
            this.textBoxRamp = new System.Windows.Forms.TextBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.buttonGraph2 = new System.Windows.Forms.Button();
            this.buttonDLR2 = new System.Windows.Forms.Button();
            this.buttonAddComment = new System.Windows.Forms.Button();
            this.buttonSnap = new System.Windows.Forms.Button();
            this.buttonDLR = new System.Windows.Forms.Button();
            this.buttonGraph = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.groupBoxInfo = new System.Windows.Forms.GroupBox();
            this.label19 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.textBoxMessageCount2 = new System.Windows.Forms.TextBox();
            this.textBoxBatteryType2 = new System.Windows.Forms.TextBox();
            this.textBoxBatteryType = new System.Windows.Forms.TextBox();
            this.textBoxMessageCount = new System.Windows.Forms.TextBox();
            this.textBoxSoftwareVersion2 = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.textBoxSoftwareVersion = new System.Windows.Forms.TextBox();
            this.richTextBoxStatus = new System.Windows.Forms.RichTextBox();
            this.timerDeviceName = new System.Windows.Forms.Timer(this.components);
            this.backgroundWorkerRead = new System.ComponentModel.BackgroundWorker();
            this.tmrUpdateGauges = new System.Windows.Forms.Timer(this.components);
            this.backgroundWorkerComment = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorkerCapture = new System.ComponentModel.BackgroundWorker();
            this.labelDevice1 = new System.Windows.Forms.Label();
            this.labelDevice2 = new System.Windows.Forms.Label();
            this.textBoxStartTime = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.textBoxSessionTime = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.textBoxCANBusLoad = new System.Windows.Forms.TextBox();
            this.buttonOvcoReset1 = new System.Windows.Forms.Button();
            this.buttonOvcoReset2 = new System.Windows.Forms.Button();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.groupBoxInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox5
            // 
            this.groupBox5.AutoSize = true;
            this.groupBox5.BackColor = System.Drawing.SystemColors.Control;
            this.groupBox5.Controls.Add(this.hBarRPM2);
            this.groupBox5.Controls.Add(this.textBoxAlternatorSpeed2);
            this.groupBox5.Controls.Add(this.hBarRPM);
            this.groupBox5.Controls.Add(this.pictureBox3);
            this.groupBox5.Controls.Add(this.label6);
            this.groupBox5.Controls.Add(this.textBoxAlternatorSpeed);
            this.groupBox5.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox5.ForeColor = System.Drawing.Color.Indigo;
            this.groupBox5.Location = new System.Drawing.Point(16, 15);
            this.groupBox5.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox5.Size = new System.Drawing.Size(542, 146);
            this.groupBox5.TabIndex = 45;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Speed:";
            // 
            // hBarRPM2
            // 
            this.hBarRPM2.BackColor = System.Drawing.Color.Black;
            this.hBarRPM2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.hBarRPM2.hBackgroundColor = System.Drawing.Color.Black;
            this.hBarRPM2.hBarColor = System.Drawing.Color.DodgerBlue;
            this.hBarRPM2.Location = new System.Drawing.Point(394, 80);
            this.hBarRPM2.Margin = new System.Windows.Forms.Padding(12, 15, 12, 15);
            this.hBarRPM2.Maximum = 10000;
            this.hBarRPM2.Minimum = 0;
            this.hBarRPM2.Name = "hBarRPM2";
            this.hBarRPM2.Size = new System.Drawing.Size(132, 24);
            this.hBarRPM2.TabIndex = 37;
            this.hBarRPM2.Value = 0;
            // 
            // textBoxAlternatorSpeed2
            // 
            this.textBoxAlternatorSpeed2.BackColor = System.Drawing.Color.Black;
            this.textBoxAlternatorSpeed2.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxAlternatorSpeed2.ForeColor = System.Drawing.Color.DodgerBlue;
            this.textBoxAlternatorSpeed2.Location = new System.Drawing.Point(394, 33);
            this.textBoxAlternatorSpeed2.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.textBoxAlternatorSpeed2.Name = "textBoxAlternatorSpeed2";
            this.textBoxAlternatorSpeed2.ReadOnly = true;
            this.textBoxAlternatorSpeed2.Size = new System.Drawing.Size(132, 42);
            this.textBoxAlternatorSpeed2.TabIndex = 35;
            this.textBoxAlternatorSpeed2.TabStop = false;
            this.textBoxAlternatorSpeed2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // hBarRPM
            // 
            this.hBarRPM.BackColor = System.Drawing.Color.Black;
            this.hBarRPM.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.hBarRPM.hBackgroundColor = System.Drawing.Color.Black;
            this.hBarRPM.hBarColor = System.Drawing.Color.LimeGreen;
            this.hBarRPM.Location = new System.Drawing.Point(248, 80);
            this.hBarRPM.Margin = new System.Windows.Forms.Padding(8, 10, 8, 10);
            this.hBarRPM.Maximum = 10000;
            this.hBarRPM.Minimum = 0;
            this.hBarRPM.Name = "hBarRPM";
            this.hBarRPM.Size = new System.Drawing.Size(132, 24);
            this.hBarRPM.TabIndex = 34;
            this.hBarRPM.Value = 0;
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
            this.pictureBox3.Location = new System.Drawing.Point(11, 28);
            this.pictureBox3.Margin = new System.Windows.Forms.Padding(4);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(67, 62);
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox3.TabIndex = 33;
            this.pictureBox3.TabStop = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.label6.Location = new System.Drawing.Point(86, 48);
            this.label6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(149, 20);
            this.label6.TabIndex = 21;
            this.label6.Text = "Alternator, RPM:";
            // 
            // textBoxAlternatorSpeed
            // 
            this.textBoxAlternatorSpeed.BackColor = System.Drawing.Color.Black;
            this.textBoxAlternatorSpeed.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxAlternatorSpeed.ForeColor = System.Drawing.Color.Lime;
            this.textBoxAlternatorSpeed.Location = new System.Drawing.Point(248, 33);
            this.textBoxAlternatorSpeed.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.textBoxAlternatorSpeed.Name = "textBoxAlternatorSpeed";
            this.textBoxAlternatorSpeed.ReadOnly = true;
            this.textBoxAlternatorSpeed.Size = new System.Drawing.Size(132, 42);
            this.textBoxAlternatorSpeed.TabIndex = 20;
            this.textBoxAlternatorSpeed.TabStop = false;
            this.textBoxAlternatorSpeed.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // groupBox4
            // 
            this.groupBox4.AutoSize = true;
            this.groupBox4.Controls.Add(this.textBoxSetPoint2);
            this.groupBox4.Controls.Add(this.textBoxBatteryVoltage2);
            this.groupBox4.Controls.Add(this.textBoxAlternatorVoltage2);
            this.groupBox4.Controls.Add(this.label17);
            this.groupBox4.Controls.Add(this.textBoxSetPoint);
            this.groupBox4.Controls.Add(this.pictureBox2);
            this.groupBox4.Controls.Add(this.label4);
            this.groupBox4.Controls.Add(this.textBoxBatteryVoltage);
            this.groupBox4.Controls.Add(this.label1);
            this.groupBox4.Controls.Add(this.textBoxAlternatorVoltage);
            this.groupBox4.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox4.ForeColor = System.Drawing.Color.Indigo;
            this.groupBox4.Location = new System.Drawing.Point(16, 171);
            this.groupBox4.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox4.Size = new System.Drawing.Size(537, 205);
            this.groupBox4.TabIndex = 44;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Voltage:";
            // 
            // textBoxSetPoint2
            // 
            this.textBoxSetPoint2.BackColor = System.Drawing.Color.Black;
            this.textBoxSetPoint2.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxSetPoint2.ForeColor = System.Drawing.Color.DodgerBlue;
            this.textBoxSetPoint2.Location = new System.Drawing.Point(394, 75);
            this.textBoxSetPoint2.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.textBoxSetPoint2.Name = "textBoxSetPoint2";
            this.textBoxSetPoint2.ReadOnly = true;
            this.textBoxSetPoint2.Size = new System.Drawing.Size(132, 42);
            this.textBoxSetPoint2.TabIndex = 40;
            this.textBoxSetPoint2.TabStop = false;
            this.textBoxSetPoint2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textBoxBatteryVoltage2
            // 
            this.textBoxBatteryVoltage2.BackColor = System.Drawing.Color.Black;
            this.textBoxBatteryVoltage2.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxBatteryVoltage2.ForeColor = System.Drawing.Color.DodgerBlue;
            this.textBoxBatteryVoltage2.Location = new System.Drawing.Point(394, 130);
            this.textBoxBatteryVoltage2.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.textBoxBatteryVoltage2.Name = "textBoxBatteryVoltage2";
            this.textBoxBatteryVoltage2.ReadOnly = true;
            this.textBoxBatteryVoltage2.Size = new System.Drawing.Size(132, 42);
            this.textBoxBatteryVoltage2.TabIndex = 38;
            this.textBoxBatteryVoltage2.TabStop = false;
            this.textBoxBatteryVoltage2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textBoxAlternatorVoltage2
            // 
            this.textBoxAlternatorVoltage2.BackColor = System.Drawing.Color.Black;
            this.textBoxAlternatorVoltage2.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxAlternatorVoltage2.ForeColor = System.Drawing.Color.DodgerBlue;
            this.textBoxAlternatorVoltage2.Location = new System.Drawing.Point(394, 19);
            this.textBoxAlternatorVoltage2.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.textBoxAlternatorVoltage2.Name = "textBoxAlternatorVoltage2";
            this.textBoxAlternatorVoltage2.ReadOnly = true;
            this.textBoxAlternatorVoltage2.Size = new System.Drawing.Size(132, 42);
            this.textBoxAlternatorVoltage2.TabIndex = 36;
            this.textBoxAlternatorVoltage2.TabStop = false;
            this.textBoxAlternatorVoltage2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label17.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.label17.Location = new System.Drawing.Point(103, 86);
            this.label17.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(95, 20);
            this.label17.TabIndex = 34;
            this.label17.Text = "Set Point:";
            // 
            // textBoxSetPoint
            // 
            this.textBoxSetPoint.BackColor = System.Drawing.Color.Black;
            this.textBoxSetPoint.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxSetPoint.ForeColor = System.Drawing.Color.Lime;
            this.textBoxSetPoint.Location = new System.Drawing.Point(248, 75);
            this.textBoxSetPoint.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.textBoxSetPoint.Name = "textBoxSetPoint";
            this.textBoxSetPoint.ReadOnly = true;
            this.textBoxSetPoint.Size = new System.Drawing.Size(132, 42);
            this.textBoxSetPoint.TabIndex = 33;
            this.textBoxSetPoint.TabStop = false;
            this.textBoxSetPoint.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(11, 40);
            this.pictureBox2.Margin = new System.Windows.Forms.Padding(4);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(67, 74);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox2.TabIndex = 32;
            this.pictureBox2.TabStop = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.label4.Location = new System.Drawing.Point(119, 141);
            this.label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(80, 20);
            this.label4.TabIndex = 27;
            this.label4.Text = "Battery:";
            // 
            // textBoxBatteryVoltage
            // 
            this.textBoxBatteryVoltage.BackColor = System.Drawing.Color.Black;
            this.textBoxBatteryVoltage.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxBatteryVoltage.ForeColor = System.Drawing.Color.Lime;
            this.textBoxBatteryVoltage.Location = new System.Drawing.Point(248, 129);
            this.textBoxBatteryVoltage.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.textBoxBatteryVoltage.Name = "textBoxBatteryVoltage";
            this.textBoxBatteryVoltage.ReadOnly = true;
            this.textBoxBatteryVoltage.Size = new System.Drawing.Size(132, 42);
            this.textBoxBatteryVoltage.TabIndex = 26;
            this.textBoxBatteryVoltage.TabStop = false;
            this.textBoxBatteryVoltage.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.label1.Location = new System.Drawing.Point(96, 30);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(103, 20);
            this.label1.TabIndex = 24;
            this.label1.Text = "Alternator:";
            // 
            // textBoxAlternatorVoltage
            // 
            this.textBoxAlternatorVoltage.BackColor = System.Drawing.Color.Black;
            this.textBoxAlternatorVoltage.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxAlternatorVoltage.ForeColor = System.Drawing.Color.Lime;
            this.textBoxAlternatorVoltage.Location = new System.Drawing.Point(248, 19);
            this.textBoxAlternatorVoltage.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.textBoxAlternatorVoltage.Name = "textBoxAlternatorVoltage";
            this.textBoxAlternatorVoltage.ReadOnly = true;
            this.textBoxAlternatorVoltage.Size = new System.Drawing.Size(132, 42);
            this.textBoxAlternatorVoltage.TabIndex = 23;
            this.textBoxAlternatorVoltage.TabStop = false;
            this.textBoxAlternatorVoltage.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textBoxPercentField2
            // 
            this.textBoxPercentField2.BackColor = System.Drawing.Color.Black;
            this.textBoxPercentField2.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxPercentField2.ForeColor = System.Drawing.Color.DodgerBlue;
            this.textBoxPercentField2.Location = new System.Drawing.Point(299, 33);
            this.textBoxPercentField2.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxPercentField2.Name = "textBoxPercentField2";
            this.textBoxPercentField2.ReadOnly = true;
            this.textBoxPercentField2.Size = new System.Drawing.Size(132, 42);
            this.textBoxPercentField2.TabIndex = 33;
            this.textBoxPercentField2.TabStop = false;
            this.textBoxPercentField2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.label13.Location = new System.Drawing.Point(0, 48);
            this.label13.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(88, 20);
            this.label13.TabIndex = 32;
            this.label13.Text = "Field, %:";
            // 
            // textBoxPercentField
            // 
            this.textBoxPercentField.BackColor = System.Drawing.Color.Black;
            this.textBoxPercentField.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxPercentField.ForeColor = System.Drawing.Color.Lime;
            this.textBoxPercentField.Location = new System.Drawing.Point(153, 33);
            this.textBoxPercentField.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxPercentField.Name = "textBoxPercentField";
            this.textBoxPercentField.ReadOnly = true;
            this.textBoxPercentField.Size = new System.Drawing.Size(132, 42);
            this.textBoxPercentField.TabIndex = 29;
            this.textBoxPercentField.TabStop = false;
            this.textBoxPercentField.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // groupBox3
            // 
            this.groupBox3.AutoSize = true;
            this.groupBox3.Controls.Add(this.textBoxAlternatorTemperature2);
            this.groupBox3.Controls.Add(this.textBoxBatteryTemperature2);
            this.groupBox3.Controls.Add(this.textBoxRegulatorTemperature2);
            this.groupBox3.Controls.Add(this.label9);
            this.groupBox3.Controls.Add(this.textBoxAlternatorTemperature);
            this.groupBox3.Controls.Add(this.radioButtonC);
            this.groupBox3.Controls.Add(this.radioButtonF);
            this.groupBox3.Controls.Add(this.pictureBox1);
            this.groupBox3.Controls.Add(this.labelBatteryTemperature);
            this.groupBox3.Controls.Add(this.label11);
            this.groupBox3.Controls.Add(this.textBoxBatteryTemperature);
            this.groupBox3.Controls.Add(this.textBoxRegulatorTemperature);
            this.groupBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox3.ForeColor = System.Drawing.Color.Indigo;
            this.groupBox3.Location = new System.Drawing.Point(16, 384);
            this.groupBox3.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox3.Size = new System.Drawing.Size(537, 238);
            this.groupBox3.TabIndex = 43;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Temperature:";
            // 
            // textBoxAlternatorTemperature2
            // 
            this.textBoxAlternatorTemperature2.BackColor = System.Drawing.Color.Black;
            this.textBoxAlternatorTemperature2.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxAlternatorTemperature2.ForeColor = System.Drawing.Color.DodgerBlue;
            this.textBoxAlternatorTemperature2.Location = new System.Drawing.Point(394, 33);
            this.textBoxAlternatorTemperature2.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.textBoxAlternatorTemperature2.Name = "textBoxAlternatorTemperature2";
            this.textBoxAlternatorTemperature2.ReadOnly = true;
            this.textBoxAlternatorTemperature2.Size = new System.Drawing.Size(132, 42);
            this.textBoxAlternatorTemperature2.TabIndex = 40;
            this.textBoxAlternatorTemperature2.TabStop = false;
            this.textBoxAlternatorTemperature2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textBoxBatteryTemperature2
            // 
            this.textBoxBatteryTemperature2.AcceptsReturn = true;
            this.textBoxBatteryTemperature2.BackColor = System.Drawing.Color.Black;
            this.textBoxBatteryTemperature2.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxBatteryTemperature2.ForeColor = System.Drawing.Color.DodgerBlue;
            this.textBoxBatteryTemperature2.Location = new System.Drawing.Point(394, 134);
            this.textBoxBatteryTemperature2.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.textBoxBatteryTemperature2.Name = "textBoxBatteryTemperature2";
            this.textBoxBatteryTemperature2.ReadOnly = true;
            this.textBoxBatteryTemperature2.Size = new System.Drawing.Size(132, 42);
            this.textBoxBatteryTemperature2.TabIndex = 37;
            this.textBoxBatteryTemperature2.TabStop = false;
            this.textBoxBatteryTemperature2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textBoxRegulatorTemperature2
            // 
            this.textBoxRegulatorTemperature2.BackColor = System.Drawing.Color.Black;
            this.textBoxRegulatorTemperature2.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxRegulatorTemperature2.ForeColor = System.Drawing.Color.DodgerBlue;
            this.textBoxRegulatorTemperature2.Location = new System.Drawing.Point(394, 84);
            this.textBoxRegulatorTemperature2.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.textBoxRegulatorTemperature2.Name = "textBoxRegulatorTemperature2";
            this.textBoxRegulatorTemperature2.ReadOnly = true;
            this.textBoxRegulatorTemperature2.Size = new System.Drawing.Size(132, 42);
            this.textBoxRegulatorTemperature2.TabIndex = 36;
            this.textBoxRegulatorTemperature2.TabStop = false;
            this.textBoxRegulatorTemperature2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.label9.Location = new System.Drawing.Point(112, 42);
            this.label9.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(103, 20);
            this.label9.TabIndex = 29;
            this.label9.Text = "Alternator:";
            // 
            // textBoxAlternatorTemperature
            // 
            this.textBoxAlternatorTemperature.BackColor = System.Drawing.Color.Black;
            this.textBoxAlternatorTemperature.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxAlternatorTemperature.ForeColor = System.Drawing.Color.Lime;
            this.textBoxAlternatorTemperature.Location = new System.Drawing.Point(248, 33);
            this.textBoxAlternatorTemperature.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.textBoxAlternatorTemperature.Name = "textBoxAlternatorTemperature";
            this.textBoxAlternatorTemperature.ReadOnly = true;
            this.textBoxAlternatorTemperature.Size = new System.Drawing.Size(132, 42);
            this.textBoxAlternatorTemperature.TabIndex = 27;
            this.textBoxAlternatorTemperature.TabStop = false;
            this.textBoxAlternatorTemperature.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // radioButtonC
            // 
            this.radioButtonC.AutoSize = true;
            this.radioButtonC.Checked = true;
            this.radioButtonC.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonC.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.radioButtonC.Location = new System.Drawing.Point(125, 186);
            this.radioButtonC.Margin = new System.Windows.Forms.Padding(4);
            this.radioButtonC.Name = "radioButtonC";
            this.radioButtonC.Size = new System.Drawing.Size(77, 21);
            this.radioButtonC.TabIndex = 26;
            this.radioButtonC.TabStop = true;
            this.radioButtonC.Text = "Celcius";
            this.radioButtonC.UseVisualStyleBackColor = true;
            this.radioButtonC.CheckedChanged += new System.EventHandler(this.radioButtonC_CheckedChanged);
            // 
            // radioButtonF
            // 
            this.radioButtonF.AutoSize = true;
            this.radioButtonF.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonF.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.radioButtonF.Location = new System.Drawing.Point(8, 186);
            this.radioButtonF.Margin = new System.Windows.Forms.Padding(4);
            this.radioButtonF.Name = "radioButtonF";
            this.radioButtonF.Size = new System.Drawing.Size(93, 21);
            this.radioButtonF.TabIndex = 25;
            this.radioButtonF.Text = "Farenheit";
            this.radioButtonF.UseVisualStyleBackColor = true;
            this.radioButtonF.CheckedChanged += new System.EventHandler(this.radioButtonF_CheckedChanged);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(11, 42);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(4);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(67, 74);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 24;
            this.pictureBox1.TabStop = false;
            // 
            // labelBatteryTemperature
            // 
            this.labelBatteryTemperature.AutoSize = true;
            this.labelBatteryTemperature.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelBatteryTemperature.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.labelBatteryTemperature.Location = new System.Drawing.Point(134, 147);
            this.labelBatteryTemperature.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelBatteryTemperature.Name = "labelBatteryTemperature";
            this.labelBatteryTemperature.Size = new System.Drawing.Size(80, 20);
            this.labelBatteryTemperature.TabIndex = 23;
            this.labelBatteryTemperature.Text = "Battery:";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.label11.Location = new System.Drawing.Point(115, 96);
            this.label11.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(100, 20);
            this.label11.TabIndex = 22;
            this.label11.Text = "Regulator:";
            // 
            // textBoxBatteryTemperature
            // 
            this.textBoxBatteryTemperature.AcceptsReturn = true;
            this.textBoxBatteryTemperature.BackColor = System.Drawing.Color.Black;
            this.textBoxBatteryTemperature.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxBatteryTemperature.ForeColor = System.Drawing.Color.Lime;
            this.textBoxBatteryTemperature.Location = new System.Drawing.Point(248, 134);
            this.textBoxBatteryTemperature.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.textBoxBatteryTemperature.Name = "textBoxBatteryTemperature";
            this.textBoxBatteryTemperature.ReadOnly = true;
            this.textBoxBatteryTemperature.Size = new System.Drawing.Size(132, 42);
            this.textBoxBatteryTemperature.TabIndex = 19;
            this.textBoxBatteryTemperature.TabStop = false;
            this.textBoxBatteryTemperature.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textBoxRegulatorTemperature
            // 
            this.textBoxRegulatorTemperature.BackColor = System.Drawing.Color.Black;
            this.textBoxRegulatorTemperature.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxRegulatorTemperature.ForeColor = System.Drawing.Color.Lime;
            this.textBoxRegulatorTemperature.Location = new System.Drawing.Point(248, 84);
            this.textBoxRegulatorTemperature.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.textBoxRegulatorTemperature.Name = "textBoxRegulatorTemperature";
            this.textBoxRegulatorTemperature.ReadOnly = true;
            this.textBoxRegulatorTemperature.Size = new System.Drawing.Size(132, 42);
            this.textBoxRegulatorTemperature.TabIndex = 18;
            this.textBoxRegulatorTemperature.TabStop = false;
            this.textBoxRegulatorTemperature.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // groupBox2
            // 
            this.groupBox2.AutoSize = true;
            this.groupBox2.BackColor = System.Drawing.SystemColors.Control;
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.label18);
            this.groupBox2.Controls.Add(this.textBoxLEDStatus2);
            this.groupBox2.Controls.Add(this.textBoxLEDStatus);
            this.groupBox2.Controls.Add(this.label24);
            this.groupBox2.Controls.Add(this.textBoxTransistorFailure2);
            this.groupBox2.Controls.Add(this.textBoxWarningLight2);
            this.groupBox2.Controls.Add(this.textBoxData2);
            this.groupBox2.Controls.Add(this.textBoxOVCO2);
            this.groupBox2.Controls.Add(this.textBoxSpin2);
            this.groupBox2.Controls.Add(this.textBoxRamp2);
            this.groupBox2.Controls.Add(this.textBoxTransistorFailure1);
            this.groupBox2.Controls.Add(this.textBoxWarningLight);
            this.groupBox2.Controls.Add(this.textBoxData);
            this.groupBox2.Controls.Add(this.textBoxOVCO);
            this.groupBox2.Controls.Add(this.textBoxSpin);
            this.groupBox2.Controls.Add(this.textBoxRamp);
            this.groupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox2.ForeColor = System.Drawing.Color.Indigo;
            this.groupBox2.Location = new System.Drawing.Point(566, 283);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox2.Size = new System.Drawing.Size(446, 377);
            this.groupBox2.TabIndex = 47;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Flags:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.Color.DodgerBlue;
            this.label7.Location = new System.Drawing.Point(240, 27);
            this.label7.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(105, 19);
            this.label7.TabIndex = 87;
            this.label7.Text = "FOLLOWER";
            this.label7.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label18.ForeColor = System.Drawing.Color.ForestGreen;
            this.label18.Location = new System.Drawing.Point(32, 27);
            this.label18.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(76, 19);
            this.label18.TabIndex = 86;
            this.label18.Text = "LEADER";
            this.label18.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // textBoxLEDStatus2
            // 
            this.textBoxLEDStatus2.BackColor = System.Drawing.Color.Black;
            this.textBoxLEDStatus2.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxLEDStatus2.ForeColor = System.Drawing.Color.DodgerBlue;
            this.textBoxLEDStatus2.Location = new System.Drawing.Point(246, 314);
            this.textBoxLEDStatus2.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.textBoxLEDStatus2.Name = "textBoxLEDStatus2";
            this.textBoxLEDStatus2.ReadOnly = true;
            this.textBoxLEDStatus2.Size = new System.Drawing.Size(189, 30);
            this.textBoxLEDStatus2.TabIndex = 71;
            this.textBoxLEDStatus2.TabStop = false;
            this.textBoxLEDStatus2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBoxLEDStatus
            // 
            this.textBoxLEDStatus.BackColor = System.Drawing.Color.Black;
            this.textBoxLEDStatus.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxLEDStatus.ForeColor = System.Drawing.Color.Lime;
            this.textBoxLEDStatus.Location = new System.Drawing.Point(35, 314);
            this.textBoxLEDStatus.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.textBoxLEDStatus.Name = "textBoxLEDStatus";
            this.textBoxLEDStatus.ReadOnly = true;
            this.textBoxLEDStatus.Size = new System.Drawing.Size(189, 30);
            this.textBoxLEDStatus.TabIndex = 69;
            this.textBoxLEDStatus.TabStop = false;
            this.textBoxLEDStatus.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label24.Location = new System.Drawing.Point(189, 290);
            this.label24.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(96, 18);
            this.label24.TabIndex = 68;
            this.label24.Text = "LED Status:";
            // 
            // textBoxTransistorFailure2
            // 
            this.textBoxTransistorFailure2.BackColor = System.Drawing.Color.LightGray;
            this.textBoxTransistorFailure2.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxTransistorFailure2.ForeColor = System.Drawing.Color.DimGray;
            this.textBoxTransistorFailure2.Location = new System.Drawing.Point(246, 252);
            this.textBoxTransistorFailure2.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxTransistorFailure2.Name = "textBoxTransistorFailure2";
            this.textBoxTransistorFailure2.ReadOnly = true;
            this.textBoxTransistorFailure2.Size = new System.Drawing.Size(189, 32);
            this.textBoxTransistorFailure2.TabIndex = 24;
            this.textBoxTransistorFailure2.TabStop = false;
            this.textBoxTransistorFailure2.Text = "Transistor";
            this.textBoxTransistorFailure2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBoxWarningLight2
            // 
            this.textBoxWarningLight2.BackColor = System.Drawing.Color.LightGray;
            this.textBoxWarningLight2.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxWarningLight2.ForeColor = System.Drawing.Color.DimGray;
            this.textBoxWarningLight2.Location = new System.Drawing.Point(246, 211);
            this.textBoxWarningLight2.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxWarningLight2.Name = "textBoxWarningLight2";
            this.textBoxWarningLight2.ReadOnly = true;
            this.textBoxWarningLight2.Size = new System.Drawing.Size(189, 32);
            this.textBoxWarningLight2.TabIndex = 23;
            this.textBoxWarningLight2.TabStop = false;
            this.textBoxWarningLight2.Text = "Warning Light";
            this.textBoxWarningLight2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBoxData2
            // 
            this.textBoxData2.BackColor = System.Drawing.Color.LightGray;
            this.textBoxData2.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxData2.ForeColor = System.Drawing.Color.DimGray;
            this.textBoxData2.Location = new System.Drawing.Point(246, 48);
            this.textBoxData2.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxData2.Name = "textBoxData2";
            this.textBoxData2.ReadOnly = true;
            this.textBoxData2.Size = new System.Drawing.Size(189, 32);
            this.textBoxData2.TabIndex = 22;
            this.textBoxData2.TabStop = false;
            this.textBoxData2.Text = "Heartbeat";
            this.textBoxData2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBoxOVCO2
            // 
            this.textBoxOVCO2.BackColor = System.Drawing.Color.LightGray;
            this.textBoxOVCO2.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxOVCO2.ForeColor = System.Drawing.Color.DimGray;
            this.textBoxOVCO2.Location = new System.Drawing.Point(246, 170);
            this.textBoxOVCO2.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxOVCO2.Name = "textBoxOVCO2";
            this.textBoxOVCO2.ReadOnly = true;
            this.textBoxOVCO2.Size = new System.Drawing.Size(189, 32);
            this.textBoxOVCO2.TabIndex = 21;
            this.textBoxOVCO2.TabStop = false;
            this.textBoxOVCO2.Text = "OVCO";
            this.textBoxOVCO2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBoxSpin2
            // 
            this.textBoxSpin2.BackColor = System.Drawing.Color.LightGray;
            this.textBoxSpin2.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxSpin2.ForeColor = System.Drawing.Color.DimGray;
            this.textBoxSpin2.Location = new System.Drawing.Point(246, 129);
            this.textBoxSpin2.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxSpin2.Name = "textBoxSpin2";
            this.textBoxSpin2.ReadOnly = true;
            this.textBoxSpin2.Size = new System.Drawing.Size(189, 32);
            this.textBoxSpin2.TabIndex = 20;
            this.textBoxSpin2.TabStop = false;
            this.textBoxSpin2.Text = "Alt Spin";
            this.textBoxSpin2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBoxRamp2
            // 
            this.textBoxRamp2.BackColor = System.Drawing.Color.LightGray;
            this.textBoxRamp2.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxRamp2.ForeColor = System.Drawing.Color.DimGray;
            this.textBoxRamp2.Location = new System.Drawing.Point(246, 89);
            this.textBoxRamp2.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxRamp2.Name = "textBoxRamp2";
            this.textBoxRamp2.ReadOnly = true;
            this.textBoxRamp2.Size = new System.Drawing.Size(189, 32);
            this.textBoxRamp2.TabIndex = 19;
            this.textBoxRamp2.TabStop = false;
            this.textBoxRamp2.Text = "Ramp-Up";
            this.textBoxRamp2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBoxTransistorFailure1
            // 
            this.textBoxTransistorFailure1.BackColor = System.Drawing.Color.LightGray;
            this.textBoxTransistorFailure1.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxTransistorFailure1.ForeColor = System.Drawing.Color.DimGray;
            this.textBoxTransistorFailure1.Location = new System.Drawing.Point(35, 254);
            this.textBoxTransistorFailure1.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxTransistorFailure1.Name = "textBoxTransistorFailure1";
            this.textBoxTransistorFailure1.ReadOnly = true;
            this.textBoxTransistorFailure1.Size = new System.Drawing.Size(189, 32);
            this.textBoxTransistorFailure1.TabIndex = 16;
            this.textBoxTransistorFailure1.TabStop = false;
            this.textBoxTransistorFailure1.Text = "Transistor";
            this.textBoxTransistorFailure1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBoxWarningLight
            // 
            this.textBoxWarningLight.BackColor = System.Drawing.Color.LightGray;
            this.textBoxWarningLight.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxWarningLight.ForeColor = System.Drawing.Color.DimGray;
            this.textBoxWarningLight.Location = new System.Drawing.Point(35, 212);
            this.textBoxWarningLight.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxWarningLight.Name = "textBoxWarningLight";
            this.textBoxWarningLight.ReadOnly = true;
            this.textBoxWarningLight.Size = new System.Drawing.Size(189, 32);
            this.textBoxWarningLight.TabIndex = 15;
            this.textBoxWarningLight.TabStop = false;
            this.textBoxWarningLight.Text = "Warning Light";
            this.textBoxWarningLight.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBoxData
            // 
            this.textBoxData.BackColor = System.Drawing.Color.LightGray;
            this.textBoxData.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxData.ForeColor = System.Drawing.Color.DimGray;
            this.textBoxData.Location = new System.Drawing.Point(35, 49);
            this.textBoxData.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxData.Name = "textBoxData";
            this.textBoxData.ReadOnly = true;
            this.textBoxData.Size = new System.Drawing.Size(189, 32);
            this.textBoxData.TabIndex = 14;
            this.textBoxData.TabStop = false;
            this.textBoxData.Text = "Heartbeat";
            this.textBoxData.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBoxOVCO
            // 
            this.textBoxOVCO.BackColor = System.Drawing.Color.LightGray;
            this.textBoxOVCO.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxOVCO.ForeColor = System.Drawing.Color.DimGray;
            this.textBoxOVCO.Location = new System.Drawing.Point(35, 171);
            this.textBoxOVCO.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxOVCO.Name = "textBoxOVCO";
            this.textBoxOVCO.ReadOnly = true;
            this.textBoxOVCO.Size = new System.Drawing.Size(189, 32);
            this.textBoxOVCO.TabIndex = 11;
            this.textBoxOVCO.TabStop = false;
            this.textBoxOVCO.Text = "OVCO";
            this.textBoxOVCO.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBoxSpin
            // 
            this.textBoxSpin.BackColor = System.Drawing.Color.LightGray;
            this.textBoxSpin.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxSpin.ForeColor = System.Drawing.Color.DimGray;
            this.textBoxSpin.Location = new System.Drawing.Point(35, 131);
            this.textBoxSpin.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxSpin.Name = "textBoxSpin";
            this.textBoxSpin.ReadOnly = true;
            this.textBoxSpin.Size = new System.Drawing.Size(189, 32);
            this.textBoxSpin.TabIndex = 10;
            this.textBoxSpin.TabStop = false;
            this.textBoxSpin.Text = "Alt Spin";
            this.textBoxSpin.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBoxRamp
            // 
            this.textBoxRamp.BackColor = System.Drawing.Color.LightGray;
            this.textBoxRamp.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxRamp.ForeColor = System.Drawing.Color.DimGray;
            this.textBoxRamp.Location = new System.Drawing.Point(35, 90);
            this.textBoxRamp.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxRamp.Name = "textBoxRamp";
            this.textBoxRamp.ReadOnly = true;
            this.textBoxRamp.Size = new System.Drawing.Size(189, 32);
            this.textBoxRamp.TabIndex = 9;
            this.textBoxRamp.TabStop = false;
            this.textBoxRamp.Text = "Ramp-Up";
            this.textBoxRamp.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // groupBox7
            // 
            this.groupBox7.AutoSize = true;
            this.groupBox7.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBox7.BackColor = System.Drawing.SystemColors.Control;
            this.groupBox7.Controls.Add(this.buttonOvcoReset2);
            this.groupBox7.Controls.Add(this.buttonOvcoReset1);
            this.groupBox7.Controls.Add(this.buttonGraph2);
            this.groupBox7.Controls.Add(this.buttonDLR2);
            this.groupBox7.Controls.Add(this.buttonAddComment);
            this.groupBox7.Controls.Add(this.buttonSnap);
            this.groupBox7.Controls.Add(this.buttonDLR);
            this.groupBox7.Controls.Add(this.buttonGraph);
            this.groupBox7.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox7.ForeColor = System.Drawing.Color.Indigo;
            this.groupBox7.Location = new System.Drawing.Point(1020, 15);
            this.groupBox7.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox7.Size = new System.Drawing.Size(381, 249);
            this.groupBox7.TabIndex = 49;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Controls:";
            // 
            // buttonGraph2
            // 
            this.buttonGraph2.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonGraph2.ForeColor = System.Drawing.Color.RoyalBlue;
            this.buttonGraph2.Location = new System.Drawing.Point(195, 68);
            this.buttonGraph2.Margin = new System.Windows.Forms.Padding(4);
            this.buttonGraph2.Name = "buttonGraph2";
            this.buttonGraph2.Size = new System.Drawing.Size(178, 32);
            this.buttonGraph2.TabIndex = 56;
            this.buttonGraph2.Text = "Graph";
            this.buttonGraph2.UseVisualStyleBackColor = true;
            this.buttonGraph2.Visible = false;
            this.buttonGraph2.Click += new System.EventHandler(this.buttonGraph2_Click);
            // 
            // buttonDLR2
            // 
            this.buttonDLR2.BackColor = System.Drawing.SystemColors.Control;
            this.buttonDLR2.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonDLR2.ForeColor = System.Drawing.Color.RoyalBlue;
            this.buttonDLR2.Location = new System.Drawing.Point(194, 28);
            this.buttonDLR2.Margin = new System.Windows.Forms.Padding(4);
            this.buttonDLR2.Name = "buttonDLR2";
            this.buttonDLR2.Size = new System.Drawing.Size(178, 32);
            this.buttonDLR2.TabIndex = 55;
            this.buttonDLR2.Text = "Request Data Log";
            this.buttonDLR2.UseVisualStyleBackColor = true;
            this.buttonDLR2.Click += new System.EventHandler(this.buttonDLR2_Click);
            // 
            // buttonAddComment
            // 
            this.buttonAddComment.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonAddComment.ForeColor = System.Drawing.Color.Black;
            this.buttonAddComment.Location = new System.Drawing.Point(10, 147);
            this.buttonAddComment.Margin = new System.Windows.Forms.Padding(4);
            this.buttonAddComment.Name = "buttonAddComment";
            this.buttonAddComment.Size = new System.Drawing.Size(362, 32);
            this.buttonAddComment.TabIndex = 54;
            this.buttonAddComment.Text = "Add Comment";
            this.buttonAddComment.UseVisualStyleBackColor = true;
            this.buttonAddComment.Click += new System.EventHandler(this.buttonAddComment_Click);
            // 
            // buttonSnap
            // 
            this.buttonSnap.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonSnap.ForeColor = System.Drawing.Color.Black;
            this.buttonSnap.Location = new System.Drawing.Point(10, 108);
            this.buttonSnap.Margin = new System.Windows.Forms.Padding(4);
            this.buttonSnap.Name = "buttonSnap";
            this.buttonSnap.Size = new System.Drawing.Size(363, 32);
            this.buttonSnap.TabIndex = 53;
            this.buttonSnap.Text = "Screen Snapshot";
            this.buttonSnap.UseVisualStyleBackColor = true;
            this.buttonSnap.Click += new System.EventHandler(this.buttonSnap_Click);
            // 
            // buttonDLR
            // 
            this.buttonDLR.BackColor = System.Drawing.SystemColors.Control;
            this.buttonDLR.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonDLR.ForeColor = System.Drawing.Color.DarkGreen;
            this.buttonDLR.Location = new System.Drawing.Point(8, 28);
            this.buttonDLR.Margin = new System.Windows.Forms.Padding(4);
            this.buttonDLR.Name = "buttonDLR";
            this.buttonDLR.Size = new System.Drawing.Size(178, 32);
            this.buttonDLR.TabIndex = 3;
            this.buttonDLR.Text = "Request Data Log";
            this.buttonDLR.UseVisualStyleBackColor = true;
            this.buttonDLR.Click += new System.EventHandler(this.buttonDLR_Click);
            // 
            // buttonGraph
            // 
            this.buttonGraph.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonGraph.ForeColor = System.Drawing.Color.DarkGreen;
            this.buttonGraph.Location = new System.Drawing.Point(9, 68);
            this.buttonGraph.Margin = new System.Windows.Forms.Padding(4);
            this.buttonGraph.Name = "buttonGraph";
            this.buttonGraph.Size = new System.Drawing.Size(178, 32);
            this.buttonGraph.TabIndex = 52;
            this.buttonGraph.Text = "Graph";
            this.buttonGraph.UseVisualStyleBackColor = true;
            this.buttonGraph.Visible = false;
            this.buttonGraph.Click += new System.EventHandler(this.buttonGraph_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 666);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Padding = new System.Windows.Forms.Padding(1, 0, 19, 0);
            this.statusStrip1.Size = new System.Drawing.Size(1411, 26);
            this.statusStrip1.TabIndex = 52;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(85, 20);
            this.toolStripStatusLabel1.Text = "loading . . . ";
            // 
            // groupBoxInfo
            // 
            this.groupBoxInfo.AutoSize = true;
            this.groupBoxInfo.Controls.Add(this.label19);
            this.groupBoxInfo.Controls.Add(this.textBoxPercentField2);
            this.groupBoxInfo.Controls.Add(this.label13);
            this.groupBoxInfo.Controls.Add(this.label29);
            this.groupBoxInfo.Controls.Add(this.label28);
            this.groupBoxInfo.Controls.Add(this.textBoxPercentField);
            this.groupBoxInfo.Controls.Add(this.label27);
            this.groupBoxInfo.Controls.Add(this.textBoxMessageCount2);
            this.groupBoxInfo.Controls.Add(this.textBoxBatteryType2);
            this.groupBoxInfo.Controls.Add(this.textBoxBatteryType);
            this.groupBoxInfo.Controls.Add(this.textBoxMessageCount);
            this.groupBoxInfo.Controls.Add(this.textBoxSoftwareVersion2);
            this.groupBoxInfo.Controls.Add(this.label20);
            this.groupBoxInfo.Controls.Add(this.textBoxSoftwareVersion);
            this.groupBoxInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxInfo.ForeColor = System.Drawing.Color.Indigo;
            this.groupBoxInfo.Location = new System.Drawing.Point(566, 15);
            this.groupBoxInfo.Margin = new System.Windows.Forms.Padding(4);
            this.groupBoxInfo.Name = "groupBoxInfo";
            this.groupBoxInfo.Padding = new System.Windows.Forms.Padding(4);
            this.groupBoxInfo.Size = new System.Drawing.Size(446, 253);
            this.groupBoxInfo.TabIndex = 53;
            this.groupBoxInfo.TabStop = false;
            this.groupBoxInfo.Text = "Information:";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label19.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.label19.Location = new System.Drawing.Point(0, 195);
            this.label19.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(127, 20);
            this.label19.TabIndex = 86;
            this.label19.Text = "Rx Messages:";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label29.ForeColor = System.Drawing.Color.DodgerBlue;
            this.label29.Location = new System.Drawing.Point(296, 12);
            this.label29.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(105, 19);
            this.label29.TabIndex = 85;
            this.label29.Text = "FOLLOWER";
            this.label29.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label28.ForeColor = System.Drawing.Color.ForestGreen;
            this.label28.Location = new System.Drawing.Point(149, 12);
            this.label28.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(76, 19);
            this.label28.TabIndex = 84;
            this.label28.Text = "LEADER";
            this.label28.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label27.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.label27.Location = new System.Drawing.Point(0, 91);
            this.label27.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(149, 40);
            this.label27.TabIndex = 83;
            this.label27.Text = "Voltage Selector\r\nSwitch:";
            // 
            // textBoxMessageCount2
            // 
            this.textBoxMessageCount2.BackColor = System.Drawing.Color.Black;
            this.textBoxMessageCount2.Font = new System.Drawing.Font("Arial", 18F);
            this.textBoxMessageCount2.ForeColor = System.Drawing.Color.DodgerBlue;
            this.textBoxMessageCount2.Location = new System.Drawing.Point(299, 180);
            this.textBoxMessageCount2.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxMessageCount2.Name = "textBoxMessageCount2";
            this.textBoxMessageCount2.ReadOnly = true;
            this.textBoxMessageCount2.Size = new System.Drawing.Size(132, 42);
            this.textBoxMessageCount2.TabIndex = 74;
            this.textBoxMessageCount2.TabStop = false;
            this.textBoxMessageCount2.Text = "0";
            this.textBoxMessageCount2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textBoxBatteryType2
            // 
            this.textBoxBatteryType2.BackColor = System.Drawing.Color.Black;
            this.textBoxBatteryType2.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxBatteryType2.ForeColor = System.Drawing.Color.DodgerBlue;
            this.textBoxBatteryType2.Location = new System.Drawing.Point(300, 83);
            this.textBoxBatteryType2.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxBatteryType2.Name = "textBoxBatteryType2";
            this.textBoxBatteryType2.ReadOnly = true;
            this.textBoxBatteryType2.Size = new System.Drawing.Size(132, 42);
            this.textBoxBatteryType2.TabIndex = 82;
            this.textBoxBatteryType2.TabStop = false;
            this.textBoxBatteryType2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textBoxBatteryType
            // 
            this.textBoxBatteryType.BackColor = System.Drawing.Color.Black;
            this.textBoxBatteryType.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxBatteryType.ForeColor = System.Drawing.Color.Lime;
            this.textBoxBatteryType.Location = new System.Drawing.Point(153, 83);
            this.textBoxBatteryType.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxBatteryType.Name = "textBoxBatteryType";
            this.textBoxBatteryType.ReadOnly = true;
            this.textBoxBatteryType.Size = new System.Drawing.Size(132, 42);
            this.textBoxBatteryType.TabIndex = 81;
            this.textBoxBatteryType.TabStop = false;
            this.textBoxBatteryType.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textBoxMessageCount
            // 
            this.textBoxMessageCount.BackColor = System.Drawing.Color.Black;
            this.textBoxMessageCount.Font = new System.Drawing.Font("Arial", 18F);
            this.textBoxMessageCount.ForeColor = System.Drawing.Color.Lime;
            this.textBoxMessageCount.Location = new System.Drawing.Point(153, 180);
            this.textBoxMessageCount.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxMessageCount.Name = "textBoxMessageCount";
            this.textBoxMessageCount.ReadOnly = true;
            this.textBoxMessageCount.Size = new System.Drawing.Size(132, 42);
            this.textBoxMessageCount.TabIndex = 73;
            this.textBoxMessageCount.TabStop = false;
            this.textBoxMessageCount.Text = "0";
            this.textBoxMessageCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textBoxSoftwareVersion2
            // 
            this.textBoxSoftwareVersion2.BackColor = System.Drawing.Color.Black;
            this.textBoxSoftwareVersion2.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxSoftwareVersion2.ForeColor = System.Drawing.Color.DodgerBlue;
            this.textBoxSoftwareVersion2.Location = new System.Drawing.Point(299, 133);
            this.textBoxSoftwareVersion2.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxSoftwareVersion2.Name = "textBoxSoftwareVersion2";
            this.textBoxSoftwareVersion2.ReadOnly = true;
            this.textBoxSoftwareVersion2.Size = new System.Drawing.Size(132, 42);
            this.textBoxSoftwareVersion2.TabIndex = 68;
            this.textBoxSoftwareVersion2.TabStop = false;
            this.textBoxSoftwareVersion2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label20.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.label20.Location = new System.Drawing.Point(0, 147);
            this.label20.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(127, 20);
            this.label20.TabIndex = 65;
            this.label20.Text = "Software Ver:";
            // 
            // textBoxSoftwareVersion
            // 
            this.textBoxSoftwareVersion.BackColor = System.Drawing.Color.Black;
            this.textBoxSoftwareVersion.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxSoftwareVersion.ForeColor = System.Drawing.Color.Lime;
            this.textBoxSoftwareVersion.Location = new System.Drawing.Point(153, 133);
            this.textBoxSoftwareVersion.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxSoftwareVersion.Name = "textBoxSoftwareVersion";
            this.textBoxSoftwareVersion.ReadOnly = true;
            this.textBoxSoftwareVersion.Size = new System.Drawing.Size(133, 42);
            this.textBoxSoftwareVersion.TabIndex = 64;
            this.textBoxSoftwareVersion.TabStop = false;
            this.textBoxSoftwareVersion.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // richTextBoxStatus
            // 
            this.richTextBoxStatus.BackColor = System.Drawing.SystemColors.Control;
            this.richTextBoxStatus.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.richTextBoxStatus.ForeColor = System.Drawing.SystemColors.WindowText;
            this.richTextBoxStatus.Location = new System.Drawing.Point(1020, 272);
            this.richTextBoxStatus.Margin = new System.Windows.Forms.Padding(4);
            this.richTextBoxStatus.Name = "richTextBoxStatus";
            this.richTextBoxStatus.Size = new System.Drawing.Size(381, 388);
            this.richTextBoxStatus.TabIndex = 45;
            this.richTextBoxStatus.Text = "";
            // 
            // timerDeviceName
            // 
            this.timerDeviceName.Enabled = true;
            this.timerDeviceName.Interval = 3000;
            this.timerDeviceName.Tick += new System.EventHandler(this.timerDeviceName_Tick);
            // 
            // backgroundWorkerRead
            // 
            this.backgroundWorkerRead.WorkerReportsProgress = true;
            this.backgroundWorkerRead.WorkerSupportsCancellation = true;
            this.backgroundWorkerRead.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerRead_DoWork);
            this.backgroundWorkerRead.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerRead_RunWorkerCompleted);
            // 
            // tmrUpdateGauges
            // 
            this.tmrUpdateGauges.Interval = 500;
            this.tmrUpdateGauges.Tick += new System.EventHandler(this.timerDisplay_Tick);
            // 
            // backgroundWorkerComment
            // 
            this.backgroundWorkerComment.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerComment_DoWork);
            this.backgroundWorkerComment.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerComment_RunWorkerCompleted);
            // 
            // backgroundWorkerCapture
            // 
            this.backgroundWorkerCapture.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerCapture_DoWork);
            this.backgroundWorkerCapture.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerCapture_RunWorkerCompleted);
            // 
            // labelDevice1
            // 
            this.labelDevice1.AutoSize = true;
            this.labelDevice1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDevice1.ForeColor = System.Drawing.Color.ForestGreen;
            this.labelDevice1.Location = new System.Drawing.Point(260, 9);
            this.labelDevice1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelDevice1.Name = "labelDevice1";
            this.labelDevice1.Size = new System.Drawing.Size(76, 19);
            this.labelDevice1.TabIndex = 38;
            this.labelDevice1.Text = "LEADER";
            this.labelDevice1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelDevice2
            // 
            this.labelDevice2.AutoSize = true;
            this.labelDevice2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDevice2.ForeColor = System.Drawing.Color.DodgerBlue;
            this.labelDevice2.Location = new System.Drawing.Point(435, 9);
            this.labelDevice2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelDevice2.Name = "labelDevice2";
            this.labelDevice2.Size = new System.Drawing.Size(105, 19);
            this.labelDevice2.TabIndex = 54;
            this.labelDevice2.Text = "FOLLOWER";
            this.labelDevice2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // textBoxStartTime
            // 
            this.textBoxStartTime.BackColor = System.Drawing.Color.Black;
            this.textBoxStartTime.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxStartTime.ForeColor = System.Drawing.Color.Lime;
            this.textBoxStartTime.Location = new System.Drawing.Point(24, 630);
            this.textBoxStartTime.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.textBoxStartTime.Name = "textBoxStartTime";
            this.textBoxStartTime.ReadOnly = true;
            this.textBoxStartTime.Size = new System.Drawing.Size(84, 30);
            this.textBoxStartTime.TabIndex = 63;
            this.textBoxStartTime.TabStop = false;
            this.textBoxStartTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label21.Location = new System.Drawing.Point(24, 611);
            this.label21.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(82, 17);
            this.label21.TabIndex = 62;
            this.label21.Text = "Start Time";
            // 
            // textBoxSessionTime
            // 
            this.textBoxSessionTime.BackColor = System.Drawing.Color.Black;
            this.textBoxSessionTime.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxSessionTime.ForeColor = System.Drawing.Color.Lime;
            this.textBoxSessionTime.Location = new System.Drawing.Point(123, 630);
            this.textBoxSessionTime.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.textBoxSessionTime.Name = "textBoxSessionTime";
            this.textBoxSessionTime.ReadOnly = true;
            this.textBoxSessionTime.Size = new System.Drawing.Size(98, 30);
            this.textBoxSessionTime.TabIndex = 66;
            this.textBoxSessionTime.TabStop = false;
            this.textBoxSessionTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label23.Location = new System.Drawing.Point(120, 611);
            this.label23.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(101, 17);
            this.label23.TabIndex = 64;
            this.label23.Text = "Session Time";
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label38.Location = new System.Drawing.Point(235, 611);
            this.label38.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(129, 17);
            this.label38.TabIndex = 77;
            this.label38.Text = "CAN Bus Load %";
            // 
            // textBoxCANBusLoad
            // 
            this.textBoxCANBusLoad.BackColor = System.Drawing.Color.Black;
            this.textBoxCANBusLoad.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxCANBusLoad.ForeColor = System.Drawing.Color.Lime;
            this.textBoxCANBusLoad.Location = new System.Drawing.Point(235, 630);
            this.textBoxCANBusLoad.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.textBoxCANBusLoad.Name = "textBoxCANBusLoad";
            this.textBoxCANBusLoad.ReadOnly = true;
            this.textBoxCANBusLoad.Size = new System.Drawing.Size(129, 30);
            this.textBoxCANBusLoad.TabIndex = 67;
            this.textBoxCANBusLoad.TabStop = false;
            this.textBoxCANBusLoad.Text = "0";
            this.textBoxCANBusLoad.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // buttonOvcoReset1
            // 
            this.buttonOvcoReset1.BackColor = System.Drawing.SystemColors.Control;
            this.buttonOvcoReset1.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonOvcoReset1.ForeColor = System.Drawing.Color.DarkGreen;
            this.buttonOvcoReset1.Location = new System.Drawing.Point(10, 186);
            this.buttonOvcoReset1.Margin = new System.Windows.Forms.Padding(4);
            this.buttonOvcoReset1.Name = "buttonOvcoReset1";
            this.buttonOvcoReset1.Size = new System.Drawing.Size(178, 32);
            this.buttonOvcoReset1.TabIndex = 57;
            this.buttonOvcoReset1.Text = "OVCO Reset";
            this.buttonOvcoReset1.UseVisualStyleBackColor = true;
            this.buttonOvcoReset1.Click += new System.EventHandler(this.buttonOvcoReset1_Click);
            // 
            // buttonOvcoReset2
            // 
            this.buttonOvcoReset2.BackColor = System.Drawing.SystemColors.Control;
            this.buttonOvcoReset2.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonOvcoReset2.ForeColor = System.Drawing.Color.RoyalBlue;
            this.buttonOvcoReset2.Location = new System.Drawing.Point(194, 186);
            this.buttonOvcoReset2.Margin = new System.Windows.Forms.Padding(4);
            this.buttonOvcoReset2.Name = "buttonOvcoReset2";
            this.buttonOvcoReset2.Size = new System.Drawing.Size(178, 32);
            this.buttonOvcoReset2.TabIndex = 58;
            this.buttonOvcoReset2.Text = "OVCO Reset";
            this.buttonOvcoReset2.UseVisualStyleBackColor = true;
            this.buttonOvcoReset2.Click += new System.EventHandler(this.buttonOvcoReset2_Click);
            // 
            // Dashboard_N3273
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(1411, 692);
            this.Controls.Add(this.textBoxCANBusLoad);
            this.Controls.Add(this.label38);
            this.Controls.Add(this.labelDevice2);
            this.Controls.Add(this.labelDevice1);
            this.Controls.Add(this.richTextBoxStatus);
            this.Controls.Add(this.groupBoxInfo);
            this.Controls.Add(this.textBoxSessionTime);
            this.Controls.Add(this.label23);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.groupBox7);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.label21);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.textBoxStartTime);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MinimumSize = new System.Drawing.Size(1061, 728);
            this.Name = "Dashboard_N3273";
            this.Text = "Dashboard";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Dashboard_N3273_FormClosing);
            this.Load += new System.EventHandler(this.Dashboard_N3273_Load);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.groupBoxInfo.ResumeLayout(false);
            this.groupBoxInfo.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox5;
        private ctlGauge.hBar hBarRPM;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox textBoxAlternatorSpeed;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textBoxBatteryVoltage;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxAlternatorVoltage;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox textBoxAlternatorTemperature;
        private System.Windows.Forms.RadioButton radioButtonC;
        private System.Windows.Forms.RadioButton radioButtonF;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label labelBatteryTemperature;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox textBoxBatteryTemperature;
        private System.Windows.Forms.TextBox textBoxRegulatorTemperature;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox textBoxWarningLight;
        private System.Windows.Forms.TextBox textBoxData;
        private System.Windows.Forms.TextBox textBoxOVCO;
        private System.Windows.Forms.TextBox textBoxSpin;
        private System.Windows.Forms.TextBox textBoxRamp;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox textBoxPercentField;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox textBoxSetPoint;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.Button buttonDLR;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.GroupBox groupBoxInfo;
        private System.Windows.Forms.RichTextBox richTextBoxStatus;
        private System.Windows.Forms.Timer timerDeviceName;
        private System.ComponentModel.BackgroundWorker backgroundWorkerRead;
        private System.Windows.Forms.Timer tmrUpdateGauges;
        private System.Windows.Forms.TextBox textBoxTransistorFailure1;
        private System.Windows.Forms.Button buttonSnap;
        private System.Windows.Forms.Button buttonGraph;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox textBoxSoftwareVersion;
        private System.Windows.Forms.Button buttonAddComment;
        private System.ComponentModel.BackgroundWorker backgroundWorkerComment;
        private System.ComponentModel.BackgroundWorker backgroundWorkerCapture;
        private ctlGauge.hBar hBarRPM2;
        private System.Windows.Forms.TextBox textBoxAlternatorSpeed2;
        private System.Windows.Forms.TextBox textBoxSetPoint2;
        private System.Windows.Forms.TextBox textBoxBatteryVoltage2;
        private System.Windows.Forms.TextBox textBoxAlternatorVoltage2;
        private System.Windows.Forms.TextBox textBoxAlternatorTemperature2;
        private System.Windows.Forms.TextBox textBoxBatteryTemperature2;
        private System.Windows.Forms.TextBox textBoxRegulatorTemperature2;
        private System.Windows.Forms.TextBox textBoxTransistorFailure2;
        private System.Windows.Forms.TextBox textBoxWarningLight2;
        private System.Windows.Forms.TextBox textBoxData2;
        private System.Windows.Forms.TextBox textBoxOVCO2;
        private System.Windows.Forms.TextBox textBoxSpin2;
        private System.Windows.Forms.TextBox textBoxRamp2;
        private System.Windows.Forms.TextBox textBoxPercentField2;
        private System.Windows.Forms.Button buttonGraph2;
        private System.Windows.Forms.Button buttonDLR2;
        private System.Windows.Forms.TextBox textBoxSoftwareVersion2;
        private System.Windows.Forms.Label labelDevice1;
        private System.Windows.Forms.Label labelDevice2;
        private System.Windows.Forms.TextBox textBoxStartTime;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox textBoxSessionTime;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox textBoxLEDStatus;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.TextBox textBoxMessageCount2;
        private System.Windows.Forms.TextBox textBoxMessageCount;
        private System.Windows.Forms.TextBox textBoxLEDStatus2;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.TextBox textBoxCANBusLoad;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.TextBox textBoxBatteryType2;
        private System.Windows.Forms.TextBox textBoxBatteryType;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Button buttonOvcoReset2;
        private System.Windows.Forms.Button buttonOvcoReset1;
    }
}
