using System;
using UnityEngine;

// Token: 0x0200006D RID: 109
[Il2CppDummyDll.Token(Token = "0x200006D")]
[Il2CppDummyDll.Attribute(Name = "CreateAssetMenuAttribute", RVA = "0x2AA9E8", Offset = "0x2AA9E8")]
public class MazeGeneratorOrderSO : ScriptableObject
{
	// Token: 0x0400026B RID: 619
	[Il2CppDummyDll.Token(Token = "0x400026B")]
	[Il2CppDummyDll.FieldOffset(Offset = "0xC")]
	public string path;

	// Token: 0x0400026C RID: 620
	[Il2CppDummyDll.Token(Token = "0x400026C")]
	[Il2CppDummyDll.FieldOffset(Offset = "0x10")]
	public GameModeEnum gameMode;

	// Token: 0x0400026D RID: 621
	[Il2CppDummyDll.Token(Token = "0x400026D")]
	[Il2CppDummyDll.FieldOffset(Offset = "0x14")]
	[Il2CppDummyDll.Attribute(Name = "TextAreaAttribute", RVA = "0x2AC1F8", Offset = "0x2AC1F8")]
	public string order;
}
