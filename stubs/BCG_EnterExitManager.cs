// Stands in for the enter-exit asset's manager: the character on foot gets into the vehicle and out
// of it again.
using UnityEngine;

public class BCG_EnterExitManager : MonoBehaviour
{
    public static BCG_EnterExitManager Instance;

    /// <summary>
    /// The character on foot; empty when the scene has none.
    /// </summary>
    public GameObject BCGCharacterPlayer;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// The character gets in, hidden in the vehicle, or, when it is in, gets out and shows again.
    /// </summary>
    public void Interact()
    {
        BCGCharacterPlayer.SetActive(!BCGCharacterPlayer.activeSelf);
        Debug.Log(BCGCharacterPlayer.activeSelf ? "The character gets out of the vehicle" : "The character gets into the vehicle");
    }
}
