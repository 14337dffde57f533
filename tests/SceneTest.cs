using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from an empty scene, as the engine's state is static.
public abstract class SceneTest
{
    protected SceneTest() => Engine.Reset();

    protected static void Frames(int count, params KeyCode[] keys)
    {
        Engine.SetKeys(keys);
        for (int i = 0; i < count; i++)
            Engine.Step(1 / 60f);
    }

    protected static void Near(Vector3 expected, object actual) => Assert.True(Vector3.Distance(expected, (Vector3)actual) < 1e-4f, $"expected {expected}, got {actual}");
}
