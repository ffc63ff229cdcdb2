/*
 * Counts down the level time each frame; once it drops below zero, idles and disables both
 * players' IsoCharacterControl and shows the game overlay. Also offers scene loading and quit
 * methods for buttons.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour {

    public float timeLeft = 5f;
    public bool timeElapsed;
    private GameObject Player1;
    private GameObject Player2;
    internal GameOverlayCanvas gameOverlayCanvas;
		// Use this for initialization
	void Start () {
        // The inspector value is in minutes; e.g. 5 becomes 300 seconds, which Clock shows as
        // 05:00.
        timeLeft = timeLeft * 60;
        Player1 = GameObject.Find("PlayerOne");
        Player2 = GameObject.Find("PlayerTwo");
        gameOverlayCanvas = FindObjectOfType<GameOverlayCanvas>();
        if(gameOverlayCanvas)
        {
            gameOverlayCanvas.canvasActive(false);
        }
	}
	
	// Update is called once per frame
	void Update () {
        // progress returns its argument unchanged, so this just subtracts the frame's elapsed
        // seconds.
        timeLeft = progress(timeLeft) - Time.deltaTime;

        if (timeLeft < 0)
        {
            // Runs again every frame while timeLeft stays negative, since nothing stops the
            // countdown.
            timeHasElapsed();
        }
	}

    public float progress(float timeLeft)
    {
        return timeLeft;
    }
    public void restWorld()
    {
        Application.LoadLevel(Application.loadedLevel);
    }
    public void quitWorld()
    {
        Application.LoadLevel("MainMenu");
    }
    public void startWorld()
    {
        Application.LoadLevel("Parallel");
    }
    public void quit()
    {
        Application.Quit();
    }

    private void timeHasElapsed()
    {
        timeElapsed = true;
        if(gameOverlayCanvas)
        {
            // These players are touched only if a canvas was found in Start.
            Player1.GetComponent<IsoCharacterControl>().SetPlayerToIdle();
            Player2.GetComponent<IsoCharacterControl>().SetPlayerToIdle();
            Player1.GetComponent<IsoCharacterControl>().enabled = false;
            Player2.GetComponent<IsoCharacterControl>().enabled = false;

            gameOverlayCanvas.canvasActive(true);
        }//End of if there is a gameOverlayCanvas.
        Debug.Log("Game over");
        
    }
    private void itemDestroyed()
    {
        increaseTime();
    }
    private void increaseTime()
    {
    }
}
