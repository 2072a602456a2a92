// Plays the engine's part for one stage in the stand-in (stubs/): builds the objects the stage's
// scene would hold from blank placeholders, plays frames, delivers the triggers the scene's
// colliders would, and prints what the game's scripts did.
using System;
using System.Collections.Generic;
using UnityEngine;

// Names the active scene "stage1"; the loop below runs only while that name holds, so a script's
// LoadLevel ends the run at the end of that frame.
Engine.Reset("stage1");
Console.OutputEncoding = System.Text.Encoding.UTF8;

// The MainCamera tag is what Camera.main looks for, and cameraFade sits on this same object.
var camera = new GameObject("Main Camera") { tag = "MainCamera" };
camera.AddComponent<Camera>();
camera.AddComponent<AudioSource>().clip = new AudioClip { name = "music" };
var fade = camera.AddComponent<cameraFade>();

var start = new GameObject("startPoint");
var player = new GameObject("player") { tag = "Player" };
player.AddComponent<CharacterController>();
player.AddComponent<Renderer>();
player.AddComponent<AudioSource>();
player.AddComponent<Animator>();
player.AddComponent<playerControls>();
player.AddComponent<playerconfig>().startPoint = start.transform;

// Builds a stage object at x on the floor, with the Collider and Renderer that the trigger
// handlers read; the loop below treats it as touched once the player comes within 0.5 on x.
GameObject Place(string name, string tag, float x)
{
    var o = new GameObject(name) { tag = tag };
    o.transform.position = new Vector3(x, 0, 0);
    o.AddComponent<Collider>();
    o.AddComponent<Renderer>();
    return o;
}
var things = new List<GameObject> { Place("coin", "jiongbi", 3), Place("save", "savepoint", 6) };
var goal = Place("goal", "Untagged", 12);
var over = goal.AddComponent<stageOver>();
over.claerUI = new GameObject("clear");
over.stageID = 1;
over.N = 2;
things.Add(goal);

var clock = new GameObject("timer");
clock.AddComponent<GUIText>();
clock.AddComponent<timer>().timeR = 30;

var seen = new Dictionary<string, string>();
// Prints a value only when its text differs from the last one printed under the same label, so
// each line marks a change; a null value prints as empty text.
void Watch(string what, object value)
{
    if (seen.TryGetValue(what, out var last) && last == "" + value) return;
    seen[what] = "" + value;
    Console.WriteLine($"{Time.time,6:F2}s  {what}: {value}");
}

Input.SetAxis("Horizontal", 1);
// At most 3600 frames, which is 60 seconds at 1/60 s a frame.
for (int frame = 0; SceneManager() == "stage1" && frame < 3600; frame++)
{
    // Jump is held for frames 60 to 69 of every 120, so the player gets a ten-frame press every
    // two seconds.
    Input.Hold("Jump", frame % 120 >= 60 && frame % 120 < 70);
    Engine.Frame();
    // Iterates a copy because touched things are removed from the list, so each one is delivered
    // only once.
    foreach (var thing in things.ToArray())
        if (Mathf.Abs(thing.transform.position.x - player.transform.position.x) < 0.5f)
        {
            things.Remove(thing);
            // Each side gets OnTriggerEnter with the other's collider, as both objects of a
            // trigger contact would.
            player.SendMessage("OnTriggerEnter", thing.GetComponent<Collider>());
            thing.SendMessage("OnTriggerEnter", player.GetComponent<CharacterController>());
        }
    Watch("stars / power points", gameConfig.allStar + " / " + gameConfig.powerPoint);
    Watch("saved stage0 / allStar / startPointX", PlayerPrefs.GetInt("stage0") + " / " + PlayerPrefs.GetInt("allStar") + " / " + PlayerPrefs.GetInt("startPointX"));
    // A level load clears every object at the end of the frame, so the checks below that read the
    // player, clock or camera must not run after it; the stars and saved values above still print
    // first.
    if (SceneManager() != "stage1") break;
    Watch("player in the air", player.transform.position.y > 0.1f);
    Watch("player x", Mathf.Round(player.transform.position.x));
    Watch("coins", gameConfig.jiongBi);
    Watch("save point", GameObject.Find("save")?.tag);
    Watch("timer shows", clock.GetComponent<GUIText>().text);
    // alpha eases between 0 and 1, so any value between them reads as fading.
    Watch("screen fade", fade.alpha == 0 ? "clear" : fade.alpha == 1 ? "black" : "fading");
    Watch("clear UI", GameObject.Find("clear(Clone)") != null ? "shown" : "none");
}
Console.WriteLine($"{Time.time,6:F2}s  level loaded: {SceneManager()}");

// Local function that returns the active scene's name; Application.LoadLevel changes that name at
// the end of a frame.
static string SceneManager() => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;
