namespace DirectX.Direct3D9 {
	/// <summary>Enumerates and describes Microsoft Direct3D adapters available on the system and also provides a way to determine the capabilities of each device.</summary>
	public partial class Adapter {
		/// <summary>Pointer to a <c>IDirect3D9</c>.</summary>
		unsafe internal IDirect3D9* m_pD3D9;

		/// <summary>Adapter ordinal. It's an unique identifier of a graphics device.</summary>
		internal uint id;

		/// <summary><see cref="DirectX.Direct3D9.Capabilities" /> member.</summary>
		protected AdapterCapabilities capabilities;

		/// <summary>Creates an <see cref="DirectX.Direct3D9.Adapter" /> for an adapter of a <see cref="DirectX.Direct3D9.Factory" />.</summary>
		/// <param name="factory"><see cref="DirectX.Direct3D9.Factory" /> that enumerates the adapter.</param>
		/// <param name="ordinal">Adapter ordinal.</param>
		unsafe internal Adapter( Factory factory, uint ordinal ) {
			// No reference is added to the factory's IDirect3D9 here, so the adapter is usable
			// only while that interface lives.
			this.m_pD3D9 = factory.m_pD3D9;
			this.id = ordinal;
		}

		/// <summary>Gets the number of display modes of a format.</summary>
		/// <param name="format">Display format.</param>
		/// <returns>The number of display modes the adapter has for <paramref name="format" />.</returns>
		unsafe internal int GetAdapterModeCount( Format format ) {
			// No error is reported here; the count is the native return value cast to int.
			return (int)this.m_pD3D9->GetAdapterModeCount( this.id, (int)format );
		}

		/// <summary>Gets a display mode of a format.</summary>
		/// <param name="format">Display format.</param>
		/// <param name="index">Index of the mode, from 0 to the mode count less one.</param>
		/// <returns>The <see cref="DirectX.Direct3D9.DisplayMode" />.</returns>
		unsafe internal DisplayMode GetAdapterDisplayMode( Format format, int index ) {
			_D3DDISPLAYMODE mode;
			// index must be below GetAdapterModeCount for the same format. A negative HRESULT
			// throws.
			int hr = this.m_pD3D9->EnumAdapterModes( this.id, (int)format, (uint)index, &mode );
			if( hr < 0 ) {
				throw NativeMethods.GenerateException( hr );
			}
			return new DisplayMode( &mode );
		}

		/// <summary>Gets the <see cref="DirectX.Direct3D9.Capabilities" /> of a device type.</summary>
		/// <param name="deviceType">Device type.</param>
		/// <returns>The <see cref="DirectX.Direct3D9.Capabilities" /> of <paramref name="deviceType" /> on this adapter.</returns>
		unsafe internal Capabilities GetCapabilities( DeviceType deviceType ) {
			_D3DCAPS9 caps;
			// This is queried on every call; the result is not cached.
			int hr = this.m_pD3D9->GetDeviceCaps( this.id, (int)deviceType, &caps );
			if( hr < 0 ) {
				throw NativeMethods.GenerateException( hr );
			}
			return new Capabilities( &caps );
		}

		/// <summary>Gets modes of the adapter display.</summary>
		/// <value>Modes of the adapter display.</value>
		public AdapterModeFormatCollection AdapterModes {
			get {
				// A new collection object is returned on every read.
				return new AdapterModeFormatCollection( this );
			}
		}

		/// <summary>Gets a adapter capabilities collection.</summary>
		/// <value>A adapter capabilities modes.</value>
		public AdapterCapabilities Capabilities {
			get {
				// The collection is created on first read and then reused, but its indexer still
				// queries the device on each access.
				if( this.capabilities == null ) {
					this.capabilities = new AdapterCapabilities( this );
				}
				return this.capabilities;
			}
		}

		/// <summary>Provides acces to a <see cref="DirectX.Direct3D9.Adapter" />'s <see cref="DirectX.Direct3D9.Capabilities" /> collection.</summary>
		public class AdapterCapabilities {
			/// <summary><see cref="DirectX.Direct3D9.Adapter" />.</summary>
			protected Adapter adapter;

			/// <summary>Gets a <see cref="DirectX.Direct3D9.Capabilities" /> for the specified <paramref>device type</paramref>.</summary>
			/// <param name="deviceType">Device type which capabilities are provided in the new instance returned.</param>
			/// <value>A <see cref="DirectX.Direct3D9.Capabilities" /> for the specified <paramref>device type</paramref>.</value>
			public Capabilities this[ DeviceType deviceType ] {
				get {
					return adapter.GetCapabilities( deviceType );
				}
			}

			/// <summary>Creates a <see cref="DirectX.Direct3D9.Adapter.AdapterCapabilities" />.</summary>
			/// <param name="adapter"><see cref="DirectX.Direct3D9.Adapter" />.</param>
			internal AdapterCapabilities( Adapter adapter ) {
				this.adapter = adapter;
			}
		}
	}
}
