using System;
using UnityEngine;

// Does Unity's part: creates the GameEntry object and runs frames, passing each typed line to the
// Unity stand-in's input (click PATH, press PATH, release PATH, type PATH TEXT, key escape,
// wait SECONDS, show, quit). Between two lines the game runs for one second of frames.
public static class Program
{
    public static void Main()
    {
        new GameObject("GameEntry").AddComponent<GameEntry>();
        while (!StandIn.Quitting)
        {
            for (int i = 0; i < 20 && !StandIn.Quitting; i++)
            {
                StandIn.Frame();
                System.Threading.Thread.Sleep(10);
            }
            string line = Console.ReadLine();
            if (line == null || !StandIn.Input(line))
            {
                break;
            }
        }
    }
}
