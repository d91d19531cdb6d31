// Token: 0x0200008F RID: 143
[Il2CppDummyDll.Token(Token = "0x200008F")]
public enum GameInputModeEnum
{
	// Token: 0x040003A0 RID: 928
	[Il2CppDummyDll.Token(Token = "0x40003A0")]
	ListenToMoveHero,
	/// <summary>
	/// Swipe and Move follow ListenToMoveHero in order, so they hold 1 and 2.
	/// </summary>
	Swipe,
	Move
}
