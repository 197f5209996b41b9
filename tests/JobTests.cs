/*
 * Drives the program's main window through whole user jobs: the start notice, going online and
 * offline, live values, operation modes, each component test dialog, options, About and closing.
 * Each test builds an App either from bus lines (an ECU reply and then value frames) or from a
 * callback for the start notice. It then acts through controls found by name, timer ticks and menu
 * handlers called directly. It checks the frames recorded as sent and the texts shown. Dialog
 * handlers are set before the click that opens the dialog, and they store what they see in locals
 * that the test asserts after the click returns. Static FormMain message fields are written
 * directly to set received values without a bus frame, and the registry key under REGISTRY_SUBKEY
 * persists between tests.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace ZendaRen.Tests
{
    /// <summary>
    /// One test a job of ../shared/JOBS.md, each from the main window as a user runs it.
    /// </summary>
    public class JobTests
    {
        /// <summary>
        /// One line for each live value frame, after the ECU_55 reply. LiveValues expects every
        /// label's text from these bytes, and RuleTests reuses several of these lines as the valid
        /// first frame before a void or error code.
        /// </summary>
        public static readonly string[] LIVE =
        {
            App.ECU_55,
            "00001002 00 00 00 00 00 8C 00 00",
            "00001003 00 00 00 06 00 00 00 00",
            "00001006 3C 28 00 00 00 00 00 00",
            "0000100A 01 00 00 00 00 00 00 00",
            "17A00002 FF FF FF FF FF AA FF FF",
            "19A00002 FF FF 96 32 00 FF FF FF",
            "19C20002 04 E2 04 60 04 46 32 11",
            "19E20002 01 00 00 00 00 00 00 00",
        };

        /// <summary>The ECU of type 0x55 in component test mode, with a duct temperature of 12 °C.</summary>
        public static App TestMode()
        {
            // Uses the same ECU as LIVE, but the 19C20002 frame has 0C instead of 04 in its fifth
            // data byte. The 19E20002 frame has no bytes set, which passes the compressor test's
            // error check. The final Clear drops the frames sent while going online and switching
            // to Test mode, so callers check only their own frames.
            App a = new App(App.ECU_55, "19C20002 04 E2 04 60 0C 46 32 11", "19E20002 00 00 00 00 00 00 00 00");
            a.Online();
            a.Mode("rbOperationModeTest");
            a.Clear();
            return a;
        }

        [Fact]
        public void Start()
        {
            // Deleting the key makes this a first start. The false argument keeps DeleteSubKeyTree
            // from throwing when the key is absent.
            Registry.CurrentUser.DeleteSubKeyTree(App.REGISTRY_SUBKEY, false);
            // Starts as true, so the assertion also fails if the notice callback never runs.
            bool bAgreeBeforeTick = true;
            using (App a = new App(f =>
            {
                // Read before Agree is clicked: the Agree button must still be disabled when the
                // notice first appears.
                bAgreeBeforeTick = App.Get<Button>(f, "buttonAgree").Enabled;
                App.Agree(f);
            }))
            {
                Assert.False(bAgreeBeforeTick);
                Assert.True(a.Main.Visible);
                using (RegistryKey k = Registry.CurrentUser.OpenSubKey(App.REGISTRY_SUBKEY))
                {
                    // On first start both values are written as 1. The options test expects 2 and
                    // 2 after choosing Fahrenheit and German.
                    Assert.Equal(1, k.GetValue("TemperatureMode"));
                    Assert.Equal(1, k.GetValue("Language"));
                }
                Assert.Contains("RELAY 7 0", a.Output);
                // The interface list is a static member of FormMain, so it is read without the
                // window instance.
                Assert.Equal("Peak USB, Channel #1", FormMain.listDataPeakCANAvailableInterfaces.Items[0]);
                Assert.Equal("Offline", a.Text("statusbarMainConnection"));
                Assert.True(App.Get<Button>(a.Main, "buttonOnline").Enabled);
                Assert.False(App.Get<Button>(a.Main, "buttonOffline").Enabled);
            }
        }

        [Fact]
        public void StartNoticeDeclinedClosesTheProgram()
        {
            // Declining the notice must leave the main window hidden.
            using (App a = new App(f => App.Get<Button>(f, "buttonDontAgree").PerformClick()))
            {
                Assert.False(a.Main.Visible);
            }
        }

        [Fact]
        public void GoOnline()
        {
            using (App a = new App(App.ECU_55))
            {
                a.Online();
                // This 00000F0A frame is sent on going online. OperationModes later ignores frames
                // with this ID when it checks that passive mode stays quiet.
                Assert.Contains("TX 00000F0A 00 00 FF FF FF FF FF FF", a.Sent());
                Assert.StartsWith("Online: ", a.Text("statusbarMainConnection"));
                // With the ECU_55 reply the connection shows Heat-Pump, and the heat pump mode is
                // enabled while HV is not.
                Assert.Contains("(Heat-Pump)", a.Text("statusbarMainConnection"));
                Assert.Equal("Connected to vehicle CAN", a.Text("statusbarMainRelay"));
                Assert.True(App.Get<Timer>(a.Main, "timerCANSC600Timeout").Enabled);
                Assert.True(App.Get<Timer>(a.Main, "timerCANDebug").Enabled);
                Assert.True(App.Get<RadioButton>(a.Main, "rbOperationModeHeatPump").Enabled);
                Assert.False(App.Get<RadioButton>(a.Main, "rbOperationModeHV").Enabled);
            }
        }

        [Fact]
        public void LiveValues()
        {
            using (App a = new App(LIVE))
            {
                a.Online();
                // Each expected text comes from one LIVE line through FormMain's scaling.
                // RuleTests feeds void and error codes in the same frames and expects zero
                // instead.
                Assert.Equal("12.0 bar", a.Text("valueMeasurementCondenserPressure"));
                Assert.Equal("3.0 bar", a.Text("valueMeasurementSuctionPressure"));
                Assert.Equal("60 %", a.Text("valueMeasurementEvaporatorDutyCycle"));
                Assert.Equal("40 %", a.Text("valueMeasurementCondenserDutyCycle"));
                Assert.Equal("Heating", a.Text("valueMeasurementReverseValve"));
                Assert.Equal("25.0 °C", a.Text("valueMeasurementBodyTemperature"));
                Assert.Equal("3000 rpm", a.Text("valueMeasurementCompressorSpeed"));
                Assert.Equal("25.0 °C", a.Text("valueMeasurementRoomTemperature"));
                Assert.Equal("12.0 °C", a.Text("valueMeasurementDuctTemperature"));
                Assert.Equal("Fresh air", a.Text("valueMeasurementFlapsPosition"));
                Assert.Equal("10.00 mA", a.Text("valueMeasurementHvil"));
                // Active mode labels must be bold. Error labels must be red when their flag is set
                // and gray when it is not.
                Assert.True(App.Get<Label>(a.Main, "labelTorronixACModeCooling").Font.Bold);
                Assert.False(App.Get<Label>(a.Main, "labelTorronixACModeVentilation").Font.Bold);
                Assert.True(App.Get<Label>(a.Main, "labelTorronixACModeHeatPumpReady").Font.Bold);
                Assert.Equal(System.Drawing.Color.Red, App.Get<Label>(a.Main, "labelTorronixErrorECUInternal").ForeColor);
                Assert.Equal(System.Drawing.Color.Gray, App.Get<Label>(a.Main, "labelTorronixErrorIcing").ForeColor);
            }
        }

        [Fact]
        public void GoOffline()
        {
            using (App a = new App(App.ECU_55))
            {
                a.Online();
                // Test mode is entered first, so going offline must also undo it: the mode returns
                // to Passive and the component test buttons are disabled.
                a.Mode("rbOperationModeTest");
                a.Clear();
                App.Click(a.Main, "buttonOffline");
                // Going offline sends both frames. The 00000F06 frame is the same one that
                // switching to AC mode sends.
                Assert.Contains("TX 00000F02 FF 00 FF 00 FF 00 FF 00", a.Sent());
                Assert.Contains("TX 00000F06 FF FF 55 FF FF FF FF FF", a.Sent());
                Assert.Equal("Offline", a.Text("statusbarMainConnection"));
                Assert.False(App.Get<Timer>(a.Main, "timerCANSC600Timeout").Enabled);
                Assert.False(App.Get<Timer>(a.Main, "timerCANUpdate50ms").Enabled);
                // After going offline the reader thread field must be null, not just idle.
                Assert.Null(App.Get<object>(a.Main, "threadDataPeakCANRead"));
                Assert.True(App.Get<RadioButton>(a.Main, "rbOperationModePassive").Checked);
                Assert.False(App.Get<Button>(a.Main, "buttonComponentTestCompressor").Enabled);
                Assert.True(App.Get<Button>(a.Main, "buttonOnline").Enabled);
                // After a Clear and 200 ms of message pumping nothing may be sent, which proves no
                // timer keeps transmitting once offline.
                a.Clear();
                App.Pump(200);
                Assert.Empty(a.Sent());
            }
        }

        [Fact]
        public void CommunicationTimeoutOnlyWithoutElacFrames()
        {
            using (App a = new App(App.ECU_55))
            {
                a.Online();
                // The frame received between the two runs of 40 ticks is what keeps the connection
                // up after 80 ticks in total. Ten more ticks, 50 after that frame, must end the
                // connection.
                App.Tick(a.Main, "timerCANSC600Timeout", 40);
                a.Bus("19E20002 00 00 00 00 00 00 00 00");
                App.Pump(200);
                App.Tick(a.Main, "timerCANSC600Timeout", 40);
                Assert.StartsWith("Online", a.Text("statusbarMainConnection"));
                App.Tick(a.Main, "timerCANSC600Timeout", 10);
                Assert.Equal("Offline", a.Text("statusbarMainConnection"));
            }
        }

        [Fact]
        public void OperationModes()
        {
            using (App a = new App(App.ECU_55, "19C20002 04 E2 04 60 0C 46 32 11"))
            {
                a.Online();
                a.Clear();
                // Switching to AC sends the 00000F06 frame and disconnects the vehicle CAN relay.
                // The 0F800004 command frame appears only on the next 100 ms tick.
                a.Mode("rbOperationModeAC");
                Assert.Contains("TX 00000F06 FF FF 55 FF FF FF FF FF", a.Sent());
                Assert.Equal("Disconnected from vehicle CAN", a.Text("statusbarMainRelay"));
                App.Tick(a.Main, "timerCANUpdate100ms", 1);
                Assert.Contains("TX 0F800004 04 04 2E 00 00 FF FF FF", a.Sent());

                // Setting the static AC timeout to 1 makes the next 100 ms tick end AC mode. The
                // program then switches to Test mode and enables the component buttons.
                FormMain.ui16DataSC600OperationModeACTimeout = 1;
                App.Tick(a.Main, "timerCANUpdate100ms", 1);
                Assert.True(App.Get<RadioButton>(a.Main, "rbOperationModeTest").Checked);
                Assert.True(App.Get<Button>(a.Main, "buttonComponentTestDeIcingValve").Enabled);

                // Heat pump mode sends a different 0F800004 frame and disables the de-icing valve
                // button.
                a.Mode("rbOperationModeHeatPump");
                a.Clear();
                App.Tick(a.Main, "timerCANUpdate100ms", 1);
                Assert.Contains("TX 0F800004 00 03 A2 00 10 FF FF FF", a.Sent());
                Assert.False(App.Get<Button>(a.Main, "buttonComponentTestDeIcingValve").Enabled);

                a.Clear();
                // Passive mode sends 00000F09 and reconnects the relay. After that, the 100 ms and
                // 50 ms ticks may send nothing except 00000F0A frames.
                a.Mode("rbOperationModePassive");
                Assert.Contains("TX 00000F09 37 11 FF FF FF FF FF FF", a.Sent());
                Assert.Equal("Connected to vehicle CAN", a.Text("statusbarMainRelay"));
                a.Clear();
                App.Tick(a.Main, "timerCANUpdate100ms", 1);
                App.Tick(a.Main, "timerCANUpdate50ms", 1);
                Assert.Empty(a.Sent().Where(s => !s.StartsWith("TX 00000F0A")));
            }
        }

        [Fact]
        public void CondenserFanTest()
        {
            using (App a = TestMode())
            {
                string[] aStarted = null, aTimedOut = null;
                // Choosing 80 % sends at once: 0x50 in the first data byte is 80. Setting the
                // private countdown ui16FansTimeout to 1 lets a single timer tick expire it. The
                // speed must then return to 0 and a frame with that byte cleared must be sent.
                App.Answer<FormCondenser>(f =>
                {
                    App.Get<RadioButton>(f, "rbSpeed80").Checked = true;
                    aStarted = a.Sent();
                    a.Clear();
                    // App.ANY is passed as the binding flags, so the private field can be set by
                    // reflection.
                    f.GetType().GetField("ui16FansTimeout", App.ANY).SetValue(f, (ushort)1);
                    App.Tick(f, "timerTimeout", 1);
                    aTimedOut = a.Sent();
                    Assert.True(App.Get<RadioButton>(f, "rbSpeed0").Checked);
                    App.Click(f, "buttonFinish");
                });
                App.Click(a.Main, "buttonComponentTestCondenser");
                Assert.Contains("TX 00000F02 50 00 00 00 00 00 55 00", aStarted);
                Assert.Contains("TX 00000F02 00 00 00 00 00 00 55 00", aTimedOut);
            }
        }

        [Fact]
        public void EvaporatorFanTest()
        {
            using (App a = TestMode())
            {
                string[] aStarted = null;
                // Works like the condenser test, but 100 % is 0x64 in the fifth data byte.
                App.Answer<FormEvaporator>(f =>
                {
                    App.Get<RadioButton>(f, "rbSpeed100").Checked = true;
                    aStarted = a.Sent();
                    f.GetType().GetField("ui16FansTimeout", App.ANY).SetValue(f, (ushort)1);
                    App.Tick(f, "timerTimeout", 1);
                    Assert.True(App.Get<RadioButton>(f, "rbSpeed0").Checked);
                    App.Click(f, "buttonFinish");
                });
                App.Click(a.Main, "buttonComponentTestEvaporator");
                Assert.Contains("TX 00000F02 00 00 00 00 64 00 55 00", aStarted);
                // The last 00000F02 frame of the whole run must have every speed cleared.
                Assert.Equal("TX 00000F02 00 00 00 00 00 00 55 00", a.Sent().Last(s => s.StartsWith("TX 00000F02")));
            }
        }

        [Fact]
        public void CompressorTest()
        {
            using (App a = TestMode())
            {
                string[] aStarted = null;
                App.Answer<FormCompressor>(f =>
                {
                    App.Get<RadioButton>(f, "rbSpeed50").Checked = true;
                    // Activate sends the start frames and must then be disabled while the test
                    // runs.
                    App.Click(f, "buttonActivate");
                    aStarted = a.Sent();
                    Assert.False(App.Get<Button>(f, "buttonActivate").Enabled);
                    a.Clear();
                    App.Click(f, "buttonStop");
                    App.Click(f, "buttonFinish");
                });
                App.Click(a.Main, "buttonComponentTestCompressor");
                Assert.Contains("TX 00000F02 32 00 32 00 46 00 AA 00", aStarted);
                Assert.Contains("TX 00000F06 FF FF AA FF FF 55 FF FF", aStarted);
                // After Stop and Finish the speeds are cleared and the seventh byte stays AA. In
                // 00000F06 the first two bytes change from FF to 55 while the others keep their
                // started values.
                Assert.Contains("TX 00000F02 00 00 00 00 00 00 AA 00", a.Sent());
                Assert.Contains("TX 00000F06 55 55 AA FF FF 55 FF FF", a.Sent());
            }
        }

        [Fact]
        public void SolenoidValveTest()
        {
            using (App a = TestMode())
            {
                string[] aOpened = null;
                App.Answer<FormMagnetValve>(f =>
                {
                    // Cleared inside the handler, so aOpened holds only the frames caused by
                    // checking rbOpen.
                    a.Clear();
                    App.Get<RadioButton>(f, "rbOpen").Checked = true;
                    aOpened = a.Sent();
                    a.Clear();
                    App.Click(f, "buttonFinish");
                });
                App.Click(a.Main, "buttonComponentTestMagnetValve");
                Assert.Contains("TX 00000F06 AA 55 AA FF FF 55 FF FF", aOpened);
                // The first 00000F06 frame after Finish must close the valve again: its first byte
                // goes from AA back to 55.
                Assert.Equal("TX 00000F06 55 55 AA FF FF 55 FF FF", a.Sent().First(s => s.StartsWith("TX 00000F06")));
            }
        }

        [Fact]
        public void LowPressureTest()
        {
            using (App a = TestMode())
            {
                // StagedTest opens the dialog with the given button, runs these steps and returns
                // the status text, which must read All ok.
                Assert.Equal("All ok", a.StagedTest<FormPressureLow>("buttonComponentTestPressureLow", f =>
                {
                    // With compressor speed 26, 602 ticks reach the stage that sends the
                    // compressor frame. Raw suction 768 then latches the 2 bar point. The EDS flag
                    // is raised for one tick and cleared, and the ventilation mode ends the test.
                    FormMain.aDataMsgDELAC100.ucDEIAcSpeed = 26;
                    App.Tick(f, "timerTimeout", 1 + 601);
                    Assert.Contains("TX 00000F02 32 00 64 00 00 00 AA 00", a.Sent());
                    FormMain.aDataMsgSimulink1003.ui16SuctionPressure = 768;
                    App.Tick(f, "timerTimeout", 1);
                    FormMain.aDataMsgDELAC102.ucDCabAcFcCommonEDS = 1;
                    App.Tick(f, "timerTimeout", 1);
                    FormMain.aDataMsgDELAC102.ucDCabAcFcCommonEDS = 0;
                    FormMain.aDataMsgDELAC101.ucDCabAcMode = (byte)FormMain.SIGNAL_D_CAB_AC_MODE.VENTILATION;
                    App.Tick(f, "timerTimeout", 1);
                }));
            }
        }

        [Fact]
        public void HighPressureTest()
        {
            using (App a = TestMode())
            {
                // Follows the low pressure test's steps. The stage is reached after 302 ticks, raw
                // 147 × 256 = 37632 latches the condenser point, and READY_FOR_COOLING ends the
                // test.
                Assert.Equal("All ok", a.StagedTest<FormPressureHigh>("buttonComponentTestPressureHigh", f =>
                {
                    FormMain.aDataMsgDELAC100.ucDEIAcSpeed = 26;
                    App.Tick(f, "timerTimeout", 1 + 301);
                    Assert.Contains("TX 00000F02 00 00 64 00 46 00 AA 00", a.Sent());
                    FormMain.aDataMsgSimulink1002.ui16CondenserPressure = (147 * 256);
                    App.Tick(f, "timerTimeout", 1);
                    FormMain.aDataMsgDELAC102.ucDCabAcFcCommonEDS = 1;
                    App.Tick(f, "timerTimeout", 1);
                    FormMain.aDataMsgDELAC102.ucDCabAcFcCommonEDS = 0;
                    FormMain.aDataMsgDELAC101.ucDCabAcMode = (byte)FormMain.SIGNAL_D_CAB_AC_MODE.READY_FOR_COOLING;
                    App.Tick(f, "timerTimeout", 1);
                }));
            }
        }

        [Fact]
        public void AirFlapsTest()
        {
            using (App a = TestMode())
            {
                string[] aOpened = null;
                App.Answer<FormFlaps>(f =>
                {
                    a.Clear();
                    App.Get<RadioButton>(f, "rbOpen").Checked = true;
                    aOpened = a.Sent();
                    a.Clear();
                    App.Click(f, "buttonFinish");
                });
                App.Click(a.Main, "buttonComponentTestFlaps");
                Assert.Contains("TX 00000F02 00 00 00 00 00 00 AA 00", aOpened);
                Assert.Equal("TX 00000F02 00 00 00 00 00 00 55 00", a.Sent().First(s => s.StartsWith("TX 00000F02")));
            }
        }

        [Fact]
        public void ReverseValveTest()
        {
            using (App a = TestMode())
            {
                string sStatus = null;
                App.Answer<FormReverseValve>(f =>
                {
                    // Choosing Heating and pressing Start must switch the choice to Cooling at
                    // once.
                    App.Get<RadioButton>(f, "rbHeating").Checked = true;
                    App.Click(f, "buttonStart");
                    Assert.True(App.Get<RadioButton>(f, "rbCooling").Checked);
                    FormMain.aDataMsgDELAC100.ucDEIAcSpeed = 46;
                    // With compressor speed 46, 302 ticks must send the 00000F06 frame with AA in
                    // its third and fourth bytes.
                    App.Tick(f, "timerTimeout", 1 + 301);
                    Assert.Contains("TX 00000F06 FF FF AA AA FF 55 FF FF", a.Sent());
                    // After 722 more ticks the progress bar must show the ramp-down stage
                    // constant, and one tick after that the status is read.
                    App.Tick(f, "timerTimeout", 301 + 101 + 320);
                    Assert.Equal(FormMain.COMPONENT_TEST_STAGE_REVERSE_VALVE_COMPRESSOR_RAMP_DOWN, App.Get<ProgressBar>(f, "pbTimeout").Value);
                    App.Tick(f, "timerTimeout", 1);
                    sStatus = App.Get<Label>(f, "valueTestStatus").Text;
                    App.Click(f, "buttonFinish");
                });
                App.Click(a.Main, "buttonComponentTestReverseValve");
                Assert.Equal("All ok", sStatus);
            }
        }

        [Fact]
        public void DeIcingValveTest()
        {
            using (App a = TestMode())
            {
                string[] aOpened = null;
                App.Answer<FormDeIcingValve>(f =>
                {
                    a.Clear();
                    App.Get<RadioButton>(f, "rbOpen").Checked = true;
                    aOpened = a.Sent();
                    App.Click(f, "buttonFinish");
                });
                App.Click(a.Main, "buttonComponentTestDeIcingValve");
                Assert.Contains("TX 00000F06 55 55 AA FF FF AA FF FF", aOpened);
            }
        }

        [Fact]
        public void ClearErrorsHint()
        {
            using (App a = new App(App.ECU_55))
            {
                a.Online();
                string sText = null;
                // The handler stores the text of the message box raised by the handler call below.
                App.AnswerMessage(s => sText = s);
                // Menu handlers are called by name with a null sender and empty event arguments.
                App.Call(a.Main, "menuMainToolsClearErrors_Click", null, EventArgs.Empty);
                Assert.StartsWith("You need to be sure the error EU6, that was logged on the diagnose tool, is cleared", sText);
            }
        }

        [Fact]
        public void OptionsKeptInRegistryAndFollowedByTheWindow()
        {
            try
            {
                using (App a = new App(App.ECU_55))
                {
                    a.Online();
                    string sText = null;
                    App.AnswerMessage(s => sText = s);
                    App.Call(a.Main, "menuMainToolsOptions_Click", null, EventArgs.Empty);
                    // Options are refused while online. The test goes offline first and pumps
                    // messages for 100 ms before opening them again.
                    Assert.Equal("Please disconnect CAN first", sText);
                    App.Click(a.Main, "buttonOffline");
                    App.Pump(100);

                    App.Answer<FormOptions>(f =>
                    {
                        App.Get<RadioButton>(f, "rbFahrenheit").Checked = true;
                        App.Get<RadioButton>(f, "rbGerman").Checked = true;
                        App.Click(f, "buttonOK");
                    });
                    App.Call(a.Main, "menuMainToolsOptions_Click", null, EventArgs.Empty);
                    // The choices apply at once: German texts, a decimal comma and °F. With no
                    // room frame received, the room temperature reads 0,0 °F.
                    Assert.Equal("Sensoren", a.Text("gbSensors"));
                    Assert.Equal("&Datei", a.Text("menuMainFile"));
                    Assert.Equal("Vom Fahrzeug-CAN getrennt", a.Text("statusbarMainRelay"));
                    Assert.Equal("0,0 °F", a.Text("valueMeasurementRoomTemperature"));
                }
                using (RegistryKey k = Registry.CurrentUser.OpenSubKey(App.REGISTRY_SUBKEY))
                {
                    Assert.Equal(2, k.GetValue("TemperatureMode"));
                    Assert.Equal(2, k.GetValue("Language"));
                }
                // A new App started after agreeing must read the options back from the registry:
                // the German group title, and the About title Info.
                using (App a = new App(App.Agree))
                {
                    Assert.Equal("Sensoren", a.Text("gbSensors"));
                    string sTitle = null;
                    App.Answer<FormAbout>(f => { sTitle = f.Text; App.Click(f, "buttonOK"); });
                    App.Call(a.Main, "menuMainHelpAbout_Click", null, EventArgs.Empty);
                    Assert.Equal("Info", sTitle);
                }
            }
            finally
            {
                // Removing the key keeps Fahrenheit and German from reaching later tests.
                Registry.CurrentUser.DeleteSubKeyTree(App.REGISTRY_SUBKEY, false);
            }
        }

        [Fact]
        public void About()
        {
            using (App a = new App())
            {
                string sLink = null;
                DialogResult eResult = DialogResult.None;
                App.Answer<FormAbout>(f =>
                {
                    sLink = App.Get<LinkLabel>(f, "linkLabelGaltedor").Text;
                    App.Click(f, "buttonOK");
                    eResult = f.DialogResult;
                });
                App.Call(a.Main, "menuMainHelpAbout_Click", null, EventArgs.Empty);
                Assert.Equal("www.product-info.example", sLink);
                Assert.Equal(DialogResult.OK, eResult);
            }
        }

        [Fact]
        public void CloseGoesOfflineFirst()
        {
            using (App a = new App(App.ECU_55))
            {
                a.Online();
                a.Clear();
                bool bNotice = false;
                // The handler records that the CAN connection is already down when FormCloseInfo
                // appears, so closing goes offline before the notice is shown.
                App.Answer<FormCloseInfo>(f => { bNotice = !FormMainConnected(); App.Click(f, "buttonOK"); });
                App.Call(a.Main, "menuMainFileClose_Click", null, EventArgs.Empty);
                App.Pump(100);
                Assert.True(bNotice);
                Assert.False(a.Main.Visible);
                Assert.Contains("TX 00000F06 FF FF 55 FF FF FF FF FF", a.Sent());
            }
        }

        /// <summary>
        /// Reads the static connection flag through App.Static. The cast throws if the field does
        /// not hold a bool.
        /// </summary>
        private static bool FormMainConnected()
        {
            return (bool)App.Static("bDataPeakCANConnected");
        }
    }
}
