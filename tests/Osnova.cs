// The engine's state is global: tests run one at a time, each from a clean engine and with the game's static
// fields as a fresh launch has them.
using System;
using System.Reflection;
using System.Reflection.Emit;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Osnova
{
	protected Osnova()
	{
		Host.Reset();
		Host.Echo(false);
		foreach (Type t in typeof(Logo).Assembly.GetTypes())
		{
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, null);
			if (t.TypeInitializer != null) PonovoInicijalizuj(t);
		}
	}

	// Invoking TypeInitializer does not run a type initializer again once it has run, so it is called from emitted code.
	static void PonovoInicijalizuj(Type t)
	{
		DynamicMethod m = new DynamicMethod("Inicijalizuj" + t.Name, null, Type.EmptyTypes, t.Module, true);
		ILGenerator il = m.GetILGenerator();
		il.Emit(OpCodes.Call, t.TypeInitializer);
		il.Emit(OpCodes.Ret);
		m.Invoke(null, null);
	}
}
