// The rules, branches and error paths that the jobs rest on.
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using IRC_PLUS;
using Xunit;

namespace IRC_PLUS.Tests
{
	/// <summary>
	/// Each fact drives the application through the App, Peer, Script and Ui helpers, and disposes
	/// of them in using blocks when the test ends.
	/// </summary>
	public class RuleTests
	{
		[Fact]
		public void UnreachableServerIsReportedAfterFiveSeconds()
		{
			using (App app = new App())
			{
				// The server file holds one local host:port line, and the test relies on the
				// connection attempt to that port failing.
				File.WriteAllText(App.Dir + "server.ini", "127.0.0.1:6671\r\n");
				// The click is posted rather than run with Ui.Do, so the test thread can go on to
				// Ui.Wait for the settings dialog that the menu opens.
				Ui.Post(() => Ui.Click(app.Main, "mnFileCon"));
				ConnectionSettingsForm dlg = Ui.Wait<ConnectionSettingsForm>();
				// Timing starts just before OK, so the measured span covers the connection attempt
				// up to the message box.
				Stopwatch w = Stopwatch.StartNew();
				Ui.Do(() => Ui.Click(dlg, "cmdOk"));
				Form box = Ui.MessageBox("サーバーが見つかりません", 15000);
				// The box must appear in a 4.5 to 12 second window, which allows slack around the
				// roughly five-second report.
				Assert.InRange(w.ElapsedMilliseconds, 4500, 12000);
				Ui.Answer(box, DialogResult.OK);
				// Once the box is answered, every slot in module.Binders must return to null, so
				// the failed connection leaves no binder behind.
				Ui.Until(() => module.Binders.All(b => b == null), "binder freed");
			}
		}

		[Fact]
		public void NickInUseGetsAnUnderscore()
		{
			// The peer registers the app's nickname first, so the app's own registration is
			// refused.
			using (App app = new App())
			using (Peer taken = new Peer(app.Nick, new string[0]))
			{
				app.Connect();
				// The retry appends exactly one underscore; for example, a nick of "x" becomes
				// "x_".
				Assert.Equal(app.Nick + "_", app.Binder.mNick);
				app.WaitText(app.Status.rich, "433");
			}
		}

		[Fact]
		public void ServerPingIsAnsweredSoAnIdleConnectionStays()
		{
			using (Peer peer = new Peer("#ping"))
			using (App app = new App())
			{
				// The peer is created first, so it is already in #ping when the app joins.
				app.Connect("#ping");
				Thread.Sleep(25000);	// the project's ngircd pings after 10 s and waits 10 s for the PONG
				app.Say(app.Chat("#ping"), "still here");
				// The message still arrives with the app's own prefix after the idle wait, which
				// proves the connection survived.
				peer.Wait(":" + app.Nick + "!.* PRIVMSG #ping :still here$");
				Assert.NotNull(app.Binder);
			}
		}

		[Fact]
		public void LinesSplitIntoPrefixCommandTargetAndRest()
		{
			// Five elements come back: prefix, command, target, the rest with its leading colon
			// kept, and a last element. The trailing carriage return is dropped.
			Assert.Equal(new[] { ":n!u@h", "PRIVMSG", "#c", ":hello world", "c" }, IrcCommands.DivLineToElem(":n!u@h PRIVMSG #c :hello world\r"));
			// For a numeric reply, everything after the third word stays together as the rest,
			// including the "=" and the inner colon.
			Assert.Equal(new[] { ":srv", "353", "me", "= #c :@a b", "n" }, IrcCommands.DivLineToElem(":srv 353 me = #c :@a b"));
			// A JOIN whose only argument starts with a colon keeps the colon in the target and
			// leaves the rest empty.
			Assert.Equal(new[] { ":n!u@h", "JOIN", ":#c", "", "c" }, IrcCommands.DivLineToElem(":n!u@h JOIN :#c"));
			// Without a prefix, the fields shift left, so the command sits at index 0 and its
			// argument at index 1.
			Assert.Equal("PING", IrcCommands.DivLineToElem("PING :irc.test.example")[0]);
			Assert.Equal(":irc.test.example", IrcCommands.DivLineToElem("PING :irc.test.example")[1]);
		}

		[Fact]
		public void CtcpRepliesFollowTheOptions()
		{
			using (Peer peer = new Peer("#ctcp"))
			using (Peer stranger = new Peer())
			using (App app = new App("Option/Ctime=True", "Option/Ctimeint=9", "Option/Cuserinfotxt=info here"))
			{
				app.Connect("#ctcp");
				frmChat chat = app.Chat("#ctcp");
				// Only the peer is selected in the channel list. The stranger shares no channel
				// with the app.
				app.Select(chat, peer.Nick);
				stranger.Send("PRIVMSG " + app.Nick + " :\u0001VERSION\u0001");
				// The pause gives the stranger's VERSION request time to be handled before the
				// check at the end of this block.
				Thread.Sleep(300);
				peer.Send("PRIVMSG " + app.Nick + " :\u0001TIME\u0001");
				string time = Regex.Match(peer.Wait("\u0001time .*\u0001"), "\u0001time (.*)\u0001").Groups[1].Value;
				// With Ctimeint set to 9, the TIME reply must parse to about nine hours after the
				// local clock.
				Assert.InRange((Convert.ToDateTime(time) - DateTime.Now).TotalHours, 8.9, 9.1);
				Assert.False(stranger.Saw(":" + app.Nick + "!.* NOTICE"));

				peer.Send("PRIVMSG " + app.Nick + " :\u0001USERINFO\u0001");
				peer.Wait("NOTICE " + peer.Nick + " :\u0001userinfo info here\u0001");
				peer.Send("NOTICE " + app.Nick + " :\u0001VERSION other 1.0\u0001");
				// A VERSION reply that arrives as a NOTICE is shown in the channel window after
				// the peer's nick.
				app.WaitText(chat.rich, peer.Nick + " VERSION情報: other 1.0");

				// While Cignore is set, the CLIENTINFO request must go unanswered. The later
				// channel line "mark" marks the point where it has been processed.
				Ui.Do(() => { module.opt.Cignore = true; });
				peer.Send("PRIVMSG " + app.Nick + " :\u0001CLIENTINFO\u0001");
				peer.Send("PRIVMSG #ctcp :mark");
				app.WaitText(chat.rich, "mark");
				Ui.Do(() => { module.opt.Cignore = false; module.opt.Cfile = true; });
				// With Cfile set, this DCC SEND offer must not open a dlgDcc window, as checked at
				// the end.
				peer.Send("PRIVMSG " + app.Nick + " :\u0001DCC SEND f 2130706433 1 1\u0001");
				peer.Send("PRIVMSG " + app.Nick + " :\u0001USERINFO\u0001");
				// Waiting for the second userinfo reply means the earlier CLIENTINFO and DCC
				// requests have been handled before the negative checks run.
				Ui.Until(() => peer.Count("NOTICE .*userinfo") == 2, "second userinfo reply");
				Assert.False(peer.Saw("clientinfo"));
				Assert.Empty(Ui.Do(() => Application.OpenForms.OfType<dlgDcc>().ToList()));
			}
		}

		[Fact]
		public void ChannelDialogBuildsOneModeLineAndSendsAChangedTopic()
		{
			using (App app = new App())
			using (Script s = new Script())
			{
				dlgChanConfig cc = Ui.Do(() => new dlgChanConfig { Mode = 1, SockRef = s.Ws });
				Ui.Do(() => { cc.txtName.Text = "#chan"; cc.Show(); });
				// Showing the dialog first sends queries for the channel's modes and topic.
				s.Client.Wait("^mode #chan$");
				s.Client.Wait("^topic #chan$");
				Ui.Do(() =>
				{
					cc.chMode.Checked = true;
					cc.chLimit.Checked = true;
					cc.UpDown.Value = 10;
					cc.chPass.Checked = true;
					cc.txtPass.Text = "key";
					Ui.Click(cc, "cmdOk");
				});
				// A single line sets the checked flags and unsets the others, with the limit and
				// key arguments in flag order: "+mlk-stinp 10 key".
				s.Client.Wait("^mode #chan \\+mlk-stinp 10 key$");
				// The topic was left unchanged, so no topic-setting line is sent.
				Assert.False(s.Client.Saw("^topic #chan :"));

				cc = Ui.Do(() => new dlgChanConfig { Mode = 1, SockRef = s.Ws });
				Ui.Do(() =>
				{
					cc.txtName.Text = "#chan2";
					cc.Show();
					cc.chLimit.Checked = true;
					cc.UpDown.Value = 0;
					cc.txtTopic.Text = "new topic";
					Ui.Click(cc, "cmdOk");
				});
				// With the limit checked but at 0, l appears in neither list and no argument
				// follows. The key moves to the unset side, and a bare "+" remains.
				s.Client.Wait("^mode #chan2 \\+-mstinkp$");
				s.Client.Wait("^topic #chan2 :new topic$");
			}
		}

		[Fact]
		public void EventRulesFilterOnUserChannelAndMessage()
		{
			using (App app = new App())
			using (Script s = new Script())
			{
				// The parent binder's nick "me" is the own nick that the %自分% filters compare
				// against.
				ChildBinder cb = new ChildBinder { ParentBinder = new Binder { mNick = "me", mWs = s.Ws } };
				// Each rule uses action 6, which sends "join" plus the subject, so the channel
				// that gets joined shows which rule fired. The last three arguments are the
				// incoming user, channel and message.
				Action<int, string, string, string, string, string, string, string> fire = (ev, user, chan, mes, hit, u, c, m) =>
					Ui.Do(() => new EventProvider { Event = ev, EventUser = user, EventChannel = chan, EventMessage = mes, Action = 6, ActionSubject = hit, isUse = true }.SetEvent(u, c, m, cb));
				// The message filter matches as a substring, so "hello" hits "say hello there".
				fire(0, "%すべて%", "#c", "hello", "#p1", "bob", "#c", "say hello there");
				fire(0, "%すべて%", "#c", "hello", "#f1", "bob", "#c", "goodbye");
				fire(0, "%すべて%", "#c", "%すべて%", "#f2", "bob", "#other", "x");
				// %自分% passes only for the own nick "me", and %自分以外% passes only for other users.
				fire(2, "%自分%", "%すべて%", null, "#p2", "me", "#c", null);
				fire(2, "%自分%", "%すべて%", null, "#f3", "bob", "#c", null);
				fire(3, "%自分以外%", "%すべて%", null, "#p3", "bob", "#c", null);
				fire(3, "%自分以外%", "%すべて%", null, "#f4", "me", "#c", null);
				// For event 1, the user filter "Bob" does not fire for the incoming "bob".
				fire(1, "Bob", "%すべて%", "%すべて%", "#f5", "bob", "#c", "x");
				fire(9, "%すべて%", "%すべて%", "%すべて%", "#f6", "bob", "#c", "x");
				// For event 4, the channel and message filters do not block the rule.
				fire(4, "bob", "#none", "none", "#p4", "bob", "#c", "anything");
				// The #p4 rule fires last, so once its join arrives the earlier joins are taken as
				// already sent.
				s.Client.Wait("^join #p4$");
				foreach (string hit in new[] { "#p1", "#p2", "#p3" })
					Assert.True(s.Client.Saw("^join " + hit + "$"), hit);
				Assert.False(s.Client.Saw("^join #f"));
			}
		}

		[Fact]
		public void EventRuleActionsSendTheirLineAfterTheDelay()
		{
			using (App app = new App())
			using (Script s = new Script())
			{
				ChildBinder cb = new ChildBinder { ParentBinder = new Binder { mNick = "me", mWs = s.Ws } };
				Action<int, string> act = (action, subject) =>
					Ui.Do(() => new EventProvider { Event = 4, EventUser = "%すべて%", Action = action, ActionSubject = subject, isUse = true }.SetEvent("bob", "#c", null, cb));
				act(7, "ping");
				// A CTCP ping carries a non-empty argument after the word, while version is sent
				// bare.
				s.Client.Wait("^privmsg bob :\u0001ping .+\u0001$");
				act(7, "version");
				s.Client.Wait("^privmsg bob :\u0001version\u0001$");
				act(8, null);
				s.Client.Wait("^mode #c \\+o bob$");
				act(9, null);
				s.Client.Wait("^mode #c -o bob$");
				act(10, null);
				// The kick reason is the kicked user's nick.
				s.Client.Wait("^kick #c bob :bob$");

				Ui.Do(() => module.opt.intActionDelay = 1);
				Stopwatch w = Stopwatch.StartNew();
				act(6, "#later");
				// With a one-second delay, the join must not have been sent yet. The 0.9 to 5
				// second window below confirms the wait.
				Assert.False(s.Client.Saw("^join #later$"));
				s.Client.Wait("^join #later$");
				Assert.InRange(w.ElapsedMilliseconds, 900, 5000);

				// two events within the delay: each action keeps its own user and channel
				EventProvider op = new EventProvider { Event = 4, EventUser = "%すべて%", Action = 8, isUse = true };
				Ui.Do(() => { op.SetEvent("amy", "#a", null, cb); op.SetEvent("ben", "#b", null, cb); });
				s.Client.Wait("^mode #b \\+o ben$");
				s.Client.Wait("^mode #a \\+o amy$");
			}
		}

		[Fact]
		public void OptionsWrittenAreReadBack()
		{
			using (App app = new App())
			{
				// These four fields are left out of the comparison because they do not survive the
				// write and read cycle.
				string[] notWritten = { "AutoMes", "AutoMestxt", "Joinbool", "Jointxt" };
				Options set = new Options();
				int n = 0;
				// Every public field gets a value of its type that differs from a fresh Options:
				// bools are flipped, ints take their position modulo 5, and strings take their
				// name plus a suffix.
				foreach (var f in typeof(Options).GetFields())
				{
					n++;
					if (f.FieldType == typeof(bool))
						f.SetValue(set, !(bool)f.GetValue(set));
					else if (f.FieldType == typeof(int))
						f.SetValue(set, n % 5);
					else
						f.SetValue(set, f.Name + " テキスト");
				}
				Options read = Ui.Do(() =>
				{
					module.opt = set;
					IrcCommands.WriteOptions();
					// A fresh object replaces the written one, so every value compared below must
					// come from the stored options.
					module.opt = new Options();
					IrcCommands.ReadOptions();
					return module.opt;
				});
				foreach (var f in typeof(Options).GetFields().Where(f => !notWritten.Contains(f.Name)))
					Assert.True(Equals(f.GetValue(set), f.GetValue(read)), f.Name);
			}
		}

		[Fact]
		public void DccAddressGoesToNetworkOrderAndBack()
		{
			// GetLongIp turns the address into network order: 192·2^24 + 168·2^16 + 1·2^8 + 5 =
			// 3232235781. GetNetIp reverses the conversion.
			long net = IrcCommands.GetLongIp(IPAddress.Parse("192.168.1.5").Address);
			Assert.Equal(3232235781L, net);
			Assert.Equal("192.168.1.5", new IPAddress(IrcCommands.GetNetIp(net)).ToString());
		}

		[Fact]
		public void ColourAndStyleCodesGoOutOnlyForTheSixteenColours()
		{
			using (App app = new App())
			{
				Assert.Equal("\u000302x", IrcCommands.FontColorChange("x", Color.Blue));
				// A colour outside the sixteen-colour table produces no code, so the text is
				// returned unchanged.
				Assert.Equal("x", IrcCommands.FontColorChange("x", Color.Gold));
				// The style codes are prefixed in the fixed order underline, italic, bold.
				Assert.Equal("\u001f\u0016\u0002x", IrcCommands.FontStyleChange("x", new Font("MS UI Gothic", 9, FontStyle.Bold | FontStyle.Italic | FontStyle.Underline)));
			}
		}

		[Fact]
		public void IncomingCodesStyleTheLineAndAreStripped()
		{
			using (App app = new App())
			{
				app.Connect("#codes");
				frmChat chat = app.Chat("#codes");
				ChildBinder cb = chat.CBRef;
				Ui.Do(() =>
				{
					IrcCommands.DisplayMessage("\u00035brown", cb, "bob", 0);
					IrcCommands.DisplayMessage("\u0002\u001fbold", cb, "bob", 0);
					// Colour code 99 is outside the table, so the text falls back to the colour in
					// module.FontaColor[2].
					IrcCommands.DisplayMessage("\u000399big", cb, "bob", 0);
					IrcCommands.DisplayMessage("mine", cb, null, 0);
					IrcCommands.DisplayMessage("quiet", cb, "\u0001bob", 0);
				});
				Assert.Equal(Color.Brown.ToArgb(), App.ColorOf(chat.rich, "brown").ToArgb());
				Assert.Equal(FontStyle.Bold | FontStyle.Underline, Ui.Do(() => { chat.rich.Select(chat.rich.Find("bold"), 4); return chat.rich.SelectionFont.Style; }));
				Assert.Equal(module.FontaColor[2].mColor.ToArgb(), App.ColorOf(chat.rich, "big").ToArgb());
				string text = Ui.Do(() => chat.rich.Text);
				Assert.DoesNotContain("\u0003", text);
				Assert.DoesNotContain("\u0002", text);
				Assert.Contains(app.Nick + " が言う:\r\nmine", text);
				Assert.Contains(app.Nick + " が bob にささやく:\r\nquiet", text);
			}
		}

		[Fact]
		public void AutomationSoundActionListsBareFileNames()
		{
			using (App app = new App())
			{
				Ui.Post(() => Ui.Click(app.Main, "mnToolAuto"));
				dlgMaclo m = Ui.Wait<dlgMaclo>();
				Ui.Do(() =>
				{
					// Action index 4 fills the subject list with the file names of the sound
					// folder, without paths. The names are sorted because the listing order is not
					// fixed.
					Ui.Get<ComboBox>(m, "comAaction").SelectedIndex = 4;
					Assert.Equal(new[] { "chimes.wav", "notify.wav" }, Ui.Get<ComboBox>(m, "comAsub").Items.Cast<string>().OrderBy(x => x));

					// a missing sound folder lists nothing
					module.opt.Bsoundtxt = App.Dir + "nosound";
					// Switching the action away and back rebuilds the subject list from the new,
					// missing folder.
					Ui.Get<ComboBox>(m, "comAaction").SelectedIndex = 0;
					Ui.Get<ComboBox>(m, "comAaction").SelectedIndex = 4;
					Assert.Empty(Ui.Get<ComboBox>(m, "comAsub").Items);
					m.Close();
				});
			}
		}
	}
}
