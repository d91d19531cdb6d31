/*
 * Event data carrying the GameLauncherUIController that is to be launched, set in the constructor.
 */
using System;

public class LaunchGameEventArgs : EventArgs
{
	public LaunchGameEventArgs(GameLauncherUIController launcher)
	{
		this.Launcher = launcher;
	}

	public GameLauncherUIController Launcher
	{
		get;
		private set;
	}
}
