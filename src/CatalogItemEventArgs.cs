/*
 * Event data carrying a MazeData, readable through Maze, for catalog item events.
 */
using System;

public class CatalogItemEventArgs : EventArgs
{
	public MazeData Maze
	{
		get;
		private set;
	}
}
