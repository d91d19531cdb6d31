/*
 * Static holder for a saved-game key and a per-pack integer table.
 */
using System.Collections.Generic;
using UnityEngine;

public static class GameCompletionString {

    private const string KEY_SAVED_GAME = "saved-game-data";

    private static Dictionary<MazePackIDEnum, int> dico;
}
