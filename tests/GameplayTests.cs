using System.Linq;
using UnityEngine;
using Xunit;

//One test for each thing the game lets the players do.
public class GameplayTests : LevelTest
{
    [Fact]
    public void PlayerWalksAlongTheCameraAndRespawns()
    {
        GameObject player = Level.playerOne;
        player.GetComponent<IsoCharacterControl>().playerCamera.transform.rotation = Quaternion.Euler(45, 90, 0);
        Host.SetAxis("HorizontalPlayerOne", 1);
        Level.Run(10);
        Near(new Vector3(0, 0.5f, -1), player.transform.position);
        Near(new Vector3(0, 0, -1), Forward(player.transform.GetChild(0)));
        Assert.True(Model(player).GetBool("Walking"));

        Host.SetAxis("HorizontalPlayerOne", 0);
        player.transform.position = new Vector3(0, -10.5f, 0);
        Level.Run(1);
        Assert.False(Model(player).GetBool("Walking"));
        Near(new Vector3(0, 0.5f, 0), player.transform.position);
    }

    [Fact]
    public void JumpSlowsThePlayerUntilTheGroundIsMetAgain()
    {
        IsoCharacterControl control = Level.playerOne.GetComponent<IsoCharacterControl>();
        Rigidbody body = Level.playerOne.GetComponent<Rigidbody>();
        Level.Run(1, "JumpPlayerOne");
        Assert.True(control.jumping);
        Near(new Vector3(0, 5, 0), body.velocity);

        Host.SetAxis("HorizontalPlayerOne", 1);
        Level.Run(1, "JumpPlayerOne");
        Near(new Vector3(0, 5, 0), body.velocity);
        Near(new Vector3(5 * Level.frameTime / 1.5f, 0.5f, 0), body.position);
        Level.Run(5);
        Assert.False(control.jumping);
    }

    [Fact]
    public void NearestItemIsHighlightedPickedUpAndDropped()
    {
        GameObject player = Level.playerOne;
        Key key = Level.key;
        player.transform.position = new Vector3(2, 0.5f, 2);
        Level.Run(1);
        Assert.True(key.highlighted);
        Assert.Equal(Color.blue, Shown(key));

        //walking on to the glove leaves the key unhighlighted
        player.transform.position = new Vector3(-0.5f, 0.5f, 3);
        Level.Run(1);
        Assert.True(Level.powerGlove.highlighted);
        Assert.False(key.highlighted);
        Assert.Equal(Color.white, Shown(key));
        player.transform.position = new Vector3(2, 0.5f, 2);
        Level.Run(1, "PickUpAndDropPlayerOne");
        Assert.Same(key, Hands(player).currentItem);
        Assert.Same(player.transform.GetChild(0), key.transform.parent);
        Near(key.heldPosition, key.transform.localPosition);
        Assert.False(key.GetComponent<Collider>().enabled);
        Assert.True(key.GetComponent<Rigidbody>().isKinematic);
        Assert.Equal(LayerMask.NameToLayer("HeldItems"), key.gameObject.layer);
        Assert.True(Model(player).GetBool("Holding"));
        Assert.Equal(Color.white, Shown(key));

        player.transform.position = new Vector3(-8, 0.5f, -8);
        Level.Run(1, "PickUpAndDropPlayerOne");
        Level.Run(1);
        Assert.Null(Hands(player).currentItem);
        Assert.Null(key.transform.parent);
        Assert.True(key.GetComponent<Collider>().enabled);
        Assert.False(key.GetComponent<Rigidbody>().isKinematic);
        Assert.Equal(LayerMask.NameToLayer("UseableItems"), key.gameObject.layer);
        Assert.False(Model(player).GetBool("Holding"));
    }

    [Fact]
    public void PowerGloveGoesOnThePlayersHand()
    {
        Level.playerOne.transform.position = new Vector3(0, 0.5f, 2);
        Level.Run(1, "PickUpAndDropPlayerOne");
        Assert.True(Hands(Level.playerOne).powerGloveActive);
        Assert.True(Level.powerGlove.myPlayerPowerGlove.activeSelf);
        Assert.False(Level.powerGlove.gameObject.activeSelf);
        Assert.Null(Hands(Level.playerOne).currentItem);
    }

    [Fact]
    public void HeldItemIsSentToTheOtherWorld()
    {
        Key key = Level.key;
        Level.playerOne.transform.position = new Vector3(0, 0.5f, 2);
        Level.Run(1, "PickUpAndDropPlayerOne");
        Level.playerOne.transform.position = new Vector3(2, 0.5f, 2);
        Level.Run(1, "PickUpAndDropPlayerOne");
        Vector3 held = key.transform.position;
        Vector3 sent = held + new Vector3(1000, 1001, 0);

        Level.Run(1, "SendPlayerOne");
        GameObject[] orbs = Named("TeleportOrb(Clone)");
        Near(held, orbs[0].transform.position);
        Near(sent, orbs[1].transform.position);
        Assert.Equal("Zap", key.GetComponent<AudioSource>().lastOneShot.name);
        Assert.Null(Hands(Level.playerOne).currentItem);
        Level.Run(12);
        Assert.Equal(0.5f, Shown(key).a, 0.05f);
        Assert.Equal("PlayerOneWorld", key.currentWorld);

        Level.Run(1);
        Assert.Equal("PlayerTwoWorld", key.currentWorld);
        Near(sent, key.transform.position);
        Assert.False(key.GetComponent<Collider>().enabled);
        Level.Run(13);
        Assert.True(key.GetComponent<Collider>().enabled);
        Assert.False(key.GetComponent<Rigidbody>().isKinematic);
        Level.Run(3);
        Assert.Null(key.GetComponent<LOSFader>());
        Assert.Equal("Key", key.GetComponent<Renderer>().sharedMaterial.name);
        Assert.Empty(Named("TeleportOrb(Clone)"));
    }

    [Fact]
    public void RadioPlaysAndMovesTheMusicPlatformsOfItsWorld()
    {
        MusicPlatform[] platforms = new[] { Level.playerOneWorld, Level.playerTwoWorld }.Select(world =>
        {
            MusicPlatform platform = Level.Solid("MusicPlatform", world.transform, new Vector3(10, 0, 10), Vector3.one).AddComponent<MusicPlatform>();
            platform.musicBox = Level.radio.gameObject;
            platform.timeToMove = 1;
            platform.positionOne = Point("Bottom", world, new Vector3(10, 0, 10));
            platform.positionTwo = Point("Top", world, new Vector3(10, 4, 10));
            platform.myMusicSymbol = Level.Solid("MusicSymbol", platform.transform, Vector3.zero, Vector3.one);
            platform.finishedMaterial = new Material();
            return platform;
        }).ToArray();
        GameObject effect = Level.radio.transform.GetChild(0).gameObject;
        Level.playerOne.transform.position = new Vector3(-2, 0.5f, 0);
        Level.Run(1, "PickUpAndDropPlayerOne");
        Level.Run(1, "UsePlayerOne");
        AudioSource music = Level.radio.GetComponent<AudioSource>();
        Assert.True(music.isPlaying);
        Assert.Equal(-1, music.panStereo);
        Assert.True(effect.activeSelf);

        Level.Run(25);
        Assert.Equal(2, platforms[0].transform.position.y, 0.1f);
        Assert.Same(platforms[0].finishedMaterial, platforms[0].myMusicSymbol.GetComponent<Renderer>().sharedMaterial);
        Level.Run(40);
        Assert.Equal(2.8f, platforms[0].transform.position.y, 0.1f);
        Near(Level.playerTwoWorldPosition + new Vector3(10, 0, 10), platforms[1].transform.position);
        Assert.Equal("MusicSymbol", platforms[1].myMusicSymbol.GetComponent<Renderer>().sharedMaterial.name);

        Level.Run(1, "PickUpAndDropPlayerOne");
        Level.playerOne.transform.position = Level.radio.transform.position + new Vector3(0, 0, 26);
        Level.Run(1);
        Assert.Equal(0.5f, music.volume, 0.001f);
        Level.playerOne.transform.position = new Vector3(-2, 0.5f, 0);
        Level.Run(1, "PickUpAndDropPlayerOne");
        Level.Run(1, "UsePlayerOne");
        Assert.False(music.isPlaying);
        Assert.False(effect.activeSelf);
        Assert.Equal("MusicSymbol", platforms[0].myMusicSymbol.GetComponent<Renderer>().sharedMaterial.name);
    }

    [Fact]
    public void GoodBulbInItsSocketFinishesTheBatteryPuzzle()
    {
        PuzzleManager puzzleManager = LightSockets();
        IncanLightBroken broken = Level.Item<IncanLightBroken>("BrokenBulb", GameObject.Find("LightSocketOne").transform, Vector3.zero);
        broken.sparks = Level.Child("Sparks", broken.transform, false);
        IncanLight bulb = Level.Item<IncanLight>("Bulb", Level.playerOneWorld.transform, new Vector3(-6, 0.5f, -3));
        bulb.glowingLight = Level.Child("Glow", bulb.transform, false);
        Level.playerOne.transform.position = new Vector3(-6, 0.5f, -5);
        Level.Run(1);
        Assert.True(broken.sparks.activeSelf);

        Level.Run(1, "PickUpAndDropPlayerOne");
        Assert.Same(broken, Hands(Level.playerOne).currentItem);
        Assert.False(puzzleManager.levelOneLightInstalled);
        Assert.False(broken.sparks.activeSelf);

        Level.Run(1, "PickUpAndDropPlayerOne");
        Assert.Same(bulb, Hands(Level.playerOne).currentItem);
        Level.Run(1, "UsePlayerOne");
        Assert.Same(GameObject.Find("LightSocketOne").transform, bulb.transform.parent);
        Assert.True(puzzleManager.levelOneLightInstalled);
        Assert.True(bulb.glowingLight.activeSelf);
        Assert.Equal(Color.yellow, bulb.GetComponent<Renderer>().sharedMaterial.GetColor("_EmissionColor"));
        Assert.True(puzzleManager.batteryPuzzleOneFinished);
        Assert.Same(puzzleManager.successNoise, puzzleManager.myAudio.lastOneShot);
    }

    [Fact]
    public void CrystalPadsLockInPairsAndFinishTheOctagonPuzzle()
    {
        Pointer pointer = CrystalPointer();
        Level.Run(1);
        foreach (Pad[] pair in new[] { pointer.pairOne, pointer.pairTwo, pointer.pairThree, pointer.pairFour })
        {
            Level.Run(1);
            Vector3 toPair = pair[0].transform.position - pointer.transform.position;
            Near(new Vector3(toPair.x, 0, toPair.z).normalized, Forward(pointer));
            StandOn(Level.playerOne, pair[0]);
            StandOn(Level.playerTwo, pair[1].twin);
            Level.Run(1);
            Assert.True(pair[0].locked && pair[1].locked);
            Assert.Same(pair[1].finishedMaterial, pair[1].GetComponent<Renderer>().sharedMaterial);
            Assert.Equal(Color.yellow, pair[1].transform.GetChild(0).GetComponent<Light>().color);
            Assert.True(pointer.GetComponent<AudioSource>().isPlaying);
        }
        Assert.False(Object.FindObjectOfType<PuzzleManager>().octagonPuzzleFinished);

        Level.Run(1);
        Assert.True(Object.FindObjectOfType<PuzzleManager>().octagonPuzzleFinished);
        Assert.False(pointer.GetComponent<Renderer>().enabled);
        Assert.True(Level.powerGlove.gameObject.activeSelf);
        Assert.Single(Named("TeleportOrb(Clone)"));
        Assert.Equal("Zap", pointer.GetComponent<AudioSource>().lastOneShot.name);
    }

    [Fact]
    public void ClockCountsDownAndTheGameIsOverWhenItRunsOut()
    {
        GameObject overlay = Named("GameOverlayCanvas")[0];
        Level.Run(1);
        Assert.Equal("04:59", Level.clock.text);
        Assert.False(overlay.activeSelf);

        Object.FindObjectOfType<LevelManager>().timeLeft = 0.1f;
        Host.SetAxis("HorizontalPlayerOne", 1);
        Level.Run(6);
        Assert.Equal("00:00", Level.clock.text);
        Assert.True(overlay.activeSelf);
        foreach (GameObject player in new[] { Level.playerOne, Level.playerTwo })
        {
            Assert.False(player.GetComponent<IsoCharacterControl>().enabled);
            Assert.False(Model(player).GetBool("Walking"));
        }
        Vector3 stopped = Level.playerOne.transform.position;
        Level.Run(5);
        Near(stopped, Level.playerOne.transform.position);
        Assert.Equal("00:00", Level.clock.text);
    }

    [Fact]
    public void MenuButtonsLoadTheirLevels()
    {
        Level.Run(1);
        LevelManager levelManager = Object.FindObjectOfType<LevelManager>();
        Application.loadedLevel = 1;
        levelManager.restWorld();
        Assert.Equal(1, Application.requestedLevel);
        levelManager.quitWorld();
        Assert.Equal("MainMenu", Application.requestedLevel);
        levelManager.startWorld();
        Assert.Equal("Parallel", Application.requestedLevel);
        levelManager.quit();
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void BothPlayersOnTheFinishPlatformsEndTheGame()
    {
        FinishPlatform[] platforms = FinishPlatforms();
        StandOn(Level.playerOne, platforms[0]);
        StandOn(Level.playerTwo, platforms[1]);
        Level.Run(1);
        Assert.Equal(Color.red, Shown(platforms[0]));
        Assert.Equal(Color.blue, Shown(platforms[1]));
        Assert.All(platforms, p => Assert.True(p.transform.GetChild(0).gameObject.activeSelf));

        Level.Run(249);
        Assert.Null(Application.requestedLevel);
        Level.Run(2);
        Assert.Equal("TheEnd", Application.requestedLevel);
    }

    [Fact]
    public void DoorsOpenAndTheEndSceneLoadsTheFirstLevel()
    {
        GameObject door = Level.Solid("Door", Level.playerOneWorld.transform, new Vector3(-10, 1, 0), new Vector3(3, 3, 3));
        door.GetComponent<BoxCollider>().isTrigger = true;
        Animation[] doors = new[] { "LeftDoor", "RightDoor" }.Select(name => Level.Child(name, door.transform).AddComponent<Animation>()).ToArray();
        DoorScript doorScript = door.AddComponent<DoorScript>();
        doorScript.DoorAnimationLeft = new AnimationClip { name = "DoorLeftOpen" };
        doorScript.DoorAnimationRight = new AnimationClip { name = "DoorRightOpen" };
        FlashingButtons buttons = Level.playerOne.GetComponent<FlashingButtons>();
        Level.Run(1);
        (buttons.flashedA, buttons.flashedX, buttons.startFlash) = (true, true, false);

        Level.playerOne.transform.position = new Vector3(-10, 0.5f, 0);
        Level.Run(1);
        Assert.True(buttons.startFlash);
        Assert.False(doors[0].IsPlaying("DoorLeftOpen"));
        Level.Run(1, "UsePlayerOne");
        Assert.True(doors[0].IsPlaying("DoorLeftOpen"));
        Assert.True(doors[1].IsPlaying("DoorRightOpen"));

        GameObject endDoor = Level.Solid("EndDoor", Level.playerOneWorld.transform, new Vector3(10, 1, 0), new Vector3(3, 3, 3));
        endDoor.GetComponent<BoxCollider>().isTrigger = true;
        Animation[] endParts = new[] { "LeftDoor", "RightDoor", "LightCube" }.Select(name => Level.Child(name, endDoor.transform).AddComponent<Animation>()).ToArray();
        EndSceneDoor endScript = endDoor.AddComponent<EndSceneDoor>();
        endScript.DoorAnimationLeft = doorScript.DoorAnimationLeft;
        endScript.DoorAnimationRight = doorScript.DoorAnimationRight;
        Level.Run(1);
        Level.playerOne.transform.position = new Vector3(10, 0.5f, 0);
        Level.Run(1);
        Assert.True(endParts[0].IsPlaying("DoorLeftOpen"));
        Assert.True(endParts[1].IsPlaying("DoorRightOpen"));
        Assert.True(endParts[2].IsPlaying("lightcubeScaleX"));

        GameObject end = Level.Solid("End", Level.playerTwoWorld.transform, new Vector3(10, 1, 0), new Vector3(3, 3, 3));
        end.GetComponent<BoxCollider>().isTrigger = true;
        end.AddComponent<EndGameScript>();
        Level.playerTwo.transform.position = Level.playerTwoWorldPosition + new Vector3(10, 0.5f, 0);
        Level.Run(1);
        Assert.Equal(0, Application.requestedLevel);
    }

    [Fact]
    public void KillZonePutsWhatEntersBackAtTheSpawnPoint()
    {
        GameObject zone = Level.Solid("KillZone", Level.playerOneWorld.transform, new Vector3(8, 0.5f, -8), new Vector3(2, 2, 2));
        zone.GetComponent<BoxCollider>().isTrigger = true;
        zone.AddComponent<KillZone>().levelSpawnPoint = Level.playerOne.GetComponent<IsoCharacterControl>().levelSpawnPoint;
        Level.playerOne.transform.position = new Vector3(8, 0.5f, -8);
        Level.Run(1);
        Near(new Vector3(0, 0.5f, 0), Level.playerOne.transform.position);
    }

    [Fact]
    public void WhatStandsBetweenTheCameraAndThePlayerFades()
    {
        LOSChecker checker = LineOfSight(Level.playerOne);
        GameObject wall = Level.Solid("Wall", Level.playerOneWorld.transform, new Vector3(0, 5, -5), Vector3.one);
        Level.Run(1);
        Assert.Equal(Vector3.Distance(checker.transform.position, Level.playerOne.transform.position), checker.GetComponent<BoxCollider>().size.z, 0.001f);
        Assert.True(wall.GetComponent<LOSFader>().fadingOut);
        Level.Run(15);
        Assert.InRange(Shown(wall.transform).a, 0.45f, 0.5f);

        wall.transform.position = new Vector3(20, 5, 20);
        Level.Run(15);
        Assert.Null(wall.GetComponent<LOSFader>());
        Assert.Equal("Wall", wall.GetComponent<Renderer>().sharedMaterial.name);
    }

    [Fact]
    public void ButtonHintsFlashInTurn()
    {
        FlashingButtons buttons = Level.playerOne.GetComponent<FlashingButtons>();
        Level.Run(27);
        Assert.True(buttons.aUp.activeSelf && !buttons.aDown.activeSelf);
        Level.Run(26);
        Assert.True(!buttons.aUp.activeSelf && buttons.aDown.activeSelf);
        Level.Run(60);
        Assert.True(buttons.flashedA);
        Assert.False(buttons.aUp.activeSelf || buttons.aDown.activeSelf);

        Level.playerOne.transform.position = new Vector3(1.5f, 0.5f, 2.5f);
        Level.Run(27);
        Assert.True(buttons.xUp.activeSelf);

        (buttons.flashedX, buttons.flashedB, buttons.startFlash) = (true, true, false);
        Hands(Level.playerOne).powerGloveActive = true;
        Level.playerOne.transform.position = new Vector3(2, 0.5f, 2);
        Level.Run(1, "PickUpAndDropPlayerOne");
        Level.Run(26);
        Assert.True(buttons.yUp.activeSelf);
    }

    [Fact]
    public void MenuTurnsEachFrame()
    {
        RotateMenu menu = new GameObject("Menu").AddComponent<RotateMenu>();
        menu.rotationSpeed = 10;
        Level.Run(3);
        Near(new Vector3(-0.5f, 0.8660254f, 0), menu.transform.up);
    }
}
