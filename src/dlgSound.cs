/*
 * Lets the user pick a sound file. On construction it lists the .wav and .mid file names found in
 * the directory held in module.opt.Bsoundtxt. Choosing an entry copies that name into the public
 * txtSound box. OK and Cancel close the dialog through their DialogResult values.
 */
namespace IRC_PLUS
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	public class dlgSound : System.Windows.Forms.Form
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		public  System.Windows.Forms.TextBox txtSound;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Button cmdOk;
		private System.Windows.Forms.ListBox lb;

		public dlgSound()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Must run after InitializeComponent, because it fills lb, which exists only once the
			// designer code has created it.
			Init() ;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.txtSound = new System.Windows.Forms.TextBox();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.cmdOk = new System.Windows.Forms.Button();
			this.lb = new System.Windows.Forms.ListBox();
			this.SuspendLayout();
			// 
			// txtSound
			// 
			this.txtSound.Name = "txtSound";
			this.txtSound.Size = new System.Drawing.Size(184, 19);
			this.txtSound.TabIndex = 2;
			this.txtSound.Text = "";
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(96, 168);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(80, 20);
			this.cmdCancel.TabIndex = 1;
			this.cmdCancel.Text = "キャンセル(&C)";
			// 
			// cmdOk
			// 
			this.cmdOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.cmdOk.Location = new System.Drawing.Point(8, 168);
			this.cmdOk.Name = "cmdOk";
			this.cmdOk.Size = new System.Drawing.Size(80, 20);
			this.cmdOk.TabIndex = 0;
			this.cmdOk.Text = "&OK";
			// 
			// lb
			// 
			this.lb.ItemHeight = 12;
			this.lb.Location = new System.Drawing.Point(0, 24);
			this.lb.Name = "lb";
			this.lb.Size = new System.Drawing.Size(184, 136);
			this.lb.Sorted = true;
			this.lb.TabIndex = 3;
			this.lb.SelectedIndexChanged += new System.EventHandler(this.lb_SelectedIndexChanged);
			// 
			// dlgSound
			// 
			this.AcceptButton = this.cmdOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(186, 194);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.lb,
																		  this.cmdCancel,
																		  this.cmdOk,
																		  this.txtSound});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "dlgSound";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "再生ファイル";
			this.ResumeLayout(false);

		}
		#endregion
		#region OriginalMethod
		#region Init
		private void Init()
		{
			string[] SFileName;
			int i;

			// A missing directory leaves the list empty instead of letting GetFiles throw.
			if(!System.IO.Directory.Exists(module.opt.Bsoundtxt))
				return;
			SFileName = System.IO.Directory.GetFiles(module.opt.Bsoundtxt , "*.wav");
			for(i = 0; i < SFileName.Length; i++)
			{
				// GetFiles returns full paths, so only the file name is kept.
				// For example, "C:\snd\ding.wav" becomes "ding.wav".
				SFileName[i] = System.IO.Path.GetFileName(SFileName[i]);
			}
			// Because lb is sorted, the .wav and .mid names end up interleaved alphabetically, not
			// in the order they are added.
			lb.Items.AddRange(SFileName);
			SFileName = System.IO.Directory.GetFiles(module.opt.Bsoundtxt , "*.mid");
			for(i = 0; i < SFileName.Length; i++)
			{
				SFileName[i] = System.IO.Path.GetFileName(SFileName[i]);
			}
			lb.Items.AddRange(SFileName);
		}
		#endregion Init
		private void lb_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// A cleared selection also clears the text box, so it never keeps a stale name.
			if(lb.SelectedItem == null)
			{
				txtSound.Text = "";
				return;
			}
			txtSound.Text = lb.SelectedItem.ToString();
		}
		#endregion OrijinalMethod
	}
}
