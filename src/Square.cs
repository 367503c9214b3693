/*
 * When called, shows or hides its aim guide to match the static AimBoost flag.
 */
using UnityEngine;

public class Square : MonoBehaviour
{
    public GameObject AimGuide;

    public void CheckAimBoost()
    {
        AimGuide.SetActive(BoostVariables.AimBoost);
    }
}
