// The start. It does the engine's part that the Menu and Game scene files do in Unity: it builds both
// scenes from the scripts in src/ with their Inspector fields filled, reads one command a line, runs
// frames and prints what a screen would show.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Scene builders are registered before the first LoadLevel so the name "Menu" resolves. The
    /// loop ends at end of input or once Application.quitRequested is true. That flag is checked
    /// before each read, so a command that sets it stops the loop before another line is read.
    /// </summary>
    public static void Main()
    {
        RegisterScenes();
        Application.LoadLevel("Menu");
        string line;
        while (!Application.quitRequested && (line = Console.ReadLine()) != null)
        {
            Command(line);
        }
    }

    public static void RegisterScenes()
    {
        Application.scenes["Menu"] = BuildMenu;
        Application.scenes["Game"] = BuildGame;
    }

    /// <summary>
    /// A single PlayButton instance, attached to the Play button's object, answers both buttons:
    /// Play calls its PlayButtonPress and Quit calls its QuitButtonPress.
    /// </summary>
    public static void BuildMenu()
    {
        Button play = UIButton("Play");
        var script = play.gameObject.AddComponent<PlayButton>();
        play.onClick.AddListener(script.PlayButtonPress);
        UIButton("Quit").onClick.AddListener(script.QuitButtonPress);
    }

    /// <summary>
    /// Prefabs are built first because the Player, crafting and world scripts store references to
    /// them. After them come the Player with its scripts, the camera, the sun, the world generator,
    /// the four action buttons and the pause overlay.
    /// </summary>
    public static void BuildGame()
    {
        // Prefabs stay out of Engine.objects, so Find and Show never see them; only their
        // Instantiate copies, named with "(Clone)", join the scene.
        GameObject tree = Prefab("Tree", "Tree");
        tree.AddComponent<RemoveOnPlayer>();
        GameObject rock = Prefab("Rock", "Rock");
        rock.AddComponent<RemoveOnPlayer>();
        GameObject cloth = Prefab("Cloth", "Cloth");
        cloth.AddComponent<RemoveOnPlayer>();
        GameObject sapling = Prefab("Sapling", "Untagged");
        var growth = sapling.AddComponent<SaplingGrowth>();
        // When Instantiate copies the sapling, its sapling field points at the copied object and
        // is remapped to the copy. The tree field points outside the copy, so it still refers to
        // the tree prefab.
        growth.tree = tree;
        growth.sapling = sapling;

        var player = new GameObject("Player");
        player.transform.position = new Vector3(0, 1, 0);
        player.AddComponent<Collider>();
        player.AddComponent<Rigidbody>().drag = 2;
        var move = player.AddComponent<MovePlayer>();
        move.player = player;
        move.sapling = sapling;
        move.shack = Prefab("Shack", "Untagged");
        move.campfire = Prefab("Campfire", "Untagged");
        move.craftingTableobject = Prefab("Crafting table", "Craftingtable");
        move.backpack = new GameObject("Backpack");
        // As a child of the Player, the backpack takes its position and rotation from the Player's
        // transform. It is inactive at start, so it fails activeInHierarchy and Find("Backpack")
        // returns null until it is switched on.
        move.backpack.transform.SetParent(player.transform);
        move.backpack.AddComponent<ParentofObject>().player = player;
        move.backpack.SetActive(false);
        // These texts start empty, and Show prints a text only when it is enabled and non-empty,
        // so none of them appears until filled.
        move.logText = UIText("Log text", "");
        move.rockText = UIText("Rock text", "");
        move.saplingText = UIText("Sapling text", "");
        move.clothText = UIText("Cloth text", "");
        move.plankText = UIText("Plank text", "");
        move.shackTutorial = UIText("Shack hint", "");
        move.saplingPlant = UIText("Sapling hint", "");
        move.campfireText = UIText("Campfire hint", "");
        move.backpackText = UIText("Backpack hint", "");
        player.AddComponent<PlayerRealMove>().speed = 5;
        var crafting = player.AddComponent<Crafting>();
        crafting.craftingTable = move.craftingTableobject;
        crafting.image = UIImage("Crafting panel");
        crafting.guiimage = UIImage("Crafting frame");
        crafting.craftingText = UIText("Crafting title", "Crafting");
        crafting.craftButton = UIButton("Craft planks");
        crafting.craftButton.onClick.AddListener(move.CraftPlanks);
        crafting.craftButtonText = UIText("Craft planks label", "Planks from a log");
        crafting.craftBackpack = UIButton("Craft backpack");
        crafting.craftBackpack.onClick.AddListener(move.CraftBackpack);
        crafting.craftBackpackText = UIText("Craft backpack label", "Backpack from two cloth");
        crafting.playerModel = player;
        player.AddComponent<RockRegenerate>().rock = rock;
        player.AddComponent<BackpackScript>();

        // Placed at (0, 10, -8) and turned 45 degrees about x, the camera's forward is (0, -0.71,
        // 0.71), so moving along its own forward lowers y as z grows.
        var camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.transform.position = new Vector3(0, 10, -8);
        camera.transform.rotation = Quaternion.Euler(45, 0, 0);
        camera.AddComponent<Camera>();
        camera.AddComponent<CameraMovement>();
        camera.AddComponent<RotateCamera>();

        new GameObject("Sun").AddComponent<DayAndNight>();

        var world = new GameObject("World").AddComponent<RandomlyGeneratedWorld>();
        world.tree = tree;
        world.palm = Prefab("Palm", "Untagged");
        world.rock = rock;
        world.cloth = cloth;

        UIButton("Plant sapling").onClick.AddListener(move.PlantaSapling);
        UIButton("Place shack").onClick.AddListener(move.PlaceaShack);
        UIButton("Place campfire").onClick.AddListener(move.PlaceaCampfire);
        UIButton("Place crafting table").onClick.AddListener(move.PlaceCraftingtable);

        Image background = UIImage("Pause menu");
        var pause = background.gameObject.AddComponent<EscMenu>();
        pause.background = background;
        pause.menuText = UIText("Pause title", "Paused");
        pause.backButton = UIButton("Back");
        pause.backButton.onClick.AddListener(pause.backToGame);
        pause.backButtonText = UIText("Back label", "Back to the game");
        pause.quitButton = UIButton("Quit");
        pause.quitButton.onClick.AddListener(pause.QuitGame);
        pause.quitButtonText = UIText("Quit label", "Quit the game");
    }

    /// <summary>
    /// Handles one typed command: click NAME, hold KEY..., mouse X Y, run N or show.
    /// </summary>
    public static void Command(string line)
    {
        // RemoveEmptyEntries drops runs of spaces, and rest rejoins every word after the first
        // with single spaces, so "click  Place  shack" still finds "Place shack". An empty line
        // has no first word, FirstOrDefault returns null and the help line is printed.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string rest = string.Join(" ", words.Skip(1));
        switch (words.FirstOrDefault())
        {
            case "click":
                // Find sees only active scene objects. An unknown name, an object without a Button
                // and a button with interactable off all get the refusal message.
                Button button = GameObject.Find(rest)?.GetComponent<Button>();
                if (button != null && button.interactable)
                {
                    button.onClick.Invoke();
                }
                else
                {
                    Console.WriteLine("The button " + rest + " can't be clicked.");
                }
                break;
            case "hold":
                // The held set is replaced, not extended: "hold" alone releases every key, and
                // "hold d" then "hold w" leaves only w held.
                Input.held = new HashSet<string>(words.Skip(1));
                break;
            case "mouse":
                // Both numbers are required. A missing one indexes past the array and text that
                // float.Parse rejects throws; neither is caught here.
                Input.mousePosition = new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0);
                break;
            case "run":
                // "run" alone runs one frame; "run 0" or a negative count runs none, because the
                // loop counts down while i is above zero.
                for (int i = words.Length > 1 ? int.Parse(words[1]) : 1; i > 0; i--)
                {
                    Engine.Frame();
                }
                break;
            case "show":
                Show();
                break;
            default:
                Console.WriteLine("Commands: click NAME, hold KEY..., mouse X Y, run N, show");
                break;
        }
    }

    /// <summary>
    /// Prints each image shown as &lt;NAME&gt;, each text shown as NAME: text and each interactable
    /// button as [NAME], then each object outside the UI.
    /// </summary>
    static void Show()
    {
        // Both passes use this one snapshot of active objects; anything under an inactive parent
        // is left out.
        List<GameObject> live = Engine.objects.FindAll(o => o.activeInHierarchy);
        foreach (GameObject o in live)
        {
            if (o.GetComponent<Image>()?.enabled == true)
            {
                Console.WriteLine("<" + o.name + ">");
            }
            if (o.GetComponent<Text>() is Text text && text.enabled && text.text != "")
            {
                Console.WriteLine(o.name + ": " + text.text);
            }
            if (o.GetComponent<Button>()?.interactable == true)
            {
                Console.WriteLine("[" + o.name + "]");
            }
        }
        // Only objects with none of the three UI components are listed here, so all UI lines come
        // before scene objects. A UI object that is disabled prints nothing in either pass.
        foreach (GameObject o in live.Where(o => o.GetComponent<Image>() == null && o.GetComponent<Text>() == null && o.GetComponent<Button>() == null))
        {
            // Facing is the rotation applied to +z; the camera at its start prints facing (0.00,
            // -0.71, 0.71).
            Console.WriteLine(o.name + " (" + o.tag + ") at " + o.transform.position + " facing " + o.transform.rotation * Vector3.forward);
        }
    }

    static GameObject Prefab(string name, string tag)
    {
        var prefab = new GameObject(name, true) { tag = tag };
        prefab.AddComponent<Collider>();
        return prefab;
    }

    static Text UIText(string name, string text)
    {
        Text component = new GameObject(name).AddComponent<Text>();
        component.text = text;
        return component;
    }

    static Image UIImage(string name)
    {
        return new GameObject(name).AddComponent<Image>();
    }

    static Button UIButton(string name)
    {
        return new GameObject(name).AddComponent<Button>();
    }
}
