namespace DirectX.Direct3D10
{
	/// <summary>
	/// Represents a volume, or 3d box.
	/// </summary>
	public struct Box
	{
		/// <summary>
		/// The default value is all zeros, which is a box with no extent. The setters store any
		/// value without comparing left to right, top to bottom or front to back.
		/// </summary>
		int left;
		int top;
		int front;
		int right;
		int bottom;
		int back;

		/// <summary>
		/// Gets or sets the left dimension of the volume.
		/// </summary>
		public int Left
		{
			get { return left; }
			set { left = value; }
		}

		/// <summary>
		/// Gets or sets the top dimension of the volume.
		/// </summary>
		public int Top
		{
			get { return top; }
			set { top = value; }
		}

		/// <summary>
		/// Gets or sets the front dimension of the volume.
		/// </summary>
		public int Front
		{
			get { return front; }
			set { front = value; }
		}

		/// <summary>
		/// Gets or sets the right dimension of the volume.
		/// </summary>
		public int Right
		{
			get { return right; }
			set { right = value; }
		}

		/// <summary>
		/// Gets or sets the bottom dimension of the volume.
		/// </summary>
		public int Bottom
		{
			get { return bottom; }
			set { bottom = value; }
		}

		/// <summary>
		/// Gets or sets the back dimension of the volume.
		/// </summary>
		public int Back
		{
			get { return back; }
			set { back = value; }
		}
	}
}
