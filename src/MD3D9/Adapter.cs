namespace DirectX.Direct3D9 {
	/// <summary>Enumerates and describes Microsoft Direct3D adapters available on the system and also provides a way to determine the capabilities of each device.</summary>
	public partial class Adapter {
		/// <summary>Pointer to a <c>IDirect3D9</c>.</summary>
		unsafe internal IDirect3D9* m_pD3D9;

		/// <summary>Adapter ordinal. It's an unique identifier of a graphics device.</summary>
		internal uint id;

		/// <summary><see cref="DirectX.Direct3D9.Capabilities" /> member.</summary>
		protected AdapterCapabilities capabilities;

		/// <summary>Gets modes of the adapter display.</summary>
		/// <value>Modes of the adapter display.</value>
		public AdapterModeFormatCollection AdapterModes {
			get {
				return new AdapterModeFormatCollection( this );
			}
		}

		/// <summary>Gets a adapter capabilities collection.</summary>
		/// <value>A adapter capabilities modes.</value>
		public AdapterCapabilities Capabilities {
			get {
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
