// Replacement for the wrapper of the Winsock ActiveX control (MSWINSCK.OCX), which cannot be had
// without COM. It does the control's work over System.Net.Sockets, with only the members that
// IRC_PLUS calls, and raises every event on the UI thread, one after another.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;

namespace AxMSWinsockLib
{
	public class DMSWinsockControlEvents_DataArrivalEvent
	{
		public int bytesTotal;
		public DMSWinsockControlEvents_DataArrivalEvent(int bytesTotal) { this.bytesTotal = bytesTotal; }
	}

	public class DMSWinsockControlEvents_ErrorEvent
	{
		public string description;
		public DMSWinsockControlEvents_ErrorEvent(string description) { this.description = description; }
	}

	public class DMSWinsockControlEvents_ConnectionRequestEvent
	{
		public int requestID;
		public DMSWinsockControlEvents_ConnectionRequestEvent(int requestID) { this.requestID = requestID; }
	}

	public class DMSWinsockControlEvents_SendProgressEvent
	{
		public int bytesSent;
		public int bytesRemaining;
		public DMSWinsockControlEvents_SendProgressEvent(int bytesSent, int bytesRemaining)
		{
			this.bytesSent = bytesSent;
			this.bytesRemaining = bytesRemaining;
		}
	}

	public delegate void DMSWinsockControlEvents_DataArrivalEventHandler(object sender, DMSWinsockControlEvents_DataArrivalEvent e);
	public delegate void DMSWinsockControlEvents_ErrorEventHandler(object sender, DMSWinsockControlEvents_ErrorEvent e);
	public delegate void DMSWinsockControlEvents_ConnectionRequestEventHandler(object sender, DMSWinsockControlEvents_ConnectionRequestEvent e);
	public delegate void DMSWinsockControlEvents_SendProgressEventHandler(object sender, DMSWinsockControlEvents_SendProgressEvent e);

	public class AxWinsock : Control, ISupportInitialize
	{
		public event EventHandler ConnectEvent;
		public event EventHandler CloseEvent;
		public event EventHandler SendComplete;
		public event DMSWinsockControlEvents_DataArrivalEventHandler DataArrival;
		public event DMSWinsockControlEvents_ErrorEventHandler Error;
		public event DMSWinsockControlEvents_ConnectionRequestEventHandler ConnectionRequest;
		public event DMSWinsockControlEvents_SendProgressEventHandler SendProgress;

		private readonly SynchronizationContext ui;
		private readonly object sync = new object();
		private readonly List<byte> received = new List<byte>();
		private readonly Dictionary<int, Socket> requests = new Dictionary<int, Socket>();
		private Socket socket;
		private TcpListener listener;
		private int session;	// a closed socket's late callbacks raise nothing
		private int nextRequest;

		public AxWinsock()
		{
			if (!(SynchronizationContext.Current is WindowsFormsSynchronizationContext))
				SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
			ui = SynchronizationContext.Current;
		}

		/// <summary>
		/// Only stored in this stub; on AxHost, OcxState carries the control's persisted settings
		/// and setting it loads them into the control.
		/// </summary>
		public AxHost.State OcxState { get; set; }
		public ContainerControl ContainingControl { get; set; }
		public string RemoteHost { get; private set; }
		public int LocalPort { get; set; }
		public string LocalHostName { get { return Dns.GetHostName(); } }

		// The local address of the connected socket (127.0.0.1 on a loopback connection).
		public string LocalIP { get { return ((IPEndPoint)socket.LocalEndPoint).Address.ToString(); } }

		public void BeginInit() { }
		public void EndInit() { }

		// Runs the handler on the UI thread, unless the socket it came from was closed meanwhile.
		private void Raise(int from, Action raise)
		{
			ui.Post(delegate
			{
				if (from == session)
					raise();
			}, null);
		}

		private void RaiseError(int from, Exception e)
		{
			Raise(from, delegate { if (Error != null) Error(this, new DMSWinsockControlEvents_ErrorEvent(e.Message)); });
		}

		public void Connect(string host, int port)
		{
			// Connect closes any earlier socket or listener first, where the control raises an
			// error if Connect is called while it is not closed.
			Close();
			RemoteHost = host;
			Socket s = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
			int from;
			lock (sync) { socket = s; from = session; }
			s.BeginConnect(host, port, delegate(IAsyncResult ar)
			{
				try
				{
					s.EndConnect(ar);
				}
				catch (Exception e)
				{
					RaiseError(from, e);
					return;
				}
				Raise(from, delegate { if (ConnectEvent != null) ConnectEvent(this, EventArgs.Empty); });
				Receive(s, from);
			}, null);
		}

		private void Receive(Socket s, int from)
		{
			byte[] buffer = new byte[8192];
			try
			{
				s.BeginReceive(buffer, 0, buffer.Length, SocketFlags.None, delegate(IAsyncResult ar)
				{
					int n;
					try
					{
						n = s.EndReceive(ar);
					}
					catch (Exception e)
					{
						RaiseError(from, e);
						return;
					}
					if (n == 0)
					{
						Raise(from, delegate { if (CloseEvent != null) CloseEvent(this, EventArgs.Empty); });
						return;
					}
					lock (sync)
					{
						if (from != session)
							return;
						received.AddRange(new ArraySegment<byte>(buffer, 0, n));
					}
					Raise(from, delegate { if (DataArrival != null) DataArrival(this, new DMSWinsockControlEvents_DataArrivalEvent(n)); });
					Receive(s, from);
				}, null);
			}
			catch (Exception e)
			{
				RaiseError(from, e);
			}
		}

		// Hands over the waiting bytes, at most maxLen, as a byte array (8209) or a string.
		public void GetData(ref object data, object type, object maxLen)
		{
			byte[] bytes;
			lock (sync)
			{
				int take = Math.Min(Convert.ToInt32(maxLen), received.Count);
				bytes = received.GetRange(0, take).ToArray();
				received.RemoveRange(0, take);
			}
			if (Convert.ToInt32(type) == 8209)
				data = bytes;
			else
				data = System.Text.Encoding.Default.GetString(bytes);
		}

		// Sends a string's bytes as they are (no line end is added) or a byte array.
		public void SendData(object data)
		{
			byte[] bytes = data as byte[];
			if (bytes == null)
				bytes = System.Text.Encoding.Default.GetBytes(Convert.ToString(data));
			Socket s = socket;
			int from = session;
			if (s == null || !s.Connected)
				throw new InvalidOperationException("Wrong protocol or connection state for the requested transaction or request");
			// This stub sends with a blocking call and then posts a single SendProgress with
			// nothing remaining, where the control's SendData returns at once and sends in the
			// background.
			s.Send(bytes);
			int sent = bytes.Length;
			Raise(from, delegate { if (SendProgress != null) SendProgress(this, new DMSWinsockControlEvents_SendProgressEvent(sent, 0)); });
			Raise(from, delegate { if (SendComplete != null) SendComplete(this, EventArgs.Empty); });
		}

		// Listens on LocalPort (0 picks a free port, and LocalPort then tells it).
		public void Listen()
		{
			Close();
			TcpListener l = new TcpListener(IPAddress.Any, LocalPort);
			l.Start();
			LocalPort = ((IPEndPoint)l.LocalEndpoint).Port;
			int from;
			lock (sync) { listener = l; from = session; }
			AcceptNext(l, from);
		}

		private void AcceptNext(TcpListener l, int from)
		{
			try
			{
				l.BeginAcceptSocket(delegate(IAsyncResult ar)
				{
					int id;
					try
					{
						Socket s = l.EndAcceptSocket(ar);
						lock (sync)
						{
							id = ++nextRequest;
							requests[id] = s;
						}
					}
					catch (Exception)
					{
						return;	// the listener was closed
					}
					Raise(from, delegate { if (ConnectionRequest != null) ConnectionRequest(this, new DMSWinsockControlEvents_ConnectionRequestEvent(id)); });
					AcceptNext(l, from);
				}, null);
			}
			catch (Exception)
			{
				// the listener was closed
			}
		}

		// Takes over a requested connection, also after the listener was closed.
		public void Accept(int requestID)
		{
			Socket s;
			int from;
			lock (sync)
			{
				if (!requests.TryGetValue(requestID, out s))
					throw new ArgumentException("requestID");
				requests.Remove(requestID);
				if (socket != null)
					socket.Close();
				session++;
				received.Clear();
				socket = s;
				from = session;
			}
			Receive(s, from);
		}

		public void Close()
		{
			lock (sync)
			{
				session++;
				received.Clear();
				if (socket != null)
					socket.Close();
				socket = null;
				if (listener != null)
					listener.Stop();
				listener = null;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				Close();
				lock (sync)
				{
					foreach (Socket s in requests.Values)
						s.Close();
					requests.Clear();
				}
			}
			base.Dispose(disposing);
		}
	}
}
