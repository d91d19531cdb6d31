using System;

public class BlockLockerEventArgs : EventArgs
{
	public BlockLockerUIController BlockLocker
	{
		get;
		private set;
	}
}
