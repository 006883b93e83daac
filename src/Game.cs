using UnityEngine;

/// <summary>
/// Holds the state of play that GamePlayGUI reads and sets. Each load of the screen begins in Start,
/// the state that taptoPlayButton waits for.
/// </summary>
public class Game : MonoBehaviour
{
    public enum GameState { Start, Playing, None }

    public static GameState gameState;

    private void Awake()
    {
        gameState = GameState.Start;
    }
}
