using System.Linq;
using MadLevelManager;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game afresh on the engine stand-in, with the scenes that Player/ builds.
public abstract class Game
{
    protected const string Click = "sound click at (0, 0, 0), volume 1";

    protected Game()
    {
        Engine.Reset();
        Scenes.Register();
        MadLevel.activeConfiguration = MadLevelConfiguration.Load();
    }

    protected static T Find<T>() where T : Component
    {
        return (T)UnityEngine.Object.FindObjectOfType(typeof(T));
    }

    protected static GameObject Named(string name)
    {
        return Engine.objects.First(o => o.name == name);
    }

    // Loads the scene, runs its first frame, and forgets what that printed.
    protected static void Open(string scene)
    {
        Engine.Load(scene);
        Engine.Frame();
        Engine.printed.Clear();
    }

    protected static PopupWindow Play(string level)
    {
        MadLevel.LoadLevelByName(level);
        Engine.Frame();
        Engine.Frame();
        return Find<PopupWindow>();
    }
}
