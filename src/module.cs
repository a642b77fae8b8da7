/*
 * Holds the client's shared static state: the main form, the sockets, the binders, the event
 * rules, the options, the font and color entries and the ini path, plus Win32 imports. A Binder
 * stands for one server connection, and each ChildBinder ties one window to its parent Binder. An
 * EventProvider is a user-defined rule. SetEvent tests an incoming event against the rule's
 * filters for that event type, then runs CallAction either at once or after a one-shot timer.
 * CallAction builds one IRC line, sends it on the binder's socket, and for some actions echoes it
 * locally.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Windows.Forms;
using System.Timers;
using AxMSWinsockLib;

namespace IRC_PLUS
{
	public class module
	{
		#region "STRUCTURE"

		public static UserInfo Infos;

		public static string LocalHost;

		#endregion

		/// <summary>
		/// Serves as the timers' synchronizing object and owns the cm1 context menu that the chat
		/// windows show.
		/// </summary>
		public static frmMain frmMainRef;

		//SOCKET
		public static AxMSWinsockLib.AxWinsock[] tcp;

		//EVENT
		public static EventProvider[] EventProviders;

		//AddressProvider
		public static IPad[] IPads;

		public static Color[] ColorArray;

		public static string iniPath = Application.StartupPath + @"\setting.ini";

		/// <summary>
		/// Ends with a backslash, so file and folder names are appended directly, as in the log
		/// paths and ReadFile.
		/// </summary>
		public static string AppPath = Application.StartupPath + @"\";
		public static int MAX_SOCKET = 10;

		//BINDER
		public static Binder[] Binders;

		public static int nSockR = 0;

		public static Color SelColor;

		public static string ChannelListText;
		public static string NamesText;
		public static string WhoText;
		public static string InviteNick;
		public static string ServerReplyText;

		public static bool ListEnded;

		/// <summary>
		/// Entry 8 supplies the private window's background color.
		/// </summary>
		public static FontAndColor[] FontaColor;

		/// <summary>
		/// Bsave decides whether the log is saved on close, and intActionDelay sets the delay
		/// before event actions.
		/// </summary>
		public static Options opt;

		/// <summary>
		/// Win32 ini reader: copies the value into the buffer, or lpDefault when the key is
		/// missing, truncated to nSize characters.
		/// </summary>
		[DllImport("kernel32.dll")]
		public static extern uint GetPrivateProfileString(string lpApplicationName, string lpEntryName,
			string lpDefault, System.Text.StringBuilder lpReturnedString,
			uint nSize, string lpFileName);

		[DllImport("kernel32.dll")]
		public static extern uint WritePrivateProfileString(string lpApplicationName, string lpEntryName,
			string lpEntryString, string lpFileName);

		/*user32*/
		[DllImport("user32.dll")]
		public static extern int LockWindowUpdate(IntPtr hwndLock);

		/*kernel32*/
		[DllImport("kernel32.dll")]
		public static extern int GetWindowsDirectory(System.Text.StringBuilder sb, int maxChars);

		/*winmm*/
		[DllImport("winmm.dll")]
		public static extern long mciExecute(string lpstrCommand);

		/*wsock32.dll*/

		[DllImport("wsock32.dll")]
		public static extern uint htonl(long hostlong);

		[DllImport("wsock32.dll")]
		public static extern uint ntohl(uint netuint);

		/*User32.dll HELP*/
		[DllImport("USER32.dll")]
		public static extern long WinHelp(IntPtr hWnd, string lpHelpFile, 
			long wCommand, long dwData);

		[DllImport("kernel32.dll")]
		public static extern IntPtr LoadLibrary(string lpFileName);
		[DllImport("kernel32.dll")]
		public static extern IntPtr GetProcAddress(IntPtr hModule, string lpProcName);
		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		public static extern int CallWindowProc(IntPtr hOldProc, IntPtr hWnd,
			int message, int wParam, int lParam);
		[DllImport("kernel32.dll")]
		public static extern int FreeLibrary(IntPtr hLibModule);

		//Get System32 folder
		[DllImport("kernel32", EntryPoint = "GetSystemDirectoryA")]
		public static extern int GetSystemDirectory(StringBuilder lpBuffer,int nSize);

		//GetDesktop hWnd
		[DllImport("user32.dll")]
		public static extern IntPtr GetDesktopWindow();

		//screen cursor position in screen coordinates
		[DllImport("user32")]
		public static extern int GetCursorPos (ref Point pt);

		public static Encoding TextEncoding;
	}

	/// <summary>
	/// Stands for one server connection: its socket, nick, server name and a Container for child
	/// components. A ChildBinder, being a Component, can be held in that Container.
	/// </summary>
	public class Binder
	{
		public Container Children;
		public AxMSWinsockLib.AxWinsock mWs;
		public int mSockRefnum;
		public int mIndex;
		public string mNick;
		public string mServer;
		public bool isAway;

		public Binder()
		{
			Children = new Container();
			isAway = false;
		}
	}

	/// <summary>
	/// Stands for one window tied to a connection: its tab page, form, tree node, subject name and
	/// the Binder whose socket it sends on.
	/// </summary>
	public class ChildBinder : Component
	{
		public System.Windows.Forms.TabPage mTabPage;
		public System.Windows.Forms.Form mForm;
		public System.Windows.Forms.TreeNode mNode;
		public string mSubject;
		public Binder ParentBinder;

		public ChildBinder() {}
	}
	
	public class IPad
	{
		public System.Net.IPAddress ip;
		public bool isUse;
		public IPad() {}
	}

	/// <summary>
	/// Defines one rule: Event picks the trigger (0 to 6), EventUser, EventChannel and EventMessage
	/// filter it, and Action with ActionSubject picks the reaction (0 to 11).
	/// </summary>
	public class EventProvider
	{
		public int Index;
		public int Event;
		public string EventChannel;
		public string EventUser;
		public string EventMessage;
		public int Action;
		public string ActionSubject;
		public bool isUse;

		/// <summary>
		/// Refreshed from the binder's nick on every SetEvent, so the self filters compare against
		/// the current nick.
		/// </summary>
		private string MyNick;

		public EventProvider() { }

		/// <summary>
		/// Each case runs only the filters its trigger has. Any failed filter, or an Event outside
		/// 0 to 6, returns with no action. A private message (1) checks only the user and the
		/// message, so the channel argument is ignored.
		/// </summary>
		public void SetEvent(string sUser, string sChannel, string sMes, ChildBinder cb)
		{
			//自分に関する条件
			MyNick = cb.ParentBinder.mNick;

			switch(Event)
			{
					/******* CHANNEL RECV MESSAGE(0) ******/
				case 0:
					//userName
					if(CheckMatch(sUser, "u") == false)
					{
						return;
					}

					//ChannelName
					if(CheckMatch(sChannel, "c") == false)
					{
						return;
					}

					//Message
					if(CheckMatch(sMes, "m") == false)
					{
						return;
					}

					break;

					/*****  PRIVATE MESSAGE RECEIVED(1)   *****/
				case 1:
					//userName
					if(CheckMatch(sUser, "u") == false)
					{
						return;
					}
					//Message
					if(CheckMatch(sMes, "m") == false)
					{
						return;
					}

					break;
					/****** USER JOINED CHANNEL (2) *****/
				case 2:
					//userName
					if(CheckMatch(sUser, "u") == false)
					{
						return;
					}

					//ChannelName
					if(CheckMatch(sChannel, "c") == false)
					{
						return;
					}

					break;
					/****** USER LEAVED THE CHANNEL (3) *****/
				case 3:
					//userName
					if(CheckMatch(sUser, "u") == false)
					{
						return;
					}

					//ChannelName
					if(CheckMatch(sChannel, "c") == false)
					{
						return;
					}

					break;

					/****** USER LOGGED OFF (4) *****/
				case 4:
					//userName
					if(CheckMatch(sUser, "u") == false)
					{
						return;
					}

					break;

					/****** YOU RECEIVED INVITE (5) *****/
				case 5:
					//userName
					if(CheckMatch(sUser, "u") == false)
					{
						return;
					}

					//ChannelName
					if(CheckMatch(sChannel, "c") == false)
					{
						return;
					}

					break;

					/****** CHANNEL MODE CHANGED (6) *****/
				case 6:
					//userName
					if(CheckMatch(sUser, "u") == false)
					{
						return;
					}

					//ChannelName
					if(CheckMatch(sChannel, "c") == false)
					{
						return;
					}

					break;

				default:
					return;
			}
			
			// A delay of 0 acts at once. Otherwise the option is in seconds, so 3 gives a 3000 ms
			// timer, with one new timer for each matching event.
			if(module.opt.intActionDelay == 0)
			{
				CallAction(sUser, sChannel, sMes, cb);
			}
			else
			{
				//ACTION DELAY 
				int dly = module.opt.intActionDelay * 1000;
                
				System.Timers.Timer myTimer = new System.Timers.Timer(dly);
				myTimer.SynchronizingObject = module.frmMainRef;
				// Each timer keeps its own event's values, so a second event within the delay does
				// not overwrite them.
				myTimer.Elapsed += delegate(object source, ElapsedEventArgs e) { OnTimedEvent2(source, sUser, sChannel, sMes, cb); };

				// Start the timer
				myTimer.Enabled = true;
			}
		}

		/// <summary>
		/// System.Timers.Timer repeats by default, so it is disabled and closed to fire once.
		/// The main form is its synchronizing object, so CallAction runs on the form's thread.
		/// </summary>
		private void OnTimedEvent2(object source, string sUser, string sChannel, string sMes, ChildBinder cb)
		{
			//Fire Once
			(source as System.Timers.Timer).Enabled = false;
			(source as System.Timers.Timer).Close();

			CallAction(sUser, sChannel, sMes, cb);
		}

		/// <summary>
		/// User filter: %すべて% matches anyone, %自分% matches only MyNick, %自分以外% matches anyone else,
		/// and any other value needs exact case-sensitive equality. Channel filter: %すべて% or exact
		/// equality. Message filter: %すべて% or a substring, so EventMessage hello matches say hello
		/// there. Any other mode gives false.
		/// </summary>
		private bool CheckMatch(string st, string mode)
		{
			switch(mode)
			{
					/******* USER NAME FILTER  *******/
				case "u": 
					if(EventUser == "%すべて%")
					{
						return true;
					}
					else if(EventUser == "%自分%")
					{
						if(MyNick == st)
						{
							return true;
						}
						return false;
					}
					else if(EventUser == "%自分以外%")
					{
						if(MyNick != st)
						{
							return true;
						}
						return false;
					}
					else if(EventUser == st)
					{
						return true;
					}
					return false;
				
					/******* CHANNEL FILTER  *******/
				case "c":
					if(EventChannel == "%すべて%")
					{
						return true;
					}
					else if(EventChannel == st)
					{
						return true;
					}
					return false;
				
					/******* MESSAGE FILTER  *******/
				case "m":
					
					/*********MESSAGE CHECK**********/
					if(EventMessage == "%すべて%")
					{
						return true;
					}
					else if(st.IndexOf(EventMessage) != -1)
					{
						return true;
					}
					return false;
			}
			return false;
		}

		/// <summary>
		/// The say, file, sound, invite and ACTION reactions also echo locally, while the rest only
		/// send. An unknown Action leaves stFormat null, so nothing is sent.
		/// </summary>
		private void CallAction(string sUser, string sChannel, string sMes, ChildBinder cb)
		{
			//Format Provider msg
			string stFormat = null;

			switch(Action)
			{
					//SAY TO CHANNEL(0)
				case 0:
					// With channel #a and subject hi, this gives privmsg #a :hi.
					stFormat = "privmsg " + sChannel + " :" + ActionSubject;
					IrcCommands.DisplayMessage(ActionSubject, cb, null, 0);

					break;

					//SAY TO PLAYER(1)
				case 1:
					stFormat = "privmsg " + sUser + " :" + ActionSubject;
					IrcCommands.DisplayMessage(ActionSubject, cb, "\x001" + sUser, 0);

					break;

					//READ FILE CHANNEL(2)
				case 2:
					// Sends one random line of the file named by ActionSubject.
					string st = ReadFile();
					stFormat = "privmsg " + sChannel + " :" + st;
					IrcCommands.DisplayMessage(st, cb, null, 0);	
					break;

					//READ FILE PLAYER(3)
				case 3:
					string st2 = ReadFile();
					stFormat = "privmsg " + sUser + " :" + st2;
					IrcCommands.DisplayMessage(st2, cb, "\x001" + sUser, 0);	
					break;

					//SOUND(4)			
				case 4:
					// The subject travels as a CTCP SOUND request wrapped in \x01 delimiters.
					stFormat = "privmsg " + sChannel + " :\x001SOUND " + ActionSubject + "\x001";
					IrcCommands.DisplayInfomation(cb.ParentBinder.mNick, ActionSubject, cb, "s", 0);
					break;

					//INVITE(5)
				case 5:
					stFormat = "invite " + sUser + " " + ActionSubject;
					string st5 = sUser + " を " + ActionSubject + " に招待しました";
					IrcCommands.DisplayInfomation(st5, null, cb, "w", 0);
					break;

					//CHANNEL JOIN(6)
				case 6:
					stFormat = "join " + ActionSubject;
					break;

					//MESSAGE(7)
				case 7:
					// Sends ActionSubject to the user as a CTCP request. A ping gets
					// DateTime.Now's text appended after a space.
					string st7 = ActionSubject;
					//VERSION?
					if(st7 == "ping")
					{
						st7 = st7 + " " + DateTime.Now.ToString();
					}
					stFormat = "privmsg " + sUser + " :\x001" + st7 + "\x001";
					//SEND TO USER
					break;

					//OP(8)
				case 8:
					// Gives the triggering user channel operator status; case 9 removes it with
					// the same form.
					stFormat = "mode " + sChannel + " +o " + sUser;
					break;

					//DOP(9)
				case 9:
					stFormat = "mode " + sChannel + " -o " + sUser;
					break;

					//KICK(10)
				case 10:
					// The kicked user's own nick serves as the kick reason.
					stFormat = "kick " + sChannel + " " + sUser + " :" + sUser;
					break;

					//ACTION(11)
				case 11:
					stFormat = "privmsg " + sChannel + " :\x0001ACTION " + ActionSubject + "\x001";
					IrcCommands.DisplayInfomation(cb.ParentBinder.mNick, ActionSubject, cb, "a", 0);
					break;
				default:					
					stFormat = null;
					break;
			}

			if(stFormat != null)
			{
				IrcCommands.SendDataToSock(stFormat, cb.ParentBinder.mWs);
			}
		}

		private string ReadFile()
		{
			// ActionSubject is a file name relative to the application folder. The file is read
			// whole using code page 932, which is Shift-JIS.
			System.IO.StreamReader sr = new System.IO.StreamReader(module.AppPath + ActionSubject, Encoding.GetEncoding(932));
			string st = sr.ReadToEnd();
			sr.Close();

			// Splits on '\n' only, so lines from CRLF files keep their trailing '\r'. The file's
			// last line end is dropped first, so no empty piece follows the last line.
			string[] Stackings = st.TrimEnd('\r', '\n').Split(new char[]{'\n'});
			if(Stackings.Length == 0)
			{
				return null;
			}

			Random rnd = new Random();
			// Next(n) returns 0 to n - 1, so every line can be picked. "a\r\nb\r\n" and "a\r\nb"
			// both give 2 pieces.
			int rs = rnd.Next(Stackings.Length);
			
			return Stackings[rs];
		}
		
	}

	/// <summary>
	/// Pairs one font with one color; module.FontaColor holds these pairs by index.
	/// </summary>
	public class FontAndColor
	{
		public System.Drawing.Font mFont;
		public System.Drawing.Color mColor;

		public FontAndColor()
		{
		}
	}
}
