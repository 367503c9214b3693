/*
 * Publishes the started InitManager through Instance, null before its first frame, along with
 * BoostActivated.
 */
using UnityEngine;

public class InitManager : MonoBehaviour
{
    public static InitManager Instance;

    public bool BoostActivated;

    void Start()
    {
        Instance = this;
    }
}
