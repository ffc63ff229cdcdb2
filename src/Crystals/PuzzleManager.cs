/*
 * Keeps the game's puzzle and level flags and plays a success sound when a puzzle is solved. Start
 * clears the three puzzle flags and sets the level flags. Each finish method sets its own flag and
 * plays successNoise through the object's AudioSource, if there is one.
 */
using UnityEngine;

public class PuzzleManager : MonoBehaviour {

	public AudioClip successNoise;

	internal AudioSource myAudio;

	internal bool octagonPuzzleFinished;
	internal bool batteryPuzzleOneFinished;
	internal bool batteryPuzzleTwoFinished;

	internal bool levelOnePoweredUp;

	internal bool levelOneLightInstalled;

	internal bool levelTwoPoweredUp;

	internal bool levelTwoLightInstalled;

	// Use this for initialization
	void Start () {
		octagonPuzzleFinished = false;
		batteryPuzzleOneFinished = false;
		batteryPuzzleTwoFinished = false;

		levelOneLightInstalled = true;
		levelTwoLightInstalled = true;

		// Level one starts powered and level two does not; both lights start installed.
		levelOnePoweredUp = true;
		levelTwoPoweredUp = false;

		myAudio = GetComponent<AudioSource> ();
		if (!myAudio)
			Debug.LogWarning ("Puzzle manager doesn't have an audio source!");
	}


	internal void OctagonPuzzleFinished()
	{
		// Later calls find the flag set and do nothing, so the sound plays only once per puzzle.
		if (!octagonPuzzleFinished) {
			octagonPuzzleFinished = true;
			if(myAudio)
				myAudio.PlayOneShot (successNoise);
		}
	}

	internal void BatteryPuzzleOneFinished()
	{
		if (!batteryPuzzleOneFinished) {
			batteryPuzzleOneFinished = true;

			if(myAudio)
				myAudio.PlayOneShot (successNoise);
		}
	}

	internal void BatteryPuzzleTwoFinished()
	{
		if (!batteryPuzzleTwoFinished) {
			batteryPuzzleTwoFinished = true;
			if(myAudio)
				myAudio.PlayOneShot (successNoise);
		}
	}


}
