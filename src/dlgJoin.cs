/*
 * Asks for a channel name and, on OK, sends a join command for it over SockRef. The caller must
 * set SockRef before OK is pressed. The title ends in ": " so the caller can append the server
 * name. Cancel sends nothing.
 */
namespace IRC_PLUS
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>
	/// チャンネル入室ダイアログ。呼び出し側が SockRef を設定し、Text の後ろにサーバー名を付け足す。
	/// OK で入力したチャンネルに SockRef から join を送る。
	/// </summary>
	public class dlgJoin : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtChan;
		private System.Windows.Forms.Button cmdOk;
		private System.Windows.Forms.Button cmdCancel;
		public AxMSWinsockLib.AxWinsock SockRef;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public dlgJoin()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.txtChan = new System.Windows.Forms.TextBox();
			this.cmdOk = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(240, 16);
			this.label1.TabIndex = 3;
			this.label1.Text = "入室するチャンネル名 (例: #channel)";
			// 
			// txtChan
			// 
			this.txtChan.Location = new System.Drawing.Point(8, 28);
			this.txtChan.Name = "txtChan";
			this.txtChan.Size = new System.Drawing.Size(240, 19);
			this.txtChan.TabIndex = 0;
			this.txtChan.Text = "#";
			// 
			// cmdOk
			// 
			this.cmdOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.cmdOk.Location = new System.Drawing.Point(80, 56);
			this.cmdOk.Name = "cmdOk";
			this.cmdOk.Size = new System.Drawing.Size(80, 20);
			this.cmdOk.TabIndex = 1;
			this.cmdOk.Text = "&OK";
			this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(168, 56);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(80, 20);
			this.cmdCancel.TabIndex = 2;
			this.cmdCancel.Text = "キャンセル(&C)";
			// 
			// dlgJoin
			// 
			this.AcceptButton = this.cmdOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(256, 84);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.cmdCancel,
																		  this.cmdOk,
																		  this.txtChan,
																		  this.label1});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "dlgJoin";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "チャンネルに入室: ";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The text is sent exactly as typed, and the "#" prefix is not checked, so "#foo" becomes
		/// "join #foo". Afterwards the button's DialogResult OK closes the form.
		/// </summary>
		private void cmdOk_Click(object sender, System.EventArgs e)
		{
			//入力されたチャンネルに入室
			IrcCommands.SendDataToSock("join " + txtChan.Text, SockRef);
		}
	}
}
