// One test a job of JOBS.md, through the program's own forms against ngircd on 127.0.0.1.
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using IRC_PLUS;
using Xunit;

namespace IRC_PLUS.Tests
{
	/// <summary>
	/// Each test opens its own program and test clients inside using blocks, so Dispose runs on
	/// them even when an assertion throws. Several tests read or write setting.ini, server.ini,
	/// user.ini and other files directly in App.Dir, so the tests share that folder's state.
	/// </summary>
	public class JobTests
	{
		/// <summary>
		/// Reads the whole file again on every access, so each assertion sees what the program last
		/// wrote and not an earlier copy.
		/// </summary>
		static string Ini { get { return File.ReadAllText(App.Dir + "setting.ini"); } }

		[Fact]
		public void Job01_FirstStartWritesDefaultsAndOpensConnectionDialog()
		{
			// Removing setting.ini and the log folder makes the next frmMain start as a first
			// start. File.Delete does not throw when the file is already absent.
			File.Delete(App.Dir + "setting.ini");
			if (Directory.Exists(App.Dir + "log"))
				Directory.Delete(App.Dir + "log", true);
			frmMain main = null;
			Ui.Post(() => { main = new frmMain(); main.Show(); });
			Ui.Answer(Ui.MessageBox("初回起動設定終了"), DialogResult.OK);
			ConnectionSettingsForm dlg = Ui.Wait<ConnectionSettingsForm>();
			// The defaults captured here serve as the base for the edited files used by the second
			// and third starts below.
			string ini = Ini;
			Assert.Contains("Bsound=True", ini);
			Assert.Contains("OpenWindow=True", ini);
			Assert.True(Directory.Exists(App.Dir + "log"));
			Ui.Do(() => Ui.Click(dlg, "cmdCancel"));
			Ui.Do(() => main.Dispose());

			// a second start reads setting.ini back
			File.WriteAllText(App.Dir + "setting.ini", ini.Replace("Bsound=True", "Bsound=False"));
			Ui.Post(() => { main = new frmMain(); main.Show(); });
			dlg = Ui.Wait<ConnectionSettingsForm>();
			// Bsound was changed to False only in the file, so reading False here shows the value
			// came from setting.ini and not from a built-in default.
			Assert.False(Ui.Do(() => module.opt.Bsound));
			Ui.Do(() => { Ui.Click(dlg, "cmdCancel"); main.Dispose(); });

			// a setting.ini without OpenWindow starts, and the dialog opens from the menu unticked
			File.WriteAllText(App.Dir + "setting.ini", ini.Replace("OpenWindow=True", ""));
			Ui.Do(() => { main = new frmMain(); main.Show(); });
			Ui.Post(() => Ui.Click(main, "mnFileCon"));
			dlg = Ui.Wait<ConnectionSettingsForm>();
			// The OpenWindow key was removed from the file, so an unticked box means a missing key
			// reads as False.
			Assert.False(Ui.Do(() => Ui.Get<CheckBox>(dlg, "chkWindow").Checked));
			Ui.Do(() => { Ui.Click(dlg, "cmdCancel"); main.Dispose(); });
		}

		[Fact]
		public void Job02_ConnectionSettingsKeepServersAndProfilesAndConnectOnOk()
		{
			using (App app = new App())
			{
				Ui.Post(() => Ui.Click(app.Main, "mnFileCon"));
				ConnectionSettingsForm dlg = Ui.Wait<ConnectionSettingsForm>();
				ListView lvs = Ui.Get<ListView>(dlg, "lvs"), lvu = Ui.Get<ListView>(dlg, "lvu");
				Ui.Do(() =>
				{
					lvs.SelectedItems.Clear();
					Ui.Get<TextBox>(dlg, "txtNewServer").Text = "irc.other.example";
					Ui.Get<NumericUpDown>(dlg, "nuUpDown").Value = 6671;
					Ui.Click(dlg, "cmdAdd");
					lvu.SelectedItems.Clear();
					Ui.Get<TextBox>(dlg, "txtNick").Text = "job2nick";
					Ui.Get<TextBox>(dlg, "txtReg").Text = "";
				});
				// txtReg is blank at this point, so cmdUadd must refuse with a message box. The
				// next check confirms the profile list still holds only its one row.
				Ui.Post(() => Ui.Click(dlg, "cmdUadd"));
				Ui.Answer(Ui.MessageBox("空白のフィールドがあります"), DialogResult.OK);
				Ui.Do(() =>
				{
					Assert.Single(lvu.Items);
					Ui.Get<TextBox>(dlg, "txtReg").Text = "job2reg";
					Ui.Get<TextBox>(dlg, "txtReal").Text = "Job Two";
					Ui.Click(dlg, "cmdUadd");
					Assert.Equal(2, lvu.Items.Count);
					// The server added above is removed again, so server.ini later holds only the
					// row that was there before.
					lvs.Items.Cast<ListViewItem>().First(i => i.Text == "irc.other.example").Selected = true;
					Ui.Click(dlg, "cmdDel");
					lvs.Items[0].Selected = true;
					// With radioJoin and txtChan set, OK must connect and join #job2. The unticked
					// chkWindow must be saved as OpenWindow=False.
					Ui.Get<RadioButton>(dlg, "radioJoin").Checked = true;
					Ui.Get<TextBox>(dlg, "txtChan").Text = "#job2";
					Ui.Get<CheckBox>(dlg, "chkWindow").Checked = false;
					Ui.Click(dlg, "cmdOk");
				});
				app.Chat("#job2");
				Assert.Equal("job2nick", app.Binder.mNick);
				// The exact file content proves that the deleted server left no line behind and
				// that the list keeps its CRLF line ending.
				Assert.Equal("127.0.0.1:6670\r\n", File.ReadAllText(App.Dir + "server.ini"));
				// user.ini stores nick, reg and real name separated by U+0001, and each profile
				// ends with CRLF.
				Assert.Contains("job2nick\u0001job2reg\u0001Job Two\r\n", File.ReadAllText(App.Dir + "user.ini"));
				Assert.Contains("Channel=#job2", Ini);
				Assert.Contains("OpenWindow=False", Ini);

				// Cancel does not connect
				Ui.Post(() => Ui.Click(app.Main, "mnFileCon"));
				dlg = Ui.Wait<ConnectionSettingsForm>();
				Ui.Do(() => Ui.Click(dlg, "cmdCancel"));
				// Exactly one non-null binder remains, so Cancel opened no second connection.
				Assert.Equal(1, Ui.Do(() => module.Binders.Count(b => b != null)));
			}
		}

		[Fact]
		public void Job03_ConnectShowsMotdNamesServerAndJoins()
		{
			using (Peer peer = new Peer("#job3"))
			using (App app = new App())
			{
				app.Connect("#job3");
				// The first tab, the first tree node and the status panel all name the server the
				// program connected to.
				Assert.Equal("irc.test.example", Ui.Do(() => app.Main.tabCtl.TabPages[0].Text));
				Assert.Equal("irc.test.example", Ui.Do(() => app.Main.tree.Nodes[0].Text));
				Assert.Contains("127.0.0.1", Ui.Do(() => app.Main.pnServer.Text));
				// The peer shares #job3, so it sees the join with the ident and host prefix the
				// server gives the program.
				peer.Wait(":" + app.Nick + "!~" + app.Nick + "@127.0.0.1 JOIN :#job3");
			}

			// ngircd refuses a PASS that it does not ask for and shows no user modes to others,
			// so a scripted server takes these lines
			using (App app = new App("Option/Snormal=False", "Option/Sidtxt=ident3", "Option/Spasstxt=pass3", "Option/Bident=False"))
			using (Peer server = app.ConnectToScript())
			{
				// The scripted server records lines as the program sent them. Index 0 for PASS and
				// 1 for USER require PASS to be the first line and USER the second, with the ident
				// taken from Sidtxt.
				server.Wait("^nick " + app.Nick + "$");
				Assert.Equal(0, server.Index("^pass pass3$"));
				Assert.Equal(1, server.Index("^user ident3 "));
				// After registering, the program sets user mode +i on its own nick.
				server.Wait("^mode " + app.Nick + " \\+i$");
			}
		}

		[Fact]
		public void Job04_DisconnectClosesWindowsAndReportsServerClose()
		{
			using (Peer peer = new Peer("#job4"))
			using (App app = new App())
			{
				app.Connect("#job4");
				// The Disconnect menu item must close every MDI child and send QUIT, which the
				// peer sees relayed.
				Ui.Do(() => Ui.Click(app.Main, "mnFileDis"));
				Assert.Empty(Ui.Do(() => app.Main.MdiChildren));
				peer.Wait(":" + app.Nick + "!.* QUIT");

				app.Connect();
				// Closing the server's tree node must also close all windows of that connection.
				Ui.Do(() => { app.Main.tree.SelectedNode = app.Main.tree.Nodes[0]; Ui.Click(app.Main, "mnTclose"); });
				Assert.Empty(Ui.Do(() => app.Main.MdiChildren));
				app.Connect();
				// Closing the status window alone has the same effect as the menu and the tree
				// node.
				Ui.Do(() => app.Status.Close());
				Assert.Empty(Ui.Do(() => app.Main.MdiChildren));

				app.Connect();
				// A typed /quit ends with a message box naming the server. The windows close after
				// it is answered, so the test polls for that instead of checking at once.
				app.Say(app.Status, "/quit");
				Ui.Answer(Ui.MessageBox("irc.test.example から切断しました"), DialogResult.OK);
				Ui.Until(() => app.Main.MdiChildren.Length == 0, "windows closed");

				// two connections at once: after the first one closes, the second still gets its lines
				app.Connect();
				app.Connect();
				// Both status windows must show the server's welcome. The second connection
				// registers under the nick with "_" appended, which is why the private message
				// below is sent to that name.
				Ui.Until(() => app.Main.MdiChildren.OfType<frmStat>().Count(s => s.rich.Text.Contains("Welcome")) == 2, "second connection");
				// Closes the status window of the first connection (mIndex 0). The private message
				// that follows must still reach the second connection and open a window for the
				// peer.
				Ui.Do(() => app.Main.MdiChildren.OfType<frmStat>().First(s => s.CBRef.ParentBinder.mIndex == 0).Close());
				peer.Send("PRIVMSG " + app.Nick + "_ :to the second");
				app.WaitText(app.Priv(peer.Nick).rich, "to the second");
			}
		}

		[Fact]
		public void Job05_JoinShowsMembersAndOthersAndLeaveParts()
		{
			using (Peer op = new Peer("#job5"))
			using (App app = new App())
			{
				app.Connect();
				Ui.Post(() => Ui.Click(app.Main, "mnChanEnter"));
				dlgJoin join = Ui.Wait<dlgJoin>();
				Assert.EndsWith("irc.test.example", Ui.Do(() => join.Text));
				Ui.Do(() => { Ui.Get<TextBox>(join, "txtChan").Text = "#job5"; Ui.Click(join, "cmdOk"); });
				frmChat chat = app.Chat("#job5");
				// The peer joined #job5 first and so holds operator status. It must appear with
				// the "@" prefix in the member list.
				Ui.Until(() => chat.UserList.Items.Cast<ListViewItem>().Any(i => i.Text == "@" + op.Nick), "member list");
				using (Peer other = new Peer("#job5"))
				{
					app.WaitText(chat.rich, other.Nick + "(127.0.0.1) がチャンネルに参加しました");
					// Each server event must become a line in the channel text: voice given, nick
					// change, then kick. The renamed member keeps the "+" prefix it got from the
					// voice.
					op.Send("MODE #job5 +v " + other.Nick);
					app.WaitText(chat.rich, op.Nick + " は " + other.Nick + " を発言許可にしました");
					other.Send("NICK " + other.Nick + "x");
					app.WaitText(chat.rich, other.Nick + " は現在 " + other.Nick + "x と表示されています");
					Ui.Until(() => chat.UserList.Items.Cast<ListViewItem>().Any(i => i.Text == "+" + other.Nick + "x"), "new nick in the list");
					op.Send("KICK #job5 " + other.Nick + "x :out");
					app.WaitText(chat.rich, op.Nick + " は out と言って " + other.Nick + "x をキックしました");
				}

				// a user in two of our channels quits: both show it and drop him
				app.Say(chat, "/join #job5b");
				frmChat second = app.Chat("#job5b");
				// This peer joins both channels, so its later QUIT must appear in both windows.
				using (Peer other = new Peer(new[] { "#job5", "#job5b" }))
				{
					app.WaitText(second.rich, other.Nick + "(127.0.0.1) がチャンネルに参加しました");
					other.Send("QUIT :bye");
					foreach (frmChat c in new[] { chat, second })
					{
						app.WaitText(c.rich, other.Nick + "(127.0.0.1) がサーバーから切断しました");
						// The list texts are read on the form's thread, and no entry may contain
						// the nick, with or without a prefix.
						Assert.DoesNotContain(Ui.Do(() => c.UserList.Items.Cast<ListViewItem>().Select(i => i.Text).ToList()), t => t.Contains(other.Nick));
					}
				}
				Ui.Do(() => { chat.Activate(); Ui.Click(app.Main, "mnChanLeave"); });
				op.Wait(":" + app.Nick + "!.* PART #job5");
				Ui.Until(() => chat.IsDisposed, "window closed");
			}

			// a member list in two 353 lines, and a mode change from a plain server name before
			// another line of the same block
			using (App app = new App())
			using (Peer server = app.ConnectToScript())
			{
				string me = " " + app.Nick + " ";
				// One Send carries several CRLF-separated lines so they arrive as a single block:
				// the JOIN, two 353 lines that split the four members, and the 366 end.
				server.Send(":" + app.Nick + "!u@h JOIN :#names\r\n:srv 353" + me + "= #names :@" + app.Nick + " a1\r\n:srv 353" + me + "= #names :b1 c1\r\n:srv 366" + me + "#names :End");
				frmChat chat = app.Chat("#names");
				Ui.Until(() => chat.UserList.Items.Count == 4, "four members");
				// An ordinal sort gives a fixed order whatever order the list uses. "@" (0x40)
				// sorts before any letter, so the operator entry comes first.
				Assert.Equal(new[] { "@" + app.Nick, "a1", "b1", "c1" }, Ui.Do(() => chat.UserList.Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(t => t, StringComparer.Ordinal).ToArray()));
				// The MODE comes from a bare server name with no "!user@host", followed by a
				// PRIVMSG in the same block. Seeing the PRIVMSG text shows the mode line was
				// handled without losing the next line.
				server.Send(":srv MODE #names +o b1\r\n:b1!u@h PRIVMSG #names :after the mode");
				app.WaitText(chat.rich, "after the mode");
				Assert.Contains("srv は b1 をチャンネルオペレーターにしました", Ui.Do(() => chat.rich.Text));
			}
		}

		[Fact]
		public void Job06_ChannelChatSendsAndShowsStyledLines()
		{
			using (Peer peer = new Peer("#job6"))
			using (App app = new App("Auto/Maclo3=macro six"))
			{
				app.Connect("#job6");
				frmChat chat = app.Chat("#job6");
				app.Say(chat, "hello6");
				peer.Wait(":" + app.Nick + "!.* PRIVMSG #job6 :hello6$");
				app.WaitText(chat.rich, "hello6");

				peer.Send("PRIVMSG #job6 :\u000304red6");
				app.WaitText(chat.rich, "red6");
				Assert.Equal(Color.Red.ToArgb(), App.ColorOf(chat.rich, "red6").ToArgb());

				Ui.Post(() => Ui.Click(app.Main, "mnFormFontColor"));
				dlgColorPic pic = Ui.Wait<dlgColorPic>();
				// The colour picker must open at the mouse pointer.
				Assert.Equal(Ui.Do(() => Cursor.Position), Ui.Do(() => pic.Location));
				// The colour buttons sit two levels below the picker, so the search looks through
				// the children of its children.
				Ui.Do(() => pic.Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>()).OfType<Button>().First(b => b.BackColor == Color.Blue).PerformClick());
				Ui.Until(() => chat.txtMes.ForeColor == Color.Blue, "input in blue");
				Ui.Do(() => Ui.Click(app.Main, "mnFormBold"));
				app.Say(chat, "blue6");
				peer.Wait("PRIVMSG #job6 :\u0002\u000302blue6$");

				app.Select(chat, peer.Nick);
				// With a member selected, cmdPriv sends the text to that member. ".*" allows for
				// any formatting codes still set before psst6.
				Ui.Do(() => { chat.txtMes.Text = "psst6"; Ui.Click(chat, "cmdPriv"); });
				peer.Wait("PRIVMSG " + peer.Nick + " :.*psst6$");
				Ui.Do(() => { chat.txtMes.Text = "waves6"; Ui.Click(chat, "cmdAction"); });
				// cmdAction wraps the input text in a CTCP ACTION sent to the channel.
				peer.Wait("PRIVMSG #job6 :\u0001ACTION waves6\u0001");

				// The key handler is called directly with Alt+3. The input must then hold the text
				// of Maclo3.
				Ui.Do(() => Ui.Call(chat, "txtMes_KeyDown", chat.txtMes, new KeyEventArgs(Keys.Alt | Keys.D3)));
				Assert.Equal("macro six", Ui.Do(() => chat.txtMes.Text));
			}
		}

		[Fact]
		public void Job07_PrivateWindowOpensTalksAndFollowsNick()
		{
			using (Peer peer = new Peer("#job7"))
			using (App app = new App())
			{
				app.Connect("#job7");
				peer.Send("PRIVMSG " + app.Nick + " :hi7");
				frmPriv priv = app.Priv(peer.Nick);
				app.WaitText(priv.rich, "hi7");
				app.Say(priv, "back7");
				peer.Wait("PRIVMSG " + peer.Nick + " :back7");
				peer.Send("NICK " + peer.Nick + "n");
				// A nick change by the peer must rename both the window title and its tab.
				Ui.Until(() => priv.Text == peer.Nick + "n" && priv.CBRef.mTabPage.Text == peer.Nick + "n", "renamed");
			}
		}

		[Fact]
		public void Job08_RawCommandsGoOutLessTheSlash()
		{
			using (Peer peer = new Peer("#job8"))
			using (App app = new App())
			{
				app.Connect("#job8");
				// A line starting with "/" must go out as a raw command without the slash. The
				// test checks this from the status, channel and private windows in turn.
				app.Say(app.Status, "/PRIVMSG " + peer.Nick + " :raw8a");
				peer.Wait("PRIVMSG " + peer.Nick + " :raw8a$");
				app.Say(app.Chat("#job8"), "/privmsg " + peer.Nick + " :raw8b");
				peer.Wait("PRIVMSG " + peer.Nick + " :raw8b$");
				// This message opens the private window that the third raw command is typed into.
				peer.Send("PRIVMSG " + app.Nick + " :hi8");
				app.Say(app.Priv(peer.Nick), "/privmsg " + peer.Nick + " :raw8c");
				peer.Wait("PRIVMSG " + peer.Nick + " :raw8c$");
			}
		}

		[Fact]
		public void Job09_CreateChannelAndEditItsProperties()
		{
			using (Peer peer = new Peer())
			using (App app = new App())
			{
				app.Connect();
				Ui.Post(() => Ui.Click(app.Main, "mnChanMake"));
				dlgChanConfig cc = Ui.Wait<dlgChanConfig>();
				// The name is typed without "#", and the channel window is expected as #job9. The
				// ticked chMode must give the channel mode +m.
				Ui.Do(() => { cc.txtName.Text = "job9"; cc.chMode.Checked = true; cc.txtTopic.Text = "topic nine"; Ui.Click(cc, "cmdOk"); });
				frmChat chat = app.Chat("#job9");
				peer.Send("JOIN #job9");
				// The alternation accepts the topic either as a 332 reply to the join or as a
				// TOPIC line.
				peer.Wait("( 332 " + peer.Nick + " #job9 :| TOPIC #job9 :)topic nine");
				peer.Send("MODE #job9");
				peer.Wait(" 324 " + peer.Nick + " #job9 \\+m");

				Ui.Post(() => { chat.Activate(); Ui.Click(app.Main, "mnChanProp"); });
				cc = Ui.Wait<dlgChanConfig>();
				// The properties dialog fills from the server's 324 and 332 replies as they
				// arrive, so the test polls until both are shown.
				Ui.Until(() => cc.chMode.Checked && cc.txtTopic.Text == "topic nine", "324 and 332 in the dialog");
				// Unticking the mode must send MODE -m, and the changed text must send TOPIC.
				Ui.Do(() => { cc.chMode.Checked = false; cc.txtTopic.Text = "topic 9b"; Ui.Click(cc, "cmdOk"); });
				peer.Wait("MODE #job9 -m");
				peer.Wait("TOPIC #job9 :topic 9b");
			}
		}

		[Fact]
		public void Job10_ChannelListFromServerCacheFilterAndRefresh()
		{
			// The channel list cache is a file named after the server, in App.Dir.
			string cache = App.Dir + "irc.test.example";
			using (Peer peer = new Peer("#job10", "#job10x", "#job10y"))
			using (App app = new App())
			{
				// The topic is set and confirmed before the program connects so that LIST carries
				// it. Deleting the cache makes the dialog ask the server instead of reading the
				// file.
				peer.Send("TOPIC #job10 :topic ten");
				peer.Wait("TOPIC #job10");
				File.Delete(cache);
				app.Connect();
				Ui.Post(() => Ui.Click(app.Main, "mnChanList"));
				dlgList list = Ui.Wait<dlgList>(null, 15000);
				Func<string, ListViewItem> row = name => Ui.Do(() => list.lv.Items.Cast<ListViewItem>().FirstOrDefault(i => i.Text == name));
				// Column 2 of a row holds the topic.
				Assert.Equal("topic ten", Ui.Do(() => row("#job10").SubItems[2].Text));
				Assert.True(File.Exists(cache));

				// every row is tested, also those after a dropped one
				Func<string[]> rows = () => Ui.Do(() => list.lv.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray());
				// Worked example: "ten" with topic search ticked matches only #job10 through its
				// topic "topic ten". Unticked, only names are searched, and none of #job10,
				// #job10x or #job10y contains "ten", so the list comes out empty.
				Ui.Do(() => { list.txtFind.Text = "ten"; list.chkTopik.Checked = true; Ui.Click(list, "cmdFind"); });
				Assert.Equal(new[] { "#job10" }, rows());
				Ui.Do(() => { list.chkTopik.Checked = false; Ui.Click(list, "cmdFind"); });
				Assert.Empty(rows());
				Ui.Do(() => Ui.Click(list, "cmdCancel"));

				// the next open reads the cache; refresh asks the server again
				peer.Send("JOIN #job10b");
				// The peer joins #job10b after the cache was written, so a dialog filled from the
				// cache cannot list it.
				peer.Wait(" 366 " + peer.Nick + " #job10b");
				Ui.Post(() => Ui.Click(app.Main, "mnChanList"));
				list = Ui.Wait<dlgList>();
				Assert.Null(row("#job10b"));
				Ui.Post(() => Ui.Click(list, "cmdReflesh"));
				dlgList old = list;
				// Refresh replaces the dialog with a new instance, so the test waits for one that
				// is not the old one.
				list = Ui.Wait<dlgList>(f => f != old, 15000);
				Assert.NotNull(row("#job10b"));
				Ui.Do(() => Ui.Click(list, "cmdCancel"));
			}

			// a list whose end (323) does not come is shown after 8 s, on the form's thread
			using (App app = new App())
			using (Peer server = app.ConnectToScript())
			{
				// The cache for the scripted server is named after its address. It is deleted so
				// the dialog must send LIST.
				File.Delete(App.Dir + "127.0.0.1");
				Ui.Post(() => { app.Status.Activate(); Ui.Click(app.Main, "mnChanList"); });
				server.Wait("^list$");
				// A single 322 row is sent, and no 323 end line ever follows.
				server.Send(":srv 322 " + app.Nick + " #slow 3 :no end");
				dlgList list = Ui.Wait<dlgList>(null, 15000);
				// InvokeRequired being false shows the dialog was created on the form's thread
				// even though the timeout fired it.
				Assert.False(Ui.Do(() => list.InvokeRequired));
				Ui.Until(() => list.lv.Items.Count == 1 && list.lv.Items[0].Text == "#slow", "the one channel");
				Ui.Do(() => Ui.Click(list, "cmdCancel"));
			}
		}

		[Fact]
		public void Job11_UserListFindsAndActsOnTheRow()
		{
			using (Peer peer = new Peer("#job11"))
			using (App app = new App())
			{
				app.Connect();
				Ui.Post(() => Ui.Click(app.Main, "mnUlist"));
				dlgUser users = Ui.Wait<dlgUser>();
				// The channel search must fill the dialog with one row for each member, taken from
				// the server's 352 replies. Joining from a selected row must open that channel.
				Ui.Do(() => { Ui.Get<RadioButton>(users, "rdChan").Checked = true; Ui.Get<TextBox>(users, "txtChan").Text = "#job11"; Ui.Click(users, "cmdFind"); });
				Ui.Until(() => users.UserList.Items.Cast<ListViewItem>().Any(i => i.Text == peer.Nick), "352 rows");
				Ui.Do(() => { users.UserList.Items.Cast<ListViewItem>().First(i => i.Text == peer.Nick).Selected = true; Ui.Click(users, "cmdJoin"); });
				app.Chat("#job11");

				Ui.Post(() => Ui.Click(app.Main, "mnUlist"));
				users = Ui.Wait<dlgUser>();
				// A nick search must give exactly one row, and cmdPriv on it must open a private
				// window.
				Ui.Do(() => { Ui.Get<RadioButton>(users, "rdNick").Checked = true; Ui.Get<TextBox>(users, "txtUser").Text = peer.Nick; Ui.Click(users, "cmdFind"); });
				Ui.Until(() => users.UserList.Items.Count == 1, "352 row");
				Ui.Do(() => { users.UserList.Items[0].Selected = true; Ui.Click(users, "cmdPriv"); });
				app.Priv(peer.Nick);
			}
		}

		[Fact]
		public void Job12_UserMenuWhoisInviteOperatorAndCtcp()
		{
			using (Peer peer = new Peer("#job12a"))
			using (App app = new App("Option/Bkick=True", "Option/Bkicktxt=bye12"))
			{
				app.Connect("#job12a");
				frmChat notOp = app.Chat("#job12a");
				app.Select(notOp, peer.Nick);
				Ui.Do(() => Ui.Click(notOp, "mnInfo"));
				// WHOIS output goes to the main form's lv, with the nick in column 1 of row 0, and
				// the left tabs switch to index 1.
				Ui.Until(() => app.Main.lv.Items[0].SubItems[1].Text == peer.Nick && app.Main.tabLeft.SelectedIndex == 1, "whois panel");
				// In #job12a the peer holds operator status and the program does not. The last
				// assertion checks that no MODE for #job12a went out from this click.
				Ui.Do(() => Ui.Click(app.Main, "mnUOgive"));

				Ui.Do(() => Ui.Click(app.Main, "mnUCrag"));
				string ping = peer.Wait("PRIVMSG " + peer.Nick + " :\u0001ping .*\u0001");
				// The peer answers the lowercase ping with a NOTICE PING carrying the same token
				// back. The program must then show a lag line in the channel.
				peer.Send("NOTICE " + app.Nick + " :\u0001PING " + Regex.Match(ping, "\u0001ping (.*)\u0001").Groups[1].Value + "\u0001");
				app.WaitText(notOp.rich, peer.Nick + " PING情報: ラグタイム ");
				Ui.Do(() => Ui.Click(app.Main, "mnUCversion"));
				peer.Wait("PRIVMSG " + peer.Nick + " :\u0001version\u0001");
				Ui.Do(() => Ui.Click(notOp, "mnCpTime"));
				peer.Wait("PRIVMSG " + peer.Nick + " :\u0001time\u0001");

				Ui.Do(() => Ui.Click(app.Main, "mnUinvite"));
				// The invite target is entered in txtOut, and the key handler is called with '\r'
				// as Enter.
				Ui.Do(() => { app.Main.txtOut.Text = "#job12b"; Ui.Call(app.Main, "txtOut_KeyPress", app.Main.txtOut, new KeyPressEventArgs('\r')); });
				// ":?" accepts the channel with or without a leading colon.
				peer.Wait("INVITE " + peer.Nick + " :?#job12b");

				app.Say(notOp, "/join #job12c");
				// The program creates #job12c, so it holds operator status there. Giving operator
				// status must send MODE +o, and kick must use the Bkicktxt reason.
				frmChat op = app.Chat("#job12c");
				peer.Send("JOIN #job12c");
				app.Select(op, peer.Nick);
				Ui.Do(() => Ui.Click(app.Main, "mnUOgive"));
				peer.Wait("MODE #job12c \\+o " + peer.Nick);
				Ui.Do(() => Ui.Click(app.Main, "mnUOkick"));
				peer.Wait("KICK #job12c " + peer.Nick + " :bye12");
				Assert.False(peer.Saw("MODE #job12a"));
			}
		}

		[Fact]
		public void Job13_IncomingCtcpAndInvites()
		{
			using (Peer peer = new Peer("#job13"))
			using (App app = new App("Option/Cversion=True", "Option/Cversiontxt=myclient 13", "Option/Cping=True"))
			{
				app.Connect("#job13");
				frmChat chat = app.Chat("#job13");
				app.Select(chat, peer.Nick);
				peer.Send("PRIVMSG " + app.Nick + " :\u0001VERSION\u0001");
				// The VERSION reply must carry the text of Cversiontxt.
				peer.Wait("NOTICE " + peer.Nick + " :\u0001version myclient 13\u0001");
				peer.Send("PRIVMSG " + app.Nick + " :\u0001PING 13\u0001");
				// PING and TIME are sent together. After the TIME reply arrives, no reply to "ping
				// 13" may have been seen, even though Cping=True was set.
				peer.Send("PRIVMSG " + app.Nick + " :\u0001TIME\u0001");
				peer.Wait("NOTICE " + peer.Nick + " :\u0001time ");
				Assert.False(peer.Saw("\u0001ping 13"));

				peer.Send("PRIVMSG #job13 :\u0001ACTION dances13\u0001");
				app.WaitText(chat.rich, "dances13");
				peer.Send("PRIVMSG #job13 :\u0001SOUND notify.wav\u0001");
				// Incoming CTCP ACTION, SOUND and away lines must each become a line in the
				// channel, with the file name or reason in parentheses.
				app.WaitText(chat.rich, peer.Nick + " が音を鳴らす (notify.wav)");
				peer.Send("PRIVMSG #job13 :\u0001away lunch13\u0001");
				app.WaitText(chat.rich, peer.Nick + " は退席しています (lunch13)");

				peer.Send("INVITE " + app.Nick + " #job13b");
				// An INVITE shows a message box. Answering OK must open the invited channel.
				Ui.Answer(Ui.MessageBox("#job13b へ招待しました"), DialogResult.OK);
				app.Chat("#job13b");
			}
		}

		[Fact]
		public void Job14_NickChangeFromThePrompt()
		{
			using (Peer peer = new Peer("#job14"))
			using (App app = new App())
			{
				app.Connect("#job14");
				string nick = app.Nick + "n";
				Ui.Do(() => Ui.Click(app.Main, "mnUnick"));
				// The new nick is entered through the prompt box and sent with '\r'.
				Ui.Do(() => { app.Main.txtOut.Text = nick; Ui.Call(app.Main, "txtOut_KeyPress", app.Main.txtOut, new KeyPressEventArgs('\r')); });
				peer.Wait(":" + app.Nick + "!.* NICK :" + nick);
				Ui.Until(() => app.Binder.mNick == nick, "new nick in use");
				frmChat chat = app.Chat("#job14");
				app.Say(chat, "x14");
				// Own lines must now be shown under the new nick.
				app.WaitText(chat.rich, nick + " が言う:");
			}
		}

		[Fact]
		public void Job15_AwayAndBack()
		{
			using (Peer peer = new Peer("#job15"))
			using (App app = new App("Option/Baway=True", "Option/Bawaytxt=lunch15"))
			{
				app.Connect("#job15");
				// The first click sends a CTCP away with Bawaytxt to each joined channel and sets
				// isAway, confirmed by the server's text. The second click sends a bare away and
				// clears the flag.
				Ui.Do(() => Ui.Click(app.Main, "mnCaway"));
				peer.Wait("PRIVMSG #job15 :\u0001away lunch15\u0001");
				app.WaitText(app.Status.rich, "You have been marked as being away");
				Assert.True(app.Binder.isAway);
				Ui.Do(() => Ui.Click(app.Main, "mnCaway"));
				peer.Wait("PRIVMSG #job15 :\u0001away\u0001");
				app.WaitText(app.Status.rich, "You are no longer marked as being away");
				Assert.False(app.Binder.isAway);
			}
		}

		[Fact]
		public void Job16_ServerInformationInThePanel()
		{
			using (App app = new App())
			{
				app.Connect();
				Action<string, string> ask = (menu, text) =>
				{
					// The panel text is cleared first, so the wait matches only the reply to this
					// menu item.
					Ui.Do(() => { app.Main.rich.Text = ""; Ui.Click(app.Main, menu); });
					app.WaitText(app.Main.rich, text);
				};
				ask("mnSversin", "ngIRCd-26");
				ask("mnSadmin", "admin@irc.test.example");
				ask("mnStime", "irc.test.example");
				ask("mnSlist", "irc.test.example");
				ask("mnSSiclient", "<irc.test.example>");
				ask("mnSStime", "Server Up");
				ask("mnSinfo", "ngIRCd");
			}
		}

		[Fact]
		public void Job17_AutoGreetingWhenOperator()
		{
			// The greeting template uses %nick%, %channel%, %me% and %server%. The expected line
			// shows each one replaced.
			using (App app = new App("Auto/AutoMes=1", "Auto/AutoMesTxt=%nick%さん、%channel%にようこそ %me% %server%"))
			{
				app.Connect("#job17");
				// The program created #job17 and so holds operator status. With AutoMes=1, a newly
				// joining peer gets the greeting in the channel.
				using (Peer peer = new Peer("#job17"))
					peer.Wait("PRIVMSG #job17 :" + peer.Nick + "さん、#job17にようこそ " + app.Nick + " irc.test.example$");
				// With AutoMes=2, the same greeting goes to the newcomer as a private message.
				Ui.Do(() => module.opt.AutoMes = 2);
				using (Peer peer = new Peer("#job17"))
					peer.Wait("PRIVMSG " + peer.Nick + " :" + peer.Nick + "さん、#job17にようこそ");
			}
		}

		[Fact]
		public void Job18_AutomationIsSavedReadBackAndFires()
		{
			using (App app = new App())
			{
				Ui.Post(() => Ui.Click(app.Main, "mnToolAuto"));
				dlgMaclo m = Ui.Wait<dlgMaclo>();
				Ui.Do(() =>
				{
					Ui.Get<RadioButton>(m, "radioMes").Checked = true;
					Ui.Get<TextBox>(m, "txtMes").Text = "hello %nick%";
					// Macro slot 2 is saved under the key Maclo2.
					Ui.Get<ComboBox>(m, "comMaclo").SelectedIndex = 2;
					Ui.Get<TextBox>(m, "txtMaclo").Text = "macro 18";
					Ui.Click(m, "cmdAMaclo");
					Ui.Get<ComboBox>(m, "comEevent").SelectedIndex = 0;
					// Saves one event rule: a message containing trigger18 from anyone other than
					// the program, in any room, is answered with reply18.
					Ui.Get<ComboBox>(m, "comEnick").Text = "%自分以外%";
					Ui.Get<ComboBox>(m, "comEroom").Text = "%すべて%";
					Ui.Get<ComboBox>(m, "comEmes").Text = "trigger18";
					Ui.Get<ComboBox>(m, "comAaction").SelectedIndex = 0;
					Ui.Get<ComboBox>(m, "comAsub").Text = "reply18";
					Ui.Click(m, "cmdNewSave");
					CheckedListBox rules = Ui.Get<CheckedListBox>(m, "cList");
					// Selecting and ticking rule 0 is what is saved as isUse=True.
					rules.SelectedIndex = 0;
					rules.SetItemChecked(0, true);
					Ui.Get<NumericUpDown>(m, "nuUDdelay").Value = 3;
					Ui.Get<NumericUpDown>(m, "nu0").Value = 192;
					Ui.Get<NumericUpDown>(m, "nu1").Value = 168;
					Ui.Get<NumericUpDown>(m, "nu2").Value = 1;
					Ui.Get<NumericUpDown>(m, "nu3").Value = 5;
					Ui.Click(m, "cmdAddLogon");
					Ui.Click(m, "cmdOk");
				});
				string ini = Ini;
				Assert.Contains("AutoMes=1", ini);
				Assert.Contains("Maclo2=macro 18", ini);
				Assert.Contains("[Event 0]", ini);
				Assert.Contains("actionSub=reply18", ini);
				Assert.Contains("isUse=True", ini);
				Assert.Contains("ActionDelay=3", ini);
				Assert.Contains("ip=" + IPAddress.Parse("192.168.1.5").Address + "t", ini);
			}
			// The first block saved ActionDelay=3, and the file is lowered to 1 before the second
			// program reads it.
			module.WritePrivateProfileString("Auto", "ActionDelay", "1", module.iniPath);
			using (Peer peer = new Peer("#job18"))
			using (App app = new App(true))
			{
				Ui.Post(() => Ui.Click(app.Main, "mnToolAuto"));
				dlgMaclo m = Ui.Wait<dlgMaclo>();
				Ui.Do(() =>
				{
					// The reopened dialog must show the ticked rule, the logon address in dotted
					// form and the text of macro slot 2, all read back from setting.ini.
					Assert.True(Ui.Get<CheckedListBox>(m, "cList").GetItemChecked(0));
					Assert.Equal("192.168.1.5", Ui.Get<CheckedListBox>(m, "cListLogon").Items[0].ToString());
					Ui.Get<ComboBox>(m, "comMaclo").SelectedIndex = 2;
					Assert.Equal("macro 18", Ui.Get<TextBox>(m, "txtMaclo").Text);
					m.Close();
				});
				app.Connect("#job18");
				app.Select(app.Chat("#job18"), peer.Nick);
				// The trigger word appears in the middle of the message, so the rule matches a
				// substring.
				peer.Send("PRIVMSG #job18 :x trigger18 y");
				peer.Wait(":" + app.Nick + "!.* PRIVMSG #job18 :reply18$");
				frmChat chat = app.Chat("#job18");
				app.WaitText(chat.rich, "reply18");

				// the action response goes out as a CTCP ACTION
				Ui.Do(() => new EventProvider { Event = 4, EventUser = "%すべて%", Action = 11, ActionSubject = "waves", isUse = true }.SetEvent(peer.Nick, "#job18", null, chat.CBRef));
				peer.Wait(":" + app.Nick + "!.* PRIVMSG #job18 :\u0001ACTION waves\u0001$");
			}
		}

		[Fact]
		public void Job19_OptionsAreSavedAndApplied()
		{
			using (App app = new App())
			{
				Ui.Post(() => Ui.Click(app.Main, "mnToolOption"));
				dlgOption o = Ui.Wait<dlgOption>();
				Ui.Do(() =>
				{
					// Away text, time interval, UTF-8 and a new server must all take effect at
					// once and be saved. The utf-8 radio is expected as CharSet=4.
					Ui.Get<CheckBox>(o, "chBaway").Checked = true;
					Ui.Get<TextBox>(o, "txtBaway").Text = "away19";
					Ui.Get<NumericUpDown>(o, "UpDowntime").Value = 3;
					Ui.Get<RadioButton>(o, "radioUtf8").Checked = true;
					Ui.Get<ListView>(o, "lvs").SelectedItems.Clear();
					Ui.Get<TextBox>(o, "txtNewServer").Text = "irc19.example";
					Ui.Get<NumericUpDown>(o, "nuUpDown").Value = 6669;
					Ui.Click(o, "cmdAdd");
					Ui.Click(o, "cmdOk");
				});
				Assert.Equal("away19", Ui.Do(() => module.opt.Bawaytxt));
				Assert.Equal("utf-8", Ui.Do(() => module.TextEncoding.WebName));
				Assert.Contains("CharSet=4", Ini);
				Assert.Contains("Ctimeint=3", Ini);
				Assert.Contains("irc19.example:6669", File.ReadAllText(App.Dir + "server.ini"));
			}
			using (App app = new App(true))
			{
				// A fresh program must start with UTF-8 already in use and show the saved values
				// in the dialog.
				Assert.Equal("utf-8", Ui.Do(() => module.TextEncoding.WebName));
				Ui.Post(() => Ui.Click(app.Main, "mnToolOption"));
				dlgOption o = Ui.Wait<dlgOption>();
				Ui.Do(() =>
				{
					Assert.True(Ui.Get<RadioButton>(o, "radioUtf8").Checked);
					Assert.Equal("away19", Ui.Get<TextBox>(o, "txtBaway").Text);
					o.Close();
				});
			}
		}

		[Fact]
		public void Job20_DisplaySettingsRecolourTheWindows()
		{
			using (Peer peer = new Peer("#job20"))
			using (App app = new App())
			{
				app.Connect("#job20");
				frmChat chat = app.Chat("#job20");
				Ui.Post(() => Ui.Click(app.Main, "mnFormClient"));
				dlgFont font = Ui.Wait<dlgFont>();
				// Chooses a colour for a list slot through the colour dialog's own panel and OK
				// button, then waits until the sample label shows it.
				Action<int, Color> colour = (slot, c) =>
				{
					Ui.Do(() => Ui.Get<ListBox>(font, "lb").SelectedIndex = slot);
					Ui.Post(() => Ui.Click(font, "cmdColor"));
					Ui.Answer(app.Main.ColorDlg, () =>
					{
						Ui.Get<Panel>(app.Main.ColorDlg, "selectedColorPanel").BackColor = c;
						Ui.Get<Button>(app.Main.ColorDlg, "okButton").PerformClick();
					});
					Ui.Until(() => Ui.Get<Label>(font, "lblSample").ForeColor.ToArgb() == c.ToArgb(), "colour chosen");
				};
				// The assertions below require slot 8 to become the chat background and slot 6 to
				// colour the "says" line. The font change applies to slot 6, the one selected
				// last.
				colour(8, Color.Honeydew);
				colour(6, Color.DarkGreen);
				Ui.Post(() => Ui.Click(font, "cmdFont"));
				Ui.Answer(app.Main.FontDlg, () =>
				{
					ListBox size = Ui.Get<ListBox>(app.Main.FontDlg, "fontsizeListBox");
					size.SelectedIndex = size.Items.IndexOf("14");
					Ui.Get<Button>(app.Main.FontDlg, "okButton").PerformClick();
				});
				Ui.Until(() => Ui.Get<Label>(font, "lblSample").Font.Size == 14, "font chosen");
				Ui.Do(() => Ui.Click(font, "cmdOk"));
				Assert.Equal(14, Ui.Do(() => module.FontaColor[6].mFont.Size));
				Ui.Until(() => chat.rich.BackColor.ToArgb() == Color.Honeydew.ToArgb(), "background");
				peer.Send("PRIVMSG #job20 :line20");
				app.WaitText(chat.rich, "line20");
				Assert.Equal(Color.DarkGreen.ToArgb(), App.ColorOf(chat.rich, peer.Nick + " が言う").ToArgb());
			}
		}

		[Fact]
		public void Job21_SoundListsNamesAndSendsCtcpSound()
		{
			using (Peer peer = new Peer("#job21"))
			using (App app = new App())
			{
				app.Connect("#job21");
				frmChat chat = app.Chat("#job21");
				Ui.Post(() => Ui.Click(chat, "cmdSound"));
				dlgSound sound = Ui.Wait<dlgSound>();
				// The expected location is the pointer minus the dialog's size, which puts the
				// bottom-right corner at the pointer. The size comes from a second dlgSound that
				// the using block disposes.
				Assert.Equal(Ui.Do(() => { using (dlgSound d = new dlgSound()) return Cursor.Position - d.Size; }), Ui.Do(() => sound.Location));
				Ui.Do(() =>
				{
					ListBox lb = Ui.Get<ListBox>(sound, "lb");
					// The list must hold exactly these two names, in this order.
					Assert.Equal(new[] { "chimes.wav", "notify.wav" }, lb.Items.Cast<string>());
					lb.SelectedItem = "notify.wav";
					Ui.Click(sound, "cmdOk");
				});
				peer.Wait("PRIVMSG #job21 :\u0001SOUND notify.wav\u0001");
				app.WaitText(chat.rich, app.Nick + " が音を鳴らす (notify.wav)");

				// a missing sound folder opens an empty list
				Ui.Do(() => module.opt.Bsoundtxt = App.Dir + "nosound");
				Ui.Post(() => Ui.Click(chat, "cmdSound"));
				sound = Ui.Wait<dlgSound>();
				Ui.Do(() => { Assert.Empty(Ui.Get<ListBox>(sound, "lb").Items); Ui.Click(sound, "cmdCancel"); });
			}
		}

		[Fact]
		public void Job22_DccFileSendAndReceive()
		{
			byte[] data = new byte[5000];
			new Random(22).NextBytes(data);
			// The space in the source name is what the offer below must turn into "_".
			string source = App.Dir + "dcc 22.bin", target = App.Dir + "dcc22.got";
			File.WriteAllBytes(source, data);
			File.Delete(target);
			using (Peer peer = new Peer("#job22"))
			using (App app = new App())
			{
				app.Connect("#job22");
				frmChat chat = app.Chat("#job22");

				// the program sends: the peer takes the offer and acknowledges what it got
				app.Select(chat, peer.Nick);
				Ui.Post(() => Ui.Click(chat, "mnFile"));
				Ui.Answer(app.Main.OfileDlg, source);
				dlgDcc send = Ui.Wait<dlgDcc>();
				Ui.Do(() => Ui.Click(send, "cmdOk"));
				// a space in the name goes out as '_'
				Match offer = Regex.Match(peer.Wait("\u0001dcc send dcc_22.bin "), "dcc send dcc_22.bin (\\d+) (\\d+) (\\d+)");
				// In the offer, group 1 is the address, group 2 the port the program listens on,
				// and group 3 the size.
				Assert.Equal("2130706433", offer.Groups[1].Value);
				Assert.Equal("5000", offer.Groups[3].Value);
				using (TcpClient c = new TcpClient("127.0.0.1", int.Parse(offer.Groups[2].Value)))
				{
					NetworkStream s = c.GetStream();
					MemoryStream got = new MemoryStream();
					byte[] b = new byte[4096];
					// After each read, the peer sends back the running byte count as a 4-byte
					// big-endian number. For example, after 4096 bytes it sends 00 00 10 00. The
					// loop stops once all 5000 bytes have arrived.
					while (got.Length < data.Length)
					{
						int n = s.Read(b, 0, b.Length);
						got.Write(b, 0, n);
						byte[] ack = BitConverter.GetBytes(IPAddress.HostToNetworkOrder((int)got.Length));
						s.Write(ack, 0, 4);
					}
					Assert.Equal(data, got.ToArray());
				}
				Ui.Until(() => Ui.Get<Label>(send, "label1").Text == "送受信が完了しました", "sender done");

				// the program receives: an offer from the peer, saved where the user says
				TcpListener l = new TcpListener(IPAddress.Loopback, 0);
				l.Start();
				peer.Send("PRIVMSG " + app.Nick + " :\u0001DCC SEND dcc22.bin 2130706433 " + ((IPEndPoint)l.LocalEndpoint).Port + " 5000\u0001");
				// A Mode of 0 picks out the receiving dialog.
				dlgDcc receive = Ui.Wait<dlgDcc>(f => f.Mode == 0);
				// Ticking chkClose must be saved as CloseWindow=True, and the dialog must then
				// close on its own when the transfer ends.
				Ui.Do(() => { Ui.Get<CheckBox>(receive, "chkClose").Checked = true; receive.txtFile.Text = target; Ui.Click(receive, "cmdOk"); });
				Assert.Contains("CloseWindow=True", Ini);
				using (TcpClient c = l.AcceptTcpClient())
				{
					NetworkStream s = c.GetStream();
					// The data goes in two writes, 3000 then 2000 bytes, and acknowledgements are
					// read until the program reports all 5000 received.
					s.Write(data, 0, 3000);
					s.Write(data, 3000, 2000);
					byte[] ack = new byte[4];
					int total = 0;
					while (total != data.Length)
					{
						// A read may return fewer than 4 bytes, so it repeats until the whole
						// acknowledgement is in.
						for (int r = 0; r < 4; )
							r += s.Read(ack, r, 4 - r);
						total = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(ack, 0));
					}
				}
				l.Stop();
				Ui.Until(() => receive.IsDisposed, "receiver closed when done");
				Assert.Equal(data, File.ReadAllBytes(target));

				// a file that cannot be made is reported
				peer.Send("PRIVMSG " + app.Nick + " :\u0001DCC SEND dcc22.bin 2130706433 1 5000\u0001");
				dlgDcc refused = Ui.Wait<dlgDcc>(f => f.Mode == 0);
				Ui.Post(() => { refused.txtFile.Text = App.Dir + "missing/dcc22.got"; Ui.Click(refused, "cmdOk"); });
				Ui.Answer(Ui.MessageBox("dcc22.got"), DialogResult.OK);
			}
		}

		[Fact]
		public void Job23_LogsAreSavedAsTextOrRtfAndOnClose()
		{
			using (Peer peer = new Peer("#job23"))
			using (App app = new App("Option/Bsave=True"))
			{
				app.Connect("#job23");
				frmChat chat = app.Chat("#job23");
				peer.Send("PRIVMSG #job23 :日本語23");
				app.WaitText(chat.rich, "日本語23");
				foreach (string ext in new[] { ".txt", ".rtf" })
				{
					File.Delete(App.Dir + "log23" + ext);
					// The save dialog's file extension decides the format. The .rtf file must
					// start with an RTF header, and the .txt file must hold the Japanese line.
					Ui.Post(() => { chat.Activate(); Ui.Click(app.Main, "mnFileSave"); });
					Ui.Answer(app.Main.SfileDlg, App.Dir + "log23" + ext);
					Ui.Until(() => File.Exists(App.Dir + "log23" + ext), "saved " + ext);
				}
				Assert.StartsWith("{\\rtf", File.ReadAllText(App.Dir + "log23.rtf"));
				Assert.Contains("日本語23", File.ReadAllText(App.Dir + "log23.txt"));

				// With Bsave=True, closing the channel window must part the channel and write the
				// log as "channel(server).txt" in the log folder.
				string log = App.Dir + "log/#job23(irc.test.example).txt";
				File.Delete(log);
				Ui.Do(() => chat.Close());
				peer.Wait(":" + app.Nick + "!.* PART #job23");
				Assert.Contains("日本語23", File.ReadAllText(log));
			}
		}

		[Fact]
		public void Job24_EditMenuActsOnTheActiveWindow()
		{
			using (Peer peer = new Peer("#job24"))
			using (App app = new App())
			{
				app.Connect("#job24");
				frmChat chat = app.Chat("#job24");
				peer.Send("PRIVMSG #job24 :line24");
				app.WaitText(chat.rich, "line24");
				Ui.Do(() => { chat.Activate(); chat.rich.Focus(); });
				Ui.Do(() =>
				{
					// Select All must cover the whole text again after the selection start is
					// moved. Copy must then put that text on the clipboard, and clear must empty
					// the window.
					Ui.Click(app.Main, "mnEditAllSel");
					Assert.Equal(chat.rich.Text, chat.rich.SelectedText);
					chat.rich.SelectionStart = 0;
					Ui.Click(app.Main, "mnEditAllSel");
					Assert.Equal(chat.rich.Text, chat.rich.SelectedText);
					Ui.Click(app.Main, "mnEditCopy");
					Assert.Equal(chat.rich.Text, Clipboard.GetText());
					Ui.Click(app.Main, "mnEditCls");
					Assert.Equal("", chat.rich.Text);
				});
			}
		}

		[Fact]
		public void Job25_WindowsAndViewMenusTabsTreeAndTray()
		{
			using (Peer peer = new Peer("#job25"))
			using (App app = new App("Option/TaskTray=True"))
			{
				app.Connect("#job25");
				frmChat chat = app.Chat("#job25");
				Ui.Do(() =>
				{
					// Minimise-all and arrange-icons come first. Then the five view items hide the
					// tool panel, status bar, tabs and side panel and make the main form top-most.
					Ui.Click(app.Main, "mnWinMin");
					Assert.All(app.Main.MdiChildren, f => Assert.Equal(FormWindowState.Minimized, f.WindowState));
					Ui.Click(app.Main, "mnWinIcon");
					Assert.Equal(FormWindowState.Maximized, app.Main.ActiveMdiChild.WindowState);
					foreach (string item in new[] { "mnWinCascade", "mnWinHori", "mnWinVert" })
						Ui.Click(app.Main, item);
					foreach (string item in new[] { "mnVtool", "mnVstate", "mnVtab", "mnVpannel", "mnDispFront" })
						Ui.Click(app.Main, item);
					Assert.False(Ui.Get<Panel>(app.Main, "panel5").Visible);
					Assert.False(app.Main.stb.Visible);
					Assert.False(app.Main.tabCtl.Visible);
					Assert.False(Ui.Get<Panel>(app.Main, "panel2").Visible);
					Assert.True(app.Main.TopMost);
				});
				// Choosing tab 0 must bring the status window forward, and selecting the channel's
				// tree node must bring the channel forward.
				Ui.Do(() => app.Main.tabCtl.SelectedIndex = 0);
				Ui.Until(() => app.Main.ActiveMdiChild is frmStat, "tab brings the status window forward");
				Ui.Do(() => { app.Main.tree.SelectedNode = chat.CBRef.mNode; Ui.Click(app.Main, "mnTsel"); });
				Ui.Until(() => app.Main.ActiveMdiChild == chat, "tree node brings the channel forward");

				// minimised (by the window manager's hint), the tray icon shows and its menu restores
				// the window; minimised again, its menu ends the program and takes the icon away
				NotifyIcon tray = Ui.Get<NotifyIcon>(app.Main, "notifyIcon1");
				WindowManager.Hidden(app.Main, true);
				Ui.Until(() => tray.Visible, "tray icon");
				ContextMenu menu = Ui.Get<ContextMenu>(app.Main, "cm3");
				Ui.Do(() => menu.MenuItems.Cast<MenuItem>().First(i => i.Text == "通常のサイズ").PerformClick());
				WindowManager.Hidden(app.Main, false);
				Ui.Until(() => app.Main.WindowState == FormWindowState.Normal, "restored");
				WindowManager.Hidden(app.Main, true);
				Ui.Until(() => app.Main.WindowState == FormWindowState.Minimized && tray.Visible, "minimised to the tray again");
				// Exiting from the tray menu must dispose the main form, hide the icon and send
				// QUIT.
				Ui.Do(() => menu.MenuItems.Cast<MenuItem>().First(i => i.Text.EndsWith("の終了")).PerformClick());
				Assert.True(Ui.Do(() => app.Main.IsDisposed));
				Assert.False(Ui.Do(() => tray.Visible));
				peer.Wait(":" + app.Nick + "!.* QUIT");
			}
		}

		[Fact]
		public void Job26_HelpTopicsAndFadingAbout()
		{
			using (App app = new App())
			{
				Ui.Do(() => Ui.Click(app.Main, "mnHelpTopic"));
				Ui.Post(() => Ui.Click(app.Main, "mnHelpVersion"));
				dlgAbout about = Ui.Wait<dlgAbout>();
				// The about box starts partly transparent and must reach full opacity. Its label
				// shows the program assembly's name.
				Assert.True(Ui.Do(() => about.Opacity) < 1);
				Ui.Until(() => about.Opacity >= 1, "fade in");
				Assert.Equal(typeof(frmMain).Assembly.GetName().Name, Ui.Do(() => Ui.Get<Label>(about, "label1").Text));

				// the link goes to the desktop's opener: a recording xdg-open first on PATH
				string bin = App.Dir + "xdg26/";
				Directory.CreateDirectory(bin);
				File.Delete(bin + "opened");
				// The script writes its first argument to "opened". Placing its folder first on
				// PATH makes it the xdg-open that gets run when the link is clicked.
				File.WriteAllText(bin + "xdg-open", "#!/bin/sh\necho \"$1\" > \"" + bin + "opened\"\n");
				Process.Start("chmod", "+x " + bin + "xdg-open").WaitForExit();
				Environment.SetEnvironmentVariable("PATH", bin + ":" + Environment.GetEnvironmentVariable("PATH"));
				LinkLabel link = Ui.Get<LinkLabel>(about, "linkLabel1");
				// The click handler is called directly with the label's last link.
				Ui.Do(() => Ui.Call(link, "OnLinkClicked", new LinkLabelLinkClickedEventArgs(link.Links.Cast<LinkLabel.Link>().Last())));
				Ui.Until(() => File.Exists(bin + "opened"), "xdg-open");
				Assert.Equal("http://www.author.example/\n", File.ReadAllText(bin + "opened"));
				Ui.Do(() => Ui.Click(about, "cmdOk"));
				Ui.Until(() => !about.Visible, "closed");
			}
		}

		[Fact]
		public void Job27_ExitClosesTheProgramAndItsConnections()
		{
			using (Peer peer = new Peer("#job27"))
			using (App app = new App())
			{
				app.Connect("#job27");
				// Exit must dispose the main form and send QUIT for the open connection.
				Ui.Do(() => Ui.Click(app.Main, "mnFileExit"));
				Assert.True(Ui.Do(() => app.Main.IsDisposed));
				peer.Wait(":" + app.Nick + "!.* QUIT");
			}
		}
	}
}
