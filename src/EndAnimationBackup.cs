using UnityEngine;

// Token: 0x02000032 RID: 50
[Il2CppDummyDll.Token(Token = "0x2000032")]
public class EndAnimationBackup
{
	// Token: 0x0400016C RID: 364
	[Il2CppDummyDll.Token(Token = "0x400016C")]
	[Il2CppDummyDll.FieldOffset(Offset = "0x8")]
	public float MazeZ;

	// Token: 0x0400016D RID: 365
	[Il2CppDummyDll.Token(Token = "0x400016D")]
	[Il2CppDummyDll.FieldOffset(Offset = "0xC")]
	public float MazeMatSlide;

	// Token: 0x0400016E RID: 366
	[Il2CppDummyDll.Token(Token = "0x400016E")]
	[Il2CppDummyDll.FieldOffset(Offset = "0x10")]
	public Vector2[][] TileXY;

	// Token: 0x0400016F RID: 367
	[Il2CppDummyDll.Token(Token = "0x400016F")]
	[Il2CppDummyDll.FieldOffset(Offset = "0x14")]
	public float EndPointLightRange;

	// Token: 0x04000170 RID: 368
	[Il2CppDummyDll.Token(Token = "0x4000170")]
	[Il2CppDummyDll.FieldOffset(Offset = "0x18")]
	public float EndPointLightIntensity;
}
