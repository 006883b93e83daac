using UnityEngine;

/// <summary>
/// The save-me dialog. Its diamond button sets diamondBtnPressed; GamePlayGUI.Update clears it and
/// starts the respawn countdown.
/// </summary>
public class SaveMe : MonoBehaviour
{
    public static SaveMe instance;
    public bool diamondBtnPressed;

    private void Awake()
    {
        instance = this;
    }
}
