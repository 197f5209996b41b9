namespace ZendaRen
{
    partial class FormMain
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
        #region Attribute

        private System.Windows.Forms.Label valueMeasurementCompressorSpeed;
        private System.Windows.Forms.Label valueMeasurementFlapsPosition;
        private System.Windows.Forms.Label valueMeasurementBodyTemperature;
        private System.Windows.Forms.Label valueMeasurementRoomTemperature;
        private System.Windows.Forms.Label valueMeasurementDuctTemperature;
        private System.Windows.Forms.GroupBox gbHVACMode;
        private System.Windows.Forms.Label labelTorronixACModeRampdown;
        private System.Windows.Forms.Label labelTorronixACModeReadyForCoolingHeating;
        private System.Windows.Forms.Label labelTorronixACModeReadyForCooling;
        private System.Windows.Forms.Label labelTorronixACModeWaitingForOn;
        private System.Windows.Forms.Label labelTorronixACModeStandby;
        private System.Windows.Forms.Label labelTorronixACModePrepareForStandby;
        private System.Windows.Forms.Label labelTorronixACModeWaitingFor;
        private System.Windows.Forms.Label labelTorronixACModeService;
        private System.Windows.Forms.Label labelTorronixACModeWasteEnergy;
        private System.Windows.Forms.Label labelTorronixACModeGasCharging;
        private System.Windows.Forms.Label labelTorronixACModeCooling;
        private System.Windows.Forms.Label labelTorronixACModeReheating;
        private System.Windows.Forms.Label labelTorronixACModeHeating;
        private System.Windows.Forms.Label labelTorronixACModeVentilation;
        private System.Windows.Forms.Label valueMeasurementEvaporatorDutyCycle;
        private System.Windows.Forms.Label valueMeasurementCondenserDutyCycle;
        private System.Windows.Forms.Label valueMeasurementSuctionPressure;
        private System.Windows.Forms.Label valueMeasurementCondenserTemperature;
        private System.Windows.Forms.GroupBox gbErrors;
    	private System.Windows.Forms.Label labelTorronixErrorCommonEDS;
        private System.Windows.Forms.Label labelTorronixErrorIcing;
        private System.Windows.Forms.Label labelTorronixErrorHvil;
    	private System.Windows.Forms.Label labelTorronixErrorWaterValve;
    	private System.Windows.Forms.Label labelTorronixErrorInverter;
        private System.Windows.Forms.Label labelTorronixErrorPressureLow;
        private System.Windows.Forms.Label labelTorronixErrorPressureHigh;
    	private System.Windows.Forms.Label labelTorronixErrorPressSensorLow;
        private System.Windows.Forms.Label labelTorronixErrorPWMCondFan;
        private System.Windows.Forms.Label labelTorronixErrorPressSensorHigh;
        private System.Windows.Forms.Label labelTorronixErrorLiquidSensorLowOC;
        private System.Windows.Forms.Label labelTorronixErrorECUInternal;
        private System.Windows.Forms.Label labelTorronixErrorRecircSensorLowOC;
        private System.Windows.Forms.Label labelTorronixErrorRecircSensorHighSCG;
        private System.Windows.Forms.Label labelTorronixErrorLiquidSensorHighSCG;
        private System.Windows.Forms.Label labelTorronixErrorVoltSupply;
        private System.Windows.Forms.Label labelTorronixErrorDuctSensorLowOC;
        private System.Windows.Forms.Label labelTorronixErrorDuctSensorHighSCG;
        private System.Windows.Forms.Label labelTorronixErrorPWMEvapFan;
        private System.Windows.Forms.Label valueMeasurementCondenserPressure;
        private System.Windows.Forms.Label labelMeasurementHvil;
        private System.Windows.Forms.ProgressBar pbMeasurementHvil;
        private System.Windows.Forms.Label labelMeasurementCompressorSpeed;
        private System.Windows.Forms.ProgressBar pbMeasurementCompressorSpeed;
        private System.Windows.Forms.Label labelMeasurementFlapsPosition;
        private System.Windows.Forms.ProgressBar pbMeasurementFlapsPosition;
        private System.Windows.Forms.Label labelMeasurementBodyTemperature;
        private System.Windows.Forms.ProgressBar pbMeasurementBodyTemperature;
        private System.Windows.Forms.Label labelMeasurementRoomTemperature;
        private System.Windows.Forms.ProgressBar pbMeasurementRoomTemperature;
        private System.Windows.Forms.Label labelMeasurementDuctTemperature;
        private System.Windows.Forms.ProgressBar pbMeasurementDuctTemperature;
        private System.Windows.Forms.Label labelMeasurementEvaporatorDutyCycle;
        private System.Windows.Forms.ProgressBar pbMeasurementEvaporatorDutyCycle;
        private System.Windows.Forms.Label labelMeasurementCondenserDutyCycle;
        private System.Windows.Forms.ProgressBar pbMeasurementCondenserDutyCycle;
        private System.Windows.Forms.Label labelMeasurementSuctionPressure;
        private System.Windows.Forms.ProgressBar pbMeasurementSuctionPressure;
        private System.Windows.Forms.Label labelMeasurementCondenserTemperature;
        private System.Windows.Forms.ProgressBar pbMeasurementCondenserTemperature;
        private System.Windows.Forms.Label labelMeasurementCondenserPressure;
        private System.Windows.Forms.ProgressBar pbMeasurementCondenserPressure;
        private System.Windows.Forms.ToolStripMenuItem menuMainHelpAbout;
        private System.Windows.Forms.Timer timerCANUpdate100ms;
        private System.Windows.Forms.ToolStripMenuItem menuMainHelp;
        private System.Windows.Forms.Timer timerCANUpdate50ms;
        private System.Windows.Forms.ToolStripMenuItem menuMainToolsOptions;
        private System.Windows.Forms.ToolStripMenuItem menuMainTools;
        private System.Windows.Forms.ToolStripMenuItem menuMainFile;
        private System.Windows.Forms.ToolStripMenuItem menuMainFileClose;
        private System.Windows.Forms.MenuStrip menuMain;
        private System.Windows.Forms.ToolStripStatusLabel statusbarMainConnection;
        private System.Windows.Forms.StatusStrip statusbarMain;
        private System.Windows.Forms.Label valueMeasurementHvil;
        private System.Windows.Forms.GroupBox gbSensors;
        private System.Windows.Forms.GroupBox gbComponentTest;
        private System.Windows.Forms.Button buttonComponentTestCondenser;
        private System.Windows.Forms.Button buttonComponentTestEvaporator;
        private System.Windows.Forms.Button buttonComponentTestPressureHigh;
        private System.Windows.Forms.Button buttonComponentTestPressureLow;
        private System.Windows.Forms.Button buttonComponentTestCompressor;
        private System.Windows.Forms.Button buttonComponentTestMagnetValve;
        private System.Windows.Forms.Button buttonComponentTestFlaps;
        private System.Windows.Forms.GroupBox gbConnect;
        private System.Windows.Forms.Button buttonOnline;
        private System.Windows.Forms.Button buttonOffline;
        private System.Windows.Forms.GroupBox gbOperationMode;
        private System.Windows.Forms.RadioButton rbOperationModeTest;
        private System.Windows.Forms.RadioButton rbOperationModePassive;
        private System.Windows.Forms.RadioButton rbOperationModeAC;
        private System.Windows.Forms.RadioButton rbOperationModeHV;
        private System.Windows.Forms.PictureBox pictureBoxGaltedorLogo;
        private System.Windows.Forms.Timer timerCANSC600Timeout;
        private System.Windows.Forms.ToolTip toolTipMain;
        private System.Windows.Forms.ToolStripStatusLabel statusbarMainRelay;
        private System.Windows.Forms.Label labelTorronixErrorCANAuxPower;
        private System.Windows.Forms.Label labelTorronixErrorCANBody;
        private System.Windows.Forms.Label labelTorronixErrorCANMaxPower;
        private System.Windows.Forms.Label labelTorronixErrorCANDoor;
        private System.Windows.Forms.Label labelTorronixErrorCANOutsideTempGH;
        private System.Windows.Forms.Label labelTorronixErrorCANAltCharging;
        private System.Windows.Forms.Label labelTorronixErrorCANParkBrake;
        private System.Windows.Forms.ToolStripMenuItem menuMainToolsClearErrors;
        private System.Windows.Forms.Timer timerCANDebug;
        private System.Windows.Forms.Button buttonComponentTestReverseValve;
        private System.Windows.Forms.RadioButton rbOperationModeHeatPump;
        private System.Windows.Forms.Label valueMeasurementReverseValve;
        private System.Windows.Forms.Label labelMeasurementReverseValve;
        private System.Windows.Forms.ProgressBar pbMeasurementReverseValve;
        private System.Windows.Forms.Label valueMeasurementChassiTemperature;
        private System.Windows.Forms.Label labelMeasurementChassiTemperature;
        private System.Windows.Forms.ProgressBar pbMeasurementChassiTemperature;
        private System.Windows.Forms.Label labelTorronixACModeHeatPumpRequested;
        private System.Windows.Forms.Label labelTorronixACModeHeatPumpReady;
        private System.Windows.Forms.GroupBox gbActuators;
        private System.Windows.Forms.Label labelTorronixErrorInfo;
        private System.Windows.Forms.Label labelTorronixACModeDeIcingActive;
        private System.Windows.Forms.Button buttonComponentTestDeIcingValve;


        #endregion
    }
}
