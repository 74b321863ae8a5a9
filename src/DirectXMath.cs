/*
 * Rectangle and Point are mutable classes mirroring the tagRECT and tagPOINT layouts of
 * consecutive 32-bit ints. Rectangle converts in both directions, while Point converts only from
 * managed to native.
 */
namespace DirectX
{
public class Rectangle
{
	#region Properties.

	public int Left
	{
		get
		{
			return left;
		}
		set
		{
			left = value;
		}
	}

	public int Top
	{
		get
		{
			return top;
		}
		set
		{
			top = value;
		}
	}

	public int Right
	{
		get
		{
			return right;
		}
		set
		{
			right = value;
		}
	}

	public int Bottom
	{
		get
		{
			return bottom;
		}
		set
		{
			bottom = value;
		}
	}

	#endregion

	#region Constructors.

	/// <summary>
	/// Reads left, top, right and bottom from offsets 0, 4, 8 and 12. FillNative writes them back
	/// at the same offsets.
	/// </summary>
	internal unsafe Rectangle(tagRECT* rect)
	{
		left = *(int*)rect;
		top = *(int*)((byte*)rect + 4);
		right = *(int*)((byte*)rect + 8);
		bottom = *(int*)((byte*)rect + 12);
	}

	#endregion

	#region Methods.

	internal unsafe void FillNative(tagRECT* rect)
	{
		*(int*)rect = left;
		*(int*)((byte*)rect + 4) = top;
		*(int*)((byte*)rect + 8) = right;
		*(int*)((byte*)rect + 12) = bottom;
	}
	#endregion

	#region Members.

	private int left;

	private int top;

	private int right;

	private int bottom;

	#endregion
}

/// <summary>
/// Reference type, so callers holding the same Point see each other's changes. Conversion runs only
/// from managed to native, through FillNative.
/// </summary>
public class Point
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

	#endregion

	#region Constructors.

	public Point(int x, int y)
	{
		this.x = x;
		this.y = y;
	}

	#endregion

	#region Methods.

	/// <summary>
	/// x is written at offset 0 and y at offset 4.
	/// </summary>
	internal unsafe void FillNative(tagPOINT* point)
	{
		*(int*)point = x;
		*(int*)((byte*)point + 4) = y;
	}

	#endregion

	#region Members.

	protected int x;

	protected int y;

	#endregion
}
}
