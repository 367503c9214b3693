/*
 * Sets its object's Image to the sprite at that index; an out-of-range index throws.
 */
using UnityEngine;
using UnityEngine.UI;

public class RewardIcon : MonoBehaviour
{
    // Index 0 is the gem.
    public Sprite[] Sprites;

    public void SetIconSprite(int index)
    {
        GetComponent<Image>().sprite = Sprites[index];
    }
}
