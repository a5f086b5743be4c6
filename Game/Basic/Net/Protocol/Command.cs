using System;

namespace Basic.Net.Protocol
{
	/// <summary>
	/// A protocol code with the type of its reply; a null type means the server sends no reply.
	/// </summary>
	public class Command
	{
		protected int _code;
		protected Type _resultType;
		protected string _desc;

		public int code
		{
			get { return _code; }
		}

		public Type resultType
		{
			get { return _resultType; }
		}
	}
}
