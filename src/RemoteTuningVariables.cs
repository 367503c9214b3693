using UnityEngine;

public class RemoteTuningVariables : MonoBehaviour
{
    public static RemoteTuningVariables Instance;

    public float DefaultPrLimitAmount;
    public float PrLimitAmount { get; private set; }

    void Start()
    {
        Instance = this;

        // Zero until a remote value has been saved.
        DefaultPrLimitAmount = PlayerPrefs.GetFloat("PrLimitAmount", 0);
        PrLimitAmount = DefaultPrLimitAmount;

        RemoteSettings.Updated += HandleRemoteUpdate;

        DontDestroyOnLoad(gameObject);
    }

    private void HandleRemoteUpdate()
    {
        // Without a remote key, the last saved value stays, since PrLimitAmount is always the
        // value last saved.
        PrLimitAmount = RemoteSettings.GetFloat("PrLimitAmount", PrLimitAmount);
        PlayerPrefs.SetFloat("PrLimitAmount", PrLimitAmount);
        PlayerPrefs.Save();
    }
}
