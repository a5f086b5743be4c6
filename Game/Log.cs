using System;

/// <summary>
/// The game's log. Errors also go to the handler given to InitErrorHandler; with isDebug off, only
/// the handler sees them.
/// </summary>
public static class Log
{
	public static bool isDebug = true;
	private static Action<string> _errorHandler;

	public static void InitErrorHandler(Action<string> handler)
	{
		_errorHandler = handler;
	}

	public static void Error(string text)
	{
		if (isDebug)
		{
			UnityEngine.Debug.LogError(text);
		}
		if (_errorHandler != null)
		{
			_errorHandler(text);
		}
	}

	public static void Debug(string text)
	{
		if (isDebug)
		{
			UnityEngine.Debug.Log(text);
		}
	}
}
