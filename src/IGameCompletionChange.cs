// Token: 0x02000061 RID: 97
[Il2CppDummyDll.Token(Token = "0x2000061")]
public interface IGameCompletionChange
{
	// Token: 0x1700006F RID: 111
	[Il2CppDummyDll.Token(Token = "0x1700006F")]
	CompletionChangeType ChangeType
	{
		// Token: 0x06000269 RID: 617
		[Il2CppDummyDll.Token(Token = "0x6000269")]
		get;
	}
}
