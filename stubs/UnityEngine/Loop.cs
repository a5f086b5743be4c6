// Stand-in for Unity's player loop: the live objects, their messages (Awake, OnEnable, Start,
// Update, OnDisable, OnDestroy), coroutines, invokes and deferred destroys, stepped one frame at a
// time by Frame().
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Loop
    {
        private static readonly List<GameObject> _roots = new List<GameObject>();
        private static readonly List<Coroutine> _coroutines = new List<Coroutine>();
        private static readonly List<Invocation> _invokes = new List<Invocation>();
        private static readonly List<Object> _destroyQueue = new List<Object>();
        private static readonly Dictionary<(Type, string), MethodInfo> _messages = new Dictionary<(Type, string), MethodInfo>();

        private class Invocation
        {
            public MonoBehaviour owner;
            public string method;
            public float time;
        }

        /// <summary>Set by Application.Quit; the player stops when it sees it.</summary>
        public static bool quitRequested;

        /// <summary>Runs one frame: Start, Update, coroutines, invokes, then the destroys of the frame.</summary>
        public static void Frame()
        {
            Time.Advance();
            List<MonoBehaviour> behaviours = _Behaviours();
            foreach (MonoBehaviour b in behaviours)
            {
                if (!b._started && b._enabledCalled && !b._destroyed)
                {
                    b._started = true;
                    object result = _Send(b, "Start");
                    if (result is IEnumerator routine)
                    {
                        StartCoroutine(b, routine, null);
                    }
                }
            }
            foreach (MonoBehaviour b in behaviours)
            {
                if (b._started && b._enabledCalled && !b._destroyed)
                {
                    _Send(b, "Update");
                }
            }
            _StepCoroutines();
            _StepInvokes();
            _ProcessDestroys();
        }

        public static IEnumerable<GameObject> Roots()
        {
            return new List<GameObject>(_roots);
        }

        /// <summary>Drops every object and pending work, as loading an empty scene would.</summary>
        public static void Reset()
        {
            foreach (GameObject root in new List<GameObject>(_roots))
            {
                DestroyNow(root);
            }
            _roots.Clear();
            _coroutines.Clear();
            _invokes.Clear();
            _destroyQueue.Clear();
            quitRequested = false;
        }

        internal static void AddRoot(GameObject go)
        {
            if (!_roots.Contains(go))
            {
                _roots.Add(go);
            }
        }

        internal static void RemoveRoot(GameObject go)
        {
            _roots.Remove(go);
        }

        /// <summary>
        /// Brings every component under go in line with its active and enabled state: Awake on the
        /// first activation, then OnEnable or OnDisable where the state changed.
        /// </summary>
        internal static void Refresh(GameObject go)
        {
            if (!go._live || go._destroyed)
            {
                return;
            }
            bool active = go.activeInHierarchy;
            foreach (Component c in go._components.ToArray())
            {
                if (c._destroyed)
                {
                    continue;
                }
                if (active && !c._awoken)
                {
                    c._awoken = true;
                    _Send(c, "Awake");
                }
                bool should = c.ShouldBeEnabled();
                if (should != c._enabledCalled)
                {
                    c._enabledCalled = should;
                    if (!active)
                    {
                        // Deactivating the object stops its coroutines; disabling a behaviour does not.
                        _StopCoroutinesOf(c);
                    }
                    _Send(c, should ? "OnEnable" : "OnDisable");
                }
            }
            foreach (Transform child in go.transform._children.ToArray())
            {
                Refresh(child.gameObject);
            }
        }

        internal static void QueueDestroy(Object obj)
        {
            if (!_destroyQueue.Contains(obj))
            {
                _destroyQueue.Add(obj);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj._destroyed)
            {
                return;
            }
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform._children.ToArray())
                {
                    DestroyNow(child.gameObject);
                }
                foreach (Component c in go._components.ToArray())
                {
                    _DestroyComponent(c);
                }
                if (go.transform.parent != null)
                {
                    go.transform.parent._children.Remove(go.transform);
                }
                _roots.Remove(go);
                go._destroyed = true;
            }
            else if (obj is Component c)
            {
                _DestroyComponent(c);
                c.gameObject._components.Remove(c);
            }
            else
            {
                obj._destroyed = true;
            }
        }

        private static void _DestroyComponent(Component c)
        {
            if (c._destroyed)
            {
                return;
            }
            if (c._enabledCalled)
            {
                c._enabledCalled = false;
                _Send(c, "OnDisable");
            }
            _StopCoroutinesOf(c);
            _invokes.RemoveAll(i => i.owner == (object)c);
            c._destroyed = true;
            if (c._awoken)
            {
                _Send(c, "OnDestroy");
            }
        }

        private static void _ProcessDestroys()
        {
            while (_destroyQueue.Count > 0)
            {
                Object obj = _destroyQueue[0];
                _destroyQueue.RemoveAt(0);
                DestroyNow(obj);
            }
        }

        private static List<MonoBehaviour> _Behaviours()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject root in _roots.ToArray())
            {
                list.AddRange(root.GetComponentsInChildren<MonoBehaviour>(false));
            }
            return list;
        }

        /// <summary>Calls a message method by name, if the component's class declares one.</summary>
        private static object _Send(Component c, string message)
        {
            Type type = c.GetType();
            if (!_messages.TryGetValue((type, message), out MethodInfo method))
            {
                for (Type t = type; t != null && method == null; t = t.BaseType)
                {
                    method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                }
                _messages[(type, message)] = method;
            }
            return method == null ? null : Call(() => method.Invoke(c, null));
        }

        /// <summary>As Unity does, an exception in a message, coroutine or invoke is logged and the frame goes on.</summary>
        internal static object Call(Func<object> call)
        {
            try
            {
                return call();
            }
            catch (Exception e)
            {
                Debug.LogError(e is TargetInvocationException && e.InnerException != null ? e.InnerException : e);
                return null;
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
        {
            Coroutine co = new Coroutine(owner, routine, name);
            // Unity runs a new coroutine at once, up to its first yield.
            _Step(co);
            if (!co.finished)
            {
                _coroutines.Add(co);
            }
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour owner, string name)
        {
            foreach (Coroutine co in _coroutines)
            {
                if (co.owner == (object)owner && (name == null || co.methodName == name))
                {
                    co.stopped = true;
                }
            }
        }

        private static void _StopCoroutinesOf(Component c)
        {
            if (c is MonoBehaviour mb)
            {
                StopCoroutines(mb, null);
            }
        }

        private static void _StepCoroutines()
        {
            foreach (Coroutine co in _coroutines.ToArray())
            {
                if (!co.stopped && _Ready(co.waitFor))
                {
                    _Step(co);
                }
            }
            _coroutines.RemoveAll(co => co.finished || co.stopped);
        }

        private static bool _Ready(object wait)
        {
            if (wait is WaitForSeconds seconds)
            {
                return Time.time >= seconds.until;
            }
            if (wait is Coroutine other)
            {
                return other.finished || other.stopped;
            }
            return true;
        }

        /// <summary>Runs the coroutine to its next yield; a yielded IEnumerator runs nested.</summary>
        private static void _Step(Coroutine co)
        {
            while (co.stack.Count > 0)
            {
                IEnumerator top = co.stack.Peek();
                if (!(bool)(Call(() => top.MoveNext()) ?? false))
                {
                    co.stack.Pop();
                    continue;
                }
                object current = top.Current;
                if (current is IEnumerator nested)
                {
                    co.stack.Push(nested);
                    continue;
                }
                if (current is WaitForSeconds seconds)
                {
                    seconds.until = Time.time + seconds.seconds;
                }
                co.waitFor = current;
                return;
            }
            co.finished = true;
        }

        internal static void Invoke(MonoBehaviour owner, string method, float time)
        {
            _invokes.Add(new Invocation { owner = owner, method = method, time = Time.time + time });
        }

        internal static bool IsInvoking(MonoBehaviour owner, string method)
        {
            return _invokes.Exists(i => i.owner == (object)owner && i.method == method);
        }

        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            _invokes.RemoveAll(i => i.owner == (object)owner && i.method == method);
        }

        private static void _StepInvokes()
        {
            foreach (Invocation i in _invokes.ToArray())
            {
                if (Time.time >= i.time && _invokes.Remove(i) && !i.owner._destroyed)
                {
                    Call(() => i.owner.GetType().GetMethod(i.method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(i.owner, null));
                }
            }
        }
    }
}
