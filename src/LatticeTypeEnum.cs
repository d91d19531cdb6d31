// Token: 0x02000023 RID: 35
[Il2CppDummyDll.Token(Token = "0x2000023")]
public enum LatticeTypeEnum
{
	// Token: 0x04000097 RID: 151
	[Il2CppDummyDll.Token(Token = "0x4000097")]
	Triangle = 1,
	// Token: 0x04000098 RID: 152
	[Il2CppDummyDll.Token(Token = "0x4000098")]
	Square,
	// Token: 0x04000099 RID: 153
	[Il2CppDummyDll.Token(Token = "0x4000099")]
	Hexagon,
	// Token: 0x0400009A RID: 154
	[Il2CppDummyDll.Token(Token = "0x400009A")]
	Circular,
	/// <summary>
	/// Values continue from Triangle = 1, so RectangleGrid is 5 and SmallTriangle 6.
	/// </summary>
	RectangleGrid,
	SmallTriangle
}
