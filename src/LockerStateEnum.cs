// Token: 0x02000087 RID: 135
[Il2CppDummyDll.Token(Token = "0x2000087")]
public enum LockerStateEnum
{
	// Token: 0x04000365 RID: 869
	[Il2CppDummyDll.Token(Token = "0x4000365")]
	UnLocked,
	// Token: 0x04000366 RID: 870
	[Il2CppDummyDll.Token(Token = "0x4000366")]
	UnReached,
	// Token: 0x04000367 RID: 871
	[Il2CppDummyDll.Token(Token = "0x4000367")]
	UnLocking
}
