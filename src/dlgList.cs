/*
 * Displays the channel list with name, user count and topic columns. The list view, labels,
 * line-count box, search controls and refresh button are public so that IrcCommands can fill them
 * and enable them. Search passes the whole form to IrcCommands.ListWordFilter, so the filtering is
 * done there. Refresh starts disabled. When enabled, it asks the server for a new list over
 * SockRef and closes the form.
 */
namespace IRC_PLUS
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>
	/// チャンネル一覧。IrcCommands.ShowdlgList がサーバー名のキャッシュファイルから lv を埋め、
	/// Text にそのファイル名を入れる。UpDown は読み込む行数。
	/// </summary>
	public class dlgList : System.Windows.Forms.Form
	{
		public System.Windows.Forms.ListView lv;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		public System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		public System.Windows.Forms.Label label4;
		public System.Windows.Forms.NumericUpDown UpDown;
		public System.Windows.Forms.TextBox txtFind;
		public System.Windows.Forms.CheckBox chkTopik;
		private System.Windows.Forms.Button cmdFind;
		public System.Windows.Forms.Button cmdReflesh;
		private System.Windows.Forms.Button cmdCancel;
		public AxMSWinsockLib.AxWinsock SockRef;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public dlgList()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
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
			this.lv = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.UpDown = new System.Windows.Forms.NumericUpDown();
			this.txtFind = new System.Windows.Forms.TextBox();
			this.chkTopik = new System.Windows.Forms.CheckBox();
			this.cmdFind = new System.Windows.Forms.Button();
			this.cmdReflesh = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.UpDown)).BeginInit();
			this.SuspendLayout();
			// 
			// lv
			// 
			this.lv.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																				 this.columnHeader1,
																				 this.columnHeader2,
																				 this.columnHeader3});
			this.lv.FullRowSelect = true;
			this.lv.Location = new System.Drawing.Point(8, 64);
			this.lv.MultiSelect = false;
			this.lv.Name = "lv";
			this.lv.Size = new System.Drawing.Size(520, 248);
			this.lv.TabIndex = 6;
			this.lv.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "チャンネル";
			this.columnHeader1.Width = 120;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "人数";
			this.columnHeader2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader2.Width = 48;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "トピック";
			this.columnHeader3.Width = 330;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 320);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(200, 16);
			this.label1.TabIndex = 7;
			this.label1.Text = "更新時間: ";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 11);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(72, 16);
			this.label2.TabIndex = 9;
			this.label2.Text = "検索文字列";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 38);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(72, 16);
			this.label3.TabIndex = 10;
			this.label3.Text = "読み込む行数";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(216, 320);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(312, 16);
			this.label4.TabIndex = 8;
			// 
			// UpDown
			// 
			this.UpDown.Location = new System.Drawing.Point(80, 36);
			this.UpDown.Maximum = new System.Decimal(new int[] {
																 100000,
																 0,
																 0,
																 0});
			this.UpDown.Minimum = new System.Decimal(new int[] {
																 1,
																 0,
																 0,
																 0});
			this.UpDown.Name = "UpDown";
			this.UpDown.Size = new System.Drawing.Size(80, 19);
			this.UpDown.TabIndex = 3;
			this.UpDown.Value = new System.Decimal(new int[] {
															   1000,
															   0,
															   0,
															   0});
			// 
			// txtFind
			// 
			this.txtFind.Location = new System.Drawing.Point(80, 8);
			this.txtFind.Name = "txtFind";
			this.txtFind.Size = new System.Drawing.Size(200, 19);
			this.txtFind.TabIndex = 0;
			this.txtFind.Text = "";
			// 
			// chkTopik
			// 
			this.chkTopik.Location = new System.Drawing.Point(288, 8);
			this.chkTopik.Name = "chkTopik";
			this.chkTopik.Size = new System.Drawing.Size(152, 20);
			this.chkTopik.TabIndex = 1;
			this.chkTopik.Text = "トピックも検索する(&T)";
			// 
			// cmdFind
			// 
			this.cmdFind.Location = new System.Drawing.Point(448, 8);
			this.cmdFind.Name = "cmdFind";
			this.cmdFind.Size = new System.Drawing.Size(80, 20);
			this.cmdFind.TabIndex = 2;
			this.cmdFind.Text = "検索(&F)";
			this.cmdFind.Click += new System.EventHandler(this.cmdFind_Click);
			// 
			// cmdReflesh
			// 
			this.cmdReflesh.Enabled = false;
			this.cmdReflesh.Location = new System.Drawing.Point(360, 344);
			this.cmdReflesh.Name = "cmdReflesh";
			this.cmdReflesh.Size = new System.Drawing.Size(80, 20);
			this.cmdReflesh.TabIndex = 4;
			this.cmdReflesh.Text = "更新(&R)";
			this.cmdReflesh.Click += new System.EventHandler(this.cmdReflesh_Click);
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(448, 344);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(80, 20);
			this.cmdCancel.TabIndex = 5;
			this.cmdCancel.Text = "閉じる(&C)";
			// 
			// dlgList
			// 
			this.AcceptButton = this.cmdFind;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(536, 372);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.cmdCancel,
																		  this.cmdReflesh,
																		  this.cmdFind,
																		  this.chkTopik,
																		  this.txtFind,
																		  this.UpDown,
																		  this.label4,
																		  this.label3,
																		  this.label2,
																		  this.label1,
																		  this.lv});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "dlgList";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "チャンネル一覧";
			((System.ComponentModel.ISupportInitialize)(this.UpDown)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void cmdFind_Click(object sender, System.EventArgs e)
		{
			// This also runs when Enter is pressed, because cmdFind is the form's AcceptButton.
			IrcCommands.ListWordFilter(this);
		}

		/// <summary>
		/// サーバーに一覧を要求し直して閉じる。323 が届くと IrcCommands.List323 がキャッシュを
		/// 書き直し、新しい一覧を表示する。
		/// </summary>
		private void cmdReflesh_Click(object sender, System.EventArgs e)
		{
			// SockRef must be set by the caller. The form closes at once without waiting for the
			// server's reply.
			IrcCommands.SendDataToSock("list", SockRef);
			this.Close();
		}
	}
}
