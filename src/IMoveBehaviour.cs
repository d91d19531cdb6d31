using UnityEngine;

// Token: 0x02000003 RID: 3
[Il2CppDummyDll.Token(Token = "0x2000003")]
public interface IMoveBehaviour
{
	// Token: 0x17000001 RID: 1
	[Il2CppDummyDll.Token(Token = "0x17000001")]
	MazeDestination Destination
	{
		// Token: 0x06000002 RID: 2
		[Il2CppDummyDll.Token(Token = "0x6000002")]
		get;
	}

	// Token: 0x17000002 RID: 2
	[Il2CppDummyDll.Token(Token = "0x17000002")]
	float OneTileMoveDuration
	{
		// Token: 0x06000003 RID: 3
		[Il2CppDummyDll.Token(Token = "0x6000003")]
		get;
		// Token: 0x06000004 RID: 4
		[Il2CppDummyDll.Token(Token = "0x6000004")]
		set;
	}

	// Token: 0x17000003 RID: 3
	[Il2CppDummyDll.Token(Token = "0x17000003")]
	bool IsMoving
	{
		// Token: 0x06000005 RID: 5
		[Il2CppDummyDll.Token(Token = "0x6000005")]
		get;
	}

	// Token: 0x06000006 RID: 6
	[Il2CppDummyDll.Token(Token = "0x6000006")]
	bool MoveTowardDestination(float deltaTime);

	// Token: 0x06000007 RID: 7
	[Il2CppDummyDll.Token(Token = "0x6000007")]
	Vector2 GetCalculatedPosition();

	// Token: 0x06000008 RID: 8
	[Il2CppDummyDll.Token(Token = "0x6000008")]
	void StartMoving(Vector2 currentPosition, MazeDestination destination, float speed);

	// Token: 0x06000009 RID: 9
	[Il2CppDummyDll.Token(Token = "0x6000009")]
	void StopMoving();

	// Token: 0x0600000A RID: 10
	[Il2CppDummyDll.Token(Token = "0x600000A")]
	void UpdateDestination(Vector2 currentPosition, MazeDestination newDestination);
}
