using DG.Tweening;
using UnityEngine;

public static class TransformTweenExtensions
{
	/// <summary>Tweens the local scale, the tween living as long as <paramref name="link"/>.</summary>
	public static Tweener trLocalScale(this Transform transform, Vector3 scale, float duration, Ease ease, GameObject link)
	{
		return transform.DOScale(scale, duration).SetEase(ease).SetLink(link);
	}
}
