using UnityEngine;

public class RadioPlayer : Item
{
    internal AudioSource myAudioSource;

    internal override void ItemSpecificStart()
    {
        myAudioSource = GetComponent<AudioSource>();

    }//End of ItemSpecificStart()

    void Update()
    {
        //Fade in and out depending on where it is.
        if (myAudioSource)
        {
            if (currentWorld == "PlayerOneWorld")
            {
                myAudioSource.volume = (1 / (Vector3.Distance(transform.position, GameObject.Find("PlayerOne").transform.position) / 13));
            }
            else if (currentWorld == "PlayerTwoWorld")
            {
                myAudioSource.volume = (1 / (Vector3.Distance(transform.position, GameObject.Find("PlayerTwo").transform.position) / 13));
            }

            if (myAudioSource.isPlaying)
            {
                //Sets the pan left if the radioplayer is in the red world
                if(currentWorld.Equals("PlayerOneWorld") && myAudioSource.panStereo != -1)
                {
                    myAudioSource.panStereo = -1;
                }//End of if in the world.
                //Sets the pan right if the radioplayer is in the blue world.
                else if (currentWorld.Equals("PlayerTwoWorld") && myAudioSource.panStereo != 1)
                {
                    myAudioSource.panStereo = 1;
                }//End of if in the world.

                //Turns on the music effect if it is turned off.
                if (transform.GetChild(0) && !transform.GetChild(0).gameObject.activeSelf)
                {
                    transform.GetChild(0).gameObject.SetActive(true);
                }//End of if the music effect is offfff
            }//End of if the audio source is playing
            else if(transform.GetChild(0) && transform.GetChild(0).gameObject.activeSelf)
            {
                transform.GetChild(0).gameObject.SetActive(false);
            }//End of if the audio source isn't playing and the effect is not turned off.
        }//End of if the object has an audio source

    }//End of Update()

    internal override void Activate()
    {
        Debug.Log("Radio Activated");
        if (myAudioSource)
        {
            if (myAudioSource.isPlaying)
            {
                myAudioSource.Pause();
            }
            else
            {
                myAudioSource.Play();
                if (currentWorld.Equals("PlayerOneWorld"))
                {
                    myAudioSource.panStereo = -1;
                }
                else if (currentWorld.Equals("PlayerTwoWorld"))
                {
                    myAudioSource.panStereo = 1;
                }
                else
                {
                    myAudioSource.panStereo = 0;
                    
                }
            }

        }
        else
        {
            Debug.LogError("Your radio doesn't have an audio source!");
        }

    }//End of Activate()
}
