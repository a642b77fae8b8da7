/*
 * Shows an about box that fades in when it loads and opens its single link through
 * IrcCommands.OpenLink, turning the link red while the pointer is over it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace IRC_PLUS
{
	public partial class dlgAbout : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Timer timer1;
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.LinkLabel linkLabel1;
		private System.Windows.Forms.Button cmdOk;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.PictureBox pictureBox2;
		/// <summary>
		/// Current opacity, starting at 0 and raised by the timer until it reaches 1.
		/// </summary>
		private double d;
		public dlgAbout()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
			// Makes the whole label text one link, whose data is the address later handed to
			// OpenLink.
			linkLabel1.Links.Add(0,linkLabel1.Text.Length,"http://www.author.example/");
			d = 0;
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void dlgAbout_Load(object sender, System.EventArgs e)
		{
			timer1.Enabled = true;
			timer1.Start();

		}

		private void cmdOk_Click(object sender, System.EventArgs e)
		{
		
		}

		private void timer1_Tick(object sender, System.EventArgs e)
		{
			// Each tick adds 0.02, so full opacity is reached after about 50 ticks, and then the
			// timer stops itself.
			d += 0.02;
			this.Opacity = d;
			if(d >= 1)
			{
				timer1.Enabled = false;
			}
		}

		private void linkLabel1_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Marks the clicked link as visited so it shows the visited colour.
			linkLabel1.Links[linkLabel1.Links.IndexOf(e.Link)].Visited = true;
			IrcCommands.OpenLink(e.Link.LinkData.ToString());
		}

		private void linkLabel1_MouseEnter(object sender, System.EventArgs e)
		{
			linkLabel1.LinkColor = Color.Red;
		}

		private void linkLabel1_MouseLeave(object sender, System.EventArgs e)
		{
			linkLabel1.LinkColor = Color.Blue;
		}
	}
}
