/*
 * Runs the main MDI window of an IRC client. At startup it fills the shared module statics with a
 * colour palette, fonts, options, event rules and address entries, loading these from an INI file
 * or creating that file on first run, and it maps ten hidden Winsock controls into module.tcp. A
 * connect goes from ConnectServer to ConnectSocket, which claims a free socket and Binder slot.
 * tcp_ConnectEvent then registers with the server and AddServer opens its status window, while
 * AddMdiChildRoom and AddMdiChildPriv add channel and private windows. Each window is tied to its
 * tab, tree node and server Binder through a ChildBinder, and menu, toolbar and tree actions act
 * on the server behind the active or selected window. Incoming bytes pass from tcp_DataArrival
 * through module.TextEncoding to IrcCommands.GetData, and every shown disconnect path ends in
 * IrcCommands.DisposeBinder.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace IRC_PLUS
{
	/// <summary>
	/// The form is also the process entry point; other code reaches it through module.frmMainRef
	/// and its public fields, which is why many controls and dialog holders are public.
	/// </summary>
	public class frmMain : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.Panel panel2;
		/// <summary>
		/// Holds one tab per MDI child, appended in the order the windows are created.
		/// OnSelChange_tab uses a tab's index directly as an index into MdiChildren, so the two
		/// lists must stay in step.
		/// </summary>
		public System.Windows.Forms.TabControl tabCtl;
		/// <summary>
		/// Holds only the chat window most recently made by AddMdiChildRoom; each call overwrites
		/// it, so it does not follow the active window.
		/// </summary>
		public frmChat insChat;
		/// <summary>
		/// Exists only while ConnectServer shows the dialog; it is disposed and set back to null
		/// right after.
		/// </summary>
		private ConnectionSettingsForm insCon;
		/// <summary>
		/// Holds only the status window most recently made by AddServer and is overwritten on each
		/// new connection.
		/// </summary>
		public frmStat insStat;
		/// <summary>
		/// Holds only the private window most recently made by AddMdiChildPriv.
		/// </summary>
		public frmPriv insPriv;
		/// <summary>
		/// Unlike the other dialog holders, this one is created once and then reused by
		/// ChannelList, which stores the server socket in it before sending the list request.
		/// </summary>
		public dlgList insList;
		public dlgJoin insJoin;
		public dlgFont insFont;
		public dlgDcc insDcc;
		public dlgChanConfig insChanConfig;
		public dlgOption insOption;
		public dlgAbout insAbout;
		public dlgUser insUser;
		public dlgMaclo insMaclo;
		/// <summary>
		/// Set back to null after each showing, so mnFormFontColor_Click builds a fresh picker
		/// every time.
		/// </summary>
		private dlgColorPic insColor;
		private System.Windows.Forms.MenuItem mnFile;
		private System.Windows.Forms.MenuItem mnFileCon;
		private System.Windows.Forms.MenuItem mnFileDis;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem mnFileSave;
		private System.Windows.Forms.MenuItem mnFileExit;
		private System.Windows.Forms.MenuItem mnEdit;
		private System.Windows.Forms.MenuItem mnEditCut;
		private System.Windows.Forms.MenuItem mnEditCopy;
		private System.Windows.Forms.MenuItem mnEditPast;
		private System.Windows.Forms.MenuItem mnEditCls;
		private System.Windows.Forms.MenuItem mnEditAllSel;
		private System.Windows.Forms.MenuItem mnForm;
		private System.Windows.Forms.MenuItem mnChan;
		private System.Windows.Forms.MenuItem mnChanEnter;
		private System.Windows.Forms.MenuItem mnChanLeave;
		private System.Windows.Forms.MenuItem mnChanMake;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.MenuItem mnChanList;
		private System.Windows.Forms.MenuItem mnChanProp;
		private System.Windows.Forms.MenuItem mnUser;
		private System.Windows.Forms.MenuItem mnServer;
		private System.Windows.Forms.MenuItem mnTool;
		private System.Windows.Forms.MenuItem mnToolOption;
		private System.Windows.Forms.MenuItem mnWin;
		private System.Windows.Forms.MenuItem mnHelp;
		private System.Windows.Forms.MenuItem mnHelpTopic;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem mnHelpVersion;
		/// <summary>
		/// While enabled, it ticks every 500 ms and toggles txtOut's background to make the box
		/// flash. Any change to txtOut's text stops it.
		/// </summary>
		public System.Windows.Forms.Timer timer1;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// The target socket for the next line sent from txtOut. txtOut_KeyPress hands it to
		/// SendOuttxtData and then clears it to null, so it must be set again before each prompt.
		/// </summary>
		public AxMSWinsockLib.AxWinsock SockRef;
		private System.Windows.Forms.Panel panel4;
		/// <summary>
		/// Starts disabled and works as a one-shot prompt: txtOut_KeyPress disables it again after
		/// each sent line, and nothing in this file enables it.
		/// </summary>
		public System.Windows.Forms.TextBox txtOut;
		private System.Windows.Forms.Splitter splitter2;
		public System.Windows.Forms.TabControl tabLeft;
		private System.Windows.Forms.TabPage tabPage1;
		/// <summary>
		/// Server nodes sit at the root with image 0 and carry their ChildBinder in Tag. Channel
		/// nodes (image 1) and private nodes (image 2) hang below their server node.
		/// </summary>
		public System.Windows.Forms.TreeView tree;
		private System.Windows.Forms.TabPage tabPage2;
		/// <summary>
		/// The info list has fixed rows (nick, register, name, host, server, serverinfo, channel,
		/// idoltime) built by the designer, and its value column is filled elsewhere.
		/// lv_SizeChanged keeps both columns at half the width.
		/// </summary>
		public System.Windows.Forms.ListView lv;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Read-only server message panel. rich_TextChanged keeps the caret at the end, and because
		/// HideSelection is off, the newest line stays in view.
		/// </summary>
		public System.Windows.Forms.RichTextBox rich;
		public System.Windows.Forms.ColorDialog ColorDlg;
		private System.Windows.Forms.MenuItem mnFormFontColor;
		private System.Windows.Forms.MenuItem mnFormBold;
		private System.Windows.Forms.MenuItem mnFormItalic;
		private System.Windows.Forms.MenuItem mnFontULine;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem mnFormClient;
		public System.Windows.Forms.FontDialog FontDlg;
		public System.Windows.Forms.OpenFileDialog OfileDlg;
		public System.Windows.Forms.ContextMenu cm1;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem menuItem8;
		private System.Windows.Forms.MenuItem mnCm1copy;
		private System.Windows.Forms.MenuItem mnCm1Cls;
		private System.Windows.Forms.MenuItem mnCm1prop;
		public System.Windows.Forms.SaveFileDialog SfileDlg;
		private System.Windows.Forms.MenuItem mnCm1save;
		private System.Windows.Forms.MenuItem mnWinCascade;
		private System.Windows.Forms.MenuItem mnWinHori;
		private System.Windows.Forms.MenuItem mnWinVert;
		private System.Windows.Forms.MenuItem mnWinIcon;
		private System.Windows.Forms.MenuItem mnWinMin;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem mnSversin;
		private System.Windows.Forms.MenuItem mnSlist;
		private System.Windows.Forms.MenuItem mnStime;
		private System.Windows.Forms.MenuItem mnSroot;
		private System.Windows.Forms.MenuItem mnSadmin;
		private System.Windows.Forms.MenuItem mnSinfo;
		private System.Windows.Forms.MenuItem menuItem14;
		private System.Windows.Forms.MenuItem mnSS;
		private System.Windows.Forms.MenuItem mnSSserver;
		private System.Windows.Forms.MenuItem mnSSiclient;
		private System.Windows.Forms.MenuItem mnSSkline;
		private System.Windows.Forms.MenuItem menuItem7;
		private System.Windows.Forms.MenuItem mnSScomand;
		private System.Windows.Forms.MenuItem mnSSope;
		private System.Windows.Forms.MenuItem mnSStime;
		private System.Windows.Forms.MenuItem mnUindivis;
		private System.Windows.Forms.MenuItem menuItem13;
		private System.Windows.Forms.MenuItem menuItem17;
		private System.Windows.Forms.MenuItem menuItem21;
		private System.Windows.Forms.MenuItem menuItem25;
		private System.Windows.Forms.MenuItem mnUpriv;
		private System.Windows.Forms.MenuItem mnUinvite;
		private System.Windows.Forms.MenuItem mnUO;
		private System.Windows.Forms.MenuItem mnUC;
		private System.Windows.Forms.MenuItem mnUfile;
		private System.Windows.Forms.MenuItem mnUOgive;
		private System.Windows.Forms.MenuItem mnUOdisgive;
		private System.Windows.Forms.MenuItem mnUOkick;
		private System.Windows.Forms.MenuItem mnUOban;
		private System.Windows.Forms.MenuItem mnUObanoff;
		private System.Windows.Forms.MenuItem mnUOmodeok;
		private System.Windows.Forms.MenuItem mnUOmodeban;
		private System.Windows.Forms.MenuItem mnUCrag;
		private System.Windows.Forms.MenuItem mnUCtime;
		private System.Windows.Forms.MenuItem mnUCversion;
		private System.Windows.Forms.MenuItem mnUCclient;
		private System.Windows.Forms.MenuItem mnUCuser;
		private System.Windows.Forms.MenuItem mnUCsource;
		private System.Windows.Forms.MenuItem mnUlist;
		private System.Windows.Forms.MenuItem menuItem9;
		private System.Windows.Forms.MenuItem mnCaway;
		public System.Windows.Forms.StatusBar stb;
		public System.Windows.Forms.StatusBarPanel pnServer;
		public System.Windows.Forms.StatusBarPanel pnChannel;
		public System.Windows.Forms.StatusBarPanel pnSocket;
		public System.Windows.Forms.StatusBarPanel pnWindow;
		private System.Windows.Forms.StatusBarPanel pnSept1;
		private System.Windows.Forms.StatusBarPanel pnSept2;
		private System.Windows.Forms.StatusBarPanel pnSept3;
		private System.Windows.Forms.ContextMenu cm2;
		private System.Windows.Forms.MenuItem mnTsel;
		private System.Windows.Forms.MenuItem mnTclose;
		private System.Windows.Forms.MenuItem menuItem12;
		private System.Windows.Forms.MenuItem mnTmake;
		private System.Windows.Forms.MenuItem mnTjoin;
		private System.Windows.Forms.ImageList imglist1;
		private System.Windows.Forms.MenuItem mnUnick;
		private System.Windows.Forms.MenuItem menuItem10;
		private System.Windows.Forms.MenuItem mnToolAuto;
		private System.Windows.Forms.MenuItem mnV;
		private System.Windows.Forms.MenuItem mnVtool;
		private System.Windows.Forms.MenuItem mnVstate;
		private System.Windows.Forms.MenuItem mnVtab;
		private System.Windows.Forms.MenuItem mnVpannel;
		private System.Windows.Forms.Panel panel3;
		/// <summary>
		/// ws0 to ws9 sit on the invisible panel3 and share the same four tcp_* handlers.
		/// InitDefTcp places wsN at module.tcp[N], and each handler identifies the connection from
		/// the sender rather than from the control's name.
		/// </summary>
		private AxMSWinsockLib.AxWinsock ws0;
		private AxMSWinsockLib.AxWinsock ws2;
		private AxMSWinsockLib.AxWinsock ws3;
		private AxMSWinsockLib.AxWinsock ws4;
		private AxMSWinsockLib.AxWinsock ws5;
		private AxMSWinsockLib.AxWinsock ws6;
		private AxMSWinsockLib.AxWinsock ws7;
		private AxMSWinsockLib.AxWinsock ws8;
		private AxMSWinsockLib.AxWinsock ws9;
		private AxMSWinsockLib.AxWinsock ws1;
		private System.Windows.Forms.Panel panel5;
		private System.Windows.Forms.ImageList imglist2;
		private System.Windows.Forms.NotifyIcon notifyIcon1;
		private System.Windows.Forms.ContextMenu cm3;
		private System.Windows.Forms.MenuItem menuItem18;
		private System.Windows.Forms.MenuItem menuItem19;
		private System.Windows.Forms.MenuItem mnTaskNormal;
		private System.Windows.Forms.MenuItem mnTaskMax;
		private System.Windows.Forms.MenuItem menuItem11;
		private System.Windows.Forms.MenuItem mnDispFront;
		private System.Windows.Forms.ToolBar toolBar1;
		private System.Windows.Forms.ToolBarButton tlbCon;
		private System.Windows.Forms.ToolBarButton tblDis;
		private System.Windows.Forms.ToolBar toolBar2;
		private System.Windows.Forms.ToolBarButton tlbSave;
		private System.Windows.Forms.ToolBarButton tlbClient;
		private System.Windows.Forms.ToolBar toolBar3;
		private System.Windows.Forms.ToolBarButton tlbJoin;
		private System.Windows.Forms.ToolBarButton tlbPart;
		private System.Windows.Forms.ToolBarButton tlbMake;
		private System.Windows.Forms.ToolBarButton tlbProp;
		private System.Windows.Forms.ToolBarButton tlbAway;
		private System.Windows.Forms.ToolBar toolBar4;
		private System.Windows.Forms.ToolBarButton tlbChannel;
		private System.Windows.Forms.ToolBarButton tlbUser;
		private System.Windows.Forms.ToolBar toolBar5;
		private System.Windows.Forms.ToolBarButton tlbOption;
		private System.Windows.Forms.ToolBarButton tlbAuto;
		private System.Windows.Forms.ToolBarButton tlbHelp;
		private System.Windows.Forms.ToolBarButton tbsp1;
		private System.Windows.Forms.ToolBarButton tbsp2;
		private System.Windows.Forms.ToolBarButton tbsp3;
		private System.Windows.Forms.ToolBarButton tbsp4;
		private System.Windows.Forms.ToolBarButton tbsp5;
		/// <summary>
		/// The mode value that txtOut_KeyPress passes to IrcCommands.SendOuttxtData with the typed
		/// line. It is reset to 0, its resting value, after every send.
		/// </summary>
		public byte OutTxtMode;

		/// <summary>
		/// The order of these steps matters. Palettes and fonts come first, then the Options
		/// object, then the INI read or first-run write, then the encoding and event rules taken
		/// from that INI, and the socket table comes last.
		/// </summary>
		public frmMain()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			module.Infos = new UserInfo();
			// Binder slots are sized to MAX_SOCKET, the same length InitDefTcp gives module.tcp,
			// so slot searches and socket searches cover the same range.
			module.Binders = new Binder[module.MAX_SOCKET];
			InitColor();
			module.SelColor = SystemColors.WindowText;

			// Index 0 is shown to the user as socket 1, because ConnectSocket displays tNum+1.
			module.nSockR = 0;	//初期ソケットは１番
			// These shared reply buffers start as empty strings rather than null.
			module.ChannelListText = "";
			module.NamesText = "";
			module.WhoText = "";
			module.InviteNick = "";
			module.ServerReplyText = "";
			InitFont();
			// The Options object is created before the INI branch below, so ReadOptions and
			// WriteOptions both find it in place.
			module.opt = new Options();
			System.IO.FileInfo fInfo = new System.IO.FileInfo(module.iniPath);
			// Assigned before the INI calls, so module.frmMainRef already points at this form
			// while ReadOptions or WriteOptions run.
			module.frmMainRef = this;
			// Only the file's existence is checked. An existing but incomplete INI still goes
			// through ReadOptions.
			if (fInfo.Exists)	//INIファイルがあった
			{
				//INIファイルを読み込む
				IrcCommands.ReadOptions();
			}
			else
			{
				//存在しない
				IrcCommands.WriteOptions();	//オプションを書き込む
				// On first run, InitWrite follows WriteOptions, so the new INI holds both the
				// option values and whatever InitWrite adds before InitEvent reads it.
				IrcCommands.InitWrite();
			}
			// The character set read from the INI controls how module.TextEncoding decodes incoming socket
			// data.
			IrcCommands.SetEncoding(module.opt.CharSet);
			//イベント情報をセット
			InitEvent();

			// Runs last. Until it has run, module.tcp holds no sockets, so ConnectSocket cannot be
			// used during construction.
			InitDefTcp();	//TCP初期化
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components owns timer1, both image lists and notifyIcon1, because all of them were
			// created with it in InitializeComponent. The other controls are disposed through the
			// form's control tree by base.Dispose.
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
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmMain));
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.mnFile = new System.Windows.Forms.MenuItem();
			this.mnFileCon = new System.Windows.Forms.MenuItem();
			this.mnFileDis = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.mnFileSave = new System.Windows.Forms.MenuItem();
			this.mnFileExit = new System.Windows.Forms.MenuItem();
			this.mnEdit = new System.Windows.Forms.MenuItem();
			this.mnEditCut = new System.Windows.Forms.MenuItem();
			this.mnEditCopy = new System.Windows.Forms.MenuItem();
			this.mnEditPast = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.mnEditCls = new System.Windows.Forms.MenuItem();
			this.mnEditAllSel = new System.Windows.Forms.MenuItem();
			this.mnV = new System.Windows.Forms.MenuItem();
			this.mnVtool = new System.Windows.Forms.MenuItem();
			this.mnVstate = new System.Windows.Forms.MenuItem();
			this.mnVtab = new System.Windows.Forms.MenuItem();
			this.mnVpannel = new System.Windows.Forms.MenuItem();
			this.menuItem11 = new System.Windows.Forms.MenuItem();
			this.mnDispFront = new System.Windows.Forms.MenuItem();
			this.mnForm = new System.Windows.Forms.MenuItem();
			this.mnFormFontColor = new System.Windows.Forms.MenuItem();
			this.mnFormBold = new System.Windows.Forms.MenuItem();
			this.mnFormItalic = new System.Windows.Forms.MenuItem();
			this.mnFontULine = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.mnFormClient = new System.Windows.Forms.MenuItem();
			this.mnChan = new System.Windows.Forms.MenuItem();
			this.mnChanEnter = new System.Windows.Forms.MenuItem();
			this.mnChanLeave = new System.Windows.Forms.MenuItem();
			this.mnChanMake = new System.Windows.Forms.MenuItem();
			this.mnCaway = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.mnChanList = new System.Windows.Forms.MenuItem();
			this.mnChanProp = new System.Windows.Forms.MenuItem();
			this.mnUser = new System.Windows.Forms.MenuItem();
			this.mnUlist = new System.Windows.Forms.MenuItem();
			this.mnUnick = new System.Windows.Forms.MenuItem();
			this.menuItem9 = new System.Windows.Forms.MenuItem();
			this.mnUindivis = new System.Windows.Forms.MenuItem();
			this.mnUpriv = new System.Windows.Forms.MenuItem();
			this.mnUinvite = new System.Windows.Forms.MenuItem();
			this.menuItem13 = new System.Windows.Forms.MenuItem();
			this.mnUO = new System.Windows.Forms.MenuItem();
			this.mnUOgive = new System.Windows.Forms.MenuItem();
			this.mnUOdisgive = new System.Windows.Forms.MenuItem();
			this.menuItem21 = new System.Windows.Forms.MenuItem();
			this.mnUOkick = new System.Windows.Forms.MenuItem();
			this.mnUOban = new System.Windows.Forms.MenuItem();
			this.mnUObanoff = new System.Windows.Forms.MenuItem();
			this.menuItem25 = new System.Windows.Forms.MenuItem();
			this.mnUOmodeok = new System.Windows.Forms.MenuItem();
			this.mnUOmodeban = new System.Windows.Forms.MenuItem();
			this.mnUC = new System.Windows.Forms.MenuItem();
			this.mnUCrag = new System.Windows.Forms.MenuItem();
			this.mnUCtime = new System.Windows.Forms.MenuItem();
			this.mnUCversion = new System.Windows.Forms.MenuItem();
			this.mnUCclient = new System.Windows.Forms.MenuItem();
			this.mnUCuser = new System.Windows.Forms.MenuItem();
			this.mnUCsource = new System.Windows.Forms.MenuItem();
			this.menuItem17 = new System.Windows.Forms.MenuItem();
			this.mnUfile = new System.Windows.Forms.MenuItem();
			this.mnServer = new System.Windows.Forms.MenuItem();
			this.mnSversin = new System.Windows.Forms.MenuItem();
			this.mnSlist = new System.Windows.Forms.MenuItem();
			this.mnStime = new System.Windows.Forms.MenuItem();
			this.mnSroot = new System.Windows.Forms.MenuItem();
			this.mnSadmin = new System.Windows.Forms.MenuItem();
			this.mnSinfo = new System.Windows.Forms.MenuItem();
			this.menuItem14 = new System.Windows.Forms.MenuItem();
			this.mnSS = new System.Windows.Forms.MenuItem();
			this.mnSSserver = new System.Windows.Forms.MenuItem();
			this.mnSSiclient = new System.Windows.Forms.MenuItem();
			this.mnSSkline = new System.Windows.Forms.MenuItem();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.mnSScomand = new System.Windows.Forms.MenuItem();
			this.mnSSope = new System.Windows.Forms.MenuItem();
			this.mnSStime = new System.Windows.Forms.MenuItem();
			this.mnTool = new System.Windows.Forms.MenuItem();
			this.mnToolOption = new System.Windows.Forms.MenuItem();
			this.menuItem10 = new System.Windows.Forms.MenuItem();
			this.mnToolAuto = new System.Windows.Forms.MenuItem();
			this.mnWin = new System.Windows.Forms.MenuItem();
			this.mnWinCascade = new System.Windows.Forms.MenuItem();
			this.mnWinHori = new System.Windows.Forms.MenuItem();
			this.mnWinVert = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.mnWinIcon = new System.Windows.Forms.MenuItem();
			this.mnWinMin = new System.Windows.Forms.MenuItem();
			this.mnHelp = new System.Windows.Forms.MenuItem();
			this.mnHelpTopic = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.mnHelpVersion = new System.Windows.Forms.MenuItem();
			this.stb = new System.Windows.Forms.StatusBar();
			this.pnSept1 = new System.Windows.Forms.StatusBarPanel();
			this.pnServer = new System.Windows.Forms.StatusBarPanel();
			this.pnSept2 = new System.Windows.Forms.StatusBarPanel();
			this.pnChannel = new System.Windows.Forms.StatusBarPanel();
			this.pnSept3 = new System.Windows.Forms.StatusBarPanel();
			this.pnSocket = new System.Windows.Forms.StatusBarPanel();
			this.pnWindow = new System.Windows.Forms.StatusBarPanel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panel4 = new System.Windows.Forms.Panel();
			this.rich = new System.Windows.Forms.RichTextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.txtOut = new System.Windows.Forms.TextBox();
			this.splitter2 = new System.Windows.Forms.Splitter();
			this.tabLeft = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.tree = new System.Windows.Forms.TreeView();
			this.cm2 = new System.Windows.Forms.ContextMenu();
			this.mnTsel = new System.Windows.Forms.MenuItem();
			this.mnTclose = new System.Windows.Forms.MenuItem();
			this.menuItem12 = new System.Windows.Forms.MenuItem();
			this.mnTjoin = new System.Windows.Forms.MenuItem();
			this.mnTmake = new System.Windows.Forms.MenuItem();
			this.imglist1 = new System.Windows.Forms.ImageList(this.components);
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.lv = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.panel1 = new System.Windows.Forms.Panel();
			this.tabCtl = new System.Windows.Forms.TabControl();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.ColorDlg = new System.Windows.Forms.ColorDialog();
			this.FontDlg = new System.Windows.Forms.FontDialog();
			this.OfileDlg = new System.Windows.Forms.OpenFileDialog();
			this.cm1 = new System.Windows.Forms.ContextMenu();
			this.mnCm1copy = new System.Windows.Forms.MenuItem();
			this.mnCm1Cls = new System.Windows.Forms.MenuItem();
			this.menuItem8 = new System.Windows.Forms.MenuItem();
			this.mnCm1prop = new System.Windows.Forms.MenuItem();
			this.mnCm1save = new System.Windows.Forms.MenuItem();
			this.SfileDlg = new System.Windows.Forms.SaveFileDialog();
			this.imglist2 = new System.Windows.Forms.ImageList(this.components);
			this.panel3 = new System.Windows.Forms.Panel();
			this.ws9 = new AxMSWinsockLib.AxWinsock();
			this.ws8 = new AxMSWinsockLib.AxWinsock();
			this.ws7 = new AxMSWinsockLib.AxWinsock();
			this.ws6 = new AxMSWinsockLib.AxWinsock();
			this.ws5 = new AxMSWinsockLib.AxWinsock();
			this.ws4 = new AxMSWinsockLib.AxWinsock();
			this.ws3 = new AxMSWinsockLib.AxWinsock();
			this.ws2 = new AxMSWinsockLib.AxWinsock();
			this.ws1 = new AxMSWinsockLib.AxWinsock();
			this.ws0 = new AxMSWinsockLib.AxWinsock();
			this.panel5 = new System.Windows.Forms.Panel();
			this.toolBar5 = new System.Windows.Forms.ToolBar();
			this.tbsp3 = new System.Windows.Forms.ToolBarButton();
			this.tlbOption = new System.Windows.Forms.ToolBarButton();
			this.tlbAuto = new System.Windows.Forms.ToolBarButton();
			this.tlbHelp = new System.Windows.Forms.ToolBarButton();
			this.toolBar4 = new System.Windows.Forms.ToolBar();
			this.tbsp5 = new System.Windows.Forms.ToolBarButton();
			this.tlbChannel = new System.Windows.Forms.ToolBarButton();
			this.tlbUser = new System.Windows.Forms.ToolBarButton();
			this.toolBar3 = new System.Windows.Forms.ToolBar();
			this.tbsp4 = new System.Windows.Forms.ToolBarButton();
			this.tlbJoin = new System.Windows.Forms.ToolBarButton();
			this.tlbPart = new System.Windows.Forms.ToolBarButton();
			this.tlbMake = new System.Windows.Forms.ToolBarButton();
			this.tlbProp = new System.Windows.Forms.ToolBarButton();
			this.tlbAway = new System.Windows.Forms.ToolBarButton();
			this.toolBar2 = new System.Windows.Forms.ToolBar();
			this.tbsp2 = new System.Windows.Forms.ToolBarButton();
			this.tlbSave = new System.Windows.Forms.ToolBarButton();
			this.tlbClient = new System.Windows.Forms.ToolBarButton();
			this.toolBar1 = new System.Windows.Forms.ToolBar();
			this.tbsp1 = new System.Windows.Forms.ToolBarButton();
			this.tlbCon = new System.Windows.Forms.ToolBarButton();
			this.tblDis = new System.Windows.Forms.ToolBarButton();
			this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
			this.cm3 = new System.Windows.Forms.ContextMenu();
			this.mnTaskMax = new System.Windows.Forms.MenuItem();
			this.mnTaskNormal = new System.Windows.Forms.MenuItem();
			this.menuItem18 = new System.Windows.Forms.MenuItem();
			this.menuItem19 = new System.Windows.Forms.MenuItem();
			((System.ComponentModel.ISupportInitialize)(this.pnSept1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pnServer)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pnSept2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pnChannel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pnSept3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pnSocket)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pnWindow)).BeginInit();
			this.panel2.SuspendLayout();
			this.panel4.SuspendLayout();
			this.tabLeft.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panel3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ws9)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ws8)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ws7)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ws6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ws5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ws4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ws3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ws2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ws1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ws0)).BeginInit();
			this.panel5.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.mnFile,
																					  this.mnEdit,
																					  this.mnV,
																					  this.mnForm,
																					  this.mnChan,
																					  this.mnUser,
																					  this.mnServer,
																					  this.mnTool,
																					  this.mnWin,
																					  this.mnHelp});
			// 
			// mnFile
			// 
			this.mnFile.Index = 0;
			this.mnFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																				   this.mnFileCon,
																				   this.mnFileDis,
																				   this.menuItem4,
																				   this.mnFileSave,
																				   this.mnFileExit});
			this.mnFile.Text = "ファイル(&F)";
			this.mnFile.Popup += new System.EventHandler(this.mnFile_Popup);
			// 
			// mnFileCon
			// 
			this.mnFileCon.Index = 0;
			this.mnFileCon.Shortcut = System.Windows.Forms.Shortcut.CtrlC;
			this.mnFileCon.Text = "接続(&C)";
			this.mnFileCon.Click += new System.EventHandler(this.mnFileCon_Click);
			// 
			// mnFileDis
			// 
			this.mnFileDis.Index = 1;
			this.mnFileDis.Shortcut = System.Windows.Forms.Shortcut.CtrlD;
			this.mnFileDis.Text = "切断(&D)";
			this.mnFileDis.Click += new System.EventHandler(this.mnFileDis_Click);
			// 
			// menuItem4
			// 
			this.menuItem4.Index = 2;
			this.menuItem4.Text = "-";
			// 
			// mnFileSave
			// 
			this.mnFileSave.Index = 3;
			this.mnFileSave.Shortcut = System.Windows.Forms.Shortcut.CtrlF;
			this.mnFileSave.Text = "履歴の保存(&S)";
			this.mnFileSave.Click += new System.EventHandler(this.mnFileSave_Click);
			// 
			// mnFileExit
			// 
			this.mnFileExit.Index = 4;
			this.mnFileExit.Text = "hi-IRCの終了(&X)";
			this.mnFileExit.Click += new System.EventHandler(this.mnFileExit_Click);
			// 
			// mnEdit
			// 
			this.mnEdit.Index = 1;
			this.mnEdit.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																				   this.mnEditCut,
																				   this.mnEditCopy,
																				   this.mnEditPast,
																				   this.menuItem3,
																				   this.mnEditCls,
																				   this.mnEditAllSel});
			this.mnEdit.Text = "編集(&E)";
			this.mnEdit.Popup += new System.EventHandler(this.mnEdit_Popup);
			// 
			// mnEditCut
			// 
			this.mnEditCut.Index = 0;
			this.mnEditCut.Text = "切り取り(&T)";
			this.mnEditCut.Click += new System.EventHandler(this.mnEditCut_Click);
			// 
			// mnEditCopy
			// 
			this.mnEditCopy.Index = 1;
			this.mnEditCopy.Shortcut = System.Windows.Forms.Shortcut.CtrlZ;
			this.mnEditCopy.Text = "コピー(&C)";
			this.mnEditCopy.Click += new System.EventHandler(this.mnEditCopy_Click);
			// 
			// mnEditPast
			// 
			this.mnEditPast.Index = 2;
			this.mnEditPast.Shortcut = System.Windows.Forms.Shortcut.CtrlX;
			this.mnEditPast.Text = "貼り付け(&P)";
			this.mnEditPast.Click += new System.EventHandler(this.mnEditPast_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 3;
			this.menuItem3.Text = "-";
			// 
			// mnEditCls
			// 
			this.mnEditCls.Index = 4;
			this.mnEditCls.Text = "クリア(&L)";
			this.mnEditCls.Click += new System.EventHandler(this.mnEditCls_Click);
			// 
			// mnEditAllSel
			// 
			this.mnEditAllSel.Index = 5;
			this.mnEditAllSel.Shortcut = System.Windows.Forms.Shortcut.CtrlV;
			this.mnEditAllSel.Text = "すべて選択(&A)";
			this.mnEditAllSel.Click += new System.EventHandler(this.mnEditAllSel_Click);
			// 
			// mnV
			// 
			this.mnV.Index = 2;
			this.mnV.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																				this.mnVtool,
																				this.mnVstate,
																				this.mnVtab,
																				this.mnVpannel,
																				this.menuItem11,
																				this.mnDispFront});
			this.mnV.Text = "表示(&V)";
			// 
			// mnVtool
			// 
			this.mnVtool.Checked = true;
			this.mnVtool.Index = 0;
			this.mnVtool.Text = "ツールバー(&T)";
			this.mnVtool.Click += new System.EventHandler(this.mnVtool_Click);
			// 
			// mnVstate
			// 
			this.mnVstate.Checked = true;
			this.mnVstate.Index = 1;
			this.mnVstate.Text = "ステータスバー(&S)";
			this.mnVstate.Click += new System.EventHandler(this.mnVstate_Click);
			// 
			// mnVtab
			// 
			this.mnVtab.Checked = true;
			this.mnVtab.Index = 2;
			this.mnVtab.Text = "ウィンドウタブ(&W)";
			this.mnVtab.Click += new System.EventHandler(this.mnVtab_Click);
			// 
			// mnVpannel
			// 
			this.mnVpannel.Checked = true;
			this.mnVpannel.Index = 3;
			this.mnVpannel.Text = "情報パネル(&P)";
			this.mnVpannel.Click += new System.EventHandler(this.mnVpannel_Click);
			// 
			// menuItem11
			// 
			this.menuItem11.Index = 4;
			this.menuItem11.Text = "-";
			// 
			// mnDispFront
			// 
			this.mnDispFront.Index = 5;
			this.mnDispFront.Text = "常に手前に表示(&F)";
			this.mnDispFront.Click += new System.EventHandler(this.mnDispFront_Click);
			// 
			// mnForm
			// 
			this.mnForm.Index = 3;
			this.mnForm.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																				   this.mnFormFontColor,
																				   this.mnFormBold,
																				   this.mnFormItalic,
																				   this.mnFontULine,
																				   this.menuItem1,
																				   this.mnFormClient});
			this.mnForm.Text = "書式(&O)";
			this.mnForm.Popup += new System.EventHandler(this.mnForm_Popup);
			// 
			// mnFormFontColor
			// 
			this.mnFormFontColor.Index = 0;
			this.mnFormFontColor.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftF;
			this.mnFormFontColor.Text = "文字の色(&F)";
			this.mnFormFontColor.Click += new System.EventHandler(this.mnFormFontColor_Click);
			// 
			// mnFormBold
			// 
			this.mnFormBold.Index = 1;
			this.mnFormBold.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftB;
			this.mnFormBold.Text = "太字(&B)";
			this.mnFormBold.Click += new System.EventHandler(this.mnFormBold_Click);
			// 
			// mnFormItalic
			// 
			this.mnFormItalic.Index = 2;
			this.mnFormItalic.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftI;
			this.mnFormItalic.Text = "斜体(&I)";
			this.mnFormItalic.Click += new System.EventHandler(this.mnFormItalic_Click);
			// 
			// mnFontULine
			// 
			this.mnFontULine.Index = 3;
			this.mnFontULine.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftU;
			this.mnFontULine.Text = "下線(&U)";
			this.mnFontULine.Click += new System.EventHandler(this.mnFontULine_Click);
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 4;
			this.menuItem1.Text = "-";
			// 
			// mnFormClient
			// 
			this.mnFormClient.Index = 5;
			this.mnFormClient.Text = "クライアント表示設定(&C)";
			this.mnFormClient.Click += new System.EventHandler(this.mnFormClient_Click);
			// 
			// mnChan
			// 
			this.mnChan.Index = 4;
			this.mnChan.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																				   this.mnChanEnter,
																				   this.mnChanLeave,
																				   this.mnChanMake,
																				   this.mnCaway,
																				   this.menuItem6,
																				   this.mnChanList,
																				   this.mnChanProp});
			this.mnChan.Text = "チャンネル(&C)";
			this.mnChan.Popup += new System.EventHandler(this.mnChan_Popup);
			// 
			// mnChanEnter
			// 
			this.mnChanEnter.Index = 0;
			this.mnChanEnter.Shortcut = System.Windows.Forms.Shortcut.CtrlE;
			this.mnChanEnter.Text = "入室する(&E)";
			this.mnChanEnter.Click += new System.EventHandler(this.mnChanEnter_Click);
			// 
			// mnChanLeave
			// 
			this.mnChanLeave.Index = 1;
			this.mnChanLeave.Shortcut = System.Windows.Forms.Shortcut.CtrlL;
			this.mnChanLeave.Text = "退室する(&L)";
			this.mnChanLeave.Click += new System.EventHandler(this.mnChanLeave_Click);
			// 
			// mnChanMake
			// 
			this.mnChanMake.Index = 2;
			this.mnChanMake.Text = "チャンネルを作成する(&T)";
			this.mnChanMake.Click += new System.EventHandler(this.mnChanMake_Click);
			// 
			// mnCaway
			// 
			this.mnCaway.Index = 3;
			this.mnCaway.Text = "一時退席する(&A)";
			this.mnCaway.Click += new System.EventHandler(this.mnCaway_Click);
			// 
			// menuItem6
			// 
			this.menuItem6.Index = 4;
			this.menuItem6.Text = "-";
			// 
			// mnChanList
			// 
			this.mnChanList.Index = 5;
			this.mnChanList.Shortcut = System.Windows.Forms.Shortcut.CtrlS;
			this.mnChanList.Text = "チャンネル一覧(&R)";
			this.mnChanList.Click += new System.EventHandler(this.mnChanList_Click);
			// 
			// mnChanProp
			// 
			this.mnChanProp.Index = 6;
			this.mnChanProp.Text = "チャンネルのプロパティ(&P)";
			this.mnChanProp.Click += new System.EventHandler(this.mnChanProp_Click);
			// 
			// mnUser
			// 
			this.mnUser.Index = 5;
			this.mnUser.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																				   this.mnUlist,
																				   this.mnUnick,
																				   this.menuItem9,
																				   this.mnUindivis,
																				   this.mnUpriv,
																				   this.mnUinvite,
																				   this.menuItem13,
																				   this.mnUO,
																				   this.mnUC,
																				   this.menuItem17,
																				   this.mnUfile});
			this.mnUser.Text = "ユーザー(&U)";
			this.mnUser.Popup += new System.EventHandler(this.mnUser_Popup);
			// 
			// mnUlist
			// 
			this.mnUlist.Index = 0;
			this.mnUlist.Shortcut = System.Windows.Forms.Shortcut.CtrlU;
			this.mnUlist.Text = "ユーザー一覧(&U)";
			this.mnUlist.Click += new System.EventHandler(this.mnUlist_Click);
			// 
			// mnUnick
			// 
			this.mnUnick.Index = 1;
			this.mnUnick.Text = "ニックネーム変更(&N)";
			this.mnUnick.Click += new System.EventHandler(this.mnUnick_Click);
			// 
			// menuItem9
			// 
			this.menuItem9.Index = 2;
			this.menuItem9.Text = "-";
			// 
			// mnUindivis
			// 
			this.mnUindivis.Index = 3;
			this.mnUindivis.Text = "個人情報(&V)";
			this.mnUindivis.Click += new System.EventHandler(this.mnUindivis_Click);
			// 
			// mnUpriv
			// 
			this.mnUpriv.Index = 4;
			this.mnUpriv.Text = "プライベートチャット(&P)";
			this.mnUpriv.Click += new System.EventHandler(this.mnUpriv_Click);
			// 
			// mnUinvite
			// 
			this.mnUinvite.Index = 5;
			this.mnUinvite.Text = "別のチャンネルへ招待する(&I)";
			this.mnUinvite.Click += new System.EventHandler(this.mnUinvite_Click);
			// 
			// menuItem13
			// 
			this.menuItem13.Index = 6;
			this.menuItem13.Text = "-";
			// 
			// mnUO
			// 
			this.mnUO.Index = 7;
			this.mnUO.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																				 this.mnUOgive,
																				 this.mnUOdisgive,
																				 this.menuItem21,
																				 this.mnUOkick,
																				 this.mnUOban,
																				 this.mnUObanoff,
																				 this.menuItem25,
																				 this.mnUOmodeok,
																				 this.mnUOmodeban});
			this.mnUO.Text = "オペレーター権限(&O)";
			// 
			// mnUOgive
			// 
			this.mnUOgive.Index = 0;
			this.mnUOgive.Text = "オペレーター権限を与える(&G)";
			this.mnUOgive.Click += new System.EventHandler(this.mnUOgive_Click);
			// 
			// mnUOdisgive
			// 
			this.mnUOdisgive.Index = 1;
			this.mnUOdisgive.Text = "オペレーター権限を奪う(&D)";
			this.mnUOdisgive.Click += new System.EventHandler(this.mnUOdisgive_Click);
			// 
			// menuItem21
			// 
			this.menuItem21.Index = 2;
			this.menuItem21.Text = "-";
			// 
			// mnUOkick
			// 
			this.mnUOkick.Index = 3;
			this.mnUOkick.Text = "キックする(&K)";
			this.mnUOkick.Click += new System.EventHandler(this.mnUOkick_Click);
			// 
			// mnUOban
			// 
			this.mnUOban.Index = 4;
			this.mnUOban.Text = "入室禁止(&B)";
			this.mnUOban.Click += new System.EventHandler(this.mnUOban_Click);
			// 
			// mnUObanoff
			// 
			this.mnUObanoff.Index = 5;
			this.mnUObanoff.Text = "入室禁止解除(&A)";
			this.mnUObanoff.Click += new System.EventHandler(this.mnUObanoff_Click);
			// 
			// menuItem25
			// 
			this.menuItem25.Index = 6;
			this.menuItem25.Text = "-";
			// 
			// mnUOmodeok
			// 
			this.mnUOmodeok.Index = 7;
			this.mnUOmodeok.Text = "モデレート発言許可(&S)";
			this.mnUOmodeok.Click += new System.EventHandler(this.mnUOmodeok_Click);
			// 
			// mnUOmodeban
			// 
			this.mnUOmodeban.Index = 8;
			this.mnUOmodeban.Text = "モデレート発言禁止(&M)";
			this.mnUOmodeban.Click += new System.EventHandler(this.mnUOmodeban_Click);
			// 
			// mnUC
			// 
			this.mnUC.Index = 8;
			this.mnUC.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																				 this.mnUCrag,
																				 this.mnUCtime,
																				 this.mnUCversion,
																				 this.mnUCclient,
																				 this.mnUCuser,
																				 this.mnUCsource});
			this.mnUC.Text = "CTCPコマンド(&C)";
			// 
			// mnUCrag
			// 
			this.mnUCrag.Index = 0;
			this.mnUCrag.Text = "ラグタイム(&R)";
			this.mnUCrag.Click += new System.EventHandler(this.mnUCrag_Click);
			// 
			// mnUCtime
			// 
			this.mnUCtime.Index = 1;
			this.mnUCtime.Text = "現地時間(&T)";
			this.mnUCtime.Click += new System.EventHandler(this.mnUCtime_Click);
			// 
			// mnUCversion
			// 
			this.mnUCversion.Index = 2;
			this.mnUCversion.Text = "バージョン情報(&V)";
			this.mnUCversion.Click += new System.EventHandler(this.mnUCversion_Click);
			// 
			// mnUCclient
			// 
			this.mnUCclient.Index = 3;
			this.mnUCclient.Text = "クライアント情報(&C)";
			this.mnUCclient.Click += new System.EventHandler(this.mnUCclient_Click);
			// 
			// mnUCuser
			// 
			this.mnUCuser.Index = 4;
			this.mnUCuser.Text = "ユーザー情報(&U)";
			this.mnUCuser.Click += new System.EventHandler(this.mnUCuser_Click);
			// 
			// mnUCsource
			// 
			this.mnUCsource.Index = 5;
			this.mnUCsource.Text = "ソースファイル(&S)";
			this.mnUCsource.Click += new System.EventHandler(this.mnUCsource_Click);
			// 
			// menuItem17
			// 
			this.menuItem17.Index = 9;
			this.menuItem17.Text = "-";
			// 
			// mnUfile
			// 
			this.mnUfile.Index = 10;
			this.mnUfile.Text = "ファイル送信(&F)";
			this.mnUfile.Click += new System.EventHandler(this.mnUfile_Click);
			// 
			// mnServer
			// 
			this.mnServer.Index = 6;
			this.mnServer.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.mnSversin,
																					 this.mnSlist,
																					 this.mnStime,
																					 this.mnSroot,
																					 this.mnSadmin,
																					 this.mnSinfo,
																					 this.menuItem14,
																					 this.mnSS});
			this.mnServer.Text = "サーバー情報(&S)";
			this.mnServer.Popup += new System.EventHandler(this.mnServer_Popup);
			// 
			// mnSversin
			// 
			this.mnSversin.Index = 0;
			this.mnSversin.Text = "サーバーのバージョン(&V)";
			this.mnSversin.Click += new System.EventHandler(this.mnSversin_Click);
			// 
			// mnSlist
			// 
			this.mnSlist.Index = 1;
			this.mnSlist.Text = "サーバーリスト(&L)";
			this.mnSlist.Click += new System.EventHandler(this.mnSlist_Click);
			// 
			// mnStime
			// 
			this.mnStime.Index = 2;
			this.mnStime.Text = "サーバーの現地時間(&T)";
			this.mnStime.Click += new System.EventHandler(this.mnStime_Click);
			// 
			// mnSroot
			// 
			this.mnSroot.Index = 3;
			this.mnSroot.Text = "サーバーへの経路(&R)";
			this.mnSroot.Click += new System.EventHandler(this.mnSroot_Click);
			// 
			// mnSadmin
			// 
			this.mnSadmin.Index = 4;
			this.mnSadmin.Text = "サーバーの管理者(&A)";
			this.mnSadmin.Click += new System.EventHandler(this.mnSadmin_Click);
			// 
			// mnSinfo
			// 
			this.mnSinfo.Index = 5;
			this.mnSinfo.Text = "サーバー情報(&I)";
			this.mnSinfo.Click += new System.EventHandler(this.mnSinfo_Click);
			// 
			// menuItem14
			// 
			this.menuItem14.Index = 6;
			this.menuItem14.Text = "-";
			// 
			// mnSS
			// 
			this.mnSS.Index = 7;
			this.mnSS.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																				 this.mnSSserver,
																				 this.mnSSiclient,
																				 this.mnSSkline,
																				 this.menuItem7,
																				 this.mnSScomand,
																				 this.mnSSope,
																				 this.mnSStime});
			this.mnSS.Text = "状態(&S)";
			// 
			// mnSSserver
			// 
			this.mnSSserver.Index = 0;
			this.mnSSserver.Text = "接続許可されたサーバー(&A)";
			this.mnSSserver.Click += new System.EventHandler(this.mnSSserver_Click);
			// 
			// mnSSiclient
			// 
			this.mnSSiclient.Index = 1;
			this.mnSSiclient.Text = "接続許可されたクライアント(&I)";
			this.mnSSiclient.Click += new System.EventHandler(this.mnSSiclient_Click);
			// 
			// mnSSkline
			// 
			this.mnSSkline.Index = 2;
			this.mnSSkline.Text = "接続禁止されたクライアント(&K)";
			this.mnSSkline.Click += new System.EventHandler(this.mnSSkline_Click);
			// 
			// menuItem7
			// 
			this.menuItem7.Index = 3;
			this.menuItem7.Text = "-";
			// 
			// mnSScomand
			// 
			this.mnSScomand.Index = 4;
			this.mnSScomand.Text = "利用可能コマンド(&C)";
			this.mnSScomand.Click += new System.EventHandler(this.mnSScomand_Click);
			// 
			// mnSSope
			// 
			this.mnSSope.Index = 5;
			this.mnSSope.Text = "IRCオペレーター(&P)";
			this.mnSSope.Click += new System.EventHandler(this.mnSSope_Click);
			// 
			// mnSStime
			// 
			this.mnSStime.Index = 6;
			this.mnSStime.Text = "稼動時間(&U)";
			this.mnSStime.Click += new System.EventHandler(this.mnSStime_Click);
			// 
			// mnTool
			// 
			this.mnTool.Index = 7;
			this.mnTool.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																				   this.mnToolOption,
																				   this.menuItem10,
																				   this.mnToolAuto});
			this.mnTool.Text = "ツール(&T)";
			// 
			// mnToolOption
			// 
			this.mnToolOption.Index = 0;
			this.mnToolOption.Shortcut = System.Windows.Forms.Shortcut.CtrlO;
			this.mnToolOption.Text = "オプション(&O)";
			this.mnToolOption.Click += new System.EventHandler(this.mnToolOption_Click);
			// 
			// menuItem10
			// 
			this.menuItem10.Index = 1;
			this.menuItem10.Text = "-";
			// 
			// mnToolAuto
			// 
			this.mnToolAuto.Index = 2;
			this.mnToolAuto.Shortcut = System.Windows.Forms.Shortcut.CtrlA;
			this.mnToolAuto.Text = "自動化ツール(&A)";
			this.mnToolAuto.Click += new System.EventHandler(this.mnToolAuto_Click);
			// 
			// mnWin
			// 
			this.mnWin.Index = 8;
			this.mnWin.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																				  this.mnWinCascade,
																				  this.mnWinHori,
																				  this.mnWinVert,
																				  this.menuItem5,
																				  this.mnWinIcon,
																				  this.mnWinMin});
			this.mnWin.Text = "ウィンドウ(&W)";
			this.mnWin.Popup += new System.EventHandler(this.mnWin_Popup);
			// 
			// mnWinCascade
			// 
			this.mnWinCascade.Index = 0;
			this.mnWinCascade.Text = "重ねて表示(&C)";
			this.mnWinCascade.Click += new System.EventHandler(this.mnWinCascade_Click);
			// 
			// mnWinHori
			// 
			this.mnWinHori.Index = 1;
			this.mnWinHori.Text = "上下に並べて表示(&H)";
			this.mnWinHori.Click += new System.EventHandler(this.mnWinHori_Click);
			// 
			// mnWinVert
			// 
			this.mnWinVert.Index = 2;
			this.mnWinVert.Text = "左右に並べて表示(&V)";
			this.mnWinVert.Click += new System.EventHandler(this.mnWinVert_Click);
			// 
			// menuItem5
			// 
			this.menuItem5.Index = 3;
			this.menuItem5.Text = "-";
			// 
			// mnWinIcon
			// 
			this.mnWinIcon.Index = 4;
			this.mnWinIcon.Text = "最大化(&X)";
			this.mnWinIcon.Click += new System.EventHandler(this.mnWinIcon_Click);
			// 
			// mnWinMin
			// 
			this.mnWinMin.Index = 5;
			this.mnWinMin.Text = "最小化(&I)";
			this.mnWinMin.Click += new System.EventHandler(this.mnWinMin_Click);
			// 
			// mnHelp
			// 
			this.mnHelp.Index = 9;
			this.mnHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																				   this.mnHelpTopic,
																				   this.menuItem2,
																				   this.mnHelpVersion});
			this.mnHelp.Text = "ヘルプ(&H)";
			// 
			// mnHelpTopic
			// 
			this.mnHelpTopic.Index = 0;
			this.mnHelpTopic.Shortcut = System.Windows.Forms.Shortcut.CtrlH;
			this.mnHelpTopic.Text = "トピック(&T)";
			this.mnHelpTopic.Click += new System.EventHandler(this.mnHelpTopic_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 1;
			this.menuItem2.Text = "-";
			// 
			// mnHelpVersion
			// 
			this.mnHelpVersion.Index = 2;
			this.mnHelpVersion.Text = "バージョン(&V)";
			this.mnHelpVersion.Click += new System.EventHandler(this.mnHelpVersion_Click);
			// 
			// stb
			// 
			this.stb.Location = new System.Drawing.Point(0, 426);
			this.stb.Name = "stb";
			this.stb.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
																				   this.pnSept1,
																				   this.pnServer,
																				   this.pnSept2,
																				   this.pnChannel,
																				   this.pnSept3,
																				   this.pnSocket,
																				   this.pnWindow});
			this.stb.ShowPanels = true;
			this.stb.Size = new System.Drawing.Size(768, 20);
			this.stb.TabIndex = 7;
			// 
			// pnSept1
			// 
			this.pnSept1.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
			this.pnSept1.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.None;
			this.pnSept1.Width = 10;
			// 
			// pnServer
			// 
			this.pnServer.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.pnServer.Icon = ((System.Drawing.Icon)(resources.GetObject("pnServer.Icon")));
			this.pnServer.ToolTipText = "現在表示されているサーバー";
			this.pnServer.Width = 246;
			// 
			// pnSept2
			// 
			this.pnSept2.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
			this.pnSept2.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.None;
			this.pnSept2.Width = 60;
			// 
			// pnChannel
			// 
			this.pnChannel.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.pnChannel.Icon = ((System.Drawing.Icon)(resources.GetObject("pnChannel.Icon")));
			this.pnChannel.ToolTipText = "現在表示されているチャンネル";
			this.pnChannel.Width = 246;
			// 
			// pnSept3
			// 
			this.pnSept3.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
			this.pnSept3.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.None;
			this.pnSept3.Width = 60;
			// 
			// pnSocket
			// 
			this.pnSocket.ToolTipText = "ソケット";
			this.pnSocket.Width = 80;
			// 
			// pnWindow
			// 
			this.pnWindow.ToolTipText = "ウィンドウ";
			this.pnWindow.Width = 50;
			// 
			// panel2
			// 
			this.panel2.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.panel4,
																				 this.splitter2,
																				 this.tabLeft});
			this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel2.DockPadding.Bottom = 10;
			this.panel2.DockPadding.Left = 10;
			this.panel2.DockPadding.Top = 15;
			this.panel2.Location = new System.Drawing.Point(0, 39);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(168, 387);
			this.panel2.TabIndex = 13;
			// 
			// panel4
			// 
			this.panel4.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.rich,
																				 this.label1,
																				 this.txtOut});
			this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel4.DockPadding.All = 5;
			this.panel4.Location = new System.Drawing.Point(10, 250);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(158, 127);
			this.panel4.TabIndex = 40;
			// 
			// rich
			// 
			this.rich.BackColor = System.Drawing.Color.WhiteSmoke;
			this.rich.DetectUrls = false;
			this.rich.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rich.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.rich.HideSelection = false;
			this.rich.Location = new System.Drawing.Point(5, 16);
			this.rich.Name = "rich";
			this.rich.ReadOnly = true;
			this.rich.Size = new System.Drawing.Size(148, 87);
			this.rich.TabIndex = 40;
			this.rich.Text = "";
			this.rich.TextChanged += new System.EventHandler(this.rich_TextChanged);
			// 
			// label1
			// 
			this.label1.Dock = System.Windows.Forms.DockStyle.Top;
			this.label1.Location = new System.Drawing.Point(5, 5);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(148, 11);
			this.label1.TabIndex = 39;
			this.label1.Text = "サーバーメッセージ:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// txtOut
			// 
			this.txtOut.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.txtOut.Enabled = false;
			this.txtOut.Location = new System.Drawing.Point(5, 103);
			this.txtOut.Multiline = true;
			this.txtOut.Name = "txtOut";
			this.txtOut.Size = new System.Drawing.Size(148, 19);
			this.txtOut.TabIndex = 10;
			this.txtOut.Text = "";
			this.txtOut.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtOut_KeyPress);
			this.txtOut.TextChanged += new System.EventHandler(this.txtOut_TextChanged);
			// 
			// splitter2
			// 
			this.splitter2.Dock = System.Windows.Forms.DockStyle.Top;
			this.splitter2.Location = new System.Drawing.Point(10, 240);
			this.splitter2.Name = "splitter2";
			this.splitter2.Size = new System.Drawing.Size(158, 10);
			this.splitter2.TabIndex = 41;
			this.splitter2.TabStop = false;
			// 
			// tabLeft
			// 
			this.tabLeft.Controls.AddRange(new System.Windows.Forms.Control[] {
																				  this.tabPage1,
																				  this.tabPage2});
			this.tabLeft.Dock = System.Windows.Forms.DockStyle.Top;
			this.tabLeft.Location = new System.Drawing.Point(10, 15);
			this.tabLeft.Name = "tabLeft";
			this.tabLeft.SelectedIndex = 0;
			this.tabLeft.Size = new System.Drawing.Size(158, 225);
			this.tabLeft.TabIndex = 1;
			// 
			// tabPage1
			// 
			this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
			this.tabPage1.Controls.AddRange(new System.Windows.Forms.Control[] {
																				   this.tree});
			this.tabPage1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.tabPage1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.tabPage1.Location = new System.Drawing.Point(4, 21);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Size = new System.Drawing.Size(150, 200);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "接続先";
			// 
			// tree
			// 
			this.tree.ContextMenu = this.cm2;
			this.tree.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tree.HideSelection = false;
			this.tree.ImageList = this.imglist1;
			this.tree.ItemHeight = 14;
			this.tree.Name = "tree";
			this.tree.Size = new System.Drawing.Size(150, 200);
			this.tree.TabIndex = 18;
			this.tree.DoubleClick += new System.EventHandler(this.tree_DoubleClick);
			// 
			// cm2
			// 
			this.cm2.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																				this.mnTsel,
																				this.mnTclose,
																				this.menuItem12,
																				this.mnTjoin,
																				this.mnTmake});
			// 
			// mnTsel
			// 
			this.mnTsel.Index = 0;
			this.mnTsel.Text = "選択(&S)";
			this.mnTsel.Click += new System.EventHandler(this.mnTsel_Click);
			// 
			// mnTclose
			// 
			this.mnTclose.Index = 1;
			this.mnTclose.Text = "閉じる(&C)";
			this.mnTclose.Click += new System.EventHandler(this.mnTclose_Click);
			// 
			// menuItem12
			// 
			this.menuItem12.Index = 2;
			this.menuItem12.Text = "-";
			// 
			// mnTjoin
			// 
			this.mnTjoin.Index = 3;
			this.mnTjoin.Text = "チャンネル入室(&J)";
			this.mnTjoin.Click += new System.EventHandler(this.mnTjoin_Click);
			// 
			// mnTmake
			// 
			this.mnTmake.Index = 4;
			this.mnTmake.Text = "チャンネル作成(&M)";
			this.mnTmake.Click += new System.EventHandler(this.mnTmake_Click);
			// 
			// imglist1
			// 
			this.imglist1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imglist1.ImageSize = new System.Drawing.Size(16, 16);
			this.imglist1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imglist1.ImageStream")));
			this.imglist1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.AddRange(new System.Windows.Forms.Control[] {
																				   this.lv});
			this.tabPage2.Location = new System.Drawing.Point(4, 21);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Size = new System.Drawing.Size(150, 200);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "情報";
			this.tabPage2.Visible = false;
			// 
			// lv
			// 
			this.lv.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																				 this.columnHeader1,
																				 this.columnHeader2});
			this.lv.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lv.FullRowSelect = true;
			this.lv.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lv.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
																			   new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[] {
																																												 new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "nick", System.Drawing.SystemColors.WindowText, System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(255))), new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)))),
																																												 new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "", System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128))))}, -1),
																			   new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[] {
																																												 new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "register", System.Drawing.SystemColors.WindowText, System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224))), new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)))),
																																												 new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "")}, -1),
																			   new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[] {
																																												 new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "name", System.Drawing.SystemColors.WindowText, System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224))), new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)))),
																																												 new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "")}, -1),
																			   new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[] {
																																												 new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "host", System.Drawing.SystemColors.WindowText, System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224))), new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)))),
																																												 new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "")}, -1),
																			   new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[] {
																																												 new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "server", System.Drawing.SystemColors.WindowText, System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224))), new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)))),
																																												 new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "")}, -1),
																			   new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[] {
																																												 new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "serverinfo", System.Drawing.SystemColors.WindowText, System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224))), new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)))),
																																												 new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "")}, -1),
																			   new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[] {
																																												 new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "channel", System.Drawing.SystemColors.WindowText, System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224))), new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)))),
																																												 new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "")}, -1),
																			   new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[] {
																																												 new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "idoltime", System.Drawing.SystemColors.WindowText, System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224))), new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)))),
																																												 new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "")}, -1)});
			this.lv.MultiSelect = false;
			this.lv.Name = "lv";
			this.lv.Size = new System.Drawing.Size(150, 200);
			this.lv.TabIndex = 22;
			this.lv.View = System.Windows.Forms.View.Details;
			this.lv.SizeChanged += new System.EventHandler(this.lv_SizeChanged);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "項目";
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "値";
			// 
			// splitter1
			// 
			this.splitter1.Location = new System.Drawing.Point(168, 39);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(10, 387);
			this.splitter1.TabIndex = 14;
			this.splitter1.TabStop = false;
			// 
			// panel1
			// 
			this.panel1.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.tabCtl});
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(178, 39);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(590, 31);
			this.panel1.TabIndex = 15;
			// 
			// tabCtl
			// 
			this.tabCtl.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.tabCtl.ImageList = this.imglist1;
			this.tabCtl.Location = new System.Drawing.Point(0, 8);
			this.tabCtl.Name = "tabCtl";
			this.tabCtl.SelectedIndex = 0;
			this.tabCtl.Size = new System.Drawing.Size(590, 23);
			this.tabCtl.TabIndex = 12;
			this.tabCtl.SelectedIndexChanged += new System.EventHandler(this.OnSelChange_tab);
			// 
			// timer1
			// 
			this.timer1.Interval = 500;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// ColorDlg
			// 
			this.ColorDlg.FullOpen = true;
			// 
			// FontDlg
			// 
			this.FontDlg.ShowColor = true;
			// 
			// OfileDlg
			// 
			this.OfileDlg.ReadOnlyChecked = true;
			// 
			// cm1
			// 
			this.cm1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																				this.mnCm1copy,
																				this.mnCm1Cls,
																				this.menuItem8,
																				this.mnCm1prop,
																				this.mnCm1save});
			// 
			// mnCm1copy
			// 
			this.mnCm1copy.Index = 0;
			this.mnCm1copy.Text = "コピー(&C)";
			this.mnCm1copy.Click += new System.EventHandler(this.mnCm1copy_Click);
			// 
			// mnCm1Cls
			// 
			this.mnCm1Cls.Index = 1;
			this.mnCm1Cls.Text = "履歴をクリア(&L)";
			this.mnCm1Cls.Click += new System.EventHandler(this.mnCm1Cls_Click);
			// 
			// menuItem8
			// 
			this.menuItem8.Index = 2;
			this.menuItem8.Text = "-";
			// 
			// mnCm1prop
			// 
			this.mnCm1prop.Index = 3;
			this.mnCm1prop.Text = "チャンネルのプロパティ(&P)";
			this.mnCm1prop.Click += new System.EventHandler(this.mnCm1prop_Click);
			// 
			// mnCm1save
			// 
			this.mnCm1save.Index = 4;
			this.mnCm1save.Text = "履歴の保存(&S)";
			this.mnCm1save.Click += new System.EventHandler(this.mnCm1save_Click);
			// 
			// SfileDlg
			// 
			this.SfileDlg.RestoreDirectory = true;
			// 
			// imglist2
			// 
			this.imglist2.ColorDepth = System.Windows.Forms.ColorDepth.Depth16Bit;
			this.imglist2.ImageSize = new System.Drawing.Size(32, 32);
			this.imglist2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imglist2.ImageStream")));
			this.imglist2.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// panel3
			// 
			this.panel3.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.ws9,
																				 this.ws8,
																				 this.ws7,
																				 this.ws6,
																				 this.ws5,
																				 this.ws4,
																				 this.ws3,
																				 this.ws2,
																				 this.ws1,
																				 this.ws0});
			this.panel3.Location = new System.Drawing.Point(392, 168);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(40, 48);
			this.panel3.TabIndex = 19;
			this.panel3.Visible = false;
			// 
			// ws9
			// 
			this.ws9.ContainingControl = this;
			this.ws9.Enabled = true;
			this.ws9.Location = new System.Drawing.Point(0, 8);
			this.ws9.Name = "ws9";
			this.ws9.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("ws9.OcxState")));
			this.ws9.Size = new System.Drawing.Size(28, 28);
			this.ws9.TabIndex = 33;
			this.ws9.ConnectEvent += new System.EventHandler(this.tcp_ConnectEvent);
			this.ws9.DataArrival += new AxMSWinsockLib.DMSWinsockControlEvents_DataArrivalEventHandler(this.tcp_DataArrival);
			this.ws9.Error += new AxMSWinsockLib.DMSWinsockControlEvents_ErrorEventHandler(this.tcp_Error);
			this.ws9.CloseEvent += new System.EventHandler(this.tcp_CloseEvent);
			// 
			// ws8
			// 
			this.ws8.ContainingControl = this;
			this.ws8.Enabled = true;
			this.ws8.Location = new System.Drawing.Point(0, 8);
			this.ws8.Name = "ws8";
			this.ws8.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("ws8.OcxState")));
			this.ws8.Size = new System.Drawing.Size(28, 28);
			this.ws8.TabIndex = 32;
			this.ws8.ConnectEvent += new System.EventHandler(this.tcp_ConnectEvent);
			this.ws8.DataArrival += new AxMSWinsockLib.DMSWinsockControlEvents_DataArrivalEventHandler(this.tcp_DataArrival);
			this.ws8.Error += new AxMSWinsockLib.DMSWinsockControlEvents_ErrorEventHandler(this.tcp_Error);
			this.ws8.CloseEvent += new System.EventHandler(this.tcp_CloseEvent);
			// 
			// ws7
			// 
			this.ws7.ContainingControl = this;
			this.ws7.Enabled = true;
			this.ws7.Location = new System.Drawing.Point(0, 8);
			this.ws7.Name = "ws7";
			this.ws7.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("ws7.OcxState")));
			this.ws7.Size = new System.Drawing.Size(28, 28);
			this.ws7.TabIndex = 31;
			this.ws7.ConnectEvent += new System.EventHandler(this.tcp_ConnectEvent);
			this.ws7.DataArrival += new AxMSWinsockLib.DMSWinsockControlEvents_DataArrivalEventHandler(this.tcp_DataArrival);
			this.ws7.Error += new AxMSWinsockLib.DMSWinsockControlEvents_ErrorEventHandler(this.tcp_Error);
			this.ws7.CloseEvent += new System.EventHandler(this.tcp_CloseEvent);
			// 
			// ws6
			// 
			this.ws6.ContainingControl = this;
			this.ws6.Enabled = true;
			this.ws6.Location = new System.Drawing.Point(0, 8);
			this.ws6.Name = "ws6";
			this.ws6.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("ws6.OcxState")));
			this.ws6.Size = new System.Drawing.Size(28, 28);
			this.ws6.TabIndex = 30;
			this.ws6.ConnectEvent += new System.EventHandler(this.tcp_ConnectEvent);
			this.ws6.DataArrival += new AxMSWinsockLib.DMSWinsockControlEvents_DataArrivalEventHandler(this.tcp_DataArrival);
			this.ws6.Error += new AxMSWinsockLib.DMSWinsockControlEvents_ErrorEventHandler(this.tcp_Error);
			this.ws6.CloseEvent += new System.EventHandler(this.tcp_CloseEvent);
			// 
			// ws5
			// 
			this.ws5.ContainingControl = this;
			this.ws5.Enabled = true;
			this.ws5.Location = new System.Drawing.Point(0, 8);
			this.ws5.Name = "ws5";
			this.ws5.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("ws5.OcxState")));
			this.ws5.Size = new System.Drawing.Size(28, 28);
			this.ws5.TabIndex = 29;
			this.ws5.ConnectEvent += new System.EventHandler(this.tcp_ConnectEvent);
			this.ws5.DataArrival += new AxMSWinsockLib.DMSWinsockControlEvents_DataArrivalEventHandler(this.tcp_DataArrival);
			this.ws5.Error += new AxMSWinsockLib.DMSWinsockControlEvents_ErrorEventHandler(this.tcp_Error);
			this.ws5.CloseEvent += new System.EventHandler(this.tcp_CloseEvent);
			// 
			// ws4
			// 
			this.ws4.ContainingControl = this;
			this.ws4.Enabled = true;
			this.ws4.Location = new System.Drawing.Point(0, 8);
			this.ws4.Name = "ws4";
			this.ws4.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("ws4.OcxState")));
			this.ws4.Size = new System.Drawing.Size(28, 28);
			this.ws4.TabIndex = 28;
			this.ws4.ConnectEvent += new System.EventHandler(this.tcp_ConnectEvent);
			this.ws4.DataArrival += new AxMSWinsockLib.DMSWinsockControlEvents_DataArrivalEventHandler(this.tcp_DataArrival);
			this.ws4.Error += new AxMSWinsockLib.DMSWinsockControlEvents_ErrorEventHandler(this.tcp_Error);
			this.ws4.CloseEvent += new System.EventHandler(this.tcp_CloseEvent);
			// 
			// ws3
			// 
			this.ws3.ContainingControl = this;
			this.ws3.Enabled = true;
			this.ws3.Location = new System.Drawing.Point(0, 8);
			this.ws3.Name = "ws3";
			this.ws3.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("ws3.OcxState")));
			this.ws3.Size = new System.Drawing.Size(28, 28);
			this.ws3.TabIndex = 27;
			this.ws3.ConnectEvent += new System.EventHandler(this.tcp_ConnectEvent);
			this.ws3.DataArrival += new AxMSWinsockLib.DMSWinsockControlEvents_DataArrivalEventHandler(this.tcp_DataArrival);
			this.ws3.Error += new AxMSWinsockLib.DMSWinsockControlEvents_ErrorEventHandler(this.tcp_Error);
			this.ws3.CloseEvent += new System.EventHandler(this.tcp_CloseEvent);
			// 
			// ws2
			// 
			this.ws2.ContainingControl = this;
			this.ws2.Enabled = true;
			this.ws2.Location = new System.Drawing.Point(0, 8);
			this.ws2.Name = "ws2";
			this.ws2.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("ws2.OcxState")));
			this.ws2.Size = new System.Drawing.Size(28, 28);
			this.ws2.TabIndex = 26;
			this.ws2.ConnectEvent += new System.EventHandler(this.tcp_ConnectEvent);
			this.ws2.DataArrival += new AxMSWinsockLib.DMSWinsockControlEvents_DataArrivalEventHandler(this.tcp_DataArrival);
			this.ws2.Error += new AxMSWinsockLib.DMSWinsockControlEvents_ErrorEventHandler(this.tcp_Error);
			this.ws2.CloseEvent += new System.EventHandler(this.tcp_CloseEvent);
			// 
			// ws1
			// 
			this.ws1.ContainingControl = this;
			this.ws1.Enabled = true;
			this.ws1.Location = new System.Drawing.Point(0, 8);
			this.ws1.Name = "ws1";
			this.ws1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("ws1.OcxState")));
			this.ws1.Size = new System.Drawing.Size(28, 28);
			this.ws1.TabIndex = 25;
			this.ws1.ConnectEvent += new System.EventHandler(this.tcp_ConnectEvent);
			this.ws1.DataArrival += new AxMSWinsockLib.DMSWinsockControlEvents_DataArrivalEventHandler(this.tcp_DataArrival);
			this.ws1.Error += new AxMSWinsockLib.DMSWinsockControlEvents_ErrorEventHandler(this.tcp_Error);
			this.ws1.CloseEvent += new System.EventHandler(this.tcp_CloseEvent);
			// 
			// ws0
			// 
			this.ws0.ContainingControl = this;
			this.ws0.Enabled = true;
			this.ws0.Location = new System.Drawing.Point(0, 8);
			this.ws0.Name = "ws0";
			this.ws0.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("ws0.OcxState")));
			this.ws0.Size = new System.Drawing.Size(28, 28);
			this.ws0.TabIndex = 24;
			this.ws0.ConnectEvent += new System.EventHandler(this.tcp_ConnectEvent);
			this.ws0.DataArrival += new AxMSWinsockLib.DMSWinsockControlEvents_DataArrivalEventHandler(this.tcp_DataArrival);
			this.ws0.Error += new AxMSWinsockLib.DMSWinsockControlEvents_ErrorEventHandler(this.tcp_Error);
			this.ws0.CloseEvent += new System.EventHandler(this.tcp_CloseEvent);
			// 
			// panel5
			// 
			this.panel5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel5.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.toolBar5,
																				 this.toolBar4,
																				 this.toolBar3,
																				 this.toolBar2,
																				 this.toolBar1});
			this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel5.Name = "panel5";
			this.panel5.Size = new System.Drawing.Size(768, 39);
			this.panel5.TabIndex = 27;
			// 
			// toolBar5
			// 
			this.toolBar5.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.toolBar5.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																						this.tbsp3,
																						this.tlbOption,
																						this.tlbAuto,
																						this.tlbHelp});
			this.toolBar5.ButtonSize = new System.Drawing.Size(34, 34);
			this.toolBar5.Divider = false;
			this.toolBar5.Dock = System.Windows.Forms.DockStyle.None;
			this.toolBar5.DropDownArrows = true;
			this.toolBar5.ImageList = this.imglist2;
			this.toolBar5.Location = new System.Drawing.Point(576, 0);
			this.toolBar5.Name = "toolBar5";
			this.toolBar5.ShowToolTips = true;
			this.toolBar5.Size = new System.Drawing.Size(128, 39);
			this.toolBar5.TabIndex = 31;
			this.toolBar5.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar5_ButtonClick);
			// 
			// tbsp3
			// 
			this.tbsp3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tlbOption
			// 
			this.tlbOption.ImageIndex = 10;
			this.tlbOption.Tag = "option";
			this.tlbOption.ToolTipText = "オプション設定を表示します";
			// 
			// tlbAuto
			// 
			this.tlbAuto.ImageIndex = 13;
			this.tlbAuto.Tag = "auto";
			this.tlbAuto.ToolTipText = "自動化ツールを表示します";
			// 
			// tlbHelp
			// 
			this.tlbHelp.ImageIndex = 11;
			this.tlbHelp.Tag = "help";
			this.tlbHelp.ToolTipText = "ヘルプトピックを表示します";
			// 
			// toolBar4
			// 
			this.toolBar4.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.toolBar4.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																						this.tbsp5,
																						this.tlbChannel,
																						this.tlbUser});
			this.toolBar4.ButtonSize = new System.Drawing.Size(34, 34);
			this.toolBar4.Divider = false;
			this.toolBar4.Dock = System.Windows.Forms.DockStyle.None;
			this.toolBar4.DropDownArrows = true;
			this.toolBar4.ImageList = this.imglist2;
			this.toolBar4.Location = new System.Drawing.Point(464, 0);
			this.toolBar4.Name = "toolBar4";
			this.toolBar4.ShowToolTips = true;
			this.toolBar4.Size = new System.Drawing.Size(88, 39);
			this.toolBar4.TabIndex = 30;
			this.toolBar4.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar4_ButtonClick);
			// 
			// tbsp5
			// 
			this.tbsp5.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tlbChannel
			// 
			this.tlbChannel.ImageIndex = 8;
			this.tlbChannel.Tag = "channel";
			this.tlbChannel.ToolTipText = "チャンネルリストを表示します";
			// 
			// tlbUser
			// 
			this.tlbUser.ImageIndex = 9;
			this.tlbUser.Tag = "user";
			this.tlbUser.ToolTipText = "ユーザーリストを表示します";
			// 
			// toolBar3
			// 
			this.toolBar3.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.toolBar3.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																						this.tbsp4,
																						this.tlbJoin,
																						this.tlbPart,
																						this.tlbMake,
																						this.tlbProp,
																						this.tlbAway});
			this.toolBar3.ButtonSize = new System.Drawing.Size(34, 34);
			this.toolBar3.Divider = false;
			this.toolBar3.Dock = System.Windows.Forms.DockStyle.None;
			this.toolBar3.DropDownArrows = true;
			this.toolBar3.ImageList = this.imglist2;
			this.toolBar3.Location = new System.Drawing.Point(232, 0);
			this.toolBar3.Name = "toolBar3";
			this.toolBar3.ShowToolTips = true;
			this.toolBar3.Size = new System.Drawing.Size(208, 39);
			this.toolBar3.TabIndex = 29;
			this.toolBar3.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar3_ButtonClick);
			// 
			// tbsp4
			// 
			this.tbsp4.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tlbJoin
			// 
			this.tlbJoin.ImageIndex = 4;
			this.tlbJoin.Tag = "join";
			this.tlbJoin.ToolTipText = "チャンネルに入室します";
			// 
			// tlbPart
			// 
			this.tlbPart.ImageIndex = 5;
			this.tlbPart.Tag = "part";
			this.tlbPart.ToolTipText = "表示中チャンネルから退室します";
			// 
			// tlbMake
			// 
			this.tlbMake.ImageIndex = 6;
			this.tlbMake.Tag = "make";
			this.tlbMake.ToolTipText = "チャンネルを作成します";
			// 
			// tlbProp
			// 
			this.tlbProp.ImageIndex = 7;
			this.tlbProp.Tag = "prop";
			this.tlbProp.ToolTipText = "表示中チャンネルのプロパティを表示します";
			// 
			// tlbAway
			// 
			this.tlbAway.ImageIndex = 12;
			this.tlbAway.Tag = "away";
			this.tlbAway.ToolTipText = "一時退席します";
			// 
			// toolBar2
			// 
			this.toolBar2.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.toolBar2.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																						this.tbsp2,
																						this.tlbSave,
																						this.tlbClient});
			this.toolBar2.ButtonSize = new System.Drawing.Size(34, 34);
			this.toolBar2.Divider = false;
			this.toolBar2.Dock = System.Windows.Forms.DockStyle.None;
			this.toolBar2.DropDownArrows = true;
			this.toolBar2.ImageList = this.imglist2;
			this.toolBar2.Location = new System.Drawing.Point(120, 0);
			this.toolBar2.Name = "toolBar2";
			this.toolBar2.ShowToolTips = true;
			this.toolBar2.Size = new System.Drawing.Size(88, 39);
			this.toolBar2.TabIndex = 28;
			this.toolBar2.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar2_ButtonClick);
			// 
			// tbsp2
			// 
			this.tbsp2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tlbSave
			// 
			this.tlbSave.ImageIndex = 2;
			this.tlbSave.Tag = "save";
			this.tlbSave.ToolTipText = "表示中ウィンドウのログを保存します";
			// 
			// tlbClient
			// 
			this.tlbClient.ImageIndex = 3;
			this.tlbClient.Tag = "client";
			this.tlbClient.ToolTipText = "クライアント表示設定を行います";
			// 
			// toolBar1
			// 
			this.toolBar1.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																						this.tbsp1,
																						this.tlbCon,
																						this.tblDis});
			this.toolBar1.ButtonSize = new System.Drawing.Size(34, 34);
			this.toolBar1.Divider = false;
			this.toolBar1.Dock = System.Windows.Forms.DockStyle.None;
			this.toolBar1.DropDownArrows = true;
			this.toolBar1.ImageList = this.imglist2;
			this.toolBar1.Location = new System.Drawing.Point(8, 0);
			this.toolBar1.Name = "toolBar1";
			this.toolBar1.ShowToolTips = true;
			this.toolBar1.Size = new System.Drawing.Size(88, 39);
			this.toolBar1.TabIndex = 27;
			this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
			// 
			// tbsp1
			// 
			this.tbsp1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tlbCon
			// 
			this.tlbCon.ImageIndex = 0;
			this.tlbCon.Tag = "con";
			this.tlbCon.ToolTipText = "サーバーに接続します";
			// 
			// tblDis
			// 
			this.tblDis.ImageIndex = 1;
			this.tblDis.Tag = "dis";
			this.tblDis.ToolTipText = "表示中サーバーから切断します";
			// 
			// notifyIcon1
			// 
			this.notifyIcon1.ContextMenu = this.cm3;
			this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
			this.notifyIcon1.Text = "hi-IRC";
			this.notifyIcon1.DoubleClick += new System.EventHandler(this.notifyIcon1_DoubleClick);
			// 
			// cm3
			// 
			this.cm3.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																				this.mnTaskMax,
																				this.mnTaskNormal,
																				this.menuItem18,
																				this.menuItem19});
			// 
			// mnTaskMax
			// 
			this.mnTaskMax.DefaultItem = true;
			this.mnTaskMax.Index = 0;
			this.mnTaskMax.Text = "最大化";
			this.mnTaskMax.Click += new System.EventHandler(this.mnTaskMax_Click);
			// 
			// mnTaskNormal
			// 
			this.mnTaskNormal.Index = 1;
			this.mnTaskNormal.Text = "通常のサイズ";
			this.mnTaskNormal.Click += new System.EventHandler(this.mnTaskNormal_Click);
			// 
			// menuItem18
			// 
			this.menuItem18.Index = 2;
			this.menuItem18.Text = "-";
			// 
			// menuItem19
			// 
			this.menuItem19.Index = 3;
			this.menuItem19.Text = "hi-IRCの終了";
			this.menuItem19.Click += new System.EventHandler(this.menuItem19_Click);
			// 
			// frmMain
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(768, 446);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.panel3,
																		  this.panel1,
																		  this.splitter1,
																		  this.panel2,
																		  this.stb,
																		  this.panel5});
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.IsMdiContainer = true;
			this.Menu = this.mainMenu1;
			this.Name = "frmMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "hi-IRC";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.MdiChildActivate += new System.EventHandler(this.OnMdiChildActive_form);
			this.Load += new System.EventHandler(this.OnLoad_Form);
			this.LocationChanged += new System.EventHandler(this.frmMain_LocationChanged);
			// Mono は最小化で LocationChanged でなく Resize を起こす
			this.Resize += new System.EventHandler(this.frmMain_LocationChanged);
			this.Closed += new System.EventHandler(this.frmMain_Closed);
			((System.ComponentModel.ISupportInitialize)(this.pnSept1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pnServer)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pnSept2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pnChannel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pnSept3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pnSocket)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pnWindow)).EndInit();
			this.panel2.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this.tabLeft.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ws9)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ws8)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ws7)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ws6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ws5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ws4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ws3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ws2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ws1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ws0)).EndInit();
			this.panel5.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// アプリケーションのメイン エントリ ポイントです。
		/// </summary>
		[STAThread]
		static void Main() 
		{
			// Main is marked [STAThread], as hosting the ActiveX Winsock controls requires. The
			// message loop ends when this form closes.
			Application.Run(new frmMain());
		}

		/// <summary>
		/// Builds the 16-entry palette in module.ColorArray, which other code indexes by colour
		/// number; for example, 4 gives Red. Slot 0 follows the system text colour instead of a
		/// fixed colour, so it tracks the Windows theme.
		/// </summary>
		void InitColor()
		{
			module.ColorArray = new Color[16];
			module.ColorArray[0]  = SystemColors.WindowText;
			module.ColorArray[1]  = Color.Black;
			module.ColorArray[2]  = Color.Blue;
			module.ColorArray[3]  = Color.LimeGreen;
			module.ColorArray[4]  = Color.Red;
			module.ColorArray[5]  = Color.Brown;
			module.ColorArray[6]  = Color.MediumOrchid;
			module.ColorArray[7]  = Color.Orange;
			module.ColorArray[8]  = Color.Yellow;
			module.ColorArray[9]  = Color.YellowGreen;
			module.ColorArray[10] = Color.SpringGreen;
			module.ColorArray[11] = Color.Aqua;
			module.ColorArray[12] = Color.CornflowerBlue;
			module.ColorArray[13] = Color.HotPink;
			module.ColorArray[14] = Color.DimGray;
			module.ColorArray[15] = Color.LightGray;
		}

		private void InitEvent()
		{
			// There are always five slots, whether or not the INI has that many event sections.
			module.EventProviders = new EventProvider[5];
			// One 256-character buffer is reused for every key. Each GetPrivateProfileString call
			// overwrites it, and longer values are cut to fit.
			System.Text.StringBuilder inBuffer = new System.Text.StringBuilder(256);
			// Up to five event sections, "Event 0" through "Event 4", are read. Missing sections
			// leave their EventProviders slots null, so readers of EventProviders must allow gaps.
			for (int i = 0;i < 5;i++)
			{
				
				module.GetPrivateProfileString("Event " + i.ToString(), "event", "", inBuffer, (uint)inBuffer.Capacity, module.iniPath);
				// The "event" key decides whether a section is loaded at all. Once it is present,
				// "event" and "action" must hold integer text and "isUse" must hold True or False,
				// since Convert parses them directly.
				if (inBuffer.Length != 0)
				{
					module.EventProviders[i] = new EventProvider();
					EventProvider eP = module.EventProviders[i];
					eP.Event = Convert.ToInt32(inBuffer.ToString());	//イベントタイプ
					module.GetPrivateProfileString("Event " + i.ToString(), "eventUser", "", inBuffer, (uint)inBuffer.Capacity, module.iniPath);
					eP.EventUser = inBuffer.ToString();
					module.GetPrivateProfileString("Event " + i.ToString(), "eventRoom", "", inBuffer, (uint)inBuffer.Capacity, module.iniPath);
					eP.EventChannel = inBuffer.ToString();
					module.GetPrivateProfileString("Event " + i.ToString(), "eventMes", "", inBuffer, (uint)inBuffer.Capacity, module.iniPath);
					eP.EventMessage = inBuffer.ToString();
					//アクション
					module.GetPrivateProfileString("Event " + i.ToString(), "action", "", inBuffer, (uint)inBuffer.Capacity, module.iniPath);
					eP.Action = Convert.ToInt32(inBuffer.ToString());
					module.GetPrivateProfileString("Event " + i.ToString(), "actionSub", "", inBuffer, (uint)inBuffer.Capacity, module.iniPath);
					eP.ActionSubject = inBuffer.ToString();
					//有効フラグ
					module.GetPrivateProfileString("Event " + i.ToString(), "isUse", "", inBuffer, (uint)inBuffer.Capacity, module.iniPath);
					eP.isUse = Convert.ToBoolean(inBuffer.ToString());
				}
			}

			// The five address slots are allocated before the "ip" key is checked, so when the key
			// is missing, readers find an array of nulls rather than a null array.
			module.IPads = new IPad[5];
			module.GetPrivateProfileString("Logon", "ip", "", inBuffer, (uint)inBuffer.Capacity, module.iniPath);
			if (inBuffer.ToString() == "")
				return;
			// The "Logon" / "ip" value is a space-separated list of tokens, and each token is
			// split into an address and a use flag below.
			string SplitIp = inBuffer.ToString();
			//文字列の切り抜き
			string[] ipAll = SplitIp.Split(new Char[]{' '});	//' 'で分割
			string str;	//ipアドレス切りだし用
			bool bl;	//採用フラグ
			// IPads holds five slots, so a sixth token in the "ip" entry overflows the array.
			for (int i2 = 0;i2 < ipAll.Length;i2++)
			{
				// Each token is a number followed by one flag character. The number, without its
				// last character, becomes the address through IPAddress(Int64), and a trailing 't'
				// sets isUse. For example, "12345t" gives an address built from 12345 with isUse
				// true, while "12345f" gives isUse false.
				str = ipAll[i2].Substring(0, ipAll[i2].Length-1);
				if (ipAll[i2].Substring(ipAll[i2].Length-1) == "t")
					bl = true;
				else
					bl = false;
				module.IPads[i2] = new IPad();
				module.IPads[i2].ip = new System.Net.IPAddress(Convert.ToInt64(str));
				module.IPads[i2].isUse = bl;
			}
		}

		/// <summary>
		/// The form's own DialogResult holds the dialog's result. The dialog is disposed before the
		/// check, so only that result survives. Any result other than Cancel goes on to
		/// ConnectSocket, whose bool result is not used here.
		/// </summary>
		private void ConnectServer()
		{
			insCon = new ConnectionSettingsForm();
			base.DialogResult = insCon.ShowDialog();
			insCon.Dispose();
			insCon = null;
			if (base.DialogResult == DialogResult.Cancel)	//キャンセルボタンが押された場合
				return;
			ConnectSocket();	//サーバに接続する
		}

		/// <summary>
		/// Disconnects the server behind the active window, whatever kind of window it is.
		/// </summary>
		private void DisconnectServer()		//切断時の処理
		{
			if (base.MdiChildren.Length == 0)	//ウィンドウが無い
				return;
			// The active window's ChildBinder is followed up to its parent, and the server-level
			// Binder, not the child, is passed to DisposeBinder.
			Binder tBind = ((IrcCommands.GetObjectFromForm(base.ActiveMdiChild, "cb") as ChildBinder).ParentBinder);	//親リリースで解放
			IrcCommands.DisposeBinder(tBind);
		}

		/// <summary>
		/// Fills module.FontaColor with nine colour and font pairs indexed by message kind, as the
		/// case comments show. Slot 8 is a background colour, and ClientDisp uses only its colour.
		/// </summary>
		void InitFont()
		{
			module.FontaColor = new FontAndColor[9];
			for (int i = 0;i < module.FontaColor.Length;i++)
			{
				Color fColor = new Color();
				// new FontStyle() is Regular (0), and cases 1 to 3, 6 and 8 leave it that way.
				FontStyle fStyle = new FontStyle();
				switch (i)
				{
					case 0:
						fColor = Color.Teal;	//自分の発言
						fStyle = FontStyle.Bold;
						break;
					case 1:
						fColor = Color.Blue;	//親発言１
						break;
					case 2:
						fColor = SystemColors.WindowText;	//親発言２
						break;
					case 3:
						fColor = Color.Navy;	//相手の発言
						break;
					case 4:
						fColor = Color.Maroon;	//Join
						fStyle = FontStyle.Underline;
						break;
					case 5:
						fColor = Color.Purple;	//参加メンバ一覧
						fStyle = FontStyle.Italic;
						break;
					case 6:
						fColor = Color.Red;	//キック
						break;
					case 7:
						fColor = Color.Fuchsia;	//追加説明
						fStyle = FontStyle.Bold;
						break;
					case 8:
						fColor = SystemColors.Window;	//バック
						break;
				}
				module.FontaColor[i] = new FontAndColor();
				module.FontaColor[i].mColor = fColor;
				// Every slot gets the same 9-point face and character set; only colour and style
				// differ. For example, slot 4 ends up Maroon, 9 pt, underlined.
				module.FontaColor[i].mFont = new Font("MS UI Gothic", 9, fStyle, System.Drawing.GraphicsUnit.Point, (System.Byte)128);
			}

		}

		/// <summary>
		/// Tags one socket with "c", the same marker ConnectSocket puts on a socket it uses for an
		/// outgoing connection.
		/// </summary>
		void InitTcp(int Ref)
		{
			module.tcp[Ref].Tag = "c";
		}

		/// <summary>
		/// Maps the ten designer sockets into module.tcp so that wsN sits at index N.
		/// module.MAX_SOCKET must be at least 10 for these assignments to fit.
		/// </summary>
		void InitDefTcp()
		{
			module.tcp = new AxMSWinsockLib.AxWinsock[module.MAX_SOCKET];
			module.tcp[0] = ws0;
			module.tcp[1] = ws1;
			module.tcp[2] = ws2;
			module.tcp[3] = ws3;
			module.tcp[4] = ws4;
			module.tcp[5] = ws5;
			module.tcp[6] = ws6;
			module.tcp[7] = ws7;
			module.tcp[8] = ws8;
			module.tcp[9] = ws9; 
		}

		private void OnLoad_Form(object sender, System.EventArgs e)
		{
			System.Text.StringBuilder inBuffer = new System.Text.StringBuilder(256);
			// Reads Server/OpenWindow. When the value is True, the connect menu item is clicked
			// from code, so the connection dialog opens as soon as the form has loaded.
			module.GetPrivateProfileString("Server", "OpenWindow", false.ToString(), inBuffer, (uint)inBuffer.Capacity, module.iniPath);
			// A missing "OpenWindow" key reads as the default "False".
			if (Convert.ToBoolean(inBuffer.ToString()))
				mnFileCon.PerformClick();
		}

		/// <summary>
		/// Returns false, without connecting, when there is no free socket or no free Binder slot,
		/// or when any step throws. A true result only means the attempt has started.
		/// </summary>
		private bool ConnectSocket()	//サーバに接続する
		{
			try
			{
				// The search result is stored in module.nSockR even when it is -1, so after a
				// failed search the shared index holds -1.
				if ((module.nSockR = IrcCommands.GetAvailableSocketnum()) == -1)
					return false;	//空きがなかった
				int tNum = module.nSockR;
				// The status bar is updated before the Binder check, so it can show a socket
				// number even when the method then returns false for lack of a Binder slot. The
				// number shown is 1-based: socket index 0 appears as "1".
				pnSocket.Text = (tNum+1).ToString();	//ステータスバーにソケット番号を表示
				// The Binder slot is chosen on its own and need not share the socket's index.
				// mSockRefnum and mWs record which socket belongs to this Binder.
				int tRef = IrcCommands.GetAvailableBinderRef();
				if (tRef == -1)
					return false;	//Binderに空きがない
				module.Binders[tRef] = new Binder();
				module.Binders[tRef].mIndex = tRef;
				module.Binders[tRef].mWs = module.tcp[tNum];	//ws登録
				module.tcp[tNum].Tag = "c";	//接続側
				module.Binders[tRef].mSockRefnum = tNum;
				// Connect only starts the attempt. Success arrives later through tcp_ConnectEvent,
				// which sets mServer, and the timer below handles a server that never answers.
				module.tcp[tNum].Connect(module.Infos.Server, module.Infos.intPort);	//接続
				#region サーバーが応答しないかどうか 5秒立ったらBreak
				// This timer fires once after 5 seconds on the form's thread. If tcp_ConnectEvent
				// has not named this attempt's binder by then, OnTimedEvent2 treats the server as
				// unreachable and frees that binder; a second connect keeps its own timer.
				Binder pending = module.Binders[tRef];
				System.Timers.Timer t = new System.Timers.Timer(5000);
				t.SynchronizingObject = this;
				t.Elapsed += delegate(object source, System.Timers.ElapsedEventArgs te) { OnTimedEvent2(source, pending); };
				t.Enabled = true;
				#endregion
			}
			catch (Exception e)
			{
				// Exceptions during setup are shown to the user as a message box, and false is
				// returned.
				System.Windows.Forms.MessageBox.Show(e.Message);
				return false;
			}
			return true;
		}

		/// <summary>
		/// The timer is disabled on its first tick, so it fires once.
		/// </summary>
		private void OnTimedEvent2(Object source, Binder bn)
		{	
			(source as System.Timers.Timer).Enabled = false;
			// まだつながらず、その間に閉じられてもいない接続だけ
			if (bn.mServer == null && module.Binders[bn.mIndex] == bn)
			{
				// The mIndex comparison skips a Binder whose slot has been freed, or refilled by a
				// later connection, within the five seconds, so only a still-pending attempt is
				// reported and disposed.
				IrcCommands.MessBoxErrorShow("サーバーが見つかりません");
				IrcCommands.DisposeBinder(bn);
			}
		}

		/// <summary>
		/// Opens the status window for a newly connected server. It builds a ChildBinder that links
		/// the frmStat, a tab, a root tree node and the server's Binder, and appends it to
		/// bn.Children.
		/// </summary>
		private void AddServer(Binder bn)
		{
			this.SuspendLayout();
			// The ChildBinder's mSubject is left unset here. AwayClick uses that null to tell the
			// server window apart from channel and private windows, and the node lookup in
			// AddMdiChildRoom passes a null subject.
			ChildBinder CBinder = new ChildBinder();
			insStat = new frmStat();
			insStat.rich.SelectionColor = Color.Blue;
			// The first line of the status log is written in blue before the window is shown.
			insStat.rich.AppendText(bn.mServer + " に接続しました\r\n");
			insStat.CBRef = CBinder;
			CBinder.mForm = insStat;
			//TabPage作成
			TabPage tTabPage = new TabPage(bn.mServer);
			tTabPage.ImageIndex = 0;
			CBinder.mTabPage = tTabPage;
			// The tab is added before the window is shown, which keeps the tab order the same as
			// the MdiChildren order that OnSelChange_tab depends on.
			tabCtl.TabPages.Add(tTabPage);
			//親Formのみ公開
			insStat.MdiParent = this;
			insStat.Text = bn.mServer;
			insStat.Show();
			//ツリー
			TreeNode tNode = new TreeNode(bn.mServer, 0, 0);
			tNode.Tag = CBinder;
			// The node is added at the root with image 0. TreeContext treats ImageIndex 0 as a
			// server node and closes the whole Binder for it.
			tree.Nodes.Add(tNode);
			CBinder.mNode = tNode;
			//ステータスバー
			pnServer.Text = "現在 " + bn.mServer + " に接続中";
			// The status bar's window count is the number of MDI children after this window was
			// added.
			pnWindow.Text = (base.MdiChildren.Length).ToString();
			// Linking back to bn comes last, after Show, so menu handlers that go through
			// ParentBinder work only after this method returns.
			CBinder.ParentBinder = bn;
			bn.Children.Add(CBinder);	//ChildBinder追加
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Opens a channel window for Subject under server bn and returns its ChildBinder, which
		/// ties together the frmChat, the tab (image 1), the tree node and the parent Binder.
		/// </summary>
		public ChildBinder AddMdiChildRoom(Binder bn, string Subject)
		{
			this.SuspendLayout();
			ChildBinder CBinder = new ChildBinder();
			CBinder.mSubject = Subject;
			insChat = new frmChat();
			// New channel windows start without operator status, and mnUser_Popup enables the
			// operator submenu only from this flag.
			insChat.isOperator = false;
			insChat.CBRef = CBinder;
			CBinder.mForm = insChat;
			//TabPage作成
			TabPage tTabPage = new TabPage(Subject);
			tTabPage.ImageIndex = 1;
			CBinder.mTabPage = tTabPage;
			tabCtl.TabPages.Add(tTabPage);
			//親Formのみ公開
			insChat.MdiParent = this;
			insChat.Text = Subject;
			insChat.Show();
			//ツリー
			TreeNode tNode = new TreeNode(Subject, 1, 1);
			tNode.Tag = CBinder;
			// Looks up the server's own ChildBinder by passing a null subject, the state AddServer
			// leaves it in. The channel node goes under that binder's tree node, which is expanded
			// so the new node is visible.
			ChildBinder sBin = IrcCommands.GetCBFromPB(bn, null);
			sBin.mNode.Nodes.Add(tNode);
			sBin.mNode.Expand();
			CBinder.mNode = tNode;
			//ステータスバー
			pnChannel.Text = "チャンネル " + Subject;
			pnWindow.Text = (base.MdiChildren.Length).ToString();
			CBinder.ParentBinder = bn;
			bn.Children.Add(CBinder);	//ChildBinder追加
			this.ResumeLayout(false);
			return CBinder;
		}

		/// <summary>
		/// Same as AddMdiChildRoom, but for a private conversation: it builds a frmPriv, uses tab
		/// and tree image 2, and shows "プライベート" in the status bar.
		/// </summary>
		public ChildBinder AddMdiChildPriv(Binder bn, string Subject)
		{
			this.SuspendLayout();
			ChildBinder CBinder = new ChildBinder();
			CBinder.mSubject = Subject;
			insPriv = new frmPriv();
			insPriv.CBRef = CBinder;
			CBinder.mForm = insPriv;
			//TabPage作成
			TabPage tTabPage = new TabPage(Subject);
			tTabPage.ImageIndex = 2;
			CBinder.mTabPage = tTabPage;
			tabCtl.TabPages.Add(tTabPage);
			//親Formのみ公開
			insPriv.MdiParent = this;
			insPriv.Text = Subject;
			insPriv.Show();
			//ツリー
			TreeNode tNode = new TreeNode(Subject, 2, 2);
			tNode.Tag = CBinder;
			ChildBinder sBin = IrcCommands.GetCBFromPB(bn, null);
			sBin.mNode.Nodes.Add(tNode);
			// ExpandAll opens every level under the server node, where AddMdiChildRoom opens only
			// one level.
			sBin.mNode.ExpandAll();
			CBinder.mNode = tNode;
			//ステータスバー
			pnChannel.Text = "プライベート " + Subject;
			pnWindow.Text = (base.MdiChildren.Length).ToString();
			CBinder.ParentBinder = bn;
			bn.Children.Add(CBinder);	//ChildBinder追加
			this.ResumeLayout(false);
			return CBinder;
		}

		/// <summary>
		/// Activates the MDI child that has the same index as the selected tab. This relies on tabs
		/// and children being added in the same order.
		/// </summary>
		private void OnSelChange_tab(object sender, System.EventArgs e)
		{
			try
			{
				if (tabCtl.TabCount == 0)
					return;
				int index = tabCtl.SelectedIndex;
				// Window updates are frozen by locking the desktop window during activation, which
				// avoids flicker, and passing 0 afterwards releases the lock. Any exception is
				// swallowed.
				module.LockWindowUpdate(module.GetDesktopWindow());	//再描画停止
				base.MdiChildren[index].Activate();
				module.LockWindowUpdate((System.IntPtr)0);	//描画再開
			}
			catch {}
		}

		/// <summary>
		/// Keeps the tab selection and the server and channel status panels in line with the MDI
		/// child that has just been activated. Any failure, such as having no active child, is
		/// swallowed.
		/// </summary>
		private void OnMdiChildActive_form(object sender, System.EventArgs e)
		{
			try
			{
				ChildBinder cBin = (IrcCommands.GetObjectFromForm(base.ActiveMdiChild, "cb") as ChildBinder);
				tabCtl.SelectedTab = cBin.mTabPage;
				pnServer.Text = "現在 " + cBin.ParentBinder.mServer + " に接続中";
				string o;
				// Only chat and private windows name a subject. For the server's status window,
				// the channel panel is cleared.
				if (cBin.mForm is frmChat)
					o = "チャンネル " + cBin.mSubject;
				else if (cBin.mForm is frmPriv)
					o = "プライベート " + cBin.mSubject;
				else
					o = "";
				pnChannel.Text = o;
			}
			catch {}
		}

		/// <summary>
		/// Handles a close started by the remote side. The socket is mapped back to its Binder, the
		/// user is told which server dropped, and the whole Binder is disposed.
		/// </summary>
		private void tcp_CloseEvent(object sender, System.EventArgs e)
		{
			//接続先からの切断
			AxMSWinsockLib.AxWinsock o = sender as AxMSWinsockLib.AxWinsock;
			Binder cBin = IrcCommands.GetBinderFromWs(o);
			IrcCommands.MessBoxErrorShow(cBin.mServer + " から切断しました");
			IrcCommands.DisposeBinder(cBin);
		}

		/// <summary>
		/// Runs once the TCP connection is up. It sends the registration lines (an optional PASS,
		/// then USER, then NICK), records the server name and nick on the Binder, opens the status
		/// window, and then sends the optional invisible mode and auto-join.
		/// </summary>
		private void tcp_ConnectEvent(object sender, System.EventArgs e)
		{
			AxMSWinsockLib.AxWinsock tws = sender as AxMSWinsockLib.AxWinsock;
			//ユーザ情報を申請
			string sendData;
			// Snormal false means a server password is in use. In that case PASS goes first and
			// the USER identity comes from opt.Sidtxt rather than Infos.RegName.
			if (!module.opt.Snormal)	//パスあり
			{
				IrcCommands.SendDataToSock("pass " + module.opt.Spasstxt, tws);	//PASS
				// The USER line is built from the identity, the local host name, the remote host
				// and ":" plus the real name. For example, identity "id1", host "a", remote "b"
				// and real name "R" give "user id1 a b :R".
				sendData = "user " + module.opt.Sidtxt + " " + tws.LocalHostName + " " + tws.RemoteHost + " :" + module.Infos.RealName;
			}
			else
				sendData = "user " + module.Infos.RegName + " " + tws.LocalHostName + " " + tws.RemoteHost + " :" + module.Infos.RealName;
			IrcCommands.SendDataToSock(sendData, tws);
			// The nick is sent right after USER, before any server reply is read.
			IrcCommands.SendDataToSock("nick " + module.Infos.NickName, tws);
			Binder tBnd = IrcCommands.GetBinderFromWs(tws);
			// The binder learns its server name only here, so AddServer must run after this line
			// for the tab, tree node and status text to be labelled. The name also tells the
			// pending 5-second timeout that this connection succeeded.
			tBnd.mServer = tws.RemoteHost;	//ここで登録
			// The nick recorded on the Binder is the one requested. ClientDisp and UserMenu
			// compare against this value.
			tBnd.mNick = module.Infos.NickName;
			AddServer(tBnd);
			//不可視モードにする場合
			if (!module.opt.Bident)
				IrcCommands.SendDataToSock("mode " + tBnd.mNick + " +i", tBnd.mWs);
			//参加チャンネルが設定されている場合
			if (module.opt.Joinbool && module.opt.Jointxt != "")
				IrcCommands.SendDataToSock("join " + module.opt.Jointxt, tBnd.mWs);
		}

		/// <summary>
		/// Reads everything that has arrived on the socket, decodes it with the character set
		/// chosen by IrcCommands.SetEncoding, and hands the text with its Binder to
		/// IrcCommands.GetData.
		/// </summary>
		private void tcp_DataArrival(object sender, AxMSWinsockLib.DMSWinsockControlEvents_DataArrivalEvent e)
		{
			AxMSWinsockLib.AxWinsock tws = sender as AxMSWinsockLib.AxWinsock;
			object rData = new System.Object();
			// rData must come back as a byte array, because the next line casts it with "as
			// byte[]" before decoding.
			tws.GetData(ref rData, 8209, e.bytesTotal);
			string ss = module.TextEncoding.GetString(rData as byte[]);
			Binder rBnd = IrcCommands.GetBinderFromWs(tws);
			IrcCommands.GetData(ss, rBnd);	//データの処理
		}

		private void tcp_Error(object sender, AxMSWinsockLib.DMSWinsockControlEvents_ErrorEvent e)
		{
		}

		/// <summary>
		/// Runs after the main window has closed and releases every server connection that is still
		/// open.
		/// </summary>
		private void frmMain_Closed(object sender, System.EventArgs e)
		{
			// Empty slots are skipped, so binders stored after a gap are disposed too.
			foreach (Binder bn in module.Binders)
			{
				if (bn != null)
					IrcCommands.DisposeBinder(bn);
				else
					continue;
			}
		}

		private void mnChanEnter_Click(object sender, System.EventArgs e)
		{
			JoinChanAndMake(0);
		}

		/// <summary>
		/// Mode 0 opens the join dialog and mode 1 the channel-creation dialog. Both target the
		/// server behind the active window, and both return at once when no window is active.
		/// </summary>
		private void JoinChanAndMake(byte Mode)
		{
			//どちらのメニューがクリックされたかで処理変更
			if (base.ActiveMdiChild == null)
				return;
			// Any window kind works here, whether status, channel or private, because only its
			// server Binder is used.
			ChildBinder cBin = (IrcCommands.GetObjectFromForm(base.ActiveMdiChild, "cb") as ChildBinder);
			switch (Mode)
			{
				case 0:	//入室
					insJoin = new dlgJoin();
					insJoin.SockRef = cBin.ParentBinder.mWs;
					// The server name is appended to the join dialog's existing caption.
					insJoin.Text += cBin.ParentBinder.mServer;
					insJoin.ShowDialog();				
					insJoin = null;
					break;
				case 1:	//チャンネル作成
					insChanConfig = new dlgChanConfig();
					// dlgChanConfig Mode 2 is the create-channel mode. ShowChannelProp uses Mode 1
					// for the properties view.
					insChanConfig.Mode = 2;	//チャンネルMake
					insChanConfig.SockRef = cBin.ParentBinder.mWs;
					insChanConfig.Text = "チャンネル作成: " + cBin.ParentBinder.mServer;
					insChanConfig.ShowDialog();		
					insChanConfig = null;
					break;
			}
		}

		/// <summary>
		/// Works only when the active window is a channel. It sends PART for that channel and then
		/// removes the window with its tab and node through DisposeChildBinder.
		/// </summary>
		private void ChanLeave()
		{
			if (!(base.ActiveMdiChild is frmChat))
				return;
			frmChat thisForm = base.ActiveMdiChild as frmChat;
			// The PART line is sent before the child binder is disposed, because disposal is what
			// removes the CBRef data the line is built from.
			IrcCommands.SendDataToSock("part " + thisForm.CBRef.mSubject, thisForm.CBRef.ParentBinder.mWs);	//セッションを切った
			IrcCommands.DisposeChildBinder(thisForm.CBRef);
		}

		private void mnChanLeave_Click(object sender, System.EventArgs e)
		{
			ChanLeave();
		}


		private void mnChanProp_Click(object sender, System.EventArgs e)
		{
			ShowChannelProp();
		}

		/// <summary>
		/// Opens the channel properties dialog for the active channel window, in Mode 1, with the
		/// channel name prefilled and the server socket attached. Other window kinds are ignored.
		/// </summary>
		private void ShowChannelProp()
		{
			if (!(base.ActiveMdiChild is frmChat))
				return;
			frmChat thisForm = base.ActiveMdiChild as frmChat;
			insChanConfig = new dlgChanConfig();
			insChanConfig.Mode = 1;	//チャンネルモード
			insChanConfig.Text = "チャンネルプロパティ: " + thisForm.CBRef.ParentBinder.mServer + " " + thisForm.CBRef.mSubject;
			insChanConfig.SockRef = thisForm.CBRef.ParentBinder.mWs;
			//表示設定
			insChanConfig.txtName.Text = thisForm.CBRef.mSubject;
			//ウィンドウ表示
			insChanConfig.ShowDialog();		
			insChanConfig = null;
		}

		private void mnChanMake_Click(object sender, System.EventArgs e)
		{
			JoinChanAndMake(1);
		}

		/// <summary>
		/// Each tick flips txtOut between ControlDark and Window, so the box blinks once per second
		/// while timer1 runs.
		/// </summary>
		private void timer1_Tick(object sender, System.EventArgs e)
		{
			if (txtOut.BackColor == SystemColors.ControlDark)
			{
				txtOut.BackColor = SystemColors.Window;
			}
			else
			{
				txtOut.BackColor = SystemColors.ControlDark;
			}
		}

		/// <summary>
		/// Any edit to the prompt, including the clearing in txtOut_KeyPress, stops the blinking
		/// and leaves a normal Window background.
		/// </summary>
		private void txtOut_TextChanged(object sender, System.EventArgs e)
		{
			//タイマーが動いていたら切る
			if (timer1.Enabled)
			{
				timer1.Enabled = false;
				txtOut.BackColor = Color.FromKnownColor(KnownColor.Window);
			}
		}

		/// <summary>
		/// On Enter, the trimmed line is sent with the current OutTxtMode and SockRef. Then SockRef
		/// is cleared, the box is emptied and disabled, and the mode returns to 0, so each prompt
		/// sends at most one line.
		/// </summary>
		private void txtOut_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar == '\r')
			{	//場合によって記述が異なる
				// The trim is written back to the box. A line of only spaces therefore empties the
				// box and returns without sending, and the box stays enabled.
				txtOut.Text = txtOut.Text.Trim();	//空白を削除
				if (txtOut.Text == "")
					return;
				//データ送信
				IrcCommands.SendOuttxtData(txtOut.Text, OutTxtMode, SockRef);
				// Cleared after use, so whoever enables the prompt next has to set SockRef and
				// OutTxtMode again first.
				SockRef = null;	//使用後初期化
				//送信時書式設定
				txtOut.Text = "";
				// Disabled with a Control-coloured background until other code opens the prompt
				// again.
				txtOut.Enabled = false;	//受信待ちへ
				txtOut.BackColor = Color.FromKnownColor(KnownColor.Control);
				OutTxtMode = 0;	//0は初期状態
			}
		}

		/// <summary>
		/// Moving SelectionStart to the end of the text keeps the newest server message in view
		/// after each append.
		/// </summary>
		private void rich_TextChanged(object sender, System.EventArgs e)
		{
			rich.SelectionStart = rich.Text.Length;	//常に最終行表示
		}

		/// <summary>
		/// Shows the font and colour settings dialog, with the server's current nick, for the
		/// active window. On OK, the background colour is pushed to every channel and private
		/// window; status windows are left unchanged.
		/// </summary>
		private void ClientDisp()
		{
			if (base.ActiveMdiChild == null)
				return;
			ChildBinder cBin = (IrcCommands.GetObjectFromForm(base.ActiveMdiChild, "cb") as ChildBinder);
			string MyNick = cBin.ParentBinder.mNick;	//現在のニック名も送る
			insFont = new dlgFont();	//クライアント文字色情報表示設定
			insFont.MyNick = MyNick;
			base.DialogResult = insFont.ShowDialog();
			if (base.DialogResult != DialogResult.OK)	//キャンセルが押されたら終了
			{
				insFont = null;
				return;
			}
			//全てのルーム・プライベートに対して設定をかける
			foreach (Form f in base.MdiChildren)
			{
				// The dialog's result reaches the windows only through module.FontaColor[8], which
				// is read here as each window's background.
				if (f is frmChat)
				{
					(f as frmChat).rich.BackColor = module.FontaColor[8].mColor;
				}
				else if (f is frmPriv)
				{
					(f as frmPriv).rich.BackColor = module.FontaColor[8].mColor;
				}
			}
			insFont = null;
		}

		private void mnFormClient_Click(object sender, System.EventArgs e)
		{
			ClientDisp();
		}

		/// <summary>
		/// Shows the colour picker at the mouse position and then applies module.SelColor to the
		/// input box of every open channel and private window.
		/// </summary>
		private void mnFormFontColor_Click(object sender, System.EventArgs e)
		{
			if (insColor == null)
				insColor = new dlgColorPic();
			Point a = new Point();
			// GetCursorPos fills the point in screen coordinates, which becomes the dialog's
			// Location.
			module.GetCursorPos(ref a);
			insColor.Location = a;
			insColor.ShowDialog(this);
			insColor = null;
			if (base.MdiChildren.Length == 0)
				return;
			foreach (Form f1 in base.MdiChildren)
			{
				if (f1 is frmChat)
					(f1 as frmChat).txtMes.ForeColor = module.SelColor;
				else if (f1 is frmPriv)
					(f1 as frmPriv).txtMes.ForeColor = module.SelColor;
			}
		}

		/// <summary>
		/// Rebuilds the input box font of every channel and private window from the three check
		/// marks. With no windows open it returns, but the check marks keep their new state.
		/// </summary>
		private void ChangeFontStyle()
		{
			if (base.MdiChildren.Length == 0)
				return;
			// The flags are combined from Regular. For example, Bold and Underline checked with
			// Italic unchecked gives Bold|Underline on an 11.25-point font.
			FontStyle fs = FontStyle.Regular;
			if (mnFormBold.Checked)
				fs |= FontStyle.Bold;
			if (mnFormItalic.Checked)
				fs |= FontStyle.Italic;
			if (mnFontULine.Checked)
				fs |= FontStyle.Underline;
			foreach (Form f2 in base.MdiChildren)
			{
				if (f2 is frmChat)
					(f2 as frmChat).txtMes.Font = new Font("MS UI Gothic", 11.25f, fs);
				else if (f2 is frmPriv)
					(f2 as frmPriv).txtMes.Font = new Font("MS UI Gothic", 11.25f, fs);
			}
		}

		private void mnFormBold_Click(object sender, System.EventArgs e)
		{
			mnFormBold.Checked = !mnFormBold.Checked;	//反転
			ChangeFontStyle();
		}

		private void mnFormItalic_Click(object sender, System.EventArgs e)
		{
			mnFormItalic.Checked = !mnFormItalic.Checked;
			ChangeFontStyle();		
		}

		private void mnFontULine_Click(object sender, System.EventArgs e)
		{
			mnFontULine.Checked = !mnFontULine.Checked;
			ChangeFontStyle();		
		}

		/// <summary>
		/// Lists the channels of the active window's server. When a cache file named after the
		/// server exists in the startup folder, it is shown from that file; otherwise a LIST
		/// request is sent.
		/// </summary>
		private void ChannelList()
		{
			if (base.ActiveMdiChild == null)
				return;
			ChildBinder cBin = (IrcCommands.GetObjectFromForm(base.ActiveMdiChild, "cb") as ChildBinder);
			Binder bd = cBin.ParentBinder;
			//dlgListだけはDisposeできない理由がある
			System.IO.FileInfo fInfo = new System.IO.FileInfo(Application.StartupPath + "\\" + bd.mServer);
			if (fInfo.Exists)	//キャッシュが存在する
			{
				IrcCommands.ShowdlgList(fInfo, bd);	//読み込んで表示
				return;
			}
			// The list dialog is created only once and kept. This call just points it at the
			// current server's socket before sending the request.
			if (insList == null)
				insList = new dlgList();
			insList.SockRef = bd.mWs;
			IrcCommands.SendDataToSock("list", bd.mWs);		
		}

		private void mnChanList_Click(object sender, System.EventArgs e)
		{
			ChannelList();
		}

		/// <summary>
		/// Shows the options dialog modally, owned by this form.
		/// </summary>
		private void OptionClick()
		{
			insOption = new dlgOption();
			insOption.ShowDialog(this);
			insOption = null;
		}

		private void mnToolOption_Click(object sender, System.EventArgs e)
		{
			OptionClick();
		}

		private void mnCm1copy_Click(object sender, System.EventArgs e)
		{
			RichContext(0);
		}
		private void mnCm1Cls_Click(object sender, System.EventArgs e)
		{
			RichContext(4);
		}

		private void mnCm1prop_Click(object sender, System.EventArgs e)
		{
			ShowChannelProp();
		}

		/// <summary>
		/// Runs an edit action on the active window's "rich" text box: 0 copy, 1 cut, 2 paste, 3
		/// select all, 4 clear, 5 save to file. The guard checks only that some child exists, so
		/// the active window supplies the box.
		/// </summary>
		private void RichContext(byte Mode)
		{
			if (base.MdiChildren.Length == 0)
				return;
			// The box is fetched by its control name "rich", so every MDI child kind must have a
			// control called that.
			System.Windows.Forms.RichTextBox rb = IrcCommands.GetObjectFromForm(base.ActiveMdiChild, "rich") as System.Windows.Forms.RichTextBox;
			switch (Mode)
			{
				case 0:
					rb.Copy();
					break;
				case 1:
					rb.Cut();
					break;
				case 2:
					rb.Paste();
					break;
				case 3:
					// Mono の SelectAll はキャレットが末尾だと何も選ばず、Select は前に選んだ長さが残っている（キャレットを動かしても消えない）と何も選ばないので、長さを 0 にして消してから選ぶ
					rb.SelectionLength = 0;
					rb.Select(0, rb.TextLength);
					break;
				case 4:
					rb.Text = "";
					break;
				case 5:
					// The save dialog opens in the log folder under the startup path, with text
					// and rich-text filters.
					SfileDlg.Filter = "テキスト形式(*.txt)|*.txt|リッチテキスト形式(*.rtf)|*.rtf";
					SfileDlg.InitialDirectory = Application.StartupPath + "\\log";
					base.DialogResult = SfileDlg.ShowDialog(this);
					// The chosen name is read before the result check, but it is used only when
					// the user pressed OK.
					string s = SfileDlg.FileName;
					if (base.DialogResult != DialogResult.OK)
						break;
					//保存選択が入った
					string ss = s.Substring(s.LastIndexOf('.'));
					byte sectxt;
					// The format comes from the text after the last dot, compared
					// case-insensitively. For example, "a.TXT" gives ".txt" and saves as plain
					// text (0), while "a.rtf" or any other extension saves as rich text (1).
					if (ss.ToLower() == ".txt")
						sectxt = 0;
					else
						sectxt = 1;
					IrcCommands.SaveLog(rb, sectxt, s);
					break;
			}
		}

		private void mnEditCut_Click(object sender, System.EventArgs e)
		{
			RichContext(1);
		}

		private void mnEditCopy_Click(object sender, System.EventArgs e)
		{
			RichContext(0);
		}

		private void mnEditPast_Click(object sender, System.EventArgs e)
		{
			RichContext(2);
		}

		private void mnEditCls_Click(object sender, System.EventArgs e)
		{
			RichContext(4);
		}

		private void mnEditAllSel_Click(object sender, System.EventArgs e)
		{
			RichContext(3);
		}

		private void mnFileCon_Click(object sender, System.EventArgs e)
		{
			ConnectServer();
		}

		private void mnFileDis_Click(object sender, System.EventArgs e)
		{
			DisconnectServer();
		}

		private void mnFileSave_Click(object sender, System.EventArgs e)
		{
			RichContext(5);
		}

		/// <summary>
		/// Closing the form runs frmMain_Closed, which disposes every Binder before the form itself
		/// is disposed.
		/// </summary>
		private void mnFileExit_Click(object sender, System.EventArgs e)
		{
			base.Close();
			base.Dispose();
		}

		private void mnCm1save_Click(object sender, System.EventArgs e)
		{
			RichContext(5);
		}

		private void mnWinCascade_Click(object sender, System.EventArgs e)
		{
			base.LayoutMdi(System.Windows.Forms.MdiLayout.Cascade);
		}

		private void mnWinHori_Click(object sender, System.EventArgs e)
		{
			base.LayoutMdi(System.Windows.Forms.MdiLayout.TileHorizontal);			
		}

		private void mnWinVert_Click(object sender, System.EventArgs e)
		{
			base.LayoutMdi(System.Windows.Forms.MdiLayout.TileVertical);		
		}

		/// <summary>
		/// Despite its name, this item maximizes every child window.
		/// </summary>
		private void mnWinIcon_Click(object sender, System.EventArgs e)
		{
			foreach (Form wn in base.MdiChildren)
				wn.WindowState = FormWindowState.Maximized;
		}

		private void mnWinMin_Click(object sender, System.EventArgs e)
		{
			foreach (Form wn in base.MdiChildren)
				wn.WindowState = FormWindowState.Minimized;								
		}

		/// <summary>
		/// Sends one server query line for the active window's server. Modes 0 to 5 are VERSION,
		/// LINKS, TIME, TRACE, ADMIN and INFO, and modes 6 to 11 are STATS with c, i, k, m, o and
		/// u. For example, mnSSkline passes 8 and "stats k\n" is sent.
		/// </summary>
		private void ServerInfo(byte Mode)
		{
			if (base.ActiveMdiChild == null)
				return;
			Binder bn;
			// The Binder is found through CBRef for each window kind. Any child that is neither
			// frmChat nor frmStat is treated as frmPriv.
			if (base.ActiveMdiChild is frmChat)
				bn = (base.ActiveMdiChild as frmChat).CBRef.ParentBinder;
			else if (base.ActiveMdiChild is frmStat)
				bn = (base.ActiveMdiChild as frmStat).CBRef.ParentBinder;
			else
				bn = (base.ActiveMdiChild as frmPriv).CBRef.ParentBinder;
			string m = "";
			switch (Mode)
			{
				case 0:
					m = "version";
					break;
				case 1:
					m = "links";
					break;
				case 2:
					m = "time";
					break;
				case 3:
					m = "trace";
					break;
				case 4:
					m = "admin";
					break;
				case 5:
					m = "info";
					break;
				case 6:
					m = "stats c";
					break;
				case 7:
					m = "stats i";
					break;
				case 8:
					m = "stats k";
					break;
				case 9:
					m = "stats m";
					break;
				case 10:
					m = "stats o";
					break;
				case 11:
					m = "stats u";
					break;
			}
			// This line writes straight to the Winsock control with a "\n" ending instead of going
			// through IrcCommands.SendDataToSock. A mode outside 0 to 11 sends a bare "\n".
			bn.mWs.SendData(m + "\n");
		}

		private void mnSversin_Click(object sender, System.EventArgs e)
		{
			ServerInfo(0);
		}

		private void mnSlist_Click(object sender, System.EventArgs e)
		{
			ServerInfo(1);
		}

		private void mnStime_Click(object sender, System.EventArgs e)
		{
			ServerInfo(2);		
		}

		private void mnSroot_Click(object sender, System.EventArgs e)
		{
			ServerInfo(3);
		}

		private void mnSadmin_Click(object sender, System.EventArgs e)
		{
			ServerInfo(4);
		}

		private void mnSinfo_Click(object sender, System.EventArgs e)
		{
			ServerInfo(5);
		}

		private void mnSSserver_Click(object sender, System.EventArgs e)
		{
			ServerInfo(6);
		}

		private void mnSSiclient_Click(object sender, System.EventArgs e)
		{
			ServerInfo(7);
		}

		private void mnSSkline_Click(object sender, System.EventArgs e)
		{
			ServerInfo(8);
		}

		private void mnSScomand_Click(object sender, System.EventArgs e)
		{
			ServerInfo(9);
		}

		private void mnSSope_Click(object sender, System.EventArgs e)
		{
			ServerInfo(10);
		}

		private void mnSStime_Click(object sender, System.EventArgs e)
		{
			ServerInfo(11);
		}

		private void mnHelpVersion_Click(object sender, System.EventArgs e)
		{
			insAbout = new dlgAbout();
			insAbout.ShowDialog(this);
			insAbout = null;
		}

		/// <summary>
		/// Routes user-menu actions to the active channel window, and does nothing for other window
		/// kinds. The mode numbers follow the menu order, which is not always the order of
		/// frmChat.ModeChange's codes.
		/// </summary>
		private void UserMenu(byte Mode)
		{
			if (!(base.ActiveMdiChild is frmChat))
				return;
			frmChat ch = base.ActiveMdiChild as frmChat;
			string tNick;	//文字色処理用
			switch (Mode)
			{
				case 0:
					ch.UserMenuClick(0);
					break;
				case 1:	//プライベート
					ch.UserMenuClick(1);
					break;
				case 2:	//相手を招待
					ch.UserMenuClick(2);
					break;
				case 3:	//ファイル送信
					// Takes the first selected user and removes its leading prefix. mnUser_Popup
					// enables this item only while a user is selected. Choosing your own nick ends
					// without sending a file.
					tNick = IrcCommands.RemoveFrontPreFix(ch.UserList.SelectedItems[0].Text);	//先頭のプリフィックス削除
					if (tNick == ch.CBRef.ParentBinder.mNick)	//自分を選択しており終了
						break;
					DCCFileSend(tNick, ch.CBRef.ParentBinder);
					break;
				case 4:	//オペレータ権限を与える
					// The ModeChange codes map as follows: give operator 0, remove operator 1,
					// kick 5, ban 2, unban 6, moderated allow 3, moderated deny 4.
					ch.ModeChange(0);
					break;
				case 5:	//オペレータ権限を奪う
					ch.ModeChange(1);
					break;
				case 6:	//キック
					ch.ModeChange(5);
					break;
				case 7:	//入室禁止
					ch.ModeChange(2);
					break;
				case 8:	//入室禁止解除
					ch.ModeChange(6);
					break;
				case 9: //モデレート発言許可
					ch.ModeChange(3);
					break;
				case 10: //モデレート発言禁止
					ch.ModeChange(4);
					break;
				case 11: //ラグタイム
					// Modes 11 to 16 each send one CTCP query word to the selected user through
					// the chat window.
					ch.SendCtcpCommand("ping");
					break;
				case 12: //現地時間
					ch.SendCtcpCommand("time");
					break;
				case 13: //バージョン情報
					ch.SendCtcpCommand("version");
					break;
				case 14: //クライアント情報
					ch.SendCtcpCommand("clientinfo");
					break;
				case 15: //ユーザー情報
					ch.SendCtcpCommand("userinfo");
					break;
				case 16: //ソースファイル
					ch.SendCtcpCommand("source");
					break;
			}
		}

		private void mnUindivis_Click(object sender, System.EventArgs e)
		{
			UserMenu(0);
		}

		private void mnUpriv_Click(object sender, System.EventArgs e)
		{
			UserMenu(1);
		}

		private void mnUinvite_Click(object sender, System.EventArgs e)
		{
			UserMenu(2);
		}

		private void mnUfile_Click(object sender, System.EventArgs e)
		{
			UserMenu(3);
		}

		private void mnUOgive_Click(object sender, System.EventArgs e)
		{
			UserMenu(4);
		}

		private void mnUOdisgive_Click(object sender, System.EventArgs e)
		{
			UserMenu(5);
		}

		private void mnUOkick_Click(object sender, System.EventArgs e)
		{
			UserMenu(6);
		}

		private void mnUOban_Click(object sender, System.EventArgs e)
		{
			UserMenu(7);
		}

		private void mnUObanoff_Click(object sender, System.EventArgs e)
		{
			UserMenu(8);
		}

		private void mnUOmodeok_Click(object sender, System.EventArgs e)
		{
			UserMenu(9);

		}

		private void mnUOmodeban_Click(object sender, System.EventArgs e)
		{
			UserMenu(10);
		}

		private void mnUCrag_Click(object sender, System.EventArgs e)
		{
			UserMenu(11);
		}

		private void mnUCtime_Click(object sender, System.EventArgs e)
		{
			UserMenu(12);
		}

		private void mnUCversion_Click(object sender, System.EventArgs e)
		{
			UserMenu(13);
		}

		private void mnUCclient_Click(object sender, System.EventArgs e)
		{
			UserMenu(14);
		}

		private void mnUCuser_Click(object sender, System.EventArgs e)
		{
			UserMenu(15);
		}

		private void mnUCsource_Click(object sender, System.EventArgs e)
		{
			UserMenu(16);
		}

		/// <summary>
		/// Shows the user list dialog for the active window's server, modally, with the server name
		/// in the caption and the server socket attached.
		/// </summary>
		private void UserList()
		{
			if (base.ActiveMdiChild == null)
				return;
			ChildBinder cBin = (IrcCommands.GetObjectFromForm(base.ActiveMdiChild, "cb") as ChildBinder);
			if (insUser == null)
				insUser = new dlgUser();
			insUser.Text = "ユーザー一覧 " + cBin.ParentBinder.mServer;
			insUser.label1.Text = ": ";
			insUser.SockRef = cBin.ParentBinder.mWs;
			insUser.ShowDialog(this);								
			insUser = null;
		}

		private void mnUlist_Click(object sender, System.EventArgs e)
		{
			UserList();
		}

		/// <summary>
		/// Hands display mode 4 and the server Binder of the active window to
		/// IrcCommands.DisplayRich.
		/// </summary>
		private void mnUnick_Click(object sender, System.EventArgs e)
		{
			if (base.ActiveMdiChild == null)
				return;
			ChildBinder cBin = (IrcCommands.GetObjectFromForm(base.ActiveMdiChild, "cb") as ChildBinder);
			IrcCommands.DisplayRich(4, null, cBin.ParentBinder);
		}

		private void mnCaway_Click(object sender, System.EventArgs e)
		{
			AwayClick();
		}

		/// <summary>
		/// Toggles away status for the whole server behind the active window, because isAway lives
		/// on the Binder. mnChan_Popup mirrors that flag in the menu check mark.
		/// </summary>
		private void AwayClick()
		{
			if (base.ActiveMdiChild == null)
				return;
			ChildBinder cBin = (IrcCommands.GetObjectFromForm(base.ActiveMdiChild, "cb") as ChildBinder);
			string MarkTxt;	//メッセージ用
			// Going away uses opt.Bawaytxt when Baway is set and the text is not empty, and "away"
			// otherwise. For example, Baway true with empty text sends "away :away".
			if (!cBin.ParentBinder.isAway)	//暇じゃない でも暇そう
			{
				MarkTxt = "";	//バッファ
				if (module.opt.Baway)	//暇メッセージ
					MarkTxt = module.opt.Bawaytxt;
				if (MarkTxt == "")
					MarkTxt = "away";	//システムメッセージ
				// mSubject is set for channel and private windows and left null for the server
				// status window, so the CTCP notice goes only to a channel or a private partner.
				if (cBin.mSubject != null)	//ルーム全体に宣言
				{
					string tString = "privmsg " + cBin.mSubject + " :\u0001away " + MarkTxt + "\u0001";
					IrcCommands.SendDataToSock(tString, cBin.ParentBinder.mWs);
				}
				// The AWAY command with a message sets away on the server, and a bare "away" in
				// the other branch clears it.
				IrcCommands.SendDataToSock("away :" + MarkTxt, cBin.ParentBinder.mWs);//サーバーに宣言	
				cBin.ParentBinder.isAway = true;	//自分の状態を設定
			}
			else
			{
				if (cBin.mSubject != null)
				{
					string tString = "privmsg " + cBin.mSubject + " :\u0001away\u0001";//ルーム全体に宣言
					IrcCommands.SendDataToSock(tString, cBin.ParentBinder.mWs);
				}
				IrcCommands.SendDataToSock("away", cBin.ParentBinder.mWs);//サーバーに宣言	
				cBin.ParentBinder.isAway = false;	//自分の状態を設定
			}
		}

		/// <summary>
		/// Runs an action for the selected tree node's ChildBinder: 1 show its tab, 2 close, 3 join
		/// a channel, 4 create a channel. Joining and creating use the node's server, not the
		/// active window's.
		/// </summary>
		private void TreeContext(byte Mode)
		{
			if (tree.SelectedNode == null)	//Nodeを選択していない
				return;
			ChildBinder cBin = tree.SelectedNode.Tag as ChildBinder;

			switch (Mode)
			{
				// Selecting the tab raises OnSelChange_tab, which in turn activates the matching
				// MDI window.
				case 1: //選択
					(cBin.mTabPage.Parent as TabControl).SelectedTab = cBin.mTabPage;
					break;
				case 2:	//閉じる
					// Image 0 marks a server node, so closing it drops the whole connection. Any
					// other node closes only its own window.
					if (cBin.mNode.ImageIndex == 0)
						IrcCommands.DisposeBinder(cBin.ParentBinder);
					else
						IrcCommands.DisposeChildBinder(cBin);
					break;
				case 3:	//チャンネル入室
					// Same dialog setup as JoinChanAndMake, but driven by the tree selection.
					insJoin = new dlgJoin();
					insJoin.SockRef = cBin.ParentBinder.mWs;
					insJoin.Text += cBin.ParentBinder.mServer;
					insJoin.ShowDialog();				
					insJoin = null;
					break;
				case 4:
					insChanConfig = new dlgChanConfig();
					insChanConfig.Mode = 2;	//チャンネルMake
					insChanConfig.SockRef = cBin.ParentBinder.mWs;
					insChanConfig.Text = "チャンネル作成: " + cBin.ParentBinder.mServer;
					insChanConfig.ShowDialog();		
					insChanConfig = null;
					break;
			}
		}

		private void mnTsel_Click(object sender, System.EventArgs e)
		{
			TreeContext(1);
		}

		private void mnTclose_Click(object sender, System.EventArgs e)
		{
			TreeContext(2);
		}

		private void mnTjoin_Click(object sender, System.EventArgs e)
		{
			TreeContext(3);
		}

		private void mnTmake_Click(object sender, System.EventArgs e)
		{
			TreeContext(4);
		}

		private void tree_DoubleClick(object sender, System.EventArgs e)
		{
			TreeContext(1);
		}

		/// <summary>
		/// Splits the list width evenly between the two columns. For example, a width of 151 gives
		/// 75 and 75, because the division truncates.
		/// </summary>
		private void lv_SizeChanged(object sender, System.EventArgs e)
		{
			lv.Columns[0].Width = lv.Width / 2;
			lv.Columns[1].Width = lv.Width / 2;
		}

		/// <summary>
		/// Opens a non-modal prompt for an incoming DCC file offer. Only palam[3] is read, and the
		/// dialog replaces any earlier insDcc.
		/// </summary>
		public void DCCRequest(string Target, string[] palam, Binder bn)
		{
			//palamは DCC SEND *** *** .** 先頭から４つ．５つ目は文字数があふれている
			insDcc = new dlgDcc();
			string st = palam[3];
			// The split is capped at six parts, so anything after the fifth space stays in
			// palams[5]. For example, "DCC SEND f.txt A B 1024" puts f.txt in label2, A in label5,
			// B in label4 and 1024 in label3.
			string[] palams = st.Split(new char[]{' '}, 6);
			insDcc.label1.Text = Target + " が ファイル " + palams[2] + "(" + palams[5] + " byte) を送信しようとしています\r\nこのファイルを受け取りますか？";
			insDcc.label2.Text = palams[2];
			insDcc.label3.Text = palams[5];
			insDcc.label4.Text = palams[4];
			insDcc.label5.Text = palams[3];
			insDcc.Mode = 0;
			insDcc.Show();
		}

		/// <summary>
		/// Asks for a file and then opens a non-modal dlgDcc in Mode 1, holding the chosen path,
		/// the target nick and the server socket. Cancelling the file dialog ends without a DCC
		/// dialog.
		/// </summary>
		public void DCCFileSend(string sTarget, Binder bn)
		{
			DialogResult dr = OfileDlg.ShowDialog(this);
			if (dr != DialogResult.OK)
				return;
			insDcc = new dlgDcc();
			insDcc.txtFile.Text = OfileDlg.FileName;
			insDcc.label2.Text = sTarget;
			insDcc.Mode = 1;	//サーバー送信用モード
			insDcc.SockRef = bn.mWs;
			insDcc.Show();
		}

		#region UI
		//メニューバー設定
		private void mnFile_Popup(object sender, System.EventArgs e)
		{
			// Disconnect and save need a window to act on, so they are enabled only while some MDI
			// child exists.
			if (base.MdiChildren.Length == 0)
			{
				mnFileDis.Enabled = false;
				mnFileSave.Enabled = false;
			}
			else
			{
				mnFileDis.Enabled = true;
				mnFileSave.Enabled = true;
			}
		}

		/// <summary>
		/// The whole Edit menu is enabled only while a window exists, because RichContext acts on
		/// the active window's text box.
		/// </summary>
		private void mnEdit_Popup(object sender, System.EventArgs e)
		{
			if (base.MdiChildren.Length == 0)
			{
				IrcCommands.EnableMenuItem(mnEdit, false);
			}
			else
				IrcCommands.EnableMenuItem(mnEdit, true);
		}

		private void mnForm_Popup(object sender, System.EventArgs e)
		{
			if (base.MdiChildren.Length == 0)
			{
				mnFormClient.Enabled = false;
			}
			else
				mnFormClient.Enabled = true;
		}

		/// <summary>
		/// User items need a selected user in the active channel window. Otherwise everything is
		/// disabled except the user list and nick change, which stay available whenever any window
		/// exists.
		/// </summary>
		private void mnUser_Popup(object sender, System.EventArgs e)
		{
			if (base.ActiveMdiChild is frmChat)
			{
				// The early return keeps the fallback below from disabling the items just enabled.
				if (((base.ActiveMdiChild as frmChat).UserList.SelectedItems).Count != 0)	//ユーザを選択している時
				{
					IrcCommands.EnableMenuItem(mnUser, true);
					//上位なとき色が違えばユーザ個人メニューを使用不可にする
					if ((base.ActiveMdiChild as frmChat).UserList.SelectedItems[0].BackColor == Color.AliceBlue)
					{
						mnUinvite.Enabled = false;
						mnUpriv.Enabled = false;
					}
					// The operator submenu follows the window's isOperator flag. Users whose row
					// background is AliceBlue also lose invite and private chat.
					mnUO.Enabled = (base.ActiveMdiChild as frmChat).isOperator;
					return;
				}
			}
			IrcCommands.EnableMenuItem(mnUser, false);
			if (base.MdiChildren.Length != 0)	//ユーザ未選択でもウィンドウはある時は部分使用可能
			{
				mnUlist.Enabled = true;
				mnUnick.Enabled = true;
			}
		}

		private void mnServer_Popup(object sender, System.EventArgs e)
		{
			if (base.MdiChildren.Length == 0)
			{
				IrcCommands.EnableMenuItem(mnServer, false);
			}
			else
				IrcCommands.EnableMenuItem(mnServer, true);
		}

		/// <summary>
		/// With no windows, the whole Channel menu is disabled and the away mark is cleared. When
		/// the active window is not a channel, leave and properties are disabled.
		/// </summary>
		private void mnChan_Popup(object sender, System.EventArgs e)
		{
			if (base.MdiChildren.Length == 0)
			{
				IrcCommands.EnableMenuItem(mnChan, false);
				mnCaway.Checked = false;
			}
			else
			{
				IrcCommands.EnableMenuItem(mnChan, true);
				if (!(base.ActiveMdiChild is frmChat))
				{
					mnChanLeave.Enabled = false;
					mnChanProp.Enabled = false;
				}
			}
			// The away check mark reflects the isAway flag of the active window's server. The
			// method returns before that when no ChildBinder is found.
			ChildBinder cBin = (IrcCommands.GetObjectFromForm(base.ActiveMdiChild, "cb") as ChildBinder);
			if (cBin == null)
				return;
			mnCaway.Checked = cBin.ParentBinder.isAway;
		}

		private void mnWin_Popup(object sender, System.EventArgs e)
		{
			if (base.MdiChildren.Length == 0)
			{
				IrcCommands.EnableMenuItem(mnWin, false);
			}
			else
				IrcCommands.EnableMenuItem(mnWin, true);
		}
		#endregion

		private void mnToolAuto_Click(object sender, System.EventArgs e)
		{
			AutoClick();
		}

		/// <summary>
		/// Unlike most dialogs here, the automation dialog is disposed explicitly after it closes.
		/// </summary>
		private void AutoClick()
		{
			insMaclo = new dlgMaclo();
			insMaclo.ShowDialog(this);
			insMaclo.Dispose();
			insMaclo = null;
		}

		/// <summary>
		/// Each View item flips its own check mark and then shows or hides the matching area:
		/// toolbar panel, status bar, tab strip or left info panel.
		/// </summary>
		private void mnVtool_Click(object sender, System.EventArgs e)
		{
			mnVtool.Checked = !mnVtool.Checked;
			this.panel5.Visible = mnVtool.Checked;		
		}

		private void mnVstate_Click(object sender, System.EventArgs e)
		{
			mnVstate.Checked = !mnVstate.Checked;
			this.stb.Visible = mnVstate.Checked;
		}

		private void mnVtab_Click(object sender, System.EventArgs e)
		{
			mnVtab.Checked = !mnVtab.Checked;
			this.tabCtl.Visible = mnVtab.Checked;		
		}

		private void mnVpannel_Click(object sender, System.EventArgs e)
		{
			mnVpannel.Checked = !mnVpannel.Checked;
			this.panel2.Visible = mnVpannel.Checked;
		}

		private void mnHelpTopic_Click(object sender, System.EventArgs e)
		{
			ShowHelp();
		}

		/// <summary>
		/// The help file name is appended directly to module.AppPath, so AppPath must already end
		/// with a path separator.
		/// </summary>
		private void ShowHelp()
		{
			module.WinHelp(this.Handle, module.AppPath + "HI-IRC.HLP", 3, 0);		
		}

		/// <summary>
		/// Only the "con" tag connects; any other button on this bar disconnects.
		/// </summary>
		private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			if ((string)e.Button.Tag == "con")
				ConnectServer();
			else
				DisconnectServer();
		}

		private void toolBar2_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			if ((string)e.Button.Tag == "save")
				RichContext(5);
			else
				ClientDisp();
		}

		/// <summary>
		/// Dispatches on the button's Tag string. Tags other than join, part, make and prop, which
		/// leaves the away button, fall to AwayClick.
		/// </summary>
		private void toolBar3_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			switch ((string)e.Button.Tag)
			{
				case "join":
					JoinChanAndMake(0);
					break;
				case "part":
					ChanLeave();
					break;
				case "make":
					JoinChanAndMake(1);
					break;
				case "prop":
					ShowChannelProp();
					break;
				default:
					AwayClick();
					break;
			}

		}

		private void toolBar4_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			if ((string)e.Button.Tag == "channel")
				ChannelList();
			else
				UserList();		
		}

		private void toolBar5_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			if ((string)e.Button.Tag == "option")
				OptionClick();
			else if ((string)e.Button.Tag == "auto")
				AutoClick();
			else
				ShowHelp();			
		}

		/// <summary>
		/// Double-clicking the tray icon maximizes the window, and the resulting resize hides the
		/// icon again through frmMain_LocationChanged.
		/// </summary>
		private void notifyIcon1_DoubleClick(object sender, System.EventArgs e)
		{
			base.WindowState = FormWindowState.Maximized;
		}

		private void frmMain_LocationChanged(object sender, System.EventArgs e)
		{
			// When TaskTray is on, minimising hides the taskbar button and shows the tray icon;
			// restoring reverses this. Minimising is detected through LocationChanged (and Resize).
			if (module.opt.TaskTray)
			{
				if (base.WindowState == FormWindowState.Minimized)
				{
					notifyIcon1.Visible = true;
					// Mono は ShowInTaskbar を変えるとウィンドウを作り直し、最小化が解けてしまう
					if (Type.GetType("Mono.Runtime") == null)
						base.ShowInTaskbar = false;
				}
				else
				{
					// A restore from the tray menu or icon lands here, which brings the taskbar
					// button back.
					notifyIcon1.Visible = false;
					base.ShowInTaskbar = true;
				}
			}
		}

		/// <summary>
		/// The tray menu's exit item; like the main menu's exit, it closes the form and then
		/// disposes it.
		/// </summary>
		private void menuItem19_Click(object sender, System.EventArgs e)
		{
			base.Close();
			// Mono の NotifyIcon は components で破棄されず、閉じる間の最小化イベントでまた表示されるため、ここで隠す
			notifyIcon1.Visible = false;
			base.Dispose();
		}

		private void mnTaskNormal_Click(object sender, System.EventArgs e)
		{
			base.WindowState = FormWindowState.Normal;
		}

		private void mnTaskMax_Click(object sender, System.EventArgs e)
		{
			base.WindowState = FormWindowState.Maximized;
		}

		/// <summary>
		/// The check mark is the only stored state, and TopMost is set from it after each toggle.
		/// </summary>
		private void mnDispFront_Click(object sender, System.EventArgs e)
		{
			mnDispFront.Checked = !mnDispFront.Checked;
			base.TopMost = mnDispFront.Checked;
		}

	}
}
