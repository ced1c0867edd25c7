/*
 * Shop entry for one booster. myName is the PlayerPrefs key of the owned count, which is shown
 * every frame. BuyBooster subtracts myCost from Money and adds one to that count only when the
 * balance covers the cost, so a balance equal to the cost is enough.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuBoosterBTN : MonoBehaviour
{
    public int myCost;
    public string myName;
    public Text count;

    private void Update()
    {
        count.text = PlayerPrefs.GetInt(myName).ToString();
    }

    public void BuyBooster()
    {
        if (PlayerPrefs.GetInt("Money") >= myCost)
        {
            PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") - myCost);
            PlayerPrefs.SetInt(myName,PlayerPrefs.GetInt(myName)+1);
        }
    }

}
