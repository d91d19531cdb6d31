using System;
using DG.DeAudio;
using UnityEngine;

// Token: 0x0200006A RID: 106
[Il2CppDummyDll.Token(Token = "0x200006A")]
[Il2CppDummyDll.Attribute(Name = "CreateAssetMenuAttribute", RVA = "0x2AA950", Offset = "0x2AA950")]
public class AudioSO : ScriptableObject
{
	// Token: 0x0400024B RID: 587
	[Il2CppDummyDll.Token(Token = "0x400024B")]
	[Il2CppDummyDll.FieldOffset(Offset = "0xC")]
	public DeAudioClipData EnterMaze;

	// Token: 0x0400024C RID: 588
	[Il2CppDummyDll.Token(Token = "0x400024C")]
	[Il2CppDummyDll.FieldOffset(Offset = "0x10")]
	public float EnterMazeDelay = 0.1f;

	// Token: 0x0400024D RID: 589
	[Il2CppDummyDll.Token(Token = "0x400024D")]
	[Il2CppDummyDll.FieldOffset(Offset = "0x14")]
	public DeAudioClipData TileExplored;

	// Token: 0x0400024E RID: 590
	[Il2CppDummyDll.Token(Token = "0x400024E")]
	[Il2CppDummyDll.FieldOffset(Offset = "0x18")]
	public float TileExploredPitchIncrement = 0.01f;

	// Token: 0x0400024F RID: 591
	[Il2CppDummyDll.Token(Token = "0x400024F")]
	[Il2CppDummyDll.FieldOffset(Offset = "0x1C")]
	public int TileExploredSoundMaxIndex = 12;

	// Token: 0x04000250 RID: 592
	[Il2CppDummyDll.Token(Token = "0x4000250")]
	[Il2CppDummyDll.FieldOffset(Offset = "0x20")]
	public DeAudioClipData Victory;

	// Token: 0x04000251 RID: 593
	[Il2CppDummyDll.Token(Token = "0x4000251")]
	[Il2CppDummyDll.FieldOffset(Offset = "0x24")]
	public float VictoryDelay = 0.8f;

	// Token: 0x04000252 RID: 594
	[Il2CppDummyDll.Token(Token = "0x4000252")]
	[Il2CppDummyDll.FieldOffset(Offset = "0x28")]
	public DeAudioClipData GameOver;

	// Token: 0x04000253 RID: 595
	[Il2CppDummyDll.Token(Token = "0x4000253")]
	[Il2CppDummyDll.FieldOffset(Offset = "0x2C")]
	public float GameOverDelay = 0.8f;

	// Token: 0x04000254 RID: 596
	[Il2CppDummyDll.Token(Token = "0x4000254")]
	[Il2CppDummyDll.FieldOffset(Offset = "0x30")]
	public DeAudioClipData Button;

	// Token: 0x04000255 RID: 597
	[Il2CppDummyDll.Token(Token = "0x4000255")]
	[Il2CppDummyDll.FieldOffset(Offset = "0x34")]
	public DeAudioClipData Progress;

	// Token: 0x04000256 RID: 598
	[Il2CppDummyDll.Token(Token = "0x4000256")]
	[Il2CppDummyDll.FieldOffset(Offset = "0x38")]
	public float ProgressDelay = 0.4f;

	// Token: 0x04000257 RID: 599
	[Il2CppDummyDll.Token(Token = "0x4000257")]
	[Il2CppDummyDll.FieldOffset(Offset = "0x3C")]
	public DeAudioClipData LevelUp;

	// Token: 0x04000258 RID: 600
	[Il2CppDummyDll.Token(Token = "0x4000258")]
	[Il2CppDummyDll.FieldOffset(Offset = "0x40")]
	public DeAudioClipData Unlock;

	// Token: 0x04000259 RID: 601
	[Il2CppDummyDll.Token(Token = "0x4000259")]
	[Il2CppDummyDll.FieldOffset(Offset = "0x44")]
	public DeAudioClipData Music;

	// Token: 0x0400025A RID: 602
	[Il2CppDummyDll.Token(Token = "0x400025A")]
	[Il2CppDummyDll.FieldOffset(Offset = "0x48")]
	public DeAudioClipData CollectibleExplored;

	// Token: 0x0400025B RID: 603
	[Il2CppDummyDll.Token(Token = "0x400025B")]
	[Il2CppDummyDll.FieldOffset(Offset = "0x4C")]
	public DeAudioClipData EndPointReached;

	// Token: 0x0400025C RID: 604
	[Il2CppDummyDll.Token(Token = "0x400025C")]
	[Il2CppDummyDll.FieldOffset(Offset = "0x50")]
	public DeAudioClipData EndPointOpen;
}
