/*
 * Edits the client's automation settings: an automatic greeting, ten Alt+digit macros, up to five
 * logon notification IP addresses and up to five event/action rules. Init loads the greeting and
 * macros from the INI file at module.iniPath, and the rules, delay and addresses from module's
 * shared arrays and options, into the controls. Macro edits stay in sArr and address edits stay in
 * cListLogon until OK runs WriteData, which writes everything to the INI file and module.opt and
 * rebuilds module.IPads. Rule edits go straight into module.EventProviders as they are made, and
 * WriteData only saves them to the INI file.
 */
using System;
using AxMSWinsockLib;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Net;
using System.Text;
using System.IO;

namespace IRC_PLUS
{
	/// <summary>
	/// Modal settings form with three tabs: greeting and macros, logon notification with DNS
	/// lookup, and event registration.
	/// </summary>
	public class dlgMaclo : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Button cmdOk;
		private System.Windows.Forms.TabControl tabCtl;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.RadioButton radioNo;
		private System.Windows.Forms.RadioButton radioMes;
		private System.Windows.Forms.RadioButton radioPriv;
		private System.Windows.Forms.TextBox txtMes;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.TextBox txtMaclo;
		private System.Windows.Forms.ComboBox comMaclo;
		/// <summary>
		/// Row 0 holds the key captions "Alt+0" to "Alt+9" shown in comMaclo; row 1 holds the macro
		/// text. Column i matches comMaclo index i and the INI key "Maclo" + i.
		/// </summary>
		private string[,] sArr;
		private System.Windows.Forms.Button cmdAMaclo;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.CheckedListBox cList;
		private System.Windows.Forms.ComboBox comAaction;
		private System.Windows.Forms.ComboBox comEroom;
		private System.Windows.Forms.ComboBox comEnick;
		private System.Windows.Forms.ComboBox comEmes;
		private System.Windows.Forms.ComboBox comAsub;
		private System.Windows.Forms.Button cmdSave;
		private System.Windows.Forms.Button cmdDel;
		private System.Windows.Forms.ComboBox comEevent;
		private System.Windows.Forms.Button cmdNewSave;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.TextBox txtDomain;
		private System.Windows.Forms.NumericUpDown nu3;
		private System.Windows.Forms.NumericUpDown nu2;
		private System.Windows.Forms.NumericUpDown nu1;
		private System.Windows.Forms.NumericUpDown nu0;
		private System.Windows.Forms.Button cmdReso;
		private System.Windows.Forms.Button cmdToip;
		private System.Windows.Forms.CheckedListBox cListLogon;
		private System.Windows.Forms.Button cmdDelLogon;
		private System.Windows.Forms.Button cmdAddLogon;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Button cmdChangeLogon;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.NumericUpDown nuUDdelay;
		private System.Windows.Forms.Label label17;
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public dlgMaclo()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
			// Init must run after InitializeComponent because it fills and selects controls that
			// the designer code creates.
			Init();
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
		/// デザイナ サポートに必要なメソッドです。
		/// このメソッドの内容をコード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.cmdCancel = new System.Windows.Forms.Button();
			this.cmdOk = new System.Windows.Forms.Button();
			this.tabCtl = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.label14 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.cmdAMaclo = new System.Windows.Forms.Button();
			this.comMaclo = new System.Windows.Forms.ComboBox();
			this.txtMaclo = new System.Windows.Forms.TextBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label15 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.txtMes = new System.Windows.Forms.TextBox();
			this.radioPriv = new System.Windows.Forms.RadioButton();
			this.radioMes = new System.Windows.Forms.RadioButton();
			this.radioNo = new System.Windows.Forms.RadioButton();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.cmdChangeLogon = new System.Windows.Forms.Button();
			this.label9 = new System.Windows.Forms.Label();
			this.cmdAddLogon = new System.Windows.Forms.Button();
			this.cmdDelLogon = new System.Windows.Forms.Button();
			this.cListLogon = new System.Windows.Forms.CheckedListBox();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.label11 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.cmdToip = new System.Windows.Forms.Button();
			this.cmdReso = new System.Windows.Forms.Button();
			this.txtDomain = new System.Windows.Forms.TextBox();
			this.nu3 = new System.Windows.Forms.NumericUpDown();
			this.nu2 = new System.Windows.Forms.NumericUpDown();
			this.nu1 = new System.Windows.Forms.NumericUpDown();
			this.nu0 = new System.Windows.Forms.NumericUpDown();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.label17 = new System.Windows.Forms.Label();
			this.nuUDdelay = new System.Windows.Forms.NumericUpDown();
			this.label16 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.cmdNewSave = new System.Windows.Forms.Button();
			this.cmdDel = new System.Windows.Forms.Button();
			this.cmdSave = new System.Windows.Forms.Button();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.comEmes = new System.Windows.Forms.ComboBox();
			this.comEnick = new System.Windows.Forms.ComboBox();
			this.comEroom = new System.Windows.Forms.ComboBox();
			this.comEevent = new System.Windows.Forms.ComboBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.label7 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.comAsub = new System.Windows.Forms.ComboBox();
			this.comAaction = new System.Windows.Forms.ComboBox();
			this.cList = new System.Windows.Forms.CheckedListBox();
			this.tabCtl.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.groupBox5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nu3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nu2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nu1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nu0)).BeginInit();
			this.tabPage3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nuUDdelay)).BeginInit();
			this.groupBox4.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.SuspendLayout();
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(240, 336);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(100, 20);
			this.cmdCancel.TabIndex = 2;
			this.cmdCancel.Text = "キャンセル(&C)";
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// cmdOk
			// 
			this.cmdOk.Location = new System.Drawing.Point(136, 336);
			this.cmdOk.Name = "cmdOk";
			this.cmdOk.Size = new System.Drawing.Size(100, 20);
			this.cmdOk.TabIndex = 1;
			this.cmdOk.Text = "&OK";
			this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
			// 
			// tabCtl
			// 
			this.tabCtl.Controls.Add(this.tabPage1);
			this.tabCtl.Controls.Add(this.tabPage2);
			this.tabCtl.Controls.Add(this.tabPage3);
			this.tabCtl.Location = new System.Drawing.Point(0, 0);
			this.tabCtl.Name = "tabCtl";
			this.tabCtl.SelectedIndex = 0;
			this.tabCtl.Size = new System.Drawing.Size(480, 328);
			this.tabCtl.TabIndex = 0;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.groupBox2);
			this.tabPage1.Controls.Add(this.groupBox1);
			this.tabPage1.Location = new System.Drawing.Point(4, 21);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Size = new System.Drawing.Size(472, 303);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "全般";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.label14,
																					this.label13,
																					this.label12,
																					this.cmdAMaclo,
																					this.comMaclo,
																					this.txtMaclo});
			this.groupBox2.Location = new System.Drawing.Point(8, 184);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(456, 104);
			this.groupBox2.TabIndex = 1;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "マクロ";
			// 
			// label14
			// 
			this.label14.Location = new System.Drawing.Point(16, 72);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(72, 16);
			this.label14.TabIndex = 8;
			this.label14.Text = "メッセージ(&S):";
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(16, 48);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(64, 16);
			this.label13.TabIndex = 7;
			this.label13.Text = "キー(&K):";
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(16, 24);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(280, 16);
			this.label12.TabIndex = 6;
			this.label12.Text = "Altと数値キーを組み合わせて、メッセージを送信します";
			// 
			// cmdAMaclo
			// 
			this.cmdAMaclo.Enabled = false;
			this.cmdAMaclo.Location = new System.Drawing.Point(216, 48);
			this.cmdAMaclo.Name = "cmdAMaclo";
			this.cmdAMaclo.Size = new System.Drawing.Size(112, 20);
			this.cmdAMaclo.TabIndex = 9;
			this.cmdAMaclo.Text = "適用(&A)";
			this.cmdAMaclo.Click += new System.EventHandler(this.cmdAMaclo_Click);
			// 
			// comMaclo
			// 
			this.comMaclo.Location = new System.Drawing.Point(112, 48);
			this.comMaclo.Name = "comMaclo";
			this.comMaclo.Size = new System.Drawing.Size(96, 20);
			this.comMaclo.TabIndex = 7;
			this.comMaclo.SelectedIndexChanged += new System.EventHandler(this.comMaclo_SelectedIndexChanged);
			// 
			// txtMaclo
			// 
			this.txtMaclo.Location = new System.Drawing.Point(112, 72);
			this.txtMaclo.Name = "txtMaclo";
			this.txtMaclo.Size = new System.Drawing.Size(320, 19);
			this.txtMaclo.TabIndex = 8;
			this.txtMaclo.Text = "";
			this.txtMaclo.TextChanged += new System.EventHandler(this.txtMaclo_TextChanged);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.label15,
																					this.label1,
																					this.txtMes,
																					this.radioPriv,
																					this.radioMes,
																					this.radioNo});
			this.groupBox1.Location = new System.Drawing.Point(8, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(456, 168);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "自動挨拶";
			// 
			// label15
			// 
			this.label15.Location = new System.Drawing.Point(20, 144);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(416, 16);
			this.label15.TabIndex = 6;
			this.label15.Text = "置き換えパラメータ: %nick% %channel% %me% %server%";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(424, 16);
			this.label1.TabIndex = 5;
			this.label1.Text = "チャンネルオペレーターの場合に、後から入室したユーザーに対してメッセージを送ります";
			// 
			// txtMes
			// 
			this.txtMes.Location = new System.Drawing.Point(16, 72);
			this.txtMes.Multiline = true;
			this.txtMes.Name = "txtMes";
			this.txtMes.Size = new System.Drawing.Size(416, 64);
			this.txtMes.TabIndex = 6;
			this.txtMes.Text = "";
			// 
			// radioPriv
			// 
			this.radioPriv.Location = new System.Drawing.Point(320, 40);
			this.radioPriv.Name = "radioPriv";
			this.radioPriv.Size = new System.Drawing.Size(112, 24);
			this.radioPriv.TabIndex = 5;
			this.radioPriv.Text = "ささやく(&P)";
			// 
			// radioMes
			// 
			this.radioMes.Location = new System.Drawing.Point(216, 40);
			this.radioMes.Name = "radioMes";
			this.radioMes.Size = new System.Drawing.Size(72, 24);
			this.radioMes.TabIndex = 4;
			this.radioMes.Text = "言う(&M)";
			// 
			// radioNo
			// 
			this.radioNo.Location = new System.Drawing.Point(112, 40);
			this.radioNo.Name = "radioNo";
			this.radioNo.Size = new System.Drawing.Size(72, 24);
			this.radioNo.TabIndex = 3;
			this.radioNo.Text = "なし(&N)";
			this.radioNo.CheckedChanged += new System.EventHandler(this.radioNo_CheckedChanged);
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.cmdChangeLogon,
																					this.label9,
																					this.cmdAddLogon,
																					this.cmdDelLogon,
																					this.cListLogon,
																					this.groupBox5});
			this.tabPage2.Location = new System.Drawing.Point(4, 21);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Size = new System.Drawing.Size(472, 303);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "ログオンの通知";
			// 
			// cmdChangeLogon
			// 
			this.cmdChangeLogon.Enabled = false;
			this.cmdChangeLogon.Location = new System.Drawing.Point(312, 80);
			this.cmdChangeLogon.Name = "cmdChangeLogon";
			this.cmdChangeLogon.Size = new System.Drawing.Size(112, 20);
			this.cmdChangeLogon.TabIndex = 4;
			this.cmdChangeLogon.Text = "変更(&C)";
			this.cmdChangeLogon.Click += new System.EventHandler(this.cmdChangeLogon_Click);
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(56, 16);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(216, 16);
			this.label9.TabIndex = 3;
			this.label9.Text = "ログオン通知 IPアドレス リスト(&L)";
			// 
			// cmdAddLogon
			// 
			this.cmdAddLogon.Enabled = false;
			this.cmdAddLogon.Location = new System.Drawing.Point(312, 128);
			this.cmdAddLogon.Name = "cmdAddLogon";
			this.cmdAddLogon.Size = new System.Drawing.Size(112, 20);
			this.cmdAddLogon.TabIndex = 6;
			this.cmdAddLogon.Text = "追加(&A)";
			this.cmdAddLogon.Click += new System.EventHandler(this.cmdAddLogon_Click);
			// 
			// cmdDelLogon
			// 
			this.cmdDelLogon.Enabled = false;
			this.cmdDelLogon.Location = new System.Drawing.Point(312, 104);
			this.cmdDelLogon.Name = "cmdDelLogon";
			this.cmdDelLogon.Size = new System.Drawing.Size(112, 20);
			this.cmdDelLogon.TabIndex = 5;
			this.cmdDelLogon.Text = "削除(&D)";
			this.cmdDelLogon.Click += new System.EventHandler(this.cmdDelLogon_Click);
			// 
			// cListLogon
			// 
			this.cListLogon.Location = new System.Drawing.Point(24, 32);
			this.cListLogon.Name = "cListLogon";
			this.cListLogon.Size = new System.Drawing.Size(272, 116);
			this.cListLogon.TabIndex = 3;
			this.cListLogon.SelectedIndexChanged += new System.EventHandler(this.cListLogon_SelectedIndexChanged);
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.label11,
																					this.label10,
																					this.cmdToip,
																					this.cmdReso,
																					this.txtDomain,
																					this.nu3,
																					this.nu2,
																					this.nu1,
																					this.nu0});
			this.groupBox5.Location = new System.Drawing.Point(8, 168);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(456, 120);
			this.groupBox5.TabIndex = 10;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "名前解決(DNS)";
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(40, 80);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(80, 16);
			this.label11.TabIndex = 13;
			this.label11.Text = "ドメイン(&N)";
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(40, 32);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(72, 16);
			this.label10.TabIndex = 7;
			this.label10.Text = "IPアドレス(&P)";
			// 
			// cmdToip
			// 
			this.cmdToip.Enabled = false;
			this.cmdToip.Location = new System.Drawing.Point(168, 56);
			this.cmdToip.Name = "cmdToip";
			this.cmdToip.Size = new System.Drawing.Size(112, 20);
			this.cmdToip.TabIndex = 11;
			this.cmdToip.Text = "↑IPアドレス取得(&I)";
			this.cmdToip.Click += new System.EventHandler(this.cmdToip_Click);
			// 
			// cmdReso
			// 
			this.cmdReso.Enabled = false;
			this.cmdReso.Location = new System.Drawing.Point(280, 56);
			this.cmdReso.Name = "cmdReso";
			this.cmdReso.Size = new System.Drawing.Size(112, 20);
			this.cmdReso.TabIndex = 12;
			this.cmdReso.Text = "↓ドメイン取得(&D)";
			this.cmdReso.Click += new System.EventHandler(this.cmdReso_Click);
			// 
			// txtDomain
			// 
			this.txtDomain.Location = new System.Drawing.Point(152, 80);
			this.txtDomain.Name = "txtDomain";
			this.txtDomain.Size = new System.Drawing.Size(256, 19);
			this.txtDomain.TabIndex = 13;
			this.txtDomain.Text = "";
			this.txtDomain.TextChanged += new System.EventHandler(this.txtDomain_TextChanged);
			// 
			// nu3
			// 
			this.nu3.Location = new System.Drawing.Point(344, 32);
			this.nu3.Maximum = new System.Decimal(new int[] {
																255,
																0,
																0,
																0});
			this.nu3.Name = "nu3";
			this.nu3.Size = new System.Drawing.Size(64, 19);
			this.nu3.TabIndex = 10;
			this.nu3.ValueChanged += new System.EventHandler(this.nu3_ValueChanged);
			// 
			// nu2
			// 
			this.nu2.Location = new System.Drawing.Point(280, 32);
			this.nu2.Maximum = new System.Decimal(new int[] {
																255,
																0,
																0,
																0});
			this.nu2.Name = "nu2";
			this.nu2.Size = new System.Drawing.Size(64, 19);
			this.nu2.TabIndex = 9;
			this.nu2.ValueChanged += new System.EventHandler(this.nu2_ValueChanged);
			// 
			// nu1
			// 
			this.nu1.Location = new System.Drawing.Point(216, 32);
			this.nu1.Maximum = new System.Decimal(new int[] {
																255,
																0,
																0,
																0});
			this.nu1.Name = "nu1";
			this.nu1.Size = new System.Drawing.Size(64, 19);
			this.nu1.TabIndex = 8;
			this.nu1.ValueChanged += new System.EventHandler(this.nu1_ValueChanged);
			// 
			// nu0
			// 
			this.nu0.Location = new System.Drawing.Point(152, 32);
			this.nu0.Maximum = new System.Decimal(new int[] {
																255,
																0,
																0,
																0});
			this.nu0.Name = "nu0";
			this.nu0.Size = new System.Drawing.Size(64, 19);
			this.nu0.TabIndex = 7;
			this.nu0.ValueChanged += new System.EventHandler(this.nu0_ValueChanged);
			// 
			// tabPage3
			// 
			this.tabPage3.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.label17,
																					this.nuUDdelay,
																					this.label16,
																					this.label8,
																					this.cmdNewSave,
																					this.cmdDel,
																					this.cmdSave,
																					this.groupBox4,
																					this.groupBox3,
																					this.cList});
			this.tabPage3.Location = new System.Drawing.Point(4, 21);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Size = new System.Drawing.Size(472, 303);
			this.tabPage3.TabIndex = 2;
			this.tabPage3.Text = "イベント登録";
			// 
			// label17
			// 
			this.label17.Location = new System.Drawing.Point(408, 72);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(24, 16);
			this.label17.TabIndex = 14;
			this.label17.Text = "秒";
			// 
			// nuUDdelay
			// 
			this.nuUDdelay.Location = new System.Drawing.Point(344, 64);
			this.nuUDdelay.Maximum = new System.Decimal(new int[] {
																	  60,
																	  0,
																	  0,
																	  0});
			this.nuUDdelay.Name = "nuUDdelay";
			this.nuUDdelay.Size = new System.Drawing.Size(56, 19);
			this.nuUDdelay.TabIndex = 13;
			// 
			// label16
			// 
			this.label16.Location = new System.Drawing.Point(320, 40);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(120, 16);
			this.label16.TabIndex = 13;
			this.label16.Text = "アクションを遅らせる(&I):";
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(16, 8);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(104, 16);
			this.label8.TabIndex = 3;
			this.label8.Text = "イベントリスト(&L):";
			// 
			// cmdNewSave
			// 
			this.cmdNewSave.Location = new System.Drawing.Point(216, 32);
			this.cmdNewSave.Name = "cmdNewSave";
			this.cmdNewSave.Size = new System.Drawing.Size(88, 20);
			this.cmdNewSave.TabIndex = 4;
			this.cmdNewSave.Text = "新規(&N)";
			this.cmdNewSave.Click += new System.EventHandler(this.cmdNewSave_Click);
			// 
			// cmdDel
			// 
			this.cmdDel.Location = new System.Drawing.Point(216, 80);
			this.cmdDel.Name = "cmdDel";
			this.cmdDel.Size = new System.Drawing.Size(88, 20);
			this.cmdDel.TabIndex = 6;
			this.cmdDel.Text = "削除(&D)";
			this.cmdDel.Click += new System.EventHandler(this.cmdDel_Click);
			// 
			// cmdSave
			// 
			this.cmdSave.Location = new System.Drawing.Point(216, 56);
			this.cmdSave.Name = "cmdSave";
			this.cmdSave.Size = new System.Drawing.Size(88, 20);
			this.cmdSave.TabIndex = 5;
			this.cmdSave.Text = "保存(&S)";
			this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.label5,
																					this.label4,
																					this.label3,
																					this.label2,
																					this.comEmes,
																					this.comEnick,
																					this.comEroom,
																					this.comEevent});
			this.groupBox4.Location = new System.Drawing.Point(16, 104);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(440, 112);
			this.groupBox4.TabIndex = 2;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "イベント";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(16, 88);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(120, 16);
			this.label5.TabIndex = 10;
			this.label5.Text = "対象のメッセージ(&M)";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(16, 68);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(128, 16);
			this.label4.TabIndex = 9;
			this.label4.Text = "対象のチャンネル(&C)";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(16, 48);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(128, 16);
			this.label3.TabIndex = 8;
			this.label3.Text = "対象のユーザー(&U)";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 24);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(120, 16);
			this.label2.TabIndex = 7;
			this.label2.Text = "イベント(&E)";
			// 
			// comEmes
			// 
			this.comEmes.Location = new System.Drawing.Point(152, 88);
			this.comEmes.Name = "comEmes";
			this.comEmes.Size = new System.Drawing.Size(200, 20);
			this.comEmes.TabIndex = 10;
			// 
			// comEnick
			// 
			this.comEnick.Location = new System.Drawing.Point(152, 40);
			this.comEnick.Name = "comEnick";
			this.comEnick.Size = new System.Drawing.Size(200, 20);
			this.comEnick.TabIndex = 8;
			// 
			// comEroom
			// 
			this.comEroom.Location = new System.Drawing.Point(152, 64);
			this.comEroom.Name = "comEroom";
			this.comEroom.Size = new System.Drawing.Size(200, 20);
			this.comEroom.TabIndex = 9;
			// 
			// comEevent
			// 
			this.comEevent.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comEevent.Location = new System.Drawing.Point(152, 16);
			this.comEevent.Name = "comEevent";
			this.comEevent.Size = new System.Drawing.Size(280, 20);
			this.comEevent.TabIndex = 7;
			this.comEevent.SelectedIndexChanged += new System.EventHandler(this.comEevent_SelectedIndexChanged);
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.label7,
																					this.label6,
																					this.comAsub,
																					this.comAaction});
			this.groupBox3.Location = new System.Drawing.Point(16, 224);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(440, 72);
			this.groupBox3.TabIndex = 1;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "アクション";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(16, 48);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(120, 16);
			this.label7.TabIndex = 12;
			this.label7.Text = "アクションの対象(&O)";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(16, 24);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(120, 16);
			this.label6.TabIndex = 11;
			this.label6.Text = "アクション(&A)";
			// 
			// comAsub
			// 
			this.comAsub.Location = new System.Drawing.Point(152, 40);
			this.comAsub.Name = "comAsub";
			this.comAsub.Size = new System.Drawing.Size(200, 20);
			this.comAsub.TabIndex = 12;
			// 
			// comAaction
			// 
			this.comAaction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comAaction.Location = new System.Drawing.Point(152, 16);
			this.comAaction.Name = "comAaction";
			this.comAaction.Size = new System.Drawing.Size(272, 20);
			this.comAaction.TabIndex = 11;
			this.comAaction.SelectedIndexChanged += new System.EventHandler(this.comAaction_SelectedIndexChanged);
			// 
			// cList
			// 
			this.cList.Location = new System.Drawing.Point(16, 24);
			this.cList.Name = "cList";
			this.cList.Size = new System.Drawing.Size(192, 74);
			this.cList.TabIndex = 3;
			this.cList.SelectedIndexChanged += new System.EventHandler(this.cList_SelectedIndexChanged);
			this.cList.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.cList_ItemCheck);
			// 
			// dlgMaclo
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(479, 362);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.tabCtl,
																		  this.cmdCancel,
																		  this.cmdOk});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "dlgMaclo";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "自動化ツール";
			this.tabCtl.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			this.groupBox5.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.nu3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nu2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nu1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nu0)).EndInit();
			this.tabPage3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.nuUDdelay)).EndInit();
			this.groupBox4.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		private void Init()
		{
			int			i;
			// One builder is reused for every INI read, with its capacity passed as the buffer
			// size.
			StringBuilder	outBuf = new StringBuilder(256);
			byte		wTemp;
			sArr = new string[,] {{"Alt+0", "Alt+1", "Alt+2", "Alt+3", "Alt+4", "Alt+5", "Alt+6","Alt+7", "Alt+8", "Alt+9"}
								 ,{"", "", "", "", "", "", "", "", "", ""}};
			for(i = 0 ; i < 10 ; ++i)
			{
				comMaclo.Items.Add(sArr[0, i]);
			}
			module.GetPrivateProfileString("Auto", "AutoMes", "", outBuf, (uint)outBuf.Capacity, module.iniPath);
			// A missing or empty AutoMes value becomes "0", so it selects radioNo instead of
			// failing in Convert.ToByte.
			if(outBuf.Length == 0)
				outBuf.Append("0");
			wTemp = Convert.ToByte(outBuf.ToString());
			// The stored code maps 1 to say, 2 to whisper, and any other value to none; WriteData
			// uses the same codes.
			if(wTemp == 1)
			{
				radioMes.Checked = true;
			}
			else if(wTemp == 2)
			{
				radioPriv.Checked = true;
			}
			else
			{
				// Checking radioNo raises radioNo_CheckedChanged, which disables the greeting text
				// box.
				radioNo.Checked = true;
			}
			module.GetPrivateProfileString("Auto", "AutoMesTxt", "", outBuf, (uint)outBuf.Capacity, module.iniPath);
			txtMes.Text = outBuf.ToString().Trim();
			for(i = 0 ; i < 10 ; ++i)
			{
				module.GetPrivateProfileString("Auto", "Maclo" + i.ToString(), "", outBuf, (uint)outBuf.Capacity, module.iniPath);
				sArr.SetValue(outBuf.ToString(), 1, i);
			}
			comEevent.Items.AddRange(new object[] { "ユーザーがチャンネルにメッセージを送信したとき"
												  , "ユーザーが自分にメッセージを送信したとき"
												  , "ユーザーがチャンネルに参加したとき"
												  , "ユーザーがチャンネルを退出したとき"
												  , "ユーザーがCTCPコマンドを送信したとき"
												  , "ユーザーがチャンネルオペレーターになったとき"
												  , "ユーザーがチャンネルを追い出されたとき"
												  });
			// Setting the index raises comEevent_SelectedIndexChanged, so the enabled state of the
			// target boxes matches event 0 from the start.
			comEevent.SelectedIndex = 0;
			comEmes.Items.AddRange(new object[] {"", "%すべて%"});
			comEmes.SelectedIndex = 0;
			comEnick.Items.AddRange(new object[] {"", "%すべて%", "%自分%", "%自分以外%"});
			comEnick.SelectedIndex = 0;
			comEroom.Items.AddRange(new object[] {"", "%すべて%"});
			comEroom.SelectedIndex = 0;
			comAaction.Items.AddRange(new object[] { "対象チャンネルに次のメッセージを送信する"
												   , "対象ユーザーに次のメッセージを送信する"
												   , "対象チャンネルに次のファイルから無作為の一行を送信する"
												   , "対象ユーザーに次のファイルから無作為の一行を送信する"
												   , "対象チャンネルに次のサウンドファイルを鳴らす"
												   , "対象ユーザーを次のチャンネルに招待する"
												   , "次のチャンネルに参加する"
												   , "対象ユーザーに次のCTCPコマンドを送信する"
												   , "対象ユーザーをチャンネルオペレーターにする"
												   , "対象ユーザーをチャンネルオペレーターから外す"
												   , "対象ユーザーを追い出す"
												   , "対象チャンネルに次のアクションを送信する"});
			// Setting the index raises comAaction_SelectedIndexChanged, which fills comAsub for
			// action 0 with a single blank entry.
			comAaction.SelectedIndex = 0;
			// Event slots may have gaps, so null slots are skipped and each list entry keeps its
			// slot number in its text, e.g. "Event 3" for EventProviders[3].
			for(i = 0 ; i < 5 ; ++i)
			{
				if(module.EventProviders[i] != null)
					cList.Items.Add("Event " + i.ToString(), module.EventProviders[i].isUse);
			}
			// The spinner only accepts 0 to 60, so the stored delay must fall in that range.
			nuUDdelay.Value = module.opt.intActionDelay;
			for(i = 0 ; i < 5 ; ++i)
			{
				// Reading stops at the first empty slot, because WriteData fills IPads from slot 0
				// with no gaps.
				if(module.IPads[i] == null) break;
				cListLogon.Items.Add(module.IPads[i].ip.ToString(), module.IPads[i].isUse);
			}
		}
		private void WriteData()
		{
			// Stays 0 (none) unless say or whisper is checked, which mirrors the codes Init reads.
			byte	wTemp = 0;
			if(radioMes.Checked)
			{
				wTemp = 1;
			}
			else if(radioPriv.Checked)
			{
				wTemp = 2;
			}
			module.WritePrivateProfileString("Auto", "AutoMes", wTemp.ToString(), module.iniPath);
			module.WritePrivateProfileString("Auto", "AutoMesTxt", txtMes.Text, module.iniPath);
			module.opt.AutoMes = wTemp;
			module.opt.AutoMestxt = txtMes.Text;
			int		i;
			for(i = 0 ; i < 10 ; ++i)
			{
				// Writes only what cmdAMaclo_Click stored in sArr; text typed without pressing
				// Apply is not saved.
				module.WritePrivateProfileString("Auto", "Maclo" + i.ToString(), sArr[1, i], module.iniPath);
			}
			EventProvider		ep;
			for(i = 0 ; i < 5 ; ++i)
			{
				ep = module.EventProviders[i];
				if(ep == null)
				{
					// With the Win32 function of this name, a null key removes the whole section,
					// so a freed slot leaves no old "Event n" section behind.
					module.WritePrivateProfileString("Event " + i.ToString(), null, null, module.iniPath);
					continue;
				}
				module.WritePrivateProfileString("Event " + i.ToString(), "event", ep.Event.ToString(), module.iniPath);
				module.WritePrivateProfileString("Event " + i.ToString(), "eventUser", ep.EventUser, module.iniPath);
				module.WritePrivateProfileString("Event " + i.ToString(), "eventRoom", ep.EventChannel, module.iniPath);
				module.WritePrivateProfileString("Event " + i.ToString(), "eventMes", ep.EventMessage, module.iniPath);
				module.WritePrivateProfileString("Event " + i.ToString(), "action", ep.Action.ToString(), module.iniPath);
				module.WritePrivateProfileString("Event " + i.ToString(), "actionSub", ep.ActionSubject, module.iniPath);
				// bool.ToString writes "True" or "False".
				module.WritePrivateProfileString("Event " + i.ToString(), "isUse", ep.isUse.ToString(), module.iniPath);
			}
			// The spinner holds a decimal, so it is converted before it is stored as a whole
			// number of seconds.
			module.opt.intActionDelay = Convert.ToInt32(nuUDdelay.Value);
			module.WritePrivateProfileString("Auto", "ActionDelay", module.opt.intActionDelay.ToString(), module.iniPath);

			// IPads is rebuilt from the list box in display order, so cleared slots never keep
			// addresses the user removed.
			for(i = 0 ; i < 5 ; ++i)
				module.IPads[i] = null;
			string		wTxt = "";
			string		wTmp = "";
			int			wNum = 0;
			bool		isCheck;
			// Each list entry is matched against CheckedItems by string equality. This works
			// because cmdAddLogon_Click and cmdChangeLogon_Click reject duplicate text.
			foreach(object ip in cListLogon.Items)
			{
				wTmp = "f";
				isCheck = false;
				foreach(object ip2 in cListLogon.CheckedItems)
				{
					if(ip.Equals(ip2))
					{
						wTmp = "t";
						isCheck = true;
						break;
					}
				}
				module.IPads[wNum] = new IPad();
				module.IPads[wNum].ip = IPAddress.Parse(ip.ToString());
				module.IPads[wNum].isUse = isCheck;
				wTxt += module.IPads[wNum].ip.Address.ToString() + wTmp + " ";
				++wNum;
			}
			module.WritePrivateProfileString("Logon", "ip", wTxt, module.iniPath);
		}

		private void comMaclo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// SelectedIndex is -1 while no key is chosen, and that cannot index sArr.
			int		wNum = comMaclo.SelectedIndex;
			if(wNum == -1)
				return;
			// Changing this text raises txtMaclo_TextChanged, so switching keys also enables Apply
			// when the loaded text differs.
			txtMaclo.Text = sArr[1, wNum];
		}

		private void txtMaclo_TextChanged(object sender, System.EventArgs e)
		{
			cmdAMaclo.Enabled = true;
		}

		private void cmdAMaclo_Click(object sender, System.EventArgs e)
		{
			int		wNum = comMaclo.SelectedIndex;
			if(wNum == -1)
				return;
			// Saves only into sArr; the INI file is updated by WriteData when OK is pressed.
			sArr[1, wNum] = txtMaclo.Text;
			cmdAMaclo.Enabled = false;
		}

		private void radioNo_CheckedChanged(object sender, System.EventArgs e)
		{
			txtMes.Enabled = !radioNo.Checked;
		}

		private void cmdOk_Click(object sender, System.EventArgs e)
		{
			// WriteData must run before Close, because it reads the controls.
			WriteData();
			this.Close();
		}

		/// <summary>
		/// The subject list depends on the action. Action 4 lists the file names, without their
		/// directory, from the sound folder, and none when it is missing or empty. Action 7 lists
		/// the CTCP commands. Actions 8 to 10 take no subject. All other actions get a single
		/// blank entry to type over.
		/// </summary>
		private void comAaction_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			comAsub.Enabled = true;
			comAsub.Items.Clear();
			int		wNum = comAaction.SelectedIndex;
			if(wNum == 4)
			{
				string[]		rep = Directory.Exists(module.opt.Bsoundtxt) ? Directory.GetFiles(module.opt.Bsoundtxt) : new string[0];
				for(int i = 0 ; i < rep.Length ; ++i)
					rep[i] = Path.GetFileName(rep[i]);
				comAsub.Items.AddRange(rep);
			}
			else if(wNum == 7)
			{
				comAsub.Items.AddRange(new object[] {"ping"
													, "time"
													, "version"
													, "clientinfo"
													, "userinfo"
													, "source"});
			}
			else if(wNum == 8 || wNum == 9 || wNum == 10)
			{
				comAsub.Enabled = false;
				return;
			}
			else
			{
				comAsub.Items.Add("");
			}
			// The sound folder can yield no entries, and setting SelectedIndex to 0 on an empty
			// list would throw.
			if(comAsub.Items.Count > 0)
				comAsub.SelectedIndex = 0;
		}

		/// <summary>
		/// Recovers the EventProviders slot from the text after the space in "Event n" and loads that event
		/// into the editors.
		/// </summary>
		private void cList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(cList.SelectedItem == null)
				return;
			string		rep = cList.SelectedItem.ToString();
			rep = rep.Substring(rep.IndexOf(' ') + 1);
			int		num = Convert.ToInt32(rep);
			EventProvider	ep = module.EventProviders[num];
			// Setting the index raises comEevent_SelectedIndexChanged, which enables or disables
			// the target boxes before their text is filled.
			comEevent.SelectedIndex = ep.Event;
			comEroom.Text = ep.EventChannel;
			comEnick.Text = ep.EventUser;
			comEmes.Text = ep.EventMessage;
			comAaction.SelectedIndex = ep.Action;
			// This must come after the action index is set, because that raises
			// comAaction_SelectedIndexChanged, which clears comAsub and selects its first entry.
			comAsub.Text = ep.ActionSubject;
		}

		private void cmdSave_Click(object sender, System.EventArgs e)
		{
			// Overwrites the selected slot's rule with the editor values, reading each box's Text
			// even when it is disabled. The isUse flag is left as it is.
			if(cList.SelectedItem == null)
				return;
			string		rep = cList.SelectedItem.ToString();
			rep = rep.Substring(rep.IndexOf(' ') + 1);
			int			num = Convert.ToInt32(rep);
			EventProvider	ep = module.EventProviders[num];
			ep.Event = comEevent.SelectedIndex;
			ep.EventChannel = comEroom.Text;
			ep.EventUser = comEnick.Text;
			ep.EventMessage = comEmes.Text;
			ep.Action = comAaction.SelectedIndex;
			ep.ActionSubject = comAsub.Text;
		}

		/// <summary>
		/// Removes the list entry and frees its EventProviders slot. GetAvailableIndex can then reuse that
		/// slot number.
		/// </summary>
		private void cmdDel_Click(object sender, System.EventArgs e)
		{
			if(cList.SelectedItem == null)
				return;
			string		rep = cList.SelectedItem.ToString();
			rep = rep.Substring(rep.IndexOf(' ') + 1);
			// The slot number is read before RemoveAt, because removing the entry changes the
			// selection.
			int		num = Convert.ToInt32(rep);
			cList.Items.RemoveAt(cList.SelectedIndex);
			module.EventProviders[num] = null;
		}
		/// <summary>
		/// Returns the lowest free EventProviders slot, or -1 when all five are taken. For example,
		/// with slots 0 and 1 used and slot 2 freed, it returns 2.
		/// </summary>
		private int GetAvailableIndex()
		{
			for(int i = 0 ; i < 5 ; ++i)
			{
				if(module.EventProviders[i] == null)
					return i;
			}
			return -1;
		}
		private void comEevent_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Every box is re-enabled first, so each event only has to disable the boxes it does
			// not use.
			comEnick.Enabled = true;
			comEroom.Enabled = true;
			comEmes.Enabled = true;
			int		num = comEevent.SelectedIndex;
			if(num == -1)
				return;
			switch(num)
			{
				// Event 1 (a message to me) has no channel. Events 2, 3, 5 and 6 (join, leave, op
				// and kick) have no message. Event 4 (CTCP) has neither. Event 0 uses all three
				// boxes.
				case 1:
					comEroom.Enabled = false;
					break;
				case 2:
				case 3:
				case 5:
				case 6:
					comEmes.Enabled = false;
					break;
				case 4:
					comEroom.Enabled = false;
					comEmes.Enabled = false;
					break;
			}
		}

		private void cList_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			// The slot is parsed from the selected entry's text. ItemCheck fires before the box
			// changes, so the new state comes from e.NewValue.
			if(cList.SelectedItem == null)
				return;
			bool		isCheck = false;
			if(e.NewValue == CheckState.Checked)
				isCheck = true;
			string		rep = cList.SelectedItem.ToString();
			rep = rep.Substring(rep.IndexOf(' ') + 1);
			int		num = Convert.ToInt32(rep);
			module.EventProviders[num].isUse = isCheck;
		}

		private void cmdNewSave_Click(object sender, System.EventArgs e)
		{
			// Both checks are needed: the list count caps the number of entries, and
			// GetAvailableIndex finds a free slot number.
			if(cList.Items.Count >= 5)
				return;
			int		index = GetAvailableIndex();
			if(index == -1)
				return;
			module.EventProviders[index] = new EventProvider();
			EventProvider	ep = module.EventProviders[index];
			ep.Event = comEevent.SelectedIndex;
			ep.EventChannel = comEroom.Text;
			ep.EventUser = comEnick.Text;
			ep.EventMessage = comEmes.Text;
			ep.Action = comAaction.SelectedIndex;
			ep.ActionSubject = comAsub.Text;
			// The entry is named "Event " plus the slot number, which the other handlers parse to
			// find the slot. It starts unchecked.
			cList.Items.Add("Event " + index.ToString(), false);
		}

		private void cmdDelLogon_Click(object sender, System.EventArgs e)
		{
			if(cListLogon.SelectedItem == null)
				return;
			// Only the list changes here; module.IPads is rebuilt from the list in WriteData.
			cListLogon.Items.Remove(cListLogon.SelectedItem);
		}

		private void cmdAddLogon_Click(object sender, System.EventArgs e)
		{
			if(nu0.Value == 0 && nu1.Value == 0 && nu2.Value == 0 && nu3.Value == 0)
			{
				IrcCommands.MessBoxErrorShow("適切なIPアドレスが入力されていません");
				return;
			}
			string		wTemp = nu0.Value.ToString() + "." + nu1.Value.ToString() + "." + nu2.Value.ToString() + "." + nu3.Value.ToString();
			// An exact duplicate is ignored without a message, and so is an addition to a full
			// list of five.
			if(cListLogon.FindStringExact(wTemp) != -1)
				return;

			if(cListLogon.Items.Count >= 5)
				return;

			cListLogon.Items.Add(wTemp, true);
			// Stays disabled until a spinner changes again and NuChange turns it back on.
			cmdAddLogon.Enabled = false;
		}

		private void cmdReso_Click(object sender, System.EventArgs e)
		{
			try
			{
				string		wTemp = nu0.Value.ToString() + "." + nu1.Value.ToString() + "." + nu2.Value.ToString() + "." + nu3.Value.ToString();
				// Does a reverse lookup of the spinner address. Any failure is shown as an error
				// box, and the button stays enabled.
				txtDomain.Text = System.Net.Dns.Resolve(wTemp).HostName;
				cmdReso.Enabled = false;
			}
			catch(Exception e1)
			{
				IrcCommands.MessBoxErrorShow(e1.Message);
			}
		}

		private void cmdToip_Click(object sender, System.EventArgs e)
		{
			if(txtDomain.Text == "") return;
			try
			{
				// Only the first resolved address is used. An address without four dotted parts
				// fails in the indexing or conversion and is reported by the catch.
				string		wTemp = System.Net.Dns.GetHostByName(txtDomain.Text).AddressList[0].ToString();
				string[]	wAr = wTemp.Split(new char[] {'.'}, 4);
				// Setting the spinners raises their ValueChanged handlers, which enable Add and
				// the reverse lookup.
				nu0.Value = Convert.ToDecimal(wAr[0]);
				nu1.Value = Convert.ToDecimal(wAr[1]);
				nu2.Value = Convert.ToDecimal(wAr[2]);
				nu3.Value = Convert.ToDecimal(wAr[3]);
				cmdToip.Enabled = false;
			}
			catch(Exception e1)
			{
				IrcCommands.MessBoxErrorShow(e1.Message);
			}
		}

		private void cListLogon_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// With no selection, Delete and Change are disabled, because both act on the selected
			// entry.
			if(cListLogon.SelectedItem == null)
			{
				cmdDelLogon.Enabled = false;
				cmdChangeLogon.Enabled = false;
				return;
			}
			cmdDelLogon.Enabled = true;
			cmdChangeLogon.Enabled = true;
			try
			{
				string		wTemp = cListLogon.SelectedItem.ToString();
				string[]	wAr = wTemp.Split(new char[] {'.'}, 4);
				// Loading the spinners raises NuChange, so Add becomes enabled; it still rejects
				// the same address as a duplicate.
				nu0.Value = Convert.ToDecimal(wAr[0]);
				nu1.Value = Convert.ToDecimal(wAr[1]);
				nu2.Value = Convert.ToDecimal(wAr[2]);
				nu3.Value = Convert.ToDecimal(wAr[3]);
			}
			catch(Exception e1)
			{
				IrcCommands.MessBoxErrorShow(e1.Message);
			}
		}
		/// <summary>
		/// Shared by the four spinner handlers: any change to the address allows adding it or
		/// looking it up again.
		/// </summary>
		private void NuChange()
		{
			cmdAddLogon.Enabled = true;
			cmdReso.Enabled = true;
		}
		private void nu0_ValueChanged(object sender, System.EventArgs e)
		{
			NuChange();
		}

		private void nu1_ValueChanged(object sender, System.EventArgs e)
		{
			NuChange();
		}

		private void nu2_ValueChanged(object sender, System.EventArgs e)
		{
			NuChange();
		}

		private void nu3_ValueChanged(object sender, System.EventArgs e)
		{
			NuChange();
		}

		private void txtDomain_TextChanged(object sender, System.EventArgs e)
		{
			// An empty domain disables the forward lookup, which matches the early return in
			// cmdToip_Click.
			if(txtDomain.Text == "")
			{
				cmdToip.Enabled = false;
				return;
			}
			cmdToip.Enabled = true;
		}

		private void cmdChangeLogon_Click(object sender, System.EventArgs e)
		{
			if(nu0.Value == 0 && nu1.Value == 0 && nu2.Value == 0 && nu3.Value == 0)
			{
				IrcCommands.MessBoxErrorShow("適切なIPアドレスが入力されていません");
				return;
			}
			string		wTemp = nu0.Value.ToString() + "." + nu1.Value.ToString() + "." + nu2.Value.ToString() + "." + nu3.Value.ToString();
			if(cListLogon.FindStringExact(wTemp) != -1)
				return;

			// A change does not grow the list, so a full list of five can still be changed.
			if(cListLogon.Items.Count > 5)
				return;

			// The check state is read before the list is edited, so the replacement keeps it.
			bool		wChecked = cListLogon.GetItemChecked(cListLogon.SelectedIndex);
			cListLogon.Items.Insert(cListLogon.SelectedIndex, wTemp);
			cListLogon.Items.Remove(cListLogon.SelectedItem);
			// The new entry is found again by its text, because the insert and remove shift the
			// positions.
			cListLogon.SetItemChecked(cListLogon.Items.IndexOf(wTemp), wChecked);
			cmdChangeLogon.Enabled = false;
		}

		/// <summary>
		/// Nothing is written here. The button's DialogResult of Cancel ends the modal dialog
		/// without calling WriteData.
		/// </summary>
		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
		
		}
	}
}
