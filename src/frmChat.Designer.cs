using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace IRC_PLUS
{
	public partial class frmChat
	{
		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.panel2 = new System.Windows.Forms.Panel();
			this.txtMes = new System.Windows.Forms.TextBox();
			this.cmdMes = new System.Windows.Forms.Button();
			this.cmdPriv = new System.Windows.Forms.Button();
			this.cmdAction = new System.Windows.Forms.Button();
			this.cmdSound = new System.Windows.Forms.Button();
			this.panel3 = new System.Windows.Forms.Panel();
			this.UserList = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.cmLv = new System.Windows.Forms.ContextMenu();
			this.mnInfo = new System.Windows.Forms.MenuItem();
			this.mnPriv = new System.Windows.Forms.MenuItem();
			this.mnInvite = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.mnOp = new System.Windows.Forms.MenuItem();
			this.mnOpGive = new System.Windows.Forms.MenuItem();
			this.mnOpDis = new System.Windows.Forms.MenuItem();
			this.menuItem8 = new System.Windows.Forms.MenuItem();
			this.mnOpKick = new System.Windows.Forms.MenuItem();
			this.mnOpBan = new System.Windows.Forms.MenuItem();
			this.mnOpBanOff = new System.Windows.Forms.MenuItem();
			this.menuItem12 = new System.Windows.Forms.MenuItem();
			this.mnOpMp = new System.Windows.Forms.MenuItem();
			this.mnOpMb = new System.Windows.Forms.MenuItem();
			this.mnCp = new System.Windows.Forms.MenuItem();
			this.mnCpPing = new System.Windows.Forms.MenuItem();
			this.mnCpTime = new System.Windows.Forms.MenuItem();
			this.mnCpVersion = new System.Windows.Forms.MenuItem();
			this.mnCpClient = new System.Windows.Forms.MenuItem();
			this.mnCpUser = new System.Windows.Forms.MenuItem();
			this.mnCpSourse = new System.Windows.Forms.MenuItem();
			this.menuItem15 = new System.Windows.Forms.MenuItem();
			this.mnFile = new System.Windows.Forms.MenuItem();
			this.il1 = new System.Windows.Forms.ImageList(this.components);
			this.splitter2 = new System.Windows.Forms.Splitter();
			this.panel1 = new System.Windows.Forms.Panel();
			this.rich = new System.Windows.Forms.RichTextBox();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.panel2.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel2
			// 
			this.panel2.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.cmdSound,
																				 this.cmdAction,
																				 this.cmdPriv,
																				 this.cmdMes,
																				 this.txtMes});
			this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel2.Location = new System.Drawing.Point(0, 341);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(568, 32);
			this.panel2.TabIndex = 9;
			// 
			// txtMes
			// 
			this.txtMes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtMes.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.txtMes.Location = new System.Drawing.Point(5, 3);
			this.txtMes.Multiline = true;
			this.txtMes.Name = "txtMes";
			this.txtMes.Size = new System.Drawing.Size(318, 26);
			this.txtMes.TabIndex = 0;
			this.txtMes.Text = "";
			this.txtMes.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtMes_KeyDown);
			this.txtMes.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtMes_KeyPress);
			// 
			// cmdMes
			// 
			this.cmdMes.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.cmdMes.Location = new System.Drawing.Point(328, 4);
			this.cmdMes.Name = "cmdMes";
			this.cmdMes.Size = new System.Drawing.Size(56, 24);
			this.cmdMes.TabIndex = 1;
			this.cmdMes.Text = "発言(&S)";
			this.toolTip1.SetToolTip(this.cmdMes, "チャンネルに発言します");
			this.cmdMes.Click += new System.EventHandler(this.cmdMes_Click);
			// 
			// cmdPriv
			// 
			this.cmdPriv.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.cmdPriv.Location = new System.Drawing.Point(388, 4);
			this.cmdPriv.Name = "cmdPriv";
			this.cmdPriv.Size = new System.Drawing.Size(56, 24);
			this.cmdPriv.TabIndex = 2;
			this.cmdPriv.Text = "ささやき(&W)";
			this.toolTip1.SetToolTip(this.cmdPriv, "選択したユーザーにささやきます");
			this.cmdPriv.Click += new System.EventHandler(this.cmdPriv_Click);
			// 
			// cmdAction
			// 
			this.cmdAction.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.cmdAction.Location = new System.Drawing.Point(448, 4);
			this.cmdAction.Name = "cmdAction";
			this.cmdAction.Size = new System.Drawing.Size(56, 24);
			this.cmdAction.TabIndex = 3;
			this.cmdAction.Text = "アクション(&A)";
			this.toolTip1.SetToolTip(this.cmdAction, "チャンネルにアクションを送信します");
			this.cmdAction.Click += new System.EventHandler(this.cmdAction_Click);
			// 
			// cmdSound
			// 
			this.cmdSound.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.cmdSound.Location = new System.Drawing.Point(508, 4);
			this.cmdSound.Name = "cmdSound";
			this.cmdSound.Size = new System.Drawing.Size(56, 24);
			this.cmdSound.TabIndex = 4;
			this.cmdSound.Text = "サウンド(&O)";
			this.toolTip1.SetToolTip(this.cmdSound, "チャンネルにサウンドを鳴らします");
			this.cmdSound.Click += new System.EventHandler(this.cmdSound_Click);
			// 
			// panel3
			// 
			this.panel3.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.UserList});
			this.panel3.Dock = System.Windows.Forms.DockStyle.Right;
			this.panel3.DockPadding.Bottom = 5;
			this.panel3.DockPadding.Right = 5;
			this.panel3.DockPadding.Top = 5;
			this.panel3.Location = new System.Drawing.Point(440, 0);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(128, 341);
			this.panel3.TabIndex = 11;
			// 
			// UserList
			// 
			this.UserList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																					   this.columnHeader1});
			this.UserList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.UserList.FullRowSelect = true;
			this.UserList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.UserList.HideSelection = false;
			this.UserList.Location = new System.Drawing.Point(0, 5);
			this.UserList.Name = "UserList";
			this.UserList.Size = new System.Drawing.Size(123, 331);
			this.UserList.SmallImageList = this.il1;
			this.UserList.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.UserList.TabIndex = 2;
			this.UserList.View = System.Windows.Forms.View.Details;
			this.UserList.Click += new System.EventHandler(this.lv_Click);
			this.UserList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lv_MouseDown);
			this.UserList.SizeChanged += new System.EventHandler(this.lv_SizeChanged);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "参加メンバー";
			this.columnHeader1.Width = 123;
			// 
			// cmLv
			// 
			this.cmLv.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																 this.mnInfo,
																 this.mnPriv,
																 this.mnInvite,
																 this.menuItem5,
																 this.mnOp,
																 this.mnCp,
																 this.menuItem15,
																 this.mnFile});
			this.cmLv.Popup += new System.EventHandler(this.cmLv_Popup);
			// 
			// mnInfo
			// 
			this.mnInfo.Index = 0;
			this.mnInfo.Text = "個人情報(&V)";
			this.mnInfo.Click += new System.EventHandler(this.mnInfo_Click);
			// 
			// mnPriv
			// 
			this.mnPriv.Index = 1;
			this.mnPriv.Text = "プライベートチャット(&P)";
			this.mnPriv.Click += new System.EventHandler(this.mnPriv_Click);
			// 
			// mnInvite
			// 
			this.mnInvite.Index = 2;
			this.mnInvite.Text = "別のチャンネルへ招待する(&I)";
			this.mnInvite.Click += new System.EventHandler(this.mnInvite_Click);
			// 
			// menuItem5
			// 
			this.menuItem5.Index = 3;
			this.menuItem5.Text = "-";
			// 
			// mnOp
			// 
			this.mnOp.Index = 4;
			this.mnOp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																 this.mnOpGive,
																 this.mnOpDis,
																 this.menuItem8,
																 this.mnOpKick,
																 this.mnOpBan,
																 this.mnOpBanOff,
																 this.menuItem12,
																 this.mnOpMp,
																 this.mnOpMb});
			this.mnOp.Text = "オペレーター権限(&O)";
			this.mnOp.Click += new System.EventHandler(this.mnOp_Click);
			// 
			// mnOpGive
			// 
			this.mnOpGive.Index = 0;
			this.mnOpGive.Text = "オペレーター権限を与える(&G)";
			this.mnOpGive.Click += new System.EventHandler(this.mnOpGive_Click);
			// 
			// mnOpDis
			// 
			this.mnOpDis.Index = 1;
			this.mnOpDis.Text = "オペレーター権限を奪う(&D)";
			this.mnOpDis.Click += new System.EventHandler(this.mnOpDis_Click);
			// 
			// menuItem8
			// 
			this.menuItem8.Index = 2;
			this.menuItem8.Text = "-";
			// 
			// mnOpKick
			// 
			this.mnOpKick.Index = 3;
			this.mnOpKick.Text = "キックする(&K)";
			this.mnOpKick.Click += new System.EventHandler(this.mnOpKick_Click);
			// 
			// mnOpBan
			// 
			this.mnOpBan.Index = 4;
			this.mnOpBan.Text = "入室禁止(&B)";
			this.mnOpBan.Click += new System.EventHandler(this.mnOpBan_Click);
			// 
			// mnOpBanOff
			// 
			this.mnOpBanOff.Index = 5;
			this.mnOpBanOff.Text = "入室禁止解除(&A)";
			this.mnOpBanOff.Click += new System.EventHandler(this.mnOpBanOff_Click);
			// 
			// menuItem12
			// 
			this.menuItem12.Index = 6;
			this.menuItem12.Text = "-";
			// 
			// mnOpMp
			// 
			this.mnOpMp.Index = 7;
			this.mnOpMp.Text = "モデレート発言許可(&S)";
			this.mnOpMp.Click += new System.EventHandler(this.mnOpMp_Click);
			// 
			// mnOpMb
			// 
			this.mnOpMb.Index = 8;
			this.mnOpMb.Text = "モデレート発言禁止(&M)";
			this.mnOpMb.Click += new System.EventHandler(this.mnOpMb_Click);
			// 
			// mnCp
			// 
			this.mnCp.Index = 5;
			this.mnCp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																 this.mnCpPing,
																 this.mnCpTime,
																 this.mnCpVersion,
																 this.mnCpClient,
																 this.mnCpUser,
																 this.mnCpSourse});
			this.mnCp.Text = "CTCPコマンド(&C)";
			this.mnCp.Click += new System.EventHandler(this.mnCp_Click);
			// 
			// mnCpPing
			// 
			this.mnCpPing.Index = 0;
			this.mnCpPing.Text = "ラグタイム(&R)";
			this.mnCpPing.Click += new System.EventHandler(this.mnCpPing_Click);
			// 
			// mnCpTime
			// 
			this.mnCpTime.Index = 1;
			this.mnCpTime.Text = "現地時間(&T)";
			this.mnCpTime.Click += new System.EventHandler(this.mnCpTime_Click);
			// 
			// mnCpVersion
			// 
			this.mnCpVersion.Index = 2;
			this.mnCpVersion.Text = "バージョン情報(&V)";
			this.mnCpVersion.Click += new System.EventHandler(this.mnCpVersion_Click);
			// 
			// mnCpClient
			// 
			this.mnCpClient.Index = 3;
			this.mnCpClient.Text = "クライアント情報(&C)";
			this.mnCpClient.Click += new System.EventHandler(this.mnCpClient_Click);
			// 
			// mnCpUser
			// 
			this.mnCpUser.Index = 4;
			this.mnCpUser.Text = "ユーザー情報(&U)";
			this.mnCpUser.Click += new System.EventHandler(this.mnCpUser_Click);
			// 
			// mnCpSourse
			// 
			this.mnCpSourse.Index = 5;
			this.mnCpSourse.Text = "ソースファイル(&S)";
			this.mnCpSourse.Click += new System.EventHandler(this.mnCpSourse_Click);
			// 
			// menuItem15
			// 
			this.menuItem15.Index = 6;
			this.menuItem15.Text = "-";
			// 
			// mnFile
			// 
			this.mnFile.Index = 7;
			this.mnFile.Text = "ファイル送信(&F)";
			this.mnFile.Click += new System.EventHandler(this.mnFile_Click);
			// 
			// il1
			// 
			this.il1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.il1.ImageSize = new System.Drawing.Size(16, 16);
			this.il1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// splitter2
			// 
			this.splitter2.Dock = System.Windows.Forms.DockStyle.Right;
			this.splitter2.Location = new System.Drawing.Point(437, 0);
			this.splitter2.Name = "splitter2";
			this.splitter2.Size = new System.Drawing.Size(3, 341);
			this.splitter2.TabIndex = 12;
			this.splitter2.TabStop = false;
			// 
			// panel1
			// 
			this.panel1.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.rich});
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.DockPadding.All = 5;
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(437, 341);
			this.panel1.TabIndex = 10;
			// 
			// rich
			// 
			this.rich.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rich.HideSelection = false;
			this.rich.Location = new System.Drawing.Point(5, 5);
			this.rich.Name = "rich";
			this.rich.ReadOnly = true;
			this.rich.Size = new System.Drawing.Size(427, 331);
			this.rich.TabIndex = 1;
			this.rich.Text = "";
			this.rich.MouseDown += new System.Windows.Forms.MouseEventHandler(this.rich_MouseDown);
			this.rich.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.rich_LinkClicked);
			this.rich.TextChanged += new System.EventHandler(this.rich_TextChanged);
			// 
			// frmChat
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(568, 373);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.panel1,
																		  this.splitter2,
																		  this.panel3,
																		  this.panel2});
			this.Name = "frmChat";
			this.Load += new System.EventHandler(this.OnLoad_Form);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmChat_Closing);
			this.panel2.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
