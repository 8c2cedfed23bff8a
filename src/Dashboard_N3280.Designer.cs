using System;
using System.Drawing;

namespace TalraLix
{
    partial class Dashboard_N3280
    {
        private void updateGauges()
        {
            if (regLeader.last_Alternator_Speed >= 10000)
            {
                textBoxAlternatorSpeed.Text = "n/a";
                hBarRPM.Value = 0;
            }
            else
            {
                textBoxAlternatorSpeed.Text = regLeader.last_Alternator_Speed.ToString();
                hBarRPM.Value = (int)regLeader.last_Alternator_Speed;
            }

            if (regLeader.last_Alternator_Voltage == 255f)
                textBoxB1Voltage.Text = "n/a";
            else
                textBoxB1Voltage.Text = regLeader.last_Alternator_Voltage.ToString("0.0");

            if (regLeader.last_Alternator_Voltage2 == 255f)
                textBoxB2Voltage.Text = "n/a";
            else
                textBoxB2Voltage.Text = regLeader.last_Alternator_Voltage2.ToString("0.0");

            if (regLeader.last_Set_Point == 255f)
                textBoxSetPoint.Text = "n/a";
            else
                textBoxSetPoint.Text = regLeader.last_Set_Point.ToString("0.0");

            if (regLeader.last_Battery_Voltage == 255f)
                textBoxUtilityBatteryV.Text = "n/a";
            else
                textBoxUtilityBatteryV.Text = regLeader.last_Battery_Voltage.ToString("0.0");

            if (regLeader.last_Battery2_Voltage == 255f)
                textBoxElectronicsBatteryV.Text = "n/a";
            else
                textBoxElectronicsBatteryV.Text = regLeader.last_Battery2_Voltage.ToString("0.0");

            if (regLeader.last_Alternator_Phase_Voltage == 255f)
                textBoxPhase1V.Text = "n/a";
            else
                textBoxPhase1V.Text = regLeader.last_Alternator_Phase_Voltage.ToString("0.0");

            if (regLeader.last_Alternator_Phase2_Voltage == 255f)
                textBoxPhase2V.Text = "n/a";
            else
                textBoxPhase2V.Text = regLeader.last_Alternator_Phase2_Voltage.ToString("0.0");

            if (radioButtonC.Checked)
            {
                if (regLeader.last_Alternator_Temperature_C == 255)
                    textBoxAlternatorTemperature.Text = "n/a";
                else
                    textBoxAlternatorTemperature.Text = regLeader.last_Alternator_Temperature_C.ToString();

                if (regLeader.last_Regulator_Temperature_C == 255)
                    textBoxRegulatorTemperature.Text = "n/a";
                else
                    textBoxRegulatorTemperature.Text = regLeader.last_Regulator_Temperature_C.ToString();

                if (regLeader.last_Set_Point_Temperature_C == 255)
                    textBoxSetPointTemp.Text = "n/a";
                else
                    textBoxSetPointTemp.Text = regLeader.last_Set_Point_Temperature_C.ToString();

                if (regLeader.last_Battery_Temperature_C == 255)
                    textBoxUtilityBattTemp.Text = "n/a";
                else
                    textBoxUtilityBattTemp.Text = regLeader.last_Battery_Temperature_C.ToString();

                if (regLeader.last_Battery2_Temperature_C == 255)
                    textBoxElectronicsBattTemp.Text = "n/a";
                else
                    textBoxElectronicsBattTemp.Text = regLeader.last_Battery2_Temperature_C.ToString();
            }
            else
            {
                if (regLeader.last_Alternator_Temperature_F == 65535)
                    textBoxAlternatorTemperature.Text = "n/a";
                else
                    textBoxAlternatorTemperature.Text = regLeader.last_Alternator_Temperature_F.ToString();

                if (regLeader.last_Regulator_Temperature_F == 65535)
                    textBoxRegulatorTemperature.Text = "n/a";
                else
                    textBoxRegulatorTemperature.Text = regLeader.last_Regulator_Temperature_F.ToString();

                if (regLeader.last_Set_Point_Temperature_F == 65535)
                    textBoxSetPointTemp.Text = "n/a";
                else
                    textBoxSetPointTemp.Text = regLeader.last_Set_Point_Temperature_F.ToString();

                if (regLeader.last_Battery_Temperature_F == 65535)
                    textBoxUtilityBattTemp.Text = "n/a";
                else
                    textBoxUtilityBattTemp.Text = regLeader.last_Battery_Temperature_F.ToString();

                if (regLeader.last_Battery2_Temperature_F == 65535)
                    textBoxElectronicsBattTemp.Text = "n/a";
                else
                    textBoxElectronicsBattTemp.Text = regLeader.last_Battery2_Temperature_F.ToString();
            }

            if (regLeader.last_Percent_Output == 255)
            {
                textBoxPercentField.Text = "n/a";
                hBarField.Value = 0;
            }
            else
            {
                textBoxPercentField.Text = regLeader.last_Percent_Output.ToString();
                hBarField.Value = (int)regLeader.last_Percent_Output;
            }

            if (regLeader.last_Percent_Output_Control == 255)
            {
                textBoxFieldControl.Text = "n/a";
                hBarFieldControl.Value = 0;
            }
            else
            {
                textBoxFieldControl.Text = regLeader.last_Percent_Output_Control.ToString();
                hBarFieldControl.Value = (int)regLeader.last_Percent_Output_Control;
            }

            textBoxGenStatus.Text = regLeader.last_Alternator_Status;
            textBoxHourMeter.Text = regLeader.last_Hour_Meter.ToString();
            textBoxOVCOCounter.Text = regLeader.last_OVCO_Counter.ToString();
            textBoxSoftwareVersion.Text = regLeader.last_Software_Version.ToString();

            if (regLeader.last_Alternator_Spinning)
            {
                textBoxSpin.BackColor = Color.LimeGreen;
                textBoxSpin.ForeColor = Color.Black;
            }
            else
            {
                textBoxSpin.BackColor = Color.LightGray;
                textBoxSpin.ForeColor = Color.DimGray;
            }

            if (regLeader.last_Soft_Start)
            {
                textBoxSoftStart.BackColor = Color.LimeGreen;
                textBoxSoftStart.ForeColor = Color.Black;
            }
            else
            {
                textBoxSoftStart.BackColor = Color.LightGray;
                textBoxSoftStart.ForeColor = Color.DimGray;
            }

            if (regLeader.last_OVCO_Latch)
            {
                textBoxOVCO.BackColor = Color.Red;
                textBoxOVCO.ForeColor = Color.Gold;
            }
            else
            {
                textBoxOVCO.BackColor = Color.LightGray;
                textBoxOVCO.ForeColor = Color.DimGray;
            }

            if (regLeader.last_Warning_Light)
            {
                textBoxWarningLight.BackColor = Color.Red;
                textBoxWarningLight.ForeColor = Color.Gold;
            }
            else
            {
                textBoxWarningLight.BackColor = Color.LightGray;
                textBoxWarningLight.ForeColor = Color.DimGray;
            }

            if (regLeader.last_26V_Setpoint)
            {
                textBox26volt.BackColor = Color.Red;
                textBox26volt.ForeColor = Color.Gold;
            }
            else
            {
                textBox26volt.BackColor = Color.LightGray;
                textBox26volt.ForeColor = Color.DimGray;
            }

            if (regLeader.last_Switching_Transistor_Failure)
            {
                textBoxTransistorFailure1.BackColor = Color.Red;
                textBoxTransistorFailure1.ForeColor = Color.Gold;
            }
            else
            {
                textBoxTransistorFailure1.BackColor = Color.LightGray;
                textBoxTransistorFailure1.ForeColor = Color.DimGray;
            }

            if (regLeader.last_Leader_Communication_Error)
            {
                textBoxComError.BackColor = Color.Red;
                textBoxComError.ForeColor = Color.Gold;
            }
            else
            {
                textBoxComError.BackColor = Color.LightGray;
                textBoxComError.ForeColor = Color.DimGray;
            }

            if (regLeader.last_Hull_Battery_Voltage_Error)
            {
                textBoxHullBattV.BackColor = Color.Red;
                textBoxHullBattV.ForeColor = Color.Gold;
            }
            else
            {
                textBoxHullBattV.BackColor = Color.LightGray;
                textBoxHullBattV.ForeColor = Color.DimGray;
            }

            if (regLeader.last_Electronics_Battery_Voltage_Error)
            {
                textBoxElecBattV.BackColor = Color.Red;
                textBoxElecBattV.ForeColor = Color.Gold;
            }
            else
            {
                textBoxElecBattV.BackColor = Color.LightGray;
                textBoxElecBattV.ForeColor = Color.DimGray;
            }

            if (regLeader.last_Hull_Battery_Temperature_Error)
            {
                textBoxHullBattT.BackColor = Color.Red;
                textBoxHullBattT.ForeColor = Color.Gold;
            }
            else
            {
                textBoxHullBattT.BackColor = Color.LightGray;
                textBoxHullBattT.ForeColor = Color.DimGray;
            }

            if (regLeader.last_Electronics_Battery_Temperature_Error)
            {
                textBoxElecBattT.BackColor = Color.Red;
                textBoxElecBattT.ForeColor = Color.Gold;
            }
            else
            {
                textBoxElecBattT.BackColor = Color.LightGray;
                textBoxElecBattT.ForeColor = Color.DimGray;
            }

            if (regLeader.last_Alternator_Voltage_Error)
            {
                textBoxB1.BackColor = Color.Red;
                textBoxB1.ForeColor = Color.Gold;
            }
            else
            {
                textBoxB1.BackColor = Color.LightGray;
                textBoxB1.ForeColor = Color.DimGray;
            }

            if (regLeader.last_Alternator_Voltage2_Error)
            {
                textBoxB2.BackColor = Color.Red;
                textBoxB2.ForeColor = Color.Gold;
            }
            else
            {
                textBoxB2.BackColor = Color.LightGray;
                textBoxB2.ForeColor = Color.DimGray;
            }

            if (regLeader.last_Alternator_Temperature_Error)
            {
                textBoxGenTemp.BackColor = Color.Red;
                textBoxGenTemp.ForeColor = Color.Gold;
            }
            else
            {
                textBoxGenTemp.BackColor = Color.LightGray;
                textBoxGenTemp.ForeColor = Color.DimGray;
            }

            if (regLeader.last_Alternator_Phase_Voltage_Error)
            {
                textBoxP1Volt.BackColor = Color.Red;
                textBoxP1Volt.ForeColor = Color.Gold;
            }
            else
            {
                textBoxP1Volt.BackColor = Color.LightGray;
                textBoxP1Volt.ForeColor = Color.DimGray;
            }

            if (regLeader.last_Alternator_Phase2_Voltage_Error)
            {
                textBoxP2Volt.BackColor = Color.Red;
                textBoxP2Volt.ForeColor = Color.Gold;
            }
            else
            {
                textBoxP2Volt.BackColor = Color.LightGray;
                textBoxP2Volt.ForeColor = Color.DimGray;
            }

            if (regLeader.last_BMS_Communication_Error)
            {
                textBoxBMSComm.BackColor = Color.Red;
                textBoxBMSComm.ForeColor = Color.Gold;
            }
            else
            {
                textBoxBMSComm.BackColor = Color.LightGray;
                textBoxBMSComm.ForeColor = Color.DimGray;
            }

            if (regLeader.last_Message_Number > last_Message_Received.number)
            {
                dataLightStatus(true);
            }

            leaderDataLightCount++;
            if (leaderDataLightCount > leaderDataLightDelay)
            {
                dataLightStatus(false);
                leaderDataLightCount = 0;
            }

            TimeSpan elapsed = DateTime.Now - mSession.userInfo.mStartTime;
            textBoxSessionTime.Text = elapsed.ToString("hh\\:mm");
            textBoxMessageCount.Text = regLeader.mRxTotalMsgs.ToString();

            if (mDatalogState.State != 0)
                textBoxLEDStatus.Text = "Flashing Green & Amber";
            else
                textBoxLEDStatus.Text = regLeader.last_LED_Status;

            datalogDownloadUpdateGauge();
        }

        private void updateGauges2()
        {
            if (regFollower.last_Alternator_Speed >= 10000)
            {
                textBoxAlternatorSpeed2.Text = "n/a";
                hBarRPM2.Value = 0;
            }
            else
            {
                textBoxAlternatorSpeed2.Text = regFollower.last_Alternator_Speed.ToString();
                hBarRPM2.Value = (int)regFollower.last_Alternator_Speed;
            }

            if (regFollower.last_Alternator_Voltage == 255f)
                textBoxB1Voltage2.Text = "n/a";
            else
                textBoxB1Voltage2.Text = regFollower.last_Alternator_Voltage.ToString("0.0");

            if (regFollower.last_Alternator_Voltage2 == 255f)
                textBoxB2Voltage2.Text = "n/a";
            else
                textBoxB2Voltage2.Text = regFollower.last_Alternator_Voltage2.ToString("0.0");

            if (regFollower.last_Set_Point == 255f)
                textBoxSetPoint2.Text = "n/a";
            else
                textBoxSetPoint2.Text = regFollower.last_Set_Point.ToString("0.0");

            if (regFollower.last_Battery_Voltage == 255f)
                textBoxUtilityBatteryV2.Text = "n/a";
            else
                textBoxUtilityBatteryV2.Text = regFollower.last_Battery_Voltage.ToString("0.0");

            if (regFollower.last_Battery2_Voltage == 255f)
                textBoxElectronicsBatteryV2.Text = "n/a";
            else
                textBoxElectronicsBatteryV2.Text = regFollower.last_Battery2_Voltage.ToString("0.0");

            if (regFollower.last_Alternator_Phase_Voltage == 255f)
                textBoxPhase1V2.Text = "n/a";
            else
                textBoxPhase1V2.Text = regFollower.last_Alternator_Phase_Voltage.ToString("0.0");

            if (regFollower.last_Alternator_Phase2_Voltage == 255f)
                textBoxPhase2V2.Text = "n/a";
            else
                textBoxPhase2V2.Text = regFollower.last_Alternator_Phase2_Voltage.ToString("0.0");

            if (radioButtonC.Checked)
            {
                if (regFollower.last_Alternator_Temperature_C == 255)
                    textBoxAlternatorTemperature2.Text = "n/a";
                else
                    textBoxAlternatorTemperature2.Text = regFollower.last_Alternator_Temperature_C.ToString();

                if (regFollower.last_Regulator_Temperature_C == 255)
                    textBoxRegulatorTemperature2.Text = "n/a";
                else
                    textBoxRegulatorTemperature2.Text = regFollower.last_Regulator_Temperature_C.ToString();

                if (regFollower.last_Set_Point_Temperature_C == 255)
                    textBoxSetPointTemp2.Text = "n/a";
                else
                    textBoxSetPointTemp2.Text = regFollower.last_Set_Point_Temperature_C.ToString();

                if (regFollower.last_Battery_Temperature_C == 255)
                    textBoxUtilityBattTemp2.Text = "n/a";
                else
                    textBoxUtilityBattTemp2.Text = regFollower.last_Battery_Temperature_C.ToString();

                if (regFollower.last_Battery2_Temperature_C == 255)
                    textBoxElectronicsBattTemp2.Text = "n/a";
                else
                    textBoxElectronicsBattTemp2.Text = regFollower.last_Battery2_Temperature_C.ToString();
            }
            else
            {
                if (regFollower.last_Alternator_Temperature_F == 65535)
                    textBoxAlternatorTemperature2.Text = "n/a";
                else
                    textBoxAlternatorTemperature2.Text = regFollower.last_Alternator_Temperature_F.ToString();

                if (regFollower.last_Regulator_Temperature_F == 65535)
                    textBoxRegulatorTemperature2.Text = "n/a";
                else
                    textBoxRegulatorTemperature2.Text = regFollower.last_Regulator_Temperature_F.ToString();

                if (regFollower.last_Set_Point_Temperature_F == 65535)
                    textBoxSetPointTemp2.Text = "n/a";
                else
                    textBoxSetPointTemp2.Text = regFollower.last_Set_Point_Temperature_F.ToString();

                if (regFollower.last_Battery_Temperature_F == 65535)
                    textBoxUtilityBattTemp2.Text = "n/a";
                else
                    textBoxUtilityBattTemp2.Text = regFollower.last_Battery_Temperature_F.ToString();

                if (regFollower.last_Battery2_Temperature_F == 65535)
                    textBoxElectronicsBattTemp2.Text = "n/a";
                else
                    textBoxElectronicsBattTemp2.Text = regFollower.last_Battery2_Temperature_F.ToString();
            }

            if (regFollower.last_Percent_Output == 255)
            {
                textBoxPercentField2.Text = "n/a";
                hBarField2.Value = 0;
            }
            else
            {
                textBoxPercentField2.Text = regFollower.last_Percent_Output.ToString();
                hBarField2.Value = (int)regFollower.last_Percent_Output;
            }

            if (regFollower.last_Percent_Output_Control == 255)
            {
                textBoxFieldControl2.Text = "n/a";
                hBarFieldControl2.Value = 0;
            }
            else
            {
                textBoxFieldControl2.Text = regFollower.last_Percent_Output_Control.ToString();
                hBarFieldControl2.Value = (int)regFollower.last_Percent_Output_Control;
            }

            textBoxGenStatus2.Text = regFollower.last_Alternator_Status;

            if (regFollower.last_Alternator_Spinning)
            {
                textBoxSpin2.BackColor = Color.LimeGreen;
                textBoxSpin2.ForeColor = Color.Black;
            }
            else
            {
                textBoxSpin2.BackColor = Color.LightGray;
                textBoxSpin2.ForeColor = Color.DimGray;
            }

            if (regFollower.last_Soft_Start)
            {
                textBoxSoftStart2.BackColor = Color.LimeGreen;
                textBoxSoftStart2.ForeColor = Color.Black;
            }
            else
            {
                textBoxSoftStart2.BackColor = Color.LightGray;
                textBoxSoftStart2.ForeColor = Color.DimGray;
            }

            if (regFollower.last_OVCO_Latch)
            {
                textBoxOVCO2.BackColor = Color.Red;
                textBoxOVCO2.ForeColor = Color.Gold;
            }
            else
            {
                textBoxOVCO2.BackColor = Color.LightGray;
                textBoxOVCO2.ForeColor = Color.DimGray;
            }

            if (regFollower.last_Warning_Light)
            {
                textBoxWarningLight2.BackColor = Color.Red;
                textBoxWarningLight2.ForeColor = Color.Gold;
            }
            else
            {
                textBoxWarningLight2.BackColor = Color.LightGray;
                textBoxWarningLight2.ForeColor = Color.DimGray;
            }

            if (regFollower.last_26V_Setpoint)
            {
                textBox26volt2.BackColor = Color.Red;
                textBox26volt2.ForeColor = Color.Gold;
            }
            else
            {
                textBox26volt2.BackColor = Color.LightGray;
                textBox26volt2.ForeColor = Color.DimGray;
            }

            if (regFollower.last_Switching_Transistor_Failure)
            {
                textBoxTransistorFailure2.BackColor = Color.Red;
                textBoxTransistorFailure2.ForeColor = Color.Gold;
            }
            else
            {
                textBoxTransistorFailure2.BackColor = Color.LightGray;
                textBoxTransistorFailure2.ForeColor = Color.DimGray;
            }

            if (regFollower.last_Follower_Communication_Error)
            {
                textBoxComError2.BackColor = Color.Red;
                textBoxComError2.ForeColor = Color.Gold;
            }
            else
            {
                textBoxComError2.BackColor = Color.LightGray;
                textBoxComError2.ForeColor = Color.DimGray;
            }

            if (regFollower.last_Hull_Battery_Voltage_Error)
            {
                textBoxHullBattV2.BackColor = Color.Red;
                textBoxHullBattV2.ForeColor = Color.Gold;
            }
            else
            {
                textBoxHullBattV2.BackColor = Color.LightGray;
                textBoxHullBattV2.ForeColor = Color.DimGray;
            }

            if (regFollower.last_Electronics_Battery_Voltage_Error)
            {
                textBoxElecBattV2.BackColor = Color.Red;
                textBoxElecBattV2.ForeColor = Color.Gold;
            }
            else
            {
                textBoxElecBattV2.BackColor = Color.LightGray;
                textBoxElecBattV2.ForeColor = Color.DimGray;
            }

            if (regFollower.last_Hull_Battery_Temperature_Error)
            {
                textBoxHullBattT2.BackColor = Color.Red;
                textBoxHullBattT2.ForeColor = Color.Gold;
            }
            else
            {
                textBoxHullBattT2.BackColor = Color.LightGray;
                textBoxHullBattT2.ForeColor = Color.DimGray;
            }

            if (regFollower.last_Electronics_Battery_Temperature_Error)
            {
                textBoxElecBattT2.BackColor = Color.Red;
                textBoxElecBattT2.ForeColor = Color.Gold;
            }
            else
            {
                textBoxElecBattT2.BackColor = Color.LightGray;
                textBoxElecBattT2.ForeColor = Color.DimGray;
            }

            if (regFollower.last_Alternator_Voltage_Error)
            {
                textBoxB12.BackColor = Color.Red;
                textBoxB12.ForeColor = Color.Gold;
            }
            else
            {
                textBoxB12.BackColor = Color.LightGray;
                textBoxB12.ForeColor = Color.DimGray;
            }

            if (regFollower.last_Alternator_Voltage2_Error)
            {
                textBoxB22.BackColor = Color.Red;
                textBoxB22.ForeColor = Color.Gold;
            }
            else
            {
                textBoxB22.BackColor = Color.LightGray;
                textBoxB22.ForeColor = Color.DimGray;
            }

            if (regFollower.last_Alternator_Temperature_Error)
            {
                textBoxGenTemp2.BackColor = Color.Red;
                textBoxGenTemp2.ForeColor = Color.Gold;
            }
            else
            {
                textBoxGenTemp2.BackColor = Color.LightGray;
                textBoxGenTemp2.ForeColor = Color.DimGray;
            }

            if (regFollower.last_Alternator_Phase_Voltage_Error)
            {
                textBoxP1Volt2.BackColor = Color.Red;
                textBoxP1Volt2.ForeColor = Color.Gold;
            }
            else
            {
                textBoxP1Volt2.BackColor = Color.LightGray;
                textBoxP1Volt2.ForeColor = Color.DimGray;
            }

            if (regFollower.last_Alternator_Phase2_Voltage_Error)
            {
                textBoxP2Volt2.BackColor = Color.Red;
                textBoxP2Volt2.ForeColor = Color.Gold;
            }
            else
            {
                textBoxP2Volt2.BackColor = Color.LightGray;
                textBoxP2Volt2.ForeColor = Color.DimGray;
            }

            if (regFollower.last_BMS_Communication_Error)
            {
                textBoxBMSComm2.BackColor = Color.Red;
                textBoxBMSComm2.ForeColor = Color.Gold;
            }
            else
            {
                textBoxBMSComm2.BackColor = Color.LightGray;
                textBoxBMSComm2.ForeColor = Color.DimGray;
            }

            if (mSession.lastMSGCount > last_Message_Received.number && mSession.lastMSGSourceAddress == regFollower.J1939sa)
            {
                dataLightStatus2(true);
            }

            followerDataLightCount++;
            if (followerDataLightCount > followerDataLightDelay)
            {
                dataLightStatus2(false);
                followerDataLightCount = 0;
            }

            textBoxMessageCount2.Text = regFollower.mRxTotalMsgs.ToString();

            if (mDatalogState2.State != 0)
                textBoxLEDStatus2.Text = "Flashing Green & Amber";
            else
                textBoxLEDStatus2.Text = regFollower.last_LED_Status;

            datalogDownloadUpdateGauge2();
        }

        private void dataLightStatus(bool lightOn)
        {
            if (lightOn)
            {
                textBoxData.BackColor = Color.LimeGreen;
                textBoxData.ForeColor = Color.Black;
                toolStripStatusLabel1.Text = "Receiving leader data . . . ";
                return;
            }
            textBoxData.BackColor = Color.LightGray;
            textBoxData.ForeColor = Color.DimGray;
            toolStripStatusLabel1.Text = "";
        }

        private void dataLightStatus2(bool lightOn)
        {
            if (lightOn)
            {
                textBoxData2.BackColor = Color.DodgerBlue;
                textBoxData2.ForeColor = Color.Black;
                toolStripStatusLabel1.Text = "Receiving follower data . . . ";
                return;
            }
            textBoxData2.BackColor = Color.LightGray;
            textBoxData2.ForeColor = Color.DimGray;
            toolStripStatusLabel1.Text = "";
        }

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
    }
}
