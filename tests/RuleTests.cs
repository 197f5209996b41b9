/*
 * Checks single rules beneath the jobs: ECU acceptance on going online, which error flags count,
 * value scaling and void codes, the extra frames for heavy ECU types, and the error paths of the
 * passive switch and the component tests. Some tests feed frames built by Frame straight into
 * FormMain's private message handler instead of scripting bus replies. Others set static FormMain
 * message fields and tick dialog timers by hand. The staged pressure tests return the dialog
 * status, which must read Error on every failing path.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Peak.Can.Basic;
using Xunit;

namespace ZendaRen.Tests
{
    /// <summary>
    /// The rules that the jobs rest on: the ECU acceptance, the error flags, the value scalings,
    /// the frames of each operation mode and the error paths of the component tests.
    /// </summary>
    public class RuleTests
    {
        /// <summary>
        /// Compared with the reply "00001009 51 0A 52 03" that
        /// HeavyTypesGetBypassAndChassisTemperature brings online, the first case changes the type
        /// byte to 0x56 and the second the version byte to 0x09. The third case expects the
        /// not-detected message. Each case must leave the window offline with the relay
        /// disconnected.
        /// </summary>
        [Theory]
        [InlineData("00001009 56 0A 52 03", "Invalid ECU type")]
        [InlineData("00001009 55 09 52 03", "ECU uses incompatible software version")]
        [InlineData("# no reply", "ECU not detected")]
        public void EcuAcceptedOnlyWithType81To85AndVersion10(string sReply, string sMessage)
        {
            using (App a = new App(sReply))
            {
                string sText = null;
                App.AnswerMessage(s => sText = s);
                a.Online();
                App.Pump(200);
                Assert.Equal(sMessage, sText);
                Assert.Equal("Offline", a.Text("statusbarMainConnection"));
                Assert.Equal("Disconnected from vehicle CAN", a.Text("statusbarMainRelay"));
                Assert.True(App.Get<Button>(a.Main, "buttonOnline").Enabled);
                Assert.False(App.Get<Timer>(a.Main, "timerCANSC600Timeout").Enabled);
            }
        }

        [Fact]
        public void OnlyFlagValueOneIsAnActiveError()
        {
            // Starts from a fresh message, so flags left by other tests do not count.
            FormMain.aDataMsgDELAC102 = new FormMain.MSG_D_ELAC_102();
            FormMain.aDataMsgDELAC102.ucDCabAcFcIcing = 3;
            FormMain.aDataMsgDELAC102.ucDCabAcFcCanDoor = 1;
            // True means no active error. Icing at 3 is not 1, and the CAN door flag at 1 does not
            // fail this check.
            Assert.True(FormMain.Core_compoment_test_error_check_all());
            FormMain.aDataMsgDELAC102.ucDCabAcFcCommonEDS = 1;
            Assert.False(FormMain.Core_compoment_test_error_check_all());
            // Raising common EDS fails the full check, but the check that leaves out common EDS
            // still passes.
            Assert.True(FormMain.Core_compoment_test_error_check_without_common_eds());
        }

        /// <summary>
        /// Parses a hex ID and up to eight hex data bytes into an 8-byte frame; missing bytes stay
        /// 0. For example, "00001009 51 0A" gives ID 0x1009 and DATA 51 0A 00 00 00 00 00 00. More
        /// than eight data fields would overrun DATA.
        /// </summary>
        private static TPCANMsg Frame(string sLine)
        {
            string[] aField = sLine.Split(' ');
            TPCANMsg aMsg = new TPCANMsg { ID = Convert.ToUInt32(aField[0], 16), LEN = 8, DATA = new byte[8] };
            for (int i = 1; i < aField.Length; i++) aMsg.DATA[i - 1] = Convert.ToByte(aField[i], 16);
            return aMsg;
        }

        [Theory]
        [InlineData(0x55, "19C20002 04 E2 04 60 04 46 32 11", "19C20002 FF FF 04 60 04 46 32 11", "valueMeasurementRoomTemperature", "0,0 °C")]
        [InlineData(0x55, "17A00002 FF FF FF FF FF AA FF FF", "17A00002 FF FF FF FF FF FE FF FF", "valueMeasurementBodyTemperature", "0,0 °C")]
        [InlineData(0x51, "15020004 FF 10 FF 10 FF FF AA FF", "15020004 FF 10 FF 10 FF FF FF FF", "valueMeasurementChassiTemperature", "0,0 °C")]
        [InlineData(0x55, "15020004 FF 10 FF 10 FF FF AA FF", "15020004 FF 10 FF 10 FF FF AA FF", "valueMeasurementChassiTemperature", "0,0 °C")]
        [InlineData(0x55, "19A00002 FF FF 96 32 00 FF FF FF", "19A00002 FF FF FE 32 00 FF FF FF", "valueMeasurementCompressorSpeed", "0 rpm")]
        [InlineData(0x55, "00001006 3C 28 00 00 00 00 00 00", "00001006 FF 28 00 00 00 00 00 00", "valueMeasurementEvaporatorDutyCycle", "0 %")]
        [InlineData(0x55, "19C20002 04 E2 04 60 04 46 32 11", "19C20002 04 E2 04 60 04 46 32 13", "valueMeasurementFlapsPosition", "Unknown")]
        [InlineData(0x54, "00001003 00 00 00 06 00 00 00 00", "00001003 00 00 00 8C 00 00 00 00", "valueMeasurementSuctionPressure", "12.0 bar")]
        [InlineData(0x55, "00001003 00 00 00 8C 00 00 00 00", "00001003 00 00 00 06 00 00 00 00", "valueMeasurementSuctionPressure", "3.0 bar")]
        [InlineData(0x54, "0000100A 01 00 00 00 00 00 00 00", "0000100A 00 00 00 00 00 00 00 00", "valueMeasurementReverseValve", "")]
        public void ValuesScaledAndVoidOrErrorCodesShownAsZero(byte ucType, string sFirst, string sSecond, string sLabel, string sExpected)
        {
            // The first frame sets a valid value and the second replaces it. The label must follow
            // the second frame: void or error codes show as zero. In the suction pressure rows it
            // shows the second value, and for type 0x55 the chassis row stays at zero even with
            // the valid frame.
            using (App a = new App())
            {
                FormMain.ucDataECUIdentHardwareType = ucType;
                App.Call(a.Main, "Core_PeakCAN_thread_process_message", Frame(sFirst));
                App.Call(a.Main, "Core_PeakCAN_thread_process_message", Frame(sSecond));
                Assert.Equal(sExpected, a.Text(sLabel));
            }
        }

        [Fact]
        public void TemperaturesInFahrenheit()
        {
            using (App a = new App())
            {
                FormMain.ucDataECUIdentHardwareType = 0x55;
                // Sets the private static temperature mode to 2, the value the options test finds
                // stored after choosing Fahrenheit.
                typeof(FormMain).GetField("ui32DataParamTemperatureMode", App.ANY).SetValue(null, (uint)2);
                App.Call(a.Main, "Core_PeakCAN_thread_process_message", Frame("19C20002 04 E2 04 60 04 46 32 11"));
                App.Call(a.Main, "Core_PeakCAN_thread_process_message", Frame("17A00002 FF FF FF FF FF AA FF FF"));
                // The same frames that show 25.0 °C in LiveValues give 25 × 9 / 5 + 32 = 77.0 °F
                // here.
                Assert.Equal("77.0 °F", a.Text("valueMeasurementRoomTemperature"));
                Assert.Equal("77.0 °F", a.Text("valueMeasurementBodyTemperature"));
            }
        }

        [Theory]
        [InlineData("rbOperationModeHV", "TX 00000F0A 01 00 28 0A 28 0A FF FF", "TX 15020004 FF 10 FF 10 FF FF 78 FF")]
        [InlineData("rbOperationModeAC", "TX 00000F0A 01 00 14 05 FF FF FF FF", "TX 15020004 FF 10 FF 10 FF FF C8 FF")]
        public void HeavyTypesGetBypassAndChassisTemperature(string sMode, string sBypass, string sChassis)
        {
            // The 0x51 reply is accepted. One tick each of the debug and 50 ms timers must send
            // the 00000F0A and 15020004 frames for the chosen mode.
            using (App a = new App("00001009 51 0A 52 03"))
            {
                a.Online();
                a.Mode(sMode);
                a.Clear();
                App.Tick(a.Main, "timerCANDebug", 1);
                App.Tick(a.Main, "timerCANUpdate50ms", 1);
                Assert.Contains(sBypass, a.Sent());
                Assert.Contains(sChassis, a.Sent());
            }
        }

        [Fact]
        public void PassiveWithActiveErrorsAsksFirstAndRampsDownTheCompressor()
        {
            using (App a = new App(App.ECU_55))
            {
                a.Online();
                a.Mode("rbOperationModeAC");
                // An icing flag of 1 is an active error, so leaving AC mode must first show
                // FormActiveErrors.
                FormMain.aDataMsgDELAC102.ucDCabAcFcIcing = 1;
                App.Answer<FormActiveErrors>(f => App.Click(f, "buttonCancel"));
                a.Clear();
                a.Mode("rbOperationModePassive");
                // Cancel keeps AC mode and sends no 00000F09 frame.
                Assert.True(App.Get<RadioButton>(a.Main, "rbOperationModeAC").Checked);
                Assert.DoesNotContain(a.Sent(), s => s.StartsWith("TX 00000F09"));

                FormMain.aDataMsgDELAC100.ucDEIAcSpeed = 10;
                // The ramp-down handler is set inside the errors handler, before OK opens
                // FormRampDown. With compressor speed 10, 200 ticks of that dialog's timer must
                // send the 00000F02 frame, after which the passive frame follows.
                App.Answer<FormActiveErrors>(f =>
                {
                    App.Answer<FormRampDown>(r => App.Tick(r, "timerTimeout", 200));
                    App.Click(f, "buttonOK");
                });
                a.Mode("rbOperationModePassive");
                Assert.Contains("TX 00000F02 FF 00 06 00 FF 00 FF 00", a.Sent());
                Assert.Contains("TX 00000F09 37 11 FF FF FF FF FF FF", a.Sent());
                Assert.Equal("Connected to vehicle CAN", a.Text("statusbarMainRelay"));
            }
        }

        [Theory]
        [InlineData("19E20002 00 00 00 00 01 00 00 00", "At least one ECU has error. Please solve then first")]
        [InlineData("19C20002 04 E2 03 E8 0C 46 32 11", "Channel temperature must be greater than zero")]
        public void CompressorTestNeedsNoErrorAndDuctAboveZero(string sFrame, string sMessage)
        {
            // The first case sets an error byte in 19E20002. The second changes only the third and
            // fourth data bytes of TestMode's 19C20002 frame. Either case must show its message
            // and open no FormCompressor.
            using (App a = new App(App.ECU_55, sFrame))
            {
                a.Online();
                a.Mode("rbOperationModeTest");
                string sText = null;
                App.AnswerMessage(s => sText = s);
                App.Click(a.Main, "buttonComponentTestCompressor");
                Assert.Equal(sMessage, sText);
                Assert.Empty(Application.OpenForms.OfType<FormCompressor>());
            }
        }

        [Fact]
        public void LowPressureTestKeepsAnErrorSeenWhileTheCompressorSpeedsUp()
        {
            using (App a = JobTests.TestMode())
            {
                // An icing flag set during the very first tick, while the compressor speeds up,
                // must still give Error although nothing else happens.
                Assert.Equal("Error", a.StagedTest<FormPressureLow>("buttonComponentTestPressureLow", f =>
                {
                    FormMain.aDataMsgDELAC100.ucDEIAcSpeed = 26;
                    FormMain.aDataMsgDELAC102.ucDCabAcFcIcing = 1;
                    App.Tick(f, "timerTimeout", 1);
                }));
            }
        }

        /// <summary>Below 1.2 bar fails, with the switch flag in the same tick and after 2 bar was latched.</summary>
        [Theory]
        [InlineData(1, 563)]
        [InlineData(0, 768, 563)]
        public void LowPressureTestFailsBelow1Point2Bar(byte ucEds, params int[] aRaw)
        {
            using (App a = JobTests.TestMode())
            {
                Assert.Equal("Error", a.StagedTest<FormPressureLow>("buttonComponentTestPressureLow", f =>
                {
                    // In the first row the EDS flag and the low raw value arrive in the same tick.
                    // In the second row the 768 tick comes first and then 563.
                    FormMain.aDataMsgDELAC100.ucDEIAcSpeed = 26;
                    App.Tick(f, "timerTimeout", 1 + 601);
                    FormMain.aDataMsgDELAC102.ucDCabAcFcCommonEDS = ucEds;
                    foreach (int iRaw in aRaw)
                    {
                        FormMain.aDataMsgSimulink1003.ui16SuctionPressure = (ushort)iRaw;
                        App.Tick(f, "timerTimeout", 1);
                    }
                }));
            }
        }

        [Fact]
        public void LowPressureTestFailsOnEdsBeforeLowPressure()
        {
            using (App a = JobTests.TestMode())
            {
                Assert.Equal("Error", a.StagedTest<FormPressureLow>("buttonComponentTestPressureLow", f =>
                {
                    // The EDS flag alone, with no suction value set, must already fail the test.
                    FormMain.aDataMsgDELAC100.ucDEIAcSpeed = 26;
                    App.Tick(f, "timerTimeout", 1 + 601);
                    FormMain.aDataMsgDELAC102.ucDCabAcFcCommonEDS = 1;
                    App.Tick(f, "timerTimeout", 1);
                }));
            }
        }

        /// <summary>Above 24 bar fails, at once and after 18 bar was latched.</summary>
        [Theory]
        [InlineData(153)]
        [InlineData(147, 153)]
        public void HighPressureTestFailsAbove24Bar(params int[] aRaw)
        {
            using (App a = JobTests.TestMode())
            {
                Assert.Equal("Error", a.StagedTest<FormPressureHigh>("buttonComponentTestPressureHigh", f =>
                {
                    FormMain.aDataMsgDELAC100.ucDEIAcSpeed = 26;
                    App.Tick(f, "timerTimeout", 1 + 301);
                    foreach (int iRaw in aRaw)
                    {
                        // Shifting by 256 places the raw value in the high byte of the ushort: 153
                        // × 256 = 39168, which still fits.
                        FormMain.aDataMsgSimulink1002.ui16CondenserPressure = (ushort)(iRaw * 256);
                        App.Tick(f, "timerTimeout", 1);
                    }
                }));
            }
        }

        /// <summary>The window's close box stops a running test as Finish does.</summary>
        [Theory]
        [InlineData("buttonComponentTestEvaporator", "FormEvaporator", "rbSpeed50")]
        [InlineData("buttonComponentTestPressureHigh", "FormPressureHigh", "buttonStart")]
        public void ClosingATestDialogStopsItsTest(string sButton, string sForm, string sStart)
        {
            using (App a = JobTests.TestMode())
            {
                bool bRunning = false, bStopped = false;
                App.Answer<Form>(f =>
                {
                    // sStart names either a radio button, which is checked, or a button, which is
                    // clicked. App.Get is typed as object so both kinds are found.
                    RadioButton rb = App.Get<object>(f, sStart) as RadioButton;
                    if (rb != null) rb.Checked = true; else App.Click(f, sStart);
                    // The timer must run before Close and be stopped after it.
                    System.Windows.Forms.Timer aTimer = App.Get<System.Windows.Forms.Timer>(f, "timerTimeout");
                    bRunning = aTimer.Enabled;
                    f.Close();
                    bStopped = !aTimer.Enabled;
                }, sForm);
                App.Click(a.Main, sButton);
                Assert.True(bRunning);
                Assert.True(bStopped);
            }
        }
    }
}
