using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text;
using Basic.Net.Protocol;
using Global;
using JsonFx.Json;

namespace Basic.Managers
{
	/// <summary>
	/// Requests to the server and listeners of its replies and pushes, by protocol code. A packet is
	/// the code, the error code (0 in requests) and the message as JSON (empty for none). Dispatch,
	/// run by the engine each frame, decodes each received message to the type of each listener's
	/// PtAction and calls the listener with (errCode, data).
	/// </summary>
	public class ProtocolManager
	{
		private static ProtocolManager _instance = new ProtocolManager();
		public static ProtocolManager instance
		{
			get { return _instance; }
		}

		private Dictionary<int, List<Delegate>> _listeners = new Dictionary<int, List<Delegate>>();
		private Dictionary<int, Command> _commands = new Dictionary<int, Command>();
		private Action<int> _onSend;
		private Action<int, int> _onReceive;
		private int _pkgIndex;

		public static void AddListener<T>(int code, T handler) where T : Delegate
		{
			instance.AddProtocolListener<T>(code, handler);
		}

		public static void RemoveListener<T>(int code, T handler) where T : Delegate
		{
			instance.RemoveProtocolListener<T>(code, handler);
		}

		public static void Send(int code, object up = null)
		{
			instance.SendMessage(code, up);
		}

		/// <summary>
		/// Adds a listener of the code; one already there (same target and method) is not added twice.
		/// </summary>
		public void AddProtocolListener<T>(int code, T handler) where T : Delegate
		{
			List<Delegate> handlers;
			if (!_listeners.TryGetValue(code, out handlers))
			{
				handlers = new List<Delegate>();
				_listeners.Add(code, handlers);
			}
			if (!handlers.Contains(handler))
			{
				handlers.Add(handler);
			}
		}

		/// <summary>
		/// Removes a listener equal to the given one (same target and method); an absent one changes
		/// nothing.
		/// </summary>
		public void RemoveProtocolListener<T>(int code, T handler) where T : Delegate
		{
			List<Delegate> handlers;
			if (_listeners.TryGetValue(code, out handlers))
			{
				handlers.Remove(handler);
			}
		}

		/// <summary>
		/// A request waits for its answer (SenderWatcher) unless its command has no result type.
		/// </summary>
		public void SendMessage(int code, object up)
		{
			byte[] json = up == null ? new byte[0] : Encoding.UTF8.GetBytes(JsonWriter.Serialize(up));
			byte[] body = new byte[8 + json.Length];
			BinaryPrimitives.WriteInt32BigEndian(body, code);
			json.CopyTo(body, 8);
			SocketManager.instance.Send(body);
			Command command;
			if (!_commands.TryGetValue(code, out command) || command.resultType != null)
			{
				SenderWatcher.instance.OnSend(code);
			}
			if (_onSend != null)
			{
				_onSend(code);
			}
		}

		public void RegistSendHandler(Action<int> onSend)
		{
			_onSend = onSend;
		}

		/// <summary>
		/// The handler gets the code and the running number of each received packet.
		/// </summary>
		public void RegistReceiveHandler(Action<int, int> onReceive)
		{
			_onReceive = onReceive;
		}

		public void AddCommand(Command cmd)
		{
			_commands[cmd.code] = cmd;
		}

		/// <summary>
		/// Hands every received packet to the listeners of its code. On success an array message is
		/// never null: an empty message gives an empty array.
		/// </summary>
		public void Dispatch()
		{
			byte[] body;
			while (SocketManager.instance.Receive(out body))
			{
				int code = BinaryPrimitives.ReadInt32BigEndian(body);
				int errCode = BinaryPrimitives.ReadInt32BigEndian(body.AsSpan(4));
				string json = Encoding.UTF8.GetString(body, 8, body.Length - 8);
				SenderWatcher.instance.OnReceive(code);
				_pkgIndex++;
				if (_onReceive != null)
				{
					_onReceive(code, _pkgIndex);
				}
				List<Delegate> handlers;
				if (!_listeners.TryGetValue(code, out handlers))
				{
					continue;
				}
				foreach (Delegate handler in handlers.ToArray())
				{
					Type type = handler.GetType().GetGenericArguments()[0];
					object data = json.Length == 0 ? null : JsonReader.Deserialize(json, 0, type);
					if (data == null && errCode == 0 && type.IsArray)
					{
						data = Array.CreateInstance(type.GetElementType(), 0);
					}
					try
					{
						handler.DynamicInvoke(errCode, data);
					}
					catch (TargetInvocationException e)
					{
						ExceptionDispatchInfo.Capture(e.InnerException).Throw();
					}
				}
			}
		}
	}
}
