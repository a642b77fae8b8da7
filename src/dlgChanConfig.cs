/*
 * Channel settings dialog that sends IRC commands through the socket in SockRef. In Mode 1 it asks
 * the server for the current modes and topic of the channel in txtName when it loads. In Mode 2 it
 * joins a new channel when OK is pressed. In both modes OK builds one "mode" command from the
 * check boxes, and a "topic" command if the topic text was edited, all addressed to the name held
 * in the hidden label3. Callers set Mode, SockRef and, for Mode 1, txtName before the form loads.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace IRC_PLUS
{
	public class dlgChanConfig : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button cmdOk;
		private System.Windows.Forms.Button cmdCancel;
		public System.Windows.Forms.TextBox txtName;
		public System.Windows.Forms.TextBox txtTopic;
		public System.Windows.Forms.CheckBox chMode;
		public System.Windows.Forms.CheckBox chAll;
		public System.Windows.Forms.CheckBox chInvite;
		public System.Windows.Forms.CheckBox chHide;
		public System.Windows.Forms.CheckBox chPrivate;
		public System.Windows.Forms.CheckBox chLimit;
		public System.Windows.Forms.CheckBox chPass;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		public System.Windows.Forms.TextBox txtPass;
		public System.Windows.Forms.NumericUpDown UpDown;
		public System.Windows.Forms.CheckBox chNet;
		public AxMSWinsockLib.AxWinsock SockRef;
		private System.Windows.Forms.Label label3;
		public byte Mode;	/* 1 : configure channel , 2 : create new channel */
		public System.Windows.Forms.Label label4;
		/// <summary>
		/// Set by any change to txtTopic, including changes made from code, and decides whether OK
		/// sends a topic command.
		/// </summary>
		private bool TopicChange=false;
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public dlgChanConfig()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
				this.cmdOk = new System.Windows.Forms.Button();
				this.cmdCancel = new System.Windows.Forms.Button();
				this.txtName = new System.Windows.Forms.TextBox();
				this.txtTopic = new System.Windows.Forms.TextBox();
				this.chMode = new System.Windows.Forms.CheckBox();
				this.chAll = new System.Windows.Forms.CheckBox();
				this.chInvite = new System.Windows.Forms.CheckBox();
				this.chHide = new System.Windows.Forms.CheckBox();
				this.chPrivate = new System.Windows.Forms.CheckBox();
				this.chLimit = new System.Windows.Forms.CheckBox();
				this.chPass = new System.Windows.Forms.CheckBox();
				this.label1 = new System.Windows.Forms.Label();
				this.label2 = new System.Windows.Forms.Label();
				this.txtPass = new System.Windows.Forms.TextBox();
				this.UpDown = new System.Windows.Forms.NumericUpDown();
				this.chNet = new System.Windows.Forms.CheckBox();
				this.label3 = new System.Windows.Forms.Label();
				this.label4 = new System.Windows.Forms.Label();
				((System.ComponentModel.ISupportInitialize)(this.UpDown)).BeginInit();
				this.SuspendLayout();
				// 
				// cmdOk
				// 
				this.cmdOk.Location = new System.Drawing.Point(112, 200);
				this.cmdOk.Name = "cmdOk";
				this.cmdOk.Size = new System.Drawing.Size(96, 20);
				this.cmdOk.TabIndex = 1;
				this.cmdOk.Text = "&OK";
				this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
				// 
				// cmdCancel
				// 
				this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
				this.cmdCancel.Location = new System.Drawing.Point(216, 200);
				this.cmdCancel.Name = "cmdCancel";
				this.cmdCancel.Size = new System.Drawing.Size(96, 20);
				this.cmdCancel.TabIndex = 2;
				this.cmdCancel.Text = "キャンセル(&C)";
				this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
				// 
				// txtName
				// 
				this.txtName.Location = new System.Drawing.Point(112, 8);
				this.txtName.Name = "txtName";
				this.txtName.Size = new System.Drawing.Size(200, 19);
				this.txtName.TabIndex = 0;
				this.txtName.Text = "";
				// 
				// txtTopic
				// 
				this.txtTopic.Location = new System.Drawing.Point(112, 32);
				this.txtTopic.Multiline = true;
				this.txtTopic.Name = "txtTopic";
				this.txtTopic.Size = new System.Drawing.Size(200, 40);
				this.txtTopic.TabIndex = 3;
				this.txtTopic.Text = "";
				this.txtTopic.TextChanged += new System.EventHandler(this.txtTopic_TextChanged);
				// 
				// chMode
				// 
				this.chMode.Location = new System.Drawing.Point(8, 80);
				this.chMode.Name = "chMode";
				this.chMode.Size = new System.Drawing.Size(136, 16);
				this.chMode.TabIndex = 4;
				this.chMode.Text = "モデレート(&M)";
				// 
				// chAll
				// 
				this.chAll.Location = new System.Drawing.Point(8, 104);
				this.chAll.Name = "chAll";
				this.chAll.Size = new System.Drawing.Size(160, 16);
				this.chAll.TabIndex = 5;
				this.chAll.Text = "誰でもトピック変更可能(&A)";
				// 
				// chInvite
				// 
				this.chInvite.Location = new System.Drawing.Point(192, 128);
				this.chInvite.Name = "chInvite";
				this.chInvite.Size = new System.Drawing.Size(104, 16);
				this.chInvite.TabIndex = 9;
				this.chInvite.Text = "招待のみ(&I)";
				// 
				// chHide
				// 
				this.chHide.Location = new System.Drawing.Point(192, 80);
				this.chHide.Name = "chHide";
				this.chHide.Size = new System.Drawing.Size(112, 16);
				this.chHide.TabIndex = 7;
				this.chHide.Text = "リストから隠す(&H)";
				// 
				// chPrivate
				// 
				this.chPrivate.Location = new System.Drawing.Point(192, 104);
				this.chPrivate.Name = "chPrivate";
				this.chPrivate.Size = new System.Drawing.Size(104, 16);
				this.chPrivate.TabIndex = 8;
				this.chPrivate.Text = "プライベート(&P)";
				// 
				// chLimit
				// 
				this.chLimit.Location = new System.Drawing.Point(8, 152);
				this.chLimit.Name = "chLimit";
				this.chLimit.Size = new System.Drawing.Size(160, 16);
				this.chLimit.TabIndex = 10;
				this.chLimit.Text = "最大ユーザー数を制限(&L)";
				this.chLimit.CheckedChanged += new System.EventHandler(this.chLimit_CheckedChanged);
				// 
				// chPass
				// 
				this.chPass.Location = new System.Drawing.Point(8, 176);
				this.chPass.Name = "chPass";
				this.chPass.Size = new System.Drawing.Size(144, 16);
				this.chPass.TabIndex = 12;
				this.chPass.Text = "チャンネルパスワード(&U)";
				this.chPass.CheckedChanged += new System.EventHandler(this.chPass_CheckedChanged);
				// 
				// label1
				// 
				this.label1.Location = new System.Drawing.Point(8, 8);
				this.label1.Name = "label1";
				this.label1.Size = new System.Drawing.Size(96, 16);
				this.label1.TabIndex = 0;
				this.label1.Text = "チャンネル名(&C):";
				// 
				// label2
				// 
				this.label2.Location = new System.Drawing.Point(8, 32);
				this.label2.Name = "label2";
				this.label2.Size = new System.Drawing.Size(72, 16);
				this.label2.TabIndex = 3;
				this.label2.Text = "トピック(&T):";
				// 
				// txtPass
				// 
				this.txtPass.Enabled = false;
				this.txtPass.Location = new System.Drawing.Point(192, 176);
				this.txtPass.Name = "txtPass";
				this.txtPass.Size = new System.Drawing.Size(128, 19);
				this.txtPass.TabIndex = 13;
				this.txtPass.Text = "";
				// 
				// UpDown
				// 
				this.UpDown.Enabled = false;
				this.UpDown.Location = new System.Drawing.Point(192, 152);
				this.UpDown.Name = "UpDown";
				this.UpDown.Size = new System.Drawing.Size(56, 19);
				this.UpDown.TabIndex = 11;
				// 
				// chNet
				// 
				this.chNet.Location = new System.Drawing.Point(8, 128);
				this.chNet.Name = "chNet";
				this.chNet.Size = new System.Drawing.Size(176, 16);
				this.chNet.TabIndex = 6;
				this.chNet.Text = "チャンネル外メッセージ受信(&N)";
				// 
				// label3
				// 
				this.label3.Location = new System.Drawing.Point(80, 208);
				this.label3.Name = "label3";
				this.label3.Size = new System.Drawing.Size(16, 8);
				this.label3.TabIndex = 16;
				this.label3.Visible = false;
				// 
				// label4
				// 
				this.label4.ForeColor = System.Drawing.SystemColors.WindowText;
				this.label4.Location = new System.Drawing.Point(8, 200);
				this.label4.Name = "label4";
				this.label4.Size = new System.Drawing.Size(88, 16);
				this.label4.TabIndex = 17;
				// 
				// dlgChanConfig
				// 
				this.AcceptButton = this.cmdOk;
				this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
				this.CancelButton = this.cmdCancel;
				this.ClientSize = new System.Drawing.Size(330, 226);
				this.Controls.AddRange(new System.Windows.Forms.Control[] {
																			   this.label4,
																			   this.label3,
																			   this.chNet,
																			   this.UpDown,
																			   this.txtPass,
																			   this.label2,
																			   this.label1,
																			   this.chPass,
																			   this.chLimit,
																			   this.chPrivate,
																			   this.chHide,
																			   this.chInvite,
																			   this.chAll,
																			   this.chMode,
																			   this.txtTopic,
																			   this.txtName,
																			   this.cmdCancel,
																			   this.cmdOk});
				this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
				this.MaximizeBox = false;
				this.MinimizeBox = false;
				this.Name = "dlgChanConfig";
				this.ShowInTaskbar = false;
				this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
				this.Load += new System.EventHandler(this.dlgChanConfig_Load);
				this.VisibleChanged += new System.EventHandler(this.dlgChanConfig_VisibleChanged);
				((System.ComponentModel.ISupportInitialize)(this.UpDown)).EndInit();
				this.ResumeLayout(false);

		}
		#endregion

		private void dlgChanConfig_Load(object sender, System.EventArgs e)
		{
			if(Mode == 1){			//configure channel
				// label3 keeps the channel name that the commands target, so later edits to
				// txtName do not change it.
				label3.Text = txtName.Text;
				label4.Text = "情報受信中...";
					IrcCommands.SendDataToSock("mode " + txtName.Text,SockRef);
					IrcCommands.SendDataToSock("topic " + txtName.Text,SockRef);
				
			}
		}

		private void dlgChanConfig_VisibleChanged(object sender, System.EventArgs e)
		{

		}



		private void chLimit_CheckedChanged(object sender, System.EventArgs e)
		{
			UpDown.Enabled = chLimit.Checked;
		}

		private void chPass_CheckedChanged(object sender, System.EventArgs e)
		{
			txtPass.Enabled = chPass.Checked;
		}

		private void cmdOk_Click(object sender, System.EventArgs e)
		{
			// In create mode, an empty name closes the dialog without sending anything.
			if(Mode == 2 & txtName.Text==""){			//create new channel
				this.Close();
				return;
			}
			if(Mode == 2){			//create new channel
				// A name without a leading '#' gets one, so "chat" becomes "#chat".
				if(txtName.Text.StartsWith("#") == false){
					txtName.Text = "#" + txtName.Text;
				}
				label3.Text = txtName.Text;
				IrcCommands.SendDataToSock("part " + txtName.Text,SockRef);
				IrcCommands.SendDataToSock("join " + txtName.Text,SockRef);

			}
			// Each flag goes into plus when checked and into minus otherwise, in the order m s t i
			// n l k p, and only l and k add parameters.
			String plus = "+";
			String minus ="-";
			String parm="";
			if(chMode.Checked ==true){
				plus = plus + "m";
			}
			else{
				minus = minus + "m";
			}
			if(chHide.Checked == true){
				plus = plus + "s";
			}
			else{
				minus = minus + "s";
			}
			if(chAll.Checked == true){
				plus = plus + "t";
			}
			else{
				minus = minus + "t";
			}
			if(chInvite.Checked == true){
				plus = plus + "i";
			}
			else{
				minus = minus + "i";
			}
			if(chNet.Checked == true){
				plus = plus + "n";
			}
			else{
				minus = minus + "n";
			}
			if(chLimit.Checked == true){
				// A limit of 0 puts l in neither list. Example: with only chMode and chLimit
				// checked, a limit of 10 and no password, this builds "mode #chat +ml-stinkp 10 ".
				if(UpDown.Value !=0){
					plus = plus + "l";
					parm = parm + UpDown.Value.ToString() + " ";
				}
			}
			else{
				minus = minus + "l";
			}
			if(chPass.Checked == true){
				if(txtPass.Text != ""){
					plus = plus + "k";
					parm = parm + txtPass.Text;
				}
			}
			else{
				minus = minus + "k";
				parm = parm + txtPass.Text;
			}
			if(chPrivate.Checked == true){
				plus = plus + "p";
			}
			else{
				minus = minus + "p";
			}
			String str = "mode " + label3.Text + " " + plus + minus + " " + parm;
			IrcCommands.SendDataToSock(str,SockRef);
			// The topic is sent only when the box is non-empty and was changed, and the ':' prefix
			// lets it contain spaces.
			if(txtTopic.Text != "" & TopicChange == true){
				IrcCommands.SendDataToSock("topic " + label3.Text + " :" + txtTopic.Text,SockRef);
			}
			this.Close();
		}

		private void txtTopic_TextChanged(object sender, System.EventArgs e)
		{
			TopicChange=true;
		}

		private void cmdCancel_Click(object sender, System.EventArgs e)
		{

		}
		}
	}
