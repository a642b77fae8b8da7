/*
 * Runs a dialog for choosing an IRC server and a user profile. Init reads server.ini lines of
 * "server:port" into lvs and user.ini lines of three '\x01'-separated fields into lvu, creating
 * either file empty if it is missing. It then restores the channel, the selected server and user,
 * and the open-window flag from module.iniPath. Selecting a list row copies its fields into the
 * edit boxes, and the save buttons write the boxes back into the selected row or add a new row. OK
 * validates, rewrites both files and the ini keys through WriteDatas, copies the values into
 * module.Infos and module.opt, and closes with DialogResult.OK. The Closing handler writes the
 * checkbox state on every close, including cancel.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace IRC_PLUS
{
	/// <summary>
	/// ConnectionSettingsForm : 接続設定
	/// </summary>
	public class ConnectionSettingsForm : System.Windows.Forms.Form
	{

		/// <summary>
		/// The file name is appended straight to module.AppPath, so no path separator is inserted
		/// between them.
		/// </summary>
		private static string FilePath = module.AppPath + "server.ini";
		private static string UserPath = module.AppPath + "user.ini";
		private System.Windows.Forms.TabControl tabCtl;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.TextBox txtNewServer;
		private System.Windows.Forms.Button cmdAdd;
		private System.Windows.Forms.Button cmdDel;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txtNick;
		private System.Windows.Forms.TextBox txtReg;
		private System.Windows.Forms.TextBox txtReal;
		private System.Windows.Forms.Button cmdUadd;
		private System.Windows.Forms.ImageList iList1;
		private System.Windows.Forms.Button cmdOk;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Button cmdUdel;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.RadioButton radioCon;
		private System.Windows.Forms.RadioButton radioJoin;
		private System.Windows.Forms.TextBox txtChan;
		private System.Windows.Forms.ListView lvs;
		private System.Windows.Forms.ColumnHeader colServer;
		private System.Windows.Forms.ColumnHeader colPort;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ListView lvu;
		private System.Windows.Forms.ColumnHeader colNick;
		private System.Windows.Forms.ColumnHeader colMail;
		private System.Windows.Forms.ColumnHeader colReal;
		private System.Windows.Forms.CheckBox chkWindow;
		private System.Windows.Forms.NumericUpDown nuUpDown;

		/// <summary>
		/// フォームコンストラクタ
		/// </summary>
		public ConnectionSettingsForm()
		{
			// Must run before Init, which fills lvs, lvu and the text boxes that
			// InitializeComponent creates.
			InitializeComponent();
			//初期化
			Init();
		}

		/// <summary>
		/// 初期化処理
		/// </summary>
		private void Init()
		{
			String buff;
			String[] str;
			String[] args;
			int i;
			ListViewItem wLi;

			FileInfo fi;
			StreamWriter sw;
			StreamReader sr;

			//サーバーファイル存在チェック
			fi = new FileInfo(FilePath);
			// Creating an empty file lets the OpenText call below succeed on a first run.
			if (!fi.Exists)
			{
				sw = fi.CreateText();
				sw.Close();
			}
			//サーバーファイル読み込み
			sr = fi.OpenText();
			buff = sr.ReadToEnd();
			sr.Close();
			if (buff != "")
			{
				// Splitting on both '\r' and '\n' leaves an empty entry for each CRLF, e.g.
				// "a:1\r\nb:2\r\n" gives "a:1", "", "b:2", "", "", and the Length check skips
				// them.
				str = buff.Split('\r','\n');
				args = new String[2];    //サーバー ポート分
				for(i = 0 ;i < str.Length ; i ++)
				{
					if ( str[i].Length != 0 )
					{
						// Each non-empty line must be "server:port"; a line with no ':' makes
						// LastIndexOf return -1 and Substring throws, so Init fails. Only the last
						// ':' splits, e.g. "irc.example:6667" gives "irc.example" and "6667".
						args[0] = str[i].Substring(0, str[i].LastIndexOf(':'));
						args[1] = str[i].Substring(str[i].LastIndexOf(':') + 1);

						// Image index 1 of iList1 marks server rows; user rows use index 0.
						wLi = new ListViewItem(args,1);	//インデックスは1 - サーバー
															
						//ListViewに挿入
						lvs.Items.Add(wLi) ;
					}
				}
			}
			//ユーザーファイル存在チェック
			fi = new FileInfo(UserPath);
			if (!fi.Exists)
			{
				sw = fi.CreateText();
				sw.Close();
			}
			//ユーザーファイル読み込み
			sr = fi.OpenText();
			buff = sr.ReadToEnd();
			sr.Close();
			if (buff != "")
			{
				str = buff.Split('\r','\n');
				args = new String[3];    //ニックネーム メールアドレス 本名 分
				for(i = 0 ;i < str.Length ; i ++)
				{
					if ( str[i].Length != 0 )
					{
						// The limit of 3 keeps any further '\x01' inside the real-name field;
						// WriteDatas writes exactly two separators per line, matching this parse.
						args = str[i].Split(new Char[] {'\x01'},3);	//0 1 2 固定長

						wLi = new ListViewItem(args,0);	// インデックスは0 - ユーザー
															
						//ListViewに挿入
						lvu.Items.Add(wLi) ;
					}
				}
			}
			
			buff="";
			//接続情報ファイルから初期値を読み込み
			StringBuilder szBuff = new StringBuilder(256);		//入れ物作る

			//読み込み
			module.GetPrivateProfileString("Server","Channel",""
			                                ,szBuff,(uint)szBuff.Capacity,module.iniPath);
			// The 256-character builder is reused for every key, and each read overwrites it. A
			// non-empty channel checks radioJoin, whose CheckedChanged handler enables txtChan.
			txtChan.Text=szBuff.ToString().Trim();
			if (txtChan.Text!= "")
				this.radioJoin.Checked = true;
			
			module.GetPrivateProfileString("Server","Selected",""
			                                ,szBuff,(uint)szBuff.Capacity,module.iniPath);
			buff=szBuff.ToString();
			if (buff!="")
			{
				// Matches on the server name (first column) only, so if one host is listed with
				// two ports, the first match in the sorted list is selected.
				foreach(ListViewItem li in lvs.Items)
				{
					if (li.Text == buff)
					{
						li.Selected=true;
						break;
					}
				}
			}

			module.GetPrivateProfileString("User","Selected",""
			                                ,szBuff,(uint)szBuff.Capacity,module.iniPath);
			buff=szBuff.ToString();
			if (buff!="")
			{
				// Matches on nickname only, and fills the three boxes directly from the matched
				// row.
				foreach(ListViewItem li in lvu.Items)
				{
					if (li.Text == buff)
					{
						li.Selected=true;
						txtNick.Text = li.SubItems[0].Text;
						txtReg.Text = li.SubItems[1].Text;
						txtReal.Text = li.SubItems[2].Text;

						break;
					}
				}
			}

			module.GetPrivateProfileString("Server","OpenWindow",false.ToString(),szBuff,(uint)szBuff.Capacity,module.iniPath);
			// Convert.ToBoolean accepts only "True"/"False" (any case); an absent key reads as
			// the default "False".
			chkWindow.Checked=Convert.ToBoolean(szBuff.ToString());
		}
		/// <summary>
		/// 開放処理
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}


		#region Windows フォーム デザイナで生成されたコード 
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ConnectionSettingsForm));
			this.tabCtl = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.nuUpDown = new System.Windows.Forms.NumericUpDown();
			this.lvs = new System.Windows.Forms.ListView();
			this.colServer = new System.Windows.Forms.ColumnHeader();
			this.colPort = new System.Windows.Forms.ColumnHeader();
			this.iList1 = new System.Windows.Forms.ImageList(this.components);
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.txtChan = new System.Windows.Forms.TextBox();
			this.radioJoin = new System.Windows.Forms.RadioButton();
			this.radioCon = new System.Windows.Forms.RadioButton();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.cmdDel = new System.Windows.Forms.Button();
			this.cmdAdd = new System.Windows.Forms.Button();
			this.txtNewServer = new System.Windows.Forms.TextBox();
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
			this.cmdOk = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.chkWindow = new System.Windows.Forms.CheckBox();
			this.tabCtl.SuspendLayout();
			this.tabPage1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nuUpDown)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabCtl
			// 
			this.tabCtl.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.tabPage1,
																				 this.tabPage2});
			this.tabCtl.ItemSize = new System.Drawing.Size(62, 17);
			this.tabCtl.Name = "tabCtl";
			this.tabCtl.SelectedIndex = 0;
			this.tabCtl.Size = new System.Drawing.Size(392, 296);
			this.tabCtl.TabIndex = 0;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.AddRange(new System.Windows.Forms.Control[] {
																				   this.nuUpDown,
																				   this.lvs,
																				   this.groupBox1,
																				   this.label3,
																				   this.label2,
																				   this.cmdDel,
																				   this.cmdAdd,
																				   this.txtNewServer});
			this.tabPage1.Location = new System.Drawing.Point(4, 21);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Size = new System.Drawing.Size(384, 271);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "サーバー";
			this.tabPage1.ToolTipText = "接続先の設定";
			// 
			// nuUpDown
			// 
			this.nuUpDown.Location = new System.Drawing.Point(128, 40);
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
			this.lvs.Location = new System.Drawing.Point(16, 64);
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
			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.txtChan,
																					this.radioJoin,
																					this.radioCon});
			this.groupBox1.Location = new System.Drawing.Point(8, 184);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(344, 80);
			this.groupBox1.TabIndex = 8;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "接続後の動作";
			// 
			// txtChan
			// 
			this.txtChan.Enabled = false;
			this.txtChan.Location = new System.Drawing.Point(176, 48);
			this.txtChan.Name = "txtChan";
			this.txtChan.Size = new System.Drawing.Size(152, 19);
			this.txtChan.TabIndex = 11;
			this.txtChan.Text = "";
			// 
			// radioJoin
			// 
			this.radioJoin.Location = new System.Drawing.Point(24, 48);
			this.radioJoin.Name = "radioJoin";
			this.radioJoin.Size = new System.Drawing.Size(120, 16);
			this.radioJoin.TabIndex = 10;
			this.radioJoin.Text = ":チャンネル入室(&J)";
			this.radioJoin.CheckedChanged += new System.EventHandler(this.radioJoin_CheckedChanged);
			// 
			// radioCon
			// 
			this.radioCon.Checked = true;
			this.radioCon.Location = new System.Drawing.Point(24, 24);
			this.radioCon.Name = "radioCon";
			this.radioCon.Size = new System.Drawing.Size(128, 16);
			this.radioCon.TabIndex = 9;
			this.radioCon.TabStop = true;
			this.radioCon.Text = ":接続のみ(&C)";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(16, 40);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(72, 16);
			this.label3.TabIndex = 4;
			this.label3.Text = "ポート(&P):";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 16);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(112, 16);
			this.label2.TabIndex = 3;
			this.label2.Text = "接続するサーバー(&S):";
			// 
			// cmdDel
			// 
			this.cmdDel.Location = new System.Drawing.Point(288, 88);
			this.cmdDel.Name = "cmdDel";
			this.cmdDel.Size = new System.Drawing.Size(88, 20);
			this.cmdDel.TabIndex = 7;
			this.cmdDel.Text = "削除(&D)";
			this.cmdDel.Click += new System.EventHandler(this.cmdDel_Click);
			// 
			// cmdAdd
			// 
			this.cmdAdd.Location = new System.Drawing.Point(288, 64);
			this.cmdAdd.Name = "cmdAdd";
			this.cmdAdd.Size = new System.Drawing.Size(88, 20);
			this.cmdAdd.TabIndex = 6;
			this.cmdAdd.Text = "保存(&X)";
			this.cmdAdd.Click += new System.EventHandler(this.OnClick_cmdAdd);
			// 
			// txtNewServer
			// 
			this.txtNewServer.Location = new System.Drawing.Point(128, 16);
			this.txtNewServer.Name = "txtNewServer";
			this.txtNewServer.Size = new System.Drawing.Size(192, 19);
			this.txtNewServer.TabIndex = 3;
			this.txtNewServer.Text = "";
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.AddRange(new System.Windows.Forms.Control[] {
																				   this.lvu,
																				   this.label6,
																				   this.label5,
																				   this.label4,
																				   this.cmdUdel,
																				   this.cmdUadd,
																				   this.txtReal,
																				   this.txtReg,
																				   this.txtNick});
			this.tabPage2.Location = new System.Drawing.Point(4, 21);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Size = new System.Drawing.Size(384, 271);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "ユーザー";
			this.tabPage2.ToolTipText = "ユーザー情報の設定";
			// 
			// lvu
			// 
			this.lvu.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																				  this.colNick,
																				  this.colMail,
																				  this.colReal});
			this.lvu.FullRowSelect = true;
			this.lvu.HideSelection = false;
			this.lvu.Location = new System.Drawing.Point(32, 112);
			this.lvu.MultiSelect = false;
			this.lvu.Name = "lvu";
			this.lvu.Size = new System.Drawing.Size(312, 152);
			this.lvu.SmallImageList = this.iList1;
			this.lvu.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.lvu.TabIndex = 8;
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
			this.label6.Location = new System.Drawing.Point(16, 64);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(64, 16);
			this.label6.TabIndex = 5;
			this.label6.Text = "本名(&R):";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(16, 40);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(96, 16);
			this.label5.TabIndex = 4;
			this.label5.Text = "メールアドレス(&M):";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(16, 16);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(80, 16);
			this.label4.TabIndex = 3;
			this.label4.Text = "ニックネーム(&N):";
			// 
			// cmdUdel
			// 
			this.cmdUdel.Location = new System.Drawing.Point(216, 88);
			this.cmdUdel.Name = "cmdUdel";
			this.cmdUdel.Size = new System.Drawing.Size(88, 20);
			this.cmdUdel.TabIndex = 7;
			this.cmdUdel.Text = "削除(&D)";
			this.cmdUdel.Click += new System.EventHandler(this.cmdUdel_Click);
			// 
			// cmdUadd
			// 
			this.cmdUadd.Location = new System.Drawing.Point(120, 88);
			this.cmdUadd.Name = "cmdUadd";
			this.cmdUadd.Size = new System.Drawing.Size(88, 20);
			this.cmdUadd.TabIndex = 6;
			this.cmdUadd.Text = "保存(&X)";
			this.cmdUadd.Click += new System.EventHandler(this.cmdUadd_Click);
			// 
			// txtReal
			// 
			this.txtReal.Location = new System.Drawing.Point(120, 64);
			this.txtReal.Name = "txtReal";
			this.txtReal.Size = new System.Drawing.Size(216, 19);
			this.txtReal.TabIndex = 5;
			this.txtReal.Text = "";
			// 
			// txtReg
			// 
			this.txtReg.Location = new System.Drawing.Point(120, 40);
			this.txtReg.Name = "txtReg";
			this.txtReg.Size = new System.Drawing.Size(216, 19);
			this.txtReg.TabIndex = 4;
			this.txtReg.Text = "";
			// 
			// txtNick
			// 
			this.txtNick.Location = new System.Drawing.Point(120, 16);
			this.txtNick.Name = "txtNick";
			this.txtNick.Size = new System.Drawing.Size(216, 19);
			this.txtNick.TabIndex = 3;
			this.txtNick.Text = "";
			// 
			// cmdOk
			// 
			this.cmdOk.Location = new System.Drawing.Point(88, 304);
			this.cmdOk.Name = "cmdOk";
			this.cmdOk.Size = new System.Drawing.Size(104, 20);
			this.cmdOk.TabIndex = 1;
			this.cmdOk.Text = "&OK";
			this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(200, 304);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(104, 20);
			this.cmdCancel.TabIndex = 2;
			this.cmdCancel.Text = "キャンセル(&C)";
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// chkWindow
			// 
			this.chkWindow.Location = new System.Drawing.Point(8, 328);
			this.chkWindow.Name = "chkWindow";
			this.chkWindow.Size = new System.Drawing.Size(248, 24);
			this.chkWindow.TabIndex = 50;
			this.chkWindow.Text = "最初にこのウィンドウを表示する(&Q)";
			// 
			// ConnectionSettingsForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(391, 354);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.chkWindow,
																		  this.cmdCancel,
																		  this.tabCtl,
																		  this.cmdOk});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ConnectionSettingsForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "接続設定";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmCon_Closing);
			this.tabCtl.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.nuUpDown)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	
		//サーバー登録
		private void OnClick_cmdAdd(object sender, System.EventArgs e)
		{
			// An empty server name is ignored without a message.
			if(txtNewServer.Text == "")
				return;
			
			//同じサーバーは登録しない
			foreach(ListViewItem li in lvs.Items)
			{
				if(li.Text == txtNewServer.Text)
				{
					// A duplicate needs both the same name and the same port, so "host" on 6667
					// and on 6668 can both be stored.
					if(li.SubItems[1].Text == nuUpDown.Value.ToString())
						return;
				}
			}

			ListViewItem wLi;
			//選択中のアイテムがあるか
			if(lvs.SelectedItems.Count != 0)
			{
				// With a row selected, Save overwrites that row rather than adding one, so the
				// selection must be cleared to add a new entry.
				wLi = lvs.SelectedItems[0];
				wLi.SubItems[0].Text = txtNewServer.Text;
				wLi.SubItems[1].Text = nuUpDown.Value.ToString();
			} else {
				String[] args = new String[2];    //サーバー ポート分
				args[0] = txtNewServer.Text;
				args[1] = nuUpDown.Value.ToString();
				
				wLi = new ListViewItem(args,1);
				
				//ListViewに挿入
				lvs.Items.Add(wLi) ;
			}
		}

		//iniファイルに保存
		private void WriteDatas()
		{
			// Rewrites the whole file from the list contents in the list's ascending sort order,
			// using the same "server:port" per-line format that Init parses.
			StreamWriter sw = new StreamWriter(FilePath, false);	// falseはオーバーライト
			String buff = "";
			foreach(ListViewItem li in lvs.Items)
				buff += li.SubItems[0].Text + ":" + li.SubItems[1].Text +"\r\n";

			sw.Write(buff);
			sw.Close();

			//ユーザー用
			sw = new StreamWriter(UserPath, false);	// falseはオーバーライト
			buff = "";
			foreach(ListViewItem li in lvu.Items)
				buff += li.SubItems[0].Text +"\x01"+ li.SubItems[1].Text +"\x01"+ li.SubItems[2].Text +"\r\n";

			sw.Write(buff);
			sw.Close();

			//選択されたサーバーとユーザーIDをiniファイルに書き込み
			module.WritePrivateProfileString("Server","Selected",txtNewServer.Text,module.iniPath);
			// These Selected values are matched against the first column of each list on the next
			// Init.
			module.WritePrivateProfileString("User","Selected",txtNick.Text,module.iniPath);

			//チャンネル名を書き込み
			module.WritePrivateProfileString("Server","Channel",radioJoin.Checked ? txtChan.Text : "",module.iniPath);
			
		}

		//サーバー削除
		private void cmdDel_Click(object sender, System.EventArgs e)
		{
			//選択中のアイテムがないと抜ける
			if(lvs.SelectedItems.Count == 0)
				return;

			//選択されたアイテム削除
			lvs.SelectedItems[0].Remove();
		}

		//ユーザー登録
		private void cmdUadd_Click(object sender, System.EventArgs e)
		{
			//空白チェック
			if( txtNick.Text == "" |
				txtReg.Text == "" |
				txtReal.Text == "" )
			{
				// The non-short-circuit '|' evaluates all three tests, but the result is the same
				// as with '||'.
				IrcCommands.MessBoxErrorShow("空白のフィールドがあります\r\nプロファイルに登録できません");
				return;
			}
			//同じユーザーは登録しない
			foreach(ListViewItem li in lvu.Items)
			{
				// Only an exact match on all three fields counts as a duplicate, so the same
				// nickname with a different mail address is stored as another row.
				if( li.Text == txtNick.Text &&
					li.SubItems[1].Text == txtReg.Text &&
					li.SubItems[2].Text == txtReal.Text )
						return;
			}

			ListViewItem wLi;
			//選択中のアイテムがあるか
			if(lvu.SelectedItems.Count != 0)
			{
				wLi = lvu.SelectedItems[0];
				wLi.SubItems[0].Text = txtNick.Text;
				wLi.SubItems[1].Text = txtReg.Text;
				wLi.SubItems[2].Text = txtReal.Text;
			} else {
				
				String[] args = new String[3];    //ニックネーム メールアドレス 本名 分
				args[0] = txtNick.Text;
				args[1] = txtReg.Text;
				args[2] = txtReal.Text;
				
				wLi = new ListViewItem(args,0);
				
				//ListViewに挿入
				lvu.Items.Add(wLi) ;
			}
		}

		//ユーザー削除
		private void cmdUdel_Click(object sender, System.EventArgs e)
		{
			//選択中のアイテムがないと抜ける
			if(lvu.SelectedItems.Count == 0)
				return;

			//選択されたアイテム削除
			lvu.SelectedItems[0].Remove();
		}

		//OK
		private void cmdOk_Click(object sender, System.EventArgs e)
		{
			//サーバーが選択済みか
			if(txtNewServer.Text == "")
			{
				// Only the boxes are checked, so values typed but never saved to a list still
				// reach module.Infos and the ini file.
				IrcCommands.MessBoxErrorShow("接続先が選択されていません");
				return;
			}

			//ユーザー情報入力済みか
			if( txtNick.Text == "" |
				txtReg.Text == "" |
				txtReal.Text == "" )
			{
				IrcCommands.MessBoxErrorShow("個人情報に空白のフィールドがあります");
				return;
			}

			//iniファイルに書き込む
			WriteDatas();

			//設定値をクラスのメンバにセット
			module.Infos.NickName = txtNick.Text;
			module.Infos.RealName = txtReal.Text;
			module.Infos.RegName = txtReg.Text;
			module.Infos.Server = txtNewServer.Text;
			// The NumericUpDown range is 0 to 65535 with no decimals, so the string always converts
			// to an int.
			module.Infos.intPort = Convert.ToInt32(nuUpDown.Value.ToString());
			// Jointxt receives the channel text even when radioJoin is unchecked, whereas the ini
			// file stores "" in that case.
			module.opt.Joinbool = this.radioJoin.Checked;
			module.opt.Jointxt = txtChan.Text;
			
			//ダイアログOK
			this.DialogResult = DialogResult.OK;
			// DialogResult is set before Close so the caller of ShowDialog receives OK; the
			// Closing handler still runs.
			this.Close();
		}

		//キャンセル
		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			// cmdCancel's DialogResult is Cancel, so the caller receives Cancel and nothing except
			// the checkbox state is written.
			this.Close();
		}

		//チャンネル名テキストボックスの使用可能不可
		private void radioJoin_CheckedChanged(object sender, System.EventArgs e)
		{
			// The channel box is editable only while "join channel" is chosen.
			txtChan.Enabled = this.radioJoin.Checked;
		}

		//ListView選択された
		private void lvs_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			//選択中のアイテムがあるか
			if(lvs.SelectedItems.Count != 0)
			{
				ListViewItem wLi = lvs.SelectedItems[0];
				this.txtNewServer.Text = wLi.SubItems[0].Text;
				// Convert.ToDecimal throws if the port column is not numeric, and assigning a
				// value above 65535 to the NumericUpDown throws ArgumentOutOfRangeException.
				this.nuUpDown.Value = Convert.ToDecimal(wLi.SubItems[1].Text);
			} else {
				this.txtNewServer.Text = "";
				// Clearing the selection resets the port to the default 6667 set in
				// InitializeComponent.
				this.nuUpDown.Value = 6667;
			}
			
		}

		//ListView選択された
		private void lvu_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			//選択中のアイテムがあるか
			if(lvu.SelectedItems.Count != 0)
			{
				ListViewItem wLi = lvu.SelectedItems[0];
				this.txtNick.Text = wLi.SubItems[0].Text;
				this.txtReg.Text = wLi.SubItems[1].Text;
				this.txtReal.Text = wLi.SubItems[2].Text;
			} else {
				// Clearing the selection empties the boxes, so a following save adds a new row
				// instead of editing one.
				this.txtNick.Text = "";
				this.txtReg.Text = "";
				this.txtReal.Text = "";
			}
			
		}

		//チェックボックスの状態を保存
		private void frmCon_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			//チェックボックスの値を書き込む
			module.WritePrivateProfileString("Server","OpenWindow",this.chkWindow.Checked.ToString(),
			                                  module.iniPath);
		}
	}
}
