/*
 * Carries display-mode and multisample settings between managed objects and native DXGI
 * descriptors, and wraps a native swap chain. ModeDescription and MultiSample read a native
 * descriptor as consecutive 32-bit integers at fixed offsets and write it back the same way
 * through Fill, so each constructor and its Fill must agree on those offsets. SwapChain maps each
 * native pointer to one registered managed wrapper and returns back buffers as wrappers of a
 * requested type. It disposes the Output wrappers it holds before its base disposal runs.
 */
using System.Runtime.InteropServices;

namespace DirectX.GraphicsInfrastructure
{
	/// <summary>
	/// Mode fields are read-only from outside; only the constructors set them.
	/// </summary>
	public class ModeDescription
	{
		private	int				width;
		private int				height;
		private	Rational		refreshRate;
		private GraphicsInfrastructure.Format  
								format;
		private ScanlineOrder	scanlineOrdering;
		private Scaling			scaling;
		
		public					ModeDescription		( int width, int height, 
													  GraphicsInfrastructure.Format format, 
													  Rational refreshRate )
		{
			this.width=width; this.height=height;
			this.format=format;
			this.refreshRate.Numerator=refreshRate.Numerator;
			this.refreshRate.Denominator=refreshRate.Denominator;
			this.scanlineOrdering=ScanlineOrder.Unspecified;
			this.scaling=Scaling.Unspecified;
		}

		public					ModeDescription		( int width, int height, 
													  GraphicsInfrastructure.Format format)
		{
			this.width=width; this.height=height;
			this.format=format;
			this.refreshRate.Numerator=0;
			this.refreshRate.Denominator=0;
			this.scanlineOrdering=ScanlineOrder.Unspecified;
			this.scaling=Scaling.Unspecified;
		}

		/// <summary>
		/// Leaves every field at its default, so width, height and both refresh-rate terms are
		/// zero.
		/// </summary>
		public					ModeDescription		(  )
		{	}

		
		public	int				Width
		{
			get { return width; }
		}

		public	int				Height
		{
			get { return height; }
		}
		
		public	Rational		RefreshRate
		{
			get { return refreshRate; }
		}

		public	GraphicsInfrastructure.Format  
								Format
		{
			get { return format; }
		}

		public	ScanlineOrder	ScanlineOrder
		{
			get { return scanlineOrdering; }
		}

		public	Scaling			Scaling
		{
			get { return scaling; }
		}

		// unmanaged ---------------------------------------------------------
		internal unsafe			ModeDescription		( DXGI_MODE_DESC* rDesc )
		{
			// Offsets count in ints: 0 width, 1 height, 2 and 3 the refresh-rate numerator and
			// denominator, 4 format, 5 scanline ordering, 6 scaling. For a 1920 by 1080 mode at
			// 60/1, the first four ints read 1920, 1080, 60, 1.
			width = *((int*)rDesc);
			height = *(((int*)rDesc)+1);
			refreshRate = new Rational((DXGI_RATIONAL*)(((int*)rDesc)+2));
			format = (GraphicsInfrastructure.Format)(*(((int*)rDesc)+4));
			scanlineOrdering = (ScanlineOrder)(*(((int*)rDesc)+5));
			scaling = (Scaling)(*(((int*)rDesc)+6));
		}
		/// <summary>
		/// Writes the same offsets the pointer constructor reads, so a description read from a
		/// native descriptor and filled back reproduces those seven ints; a change to one layout
		/// must be made in both.
		/// </summary>
		internal unsafe void	Fill(DXGI_MODE_DESC* rDesc)
		{
			*((int*)rDesc) = width;
			*(((int*)rDesc)+1) = height;
			// Rational.Fill writes its two ints into slots 2 and 3.
			refreshRate.Fill((DXGI_RATIONAL*)(((int*)rDesc)+2));
			*(((int*)rDesc)+4) = (int)format;
			*(((int*)rDesc)+5) = (int)scanlineOrdering;
			*(((int*)rDesc)+6) = (int)scaling;
		}
	}
	
	/// <summary>
	/// Sample count and quality, held in the order the native sample descriptor uses: count in slot
	/// 0, quality in slot 1.
	/// </summary>
	public struct MultiSample
	{
		[MarshalAs(UnmanagedType.I4)]
		private	int				count;
		[MarshalAs(UnmanagedType.I4)]
		private	int				quality;

		internal unsafe MultiSample(DXGI_SAMPLE_DESC* rDesc)
		{
			count	= *((int*)rDesc);
			quality	= *(((int*)rDesc)+1);
		}

		public		MultiSample(int count, int quality)
		{	this.count=count;
			this.quality=quality;	}

		public int				Count
		{
			get { return count; }
			set { count=value; }
		}
			
		public int				Quality
		{
			get { return quality; }
			set { quality=value; }
		}
			
		/// <summary>
		/// Mirrors the pointer constructor, with count into slot 0 and quality into slot 1.
		/// </summary>
		internal unsafe void	Fill( DXGI_SAMPLE_DESC * rDesc )
		{
			*((int*)rDesc)		= count;
			*(((int*)rDesc)+1)	= quality;
		}
	}

	/// <summary> SwapChain</summary>
	public partial class SwapChain : DeviceSubObject
	{
		/// <summary> pointer to output with max common area </summary>
		protected Output		containingOutput;
			
		/// <summary> pointer to output used in fullscreen </summary>
		protected Output		fullscreenOutput;

		/// <summary> constructor </summary>
		/// <param name="pSwapChain"></param>
		internal unsafe SwapChain( IDXGISwapChain * pSwapChain ) : base((IDXGIDeviceSubObject *) pSwapChain)
		{}

		/// <summary> Disposing </summary>
		private void		DisposeLocal		()
		{
			// Each Output is disposed once and its field is then cleared, so a repeated call finds
			// null and does nothing.
			Output output;
			
			output = containingOutput;
			if ( output != null )
			{
				output.InternalDispose();
				containingOutput = null;
			}

			output = fullscreenOutput;
			if ( output != null )
			{
				output.InternalDispose();
				fullscreenOutput = null;
			}
		}

		public FrameStatistic	FrameStatistic
		{
			// Every read builds a new SwapChainFrameStatistic bound to this chain, and nothing is
			// cached here.
			get {	return new SwapChainFrameStatistic(this);	}
		}
			
		/// <summary> Get SwapChain underlying buffer</summary>
		/// <param name="buffer"> back buffer index</param>
		/// <summary> Gets a back buffer of the swap chain as the given wrapper type.</summary>
		public unsafe object	GetBuffer		(int buffer, System.Type surfaceType)
		{
			// The interface id comes from the requested type's attribute, and the native call
			// returns that interface with a reference added. The finally block releases that
			// reference whether a wrapper is found, built or fails.
			_GUID iid;
			void* pSurface = null;
			NativeInterfaceGuidAttribute.GetUnmanagedGuidForType(surfaceType, &iid);
			int hr = DXGISwapChain->GetBuffer((uint)buffer, &iid, &pSurface);
			NativeMethods.CheckResult(hr);
			try
			{
				object value = FindWrapper((IUnknown*)pSurface);
				// A pointer that is already wrapped returns its existing wrapper. Otherwise the
				// type's non-public instance constructor is invoked with one boxed surface pointer
				// and the new wrapper is registered; Activator throws if the type has no such
				// constructor.
				if ( value == null )
				{
					value = System.Activator.CreateInstance(surfaceType,
						System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic,
						null, new object[] { System.Reflection.Pointer.Box(pSurface, typeof(IDXGISurface*)) }, null);
					((DirectXObject)value).RegisterShadow();
				}
				return value;
			}
			finally { ((IUnknown*)pSurface)->Release(); }
		}
		/// <summary>
		/// Typed form of GetBuffer; the type argument also supplies the interface id.
		/// </summary>
		public SurfaceType	GetBuffer<SurfaceType>(int buffer) where SurfaceType : DirectXObject
		{
			return (SurfaceType)GetBuffer(buffer, typeof(SurfaceType));
		}

		// unmanaged ---------------------------------------------------------
		internal unsafe IDXGISwapChain *		DXGISwapChain
		{
			// The base's unknown pointer, reinterpreted as the swap chain interface.
			get { return (IDXGISwapChain *) pUnknown;	}
		}
		
		/// <summary> find SwapChain wrapper for pointer</summary>
		internal static unsafe SwapChain FindSwapChain( IDXGISwapChain * pChain )
		{
			SwapChain value;
			
			// A null native pointer yields null instead of a wrapper.
			if ( pChain == null ) return null;
			// Reusing a registered wrapper keeps one managed object per native swap chain; only a
			// pointer without one gets a new, registered wrapper.
			value = (SwapChain)(DirectXObject.FindWrapper( (IUnknown *) pChain));
			if ( value == null )
			{
				value = new SwapChain(pChain);
				value.RegisterShadow();
			}
			return value;
		}

		protected override void Dispose( bool bDisposing )
		{
			// Outputs are disposed only on explicit disposal. The finalizer path goes straight to
			// the base, following the usual pattern of not touching other managed objects there.
			if ( bDisposing )
			{
				// The finally makes the base disposal run even if disposing an output throws.
				try { DisposeLocal();}
				finally	{ base.Dispose(true); }
			}
			else
			{
				base.Dispose(false);
			}
		}
	}
			
}
