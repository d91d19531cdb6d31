// Token: 0x0200008B RID: 139
[Il2CppDummyDll.Token(Token = "0x200008B")]
public enum GameOverEnum
{
	// Token: 0x04000376 RID: 886
	[Il2CppDummyDll.Token(Token = "0x4000376")]
	TimeIsOver,
	// Token: 0x04000377 RID: 887
	[Il2CppDummyDll.Token(Token = "0x4000377")]
	TileCounterIsOver,
	// Token: 0x04000378 RID: 888
	[Il2CppDummyDll.Token(Token = "0x4000378")]
	SwipeCounterIsOver
}
