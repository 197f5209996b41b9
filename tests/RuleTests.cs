using System;
using System.IO;
using System.Reflection;
using Xunit;

namespace ZendaRen.Tests
{
    public class RuleTests
    {
        [Fact]
        public void Frame0F02GoesOutLowByteFirst()
        {
            typeof(FormMain).GetField("bDataPeakCANConnected", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, true);
            FormMain.aDataMsgSimulink0F02.ui16CondenserSpeed = 0x1234;
            FormMain.aDataMsgSimulink0F02.ui16CompressorSpeed = 100;
            FormMain.aDataMsgSimulink0F02.ui16EvaporatorSpeed = 70;
            FormMain.aDataMsgSimulink0F02.ui16FreshAirFlaps = 0xAA;
            TextWriter aOut = Console.Out;
            StringWriter aCapture = new StringWriter();
            Console.SetOut(aCapture);
            try
            {
                Assert.True(FormMain.Core_CAN_simulink_send_0F02());
            }
            finally
            {
                Console.SetOut(aOut);
                typeof(FormMain).GetField("bDataPeakCANConnected", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
            }
            Assert.Equal("TX 00000F02 34 12 64 00 46 00 AA 00", aCapture.ToString().Trim());
        }

        [Fact]
        public void OnlyFlagValueOneIsAnActiveError()
        {
            FormMain.aDataMsgDELAC102 = new FormMain.MSG_D_ELAC_102();
            FormMain.aDataMsgDELAC102.ucDCabAcFcIcing = 3;
            FormMain.aDataMsgDELAC102.ucDCabAcFcCanDoor = 1;
            Assert.True(FormMain.Core_compoment_test_error_check_all());
            FormMain.aDataMsgDELAC102.ucDCabAcFcCommonEDS = 1;
            Assert.False(FormMain.Core_compoment_test_error_check_all());
            Assert.True(FormMain.Core_compoment_test_error_check_without_common_eds());
        }
    }
}
