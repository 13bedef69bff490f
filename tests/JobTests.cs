/*
 * Drives the Game and Menu scenes through Program.Command, the same path the console uses. It
 * checks gathering, building, crafting, camera, sun and pause results through object counts,
 * positions, texts and Shown. Most tests begin with StartGame, which loads Game, releases held
 * keys, sets the cursor to (400, 300), moves the Player to (100, 1, 100) and runs one frame.
 * Engine, Application and Input state is static and shared, so the assembly attribute turns off
 * parallel runs. All reads Engine.objects directly, inactive objects included, while Shown goes
 * through Find.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    static readonly string[] Panel = { "Crafting panel", "Crafting frame", "Crafting title", "Craft planks", "Craft planks label", "Craft backpack", "Craft backpack label" };
    static readonly string[] Overlay = { "Pause menu", "Pause title", "Back", "Back label", "Quit", "Quit label" };
    MovePlayer move;
    GameObject player;

    /// <summary>
    /// Loads the Game scene as the start does, with the Player moved off the random island.
    /// </summary>
    void StartGame()
    {
        Program.RegisterScenes();
        Application.LoadLevel("Game");
        Run("hold", "mouse 400 300");
        player = GameObject.Find("Player");
        // This point is far outside the ±29 square where IslandIsPlacedInItsRanges expects every
        // generated object to lie.
        player.transform.position = new Vector3(100, 1, 100);
        move = player.GetComponent<MovePlayer>();
        Run("run");
    }

    static void Run(params string[] lines) => lines.ToList().ForEach(Program.Command);

    static GameObject[] All(string name) => Engine.objects.Where(o => o.name == name).ToArray();

    /// <summary>
    /// Moves the first object of that name onto the Player, so the following frames see the two
    /// overlap.
    /// </summary>
    void Touch(string name) => All(name)[0].transform.position = player.transform.position;

    /// <summary>
    /// The square is half-open: -edge &lt;= x &lt; edge, and the same for z. Within(p, 29) together
    /// with not Within(p, 20) means the ring between the two squares.
    /// </summary>
    static bool Within(GameObject o, int edge) => o.transform.position.x >= -edge && o.transform.position.x < edge && o.transform.position.z >= -edge && o.transform.position.z < edge;

    static bool Shown(string name) => GameObject.Find(name).GetComponent<Image>()?.enabled ?? GameObject.Find(name).GetComponent<Text>()?.enabled ?? GameObject.Find(name).GetComponent<Button>().interactable;

    [Fact]
    public void MainMenuPlayLoadsTheGameAndQuitEnds()
    {
        Program.RegisterScenes();
        Application.LoadLevel("Menu");
        Run("click Play");
        Assert.NotNull(GameObject.Find("Player"));
        // Play left the Game scene loaded, so the menu is loaded again. quitRequested is cleared
        // because it is static and may carry over.
        Application.LoadLevel("Menu");
        Application.quitRequested = false;
        Run("click Quit");
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void IslandIsPlacedInItsRanges()
    {
        StartGame();
        Assert.All(All("Tree(Clone)"), t => Assert.True(Within(t, 15) && t.transform.position.y >= 2 && t.transform.position.y <= 4));
        Assert.All(All("Cloth(Clone)"), c => Assert.True(Within(c, 15)));
        Assert.All(All("Rock(Clone)"), r => Assert.True(Within(r, 29)));
        Assert.All(All("Palm(Clone)"), p => Assert.True(Within(p, 29) && !Within(p, 20)));
        Assert.Equal(new[] { 15, 5, 5, 20 }, new[] { "Tree(Clone)", "Rock(Clone)", "Cloth(Clone)", "Palm(Clone)" }.Select(n => All(n).Length));
    }

    [Fact]
    public void WalkingPushesThePlayerOnlyBelowMaxSpeed()
    {
        StartGame();
        Run("hold d", "run 20");
        Assert.True(player.transform.position.x > 100.5f);
        // With maxSpeed at 0 the push stops, so drag alone is expected to lower the x velocity
        // from one frame to the next.
        move.maxSpeed = 0;
        Run("run");
        Vector3 before = player.GetComponent<Rigidbody>().velocity;
        Run("run");
        Assert.True(player.GetComponent<Rigidbody>().velocity.x < before.x);
    }

    [Fact]
    public void PlayerFacesThePointUnderTheCursor()
    {
        StartGame();
        player.transform.position = new Vector3(0, 1, 5);
        Run("mouse 400 0", "run 100");
        Vector3 facing = player.transform.rotation * Vector3.forward;
        Assert.True(facing.z < -0.99f);
    }

    [Fact]
    public void GatheringCountsAndRemovesWhatIsTouched()
    {
        StartGame();
        Touch("Tree(Clone)");
        Touch("Rock(Clone)");
        Touch("Cloth(Clone)");
        Run("run", "run");
        // Trees and cloth drop by one, but rocks stay at 5 because a touched rock grows back, as
        // TouchedRockGrowsBackOnTheIsland checks; the tree also yields one sapling.
        Assert.Equal(new[] { 14, 5, 4 }, new[] { "Tree(Clone)", "Rock(Clone)", "Cloth(Clone)" }.Select(n => All(n).Length));
        Assert.Equal("Logs: 1 Saplings: 1 Rocks: 1 Cloth: 1", string.Join(" ", new[] { "Log text", "Sapling text", "Rock text", "Cloth text" }.Select(n => GameObject.Find(n).GetComponent<Text>().text)));
        Assert.Equal("You need a backpack to carry more than 20 logs!", move.backpackText.text);
    }

    [Fact]
    public void LogsStopAt20WithoutABackpack()
    {
        StartGame();
        // At 20 logs without a backpack a touched tree adds nothing; once hasBackpack is set, the
        // next tree makes it 21.
        move.logs = 20;
        Touch("Tree(Clone)");
        Run("run", "run");
        Assert.Equal(20, move.logs);
        move.hasBackpack = true;
        Touch("Tree(Clone)");
        Run("run");
        Assert.Equal(21, move.logs);
        Assert.Equal("You have a backpack! :)", move.backpackText.text);
    }

    [Fact]
    public void TouchedRockGrowsBackOnTheIsland()
    {
        StartGame();
        Touch("Rock(Clone)");
        Run("run", "run");
        Assert.Equal(5, All("Rock(Clone)").Length);
        Assert.All(All("Rock(Clone)"), r => Assert.True(Within(r, 29)));
    }

    [Fact]
    public void BuildingSpendsItsCostAndPlacesAlongZ()
    {
        StartGame();
        (move.logs, move.planks, move.rocks, move.saplings) = (17, 10, 2, 1);
        Run("run");
        Assert.Equal(new[] { "You can now place a Shack!", "You can now place a Campfire!", "Plant a sapling!" }, new[] { move.shackTutorial, move.campfireText, move.saplingPlant }.Select(t => t.text));
        Run("click Plant sapling", "click Place shack", "click Place campfire", "click Place crafting table");
        Assert.Equal("(100.00, 1.00, 105.00) (100.00, 0.10, 105.00) (100.00, 1.00, 105.00) (100.00, 1.00, 105.00)", string.Join(" ", new[] { "Sapling(Clone)", "Shack(Clone)", "Campfire(Clone)", "Crafting table(Clone)" }.Select(n => All(n)[0].transform.position)));
        Assert.Equal(new[] { 0f, 0, 0, 0 }, new[] { move.logs, move.planks, move.rocks, move.saplings });
    }

    [Fact]
    public void PlacingAndCraftingDoNothingWhenShort()
    {
        StartGame();
        (move.logs, move.planks, move.rocks, move.cloth) = (9, 10, 1, 1);
        move.CraftBackpack();
        Run("click Plant sapling", "click Place shack", "click Place campfire", "run");
        move.logs = 4;
        Run("click Place crafting table", "run");
        move.logs = 0;
        move.CraftPlanks();
        Assert.Equal(15 + 5 + 5 + 20, Engine.objects.Count(o => o.name.EndsWith("(Clone)")));
        Assert.Equal(new[] { 0f, 10, 1, 1 }, new[] { move.logs, move.planks, move.rocks, move.cloth });
        Assert.False(move.hasBackpack);
    }

    [Fact]
    public void CraftingTableShowsThePanelWhileTouched()
    {
        StartGame();
        move.logs = 6;
        // Craft planks is clicked before any table is near and changes nothing. The table is then
        // placed at (100, 1, 105). Standing there for two frames shows the panel and turns
        // PlayerRealMove off, after which one click gives 2 planks.
        Run("click Craft planks", "click Place crafting table", "run");
        Assert.Equal(0, move.planks);
        player.transform.position = new Vector3(100, 1, 105);
        Run("run 2");
        Assert.All(Panel, n => Assert.True(Shown(n)));
        Assert.False(player.GetComponent<PlayerRealMove>().enabled);
        Run("click Craft planks");
        Assert.Equal(2, move.planks);
        player.transform.position = new Vector3(100, 1, 100);
        Run("run");
        Assert.All(Panel, n => Assert.False(Shown(n)));
        Assert.True(player.GetComponent<PlayerRealMove>().enabled);
    }

    [Fact]
    public void BackpackButtonStaysOffOnceCrafted()
    {
        StartGame();
        (move.logs, move.cloth) = (5, 2);
        Run("click Place crafting table");
        player.transform.position = new Vector3(100, 1, 105);
        Run("run 2", "click Craft backpack", "run", "run");
        Assert.True(move.hasBackpack);
        Assert.False(Shown("Craft backpack"));
        Assert.Equal("You already have a backpack!", move.GetComponent<Crafting>().craftBackpackText.text);
    }

    [Fact]
    public void BackpackModelShowsOnlyWithABackpack()
    {
        StartGame();
        // The Backpack child starts inactive, so Find returns null until hasBackpack is set and a
        // frame runs.
        Assert.Null(GameObject.Find("Backpack"));
        move.hasBackpack = true;
        Run("run");
        Assert.NotNull(GameObject.Find("Backpack"));
    }

    [Fact]
    public void SaplingGrowsIntoATreeAfterAMinute()
    {
        StartGame();
        move.saplings = 1;
        // StartGame's frame plus 3000 more leave the sapling in place. The next frame replaces it
        // with a tree at the same x and z, one unit higher.
        Run("click Plant sapling", "run 3000");
        Assert.Single(All("Sapling(Clone)"));
        Run("run");
        Assert.Empty(All("Sapling(Clone)"));
        Assert.Equal("(100.00, 2.00, 105.00)", All("Tree(Clone)").Last().transform.position.ToString());
    }

    [Fact]
    public void SunTurnsAboutX()
    {
        StartGame();
        // With StartGame's frame this makes 50 frames, which should turn the sun 1 degree about x.
        // Turning +z by 1 degree about x gives y = -sin(1°).
        Run("run 49");
        Vector3 facing = GameObject.Find("Sun").transform.rotation * Vector3.forward;
        Assert.Equal(-System.Math.Sin(System.Math.PI / 180), facing.y, 4);
    }

    [Fact]
    public void CameraMovesAlongItsOwnAxes()
    {
        StartGame();
        Run("hold w", "run 50");
        // Over 50 frames of w the camera is expected to move 10 units along its own forward (0,
        // -0.7071, 0.7071), so y falls and z rises by 7.0710678.
        Assert.Equal(new Vector3(0, 10 - 7.0710678f, -8 + 7.0710678f).ToString(), GameObject.Find("Main Camera").transform.position.ToString());
    }

    [Fact]
    public void CameraTurnsAboutItsOwnVertical()
    {
        StartGame();
        Run("hold q", "run 50");
        Vector3 facing = GameObject.Find("Main Camera").transform.rotation * Vector3.forward;
        // 50 frames of q turn the camera 10 degrees, so forward's x becomes sin(10°); 50 frames of
        // e then turn it back to 0.
        Assert.Equal(System.Math.Sin(System.Math.PI / 18), facing.x, 4);
        Run("hold e", "run 50");
        facing = GameObject.Find("Main Camera").transform.rotation * Vector3.forward;
        Assert.Equal(0, facing.x, 4);
    }

    [Fact]
    public void PauseMenuShowsOnEscapeAndHidesOnBack()
    {
        StartGame();
        Run("click Back");
        Run("hold escape", "run", "hold");
        Assert.All(Overlay, n => Assert.True(Shown(n)));
        Run("click Back");
        Assert.All(Overlay, n => Assert.False(Shown(n)));
        Application.quitRequested = false;
        // With the overlay hidden its Quit button is not interactable, so the click is refused and
        // quitRequested stays false.
        Run("click Quit");
        Assert.False(Application.quitRequested);
        Run("hold escape", "run", "click Quit");
        Assert.True(Application.quitRequested);
    }
}
