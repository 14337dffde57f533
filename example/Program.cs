// Plays Unity's part: builds in code the scene a Unity scene would hold, then runs frames from typed input.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

// ground.layer is never set here, so it stays 0.
GameObject ground = new GameObject("Ground") { tag = "Walkable" };
ground.transform.position = new Vector3(0, -0.5f, 0);
ground.AddComponent<BoxCollider>().size = new Vector3(50, 1, 50);

GameObject target = new GameObject("Target");
target.transform.position = new Vector3(0, 1.6f, 3);

GameObject player = new GameObject("Player");
Animator animator = player.AddComponent<Animator>();
CharacterController character = player.AddComponent<CharacterController>();
// Because ground.layer stays 0, this mask is 1.
character.layerMask = 1 << ground.layer;
BoxCollider body = player.AddComponent<BoxCollider>();
// Engine.Step tests a pair of boxes only if one of them is a trigger, so this box is what lets the
// player hear of the wall and the door.
body.isTrigger = true;
body.center = new Vector3(0, 1, 0);
body.size = new Vector3(0.5f, 2, 0.5f);
player.AddComponent<WallJumpDetect>().charac = character;
HeadLookAt head = player.AddComponent<HeadLookAt>();
head.target = target.transform;
head.headWeight = 0.8f;
head.bodyWeight = 0.3f;

GameObject wall = new GameObject("Wall") { layer = LayerMask.NameToLayer("Wall") };
// The player's box overlaps this one while the player's x lies between 1.9 and 2.9, with y and z
// near 0. For example, "move 2 0 0" puts the player against it.
wall.transform.position = new Vector3(2.4f, 1, 0);
wall.AddComponent<BoxCollider>().size = new Vector3(0.5f, 2, 2);

GameObject door = new GameObject("Door");
door.transform.position = new Vector3(0, 1, 5);
Animator doorAnimator = door.AddComponent<Animator>();
door.AddComponent<Door>();
BoxCollider doorway = door.AddComponent<BoxCollider>();
doorway.isTrigger = true;
// This box overlaps the player's box while |x| < 1.25 and |z − 5| < 0.75, so "move 0 0 5" puts the
// player inside the doorway.
doorway.size = new Vector3(2, 2, 1);

// The game window starts with focus.
Engine.Focus(true);
string line;
while ((line = Console.ReadLine()) != null)
{
    // A blank line has no words, so words[0] throws and the catch reports the line.
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    int frames = 1;
    KeyCode[] keys = new KeyCode[0];
    try
    {
        if (words[0] == "scroll")
            Engine.SetScroll(Number(words[1]));
        else if (words[0] == "move")
            player.transform.position = new Vector3(Number(words[1]), Number(words[2]), Number(words[3]));
        else if (words[0] == "focus")
        {
            Engine.Focus(bool.Parse(words[1]));
            // Focus is delivered at once and runs no frame, though the state is still printed.
            frames = 0;
        }
        else
        {
            frames = int.Parse(words[0]);
            // Key names must match KeyCode members exactly. An unknown name throws
            // ArgumentException, and that line runs no frame.
            keys = words.Skip(1).Select(Enum.Parse<KeyCode>).ToArray();
        }
    }
    catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException || e is OverflowException)
    {
        Console.WriteLine($"can't read \"{line}\": {e.Message}");
        continue;
    }
    // Scroll and move lines leave keys empty, so their one frame also releases every held key.
    Engine.SetKeys(keys);
    for (int i = 0; i < frames; i++)
        Engine.Step(1 / 60f);
    Console.WriteLine("player: " + animator);
    Console.WriteLine("door: " + doorAnimator);
    Console.WriteLine($"wallClose={character.wallClose} isGrounded={character.isGrounded} cursor={Cursor.lockState}");
}

static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);
