// A small level of Parallel, built in code from the game's scripts as the Parallel scene holds them, on the
// stand-in for the Unity engine in stubs/UnityEngine. The scenes and the art are not part of this project.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Level
{
    //The scene's values.
    public const float frameTime = 0.02f;
    /// <summary>
    /// Player two's world sits this far from player one's world at the origin, so their 30-wide
    /// floors, and what stands on them, lie far apart.
    /// </summary>
    public static readonly Vector3 playerTwoWorldPosition = new Vector3(1000, 1000, 0);
    const float speed = 5;
    const float jumpPower = 5;
    const float jumpRaycastDistance = 0.6f;
    /// <summary>
    /// Each player may range this far above or below its spawn height: PlayerOne spawns at y 0.5,
    /// so its limits are -9.5 and 10.5.
    /// </summary>
    const float heightAllowed = 10;
    const float reach = 1.5f;
    const float flashTime = 0.5f;
    const int timesToFlash = 4;
    /// <summary>
    /// A player stands 0.5 above its world and each floor sits 0.5 below it, so the floor's
    /// unit-high box tops out at y 0, exactly where the player's unit box begins.
    /// </summary>
    static readonly Vector3 standingHeight = new Vector3(0, 0.5f, 0);
    /// <summary>
    /// This is the camera's local position, so each camera stays 10 above and 10 behind its own
    /// player.
    /// </summary>
    static readonly Vector3 cameraPivot = new Vector3(0, 10, -10);
    static readonly Vector3 heldPosition = new Vector3(0, 0.5f, 0.8f);

    public static GameObject playerOneWorld;
    public static GameObject playerTwoWorld;
    public static GameObject playerOne;
    public static GameObject playerTwo;
    public static Text clock;
    public static Key key;
    public static RadioPlayer radio;
    public static PowerGlove powerGlove;

    public static void Build()
    {
        Host.Clear();
        playerOneWorld = new GameObject("PlayerOneWorld");
        playerTwoWorld = new GameObject("PlayerTwoWorld");
        playerTwoWorld.transform.position = playerTwoWorldPosition;
        Solid("Floor", playerOneWorld.transform, -standingHeight, new Vector3(30, 1, 30));
        Solid("Floor", playerTwoWorld.transform, -standingHeight, new Vector3(30, 1, 30));
        playerOne = Player("PlayerOne", standingHeight);
        // PlayerTwo stands in its own world: 1000 + 0.5 gives y 1000.5, on top of that world's
        // floor.
        playerTwo = Player("PlayerTwo", playerTwoWorldPosition + standingHeight);

        new GameObject("LevelManager").AddComponent<LevelManager>();
        clock = new GameObject("Clock").AddComponent<Text>();
        clock.gameObject.AddComponent<Clock>();
        new GameObject("GameOverlayCanvas").AddComponent<GameOverlayCanvas>();
        GameObject puzzleManager = new GameObject("PuzzleManager");
        puzzleManager.AddComponent<AudioSource>();
        puzzleManager.AddComponent<PuzzleManager>();

        // All three items start in player one's world.
        key = Item<Key>("Key", playerOneWorld.transform, new Vector3(3, 0.5f, 2));
        radio = Item<RadioPlayer>("Radio", playerOneWorld.transform, new Vector3(-3, 0.5f, 0));
        Child("MusicEffect", radio.transform, false);
        // The glove model set below is found by child index: Player adds Model as the player's
        // first child and PowerGloveModel as Model's first child, so adding a child ahead of
        // either would change what GetChild(0) returns.
        powerGlove = Item<PowerGlove>("PowerGlove", playerOneWorld.transform, new Vector3(0, 0.5f, 3));
        //The glove model on PlayerOne's hand.
        powerGlove.myPlayerPowerGlove = playerOne.transform.GetChild(0).GetChild(0).gameObject;
    }

    public static GameObject Player(string name, Vector3 position)
    {
        GameObject player = new GameObject(name) { tag = "Player" };
        player.transform.position = position;
        GameObject model = Child("Model", player.transform);
        model.AddComponent<Animator>();
        Child("PowerGloveModel", model.transform, false);
        player.AddComponent<Rigidbody>();
        player.AddComponent<BoxCollider>();

        IsoCharacterControl control = player.AddComponent<IsoCharacterControl>();
        control.speed = speed;
        control.jumpPower = jumpPower;
        control.jumpRaycastDistance = jumpRaycastDistance;
        control.playerCamera = Child("Camera", player.transform).AddComponent<Camera>();
        control.playerCamera.transform.localPosition = cameraPivot;
        control.playerCamera.transform.rotation = Quaternion.Euler(45, 0, 0);
        control.playerModel = model;
        // The spawn point is a root object, not a child of the player, so it stays where the
        // player started while the player moves.
        control.levelSpawnPoint = new GameObject(name + "SpawnPoint").transform;
        control.levelSpawnPoint.position = position;
        control.minHeight = position.y - heightAllowed;
        control.maxHeight = position.y + heightAllowed;

        ItemManager itemManager = player.AddComponent<ItemManager>();
        itemManager.playerBody = model.transform;
        itemManager.distanceToCheckForItems = reach;
        itemManager.layersToCheck = 1 << LayerMask.NameToLayer("UseableItems");

        FlashingButtons buttons = player.AddComponent<FlashingButtons>();
        buttons.flashTime = flashTime;
        buttons.numberOfTimesToFlash = timesToFlash;
        // The button prompts start hidden.
        buttons.aUp = Child("AUp", player.transform, false);
        buttons.aDown = Child("ADown", player.transform, false);
        buttons.bUp = Child("BUp", player.transform, false);
        buttons.bDown = Child("BDown", player.transform, false);
        buttons.xUp = Child("XUp", player.transform, false);
        buttons.xDown = Child("XDown", player.transform, false);
        buttons.yUp = Child("YUp", player.transform, false);
        buttons.yDown = Child("YDown", player.transform, false);
        return player;
    }

    public static T Item<T>(string name, Transform world, Vector3 position) where T : Item, new()
    {
        GameObject item = Solid(name, world, position, Vector3.one);
        item.AddComponent<Rigidbody>();
        T script = item.AddComponent<T>();
        script.heldPosition = heldPosition;
        return script;
    }

    //An object with a renderer and a box collider, placed in its parent.
    public static GameObject Solid(string name, Transform parent, Vector3 localPosition, Vector3 size)
    {
        GameObject solid = Child(name, parent);
        solid.transform.localPosition = localPosition;
        // Each solid gets its own material, named after the solid.
        solid.AddComponent<Renderer>().sharedMaterial = new Material { name = name };
        solid.AddComponent<BoxCollider>().size = size;
        return solid;
    }

    public static GameObject Child(string name, Transform parent, bool active = true)
    {
        GameObject child = new GameObject(name);
        // The parent is set before the local position, so zero places the child at its parent's
        // position.
        child.transform.parent = parent;
        child.transform.localPosition = Vector3.zero;
        child.SetActive(active);
        return child;
    }

    public static void Run(int frames, params string[] buttons)
    {
        // Each frame advances Time.time by 0.02 s, so 50 frames make one second; the loop ends
        // early once Application.Quit has set quitRequested.
        for (int i = 0; i < frames && !Application.quitRequested; i++)
            Host.RunFrame(frameTime, buttons);
    }

    public static void Print()
    {
        System.Console.WriteLine(clock.text);
        foreach (ItemManager player in new[] { playerOne, playerTwo }.Select(p => p.GetComponent<ItemManager>()))
            System.Console.WriteLine($"{player.name} at {player.transform.position}, holding {(player.currentItem ? player.currentItem.name : "nothing")}"
                + (player.powerGloveActive ? ", power glove on" : ""));
        // Only items whose own object is active are listed, so an item that has been switched off
        // is left out.
        foreach (Item item in new Item[] { key, radio, powerGlove }.Where(i => i.gameObject.activeSelf))
            System.Console.WriteLine($"{item.name} in {item.currentWorld} at {item.transform.position}"
                + (item.GetComponent<AudioSource>().isPlaying ? ", playing" : ""));
    }
}
