// Token: 0x02000038 RID: 56
[Il2CppDummyDll.Token(Token = "0x2000038")]
public enum DisplayModesEnum
{
	// Token: 0x040001A5 RID: 421
	[Il2CppDummyDll.Token(Token = "0x40001A5")]
	NORMAL,
	// Token: 0x040001A6 RID: 422
	[Il2CppDummyDll.Token(Token = "0x40001A6")]
	SHUFFLE,
	// Token: 0x040001A7 RID: 423
	[Il2CppDummyDll.Token(Token = "0x40001A7")]
	REMOTE
}
