using System;

namespace Basic.Managers
{
	internal class EventReference
	{
		private WeakReference _weakReference;
		private Delegate _listener;
		private bool _isOnce;
		
		public EventReference(Delegate listener, bool useWeakReference, bool isOnce)
		{
			// A weak reference lets the listener be collected, after which listener returns null.
			if (useWeakReference)
			{
				_weakReference = new WeakReference(listener);
			}
			else
			{
				_listener = listener;
			}
			
			this._isOnce = isOnce;
		}
		
		/// <summary>
		/// The strong delegate wins if held; otherwise the weak target, which is null once
		/// collected.
		/// </summary>
		public Delegate listener
		{
			get
			{
				if (this._listener != null)
					return _listener;
				else if (_weakReference != null)
					return _weakReference.Target as Delegate;
				
				return null;
			}
		}
		
		public bool isOnce
		{
			get
			{
				return this._isOnce;
			}
		}
	}
}
