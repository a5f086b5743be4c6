/*
 * The static methods forward to one shared instance. Listeners are kept per sender, then per name,
 * in the order they were added. Dispatch wraps its arguments in an Event and calls that list in
 * order. An exception from a listener is rethrown with its own stack, and the listeners after it
 * are not called.
 */
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Reflection;

namespace Basic.Managers
{
	/// <summary>
	/// Events by sender (context) and name. Dispatch calls, at once, every listener added for that
	/// sender and name, with the dispatched data as its arguments.
	/// </summary>
	public class EventManager
	{
		private static EventManager _instance = new EventManager();
		public static EventManager instance
		{
			get
			{
				return _instance;
			}
		}

		/// <summary>
		/// Senders are matched by identity, not by Equals, so two equal but distinct objects keep
		/// separate listeners.
		/// </summary>
		private Dictionary<object, Dictionary<string, List<EventReference>>> _listeners =
			new Dictionary<object, Dictionary<string, List<EventReference>>>(ReferenceEqualityComparer.Instance);

		public static void AddListener<T>(object context, string name, T listener, bool useWeakReference = false, bool isOnce = false) where T : Delegate
		{
			instance.AddEventListener<T>(context, name, listener, useWeakReference, isOnce);
		}

		public static void RemoveListener<T>(object context, string name, T listener) where T : Delegate
		{
			instance.RemoveEventListener<T>(context, name, listener);
		}

		public static void Dispatch(object context, string name, params object[] data)
		{
			instance.DispatchEvent(new Event(context, name, data));
		}

		public void AddEventListener<T>(object context, string name, T listener, bool useWeakReference = false, bool isOnce = false) where T : Delegate
		{
			Dictionary<string, List<EventReference>> byName;
			if (!_listeners.TryGetValue(context, out byName))
			{
				byName = new Dictionary<string, List<EventReference>>();
				_listeners.Add(context, byName);
			}
			List<EventReference> references;
			if (!byName.TryGetValue(name, out references))
			{
				references = new List<EventReference>();
				byName.Add(name, references);
			}
			// Nothing stops the same listener being added twice, and each copy is called on every
			// dispatch.
			references.Add(new EventReference(listener, useWeakReference, isOnce));
		}

		/// <summary>
		/// Removes the first listener equal to the given one (same target and method); an absent one
		/// changes nothing.
		/// </summary>
		public void RemoveEventListener<T>(object context, string name, T listener) where T : Delegate
		{
			List<EventReference> references = _Find(context, name);
			if (references != null)
			{
				int index = references.FindIndex(it => listener.Equals(it.listener));
				if (index >= 0)
				{
					references.RemoveAt(index);
				}
			}
		}

		private void DispatchEvent(Event e)
		{
			List<EventReference> references = _Find(e.context, e.name);
			if (references == null)
			{
				return;
			}
			// The copy means a listener added or removed while dispatching does not change who is
			// called in this round.
			foreach (EventReference reference in references.ToArray())
			{
				Delegate listener = reference.listener;
				// A collected weak listener or a once listener leaves the list.
				if (listener == null || reference.isOnce)
				{
					references.Remove(reference);
				}
				if (listener != null)
				{
					try
					{
						// The dispatched data become the arguments, so their count and types must
						// fit the listener. For example, Dispatch(ctx, "X") with no data suits a
						// listener that takes no parameters.
						listener.DynamicInvoke(e.data);
					}
					catch (TargetInvocationException ex)
					{
						// Rethrowing the inner exception shows the listener's own error instead of
						// the reflection wrapper.
						ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
					}
				}
			}
		}

		private List<EventReference> _Find(object context, string name)
		{
			Dictionary<string, List<EventReference>> byName;
			List<EventReference> references;
			if (_listeners.TryGetValue(context, out byName) && byName.TryGetValue(name, out references))
			{
				return references;
			}
			return null;
		}
	}
}
