// Token: 0x02000021 RID: 33
[Il2CppDummyDll.Token(Token = "0x2000021")]
public enum EnnemyTypeEnum
{
	// Token: 0x04000089 RID: 137
	[Il2CppDummyDll.Token(Token = "0x4000089")]
	Default,
	// Token: 0x0400008A RID: 138
	[Il2CppDummyDll.Token(Token = "0x400008A")]
	Ghost,
	// Token: 0x0400008B RID: 139
	[Il2CppDummyDll.Token(Token = "0x400008B")]
	Minotaur = 666
}
