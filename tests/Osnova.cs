// The engine's state is global: tests run one at a time, each from a clean engine and with the game's static
// fields as a fresh launch has them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Osnova
{
	static Dictionary<FieldInfo, object> pocetne;

	protected Osnova()
	{
		Host.Reset();
		Host.Echo(false);
		if (pocetne == null)
		{
			pocetne = new Dictionary<FieldInfo, object>();
			foreach (Type t in typeof(Logo).Assembly.GetTypes())
				foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
					if (!f.IsLiteral && !f.IsInitOnly && !t.ContainsGenericParameters) pocetne[f] = Kopija(f.GetValue(null));
		}
		foreach (KeyValuePair<FieldInfo, object> p in pocetne) p.Key.SetValue(null, Kopija(p.Value));
	}

	static object Kopija(object v)
	{
		if (v is Array) return ((Array)v).Clone();
		if (v is IList) return Activator.CreateInstance(v.GetType(), v);
		return v;
	}
}
