/*
 * Handles CTCP traffic and holds the client's shared static helpers. CTCPRequest parses an
 * incoming CTCP request. It hands NOTICE replies to NoticeResponse and away notices to AwayReply,
 * and may answer the sender through SendDataToSock on the binder's socket. Options live in the
 * static module.opt: ReadOptions loads them from the INI file at module.iniPath, WriteOptions
 * saves them, and InitWrite seeds first-run defaults and registers the socket control through
 * RegServ. The remaining helpers add IRC control characters to outgoing text, save logs, open
 * links, pick the socket text encoding and fire configured event providers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using System.Text.RegularExpressions;
using System.IO;
using AxMSWinsockLib;

namespace IRC_PLUS
{
	public partial class IrcCommands
	{
		#region 共通処理モジュール
		//サーバーへ認証前にＣＴＣＰをレスポンス
		public static void SendCTCP(string sCommand,string Target,ChildBinder cb)
		{
			// A ping carries the current local time as its argument, so that NoticeResponse can
			// subtract it from the echoed reply and show the lag in seconds.
			if(sCommand == "ping")
			{
				// The text is written with the current culture's format, and NoticeResponse parses
				// it back with Convert.ToDateTime under the same culture.
				sCommand = sCommand + " " + DateTime.Now.ToString();
			}
			// The command is wrapped in 0x01 characters to form a CTCP request sent as PRIVMSG,
			// for example "privmsg nick :\x01version\x01".
			string SendText = "privmsg "+ Target +" :\x001" + sCommand + "\x001";
			IrcCommands.SendDataToSock(SendText,cb.ParentBinder.mWs);
		}

		//CTCPメッセージのプロセス分岐
		public static void CTCPRequest(string[] palam,string Target,Binder bn)
		{
			// Stays empty for any CTCP name the switch below does not handle.
			string Sendtxt="";	//	送信用テキスト

			// A CTCP arriving inside a NOTICE is a reply to one of our own requests, so it is
			// displayed rather than answered.
			if(palam[1].ToLower() == "notice")
			{
				NoticeResponse(palam,Target,bn);
				return;
			}
			// When the ignore option is set, no incoming CTCP request is answered or displayed,
			// though NOTICE replies above are still shown.
			if(module.opt.Cignore){return;}//CTCPの受信しないの処理

			//リクエストされたCTCPタグの処理
			if(palam.Length < 4 || palam[3] == null || palam[3].Length < 2){return;}
			// Drops the first and last character of the body, for example "\x01PING 5\x01" becomes
			// "PING 5". This overwrites the caller's array element, so the caller sees the
			// shortened text.
			palam[3] = palam[3].Substring(1,(palam[3].Length -2));
			string[] cSpl = palam[3].Split(new char[]{' '},2);	//スペースで二つに分割
			// The argument is everything after the first space, or "" when there is none.
			string cArg = (cSpl.Length > 1) ? cSpl[1] : "";
			switch(cSpl[0].ToLower())
			{
				case "ping":

					// Cping set means incoming pings are refused, so no reply is sent.
					if(module.opt.Cping)
					{	// Pingは受け付けない
						return;
					}
					// Echoes the sender's argument back unchanged, which lets the sender compute
					// its own lag.
					Sendtxt = "ping " + cArg;
					break;
				case "version":
					//被バインドなのでVersionを回答する
					if(module.opt.Cversion)
					{
						Sendtxt = "version " + module.opt.Cversiontxt;
					}
					else
					{
						Sendtxt = "version " + "hi-IRC (version 1.0.6)";
					}
					break;
				case "time":
					if(module.opt.Ctime)
					{
						// The reply is the full local date and time shifted by Ctimeint hours, for
						// example Ctimeint 9 adds nine hours. Without the option only the local
						// long time is sent.
						string szHour = DateTime.Now.AddHours(module.opt.Ctimeint).ToString();
						Sendtxt = "time " + szHour;
					}
					else
					{
						Sendtxt = "time " + DateTime.Now.ToLongTimeString();
					}
					break;
				case "clientinfo":
					//サポートしているコマンド の通知
					Sendtxt = "clientinfo " + "ACTION CLIENTINFO USERINFO DCC SOURCE VERSION TIME PING SOUND";
					break;
				case "userinfo":
					//ユーザー情報のリプライ
					Sendtxt = "userinfo " + module.opt.Cuserinfotxt;
					break;

				case "source":
					//ソース探している
					Sendtxt = "source http://www.ircclient.example/";
					break;
				case "away":
					//離席情報が来たということは受け取る
					AwayReply(Target,cSpl,palam[2],bn);
					// Away notices are only displayed, never answered.
					return;
				case "dcc":
					//CTCPのファイルは受け取らない
					if(module.opt.Cfile){return;}
					// Only DCC SEND offers reach the main form; other DCC subcommands fall through
					// to the reply path with an empty body.
					if(cArg.Length >= 4 && cArg.Substring(0,4).ToLower() == "send")
					{
						//送られたDCCファイルを受け取るなら
						module.frmMainRef.DCCRequest(Target,palam,bn);
						return;
					}
					break;
			}

			// The reply goes back as a NOTICE so the other client does not answer it in turn.
			string SendText = "notice "+Target+" :\x001" + Sendtxt + "\x001";
			// ACTION and SOUND are not in the switch above; they are shown locally and never
			// answered.
			if(cSpl[0].ToLower() == "action" | cSpl[0].ToLower() == "sound")
			{
            
				//受信したActionを表示
				ChildBinder cbt = IrcCommands.GetCBFromPB(bn,palam[2]);

				//クライアントアクションを
				string sh = "";
				// The single-letter mode passed to DisplayInfomation selects how the line is
				// shown: "a" for an action, "s" for a sound.
				if(cSpl[0].ToLower() == "action") 
				{
					sh = "a";
				}
				else if(cSpl[0].ToLower() == "sound") 
				{
					sh = "s";//ＣＴＣＰサウンド
				}
				IrcCommands.DisplayInfomation(Target , cArg ,cbt, sh,0);
				return;
			}
			
			// A reply is sent only when Target appears in the user list of some chat window on
			// this connection. It is sent once, for the first match, and if Target is in no list
			// nothing is sent.
			ChildBinder[] cBinderSt = IrcCommands.GetCBArrayFromBinder(bn);

			foreach(ChildBinder cb in cBinderSt)
			{
				if(cb.mForm is frmChat)
				{
					ListView lvw = (cb.mForm as frmChat).UserList;
					foreach(ListViewItem lvi in lvw.Items)
					{
						// List entries may carry a leading prefix, so it is removed before
						// comparing with the bare nickname.
						if(Target == IrcCommands.RemoveFrontPreFix(lvi.Text))
						{
							IrcCommands.SendDataToSock(SendText,bn.mWs);

							IrcCommands.DisplayInfomation(Target,cSpl[0]+" ("+SendText+ ")" ,cb, "c",0);
							return;
						}
					}
				}
			}
		}
		//ＣＴＣＰのaway情報へレスポンス
		public static void AwayReply(string Target,string[] sa,string sObj,Binder bn)
		{
			string SendText = "";

			// sa is the split CTCP body. Two elements mean a message followed AWAY, so the user is
			// away; AWAY alone means the user has come back.
			if(sa.Length == 2)
			{
				SendText = Target + " は退席しています (" + IrcCommands.RemoveFrontCol(sa[1]) + ")";
			}
			else
			{
				SendText = Target + " は戻りました";
			}
			// sObj is the message target. If it matches an open window, the notice is shown there.
			ChildBinder cb = IrcCommands.GetCBFromPB(bn , sObj);
			if(cb == null)
			{	//プライベートに飛ばす

				//チャットからAway情報を送る
				ChildBinder[] cBinderSt = IrcCommands.GetCBArrayFromBinder(bn);
				// With no matching window, the notice is shown in every chat window whose user
				// list contains Target. The break leaves only the inner loop, so several channels
				// can each show it.
				foreach(ChildBinder cb1 in cBinderSt)
				{
					if(cb1.mForm is frmChat)
					{
						ListView lvw = (cb1.mForm as frmChat).UserList;
						foreach(ListViewItem lvi in lvw.Items)
						{
							if(IrcCommands.RemoveFrontPreFix(lvi.Text) == Target)
							{
								IrcCommands.DisplayInfomation(SendText,null ,cb1, "w",0);
								break;

							}
						}
					}
				}
			}
			else
			{
				if(cb.mForm is frmChat)
				{
					IrcCommands.DisplayInfomation(SendText,null, cb,"w",0);
				}
				else if(cb.mForm is frmPriv)
				{
					// Private windows use display mode 1, while chat windows use mode 0.
					IrcCommands.DisplayInfomation(SendText,null, cb,"w",1);
				}
			}
		}

		//NOTICEでハンドル
		public static void NoticeResponse(string[] palam,string Target,Binder bn)
		{
			if(palam.Length < 4 || palam[3] == null || palam[3].Length < 2){return;}
			// Strips one character from each end, as in CTCPRequest, and likewise overwrites the
			// caller's array element.
			palam[3] = palam[3].Substring(1,(palam[3].Length -2));
			string[] cSpl = palam[3].Split(new char[]{' '},2);	//スペースで二つに分割
			// Pads the split to two elements so that cSpl[1] can always be read below, for example
			// "VERSION" becomes {"VERSION", ""}.
			if(cSpl.Length < 2)
			{
				cSpl = new string[]{cSpl[0],""};
			}

			if(cSpl[0].ToLower() == "ping")
			{
				try
				{
					// The echoed argument is the timestamp sent by SendCTCP. Sent at 12:00:00 and
					// received at 12:00:03, it gives a lag of 3 seconds. If the argument does not
					// parse, the FormatException is swallowed and the raw text is shown instead.
					int RagTime = (int)(DateTime.Now - Convert.ToDateTime(cSpl[1])).TotalSeconds;
					cSpl[1] = "ラグタイム " + RagTime.ToString() + "秒";
				}
				catch(FormatException)
				{
				}
			}

			// The reply is shown only in the first chat window whose user list contains Target;
			// otherwise it is dropped.
			ChildBinder[] cBinderSt = IrcCommands.GetCBArrayFromBinder(bn);

			foreach(ChildBinder cb in cBinderSt)
			{
				if(cb.mForm is frmChat)
				{
					ListView lvw = (cb.mForm as frmChat).UserList;
					foreach(ListViewItem lvi in lvw.Items)
					{
						if(Target == IrcCommands.RemoveFrontPreFix(lvi.Text))
						{
							IrcCommands.DisplayInfomation(Target, cSpl[0].ToUpper() + "情報: "+cSpl[1] ,cb,"c",0);
							return;
						}
					}
				}
			}
		}

		//Get Windows Dir
		public static string GetWinDir()
		{
			// A 256-character buffer receives the directory path. The API's return value is
			// ignored, so the result is whatever text was written into the buffer.
			StringBuilder o = new StringBuilder(256);
			module.GetWindowsDirectory(o,256);
			return o.ToString();
		}

		public static string GetSystemDir()
		{
			StringBuilder o = new StringBuilder(256);
			module.GetSystemDirectory(o,256);
			return o.ToString();
		}

		//	アプリのオプション取得
		public static void ReadOptions()
		{
            // All keys are read inside one try. The first value that fails to convert, for example
            // an empty or missing boolean key, skips every later key, and those options keep the
            // values they already had.
            try{
                StringBuilder data_IN    = new StringBuilder(256);

                // The same buffer is reused for each key, and its capacity of 256 limits each
                // value's length.
                module.GetPrivateProfileString("Option","Bident","",data_IN,(uint)data_IN.Capacity,module.iniPath);
                module.opt.Bident  = Convert.ToBoolean(data_IN.ToString());
                module.GetPrivateProfileString("Option","Binvite","",data_IN,(uint)data_IN.Capacity,module.iniPath);
                module.opt.Binvite = Convert.ToBoolean(data_IN.ToString());
                module.GetPrivateProfileString("Option","Bsave","",data_IN,(uint)data_IN.Capacity,module.iniPath);
                module.opt.Bsave = Convert.ToBoolean(data_IN.ToString());
                module.GetPrivateProfileString("Option","Bsound","",data_IN,(uint)data_IN.Capacity,module.iniPath);
                module.opt.Bsound = Convert.ToBoolean(data_IN.ToString());
                module.GetPrivateProfileString("Option","Baway","",data_IN,(uint)data_IN.Capacity,module.iniPath);
                module.opt.Baway = Convert.ToBoolean(data_IN.ToString());
                module.GetPrivateProfileString("Option","Bawaytxt","",data_IN,(uint)data_IN.Capacity,module.iniPath);
                module.opt.Bawaytxt = data_IN.ToString();
                module.GetPrivateProfileString("Option","Bkick","",data_IN,(uint)data_IN.Capacity,module.iniPath);
                module.opt.Bkick = Convert.ToBoolean(data_IN.ToString());
                module.GetPrivateProfileString("Option","Bkicktxt","",data_IN,(uint)data_IN.Capacity,module.iniPath);
                // The INI key name differs from the field name here: Bkicktxt is loaded into
                // KickText.
                module.opt.KickText = data_IN.ToString();
                module.GetPrivateProfileString("Option","Bsoundtxt","",data_IN,(uint)data_IN.Capacity,module.iniPath);
                module.opt.Bsoundtxt = data_IN.ToString();
                module.GetPrivateProfileString("Option","Cignore","",data_IN,(uint)data_IN.Capacity,module.iniPath);
                module.opt.Cignore = Convert.ToBoolean(data_IN.ToString());
                module.GetPrivateProfileString("Option","Cping","",data_IN,(uint)data_IN.Capacity,module.iniPath);
                module.opt.Cping = Convert.ToBoolean(data_IN.ToString());
                module.GetPrivateProfileString("Option","Cfile","",data_IN,(uint)data_IN.Capacity,module.iniPath);
                module.opt.Cfile = Convert.ToBoolean(data_IN.ToString());

                module.GetPrivateProfileString("Option","Cuserinfotxt","",data_IN,(uint)data_IN.Capacity,module.iniPath);
                module.opt.Cuserinfotxt = data_IN.ToString();
                module.GetPrivateProfileString("Option","Cversion","",data_IN,(uint)data_IN.Capacity,module.iniPath);
                module.opt.Cversion = Convert.ToBoolean(data_IN.ToString());
                module.GetPrivateProfileString("Option","Cversiontxt","",data_IN,(uint)data_IN.Capacity,module.iniPath);
                module.opt.Cversiontxt = data_IN.ToString();
                module.GetPrivateProfileString("Option","Ctime","",data_IN,(uint)data_IN.Capacity,module.iniPath);
                module.opt.Ctime = Convert.ToBoolean(data_IN.ToString());

                module.GetPrivateProfileString("Option","Ctimeint","",data_IN,(uint)data_IN.Capacity,module.iniPath);
                module.opt.Ctimeint = Convert.ToInt32(data_IN.ToString());

                module.GetPrivateProfileString("Option","Snormal","",data_IN,(uint)data_IN.Capacity,module.iniPath);
                module.opt.Snormal = Convert.ToBoolean(data_IN.ToString());
                module.GetPrivateProfileString("Option","Sidtxt","",data_IN,(uint)data_IN.Capacity,module.iniPath);
                module.opt.Sidtxt = data_IN.ToString();
                module.GetPrivateProfileString("Option","Spasstxt","",data_IN,(uint)data_IN.Capacity,module.iniPath);
                module.opt.Spasstxt = data_IN.ToString();

                //自動メッセージ
                module.GetPrivateProfileString("Auto","AutoMes","",data_IN,(uint)data_IN.Capacity,module.iniPath);
                // AutoMes and AutoMesTxt are written by InitWrite, not by WriteOptions.
                module.opt.AutoMes   = Convert.ToInt32(data_IN.ToString());
                module.GetPrivateProfileString("Auto","AutoMesTxt","",data_IN,(uint)data_IN.Capacity,module.iniPath);
                module.opt.AutoMestxt = data_IN.ToString();

                module.GetPrivateProfileString("Auto","ActionDelay","",data_IN,(uint)data_IN.Capacity,module.iniPath);
                // Key ActionDelay in section Auto fills intActionDelay.
                module.opt.intActionDelay  = Convert.ToInt32(data_IN.ToString());

                module.GetPrivateProfileString("Option","TaskTray","",data_IN,(uint)data_IN.Capacity,module.iniPath);
                module.opt.TaskTray  = Convert.ToBoolean(data_IN.ToString());


                //漢字コード
                module.GetPrivateProfileString("Option","CharSet","",data_IN,(uint)data_IN.Capacity,module.iniPath);
                // CharSet holds the mode number that SetEncoding maps to a text encoding.
                module.opt.CharSet = Convert.ToInt32(data_IN.ToString());


            }catch{}
		}

		//	アプリのオプション保存
		public static void WriteOptions()
		{
            try{

                // Booleans are stored as "True" or "False" and integers in decimal, which are the
                // forms Convert.ToBoolean and Convert.ToInt32 read back in ReadOptions.
                module.WritePrivateProfileString("Option","Bident",module.opt.Bident.ToString(),module.iniPath);
                module.WritePrivateProfileString("Option","Binvite",module.opt.Binvite.ToString(),module.iniPath);
                module.WritePrivateProfileString("Option","Bsound",module.opt.Bsound.ToString(),module.iniPath);
                module.WritePrivateProfileString("Option","Bsave",module.opt.Bsave.ToString(),module.iniPath);
                module.WritePrivateProfileString("Option","Baway",module.opt.Baway.ToString(),module.iniPath);
                module.WritePrivateProfileString("Option","Bawaytxt",module.opt.Bawaytxt,module.iniPath);
                module.WritePrivateProfileString("Option","Bkick",module.opt.Bkick.ToString(),module.iniPath);
                module.WritePrivateProfileString("Option","Bkicktxt",module.opt.KickText,module.iniPath);
                module.WritePrivateProfileString("Option","Bsoundtxt",module.opt.Bsoundtxt,module.iniPath);
                module.WritePrivateProfileString("Option","Cignore",module.opt.Cignore.ToString(),module.iniPath);
                module.WritePrivateProfileString("Option","Cping",module.opt.Cping.ToString(),module.iniPath);
                module.WritePrivateProfileString("Option","Cfile",module.opt.Cfile.ToString(),module.iniPath);
                module.WritePrivateProfileString("Option","Cuserinfotxt",module.opt.Cuserinfotxt,module.iniPath);
                module.WritePrivateProfileString("Option","Cversion",module.opt.Cversion.ToString(),module.iniPath);
                module.WritePrivateProfileString("Option","Cversiontxt",module.opt.Cversiontxt,module.iniPath);
                module.WritePrivateProfileString("Option","Ctime",module.opt.Ctime.ToString(),module.iniPath);
                module.WritePrivateProfileString("Option","Ctimeint",module.opt.Ctimeint.ToString(),module.iniPath);

                module.WritePrivateProfileString("Option","Snormal",module.opt.Snormal.ToString(),module.iniPath);
                module.WritePrivateProfileString("Option","Sidtxt",module.opt.Sidtxt,module.iniPath);
                module.WritePrivateProfileString("Option","Spasstxt",module.opt.Spasstxt,module.iniPath);

                module.WritePrivateProfileString("Auto","ActionDelay",module.opt.intActionDelay.ToString(),module.iniPath);
                module.WritePrivateProfileString("Option","TaskTray",module.opt.TaskTray.ToString(),module.iniPath);

                module.WritePrivateProfileString("Option","CharSet",module.opt.CharSet.ToString(),module.iniPath);

            }catch{}
		}

		//初回起動時の設定処理
		public static void InitWrite()
		{		
			//デフォルトのサウンドを入力
			string DefSound = GetWinDir()+"\\Media";
			module.opt.Bsoundtxt = DefSound;
			// The sound folder is set both in memory and in the INI file, so it is in effect
			// before options are next read.
			module.WritePrivateProfileString("Option","Bsoundtxt",DefSound,module.iniPath);

			//op時のあいさつを入力
			string Aisatsu = "%nick%さん、%channel%にようこそ。";
			module.WritePrivateProfileString("Auto","AutoMesTxt",Aisatsu,module.iniPath);
			module.WritePrivateProfileString("Auto","AutoMes",0.ToString(),module.iniPath);
		
			//ログファイル用のディレクトリを作成
			DirectoryInfo di = new DirectoryInfo(module.AppPath + "log");
			// Creates the log folder that SaveLog writes into.
			if(!di.Exists){di.Create();}
			//DCCの通信するのに使いそう
			string SystemPath = GetSystemDir();			//	システムのディレクトリ
			// The socket control is moved out of the application folder only if the system folder
			// lacks a copy. File.Move throws if the source file is missing, and nothing here
			// catches that.
			if(File.Exists(SystemPath + "\\MSWINSCK.OCX") == false)
			{
				File.Move(module.AppPath + "MSWINSCK.OCX", SystemPath + "\\MSWINSCK.OCX");
			}
			// Registration runs whether or not the file was moved above.
			RegServ(SystemPath + "\\MSWINSCK.OCX");				//	逸脱マナーかもしれないが・・・
		
			// Written last, so it is set only if every earlier step finished without throwing.
			module.WritePrivateProfileString("Server","OpenWindow",true.ToString(),module.iniPath);
		}
		//ログファイルに保存
		public static void SaveLog(RichTextBox rb,byte Mode,string FilePath)
		{
			try
			{
				RichTextBoxStreamType MyMode;
				// Mode 0 saves plain text through File.WriteAllLines; any other mode saves RTF
				// through SaveFile.
				if(Mode == 0)
				{
					// Mono の SaveFile(PlainText) は ASCII で書くので、Windows と同じく既定の文字コードで書く
					File.WriteAllLines(FilePath, rb.Lines, Encoding.Default);
					return;
				}
				else
				{
					MyMode = RichTextBoxStreamType.RichText;
				}
				rb.SaveFile(FilePath,MyMode);	//名前をつけて.logを作る
			}catch(Exception e)
			{
				//ディレクトリが見つからない例外の場合は、作ってもう一度保存する
				if(Directory.Exists(module.AppPath + "log"))
				{
					IrcCommands.MessBoxErrorShow(e.Message);
					return;
				}
				// If the log folder is missing, it is created and the save is retried once. On the
				// retry the folder exists, so a second failure shows an error box instead of
				// recursing again.
				Directory.CreateDirectory(module.AppPath + "log");
				SaveLog(rb, Mode, FilePath);
			}
		}

		//リンクを既定のブラウザなどで開く
		public static void OpenLink(string link)
		{
			try
			{
				System.Diagnostics.Process.Start(link);
			}
			catch(System.ComponentModel.Win32Exception)
			{
				// Mono の Process.Start は URL をシェルに渡せず例外になるので xdg-open に渡す
				System.Diagnostics.Process.Start("xdg-open", "\"" + link + "\"");
			}
		}

		//外部フォームからボタン＋バインダーを取る
		public static object GetObjectFromForm(Form fm,string sObj)
		{
			// Key "cb" returns the form's child binder and "rich" its rich text box. Any other key
			// returns null.
			if(fm==null)return null;

			if(fm is frmChat)
			{
				switch(sObj)
				{
					case "cb":
						return (fm as frmChat).CBRef;
						
					case "rich":
						return (fm as frmChat).rich;
						
				}
			}
			else if(fm is frmPriv)
			{
				switch(sObj)
				{
					case "cb":
						return (fm as frmPriv).CBRef;
						
					case "rich":
						return (fm as frmPriv).rich;
						
				}
			}
			else
			{
				// Any form that is neither a chat nor a private window is handled as a status
				// form.
				switch(sObj)
				{
					case "cb":
						return (fm as frmStat).CBRef;
						
					case "rich":
						return (fm as frmStat).rich;
						
				}
			}
			return null;
		}

		//Convert AscIp to LongIp
		public static long GetLongIp(long AscIp)
		{
			return module.htonl(AscIp);
		}

		//Convert Ip To Net
		public static long GetNetIp(long AscLp)
		{
			// Convert.ToUInt32 throws OverflowException for a negative value or one above
			// uint.MaxValue.
			uint UAscLp = Convert.ToUInt32(AscLp);
			return module.ntohl(UAscLp);
		}

		//コマンドをサーバーに送信
		public static void SendCommand(string txtMes,Binder bn)
		{
			//コマンド入力Change
			if(txtMes.StartsWith("/"))
			{	//コマンド入力のフラグメント
				// Only one leading slash is removed, for example "/join #a" becomes "join #a".
				// Text without a slash is sent unchanged as a raw command.
				txtMes = txtMes.Substring(1);	//"/"を抜く
			}
			
			//サーバーに送信
			IrcCommands.SendDataToSock(txtMes,bn.mWs);

		}

		//	フォントスタイルと色と送る内容を受け取って色付けされた内容を作る
		public static string FontStyleChange(string mes,Font fn)
		{
			//フォントスタイルを評価
			if(fn.Bold)		//太字
			{
				// Each style code is prepended, so the codes end up in reverse order of the
				// checks. Bold plus underline on "hi" gives "\x1f\x02hi".
				mes = "\x002" + mes;
			}
			if(fn.Italic)	//イタリック
			{
				mes = "\x016" + mes;
			}
			if(fn.Underline)//下線
			{
				mes = "\x1f" + mes;
			}
			
			return mes;
		}

		//フォント転送部分
		public static string FontColorChange(string mes,Color cl)
		{
			//色を評価
			for(int i = 0;i < module.ColorArray.Length;i++)
			{
				// Colors are matched by Color.Name, and the index in module.ColorArray becomes the
				// colour number. Without a match the text is returned uncoloured.
				if(module.ColorArray[i].Name == cl.Name)
				{
					// 二桁にして、数字で始まる本文と混ざらないようにする
					mes = "\x003" + i.ToString("00")+ mes;	// '\x003' is ASCII [ETX] (end of text) control char 
					break;
				}
			}
			return mes;
		}

		//サブメニューの有効・無効を切り替え
		public static void EnableMenuItem(MenuItem mni,bool bol)
		{
			// Only direct submenu items change; the parent item and deeper levels stay as they
			// are.
			foreach(MenuItem mni2 in mni.MenuItems)
			{
				mni2.Enabled = bol;
			}
		}

		//イベントハンドラー
		public static void EventHandle(int iEvent,string user,string channel,string mes,ChildBinder cb)
		{
			foreach(EventProvider EP in module.EventProviders)
			{
				// Every provider that is active and bound to this event id fires, so several
				// handlers can run for one event.
				if(EP!=null && EP.isUse && EP.Event==iEvent)
				{
					//(Com)除去
					user = Regex.Replace(user,@"\([^\)]+\)","");
					EP.SetEvent(user,channel,mes,cb);
				}
			}
		}
		//ライブラリー登録
		public static void RegServ(string spath)
		{
			//ライブラリのハンドルを取得
			IntPtr hRegSvr = module.LoadLibrary(spath);
			if((int)hRegSvr != 0)
			{
				//エントリ・アドレスを取得
				IntPtr pfnRegister = module.GetProcAddress(hRegSvr, "DllRegisterServer");
				if((int)pfnRegister != 0)
				{
					//登録
					int Result = module.CallWindowProc(pfnRegister, module.frmMainRef.Handle, 0, 0, 0);
					// DllRegisterServer returns 0 on success, which ends first-run setup.
					if(Result == 0)
					{
						MessageBox.Show("初回起動設定終了");
					}
					else
					{
						MessageBox.Show("登録できません");
					}
				}
				else
				{
					MessageBox.Show("DllRegisterServerのポインタがありません");
				}
				//ライブラリを解放
				module.FreeLibrary(hRegSvr);
			}
			else
			{
				MessageBox.Show("ライブラリーをロードできません");
			}
		}

		//漢字コード変更
		public static void SetEncoding(int Mode)
		{
			// Modes 0 to 4 map to the first three code pages shown, then ASCII and UTF-8. Any
			// other mode leaves module.TextEncoding unchanged.
			switch(Mode)
			{
				case 0:
					module.TextEncoding = Encoding.GetEncoding(50220);
					break;
				case 1:
					module.TextEncoding = Encoding.GetEncoding(50221);
					break;
				case 2:
					module.TextEncoding = Encoding.GetEncoding(932);
					break;
				case 3:
					module.TextEncoding = Encoding.ASCII;
					break;
				case 4:
					module.TextEncoding = Encoding.UTF8;
					break;
				default:
					return;
			}						

		}
		#endregion

	}
}
