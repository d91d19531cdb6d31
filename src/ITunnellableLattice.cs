using System.Collections.Generic;

// Token: 0x02000044 RID: 68
[Il2CppDummyDll.Token(Token = "0x2000044")]
public interface ITunnellableLattice
{
	// Token: 0x0600015C RID: 348
	[Il2CppDummyDll.Token(Token = "0x600015C")]
	List<TunnelData> GetAvailableTunnels(LatticePoint p);
}
