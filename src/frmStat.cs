/*
 * Runs the status window of one server connection. Enter sends the typed line straight to the
 * parent Binder's socket, unchanged except that a leading slash is stripped, and appends it to the
 * rich box in blue italics with the time. Links, the right-click menu and Alt-digit macros work as
 * in the private window. Closing saves the log when enabled, deletes a file named after the server
 * in the application folder, and disposes the whole parent Binder rather than only this window's
 * ChildBinder.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace IRC_PLUS
{
	public class frmStat : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panel1;
		public System.Windows.Forms.RichTextBox rich;
		private System.Windows.Forms.TextBox txtMes;
	
		/// <summary>
		/// Supplies the tab text, the server name and the socket that this window uses.
		/// </summary>
		public ChildBinder CBRef;

		private System.ComponentModel.Container components = null;

		public frmStat()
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmStat));
			this.panel1 = new System.Windows.Forms.Panel();
			this.txtMes = new System.Windows.Forms.TextBox();
			this.rich = new System.Windows.Forms.RichTextBox();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.txtMes,
																				 this.rich});
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.DockPadding.All = 5;
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(568, 373);
			this.panel1.TabIndex = 7;
			// 
			// txtMes
			// 
			this.txtMes.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.txtMes.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.txtMes.Location = new System.Drawing.Point(5, 342);
			this.txtMes.Multiline = true;
			this.txtMes.Name = "txtMes";
			this.txtMes.Size = new System.Drawing.Size(558, 26);
			this.txtMes.TabIndex = 0;
			this.txtMes.Text = "";
			this.txtMes.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtMes_KeyDown);
			this.txtMes.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtMes_KeyPress);
			// 
			// rich
			// 
			this.rich.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.rich.HideSelection = false;
			this.rich.Location = new System.Drawing.Point(5, 5);
			this.rich.Name = "rich";
			this.rich.ReadOnly = true;
			this.rich.Size = new System.Drawing.Size(560, 331);
			this.rich.TabIndex = 1;
			this.rich.Text = "";
			this.rich.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.rich_LinkClicked);
			this.rich.MouseDown += new System.Windows.Forms.MouseEventHandler(this.rich_MouseDown);
			this.rich.TextChanged += new System.EventHandler(this.rich_TextChanged);
			// 
			// frmStat
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(568, 373);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.panel1});
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmStat";
			this.Tag = "";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.frmStat_Load);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmStat_Closing);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void textBox1_TextChanged(object sender, System.EventArgs e)
		{
	
		}

		private void frmStat_Load(object sender, System.EventArgs e)
		{
		}

		//AutoScroll
		private void rich_TextChanged(object sender, System.EventArgs e)
		{
			rich.SelectionStart = rich.TextLength;
		}

		private void txtMes_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			//ENTER?
			if(e.KeyChar == 13)
			{
				// 改行は入力欄に入れない
				e.Handled = true;
				txtMes.Text = txtMes.Text.Trim();
				if(txtMes.Text == "")
				{
					return;
				}

				#region "SEND COMMAND"

				// No command parsing happens here: /join #a goes out as the raw line join #a, and
				// text without a slash is sent exactly as typed.
				if(txtMes.Text.StartsWith("/"))
				{
					txtMes.Text = txtMes.Text.Substring(1);

				}

				IrcCommands.SendDataToSock(txtMes.Text, CBRef.ParentBinder.mWs);
				
				// The caret moves to the end first so that SelectedText appends. The font and
				// color set just before it apply only to the inserted line, which looks like
				// (time) join #a.
				rich.SelectionStart = rich.TextLength;
				rich.SelectionFont = new Font("MS UI Gothic", 9, FontStyle.Italic);
				rich.SelectionColor = Color.Blue;
				rich.SelectedText = "(" + DateTime.Now.ToLongTimeString() + ") " + txtMes.Text + "\r\n";
				
				txtMes.Text = "";

				#endregion

			}
		}

		private void frmStat_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string path;

			if(module.opt.Bsave == true)
			{
				// module.AppPath ends with a backslash, so this is the same log folder the private
				// window writes to.
				path = module.AppPath + "log\\" + CBRef.mTabPage.Text + "(" + CBRef.ParentBinder.mServer + ").txt";
				IrcCommands.SaveLog(this.rich, 0, path);
			}

			// Any failure here is swallowed, so closing still reaches DisposeBinder.
			try
			{
				path = module.AppPath + CBRef.ParentBinder.mServer;
				System.IO.FileInfo fi = new System.IO.FileInfo(path);
				if(fi.Exists == true)
				{
					fi.Delete();
				}
			}
			catch
			{
			}

			IrcCommands.DisposeBinder(CBRef.ParentBinder);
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

		//Macro
		private void txtMes_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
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
				// Uses the same lookup as the private window: the key Maclo plus the digit, in
				// section Auto, appended to the input.
				module.GetPrivateProfileString("Auto", "Maclo" + k.ToString(), "", st, (uint)st.Capacity, module.iniPath);
			
				txtMes.Text += st.ToString();

				return;
			}
		}
	}
}
