namespace DirectX.GraphicsInfrastructure
{
	/// <summary> Frame Statistic interface</summary>
	public abstract class FrameStatistic
	{
		/// <summary> get statistic from inner methods </summary>
		/// <param name="stat"> pointer to statistic </param>
		protected abstract unsafe void GetStatistic( DXGI_FRAME_STATISTICS * stat );
	}
}
