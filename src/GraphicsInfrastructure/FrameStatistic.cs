namespace DirectX.GraphicsInfrastructure
{
	/// <summary> Frame Statistic interface</summary>
	public abstract class FrameStatistic
	{
		/// <summary> get statistic from inner methods </summary>
		/// <param name="stat"> pointer to statistic </param>
		protected abstract unsafe void GetStatistic( DXGI_FRAME_STATISTICS * stat );

		/// <summary>
		/// Every property calls this again, so two properties read in a row can come from different
		/// samples.
		/// </summary>
		private unsafe DXGI_FRAME_STATISTICS	Read()
		{
			DXGI_FRAME_STATISTICS stat;
			// GetStatistic must fill the whole struct, since every field is returned as read.
			GetStatistic(&stat);
			return stat;
		}

		/// <summary> Number of times Present was called.</summary>
		public int		PresentCount		{ get { return (int)Read().PresentCount; } }
		/// <summary> Number of vertical blanks at the last present.</summary>
		public int		PresentRefreshCount	{ get { return (int)Read().PresentRefreshCount; } }
		/// <summary> Number of vertical blanks when the scheduling time was sampled.</summary>
		public int		SyncRefreshCount	{ get { return (int)Read().SyncRefreshCount; } }
		/// <summary> Performance-counter time of the sample.</summary>
		public long		SyncQPCTime			{ get { return Read().SyncQPCTime; } }
		/// <summary> GPU time of the sample.</summary>
		public long		SyncGPUTime			{ get { return Read().SyncGPUTime; } }
	}
}
