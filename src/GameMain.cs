using UnityEngine;

// The game's entry point, called by GameEntry once the game's bundle is loaded: creates the game's
// managers and opens the first screen.
public class GameMain
{
    public void StartUp()
    {
        Debug.Log("GameMain.StartUp");
    }
}
