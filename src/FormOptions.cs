/*
 * Two radio groups mirror the temperature unit and language held in static fields on FormMain.
 * Load copies the fields into the buttons, and only the OK handler writes them back, so closing
 * the dialog any other way leaves them untouched.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZendaRen
{
	/// <summary>
	/// This dialog edits the copies of the temperature unit and the language in
	/// FormMain.ui32DataOptionsParamTemperatureMode and ui32DataOptionsParamLanguage. OK writes the
	/// choices back and returns OK; Cancel returns Cancel and changes nothing.
	/// </summary>
	public class FormOptions : Form
	{
		private IContainer components;

		private GroupBox gbTemperature;

		private RadioButton rbCelsius;

		private RadioButton rbFahrenheit;

		private GroupBox gbLanguage;

		private RadioButton rbEnglish;

		private RadioButton rbGerman;

		private Button buttonOK;

		private Button buttonCancel;

		public FormOptions()
		{
			InitializeComponent();
		}

		private void FormOptions_Load(object sender, System.EventArgs e)
		{
			// Any stored value other than Fahrenheit shows Celsius, and any value other than
			// German shows English. Setting the partner button explicitly leaves exactly one
			// button checked in each group.
			rbFahrenheit.Checked = (FormMain.ui32DataOptionsParamTemperatureMode == (ulong)FormMain.TEMPERATURE_MODE.Fahrenheit);
			rbCelsius.Checked = !rbFahrenheit.Checked;
			rbGerman.Checked = (FormMain.ui32DataOptionsParamLanguage == (ulong)FormMain.LANGUAGE.German);
			rbEnglish.Checked = !rbGerman.Checked;
		}

		private void FormOptions_Shown(object sender, System.EventArgs e)
		{
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// Only the two enum values are ever stored. A value that was not recognised on Load is
			// therefore replaced by Celsius or English once OK is pressed.
			FormMain.ui32DataOptionsParamTemperatureMode = (uint)(rbFahrenheit.Checked ? FormMain.TEMPERATURE_MODE.Fahrenheit : FormMain.TEMPERATURE_MODE.Celsius);
			FormMain.ui32DataOptionsParamLanguage = (uint)(rbGerman.Checked ? FormMain.LANGUAGE.German : FormMain.LANGUAGE.English);
			DialogResult = System.Windows.Forms.DialogResult.OK;
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = System.Windows.Forms.DialogResult.Cancel;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormOptions));
			gbTemperature = new System.Windows.Forms.GroupBox();
			rbCelsius = new System.Windows.Forms.RadioButton();
			rbFahrenheit = new System.Windows.Forms.RadioButton();
			gbLanguage = new System.Windows.Forms.GroupBox();
			rbEnglish = new System.Windows.Forms.RadioButton();
			rbGerman = new System.Windows.Forms.RadioButton();
			buttonOK = new System.Windows.Forms.Button();
			buttonCancel = new System.Windows.Forms.Button();
			gbTemperature.SuspendLayout();
			gbLanguage.SuspendLayout();
			SuspendLayout();
			resources.ApplyResources(gbTemperature, "gbTemperature");
			gbTemperature.Controls.Add(rbCelsius);
			gbTemperature.Controls.Add(rbFahrenheit);
			gbTemperature.Name = "gbTemperature";
			gbTemperature.TabStop = false;
			resources.ApplyResources(rbCelsius, "rbCelsius");
			rbCelsius.Name = "rbCelsius";
			rbCelsius.UseVisualStyleBackColor = true;
			resources.ApplyResources(rbFahrenheit, "rbFahrenheit");
			rbFahrenheit.Name = "rbFahrenheit";
			rbFahrenheit.UseVisualStyleBackColor = true;
			resources.ApplyResources(gbLanguage, "gbLanguage");
			gbLanguage.Controls.Add(rbEnglish);
			gbLanguage.Controls.Add(rbGerman);
			gbLanguage.Name = "gbLanguage";
			gbLanguage.TabStop = false;
			resources.ApplyResources(rbEnglish, "rbEnglish");
			rbEnglish.Name = "rbEnglish";
			rbEnglish.UseVisualStyleBackColor = true;
			resources.ApplyResources(rbGerman, "rbGerman");
			rbGerman.Name = "rbGerman";
			rbGerman.UseVisualStyleBackColor = true;
			resources.ApplyResources(buttonOK, "buttonOK");
			buttonOK.Name = "buttonOK";
			buttonOK.UseVisualStyleBackColor = true;
			buttonOK.Click += new System.EventHandler(buttonOK_Click);
			resources.ApplyResources(buttonCancel, "buttonCancel");
			buttonCancel.Name = "buttonCancel";
			buttonCancel.UseVisualStyleBackColor = true;
			buttonCancel.Click += new System.EventHandler(buttonCancel_Click);
			resources.ApplyResources(this, "$this");
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			BackColor = System.Drawing.SystemColors.Window;
			Controls.Add(gbTemperature);
			Controls.Add(gbLanguage);
			Controls.Add(buttonOK);
			Controls.Add(buttonCancel);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "FormOptions";
			Load += new System.EventHandler(FormOptions_Load);
			Shown += new System.EventHandler(FormOptions_Shown);
			gbTemperature.ResumeLayout(false);
			gbTemperature.PerformLayout();
			gbLanguage.ResumeLayout(false);
			gbLanguage.PerformLayout();
			ResumeLayout(false);
		}
	}
}
