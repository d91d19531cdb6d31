// Token: 0x02000008 RID: 8
[Il2CppDummyDll.Token(Token = "0x2000008")]
public enum CharacterStateEnum
{
	// Token: 0x0400000B RID: 11
	[Il2CppDummyDll.Token(Token = "0x400000B")]
	Idle,
	// Token: 0x0400000C RID: 12
	[Il2CppDummyDll.Token(Token = "0x400000C")]
	Moving
}
