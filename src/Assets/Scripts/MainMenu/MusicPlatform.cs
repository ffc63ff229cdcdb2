using UnityEngine;

/// <summary>
/// Represents the platform that moves up and down when the radio is played.
/// </summary>
public class MusicPlatform : MonoBehaviour
{
    /// <summary>
    /// The music box the platform is listening to.
    /// </summary>
    public GameObject musicBox;
    
    internal bool movingOut;
    /// <summary>
    /// The time it takes for the platform to go from the bottom to the top.
    /// </summary>
    public float timeToMove;
    internal float moveTimer;
    /// <summary>
    /// The bottom
    /// </summary>
    public Transform positionOne;
    /// <summary>
    /// The top.
    /// </summary>
    public Transform positionTwo;

    /// <summary>
    /// The empty symbol on the platform.
    /// </summary>
    public GameObject myMusicSymbol;
    internal Material originalMusicSymbolMaterial;
    /// <summary>
    /// The symbol that appears when it is done moving. Only shows in the red world.
    /// </summary>
    public Material finishedMaterial;
    
    /// <summary>
    /// Sets all fields to its original state.
    /// </summary>
	void Start ()
    {
        moveTimer = 0;
        movingOut = true;
        originalMusicSymbolMaterial = myMusicSymbol.GetComponent<Renderer>().sharedMaterial;
    }//End of Start()
	
    /// <summary>
    /// Check to see if the musicbox is activated or not.
    /// </summary>
	void Update ()
    {
        //If the radio has been turned on and is in the same world as the platform.
	    if(musicBox.GetComponent<AudioSource>().isPlaying && musicBox.GetComponent<Item>().currentWorld.Equals(transform.root.name))
        {
            myMusicSymbol.GetComponent<Renderer>().material = finishedMaterial;
            //Moves the platform out from the bottom to the top over the time it is allowed to take. It then changes directions
            //and returns back down to its orignal spot. It does this repeatedly until the player turns the radio off.
            if (movingOut)
            {
                transform.position = Vector3.Lerp(positionOne.position, positionTwo.position, moveTimer / timeToMove);
            }
            else
            {
                transform.position = Vector3.Lerp(positionTwo.position, positionOne.position, moveTimer / timeToMove);
            }
            moveTimer += Time.deltaTime;

            if (moveTimer >= timeToMove)
            {
                moveTimer = 0;

                if (movingOut)
                {
                    movingOut = false;
                }
                else
                {
                    movingOut = true;
                }

            }//End of if the move timer has run up.
        }//End of if the music box is playing and in the right world.
        else
        {
            myMusicSymbol.GetComponent<Renderer>().sharedMaterial = originalMusicSymbolMaterial;
        }//End of if not playing.

    }//End of Update()

    
}
