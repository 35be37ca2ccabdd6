// Stand-in for Unity's UnityEngine.MonoBehaviour (engine not available here): messages by reflection, Invoke timers and coroutines run by Engine's frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time, -1f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.AddInvoke(this, methodName, time, repeatRate); }
		public void CancelInvoke() { Engine._invokes.RemoveAll(i => ReferenceEquals(i.target, this)); }
		public void CancelInvoke(string methodName) { Engine._invokes.RemoveAll(i => ReferenceEquals(i.target, this) && i.method == methodName); }

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
		/// <summary>Runs the method named so as a coroutine.</summary>
		public Coroutine StartCoroutine(string methodName)
		{
			MethodInfo m = Messages.Find(GetType(), methodName, false);
			if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
			return Engine.StartCoroutine(this, (IEnumerator)m.Invoke(this, null));
		}
		public void StopAllCoroutines() { Engine.StopCoroutines(this); }
	}

	/// <summary>Finds and calls the engine's messages (Awake, Update, OnClick ...) by name, on public or private methods.</summary>
	static class Messages
	{
		static readonly Dictionary<(Type, string), MethodInfo[]> _cache = new Dictionary<(Type, string), MethodInfo[]>();

		static MethodInfo[] All(Type type, string name)
		{
			if (_cache.TryGetValue((type, name), out MethodInfo[] found)) return found;
			found = new MethodInfo[0];
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && found.Length == 0; t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(m => m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethod).ToArray();
			return _cache[(type, name)] = found;
		}

		internal static MethodInfo Find(Type type, string name, bool withArg)
		{
			MethodInfo[] all = All(type, name);
			return all.FirstOrDefault(m => m.GetParameters().Length == (withArg ? 1 : 0)) ?? all.FirstOrDefault();
		}

		/// <summary>Calls the method if the behaviour has it; a method returning IEnumerator runs as a coroutine.</summary>
		internal static bool Call(MonoBehaviour mb, string name, object arg = null)
		{
			MethodInfo m = Find(mb.GetType(), name, arg != null);
			if (m == null) return false;
			ParameterInfo[] ps = m.GetParameters();
			object[] args = null;
			if (ps.Length == 1)
				args = new[] { arg ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) };
			try
			{
				object r = m.Invoke(mb, args);
				// Every message whose method returns IEnumerator runs as a coroutine in this stub.
				// In Unity only some messages, Start among them, can be coroutines, and an Update
				// written that way is not run as one.
				if (r is IEnumerator e && mb._gameObject.activeInHierarchy) mb.StartCoroutine(e);
			}
			catch (TargetInvocationException ex)
			{
				Debug.LogException(ex.InnerException);
			}
			catch (ArgumentException)
			{
				Debug.LogError("Failed to call function " + name + " of class " + mb.GetType().Name + ": the parameter does not match");
			}
			return true;
		}

		internal static bool Send(GameObject go, string name, object arg)
		{
			bool any = false;
			foreach (MonoBehaviour mb in go._components.OfType<MonoBehaviour>().ToArray())
				if (!mb._destroyed) any |= Call(mb, name, arg);
			return any;
		}
	}
}
