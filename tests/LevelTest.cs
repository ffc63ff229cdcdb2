using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

//Each test starts on the small level that the example builds, and runs its frames.
public abstract class LevelTest
{
    protected LevelTest() => Level.Build();

    protected static void Near(Vector3 expected, Vector3 actual) => Assert.True(Vector3.Distance(expected, actual) < 1e-3f, $"{actual} is not {expected}");

    protected static Vector3 Forward(Component thing) => thing.transform.TransformDirection(new Vector3(0, 0, 1));

    protected static GameObject[] Named(string name) => Host.objects.Where(o => o.name == name).ToArray();

    protected static Animator Model(GameObject player) => player.transform.GetChild(0).GetComponent<Animator>();

    protected static ItemManager Hands(GameObject player) => player.GetComponent<ItemManager>();

    protected static Color Shown(Component thing) => thing.GetComponent<Renderer>().sharedMaterial.color;

    protected static Transform Point(string name, GameObject world, Vector3 localPosition)
    {
        Transform point = Level.Child(name, world.transform).transform;
        point.localPosition = localPosition;
        return point;
    }

    //Puts the player on top of a one-unit-high thing.
    protected static void StandOn(GameObject player, Component thing) => player.transform.position = thing.transform.position + new Vector3(0, 0.9f, 0);

    //A pad in PlayerOneWorld and its twin in PlayerTwoWorld, each with its light.
    protected static Pad PadWithTwin(Vector3 localPosition)
    {
        Pad[] pads = new[] { Level.playerOneWorld, Level.playerTwoWorld }.Select(world =>
        {
            GameObject pad = Level.Solid("Pad", world.transform, localPosition, new Vector3(2, 1, 2));
            Level.Child("PadLight", pad.transform, false).AddComponent<Light>();
            Pad script = pad.AddComponent<Pad>();
            script.finishedMaterial = new Material { name = "Finished" };
            return script;
        }).ToArray();
        pads[0].twin = pads[1];
        pads[1].twin = pads[0];
        return pads[0];
    }

    protected static Pointer CrystalPointer()
    {
        GameObject pointer = Level.Solid("Pointer", Level.playerOneWorld.transform, new Vector3(0, 1, 12), Vector3.one);
        pointer.AddComponent<AudioSource>();
        Pointer script = pointer.AddComponent<Pointer>();
        Pad[][] pairs = Enumerable.Range(0, 4).Select(i => new[] { PadWithTwin(new Vector3(-9 + 6 * i, -0.4f, 6)), PadWithTwin(new Vector3(-9 + 6 * i, -0.4f, 9)) }).ToArray();
        (script.pairOne, script.pairTwo, script.pairThree, script.pairFour) = (pairs[0], pairs[1], pairs[2], pairs[3]);
        Level.powerGlove.gameObject.SetActive(false);
        script.myPowerGlove = Level.powerGlove.gameObject;
        return script;
    }

    protected static PuzzleManager LightSockets()
    {
        Point("LightSocketOne", Level.playerOneWorld, new Vector3(-6, 1, -6));
        Point("LightSocketTwo", Level.playerOneWorld, new Vector3(6, 1, -6));
        PuzzleManager puzzleManager = Object.FindObjectOfType<PuzzleManager>();
        puzzleManager.successNoise = new AudioClip { name = "Success" };
        return puzzleManager;
    }

    protected static FinishPlatform[] FinishPlatforms()
    {
        FinishPlatform[] platforms = new[] { Level.playerOneWorld, Level.playerTwoWorld }.Select(world =>
        {
            GameObject platform = Level.Solid("FinishPlatform", world.transform, new Vector3(-10, -0.4f, -10), new Vector3(2, 1, 2));
            Level.Child("FinishLight", platform.transform, false);
            return platform.AddComponent<FinishPlatform>();
        }).ToArray();
        platforms[0].finishPlatform = platforms[1];
        platforms[1].finishPlatform = platforms[0];
        return platforms;
    }

    protected static LOSChecker LineOfSight(GameObject player)
    {
        GameObject checker = Level.Child("LOSChecker", player.transform);
        checker.transform.localPosition = new Vector3(0, 10, -10);
        checker.AddComponent<BoxCollider>().isTrigger = true;
        return checker.AddComponent<LOSChecker>();
    }
}
