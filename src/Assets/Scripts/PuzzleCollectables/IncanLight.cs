using UnityEngine;

public class IncanLight : Item
{
    public GameObject glowingLight;

    internal Transform base1;
    internal Transform base2;

    internal PuzzleManager puzzleManager;

    internal override void ItemSpecificStart()
    {
        this.puzzleManager = FindObjectOfType<PuzzleManager>();
        this.base1 = GameObject.Find("LightSocketOne").transform;
        this.base2 = GameObject.Find("LightSocketTwo").transform;
    }//End of ItemSpecificStart()

    void Update()
    {
        if (glowingLight)
        {
            if (transform.parent == base1 && puzzleManager.levelOnePoweredUp && !glowingLight.activeSelf)
            {
                glowingLight.SetActive(true);

                GetComponent<Renderer>().materials[0].SetColor("_EmissionColor", Color.yellow);
                DynamicGI.UpdateMaterials(GetComponent<Renderer>());

                puzzleManager.BatteryPuzzleOneFinished();

            }//End of if player placed light on panel one and panel one is powered up.
            else if (transform.parent == base2 && puzzleManager.levelTwoPoweredUp && !glowingLight.activeSelf)
            {
                glowingLight.SetActive(true);

                GetComponent<Renderer>().materials[0].SetColor("_EmissionColor", Color.yellow);
                DynamicGI.UpdateMaterials(GetComponent<Renderer>());

                puzzleManager.BatteryPuzzleTwoFinished();
            }//End of if player placed light on panel two and panel two is powered up.
            else if ((transform.parent != base1 && transform.parent != base2) || (transform.parent == base1 && !puzzleManager.levelOnePoweredUp
                    || (transform.parent == base2 && !puzzleManager.levelTwoPoweredUp)))
            {
                if (glowingLight.activeSelf)
                {
                    glowingLight.SetActive(false);
                    GetComponent<Renderer>().materials[0].SetColor("_EmissionColor", Color.black);
                    DynamicGI.UpdateMaterials(GetComponent<Renderer>());
                }//End of if bulb is glowing.

            }//End of if bulb doesn't have a parent.
            
            if(transform.parent != base1 && transform.parent != base2 && glowingLight.activeSelf)
            {
                glowingLight.SetActive(false);
                GetComponent<Renderer>().materials[0].SetColor("_EmissionColor", Color.black);
                DynamicGI.UpdateMaterials(GetComponent<Renderer>());
            }

        }//End of if glowing light has been given a gameObject.
        
    }//End of Update()

    /// <summary>
    /// Sets the bulb parent to the base transform if the player is near the base and presses the use buttons.
    /// </summary>
    internal override void Activate()
    {
        if(Vector3.Distance(transform.position,base1.position) < 6f)
        {
            if (!puzzleManager.levelOneLightInstalled)
            {
                Drop();
                transform.parent = base1;
                GetComponent<Rigidbody>().isKinematic = true;
                transform.localPosition = new Vector3(0, 0, 0.0026f);
                puzzleManager.levelOneLightInstalled = true;
            }
        }//End of if near base one.
        else if (Vector3.Distance(transform.position,base2.position) < 6f && !puzzleManager.levelTwoLightInstalled)
        {
            Drop();
            transform.parent = base2;
            GetComponent<Rigidbody>().isKinematic = true;
            transform.localPosition = new Vector3(0, 0, 0.0026f);
            puzzleManager.levelTwoLightInstalled = true;
        }//End of if near base two.

    }//End of Activate()

    /// <summary>
    /// Picks up the item and attaches it to the player. Revert it back to its original state
    /// </summary>
    /// <param name="playerBody">Reference to the player.</param>
    internal override void PickUp(Transform playerBody)
    {
        if (transform.parent == base1)
        {
            puzzleManager.levelOneLightInstalled = false;
        }//End of if it was parented to base one.
        else if (transform.parent == base2)
        {
            puzzleManager.levelTwoLightInstalled = false;
        }//End of if it was parented to base two.

        gameObject.layer = LayerMask.NameToLayer("HeldItems");
        transform.parent = playerBody;
        GetComponent<Collider>().enabled = false;
        GetComponent<Rigidbody>().isKinematic = true;
        transform.localPosition = heldPosition;
        transform.localEulerAngles = heldRotation;
        Revert();
    }//End of PickUp()

}//End of IncanLight
