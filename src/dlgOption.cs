/****************************************************************************

  hIRC:クライアント設定画面

****************************************************************************/
namespace IRC_PLUS
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.IO;

	/// <summary>
	/// オプション画面(ダイアログ)クラス
	/// </summary>
	public class dlgOption : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Button cmdOk;
		private System.Windows.Forms.TabControl tabCtl;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button cmdDel;
		private System.Windows.Forms.Button cmdAdd;
		private System.Windows.Forms.TextBox txtNewServer;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Button cmdUdel;
		private System.Windows.Forms.Button cmdUadd;
		private System.Windows.Forms.TextBox txtReal;
		private System.Windows.Forms.TextBox txtReg;
		private System.Windows.Forms.TextBox txtNick;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.TabPage tabPage4;
		private System.Windows.Forms.ImageList iList1;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox txtBkick;
		private System.Windows.Forms.TextBox txtBaway;
		private System.Windows.Forms.CheckBox cbBkick;
		private System.Windows.Forms.TextBox txtBsound;
		private System.Windows.Forms.CheckBox chBaway;
		private System.Windows.Forms.CheckBox chBsave;
		private System.Windows.Forms.CheckBox chBinvite;
		private System.Windows.Forms.CheckBox chBsound;
		private System.Windows.Forms.CheckBox chBindent;
		private System.Windows.Forms.CheckBox chCignore;
		private System.Windows.Forms.CheckBox chCping;
		private System.Windows.Forms.CheckBox chCfile;
		private System.Windows.Forms.TextBox txtCuserinfo;
		private System.Windows.Forms.TextBox txtCversion;
		private System.Windows.Forms.CheckBox chCversion;
		private System.Windows.Forms.CheckBox chCtime;
		/// <summary>
		/// Time offset picker, limited by InitializeComponent to -12 through 12; WriteOption stores
		/// it in module.opt.Ctimeint as an int.
		/// </summary>
		private System.Windows.Forms.NumericUpDown UpDowntime;
		private System.Windows.Forms.Label label11;
		/// <summary>
		/// Holds the CTCP detail controls, including labels, which chCignore_CheckedChanged enables
		/// or disables together as one group.
		/// </summary>
		private System.Windows.Forms.GroupBox gb;
		private System.Windows.Forms.RadioButton radioSp;
		private System.Windows.Forms.RadioButton radioSn;
		private System.Windows.Forms.TextBox txtSpass;
		private System.Windows.Forms.TextBox txtSid;
		private System.Windows.Forms.Button cmdSound;
		/// <summary>
		/// Server list. Each row holds host then port, uses image 1 of iList1, and is kept sorted
		/// ascending by host. MultiSelect is off, so at most one row is selected.
		/// </summary>
		private System.Windows.Forms.ListView lvs;
		private System.Windows.Forms.ColumnHeader colServer;
		private System.Windows.Forms.ColumnHeader colPort;
		/// <summary>
		/// Port entry in the range 0 to 65535. It starts at 6667 and returns to 6667 whenever the
		/// server selection is cleared.
		/// </summary>
		private System.Windows.Forms.NumericUpDown nuUpDown;
		/// <summary>
		/// Profile list. Each row holds nickname, mail address and real name, uses image 0 of
		/// iList1, and is sorted ascending by nickname.
		/// </summary>
		private System.Windows.Forms.ListView lvu;
		private System.Windows.Forms.ColumnHeader colNick;
		private System.Windows.Forms.ColumnHeader colMail;
		private System.Windows.Forms.ColumnHeader colReal;
		/// 必要なデザイナ変数。
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.CheckBox chBtasktray;
		private System.Windows.Forms.TabPage tabPage5;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.RadioButton radioJis;
		private System.Windows.Forms.RadioButton radioShift;
		private System.Windows.Forms.RadioButton radioAscii;
		private System.Windows.Forms.RadioButton radioUtf8;
		/// <summary>
		/// Tag "1" is the character-set code for JIS plus half-width kana. The box can be used only
		/// while radioJis is checked.
		/// </summary>
		private System.Windows.Forms.CheckBox chkKana;

		/// <summary>
		///    dlgOption コンストラクタ
		/// </summary>
		public dlgOption()
		{
			// Order matters. InitializeComponent creates the controls and wires their handlers.
			// ReadOption's assignments then fire those handlers, so the enabled states follow the
			// loaded settings. Init fills both lists last, from the files.
			InitializeComponent();
			this.ReadOption();
			this.Init();
		}

		/// <summary>
		///    リソースを解放します
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components owns iList1, which is created with this.components, so disposing it also
			// releases the image list shared by both list views.
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		/// <summary>
		///    コントロールを初期化します
		/// </summary>
		private void InitializeComponent()
		{
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(dlgOption));
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdOk = new System.Windows.Forms.Button();
            this.tabCtl = new System.Windows.Forms.TabControl();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.chBtasktray = new System.Windows.Forms.CheckBox();
            this.cmdSound = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.txtBkick = new System.Windows.Forms.TextBox();
            this.txtBaway = new System.Windows.Forms.TextBox();
            this.cbBkick = new System.Windows.Forms.CheckBox();
            this.txtBsound = new System.Windows.Forms.TextBox();
            this.chBaway = new System.Windows.Forms.CheckBox();
            this.chBsave = new System.Windows.Forms.CheckBox();
            this.chBinvite = new System.Windows.Forms.CheckBox();
            this.chBsound = new System.Windows.Forms.CheckBox();
            this.chBindent = new System.Windows.Forms.CheckBox();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.gb = new System.Windows.Forms.GroupBox();
            this.label11 = new System.Windows.Forms.Label();
            this.UpDowntime = new System.Windows.Forms.NumericUpDown();
            this.chCtime = new System.Windows.Forms.CheckBox();
            this.chCversion = new System.Windows.Forms.CheckBox();
            this.txtCversion = new System.Windows.Forms.TextBox();
            this.txtCuserinfo = new System.Windows.Forms.TextBox();
            this.chCfile = new System.Windows.Forms.CheckBox();
            this.chCping = new System.Windows.Forms.CheckBox();
            this.chCignore = new System.Windows.Forms.CheckBox();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.chkKana = new System.Windows.Forms.CheckBox();
            this.radioUtf8 = new System.Windows.Forms.RadioButton();
            this.radioAscii = new System.Windows.Forms.RadioButton();
            this.radioShift = new System.Windows.Forms.RadioButton();
            this.radioJis = new System.Windows.Forms.RadioButton();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.nuUpDown = new System.Windows.Forms.NumericUpDown();
            this.lvs = new System.Windows.Forms.ListView();
            this.colServer = new System.Windows.Forms.ColumnHeader();
            this.colPort = new System.Windows.Forms.ColumnHeader();
            this.iList1 = new System.Windows.Forms.ImageList(this.components);
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.radioSp = new System.Windows.Forms.RadioButton();
            this.radioSn = new System.Windows.Forms.RadioButton();
            this.txtSpass = new System.Windows.Forms.TextBox();
            this.txtSid = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cmdAdd = new System.Windows.Forms.Button();
            this.txtNewServer = new System.Windows.Forms.TextBox();
            this.cmdDel = new System.Windows.Forms.Button();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.lvu = new System.Windows.Forms.ListView();
            this.colNick = new System.Windows.Forms.ColumnHeader();
            this.colMail = new System.Windows.Forms.ColumnHeader();
            this.colReal = new System.Windows.Forms.ColumnHeader();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.cmdUdel = new System.Windows.Forms.Button();
            this.cmdUadd = new System.Windows.Forms.Button();
            this.txtReal = new System.Windows.Forms.TextBox();
            this.txtReg = new System.Windows.Forms.TextBox();
            this.txtNick = new System.Windows.Forms.TextBox();
            this.tabCtl.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.gb.SuspendLayout();
            this.UpDowntime.BeginInit();
            this.tabPage5.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.nuUpDown.BeginInit();
            this.groupBox1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(256, 264);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(100, 20);
            this.cmdCancel.TabIndex = 2;
            this.cmdCancel.Text = "キャンセル(&C)";
            // 
            // cmdOk
            // 
            this.cmdOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdOk.Location = new System.Drawing.Point(152, 264);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(100, 20);
            this.cmdOk.TabIndex = 1;
            this.cmdOk.Text = "&OK";
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // tabCtl
            // 
            this.tabCtl.Controls.Add(this.tabPage3);
            this.tabCtl.Controls.Add(this.tabPage4);
            this.tabCtl.Controls.Add(this.tabPage5);
            this.tabCtl.Controls.Add(this.tabPage1);
            this.tabCtl.Controls.Add(this.tabPage2);
            this.tabCtl.Name = "tabCtl";
            this.tabCtl.SelectedIndex = 0;
            this.tabCtl.Size = new System.Drawing.Size(512, 256);
            this.tabCtl.TabIndex = 0;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.chBtasktray);
            this.tabPage3.Controls.Add(this.cmdSound);
            this.tabPage3.Controls.Add(this.label7);
            this.tabPage3.Controls.Add(this.txtBkick);
            this.tabPage3.Controls.Add(this.txtBaway);
            this.tabPage3.Controls.Add(this.cbBkick);
            this.tabPage3.Controls.Add(this.txtBsound);
            this.tabPage3.Controls.Add(this.chBaway);
            this.tabPage3.Controls.Add(this.chBsave);
            this.tabPage3.Controls.Add(this.chBinvite);
            this.tabPage3.Controls.Add(this.chBsound);
            this.tabPage3.Controls.Add(this.chBindent);
            this.tabPage3.Location = new System.Drawing.Point(4, 21);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(504, 231);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "基本設定";
            // 
            // chBtasktray
            // 
            this.chBtasktray.Location = new System.Drawing.Point(288, 16);
            this.chBtasktray.Name = "chBtasktray";
            this.chBtasktray.Size = new System.Drawing.Size(184, 16);
            this.chBtasktray.TabIndex = 13;
            this.chBtasktray.Text = "最小化時タスクトレイに格納(&T)";
            // 
            // cmdSound
            // 
            this.cmdSound.Location = new System.Drawing.Point(448, 200);
            this.cmdSound.Name = "cmdSound";
            this.cmdSound.Size = new System.Drawing.Size(48, 20);
            this.cmdSound.TabIndex = 12;
            this.cmdSound.Text = "参照";
            this.cmdSound.Click += new System.EventHandler(this.cmdSound_Click);
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(40, 200);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(152, 16);
            this.label7.TabIndex = 11;
            this.label7.Text = "サウンドファイルの検索先(&F):";
            // 
            // txtBkick
            // 
            this.txtBkick.Location = new System.Drawing.Point(224, 168);
            this.txtBkick.Name = "txtBkick";
            this.txtBkick.Size = new System.Drawing.Size(216, 19);
            this.txtBkick.TabIndex = 10;
            this.txtBkick.Text = "";
            // 
            // txtBaway
            // 
            this.txtBaway.Location = new System.Drawing.Point(224, 136);
            this.txtBaway.Name = "txtBaway";
            this.txtBaway.Size = new System.Drawing.Size(216, 19);
            this.txtBaway.TabIndex = 8;
            this.txtBaway.Text = "";
            // 
            // cbBkick
            // 
            this.cbBkick.Checked = true;
            this.cbBkick.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbBkick.Location = new System.Drawing.Point(24, 168);
            this.cbBkick.Name = "cbBkick";
            this.cbBkick.Size = new System.Drawing.Size(152, 24);
            this.cbBkick.TabIndex = 9;
            this.cbBkick.Text = "Kickの標準コメント(&K)";
            this.cbBkick.CheckedChanged += new System.EventHandler(this.cbBkick_CheckedChanged);
            // 
            // txtBsound
            // 
            this.txtBsound.Location = new System.Drawing.Point(224, 200);
            this.txtBsound.Name = "txtBsound";
            this.txtBsound.Size = new System.Drawing.Size(216, 19);
            this.txtBsound.TabIndex = 11;
            this.txtBsound.Text = "";
            // 
            // chBaway
            // 
            this.chBaway.Checked = true;
            this.chBaway.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chBaway.Location = new System.Drawing.Point(24, 136);
            this.chBaway.Name = "chBaway";
            this.chBaway.Size = new System.Drawing.Size(168, 24);
            this.chBaway.TabIndex = 7;
            this.chBaway.Text = "Awayの標準コメント(&A)";
            this.chBaway.CheckedChanged += new System.EventHandler(this.chBaway_CheckedChanged);
            // 
            // chBsave
            // 
            this.chBsave.Location = new System.Drawing.Point(24, 88);
            this.chBsave.Name = "chBsave";
            this.chBsave.Size = new System.Drawing.Size(256, 24);
            this.chBsave.TabIndex = 6;
            this.chBsave.Text = "ウィンドウ終了時にログを自動保存する(&L)";
            // 
            // chBinvite
            // 
            this.chBinvite.Location = new System.Drawing.Point(24, 64);
            this.chBinvite.Name = "chBinvite";
            this.chBinvite.Size = new System.Drawing.Size(224, 24);
            this.chBinvite.TabIndex = 5;
            this.chBinvite.Text = "チャンネルの招待を受け入れる(&I)";
            // 
            // chBsound
            // 
            this.chBsound.Location = new System.Drawing.Point(24, 40);
            this.chBsound.Name = "chBsound";
            this.chBsound.Size = new System.Drawing.Size(160, 24);
            this.chBsound.TabIndex = 4;
            this.chBsound.Text = "サウンドを再生する(&S)";
            // 
            // chBindent
            // 
            this.chBindent.Location = new System.Drawing.Point(24, 16);
            this.chBindent.Name = "chBindent";
            this.chBindent.Size = new System.Drawing.Size(248, 24);
            this.chBindent.TabIndex = 3;
            this.chBindent.Text = "他のユーザーの一覧に情報を表示する(&V)";
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.gb);
            this.tabPage4.Controls.Add(this.chCignore);
            this.tabPage4.Location = new System.Drawing.Point(4, 21);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new System.Drawing.Size(504, 231);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "CTCP";
            // 
            // gb
            // 
            this.gb.Controls.Add(this.label11);
            this.gb.Controls.Add(this.UpDowntime);
            this.gb.Controls.Add(this.chCtime);
            this.gb.Controls.Add(this.chCversion);
            this.gb.Controls.Add(this.txtCversion);
            this.gb.Controls.Add(this.txtCuserinfo);
            this.gb.Controls.Add(this.chCfile);
            this.gb.Controls.Add(this.chCping);
            this.gb.Location = new System.Drawing.Point(8, 48);
            this.gb.Name = "gb";
            this.gb.Size = new System.Drawing.Size(488, 176);
            this.gb.TabIndex = 11;
            this.gb.TabStop = false;
            this.gb.Text = "詳細設定";
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(32, 72);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(136, 23);
            this.label11.TabIndex = 6;
            this.label11.Text = "ユーザーの自己紹介(&U):";
            // 
            // UpDowntime
            // 
            this.UpDowntime.Location = new System.Drawing.Point(240, 136);
            this.UpDowntime.Maximum = new System.Decimal(new int[] {
                                                                       12,
                                                                       0,
                                                                       0,
                                                                       0});
            this.UpDowntime.Minimum = new System.Decimal(new int[] {
                                                                       12,
                                                                       0,
                                                                       0,
                                                                       -2147483648});
            this.UpDowntime.Name = "UpDowntime";
            this.UpDowntime.Size = new System.Drawing.Size(56, 19);
            this.UpDowntime.TabIndex = 10;
            // 
            // chCtime
            // 
            this.chCtime.Checked = true;
            this.chCtime.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chCtime.Location = new System.Drawing.Point(16, 136);
            this.chCtime.Name = "chCtime";
            this.chCtime.Size = new System.Drawing.Size(192, 24);
            this.chCtime.TabIndex = 9;
            this.chCtime.Text = "現地時間を変更する(&T)";
            this.chCtime.CheckedChanged += new System.EventHandler(this.chCtime_CheckedChanged);
            // 
            // chCversion
            // 
            this.chCversion.Checked = true;
            this.chCversion.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chCversion.Location = new System.Drawing.Point(16, 112);
            this.chCversion.Name = "chCversion";
            this.chCversion.Size = new System.Drawing.Size(184, 24);
            this.chCversion.TabIndex = 7;
            this.chCversion.Text = "バージョン情報を変更する(&V)";
            this.chCversion.CheckedChanged += new System.EventHandler(this.chCversion_CheckedChanged);
            // 
            // txtCversion
            // 
            this.txtCversion.Location = new System.Drawing.Point(240, 112);
            this.txtCversion.Name = "txtCversion";
            this.txtCversion.Size = new System.Drawing.Size(240, 19);
            this.txtCversion.TabIndex = 8;
            this.txtCversion.Text = "";
            // 
            // txtCuserinfo
            // 
            this.txtCuserinfo.Location = new System.Drawing.Point(240, 72);
            this.txtCuserinfo.Name = "txtCuserinfo";
            this.txtCuserinfo.Size = new System.Drawing.Size(240, 19);
            this.txtCuserinfo.TabIndex = 6;
            this.txtCuserinfo.Text = "";
            // 
            // chCfile
            // 
            this.chCfile.Location = new System.Drawing.Point(16, 40);
            this.chCfile.Name = "chCfile";
            this.chCfile.Size = new System.Drawing.Size(248, 24);
            this.chCfile.TabIndex = 5;
            this.chCfile.Text = "ファイルの受信を拒否する(&F)";
            // 
            // chCping
            // 
            this.chCping.Location = new System.Drawing.Point(16, 16);
            this.chCping.Name = "chCping";
            this.chCping.Size = new System.Drawing.Size(164, 24);
            this.chCping.TabIndex = 4;
            this.chCping.Text = "PINGを無視する(&P)";
            // 
            // chCignore
            // 
            this.chCignore.Location = new System.Drawing.Point(24, 16);
            this.chCignore.Name = "chCignore";
            this.chCignore.Size = new System.Drawing.Size(168, 24);
            this.chCignore.TabIndex = 3;
            this.chCignore.Text = "CTCP要求に応じない(&G)";
            this.chCignore.CheckedChanged += new System.EventHandler(this.chCignore_CheckedChanged);
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.groupBox2);
            this.tabPage5.Location = new System.Drawing.Point(4, 21);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Size = new System.Drawing.Size(504, 231);
            this.tabPage5.TabIndex = 4;
            this.tabPage5.Text = "文字コード";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.chkKana);
            this.groupBox2.Controls.Add(this.radioUtf8);
            this.groupBox2.Controls.Add(this.radioAscii);
            this.groupBox2.Controls.Add(this.radioShift);
            this.groupBox2.Controls.Add(this.radioJis);
            this.groupBox2.Location = new System.Drawing.Point(8, 8);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(488, 216);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "使用する文字コード";
            // 
            // chkKana
            // 
            this.chkKana.Location = new System.Drawing.Point(56, 64);
            this.chkKana.Name = "chkKana";
            this.chkKana.Size = new System.Drawing.Size(312, 24);
            this.chkKana.TabIndex = 5;
            this.chkKana.Tag = "1";
            this.chkKana.Text = "半角カナ(JIS X0201カナ)を使用する(&K)";
            this.chkKana.EnabledChanged += new System.EventHandler(this.chkKana_EnabledChanged);
            // 
            // radioUtf8
            // 
            this.radioUtf8.Location = new System.Drawing.Point(24, 168);
            this.radioUtf8.Name = "radioUtf8";
            this.radioUtf8.Size = new System.Drawing.Size(88, 24);
            this.radioUtf8.TabIndex = 8;
            this.radioUtf8.Tag = "4";
            this.radioUtf8.Text = "UTF-8(&U)";
            // 
            // radioAscii
            // 
            this.radioAscii.Location = new System.Drawing.Point(24, 144);
            this.radioAscii.Name = "radioAscii";
            this.radioAscii.TabIndex = 7;
            this.radioAscii.Tag = "3";
            this.radioAscii.Text = "ASCII(&A)";
            // 
            // radioShift
            // 
            this.radioShift.Location = new System.Drawing.Point(24, 120);
            this.radioShift.Name = "radioShift";
            this.radioShift.Size = new System.Drawing.Size(112, 24);
            this.radioShift.TabIndex = 6;
            this.radioShift.Tag = "2";
            this.radioShift.Text = "Shift-JIS(&S)";
            // 
            // radioJis
            // 
            this.radioJis.Checked = true;
            this.radioJis.Location = new System.Drawing.Point(24, 40);
            this.radioJis.Name = "radioJis";
            this.radioJis.Size = new System.Drawing.Size(216, 24);
            this.radioJis.TabIndex = 4;
            this.radioJis.TabStop = true;
            this.radioJis.Tag = "0";
            this.radioJis.Text = "JIS ISO-2022-JP(&J) (標準の設定)";
            this.radioJis.CheckedChanged += new System.EventHandler(this.radioJis_CheckedChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.nuUpDown);
            this.tabPage1.Controls.Add(this.lvs);
            this.tabPage1.Controls.Add(this.groupBox1);
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.cmdAdd);
            this.tabPage1.Controls.Add(this.txtNewServer);
            this.tabPage1.Controls.Add(this.cmdDel);
            this.tabPage1.Location = new System.Drawing.Point(4, 21);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(504, 231);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "サーバー";
            // 
            // nuUpDown
            // 
            this.nuUpDown.Location = new System.Drawing.Point(16, 80);
            this.nuUpDown.Maximum = new System.Decimal(new int[] {
                                                                     65535,
                                                                     0,
                                                                     0,
                                                                     0});
            this.nuUpDown.Name = "nuUpDown";
            this.nuUpDown.Size = new System.Drawing.Size(72, 19);
            this.nuUpDown.TabIndex = 4;
            this.nuUpDown.Value = new System.Decimal(new int[] {
                                                                   6667,
                                                                   0,
                                                                   0,
                                                                   0});
            // 
            // lvs
            // 
            this.lvs.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                                                                                  this.colServer,
                                                                                  this.colPort});
            this.lvs.FullRowSelect = true;
            this.lvs.HideSelection = false;
            this.lvs.Location = new System.Drawing.Point(232, 8);
            this.lvs.MultiSelect = false;
            this.lvs.Name = "lvs";
            this.lvs.Size = new System.Drawing.Size(264, 112);
            this.lvs.SmallImageList = this.iList1;
            this.lvs.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lvs.TabIndex = 5;
            this.lvs.View = System.Windows.Forms.View.Details;
            this.lvs.SelectedIndexChanged += new System.EventHandler(this.lvs_SelectedIndexChanged);
            // 
            // colServer
            // 
            this.colServer.Text = "サーバー";
            this.colServer.Width = 190;
            // 
            // colPort
            // 
            this.colPort.Text = "ポート";
            // 
            // iList1
            // 
            this.iList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.iList1.ImageSize = new System.Drawing.Size(16, 16);
            this.iList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("iList1.ImageStream")));
            this.iList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.radioSp);
            this.groupBox1.Controls.Add(this.radioSn);
            this.groupBox1.Controls.Add(this.txtSpass);
            this.groupBox1.Controls.Add(this.txtSid);
            this.groupBox1.Location = new System.Drawing.Point(16, 128);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(480, 96);
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "詳細設定";
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(24, 64);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(120, 16);
            this.label9.TabIndex = 12;
            this.label9.Text = "パスワード(&W):";
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(24, 40);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(120, 16);
            this.label8.TabIndex = 11;
            this.label8.Text = "ユーザーID(&I):";
            // 
            // radioSp
            // 
            this.radioSp.Checked = true;
            this.radioSp.Location = new System.Drawing.Point(184, 16);
            this.radioSp.Name = "radioSp";
            this.radioSp.Size = new System.Drawing.Size(192, 16);
            this.radioSp.TabIndex = 10;
            this.radioSp.TabStop = true;
            this.radioSp.Text = "接続時にパスワードを使用する(&X)";
            this.radioSp.CheckedChanged += new System.EventHandler(this.radioSp_CheckedChanged);
            // 
            // radioSn
            // 
            this.radioSn.Location = new System.Drawing.Point(8, 16);
            this.radioSn.Name = "radioSn";
            this.radioSn.Size = new System.Drawing.Size(168, 16);
            this.radioSn.TabIndex = 9;
            this.radioSn.Text = "パスワードを使用しない(&U)";
            this.radioSn.CheckedChanged += new System.EventHandler(this.radioSn_CheckedChanged);
            // 
            // txtSpass
            // 
            this.txtSpass.Location = new System.Drawing.Point(168, 64);
            this.txtSpass.Name = "txtSpass";
            this.txtSpass.Size = new System.Drawing.Size(184, 19);
            this.txtSpass.TabIndex = 12;
            this.txtSpass.Text = "";
            // 
            // txtSid
            // 
            this.txtSid.Location = new System.Drawing.Point(168, 40);
            this.txtSid.Name = "txtSid";
            this.txtSid.Size = new System.Drawing.Size(184, 19);
            this.txtSid.TabIndex = 11;
            this.txtSid.Text = "";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(16, 64);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(56, 16);
            this.label3.TabIndex = 4;
            this.label3.Text = "ポート(&P):";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(16, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(64, 16);
            this.label2.TabIndex = 3;
            this.label2.Text = "サーバー(&S):";
            // 
            // cmdAdd
            // 
            this.cmdAdd.Location = new System.Drawing.Point(136, 72);
            this.cmdAdd.Name = "cmdAdd";
            this.cmdAdd.Size = new System.Drawing.Size(88, 20);
            this.cmdAdd.TabIndex = 6;
            this.cmdAdd.Text = "保存(&S)";
            this.cmdAdd.Click += new System.EventHandler(this.cmdAdd_Click);
            // 
            // txtNewServer
            // 
            this.txtNewServer.Location = new System.Drawing.Point(16, 32);
            this.txtNewServer.Name = "txtNewServer";
            this.txtNewServer.Size = new System.Drawing.Size(208, 19);
            this.txtNewServer.TabIndex = 3;
            this.txtNewServer.Text = "";
            // 
            // cmdDel
            // 
            this.cmdDel.Location = new System.Drawing.Point(136, 96);
            this.cmdDel.Name = "cmdDel";
            this.cmdDel.Size = new System.Drawing.Size(88, 20);
            this.cmdDel.TabIndex = 7;
            this.cmdDel.Text = "削除(&D)";
            this.cmdDel.Click += new System.EventHandler(this.cmdDel_Click);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.lvu);
            this.tabPage2.Controls.Add(this.label6);
            this.tabPage2.Controls.Add(this.label5);
            this.tabPage2.Controls.Add(this.label4);
            this.tabPage2.Controls.Add(this.cmdUdel);
            this.tabPage2.Controls.Add(this.cmdUadd);
            this.tabPage2.Controls.Add(this.txtReal);
            this.tabPage2.Controls.Add(this.txtReg);
            this.tabPage2.Controls.Add(this.txtNick);
            this.tabPage2.Location = new System.Drawing.Point(4, 21);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(504, 231);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "ユーザー";
            this.tabPage2.Visible = false;
            // 
            // lvu
            // 
            this.lvu.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                                                                                  this.colNick,
                                                                                  this.colMail,
                                                                                  this.colReal});
            this.lvu.FullRowSelect = true;
            this.lvu.HideSelection = false;
            this.lvu.Location = new System.Drawing.Point(184, 16);
            this.lvu.MultiSelect = false;
            this.lvu.Name = "lvu";
            this.lvu.Size = new System.Drawing.Size(312, 200);
            this.lvu.SmallImageList = this.iList1;
            this.lvu.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lvu.TabIndex = 6;
            this.lvu.View = System.Windows.Forms.View.Details;
            this.lvu.SelectedIndexChanged += new System.EventHandler(this.lvu_SelectedIndexChanged);
            // 
            // colNick
            // 
            this.colNick.Text = "ニックネーム";
            this.colNick.Width = 100;
            // 
            // colMail
            // 
            this.colMail.Text = "メールアドレス";
            this.colMail.Width = 100;
            // 
            // colReal
            // 
            this.colReal.Text = "本名";
            this.colReal.Width = 100;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(16, 120);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(64, 16);
            this.label6.TabIndex = 5;
            this.label6.Text = "本名(&R):";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(16, 72);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(88, 16);
            this.label5.TabIndex = 4;
            this.label5.Text = "メールアドレス(&E):";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(16, 24);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(104, 16);
            this.label4.TabIndex = 3;
            this.label4.Text = "ニックネーム(&N):";
            // 
            // cmdUdel
            // 
            this.cmdUdel.Location = new System.Drawing.Point(72, 192);
            this.cmdUdel.Name = "cmdUdel";
            this.cmdUdel.Size = new System.Drawing.Size(104, 20);
            this.cmdUdel.TabIndex = 8;
            this.cmdUdel.Text = "削除(&D)";
            this.cmdUdel.Click += new System.EventHandler(this.cmdUdel_Click);
            // 
            // cmdUadd
            // 
            this.cmdUadd.Location = new System.Drawing.Point(72, 168);
            this.cmdUadd.Name = "cmdUadd";
            this.cmdUadd.Size = new System.Drawing.Size(104, 20);
            this.cmdUadd.TabIndex = 7;
            this.cmdUadd.Text = "保存(&X)";
            this.cmdUadd.Click += new System.EventHandler(this.cmdUadd_Click);
            // 
            // txtReal
            // 
            this.txtReal.Location = new System.Drawing.Point(16, 136);
            this.txtReal.Name = "txtReal";
            this.txtReal.Size = new System.Drawing.Size(160, 19);
            this.txtReal.TabIndex = 5;
            this.txtReal.Text = "";
            // 
            // txtReg
            // 
            this.txtReg.Location = new System.Drawing.Point(16, 88);
            this.txtReg.Name = "txtReg";
            this.txtReg.Size = new System.Drawing.Size(160, 19);
            this.txtReg.TabIndex = 4;
            this.txtReg.Text = "";
            // 
            // txtNick
            // 
            this.txtNick.Location = new System.Drawing.Point(16, 40);
            this.txtNick.Name = "txtNick";
            this.txtNick.Size = new System.Drawing.Size(160, 19);
            this.txtNick.TabIndex = 3;
            this.txtNick.Text = "";
            // 
            // dlgOption
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(511, 290);
            this.Controls.Add(this.tabCtl);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "dlgOption";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "オプション";
            this.tabCtl.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.gb.ResumeLayout(false);
            this.UpDowntime.EndInit();
            this.tabPage5.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.nuUpDown.EndInit();
            this.groupBox1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		/// <summary>
		/// Server list file. Each line is host ':' port. Init reads it, and WriteDatas rewrites it
		/// in full.
		/// </summary>
		private static string FilePath = module.AppPath + "server.ini";
		/// <summary>
		/// Profile file. Each line is nickname, mail and real name, separated by U+0001.
		/// </summary>
		private static string UserPath = module.AppPath + "user.ini";
		/// <summary>
		///    オプションの設定を初期化
		/// </summary>
		private void Init()
		{
		    /* サーバー情報ファイルがなければ空のファイルを作る */
		    FileInfo fi = new FileInfo(FilePath);
			// An empty file is created first, so the OpenText call below always has a file to
			// open.
			if(!fi.Exists){
				StreamWriter sw = fi.CreateText();
			    sw.Close();
			}
			StreamReader sr = fi.OpenText();
				String szBuf = sr.ReadToEnd();
			sr.Close();
			// An empty file produces no rows.
			if (szBuf!="")
			{
				/* サーバーリスト */
				String[] dat = szBuf.Split(new Char[] {'\r', '\n'});
				String[] MyStrings = new String[2];
				// The split treats '\r' and '\n' as separate separators. Example: "a:1\r\nb:2\r\n"
				// gives "a:1", "", "b:2", "", and the empty entries are skipped.
				for (int i=0; i<dat.Length; i++)
				{
					if (dat[i].Length==0)
						continue;
					// Each server line is split at its last ':', so a host may hold ':'. Example:
					// "irc.example:6667" gives "irc.example" and "6667". A line with no ':' makes
					// LastIndexOf return -1, and Substring then throws.
					MyStrings[0] = dat[i].Substring(0,dat[i].LastIndexOf(':'));
					MyStrings[1] = dat[i].Substring(dat[i].LastIndexOf(':')+1);
					// Image index 1 marks server rows, as cmdAdd_Click does for rows it adds.
					ListViewItem MyItem = new ListViewItem(MyStrings,1);
					this.lvs.Items.Add(MyItem);
				}
			}
			/* ユーザー情報ファイルがなければ空のファイルを作る */
			fi = new FileInfo(UserPath);
			if(!fi.Exists){
				StreamWriter sw = fi.CreateText();
				sw.Close();
			}
			sr = fi.OpenText();
			szBuf = sr.ReadToEnd();
			sr.Close();
			if (szBuf!="")
			{
				/* ユーザーリスト */
				String[] dat = szBuf.Split(new Char[] {'\r', '\n'});
				String[] MyStrings = new String[3];
				for (int i=0; i<dat.Length; i++)
				{
					if (dat[i].Length==0)
						continue;

					// The split makes at most three parts, so any further U+0001 stays inside the
					// real-name field.
					MyStrings = dat[i].Split(new Char[] {'\u0001'},3);
					// Image index 0 marks profile rows, as cmdUadd_Click does for rows it adds.
					ListViewItem MyItem = new ListViewItem(MyStrings,0);
					this.lvu.Items.Add(MyItem);
				}
			}
		}

		/// <summary>
		/// [サーバー]タブページの[削除]ボタンのクリックイベント
		/// </summary>
		private void cmdDel_Click(object sender, System.EventArgs e)
		{
			/* サーバーリストから消去 */
			if (this.lvs.SelectedItems.Count==0) return;
			// Only the list changes here. server.ini is rewritten only when OK is pressed.
			this.lvs.SelectedItems[0].Remove();
		}

		/// <summary>
		/// [サーバー]タブページの[保存]ボタンのクリックイベント
		/// </summary>
		private void cmdAdd_Click(object sender, System.EventArgs e)
		{
			/* すでにあるサーバーかチェック */
			if (this.txtNewServer.Text=="") return;
			// An exact host-and-port match stops here with no change. Example: with "irc.a"/"6667"
			// listed, entering "irc.a" with port 6668 and no selection passes this check and adds
			// a second row.
			foreach (ListViewItem i in this.lvs.Items)
			{
				if (i.Text!=this.txtNewServer.Text) continue;
				if (i.SubItems[1].Text!=this.nuUpDown.Value.ToString()) continue;
				return;
			}

			/*	リストに追加/上書き	*/
			if (this.lvs.SelectedItems.Count!=0)
			{
				// With a row selected, Save edits that row in place instead of adding one.
				ListViewItem i = this.lvs.SelectedItems[0];
				i.SubItems[0].Text	= this.txtNewServer.Text;
				i.SubItems[1].Text	= this.nuUpDown.Value.ToString();
			}
			else
			{
				// Sorting on lvs places the new row in host order, not at the end.
				String[] MyStrings = new String[2]{txtNewServer.Text,nuUpDown.Value.ToString()};
				ListViewItem MyItem = new ListViewItem(MyStrings,1);
				this.lvs.Items.Add(MyItem);
			}
		}

		/// <summary>
		/// [ユーザー]タブの[保存]ボタンのクリックイベント
		/// </summary>
		private void cmdUadd_Click(object sender, System.EventArgs e)
		{
			/*	フィールドチェック	*/
			if (this.txtNick.Text ==""|
				this.txtReg.Text==""|
				this.txtReal.Text=="")
			{
				// Reached when any of the three fields is empty. The single '|' evaluates every
				// comparison but gives the same result as '||'.
				IrcCommands.MessBoxErrorShow("空白のフィールドがあります\r\nプロファイルに登録できません");
				return;
			}

			// A profile equal in all three fields is dropped without a message.
			foreach (ListViewItem i in this.lvu.Items)
			{
				if (i.Text==this.txtNick.Text &&
					i.SubItems[1].Text==this.txtReg.Text &&
					i.SubItems[2].Text==this.txtReal.Text )
					return;
			}

			/*	リストに追加/上書き	*/
			if (this.lvu.SelectedItems.Count!=0)
			{
				// With a row selected, the selected profile is overwritten by the three fields.
				ListViewItem i = this.lvu.SelectedItems[0];
				i.SubItems[0].Text	= this.txtNick.Text;
				i.SubItems[1].Text	= this.txtReg.Text;
				i.SubItems[2].Text	= this.txtReal.Text;
			}
			else
			{
				String[] MyStrings = new String[3]{txtNick.Text,txtReg.Text,txtReal.Text};
				ListViewItem MyItem = new ListViewItem(MyStrings,0);
				this.lvu.Items.Add(MyItem);
			}
		}

		/// <summary>
		/// [ユーザー]タブの[削除]ボタンのクリックイベント
		/// </summary>
		private void cmdUdel_Click(object sender, System.EventArgs e)
		{
			/*	リストから消去	*/
			if (this.lvu.SelectedItems.Count==0) return;
			this.lvu.SelectedItems[0].Remove();
		}
		/// <summary>
		///    ファイルへの記述
		/// </summary>
		private void WriteDatas()
		{
			/* server ":" port */
			StreamWriter sw = new StreamWriter(FilePath,false);
			// The whole text is built in memory and written once. Passing false to StreamWriter
			// replaces the old file instead of appending to it.
			String szWriteBuf = "";
			foreach (ListViewItem i in this.lvs.Items)
			{
				// Each line has the form server ':' port, which is the format Init parses. Init
				// splits at the last ':', so a host containing ':' is read back whole.
				szWriteBuf+= (i.SubItems[0].Text + ":"
							+ i.SubItems[1].Text + "\r\n");
			}
			sw.Write(szWriteBuf);
			sw.Close();
			/* nick \u0001 reg \u0001 real */
			sw = new StreamWriter(UserPath,false);
			szWriteBuf="";
			// Rows are written in the list's current sorted order, in the layout that Init splits
			// on U+0001.
			foreach (ListViewItem i in this.lvu.Items)
			{
				szWriteBuf+= (i.SubItems[0].Text + "\u0001"
							+ i.SubItems[1].Text + "\u0001"
							+ i.SubItems[2].Text + "\r\n");
			}
			sw.Write(szWriteBuf);
			sw.Close();
			return;
		}
		/// <summary>
		///    [OK]ボタンのクリックイベント
		/// </summary>
		private void cmdOk_Click(object sender, System.EventArgs e)
		{
			// Settings are saved before the two list files. Edits to both lists reach disk only
			// through this path, so closing with Cancel discards them.
			this.WriteOption();
			this.WriteDatas();
			// cmdOk carries DialogResult.OK, so a caller using ShowDialog sees OK after this
			// Close.
			this.Close();
		}

		/// <summary>
		/// [バージョン情報を変更する]チェックボックスのチェック直後イベント
		/// </summary>
		private void chCversion_CheckedChanged(object sender, System.EventArgs e)
		{
			// The custom version text can be edited only while its box is checked.
			this.txtCversion.Enabled = this.chCversion.Checked;
		}

		/// <summary>
		/// [現地時間を変更する]チェックボックスのチェック直後イベント
		/// </summary>
		private void chCtime_CheckedChanged(object sender, System.EventArgs e)
		{
			// The time offset can be changed only while its box is checked.
			this.UpDowntime.Enabled = this.chCtime.Checked;
		}

		/// <summary>
		/// [CTCP要求を無視する]チェックボックスのチェック直後イベント
		/// </summary>
		private void chCignore_CheckedChanged(object sender, System.EventArgs e)
		{
			// This toggles every control in gb, labels included. Each one becomes disabled while
			// CTCP requests are ignored; the version text and time offset then follow their boxes.
			foreach (Control i in gb.Controls)	i.Enabled = !this.chCignore.Checked;
			this.txtCversion.Enabled &= this.chCversion.Checked;
			this.UpDowntime.Enabled &= this.chCtime.Checked;
		}

		/// <summary>
		/// [Awayの標準を使用する]チェックボックスのチェック直後イベント
		/// </summary>
		private void chBaway_CheckedChanged(object sender, System.EventArgs e)
		{
			// The Away text can be edited only while the Away box is checked.
			this.txtBaway.Enabled = this.chBaway.Checked;
		}

		/// <summary>
		/// [Kickの標準を使用する]チェックボックスのチェック直後イベント
		/// </summary>
		private void cbBkick_CheckedChanged(object sender, System.EventArgs e)
		{
			// The Kick text can be edited only while the Kick box is checked.
			this.txtBkick.Enabled = this.cbBkick.Checked;
		}

		private void radioSn_CheckedChanged(object sender, System.EventArgs e)
		{
			// Keeps the two password-mode buttons opposite to each other. Setting radioSp here
			// runs radioSp_CheckedChanged, which updates the ID and password fields.
			this.radioSp.Checked = !this.radioSn.Checked;
		}

		private void radioSp_CheckedChanged(object sender, System.EventArgs e)
		{
			// The ID and password fields are enabled only while "use password" is chosen. Example:
			// when radioSn is checked, radioSp clears and both fields are disabled.
			this.radioSn.Checked = !this.radioSp.Checked;
			this.txtSid.Enabled = this.radioSp.Checked;
			this.txtSpass.Enabled = this.radioSp.Checked;
		}

		/*********************************************************************************
		/	オプションの設定を読み込む
		**********************************************************************************/
		private void ReadOption()
		{
			/* 基本設定 */
			this.chBindent.Checked	= module.opt.Bident;
			this.chBinvite.Checked	= module.opt.Binvite;
			this.chBsave.Checked	= module.opt.Bsave;
			this.chBsound.Checked	= module.opt.Bsound;
			this.chBaway.Checked	= module.opt.Baway;
			this.txtBaway.Text		= module.opt.Bawaytxt;
			this.cbBkick.Checked	= module.opt.Bkick;
			this.txtBkick.Text		= module.opt.KickText;
			this.txtBsound.Text		= module.opt.Bsoundtxt;

			/* CTCP */
			this.chCignore.Checked			= module.opt.Cignore;
			this.chCping.Checked			= module.opt.Cping;
			this.chCfile.Checked			= module.opt.Cfile;
			this.chCversion.Checked			= module.opt.Cversion;
			this.txtCversion.Text			= module.opt.Cversiontxt;
			this.chCtime.Checked			= module.opt.Ctime;
			// The stored value must lie between -12 and 12, because NumericUpDown rejects values
			// outside Minimum and Maximum.
			this.UpDowntime.Value			= module.opt.Ctimeint;
			this.txtCuserinfo.Text			= module.opt.Cuserinfotxt;

			/* セキュリティ */
			this.radioSn.Checked			= module.opt.Snormal;
			this.txtSid.Text					= module.opt.Sidtxt;
			this.txtSpass.Text				= module.opt.Spasstxt;

			/* タスクトレイ */
			this.chBtasktray.Checked		= module.opt.TaskTray;

			// 文字コード
			int cs = module.opt.CharSet;
			// Codes 0 and 1 both select JIS and differ only in the kana box. Other codes are
			// matched against the radio buttons' Tag values.
			switch (cs) {
				case 0:
					radioJis.Checked = true;
					chkKana.Checked = false;
					break;
				case 1:
					radioJis.Checked = true;
					chkKana.Checked = true;
					break;
				default:
					// The Tag values are 0 for JIS, 2 for Shift-JIS, 3 for ASCII and 4 for UTF-8.
					// Example: cs = 3 checks radioAscii. A code with no matching Tag leaves JIS
					// checked, as set in the designer.
					foreach (Control control in groupBox2.Controls) {
						if (Convert.ToInt32(control.Tag) == cs) {
							(control as RadioButton).Checked = true;
							break;
						}
					}
					break;
			}
		}

		/// <summary>
		/// 現在のオプションの設定を保存する
		/// </summary>
		private void WriteOption()
		{
			/* 基本設定 */
			module.opt.Bident		= this.chBindent.Checked;
			module.opt.Binvite		= this.chBinvite.Checked;
			module.opt.Bsave		= this.chBsave.Checked;
			module.opt.Bsound		= this.chBsound.Checked;
			module.opt.Baway		= this.chBaway.Checked;
			module.opt.Bawaytxt		= this.txtBaway.Text;
			module.opt.Bkick		= this.cbBkick.Checked;
			module.opt.KickText		= this.txtBkick.Text;
			module.opt.Bsoundtxt	= this.txtBsound.Text;

			/* CTCP */
			module.opt.Cignore		= this.chCignore.Checked;
			module.opt.Cping		= this.chCping.Checked;
			module.opt.Cfile		= this.chCfile.Checked;
			module.opt.Cversion		= this.chCversion.Checked;
			module.opt.Cversiontxt	= this.txtCversion.Text;
			module.opt.Ctime		= this.chCtime.Checked;
			module.opt.Ctimeint		= Convert.ToInt32(this.UpDowntime.Value);
			module.opt.Cuserinfotxt	= this.txtCuserinfo.Text;

			/* セキュリティ */
			module.opt.Snormal		= this.radioSn.Checked;
			module.opt.Sidtxt		= this.txtSid.Text;
			module.opt.Spasstxt		= this.txtSpass.Text;

			/* タスクトレイ */
			module.opt.TaskTray		= this.chBtasktray.Checked;

			// 文字コード
			int cs = 0;
			// The `is RadioButton` test skips chkKana, whose Tag is "1". The first checked radio
			// button supplies the code.
			foreach (Control control in groupBox2.Controls) {
				if (control is RadioButton && (control as RadioButton).Checked) {
					cs = Convert.ToInt32(control.Tag);
					break;
				}
			}
			// Example: JIS with kana checked gives 0, which this line turns into 1. Shift-JIS
			// gives 2 whatever the kana box holds, since that box is cleared whenever JIS is not
			// chosen.
			if ((cs == 0) && (chkKana.Checked)) cs = 1;	// JIS + 半角カナ
			module.opt.CharSet = cs;
			// The new code is passed to IrcCommands.SetEncoding before IrcCommands.WriteOptions is
			// called below.
			IrcCommands.SetEncoding(module.opt.CharSet);		


			IrcCommands.WriteOptions();
		}

		/// <summary>
		/// サウンドファイルのディレクトリパスを得る
		/// </summary>
		private void cmdSound_Click(object sender, System.EventArgs e)
		{
			// DirectoryPicker.ShowDialog returns the chosen directory as a string.
			DirectoryPicker dpsound = new DirectoryPicker();
			String szDir = dpsound.ShowDialog();
			// The picker returns an empty string on cancel. In that case the current path is
			// kept.
			if (szDir!="")
				this.txtBsound.Text = szDir;

			return;
		}

		/// <summary>
		/// [サーバー]一覧選択直後イベント
		/// </summary>
		private void lvs_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			/* サーバーリストの選択を解除した時は、フィールドをクリアする */
			if (this.lvs.SelectedItems.Count==0){
				this.txtNewServer.Text = "";
				// Clearing the selection resets the fields to a blank host and the default port.
				this.nuUpDown.Value = 6667;
				return;
			}
			/* サーバーリストでアイテム選択が行われたら、選択されたサーバーと
			   ポートを　「サーバー・ポート」　入力フィールドに入れる */
			ListViewItem li = this.lvs.SelectedItems[0];
			// Copying the selected row into the fields lets Save overwrite that row.
			this.txtNewServer.Text = li.SubItems[0].Text;
			// The port text comes from server.ini. Text that is not numeric, or outside 0 to 65535,
			// throws here.
			this.nuUpDown.Value = Convert.ToDecimal(li.SubItems[1].Text);
		}

		/// <summary>
		/// [ユーザー]一覧選択直後イベント
		/// </summary>
		private void lvu_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			/* ユーザーリストの選択を解除した時は、フィールドをクリアする	*/
			if (this.lvu.SelectedItems.Count==0){
				// With no profile selected, all three fields are blanked, ready for a new entry.
				this.txtNick.Text = "";
				this.txtReg.Text = "";
				this.txtReal.Text = "";
				return;
			}
			/* ユーザーリストでアイテム選択が行われたら、選択されたユーザーを
			   「ニックネーム等」入力フィールドに入れる */
			ListViewItem li = this.lvu.SelectedItems[0];
			// Copying the selected profile into the fields lets Save overwrite it.
			this.txtNick.Text = li.SubItems[0].Text;
			this.txtReg.Text = li.SubItems[1].Text;
			this.txtReal.Text = li.SubItems[2].Text;
		}

		private void radioJis_CheckedChanged(object sender, System.EventArgs e) {
			// The kana option applies only to JIS, so the box is enabled only while radioJis is
			// checked.
			chkKana.Enabled = radioJis.Checked;
		}

		private void chkKana_EnabledChanged(object sender, System.EventArgs e) {
			// Unchecking on disable stops kana from staying set under another character set, so
			// WriteOption can yield code 1 only together with JIS.
			if (!chkKana.Enabled)
				chkKana.Checked = false;
		}
	}
}
