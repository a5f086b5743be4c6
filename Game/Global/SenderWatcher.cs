using System.Collections.Generic;

namespace Global
{
	/// <summary>
	/// The codes of the requests sent and not yet answered.
	/// </summary>
	public class SenderWatcher
	{
		private static SenderWatcher _instance = new SenderWatcher();
		public static SenderWatcher instance
		{
			get { return _instance; }
		}

		private List<int> _waiting = new List<int>();

		public int sendCount
		{
			get { return _waiting.Count; }
		}

		public void OnSend(int code)
		{
			_waiting.Add(code);
		}

		public void OnReceive(int code)
		{
			_waiting.Remove(code);
		}

		public void Clear()
		{
			_waiting.Clear();
		}
	}
}
