using System;

namespace DirectX
{
	/// <summary>
	/// How a resource is mapped for CPU access (D3D10_MAP, with the do-not-wait flag above it).
	/// </summary>
	[Flags]
	public enum ResourceMapMode
	{
		Read = 1,
		Write = 2,
		ReadWrite = 3,
		WriteDiscard = 4,
		WriteNoOverwrite = 5,
		/// <summary>
		/// At 16, this bit sits above the mode values 1 to 5, so it can be ORed onto any of them.
		/// </summary>
		DoNotWait = 16
	}

	/// <summary>
	/// A resource whose memory can be mapped into a <see cref="MappedResource"/>.
	/// </summary>
	public interface IMapableResource
	{
		void Map(MappedResource mapped, int subresource, ResourceMapMode mode);
		void Unmap(MappedResource mapped);
		int Rank { get; }
		int GetLength(int diemension);
	}
}
