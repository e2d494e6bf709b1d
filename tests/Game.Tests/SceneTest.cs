using System;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays on a fresh scene, built as the example builds it; the engine's statics are shared, so tests run one at a time.
public abstract class SceneTest : IDisposable
{
    protected readonly Scene scene;

    protected SceneTest()
    {
        // Each test gets its own data folder under the temp path, named by a new GUID.
        Environment.SetEnvironmentVariable("GAME_DATA_PATH", System.IO.Path.Combine(System.IO.Path.GetTempPath(), "merchant-tests-" + Guid.NewGuid()));
        scene = new Scene();
    }

    protected object Press(string press)
    {
        object result = scene.Press(press);
        // One frame after each press lets frame-driven updates land before the asserts.
        scene.RunFrame();
        return result;
    }

    public void Dispose()
    {
        scene.Dispose();
    }
}
