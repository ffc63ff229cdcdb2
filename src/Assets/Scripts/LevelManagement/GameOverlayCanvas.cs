using UnityEngine;

/// <summary>
/// The game over overlay. It is hidden at the start of the level and shown when the time is out.
/// Its buttons call LevelManager.restWorld and LevelManager.quitWorld.
/// </summary>
public class GameOverlayCanvas : MonoBehaviour
{
    /// <summary>
    /// Shows or hides the overlay.
    /// </summary>
    /// <param name="active">True to show the overlay.</param>
    internal void canvasActive(bool active)
    {
        gameObject.SetActive(active);
    }//End of canvasActive()
}//End of GameOverlayCanvas
