using UnityEngine;

namespace TinyMess
{
	/// The game's log.
	public static class JalvoliaLog
	{
		public static void Info(string message)
		{
			Debug.Log(message);
		}
	}
}
