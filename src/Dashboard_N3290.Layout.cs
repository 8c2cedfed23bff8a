namespace TalraLix
{
    partial class Dashboard_N3290
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Creates every declared control in a plain layout: each group box holds the controls
        /// declared after it, and the handlers are wired to their controls.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.hBarRPM = new ctlGauge.hBar();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.textBoxAlternatorSpeed = new System.Windows.Forms.TextBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxUtilityBatteryV = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxB1Voltage = new System.Windows.Forms.TextBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label9 = new System.Windows.Forms.Label();
            this.labelAlternatorTemp = new System.Windows.Forms.Label();
            this.textBoxAlternatorTemperature = new System.Windows.Forms.TextBox();
            this.radioButtonC = new System.Windows.Forms.RadioButton();
            this.radioButtonF = new System.Windows.Forms.RadioButton();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.labelBatteryTemperature = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.labelBatteryTemp = new System.Windows.Forms.Label();
            this.labelRegulatorTemp = new System.Windows.Forms.Label();
            this.textBoxUtilityBattTemp = new System.Windows.Forms.TextBox();
            this.textBoxRegulatorTemperature = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.textBoxWarningLight = new System.Windows.Forms.TextBox();
            this.textBoxData = new System.Windows.Forms.TextBox();
            this.textBoxOVCO = new System.Windows.Forms.TextBox();
            this.textBoxSpin = new System.Windows.Forms.TextBox();
            this.textBoxSoftStart = new System.Windows.Forms.TextBox();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.label13 = new System.Windows.Forms.Label();
            this.hBarField = new ctlGauge.hBar();
            this.label10 = new System.Windows.Forms.Label();
            this.textBoxPercentField = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.textBoxSetPoint = new System.Windows.Forms.TextBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.buttonDLR = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.groupBoxInfo = new System.Windows.Forms.GroupBox();
            this.richTextBoxStatus = new System.Windows.Forms.RichTextBox();
            this.timerDeviceName = new System.Windows.Forms.Timer(this.components);
            this.backgroundWorkerRead = new System.ComponentModel.BackgroundWorker();
            this.tmrUpdateGauges = new System.Windows.Forms.Timer(this.components);
            this.textBoxTransistorFailure1 = new System.Windows.Forms.TextBox();
            this.buttonSnap = new System.Windows.Forms.Button();
            this.buttonGraph = new System.Windows.Forms.Button();
            this.label20 = new System.Windows.Forms.Label();
            this.textBoxSoftwareVersion = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.textBoxOVCOCounter = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.textBoxHourMeter = new System.Windows.Forms.TextBox();
            this.buttonAddComment = new System.Windows.Forms.Button();
            this.backgroundWorkerComment = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorkerCapture = new System.ComponentModel.BackgroundWorker();
            this.hBarRPM2 = new ctlGauge.hBar();
            this.label8 = new System.Windows.Forms.Label();
            this.textBoxAlternatorSpeed2 = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.textBoxSetPoint2 = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.textBoxUtilityBatteryV2 = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.textBoxB1Voltage2 = new System.Windows.Forms.TextBox();
            this.labelAlternatorTemp2 = new System.Windows.Forms.Label();
            this.textBoxAlternatorTemperature2 = new System.Windows.Forms.TextBox();
            this.labelBatteryTemp2 = new System.Windows.Forms.Label();
            this.labelRegulatorTemp2 = new System.Windows.Forms.Label();
            this.textBoxUtilityBattTemp2 = new System.Windows.Forms.TextBox();
            this.textBoxRegulatorTemperature2 = new System.Windows.Forms.TextBox();
            this.textBoxTransistorFailure2 = new System.Windows.Forms.TextBox();
            this.textBoxWarningLight2 = new System.Windows.Forms.TextBox();
            this.textBoxData2 = new System.Windows.Forms.TextBox();
            this.textBoxOVCO2 = new System.Windows.Forms.TextBox();
            this.textBoxSpin2 = new System.Windows.Forms.TextBox();
            this.textBoxSoftStart2 = new System.Windows.Forms.TextBox();
            this.hBarField2 = new ctlGauge.hBar();
            this.label26 = new System.Windows.Forms.Label();
            this.textBoxPercentField2 = new System.Windows.Forms.TextBox();
            this.buttonGraph2 = new System.Windows.Forms.Button();
            this.buttonDLR2 = new System.Windows.Forms.Button();
            this.textBoxSoftwareVersion2 = new System.Windows.Forms.TextBox();
            this.textBoxOVCOCounter2 = new System.Windows.Forms.TextBox();
            this.textBoxHourMeter2 = new System.Windows.Forms.TextBox();
            this.labelDevice1 = new System.Windows.Forms.Label();
            this.labelDevice2 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.textBoxP2Volt2 = new System.Windows.Forms.TextBox();
            this.textBoxBMSComm2 = new System.Windows.Forms.TextBox();
            this.textBoxP1Volt2 = new System.Windows.Forms.TextBox();
            this.textBoxGenTemp2 = new System.Windows.Forms.TextBox();
            this.textBoxB22 = new System.Windows.Forms.TextBox();
            this.textBoxElecBattT2 = new System.Windows.Forms.TextBox();
            this.textBoxB12 = new System.Windows.Forms.TextBox();
            this.textBoxHullBattT2 = new System.Windows.Forms.TextBox();
            this.textBoxElecBattV2 = new System.Windows.Forms.TextBox();
            this.textBoxComError2 = new System.Windows.Forms.TextBox();
            this.textBoxHullBattV2 = new System.Windows.Forms.TextBox();
            this.textBoxBMSComm = new System.Windows.Forms.TextBox();
            this.textBoxP2Volt = new System.Windows.Forms.TextBox();
            this.textBoxP1Volt = new System.Windows.Forms.TextBox();
            this.textBoxGenTemp = new System.Windows.Forms.TextBox();
            this.textBoxB2 = new System.Windows.Forms.TextBox();
            this.textBoxElecBattT = new System.Windows.Forms.TextBox();
            this.textBoxB1 = new System.Windows.Forms.TextBox();
            this.textBoxHullBattT = new System.Windows.Forms.TextBox();
            this.textBoxElecBattV = new System.Windows.Forms.TextBox();
            this.textBoxComError = new System.Windows.Forms.TextBox();
            this.textBoxHullBattV = new System.Windows.Forms.TextBox();
            this.textBox26volt2 = new System.Windows.Forms.TextBox();
            this.textBox26volt = new System.Windows.Forms.TextBox();
            this.label38 = new System.Windows.Forms.Label();
            this.textBoxB2Voltage2 = new System.Windows.Forms.TextBox();
            this.label39 = new System.Windows.Forms.Label();
            this.label40 = new System.Windows.Forms.Label();
            this.textBoxB2Voltage = new System.Windows.Forms.TextBox();
            this.label44 = new System.Windows.Forms.Label();
            this.textBoxPhase2V2 = new System.Windows.Forms.TextBox();
            this.label45 = new System.Windows.Forms.Label();
            this.label46 = new System.Windows.Forms.Label();
            this.textBoxPhase2V = new System.Windows.Forms.TextBox();
            this.label47 = new System.Windows.Forms.Label();
            this.textBoxPhase1V2 = new System.Windows.Forms.TextBox();
            this.label48 = new System.Windows.Forms.Label();
            this.label49 = new System.Windows.Forms.Label();
            this.textBoxPhase1V = new System.Windows.Forms.TextBox();
            this.label41 = new System.Windows.Forms.Label();
            this.textBoxElectronicsBatteryV2 = new System.Windows.Forms.TextBox();
            this.label42 = new System.Windows.Forms.Label();
            this.label43 = new System.Windows.Forms.Label();
            this.textBoxElectronicsBatteryV = new System.Windows.Forms.TextBox();
            this.label50 = new System.Windows.Forms.Label();
            this.numericUpDownSetV = new System.Windows.Forms.NumericUpDown();
            this.labelSetPointTemp2 = new System.Windows.Forms.Label();
            this.textBoxSetPointTemp2 = new System.Windows.Forms.TextBox();
            this.label54 = new System.Windows.Forms.Label();
            this.labelSetPointTemp = new System.Windows.Forms.Label();
            this.textBoxSetPointTemp = new System.Windows.Forms.TextBox();
            this.labelBattery2Temp2 = new System.Windows.Forms.Label();
            this.textBoxElectronicsBattTemp2 = new System.Windows.Forms.TextBox();
            this.label57 = new System.Windows.Forms.Label();
            this.labelBattery2Temp = new System.Windows.Forms.Label();
            this.textBoxElectronicsBattTemp = new System.Windows.Forms.TextBox();
            this.checkBoxSetPoint = new System.Windows.Forms.CheckBox();
            this.label51 = new System.Windows.Forms.Label();
            this.textBoxGenStatus2 = new System.Windows.Forms.TextBox();
            this.label52 = new System.Windows.Forms.Label();
            this.textBoxGenStatus = new System.Windows.Forms.TextBox();
            this.label53 = new System.Windows.Forms.Label();
            this.timerSetPoint = new System.Windows.Forms.Timer(this.components);
            this.hBarFieldControl2 = new ctlGauge.hBar();
            this.hBarFieldControl = new ctlGauge.hBar();
            this.label55 = new System.Windows.Forms.Label();
            this.textBoxFieldControl2 = new System.Windows.Forms.TextBox();
            this.label56 = new System.Windows.Forms.Label();
            this.label58 = new System.Windows.Forms.Label();
            this.textBoxFieldControl = new System.Windows.Forms.TextBox();
            this.checkBoxFieldSet = new System.Windows.Forms.CheckBox();
            this.label59 = new System.Windows.Forms.Label();
            this.numericUpDownFieldSetPoint = new System.Windows.Forms.NumericUpDown();
            this.label60 = new System.Windows.Forms.Label();
            this.numericUpDownFieldSetPoint2 = new System.Windows.Forms.NumericUpDown();
            this.checkBoxFieldSet2 = new System.Windows.Forms.CheckBox();
            this.label37 = new System.Windows.Forms.Label();
            this.textBoxLEDStatus2 = new System.Windows.Forms.TextBox();
            this.label36 = new System.Windows.Forms.Label();
            this.textBoxLEDStatus = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.timerFieldSet = new System.Windows.Forms.Timer(this.components);
            this.timerFieldSet2 = new System.Windows.Forms.Timer(this.components);
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.textBoxMessageCount2 = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.textBoxMessageCount = new System.Windows.Forms.TextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.textBoxSessionTime = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.textBoxStartTime = new System.Windows.Forms.TextBox();
            this.buttonMsgFilter = new System.Windows.Forms.Button();
            this.textBoxNetLoad = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.buttonOvcoReset2 = new System.Windows.Forms.Button();
            this.buttonOvcoReset1 = new System.Windows.Forms.Button();
            this.statusStrip1.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBoxInfo.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.hBarRPM);
            this.groupBox5.Controls.Add(this.pictureBox3);
            this.groupBox5.Controls.Add(this.label5);
            this.groupBox5.Controls.Add(this.label6);
            this.groupBox5.Controls.Add(this.textBoxAlternatorSpeed);
            this.groupBox5.Location = new System.Drawing.Point(12, 12);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(570, 118);
            this.groupBox5.TabIndex = 0;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Speed:";
            // 
            // hBarRPM
            // 
            this.hBarRPM.Location = new System.Drawing.Point(10, 24);
            this.hBarRPM.Name = "hBarRPM";
            this.hBarRPM.Size = new System.Drawing.Size(130, 22);
            this.hBarRPM.TabIndex = 1;
            this.hBarRPM.BackColor = System.Drawing.Color.Black;
            this.hBarRPM.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.hBarRPM.hBackgroundColor = System.Drawing.Color.Black;
            this.hBarRPM.hBarColor = System.Drawing.Color.LimeGreen;
            this.hBarRPM.Maximum = 10000;
            this.hBarRPM.Minimum = 0;
            this.hBarRPM.Value = 0;
            // 
            // pictureBox3
            // 
            this.pictureBox3.Location = new System.Drawing.Point(148, 24);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(24, 24);
            this.pictureBox3.TabIndex = 2;
            this.pictureBox3.Image = global::TalraLix.Properties.Resources.GreyLED;
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox3.TabStop = false;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(10, 54);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(150, 22);
            this.label5.TabIndex = 3;
            this.label5.Text = "Alternator Speed:";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(10, 82);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(150, 22);
            this.label6.TabIndex = 4;
            this.label6.Text = "Alternator, RPM:";
            // 
            // textBoxAlternatorSpeed
            // 
            this.textBoxAlternatorSpeed.Location = new System.Drawing.Point(168, 82);
            this.textBoxAlternatorSpeed.Name = "textBoxAlternatorSpeed";
            this.textBoxAlternatorSpeed.Size = new System.Drawing.Size(100, 22);
            this.textBoxAlternatorSpeed.TabIndex = 5;
            this.textBoxAlternatorSpeed.ReadOnly = true;
            this.textBoxAlternatorSpeed.Text = "n/a";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.pictureBox2);
            this.groupBox4.Controls.Add(this.label3);
            this.groupBox4.Controls.Add(this.label4);
            this.groupBox4.Controls.Add(this.textBoxUtilityBatteryV);
            this.groupBox4.Controls.Add(this.label2);
            this.groupBox4.Controls.Add(this.label1);
            this.groupBox4.Controls.Add(this.textBoxB1Voltage);
            this.groupBox4.Location = new System.Drawing.Point(590, 12);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(570, 174);
            this.groupBox4.TabIndex = 6;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Voltage:";
            // 
            // pictureBox2
            // 
            this.pictureBox2.Location = new System.Drawing.Point(10, 24);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(24, 24);
            this.pictureBox2.TabIndex = 7;
            this.pictureBox2.Image = global::TalraLix.Properties.Resources.GreyLED;
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox2.TabStop = false;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(10, 54);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(150, 22);
            this.label3.TabIndex = 8;
            this.label3.Text = "Utility Battery V:";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(10, 82);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(150, 22);
            this.label4.TabIndex = 9;
            this.label4.Text = "Battery:";
            // 
            // textBoxUtilityBatteryV
            // 
            this.textBoxUtilityBatteryV.Location = new System.Drawing.Point(168, 82);
            this.textBoxUtilityBatteryV.Name = "textBoxUtilityBatteryV";
            this.textBoxUtilityBatteryV.Size = new System.Drawing.Size(100, 22);
            this.textBoxUtilityBatteryV.TabIndex = 10;
            this.textBoxUtilityBatteryV.ReadOnly = true;
            this.textBoxUtilityBatteryV.Text = "n/a";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(10, 110);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(150, 22);
            this.label2.TabIndex = 11;
            this.label2.Text = "B1 Voltage:";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(10, 138);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(150, 22);
            this.label1.TabIndex = 12;
            this.label1.Text = "Alternator:";
            // 
            // textBoxB1Voltage
            // 
            this.textBoxB1Voltage.Location = new System.Drawing.Point(168, 138);
            this.textBoxB1Voltage.Name = "textBoxB1Voltage";
            this.textBoxB1Voltage.Size = new System.Drawing.Size(100, 22);
            this.textBoxB1Voltage.TabIndex = 13;
            this.textBoxB1Voltage.ReadOnly = true;
            this.textBoxB1Voltage.Text = "n/a";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label9);
            this.groupBox3.Controls.Add(this.labelAlternatorTemp);
            this.groupBox3.Controls.Add(this.textBoxAlternatorTemperature);
            this.groupBox3.Controls.Add(this.radioButtonC);
            this.groupBox3.Controls.Add(this.radioButtonF);
            this.groupBox3.Controls.Add(this.pictureBox1);
            this.groupBox3.Controls.Add(this.labelBatteryTemperature);
            this.groupBox3.Controls.Add(this.label11);
            this.groupBox3.Controls.Add(this.labelBatteryTemp);
            this.groupBox3.Controls.Add(this.labelRegulatorTemp);
            this.groupBox3.Controls.Add(this.textBoxUtilityBattTemp);
            this.groupBox3.Controls.Add(this.textBoxRegulatorTemperature);
            this.groupBox3.Location = new System.Drawing.Point(12, 140);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(570, 202);
            this.groupBox3.TabIndex = 14;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Temperature:";
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(10, 24);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(150, 22);
            this.label9.TabIndex = 15;
            this.label9.Text = "Alternator:";
            // 
            // labelAlternatorTemp
            // 
            this.labelAlternatorTemp.Location = new System.Drawing.Point(10, 52);
            this.labelAlternatorTemp.Name = "labelAlternatorTemp";
            this.labelAlternatorTemp.Size = new System.Drawing.Size(150, 22);
            this.labelAlternatorTemp.TabIndex = 16;
            this.labelAlternatorTemp.Text = "Alternator Temp:";
            // 
            // textBoxAlternatorTemperature
            // 
            this.textBoxAlternatorTemperature.Location = new System.Drawing.Point(168, 52);
            this.textBoxAlternatorTemperature.Name = "textBoxAlternatorTemperature";
            this.textBoxAlternatorTemperature.Size = new System.Drawing.Size(100, 22);
            this.textBoxAlternatorTemperature.TabIndex = 17;
            this.textBoxAlternatorTemperature.ReadOnly = true;
            this.textBoxAlternatorTemperature.Text = "n/a";
            // 
            // radioButtonC
            // 
            this.radioButtonC.Location = new System.Drawing.Point(276, 52);
            this.radioButtonC.Name = "radioButtonC";
            this.radioButtonC.Size = new System.Drawing.Size(110, 24);
            this.radioButtonC.TabIndex = 18;
            this.radioButtonC.Text = "Celcius";
            this.radioButtonC.UseVisualStyleBackColor = true;
            this.radioButtonC.Checked = true;
            // 
            // radioButtonF
            // 
            this.radioButtonF.Location = new System.Drawing.Point(394, 52);
            this.radioButtonF.Name = "radioButtonF";
            this.radioButtonF.Size = new System.Drawing.Size(110, 24);
            this.radioButtonF.TabIndex = 19;
            this.radioButtonF.Text = "Farenheit";
            this.radioButtonF.UseVisualStyleBackColor = true;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(512, 52);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(24, 24);
            this.pictureBox1.TabIndex = 20;
            this.pictureBox1.Image = global::TalraLix.Properties.Resources.GreyLED;
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabStop = false;
            // 
            // labelBatteryTemperature
            // 
            this.labelBatteryTemperature.Location = new System.Drawing.Point(10, 82);
            this.labelBatteryTemperature.Name = "labelBatteryTemperature";
            this.labelBatteryTemperature.Size = new System.Drawing.Size(150, 22);
            this.labelBatteryTemperature.TabIndex = 21;
            this.labelBatteryTemperature.Text = "Battery:";
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(10, 110);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(150, 22);
            this.label11.TabIndex = 22;
            this.label11.Text = "Regulator:";
            // 
            // labelBatteryTemp
            // 
            this.labelBatteryTemp.Location = new System.Drawing.Point(10, 138);
            this.labelBatteryTemp.Name = "labelBatteryTemp";
            this.labelBatteryTemp.Size = new System.Drawing.Size(150, 22);
            this.labelBatteryTemp.TabIndex = 23;
            this.labelBatteryTemp.Text = "Battery Temp:";
            // 
            // labelRegulatorTemp
            // 
            this.labelRegulatorTemp.Location = new System.Drawing.Point(10, 166);
            this.labelRegulatorTemp.Name = "labelRegulatorTemp";
            this.labelRegulatorTemp.Size = new System.Drawing.Size(150, 22);
            this.labelRegulatorTemp.TabIndex = 24;
            this.labelRegulatorTemp.Text = "Regulator Temp:";
            // 
            // textBoxUtilityBattTemp
            // 
            this.textBoxUtilityBattTemp.Location = new System.Drawing.Point(168, 166);
            this.textBoxUtilityBattTemp.Name = "textBoxUtilityBattTemp";
            this.textBoxUtilityBattTemp.Size = new System.Drawing.Size(100, 22);
            this.textBoxUtilityBattTemp.TabIndex = 25;
            this.textBoxUtilityBattTemp.ReadOnly = true;
            this.textBoxUtilityBattTemp.Text = "n/a";
            // 
            // textBoxRegulatorTemperature
            // 
            this.textBoxRegulatorTemperature.Location = new System.Drawing.Point(276, 166);
            this.textBoxRegulatorTemperature.Name = "textBoxRegulatorTemperature";
            this.textBoxRegulatorTemperature.Size = new System.Drawing.Size(100, 22);
            this.textBoxRegulatorTemperature.TabIndex = 26;
            this.textBoxRegulatorTemperature.ReadOnly = true;
            this.textBoxRegulatorTemperature.Text = "n/a";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.textBoxWarningLight);
            this.groupBox2.Controls.Add(this.textBoxData);
            this.groupBox2.Controls.Add(this.textBoxOVCO);
            this.groupBox2.Controls.Add(this.textBoxSpin);
            this.groupBox2.Controls.Add(this.textBoxSoftStart);
            this.groupBox2.Location = new System.Drawing.Point(590, 196);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(570, 60);
            this.groupBox2.TabIndex = 27;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Flags:";
            // 
            // textBoxWarningLight
            // 
            this.textBoxWarningLight.Location = new System.Drawing.Point(10, 24);
            this.textBoxWarningLight.Name = "textBoxWarningLight";
            this.textBoxWarningLight.Size = new System.Drawing.Size(100, 22);
            this.textBoxWarningLight.TabIndex = 28;
            this.textBoxWarningLight.ReadOnly = true;
            this.textBoxWarningLight.Text = "n/a";
            // 
            // textBoxData
            // 
            this.textBoxData.Location = new System.Drawing.Point(118, 24);
            this.textBoxData.Name = "textBoxData";
            this.textBoxData.Size = new System.Drawing.Size(100, 22);
            this.textBoxData.TabIndex = 29;
            this.textBoxData.ReadOnly = true;
            this.textBoxData.Text = "n/a";
            // 
            // textBoxOVCO
            // 
            this.textBoxOVCO.Location = new System.Drawing.Point(226, 24);
            this.textBoxOVCO.Name = "textBoxOVCO";
            this.textBoxOVCO.Size = new System.Drawing.Size(100, 22);
            this.textBoxOVCO.TabIndex = 30;
            this.textBoxOVCO.ReadOnly = true;
            this.textBoxOVCO.Text = "n/a";
            // 
            // textBoxSpin
            // 
            this.textBoxSpin.Location = new System.Drawing.Point(334, 24);
            this.textBoxSpin.Name = "textBoxSpin";
            this.textBoxSpin.Size = new System.Drawing.Size(100, 22);
            this.textBoxSpin.TabIndex = 31;
            this.textBoxSpin.ReadOnly = true;
            this.textBoxSpin.Text = "n/a";
            // 
            // textBoxSoftStart
            // 
            this.textBoxSoftStart.Location = new System.Drawing.Point(442, 24);
            this.textBoxSoftStart.Name = "textBoxSoftStart";
            this.textBoxSoftStart.Size = new System.Drawing.Size(100, 22);
            this.textBoxSoftStart.TabIndex = 32;
            this.textBoxSoftStart.ReadOnly = true;
            this.textBoxSoftStart.Text = "n/a";
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.label13);
            this.groupBox8.Controls.Add(this.hBarField);
            this.groupBox8.Controls.Add(this.label10);
            this.groupBox8.Controls.Add(this.textBoxPercentField);
            this.groupBox8.Controls.Add(this.label16);
            this.groupBox8.Controls.Add(this.label17);
            this.groupBox8.Controls.Add(this.textBoxSetPoint);
            this.groupBox8.Location = new System.Drawing.Point(590, 266);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(570, 144);
            this.groupBox8.TabIndex = 33;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "13";
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(10, 24);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(150, 22);
            this.label13.TabIndex = 34;
            this.label13.Text = "Field, %:";
            // 
            // hBarField
            // 
            this.hBarField.Location = new System.Drawing.Point(168, 24);
            this.hBarField.Name = "hBarField";
            this.hBarField.Size = new System.Drawing.Size(130, 22);
            this.hBarField.TabIndex = 35;
            this.hBarField.BackColor = System.Drawing.Color.Black;
            this.hBarField.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.hBarField.hBackgroundColor = System.Drawing.Color.Black;
            this.hBarField.hBarColor = System.Drawing.Color.LimeGreen;
            this.hBarField.Maximum = 100;
            this.hBarField.Minimum = 0;
            this.hBarField.Value = 0;
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(10, 52);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(150, 22);
            this.label10.TabIndex = 36;
            this.label10.Text = "Percent Field:";
            // 
            // textBoxPercentField
            // 
            this.textBoxPercentField.Location = new System.Drawing.Point(168, 52);
            this.textBoxPercentField.Name = "textBoxPercentField";
            this.textBoxPercentField.Size = new System.Drawing.Size(100, 22);
            this.textBoxPercentField.TabIndex = 37;
            this.textBoxPercentField.ReadOnly = true;
            this.textBoxPercentField.Text = "n/a";
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(10, 80);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(150, 22);
            this.label16.TabIndex = 38;
            this.label16.Text = "Set Point:";
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(10, 108);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(150, 22);
            this.label17.TabIndex = 39;
            this.label17.Text = "Set Point:";
            // 
            // textBoxSetPoint
            // 
            this.textBoxSetPoint.Location = new System.Drawing.Point(168, 108);
            this.textBoxSetPoint.Name = "textBoxSetPoint";
            this.textBoxSetPoint.Size = new System.Drawing.Size(100, 22);
            this.textBoxSetPoint.TabIndex = 40;
            this.textBoxSetPoint.ReadOnly = true;
            this.textBoxSetPoint.Text = "n/a";
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.buttonDLR);
            this.groupBox7.Location = new System.Drawing.Point(12, 352);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(570, 68);
            this.groupBox7.TabIndex = 41;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Controls:";
            // 
            // buttonDLR
            // 
            this.buttonDLR.Location = new System.Drawing.Point(10, 24);
            this.buttonDLR.Name = "buttonDLR";
            this.buttonDLR.Size = new System.Drawing.Size(160, 30);
            this.buttonDLR.TabIndex = 42;
            this.buttonDLR.Text = "Request Data Log";
            this.buttonDLR.UseVisualStyleBackColor = true;
            // 
            // groupBoxInfo
            // 
            this.groupBoxInfo.Controls.Add(this.richTextBoxStatus);
            this.groupBoxInfo.Controls.Add(this.textBoxTransistorFailure1);
            this.groupBoxInfo.Controls.Add(this.buttonSnap);
            this.groupBoxInfo.Controls.Add(this.buttonGraph);
            this.groupBoxInfo.Controls.Add(this.label20);
            this.groupBoxInfo.Controls.Add(this.textBoxSoftwareVersion);
            this.groupBoxInfo.Controls.Add(this.label18);
            this.groupBoxInfo.Controls.Add(this.textBoxOVCOCounter);
            this.groupBoxInfo.Controls.Add(this.label19);
            this.groupBoxInfo.Controls.Add(this.textBoxHourMeter);
            this.groupBoxInfo.Controls.Add(this.buttonAddComment);
            this.groupBoxInfo.Controls.Add(this.hBarRPM2);
            this.groupBoxInfo.Controls.Add(this.label8);
            this.groupBoxInfo.Controls.Add(this.textBoxAlternatorSpeed2);
            this.groupBoxInfo.Controls.Add(this.label12);
            this.groupBoxInfo.Controls.Add(this.textBoxSetPoint2);
            this.groupBoxInfo.Controls.Add(this.label14);
            this.groupBoxInfo.Controls.Add(this.textBoxUtilityBatteryV2);
            this.groupBoxInfo.Controls.Add(this.label15);
            this.groupBoxInfo.Controls.Add(this.textBoxB1Voltage2);
            this.groupBoxInfo.Controls.Add(this.labelAlternatorTemp2);
            this.groupBoxInfo.Controls.Add(this.textBoxAlternatorTemperature2);
            this.groupBoxInfo.Controls.Add(this.labelBatteryTemp2);
            this.groupBoxInfo.Controls.Add(this.labelRegulatorTemp2);
            this.groupBoxInfo.Controls.Add(this.textBoxUtilityBattTemp2);
            this.groupBoxInfo.Controls.Add(this.textBoxRegulatorTemperature2);
            this.groupBoxInfo.Controls.Add(this.textBoxTransistorFailure2);
            this.groupBoxInfo.Controls.Add(this.textBoxWarningLight2);
            this.groupBoxInfo.Controls.Add(this.textBoxData2);
            this.groupBoxInfo.Controls.Add(this.textBoxOVCO2);
            this.groupBoxInfo.Controls.Add(this.textBoxSpin2);
            this.groupBoxInfo.Controls.Add(this.textBoxSoftStart2);
            this.groupBoxInfo.Controls.Add(this.hBarField2);
            this.groupBoxInfo.Controls.Add(this.label26);
            this.groupBoxInfo.Controls.Add(this.textBoxPercentField2);
            this.groupBoxInfo.Controls.Add(this.buttonGraph2);
            this.groupBoxInfo.Controls.Add(this.buttonDLR2);
            this.groupBoxInfo.Controls.Add(this.textBoxSoftwareVersion2);
            this.groupBoxInfo.Controls.Add(this.textBoxOVCOCounter2);
            this.groupBoxInfo.Controls.Add(this.textBoxHourMeter2);
            this.groupBoxInfo.Controls.Add(this.labelDevice1);
            this.groupBoxInfo.Controls.Add(this.labelDevice2);
            this.groupBoxInfo.Controls.Add(this.label35);
            this.groupBoxInfo.Controls.Add(this.label34);
            this.groupBoxInfo.Controls.Add(this.label33);
            this.groupBoxInfo.Controls.Add(this.label32);
            this.groupBoxInfo.Controls.Add(this.label31);
            this.groupBoxInfo.Controls.Add(this.label30);
            this.groupBoxInfo.Controls.Add(this.textBoxP2Volt2);
            this.groupBoxInfo.Controls.Add(this.textBoxBMSComm2);
            this.groupBoxInfo.Controls.Add(this.textBoxP1Volt2);
            this.groupBoxInfo.Controls.Add(this.textBoxGenTemp2);
            this.groupBoxInfo.Controls.Add(this.textBoxB22);
            this.groupBoxInfo.Controls.Add(this.textBoxElecBattT2);
            this.groupBoxInfo.Controls.Add(this.textBoxB12);
            this.groupBoxInfo.Controls.Add(this.textBoxHullBattT2);
            this.groupBoxInfo.Controls.Add(this.textBoxElecBattV2);
            this.groupBoxInfo.Controls.Add(this.textBoxComError2);
            this.groupBoxInfo.Controls.Add(this.textBoxHullBattV2);
            this.groupBoxInfo.Controls.Add(this.textBoxBMSComm);
            this.groupBoxInfo.Controls.Add(this.textBoxP2Volt);
            this.groupBoxInfo.Controls.Add(this.textBoxP1Volt);
            this.groupBoxInfo.Controls.Add(this.textBoxGenTemp);
            this.groupBoxInfo.Controls.Add(this.textBoxB2);
            this.groupBoxInfo.Controls.Add(this.textBoxElecBattT);
            this.groupBoxInfo.Controls.Add(this.textBoxB1);
            this.groupBoxInfo.Controls.Add(this.textBoxHullBattT);
            this.groupBoxInfo.Controls.Add(this.textBoxElecBattV);
            this.groupBoxInfo.Controls.Add(this.textBoxComError);
            this.groupBoxInfo.Controls.Add(this.textBoxHullBattV);
            this.groupBoxInfo.Controls.Add(this.textBox26volt2);
            this.groupBoxInfo.Controls.Add(this.textBox26volt);
            this.groupBoxInfo.Controls.Add(this.label38);
            this.groupBoxInfo.Controls.Add(this.textBoxB2Voltage2);
            this.groupBoxInfo.Controls.Add(this.label39);
            this.groupBoxInfo.Controls.Add(this.label40);
            this.groupBoxInfo.Controls.Add(this.textBoxB2Voltage);
            this.groupBoxInfo.Controls.Add(this.label44);
            this.groupBoxInfo.Controls.Add(this.textBoxPhase2V2);
            this.groupBoxInfo.Controls.Add(this.label45);
            this.groupBoxInfo.Controls.Add(this.label46);
            this.groupBoxInfo.Controls.Add(this.textBoxPhase2V);
            this.groupBoxInfo.Controls.Add(this.label47);
            this.groupBoxInfo.Controls.Add(this.textBoxPhase1V2);
            this.groupBoxInfo.Controls.Add(this.label48);
            this.groupBoxInfo.Controls.Add(this.label49);
            this.groupBoxInfo.Controls.Add(this.textBoxPhase1V);
            this.groupBoxInfo.Controls.Add(this.label41);
            this.groupBoxInfo.Controls.Add(this.textBoxElectronicsBatteryV2);
            this.groupBoxInfo.Controls.Add(this.label42);
            this.groupBoxInfo.Controls.Add(this.label43);
            this.groupBoxInfo.Controls.Add(this.textBoxElectronicsBatteryV);
            this.groupBoxInfo.Controls.Add(this.label50);
            this.groupBoxInfo.Controls.Add(this.numericUpDownSetV);
            this.groupBoxInfo.Controls.Add(this.labelSetPointTemp2);
            this.groupBoxInfo.Controls.Add(this.textBoxSetPointTemp2);
            this.groupBoxInfo.Controls.Add(this.label54);
            this.groupBoxInfo.Controls.Add(this.labelSetPointTemp);
            this.groupBoxInfo.Controls.Add(this.textBoxSetPointTemp);
            this.groupBoxInfo.Controls.Add(this.labelBattery2Temp2);
            this.groupBoxInfo.Controls.Add(this.textBoxElectronicsBattTemp2);
            this.groupBoxInfo.Controls.Add(this.label57);
            this.groupBoxInfo.Controls.Add(this.labelBattery2Temp);
            this.groupBoxInfo.Controls.Add(this.textBoxElectronicsBattTemp);
            this.groupBoxInfo.Controls.Add(this.checkBoxSetPoint);
            this.groupBoxInfo.Controls.Add(this.label51);
            this.groupBoxInfo.Controls.Add(this.textBoxGenStatus2);
            this.groupBoxInfo.Controls.Add(this.label52);
            this.groupBoxInfo.Controls.Add(this.textBoxGenStatus);
            this.groupBoxInfo.Controls.Add(this.label53);
            this.groupBoxInfo.Controls.Add(this.hBarFieldControl2);
            this.groupBoxInfo.Controls.Add(this.hBarFieldControl);
            this.groupBoxInfo.Controls.Add(this.label55);
            this.groupBoxInfo.Controls.Add(this.textBoxFieldControl2);
            this.groupBoxInfo.Controls.Add(this.label56);
            this.groupBoxInfo.Controls.Add(this.label58);
            this.groupBoxInfo.Controls.Add(this.textBoxFieldControl);
            this.groupBoxInfo.Controls.Add(this.checkBoxFieldSet);
            this.groupBoxInfo.Controls.Add(this.label59);
            this.groupBoxInfo.Controls.Add(this.numericUpDownFieldSetPoint);
            this.groupBoxInfo.Controls.Add(this.label60);
            this.groupBoxInfo.Controls.Add(this.numericUpDownFieldSetPoint2);
            this.groupBoxInfo.Controls.Add(this.checkBoxFieldSet2);
            this.groupBoxInfo.Controls.Add(this.label37);
            this.groupBoxInfo.Controls.Add(this.textBoxLEDStatus2);
            this.groupBoxInfo.Controls.Add(this.label36);
            this.groupBoxInfo.Controls.Add(this.textBoxLEDStatus);
            this.groupBoxInfo.Controls.Add(this.label24);
            this.groupBoxInfo.Location = new System.Drawing.Point(590, 420);
            this.groupBoxInfo.Name = "groupBoxInfo";
            this.groupBoxInfo.Size = new System.Drawing.Size(570, 1868);
            this.groupBoxInfo.TabIndex = 43;
            this.groupBoxInfo.TabStop = false;
            this.groupBoxInfo.Text = "Information:";
            // 
            // richTextBoxStatus
            // 
            this.richTextBoxStatus.Location = new System.Drawing.Point(10, 24);
            this.richTextBoxStatus.Name = "richTextBoxStatus";
            this.richTextBoxStatus.Size = new System.Drawing.Size(540, 140);
            this.richTextBoxStatus.TabIndex = 44;
            this.richTextBoxStatus.Text = "";
            // 
            // textBoxTransistorFailure1
            // 
            this.textBoxTransistorFailure1.Location = new System.Drawing.Point(10, 170);
            this.textBoxTransistorFailure1.Name = "textBoxTransistorFailure1";
            this.textBoxTransistorFailure1.Size = new System.Drawing.Size(100, 22);
            this.textBoxTransistorFailure1.TabIndex = 45;
            this.textBoxTransistorFailure1.ReadOnly = true;
            this.textBoxTransistorFailure1.Text = "n/a";
            // 
            // buttonSnap
            // 
            this.buttonSnap.Location = new System.Drawing.Point(118, 170);
            this.buttonSnap.Name = "buttonSnap";
            this.buttonSnap.Size = new System.Drawing.Size(160, 30);
            this.buttonSnap.TabIndex = 46;
            this.buttonSnap.Text = "Screen Snapshot";
            this.buttonSnap.UseVisualStyleBackColor = true;
            // 
            // buttonGraph
            // 
            this.buttonGraph.Location = new System.Drawing.Point(286, 170);
            this.buttonGraph.Name = "buttonGraph";
            this.buttonGraph.Size = new System.Drawing.Size(160, 30);
            this.buttonGraph.TabIndex = 47;
            this.buttonGraph.Text = "Graph";
            this.buttonGraph.UseVisualStyleBackColor = true;
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(10, 206);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(150, 22);
            this.label20.TabIndex = 48;
            this.label20.Text = "Software Ver:";
            // 
            // textBoxSoftwareVersion
            // 
            this.textBoxSoftwareVersion.Location = new System.Drawing.Point(168, 206);
            this.textBoxSoftwareVersion.Name = "textBoxSoftwareVersion";
            this.textBoxSoftwareVersion.Size = new System.Drawing.Size(100, 22);
            this.textBoxSoftwareVersion.TabIndex = 49;
            this.textBoxSoftwareVersion.ReadOnly = true;
            this.textBoxSoftwareVersion.Text = "n/a";
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(10, 234);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(150, 22);
            this.label18.TabIndex = 50;
            this.label18.Text = "LEADER";
            // 
            // textBoxOVCOCounter
            // 
            this.textBoxOVCOCounter.Location = new System.Drawing.Point(168, 234);
            this.textBoxOVCOCounter.Name = "textBoxOVCOCounter";
            this.textBoxOVCOCounter.Size = new System.Drawing.Size(100, 22);
            this.textBoxOVCOCounter.TabIndex = 51;
            this.textBoxOVCOCounter.ReadOnly = true;
            this.textBoxOVCOCounter.Text = "n/a";
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(10, 262);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(150, 22);
            this.label19.TabIndex = 52;
            this.label19.Text = "Rx Messages:";
            // 
            // textBoxHourMeter
            // 
            this.textBoxHourMeter.Location = new System.Drawing.Point(168, 262);
            this.textBoxHourMeter.Name = "textBoxHourMeter";
            this.textBoxHourMeter.Size = new System.Drawing.Size(100, 22);
            this.textBoxHourMeter.TabIndex = 53;
            this.textBoxHourMeter.ReadOnly = true;
            this.textBoxHourMeter.Text = "n/a";
            // 
            // buttonAddComment
            // 
            this.buttonAddComment.Location = new System.Drawing.Point(276, 262);
            this.buttonAddComment.Name = "buttonAddComment";
            this.buttonAddComment.Size = new System.Drawing.Size(160, 30);
            this.buttonAddComment.TabIndex = 54;
            this.buttonAddComment.Text = "Add Comment";
            this.buttonAddComment.UseVisualStyleBackColor = true;
            // 
            // hBarRPM2
            // 
            this.hBarRPM2.Location = new System.Drawing.Point(10, 298);
            this.hBarRPM2.Name = "hBarRPM2";
            this.hBarRPM2.Size = new System.Drawing.Size(130, 22);
            this.hBarRPM2.TabIndex = 55;
            this.hBarRPM2.BackColor = System.Drawing.Color.Black;
            this.hBarRPM2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.hBarRPM2.hBackgroundColor = System.Drawing.Color.Black;
            this.hBarRPM2.hBarColor = System.Drawing.Color.LimeGreen;
            this.hBarRPM2.Maximum = 10000;
            this.hBarRPM2.Minimum = 0;
            this.hBarRPM2.Value = 0;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(10, 326);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(150, 22);
            this.label8.TabIndex = 56;
            this.label8.Text = "Alternator Speed 2:";
            // 
            // textBoxAlternatorSpeed2
            // 
            this.textBoxAlternatorSpeed2.Location = new System.Drawing.Point(168, 326);
            this.textBoxAlternatorSpeed2.Name = "textBoxAlternatorSpeed2";
            this.textBoxAlternatorSpeed2.Size = new System.Drawing.Size(100, 22);
            this.textBoxAlternatorSpeed2.TabIndex = 57;
            this.textBoxAlternatorSpeed2.ReadOnly = true;
            this.textBoxAlternatorSpeed2.Text = "n/a";
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(10, 354);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(150, 22);
            this.label12.TabIndex = 58;
            this.label12.Text = "Set Point 2:";
            // 
            // textBoxSetPoint2
            // 
            this.textBoxSetPoint2.Location = new System.Drawing.Point(168, 354);
            this.textBoxSetPoint2.Name = "textBoxSetPoint2";
            this.textBoxSetPoint2.Size = new System.Drawing.Size(100, 22);
            this.textBoxSetPoint2.TabIndex = 59;
            this.textBoxSetPoint2.ReadOnly = true;
            this.textBoxSetPoint2.Text = "n/a";
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(10, 382);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(150, 22);
            this.label14.TabIndex = 60;
            this.label14.Text = "Utility Battery V 2:";
            // 
            // textBoxUtilityBatteryV2
            // 
            this.textBoxUtilityBatteryV2.Location = new System.Drawing.Point(168, 382);
            this.textBoxUtilityBatteryV2.Name = "textBoxUtilityBatteryV2";
            this.textBoxUtilityBatteryV2.Size = new System.Drawing.Size(100, 22);
            this.textBoxUtilityBatteryV2.TabIndex = 61;
            this.textBoxUtilityBatteryV2.ReadOnly = true;
            this.textBoxUtilityBatteryV2.Text = "n/a";
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(10, 410);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(150, 22);
            this.label15.TabIndex = 62;
            this.label15.Text = "B1 Voltage 2:";
            // 
            // textBoxB1Voltage2
            // 
            this.textBoxB1Voltage2.Location = new System.Drawing.Point(168, 410);
            this.textBoxB1Voltage2.Name = "textBoxB1Voltage2";
            this.textBoxB1Voltage2.Size = new System.Drawing.Size(100, 22);
            this.textBoxB1Voltage2.TabIndex = 63;
            this.textBoxB1Voltage2.ReadOnly = true;
            this.textBoxB1Voltage2.Text = "n/a";
            // 
            // labelAlternatorTemp2
            // 
            this.labelAlternatorTemp2.Location = new System.Drawing.Point(10, 438);
            this.labelAlternatorTemp2.Name = "labelAlternatorTemp2";
            this.labelAlternatorTemp2.Size = new System.Drawing.Size(150, 22);
            this.labelAlternatorTemp2.TabIndex = 64;
            this.labelAlternatorTemp2.Text = "Alternator Temp 2:";
            // 
            // textBoxAlternatorTemperature2
            // 
            this.textBoxAlternatorTemperature2.Location = new System.Drawing.Point(168, 438);
            this.textBoxAlternatorTemperature2.Name = "textBoxAlternatorTemperature2";
            this.textBoxAlternatorTemperature2.Size = new System.Drawing.Size(100, 22);
            this.textBoxAlternatorTemperature2.TabIndex = 65;
            this.textBoxAlternatorTemperature2.ReadOnly = true;
            this.textBoxAlternatorTemperature2.Text = "n/a";
            // 
            // labelBatteryTemp2
            // 
            this.labelBatteryTemp2.Location = new System.Drawing.Point(10, 466);
            this.labelBatteryTemp2.Name = "labelBatteryTemp2";
            this.labelBatteryTemp2.Size = new System.Drawing.Size(150, 22);
            this.labelBatteryTemp2.TabIndex = 66;
            this.labelBatteryTemp2.Text = "Battery Temp 2:";
            // 
            // labelRegulatorTemp2
            // 
            this.labelRegulatorTemp2.Location = new System.Drawing.Point(10, 494);
            this.labelRegulatorTemp2.Name = "labelRegulatorTemp2";
            this.labelRegulatorTemp2.Size = new System.Drawing.Size(150, 22);
            this.labelRegulatorTemp2.TabIndex = 67;
            this.labelRegulatorTemp2.Text = "Regulator Temp 2:";
            // 
            // textBoxUtilityBattTemp2
            // 
            this.textBoxUtilityBattTemp2.Location = new System.Drawing.Point(168, 494);
            this.textBoxUtilityBattTemp2.Name = "textBoxUtilityBattTemp2";
            this.textBoxUtilityBattTemp2.Size = new System.Drawing.Size(100, 22);
            this.textBoxUtilityBattTemp2.TabIndex = 68;
            this.textBoxUtilityBattTemp2.ReadOnly = true;
            this.textBoxUtilityBattTemp2.Text = "n/a";
            // 
            // textBoxRegulatorTemperature2
            // 
            this.textBoxRegulatorTemperature2.Location = new System.Drawing.Point(276, 494);
            this.textBoxRegulatorTemperature2.Name = "textBoxRegulatorTemperature2";
            this.textBoxRegulatorTemperature2.Size = new System.Drawing.Size(100, 22);
            this.textBoxRegulatorTemperature2.TabIndex = 69;
            this.textBoxRegulatorTemperature2.ReadOnly = true;
            this.textBoxRegulatorTemperature2.Text = "n/a";
            // 
            // textBoxTransistorFailure2
            // 
            this.textBoxTransistorFailure2.Location = new System.Drawing.Point(384, 494);
            this.textBoxTransistorFailure2.Name = "textBoxTransistorFailure2";
            this.textBoxTransistorFailure2.Size = new System.Drawing.Size(100, 22);
            this.textBoxTransistorFailure2.TabIndex = 70;
            this.textBoxTransistorFailure2.ReadOnly = true;
            this.textBoxTransistorFailure2.Text = "n/a";
            // 
            // textBoxWarningLight2
            // 
            this.textBoxWarningLight2.Location = new System.Drawing.Point(10, 522);
            this.textBoxWarningLight2.Name = "textBoxWarningLight2";
            this.textBoxWarningLight2.Size = new System.Drawing.Size(100, 22);
            this.textBoxWarningLight2.TabIndex = 71;
            this.textBoxWarningLight2.ReadOnly = true;
            this.textBoxWarningLight2.Text = "n/a";
            // 
            // textBoxData2
            // 
            this.textBoxData2.Location = new System.Drawing.Point(118, 522);
            this.textBoxData2.Name = "textBoxData2";
            this.textBoxData2.Size = new System.Drawing.Size(100, 22);
            this.textBoxData2.TabIndex = 72;
            this.textBoxData2.ReadOnly = true;
            this.textBoxData2.Text = "n/a";
            // 
            // textBoxOVCO2
            // 
            this.textBoxOVCO2.Location = new System.Drawing.Point(226, 522);
            this.textBoxOVCO2.Name = "textBoxOVCO2";
            this.textBoxOVCO2.Size = new System.Drawing.Size(100, 22);
            this.textBoxOVCO2.TabIndex = 73;
            this.textBoxOVCO2.ReadOnly = true;
            this.textBoxOVCO2.Text = "n/a";
            // 
            // textBoxSpin2
            // 
            this.textBoxSpin2.Location = new System.Drawing.Point(334, 522);
            this.textBoxSpin2.Name = "textBoxSpin2";
            this.textBoxSpin2.Size = new System.Drawing.Size(100, 22);
            this.textBoxSpin2.TabIndex = 74;
            this.textBoxSpin2.ReadOnly = true;
            this.textBoxSpin2.Text = "n/a";
            // 
            // textBoxSoftStart2
            // 
            this.textBoxSoftStart2.Location = new System.Drawing.Point(442, 522);
            this.textBoxSoftStart2.Name = "textBoxSoftStart2";
            this.textBoxSoftStart2.Size = new System.Drawing.Size(100, 22);
            this.textBoxSoftStart2.TabIndex = 75;
            this.textBoxSoftStart2.ReadOnly = true;
            this.textBoxSoftStart2.Text = "n/a";
            // 
            // hBarField2
            // 
            this.hBarField2.Location = new System.Drawing.Point(10, 550);
            this.hBarField2.Name = "hBarField2";
            this.hBarField2.Size = new System.Drawing.Size(130, 22);
            this.hBarField2.TabIndex = 76;
            this.hBarField2.BackColor = System.Drawing.Color.Black;
            this.hBarField2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.hBarField2.hBackgroundColor = System.Drawing.Color.Black;
            this.hBarField2.hBarColor = System.Drawing.Color.LimeGreen;
            this.hBarField2.Maximum = 100;
            this.hBarField2.Minimum = 0;
            this.hBarField2.Value = 0;
            // 
            // label26
            // 
            this.label26.Location = new System.Drawing.Point(10, 578);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(150, 22);
            this.label26.TabIndex = 77;
            this.label26.Text = "Percent Field 2:";
            // 
            // textBoxPercentField2
            // 
            this.textBoxPercentField2.Location = new System.Drawing.Point(168, 578);
            this.textBoxPercentField2.Name = "textBoxPercentField2";
            this.textBoxPercentField2.Size = new System.Drawing.Size(100, 22);
            this.textBoxPercentField2.TabIndex = 78;
            this.textBoxPercentField2.ReadOnly = true;
            this.textBoxPercentField2.Text = "n/a";
            // 
            // buttonGraph2
            // 
            this.buttonGraph2.Location = new System.Drawing.Point(276, 578);
            this.buttonGraph2.Name = "buttonGraph2";
            this.buttonGraph2.Size = new System.Drawing.Size(160, 30);
            this.buttonGraph2.TabIndex = 79;
            this.buttonGraph2.Text = "Graph";
            this.buttonGraph2.UseVisualStyleBackColor = true;
            // 
            // buttonDLR2
            // 
            this.buttonDLR2.Location = new System.Drawing.Point(10, 614);
            this.buttonDLR2.Name = "buttonDLR2";
            this.buttonDLR2.Size = new System.Drawing.Size(160, 30);
            this.buttonDLR2.TabIndex = 80;
            this.buttonDLR2.Text = "Request Data Log";
            this.buttonDLR2.UseVisualStyleBackColor = true;
            // 
            // textBoxSoftwareVersion2
            // 
            this.textBoxSoftwareVersion2.Location = new System.Drawing.Point(178, 614);
            this.textBoxSoftwareVersion2.Name = "textBoxSoftwareVersion2";
            this.textBoxSoftwareVersion2.Size = new System.Drawing.Size(100, 22);
            this.textBoxSoftwareVersion2.TabIndex = 81;
            this.textBoxSoftwareVersion2.ReadOnly = true;
            this.textBoxSoftwareVersion2.Text = "n/a";
            // 
            // textBoxOVCOCounter2
            // 
            this.textBoxOVCOCounter2.Location = new System.Drawing.Point(286, 614);
            this.textBoxOVCOCounter2.Name = "textBoxOVCOCounter2";
            this.textBoxOVCOCounter2.Size = new System.Drawing.Size(100, 22);
            this.textBoxOVCOCounter2.TabIndex = 82;
            this.textBoxOVCOCounter2.ReadOnly = true;
            this.textBoxOVCOCounter2.Text = "n/a";
            // 
            // textBoxHourMeter2
            // 
            this.textBoxHourMeter2.Location = new System.Drawing.Point(394, 614);
            this.textBoxHourMeter2.Name = "textBoxHourMeter2";
            this.textBoxHourMeter2.Size = new System.Drawing.Size(100, 22);
            this.textBoxHourMeter2.TabIndex = 83;
            this.textBoxHourMeter2.ReadOnly = true;
            this.textBoxHourMeter2.Text = "n/a";
            // 
            // labelDevice1
            // 
            this.labelDevice1.Location = new System.Drawing.Point(10, 650);
            this.labelDevice1.Name = "labelDevice1";
            this.labelDevice1.Size = new System.Drawing.Size(150, 22);
            this.labelDevice1.TabIndex = 84;
            this.labelDevice1.Text = "LEADER";
            // 
            // labelDevice2
            // 
            this.labelDevice2.Location = new System.Drawing.Point(10, 678);
            this.labelDevice2.Name = "labelDevice2";
            this.labelDevice2.Size = new System.Drawing.Size(150, 22);
            this.labelDevice2.TabIndex = 85;
            this.labelDevice2.Text = "FOLLOWER";
            // 
            // label35
            // 
            this.label35.Location = new System.Drawing.Point(10, 706);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(150, 22);
            this.label35.TabIndex = 86;
            this.label35.Text = "P1 Volt 2:";
            // 
            // label34
            // 
            this.label34.Location = new System.Drawing.Point(10, 734);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(150, 22);
            this.label34.TabIndex = 87;
            this.label34.Text = "Gen Temp 2:";
            // 
            // label33
            // 
            this.label33.Location = new System.Drawing.Point(10, 762);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(150, 22);
            this.label33.TabIndex = 88;
            this.label33.Text = "B2 2:";
            // 
            // label32
            // 
            this.label32.Location = new System.Drawing.Point(10, 790);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(150, 22);
            this.label32.TabIndex = 89;
            this.label32.Text = "Elec Batt T 2:";
            // 
            // label31
            // 
            this.label31.Location = new System.Drawing.Point(10, 818);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(150, 22);
            this.label31.TabIndex = 90;
            this.label31.Text = "B1 2:";
            // 
            // label30
            // 
            this.label30.Location = new System.Drawing.Point(10, 846);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(150, 22);
            this.label30.TabIndex = 91;
            this.label30.Text = "Hull Batt T 2:";
            // 
            // textBoxP2Volt2
            // 
            this.textBoxP2Volt2.Location = new System.Drawing.Point(168, 846);
            this.textBoxP2Volt2.Name = "textBoxP2Volt2";
            this.textBoxP2Volt2.Size = new System.Drawing.Size(100, 22);
            this.textBoxP2Volt2.TabIndex = 92;
            this.textBoxP2Volt2.ReadOnly = true;
            this.textBoxP2Volt2.Text = "n/a";
            // 
            // textBoxBMSComm2
            // 
            this.textBoxBMSComm2.Location = new System.Drawing.Point(276, 846);
            this.textBoxBMSComm2.Name = "textBoxBMSComm2";
            this.textBoxBMSComm2.Size = new System.Drawing.Size(100, 22);
            this.textBoxBMSComm2.TabIndex = 93;
            this.textBoxBMSComm2.ReadOnly = true;
            this.textBoxBMSComm2.Text = "n/a";
            // 
            // textBoxP1Volt2
            // 
            this.textBoxP1Volt2.Location = new System.Drawing.Point(384, 846);
            this.textBoxP1Volt2.Name = "textBoxP1Volt2";
            this.textBoxP1Volt2.Size = new System.Drawing.Size(100, 22);
            this.textBoxP1Volt2.TabIndex = 94;
            this.textBoxP1Volt2.ReadOnly = true;
            this.textBoxP1Volt2.Text = "n/a";
            // 
            // textBoxGenTemp2
            // 
            this.textBoxGenTemp2.Location = new System.Drawing.Point(10, 874);
            this.textBoxGenTemp2.Name = "textBoxGenTemp2";
            this.textBoxGenTemp2.Size = new System.Drawing.Size(100, 22);
            this.textBoxGenTemp2.TabIndex = 95;
            this.textBoxGenTemp2.ReadOnly = true;
            this.textBoxGenTemp2.Text = "n/a";
            // 
            // textBoxB22
            // 
            this.textBoxB22.Location = new System.Drawing.Point(118, 874);
            this.textBoxB22.Name = "textBoxB22";
            this.textBoxB22.Size = new System.Drawing.Size(100, 22);
            this.textBoxB22.TabIndex = 96;
            this.textBoxB22.ReadOnly = true;
            this.textBoxB22.Text = "n/a";
            // 
            // textBoxElecBattT2
            // 
            this.textBoxElecBattT2.Location = new System.Drawing.Point(226, 874);
            this.textBoxElecBattT2.Name = "textBoxElecBattT2";
            this.textBoxElecBattT2.Size = new System.Drawing.Size(100, 22);
            this.textBoxElecBattT2.TabIndex = 97;
            this.textBoxElecBattT2.ReadOnly = true;
            this.textBoxElecBattT2.Text = "n/a";
            // 
            // textBoxB12
            // 
            this.textBoxB12.Location = new System.Drawing.Point(334, 874);
            this.textBoxB12.Name = "textBoxB12";
            this.textBoxB12.Size = new System.Drawing.Size(100, 22);
            this.textBoxB12.TabIndex = 98;
            this.textBoxB12.ReadOnly = true;
            this.textBoxB12.Text = "n/a";
            // 
            // textBoxHullBattT2
            // 
            this.textBoxHullBattT2.Location = new System.Drawing.Point(442, 874);
            this.textBoxHullBattT2.Name = "textBoxHullBattT2";
            this.textBoxHullBattT2.Size = new System.Drawing.Size(100, 22);
            this.textBoxHullBattT2.TabIndex = 99;
            this.textBoxHullBattT2.ReadOnly = true;
            this.textBoxHullBattT2.Text = "n/a";
            // 
            // textBoxElecBattV2
            // 
            this.textBoxElecBattV2.Location = new System.Drawing.Point(10, 902);
            this.textBoxElecBattV2.Name = "textBoxElecBattV2";
            this.textBoxElecBattV2.Size = new System.Drawing.Size(100, 22);
            this.textBoxElecBattV2.TabIndex = 100;
            this.textBoxElecBattV2.ReadOnly = true;
            this.textBoxElecBattV2.Text = "n/a";
            // 
            // textBoxComError2
            // 
            this.textBoxComError2.Location = new System.Drawing.Point(118, 902);
            this.textBoxComError2.Name = "textBoxComError2";
            this.textBoxComError2.Size = new System.Drawing.Size(100, 22);
            this.textBoxComError2.TabIndex = 101;
            this.textBoxComError2.ReadOnly = true;
            this.textBoxComError2.Text = "n/a";
            // 
            // textBoxHullBattV2
            // 
            this.textBoxHullBattV2.Location = new System.Drawing.Point(226, 902);
            this.textBoxHullBattV2.Name = "textBoxHullBattV2";
            this.textBoxHullBattV2.Size = new System.Drawing.Size(100, 22);
            this.textBoxHullBattV2.TabIndex = 102;
            this.textBoxHullBattV2.ReadOnly = true;
            this.textBoxHullBattV2.Text = "n/a";
            // 
            // textBoxBMSComm
            // 
            this.textBoxBMSComm.Location = new System.Drawing.Point(334, 902);
            this.textBoxBMSComm.Name = "textBoxBMSComm";
            this.textBoxBMSComm.Size = new System.Drawing.Size(100, 22);
            this.textBoxBMSComm.TabIndex = 103;
            this.textBoxBMSComm.ReadOnly = true;
            this.textBoxBMSComm.Text = "n/a";
            // 
            // textBoxP2Volt
            // 
            this.textBoxP2Volt.Location = new System.Drawing.Point(442, 902);
            this.textBoxP2Volt.Name = "textBoxP2Volt";
            this.textBoxP2Volt.Size = new System.Drawing.Size(100, 22);
            this.textBoxP2Volt.TabIndex = 104;
            this.textBoxP2Volt.ReadOnly = true;
            this.textBoxP2Volt.Text = "n/a";
            // 
            // textBoxP1Volt
            // 
            this.textBoxP1Volt.Location = new System.Drawing.Point(10, 930);
            this.textBoxP1Volt.Name = "textBoxP1Volt";
            this.textBoxP1Volt.Size = new System.Drawing.Size(100, 22);
            this.textBoxP1Volt.TabIndex = 105;
            this.textBoxP1Volt.ReadOnly = true;
            this.textBoxP1Volt.Text = "n/a";
            // 
            // textBoxGenTemp
            // 
            this.textBoxGenTemp.Location = new System.Drawing.Point(118, 930);
            this.textBoxGenTemp.Name = "textBoxGenTemp";
            this.textBoxGenTemp.Size = new System.Drawing.Size(100, 22);
            this.textBoxGenTemp.TabIndex = 106;
            this.textBoxGenTemp.ReadOnly = true;
            this.textBoxGenTemp.Text = "n/a";
            // 
            // textBoxB2
            // 
            this.textBoxB2.Location = new System.Drawing.Point(226, 930);
            this.textBoxB2.Name = "textBoxB2";
            this.textBoxB2.Size = new System.Drawing.Size(100, 22);
            this.textBoxB2.TabIndex = 107;
            this.textBoxB2.ReadOnly = true;
            this.textBoxB2.Text = "n/a";
            // 
            // textBoxElecBattT
            // 
            this.textBoxElecBattT.Location = new System.Drawing.Point(334, 930);
            this.textBoxElecBattT.Name = "textBoxElecBattT";
            this.textBoxElecBattT.Size = new System.Drawing.Size(100, 22);
            this.textBoxElecBattT.TabIndex = 108;
            this.textBoxElecBattT.ReadOnly = true;
            this.textBoxElecBattT.Text = "n/a";
            // 
            // textBoxB1
            // 
            this.textBoxB1.Location = new System.Drawing.Point(442, 930);
            this.textBoxB1.Name = "textBoxB1";
            this.textBoxB1.Size = new System.Drawing.Size(100, 22);
            this.textBoxB1.TabIndex = 109;
            this.textBoxB1.ReadOnly = true;
            this.textBoxB1.Text = "n/a";
            // 
            // textBoxHullBattT
            // 
            this.textBoxHullBattT.Location = new System.Drawing.Point(10, 958);
            this.textBoxHullBattT.Name = "textBoxHullBattT";
            this.textBoxHullBattT.Size = new System.Drawing.Size(100, 22);
            this.textBoxHullBattT.TabIndex = 110;
            this.textBoxHullBattT.ReadOnly = true;
            this.textBoxHullBattT.Text = "n/a";
            // 
            // textBoxElecBattV
            // 
            this.textBoxElecBattV.Location = new System.Drawing.Point(118, 958);
            this.textBoxElecBattV.Name = "textBoxElecBattV";
            this.textBoxElecBattV.Size = new System.Drawing.Size(100, 22);
            this.textBoxElecBattV.TabIndex = 111;
            this.textBoxElecBattV.ReadOnly = true;
            this.textBoxElecBattV.Text = "n/a";
            // 
            // textBoxComError
            // 
            this.textBoxComError.Location = new System.Drawing.Point(226, 958);
            this.textBoxComError.Name = "textBoxComError";
            this.textBoxComError.Size = new System.Drawing.Size(100, 22);
            this.textBoxComError.TabIndex = 112;
            this.textBoxComError.ReadOnly = true;
            this.textBoxComError.Text = "n/a";
            // 
            // textBoxHullBattV
            // 
            this.textBoxHullBattV.Location = new System.Drawing.Point(334, 958);
            this.textBoxHullBattV.Name = "textBoxHullBattV";
            this.textBoxHullBattV.Size = new System.Drawing.Size(100, 22);
            this.textBoxHullBattV.TabIndex = 113;
            this.textBoxHullBattV.ReadOnly = true;
            this.textBoxHullBattV.Text = "n/a";
            // 
            // textBox26volt2
            // 
            this.textBox26volt2.Location = new System.Drawing.Point(442, 958);
            this.textBox26volt2.Name = "textBox26volt2";
            this.textBox26volt2.Size = new System.Drawing.Size(100, 22);
            this.textBox26volt2.TabIndex = 114;
            this.textBox26volt2.ReadOnly = true;
            this.textBox26volt2.Text = "n/a";
            // 
            // textBox26volt
            // 
            this.textBox26volt.Location = new System.Drawing.Point(10, 986);
            this.textBox26volt.Name = "textBox26volt";
            this.textBox26volt.Size = new System.Drawing.Size(100, 22);
            this.textBox26volt.TabIndex = 115;
            this.textBox26volt.ReadOnly = true;
            this.textBox26volt.Text = "n/a";
            // 
            // label38
            // 
            this.label38.Location = new System.Drawing.Point(10, 1014);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(150, 22);
            this.label38.TabIndex = 116;
            this.label38.Text = "CAN Bus Load %";
            // 
            // textBoxB2Voltage2
            // 
            this.textBoxB2Voltage2.Location = new System.Drawing.Point(168, 1014);
            this.textBoxB2Voltage2.Name = "textBoxB2Voltage2";
            this.textBoxB2Voltage2.Size = new System.Drawing.Size(100, 22);
            this.textBoxB2Voltage2.TabIndex = 117;
            this.textBoxB2Voltage2.ReadOnly = true;
            this.textBoxB2Voltage2.Text = "n/a";
            // 
            // label39
            // 
            this.label39.Location = new System.Drawing.Point(10, 1042);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(150, 22);
            this.label39.TabIndex = 118;
            this.label39.Text = "B2 Voltage:";
            // 
            // label40
            // 
            this.label40.Location = new System.Drawing.Point(10, 1070);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(150, 22);
            this.label40.TabIndex = 119;
            this.label40.Text = "Phase2 V 2:";
            // 
            // textBoxB2Voltage
            // 
            this.textBoxB2Voltage.Location = new System.Drawing.Point(168, 1070);
            this.textBoxB2Voltage.Name = "textBoxB2Voltage";
            this.textBoxB2Voltage.Size = new System.Drawing.Size(100, 22);
            this.textBoxB2Voltage.TabIndex = 120;
            this.textBoxB2Voltage.ReadOnly = true;
            this.textBoxB2Voltage.Text = "n/a";
            // 
            // label44
            // 
            this.label44.Location = new System.Drawing.Point(10, 1098);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(150, 22);
            this.label44.TabIndex = 121;
            this.label44.Text = "Phase2 V 2:";
            // 
            // textBoxPhase2V2
            // 
            this.textBoxPhase2V2.Location = new System.Drawing.Point(168, 1098);
            this.textBoxPhase2V2.Name = "textBoxPhase2V2";
            this.textBoxPhase2V2.Size = new System.Drawing.Size(100, 22);
            this.textBoxPhase2V2.TabIndex = 122;
            this.textBoxPhase2V2.ReadOnly = true;
            this.textBoxPhase2V2.Text = "n/a";
            // 
            // label45
            // 
            this.label45.Location = new System.Drawing.Point(10, 1126);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(150, 22);
            this.label45.TabIndex = 123;
            this.label45.Text = "Phase2 V:";
            // 
            // label46
            // 
            this.label46.Location = new System.Drawing.Point(10, 1154);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(150, 22);
            this.label46.TabIndex = 124;
            this.label46.Text = "Phase1 V 2:";
            // 
            // textBoxPhase2V
            // 
            this.textBoxPhase2V.Location = new System.Drawing.Point(168, 1154);
            this.textBoxPhase2V.Name = "textBoxPhase2V";
            this.textBoxPhase2V.Size = new System.Drawing.Size(100, 22);
            this.textBoxPhase2V.TabIndex = 125;
            this.textBoxPhase2V.ReadOnly = true;
            this.textBoxPhase2V.Text = "n/a";
            // 
            // label47
            // 
            this.label47.Location = new System.Drawing.Point(10, 1182);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(150, 22);
            this.label47.TabIndex = 126;
            this.label47.Text = "Phase1 V 2:";
            // 
            // textBoxPhase1V2
            // 
            this.textBoxPhase1V2.Location = new System.Drawing.Point(168, 1182);
            this.textBoxPhase1V2.Name = "textBoxPhase1V2";
            this.textBoxPhase1V2.Size = new System.Drawing.Size(100, 22);
            this.textBoxPhase1V2.TabIndex = 127;
            this.textBoxPhase1V2.ReadOnly = true;
            this.textBoxPhase1V2.Text = "n/a";
            // 
            // label48
            // 
            this.label48.Location = new System.Drawing.Point(10, 1210);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(150, 22);
            this.label48.TabIndex = 128;
            this.label48.Text = "Phase1 V:";
            // 
            // label49
            // 
            this.label49.Location = new System.Drawing.Point(10, 1238);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(150, 22);
            this.label49.TabIndex = 129;
            this.label49.Text = "Electronics Battery V 2:";
            // 
            // textBoxPhase1V
            // 
            this.textBoxPhase1V.Location = new System.Drawing.Point(168, 1238);
            this.textBoxPhase1V.Name = "textBoxPhase1V";
            this.textBoxPhase1V.Size = new System.Drawing.Size(100, 22);
            this.textBoxPhase1V.TabIndex = 130;
            this.textBoxPhase1V.ReadOnly = true;
            this.textBoxPhase1V.Text = "n/a";
            // 
            // label41
            // 
            this.label41.Location = new System.Drawing.Point(10, 1266);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(150, 22);
            this.label41.TabIndex = 131;
            this.label41.Text = "Electronics Battery V 2:";
            // 
            // textBoxElectronicsBatteryV2
            // 
            this.textBoxElectronicsBatteryV2.Location = new System.Drawing.Point(168, 1266);
            this.textBoxElectronicsBatteryV2.Name = "textBoxElectronicsBatteryV2";
            this.textBoxElectronicsBatteryV2.Size = new System.Drawing.Size(100, 22);
            this.textBoxElectronicsBatteryV2.TabIndex = 132;
            this.textBoxElectronicsBatteryV2.ReadOnly = true;
            this.textBoxElectronicsBatteryV2.Text = "n/a";
            // 
            // label42
            // 
            this.label42.Location = new System.Drawing.Point(10, 1294);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(150, 22);
            this.label42.TabIndex = 133;
            this.label42.Text = "Electronics Battery V:";
            // 
            // label43
            // 
            this.label43.Location = new System.Drawing.Point(10, 1322);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(150, 22);
            this.label43.TabIndex = 134;
            this.label43.Text = "Set V:";
            // 
            // textBoxElectronicsBatteryV
            // 
            this.textBoxElectronicsBatteryV.Location = new System.Drawing.Point(168, 1322);
            this.textBoxElectronicsBatteryV.Name = "textBoxElectronicsBatteryV";
            this.textBoxElectronicsBatteryV.Size = new System.Drawing.Size(100, 22);
            this.textBoxElectronicsBatteryV.TabIndex = 135;
            this.textBoxElectronicsBatteryV.ReadOnly = true;
            this.textBoxElectronicsBatteryV.Text = "n/a";
            // 
            // label50
            // 
            this.label50.Location = new System.Drawing.Point(10, 1350);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(150, 22);
            this.label50.TabIndex = 136;
            this.label50.Text = "Set V:";
            // 
            // numericUpDownSetV
            // 
            this.numericUpDownSetV.Location = new System.Drawing.Point(168, 1350);
            this.numericUpDownSetV.Name = "numericUpDownSetV";
            this.numericUpDownSetV.Size = new System.Drawing.Size(80, 22);
            this.numericUpDownSetV.TabIndex = 137;
            this.numericUpDownSetV.DecimalPlaces = 2;
            this.numericUpDownSetV.Increment = new decimal(new int[] { 5, 0, 0, 131072 });
            this.numericUpDownSetV.Maximum = new decimal(new int[] { 40, 0, 0, 0 });
            this.numericUpDownSetV.Value = new decimal(new int[] { 28, 0, 0, 0 });
            this.numericUpDownSetV.Enabled = false;
            // 
            // labelSetPointTemp2
            // 
            this.labelSetPointTemp2.Location = new System.Drawing.Point(10, 1378);
            this.labelSetPointTemp2.Name = "labelSetPointTemp2";
            this.labelSetPointTemp2.Size = new System.Drawing.Size(150, 22);
            this.labelSetPointTemp2.TabIndex = 138;
            this.labelSetPointTemp2.Text = "Set Point Temp 2:";
            // 
            // textBoxSetPointTemp2
            // 
            this.textBoxSetPointTemp2.Location = new System.Drawing.Point(168, 1378);
            this.textBoxSetPointTemp2.Name = "textBoxSetPointTemp2";
            this.textBoxSetPointTemp2.Size = new System.Drawing.Size(100, 22);
            this.textBoxSetPointTemp2.TabIndex = 139;
            this.textBoxSetPointTemp2.ReadOnly = true;
            this.textBoxSetPointTemp2.Text = "n/a";
            // 
            // label54
            // 
            this.label54.Location = new System.Drawing.Point(10, 1406);
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size(150, 22);
            this.label54.TabIndex = 140;
            this.label54.Text = "Set Point Temp:";
            // 
            // labelSetPointTemp
            // 
            this.labelSetPointTemp.Location = new System.Drawing.Point(10, 1434);
            this.labelSetPointTemp.Name = "labelSetPointTemp";
            this.labelSetPointTemp.Size = new System.Drawing.Size(150, 22);
            this.labelSetPointTemp.TabIndex = 141;
            this.labelSetPointTemp.Text = "Set Point Temp:";
            // 
            // textBoxSetPointTemp
            // 
            this.textBoxSetPointTemp.Location = new System.Drawing.Point(168, 1434);
            this.textBoxSetPointTemp.Name = "textBoxSetPointTemp";
            this.textBoxSetPointTemp.Size = new System.Drawing.Size(100, 22);
            this.textBoxSetPointTemp.TabIndex = 142;
            this.textBoxSetPointTemp.ReadOnly = true;
            this.textBoxSetPointTemp.Text = "n/a";
            // 
            // labelBattery2Temp2
            // 
            this.labelBattery2Temp2.Location = new System.Drawing.Point(10, 1462);
            this.labelBattery2Temp2.Name = "labelBattery2Temp2";
            this.labelBattery2Temp2.Size = new System.Drawing.Size(150, 22);
            this.labelBattery2Temp2.TabIndex = 143;
            this.labelBattery2Temp2.Text = "Battery2 Temp 2:";
            // 
            // textBoxElectronicsBattTemp2
            // 
            this.textBoxElectronicsBattTemp2.Location = new System.Drawing.Point(168, 1462);
            this.textBoxElectronicsBattTemp2.Name = "textBoxElectronicsBattTemp2";
            this.textBoxElectronicsBattTemp2.Size = new System.Drawing.Size(100, 22);
            this.textBoxElectronicsBattTemp2.TabIndex = 144;
            this.textBoxElectronicsBattTemp2.ReadOnly = true;
            this.textBoxElectronicsBattTemp2.Text = "n/a";
            // 
            // label57
            // 
            this.label57.Location = new System.Drawing.Point(10, 1490);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(150, 22);
            this.label57.TabIndex = 145;
            this.label57.Text = "Electronics Batt Temp:";
            // 
            // labelBattery2Temp
            // 
            this.labelBattery2Temp.Location = new System.Drawing.Point(10, 1518);
            this.labelBattery2Temp.Name = "labelBattery2Temp";
            this.labelBattery2Temp.Size = new System.Drawing.Size(150, 22);
            this.labelBattery2Temp.TabIndex = 146;
            this.labelBattery2Temp.Text = "Battery2 Temp:";
            // 
            // textBoxElectronicsBattTemp
            // 
            this.textBoxElectronicsBattTemp.Location = new System.Drawing.Point(168, 1518);
            this.textBoxElectronicsBattTemp.Name = "textBoxElectronicsBattTemp";
            this.textBoxElectronicsBattTemp.Size = new System.Drawing.Size(100, 22);
            this.textBoxElectronicsBattTemp.TabIndex = 147;
            this.textBoxElectronicsBattTemp.ReadOnly = true;
            this.textBoxElectronicsBattTemp.Text = "n/a";
            // 
            // checkBoxSetPoint
            // 
            this.checkBoxSetPoint.Location = new System.Drawing.Point(276, 1518);
            this.checkBoxSetPoint.Name = "checkBoxSetPoint";
            this.checkBoxSetPoint.Size = new System.Drawing.Size(150, 24);
            this.checkBoxSetPoint.TabIndex = 148;
            this.checkBoxSetPoint.Text = "Set Point";
            this.checkBoxSetPoint.UseVisualStyleBackColor = true;
            // 
            // label51
            // 
            this.label51.Location = new System.Drawing.Point(10, 1548);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(150, 22);
            this.label51.TabIndex = 149;
            this.label51.Text = "Gen Status 2:";
            // 
            // textBoxGenStatus2
            // 
            this.textBoxGenStatus2.Location = new System.Drawing.Point(168, 1548);
            this.textBoxGenStatus2.Name = "textBoxGenStatus2";
            this.textBoxGenStatus2.Size = new System.Drawing.Size(100, 22);
            this.textBoxGenStatus2.TabIndex = 150;
            this.textBoxGenStatus2.ReadOnly = true;
            this.textBoxGenStatus2.Text = "n/a";
            // 
            // label52
            // 
            this.label52.Location = new System.Drawing.Point(10, 1576);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(150, 22);
            this.label52.TabIndex = 151;
            this.label52.Text = "Gen Status:";
            // 
            // textBoxGenStatus
            // 
            this.textBoxGenStatus.Location = new System.Drawing.Point(168, 1576);
            this.textBoxGenStatus.Name = "textBoxGenStatus";
            this.textBoxGenStatus.Size = new System.Drawing.Size(100, 22);
            this.textBoxGenStatus.TabIndex = 152;
            this.textBoxGenStatus.ReadOnly = true;
            this.textBoxGenStatus.Text = "n/a";
            // 
            // label53
            // 
            this.label53.Location = new System.Drawing.Point(10, 1604);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(150, 22);
            this.label53.TabIndex = 153;
            this.label53.Text = "Field Control 2:";
            // 
            // hBarFieldControl2
            // 
            this.hBarFieldControl2.Location = new System.Drawing.Point(168, 1604);
            this.hBarFieldControl2.Name = "hBarFieldControl2";
            this.hBarFieldControl2.Size = new System.Drawing.Size(130, 22);
            this.hBarFieldControl2.TabIndex = 154;
            this.hBarFieldControl2.BackColor = System.Drawing.Color.Black;
            this.hBarFieldControl2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.hBarFieldControl2.hBackgroundColor = System.Drawing.Color.Black;
            this.hBarFieldControl2.hBarColor = System.Drawing.Color.LimeGreen;
            this.hBarFieldControl2.Maximum = 100;
            this.hBarFieldControl2.Minimum = 0;
            this.hBarFieldControl2.Value = 0;
            // 
            // hBarFieldControl
            // 
            this.hBarFieldControl.Location = new System.Drawing.Point(306, 1604);
            this.hBarFieldControl.Name = "hBarFieldControl";
            this.hBarFieldControl.Size = new System.Drawing.Size(130, 22);
            this.hBarFieldControl.TabIndex = 155;
            this.hBarFieldControl.BackColor = System.Drawing.Color.Black;
            this.hBarFieldControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.hBarFieldControl.hBackgroundColor = System.Drawing.Color.Black;
            this.hBarFieldControl.hBarColor = System.Drawing.Color.LimeGreen;
            this.hBarFieldControl.Maximum = 100;
            this.hBarFieldControl.Minimum = 0;
            this.hBarFieldControl.Value = 0;
            // 
            // label55
            // 
            this.label55.Location = new System.Drawing.Point(10, 1632);
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(150, 22);
            this.label55.TabIndex = 156;
            this.label55.Text = "Field Control 2:";
            // 
            // textBoxFieldControl2
            // 
            this.textBoxFieldControl2.Location = new System.Drawing.Point(168, 1632);
            this.textBoxFieldControl2.Name = "textBoxFieldControl2";
            this.textBoxFieldControl2.Size = new System.Drawing.Size(100, 22);
            this.textBoxFieldControl2.TabIndex = 157;
            this.textBoxFieldControl2.ReadOnly = true;
            this.textBoxFieldControl2.Text = "n/a";
            // 
            // label56
            // 
            this.label56.Location = new System.Drawing.Point(10, 1660);
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(150, 22);
            this.label56.TabIndex = 158;
            this.label56.Text = "Field Control:";
            // 
            // label58
            // 
            this.label58.Location = new System.Drawing.Point(10, 1688);
            this.label58.Name = "label58";
            this.label58.Size = new System.Drawing.Size(150, 22);
            this.label58.TabIndex = 159;
            this.label58.Text = "Field Set:";
            // 
            // textBoxFieldControl
            // 
            this.textBoxFieldControl.Location = new System.Drawing.Point(168, 1688);
            this.textBoxFieldControl.Name = "textBoxFieldControl";
            this.textBoxFieldControl.Size = new System.Drawing.Size(100, 22);
            this.textBoxFieldControl.TabIndex = 160;
            this.textBoxFieldControl.ReadOnly = true;
            this.textBoxFieldControl.Text = "n/a";
            // 
            // checkBoxFieldSet
            // 
            this.checkBoxFieldSet.Location = new System.Drawing.Point(276, 1688);
            this.checkBoxFieldSet.Name = "checkBoxFieldSet";
            this.checkBoxFieldSet.Size = new System.Drawing.Size(150, 24);
            this.checkBoxFieldSet.TabIndex = 161;
            this.checkBoxFieldSet.Text = "Field Set";
            this.checkBoxFieldSet.UseVisualStyleBackColor = true;
            // 
            // label59
            // 
            this.label59.Location = new System.Drawing.Point(10, 1718);
            this.label59.Name = "label59";
            this.label59.Size = new System.Drawing.Size(150, 22);
            this.label59.TabIndex = 162;
            this.label59.Text = "Field Set Point:";
            // 
            // numericUpDownFieldSetPoint
            // 
            this.numericUpDownFieldSetPoint.Location = new System.Drawing.Point(168, 1718);
            this.numericUpDownFieldSetPoint.Name = "numericUpDownFieldSetPoint";
            this.numericUpDownFieldSetPoint.Size = new System.Drawing.Size(80, 22);
            this.numericUpDownFieldSetPoint.TabIndex = 163;
            this.numericUpDownFieldSetPoint.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            this.numericUpDownFieldSetPoint.Enabled = false;
            // 
            // label60
            // 
            this.label60.Location = new System.Drawing.Point(10, 1746);
            this.label60.Name = "label60";
            this.label60.Size = new System.Drawing.Size(150, 22);
            this.label60.TabIndex = 164;
            this.label60.Text = "Field Set Point 2:";
            // 
            // numericUpDownFieldSetPoint2
            // 
            this.numericUpDownFieldSetPoint2.Location = new System.Drawing.Point(168, 1746);
            this.numericUpDownFieldSetPoint2.Name = "numericUpDownFieldSetPoint2";
            this.numericUpDownFieldSetPoint2.Size = new System.Drawing.Size(80, 22);
            this.numericUpDownFieldSetPoint2.TabIndex = 165;
            this.numericUpDownFieldSetPoint2.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            this.numericUpDownFieldSetPoint2.Enabled = false;
            // 
            // checkBoxFieldSet2
            // 
            this.checkBoxFieldSet2.Location = new System.Drawing.Point(256, 1746);
            this.checkBoxFieldSet2.Name = "checkBoxFieldSet2";
            this.checkBoxFieldSet2.Size = new System.Drawing.Size(150, 24);
            this.checkBoxFieldSet2.TabIndex = 166;
            this.checkBoxFieldSet2.Text = "Field Set 2";
            this.checkBoxFieldSet2.UseVisualStyleBackColor = true;
            // 
            // label37
            // 
            this.label37.Location = new System.Drawing.Point(10, 1776);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(150, 22);
            this.label37.TabIndex = 167;
            this.label37.Text = "LED Status 2:";
            // 
            // textBoxLEDStatus2
            // 
            this.textBoxLEDStatus2.Location = new System.Drawing.Point(168, 1776);
            this.textBoxLEDStatus2.Name = "textBoxLEDStatus2";
            this.textBoxLEDStatus2.Size = new System.Drawing.Size(100, 22);
            this.textBoxLEDStatus2.TabIndex = 168;
            this.textBoxLEDStatus2.ReadOnly = true;
            this.textBoxLEDStatus2.Text = "n/a";
            // 
            // label36
            // 
            this.label36.Location = new System.Drawing.Point(10, 1804);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(150, 22);
            this.label36.TabIndex = 169;
            this.label36.Text = "LED Status:";
            // 
            // textBoxLEDStatus
            // 
            this.textBoxLEDStatus.Location = new System.Drawing.Point(168, 1804);
            this.textBoxLEDStatus.Name = "textBoxLEDStatus";
            this.textBoxLEDStatus.Size = new System.Drawing.Size(100, 22);
            this.textBoxLEDStatus.TabIndex = 170;
            this.textBoxLEDStatus.ReadOnly = true;
            this.textBoxLEDStatus.Text = "n/a";
            // 
            // label24
            // 
            this.label24.Location = new System.Drawing.Point(10, 1832);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(150, 22);
            this.label24.TabIndex = 171;
            this.label24.Text = "LED Status:";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.textBoxMessageCount2);
            this.groupBox1.Controls.Add(this.label22);
            this.groupBox1.Controls.Add(this.textBoxMessageCount);
            this.groupBox1.Controls.Add(this.label29);
            this.groupBox1.Controls.Add(this.label25);
            this.groupBox1.Controls.Add(this.textBoxSessionTime);
            this.groupBox1.Controls.Add(this.label23);
            this.groupBox1.Controls.Add(this.label21);
            this.groupBox1.Controls.Add(this.textBoxStartTime);
            this.groupBox1.Controls.Add(this.buttonMsgFilter);
            this.groupBox1.Controls.Add(this.textBoxNetLoad);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.buttonOvcoReset2);
            this.groupBox1.Controls.Add(this.buttonOvcoReset1);
            this.groupBox1.Location = new System.Drawing.Point(12, 430);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(570, 244);
            this.groupBox1.TabIndex = 172;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Message Count 2";
            // 
            // textBoxMessageCount2
            // 
            this.textBoxMessageCount2.Location = new System.Drawing.Point(10, 24);
            this.textBoxMessageCount2.Name = "textBoxMessageCount2";
            this.textBoxMessageCount2.Size = new System.Drawing.Size(100, 22);
            this.textBoxMessageCount2.TabIndex = 173;
            this.textBoxMessageCount2.ReadOnly = true;
            this.textBoxMessageCount2.Text = "n/a";
            // 
            // label22
            // 
            this.label22.Location = new System.Drawing.Point(10, 52);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(150, 22);
            this.label22.TabIndex = 174;
            this.label22.Text = "Message Count:";
            // 
            // textBoxMessageCount
            // 
            this.textBoxMessageCount.Location = new System.Drawing.Point(168, 52);
            this.textBoxMessageCount.Name = "textBoxMessageCount";
            this.textBoxMessageCount.Size = new System.Drawing.Size(100, 22);
            this.textBoxMessageCount.TabIndex = 175;
            this.textBoxMessageCount.ReadOnly = true;
            this.textBoxMessageCount.Text = "n/a";
            // 
            // label29
            // 
            this.label29.Location = new System.Drawing.Point(10, 80);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(150, 22);
            this.label29.TabIndex = 176;
            this.label29.Text = "FOLLOWER";
            // 
            // label25
            // 
            this.label25.Location = new System.Drawing.Point(10, 108);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(150, 22);
            this.label25.TabIndex = 177;
            this.label25.Text = "Start Time:";
            // 
            // textBoxSessionTime
            // 
            this.textBoxSessionTime.Location = new System.Drawing.Point(168, 108);
            this.textBoxSessionTime.Name = "textBoxSessionTime";
            this.textBoxSessionTime.Size = new System.Drawing.Size(100, 22);
            this.textBoxSessionTime.TabIndex = 178;
            this.textBoxSessionTime.ReadOnly = true;
            this.textBoxSessionTime.Text = "n/a";
            // 
            // label23
            // 
            this.label23.Location = new System.Drawing.Point(10, 136);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(150, 22);
            this.label23.TabIndex = 179;
            this.label23.Text = "Session Time";
            // 
            // label21
            // 
            this.label21.Location = new System.Drawing.Point(10, 164);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(150, 22);
            this.label21.TabIndex = 180;
            this.label21.Text = "Start Time";
            // 
            // textBoxStartTime
            // 
            this.textBoxStartTime.Location = new System.Drawing.Point(168, 164);
            this.textBoxStartTime.Name = "textBoxStartTime";
            this.textBoxStartTime.Size = new System.Drawing.Size(100, 22);
            this.textBoxStartTime.TabIndex = 181;
            this.textBoxStartTime.ReadOnly = true;
            this.textBoxStartTime.Text = "n/a";
            // 
            // buttonMsgFilter
            // 
            this.buttonMsgFilter.Location = new System.Drawing.Point(276, 164);
            this.buttonMsgFilter.Name = "buttonMsgFilter";
            this.buttonMsgFilter.Size = new System.Drawing.Size(160, 30);
            this.buttonMsgFilter.TabIndex = 182;
            this.buttonMsgFilter.Text = "Msg Filter";
            this.buttonMsgFilter.UseVisualStyleBackColor = true;
            // 
            // textBoxNetLoad
            // 
            this.textBoxNetLoad.Location = new System.Drawing.Point(444, 164);
            this.textBoxNetLoad.Name = "textBoxNetLoad";
            this.textBoxNetLoad.Size = new System.Drawing.Size(100, 22);
            this.textBoxNetLoad.TabIndex = 183;
            this.textBoxNetLoad.ReadOnly = true;
            this.textBoxNetLoad.Text = "n/a";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(10, 200);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(150, 22);
            this.label7.TabIndex = 184;
            this.label7.Text = "FOLLOWER";
            // 
            // buttonOvcoReset2
            // 
            this.buttonOvcoReset2.Location = new System.Drawing.Point(168, 200);
            this.buttonOvcoReset2.Name = "buttonOvcoReset2";
            this.buttonOvcoReset2.Size = new System.Drawing.Size(160, 30);
            this.buttonOvcoReset2.TabIndex = 185;
            this.buttonOvcoReset2.Text = "OVCO Reset";
            this.buttonOvcoReset2.UseVisualStyleBackColor = true;
            // 
            // buttonOvcoReset1
            // 
            this.buttonOvcoReset1.Location = new System.Drawing.Point(336, 200);
            this.buttonOvcoReset1.Name = "buttonOvcoReset1";
            this.buttonOvcoReset1.Size = new System.Drawing.Size(160, 30);
            this.buttonOvcoReset1.TabIndex = 186;
            this.buttonOvcoReset1.Text = "OVCO Reset";
            this.buttonOvcoReset1.UseVisualStyleBackColor = true;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.toolStripStatusLabel1 });
            this.statusStrip1.Name = "statusStrip1";
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Text = "Ready";
            this.timerDeviceName.Interval = 3000;
            this.backgroundWorkerRead.WorkerReportsProgress = true;
            this.backgroundWorkerRead.WorkerSupportsCancellation = true;
            this.timerSetPoint.Interval = 1000;
            this.timerFieldSet.Interval = 1000;
            this.timerFieldSet2.Interval = 1000;
            this.backgroundWorkerRead.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerRead_DoWork);
            this.backgroundWorkerRead.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerRead_RunWorkerCompleted);
            this.backgroundWorkerComment.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerComment_DoWork);
            this.backgroundWorkerComment.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerComment_RunWorkerCompleted);
            this.radioButtonF.CheckedChanged += new System.EventHandler(this.radioButtonF_CheckedChanged);
            this.radioButtonC.CheckedChanged += new System.EventHandler(this.radioButtonC_CheckedChanged);
            this.checkBoxSetPoint.CheckedChanged += new System.EventHandler(this.checkBoxSetPoint_CheckedChanged);
            this.checkBoxFieldSet.CheckedChanged += new System.EventHandler(this.checkBoxFieldSet_CheckedChanged);
            this.checkBoxFieldSet2.CheckedChanged += new System.EventHandler(this.checkBoxFieldSet2_CheckedChanged);
            this.buttonDLR.Click += new System.EventHandler(this.buttonDLR_Click);
            this.buttonDLR2.Click += new System.EventHandler(this.buttonDLR2_Click);
            this.buttonGraph.Click += new System.EventHandler(this.buttonGraph_Click);
            this.buttonGraph2.Click += new System.EventHandler(this.buttonGraph2_Click);
            this.buttonAddComment.Click += new System.EventHandler(this.buttonAddComment_Click);
            this.buttonSnap.Click += new System.EventHandler(this.buttonSnap_Click);
            this.buttonOvcoReset1.Click += new System.EventHandler(this.buttonOvcoReset1_Click);
            this.buttonOvcoReset2.Click += new System.EventHandler(this.buttonOvcoReset2_Click);
            this.backgroundWorkerCapture.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerCapture_DoWork);
            this.backgroundWorkerCapture.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerCapture_RunWorkerCompleted);
            this.tmrUpdateGauges.Tick += new System.EventHandler(this.timerDisplay_Tick);
            this.timerDeviceName.Tick += new System.EventHandler(this.timerDeviceName_Tick);
            this.timerSetPoint.Tick += new System.EventHandler(this.timerSetPoint_Tick);
            this.timerFieldSet.Tick += new System.EventHandler(this.timerFieldSet_Tick);
            this.timerFieldSet2.Tick += new System.EventHandler(this.timerFieldSet2_Tick);
            // 
            // Dashboard_N3290
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(1180, 860);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox8);
            this.Controls.Add(this.groupBox7);
            this.Controls.Add(this.groupBoxInfo);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.statusStrip1);
            this.Name = "Dashboard_N3290";
            this.Text = "Dashboard_N3290";
            this.Load += new System.EventHandler(this.Dashboard_N3290_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Dashboard_N3290_FormClosing);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.groupBoxInfo.ResumeLayout(false);
            this.groupBoxInfo.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
