// Token: 0x02000022 RID: 34
[Il2CppDummyDll.Token(Token = "0x2000022")]
public enum GameModeEnum
{
	// Token: 0x0400008D RID: 141
	[Il2CppDummyDll.Token(Token = "0x400008D")]
	Classic,
	// Token: 0x0400008E RID: 142
	[Il2CppDummyDll.Token(Token = "0x400008E")]
	TimeLimit,
	// Token: 0x0400008F RID: 143
	[Il2CppDummyDll.Token(Token = "0x400008F")]
	TileLimit,
	// Token: 0x04000090 RID: 144
	[Il2CppDummyDll.Token(Token = "0x4000090")]
	Collectibles,
	// Token: 0x04000091 RID: 145
	[Il2CppDummyDll.Token(Token = "0x4000091")]
	CollectiblesWithTileLimit,
	// Token: 0x04000092 RID: 146
	[Il2CppDummyDll.Token(Token = "0x4000092")]
	Tunnels,
	// Token: 0x04000093 RID: 147
	[Il2CppDummyDll.Token(Token = "0x4000093")]
	TunnelsWithTileLimit,
	// Token: 0x04000094 RID: 148
	[Il2CppDummyDll.Token(Token = "0x4000094")]
	InTheDark,
	// Token: 0x04000095 RID: 149
	[Il2CppDummyDll.Token(Token = "0x4000095")]
	InTheDarkWithTimeLimit
}
