using UnityEngine;

/// <summary>
/// This class represents the pads that both players have to be on at the same time in order for the level to end.
/// </summary>

public class Pad : MonoBehaviour
{
    /// <summary>
    /// The reference for the twin pad.
    /// </summary>
    public Pad twin;

    /// <summary>
    /// The locked material.
    /// </summary>
    public Material finishedMaterial;
    /// <summary>
    /// The activated red material from the red world .
    /// </summary>
    public Material activeRed;
    /// <summary>
    /// The activated blue material from the blue world.
    /// </summary>
    public Material activeBlue;
    internal bool locked;
    internal bool activated;
    internal Material originalMaterial;

	void Start ()
    {
        activated = false;
        locked = false;
        originalMaterial = GetComponent<Renderer>().sharedMaterial;
	}

    /// <summary>
    /// Activates the pad if the player steps on the pad. The pad has to be in the same world as the player.
    /// </summary>
    /// <param name="other">The other gameObject that collides with the pad.</param>
    void OnCollisionStay(Collision other)
    {
        if (!locked && !activated && other.collider.transform.root.tag.Equals("Player"))
        {
            Activate(other.transform.root.name);
            twin.Activate(other.transform.root.name);
        }//End of if pad is not activated and the player steps on it.

    }//End of OnCollisionStay()

    /// <summary>
    /// Deactivates the pad if the player steps on the pad. The pad has to be in the same world as the player.
    /// </summary>
    /// <param name="other">The other gameObject that collides with the pad.</param>
    void OnCollisionExit(Collision other)
    {
        if (!locked && activated && other.collider.transform.root.tag.Equals("Player"))
        {
            Deactivate();
            twin.Deactivate();
        }//End of if pad is activated and the player that stepped on it leaves.

    }//End of OnCollisionExit()

    /// <summary>
    /// If both pads are activated at the same time, it will lock the activation for good.
    /// </summary>
    internal void Lock()
    {
        GetComponent<Renderer>().material = finishedMaterial;
        transform.GetChild(0).gameObject.SetActive(true);
        transform.GetChild(0).GetComponent<Light>().color = Color.yellow;
        locked = true;
    }//End of Lock()

    /// <summary>
    /// Activates the pad depending on the gameobject that stepped on it.
    /// </summary>
    internal void Activate(string playerName)
    {
        if(playerName.Equals("PlayerOne"))
        {
            GetComponent<Renderer>().material.color = Color.red;
            transform.GetChild(0).gameObject.SetActive(true);
            transform.GetChild(0).GetComponent<Light>().color = Color.red;
        }//End of if player one stepped on it.
        else if(playerName.Equals("PlayerTwo"))
        {
            GetComponent<Renderer>().material.color = Color.blue;
            transform.GetChild(0).gameObject.SetActive(true);
            transform.GetChild(0).GetComponent<Light>().color = Color.blue;
        }//End of if player two stepped on it.


        activated = true;
        
    }//End of activate()

    /// <summary>
    /// Revert the pad back to its original material and deactivate it.
    /// </summary>
    internal void Deactivate()
    {
        activated = false;
        GetComponent<Renderer>().sharedMaterial = originalMaterial;
        transform.GetChild(0).gameObject.SetActive(false);
    }//End of Deactivate()

}//End of Pad
