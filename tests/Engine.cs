using UnityEngine;
using Xunit;

// The engine stand-in is one static scene: tests run one after another, each on a cleared scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class EngineTest
{
    protected EngineTest()
    {
        Runner.Clear();
        Input.SetTouches();
    }

    protected static void Set(object target, string field, object value)
    {
        Scene.Set(target, field, value);
    }
}
