// Stand-in for the game's analytics tracking (Helps): keeps each tracked call to action and logs it.
using System.Collections.Generic;
using UnityEngine;

public static partial class Helps
{
    public enum GameCta
    {
        solution_seen,
        pause_open,
        pause_continue,
        pause_home,
        pause_restart,
        pause_settings
    }

    /// <summary>The calls to action tracked so far.</summary>
    public static readonly List<(GameCta cta, string str1, int value1)> Tracked = new List<(GameCta, string, int)>();

    public static void GameActionTrackCta(GameCta cta, string str1 = null, int value1 = 0)
    {
        Tracked.Add((cta, str1, value1));
        Debug.Log("Track " + cta + " " + str1 + " " + value1);
    }
}
