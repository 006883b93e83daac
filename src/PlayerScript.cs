using UnityEngine;

/// <summary>
/// The runner. Its transform's z is the run's distance; playerFBX are the character's models, each
/// with an Animator.
/// </summary>
public class PlayerScript : MonoBehaviour
{
    public static PlayerScript instance;
    public GameObject[] playerFBX;

    private void Awake()
    {
        instance = this;
    }
}
