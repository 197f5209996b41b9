using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace ZendaRen
{
    public partial class FormMain : Form
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.valueMeasurementCompressorSpeed = new System.Windows.Forms.Label();
            this.valueMeasurementFlapsPosition = new System.Windows.Forms.Label();
            this.valueMeasurementBodyTemperature = new System.Windows.Forms.Label();
            this.valueMeasurementRoomTemperature = new System.Windows.Forms.Label();
            this.valueMeasurementDuctTemperature = new System.Windows.Forms.Label();
            this.gbHVACMode = new System.Windows.Forms.GroupBox();
            this.labelTorronixACModeDeIcingActive = new System.Windows.Forms.Label();
            this.labelTorronixACModeHeatPumpRequested = new System.Windows.Forms.Label();
            this.labelTorronixACModeHeatPumpReady = new System.Windows.Forms.Label();
            this.labelTorronixACModeRampdown = new System.Windows.Forms.Label();
            this.labelTorronixACModeReadyForCoolingHeating = new System.Windows.Forms.Label();
            this.labelTorronixACModeReadyForCooling = new System.Windows.Forms.Label();
            this.labelTorronixACModeWaitingForOn = new System.Windows.Forms.Label();
            this.labelTorronixACModeStandby = new System.Windows.Forms.Label();
            this.labelTorronixACModePrepareForStandby = new System.Windows.Forms.Label();
            this.labelTorronixACModeWaitingFor = new System.Windows.Forms.Label();
            this.labelTorronixACModeService = new System.Windows.Forms.Label();
            this.labelTorronixACModeWasteEnergy = new System.Windows.Forms.Label();
            this.labelTorronixACModeGasCharging = new System.Windows.Forms.Label();
            this.labelTorronixACModeCooling = new System.Windows.Forms.Label();
            this.labelTorronixACModeReheating = new System.Windows.Forms.Label();
            this.labelTorronixACModeHeating = new System.Windows.Forms.Label();
            this.labelTorronixACModeVentilation = new System.Windows.Forms.Label();
            this.valueMeasurementEvaporatorDutyCycle = new System.Windows.Forms.Label();
            this.valueMeasurementCondenserDutyCycle = new System.Windows.Forms.Label();
            this.valueMeasurementSuctionPressure = new System.Windows.Forms.Label();
            this.valueMeasurementCondenserTemperature = new System.Windows.Forms.Label();
            this.gbErrors = new System.Windows.Forms.GroupBox();
            this.labelTorronixErrorInfo = new System.Windows.Forms.Label();
            this.labelTorronixErrorCANParkBrake = new System.Windows.Forms.Label();
            this.labelTorronixErrorCANMaxPower = new System.Windows.Forms.Label();
            this.labelTorronixErrorCANDoor = new System.Windows.Forms.Label();
            this.labelTorronixErrorCANOutsideTempGH = new System.Windows.Forms.Label();
            this.labelTorronixErrorCANAltCharging = new System.Windows.Forms.Label();
            this.labelTorronixErrorCANAuxPower = new System.Windows.Forms.Label();
            this.labelTorronixErrorCANBody = new System.Windows.Forms.Label();
            this.labelTorronixErrorCommonEDS = new System.Windows.Forms.Label();
            this.labelTorronixErrorIcing = new System.Windows.Forms.Label();
            this.labelTorronixErrorHvil = new System.Windows.Forms.Label();
            this.labelTorronixErrorWaterValve = new System.Windows.Forms.Label();
            this.labelTorronixErrorInverter = new System.Windows.Forms.Label();
            this.labelTorronixErrorPressureLow = new System.Windows.Forms.Label();
            this.labelTorronixErrorPressureHigh = new System.Windows.Forms.Label();
            this.labelTorronixErrorPressSensorLow = new System.Windows.Forms.Label();
            this.labelTorronixErrorPWMCondFan = new System.Windows.Forms.Label();
            this.labelTorronixErrorPressSensorHigh = new System.Windows.Forms.Label();
            this.labelTorronixErrorLiquidSensorLowOC = new System.Windows.Forms.Label();
            this.labelTorronixErrorECUInternal = new System.Windows.Forms.Label();
            this.labelTorronixErrorRecircSensorLowOC = new System.Windows.Forms.Label();
            this.labelTorronixErrorRecircSensorHighSCG = new System.Windows.Forms.Label();
            this.labelTorronixErrorLiquidSensorHighSCG = new System.Windows.Forms.Label();
            this.labelTorronixErrorVoltSupply = new System.Windows.Forms.Label();
            this.labelTorronixErrorDuctSensorLowOC = new System.Windows.Forms.Label();
            this.labelTorronixErrorDuctSensorHighSCG = new System.Windows.Forms.Label();
            this.labelTorronixErrorPWMEvapFan = new System.Windows.Forms.Label();
            this.valueMeasurementCondenserPressure = new System.Windows.Forms.Label();
            this.labelMeasurementHvil = new System.Windows.Forms.Label();
            this.pbMeasurementHvil = new System.Windows.Forms.ProgressBar();
            this.labelMeasurementCompressorSpeed = new System.Windows.Forms.Label();
            this.pbMeasurementCompressorSpeed = new System.Windows.Forms.ProgressBar();
            this.labelMeasurementFlapsPosition = new System.Windows.Forms.Label();
            this.pbMeasurementFlapsPosition = new System.Windows.Forms.ProgressBar();
            this.labelMeasurementBodyTemperature = new System.Windows.Forms.Label();
            this.pbMeasurementBodyTemperature = new System.Windows.Forms.ProgressBar();
            this.labelMeasurementRoomTemperature = new System.Windows.Forms.Label();
            this.pbMeasurementRoomTemperature = new System.Windows.Forms.ProgressBar();
            this.labelMeasurementDuctTemperature = new System.Windows.Forms.Label();
            this.pbMeasurementDuctTemperature = new System.Windows.Forms.ProgressBar();
            this.labelMeasurementEvaporatorDutyCycle = new System.Windows.Forms.Label();
            this.pbMeasurementEvaporatorDutyCycle = new System.Windows.Forms.ProgressBar();
            this.labelMeasurementCondenserDutyCycle = new System.Windows.Forms.Label();
            this.pbMeasurementCondenserDutyCycle = new System.Windows.Forms.ProgressBar();
            this.labelMeasurementSuctionPressure = new System.Windows.Forms.Label();
            this.pbMeasurementSuctionPressure = new System.Windows.Forms.ProgressBar();
            this.labelMeasurementCondenserTemperature = new System.Windows.Forms.Label();
            this.pbMeasurementCondenserTemperature = new System.Windows.Forms.ProgressBar();
            this.labelMeasurementCondenserPressure = new System.Windows.Forms.Label();
            this.pbMeasurementCondenserPressure = new System.Windows.Forms.ProgressBar();
            this.menuMainHelpAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.timerCANUpdate100ms = new System.Windows.Forms.Timer(this.components);
            this.menuMainHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.timerCANUpdate50ms = new System.Windows.Forms.Timer(this.components);
            this.menuMainToolsOptions = new System.Windows.Forms.ToolStripMenuItem();
            this.menuMainTools = new System.Windows.Forms.ToolStripMenuItem();
            this.menuMainToolsClearErrors = new System.Windows.Forms.ToolStripMenuItem();
            this.menuMainFile = new System.Windows.Forms.ToolStripMenuItem();
            this.menuMainFileClose = new System.Windows.Forms.ToolStripMenuItem();
            this.menuMain = new System.Windows.Forms.MenuStrip();
            this.statusbarMainConnection = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusbarMain = new System.Windows.Forms.StatusStrip();
            this.statusbarMainRelay = new System.Windows.Forms.ToolStripStatusLabel();
            this.valueMeasurementHvil = new System.Windows.Forms.Label();
            this.gbSensors = new System.Windows.Forms.GroupBox();
            this.valueMeasurementChassiTemperature = new System.Windows.Forms.Label();
            this.labelMeasurementChassiTemperature = new System.Windows.Forms.Label();
            this.pbMeasurementChassiTemperature = new System.Windows.Forms.ProgressBar();
            this.valueMeasurementReverseValve = new System.Windows.Forms.Label();
            this.labelMeasurementReverseValve = new System.Windows.Forms.Label();
            this.pbMeasurementReverseValve = new System.Windows.Forms.ProgressBar();
            this.gbComponentTest = new System.Windows.Forms.GroupBox();
            this.buttonComponentTestDeIcingValve = new System.Windows.Forms.Button();
            this.buttonComponentTestReverseValve = new System.Windows.Forms.Button();
            this.buttonComponentTestMagnetValve = new System.Windows.Forms.Button();
            this.buttonComponentTestFlaps = new System.Windows.Forms.Button();
            this.buttonComponentTestPressureLow = new System.Windows.Forms.Button();
            this.buttonComponentTestCompressor = new System.Windows.Forms.Button();
            this.buttonComponentTestPressureHigh = new System.Windows.Forms.Button();
            this.buttonComponentTestCondenser = new System.Windows.Forms.Button();
            this.buttonComponentTestEvaporator = new System.Windows.Forms.Button();
            this.gbConnect = new System.Windows.Forms.GroupBox();
            this.buttonOnline = new System.Windows.Forms.Button();
            this.buttonOffline = new System.Windows.Forms.Button();
            this.gbOperationMode = new System.Windows.Forms.GroupBox();
            this.rbOperationModeHeatPump = new System.Windows.Forms.RadioButton();
            this.rbOperationModeTest = new System.Windows.Forms.RadioButton();
            this.rbOperationModePassive = new System.Windows.Forms.RadioButton();
            this.rbOperationModeAC = new System.Windows.Forms.RadioButton();
            this.rbOperationModeHV = new System.Windows.Forms.RadioButton();
            this.pictureBoxGaltedorLogo = new System.Windows.Forms.PictureBox();
            this.timerCANSC600Timeout = new System.Windows.Forms.Timer(this.components);
            this.toolTipMain = new System.Windows.Forms.ToolTip(this.components);
            this.gbActuators = new System.Windows.Forms.GroupBox();
            this.timerCANDebug = new System.Windows.Forms.Timer(this.components);
            this.gbHVACMode.SuspendLayout();
            this.gbErrors.SuspendLayout();
            this.menuMain.SuspendLayout();
            this.statusbarMain.SuspendLayout();
            this.gbSensors.SuspendLayout();
            this.gbComponentTest.SuspendLayout();
            this.gbConnect.SuspendLayout();
            this.gbOperationMode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxGaltedorLogo)).BeginInit();
            this.gbActuators.SuspendLayout();
            this.SuspendLayout();
            // 
            // valueMeasurementCompressorSpeed
            // 
            resources.ApplyResources(this.valueMeasurementCompressorSpeed, "valueMeasurementCompressorSpeed");
            this.valueMeasurementCompressorSpeed.Name = "valueMeasurementCompressorSpeed";
            // 
            // valueMeasurementFlapsPosition
            // 
            resources.ApplyResources(this.valueMeasurementFlapsPosition, "valueMeasurementFlapsPosition");
            this.valueMeasurementFlapsPosition.Name = "valueMeasurementFlapsPosition";
            // 
            // valueMeasurementBodyTemperature
            // 
            resources.ApplyResources(this.valueMeasurementBodyTemperature, "valueMeasurementBodyTemperature");
            this.valueMeasurementBodyTemperature.Name = "valueMeasurementBodyTemperature";
            // 
            // valueMeasurementRoomTemperature
            // 
            resources.ApplyResources(this.valueMeasurementRoomTemperature, "valueMeasurementRoomTemperature");
            this.valueMeasurementRoomTemperature.Name = "valueMeasurementRoomTemperature";
            // 
            // valueMeasurementDuctTemperature
            // 
            resources.ApplyResources(this.valueMeasurementDuctTemperature, "valueMeasurementDuctTemperature");
            this.valueMeasurementDuctTemperature.Name = "valueMeasurementDuctTemperature";
            // 
            // gbHVACMode
            // 
            this.gbHVACMode.BackColor = System.Drawing.SystemColors.Window;
            this.gbHVACMode.Controls.Add(this.labelTorronixACModeDeIcingActive);
            this.gbHVACMode.Controls.Add(this.labelTorronixACModeHeatPumpRequested);
            this.gbHVACMode.Controls.Add(this.labelTorronixACModeHeatPumpReady);
            this.gbHVACMode.Controls.Add(this.labelTorronixACModeRampdown);
            this.gbHVACMode.Controls.Add(this.labelTorronixACModeReadyForCoolingHeating);
            this.gbHVACMode.Controls.Add(this.labelTorronixACModeReadyForCooling);
            this.gbHVACMode.Controls.Add(this.labelTorronixACModeWaitingForOn);
            this.gbHVACMode.Controls.Add(this.labelTorronixACModeStandby);
            this.gbHVACMode.Controls.Add(this.labelTorronixACModePrepareForStandby);
            this.gbHVACMode.Controls.Add(this.labelTorronixACModeWaitingFor);
            this.gbHVACMode.Controls.Add(this.labelTorronixACModeService);
            this.gbHVACMode.Controls.Add(this.labelTorronixACModeWasteEnergy);
            this.gbHVACMode.Controls.Add(this.labelTorronixACModeGasCharging);
            this.gbHVACMode.Controls.Add(this.labelTorronixACModeCooling);
            this.gbHVACMode.Controls.Add(this.labelTorronixACModeReheating);
            this.gbHVACMode.Controls.Add(this.labelTorronixACModeHeating);
            this.gbHVACMode.Controls.Add(this.labelTorronixACModeVentilation);
            resources.ApplyResources(this.gbHVACMode, "gbHVACMode");
            this.gbHVACMode.Name = "gbHVACMode";
            this.gbHVACMode.TabStop = false;
            // 
            // labelTorronixACModeDeIcingActive
            // 
            resources.ApplyResources(this.labelTorronixACModeDeIcingActive, "labelTorronixACModeDeIcingActive");
            this.labelTorronixACModeDeIcingActive.Name = "labelTorronixACModeDeIcingActive";
            // 
            // labelTorronixACModeHeatPumpRequested
            // 
            resources.ApplyResources(this.labelTorronixACModeHeatPumpRequested, "labelTorronixACModeHeatPumpRequested");
            this.labelTorronixACModeHeatPumpRequested.Name = "labelTorronixACModeHeatPumpRequested";
            // 
            // labelTorronixACModeHeatPumpReady
            // 
            resources.ApplyResources(this.labelTorronixACModeHeatPumpReady, "labelTorronixACModeHeatPumpReady");
            this.labelTorronixACModeHeatPumpReady.Name = "labelTorronixACModeHeatPumpReady";
            // 
            // labelTorronixACModeRampdown
            // 
            resources.ApplyResources(this.labelTorronixACModeRampdown, "labelTorronixACModeRampdown");
            this.labelTorronixACModeRampdown.Name = "labelTorronixACModeRampdown";
            // 
            // labelTorronixACModeReadyForCoolingHeating
            // 
            resources.ApplyResources(this.labelTorronixACModeReadyForCoolingHeating, "labelTorronixACModeReadyForCoolingHeating");
            this.labelTorronixACModeReadyForCoolingHeating.Name = "labelTorronixACModeReadyForCoolingHeating";
            // 
            // labelTorronixACModeReadyForCooling
            // 
            resources.ApplyResources(this.labelTorronixACModeReadyForCooling, "labelTorronixACModeReadyForCooling");
            this.labelTorronixACModeReadyForCooling.Name = "labelTorronixACModeReadyForCooling";
            // 
            // labelTorronixACModeWaitingForOn
            // 
            resources.ApplyResources(this.labelTorronixACModeWaitingForOn, "labelTorronixACModeWaitingForOn");
            this.labelTorronixACModeWaitingForOn.Name = "labelTorronixACModeWaitingForOn";
            // 
            // labelTorronixACModeStandby
            // 
            resources.ApplyResources(this.labelTorronixACModeStandby, "labelTorronixACModeStandby");
            this.labelTorronixACModeStandby.Name = "labelTorronixACModeStandby";
            // 
            // labelTorronixACModePrepareForStandby
            // 
            resources.ApplyResources(this.labelTorronixACModePrepareForStandby, "labelTorronixACModePrepareForStandby");
            this.labelTorronixACModePrepareForStandby.Name = "labelTorronixACModePrepareForStandby";
            // 
            // labelTorronixACModeWaitingFor
            // 
            resources.ApplyResources(this.labelTorronixACModeWaitingFor, "labelTorronixACModeWaitingFor");
            this.labelTorronixACModeWaitingFor.Name = "labelTorronixACModeWaitingFor";
            // 
            // labelTorronixACModeService
            // 
            resources.ApplyResources(this.labelTorronixACModeService, "labelTorronixACModeService");
            this.labelTorronixACModeService.Name = "labelTorronixACModeService";
            // 
            // labelTorronixACModeWasteEnergy
            // 
            resources.ApplyResources(this.labelTorronixACModeWasteEnergy, "labelTorronixACModeWasteEnergy");
            this.labelTorronixACModeWasteEnergy.Name = "labelTorronixACModeWasteEnergy";
            // 
            // labelTorronixACModeGasCharging
            // 
            resources.ApplyResources(this.labelTorronixACModeGasCharging, "labelTorronixACModeGasCharging");
            this.labelTorronixACModeGasCharging.Name = "labelTorronixACModeGasCharging";
            // 
            // labelTorronixACModeCooling
            // 
            resources.ApplyResources(this.labelTorronixACModeCooling, "labelTorronixACModeCooling");
            this.labelTorronixACModeCooling.Name = "labelTorronixACModeCooling";
            // 
            // labelTorronixACModeReheating
            // 
            resources.ApplyResources(this.labelTorronixACModeReheating, "labelTorronixACModeReheating");
            this.labelTorronixACModeReheating.Name = "labelTorronixACModeReheating";
            // 
            // labelTorronixACModeHeating
            // 
            resources.ApplyResources(this.labelTorronixACModeHeating, "labelTorronixACModeHeating");
            this.labelTorronixACModeHeating.Name = "labelTorronixACModeHeating";
            // 
            // labelTorronixACModeVentilation
            // 
            resources.ApplyResources(this.labelTorronixACModeVentilation, "labelTorronixACModeVentilation");
            this.labelTorronixACModeVentilation.Name = "labelTorronixACModeVentilation";
            // 
            // valueMeasurementEvaporatorDutyCycle
            // 
            resources.ApplyResources(this.valueMeasurementEvaporatorDutyCycle, "valueMeasurementEvaporatorDutyCycle");
            this.valueMeasurementEvaporatorDutyCycle.Name = "valueMeasurementEvaporatorDutyCycle";
            // 
            // valueMeasurementCondenserDutyCycle
            // 
            resources.ApplyResources(this.valueMeasurementCondenserDutyCycle, "valueMeasurementCondenserDutyCycle");
            this.valueMeasurementCondenserDutyCycle.Name = "valueMeasurementCondenserDutyCycle";
            // 
            // valueMeasurementSuctionPressure
            // 
            resources.ApplyResources(this.valueMeasurementSuctionPressure, "valueMeasurementSuctionPressure");
            this.valueMeasurementSuctionPressure.Name = "valueMeasurementSuctionPressure";
            // 
            // valueMeasurementCondenserTemperature
            // 
            resources.ApplyResources(this.valueMeasurementCondenserTemperature, "valueMeasurementCondenserTemperature");
            this.valueMeasurementCondenserTemperature.Name = "valueMeasurementCondenserTemperature";
            // 
            // gbErrors
            // 
            this.gbErrors.BackColor = System.Drawing.SystemColors.Window;
            this.gbErrors.Controls.Add(this.labelTorronixErrorInfo);
            this.gbErrors.Controls.Add(this.labelTorronixErrorCANParkBrake);
            this.gbErrors.Controls.Add(this.labelTorronixErrorCANMaxPower);
            this.gbErrors.Controls.Add(this.labelTorronixErrorCANDoor);
            this.gbErrors.Controls.Add(this.labelTorronixErrorCANOutsideTempGH);
            this.gbErrors.Controls.Add(this.labelTorronixErrorCANAltCharging);
            this.gbErrors.Controls.Add(this.labelTorronixErrorCANAuxPower);
            this.gbErrors.Controls.Add(this.labelTorronixErrorCANBody);
            this.gbErrors.Controls.Add(this.labelTorronixErrorCommonEDS);
            this.gbErrors.Controls.Add(this.labelTorronixErrorIcing);
            this.gbErrors.Controls.Add(this.labelTorronixErrorHvil);
            this.gbErrors.Controls.Add(this.labelTorronixErrorWaterValve);
            this.gbErrors.Controls.Add(this.labelTorronixErrorInverter);
            this.gbErrors.Controls.Add(this.labelTorronixErrorPressureLow);
            this.gbErrors.Controls.Add(this.labelTorronixErrorPressureHigh);
            this.gbErrors.Controls.Add(this.labelTorronixErrorPressSensorLow);
            this.gbErrors.Controls.Add(this.labelTorronixErrorPWMCondFan);
            this.gbErrors.Controls.Add(this.labelTorronixErrorPressSensorHigh);
            this.gbErrors.Controls.Add(this.labelTorronixErrorLiquidSensorLowOC);
            this.gbErrors.Controls.Add(this.labelTorronixErrorECUInternal);
            this.gbErrors.Controls.Add(this.labelTorronixErrorRecircSensorLowOC);
            this.gbErrors.Controls.Add(this.labelTorronixErrorRecircSensorHighSCG);
            this.gbErrors.Controls.Add(this.labelTorronixErrorLiquidSensorHighSCG);
            this.gbErrors.Controls.Add(this.labelTorronixErrorVoltSupply);
            this.gbErrors.Controls.Add(this.labelTorronixErrorDuctSensorLowOC);
            this.gbErrors.Controls.Add(this.labelTorronixErrorDuctSensorHighSCG);
            this.gbErrors.Controls.Add(this.labelTorronixErrorPWMEvapFan);
            resources.ApplyResources(this.gbErrors, "gbErrors");
            this.gbErrors.Name = "gbErrors";
            this.gbErrors.TabStop = false;
            // 
            // labelTorronixErrorInfo
            // 
            resources.ApplyResources(this.labelTorronixErrorInfo, "labelTorronixErrorInfo");
            this.labelTorronixErrorInfo.Name = "labelTorronixErrorInfo";
            // 
            // labelTorronixErrorCANParkBrake
            // 
            resources.ApplyResources(this.labelTorronixErrorCANParkBrake, "labelTorronixErrorCANParkBrake");
            this.labelTorronixErrorCANParkBrake.Name = "labelTorronixErrorCANParkBrake";
            // 
            // labelTorronixErrorCANMaxPower
            // 
            resources.ApplyResources(this.labelTorronixErrorCANMaxPower, "labelTorronixErrorCANMaxPower");
            this.labelTorronixErrorCANMaxPower.Name = "labelTorronixErrorCANMaxPower";
            // 
            // labelTorronixErrorCANDoor
            // 
            resources.ApplyResources(this.labelTorronixErrorCANDoor, "labelTorronixErrorCANDoor");
            this.labelTorronixErrorCANDoor.Name = "labelTorronixErrorCANDoor";
            // 
            // labelTorronixErrorCANOutsideTempGH
            // 
            resources.ApplyResources(this.labelTorronixErrorCANOutsideTempGH, "labelTorronixErrorCANOutsideTempGH");
            this.labelTorronixErrorCANOutsideTempGH.Name = "labelTorronixErrorCANOutsideTempGH";
            // 
            // labelTorronixErrorCANAltCharging
            // 
            resources.ApplyResources(this.labelTorronixErrorCANAltCharging, "labelTorronixErrorCANAltCharging");
            this.labelTorronixErrorCANAltCharging.Name = "labelTorronixErrorCANAltCharging";
            // 
            // labelTorronixErrorCANAuxPower
            // 
            resources.ApplyResources(this.labelTorronixErrorCANAuxPower, "labelTorronixErrorCANAuxPower");
            this.labelTorronixErrorCANAuxPower.Name = "labelTorronixErrorCANAuxPower";
            // 
            // labelTorronixErrorCANBody
            // 
            resources.ApplyResources(this.labelTorronixErrorCANBody, "labelTorronixErrorCANBody");
            this.labelTorronixErrorCANBody.Name = "labelTorronixErrorCANBody";
            // 
            // labelTorronixErrorCommonEDS
            // 
            resources.ApplyResources(this.labelTorronixErrorCommonEDS, "labelTorronixErrorCommonEDS");
            this.labelTorronixErrorCommonEDS.Name = "labelTorronixErrorCommonEDS";
            // 
            // labelTorronixErrorIcing
            // 
            resources.ApplyResources(this.labelTorronixErrorIcing, "labelTorronixErrorIcing");
            this.labelTorronixErrorIcing.Name = "labelTorronixErrorIcing";
            // 
            // labelTorronixErrorHvil
            // 
            resources.ApplyResources(this.labelTorronixErrorHvil, "labelTorronixErrorHvil");
            this.labelTorronixErrorHvil.Name = "labelTorronixErrorHvil";
            // 
            // labelTorronixErrorWaterValve
            // 
            resources.ApplyResources(this.labelTorronixErrorWaterValve, "labelTorronixErrorWaterValve");
            this.labelTorronixErrorWaterValve.Name = "labelTorronixErrorWaterValve";
            // 
            // labelTorronixErrorInverter
            // 
            resources.ApplyResources(this.labelTorronixErrorInverter, "labelTorronixErrorInverter");
            this.labelTorronixErrorInverter.Name = "labelTorronixErrorInverter";
            // 
            // labelTorronixErrorPressureLow
            // 
            resources.ApplyResources(this.labelTorronixErrorPressureLow, "labelTorronixErrorPressureLow");
            this.labelTorronixErrorPressureLow.Name = "labelTorronixErrorPressureLow";
            // 
            // labelTorronixErrorPressureHigh
            // 
            resources.ApplyResources(this.labelTorronixErrorPressureHigh, "labelTorronixErrorPressureHigh");
            this.labelTorronixErrorPressureHigh.Name = "labelTorronixErrorPressureHigh";
            // 
            // labelTorronixErrorPressSensorLow
            // 
            resources.ApplyResources(this.labelTorronixErrorPressSensorLow, "labelTorronixErrorPressSensorLow");
            this.labelTorronixErrorPressSensorLow.Name = "labelTorronixErrorPressSensorLow";
            // 
            // labelTorronixErrorPWMCondFan
            // 
            resources.ApplyResources(this.labelTorronixErrorPWMCondFan, "labelTorronixErrorPWMCondFan");
            this.labelTorronixErrorPWMCondFan.Name = "labelTorronixErrorPWMCondFan";
            // 
            // labelTorronixErrorPressSensorHigh
            // 
            resources.ApplyResources(this.labelTorronixErrorPressSensorHigh, "labelTorronixErrorPressSensorHigh");
            this.labelTorronixErrorPressSensorHigh.Name = "labelTorronixErrorPressSensorHigh";
            // 
            // labelTorronixErrorLiquidSensorLowOC
            // 
            resources.ApplyResources(this.labelTorronixErrorLiquidSensorLowOC, "labelTorronixErrorLiquidSensorLowOC");
            this.labelTorronixErrorLiquidSensorLowOC.Name = "labelTorronixErrorLiquidSensorLowOC";
            // 
            // labelTorronixErrorECUInternal
            // 
            resources.ApplyResources(this.labelTorronixErrorECUInternal, "labelTorronixErrorECUInternal");
            this.labelTorronixErrorECUInternal.Name = "labelTorronixErrorECUInternal";
            // 
            // labelTorronixErrorRecircSensorLowOC
            // 
            resources.ApplyResources(this.labelTorronixErrorRecircSensorLowOC, "labelTorronixErrorRecircSensorLowOC");
            this.labelTorronixErrorRecircSensorLowOC.Name = "labelTorronixErrorRecircSensorLowOC";
            // 
            // labelTorronixErrorRecircSensorHighSCG
            // 
            resources.ApplyResources(this.labelTorronixErrorRecircSensorHighSCG, "labelTorronixErrorRecircSensorHighSCG");
            this.labelTorronixErrorRecircSensorHighSCG.Name = "labelTorronixErrorRecircSensorHighSCG";
            // 
            // labelTorronixErrorLiquidSensorHighSCG
            // 
            resources.ApplyResources(this.labelTorronixErrorLiquidSensorHighSCG, "labelTorronixErrorLiquidSensorHighSCG");
            this.labelTorronixErrorLiquidSensorHighSCG.Name = "labelTorronixErrorLiquidSensorHighSCG";
            // 
            // labelTorronixErrorVoltSupply
            // 
            resources.ApplyResources(this.labelTorronixErrorVoltSupply, "labelTorronixErrorVoltSupply");
            this.labelTorronixErrorVoltSupply.Name = "labelTorronixErrorVoltSupply";
            // 
            // labelTorronixErrorDuctSensorLowOC
            // 
            resources.ApplyResources(this.labelTorronixErrorDuctSensorLowOC, "labelTorronixErrorDuctSensorLowOC");
            this.labelTorronixErrorDuctSensorLowOC.Name = "labelTorronixErrorDuctSensorLowOC";
            // 
            // labelTorronixErrorDuctSensorHighSCG
            // 
            resources.ApplyResources(this.labelTorronixErrorDuctSensorHighSCG, "labelTorronixErrorDuctSensorHighSCG");
            this.labelTorronixErrorDuctSensorHighSCG.Name = "labelTorronixErrorDuctSensorHighSCG";
            // 
            // labelTorronixErrorPWMEvapFan
            // 
            resources.ApplyResources(this.labelTorronixErrorPWMEvapFan, "labelTorronixErrorPWMEvapFan");
            this.labelTorronixErrorPWMEvapFan.Name = "labelTorronixErrorPWMEvapFan";
            // 
            // valueMeasurementCondenserPressure
            // 
            resources.ApplyResources(this.valueMeasurementCondenserPressure, "valueMeasurementCondenserPressure");
            this.valueMeasurementCondenserPressure.Name = "valueMeasurementCondenserPressure";
            // 
            // labelMeasurementHvil
            // 
            resources.ApplyResources(this.labelMeasurementHvil, "labelMeasurementHvil");
            this.labelMeasurementHvil.Name = "labelMeasurementHvil";
            // 
            // pbMeasurementHvil
            // 
            resources.ApplyResources(this.pbMeasurementHvil, "pbMeasurementHvil");
            this.pbMeasurementHvil.Maximum = 50;
            this.pbMeasurementHvil.Name = "pbMeasurementHvil";
            // 
            // labelMeasurementCompressorSpeed
            // 
            resources.ApplyResources(this.labelMeasurementCompressorSpeed, "labelMeasurementCompressorSpeed");
            this.labelMeasurementCompressorSpeed.Name = "labelMeasurementCompressorSpeed";
            // 
            // pbMeasurementCompressorSpeed
            // 
            resources.ApplyResources(this.pbMeasurementCompressorSpeed, "pbMeasurementCompressorSpeed");
            this.pbMeasurementCompressorSpeed.Maximum = 3600;
            this.pbMeasurementCompressorSpeed.Name = "pbMeasurementCompressorSpeed";
            // 
            // labelMeasurementFlapsPosition
            // 
            resources.ApplyResources(this.labelMeasurementFlapsPosition, "labelMeasurementFlapsPosition");
            this.labelMeasurementFlapsPosition.Name = "labelMeasurementFlapsPosition";
            // 
            // pbMeasurementFlapsPosition
            // 
            resources.ApplyResources(this.pbMeasurementFlapsPosition, "pbMeasurementFlapsPosition");
            this.pbMeasurementFlapsPosition.Maximum = 2;
            this.pbMeasurementFlapsPosition.Name = "pbMeasurementFlapsPosition";
            // 
            // labelMeasurementBodyTemperature
            // 
            resources.ApplyResources(this.labelMeasurementBodyTemperature, "labelMeasurementBodyTemperature");
            this.labelMeasurementBodyTemperature.Name = "labelMeasurementBodyTemperature";
            // 
            // pbMeasurementBodyTemperature
            // 
            resources.ApplyResources(this.pbMeasurementBodyTemperature, "pbMeasurementBodyTemperature");
            this.pbMeasurementBodyTemperature.Maximum = 250;
            this.pbMeasurementBodyTemperature.Name = "pbMeasurementBodyTemperature";
            // 
            // labelMeasurementRoomTemperature
            // 
            resources.ApplyResources(this.labelMeasurementRoomTemperature, "labelMeasurementRoomTemperature");
            this.labelMeasurementRoomTemperature.Name = "labelMeasurementRoomTemperature";
            // 
            // pbMeasurementRoomTemperature
            // 
            resources.ApplyResources(this.pbMeasurementRoomTemperature, "pbMeasurementRoomTemperature");
            this.pbMeasurementRoomTemperature.Maximum = 1650;
            this.pbMeasurementRoomTemperature.Minimum = 400;
            this.pbMeasurementRoomTemperature.Name = "pbMeasurementRoomTemperature";
            this.pbMeasurementRoomTemperature.Value = 400;
            // 
            // labelMeasurementDuctTemperature
            // 
            resources.ApplyResources(this.labelMeasurementDuctTemperature, "labelMeasurementDuctTemperature");
            this.labelMeasurementDuctTemperature.Name = "labelMeasurementDuctTemperature";
            // 
            // pbMeasurementDuctTemperature
            // 
            resources.ApplyResources(this.pbMeasurementDuctTemperature, "pbMeasurementDuctTemperature");
            this.pbMeasurementDuctTemperature.Maximum = 1650;
            this.pbMeasurementDuctTemperature.Minimum = 400;
            this.pbMeasurementDuctTemperature.Name = "pbMeasurementDuctTemperature";
            this.pbMeasurementDuctTemperature.Value = 400;
            // 
            // labelMeasurementEvaporatorDutyCycle
            // 
            resources.ApplyResources(this.labelMeasurementEvaporatorDutyCycle, "labelMeasurementEvaporatorDutyCycle");
            this.labelMeasurementEvaporatorDutyCycle.Name = "labelMeasurementEvaporatorDutyCycle";
            // 
            // pbMeasurementEvaporatorDutyCycle
            // 
            resources.ApplyResources(this.pbMeasurementEvaporatorDutyCycle, "pbMeasurementEvaporatorDutyCycle");
            this.pbMeasurementEvaporatorDutyCycle.Name = "pbMeasurementEvaporatorDutyCycle";
            // 
            // labelMeasurementCondenserDutyCycle
            // 
            resources.ApplyResources(this.labelMeasurementCondenserDutyCycle, "labelMeasurementCondenserDutyCycle");
            this.labelMeasurementCondenserDutyCycle.Name = "labelMeasurementCondenserDutyCycle";
            // 
            // pbMeasurementCondenserDutyCycle
            // 
            resources.ApplyResources(this.pbMeasurementCondenserDutyCycle, "pbMeasurementCondenserDutyCycle");
            this.pbMeasurementCondenserDutyCycle.Name = "pbMeasurementCondenserDutyCycle";
            // 
            // labelMeasurementSuctionPressure
            // 
            resources.ApplyResources(this.labelMeasurementSuctionPressure, "labelMeasurementSuctionPressure");
            this.labelMeasurementSuctionPressure.Name = "labelMeasurementSuctionPressure";
            // 
            // pbMeasurementSuctionPressure
            // 
            resources.ApplyResources(this.pbMeasurementSuctionPressure, "pbMeasurementSuctionPressure");
            this.pbMeasurementSuctionPressure.Maximum = 7;
            this.pbMeasurementSuctionPressure.Name = "pbMeasurementSuctionPressure";
            // 
            // labelMeasurementCondenserTemperature
            // 
            resources.ApplyResources(this.labelMeasurementCondenserTemperature, "labelMeasurementCondenserTemperature");
            this.labelMeasurementCondenserTemperature.Name = "labelMeasurementCondenserTemperature";
            // 
            // pbMeasurementCondenserTemperature
            // 
            resources.ApplyResources(this.pbMeasurementCondenserTemperature, "pbMeasurementCondenserTemperature");
            this.pbMeasurementCondenserTemperature.Maximum = 80;
            this.pbMeasurementCondenserTemperature.Name = "pbMeasurementCondenserTemperature";
            // 
            // labelMeasurementCondenserPressure
            // 
            resources.ApplyResources(this.labelMeasurementCondenserPressure, "labelMeasurementCondenserPressure");
            this.labelMeasurementCondenserPressure.Name = "labelMeasurementCondenserPressure";
            // 
            // pbMeasurementCondenserPressure
            // 
            resources.ApplyResources(this.pbMeasurementCondenserPressure, "pbMeasurementCondenserPressure");
            this.pbMeasurementCondenserPressure.Maximum = 25;
            this.pbMeasurementCondenserPressure.Name = "pbMeasurementCondenserPressure";
            // 
            // menuMainHelpAbout
            // 
            this.menuMainHelpAbout.Name = "menuMainHelpAbout";
            resources.ApplyResources(this.menuMainHelpAbout, "menuMainHelpAbout");
            this.menuMainHelpAbout.Click += new System.EventHandler(this.menuMainHelpAbout_Click);
            // 
            // timerCANUpdate100ms
            // 
            this.timerCANUpdate100ms.Tick += new System.EventHandler(this.timerCANUpdate100ms_Tick);
            // 
            // menuMainHelp
            // 
            this.menuMainHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuMainHelpAbout});
            this.menuMainHelp.Name = "menuMainHelp";
            resources.ApplyResources(this.menuMainHelp, "menuMainHelp");
            // 
            // timerCANUpdate50ms
            // 
            this.timerCANUpdate50ms.Interval = 50;
            this.timerCANUpdate50ms.Tick += new System.EventHandler(this.timerCANUpdate50ms_Tick);
            // 
            // menuMainToolsOptions
            // 
            this.menuMainToolsOptions.Name = "menuMainToolsOptions";
            resources.ApplyResources(this.menuMainToolsOptions, "menuMainToolsOptions");
            this.menuMainToolsOptions.Click += new System.EventHandler(this.menuMainToolsOptions_Click);
            // 
            // menuMainTools
            // 
            this.menuMainTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuMainToolsClearErrors,
            this.menuMainToolsOptions});
            this.menuMainTools.Name = "menuMainTools";
            resources.ApplyResources(this.menuMainTools, "menuMainTools");
            // 
            // menuMainToolsClearErrors
            // 
            this.menuMainToolsClearErrors.Name = "menuMainToolsClearErrors";
            resources.ApplyResources(this.menuMainToolsClearErrors, "menuMainToolsClearErrors");
            this.menuMainToolsClearErrors.Click += new System.EventHandler(this.menuMainToolsClearErrors_Click);
            // 
            // menuMainFile
            // 
            this.menuMainFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuMainFileClose});
            this.menuMainFile.Name = "menuMainFile";
            resources.ApplyResources(this.menuMainFile, "menuMainFile");
            // 
            // menuMainFileClose
            // 
            this.menuMainFileClose.Name = "menuMainFileClose";
            resources.ApplyResources(this.menuMainFileClose, "menuMainFileClose");
            this.menuMainFileClose.Click += new System.EventHandler(this.menuMainFileClose_Click);
            // 
            // menuMain
            // 
            this.menuMain.BackColor = System.Drawing.SystemColors.Window;
            this.menuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuMainFile,
            this.menuMainTools,
            this.menuMainHelp});
            resources.ApplyResources(this.menuMain, "menuMain");
            this.menuMain.Name = "menuMain";
            // 
            // statusbarMainConnection
            // 
            this.statusbarMainConnection.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.statusbarMainConnection.Name = "statusbarMainConnection";
            resources.ApplyResources(this.statusbarMainConnection, "statusbarMainConnection");
            // 
            // statusbarMain
            // 
            this.statusbarMain.BackColor = System.Drawing.SystemColors.Window;
            this.statusbarMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusbarMainConnection,
            this.statusbarMainRelay});
            resources.ApplyResources(this.statusbarMain, "statusbarMain");
            this.statusbarMain.Name = "statusbarMain";
            // 
            // statusbarMainRelay
            // 
            this.statusbarMainRelay.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.statusbarMainRelay.Name = "statusbarMainRelay";
            resources.ApplyResources(this.statusbarMainRelay, "statusbarMainRelay");
            // 
            // valueMeasurementHvil
            // 
            resources.ApplyResources(this.valueMeasurementHvil, "valueMeasurementHvil");
            this.valueMeasurementHvil.Name = "valueMeasurementHvil";
            // 
            // gbSensors
            // 
            this.gbSensors.Controls.Add(this.valueMeasurementChassiTemperature);
            this.gbSensors.Controls.Add(this.labelMeasurementChassiTemperature);
            this.gbSensors.Controls.Add(this.pbMeasurementChassiTemperature);
            this.gbSensors.Controls.Add(this.valueMeasurementHvil);
            this.gbSensors.Controls.Add(this.valueMeasurementBodyTemperature);
            this.gbSensors.Controls.Add(this.valueMeasurementRoomTemperature);
            this.gbSensors.Controls.Add(this.valueMeasurementDuctTemperature);
            this.gbSensors.Controls.Add(this.valueMeasurementSuctionPressure);
            this.gbSensors.Controls.Add(this.valueMeasurementCondenserTemperature);
            this.gbSensors.Controls.Add(this.valueMeasurementCondenserPressure);
            this.gbSensors.Controls.Add(this.labelMeasurementHvil);
            this.gbSensors.Controls.Add(this.pbMeasurementHvil);
            this.gbSensors.Controls.Add(this.labelMeasurementBodyTemperature);
            this.gbSensors.Controls.Add(this.pbMeasurementBodyTemperature);
            this.gbSensors.Controls.Add(this.labelMeasurementRoomTemperature);
            this.gbSensors.Controls.Add(this.pbMeasurementRoomTemperature);
            this.gbSensors.Controls.Add(this.labelMeasurementDuctTemperature);
            this.gbSensors.Controls.Add(this.pbMeasurementDuctTemperature);
            this.gbSensors.Controls.Add(this.labelMeasurementSuctionPressure);
            this.gbSensors.Controls.Add(this.pbMeasurementSuctionPressure);
            this.gbSensors.Controls.Add(this.labelMeasurementCondenserTemperature);
            this.gbSensors.Controls.Add(this.pbMeasurementCondenserTemperature);
            this.gbSensors.Controls.Add(this.labelMeasurementCondenserPressure);
            this.gbSensors.Controls.Add(this.pbMeasurementCondenserPressure);
            resources.ApplyResources(this.gbSensors, "gbSensors");
            this.gbSensors.Name = "gbSensors";
            this.gbSensors.TabStop = false;
            // 
            // valueMeasurementChassiTemperature
            // 
            resources.ApplyResources(this.valueMeasurementChassiTemperature, "valueMeasurementChassiTemperature");
            this.valueMeasurementChassiTemperature.Name = "valueMeasurementChassiTemperature";
            // 
            // labelMeasurementChassiTemperature
            // 
            resources.ApplyResources(this.labelMeasurementChassiTemperature, "labelMeasurementChassiTemperature");
            this.labelMeasurementChassiTemperature.Name = "labelMeasurementChassiTemperature";
            // 
            // pbMeasurementChassiTemperature
            // 
            resources.ApplyResources(this.pbMeasurementChassiTemperature, "pbMeasurementChassiTemperature");
            this.pbMeasurementChassiTemperature.Maximum = 250;
            this.pbMeasurementChassiTemperature.Name = "pbMeasurementChassiTemperature";
            // 
            // valueMeasurementReverseValve
            // 
            resources.ApplyResources(this.valueMeasurementReverseValve, "valueMeasurementReverseValve");
            this.valueMeasurementReverseValve.Name = "valueMeasurementReverseValve";
            // 
            // labelMeasurementReverseValve
            // 
            resources.ApplyResources(this.labelMeasurementReverseValve, "labelMeasurementReverseValve");
            this.labelMeasurementReverseValve.Name = "labelMeasurementReverseValve";
            // 
            // pbMeasurementReverseValve
            // 
            resources.ApplyResources(this.pbMeasurementReverseValve, "pbMeasurementReverseValve");
            this.pbMeasurementReverseValve.Maximum = 2;
            this.pbMeasurementReverseValve.Name = "pbMeasurementReverseValve";
            // 
            // gbComponentTest
            // 
            this.gbComponentTest.Controls.Add(this.buttonComponentTestDeIcingValve);
            this.gbComponentTest.Controls.Add(this.buttonComponentTestReverseValve);
            this.gbComponentTest.Controls.Add(this.buttonComponentTestMagnetValve);
            this.gbComponentTest.Controls.Add(this.buttonComponentTestFlaps);
            this.gbComponentTest.Controls.Add(this.buttonComponentTestPressureLow);
            this.gbComponentTest.Controls.Add(this.buttonComponentTestCompressor);
            this.gbComponentTest.Controls.Add(this.buttonComponentTestPressureHigh);
            this.gbComponentTest.Controls.Add(this.buttonComponentTestCondenser);
            this.gbComponentTest.Controls.Add(this.buttonComponentTestEvaporator);
            resources.ApplyResources(this.gbComponentTest, "gbComponentTest");
            this.gbComponentTest.Name = "gbComponentTest";
            this.gbComponentTest.TabStop = false;
            // 
            // buttonComponentTestDeIcingValve
            // 
            resources.ApplyResources(this.buttonComponentTestDeIcingValve, "buttonComponentTestDeIcingValve");
            this.buttonComponentTestDeIcingValve.Name = "buttonComponentTestDeIcingValve";
            this.buttonComponentTestDeIcingValve.UseVisualStyleBackColor = true;
            this.buttonComponentTestDeIcingValve.Click += new System.EventHandler(this.buttonComponentTestDeIcingValve_Click);
            // 
            // buttonComponentTestReverseValve
            // 
            resources.ApplyResources(this.buttonComponentTestReverseValve, "buttonComponentTestReverseValve");
            this.buttonComponentTestReverseValve.Name = "buttonComponentTestReverseValve";
            this.buttonComponentTestReverseValve.UseVisualStyleBackColor = true;
            this.buttonComponentTestReverseValve.Click += new System.EventHandler(this.buttonComponentTestReverseValve_Click);
            // 
            // buttonComponentTestMagnetValve
            // 
            resources.ApplyResources(this.buttonComponentTestMagnetValve, "buttonComponentTestMagnetValve");
            this.buttonComponentTestMagnetValve.Name = "buttonComponentTestMagnetValve";
            this.buttonComponentTestMagnetValve.UseVisualStyleBackColor = true;
            this.buttonComponentTestMagnetValve.Click += new System.EventHandler(this.buttonComponentTestMagnetValve_Click);
            // 
            // buttonComponentTestFlaps
            // 
            resources.ApplyResources(this.buttonComponentTestFlaps, "buttonComponentTestFlaps");
            this.buttonComponentTestFlaps.Name = "buttonComponentTestFlaps";
            this.buttonComponentTestFlaps.UseVisualStyleBackColor = true;
            this.buttonComponentTestFlaps.Click += new System.EventHandler(this.buttonComponentTestFlaps_Click);
            // 
            // buttonComponentTestPressureLow
            // 
            resources.ApplyResources(this.buttonComponentTestPressureLow, "buttonComponentTestPressureLow");
            this.buttonComponentTestPressureLow.Name = "buttonComponentTestPressureLow";
            this.buttonComponentTestPressureLow.UseVisualStyleBackColor = true;
            this.buttonComponentTestPressureLow.Click += new System.EventHandler(this.buttonComponentTestPressureLow_Click);
            // 
            // buttonComponentTestCompressor
            // 
            resources.ApplyResources(this.buttonComponentTestCompressor, "buttonComponentTestCompressor");
            this.buttonComponentTestCompressor.Name = "buttonComponentTestCompressor";
            this.buttonComponentTestCompressor.UseVisualStyleBackColor = true;
            this.buttonComponentTestCompressor.Click += new System.EventHandler(this.buttonComponentTestCompressor_Click);
            // 
            // buttonComponentTestPressureHigh
            // 
            resources.ApplyResources(this.buttonComponentTestPressureHigh, "buttonComponentTestPressureHigh");
            this.buttonComponentTestPressureHigh.Name = "buttonComponentTestPressureHigh";
            this.buttonComponentTestPressureHigh.UseVisualStyleBackColor = true;
            this.buttonComponentTestPressureHigh.Click += new System.EventHandler(this.buttonComponentTestPressureHigh_Click);
            // 
            // buttonComponentTestCondenser
            // 
            resources.ApplyResources(this.buttonComponentTestCondenser, "buttonComponentTestCondenser");
            this.buttonComponentTestCondenser.Name = "buttonComponentTestCondenser";
            this.buttonComponentTestCondenser.UseVisualStyleBackColor = true;
            this.buttonComponentTestCondenser.Click += new System.EventHandler(this.buttonComponentTestCondenser_Click);
            // 
            // buttonComponentTestEvaporator
            // 
            resources.ApplyResources(this.buttonComponentTestEvaporator, "buttonComponentTestEvaporator");
            this.buttonComponentTestEvaporator.Name = "buttonComponentTestEvaporator";
            this.buttonComponentTestEvaporator.UseVisualStyleBackColor = true;
            this.buttonComponentTestEvaporator.Click += new System.EventHandler(this.buttonComponentTestEvaporator_Click);
            // 
            // gbConnect
            // 
            this.gbConnect.Controls.Add(this.buttonOnline);
            this.gbConnect.Controls.Add(this.buttonOffline);
            resources.ApplyResources(this.gbConnect, "gbConnect");
            this.gbConnect.Name = "gbConnect";
            this.gbConnect.TabStop = false;
            // 
            // buttonOnline
            // 
            resources.ApplyResources(this.buttonOnline, "buttonOnline");
            this.buttonOnline.Name = "buttonOnline";
            this.buttonOnline.UseVisualStyleBackColor = true;
            this.buttonOnline.Click += new System.EventHandler(this.buttonOnline_Click);
            // 
            // buttonOffline
            // 
            resources.ApplyResources(this.buttonOffline, "buttonOffline");
            this.buttonOffline.Name = "buttonOffline";
            this.buttonOffline.UseVisualStyleBackColor = true;
            this.buttonOffline.Click += new System.EventHandler(this.buttonOffline_Click);
            // 
            // gbOperationMode
            // 
            this.gbOperationMode.Controls.Add(this.rbOperationModeHeatPump);
            this.gbOperationMode.Controls.Add(this.rbOperationModeTest);
            this.gbOperationMode.Controls.Add(this.rbOperationModePassive);
            this.gbOperationMode.Controls.Add(this.rbOperationModeAC);
            this.gbOperationMode.Controls.Add(this.rbOperationModeHV);
            resources.ApplyResources(this.gbOperationMode, "gbOperationMode");
            this.gbOperationMode.Name = "gbOperationMode";
            this.gbOperationMode.TabStop = false;
            // 
            // rbOperationModeHeatPump
            // 
            resources.ApplyResources(this.rbOperationModeHeatPump, "rbOperationModeHeatPump");
            this.rbOperationModeHeatPump.Name = "rbOperationModeHeatPump";
            this.rbOperationModeHeatPump.TabStop = true;
            this.rbOperationModeHeatPump.UseVisualStyleBackColor = true;
            this.rbOperationModeHeatPump.CheckedChanged += new System.EventHandler(this.rbOperationModeHeatPump_CheckedChanged);
            // 
            // rbOperationModeTest
            // 
            resources.ApplyResources(this.rbOperationModeTest, "rbOperationModeTest");
            this.rbOperationModeTest.Name = "rbOperationModeTest";
            this.rbOperationModeTest.TabStop = true;
            this.rbOperationModeTest.UseVisualStyleBackColor = true;
            this.rbOperationModeTest.CheckedChanged += new System.EventHandler(this.rbOperationModeTest_CheckedChanged);
            // 
            // rbOperationModePassive
            // 
            resources.ApplyResources(this.rbOperationModePassive, "rbOperationModePassive");
            this.rbOperationModePassive.Name = "rbOperationModePassive";
            this.rbOperationModePassive.TabStop = true;
            this.rbOperationModePassive.UseVisualStyleBackColor = true;
            this.rbOperationModePassive.CheckedChanged += new System.EventHandler(this.rbOperationModePassive_CheckedChanged);
            // 
            // rbOperationModeAC
            // 
            resources.ApplyResources(this.rbOperationModeAC, "rbOperationModeAC");
            this.rbOperationModeAC.Name = "rbOperationModeAC";
            this.rbOperationModeAC.TabStop = true;
            this.rbOperationModeAC.UseVisualStyleBackColor = true;
            this.rbOperationModeAC.CheckedChanged += new System.EventHandler(this.rbOperationModeAC_CheckedChanged);
            // 
            // rbOperationModeHV
            // 
            resources.ApplyResources(this.rbOperationModeHV, "rbOperationModeHV");
            this.rbOperationModeHV.Name = "rbOperationModeHV";
            this.rbOperationModeHV.TabStop = true;
            this.rbOperationModeHV.UseVisualStyleBackColor = true;
            this.rbOperationModeHV.CheckedChanged += new System.EventHandler(this.rbOperationModeHV_CheckedChanged);
            // 
            // pictureBoxGaltedorLogo
            // 
            resources.ApplyResources(this.pictureBoxGaltedorLogo, "pictureBoxGaltedorLogo");
            this.pictureBoxGaltedorLogo.Name = "pictureBoxGaltedorLogo";
            this.pictureBoxGaltedorLogo.TabStop = false;
            // 
            // timerCANSC600Timeout
            // 
            this.timerCANSC600Timeout.Tick += new System.EventHandler(this.timerCANSC600Timeout_Tick);
            // 
            // gbActuators
            // 
            this.gbActuators.Controls.Add(this.valueMeasurementReverseValve);
            this.gbActuators.Controls.Add(this.labelMeasurementCondenserDutyCycle);
            this.gbActuators.Controls.Add(this.labelMeasurementReverseValve);
            this.gbActuators.Controls.Add(this.pbMeasurementCondenserDutyCycle);
            this.gbActuators.Controls.Add(this.valueMeasurementCompressorSpeed);
            this.gbActuators.Controls.Add(this.pbMeasurementReverseValve);
            this.gbActuators.Controls.Add(this.pbMeasurementEvaporatorDutyCycle);
            this.gbActuators.Controls.Add(this.labelMeasurementEvaporatorDutyCycle);
            this.gbActuators.Controls.Add(this.valueMeasurementCondenserDutyCycle);
            this.gbActuators.Controls.Add(this.valueMeasurementEvaporatorDutyCycle);
            this.gbActuators.Controls.Add(this.pbMeasurementFlapsPosition);
            this.gbActuators.Controls.Add(this.labelMeasurementFlapsPosition);
            this.gbActuators.Controls.Add(this.valueMeasurementFlapsPosition);
            this.gbActuators.Controls.Add(this.pbMeasurementCompressorSpeed);
            this.gbActuators.Controls.Add(this.labelMeasurementCompressorSpeed);
            resources.ApplyResources(this.gbActuators, "gbActuators");
            this.gbActuators.Name = "gbActuators";
            this.gbActuators.TabStop = false;
            // 
            // timerCANDebug
            // 
            this.timerCANDebug.Tick += new System.EventHandler(this.timerCANDebug_Tick);
            // 
            // FormMain
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.gbActuators);
            this.Controls.Add(this.gbConnect);
            this.Controls.Add(this.gbOperationMode);
            this.Controls.Add(this.pictureBoxGaltedorLogo);
            this.Controls.Add(this.gbComponentTest);
            this.Controls.Add(this.gbHVACMode);
            this.Controls.Add(this.gbErrors);
            this.Controls.Add(this.menuMain);
            this.Controls.Add(this.statusbarMain);
            this.Controls.Add(this.gbSensors);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.Name = "FormMain";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormMain_FormClosed);
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.Shown += new System.EventHandler(this.FormMain_Shown);
            this.gbHVACMode.ResumeLayout(false);
            this.gbHVACMode.PerformLayout();
            this.gbErrors.ResumeLayout(false);
            this.gbErrors.PerformLayout();
            this.menuMain.ResumeLayout(false);
            this.menuMain.PerformLayout();
            this.statusbarMain.ResumeLayout(false);
            this.statusbarMain.PerformLayout();
            this.gbSensors.ResumeLayout(false);
            this.gbSensors.PerformLayout();
            this.gbComponentTest.ResumeLayout(false);
            this.gbConnect.ResumeLayout(false);
            this.gbOperationMode.ResumeLayout(false);
            this.gbOperationMode.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxGaltedorLogo)).EndInit();
            this.gbActuators.ResumeLayout(false);
            this.gbActuators.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
