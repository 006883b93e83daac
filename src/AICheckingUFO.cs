using UnityEngine;

/// <summary>
/// The UFO's AI. It starts disabled on the object named "UFO"; taptoPlayButton enables it when the
/// run begins.
/// </summary>
public class AICheckingUFO : MonoBehaviour
{
}
