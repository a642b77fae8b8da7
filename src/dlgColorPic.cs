/*
 * Shows one color swatch button per entry of module.ColorArray and returns the clicked color
 * through module.SelColor. The constructor builds the designer controls first, so panel1 exists
 * before InitColor adds the swatches to it. Clicking a swatch stores its color, sets DialogResult
 * to OK and closes the form. Cancel or Escape leaves module.SelColor unchanged.
 */
namespace IRC_PLUS
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>
	/// 文字の色。送信できるのは module.ColorArray の１６色だけなので (IrcCommands.FontColorChange)
	/// その色を並べ、選んだ色を module.SelColor に入れて閉じる。置かれた Location に開く。
	/// </summary>
	public class dlgColorPic : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button cmdCancel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public dlgColorPic()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			InitColor();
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
			this.panel1 = new System.Windows.Forms.Panel();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Location = new System.Drawing.Point(4, 4);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(96, 96);
			this.panel1.TabIndex = 0;
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(12, 104);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(80, 20);
			this.cmdCancel.TabIndex = 1;
			this.cmdCancel.Text = "キャンセル(&C)";
			// 
			// dlgColorPic
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(104, 130);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.cmdCancel,
																		  this.panel1});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "dlgColorPic";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "文字の色";
			this.ResumeLayout(false);

		}
		#endregion

		//色見本を４×４に並べる
		private void InitColor()
		{
			for(int i = 0; i < module.ColorArray.Length; i++)
			{
				Button b = new Button();
				b.BackColor = module.ColorArray[i];
				b.FlatStyle = FlatStyle.Flat;
				// Swatches go four per row at a 24 px pitch, so index 6 is at column 2, row 1,
				// position (48, 24). The 22 px size leaves a 2 px gap, and 16 entries exactly fill
				// the 96×96 panel.
				b.Location = new Point((i % 4) * 24, (i / 4) * 24);
				b.Size = new Size(22, 22);
				b.TabIndex = i;
				b.Click += new System.EventHandler(this.Color_Click);
				panel1.Controls.Add(b);
			}
		}

		private void Color_Click(object sender, System.EventArgs e)
		{
			// The sender is the clicked swatch, and its BackColor is the chosen ColorArray entry.
			module.SelColor = (sender as Button).BackColor;
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}
}
