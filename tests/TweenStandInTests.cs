using System.IO;
using DG.Tweening;
using UnityEngine;
using Xunit;

public class TweenStandInTests
{
    public TweenStandInTests()
    {
        PlayerLoop.Reset(Directory.CreateTempSubdirectory("tween").FullName);
    }

    [Fact]
    public void Sequence_InsertedDelayedTween_CompletesAtItsEnd()
    {
        Transform t = new GameObject("t").transform;
        bool childDone = false, sequenceDone = false;
        Sequence sequence = DOTween.Sequence();
        sequence.AppendInterval(0.5f);
        sequence.Insert(0.25f, t.DOScale(2f, 1f).SetEase(Ease.Linear).SetDelay(0.25f).OnComplete(() => childDone = true));
        sequence.OnComplete(() => sequenceDone = true);

        for (int i = 0; i < 4; i++) PlayerLoop.Step(0.25f);
        Assert.Equal(1.5f, t.localScale.x, 4);
        PlayerLoop.Step(0.25f);
        Assert.False(childDone || sequenceDone);
        PlayerLoop.Step(0.25f);

        Assert.True(childDone && sequenceDone);
        Assert.Equal(2f, t.localScale.x, 4);
        Assert.False(sequence.IsActive());
    }

    [Fact]
    public void LinkedUnscaledTween_RunsWhileTimeStopped_DiesWithItsObject()
    {
        float value = 0f;
        GameObject owner = new GameObject("owner");
        Time.timeScale = 0f;
        Tween tween = DOVirtual.Float(0f, 1f, 1f, x => value = x)
            .SetEase(Ease.Linear).SetLoops(-1).SetUpdate(true).SetLink(owner);

        PlayerLoop.Step(0.25f);
        Assert.Equal(0.25f, value, 4);
        Object.Destroy(owner);
        PlayerLoop.Step(0.25f);
        PlayerLoop.Step(0.25f);

        Assert.Equal(0.5f, value, 4);
        Assert.False(tween.IsActive());
    }
}
