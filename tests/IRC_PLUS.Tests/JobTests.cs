// One test a job of JOBS.md, through the program's own forms against ngircd on 127.0.0.1.
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using IRC_PLUS;
using Xunit;

namespace IRC_PLUS.Tests
{
	public class JobTests
	{
		[Fact]
		public void Job01_FirstStartWritesDefaultsAndOpensConnectionDialog()
		{
			File.Delete(App.Dir + "setting.ini");
			if (Directory.Exists(App.Dir + "log"))
				Directory.Delete(App.Dir + "log", true);
			frmMain main = null;
			Ui.Post(() => { main = new frmMain(); main.Show(); });
			Ui.Answer(Ui.MessageBox("初回起動設定終了"), DialogResult.OK);
			ConnectionSettingsForm dlg = Ui.Wait<ConnectionSettingsForm>();
			string ini = File.ReadAllText(App.Dir + "setting.ini");
			Assert.Contains("Bsound=True", ini);
			Assert.Contains("OpenWindow=True", ini);
			Assert.True(Directory.Exists(App.Dir + "log"));
			Ui.Do(() => Ui.Click(dlg, "cmdCancel"));
			Ui.Do(() => main.Dispose());

			// a second start reads setting.ini back
			File.WriteAllText(App.Dir + "setting.ini", ini.Replace("Bsound=True", "Bsound=False"));
			Ui.Post(() => { main = new frmMain(); main.Show(); });
			dlg = Ui.Wait<ConnectionSettingsForm>();
			Assert.False(Ui.Do(() => module.opt.Bsound));
			Ui.Do(() => { Ui.Click(dlg, "cmdCancel"); main.Dispose(); });
		}

		[Fact]
		public void Job03_ConnectShowsMotdNamesServerAndJoins()
		{
			using (Peer peer = new Peer("#job3"))
			using (App app = new App())
			{
				app.Connect("#job3");
				Assert.Equal("irc.test.example", Ui.Do(() => app.Main.tabCtl.TabPages[0].Text));
				Assert.Equal("irc.test.example", Ui.Do(() => app.Main.tree.Nodes[0].Text));
				Assert.Contains("127.0.0.1", Ui.Do(() => app.Main.pnServer.Text));
				peer.Wait(":" + app.Nick + "!.* JOIN :#job3");
			}
		}
	}
}
