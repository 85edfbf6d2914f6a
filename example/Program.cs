// The start: does the host's part. It builds the game's two scenes from objects in code, reads frames of
// input from standard input and prints, after each line, the active scene and each live object.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Game
{
    /// <summary>
    /// Show prints, in this order, each of these flags that the object's Animator holds true; a
    /// flag never set reads false and is left out.
    /// </summary>
    private static readonly string[] animatorBools = { "isMoving", "facingForward", "facingBack", "facingRight", "facingLeft" };

    /// <summary>
    /// Begin builds the title screen before any input is read, and each input line runs all its
    /// frames before one snapshot is printed; the loop ends when standard input does.
    /// </summary>
    public static void Main()
    {
        Begin();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Run(line);
            Console.Write(Show());
        }
    }

    // Registers both scenes' builders and loads the title screen.
    public static void Begin()
    {
        Engine.scenes["TitleScreen"] = TitleScreen;
        Engine.scenes["SampleScene"] = SampleScene;
        SceneManager.LoadScene("TitleScreen");
        // LoadScene only records the scene name, so this empty frame is what builds the title
        // screen; its scripts get Start on the next frame run.
        Engine.Frame(new KeyCode[0]);
    }

    // One line: the key names held, click=NAME on the first frame, and a number of frames.
    public static void Run(string line)
    {
        var keys = new List<KeyCode>();
        int frames = 1;
        string click = null;
        // Empty entries are dropped, so a blank line runs one frame with no keys held; "W D 11"
        // holds W and D for eleven frames.
        foreach (var word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
        {
            if (word.StartsWith("click="))
            {
                click = word.Substring("click=".Length);
            }
            else if (int.TryParse(word, out var count))
            {
                // Numbers are tried before key names because Enum.TryParse also accepts digits,
                // which would make "2" a key; a later number replaces an earlier one, and zero or
                // less runs no frame.
                frames = count;
            }
            else if (Enum.TryParse(word, out KeyCode key))
            {
                keys.Add(key);
            }
            else
            {
                Console.WriteLine("unknown word: " + word);
            }
        }
        for (int i = 0; i < frames; i++)
        {
            // The click runs on the first frame only, while the keys stay held on every frame; a
            // key held on the previous line's last frame does not count as newly pressed.
            Engine.Frame(keys, i == 0 && click != null ? () => Click(click) : null);
        }
    }

    // The title button runs its handler, as Unity's button wiring does; any other object gets OnMouseDown.
    private static void Click(string name)
    {
        // A name with no live object does nothing, since both calls are null-conditional.
        var target = GameObject.Find(name);
        var button = target?.GetComponent<TitleScreenButton>();
        if (button != null)
        {
            button.TitleScreen();
        }
        else
        {
            target?.SendMessage("OnMouseDown");
        }
    }

    /// <summary>
    /// Lists the scene name, then one line per live object in creation order with its position,
    /// sprite alpha, true Animator flags and each script's true bool fields; GetFields without
    /// flags sees only public fields, and invariant formatting keeps a dot as the decimal mark.
    /// </summary>
    public static string Show()
    {
        var text = new StringBuilder(Engine.scene + "\n");
        foreach (var obj in Engine.objects)
        {
            var at = obj.transform.position;
            text.Append(FormattableString.Invariant($"  {obj.name} {at.x:F2},{at.y:F2}"));
            var sprite = obj.GetComponent<SpriteRenderer>();
            if (sprite != null)
            {
                text.Append(FormattableString.Invariant($" a={sprite.color.a:F2}"));
            }
            var anim = obj.GetComponent<Animator>();
            foreach (var flag in animatorBools.Where(b => anim != null && anim.GetBool(b)))
            {
                text.Append(" " + flag);
            }
            foreach (var script in obj.GetComponents<MonoBehaviour>())
            {
                foreach (var field in script.GetType().GetFields().Where(f => f.FieldType == typeof(bool) && (bool)f.GetValue(script)))
                {
                    text.Append(" " + field.Name);
                }
            }
            text.Append('\n');
        }
        return text.ToString();
    }

    private static void TitleScreen()
    {
        Console.WriteLine("loaded TitleScreen");
        new GameObject("Button").AddComponent<TitleScreenButton>();
        // Here rather than in SampleScene, where key 1 is also the player's see-through key.
        new GameObject("OnClick").AddComponent<OnClick>();
    }

    /// <summary>
    /// Objects are created in the order Show lists them, and in the order the engine runs their
    /// scripts and pairs their colliders each frame.
    /// </summary>
    private static void SampleScene()
    {
        Console.WriteLine("loaded SampleScene");
        new GameObject("GameManager").AddComponent<ReferenceScript>();
        var player = Body("Player", 0f, 0f);
        // At the engine's fixed step of 0.02, a velocity of 5 moves 0.1 per frame.
        Serialize(player.AddComponent<PlayerScript>(), "moveSpeed", 5f);
        var hitBox = new GameObject("HitBox");
        hitBox.transform.position = new Vector3(0f, -0.6f, 0f);
        // Parenting keeps the world position, so HitBox stores an offset of -0.6 from the player
        // and follows it from then on.
        hitBox.transform.parent = player.transform;
        hitBox.AddComponent<CheckForHitBox>();
        var box = hitBox.AddComponent<Collider2D>();
        box.isTrigger = true;
        box.size = new Vector2(0.5f, 0.5f);
        // CharTwo gets no Rigidbody2D, Animator or Collider2D, so physics never moves it and it
        // touches nothing.
        var charTwo = Place("CharTwo", -2f, 0f);
        charTwo.AddComponent<SpriteRenderer>();
        var follower = charTwo.AddComponent<CharTwoScript>();
        Serialize(follower, "playerObj", player);
        Serialize(follower, "moveSpeed", 0.1f);
        var police = Enemy<EnemyScript>("Police", 3f, 0f);
        Enemy<InvisEnemyScript>("InvisMan", 0f, 3f);
        Enemy<SuperStrengthEnemyScript>("BuffPolice", 0f, -3f);
        Enemy<GunEnemyScript>("GunPolice", -3f, -3f);
        var wall = Place("Wall", 3f, 3f);
        wall.tag = "BreakableWall";
        wall.AddComponent<Collider2D>();
        var door = Place("Door", 6f, 0f);
        Serialize(door.AddComponent<openDoor>(), "key", police);
        door.AddComponent<Collider2D>();
    }

    private static GameObject Place(string name, float x, float y)
    {
        var obj = new GameObject(name);
        obj.transform.position = new Vector3(x, y, 0f);
        return obj;
    }

    // A moving character: body, sprite, animator and a solid box.
    private static GameObject Body(string name, float x, float y)
    {
        var obj = Place(name, x, y);
        obj.AddComponent<Rigidbody2D>();
        obj.AddComponent<SpriteRenderer>();
        obj.AddComponent<Animator>();
        obj.AddComponent<Collider2D>();
        return obj;
    }

    private static GameObject Enemy<T>(string name, float x, float y) where T : MonoBehaviour, new()
    {
        var obj = Body(name, x, y);
        obj.tag = "Enemy";
        Serialize(obj.AddComponent<T>(), "moveSpeed", 5f);
        return obj;
    }

    // Sets a [SerializeField] private field by name, as Unity's scene data does.
    private static void Serialize(MonoBehaviour script, string field, object value)
    {
        // The field must be a non-public instance field declared on the script's own type, and the
        // value must fit its type; otherwise GetField returns null or SetValue throws.
        script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(script, value);
    }
}
