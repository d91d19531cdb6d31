// Token: 0x02000020 RID: 32
[Il2CppDummyDll.Token(Token = "0x2000020")]
public enum CollectibleTypeEnum
{
	// Token: 0x04000086 RID: 134
	[Il2CppDummyDll.Token(Token = "0x4000086")]
	Default,
	// Token: 0x04000087 RID: 135
	[Il2CppDummyDll.Token(Token = "0x4000087")]
	Star
}
