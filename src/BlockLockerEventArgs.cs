/*
 * Event data that carries the BlockLockerUIController raising the event, set once in the
 * constructor.
 */
using System;

public class BlockLockerEventArgs : EventArgs
{
	public BlockLockerEventArgs(BlockLockerUIController blockLocker)
	{
		this.BlockLocker = blockLocker;
	}

	public BlockLockerUIController BlockLocker
	{
		get;
		private set;
	}
}
