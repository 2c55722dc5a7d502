// The engine's state is global: tests run one at a time, each from a clean engine.
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Osnova
{
	protected Osnova()
	{
		Host.Reset();
		Host.Echo(false);
	}
}
