using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on a fresh engine, a fresh PlayerPrefs file, no server address and the same random numbers.</summary>
public abstract class EngineTest : IDisposable
{
	protected EngineTest()
	{
		Engine.Reset();
		UnityEngine.Random.InitState(7);
		PlayerPrefs.Use(Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".txt"));
		// Discard port: a request the test does not answer itself fails at once.
		WWW.ServerOverride = "http://127.0.0.1:9";
	}

	public virtual void Dispose() { Engine.Reset(); }
}
