using UnityEngine;
using Xunit;

// The stand-in's world is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Builds objects as the game's scenes hold them; each test starts from an empty scene.</summary>
public abstract class Scene
{
    protected Scene() => Engine.Reset(Scenes.BuildOrder, 4);

    protected static T Add<T>(string name, string tag = "Untagged") where T : Component, new() =>
        new GameObject(name) { tag = tag }.AddComponent<T>();

    protected static void Collide(Component receiver, GameObject other) =>
        receiver.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(other));

    protected static void Enter(Component trigger, Collider2D other) => trigger.gameObject.SendMessage("OnTriggerEnter2D", other);

    protected static void Exit(Component trigger, Collider2D other) => trigger.gameObject.SendMessage("OnTriggerExit2D", other);

    protected static string ActiveScene => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;
}
