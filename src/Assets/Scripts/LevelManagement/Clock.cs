/*
 * Shows the LevelManager's remaining time as MM:SS text on this object's Text component,
 * rebuilding the string every frame and showing 00:00 once time has run out.
 */
using UnityEngine;
using UnityEngine.UI;

public class Clock : MonoBehaviour
{
    private LevelManager levelManager;

    void Start()
    {
        levelManager = FindObjectOfType<LevelManager>();
    }

    void Update()
    {
        if(levelManager)
        {
            if (levelManager.timeLeft > 0)
            {
                GetComponent<Text>().text = string.Empty;
                // Each part is cast to int before the math, dropping the fraction; e.g. timeLeft
                // 125.7 becomes 125, so 2 minutes shows as "02" and 5 seconds as "05", giving
                // 02:05.
                if ((int)levelManager.timeLeft / 60 >= 10)
                {
                    GetComponent<Text>().text += (int)levelManager.timeLeft / 60;
                }
                else
                {
                    GetComponent<Text>().text += "0" + (int)levelManager.timeLeft / 60;
                }
                GetComponent<Text>().text += ":";

                if ((int)levelManager.timeLeft % 60 >= 10)
                {
                    GetComponent<Text>().text += (int)levelManager.timeLeft % 60;
                }
                else
                {
                    GetComponent<Text>().text += "0" + (int)levelManager.timeLeft % 60;
                }

            }//End of if the time has not elapsed
            else
            {//If the time has elapsed
                // Also covers exactly zero, since the branch above needs timeLeft above 0.
                GetComponent<Text>().text = "00:00";
            }
        }//End of levelmanager exists

    }//End of Update
}
