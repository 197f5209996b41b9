using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace ZendaRen
{
	///<summary> FormAbout 클래스 정의 </summary>
	///
	///<remarks> DiagnoseControl PC v3.0.0. </remarks>

	public class FormAbout : System.Windows.Forms.Form
	{
	#region 'Designer Generated Code

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.LinkLabel linkLabelGaltedor;
		private System.Windows.Forms.GroupBox gbAbout;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Button buttonOK;
	
		///<summary> FormAbout 생성자 </summary>
		///
		///<remarks> FormAbout::FormAbout(). </remarks>

		public FormAbout()
		{
		    InitializeComponent();
		}

		#endregion

		#region 'FormAbout Events

		///<summary> FormAbout의 Load 처리 기능 </summary>
		///
		///<remarks> FormAbout::FormAbout_Load(object sender, System.EventArgs e). </remarks>
		///
		///<param name="sender"> 이벤트 소스 상자. </param>
		///<param name="e"> Event 데이터 객체. </param>

		private void FormAbout_Load(object sender, System.EventArgs e)
		{
			//Label
			this.linkLabelGaltedor.Text = "www.product-info.example";
			// The link area covers the first 24 characters of the label text. It must be changed
			// together with the text, or part of the text will not be clickable.
			this.linkLabelGaltedor.Links.Add(0, 24, "www.product-info.example");
		}

        ///<summary> FormAbout의 LinkClicked 처리 기능 </summary>
		///
		///<remarks> FormAbout::linkLabelGaltedor_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e). </remarks>
		///
		///<param name="sender"> 이벤트 소스 상자. </param>
		///<param name="e"> Event 데이터 객체. </param>

		private void linkLabelGaltedor_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// The link data set in Load is handed to the shell, which opens it with the default
			// handler.
			Process.Start(e.Link.LinkData.ToString());
		}

        ///<summary> FormAbout의 OK Button Click 처리 기능 </summary>
		///
		///<remarks> FormAbout::buttonOK_Click(object sender, System.EventArgs e). </remarks>
		///
		///<param name="sender"> 이벤트 소스 상자. </param>
		///<param name="e"> Event 데이터 객체. </param>
		 
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// Setting DialogResult closes the modal dialog and returns OK to the caller.
			DialogResult = DialogResult.OK;
		}

		#endregion
		
		///<summary> Resources를 사용하는 모든 리소스를 정리합니다.</summary>
		///
		///<remarks> FormAbout::Dispose(bool disposing). </remarks>
		///
		///<param name="disposing"> true이면 관리되는 리소스를 삭제해야 하고, 그렇지 않으면 false입니다. </param>
		
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		#region Windows Form Designer generated code
		///<summary> 디자이너 지원에 필요한 메서드입니다. 
		///이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
		///
		///<remarks> FormAbout::InitializeComponent(). </remarks> 

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAbout));
			this.linkLabelGaltedor = new System.Windows.Forms.LinkLabel();
			this.gbAbout = new System.Windows.Forms.GroupBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.gbAbout.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// linkLabelGaltedor
			// 
			resources.ApplyResources(this.linkLabelGaltedor, "linkLabelGaltedor");
			this.linkLabelGaltedor.ImageKey = WinFormStrings.TEXT_TOOLTIP_MEASUREMENT_SUCTION_PRESSURE;
			this.linkLabelGaltedor.Name = "linkLabelGaltedor";
			this.linkLabelGaltedor.TabStop = true;
			this.linkLabelGaltedor.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelGaltedor_LinkClicked);
			// 
			// gbAbout
			// 
			resources.ApplyResources(this.gbAbout, "gbAbout");
			this.gbAbout.Controls.Add(this.linkLabelGaltedor);
			this.gbAbout.Controls.Add(this.label2);
			this.gbAbout.Controls.Add(this.label1);
			this.gbAbout.Controls.Add(this.pictureBox1);
			this.gbAbout.Name = "gbAbout";
			this.gbAbout.TabStop = false;
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.ImageKey = WinFormStrings.TEXT_TOOLTIP_MEASUREMENT_SUCTION_PRESSURE;
			this.label2.Name = "label2";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.ImageKey = WinFormStrings.TEXT_TOOLTIP_MEASUREMENT_SUCTION_PRESSURE;
			this.label1.Name = "label1";
			// 
			// pictureBox1
			// 
			resources.ApplyResources(this.pictureBox1, "pictureBox1");
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.TabStop = false;
			// 
			// buttonOK
			// 
			resources.ApplyResources(this.buttonOK, "buttonOK");
			this.buttonOK.ImageKey = WinFormStrings.TEXT_TOOLTIP_MEASUREMENT_SUCTION_PRESSURE;
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// FormAbout
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.gbAbout);
			this.Controls.Add(this.buttonOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.MaximizeBox = false;
			this.Name = "FormAbout";
			this.Load += new System.EventHandler(this.FormAbout_Load);
			this.gbAbout.ResumeLayout(false);
			this.gbAbout.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
    }
}
