/*
 * Runs the window for one private conversation. Pressing Enter in txtMes does one of two things:
 * it hands a slash command to IrcCommands.SendCommand, or it sends a PRIVMSG to CBRef.mSubject
 * over the parent Binder's socket and echoes it with DisplayMessage. The read-only rich box keeps
 * its caret at the end, opens clicked links that pass GetLinkTarget, and shows the main form's
 * context menu on a right-click. Alt plus a digit appends a macro from the ini file. Closing saves
 * the log when that option is on, then disposes the ChildBinder. CBRef is used without a null
 * check, so it must be set before the user types or closes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace IRC_PLUS
{
	public class frmPriv : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panel2;
		public System.Windows.Forms.TextBox txtMes;
		private System.Windows.Forms.Panel panel1;
		public System.Windows.Forms.RichTextBox rich;
		/// <summary>
		/// Ties this window to its tab, its subject (the nick that messages go to) and the parent
		/// Binder that holds the socket and the server name.
		/// </summary>
		public ChildBinder CBRef;

		private System.ComponentModel.Container components = null;

		public frmPriv()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmPriv));
			this.panel2 = new System.Windows.Forms.Panel();
			this.txtMes = new System.Windows.Forms.TextBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.rich = new System.Windows.Forms.RichTextBox();
			this.panel2.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel2
			// 
			this.panel2.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.txtMes});
			this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel2.Location = new System.Drawing.Point(0, 341);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(568, 32);
			this.panel2.TabIndex = 9;
			// 
			// txtMes
			// 
			this.txtMes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtMes.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.txtMes.Location = new System.Drawing.Point(5, 3);
			this.txtMes.Multiline = true;
			this.txtMes.Name = "txtMes";
			this.txtMes.Size = new System.Drawing.Size(555, 26);
			this.txtMes.TabIndex = 0;
			this.txtMes.Text = "";
			this.txtMes.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtMes_KeyDown);
			this.txtMes.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtMes_KeyPress);
			// 
			// panel1
			// 
			this.panel1.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.rich});
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.DockPadding.All = 5;
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(568, 341);
			this.panel1.TabIndex = 10;
			// 
			// rich
			// 
			this.rich.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rich.HideSelection = false;
			this.rich.Location = new System.Drawing.Point(5, 5);
			this.rich.Name = "rich";
			this.rich.ReadOnly = true;
			this.rich.Size = new System.Drawing.Size(558, 331);
			this.rich.TabIndex = 1;
			this.rich.Text = "";
			this.rich.MouseDown += new System.Windows.Forms.MouseEventHandler(this.rich_MouseDown);
			this.rich.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.rich_LinkClicked);
			this.rich.TextChanged += new System.EventHandler(this.rich_TextChanged);
			// 
			// frmPriv
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(568, 373);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.panel1,
																		  this.panel2});
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmPriv";
			this.Load += new System.EventHandler(this.frmPriv_Load);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmPriv_Closing);
			this.panel2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void txtMes_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if(e.KeyChar == 13)
			{
				// 改行は入力欄に入れない
				e.Handled = true;
				// Trimming first turns whitespace-only input into an empty string, so it is
				// dropped, and the trimmed text is what gets sent.
				txtMes.Text = txtMes.Text.Trim();
				if(txtMes.Text == "")
				{
					return;
				}

				#region "COMMAND"
				// A command goes out whole, slash included, with the server Binder rather than the
				// subject, and skips the formatting below.
				if(txtMes.Text.StartsWith("/"))
				{
					IrcCommands.SendCommand(txtMes.Text, CBRef.ParentBinder);
				
					txtMes.Text = "";
					return;
				}
				#endregion

				#region "MESSAGE FORMAT"

				if(!txtMes.ForeColor.Equals(SystemColors.WindowText))
				{
					txtMes.Text = IrcCommands.FontColorChange(txtMes.Text, txtMes.ForeColor);
				}
			
				if(!txtMes.Font.Style.Equals(FontStyle.Regular))
				{
					txtMes.Text = IrcCommands.FontStyleChange(txtMes.Text, txtMes.Font);
				}
			
				#endregion

				// With subject bob and text hi, this builds privmsg bob :hi.
				string st = "privmsg " + CBRef.mSubject +" :" + txtMes.Text;
				
				IrcCommands.SendDataToSock(st, CBRef.ParentBinder.mWs);
				
				IrcCommands.DisplayMessage(txtMes.Text, CBRef, null, 1);

				txtMes.Text = "";
			}
		}

		//AutoScroll
		private void rich_TextChanged(object sender, System.EventArgs e)
		{
			rich.SelectionStart = rich.Text.Length;
		}

		private void frmPriv_Load(object sender, System.EventArgs e)
		{
			rich.BackColor = module.FontaColor[8].mColor;
		}

		private void frmPriv_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if(module.opt.Bsave == true)
			{
				// Saving runs before DisposeChildBinder because the path needs CBRef's tab text
				// and server name; tab bob on server srv gives log\bob(srv).txt under the startup
				// folder.
				string path = Application.StartupPath + "\\log\\" + CBRef.mTabPage.Text + "(" + CBRef.ParentBinder.mServer + ").txt";
				IrcCommands.SaveLog(this.rich, 0, path);
			}

			IrcCommands.DisposeChildBinder(CBRef);
		}

		//Map
		private void rich_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Right)
			{
				module.frmMainRef.cm1.Show(this.rich, new Point(e.X, e.Y));
			}
		}

		private void rich_LinkClicked(object sender, System.Windows.Forms.LinkClickedEventArgs e)
		{
			string link = GetLinkTarget(e.LinkText);
			if(link == null)
			{
				return;
			}
			IrcCommands.OpenLink(link);
		}

		private static string GetLinkTarget(string link)
		{
			if(link == null)
			{
				return null;
			}
			if(link.ToLower().StartsWith("www."))
			{
				link = "http://" + link;
			}
			Uri uri;
			try
			{
				uri = new Uri(link);
			}
			catch(UriFormatException)
			{
				return null;
			}
			string s = uri.Scheme;
			if(s == Uri.UriSchemeHttp || s == Uri.UriSchemeHttps || s == Uri.UriSchemeFtp
				|| s == Uri.UriSchemeMailto || s == Uri.UriSchemeNews || s == Uri.UriSchemeNntp
				|| s == Uri.UriSchemeGopher)
			{
				return uri.AbsoluteUri;
			}
			return null;
		}

		//MacroClick
		private void txtMes_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Alt with a top-row or keypad digit selects macro 0 to 9. Any other Alt combination
			// returns, and keys pressed without Alt are left alone.
			if(e.Alt == true)
			{
				int k = -1;
				if((e.KeyCode == Keys.NumPad0) | (e.KeyCode == Keys.D0))
				{
					k = 0;
				}
				else if((e.KeyCode == Keys.NumPad1) | (e.KeyCode == Keys.D1))
				{
					k = 1;
				}
				else if((e.KeyCode == Keys.NumPad2) | (e.KeyCode == Keys.D2))
				{
					k = 2;
				}
				else if((e.KeyCode == Keys.NumPad3) | (e.KeyCode == Keys.D3))
				{
					k = 3;
				}
				else if((e.KeyCode == Keys.NumPad4) | (e.KeyCode == Keys.D4))
				{
					k = 4;
				}
				else if((e.KeyCode == Keys.NumPad5) | (e.KeyCode == Keys.D5))
				{
					k = 5;
				}
				else if((e.KeyCode == Keys.NumPad6) | (e.KeyCode == Keys.D6))
				{
					k = 6;
				}
				else if((e.KeyCode == Keys.NumPad7) | (e.KeyCode == Keys.D7))
				{
					k = 7;
				}
				else if((e.KeyCode == Keys.NumPad8) | (e.KeyCode == Keys.D8))
				{
					k = 8;
				}
				else if((e.KeyCode == Keys.NumPad9) | (e.KeyCode == Keys.D9))
				{
					k = 9;
				}
				else
				{
					return;
				}

				System.Text.StringBuilder st = new System.Text.StringBuilder(256);
				// A missing key yields the empty default, so nothing is added. The 256-character
				// buffer caps the value, and the macro is appended to the current text rather than
				// replacing it.
				module.GetPrivateProfileString("Auto", "Maclo" + k.ToString(), "", st, (uint)st.Capacity, module.iniPath);
			
				txtMes.Text += st.ToString();

				return;
			}
		}
	}
}
