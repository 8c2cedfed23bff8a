/*
 * Copies the latest readings held by regLeader and regFollower into the dashboard's text boxes,
 * bars and indicator boxes, with one method for each regulator, and drives a blinking data light
 * for each. Each gauge method turns a sentinel reading into "n/a" and picks Celsius or Fahrenheit
 * fields from radioButtonC. It paints each status or fault flag as an indicator colour, and it
 * overrides the LED text while the matching datalog state is not READY. The data lights are
 * switched on by a fresh message and switched off by a call counter, so how long they stay lit
 * depends on how often the gauge methods run. Both lights share toolStripStatusLabel1, and Dispose
 * releases the designer components.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TalraLix
{
    public partial class Dashboard_N3290 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Reads only the regLeader snapshot and form state and writes only to controls and the
        /// data-light counter, so the values shown are only as fresh as what regLeader last stored.
        /// Every field is rewritten on each call, so a reading that goes back to its sentinel
        /// replaces the old number with "n/a" instead of leaving it on screen.
        /// </summary>
        private void updateGauges()
        {
            // Any speed of 10000 or more counts as invalid, not only the 65535 the note mentions:
            // 65535 and 12000 both show "n/a", while 9999 is still shown. The bar is zeroed so it
            // does not keep the previous reading.
            if (regLeader.last_Alternator_Speed >= 10000) { //Set to 65535 if out of range
                textBoxAlternatorSpeed.Text = "n/a"; hBarRPM.Value = 0;
            } else {
                // The same raw speed drives both the text and the bar, e.g. 1800 shows "1800" and
                // sets hBarRPM to 1800, so the bar receives values anywhere from 0 to 9999.
                textBoxAlternatorSpeed.Text = regLeader.last_Alternator_Speed.ToString(); hBarRPM.Value = (int)regLeader.last_Alternator_Speed;
            }
            // Voltages treat an exact 255 as the invalid marker and print with the "0.0" format,
            // which always gives one decimal place: 14 shows as "14.0" and 13.46 as "13.5". Each
            // voltage field that follows uses the same check and format.
            if (regLeader.last_Alternator_Voltage == 255) { //Set to 255 if out of range
                textBoxB1Voltage.Text = "n/a";
            } else { textBoxB1Voltage.Text = regLeader.last_Alternator_Voltage.ToString("0.0"); }
            if (regLeader.last_Alternator_Voltage2 == 255) { //Set to 255 if out of range
                textBoxB2Voltage.Text = "n/a";
            } else { textBoxB2Voltage.Text = regLeader.last_Alternator_Voltage2.ToString("0.0"); }
            // The set point gets the same 255 check and one-decimal format as the measured
            // voltages.
            if (regLeader.last_Set_Point == 255) { //Set to 255 if out of range
                textBoxSetPoint.Text = "n/a";
            } else { textBoxSetPoint.Text = regLeader.last_Set_Point.ToString("0.0"); }
            if (regLeader.last_Battery_Voltage == 255) { //Set to 255 if out of range
                textBoxUtilityBatteryV.Text = "n/a";
            } else { textBoxUtilityBatteryV.Text = regLeader.last_Battery_Voltage.ToString("0.0"); }
            if (regLeader.last_Battery2_Voltage == 255) { //Set to 255 if out of range
                textBoxElectronicsBatteryV.Text = "n/a";
            } else { textBoxElectronicsBatteryV.Text = regLeader.last_Battery2_Voltage.ToString("0.0"); }
            if (regLeader.last_Alternator_Phase_Voltage == 255) { //Set to 255 if out of range
                textBoxPhase1V.Text = "n/a";
            } else { textBoxPhase1V.Text = regLeader.last_Alternator_Phase_Voltage.ToString("0.0"); }
            if (regLeader.last_Alternator_Phase2_Voltage == 255) { //Set to 255 if out of range
                textBoxPhase2V.Text = "n/a";
            } else { textBoxPhase2V.Text = regLeader.last_Alternator_Phase2_Voltage.ToString("0.0"); }

            // radioButtonC decides which unit's fields are read. Celsius fields use 255 as the
            // invalid marker and Fahrenheit fields use 65535, so changing the unit also changes
            // the sentinel being compared. Both branches write the same five text boxes, and
            // temperatures use the default ToString, without the one-decimal format used for
            // voltages.
            if (radioButtonC.Checked) {
                if (regLeader.last_Alternator_Temperature_C == 255) { //Set to 255 if out of range
                    textBoxAlternatorTemperature.Text = "n/a";
                } else { textBoxAlternatorTemperature.Text = regLeader.last_Alternator_Temperature_C.ToString(); }
                if (regLeader.last_Regulator_Temperature_C == 255) { //Set to 255 if out of range
                    textBoxRegulatorTemperature.Text = "n/a";
                } else { textBoxRegulatorTemperature.Text = regLeader.last_Regulator_Temperature_C.ToString(); }
                if (regLeader.last_Set_Point_Temperature_C == 255) { //Set to 255 if out of range
                    textBoxSetPointTemp.Text = "n/a";
                } else { textBoxSetPointTemp.Text = regLeader.last_Set_Point_Temperature_C.ToString(); }
                if (regLeader.last_Battery_Temperature_C == 255) { //Set to 255 if out of range
                    textBoxUtilityBattTemp.Text = "n/a";
                } else { textBoxUtilityBattTemp.Text = regLeader.last_Battery_Temperature_C.ToString(); }
                if (regLeader.last_Battery2_Temperature_C == 255) { //Set to 255 if out of range
                    textBoxElectronicsBattTemp.Text = "n/a";
                } else { textBoxElectronicsBattTemp.Text = regLeader.last_Battery2_Temperature_C.ToString(); }
            } else {
                // In this branch only 65535 means "n/a", so a Fahrenheit reading of 255 is shown
                // as the number 255.
                if (regLeader.last_Alternator_Temperature_F == 65535) { //Set to 65535 if out of range
                    textBoxAlternatorTemperature.Text = "n/a";
                } else { textBoxAlternatorTemperature.Text = regLeader.last_Alternator_Temperature_F.ToString(); }
                if (regLeader.last_Regulator_Temperature_F == 65535) { //Set to 65535 if out of range
                    textBoxRegulatorTemperature.Text = "n/a";
                } else { textBoxRegulatorTemperature.Text = regLeader.last_Regulator_Temperature_F.ToString(); }
                if (regLeader.last_Set_Point_Temperature_F == 65535) { //Set to 65535 if out of range
                    textBoxSetPointTemp.Text = "n/a";
                } else { textBoxSetPointTemp.Text = regLeader.last_Set_Point_Temperature_F.ToString(); }
                if (regLeader.last_Battery_Temperature_F == 65535) { //Set to 65535 if out of range
                    textBoxUtilityBattTemp.Text = "n/a";
                } else { textBoxUtilityBattTemp.Text = regLeader.last_Battery_Temperature_F.ToString(); }
                if (regLeader.last_Battery2_Temperature_F == 65535) { //Set to 65535 if out of range
                    textBoxElectronicsBattTemp.Text = "n/a";
                } else { textBoxElectronicsBattTemp.Text = regLeader.last_Battery2_Temperature_F.ToString(); }
            }

            // Percent output feeds both the text and hBarField. At 255 the bar is zeroed;
            // otherwise, e.g., 42 shows "42" and sets the bar to 42, so any value from 0 to 254
            // reaches the bar.
            if (regLeader.last_Percent_Output == 255) { //Set to 255 if out of range
                textBoxPercentField.Text = "n/a";
                hBarField.Value = 0;
            } else {
                textBoxPercentField.Text = regLeader.last_Percent_Output.ToString();
                hBarField.Value = (int)regLeader.last_Percent_Output;
            }
            // The control percentage gets the same handling with its own bar and 255 as the
            // invalid marker.
            if (regLeader.last_Percent_Output_Control == 255) { //Set to 255 if out of range
                textBoxFieldControl.Text = "n/a";
                hBarFieldControl.Value = 0;
            } else {
                textBoxFieldControl.Text = regLeader.last_Percent_Output_Control.ToString();
                hBarFieldControl.Value = (int)regLeader.last_Percent_Output_Control;
            }

            // These four values have no sentinel check and are shown as stored. The status string
            // is assigned directly, and a WinForms text box shows a null Text as empty.
            textBoxGenStatus.Text = regLeader.last_Alternator_Status;
            textBoxHourMeter.Text = regLeader.last_Hour_Meter.ToString();
            textBoxOVCOCounter.Text = regLeader.last_OVCO_Counter.ToString();
            textBoxSoftwareVersion.Text = regLeader.last_Software_Version.ToString();

            // Flags that describe normal operation light LimeGreen on Black, while the fault flags
            // below use Red on Gold. Every flag falls back to LightGray on DimGray when false, so
            // each call clears indicators whose flag has dropped.
            if (regLeader.last_Alternator_Spinning) {
                this.textBoxSpin.BackColor = System.Drawing.Color.LimeGreen;
                this.textBoxSpin.ForeColor = System.Drawing.Color.Black;
            } else {
                this.textBoxSpin.BackColor = System.Drawing.Color.LightGray;
                this.textBoxSpin.ForeColor = System.Drawing.Color.DimGray;
            }
            if (regLeader.last_Soft_Start) {
                textBoxSoftStart.BackColor = Color.LimeGreen;
                textBoxSoftStart.ForeColor = Color.Black;
            } else {
                textBoxSoftStart.BackColor = Color.LightGray;
                textBoxSoftStart.ForeColor = Color.DimGray;
            }
            // From here on, each block maps one fault flag to its own text box with the same
            // Red/Gold versus LightGray/DimGray pair. Box names do not always match flag names;
            // for example, the alternator voltage error paints textBoxB1.
            if (regLeader.last_OVCO_Latch) {
                textBoxOVCO.BackColor = Color.Red;
                textBoxOVCO.ForeColor = Color.Gold;
            } else {
                textBoxOVCO.BackColor = Color.LightGray;
                textBoxOVCO.ForeColor = Color.DimGray;
            }
            if (regLeader.last_Warning_Light) {
                textBoxWarningLight.BackColor = Color.Red;
                textBoxWarningLight.ForeColor = Color.Gold;
            } else {
                textBoxWarningLight.BackColor = Color.LightGray;
                textBoxWarningLight.ForeColor = Color.DimGray;
            }
            if (regLeader.last_26V_Setpoint) {
                textBox26volt.BackColor = Color.Red;
                textBox26volt.ForeColor = Color.Gold;
            } else {
                textBox26volt.BackColor = Color.LightGray;
                textBox26volt.ForeColor = Color.DimGray;
            }
            if (regLeader.last_Switching_Transistor_Failure) {
                textBoxTransistorFailure1.BackColor = Color.Red;
                textBoxTransistorFailure1.ForeColor = Color.Gold;
            } else {
                textBoxTransistorFailure1.BackColor = Color.LightGray;
                textBoxTransistorFailure1.ForeColor = Color.DimGray;
            }
            // This panel reads the leader-specific communication flag, while the follower panel
            // reads last_Follower_Communication_Error.
            if (regLeader.last_Leader_Communication_Error) {
                textBoxComError.BackColor = Color.Red;
                textBoxComError.ForeColor = Color.Gold;
            } else {
                textBoxComError.BackColor = Color.LightGray;
                textBoxComError.ForeColor = Color.DimGray;
            }
            // Hull and electronics batteries each have separate voltage and temperature fault
            // boxes, so one battery can show a voltage fault with no temperature fault.
            if (regLeader.last_Hull_Battery_Voltage_Error) {
                textBoxHullBattV.BackColor = Color.Red;
                textBoxHullBattV.ForeColor = Color.Gold;
            } else {
                textBoxHullBattV.BackColor = Color.LightGray;
                textBoxHullBattV.ForeColor = Color.DimGray;
            }
            if (regLeader.last_Electronics_Battery_Voltage_Error) {
                textBoxElecBattV.BackColor = Color.Red;
                textBoxElecBattV.ForeColor = Color.Gold;
            } else {
                textBoxElecBattV.BackColor = Color.LightGray;
                textBoxElecBattV.ForeColor = Color.DimGray;
            }
            if (regLeader.last_Hull_Battery_Temperature_Error) {
                textBoxHullBattT.BackColor = Color.Red;
                textBoxHullBattT.ForeColor = Color.Gold;
            } else {
                textBoxHullBattT.BackColor = Color.LightGray;
                textBoxHullBattT.ForeColor = Color.DimGray;
            }
            if (regLeader.last_Electronics_Battery_Temperature_Error) {
                textBoxElecBattT.BackColor = Color.Red;
                textBoxElecBattT.ForeColor = Color.Gold;
            } else {
                textBoxElecBattT.BackColor = Color.LightGray;
                textBoxElecBattT.ForeColor = Color.DimGray;
            }
            if (regLeader.last_Alternator_Voltage_Error) {
                textBoxB1.BackColor = Color.Red;
                textBoxB1.ForeColor = Color.Gold;
            } else {
                textBoxB1.BackColor = Color.LightGray;
                textBoxB1.ForeColor = Color.DimGray;
            }
            if (regLeader.last_Alternator_Voltage2_Error) {
                textBoxB2.BackColor = Color.Red;
                textBoxB2.ForeColor = Color.Gold;
            } else {
                textBoxB2.BackColor = Color.LightGray;
                textBoxB2.ForeColor = Color.DimGray;
            }
            if (regLeader.last_Alternator_Temperature_Error) {
                textBoxGenTemp.BackColor = Color.Red;
                textBoxGenTemp.ForeColor = Color.Gold;
            } else {
                textBoxGenTemp.BackColor = Color.LightGray;
                textBoxGenTemp.ForeColor = Color.DimGray;
            }
            if (regLeader.last_Alternator_Phase_Voltage_Error) {
                textBoxP1Volt.BackColor = Color.Red;
                textBoxP1Volt.ForeColor = Color.Gold;
            } else {
                textBoxP1Volt.BackColor = Color.LightGray;
                textBoxP1Volt.ForeColor = Color.DimGray;
            }
            if (regLeader.last_Alternator_Phase2_Voltage_Error) {
                textBoxP2Volt.BackColor = Color.Red;
                textBoxP2Volt.ForeColor = Color.Gold;
            } else {
                textBoxP2Volt.BackColor = Color.LightGray;
                textBoxP2Volt.ForeColor = Color.DimGray;
            }
            if (regLeader.last_BMS_Communication_Error) {
                textBoxBMSComm.BackColor = Color.Red;
                textBoxBMSComm.ForeColor = Color.Gold;
            } else {
                textBoxBMSComm.BackColor = Color.LightGray;
                textBoxBMSComm.ForeColor = Color.DimGray;
            }

            //Update data light
            if (regLeader.last_Message_Number > last_Message_Received.number)
            {
                // The light is switched on only when regLeader holds a message number greater than
                // last_Message_Received.number. This method changes neither value, so the light is
                // switched on again on every call for as long as that gap remains.
                dataLightStatus(true);
            }
            // The counter advances on every call, whether or not new data arrived, so the light is
            // switched off once every leaderDataLightDelay + 1 calls. With a delay of 3, calls one
            // to three leave it alone, and the fourth turns it off and resets the count to 0.
            leaderDataLightCount = leaderDataLightCount + 1;
            // The off check runs after the on check, so on the call where the count passes the
            // delay, a light just switched on is switched off again within the same call.
            if (leaderDataLightCount > leaderDataLightDelay)
            {
                dataLightStatus(false);
                leaderDataLightCount = 0;
            }

            //Update session time
            TimeSpan diff = DateTime.Now - mSession.userInfo.mStartTime;
            // The "hh" custom TimeSpan format shows only the hours component, 0 to 23, so whole
            // days are dropped: a session of 26 hours 5 minutes shows "02:05". The backslash
            // escapes the colon, which TimeSpan custom formats require.
            textBoxSessionTime.Text = diff.ToString(@"hh\:mm");

            //Update message count
            textBoxMessageCount.Text = regLeader.mRxTotalMsgs.ToString();

            // In any leader datalog state other than TDDState.READY, the reported LED status is
            // replaced by a fixed description, so the regulator's own LED text appears only in the
            // READY state.
            if(mDatalogState.State != TDDState.READY) {
                textBoxLEDStatus.Text = "Flashing Green & Amber";
            } else {
                textBoxLEDStatus.Text = regLeader.last_LED_Status;
            }
            // The datalog download gauge is refreshed on every call, after all of the readings
            // above.
            datalogDownloadUpdateGauge();
        }

        /// <summary>
        /// Runs the same steps as updateGauges for regFollower and writes to the controls whose
        /// names end in 2. It does not update the hour meter, OVCO counter, software version or
        /// session time. Its data light uses a different freshness test and its own counter.
        /// </summary>
        private void updateGauges2()
        {
            // The same 10000 threshold applies, so follower speeds of 10000 and above show "n/a"
            // and zero hBarRPM2.
            if (regFollower.last_Alternator_Speed >= 10000) { //Set to 65535 if out of range
                textBoxAlternatorSpeed2.Text = "n/a"; hBarRPM2.Value = 0;
            } else {
                textBoxAlternatorSpeed2.Text = regFollower.last_Alternator_Speed.ToString(); hBarRPM2.Value = (int)regFollower.last_Alternator_Speed;
            }
            if (regFollower.last_Alternator_Voltage == 255) { //Set to 255 if out of range
                textBoxB1Voltage2.Text = "n/a";
            } else { textBoxB1Voltage2.Text = regFollower.last_Alternator_Voltage.ToString("0.0"); }
            if (regFollower.last_Alternator_Voltage2 == 255) { //Set to 255 if out of range
                textBoxB2Voltage2.Text = "n/a";
            } else { textBoxB2Voltage2.Text = regFollower.last_Alternator_Voltage2.ToString("0.0"); }
            if (regFollower.last_Set_Point == 255) { //Set to 255 if out of range
                textBoxSetPoint2.Text = "n/a";
            } else { textBoxSetPoint2.Text = regFollower.last_Set_Point.ToString("0.0"); }
            if (regFollower.last_Battery_Voltage == 255) { //Set to 255 if out of range
                textBoxUtilityBatteryV2.Text = "n/a";
            } else { textBoxUtilityBatteryV2.Text = regFollower.last_Battery_Voltage.ToString("0.0"); }
            if (regFollower.last_Battery2_Voltage == 255) { //Set to 255 if out of range
                textBoxElectronicsBatteryV2.Text = "n/a";
            } else { textBoxElectronicsBatteryV2.Text = regFollower.last_Battery2_Voltage.ToString("0.0"); }
            if (regFollower.last_Alternator_Phase_Voltage == 255) { //Set to 255 if out of range
                textBoxPhase1V2.Text = "n/a";
            } else { textBoxPhase1V2.Text = regFollower.last_Alternator_Phase_Voltage.ToString("0.0"); }
            if (regFollower.last_Alternator_Phase2_Voltage == 255) { //Set to 255 if out of range
                textBoxPhase2V2.Text = "n/a";
            } else { textBoxPhase2V2.Text = regFollower.last_Alternator_Phase2_Voltage.ToString("0.0"); }

            // The same radioButtonC sets the unit for both panels, with 255 as the Celsius
            // sentinel and 65535 as the Fahrenheit sentinel, as on the leader panel.
            if (radioButtonC.Checked) {
                if (regFollower.last_Alternator_Temperature_C == 255) { //Set to 255 if out of range
                    textBoxAlternatorTemperature2.Text = "n/a";
                } else { textBoxAlternatorTemperature2.Text = regFollower.last_Alternator_Temperature_C.ToString(); }
                if (regFollower.last_Regulator_Temperature_C == 255) { //Set to 255 if out of range
                    textBoxRegulatorTemperature2.Text = "n/a";
                } else { textBoxRegulatorTemperature2.Text = regFollower.last_Regulator_Temperature_C.ToString(); }
                if (regFollower.last_Set_Point_Temperature_C == 255) { //Set to 255 if out of range
                    textBoxSetPointTemp2.Text = "n/a";
                } else { textBoxSetPointTemp2.Text = regFollower.last_Set_Point_Temperature_C.ToString(); }
                if (regFollower.last_Battery_Temperature_C == 255) { //Set to 255 if out of range
                    textBoxUtilityBattTemp2.Text = "n/a";
                } else { textBoxUtilityBattTemp2.Text = regFollower.last_Battery_Temperature_C.ToString(); }
                if (regFollower.last_Battery2_Temperature_C == 255) { //Set to 255 if out of range
                    textBoxElectronicsBattTemp2.Text = "n/a";
                } else { textBoxElectronicsBattTemp2.Text = regFollower.last_Battery2_Temperature_C.ToString(); }
            } else {
                if (regFollower.last_Alternator_Temperature_F == 65535) { //Set to 65535 if out of range
                    textBoxAlternatorTemperature2.Text = "n/a";
                } else { textBoxAlternatorTemperature2.Text = regFollower.last_Alternator_Temperature_F.ToString(); }
                if (regFollower.last_Regulator_Temperature_F == 65535) { //Set to 65535 if out of range
                    textBoxRegulatorTemperature2.Text = "n/a";
                } else { textBoxRegulatorTemperature2.Text = regFollower.last_Regulator_Temperature_F.ToString(); }
                if (regFollower.last_Set_Point_Temperature_F == 65535) { //Set to 65535 if out of range
                    textBoxSetPointTemp2.Text = "n/a";
                } else { textBoxSetPointTemp2.Text = regFollower.last_Set_Point_Temperature_F.ToString(); }
                if (regFollower.last_Battery_Temperature_F == 65535) { //Set to 65535 if out of range
                    textBoxUtilityBattTemp2.Text = "n/a";
                } else { textBoxUtilityBattTemp2.Text = regFollower.last_Battery_Temperature_F.ToString(); }
                if (regFollower.last_Battery2_Temperature_F == 65535) { //Set to 65535 if out of range
                    textBoxElectronicsBattTemp2.Text = "n/a";
                } else { textBoxElectronicsBattTemp2.Text = regFollower.last_Battery2_Temperature_F.ToString(); }
            }

            // Output percentages follow the leader's rule: 255 gives "n/a" and a zero bar, and any
            // other value goes to both the text and the bar.
            if (regFollower.last_Percent_Output == 255) { //Set to 255 if out of range
                textBoxPercentField2.Text = "n/a";
                hBarField2.Value = 0;
            } else {
                textBoxPercentField2.Text = regFollower.last_Percent_Output.ToString();
                hBarField2.Value = (int)regFollower.last_Percent_Output;
            }
            if (regFollower.last_Percent_Output_Control == 255) { //Set to 255 if out of range
                textBoxFieldControl2.Text = "n/a";
                hBarFieldControl2.Value = 0;
            } else {
                textBoxFieldControl2.Text = regFollower.last_Percent_Output_Control.ToString();
                hBarFieldControl2.Value = (int)regFollower.last_Percent_Output_Control;
            }

            // Shown as stored, without a sentinel check. Unlike the leader panel, no hour meter,
            // OVCO counter or software version follows.
            textBoxGenStatus2.Text = regFollower.last_Alternator_Status;
            if (regFollower.last_Alternator_Spinning) {
                this.textBoxSpin2.BackColor = System.Drawing.Color.LimeGreen;
                this.textBoxSpin2.ForeColor = System.Drawing.Color.Black;
            } else {
                this.textBoxSpin2.BackColor = System.Drawing.Color.LightGray;
                this.textBoxSpin2.ForeColor = System.Drawing.Color.DimGray;
            }
            if (regFollower.last_Soft_Start) {
                textBoxSoftStart2.BackColor = Color.LimeGreen;
                textBoxSoftStart2.ForeColor = Color.Black;
            } else {
                textBoxSoftStart2.BackColor = Color.LightGray;
                textBoxSoftStart2.ForeColor = Color.DimGray;
            }
            if (regFollower.last_OVCO_Latch) {
                textBoxOVCO2.BackColor = Color.Red;
                textBoxOVCO2.ForeColor = Color.Gold;
            } else {
                textBoxOVCO2.BackColor = Color.LightGray;
                textBoxOVCO2.ForeColor = Color.DimGray;
            }
            if (regFollower.last_Warning_Light) {
                textBoxWarningLight2.BackColor = Color.Red;
                textBoxWarningLight2.ForeColor = Color.Gold;
            } else {
                textBoxWarningLight2.BackColor = Color.LightGray;
                textBoxWarningLight2.ForeColor = Color.DimGray;
            }
            if (regFollower.last_26V_Setpoint) {
                textBox26volt2.BackColor = Color.Red;
                textBox26volt2.ForeColor = Color.Gold;
            } else {
                textBox26volt2.BackColor = Color.LightGray;
                textBox26volt2.ForeColor = Color.DimGray;
            }
            if (regFollower.last_Switching_Transistor_Failure) {
                textBoxTransistorFailure2.BackColor = Color.Red;
                textBoxTransistorFailure2.ForeColor = Color.Gold;
            } else {
                textBoxTransistorFailure2.BackColor = Color.LightGray;
                textBoxTransistorFailure2.ForeColor = Color.DimGray;
            }
            // This panel reads the follower-specific communication flag; the other fault flags
            // have the same names as on the leader panel.
            if (regFollower.last_Follower_Communication_Error) {
                textBoxComError2.BackColor = Color.Red;
                textBoxComError2.ForeColor = Color.Gold;
            } else {
                textBoxComError2.BackColor = Color.LightGray;
                textBoxComError2.ForeColor = Color.DimGray;
            }
            if (regFollower.last_Hull_Battery_Voltage_Error) {
                textBoxHullBattV2.BackColor = Color.Red;
                textBoxHullBattV2.ForeColor = Color.Gold;
            } else {
                textBoxHullBattV2.BackColor = Color.LightGray;
                textBoxHullBattV2.ForeColor = Color.DimGray;
            }
            if (regFollower.last_Electronics_Battery_Voltage_Error) {
                textBoxElecBattV2.BackColor = Color.Red;
                textBoxElecBattV2.ForeColor = Color.Gold;
            } else {
                textBoxElecBattV2.BackColor = Color.LightGray;
                textBoxElecBattV2.ForeColor = Color.DimGray;
            }
            if (regFollower.last_Hull_Battery_Temperature_Error) {
                textBoxHullBattT2.BackColor = Color.Red;
                textBoxHullBattT2.ForeColor = Color.Gold;
            } else {
                textBoxHullBattT2.BackColor = Color.LightGray;
                textBoxHullBattT2.ForeColor = Color.DimGray;
            }
            if (regFollower.last_Electronics_Battery_Temperature_Error) {
                textBoxElecBattT2.BackColor = Color.Red;
                textBoxElecBattT2.ForeColor = Color.Gold;
            } else {
                textBoxElecBattT2.BackColor = Color.LightGray;
                textBoxElecBattT2.ForeColor = Color.DimGray;
            }
            if (regFollower.last_Alternator_Voltage_Error) {
                textBoxB12.BackColor = Color.Red;
                textBoxB12.ForeColor = Color.Gold;
            } else {
                textBoxB12.BackColor = Color.LightGray;
                textBoxB12.ForeColor = Color.DimGray;
            }
            if (regFollower.last_Alternator_Voltage2_Error) {
                textBoxB22.BackColor = Color.Red;
                textBoxB22.ForeColor = Color.Gold;
            } else {
                textBoxB22.BackColor = Color.LightGray;
                textBoxB22.ForeColor = Color.DimGray;
            }
            if (regFollower.last_Alternator_Temperature_Error) {
                textBoxGenTemp2.BackColor = Color.Red;
                textBoxGenTemp2.ForeColor = Color.Gold;
            } else {
                textBoxGenTemp2.BackColor = Color.LightGray;
                textBoxGenTemp2.ForeColor = Color.DimGray;
            }
            if (regFollower.last_Alternator_Phase_Voltage_Error) {
                textBoxP1Volt2.BackColor = Color.Red;
                textBoxP1Volt2.ForeColor = Color.Gold;
            } else {
                textBoxP1Volt2.BackColor = Color.LightGray;
                textBoxP1Volt2.ForeColor = Color.DimGray;
            }
            if (regFollower.last_Alternator_Phase2_Voltage_Error) {
                textBoxP2Volt2.BackColor = Color.Red;
                textBoxP2Volt2.ForeColor = Color.Gold;
            } else {
                textBoxP2Volt2.BackColor = Color.LightGray;
                textBoxP2Volt2.ForeColor = Color.DimGray;
            }
            if (regFollower.last_BMS_Communication_Error) {
                textBoxBMSComm2.BackColor = Color.Red;
                textBoxBMSComm2.ForeColor = Color.Gold;
            } else {
                textBoxBMSComm2.BackColor = Color.LightGray;
                textBoxBMSComm2.ForeColor = Color.DimGray;
            }

            //Update data light
            if (mSession.lastMSGCount > last_Message_Received.number && mSession.lastMSGSourceAddress == regFollower.J1939sa)
            {
                // Freshness here comes from the session, not from regFollower. The light is
                // switched on only when the session's last message count exceeds
                // last_Message_Received.number and that message's J1939 source address equals
                // regFollower.J1939sa, so traffic from any other address never lights it.
                dataLightStatus2(true);
            }
            // This counter runs independently of the leader's, so with different delays the two
            // lights go off at different rates. As on the leader panel, the off step follows the
            // on step within the same call.
            followerDataLightCount = followerDataLightCount + 1;
            if (followerDataLightCount > followerDataLightDelay)
            {
                dataLightStatus2(false);
                followerDataLightCount = 0;
            }

            //Update message count
            textBoxMessageCount2.Text = regFollower.mRxTotalMsgs.ToString();

            // Uses mDatalogState2, so only the follower's own datalog state overrides its LED
            // text, never the leader's.
            if (mDatalogState2.State != TDDState.READY)
            {
                textBoxLEDStatus2.Text = "Flashing Green & Amber";
            }
            else
            {
                textBoxLEDStatus2.Text = regFollower.last_LED_Status;
            }
            // The follower's datalog download gauge is refreshed on every call.
            datalogDownloadUpdateGauge2();
        }

        /// <summary>
        /// Switches the leader data indicator between LimeGreen and grey and writes a message to
        /// the status label.
        /// </summary>
        private void dataLightStatus(bool lightOn)
        {
            if (lightOn) {
                textBoxData.BackColor = Color.LimeGreen;
                textBoxData.ForeColor = Color.Black;
                // toolStripStatusLabel1 is shared with dataLightStatus2, so the label shows
                // whichever light changed last, and switching either light off clears it even
                // while the other light is on.
                toolStripStatusLabel1.Text = "Receiving leader data . . . ";
            } else {
                textBoxData.BackColor = Color.LightGray;
                textBoxData.ForeColor = Color.DimGray;
                toolStripStatusLabel1.Text = "";
            }
        }

        /// <summary>
        /// Works like dataLightStatus for the follower indicator but lights it DodgerBlue instead
        /// of LimeGreen, and it writes the same shared status label.
        /// </summary>
        private void dataLightStatus2(bool lightOn)
        {
            if (lightOn) {
                textBoxData2.BackColor = Color.DodgerBlue;
                textBoxData2.ForeColor = Color.Black;
                toolStripStatusLabel1.Text = "Receiving follower data . . . ";
            } else {
                textBoxData2.BackColor = Color.LightGray;
                textBoxData2.ForeColor = Color.DimGray;
                toolStripStatusLabel1.Text = "";
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            // components is null when nothing was added to the designer container, and disposing
            // is false on the finalizer path; in either case the container is left alone.
            if(disposing && (components != null)) {
                components.Dispose();
            }
            // Runs on every path so the base Form still releases its own resources, including when
            // components is null.
            base.Dispose(disposing);
        }
    }
}
