/*
 * Holds the progress of a play session: the maze pack and index, the launcher level, the wins left
 * before levelling up, and the wins and tile counts not yet committed. Each recorded win lowers
 * the wins-left counter, raises the uncommitted-win counter and appends its tile count. The total
 * and last-count properties are read from that list.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;
using UnityEngine;


#pragma warning disable 0649


[Serializable]
public class GameSessionData
{
	[SerializeField]
	private MazePackIDEnum _mazePackID;
	[SerializeField]
	private int _mazePackIndex;
	[SerializeField]
	private int _launcherLevel;
	[SerializeField]
	private int _nbWinLeftToLevelUp;
	[SerializeField]
	private int _nbUncommittedWin;
	[SerializeField]
	private List<int> _nbUncommittedTiles;
	public MazePackIDEnum MazePackID => _mazePackID;
	public int MazePackIndex => _mazePackIndex;
	public int LauncherLevel => _launcherLevel;
	public int NbWinLeftToLevelUp => _nbWinLeftToLevelUp;
	public int NbUncommitedWin => _nbUncommittedWin;
	/// <summary>
	/// Sums every recorded tile count, and a null list gives 0.
	/// </summary>
	public int NbTotalUncommittedTile =>
		_nbUncommittedTiles?
		.Sum(x => x)
		?? 0;
	
	/// <summary>
	/// This is the most recent count, or 0 when the list is null or empty.
	/// </summary>
	public int LastNbUncommittedTile =>
		_nbUncommittedTiles?.LastOrDefault() ?? 0;

	public GameSessionData(MazePackIDEnum mazePackID, int mazePackIndex, int launcherLevel, int nbWinLeftToLevelUp)
	{
		_mazePackID = mazePackID;
		_mazePackIndex = mazePackIndex;
		_launcherLevel = launcherLevel;
		_nbWinLeftToLevelUp = nbWinLeftToLevelUp;
		_nbUncommittedTiles = new List<int>();
	}

	public void AddNewUncommittedWin(int nbTiles)
	{
		// A win whose tile count equals the one just before it is dropped, so two calls in a row
		// with 12 tiles record one win. On an empty list LastOrDefault is 0, so a first win of 0
		// tiles is dropped too.
		if (_nbUncommittedTiles.LastOrDefault() == nbTiles)
			return;

		_nbWinLeftToLevelUp--;
		_nbUncommittedWin++;
		_nbUncommittedTiles.Add(nbTiles);
	}
}
