using System;

namespace Basic.Managers
{
	internal class EventReference
	{
		private WeakReference _weakReference;
		private Delegate _listener;
		private bool _isOnce;
		// With a weak reference, the delegate's type and method, to make it again on its target.
		private Type _type;
		private System.Reflection.MethodInfo _method;
		
		public EventReference(Delegate listener, bool useWeakReference, bool isOnce)
		{
			// A weak reference to the listener's target, not to the delegate, which nothing else may
			// hold: the listener lives as long as its target, then listener returns null. A static
			// method has no target and is held as it is.
			if (useWeakReference && listener.Target != null)
			{
				_weakReference = new WeakReference(listener.Target);
				_type = listener.GetType();
				_method = listener.Method;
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
				{
					object target = _weakReference.Target;
					return target == null ? null : Delegate.CreateDelegate(_type, target, _method);
				}
				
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
