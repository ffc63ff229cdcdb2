/*
 * Gameplay rules are checked by placing players and items, stepping the level a set number of
 * frames with an optional named input held, and then asserting on held items, worlds, colours,
 * lights, audio and puzzle flags. The scene setup, input names and helpers such as Hands, Shown
 * and StandOn come from the LevelTest base.
 */
using UnityEngine;
using Xunit;

//The rules, branches and error paths that the gameplay rests on.
public class RuleTests : LevelTest
{
    [Fact]
    public void NothingIsSentWithoutTheGlove()
    {
        // Holding send for 30 frames without the power glove must leave the key in hand, still in
        // PlayerOneWorld, with no TeleportOrb clone spawned.
        Level.playerOne.transform.position = new Vector3(2, 0.5f, 2);
        Level.Run(1, "PickUpAndDropPlayerOne");
        Level.Run(30, "SendPlayerOne");
        Assert.Same(Level.key, Hands(Level.playerOne).currentItem);
        Assert.Equal("PlayerOneWorld", Level.key.currentWorld);
        Assert.Empty(Named("TeleportOrb(Clone)"));
    }

    [Fact]
    public void NearerOfTwoItemsIsHighlightedAndPickingUpSwaps()
    {
        RedSphere sphere = Level.Item<RedSphere>("RedSphere", Level.playerOneWorld.transform, new Vector3(3, 0.5f, 4));
        Level.playerOne.transform.position = new Vector3(2, 0.5f, 2.5f);
        // From this spot the key is expected to be the nearer item, so only it is highlighted and
        // the sphere stays white.
        Level.Run(1);
        Assert.True(Level.key.highlighted);
        Assert.False(sphere.highlighted);
        Assert.Equal(Color.white, Shown(sphere));

        Level.Run(1, "PickUpAndDropPlayerOne");
        // At z = 4 the sphere comes within reach, so a second pick-up swaps items: the sphere goes
        // into the hand, and the key is unparented with its collider switched back on.
        Level.playerOne.transform.position = new Vector3(2, 0.5f, 4);
        Level.Run(1, "PickUpAndDropPlayerOne");
        Assert.Same(sphere, Hands(Level.playerOne).currentItem);
        Assert.Null(Level.key.transform.parent);
        Assert.True(Level.key.GetComponent<Collider>().enabled);
    }

    [Fact]
    public void InPlayerTwoWorldItemsShowRedPanRightAndAreSentBack()
    {
        RadioPlayer radio = Level.Item<RadioPlayer>("Radio", Level.playerTwoWorld.transform, new Vector3(2, 0.5f, 0));
        // The MusicEffect child starts inactive, so using the radio has an effect object to
        // switch.
        Level.Child("MusicEffect", radio.transform, false);
        Level.Run(1);
        Assert.Equal(Color.red, Shown(radio));

        // The glove is switched on directly so the send is not blocked as in the first test.
        Hands(Level.playerTwo).powerGloveActive = true;
        Level.Run(1, "PickUpAndDropPlayerTwo");
        Level.Run(1, "UsePlayerTwo");
        // Unity's panStereo runs from -1 to 1, so 1 means the sound is panned fully right.
        Assert.Equal(1, radio.GetComponent<AudioSource>().panStereo);
        Vector3 held = radio.transform.position;
        Level.Run(14, "SendPlayerTwo");
        Assert.Equal("PlayerOneWorld", radio.currentWorld);
        // After 14 frames of send, the radio should land in PlayerOneWorld offset from where it
        // was held by -1000 on x and -999 on y.
        Near(held - new Vector3(1000, 999, 0), radio.transform.position);
    }

    [Fact]
    public void JumpLastsWhileNoGroundIsUnderThePlayer()
    {
        // Starting at y = 3 leaves no ground under the player, so the jump flag must still be set
        // 20 frames later.
        Level.playerOne.transform.position = new Vector3(0, 3, 0);
        Level.Run(1, "JumpPlayerOne");
        Level.Run(20);
        Assert.True(Level.playerOne.GetComponent<IsoCharacterControl>().jumping);
    }

    [Fact]
    public void OnlyThePairThePointerFacesLocksAndUnlockedPadsGoDarkWhenLeft()
    {
        Pointer pointer = CrystalPointer();
        // Both pads of pair two light up, but that pair must not lock because only the faced pair
        // locks.
        StandOn(Level.playerOne, pointer.pairTwo[0]);
        StandOn(Level.playerTwo, pointer.pairTwo[1].twin);
        Level.Run(2);
        Assert.True(pointer.pairTwo[0].activated && pointer.pairTwo[1].activated);
        Assert.Equal(Color.red, Shown(pointer.pairTwo[0].twin));
        Assert.Equal(Color.blue, pointer.pairTwo[1].transform.GetChild(0).GetComponent<Light>().color);
        Assert.False(pointer.pairTwo[0].locked);

        // Moving player one to the origin unstands the unlocked pair, which hides the light child
        // and puts back the plain Pad material.
        Level.playerOne.transform.position = new Vector3(0, 0.5f, 0);
        Level.Run(1);
        Assert.False(pointer.pairTwo[0].activated || pointer.pairTwo[0].twin.activated);
        Assert.False(pointer.pairTwo[0].transform.GetChild(0).gameObject.activeSelf);
        Assert.Equal("Pad", pointer.pairTwo[0].GetComponent<Renderer>().sharedMaterial.name);

        StandOn(Level.playerOne, pointer.pairOne[0]);
        StandOn(Level.playerTwo, pointer.pairOne[1].twin);
        Level.Run(1);
        // Pair one was matched before player one left, so it stays locked and activated with its
        // light still on.
        Level.playerOne.transform.position = new Vector3(0, 0.5f, 0);
        Level.Run(1);
        Assert.True(pointer.pairOne[0].locked && pointer.pairOne[0].activated);
        Assert.True(pointer.pairOne[0].transform.GetChild(0).gameObject.activeSelf);
    }

    [Fact]
    public void BulbGlowsOnlyInAPoweredSocketAndFinishesThePuzzleOnce()
    {
        PuzzleManager puzzleManager = LightSockets();
        IncanLight bulb = Level.Item<IncanLight>("Bulb", Level.playerOneWorld.transform, new Vector3(0, 0.5f, -4));
        bulb.glowingLight = Level.Child("Glow", bulb.transform, false);
        Level.Run(1);
        (puzzleManager.levelOneLightInstalled, puzzleManager.levelTwoLightInstalled) = (false, false);
        Level.playerOne.transform.position = new Vector3(0, 0.5f, -3);
        Level.Run(1, "PickUpAndDropPlayerOne");
        // Using the bulb away from any socket keeps it in hand.
        Level.Run(1, "UsePlayerOne");
        Assert.Same(bulb, Hands(Level.playerOne).currentItem);

        // At x = 5.5 the bulb goes into LightSocketTwo but stays dark, so that socket is treated
        // as unpowered.
        Level.playerOne.transform.position = new Vector3(5.5f, 0.5f, -5);
        Level.Run(1, "UsePlayerOne");
        Assert.Same(GameObject.Find("LightSocketTwo").transform, bulb.transform.parent);
        Assert.False(bulb.glowingLight.activeSelf);

        Level.Run(1, "PickUpAndDropPlayerOne");
        // At x = -5.5 the socket is powered, so the bulb glows and puzzle one finishes.
        Level.playerOne.transform.position = new Vector3(-5.5f, 0.5f, -5);
        Level.Run(1, "UsePlayerOne");
        Assert.True(bulb.glowingLight.activeSelf);
        Assert.True(puzzleManager.batteryPuzzleOneFinished);

        // The last one-shot is cleared so any new sound from reinstalling can be detected; the
        // null check later shows the finish plays only once.
        puzzleManager.myAudio.lastOneShot = null;
        Level.Run(1, "PickUpAndDropPlayerOne");
        Assert.False(bulb.glowingLight.activeSelf);
        Assert.Equal(Color.black, bulb.GetComponent<Renderer>().sharedMaterial.GetColor("_EmissionColor"));
        Level.Run(1, "UsePlayerOne");
        Assert.True(bulb.glowingLight.activeSelf);
        Assert.Null(puzzleManager.myAudio.lastOneShot);
    }

    [Fact]
    public void FinishPlatformAloneLoadsNothingAndRevertsWhenLeft()
    {
        FinishPlatform[] platforms = FinishPlatforms();
        StandOn(Level.playerOne, platforms[0]);
        // 300 frames on one platform alone must request no level and keep its child object hidden.
        Level.Run(300);
        Assert.True(platforms[0].activated);
        Assert.False(platforms[0].transform.GetChild(0).gameObject.activeSelf);
        Assert.Null(Application.requestedLevel);

        // Stepping off reverts the platform's activation and its FinishPlatform material.
        Level.playerOne.transform.position = new Vector3(0, 0.5f, 0);
        Level.Run(1);
        Assert.False(platforms[0].activated);
        Assert.Equal("FinishPlatform", platforms[0].GetComponent<Renderer>().sharedMaterial.name);
    }

    [Fact]
    public void LineOfSightLeavesThePlayersPartsAndKillZonesAlone()
    {
        LOSChecker checker = LineOfSight(Level.playerOne);
        GameObject hat = Level.Solid("Hat", Level.playerOne.transform, new Vector3(0, 1, -1), Vector3.one);
        GameObject zone = Level.Solid("KillZone", Level.playerOneWorld.transform, new Vector3(0, 5, -5), Vector3.one);
        zone.tag = "KillZone";
        // Two frames let the checker run, and neither the player's own hat nor the KillZone-tagged
        // block may receive an LOSFader.
        Level.Run(2);
        Assert.Null(hat.GetComponent<LOSFader>());
        Assert.Null(zone.GetComponent<LOSFader>());
    }
}
