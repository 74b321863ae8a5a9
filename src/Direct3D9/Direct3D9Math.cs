/*
 * Copies native Direct3D 9 structs into managed types by reading fixed byte offsets. Viewport can
 * also write itself back into the native layout.
 */
namespace DirectX.Direct3D9
{
/// <summary>
/// Value type, so a Viewport handed to a caller is a copy, and changing it changes only that copy.
/// </summary>
public struct Viewport
{
	#region Properties.

	public int X
	{
		get
		{
			return x;
		}
		set
		{
			x = value;
		}
	}

	public int Y
	{
		get
		{
			return y;
		}
		set
		{
			y = value;
		}
	}

	public int Width
	{
		get
		{
			return width;
		}
		set
		{
			width = value;
		}
	}

	public int Height
	{
		get
		{
			return height;
		}
		set
		{
			height = value;
		}
	}

	public float MinZ
	{
		get
		{
			return minZ;
		}
		set
		{
			minZ = value;
		}
	}

	public float MaxZ
	{
		get
		{
			return maxZ;
		}
		set
		{
			maxZ = value;
		}
	}

	#endregion

	#region Constructors.

	/// <summary>
	/// Reads four 32-bit ints at offsets 0, 4, 8 and 12, then floats at 16 and 20. FillNative
	/// writes the same offsets, so a round trip keeps every field.
	/// </summary>
	internal unsafe Viewport(_D3DVIEWPORT9* viewport)
	{
		x = *(int*)viewport;
		y = *(int*)((byte*)viewport + 4);
		width = *(int*)((byte*)viewport + 8);
		height = *(int*)((byte*)viewport + 12);
		minZ = *(float*)((byte*)viewport + 16);
		maxZ = *(float*)((byte*)viewport + 20);
	}

	#endregion

	#region Methods.

	internal unsafe void FillNative(_D3DVIEWPORT9* viewport)
	{
		*(int*)viewport = x;
		*(int*)((byte*)viewport + 4) = y;
		*(int*)((byte*)viewport + 8) = width;
		*(int*)((byte*)viewport + 12) = height;
		*(float*)((byte*)viewport + 16) = minZ;
		*(float*)((byte*)viewport + 20) = maxZ;
	}

	#endregion

	#region Members.

	private int x;

	private int y;

	private int width;

	private int height;

	private float minZ;

	private float maxZ;

	#endregion
}

public class RasterStatus
{
	#region Properties.

	public bool VBlank
	{
		get
		{
			return vBlank;
		}
	}

	public int ScanLine
	{
		get
		{
			return scanLine;
		}
	}

	#endregion

	#region Constructors.

	internal unsafe RasterStatus(_D3DRASTER_STATUS* status)
	{
		// True only when the first 32-bit field is exactly 1; a value of 2 would read as false.
		vBlank = *(int*)status == 1;
		scanLine = *(int*)((byte*)status + 4);
	}

	#endregion

	#region Members.

	protected bool vBlank;

	protected int scanLine;

	#endregion
}
}
