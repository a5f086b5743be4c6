using System;
using UnityEngine;

namespace Basic.Managers
{
	/// <summary>
	/// The server's clock: the unix time of the last sync (the ping reply) moved on by the time since.
	/// Before any sync it is this machine's clock.
	/// </summary>
	public class TimeManager
	{
		private static TimeManager _instance = new TimeManager();
		public static TimeManager instance
		{
			get { return _instance; }
		}

		private long _systemTime = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
		private float _syncTime = Time.realtimeSinceStartup;

		public void SetSystemTime(long unixtime)
		{
			_systemTime = unixtime;
			_syncTime = Time.realtimeSinceStartup;
		}

		/// <summary>
		/// Seconds from the given server time to now.
		/// </summary>
		public long GetTimeInterval(int sinceUnixTime)
		{
			return _systemTime + (long)(Time.realtimeSinceStartup - _syncTime) - sinceUnixTime;
		}

		/// <summary>
		/// The server's local time now.
		/// </summary>
		public DateTime GetNowTime()
		{
			return DateTimeOffset.FromUnixTimeSeconds(GetTimeInterval(0)).LocalDateTime;
		}

		/// <summary>
		/// A span of seconds as hh:mm:ss.
		/// </summary>
		public string ChangeTimeToString(int seconds)
		{
			return TimeSpan.FromSeconds(seconds).ToString(@"hh\:mm\:ss");
		}
	}
}
