// The host: plays the engine's part for the game's scripts. It holds the build settings, builds each
// scene as the plainest set of named objects that its scripts find or are handed, reads typed
// commands from standard input and runs the frames, 30 a second.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// Each frame advances the engine clock by 1/30 s, so "wait 1" runs 30 frames.
    /// </summary>
    const float FrameTime = 1 / 30f;

    public static void Main()
    {
        // Start runs before the first command, so every command acts on a scene already loaded at
        // build index 0.
        Start();
        // Commands run in order until standard input ends; Do reports its own errors, so one bad
        // line does not stop the ones after it.
        for (string line; (line = Console.ReadLine()) != null; ) Do(line);
    }

    /// <summary>Starts the game afresh at build index 0.</summary>
    public static void Start()
    {
        Engine.Reset();
        // The index that LoadScene takes is a position in this array: 0 is AdsScreen, 1 Mixing, 2
        // Baking and 3 Topping.
        SceneManager.buildSettings = new Action[] { AdsScreen, Mixing, Baking, Topping };
        SceneManager.LoadScene(0);
        // Engine.Frame ends by running SceneManager.LoadPending, so this zero-length frame gives
        // the scene a frame to load in without moving the clock.
        Engine.Frame(0);
    }

    /// <summary>Runs one typed command.</summary>
    public static void Do(string line)
    {
        // Runs of spaces count as one separator, so a blank or all-space line gives no words and
        // is ignored.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        try
        {
            switch (words[0])
            {
                case "load":
                    SceneManager.LoadScene(int.Parse(words[1]));
                    Engine.Frame(FrameTime);
                    break;
                case "wait":
                    // The frame count is the seconds divided by the frame time, rounded: "wait
                    // 0.5" gives 15 frames, and "wait 0.01" rounds 0.3 to 0 and runs none.
                    for (int i = (int)Math.Round(Number(words[1]) / FrameTime); i > 0; i--) Engine.Frame(FrameTime);
                    break;
                case "press":
                    Press(words[1]);
                    break;
                case "move":
                    Move(new Vector3(Number(words[1]), Number(words[2]), 0));
                    break;
                case "release":
                    Input.mouseHeld = false;
                    Engine.Frame(FrameTime);
                    break;
                case "key":
                    // The key counts as held for exactly one frame and is then let go; an unknown
                    // key name makes Enum.Parse throw ArgumentException, which the catch below
                    // reports.
                    Input.keysHeld.Add(Enum.Parse<KeyCode>(words[1]));
                    Engine.Frame(FrameTime);
                    Input.keysHeld.Clear();
                    break;
                case "send":
                    Send(words[1], words[2], words.Length > 3 ? words[3] : null);
                    break;
                case "show":
                    Show(words[1]);
                    break;
                default:
                    Console.WriteLine("unknown command: " + line);
                    break;
            }
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException || e is InvalidCastException)
        {
            Console.WriteLine("cannot read: " + line);
        }
    }

    /// <summary>
    /// Invariant culture reads "0.5" the same whatever the machine's locale.
    /// </summary>
    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    /// <summary>The active object of that name, else an inactive one.</summary>
    public static GameObject Named(string name)
    {
        // GameObject.Find is tried first; Engine.Objects then also covers objects that are not
        // active. With two objects of the same name, the first match wins.
        GameObject found = GameObject.Find(name) ?? Engine.Objects.FirstOrDefault(o => o.name == name);
        if (found == null) Console.WriteLine("no object named " + name);
        return found;
    }

    /// <summary>Pointer down on the centre of the object's collider.</summary>
    static void Press(string name)
    {
        GameObject target = Named(name);
        if (target == null) return;
        // Engine's pointer sees a press only when the button goes from up to held. Without this
        // release, a second press while held would only count as a drag frame on the first target.
        if (Input.mouseHeld) Do("release");
        BoxCollider box = target.GetComponent<BoxCollider>();
        // Aims at the collider's centre offset from the object's position. With no BoxCollider it
        // aims at the position itself.
        Input.mousePosition = Camera.main.WorldToScreenPoint(target.transform.position + (box == null ? new Vector3() : box.center));
        Input.mouseHeld = true;
        Engine.Frame(FrameTime);
    }

    /// <summary>The pointer goes to that world point in steps of at most 0.25, a frame each.</summary>
    static void Move(Vector3 to)
    {
        Vector3 from = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        // Only x and y are used to measure the distance, so the camera's depth does not add steps.
        from.z = 0;
        Vector3 way = to - from;
        // A way of (0.3, 0.4) is 0.5 long and gives 2 steps; (1, 0) gives 4. A zero-length way
        // gives 0 steps and runs no frame.
        int steps = (int)Math.Ceiling(Math.Sqrt(way.x * way.x + way.y * way.y) / 0.25);
        for (int i = 1; i <= steps; i++)
        {
            // Each step is a fraction i/steps of the way, so the last step lands exactly on the
            // target point.
            Input.mousePosition = Camera.main.WorldToScreenPoint(from + way * ((float)i / steps));
            Engine.Frame(FrameTime);
        }
    }

    /// <summary>What a UI button wired in the inspector does: the argument is converted to the method's parameter.</summary>
    static void Send(string name, string method, string argument)
    {
        GameObject target = Named(name);
        if (target == null) return;
        // Takes the first script on the object that has the method, public or private.
        MonoBehaviour script = target.GetComponents<MonoBehaviour>().FirstOrDefault(c => Engine.Method(c, method) != null);
        if (script == null)
        {
            Console.WriteLine("no method " + method + " on " + name);
            return;
        }
        // Only the first parameter is converted; a method with none receives null, which
        // Engine.Send does not pass on.
        ParameterInfo parameter = Engine.Method(script, method).GetParameters().FirstOrDefault();
        // A missing argument for a value-type parameter (for example int) makes ChangeType throw
        // InvalidCastException, which Do reports as "cannot read".
        Engine.Send(script, method, parameter == null ? null : Convert.ChangeType(argument, parameter.ParameterType, CultureInfo.InvariantCulture));
        Engine.Frame(FrameTime);
    }

    static void Show(string name)
    {
        GameObject target = Named(name);
        if (target == null) return;
        Transform t = target.transform;
        // Angles above 180 are shown as negative: a z of 350 prints as -10.00.
        float z = t.eulerAngles.z > 180 ? t.eulerAngles.z - 360 : t.eulerAngles.z;
        tk2dSprite sprite = target.GetComponent<tk2dSprite>();
        Console.WriteLine(FormattableString.Invariant(
            $"{name}: position {t.position} scale {t.localScale} rotation {z:F2} active {target.activeInHierarchy}")
            + (sprite == null ? "" : FormattableString.Invariant($" sprite {sprite.spriteName} alpha {sprite.color.a:F2}")));
    }

    static GameObject Obj(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null)
    {
        var obj = new GameObject(name);
        // A null parent leaves the object at the root, so the position below is also its world
        // position.
        obj.transform.SetParent(parent?.transform);
        obj.transform.localPosition = new Vector3(x, y, z);
        return obj;
    }

    static GameObject Sprite(GameObject obj, string sprite, float alpha = 1)
    {
        tk2dSprite s = obj.AddComponent<tk2dSprite>();
        s.SetSprite(sprite);
        // The sprite is tinted white, so only its alpha changes how it is drawn.
        s.color = new Color(1, 1, 1, alpha);
        return obj;
    }

    static GameObject Button(string name, float x, float y, float z, GameObject target, string message, bool active = true)
    {
        GameObject obj = Obj(name, x, y, z);
        // The collider is what Engine's pointer raycast hits, so a press on the button reaches the
        // tk2dButton.
        obj.AddComponent<BoxCollider>();
        tk2dButton button = obj.AddComponent<tk2dButton>();
        button.targetObject = target;
        button.ActionDown = message;
        // The button is set inactive only after its components are added. Eat, Home and Rate start
        // hidden this way, in Scene4's Btns.
        obj.SetActive(active);
        return obj;
    }

    static void Animator(GameObject obj, string clip, float length, bool loop) =>
        obj.AddComponent<tk2dSpriteAnimator>().DefaultClip = new tk2dSpriteAnimationClip { name = clip, length = length, loop = loop };

    static void Particles(params string[] names)
    {
        foreach (string name in names) Obj(name).AddComponent<ParticleSystem>();
    }

    static void Unseen(params string[] names)
    {
        // These objects exist so scripts can find them by name, but they start at scale zero.
        foreach (string name in names) Obj(name).transform.localScale = new Vector3();
    }

    /// <summary>Build index 0: the ads test screen, with the menu motions and the scroll list.</summary>
    static void AdsScreen()
    {
        GameObject ads = Obj("Ads");
        ads.AddComponent<GamePlay>();
        AdsHandler handler = ads.AddComponent<AdsHandler>();
        handler.BannerID = "test-banner";
        handler.IntestitialID = "test-interstitial";
        handler.ChartBoostAppIdAndroid = "test-chartboost-app";
        handler.ChartBoostSignIdAndroid = "test-chartboost-signature";
        handler.UnityAndroid = "test-unity-game";
        handler.TestMode = true;
        Obj("Spinner").AddComponent<RotateInCircle>();
        Obj("Swing").AddComponent<ButtonRotation>();
        AlphaUpDown pulse = Sprite(Obj("Glow"), "Glow").AddComponent<AlphaUpDown>();
        pulse.min = 0.3f;
        pulse.max = 1;
        Obj("Content").AddComponent<MoveContent>();
        ScrollRect list = Obj("List").AddComponent<ScrollRect>();
        list.content = Obj("ListContent").AddComponent<RectTransform>();
        GameObject item = Obj("ListItem", 0, 2);
        // The item sits at y 2 with a 4 by 1 collider, so it can be pressed and moved like a list
        // entry.
        item.AddComponent<BoxCollider>().size = new Vector3(4, 1, 1);
        ScrollElement element = item.AddComponent<ScrollElement>();
        element.srct = list;
        element.preFabInst = Resources.Load<GameObject>("ItemCopy");
        element.down = true;
        ScrollModuleTest module = Obj("Module").AddComponent<ScrollModuleTest>();
        module.srect = list;
        module.preFabInst = Resources.Load<GameObject>("ModuleCopy");
    }

    /// <summary>Build index 1: mixing.</summary>
    static void Mixing()
    {
        GameObject script = Obj("Scene1");
        script.AddComponent<Scene1>();
        // Seven items, Item1 to Item7, all at (0, -7), each with a collider. The lines below pick
        // some of them by name, which works because every new object is active.
        for (int i = 1; i <= 7; i++) Obj("Item" + i, 0, -7).AddComponent<BoxCollider>();
        GameObject.Find("Item2").AddComponent<Drag>();
        Sprite(GameObject.Find("Item3"), "Egg-Shell");
        Sprite(GameObject.Find("Item4"), "Butter");
        Sprite(GameObject.Find("Item6"), "Oil");
        Obj("Hint", -13.3f, -0.41f);
        Obj("Item2Layer");
        Particles("FlorParticle", "BakingParticle", "SaltParticle", "OilParticle", "MilkParticle");
        Unseen("FloorBowl", "BakingPowderBowl", "OilLayer", "BLayerMix");
        // BLayerMix was created by Unseen just above, so it starts at scale zero with its Blend
        // clip attached.
        Animator(GameObject.Find("BLayerMix"), "Blend", 3, false);
        Obj("Mixer", 13, 2.482f).AddComponent<Drag>();
        Animator(Obj("MixA"), "Mixer", 1, true);
        Obj("MixerS").AddComponent<AudioSource>().clip = Resources.Load<AudioClip>("MixerS");
        Button("NextBtn", 13, 2, 0, script, "NextLevel");
    }

    /// <summary>Build index 2: baking.</summary>
    static void Baking()
    {
        GameObject script = Obj("Scene2");
        // The hint object is handed to Scene2 directly, and is also findable by name.
        script.AddComponent<Scene2>().hint = Obj("Hint", -2, 1);
        Obj("BowlBake", -3, -0.5f).AddComponent<Drag>();
        Particles("BowlParticle");
        Obj("BLayerMix");
        Unseen("MoldLayer");
        Obj("Mold", -8, -0.89f);
        Sprite(Obj("Oven", 0.15f, 0.6f), "Oven");
        // MoldLayerB starts fully transparent.
        Sprite(Obj("MoldLayerB"), "MoldLayerB", 0);
        Button("NextBtn", 13, 2, 0, script, "NextLevel");
    }

    /// <summary>Build index 3: frosting and topping.</summary>
    static void Topping()
    {
        GameObject script = Obj("Scene4");
        Scene4 scene = script.AddComponent<Scene4>();
        scene.wipingBag = Obj("WipBag", 2.661057f, 0.1899036f, -2);
        // The collider's centre is offset from the bag's position, so a press must land on that
        // offset point.
        scene.wipingBag.AddComponent<BoxCollider>().center = new Vector3(1, 2.27f, -2);
        scene.wipingBag.AddComponent<Drag1>();
        scene.maskInstance = Resources.Load<GameObject>("Mask");
        Sprite(Obj("Cake"), "Cake1");
        Sprite(Obj("CakeF"), "Cake1");
        Obj("Base").AddComponent<BoxCollider>().size = new Vector3(6, 3, 1);
        // Ten targets in a row across the cake, in front of Base.
        scene.CakeChildColiderSet = Obj("CakeColiders");
        for (int i = 0; i < 10; i++)
        {
            // x runs from -2.25 to 2.25 in steps of 0.5, so the ten 0.5-wide boxes tile -2.5 to
            // 2.5, at z -1 against Base at z 0.
            GameObject target = Obj("Target" + i, -2.25f + 0.5f * i, 0, -1, scene.CakeChildColiderSet);
            // The "cakeD" tag marks these targets, all children of CakeColiders.
            target.tag = "cakeD";
            target.AddComponent<BoxCollider>().size = new Vector3(0.5f, 0.5f, 1);
        }
        Obj("MaskSet");
        scene.PanelSelect = Enumerable.Range(0, 6).Select(i => Obj("Panel" + i)).ToArray();
        // All six panels, Panel0 to Panel5, start inactive.
        foreach (GameObject panel in scene.PanelSelect) panel.SetActive(false);
        scene.CookieToping = new[] { Prefab("Cookie") };
        scene.MoonToping = new[] { Prefab("Moon") };
        scene.TreeToping = new[] { Prefab("Tree") };
        Obj("TopingSet");
        Sprite(Obj("p1"), "p1", 0);
        Sprite(Obj("t1"), "t1", 0);
        Button("NextPanel", 9.23f, 0.5f, 1, script, "NextPanel");
        Button("NextBtn", 9.23f, -1.5f, 1, script, "NextBtnCallBtns");
        scene.Btns = new[]
        {
            Button("Eat", -4, -3, 0, script, "EatBtn", false),
            Button("Home", 0, -3, 0, script, "HomeBtn", false),
            Button("Rate", 4, -3, 0, script, "Rate", false),
        };
    }

    static GameObject Prefab(string name)
    {
        GameObject prefab = Resources.Load<GameObject>(name);
        // Drag1 is added to the loaded object itself before Scene4 receives it as a topping.
        prefab.AddComponent<Drag1>();
        return prefab;
    }
}
