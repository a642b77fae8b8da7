/*
 * Turns raw IRC server text into window updates and protocol replies for one connection,
 * represented by a Binder whose ChildBinder children are the status, channel and private-chat
 * windows. GetData splits incoming data into lines and DivLineToElem cuts each line into five
 * fields: prefix, command or numeric, first parameter, the rest of the line, and a kind flag "n"
 * or "c". GetData then dispatches on the numeric, or on the command name through a lazily built
 * lookup table, to handlers that find the matching ChildBinder and write to its form. Multi-line
 * replies are collected in module-level buffers (NamesText, ChannelListText, WhoText,
 * ServerReplyText) until their closing numeric arrives, so those buffers are shared across calls
 * and must be cleared after each flush. Outgoing lines go through SendDataToSock, and text output
 * goes through DisplayMessage and DisplayInformation, which also raise EventHandle.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Timers;
using System.IO;
using System.Collections;
using AxMSWinsockLib;
namespace IRC_PLUS
{
	public partial class IrcCommands
	{
		public IrcCommands(){}
		#region SERVERS_TO_CLIENT

		//サーバー 0: DivStringToLine
		public static string[] DivStringToLines(string str)
		{
			// Splits on both CR and LF, so "a\r\nb" yields three entries, "a", "" and "b", with an
			// empty entry between each CRLF pair.
			return str.Split(new char[2]{'\r', '\n'});
		}

		/// <summary>
		/// Sends one protocol line: a null socket is ignored and any exception raised while sending
		/// is swallowed, so callers get no failure signal.
		/// </summary>
		public static void SendDataToSock(string Mes, AxWinsock ws)
		{
			try
			{
				if(ws != null)
				{
					// Trimming strips stray CR/LF and spaces from both ends before the single "\n"
					// terminator is appended, then the line is encoded with the module's shared
					// text encoding.
					Mes = Mes.Trim();
					ws.SendData(module.TextEncoding.GetBytes(Mes + "\n") );
				}
			}
			catch{}
		}

		/// <summary>
		/// Shows a modal error box; the call blocks until the user dismisses it.
		/// </summary>
		public static void MessBoxErrorShow(string Mes)
		{
			MessageBox.Show( Mes, "hi-IRC", MessageBoxButtons.OK, MessageBoxIcon.Error );
		}

		//サーバー 2: GetData
		public static void GetData(string Mes, Binder bn)
		{
			// The command-name table is built once on first use and then shared through
			// IrcLookups; its integer values are the case labels of the switch further down, so
			// both must change together.
			if(IrcLookups.CommandTable == null)
			{	
				Hashtable SortComMode = new Hashtable(20, 0.5f);
				SortComMode.Add("join", 0);
				SortComMode.Add("part", 1);
				SortComMode.Add("nick", 2);
				SortComMode.Add("quit", 3);
				SortComMode.Add("privmsg", 4);
				SortComMode.Add("notice", 5);
				SortComMode.Add("kick", 6);
				SortComMode.Add("mode", 7);
				SortComMode.Add("invite", 8);
				IrcLookups.CommandTable = SortComMode;
			}
			//メッセージの分解
			string[] sBox = Mes.Split('\n');

			if(sBox == null)
			{
				return;
			}

			foreach(string GetLine in sBox)
			{
				//メッセージを行ごとの要素に分解
				string[] re = DivLineToElem(GetLine);

				//数値応答？
				if(re[4] == "n")
				{
					// re[1] is known to start with a digit here, because DivLineToElem only sets
					// the "n" flag in that case.
					int sNum = System.Convert.ToInt32(re[1]);
					switch(sNum)
					{
						case 323://チャンネルリスト[終わり]
							List323(re, bn);
							break;
						case 322://チャンネルリスト[アイテム]
							ChannelList(re,bn);
							break;
						case 352://ユーザーリスト[アイテム]
						case 315://ユーザーリスト[終わり]
							WhoList(re,bn);
							break;
						case 353://名前リスト[アイテム]
						case 366://名前リスト[終わり]
							NameReply(re,bn);
							break;
						case 324://チャンネルモード
							ChannelMode(re,bn);
							break;
						case 332://トピック表示
							TopicReply(re,bn);
							break;
						case 311://@WHOIS  <nickname> <user> <host> * :<real name>
						case 312://@<server> :<server info>
						case 317://@<nickname> <integer> :seconds idle
						case 318://@<nickname> :End of /WHOIS list.
						case 319://@<nickname> :{[@|+]<channel><space>}
							WhoisInfo(re,bn);
							break;
						case 305://@:You are no longer marked as being away
						case 306://@:You have been marked as being away
							AwayReply(re,bn);
							break;
						// Numerics that match none of the lists below and are under 400 are
						// ignored; 400 and above are all treated as errors.
						default:
							//ここから表示系
							if(sNum == 351 | sNum == 364 | sNum == 365 | sNum == 391 | sNum == 206 | sNum == 262 | sNum == 256 | sNum == 258 | sNum == 259 | sNum == 371 | sNum == 374 | sNum == 212 | sNum == 213 | sNum == 214 | sNum == 215 | sNum == 216 | sNum == 219 | sNum == 242 | sNum == 243)
							{
								ServerInfo(re,bn);
							}
							else if(sNum == 1 | sNum == 2 | sNum == 3 | sNum == 4 | sNum == 251 | sNum == 252 | sNum == 253 | sNum == 254 | sNum == 255 | sNum == 372 | sNum == 375 | sNum == 376)//LUSERS, MOTD
							{
								Motd(re,bn);
							}
							else if(sNum >= 400)//エラー
							{
								OnError(re,bn);
							}
							break;
					}
				}
					//非数値応答時
				else if(re[4] == "c")
				{
					// Lookup is by lowercase command name, and NOTICE maps to the same handler as
					// PRIVMSG. An empty line parses to empty fields, finds no entry and is not
					// "ping", so it falls through with no effect.
					object m = IrcLookups.CommandTable[re[1].ToLower()];
					if(m != null)
					{
						switch((int)m)
						{
							case 0://JOIN
								OpenRoom(re,bn);
								break;
							case 1://PART
								PartRoom(re,bn);
								break;
							case 2://NICK
								CommandNick(re,bn);
								break;
							case 3://QUIT
								QuitRoom(re,bn);
								break;
							case 4://PRIVMSG
								ComPrivMsg(re,bn);
								break;
							case 5://NOTICE
								ComPrivMsg(re,bn);
								break;
							case 6://KICK
								CommandKick(re,bn);
								break;
							case 7://MODE
								CommandMode(re,bn);
								break;
							case 8://INVITE
								CommandInvite(re,bn);
								break;
						}
					}
					// PING is tested separately from the table because DivLineToElem puts its
					// whole argument in field 1 rather than a command name.
					if(re[0].ToLower() == "ping")
					{
						PingReply(re, bn);
					}
				}
			}
		}

		//サーバー 3: DivLineToElem
		public static string[] DivLineToElem(string sLine)
		{
			// Fields: 0 prefix, 1 command or numeric, 2 first parameter, 3 remainder, 4 the
			// "n"/"c" kind flag. Example ":a!u@h PRIVMSG #c :hi there" gives ":a!u@h", "PRIVMSG",
			// "#c", ":hi there", "c".
			string[] s = new string[5];
			int n = 0;
			
			// Trimming here is what removes the CR left on each line after GetData splits only on
			// LF.
			sLine = sLine.Trim();
			// Each pass takes the next space-delimited token. When no space remains, the same
			// leftover text is stored in every later field, so a one-word line fills fields 0 to 3
			// with that word.
			for(int w = 0; w < 4; w++)
			{
				if(w == 3)
				{
					s[3] = sLine; break;
				}
				n = sLine.IndexOf(' ');
				if(n != -1)
				{
					s[w] = sLine.Substring(0, n);
					sLine = sLine.Substring(n + 1);
				}
				else
				{
					s[w] = sLine;
				}
				//PING PONG
				if(s[0].ToLower() == "ping")
				{
					// "PING :server" becomes field 0 "PING" and field 1 ":server", which PingReply
					// echoes back unchanged.
					s[1] = sLine; break;
				}
				// For JOIN, QUIT, PART and NICK, everything after the command goes whole into
				// field 2 and field 3 is empty. For example ":a!u@h PART #c :bye" gives field 2
				// "#c :bye", which PartRoom later cuts at the first space.
				if(w == 1 & !isNumeric(s[1]) )
				{
					string cmd = s[1].ToLower();
					if(cmd == "join" | cmd == "quit" | cmd == "part" | cmd == "nick")//文字列 数値応答ではない場合
					{
						s[2] = sLine; s[3] = ""; break;
					}
				}
			}
			// The kind is decided from field 1 alone, so a command name that began with a digit
			// would be classed as numeric.
			if(isNumeric(s[1]) == true)
			{
				s[4] = "n";
			}
			else
			{
				s[4] = "c";
			}
			return s;
		}

		//サーバー 4: isNumeric
		public static bool isNumeric(string st)
		{
			// Only the first character is tested: "353" and "3x" both return true, and null, ""
			// and "PRIVMSG" return false.
			if(st == null || st.Length == 0)
			{
				return false;
			}
			return Char.IsDigit(st,0);
		}

		//サーバー 5: RemoveFrontCol
		public static string RemoveFrontCol(string st)
		{
			// Removes at most one leading colon, so "::x" becomes ":x".
			if( st.StartsWith(":") == true)
			{
				st = st.Substring(1);
			}
			return st;
		}
		
		//サーバー 6: RemoveFrontPreFix
		public static string RemoveFrontPreFix(string st)
		{
			// Strips a single channel-status prefix, so "@alice" becomes "alice" and "@+alice"
			// becomes "+alice".
			if(st.StartsWith("@") | st.StartsWith("+") )
			{
				st = st.Substring(1);
			}
			return st;
		}

		//サーバー x: OnError
		public static void OnError(string[] palam, Binder bn)
		{
			switch(palam[1])
			{
				// On 433 (nickname in use) the client retries with an underscore appended and
				// records that nick as its own straight away, before the server has accepted it.
				case "433": string nn = bn.mNick + "_";//NickNameInUse
					SendDataToSock("nick " + nn, bn.mWs);
					bn.mNick = nn;
					break;
			}
			// With a null subject, GetCBFromPB returns the status window, where every error reply
			// is written in red.
			ChildBinder cb = GetCBFromPB(bn, null);
			RichTextBox R = (cb.mForm as frmStat).rich;
			R.SelectionStart = R.TextLength;
			R.SelectionColor = Color.Red;
			// Drops the first word of field 3, the target nick, so ":srv 433 * bob :Nickname is
			// already in use" prints "433:Nickname is already in use".
			R.SelectedText = palam[1] + palam[3].Substring(palam[3].IndexOf(' ') + 1) + "\r\n";;
		}

		//サーバー x: PingReply
		public static void PingReply(string[] palam, Binder bn)
		{
			// Field 1 still carries its leading colon, so the reply is "pong :server", which
			// echoes the token the server sent.
			SendDataToSock("pong " + palam[1], bn.mWs);
		}

		//サーバー x: CommandNick ユーザーの名前が変わった
		public static void CommandNick(string[] param, Binder bn)
		{
			// After this step param[0] holds the bare old nick and param[2] the new nick without
			// its colon.
			string[] u = DivUserInfo(param[0]);
			param[0] = u[0];
			param[2] = RemoveFrontCol(param[2]);

			// A rename of the client itself is handed to ChangeMyNick, which updates bn.mNick; no
			// private-window renaming is done for it.
			if(bn.mNick == param[0])
			{
				ChangeMyNick(param[2], param[0], bn); return;
			}

			// Works on a copied array of the children, so changes to the binder's child collection
			// during the loop do not disturb the iteration.
			ChildBinder[] cbn = GetCBArrayFromBinder(bn);
			foreach(ChildBinder cb in cbn)
			{
				//プライベートチャットの相手の名前が変わった
				if(cb.mSubject == param[0])
				{
					// A private chat with the renamed user has its subject, window title, tree
					// node and tab caption all changed to the new nick, so later lookups by
					// subject find it under that name.
					cb.mSubject = param[2];
					frmPriv Priv = cb.mForm as frmPriv;
					Priv.Text = param[2];
					cb.mNode.Text = param[2];
					cb.mTabPage.Text = param[2];
					DisplayInfomation(param[0], param[2], cb, "n",1);
				}

				//次にチャットなら
				else if(cb.mForm is frmChat)
				{
					// Each channel window asks the server for a fresh NAMES list rather than
					// editing its own user list, and shows the notice whether or not that user is
					// in the channel.
					SendDataToSock("names " + cb.mSubject, bn.mWs);
					DisplayInfomation(param[0], param[2], cb, "n",0);
				}
			}
		}

		//サーバー x: 自分の名前が変わった
		public static void ChangeMyNick(string newnick, string oldnick, Binder bn)
		{
			ChildBinder[] cbn = GetCBArrayFromBinder(bn);
			// The nick is stored before the loop so that NameReply, triggered by the NAMES
			// requests, can highlight the new name.
			bn.mNick = newnick;

			foreach(ChildBinder cb in cbn)
			{
				if(cb.mForm is frmChat)
				{
					SendDataToSock("names " + cb.mSubject, bn.mWs);
					DisplayInfomation(oldnick, newnick, cb, "n",0);
				}
			}
		}

		//サーバー x: GetCB
		public static ChildBinder GetCBFromPB(Binder bn, string mSub)
		{
			// With mSub null, the first status window (frmStat) is returned. Otherwise the first
			// child whose subject equals mSub exactly (case-sensitive) is returned, and null if
			// none matches.
			foreach(ChildBinder cb in bn.Children.Components)
			{
				//statだったら無条件
				if((cb.mForm is frmStat) & (mSub == null))
				{
					return cb;
				}
				//次にmSubがマッチしたもの
				if(cb.mSubject == mSub)
				{
					return cb;
				}
			}
			return null;
		}

		//サーバー x: GetBinderFromWs
		public static Binder GetBinderFromWs(AxWinsock ws)
		{
			try
			{
				// Compares socket references across the module's binder slots, skipping empty
				// slots left by closed connections; any exception during the scan also yields
				// null.
				foreach(Binder bn in module.Binders)
				{
					// 閉じた接続の空きの後ろも探す
					if(bn == null)
					{
						continue;
					}
					else if(bn.mWs == ws)
					{
						return bn;
					}
				}
				return null;
			}
			catch
			{
				return null;
			}
		}

		//サーバー x: DivUserInfo nick!user@host
		public static string[] DivUserInfo(string uf)
		{
			uf = RemoveFrontCol(uf);
			string[] nickPart = uf.Split(new char[1]{'!'}, 2);
			// サーバー名やニックネームだけの送り手は、ユーザー名とホストが空になる
			if(nickPart.Length < 2)
			{
				return new string[3]{nickPart[0], "", ""};
			}
			// The host split is limited to two parts, so an '@' inside the host stays in the host
			// part.
			string[] hostPart = nickPart[1].Split(new char[1]{'@'}, 2);
			string[] re = new string[3]{nickPart[0], hostPart[0], hostPart[1]};//nick, realname, host

			return re;
		}
		#endregion

		#region CHAN_MESSAGE

		//サーバー x: OpenRoom
		public static void OpenRoom(string[] palam, Binder bn)
		{
			// u[0] is the joining nick and palam[2] the channel name with its colon removed.
			string[] u = DivUserInfo(palam[0]);
			palam[2] = RemoveFrontCol(palam[2]);
			
			//自分がこの部屋に入った
			if(u[0] == bn.mNick)
			{
				// The client's own JOIN opens a new channel window; the user list for it is filled
				// later by NameReply.
				module.frmMainRef.AddMdiChildRoom(bn, palam[2]);
				return;
			}

			//他人がこの部屋に入った
			ChildBinder cb = GetCBFromPB(bn, palam[2]);
			// The joiner is added by bare nick, without any @ or + prefix, until the next NAMES
			// refresh.
			frmChat Cha = cb.mForm as frmChat;
			Cha.UserList.Items.Add(u[0]);
			Cha.UserList.Sort();
			DisplayInfomation(u[0] + "(" + u[2] + ")", null, cb, "j",0);

			// The auto-greeting is sent only while the client holds operator status in this
			// channel, as set by NameReply.
			if(Cha.isOperator == false)
			{
				return;
			}

			//自動メッセージ
			if(module.opt.AutoMes !=0 & module.opt.AutoMestxt != "")
			{
				string CMD_, Sender;
				// Placeholders %nick%, %channel%, %me% and %server% are replaced in that order
				// with the joiner, channel, own nick and server name.
				string Mes = module.opt.AutoMestxt.Replace("%nick%", u[0]);
				Mes = Mes.Replace("%channel%", cb.mSubject);
				Mes = Mes.Replace("%me%", bn.mNick);
				Mes = Mes.Replace("%server%", bn.mServer);
				
				// AutoMes 1 greets in the channel; any other non-zero value sends the greeting
				// privately to the joiner.
				if(module.opt.AutoMes == 1)
				{
					CMD_ = "privmsg " + cb.mSubject + " :" + Mes;
					Sender = cb.mSubject;
				}
				else
				{
					CMD_ = "privmsg " + u[0] + " :" + Mes;
					// A leading \x01 on the sender tells DisplayMessage to render the line as a
					// whisper from the client to that nick.
					Sender = "\x001" + u[0];
				}
				SendDataToSock(CMD_, bn.mWs);
				DisplayMessage(Mes, cb, Sender , 0);
			}
		}

		//サーバー x: QuitRoom
		public static void QuitRoom(string[] palam, Binder bn)
		{
			// QUIT carries no channel, so every channel window is searched and the user is removed
			// from each one that lists them.
			string[] u = DivUserInfo(palam[0]);//user
			string ser = "";
			ChildBinder[] cbn = GetCBArrayFromBinder(bn);
			foreach(ChildBinder cb in cbn)
			{
				if(cb.mForm is frmChat)
				{
					ListView lv = (cb.mForm as frmChat).UserList;//listView
					foreach(ListViewItem x in lv.Items)
					{
						// List entries may carry @ or + prefixes, so they are stripped before
						// comparing with the bare nick; the loop breaks right after the one
						// removal.
						ser = RemoveFrontPreFix(x.Text);
						if(ser == u[0])
						{
							x.Remove();
							DisplayInfomation(u[0] + "(" + u[2] + ")", null, cb, "q",0);
							break;
						}
					}
				}
			}
		}

		//サーバー x: PartRoom
		public static void PartRoom(string[] palam, Binder bn)
		{
			string[] u = DivUserInfo(palam[0]);//user
			// palam[2] holds the whole PART remainder, for example "#c :bye"; only the text before
			// the first space is used as the channel.
			int sp = palam[2].IndexOf(' ');
			string mC = (sp == -1) ? palam[2] : palam[2].Substring(0, sp);//mChannel
			ChildBinder cb;
			// When the client itself leaves, the channel window and its node and tab are disposed
			// instead of updating the list.
			if(u[0] == bn.mNick)
			{
				cb = GetCBFromPB(bn, mC);
				DisposeChildBinder(cb); return;
			}
			cb = GetCBFromPB(bn, mC);
			
			string ser = "";
			frmChat Cha = cb.mForm as frmChat;
			foreach(ListViewItem x in Cha.UserList.Items)
			{
				ser = RemoveFrontPreFix(x.Text);
				if(ser == u[0])
				{
					x.Remove();
					DisplayInfomation(u[0] + "(" + u[2] + ")", null, cb, "p",0);
					return;
				}
			}
		}

		//サーバー x: CommandKick
		public static void CommandKick(string[] palam, Binder bn)
		{
			string[] u = DivUserInfo(palam[0]);//user
			// Field 3 of ":op!u@h KICK #c victim :reason" is "victim :reason", which splits into
			// the target nick and the reason.
			string[] p = palam[3].Split(new char[1]{' '}, 2);//param 対象者 理由メッセージ
			p[1] = RemoveFrontCol(p[1]);
			ChildBinder cb = GetCBFromPB(bn, palam[2]);
			frmChat Cha = cb.mForm as frmChat;
			string ser = "";
			foreach(ListViewItem x in Cha.UserList.Items)
			{
				ser = RemoveFrontPreFix(x.Text);
				// The kicked nick is matched after prefix stripping, and the notice is written
				// only if the nick is found in the list.
				if(ser == p[0])
				{
					x.Remove();
					string Mes = u[0] + " は " + p[1] + " と言って " + ser + " をキックしました";
					DisplayInfomation(Mes, ser, cb, "k",0);
					return;
				}
			}
		}

		//サーバー x: CommandMode
		public static void CommandMode(string[] palam, Binder bn)
		{		
			string[] u = DivUserInfo(palam[0]);//user
			// Field 3 of ":op!u@h MODE #c +o alice" is "+o alice", giving the mode token and its
			// argument.
			string[] sPalam = palam[3].Split(new char[1]{' '}, 2);//palam
			string add_del = "";
			// Only the single-mode changes +o, -o, +b, -b, +v and -v are reported; combined
			// strings such as "+ov" or any other mode return without output.
			switch(sPalam[0].ToLower())
			{
				case "+o": 
					add_del = " をチャンネルオペレーターにしました";
					break;
				case "-o":
					add_del = " を発言者にしました";
					break;
				case "+b": 
					add_del = " を入室禁止リストへ追加しました";
					break;
				case "-b":
					add_del = " を入室禁止リストから外しました";
					break;
				case "+v": 
					add_del = " を発言許可にしました";
					break;
				case "-v":
					add_del = " を発言禁止にしました";
					break;
				default:
					return;
			}
			ChildBinder cb = GetCBFromPB(bn, palam[2]);
			string Mes = u[0] + " は " + sPalam[1] + add_del;
			// After the notice, NAMES is requested again so the @ and + prefixes shown in the user
			// list catch up with the change.
			DisplayInfomation(Mes, sPalam[1], cb, "m",0);

			//現在の部屋のユーザーリストを要求する
			SendDataToSock("names " + palam[2], bn.mWs);
		}
		
		//サーバー x: NameReply
		public static void NameReply(string[] palam, Binder bn)
		{
			string[] q;
			string[] name, p;
			int w;
			string s;
			
			//1番目にきたら
			if(palam[1] == "353")
			{
				// Field 3 of a 353 reply is "= #chan :@a b c"; with a limit of three parts the
				// third part holds all names.
				q = palam[3].Split(new char[1]{' '}, 3);
				q[2] = RemoveFrontCol(q[2]);
				// 行が分かれて来ても、名前と名前の間に空白を置く
				module.NamesText = (module.NamesText + " " + q[2]).Trim();
				// A 353 line only adds to the shared NamesText buffer; the window is rebuilt once
				// the 366 end reply arrives.
				return;
			}
			
			//353終了時 366
			name = module.NamesText.Split(new char[1]{' '});
			// A 366 reply carries "#chan :End of /NAMES list." in field 3, and its first word
			// selects the channel window to refill.
			p = palam[3].Split(new char[1]{' '}, 2);
			s = p[0];
			
			//ListViewの作成
			ListViewItem[] lvi = new ListViewItem[name.Length];
			
			ChildBinder cb = GetCBFromPB(bn, s);
			frmChat Cha = cb.mForm as frmChat;
			
			// Channel operators get a Linen background, and the client's own entry in any prefix
			// form gets AliceBlue; the client's own entry also sets isOperator from its @ prefix.
			for(w = 0; w < name.Length; w++)
			{
				lvi[w] = new ListViewItem(name[w]);
				if(name[w].StartsWith("@"))
				{
					lvi[w].BackColor = Color.Linen;
				}
				if(name[w] == bn.mNick | name[w] == "@" + bn.mNick | name[w] == "+" + bn.mNick)
				{
					lvi[w].BackColor = Color.AliceBlue;
					if(name[w].StartsWith("@"))
					{
						Cha.isOperator = true;
					}
					else
					{
						Cha.isOperator = false;
					}
				}
			}
			// The list is replaced wholesale and the shared buffer is emptied, so a NAMES reply
			// for a second channel starts from a clean buffer.
			Cha.UserList.Items.Clear();
			Cha.UserList.Items.AddRange(lvi);
			Cha.UserList.Sort();
			module.NamesText = "";
		}

		//サーバー x: ComPrivMsg
		public static void ComPrivMsg(string[] palam, Binder bn)
		{
			string[] u = DivUserInfo(palam[0]);//user

			palam[3] = RemoveFrontCol(palam[3]);//Mes、本文
			// A body starting with \x01 is a CTCP request and goes to CTCPRequest instead of being
			// displayed.
			if(palam[3].StartsWith("\x001"))
			{
				IrcCommands.CTCPRequest(palam, u[0], bn);//サブメニュー開始
				return;
			}

			//チャンネル、もしくは個人宛にきたメッセージか
			ChildBinder cb;
			
			//所属するチャンネルに来たメッセージ
			if(palam[2].StartsWith("#") == true)
			{
				// Targets starting with '#' are treated as channels; any other target is taken to
				// be a message addressed to the client itself.
				cb = GetCBFromPB(bn, palam[2]);
				DisplayMessage(palam[3], cb, u[0], 0 );
			}

			//個人から来たメッセージ
			else
			{
				// Private messages are keyed by the sender's nick, and a new private window is
				// opened the first time that nick writes.
				cb = GetCBFromPB(bn, u[0]);
				if(cb == null)
				{
					cb = module.frmMainRef.AddMdiChildPriv(bn, u[0]);
				}
				DisplayMessage(palam[3], cb, u[0], 1 );
			}
		}
		#endregion

		#region LIST
		//サーバー x: List322
		public static void ChannelList(string[] palam, Binder bn)
		{
			// An empty buffer marks the first 322 of a listing. It starts a one-shot 8-second
			// timer that shows the list even if the 323 end reply never comes.
			if(module.ChannelListText == "")
			{
				module.ListEnded = false;
				System.Timers.Timer aTimer = new System.Timers.Timer(8000);
				// 一覧とダイアログに触れるので、フォームのスレッドで動かす
				aTimer.SynchronizingObject = module.frmMainRef;
				// SynchronizingObject makes Elapsed run on the main form's thread, which the
				// dialog updates require.
				aTimer.Elapsed+=new ElapsedEventHandler(OnTimedEvent);
				aTimer.Enabled = true;
			}
			// Each 322 item is kept as "#chan users :topic", one per line, until List323 writes
			// the buffer to disk.
			module.ChannelListText = module.ChannelListText + palam[3] + "\n";
		}

		/// <summary>
		/// The timer is switched off on its first tick in every branch, so it fires at most once
		/// per listing.
		/// </summary>
		private static void OnTimedEvent(object source, ElapsedEventArgs e)
		{
			if(module.frmMainRef.insList != null)
			{
				(source as System.Timers.Timer).Enabled = false;
				// If 323 already set ListEnded, nothing more is done. Otherwise List323 runs on
				// the buffered items, using the binder found through the list dialog's socket.
				if( module.ListEnded == false)
				{
					Binder bn = GetBinderFromWs( module.frmMainRef.insList.SockRef);
					//323が来ないときの更新
					string[] emptyReply = new string[1]{""};
					IrcCommands.List323(emptyReply, bn);
					return;
				}
			}
			else
			{
				(source as System.Timers.Timer).Enabled = false;
			}
		}

		//サーバー x: List323
		private static void List323(string[] palam, Binder bn)
		{
			module.ListEnded = true;
			// The list is saved under the application path in a file named after the server;
			// GetFileName keeps only the part after any path separator.
			FileInfo fi = new FileInfo(module.AppPath + Path.GetFileName(bn.mServer));
			StreamWriter sw = fi.CreateText();
			sw.Write(module.ChannelListText);
			sw.Close();
			module.ChannelListText = "";
			ShowdlgList(fi, bn);
		}

		//サーバー x: WhoList
		public static void WhoList(string[] palam, Binder bn)
		{
			switch(palam[1])
			{
				// WHO replies accumulate as raw field-3 text, one per line, until 315 arrives.
				case "352": module.WhoText = module.WhoText + palam[3] + "\n"; break;

				// The user dialog is reused if one exists and is filled from the buffered WHO
				// lines.
				case "315":
					if(module.frmMainRef.insUser == null)
					{
						module.frmMainRef.insUser = new dlgUser();
					}
					dlgUser dd = module.frmMainRef.insUser;
					dd.UserList.Items.Clear();
					string[] spl = module.WhoText.Split('\n');

					#region filter
					ListViewItem[] lvv = new ListViewItem[spl.Length];
					string[] fields;

					string[] row = new string[5];
					for(int w = 0; w < spl.Length; w++)
					{
						// Field 3 of a 352 reply, "#c user host server nick H :0 real name",
						// splits into eight parts, the last holding the real name.
						fields = spl[w].Split(new char[1]{' '}, 8);
						if(fields.Length < 8)
						{
							lvv[w] = new ListViewItem("");
						}
						else
						{
							// Columns are nick, user@host, real name, channel and flags.
							row[0] = fields[4];
							row[1] = fields[1] + "@" + fields[2];
							row[2] = fields[7];
							row[3] = fields[0];
							row[4] = fields[5];
							lvv[w] = new ListViewItem(row);
						}
					}
					#endregion

					// Lines with too few fields, such as the empty entry after the final newline,
					// become blank items that the following loop removes.
					dd.UserList.Items.AddRange(lvv);
					foreach(ListViewItem li in dd.UserList.Items)
					{
						if(li.Text == "")
						{
							li.Remove();
						}
					}
					dd.Text = "ユーザー一覧 " + bn.mServer;
					dd.label1.Text = ": ";
					dd.SockRef = bn.mWs;
					module.WhoText = "";
					// ShowDialog blocks until the dialog closes; the buffer was already cleared
					// above, so new WHO replies start a fresh list.
					if(dd.Visible == false)
					{
						dd.ShowDialog();
						dd = null;
					}
					break;
			}
		}

		//サーバー x: ShowList ファイル処理
		public static void ShowdlgList(FileInfo fi, Binder bn)
		{
			try
			{
				if(module.frmMainRef.insList == null)
				{
					module.frmMainRef.insList = new dlgList();
				}

				dlgList dl = module.frmMainRef.insList; //保守性向上
				StreamReader SR = fi.OpenText();

				module.ChannelListText = "";
				string target = SR.ReadToEnd();
				SR.Close();
				// Splitting with a count of UpDown.Value caps the number of rows, for example
				// count 3 on "a\nb\nc\nd\n" gives "a", "b" and "c\nd\n".
				string[] split = target.Split(new char[1]{'\n'}, System.Convert.ToInt32(dl.UpDown.Value) );
				// 最後の要素には残りの行がすべて入るので、その一行目だけにする
				split[split.Length - 1] = split[split.Length - 1].Split('\n')[0];
				// The last element was cut back to its first line, so the example above keeps "a",
				// "b" and "c".
				ListViewItem[] lvitem = new ListViewItem[split.Length];
				string[] person;
				for(int i = 0; i < split.Length; i++)
				{
					person = split[i].Split(new char[1]{' '}, 3);
					if(person.Length < 3)
					{
						lvitem[i] = new ListViewItem("");
					}
					else
					{
						// The topic loses its first character, the colon in "#chan 5 :topic".
						person[2] = person[2].Substring(1);
						lvitem[i] = new ListViewItem(person);
					}
				}
				dl.lv.Items.Clear();
				dl.lv.Items.AddRange(lvitem);
				foreach(ListViewItem li in dl.lv.Items)
				{
					if(li.Text == "")
					{
						li.Remove();
					}
				}

				dl.Text = fi.Name;
				dl.label1.Text = "更新時間: " + fi.LastWriteTime.ToLongTimeString();
				dl.label4.Text =  dl.lv.Items.Count.ToString() + " 個のチャンネルが表示されています";
				dl.SockRef = bn.mWs;
				dl.cmdReflesh.Enabled = true;
				module.ChannelListText = "";
			}
			catch(Exception error)
			{
				MessBoxErrorShow(error.Message);
			}
			finally
			{
				// The dialog is shown modally and then disposed even after an error, and insList
				// is reset to null; OnTimedEvent relies on that null check.
				if(module.frmMainRef.insList != null)
				{
					module.frmMainRef.insList.ShowDialog();
					module.frmMainRef.insList.Dispose();
					module.frmMainRef.insList = null;
				}
			}
		}
		#endregion

		#region FILTERING
		//サーバー x: ListWordFilter
		public static void ListWordFilter(dlgList dl)
		{			
			string search = dl.txtFind.Text;
			dl.lv.Items.Clear();
			// The saved list is located by the dialog's title, which ShowdlgList set to the file
			// name, under the startup path.
			FileInfo fi = new FileInfo( Application.StartupPath + @"\" + dl.Text);
			if(fi.Exists == false)
			{
				return;
			}
			StreamReader SR = fi.OpenText();
			module.ChannelListText = "";
			string target = SR.ReadToEnd();
			SR.Close();
			// Applies the same row cap and last-line trimming as ShowdlgList.
			string[] split = target.Split(new char[1]{'\n'}, System.Convert.ToInt32(dl.UpDown.Value) );
			// 最後の要素には残りの行がすべて入るので、その一行目だけにする
			split[split.Length - 1] = split[split.Length - 1].Split('\n')[0];
			ListViewItem[] lvitem = new ListViewItem[split.Length];
			string[] person;
			try
			{
				for(int i = 0; i < split.Length; i++)
				{
					person = split[i].Split(new char[1]{' '}, 3);
					if(person.Length < 3)
					{
						lvitem[i] = new ListViewItem("");
					}
					else
					{
						person[2] = person[2].Substring(1);
						lvitem[i] = new ListViewItem(person);
					}
				}
			}
			catch(Exception error)
			{
				MessBoxErrorShow(error.Message);
			}
			// Every row is loaded first, then rows are removed from a copied list so that removals
			// cannot skip entries.
			dl.lv.Items.AddRange(lvitem);
			// Mono の ListView は foreach に生きたコレクションを渡すので、消すたびに次の行が飛ばされる
			foreach(ListViewItem li in new ArrayList(dl.lv.Items))
			{
				if(li.Text == "")
				{
					li.Remove();
				}
				else if(dl.chkTopik.Checked == true)
				{
					// With the topic option checked, a row stays if the search text appears in the
					// channel name or in the topic (subitem 2). An empty search matches
					// everything, because IndexOf("") returns 0.
					if( (li.Text.IndexOf(search) == -1) & (li.SubItems[2].Text.IndexOf(search) == -1) )
					{
						li.Remove();
					}
				}
				else if(li.Text.IndexOf(search) == -1)
				{
					li.Remove();
				}
			}
			module.ChannelListText = "";
		}
		#endregion

		#region CHANNEL
		//サーバー x: ChannelMode
		public static void ChannelMode(string[] palam, Binder bn)
		{
			// 324 replies are used only while the channel settings dialog is open; otherwise they
			// are dropped.
			if(module.frmMainRef.insChanConfig == null)
			{
				return;
			}

			byte OneOf = 0;
			bool[] flg = new bool[8]{false, false, false, false, false, false, false, false};
			string[] sRef = palam[3].Split(new char[1]{' '}, 4);
			// Field 3 of a 324 reply, "#c +tnl 10", splits into the channel, the mode letters and
			// up to two arguments; '+' and unknown letters are ignored.
			char[] modeChars = sRef[1].ToCharArray();
			foreach(char cc in modeChars)
			{
				switch(cc)
				{
					case 'm':
						flg[0] = true;
						break;
					case 's':
						flg[1] = true;
						break;
					case 't':
						flg[2] = true;
						break;
					case 'i':
						flg[3] = true;
						break;
					case 'n':
						flg[4] = true;
						break;
					case 'l':
						flg[5] = true;
						// OneOf records whether 'l' (1) or 'k' (2) came first among the letters,
						// because the arguments follow the order of the letters.
						if(OneOf == 0)
						{
							OneOf = 1;
						}
						break;
					case 'k':
						flg[6] = true;
						if(OneOf == 0)
						{
							OneOf = 2;
						}
						break;
					case 'p':
						flg[7] = true;
						break;
				}
			}

			string mLimit = "";
			string mPass = "";

			#region ifでsRefの長さを見る
			// With one argument it belongs to whichever of l or k came first.
			if(sRef.Length == 3)
			{
				if(OneOf == 1)
				{
					mLimit = sRef[2];
				}
				else if(OneOf == 2)
				{
					mPass = sRef[2];
				}
			}
			else if(sRef.Length == 4)
			{
				// With two arguments, "+lk 10 pw" gives limit 10 and password pw, while "+kl pw
				// 10" gives the same values from swapped positions.
				if(OneOf == 1)
				{
					mLimit = sRef[2];
					mPass = sRef[3];
				}
				else if(OneOf == 2)
				{
					mLimit = sRef[3];
					mPass = sRef[2];
				}
			}
			#endregion

			frmMain PB = module.frmMainRef;
			dlgChanConfig dCC = PB.insChanConfig;
			dCC.label4.Text = "";
			dCC.txtName.Text = sRef[0];
			dCC.chMode.Checked = flg[0];
			dCC.chHide.Checked = flg[1];
			dCC.chAll.Checked = flg[2];
			dCC.chInvite.Checked = flg[3];
			dCC.chNet.Checked = flg[4];
			dCC.chLimit.Checked = flg[5];
			dCC.chPass.Checked = flg[6];
			dCC.chPrivate.Checked = flg[7];
			
			//depending
			if(mLimit != "")
			{
				// The limit text is converted to a decimal to fit the UpDown control.
				dCC.UpDown.Value = System.Convert.ToDecimal(mLimit);
			}
			if(mPass != "")
			{
				dCC.txtPass.Text = mPass;
			}
		}

		//サーバー x: TopicReply
		public static void TopicReply(string[] palam, Binder bn)
		{
			if(module.frmMainRef.insChanConfig == null)
			{
				return;
			}
			string[] split = palam[3].Split(new char[1]{' '}, 2);
			// The topic is applied only when its channel matches the one shown in the settings
			// dialog.
			if(split[0] != module.frmMainRef.insChanConfig.txtName.Text)
			{
				return;
			}
			split[1] = RemoveFrontCol(split[1]);
			module.frmMainRef.insChanConfig.txtTopic.Text = split[1];
		}

		//サーバー x: WhoisInfo
		public static void WhoisInfo(string[] palam, Binder bn)
		{
			ListView lv = module.frmMainRef.lv;
			int count = 0;
			// Each numeric gets its own split limit so its trailing text stays whole; 318 leaves
			// the count at 0, and Split with 0 returns an empty array.
			if(palam[1] == "311")
			{
				count = 5;
			}
			else if(palam[1] == "312")
			{
				count = 3;
			}
			else if(palam[1] == "317")
			{
				count = 3;
			}
			else if(palam[1] == "319")
			{
				count = 2;
			}
			// For 311, "nick user host * :real name" splits into five parts, and the rows filled
			// are nick, user, real name and host.
			string[] sRef = palam[3].Split(new char[1]{' '}, count);

			switch(palam[1])
			{
				case "311"://ユーザー情報
					// Fixed row indexes 0 to 7 of the main form's list view are assumed to exist.
					lv.Items[0].SubItems[1].Text = sRef[0];
					lv.Items[1].SubItems[1].Text = sRef[1];
					lv.Items[2].SubItems[1].Text = RemoveFrontCol(sRef[4]);
					lv.Items[3].SubItems[1].Text = sRef[2];
					break;
				case "312"://サーバー
					lv.Items[4].SubItems[1].Text = sRef[1];
					lv.Items[5].SubItems[1].Text = RemoveFrontCol(sRef[2]);
					break;
				case "319"://チャンネル
					lv.Items[6].SubItems[1].Text = RemoveFrontCol(sRef[1]);
					break;
				case "317"://アイドル時間
					lv.Items[7].SubItems[1].Text = sRef[1] + " 秒";
					break;
				case "318"://WHOIS終わり
					// The end-of-WHOIS reply switches the left tab to index 1.
					module.frmMainRef.tabLeft.SelectedIndex = 1;
					break;
			}
		}
		#endregion

		#region DISPOSE
		/// <summary>
		/// Returns the first empty binder slot, or -1 when every slot is in use.
		/// </summary>
		public static int GetAvailableBinderRef()
		{
			for(int i = 0; i < module.Binders.Length; i++)
			{
				if(module.Binders[i] == null)
				{
					return i;
				}
			}
			return -1;
		}
		
		/// <summary>
		/// A socket counts as free when its Tag is null, which DisposeBinder sets on close; -1
		/// means none is free.
		/// </summary>
		public static int GetAvailableSocketnum()
		{
			for(int i = 0; i < module.tcp.Length; i++)
			{
				if(module.tcp[i].Tag == null)
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// Copies the child list into a new array so callers can loop over it while windows are
		/// opened or closed.
		/// </summary>
		public static ChildBinder[] GetCBArrayFromBinder(Binder bn)
		{
			ChildBinder[] cbn = new ChildBinder[bn.Children.Components.Count];
			for(int i = 0; i < cbn.Length; i++)
			{
				cbn[i] = bn.Children.Components[i] as ChildBinder;
			}
			return cbn;
		}

		/// <summary>
		/// Closes every child window, then the socket, and frees the socket and binder slots; any
		/// exception stops the remaining steps silently.
		/// </summary>
		public static void DisposeBinder(Binder bn)
		{
			try
			{
				foreach(ChildBinder cb in bn.Children.Components)
				{
					DisposeChildBinder(cb);
				}
				bn.mWs.Close();
				// Clearing Tag is what makes GetAvailableSocketnum treat this socket as free
				// again.
				bn.mWs.Tag = null;
				module.Binders[bn.mIndex] = null;
				// The socket panel shows the index of the first free socket, and the server and
				// channel panels are cleared when that index is 0.
				module.frmMainRef.pnSocket.Text = GetAvailableSocketnum().ToString();
				if( module.frmMainRef.pnSocket.Text == "0")
				{
					module.frmMainRef.pnServer.Text = "";
					module.frmMainRef.pnChannel.Text = "";
				}
				bn = null;
			}
			catch
			{}
		}

		/// <summary>
		/// Disposes the form, tree node, tab and binder in that order, then updates the window
		/// count; an exception skips whatever steps remain.
		/// </summary>
		public static void DisposeChildBinder(ChildBinder cb)
		{
			try{
				cb.mForm.Dispose();
				cb.mNode.Remove();
				cb.mTabPage.Dispose();
				cb.Dispose();
				module.frmMainRef.pnWindow.Text = module.frmMainRef.MdiChildren.Length.ToString();
			}
			catch{}
		}
		#endregion

		#region DISPLAY
		/// <summary>
		/// frm 0 writes to a channel window, and any other value to a private window.
		/// </summary>
		public static void DisplayMessage(string msg, ChildBinder cb, string who, byte frm)
		{
			RichTextBox rich;
			int ttype = 0;
			if(frm == 0)//多人数
			{
				rich = (cb.mForm as frmChat).rich;
			}
			else//一人
			{
				rich = (cb.mForm as frmPriv).rich;
			}
			rich.SelectionStart = rich.TextLength;
			rich.SelectionIndent = 10;
			
			//自分の発言
			if(who == null)
			{
				// A null sender means the client's own message: it is shown under the own nick in
				// style 1, and the event is raised with that nick.
				who = cb.ParentBinder.mNick;
				rich.SelectionColor = module.FontaColor[1].mColor;
				rich.SelectionFont = module.FontaColor[1].mFont;
				rich.SelectedText = who + " が言う:\r\n";
			}
			else if(who.StartsWith("\x001") == true)
			{
				//ささやきのメッセージ
				rich.SelectionColor = module.FontaColor[4].mColor;
				rich.SelectionFont = module.FontaColor[4].mFont;
				// A leading \x01 marks an outgoing whisper to the nick after it, shown in style 4
				// and raised as event type 1.
				rich.SelectedText = cb.ParentBinder.mNick + " が " + who.Substring(1) + " にささやく:\r\n";
				who = cb.ParentBinder.mNick;
				ttype = 1;
			}
			else
			{
				//ただのメッセージ
				rich.SelectionColor = module.FontaColor[6].mColor;
				rich.SelectionFont = module.FontaColor[6].mFont;
				rich.SelectedText = who + " が言う:\r\n";
			}
			// The header line is indented 10 and the body 30; the body defaults to style 2.
			rich.SelectionIndent = 30;
			rich.SelectionColor = module.FontaColor[2].mColor;
			rich.SelectionFont = module.FontaColor[2].mFont;

			//メッセージに細工が施されていたら
			if((msg.IndexOf('\x03') != -1) | (msg.IndexOf('\x02') != -1) | (msg.IndexOf('\x16') != -1) | (msg.IndexOf('\x1f') != -1) )
			{
				// Formatting codes (\x03 colour, \x02 bold, \x16 shown as italic, \x1f underline)
				// set one style for the whole body, whatever their position.
				float fSize = module.FontaColor[2].mFont.Size;
				string fName = module.FontaColor[2].mFont.Name;
				FontStyle fStyle = FontStyle.Regular;
				//色 & 色いじるならメッセージ書き換える
				if(msg.IndexOf('\x03') != -1)
				{
					// Colour numbers are padded to two digits before GetColor reads them. For
					// example "\x034hi" becomes "\x0304hi", so GetColor reads "04" and not "4h".
					RtfColor(ref msg);
					rich.SelectionColor = GetColor(msg);
				}
				//太字
				if(msg.IndexOf('\x02') != -1)
				{
					fStyle = fStyle | FontStyle.Bold;
				}
				//反転
				if(msg.IndexOf('\x16') != -1)
				{
					fStyle = fStyle | FontStyle.Italic;
				}
				//下線
				if(msg.IndexOf('\x1f') != -1)
				{
					fStyle = fStyle | FontStyle.Underline;
				}
				rich.SelectionFont = new Font(fName, fSize, fStyle);
				// All control codes are stripped after the style is chosen, so "\x0304hi" is
				// printed as "hi".
				RtfChange(ref msg);
			}
			// EventHandle receives the stripped text, not the raw message.
			rich.SelectedText = msg + "\r\n";

			//イベント起動呼び出し
			IrcCommands.EventHandle(ttype, who, cb.mSubject, msg, cb);
		}

		//rtfData 取り除き
		public static void RtfChange(ref string msg)
		{
			// Removes \x03 with one or two following digits, then every bold, reverse and
			// underline code.
			msg = Regex.Replace(msg, ("\\x03[0-9]{1,2}"), "");
			msg = Regex.Replace(msg, ("\\x02"), "");
			msg = Regex.Replace(msg, ("\\x16"), "");
			msg = Regex.Replace(msg, ("\\x1f"), "");
		}
		
		//色がついていたら、\x031 だったら \x0301 となる
		public static void RtfColor(ref string msg)
		{
			// Each colour code with its digits goes through MatchDelegate.
			msg = Regex.Replace(msg, @"[\x03][0-9]{1,2}", new MatchEvaluator(MatchDelegate));
		}

		//色番号を2桁にそろえる
		public static string MatchDelegate(Match mc)
		{
			string ss = mc.Value;
			// A two-character match is \x03 plus one digit, so a "0" is inserted after \x03,
			// turning "\x035" into "\x0305".
			if(ss.Length == 2)
			{
				ss = ss.Insert(1, "0");
			}
			return ss;
		}

		//\x03xxをColor色に変換
		static private Color GetColor(string msg)
		{
			// Only the first colour code in the message is read.
			int pos = msg.IndexOf('\x03') + 1;
			// Fewer than two characters after \x03 falls back to the default body colour.
			if(pos + 2 > msg.Length)
			{
				return module.FontaColor[2].mColor;
			}
			string ss = msg.Substring(pos, 2);
			// Codes 0 to 15 index ColorArray; higher numbers and non-digit text use the default
			// colour.
			if(isNumeric(ss) && Convert.ToInt32(ss) < 0x10)
			{
				return module.ColorArray[Convert.ToInt32(ss)];
			}
			else
			{
				return module.FontaColor[2].mColor;
			}
		}

		//情報表示 msg...sub... cb...通信ブロック mod...モード frm...
		public static void DisplayInfomation(string msg, string sub, ChildBinder cb, string mode, byte frm)
		{
			//チャット表示用モード
			if(IrcLookups.DisplayModeTable == null)
			{
				// Mode letters map to the switch cases below; an unknown letter leaves mes empty
				// and raises no event.
				Hashtable SortComMode = new Hashtable(22, 0.5f);
				SortComMode.Add("n", 0);
				SortComMode.Add("j", 1);
				SortComMode.Add("p", 2);
				SortComMode.Add("q", 3);
				SortComMode.Add("k", 4);
				SortComMode.Add("m", 5);
				SortComMode.Add("c", 6);
				SortComMode.Add("w", 7);
				SortComMode.Add("a", 8);
				SortComMode.Add("s", 9);
				IrcLookups.DisplayModeTable = SortComMode;
			}
			
			string mes = "";
			int ttype = -1;
			string who = "";
			// These defaults apply only when the mode is not in the table: an empty Color and a
			// 9-point font with character set 128.
			Color mColor = new Color();
			Font mFont = new Font("MS UI Gothic", 9, FontStyle.Regular, GraphicsUnit.Point, 128);
			
			string time = "(" + DateTime.Now.ToLongTimeString() + ") ";

			// Event types: 2 join, 3 part and quit, 4 for "c", 5 for "m", 6 kick, -1 none. Notices
			// for "n", "w", "a" and "s" raise no event.
			object m = IrcLookups.DisplayModeTable[mode];
			if(m != null)
			{
				switch((int)m)
				{
					case 0://名前が変わった
						mes = time + msg + " は現在 " + sub + " と表示されています";
						mColor = module.FontaColor[3].mColor;
						mFont = module.FontaColor[3].mFont;
						break;

					case 1://参加
						mes = time + msg + " がチャンネルに参加しました";
						mColor = module.FontaColor[0].mColor;
						mFont = module.FontaColor[0].mFont;
						if(module.opt.Bsound == true)
						{
							module.mciExecute("Play " + module.opt.Bsoundtxt + "\\notify.wav");
						}
						//JOINイベント
						ttype = 2;
						who = msg;
						break;

					case 2://退出
						mes = time + msg + " がチャンネルを退出しました";
						mColor = module.FontaColor[7].mColor;
						mFont = module.FontaColor[7].mFont;
						if(module.opt.Bsound == true)
						{
							module.mciExecute("Play " + module.opt.Bsoundtxt + "\\chimes.wav");
						}
						//PARTイベント
						ttype = 3;
						who = msg;
						break;

					case 3://回線切断
						mes = time + msg + " がサーバーから切断しました";
						mColor = module.FontaColor[7].mColor;
						mFont = module.FontaColor[7].mFont;
						if(module.opt.Bsound == true)
						{
							module.mciExecute("Play " + module.opt.Bsoundtxt + "\\chimes.wav");
						}
						//QUITイベント
						ttype = 3;
						who = msg;
						break;

					case 4://kick (kick イベント)
						mes = time + msg;
						mColor = module.FontaColor[3].mColor;
						mFont = module.FontaColor[3].mFont;
						//KICKイベント
						ttype = 6;
						who = sub;
						break;

					case 5://モードが変わった
						mes = time + msg;
						mColor = module.FontaColor[3].mColor;
						mFont = module.FontaColor[3].mFont;
						ttype = 5;
						who = sub;
						break;

					case 6://モードが変わった (mode イベント)
						mes = time + msg + " " + sub;
						mColor = module.FontaColor[3].mColor;
						mFont = module.FontaColor[3].mFont;
						//MODEイベント
						ttype = 4;
						who = msg;
						break;

					case 7://Away (away イベント)
						mes = time + msg;
						mColor = module.FontaColor[3].mColor;
						mFont = module.FontaColor[3].mFont;
						break;

					case 8://Invite (invite イベント)
						mes = time + msg + " " + sub;
						mColor = module.FontaColor[5].mColor;
						mFont = module.FontaColor[5].mFont;
						break;

					case 9://Beep (beep イベント)
						mes = time + msg + " が音を鳴らす (" + sub + ")";
						mColor = module.FontaColor[5].mColor;
						mFont = module.FontaColor[5].mFont;
						if(module.opt.Bsound == true)
						{
							// The beep mode plays the sound file named by sub from the configured
							// sound folder.
							module.mciExecute("Play " + module.opt.Bsoundtxt + "\\" + sub);
						}
						break;
				}
			}
			RichTextBox R;
			// frm selects the same channel or private window as in DisplayMessage.
			if(frm == 0)
			{
				R = (cb.mForm as frmChat).rich;
			}
			else
			{
				R = (cb.mForm as frmPriv).rich;
			}
			R.SelectionStart = R.TextLength;
			R.SelectionColor = mColor;
			R.SelectionFont = mFont;
			R.SelectionIndent = 5;
			R.SelectedText = mes + "\r\n";

			//イベント呼び出し
			if(ttype != -1)
			{
				// Events from notices carry no message text.
				IrcCommands.EventHandle(ttype, who, cb.mSubject, null, cb);
			}
		}

		//richtextbox (mode: 1 チャンネル招待 2 ニックネーム変更無効時
		public static void DisplayRich(byte Mode, string sUser, Binder bn)
		{
			// Writes to the main form's shared box, not to a connection window; it is cleared once
			// it holds more than 2000 characters.
			RichTextBox R = module.frmMainRef.rich;
			
			if(R.TextLength > 2000)
			{
				R.Text = "";
			}
			
			R.SelectionStart = R.Text.Length;
			R.SelectedText = "<" + bn.mServer + ">" + "\r\n";
			// The server header keeps the current colour; only the text after it is red.
			R.SelectionColor = Color.Red;
			switch(Mode)
			{
				case 1:
					R.SelectedText = sUser + " をどのチャンネルへ招待しますか？" + "\r\n";
					StartOuttxtBox(1, bn);
					// Modes 1, 2 and 4 enable the input box. Mode 1 also stores the invited nick
					// for SendOuttxtData, and mode 3 only prints the given text.
					module.InviteNick = sUser;
					break;
				case 2:
					R.SelectedText = "このニックネーム[" + sUser + "]は既に使われています" + "\r\n" + 
						"新しいニックネームを入力してください" + "\r\n";
					StartOuttxtBox(2, bn);
					break;
				case 3:
					R.SelectedText = sUser + "\r\n";
					break;
				case 4:
					R.SelectedText = "新しいニックネームを入力してください" + "\r\n";
					StartOuttxtBox(2, bn);
					break;
			}
		}

		//timer追加
		static private void StartOuttxtBox(byte Mode, Binder bn)
		{
			// The socket and mode are saved on the main form so that SendOuttxtData later knows
			// what to send and where.
			module.frmMainRef.timer1.Enabled = true;
			module.frmMainRef.txtOut.Enabled = true;
			module.frmMainRef.SockRef = bn.mWs;
			module.frmMainRef.OutTxtMode = Mode;
			module.frmMainRef.txtOut.Focus();
		}

		//Mode 1...招待 2... nick チャンネル名で場合分け
		public static void SendOuttxtData(string msg, byte Mode, AxWinsock ws)
		{
			string WriteData = "";
			string WriteRich = "";
			// Mode 1 sends an INVITE for the stored nick to the channel the user typed, then
			// clears the stored nick; mode 2 sends a NICK change.
			if(Mode == 1)
			{
				WriteData = "invite " + module.InviteNick + " " + msg;
				WriteRich = module.InviteNick + " を チャンネル[" + msg + "] へ招待しました" + "\r\n";
				module.InviteNick = "";
			}
			else if(Mode == 2)
			{
				WriteData = "nick " + msg;
				WriteRich = "変更しました" + "\r\n";
			}
			// Any other mode leaves both strings empty.
			SendDataToSock(WriteData, ws);
			RichTextBox R = module.frmMainRef.rich;
			R.SelectionStart = R.Text.Length;
			R.SelectionColor = Color.Black;
			R.SelectedText = WriteRich;
		}
		#endregion

		#region SERVER_INFO
		//サーバー x: ServerInfo
		public static void ServerInfo(string[] palam, Binder bn)
		{
			//ハッシュテーブル
			if(IrcLookups.ServerInfoTable == null)
			{
				// Reply codes map to cases. Single-line replies are printed at once, and
				// multi-line ones (LINKS, TRACE, INFO, STATS) gather in ServerReplyText until
				// their end code prints and clears it.
				Hashtable SortComMode = new Hashtable(38, 0.5f);
				SortComMode.Add("351", 0);
				SortComMode.Add("364", 1);
				SortComMode.Add("365", 2);
				SortComMode.Add("391", 3);
				SortComMode.Add("206", 4);
				SortComMode.Add("262", 5);
				SortComMode.Add("256", 6);
				SortComMode.Add("258", 7);
				SortComMode.Add("259", 8);
				SortComMode.Add("371", 9);
				SortComMode.Add("374", 10);
				SortComMode.Add("213", 11);
				SortComMode.Add("214", 12);
				SortComMode.Add("219", 13);
				SortComMode.Add("215", 14);
				SortComMode.Add("212", 15);
				SortComMode.Add("243", 16);
				SortComMode.Add("242", 17);
				SortComMode.Add("216", 18);
				IrcLookups.ServerInfoTable = SortComMode;
			}
			//以上ハッシュテーブル

			object i = IrcLookups.ServerInfoTable[palam[1]];
			// Codes that are not in this table print nothing.
			if(i != null)
			{
				switch((int)i)
				{
					case 0://VERSION
						DisplayRich(3, palam[3], bn);
						break;
					case 1://LINKS
						// ServerReplyText is also used by Motd, so interleaved replies of
						// different kinds end up in one printout.
						module.ServerReplyText = module.ServerReplyText + palam[3] + "\r\n";
						break;
					case 2://LINKS終わり
						DisplayRich(3, module.ServerReplyText, bn);
						module.ServerReplyText = "";
						break;
					case 3://TIME
						DisplayRich(3, palam[3], bn);
						break;
					case 4://TRACE
						module.ServerReplyText = module.ServerReplyText + palam[3] + "\r\n";
						break;
					case 5://TRACE終わり
						DisplayRich(3, module.ServerReplyText, bn);
						module.ServerReplyText = "";
						break;
					case 6://ADMINME
						DisplayRich(3, palam[3], bn);
						break;
					case 7://ADMINLOC2
						DisplayRich(3, palam[3], bn);
						break;
					case 8://ADMINEMAIL
						DisplayRich(3, palam[3], bn);
						break;
					case 9://INFO
						module.ServerReplyText = module.ServerReplyText + palam[3] + "\r\n";
						break;
					case 10://INFO終わり
						DisplayRich(3, module.ServerReplyText, bn);
						module.ServerReplyText = "";
						break;
					case 11://STATSCLINE
						module.ServerReplyText = module.ServerReplyText + palam[3] + "\r\n";
						break;
					case 12://STATSNLINE
						module.ServerReplyText = module.ServerReplyText + palam[3] + "\r\n";
						break;
					case 13://STATS終わり
						DisplayRich(3, module.ServerReplyText, bn);
						module.ServerReplyText = "";
						break;
					case 14://STATSILINE
						module.ServerReplyText = module.ServerReplyText + palam[3] + "\r\n";
						break;
					case 15://STATSCOMMANDS
						module.ServerReplyText = module.ServerReplyText + palam[3] + "\r\n";
						break;
					case 16://STATSOLINE
						module.ServerReplyText = module.ServerReplyText + palam[3] + "\r\n";
						break;
					case 17://STATSUPTIME
						module.ServerReplyText = module.ServerReplyText + palam[3] + "\r\n";
						break;
					case 18://STATSKLINE
						module.ServerReplyText = module.ServerReplyText + palam[3] + "\r\n";
						break;
				}
			}
		}

		//サーバー x: AwayReply
		public static void AwayReply(string[] palam, Binder bn)
		{
			string mes = "";
			// 306 marks the client away; any other code routed here (305) clears the flag.
			if(palam[1] == "306")
			{
				mes = palam[2] + " は退席しています";
				bn.isAway = true;
			}
			else
			{
				mes = palam[2] + " は戻りました";
				bn.isAway = false;
			}

			// The notice goes to every channel window (frm 0) and every private window (frm 1).
			ChildBinder[] rCB = GetCBArrayFromBinder(bn);
			foreach(ChildBinder cb in rCB)
			{
				if(cb.mForm is frmChat)
				{
					DisplayInfomation(mes, null, cb, "w",0);
				}
				else if(cb.mForm is frmPriv)
				{
					DisplayInfomation(mes, null, cb, "w",1);
				}
			}
			// The status window also gets the nick and the server's text.
			ChildBinder clCB = GetCBFromPB(bn, null);
			RichTextBox rr = (clCB.mForm as frmStat).rich;
			rr.SelectionStart = rr.TextLength;
			rr.SelectionColor = Color.DarkOrchid;
			rr.SelectedText = palam[2] + " " + RemoveFrontCol(palam[3]) + "\r\n";
		}

		//サーバー x: CommandInvite
		public static void CommandInvite(string[] palam, Binder bn)
		{
			// Invitations are ignored unless the invite option is on.
			if(module.opt.Binvite == false)
			{
				return;
			}
			string[] u = DivUserInfo(palam[0]);//user
			string sChannel = RemoveFrontCol(palam[3]);
			frmMain PB = module.frmMainRef;
			string Mes = u[0] + "(" + u[2] + ") が " + sChannel + " へ招待しました";
			// The user is asked in a modal box, and the client joins only if OK is chosen.
			PB.DialogResult = MessageBox.Show(PB, Mes, "チャンネルへの招待", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
			if(PB.DialogResult == DialogResult.OK)
			{
				SendDataToSock("join " + sChannel, bn.mWs);
			}
		}

		//サーバー x: Motd MOTD
		public static void Motd(string[] palam, Binder bn)
		{
			// Welcome, LUSERS and MOTD lines gather in ServerReplyText until 376, the end of the
			// MOTD.
			palam[3] = RemoveFrontCol(palam[3]);
			if(palam[1] == "376")
			{
				// On 376 the reply's prefix becomes the server name shown on the status window's
				// node and tab.
				bn.mServer = RemoveFrontCol(palam[0]);
				ChildBinder cb = GetCBFromPB(bn, null);
				cb.mNode.Text = bn.mServer;
				cb.mTabPage.Text = bn.mServer;
			}
			// The 376 text itself is not added; the gathered text is written in green to the
			// status window and the buffer is cleared.
			if(palam[1] != "376")
			{
				module.ServerReplyText = module.ServerReplyText + palam[3] + "\r\n";
			}
			else
			{
				RichTextBox R = (GetCBFromPB(bn, null).mForm as frmStat).rich;
				R.SelectionColor = Color.Green;
				R.SelectedText = module.ServerReplyText;
				module.ServerReplyText = "";
			}
		}
		#endregion
	}
}
