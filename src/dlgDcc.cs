/*
 * Runs one DCC file transfer in a dialog: Mode 0 receives and any other value sends. To receive,
 * OK connects to the peer's port and numeric address taken from the labels and creates the target
 * file. DataArrival then writes each block and replies with the file's current length as four
 * big-endian bytes. To send, OK opens the file, listens, and posts a CTCP offer through SockRef.
 * Accepting the connection sends the first chunk, and each later acknowledgement triggers the
 * next. The handlers share fs, FileSize, SentByte and the progress bar, and closing the socket or
 * the form closes the file.
 */
namespace IRC_PLUS
{
	using AxMSWinsockLib;
	using System;
	using System.ComponentModel;
	using System.IO;
	using System.Net;
	using System.Windows.Forms;
	
	public partial class dlgDcc : Form
	{
		private Button cmdCancel;
		private PictureBox pictureBox1;
		public Label label1;
		private Button cmdFile;
		public Label label2;
		public Label label3;
		public ProgressBar pb;
		public TextBox txtFile;
		public Label label4;
		public Label label5;
		private FileStream fs;
		private Button cmdOk;
		public AxWinsock SockRef;
		/// <summary>
		/// 0 selects receiving in cmdOk_Click and Dcctcp_DataArrival, and any other value selects
		/// sending; dlgDcc_Load changes the labels only for 1.
		/// </summary>
		public byte Mode;
		private AxWinsock DccTcp;
		private CheckBox chkClose;
		private Label label6;
		/// <summary>
		/// FileSize is the expected total in bytes. SentByte counts the bytes moved in either
		/// direction and feeds only the status label.
		/// </summary>
		private long FileSize;
		private long SentByte;
		private Container components;
		
		public dlgDcc()
		{
			InitializeComponent();
			Init();
		}

		protected override void Dispose(bool disposing) 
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

		private void cmdFile_Click(object sender, EventArgs e)
		{
			SaveFileDialog fl = module.frmMainRef.SfileDlg;
			// The text of label2 is offered as the default file name.
			fl.FileName = label2.Text;
			fl.ShowDialog(this);
			txtFile.Text = fl.FileName;
        }

		private void Init()
		{
			System.Text.StringBuilder rt = new System.Text.StringBuilder(256);
			// When the key is missing, a default of False is written and Init runs again to read
			// it back; when it cannot be written, the box stays unchecked.
			module.GetPrivateProfileString("Dcc", "CloseWindow", "", rt, (uint)rt.Capacity, module.iniPath);
			if (rt.Length == 0)
			{
				if (module.WritePrivateProfileString("Dcc", "CloseWindow", false.ToString(), module.iniPath) != 0)
					Init();
			}
			else
			{
				chkClose.Checked = Convert.ToBoolean(rt.ToString());
				SentByte = 0L;
			}
		}

		private void cmdOk_Click(object sender, EventArgs e)
		{
			try
			{
				if (Mode == 0)
				{ // 受信
					// label3, label4 and label5 hold the size, port and numeric address from the
					// offer; GetNetIp converts that number before IPAddress is built.
					FileSize = Convert.ToInt64(label3.Text);
					int port = Convert.ToInt32(label4.Text);
					long loIp = Convert.ToInt64(label5.Text);
                    IPAddress reIp = new IPAddress(IrcCommands.GetNetIp(loIp));
					if (DccTcp != null)
					{
						DccTcp.Close();
					}
					// 逆引きのできないアドレスにもつなぐ
					DccTcp.Connect(reIp.ToString(), port);
                    // The progress bar takes an int, so a size beyond Int32.MaxValue throws here
                    // and the catch shows the error.
                    pb.Maximum = Convert.ToInt32(FileSize);
                    // An existing file at the chosen path is deleted, so the received bytes start
                    // an empty file.
                    FileInfo nfile = new FileInfo(txtFile.Text);
                    if (nfile.Exists)
                    {
                        nfile.Delete();
                    }
                    fs = nfile.Create();
				}
				else
				{ // 送信
					FileInfo file = new FileInfo(txtFile.Text);
					string fileName = file.Name;
					FileSize = file.Length;
					fs = file.OpenRead();
					IPAddress loIp = IPAddress.Parse(SockRef.LocalIP);
					// The local address is turned into the numeric form that the offer carries.
					long loAdr = IrcCommands.GetLongIp(loIp.Address);
					pb.Maximum = Convert.ToInt32(FileSize);
					// Listen must come before the message is built, because the message reads
					// DccTcp.LocalPort.
					DccTcp.Listen();
					// The CTCP message is wrapped in \x01 characters and carries the file name (its
					// spaces as '_', since the words are split on spaces), the local IP as a number,
					// the listening port and the size, in that order.
					string Text = "privmsg " + label2.Text +  " :" + (char)1 + "dcc send " + fileName.Replace(' ', '_') + " " + loAdr.ToString() + " " + DccTcp.LocalPort.ToString() + " " + FileSize.ToString() + (char)1;
					IrcCommands.SendDataToSock(Text, SockRef);
					// OK is disabled so that a second offer cannot be sent while the dialog waits.
					cmdOk.Enabled = false;
					label1.Text += "\r\n接続要求待ち・・・";
				}
			}
			catch (Exception ex)
			{
				IrcCommands.MessBoxErrorShow(ex.Message);
			}
		}

		private void cmdCancel_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void Dcctcp_CloseEvent(object sender, EventArgs e)
		{
			pb.Value = pb.Maximum;
			cmdOk.Enabled = false;
			label1.Text = "送受信が完了しました";
			if (fs != null)
			{
				fs.Close();
			}
			if (chkClose.Checked)
			{
				Close();
			}
		}

		private void Dcctcp_ConnectEvent(object sender, EventArgs e)
		{
		}

		private void SendDataTo()
		{
			// Chunks are at most 1024 bytes. For FileSize 2500 the chunks are 1024, 1024, then
			// 2500 - 2048 = 452.
			long sendSize = 1024L;
			long BufPos = fs.Position;
			if (FileSize - BufPos <= sendSize)
			{
				sendSize = FileSize - fs.Position;
			}

			byte[] Buf = new byte[sendSize];
			// Progress and the counter advance by the chunk size before the read.
			pb.Value += Convert.ToInt32(sendSize);
			SentByte += sendSize;
			label6.Text = SentByte.ToString() + "/" + FileSize.ToString() + " 送信中";
			fs.Read(Buf, 0, Buf.Length);
			DccTcp.SendData(Buf);
		}

		private void Dcctcp_ConnectionRequest(object sender, DMSWinsockControlEvents_ConnectionRequestEvent e)
		{
			// The listening socket is closed first so that the same control can accept the
			// incoming request.
			DccTcp.Close();
			DccTcp.Accept(e.requestID);
			label1.Text += "\r\n接続要求を受け入れました";
			SendDataTo();
		}

		private void Dcctcp_DataArrival(object sender, DMSWinsockControlEvents_DataArrivalEvent e)
		{
			AxWinsock tcp = sender as AxWinsock;
			object Buf = new object();
			tcp.GetData(ref Buf, 8209, e.bytesTotal);
			byte[] newData = Buf as byte[];
			if (Mode == 0)
			{
				SentByte += e.bytesTotal;
				label6.Text = SentByte.ToString() + "/" + FileSize.ToString() + " 受信中";
				pb.Value += e.bytesTotal;
				fs.Write(newData, 0, newData.Length);
				
				// The acknowledgement is the written length as eight hex digits, split into four
				// bytes. For a length of 1500 the digits are "000005dc", which gives the bytes 00
				// 00 05 DC.
				string w32 = fs.Length.ToString("x");
				w32 = w32.PadLeft(8, '0');
                
				byte[] snd = new byte[4];

				for (int i = 0; i < 4; i++)
				{
					snd[i] = Convert.ToByte(w32.Substring(0, 2), 16);
					w32 = w32.Substring(2);
                }
                tcp.SendData(snd);
			}
			else
			{
				// In send mode each arriving acknowledgement triggers the next chunk, so the
				// transfer is paced by the receiver. The acknowledgement of the whole file ends it.
				if (newData.Length >= 4 && (uint)IPAddress.NetworkToHostOrder(BitConverter.ToInt32(newData, newData.Length - 4)) == FileSize)
				{
					// The close handler is called directly, so the progress bar, status text and
					// file are finished here.
					DccTcp.Close();
					Dcctcp_CloseEvent(DccTcp, EventArgs.Empty);
				}
				else
				{
					SendDataTo();
				}
			}
        }

		private void Dcctcp_Error(object sender, DMSWinsockControlEvents_ErrorEvent e)
		{
			// Errorが発生した時
			label1.Text = "エラー :" + e.description;
		}

		private void Dcctcp_SendComplete(object sender, EventArgs e)
		{
		}

		private void Dcctcp_SendProgress(object sender, DMSWinsockControlEvents_SendProgressEvent e)
		{
		}

		private void txtFile_TextChanged(object sender, EventArgs e)
		{
			// OK is enabled only while a path has been entered.
			if (txtFile.Text == "")
			{
				cmdOk.Enabled = false;
			}
			else
			{
				cmdOk.Enabled = true;
			}
        }

		private void dlgDcc_Load(object sender, EventArgs e)
		{
			// In send mode the file choice is fixed, so the chooser is disabled and label1 names
			// the recipient.
			if (Mode == 1)
			{
				label1.Text = label2.Text + " へ以下のファイルを送信します";
				cmdFile.Enabled = false;
            }
        }

		private void dlgDcc_Closing(object sender, CancelEventArgs e)
		{
			// Closing the form releases both the socket and the file, whatever state the transfer
			// is in.
			if (DccTcp != null)
			{
				DccTcp.Close();
			}
			if (fs != null)
			{
				fs.Close();
			}
        }

		private void chkClose_CheckedChanged(object sender, EventArgs e)
		{
			// The checkbox state is saved to the same ini key that Init reads.
			module.WritePrivateProfileString("Dcc", "CloseWindow",
			chkClose.Checked.ToString(), module.iniPath);
		}
    }
}
