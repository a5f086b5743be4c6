using System;
using System.Buffers.Binary;
using System.Collections.Concurrent;
using System.Net.Sockets;
using System.Threading;

namespace Global
{
	/// <summary>
	/// The TCP connection to the game's server. Each packet is a 4-byte big-endian length and then
	/// that many bytes; a thread queues the received packets for the main thread to take.
	/// </summary>
	public class SocketManager
	{
		private static SocketManager _instance = new SocketManager();
		public static SocketManager instance
		{
			get { return _instance; }
		}

		public Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
		private ConcurrentQueue<byte[]> _received = new ConcurrentQueue<byte[]>();

		/// <summary>
		/// Drops the old connection and its unread packets; false when the server cannot be reached.
		/// </summary>
		public bool Connect(string host, int port)
		{
			Close();
			Socket s = socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
			ConcurrentQueue<byte[]> received = _received = new ConcurrentQueue<byte[]>();
			try
			{
				s.Connect(host, port);
			}
			catch (SocketException)
			{
				return false;
			}
			new Thread(() => _Receive(s, received)) { IsBackground = true }.Start();
			return true;
		}

		/// <summary>
		/// Requests waiting for an answer are forgotten: it will not come on a new connection.
		/// </summary>
		public void Close()
		{
			socket.Close();
			SenderWatcher.instance.Clear();
		}

		/// <summary>
		/// Nothing is sent while unconnected; a failed send closes the connection.
		/// </summary>
		public void Send(byte[] body)
		{
			if (!socket.Connected)
			{
				return;
			}
			byte[] packet = new byte[4 + body.Length];
			BinaryPrimitives.WriteInt32BigEndian(packet, body.Length);
			body.CopyTo(packet, 4);
			try
			{
				socket.Send(packet);
			}
			catch (SocketException)
			{
				Close();
			}
		}

		public bool Receive(out byte[] body)
		{
			return _received.TryDequeue(out body);
		}

		private static void _Receive(Socket s, ConcurrentQueue<byte[]> received)
		{
			byte[] head = new byte[4];
			try
			{
				while (_Read(s, head))
				{
					byte[] body = new byte[BinaryPrimitives.ReadInt32BigEndian(head)];
					if (!_Read(s, body))
					{
						break;
					}
					received.Enqueue(body);
				}
			}
			catch (Exception e) when (e is SocketException || e is ObjectDisposedException)
			{
			}
			// The server's close (or ours) leaves the socket unconnected, so the engine reconnects.
			s.Close();
		}

		private static bool _Read(Socket s, byte[] buffer)
		{
			for (int n = 0, read; n < buffer.Length; n += read)
			{
				if ((read = s.Receive(buffer, n, buffer.Length - n, SocketFlags.None)) == 0)
				{
					return false;
				}
			}
			return true;
		}
	}
}
