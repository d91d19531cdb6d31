// Token: 0x0200002F RID: 47
[Il2CppDummyDll.Token(Token = "0x200002F")]
public enum EaseTypeEnum
{
	// Token: 0x04000160 RID: 352
	[Il2CppDummyDll.Token(Token = "0x4000160")]
	Unset,
	// Token: 0x04000161 RID: 353
	[Il2CppDummyDll.Token(Token = "0x4000161")]
	InQuad,
	// Token: 0x04000162 RID: 354
	[Il2CppDummyDll.Token(Token = "0x4000162")]
	OutQuad,
	// Token: 0x04000163 RID: 355
	[Il2CppDummyDll.Token(Token = "0x4000163")]
	OutExpo,
	// Token: 0x04000164 RID: 356
	[Il2CppDummyDll.Token(Token = "0x4000164")]
	OutCirc,
	// Token: 0x04000165 RID: 357
	[Il2CppDummyDll.Token(Token = "0x4000165")]
	EaseInOutExpo
}
