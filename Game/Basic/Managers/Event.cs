/*
 * Holds one dispatched event: the object it came from, its name and an argument array, all set in
 * the constructor and exposed read-only.
 */
namespace Basic.Managers
{
	internal class Event
	{
		private object _context;
		private string _name;
		private object[] _data;

		public Event(object context, string name, object[] data)
		{
			this._context = context;
			this._name = name;
			this._data = data;
		}

		public object context
		{
			get
			{
				return _context;
			}
		}

		public string name
		{
			get
			{
				return _name;
			}
		}

		public object[] data
		{
			get
			{
				return _data;
			}
		}
	}
}
