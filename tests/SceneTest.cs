using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds scene objects as a scene file would (inactive, wired, then activated) and drives the game
/// through the engine stand-in: clicks and touches at world points, frames of time.
/// </summary>
public abstract class SceneTest
{
    protected AudioSource click, appreciation;
    protected ParticleSystem part;

    protected SceneTest()
    {
        NewScene();
    }

    // A new run of the game, with the sound and particle objects every scene holds.
    protected void NewScene()
    {
        Host.Reset();
        Sounds();
    }

    // Loads level as the game does; the new scene gets its sound objects.
    protected void Level(int level)
    {
        Application.LoadLevel(level);
        Host.Frame();
        Sounds();
    }

    void Sounds()
    {
        click = Active(Make("Sndclick")).AddComponent<AudioSource>();
        appreciation = Active(Make("AppSnd")).AddComponent<AudioSource>();
        part = Active(Make("myPart")).AddComponent<ParticleSystem>();
    }

    protected static GameObject Make(string name, float x = 0, float y = 0, GameObject parent = null)
    {
        GameObject g = new GameObject(name);
        g.SetActive(false);
        g.transform.parent = parent?.transform;
        g.transform.localPosition = new Vector3(x, y, 0);
        return g;
    }

    protected static GameObject Active(GameObject g)
    {
        g.SetActive(true);
        return g;
    }

    protected static Sprite[] Sprites(int count)
    {
        Sprite[] sprites = new Sprite[count];
        for (int i = 0; i < count; i++) sprites[i] = new Sprite { name = "sprite" + i };
        return sprites;
    }

    // A tk2d button of the scene: a click on it sends message (with value) to target.
    protected static GameObject Button(string name, float x, float y, GameObject target, string message, int value = 0, GameObject parent = null)
    {
        GameObject b = Make(name, x, y, parent);
        b.AddComponent<BoxCollider>();
        tk2dButton button = b.AddComponent<tk2dButton>();
        button.targetObject = target;
        button.messageName = message;
        button.messageValue = value;
        return b;
    }

    // Clicks a button in front of everything that sends message to target.
    protected static void Tap(GameObject target, string message, int value = 0)
    {
        GameObject b = Active(Button("button", 0, 0, target, message, value));
        b.transform.localPosition = new Vector3(0, 0, -9);
        Click(b);
        b.SetActive(false);
    }

    // A point reached through the screen lies within rounding of where it was aimed.
    protected static void AssertNear(Vector3 expected, Vector3 actual)
    {
        Assert.Equal(expected.x, actual.x, 4);
        Assert.Equal(expected.y, actual.y, 4);
        Assert.Equal(expected.z, actual.z, 4);
    }

    protected static Vector3 ScreenAt(float x, float y) => new Vector3(Screen.width / 2 + x * Screen.height / 10, Screen.height / 2 + y * Screen.height / 10, 0);

    protected static void Point(float x, float y) => Input.mousePosition = ScreenAt(x, y);

    protected static void Press(float x, float y)
    {
        Point(x, y);
        Input.mouseHeld = true;
        Host.Frame();
    }

    protected static void Release()
    {
        Input.mouseHeld = false;
        Host.Frame();
    }

    protected static void Click(GameObject g)
    {
        Press(g.transform.position.x, g.transform.position.y);
        Release();
    }

    protected static void Touch(float x, float y, TouchPhase phase)
    {
        Input.touches.Add(new Touch { position = ScreenAt(x, y), phase = phase });
        Host.Frame();
    }
}
