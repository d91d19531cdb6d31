// Token: 0x0200004A RID: 74
[Il2CppDummyDll.Token(Token = "0x200004A")]
public enum Language
{
	// Token: 0x040001D7 RID: 471
	[Il2CppDummyDll.Token(Token = "0x40001D7")]
	DEVICE = -1,
	// Token: 0x040001D8 RID: 472
	[Il2CppDummyDll.Token(Token = "0x40001D8")]
	ENGLISH,
	// Token: 0x040001D9 RID: 473
	[Il2CppDummyDll.Token(Token = "0x40001D9")]
	FRENCH,
	// Token: 0x040001DA RID: 474
	[Il2CppDummyDll.Token(Token = "0x40001DA")]
	SPANISH,
	// Token: 0x040001DB RID: 475
	[Il2CppDummyDll.Token(Token = "0x40001DB")]
	GERMAN,
	// Token: 0x040001DC RID: 476
	[Il2CppDummyDll.Token(Token = "0x40001DC")]
	ITALIAN,
	// Token: 0x040001DD RID: 477
	[Il2CppDummyDll.Token(Token = "0x40001DD")]
	JAPANESE,
	// Token: 0x040001DE RID: 478
	[Il2CppDummyDll.Token(Token = "0x40001DE")]
	KOREAN,
	// Token: 0x040001DF RID: 479
	[Il2CppDummyDll.Token(Token = "0x40001DF")]
	POLISH,
	// Token: 0x040001E0 RID: 480
	[Il2CppDummyDll.Token(Token = "0x40001E0")]
	PORTUGUESE,
	// Token: 0x040001E1 RID: 481
	[Il2CppDummyDll.Token(Token = "0x40001E1")]
	RUSSIAN,
	// Token: 0x040001E2 RID: 482
	[Il2CppDummyDll.Token(Token = "0x40001E2")]
	CHINESE,
	// Token: 0x040001E3 RID: 483
	[Il2CppDummyDll.Token(Token = "0x40001E3")]
	DUTCH
}
