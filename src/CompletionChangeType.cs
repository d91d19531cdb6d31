// Token: 0x02000060 RID: 96
[Il2CppDummyDll.Token(Token = "0x2000060")]
public enum CompletionChangeType
{
	// Token: 0x0400023C RID: 572
	[Il2CppDummyDll.Token(Token = "0x400023C")]
	Undefined,
	// Token: 0x0400023D RID: 573
	[Il2CppDummyDll.Token(Token = "0x400023D")]
	Launcher,
	// Token: 0x0400023E RID: 574
	[Il2CppDummyDll.Token(Token = "0x400023E")]
	RankUp,
	// Token: 0x0400023F RID: 575
	[Il2CppDummyDll.Token(Token = "0x400023F")]
	StarUp,
	// Token: 0x04000240 RID: 576
	[Il2CppDummyDll.Token(Token = "0x4000240")]
	TileIncreased
}
