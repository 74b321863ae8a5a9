/*
 * Owns a native state-block mask held in 76 bytes of unmanaged memory and forwards each operation
 * to the matching native helper. The enable, disable and set operations throw on any nonzero
 * result, while GetSettings maps the native value to a bool. The mask is freed by Dispose or,
 * failing that, by the finalizer, and the garbage collector is told of both the allocation and its
 * release.
 */
using DirectX;

namespace DirectX.Direct3D10
{
	using System;
	using System.Runtime.InteropServices;
	
	public class StateBlockMask : IDisposable
	{
		public unsafe StateBlockMask()
		{
			pMask = (_D3D10_STATE_BLOCK_MASK*)NativeMethods.@new(76u);
			// Matched by RemoveMemoryPressure(76) when the mask is freed, so the collector
			// accounts for the native cost of this object.
			GC.AddMemoryPressure(76L);
		}
		~StateBlockMask()
		{
			Dispose(false);
		}
		#region Operations
		#region DisableAll
		public unsafe void DisableAll()
		{
			int hr;
			
			hr = NativeMethods.D3D10StateBlockMaskDisableAll(pMask);

			if (hr != 0)
				throw NativeMethods.GenerateException(hr);
		}
		#endregion
		#region EnableAll
		public unsafe void EnableAll()
		{
			int hr;
			
			hr = NativeMethods.D3D10StateBlockMaskEnableAll(pMask);

			if (hr != 0)
				throw NativeMethods.GenerateException(hr);
		}
		#endregion
		#region Enable
		public unsafe void Enable(DeviceStateTypes type, int rangeStart, int rangeEnd)
		{
			int hr;
			
			// Both bounds are cast to uint, so a negative value such as -1 reaches the native call
			// as 4294967295.
			hr = NativeMethods.D3D10StateBlockMaskEnableCapture(pMask, (_D3D10_DEVICE_STATE_TYPES)type,
				(uint)rangeStart, (uint)rangeEnd);

			if (hr != 0)
				throw NativeMethods.GenerateException(hr);
		}
		#endregion
		#region Disable
		public unsafe void Disable(DeviceStateTypes type, int rangeStart, int rangeEnd)
		{
			int hr;
			
			hr = NativeMethods.D3D10StateBlockMaskDisableCapture(pMask, (_D3D10_DEVICE_STATE_TYPES)type,
				(uint)rangeStart, (uint)rangeEnd);

			if (hr != 0)
				throw NativeMethods.GenerateException(hr);
		}
		#endregion
		#region GetSettings
		#region type
		[return : MarshalAs(UnmanagedType.U1)]
		public unsafe bool GetSettings(DeviceStateTypes type)
		{
			int hr;
			
			// This form always asks about entry 0.
			hr = NativeMethods.D3D10StateBlockMaskGetSetting(pMask, (_D3D10_DEVICE_STATE_TYPES)type,
				0u);

			// Only a result of exactly 1 means true; any other value, including failure codes,
			// gives false with no exception.
			return (hr == 1) ? true : false;
		}

		#endregion
		#region type, id

		[return : MarshalAs(UnmanagedType.U1)]
		public unsafe bool GetSettings(DeviceStateTypes type, int entry)
		{
			int hr;
			
			hr = NativeMethods.D3D10StateBlockMaskGetSetting(pMask, (_D3D10_DEVICE_STATE_TYPES)type,
				(uint)entry);

			return (hr == 1) ? true : false;
		}
		#endregion
		#endregion
		#region Difference
		public static unsafe StateBlockMask Difference(StateBlockMask a, StateBlockMask b)
		{
			int hr;
			// The result is allocated before the native call; if the call fails, it is not
			// disposed here and is left to its finalizer.
			StateBlockMask result = new StateBlockMask();
			
			hr = NativeMethods.D3D10StateBlockMaskDifference(a.pMask, b.pMask, result.pMask);

			if (hr != 0)
				throw NativeMethods.GenerateException(hr);
			return result;
		}
		#endregion
		#region Intersect
		public static unsafe StateBlockMask Intersect(StateBlockMask a, StateBlockMask b)
		{
			int hr;
			StateBlockMask result = new StateBlockMask();
			
			hr = NativeMethods.D3D10StateBlockMaskIntersect(a.pMask, b.pMask, result.pMask);

			if (hr != 0)
				throw NativeMethods.GenerateException(hr);
			return result;
		}
		#endregion
		#region Union
		public static unsafe StateBlockMask Union(StateBlockMask a, StateBlockMask b)
		{
			int hr;
			StateBlockMask result = new StateBlockMask();
			
			hr = NativeMethods.D3D10StateBlockMaskUnion(a.pMask, b.pMask, result.pMask);

			if (hr != 0)
				throw NativeMethods.GenerateException(hr);
			return result;
		}

		#endregion
		#endregion
		#region Internal Operations
		#region Mask
		internal unsafe _D3D10_STATE_BLOCK_MASK* Mask
		{
			get
			{
				return pMask;
			}
		}
		#endregion
		#endregion
		#region Members
		private unsafe _D3D10_STATE_BLOCK_MASK* pMask;
		#endregion
		#region IDisposable implementations
		/// <summary>
		/// Both branches free the same way, since the mask is native memory that the finalizer may
		/// still release. Setting the pointer to null prevents a second free and a second pressure
		/// removal.
		/// </summary>
		protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				if (pMask != null)
				{
					NativeMethods.delete((void*)pMask);
					GC.RemoveMemoryPressure(76L);
					pMask = null;
				}
			}
			else
			{
				if (pMask != null)
				{
					NativeMethods.delete((void*)pMask);
					GC.RemoveMemoryPressure(76L);
					pMask = null;
				}
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		#endregion
	}
}
