using DG.Tweening;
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

	/// Shows the picto; the monkey's picto faces the other way.
	public void SetCurrentSprite(Sprite sprite, bool mirrored)
	{
		this.PictoImage.sprite = sprite;
		// A negative x scale flips the image horizontally while y and z stay at 1.
		this.PictoImage.transform.localScale = new Vector3(mirrored ? -1f : 1f, 1f, 1f);
	}

	/// Changes the picto to Sprites/Pictos/spriteName with a bounce: shrinks, swaps, grows back.
	public Tween SetCurrentSpriteBounce(string spriteName, bool mirrored)
	{
		Transform picto = this.PictoImage.transform;
		Sequence sequence = DOTween.Sequence();
		sequence.Append(picto.DOScale(0f, 0.15f).SetEase(Ease.InBack));
		sequence.AppendCallback(delegate
		{
			// Resources.Load returns null when no sprite exists at that path, leaving the image
			// without a sprite.
			this.SetCurrentSprite(Resources.Load<Sprite>("Sprites/Pictos/" + spriteName), mirrored);
			picto.localScale = Vector3.zero;
		});
		// The grow-back target repeats the mirrored sign; a plain scale of 1 would undo the flip.
		sequence.Append(picto.DOScale(new Vector3(mirrored ? -1f : 1f, 1f, 1f), 0.35f).SetEase(Ease.OutBack));
		return sequence;
	}
}
