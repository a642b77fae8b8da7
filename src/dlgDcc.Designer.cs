namespace IRC_PLUS
{
	using AxMSWinsockLib;
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;

	public partial class dlgDcc
	{
		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.txtFile = new System.Windows.Forms.TextBox();
			this.cmdFile = new System.Windows.Forms.Button();
			this.pb = new System.Windows.Forms.ProgressBar();
			this.chkClose = new System.Windows.Forms.CheckBox();
			this.cmdOk = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.DccTcp = new AxMSWinsockLib.AxWinsock();
			((System.ComponentModel.ISupportInitialize)(this.DccTcp)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(48, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(328, 56);
			this.label1.TabIndex = 6;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(48, 64);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(328, 16);
			this.label2.TabIndex = 7;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 168);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(32, 16);
			this.label3.TabIndex = 8;
			this.label3.Visible = false;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(40, 168);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(32, 16);
			this.label4.TabIndex = 9;
			this.label4.Visible = false;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(72, 168);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(32, 16);
			this.label5.TabIndex = 10;
			this.label5.Visible = false;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(8, 136);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(368, 16);
			this.label6.TabIndex = 11;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Location = new System.Drawing.Point(8, 8);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(32, 32);
			this.pictureBox1.TabIndex = 12;
			this.pictureBox1.TabStop = false;
			// 
			// txtFile
			// 
			this.txtFile.Location = new System.Drawing.Point(8, 88);
			this.txtFile.Name = "txtFile";
			this.txtFile.Size = new System.Drawing.Size(296, 19);
			this.txtFile.TabIndex = 0;
			this.txtFile.Text = "";
			this.txtFile.TextChanged += new System.EventHandler(this.txtFile_TextChanged);
			// 
			// cmdFile
			// 
			this.cmdFile.Location = new System.Drawing.Point(312, 88);
			this.cmdFile.Name = "cmdFile";
			this.cmdFile.Size = new System.Drawing.Size(64, 20);
			this.cmdFile.TabIndex = 1;
			this.cmdFile.Text = "参照(&R)...";
			this.cmdFile.Click += new System.EventHandler(this.cmdFile_Click);
			// 
			// pb
			// 
			this.pb.Location = new System.Drawing.Point(8, 116);
			this.pb.Name = "pb";
			this.pb.Size = new System.Drawing.Size(368, 16);
			this.pb.TabIndex = 13;
			// 
			// chkClose
			// 
			this.chkClose.Location = new System.Drawing.Point(8, 192);
			this.chkClose.Name = "chkClose";
			this.chkClose.Size = new System.Drawing.Size(192, 20);
			this.chkClose.TabIndex = 2;
			this.chkClose.Text = "完了したら閉じる(&W)";
			this.chkClose.CheckedChanged += new System.EventHandler(this.chkClose_CheckedChanged);
			// 
			// cmdOk
			// 
			this.cmdOk.Enabled = false;
			this.cmdOk.Location = new System.Drawing.Point(208, 192);
			this.cmdOk.Name = "cmdOk";
			this.cmdOk.Size = new System.Drawing.Size(80, 20);
			this.cmdOk.TabIndex = 3;
			this.cmdOk.Text = "&OK";
			this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
			// 
			// cmdCancel
			// 
			this.cmdCancel.Location = new System.Drawing.Point(296, 192);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(80, 20);
			this.cmdCancel.TabIndex = 4;
			this.cmdCancel.Text = "閉じる(&C)";
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// DccTcp
			// 
			this.DccTcp.ContainingControl = this;
			this.DccTcp.Enabled = true;
			this.DccTcp.Location = new System.Drawing.Point(344, 160);
			this.DccTcp.Name = "DccTcp";
			this.DccTcp.Size = new System.Drawing.Size(28, 28);
			this.DccTcp.TabIndex = 14;
			this.DccTcp.Visible = false;
			this.DccTcp.CloseEvent += new System.EventHandler(this.Dcctcp_CloseEvent);
			this.DccTcp.ConnectEvent += new System.EventHandler(this.Dcctcp_ConnectEvent);
			this.DccTcp.ConnectionRequest += new AxMSWinsockLib.DMSWinsockControlEvents_ConnectionRequestEventHandler(this.Dcctcp_ConnectionRequest);
			this.DccTcp.DataArrival += new AxMSWinsockLib.DMSWinsockControlEvents_DataArrivalEventHandler(this.Dcctcp_DataArrival);
			this.DccTcp.Error += new AxMSWinsockLib.DMSWinsockControlEvents_ErrorEventHandler(this.Dcctcp_Error);
			this.DccTcp.SendComplete += new System.EventHandler(this.Dcctcp_SendComplete);
			this.DccTcp.SendProgress += new AxMSWinsockLib.DMSWinsockControlEvents_SendProgressEventHandler(this.Dcctcp_SendProgress);
			// 
			// dlgDcc
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(384, 220);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.DccTcp,
																		  this.cmdCancel,
																		  this.cmdOk,
																		  this.chkClose,
																		  this.pb,
																		  this.cmdFile,
																		  this.txtFile,
																		  this.pictureBox1,
																		  this.label6,
																		  this.label5,
																		  this.label4,
																		  this.label3,
																		  this.label2,
																		  this.label1});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "dlgDcc";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "DCC ファイル転送";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.dlgDcc_Closing);
			this.Load += new System.EventHandler(this.dlgDcc_Load);
			((System.ComponentModel.ISupportInitialize)(this.DccTcp)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
