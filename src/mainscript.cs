/*
 * Publishes the started instance, null until its first frame, and holds the catapult object.
 */
using UnityEngine;

public class mainscript : MonoBehaviour
{
    public static mainscript Instance;

    public GameObject boxCatapult;

    void Start()
    {
        Instance = this;
    }
}
