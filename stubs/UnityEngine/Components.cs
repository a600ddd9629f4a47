// Plain stand-in for the Unity engine: the built-in components, with no physics beyond the host's plain
// rules, no sound and no drawing.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity { get; set; }
        public Vector2 position { get => transform.position; set => transform.position = value; }

        // Mass 1.
        public void AddForce(Vector2 force) =>
            velocity = new Vector2(velocity.x + force.x * Time.fixedDeltaTime, velocity.y + force.y * Time.fixedDeltaTime);
    }

    public class Collider2D : Component
    {
        public bool isTrigger { get; set; }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = new Vector2(1, 1);
    }

    public class Animator : Component
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out var value) && value;
    }

    public class SpriteRenderer : Component
    {
        public bool flipX { get; set; }
    }

    // A blank placeholder with a name.
    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class Camera : Component
    {
        public static Camera main => Host.ActiveObjects.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        // Screen units map one to one onto world units.
        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text { get; set; }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Takes effect at the end of the frame.
        public static void LoadScene(string sceneName) => Host.pendingScene = sceneName;
    }
}
