// Test helpers: a message loop thread for the program's forms, the program started as a user
// starts it, a second IRC client, and ngircd on 127.0.0.1 with the project's config.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using IRC_PLUS;
using Xunit;

namespace IRC_PLUS.Tests
{
	/// <summary>
	/// Every form of the program lives on one background STA thread with its own message loop; test
	/// threads reach it through marshal, a control created on that thread, whose Invoke and
	/// BeginInvoke run delegates there.
	/// </summary>
	public static class Ui
	{
		static Control marshal;
		/// <summary>
		/// Exceptions raised on the UI thread, from Application.ThreadException and from Post; App
		/// clears it on start, Dispose asserts it is empty, and Until appends it to its timeout
		/// message, so every access locks the list.
		/// </summary>
		public static readonly List<Exception> Errors = new List<Exception>();

		/// <summary>
		/// The first call starts the thread and blocks until marshal has a handle, then starts the
		/// server; later calls return at once.
		/// </summary>
		static void Start()
		{
			if (marshal != null)
				return;
			ManualResetEvent ready = new ManualResetEvent(false);
			Thread t = new Thread(delegate()
			{
				Application.ThreadException += (s, e) => { lock (Errors) Errors.Add(e.Exception); };
				marshal = new Control();
				// Creating the handle here, on the loop's thread, gives Invoke from other threads
				// a window to post to.
				marshal.CreateControl();
				ready.Set();
				// Application.Run with no form runs until the process ends; IsBackground keeps it
				// from holding the process open.
				Application.Run();
			});
			t.IsBackground = true;
			t.SetApartmentState(ApartmentState.STA);
			t.Start();
			ready.WaitOne();
			// Started after the thread so that the first App, whose server.ini names Server.Port,
			// finds ngircd listening when it connects.
			Server.Start();
		}

		/// <summary>
		/// Invoke blocks the test thread until f has run on the UI thread and rethrows what f
		/// throws.
		/// </summary>
		public static T Do<T>(Func<T> f) { Start(); return (T)marshal.Invoke(f); }
		public static void Do(Action a) { Start(); marshal.Invoke(a); }
		// For actions that open a modal dialog: the call returns at once.
		public static void Post(Action a)
		{
			Start();
			marshal.BeginInvoke((Action)delegate
			{
				// The caller has moved on, so an exception goes to Errors and fails the test in
				// App.Dispose.
				try { a(); }
				catch (Exception e) { lock (Errors) Errors.Add(e); }
			});
		}

		/// <summary>
		/// Polls cond on the UI thread every 50 ms, so cond may read controls; after ms
		/// milliseconds (10 s by default) it throws, naming what and listing the UI errors so far.
		/// </summary>
		public static void Until(Func<bool> cond, string what, int ms = 10000)
		{
			Stopwatch w = Stopwatch.StartNew();
			while (!Do(cond))
			{
				if (w.ElapsedMilliseconds > ms)
				{
					lock (Errors)
						throw new TimeoutException("waited for " + what + string.Concat(Errors.Select(e => "\n" + e)));
				}
				Thread.Sleep(50);
			}
		}

		public static T Wait<T>(Func<T, bool> pred = null, int ms = 10000) where T : Form
		{
			T found = null;
			// Only visible forms count, so one created but not yet shown, or hidden again, is not
			// found; the first match in OpenForms wins.
			Until(() => (found = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && (pred == null || pred(f)))) != null, typeof(T).Name, ms);
			return found;
		}

		// A MessageBox of Mono is a Form of its own; returns its text once it shows.
		public static Form MessageBox(string text, int ms = 10000)
		{
			Form found = null;
			Until(() => (found = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "MessageBoxForm"
				&& ((string)Get(f, "msgbox_text")).Contains(text))) != null, "message " + text, ms);
			return found;
		}

		/// <summary>
		/// Setting DialogResult closes the modal box and ends the ShowDialog that a Post call is
		/// running.
		/// </summary>
		public static void Answer(Form box, DialogResult r) { Do(() => { box.DialogResult = r; }); }

		// Mono's common dialogs keep their window in the field "form".
		public static void Answer(CommonDialog d, Action answer)
		{
			Until(() => Get<Form>(d, "form").Visible, d.GetType().Name);
			Do(answer);
		}

		public static void Answer(FileDialog d, string path)
		{
			Answer(d, () =>
			{
				// The path is typed into the name box as a user would and the Open or Save button
				// pressed.
				Get<ComboBox>(d, "fileNameComboBox").Text = path;
				Get<Button>(d, "openSaveButton").PerformClick();
			});
		}

		public static object Get(object o, string name)
		{
			// Walks up the base types, since GetField on a derived type does not return a base
			// class's private fields; the nearest declaring type wins.
			for (Type t = o.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (f != null)
					return f.GetValue(o);
			}
			throw new MissingFieldException(o.GetType().Name, name);
		}

		public static T Get<T>(object o, string name) { return (T)Get(o, name); }

		/// <summary>
		/// Searches the object's own type, so a name with overloads makes GetMethod throw
		/// AmbiguousMatchException; the inner exception is rethrown so tests see what the method
		/// threw.
		/// </summary>
		public static object Call(object o, string name, params object[] args)
		{
			MethodInfo m = o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try
			{
				return m.Invoke(o, args);
			}
			catch (TargetInvocationException e)
			{
				throw e.InnerException;
			}
		}

		public static void Click(object form, string name)
		{
			object c = Get(form, name);
			// Menu items are not controls and have a PerformClick of their own; other controls get
			// their protected OnClick, which raises Click whatever their visibility.
			if (c is MenuItem)
				((MenuItem)c).PerformClick();
			else	// also on a tab page that is not in front, where PerformClick does nothing
				Call(c, "OnClick", EventArgs.Empty);
		}
	}

	/// <summary>
	/// One ngircd for the whole test process, shared by every App and Peer.
	/// </summary>
	public static class Server
	{
		public const int Port = 6670;
		static Process ngircd;

		public static void Start()
		{
			// A server already answering on Port is reused and nothing is started.
			if (Open())
				return;
			// The config lies five folders above the test binaries.
			string conf = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../ngircd/ngircd.conf"));
			ngircd = Process.Start(new ProcessStartInfo("/usr/sbin/ngircd", "-n -f \"" + conf + "\"") { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
			// Output is read and dropped so that ngircd never blocks on a full pipe.
			ngircd.BeginOutputReadLine();
			ngircd.BeginErrorReadLine();
			AppDomain.CurrentDomain.ProcessExit += (s, e) => { try { ngircd.Kill(); } catch { } };
			Stopwatch w = Stopwatch.StartNew();
			// Waits up to 10 s for the port; if it never opens, Start returns anyway and the first
			// connection fails.
			while (!Open() && w.ElapsedMilliseconds < 10000)
				Thread.Sleep(100);
		}

		// A peer may be the first to need the server, before any form has started it.
		public static TcpClient Connect()
		{
			Start();
			return new TcpClient("127.0.0.1", Port);
		}

		static bool Open()
		{
			// A connect that succeeds proves the port listens; the probe is closed at once.
			try { using (new TcpClient("127.0.0.1", Port)) return true; }
			catch (SocketException) { return false; }
		}
	}

	/// <summary>The program as its user starts it: setting.ini beside it, then frmMain.</summary>
	public class App : IDisposable
	{
		public static readonly string Dir = Application.StartupPath + "/";
		public frmMain Main;
		/// <summary>
		/// Numbers the instances so each App gets a new nick, and the process id part keeps test
		/// processes apart: the third App in process 12345 is prog3_345.
		/// </summary>
		static int count;
		public readonly string Nick;

		/// <summary>
		/// {0} is filled with the test binaries' folder ending in a slash, {1} with the nick that
		/// user.ini below also holds.
		/// </summary>
		public const string Defaults = "[Option]\r\nBident=True\r\nBinvite=True\r\nBsound=True\r\nBsave=False\r\nBaway=False\r\nBawaytxt=\r\nBkick=False\r\nBkicktxt=\r\nBsoundtxt={0}windows\\Media\r\nCignore=False\r\nCping=False\r\nCfile=False\r\nCuserinfotxt=\r\nCversion=False\r\nCversiontxt=\r\nCtime=False\r\nCtimeint=0\r\nSnormal=True\r\nSidtxt=\r\nSpasstxt=\r\nTaskTray=False\r\nCharSet=0\r\n[Auto]\r\nActionDelay=0\r\nAutoMesTxt=\r\nAutoMes=0\r\n[Server]\r\nOpenWindow=False\r\nSelected=127.0.0.1\r\n[User]\r\nSelected={1}\r\n";

		/// <param name="set">settings as "Section/Key=Value"</param>
		public App(params string[] set) : this(false, set) { }

		/// <param name="keep">start again with the setting.ini that is there</param>
		public App(bool keep, params string[] set)
		{
			Nick = "prog" + (++count) + "_" + Process.GetCurrentProcess().Id % 1000;
			// Only the selected user changes, so the other settings left by the previous App stay.
			if (keep)
				module.WritePrivateProfileString("User", "Selected", Nick, module.iniPath);
			else
				File.WriteAllText(Dir + "setting.ini", string.Format(Defaults, AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/') + "/", Nick));
			foreach (string kv in set)
			{
				// Splits into at most three parts, so the value may hold '/' or '=':
				// "Option/Bawaytxt=a=b" gives Option, Bawaytxt and a=b.
				string[] p = kv.Split(new char[] { '/', '=' }, 3);
				module.WritePrivateProfileString(p[0], p[1], p[2], module.iniPath);
			}
			// Points the program at the local ngircd; ConnectToScript rewrites it for a scripted
			// server.
			File.WriteAllText(Dir + "server.ini", "127.0.0.1:" + Server.Port + "\r\n");
			File.WriteAllText(Dir + "user.ini", Nick + "\u0001" + Nick + "\u0001" + "Test User\r\n");
			// Errors left from an earlier test would otherwise fail this App's Dispose.
			lock (Ui.Errors) Ui.Errors.Clear();
			// The form is made and shown on the UI thread, which must own every window of the
			// program.
			Main = Ui.Do(() => new frmMain());
			Ui.Do(() => Main.Show());
		}

		public Binder Binder { get { return Ui.Do(() => module.Binders.FirstOrDefault(b => b != null)); } }

		/// <summary>File > 接続: the connection dialog, then OK.</summary>
		public void Connect(string channel = null)
		{
			// Posted, because the click opens the modal connection dialog and Do would not return
			// until it closed.
			Ui.Post(() => Ui.Click(Main, "mnFileCon"));
			ConnectionSettingsForm dlg = Ui.Wait<ConnectionSettingsForm>();
			Ui.Do(() =>
			{
				if (channel != null)
				{
					Ui.Get<RadioButton>(dlg, "radioJoin").Checked = true;
					Ui.Get<TextBox>(dlg, "txtChan").Text = channel;
				}
				Ui.Click(dlg, "cmdOk");
			});
			// Connected counts only once the status window shows the server's welcome text.
			Ui.Until(() => Status != null && Status.rich.Text.Contains("Welcome"), "MOTD");
			if (channel != null)
				Chat(channel);
		}

		/// <summary>File > 接続 to a scripted server; returns its end of the connection.</summary>
		public Peer ConnectToScript()
		{
			// Port 0 lets the system choose a free port, which server.ini then names so the
			// program connects here and not to ngircd.
			TcpListener l = new TcpListener(IPAddress.Loopback, 0);
			l.Start();
			File.WriteAllText(Dir + "server.ini", "127.0.0.1:" + ((IPEndPoint)l.LocalEndpoint).Port + "\r\n");
			Ui.Post(() => Ui.Click(Main, "mnFileCon"));
			ConnectionSettingsForm dlg = Ui.Wait<ConnectionSettingsForm>();
			Ui.Do(() => Ui.Click(dlg, "cmdOk"));
			// Blocks until the program connects; the listener is stopped after that one
			// connection.
			Peer server = new Peer(l.AcceptTcpClient());
			l.Stop();
			// The pattern is case-sensitive, so it matches a line that begins with lower-case
			// "nick ".
			server.Wait("^nick ");
			return server;
		}

		public frmStat Status { get { return Ui.Do(() => Main.MdiChildren.OfType<frmStat>().FirstOrDefault()); } }

		public frmChat Chat(string channel)
		{
			frmChat c = null;
			// A window counts only once its member list has an entry, so the join has been
			// answered by then.
			Ui.Until(() => (c = Main.MdiChildren.OfType<frmChat>().FirstOrDefault(f => f.CBRef.mSubject == channel)) != null
				&& c.UserList.Items.Count > 0, "window " + channel);
			return c;
		}

		public frmPriv Priv(string nick)
		{
			frmPriv p = null;
			Ui.Until(() => (p = Main.MdiChildren.OfType<frmPriv>().FirstOrDefault(f => f.CBRef.mSubject == nick)) != null, "private " + nick);
			return p;
		}

		public void Select(frmChat chat, string nick)
		{
			Ui.Until(() => chat.UserList.Items.Cast<ListViewItem>().Any(i => IrcCommands.RemoveFrontPreFix(i.Text) == nick), nick + " in the member list");
			Ui.Do(() =>
			{
				chat.Activate();
				// Every other entry is deselected, so only nick stays selected.
				foreach (ListViewItem i in chat.UserList.Items)
					i.Selected = IrcCommands.RemoveFrontPreFix(i.Text) == nick;
			});
		}

		// The colour of the first place where text stands in a window.
		public static System.Drawing.Color ColorOf(RichTextBox r, string text)
		{
			// Find gives the first index of text, and selecting that range makes SelectionColor
			// its colour.
			return Ui.Do(() => { r.Select(r.Find(text), text.Length); return r.SelectionColor; });
		}

		public void WaitText(RichTextBox r, string text) { Ui.Until(() => r.Text.Contains(text), text); }

		/// <summary>Types a line into a window's input and presses Enter.</summary>
		public void Say(Form f, string line)
		{
			Ui.Do(() =>
			{
				TextBox t = Ui.Get<TextBox>(f, "txtMes");
				t.Text = line;
				// The handler is called directly with a carriage return, as pressing Enter would
				// raise it.
				Ui.Call(f, "txtMes_KeyPress", t, new KeyPressEventArgs('\r'));
			});
		}

		public void Dispose()
		{
			Ui.Do(() =>
			{
				// ToList takes a snapshot, since disposing a form removes it from OpenForms during
				// the loop.
				foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => !(f is frmMain)).ToList())
					f.Dispose();
				// A test may have closed the main form already.
				if (!Main.IsDisposed)
				{
					Main.Close();
					Main.Dispose();
				}
			});
			// Any exception caught on the UI thread during the test fails it here, after the
			// windows are gone.
			lock (Ui.Errors)
				Assert.Empty(Ui.Errors);
		}
	}

	/// <summary>A second IRC client, in the program's default character set (ISO-2022-JP).</summary>
	public class Peer : IDisposable
	{
		public string Nick;
		readonly TcpClient client;
		readonly NetworkStream stream;
		readonly List<string> lines = new List<string>();
		/// <summary>
		/// Used both to encode sent lines and to decode received ones.
		/// </summary>
		public static readonly Encoding Jis = Encoding.GetEncoding(50220);
		static int count;

		public Peer(params string[] channels) : this(null, channels) { }

		/// <summary>
		/// Registers, then waits for numeric 376 (end of MOTD) and for each channel's 366 (end of
		/// names), so the peer is in every channel when the constructor returns.
		/// </summary>
		public Peer(string nick, string[] channels) : this(Server.Connect())
		{
			Nick = nick ?? "peer" + (++count) + "_" + Process.GetCurrentProcess().Id % 1000;
			Send("NICK " + Nick);
			Send("USER " + Nick + " 0 * :Peer");
			Wait(" 376 ");
			foreach (string c in channels)
			{
				Send("JOIN " + c);
				Wait(" 366 " + Nick + " " + c);
			}
		}

		/// <summary>The other end of a connection, line by line (also a scripted server).</summary>
		public Peer(TcpClient client)
		{
			this.client = client;
			stream = client.GetStream();
			// A background reader fills lines while tests wait on them.
			Thread t = new Thread(Read);
			t.IsBackground = true;
			t.Start();
		}

		void Read()
		{
			List<byte> buf = new List<byte>();
			byte[] b = new byte[4096];
			int n;
			try
			{
				while ((n = stream.Read(b, 0, b.Length)) > 0)
				{
					for (int i = 0; i < n; i++)
					{
						// Bytes gather up to each LF and are decoded as a whole line, as an
						// ISO-2022-JP character can span two reads; a trailing CR is trimmed.
						if (b[i] != '\n') { buf.Add(b[i]); continue; }
						string line = Jis.GetString(buf.ToArray()).TrimEnd('\r');
						buf.Clear();
						// The reader answers PING itself, so a slow test does not get the peer
						// dropped: "PING :abc" is answered with "PONG :abc".
						if (line.StartsWith("PING"))
							Send("PONG" + line.Substring(4));
						// Every line is kept, PINGs included, for the life of the peer.
						lock (lines) lines.Add(line);
					}
				}
			}
			catch (IOException) { }
			catch (ObjectDisposedException) { }
		}

		public void Send(string line)
		{
			byte[] b = Jis.GetBytes(line + "\r\n");
			// The lock keeps the reader's PONG and a test's line from interleaving.
			lock (stream) stream.Write(b, 0, b.Length);
		}

		/// <summary>
		/// Searches every line received so far, not just new ones, so a line seen before the call
		/// matches at once and the same line matches again later; after ms it throws with all lines
		/// read.
		/// </summary>
		public string Wait(string pattern, int ms = 10000)
		{
			Regex r = new Regex(pattern);
			Stopwatch w = Stopwatch.StartNew();
			while (w.ElapsedMilliseconds < ms)
			{
				lock (lines)
				{
					string l = lines.FirstOrDefault(x => r.IsMatch(x));
					if (l != null)
						return l;
				}
				Thread.Sleep(30);
			}
			throw new TimeoutException(Nick + " waited for " + pattern + "\n" + string.Join("\n", lines));
		}

		public bool Saw(string pattern) { return Count(pattern) > 0; }

		public int Count(string pattern) { lock (lines) return lines.Count(x => Regex.IsMatch(x, pattern)); }

		/// <summary>
		/// Gives -1 when no line matches; tests use it to compare the order of two lines.
		/// </summary>
		public int Index(string pattern) { lock (lines) return lines.FindIndex(x => Regex.IsMatch(x, pattern)); }

		public void Dispose() { client.Close(); }
	}

	/// <summary>A scripted server: one Winsock control of the program connected to it.</summary>
	public class Script : IDisposable
	{
		public readonly AxMSWinsockLib.AxWinsock Ws;
		public readonly Peer Client;

		public Script()
		{
			TcpListener l = new TcpListener(IPAddress.Loopback, 0);
			l.Start();
			bool connected = false;
			// Created on the UI thread, so the SynchronizationContext its constructor takes is the
			// loop's and its events run there.
			Ws = Ui.Do(() => new AxMSWinsockLib.AxWinsock());
			Ui.Do(() =>
			{
				// Set on the UI thread, where Until also reads it.
				Ws.ConnectEvent += (s, e) => connected = true;
				Ws.Connect("127.0.0.1", ((IPEndPoint)l.LocalEndpoint).Port);
			});
			// Blocks until the control's connection arrives; one connection is all the listener
			// takes.
			Client = new Peer(l.AcceptTcpClient());
			l.Stop();
			Ui.Until(() => connected, "connected");
		}

		public void Dispose() { Client.Dispose(); Ui.Do(() => Ws.Dispose()); }
	}

	/// <summary>What a window manager does when a window is minimised and shown again (Xvfb runs
	/// none): the _NET_WM_STATE_HIDDEN hint on the form's X window, from a client of its own.</summary>
	public static class WindowManager
	{
		[DllImport("libX11.so.6")] static extern IntPtr XOpenDisplay(string name);
		[DllImport("libX11.so.6")] static extern IntPtr XInternAtom(IntPtr display, string name, bool onlyIfExists);
		[DllImport("libX11.so.6")] static extern int XChangeProperty(IntPtr display, IntPtr w, IntPtr property, IntPtr type, int format, int mode, IntPtr[] data, int count);
		[DllImport("libX11.so.6")] static extern int XDeleteProperty(IntPtr display, IntPtr w, IntPtr property);
		[DllImport("libX11.so.6")] static extern int XCloseDisplay(IntPtr display);

		public static void Hidden(Form f, bool hidden)
		{
			// Mono's internal Hwnd type maps a handle to its X11 data, whose field whole_window is
			// the X window the hint goes on.
			Type hwnd = typeof(Form).Assembly.GetType("System.Windows.Forms.Hwnd");
			IntPtr w = Ui.Do(() => Ui.Get<IntPtr>(hwnd.GetMethod("ObjectFromHandle").Invoke(null, new object[] { f.Handle }), "whole_window"));
			// A display connection of its own, opened and closed within the call; a null name uses
			// the DISPLAY environment variable.
			IntPtr d = XOpenDisplay(null);
			IntPtr state = XInternAtom(d, "_NET_WM_STATE", false);
			if (hidden)
				XChangeProperty(d, w, state, XInternAtom(d, "ATOM", false), 32, 0, new[] { XInternAtom(d, "_NET_WM_STATE_HIDDEN", false) }, 1);
			else
				XDeleteProperty(d, w, state);
			XCloseDisplay(d);
		}
	}
}
