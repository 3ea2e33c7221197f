using UnityEngine;
using Xunit;

// The stand-in's world is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Builds objects as the game's scenes hold them; each test starts from an empty scene.</summary>
public abstract class Scene
{
    /// <summary>The build order that the scripts' scene names and indexes assume.</summary>
    public static readonly string[] BuildScenes =
    {
        "01-Menu", "Game", "02-Select", "Select", "Level1", "Level2", "Level3", "Level4", "Level5",
        "Level6", "Level7", "Level8", "Level9", "Level10",
    };

    protected Scene() => Engine.Reset(BuildScenes, 4);

    protected static T Add<T>(string name, string tag = "Untagged") where T : Component, new() =>
        new GameObject(name) { tag = tag }.AddComponent<T>();

    protected static void Collide(Component receiver, GameObject other) =>
        receiver.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(other));

    protected static void Enter(Component trigger, Component other) =>
        trigger.gameObject.SendMessage("OnTriggerEnter2D", other.gameObject.GetComponent<Collider2D>() ?? other.gameObject.AddComponent<Collider2D>());

    protected static void Exit(Component trigger, Component other) =>
        trigger.gameObject.SendMessage("OnTriggerExit2D", other.gameObject.GetComponent<Collider2D>());

    protected static string ActiveScene => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;
}
