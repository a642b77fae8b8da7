/*
 * A single IRC channel window: typed text, button clicks and user-list menu choices become raw IRC
 * lines sent through IrcCommands.SendDataToSock on the connection socket reached through
 * CBRef.ParentBinder. CBRef supplies the channel name (mSubject), the connection's own nick and
 * that socket, so it must be set before any handler runs. Names taken from the user list pass
 * through RemoveFrontPreFix before they are used as targets. Operator actions depend on
 * isOperator, which this form only reads. Closing the window parts the channel, may save the log,
 * and then releases the binder.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;

namespace IRC_PLUS
{
	public partial class frmChat : Form
	{
		private Panel panel2;
		public TextBox txtMes;
		public int InstantIndex;
		private Panel panel3;
		private Panel panel1;
		private Splitter splitter2;
		public ListView UserList;
		private ColumnHeader columnHeader1;
		public RichTextBox rich;
		/// <summary>
		/// Links the window to its channel and connection; almost every handler dereferences it
		/// without a null check.
		/// </summary>
		public ChildBinder CBRef;
		/// <summary>
		/// Read both by cmLv_Popup and by ModeChange, so the menu state and what is actually sent
		/// agree.
		/// </summary>
		public bool isOperator;
		private dlgSound insSound;
		private MenuItem menuItem5;
		private MenuItem menuItem8;
		private MenuItem menuItem12;
		private MenuItem menuItem15;
		private MenuItem mnInfo;
		private MenuItem mnPriv;
		private MenuItem mnInvite;
		private MenuItem mnOp;
		private MenuItem mnCp;
		private MenuItem mnFile;
		private MenuItem mnOpGive;
		private MenuItem mnOpDis;
		private MenuItem mnOpKick;
		private MenuItem mnOpBan;
		private MenuItem mnOpMp;
		private MenuItem mnOpMb;
		private MenuItem mnCpPing;
		private MenuItem mnCpTime;
		private MenuItem mnCpVersion;
		private MenuItem mnCpClient;
		private MenuItem mnCpUser;
		private MenuItem mnCpSourse;
		private ContextMenu cmLv;
		private Button cmdAction;
		private Button cmdPriv;
		private Button cmdMes;
		private Button cmdSound;
		private MenuItem mnOpBanOff;
		private ImageList il1;
		private ToolTip toolTip1;
		private IContainer components;
		public frmChat()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && !(components == null))
				components.Dispose();
			base.Dispose(disposing);
		}

		private void OnLoad_Form(object sender, System.EventArgs e)
		{
			rich.BackColor = module.FontaColor[8].mColor;
		}
		private void grp1_Enter(object sender, System.EventArgs e)
		{
		}
		/// <summary>
		/// Handling Enter here keeps the newline out of the box and sends to the channel.
		/// </summary>
		private void txtMes_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar == '\r')
			{
				// 改行は入力欄に入れない
				e.Handled = true;
				SendMessage(0);
			}
		}

		/// <summary>
		/// Mode 0 sends to the channel, and any other mode sends privately to the first selected
		/// user. Text starting with "/" goes to SendCommand unchanged. The local echo passes a null
		/// prefix for channel text and "\x1" plus the target for private text.
		/// </summary>
		private void SendMessage(byte mode)
		{
			// The trimmed text is written back, so the sent text and the echo match it;
			// whitespace-only input becomes empty and nothing is sent.
			txtMes.Text = txtMes.Text.Trim();
			if (txtMes.Text == "")
				return ;
			if (txtMes.Text.StartsWith("/"))
			{
				IrcCommands.SendCommand(txtMes.Text, CBRef.ParentBinder);
				txtMes.Text = "";
				return ;
			}
			string mTarget = "";
			string mPreFix = null;
			if (mode == 0)
				mTarget = CBRef.mSubject;
			else
			{
				// Needs a selection, or SelectedItems[0] throws; cmdPriv_Click checks the count
				// before calling with mode 1.
				mTarget = IrcCommands.RemoveFrontPreFix(UserList.SelectedItems[0].Text);
				mPreFix = "\x1" + mTarget;
			}
			// Colour and style codes are added only after the slash check, so commands are sent
			// raw, and only when they differ from the defaults.
			if ((txtMes.ForeColor != SystemColors.WindowText))
				txtMes.Text = IrcCommands.FontColorChange(txtMes.Text, txtMes.ForeColor);
			if (txtMes.Font.Style != FontStyle.Regular)
				txtMes.Text = IrcCommands.FontStyleChange(txtMes.Text, txtMes.Font);
			// For example, target "#room" and text "hi" give "privmsg #room :hi"; the colon lets
			// the text contain spaces.
			string mDataToSend = "privmsg " + mTarget + " :" + txtMes.Text;
            IrcCommands.SendDataToSock(mDataToSend, CBRef.ParentBinder.mWs);
			IrcCommands.DisplayMessage(txtMes.Text, CBRef, mPreFix, 0);
			txtMes.Text = "";
		}
		private void rich_TextChanged(object sender, System.EventArgs e)
		{
			// Keeps the caret after the last character whenever text is added.
			rich.SelectionStart = rich.TextLength;
		}
		private void lv_Click(object sender, System.EventArgs e)
		{
		}
		private void lv_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Mono の ListView はメニューに取られたボタンの離しを知らず、押した行を覚えたまま (その行が消えた後のクリックで落ちる)
			object items = typeof(ListView).GetField("item_control", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)?.GetValue(UserList);
			// Runs before the button check, so every press, left or right, resets the remembered
			// row.
			items?.GetType().GetField("clicked_item", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(items, null);
			if (e.Button != System.Windows.Forms.MouseButtons.Right)
				return ;
			if (UserList.SelectedItems.Count == 0)
				return ;
			// The menu opens only over a selection, at the click point relative to the list.
			cmLv.Show(UserList, new Point(e.X, e.Y));
		}

		private void cmLv_Popup(object sender, System.EventArgs e)
		{
			if (UserList.SelectedItems.Count == 0)
			{
				foreach (MenuItem srmn in cmLv.MenuItems)
				{
					srmn.Enabled = false;
				}
			}
			else
			{
				foreach (MenuItem srmn in cmLv.MenuItems)
				{
					srmn.Enabled = true;
				}
				// An entry painted AliceBlue acts as a flag that turns off invite and private chat
				// for that user.
				if (UserList.SelectedItems[0].BackColor == Color.AliceBlue)
				{
					mnInvite.Enabled = false;
					mnPriv.Enabled = false;
				}
				// Set after the loop enables everything, so the operator submenu follows
				// isOperator alone.
				mnOp.Enabled = isOperator;
			}
		}

        /// <summary>
        /// Acts on the first selected user only: 0 sends whois, 1 opens a private window, 2 invites
        /// through DisplayRich. Cases 1 and 2 do nothing for the user's own nick, and other values
        /// do nothing.
        /// </summary>
        public void UserMenuClick(byte Mode)
        {
            if (UserList.SelectedItems.Count == 0)
                return;
            string mUser = "";
            switch (Mode)
            {
                case 0:
                    mUser = IrcCommands.RemoveFrontPreFix(UserList.SelectedItems[0].Text);
                    IrcCommands.SendDataToSock("whois " + mUser, CBRef.ParentBinder.mWs);
                    break;
                case 1:
                    mUser = IrcCommands.RemoveFrontPreFix(UserList.SelectedItems[0].Text);
                    if (CBRef.ParentBinder.mNick == mUser)
                        return;
                    module.frmMainRef.AddMdiChildPriv(CBRef.ParentBinder, mUser);
                    break;
                case 2:
                    mUser = IrcCommands.RemoveFrontPreFix(UserList.SelectedItems[0].Text);
                    if (CBRef.ParentBinder.mNick == mUser)
                        return;
                    IrcCommands.DisplayRich(1, mUser, CBRef.ParentBinder);
                    break;
            }
        }

		private void mnInfo_Click(object sender, System.EventArgs e)
		{
			UserMenuClick(0);
		}

		private void mnPriv_Click(object sender, System.EventArgs e)
		{
			UserMenuClick(1);
		}

		private void mnInvite_Click(object sender, System.EventArgs e)
		{
			UserMenuClick(2);
		}

		private void mnOp_Click(object sender, System.EventArgs e)
		{
		}

		private void mnOpGive_Click(object sender, System.EventArgs e)
		{
			ModeChange(0);
		}

		/// <summary>
		/// Sends one command per selected user, each to the socket on its own line, so a
		/// multi-selection ops, bans or kicks each user in turn.
		/// </summary>
		public void ModeChange(byte Mode)
		{
			if (!isOperator)
				return ;
			if (UserList.SelectedItems.Count == 0)
				return ;
			string mData = "";
			string mUser = "";
			foreach (ListViewItem LVItem in UserList.SelectedItems)
			{
				mUser = IrcCommands.RemoveFrontPreFix(LVItem.Text);
				switch (Mode)
				{
					case 0:
						mData = "mode " + CBRef.mSubject + " +o " + mUser; // Op user 
						break;
					case 1:
						mData = "mode " + CBRef.mSubject + " -o " + mUser; // Op Del
						break;
					case 2:
						mData = "mode " + CBRef.mSubject + " +b " + mUser; // Ban user 
						break;
					case 3:
						mData = "mode " + CBRef.mSubject + " +v " + mUser; // Vo User
						break;
					case 4:
						mData = "mode " + CBRef.mSubject + " -v " + mUser; // Vo Del
						break;
					case 5: // Kick
						string mBody = "";
						// The reason is KickText when Bkick is set, otherwise the input box,
						// falling back to the nick; for example, user "bob" with an empty box and
						// Bkick off gives "kick #room bob :bob". The box is not cleared
						// afterwards.
						if (module.opt.Bkick)
							mBody = module.opt.KickText;
						else
							mBody = txtMes.Text.Trim();
						if (mBody == "")
							mBody = mUser;
						mData = "kick " + CBRef.mSubject + " " + mUser + " :" + mBody;
						break;
					case 6:
						mData = "mode " + CBRef.mSubject + " -b " + mUser; // Unban user 
						break;
				}
				IrcCommands.SendDataToSock(mData, CBRef.ParentBinder.mWs);
			}
		}

		private void mnOpDis_Click(object sender, System.EventArgs e)
		{
			ModeChange(1);
		}

		private void mnOpKick_Click(object sender, System.EventArgs e)
		{
			ModeChange(5);
		}

		private void mnOpBan_Click(object sender, System.EventArgs e)
		{
			ModeChange(2);
		}

		private void mnOpMp_Click(object sender, System.EventArgs e)
		{
			ModeChange(3);
		}

		private void mnOpMb_Click(object sender, System.EventArgs e)
		{
			ModeChange(4);
		}

		private void mnCp_Click(object sender, System.EventArgs e)
		{
		}

		private void mnCpPing_Click(object sender, System.EventArgs e)
		{
			SendCtcpCommand("ping");
		}

		private void mnCpTime_Click(object sender, System.EventArgs e)
		{
			SendCtcpCommand("time");
		}

		private void mnCpVersion_Click(object sender, System.EventArgs e)
		{
			SendCtcpCommand("version");
		}

		private void mnCpClient_Click(object sender, System.EventArgs e)
		{
			SendCtcpCommand("clientinfo");
		}

		private void mnCpUser_Click(object sender, System.EventArgs e)
		{
			SendCtcpCommand("userinfo");
		}

		private void mnCpSourse_Click(object sender, System.EventArgs e)
		{
			SendCtcpCommand("source");
		}

		/// <summary>
		/// Unlike the user menu, this queries every selected user, one SendCTCP call each.
		/// </summary>
		public void SendCtcpCommand(string scm)
		{
			if (UserList.SelectedItems.Count == 0)
				return ;
			string rStr = "";
			foreach (ListViewItem lvItem in UserList.SelectedItems)
			{
				rStr = IrcCommands.RemoveFrontPreFix(lvItem.Text);
				IrcCommands.SendCTCP(scm, rStr, CBRef);
			}
		}

		private void mnFile_Click(object sender, System.EventArgs e)
		{
			DCCSendDataClick();
		}

		/// <summary>
		/// File sending goes to the first selected user only and never to the connection's own
		/// nick.
		/// </summary>
		public void DCCSendDataClick()
		{
			if (UserList.SelectedItems.Count == 0)
				return ;
			string rUser = IrcCommands.RemoveFrontPreFix(UserList.SelectedItems[0].Text);
			if (CBRef.ParentBinder.mNick == rUser)
				return ;
			module.frmMainRef.DCCFileSend(rUser, CBRef.ParentBinder);
		}

		private void cmdMes_Click(object sender, System.EventArgs e)
		{
			SendMessage(0);
		}

		private void cmdPriv_Click(object sender, System.EventArgs e)
		{
			if (UserList.SelectedItems.Count == 0)
				return ;
			SendMessage(1);
		}

		private void cmdAction_Click(object sender, System.EventArgs e)
		{
			txtMes.Text = txtMes.Text.Trim();
			if (txtMes.Text == "")
				return ;
			// CTCP ACTION wraps the text in \x1 bytes: "waves" becomes "privmsg #room :\x1ACTION
			// waves\x1", echoed through DisplayInfomation with kind "a".
			string mData = "privmsg " + CBRef.mSubject + " :\x1" + "ACTION " + txtMes.Text + "\x1";
            IrcCommands.SendDataToSock(mData, CBRef.ParentBinder.mWs);
			IrcCommands.DisplayInfomation(CBRef.ParentBinder.mNick, txtMes.Text, CBRef, "a", 0);
			txtMes.Text = "";
		}

		private void cmdSound_Click(object sender, System.EventArgs e)
		{
			if (insSound != null)
				insSound = null;
			// A new dialog is built on each click and disposed at the end, so no state carries
			// over between uses.
			insSound = new dlgSound();
			Point mPoint = new Point();

			module.GetCursorPos(ref mPoint);
			// Places the dialog's bottom-right corner at the cursor; a cursor at (500,400) and a
			// 200x100 dialog give a location of (300,300).
			mPoint.X = mPoint.X - insSound.Size.Width;
			mPoint.Y = mPoint.Y - insSound.Size.Height;

			insSound.Location = mPoint;
			DialogResult mRes = insSound.ShowDialog(this);
			// A sound is sent only if the dialog was not cancelled and its text is not empty; the
			// line uses the same \x1 framing as ACTION, with kind "s".
			if (mRes != DialogResult.Cancel & insSound.txtSound.Text != "")
			{
				string mData = "privmsg " + CBRef.mSubject + " :\x1" + "SOUND " + insSound.txtSound.Text + "\x1";
				IrcCommands.SendDataToSock(mData, CBRef.ParentBinder.mWs);
				IrcCommands.DisplayInfomation(CBRef.ParentBinder.mNick, insSound.txtSound.Text, CBRef, "s", 0);
			}
			insSound.Dispose();
			insSound = null;
		}

		private void mnOpBanOff_Click(object sender, System.EventArgs e)
		{
			ModeChange(6);
		}

		private void rich_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == System.Windows.Forms.MouseButtons.Right)
				module.frmMainRef.cm1.Show(rich, new Point(e.X, e.Y));
		}

		private void frmChat_Closing(object sender, CancelEventArgs e)
		{
			// The part is sent and the log saved before DisposeChildBinder, because both steps
			// still read CBRef.
			IrcCommands.SendDataToSock("part " + CBRef.mSubject, CBRef.ParentBinder.mWs);
			if (module.opt.Bsave)
				IrcCommands.SaveLog(rich, 0, Application.StartupPath + "\\log\\" + CBRef.mTabPage.Text + "(" + CBRef.ParentBinder.mServer + ").txt");
			IrcCommands.DisposeChildBinder(CBRef);
		}

		private void rich_LinkClicked(object sender, LinkClickedEventArgs e)
		{
			Uri mUri;
			if (!Uri.TryCreate(e.LinkText, UriKind.Absolute, out mUri))
			{
				if (!Uri.TryCreate("http://" + e.LinkText, UriKind.Absolute, out mUri))
					return ;
			}
			// Only web, mail, news and FTP schemes are opened; any other scheme is ignored.
			if (mUri.Scheme != Uri.UriSchemeHttp && mUri.Scheme != Uri.UriSchemeHttps
				&& mUri.Scheme != Uri.UriSchemeFtp && mUri.Scheme != Uri.UriSchemeMailto
				&& mUri.Scheme != Uri.UriSchemeNews && mUri.Scheme != Uri.UriSchemeNntp)
				return ;
			IrcCommands.OpenLink(mUri.AbsoluteUri);
		}

		private void lv_SizeChanged(object sender, System.EventArgs e)
		{
			// Keeps the single column as wide as the list.
			UserList.Columns[0].Width = UserList.Width;
		}

		private void txtMes_KeyDown(object sender, KeyEventArgs e)
		{
			// Alt with a top-row or keypad digit N appends macro N to the box; Alt+3, for example,
			// reads key "Maclo3".
			if (e.Alt)
			{
				int mIndex = -1;
				if ((e.KeyCode == Keys.NumPad0 | e.KeyCode == Keys.D0))
				{
					mIndex = 0;
				}
				else if (e.KeyCode == Keys.NumPad1 | e.KeyCode == Keys.D1)
				{
					mIndex = 1;
				}
				else if (e.KeyCode == Keys.NumPad2 | e.KeyCode == Keys.D2)
				{
					mIndex = 2;
				}
				else if (e.KeyCode == Keys.NumPad3 | e.KeyCode == Keys.D3)
				{
					mIndex = 3;
				}
				else if (e.KeyCode == Keys.NumPad4 | e.KeyCode == Keys.D4)
				{
					mIndex = 4;
				}
				else if (e.KeyCode == Keys.NumPad5 | e.KeyCode == Keys.D5)
				{
					mIndex = 5;
				}
				else if (e.KeyCode == Keys.NumPad6 | e.KeyCode == Keys.D6)
				{
					mIndex = 6;
				}
				else if (e.KeyCode == Keys.NumPad7 | e.KeyCode == Keys.D7)
				{
					mIndex = 7;
				}
				else if (e.KeyCode == Keys.NumPad8 | e.KeyCode == Keys.D8)
				{
					mIndex = 8;
				}
				else if (e.KeyCode == Keys.NumPad9 | e.KeyCode == Keys.D9)
				{
					mIndex = 9;
				}
				if (mIndex == -1)
					return ;
				StringBuilder retValue = new StringBuilder(256);
				// Reads the value from the "Auto" section of the ini file into a 256-character
				// buffer; a missing key yields the empty default, so nothing is added.
				module.GetPrivateProfileString("Auto", "Maclo" + mIndex.ToString(), "", retValue, (uint) retValue.Capacity, module.iniPath);
				// The macro is appended rather than replacing the text already typed.
				txtMes.Text += retValue;
			}
		}
	}
}
