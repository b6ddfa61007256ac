// The Unity player's part, which the game can't have here: it loads the game's scenes as Unity
// would, turns typed lines into clicks, frames and hits, and prints what the screen shows.
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// Hosts the game's scenes in a console. It loads scene 1, prints the screen, then runs each typed
// line and prints again until input ends or a script sets Application.isQuitting. Player keeps the
// whole scene as one flat list of GameObjects. Load clears that list, builds the objects for a
// build index and wires them, then sends Awake and Start. Scripts only record a load in
// Application.levelToLoad, so Click and every frame of Wait check it afterwards and carry it out.
// Time, AudioListener, PlayerPrefs and Application are static and outlive every load.
Player player = new Player();
player.Load(1);
Console.WriteLine(player.Show());
string line;
while (!Application.isQuitting && (line = Console.ReadLine()) != null)
{
    player.Run(line);
    Console.WriteLine(player.Show());
}

public class Player
{
    public readonly List<GameObject> Objects = new List<GameObject>();

    public Player()
    {
        // Index 0 and 1 are both "Mainmenu", so SceneManager.LoadScene("Mainmenu") resolves
        // through Array.IndexOf to the first match, 0, which Load builds as the main menu.
        Application.levelNames = new[] { "Mainmenu", "Mainmenu", "LevelsMenu", "Gameplay" };
    }

    /// <summary>
    /// Counts the level locks that the scene's script left active.
    /// </summary>
    public int Locked { get { return Objects.Count(o => o.activeSelf && o.name.StartsWith("lock ")); } }

    public bool Shows(string name) { return Objects.Any(o => o.activeSelf && o.name == name); }

    // Builds the scene of that build index: one GameObject a part, the scripts' fields wired.
    public void Load(int level)
    {
        Objects.Clear();
        // A load asked for during this scene's Awake or Start stays pending until the next click
        // or frame.
        Application.levelToLoad = null;
        Application.loadedLevel = level;
        if (level <= 1)
        {
            Mainmenu menu = Add<Mainmenu>("Mainmenu");
            menu.inapp = Inapp("RemoveAds");
            menu.quitpanel = Hidden("quitpanel");
        }
        else if (level == 2)
        {
            Levelsslection levels = Add<Levelsslection>("Levelsslection");
            levels.inapp = Inapp("UnlockAll");
            levels.loadinglevelsscren = Hidden("loadinglevelsscren");
            // Range(2, 19) yields "lock 2" through "lock 20", 19 objects, all active until the
            // script hides some.
            GameObject[] locks = Enumerable.Range(2, 19).Select(n => Shown("lock " + n)).ToArray();
            // LockedeBtn is private, so it is set through reflection.
            typeof(Levelsslection).GetField("LockedeBtn", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(levels, locks);
        }
        else
        {
            Gamemanagermain game = Add<Gamemanagermain>("Gamemanagermain");
            // The timer starts at 120 seconds, two minutes.
            game.timermain = 120;
            game.timermaintext = Add<Text>("timermaintext");
            game.Startpanelinstrctn = Hidden("Startpanelinstrctn");
            game.levelfailpanel = Hidden("levelfailpanel");
            game.pausepanel = Hidden("pausepanel");
            game.quitpanel = Hidden("quitpanel");
            game.airportnew = Add<AudioSource>("airportnew");
            Add<collision>("runway");
        }
        // Every object gets Awake before any gets Start.
        Send("Awake", null);
        Send("Start", null);
    }

    // HANDLER [ARG] clicks a button, wait SECONDS runs frames, collide TAG sends a hit.
    public void Run(string line)
    {
        // Splitting into at most two parts keeps spaces in the argument: "ButtonClick 5" gives
        // handler "ButtonClick" and arg "5".
        string[] words = line.Trim().Split(' ', 2);
        string arg = words.Length > 1 ? words[1] : null;
        if (words[0] == "wait")
            Wait(float.Parse(arg, CultureInfo.InvariantCulture));
        else if (words[0] == "collide")
            Collide(arg);
        else if (words[0] != "")
            Click(words[0], arg);
    }

    public void Click(string handler, string arg = null)
    {
        // An active lock named after the level covers that level's button. With nothing saved,
        // "ButtonClick 2" stops here.
        if (handler == "ButtonClick" && Shows("lock " + arg))
            return;   // the lock takes the touch
        Send(handler, arg);
        LoadAsked();
    }

    public void Wait(float seconds)
    {
        // Thirty frames per second. The loop runs the ceiling of seconds × 30 frames: 3 seconds
        // gives 90, 0.05 gives 2. Time.deltaTime is this value times timeScale, so it is 0 while
        // paused.
        Time.unscaledDeltaTime = 1f / 30;
        for (int frame = 0; frame < seconds * 30; frame++)
        {
            Send("Update", null);
            // Checked every frame, so the frames after a load run in the new scene.
            LoadAsked();
        }
    }

    public void Collide(string tag)
    {
        // The other body is a new object, not added to the scene.
        Send("OnCollisionEnter", new Collision { gameObject = new GameObject(tag) { tag = tag } });
    }

    // One line of what the screen shows.
    public string Show()
    {
        // Objects without a component stand for panels and buttons. Locks are left out because
        // Locked counts them.
        IEnumerable<string> shown = Objects.Where(o => o.activeSelf && o.GetComponent<Component>() == null && !o.name.StartsWith("lock ")).Select(o => o.name);
        // Only gameplay has a Text, so other scenes print no timer.
        Text timer = Objects.Select(o => o.GetComponent<Text>()).FirstOrDefault(t => t != null);
        return "scene " + Application.loadedLevel + " | shown: " + string.Join(", ", shown) + " | locked: " + Locked
            + (timer == null ? "" : " | timer: " + timer.text) + " | timeScale: " + Time.timeScale + " | volume: " + AudioListener.volume;
    }

    void LoadAsked()
    {
        if (Application.levelToLoad is int level)
            Load(level);
    }

    void Send(string method, object value)
    {
        // Iterates a copy so that a change to the list during dispatch can't break the loop.
        foreach (GameObject o in Objects.ToArray())
            o.SendMessage(method, value);
    }

    T Add<T>(string name) where T : Component, new()
    {
        return Shown(name).AddComponent<T>();
    }

    GameObject Shown(string name)
    {
        GameObject o = new GameObject(name);
        Objects.Add(o);
        return o;
    }

    GameObject Hidden(string name)
    {
        GameObject o = Shown(name);
        // Panels start hidden until a script activates them.
        o.SetActive(false);
        return o;
    }

    InappPurchases Inapp(string button)
    {
        InappPurchases store = Add<InappPurchases>("InappPurchases");
        // The button is a plain object, so Show lists it while it is active.
        store.inapp = new[] { Shown(button) };
        return store;
    }
}
