using System;
using System.Collections.Generic;

/// Hands the player's messages to the objects that listen to them.
public class PlayerInstance
{
	private static PlayerInstance _instance;

	private readonly List<KeyValuePair<UnityEngine.Object, Action<object>>> _receivers =
		new List<KeyValuePair<UnityEngine.Object, Action<object>>>();

	public static PlayerInstance Instance()
	{
		return _instance ??= new PlayerInstance();
	}

	public void AddReceiver(UnityEngine.Object owner, Action<object> receiver)
	{
		_receivers.Add(new KeyValuePair<UnityEngine.Object, Action<object>>(owner, receiver));
	}

	public void RemoveReceiver(UnityEngine.Object owner)
	{
		_receivers.RemoveAll(r => r.Key == owner);
	}

	public void SendMessageToAll(object message)
	{
		_receivers.RemoveAll(r => r.Key == null);
		foreach (KeyValuePair<UnityEngine.Object, Action<object>> receiver in _receivers.ToArray())
		{
			receiver.Value(message);
		}
	}
}
