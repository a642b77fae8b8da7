/*
 * A dialog for finding IRC users and acting on one of them over the socket in SockRef. The search
 * radio buttons choose between a plain who query and one filtered by nickname or by channel, and
 * Find sends it. This class never adds rows to the public UserList itself. Invite, Private and
 * Join each go through ButtonClicks, which reads the selected row and the Binder that IrcCommands
 * returns for SockRef.
 */
namespace IRC_PLUS
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	public class dlgUser : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txtUser;
		private System.Windows.Forms.TextBox txtChan;
		private System.Windows.Forms.RadioButton rdChan;
		private System.Windows.Forms.RadioButton rdNick;
		private System.Windows.Forms.RadioButton rdAll;
		private System.Windows.Forms.Button cmdFind;
		public System.Windows.Forms.ListView UserList;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.Button cmdInvite;
		private System.Windows.Forms.Button cmdPriv;
		private System.Windows.Forms.Button cmdJoin;
		private System.Windows.Forms.Button cmdCancel;
		public  AxMSWinsockLib.AxWinsock SockRef;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		public System.Windows.Forms.Label label1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public dlgUser()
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
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.rdChan = new System.Windows.Forms.RadioButton();
			this.rdNick = new System.Windows.Forms.RadioButton();
			this.rdAll = new System.Windows.Forms.RadioButton();
			this.txtChan = new System.Windows.Forms.TextBox();
			this.txtUser = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.cmdFind = new System.Windows.Forms.Button();
			this.UserList = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.cmdInvite = new System.Windows.Forms.Button();
			this.cmdPriv = new System.Windows.Forms.Button();
			this.cmdJoin = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.rdChan,
																					this.rdNick,
																					this.rdAll,
																					this.txtChan,
																					this.txtUser,
																					this.label3,
																					this.label2});
			this.groupBox1.Location = new System.Drawing.Point(8, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(408, 104);
			this.groupBox1.TabIndex = 11;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "検索(&F)";
			// 
			// rdChan
			// 
			this.rdChan.Location = new System.Drawing.Point(304, 16);
			this.rdChan.Name = "rdChan";
			this.rdChan.Size = new System.Drawing.Size(96, 24);
			this.rdChan.TabIndex = 6;
			this.rdChan.Text = ":チャンネル(&C)";
			this.rdChan.CheckedChanged += new System.EventHandler(this.rdChan_CheckedChanged);
			// 
			// rdNick
			// 
			this.rdNick.Location = new System.Drawing.Point(168, 16);
			this.rdNick.Name = "rdNick";
			this.rdNick.TabIndex = 5;
			this.rdNick.Text = ":ニックネーム(&N)";
			this.rdNick.CheckedChanged += new System.EventHandler(this.rdNick_CheckedChanged);
			// 
			// rdAll
			// 
			this.rdAll.Checked = true;
			this.rdAll.Location = new System.Drawing.Point(16, 16);
			this.rdAll.Name = "rdAll";
			this.rdAll.Size = new System.Drawing.Size(136, 24);
			this.rdAll.TabIndex = 4;
			this.rdAll.TabStop = true;
			this.rdAll.Text = ":すべてのユーザー(&A)";
			this.rdAll.CheckedChanged += new System.EventHandler(this.rdAll_CheckedChanged);
			// 
			// txtChan
			// 
			this.txtChan.Enabled = false;
			this.txtChan.Location = new System.Drawing.Point(160, 72);
			this.txtChan.Name = "txtChan";
			this.txtChan.Size = new System.Drawing.Size(224, 19);
			this.txtChan.TabIndex = 8;
			this.txtChan.Text = "";
			// 
			// txtUser
			// 
			this.txtUser.Enabled = false;
			this.txtUser.Location = new System.Drawing.Point(160, 48);
			this.txtUser.Name = "txtUser";
			this.txtUser.Size = new System.Drawing.Size(224, 19);
			this.txtUser.TabIndex = 7;
			this.txtUser.Text = "";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(32, 72);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(104, 16);
			this.label3.TabIndex = 8;
			this.label3.Text = "チャンネル名(&R):";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(32, 48);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(112, 16);
			this.label2.TabIndex = 7;
			this.label2.Text = "ニックネーム(&T):";
			this.label2.Click += new System.EventHandler(this.label2_Click);
			// 
			// cmdFind
			// 
			this.cmdFind.Location = new System.Drawing.Point(424, 48);
			this.cmdFind.Name = "cmdFind";
			this.cmdFind.Size = new System.Drawing.Size(112, 20);
			this.cmdFind.TabIndex = 9;
			this.cmdFind.Text = "検索(&S)";
			this.cmdFind.Click += new System.EventHandler(this.cmdFind_Click);
			// 
			// UserList
			// 
			this.UserList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																				 this.columnHeader1,
																				 this.columnHeader2,
																				 this.columnHeader3,
																				 this.columnHeader4,
																				 this.columnHeader5});
			this.UserList.FullRowSelect = true;
			this.UserList.Location = new System.Drawing.Point(8, 120);
			this.UserList.MultiSelect = false;
			this.UserList.Name = "UserList";
			this.UserList.Size = new System.Drawing.Size(520, 160);
			this.UserList.TabIndex = 10;
			this.UserList.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "ニックネーム";
			this.columnHeader1.Width = 100;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "個人情報";
			this.columnHeader2.Width = 130;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "本名";
			this.columnHeader3.Width = 100;
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "チャンネル";
			this.columnHeader4.Width = 158;
			// 
			// columnHeader5
			// 
			this.columnHeader5.Text = "";
			// 
			// cmdInvite
			// 
			this.cmdInvite.Location = new System.Drawing.Point(40, 304);
			this.cmdInvite.Name = "cmdInvite";
			this.cmdInvite.Size = new System.Drawing.Size(112, 20);
			this.cmdInvite.TabIndex = 1;
			this.cmdInvite.Text = "招待する(&I)";
			this.cmdInvite.Click += new System.EventHandler(this.cmdInvite_Click);
			// 
			// cmdPriv
			// 
			this.cmdPriv.Location = new System.Drawing.Point(160, 304);
			this.cmdPriv.Name = "cmdPriv";
			this.cmdPriv.Size = new System.Drawing.Size(112, 20);
			this.cmdPriv.TabIndex = 2;
			this.cmdPriv.Text = "プライベート(&P)";
			this.cmdPriv.Click += new System.EventHandler(this.cmdPriv_Click);
			// 
			// cmdJoin
			// 
			this.cmdJoin.Location = new System.Drawing.Point(280, 304);
			this.cmdJoin.Name = "cmdJoin";
			this.cmdJoin.Size = new System.Drawing.Size(112, 20);
			this.cmdJoin.TabIndex = 3;
			this.cmdJoin.Text = "入室する(&E)";
			this.cmdJoin.Click += new System.EventHandler(this.cmdJoin_Click);
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(400, 304);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(112, 20);
			this.cmdCancel.TabIndex = 0;
			this.cmdCancel.Text = "キャンセル(&X)";
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 288);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(240, 16);
			this.label1.TabIndex = 12;
			// 
			// dlgUser
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(538, 330);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.label1,
																		  this.cmdCancel,
																		  this.cmdJoin,
																		  this.cmdPriv,
																		  this.cmdInvite,
																		  this.UserList,
																		  this.cmdFind,
																		  this.groupBox1});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "dlgUser";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Load += new System.EventHandler(this.dlgUser_Load);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void label2_Click(object sender, System.EventArgs e)
		{
		
		}

		private void dlgUser_Load(object sender, System.EventArgs e)
		{
		
		}

		#region radioButtonの処理
		/// <summary>
		/// All three radios sit in groupBox1, so WinForms already keeps them exclusive. Each
		/// handler also unchecks the other two and enables only the text box its search uses.
		/// Testing Checked skips the event raised for the button being unchecked.
		/// </summary>
		private void rdAll_CheckedChanged(object sender, System.EventArgs e)
		{
			if (rdAll.Checked)
			{
				rdChan.Checked = false;
				rdNick.Checked = false;
				txtUser.Enabled = false;
				txtChan.Enabled = false;
			}
		}

		private void rdChan_CheckedChanged(object sender, System.EventArgs e)
		{
			if (rdChan.Checked)
			{
				rdAll.Checked = false;
				rdNick.Checked = false;
				txtUser.Enabled = false;
				txtChan.Enabled = true;
			}
		}

		private void rdNick_CheckedChanged(object sender, System.EventArgs e)
		{
			if (rdNick.Checked)
			{
				rdChan.Checked = false;
				rdAll.Checked = false;
				txtUser.Enabled = true;
				txtChan.Enabled = false;
			}
		}
		#endregion

		private void cmdFind_Click(object sender, System.EventArgs e)
		{
			// Starts as the bare who query, so the unfiltered query is sent if no radio is
			// checked. An empty text box yields "who " with a trailing space.
			string buf = "who" ;

			if(this.rdAll.Checked)
			{
				buf = "who" ;
			}
			else if(this.rdNick.Checked)
			{
				buf = "who " + StripLineBreaks(this.txtUser.Text) ;
			}
			else if(this.rdChan.Checked)
			{
				buf = "who " + StripLineBreaks(this.txtChan.Text) ;
			}

			IrcCommands.SendDataToSock(buf, SockRef);
		}

		/// <summary>
		/// Removes CR and LF so typed text cannot end the IRC command line early and start another
		/// one. For example, "#a\r\nquit" becomes "#aquit". Null passes through unchanged.
		/// </summary>
		private static string StripLineBreaks(string value)
		{
			if (value == null) return value;
			return value.Replace("\r", "").Replace("\n", "");
		}

		private void cmdInvite_Click(object sender, System.EventArgs e)
		{
			ButtonClicks(0);
		}

		private void cmdPriv_Click(object sender, System.EventArgs e)
		{
			ButtonClicks(1);
		}

		private void cmdJoin_Click(object sender, System.EventArgs e)
		{
			ButtonClicks(2);
		}

		#region ButtonClicksサブ
		/// <summary>
		/// Mode 0 invites, 1 opens a private window and 2 joins the row's channel. Nothing happens
		/// without a selection. With MultiSelect off, index 0 is the only selected row.
		/// </summary>
		private void ButtonClicks(byte Mode) 
		{
			if (UserList.SelectedItems.Count == 0) return;

			ListViewItem lvItem = UserList.SelectedItems[0];
			
			Binder BinderRec = IrcCommands.GetBinderFromWs(this.SockRef);
			string Nick = BinderRec.mNick ;

			switch (Mode)
			{		
				case 0: //'招待
					// A row whose nickname equals BinderRec.mNick is ignored, and the dialog stays
					// open.
					if (Nick == lvItem.Text) return;
					IrcCommands.DisplayRich(1, lvItem.Text, BinderRec);
					this.Close();
					break;
				case 1: //'プライベート
					if (Nick == lvItem.Text) return;
					module.frmMainRef.AddMdiChildPriv(BinderRec , lvItem.Text);
					this.Close();
					break;
				case 2: //'入室
					// SubItems[3] is the fourth column, the one headed as the channel. Rows need
					// at least four subitems or the indexer throws. An empty channel sends nothing
					// and leaves the dialog open.
					if (lvItem.SubItems[3].Text != "")
					{
						IrcCommands.SendDataToSock("part " + lvItem.SubItems[3].Text, this.SockRef);
						IrcCommands.SendDataToSock("join " + lvItem.SubItems[3].Text, this.SockRef);
						this.Close();
					}
					break;
			}
		}
		#endregion

		/// <summary>
		/// The button's DialogResult.Cancel already closes the dialog, so this handler needs no
		/// body.
		/// </summary>
		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
		
		}
	}

}
