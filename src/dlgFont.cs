/*
 * Edits the font and color of each display category listed in lb, working on a copy so that Cancel
 * discards all changes. The constructor copies every module.FontaColor entry into fac. The list
 * selection drives the sample label, and the color and font buttons write into fac at the selected
 * index and then refresh the sample. OK replaces module.FontaColor with fac. List item i always
 * maps to fac[i], so the list order must match the FontaColor indices.
 */
namespace IRC_PLUS
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>
	/// クライアント表示設定。module.FontaColor の９種類 (役割は frmMain.InitFont のコメント) の
	/// 色とフォントを選ぶ。OK で module.FontaColor に格納し、キャンセルでは何も変えない。
	/// </summary>
	public class dlgFont : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListBox lb;
		private System.Windows.Forms.Label lblSample;
		private System.Windows.Forms.Button cmdColor;
		private System.Windows.Forms.Button cmdFont;
		private System.Windows.Forms.Button cmdOk;
		private System.Windows.Forms.Button cmdCancel;
		public string MyNick;
		private FontAndColor[] fac;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public dlgFont()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			//編集用に現在の設定を写す
			fac = new FontAndColor[module.FontaColor.Length];
			for(int i = 0; i < fac.Length; i++)
			{
				// Each entry is a new FontAndColor object, so edits to fac never change
				// module.FontaColor before OK.
				fac[i] = new FontAndColor();
				fac[i].mColor = module.FontaColor[i].mColor;
				fac[i].mFont = module.FontaColor[i].mFont;
			}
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
			this.lb = new System.Windows.Forms.ListBox();
			this.lblSample = new System.Windows.Forms.Label();
			this.cmdColor = new System.Windows.Forms.Button();
			this.cmdFont = new System.Windows.Forms.Button();
			this.cmdOk = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lb
			// 
			this.lb.ItemHeight = 12;
			this.lb.Items.AddRange(new object[] {
													"自分の発言",
													"親発言１",
													"親発言２",
													"相手の発言",
													"Join",
													"参加メンバ一覧",
													"キック",
													"追加説明",
													"バック"});
			this.lb.Location = new System.Drawing.Point(8, 8);
			this.lb.Name = "lb";
			this.lb.Size = new System.Drawing.Size(136, 112);
			this.lb.TabIndex = 0;
			this.lb.SelectedIndexChanged += new System.EventHandler(this.lb_SelectedIndexChanged);
			// 
			// lblSample
			// 
			this.lblSample.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblSample.Location = new System.Drawing.Point(152, 8);
			this.lblSample.Name = "lblSample";
			this.lblSample.Size = new System.Drawing.Size(200, 56);
			this.lblSample.TabIndex = 5;
			this.lblSample.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// cmdColor
			// 
			this.cmdColor.Location = new System.Drawing.Point(152, 72);
			this.cmdColor.Name = "cmdColor";
			this.cmdColor.Size = new System.Drawing.Size(96, 20);
			this.cmdColor.TabIndex = 1;
			this.cmdColor.Text = "色(&L)...";
			this.cmdColor.Click += new System.EventHandler(this.cmdColor_Click);
			// 
			// cmdFont
			// 
			this.cmdFont.Location = new System.Drawing.Point(256, 72);
			this.cmdFont.Name = "cmdFont";
			this.cmdFont.Size = new System.Drawing.Size(96, 20);
			this.cmdFont.TabIndex = 2;
			this.cmdFont.Text = "フォント(&F)...";
			this.cmdFont.Click += new System.EventHandler(this.cmdFont_Click);
			// 
			// cmdOk
			// 
			this.cmdOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.cmdOk.Location = new System.Drawing.Point(184, 128);
			this.cmdOk.Name = "cmdOk";
			this.cmdOk.Size = new System.Drawing.Size(80, 20);
			this.cmdOk.TabIndex = 3;
			this.cmdOk.Text = "&OK";
			this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(272, 128);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(80, 20);
			this.cmdCancel.TabIndex = 4;
			this.cmdCancel.Text = "キャンセル(&C)";
			// 
			// dlgFont
			// 
			this.AcceptButton = this.cmdOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(360, 156);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.cmdCancel,
																		  this.cmdOk,
																		  this.cmdFont,
																		  this.cmdColor,
																		  this.lblSample,
																		  this.lb});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "dlgFont";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "クライアント表示設定";
			this.Load += new System.EventHandler(this.dlgFont_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void dlgFont_Load(object sender, System.EventArgs e)
		{
			// Setting index 0 fires lb_SelectedIndexChanged, so the sample is filled as soon as
			// the dialog opens.
			lb.SelectedIndex = 0;
		}

		//選んだ種類を見本に表示 (自分の発言には自分のニックネーム)
		private void lb_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int i = lb.SelectedIndex;
			if(i == -1)
			{
				return;
			}
			// Every sample uses the color of fac[8], the last list entry, as its background. This
			// needs at least nine entries.
			lblSample.BackColor = fac[8].mColor;
			lblSample.ForeColor = fac[i].mColor;
			lblSample.Font = fac[i].mFont;
			if(i == 0)
			{
				// MyNick is set by the caller before the dialog is shown. If it is null, the
				// sample begins directly with " が言う:".
				lblSample.Text = MyNick + " が言う:";
			}
			else
			{
				lblSample.Text = lb.Items[i].ToString();
			}
		}

		private void cmdColor_Click(object sender, System.EventArgs e)
		{
			int i = lb.SelectedIndex;
			if(i == -1)
			{
				return;
			}
			// The main form's shared dialog is reused, so it is preset to the selected entry's
			// current color.
			ColorDialog cd = module.frmMainRef.ColorDlg;
			cd.Color = fac[i].mColor;
			if(cd.ShowDialog(this) != DialogResult.OK)
			{
				return;
			}
			fac[i].mColor = cd.Color;
			// The handler is called directly because the selection has not changed, so no event
			// would repaint the sample.
			lb_SelectedIndexChanged(lb, e);
		}

		private void cmdFont_Click(object sender, System.EventArgs e)
		{
			int i = lb.SelectedIndex;
			if(i == -1)
			{
				return;
			}
			FontDialog fd = module.frmMainRef.FontDlg;
			fd.Font = fac[i].mFont;
			if(fd.ShowDialog(this) != DialogResult.OK)
			{
				return;
			}
			fac[i].mFont = fd.Font;
			lb_SelectedIndexChanged(lb, e);
		}

		//設定を格納
		private void cmdOk_Click(object sender, System.EventArgs e)
		{
			// The edited array itself becomes the setting. The button's DialogResult then closes
			// the form.
			module.FontaColor = fac;
		}
	}
}
