using TMPro;
using UnityEngine;

// Token: 0x02000089 RID: 137
[Il2CppDummyDll.Token(Token = "0x2000089")]
public class CollectiblePanelUIController : MonoBehaviour
{
	// Token: 0x04000374 RID: 884
	[Il2CppDummyDll.Token(Token = "0x4000374")]
	[Il2CppDummyDll.FieldOffset(Offset = "0xC")]
	[SerializeField]
	private TextMeshProUGUI _counterText;
}
