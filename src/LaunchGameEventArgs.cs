using System;

public class LaunchGameEventArgs : EventArgs
{
	public GameLauncherUIController Launcher
	{
		get;
		private set;
	}
}
