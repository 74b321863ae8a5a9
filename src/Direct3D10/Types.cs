using System;

namespace DirectX.Direct3D10 
{
	///<summary>Effect compile flags</summary>
	[Flags]
	public enum EffectFlags:int
	{
		///<summary>No compile flags</summary>
		None=0,
		/// <summary>
		/// Members are distinct bits and combine with |.
		/// </summary>
		SingleThreaded=1<<3,
		DisablePerformanceMode =1<<1,
		ChildEffect   =1<<0
	}
}
