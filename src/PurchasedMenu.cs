using UnityEngine;
using UnityEngine.UI;

public class PurchasedMenu : MonoBehaviour
{
    // One sprite for each BoostType, in its order.
    public Sprite[] Sprites;

    public void SetIconSprite(BoostType boostType)
    {
        GetComponent<Image>().sprite = Sprites[(int)boostType];
    }
}
