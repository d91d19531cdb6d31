using UnityEngine;
using UnityEngine.UI;

// Token: 0x0200008E RID: 142
[Il2CppDummyDll.Token(Token = "0x200008E")]
public class GameModePictoUIController : MonoBehaviour
{
	// Token: 0x0400039E RID: 926
	[Il2CppDummyDll.Token(Token = "0x400039E")]
	[Il2CppDummyDll.FieldOffset(Offset = "0xC")]
	public Image PictoImage;
}
