/*
 * Wraps a native display output. Modes, Ownership and FrameStatistic build a new helper on each
 * read, while GammaControl is created once and reused. FindOutput returns the registered wrapper
 * for a native output, or makes and registers a new one, which OutputCollection relies on to keep
 * one wrapper per output.
 */
using System.Runtime.InteropServices;

namespace DirectX.GraphicsInfrastructure
{
    public class OutputOwnership
    {
        /// <summary>
        /// Set only by the constructor.
        /// </summary>
        protected Output output;

        public OutputOwnership(Output output)
        {
            this.output = output;
        }
    }

	/// <summary>
	/// To get an output interface from an adapter, use IDXGIOutput.
	/// </summary>
	/// <remarks>
	/// IDXGIOutput can be obtained from an IDXGIAdapter via EnumOutputs. 
	/// (IDXGIOutput represents the connection interface on the display card.
	/// </remarks>
	public unsafe class Output : BaseObject
	{
        protected GammaControl gammaControl;

        #region Constructor

		internal Output(IDXGIOutput* pOutput) : base((IDXGIObject*)pOutput)
		{
		}

        #endregion

        #region Properties

        public OutputModeFormatCollection Modes
        {
            // Builds a new collection on every read, unlike GammaControl.
            get { return new OutputModeFormatCollection(this); }
        }

        public OutputOwnership Ownership
        {
            get { return new OutputOwnership(this); }
        }

        public FrameStatistic FrameStatistic
        {
            // The declared type is FrameStatistic, but an OutputFrameStatistic bound to this
            // output is returned.
            get { return new OutputFrameStatistic(this); }
        }

        public GammaControl GammaControl
        {
            get 
            {
                // Created on the first read; later reads return the same instance.
                if (gammaControl == null)
                    gammaControl = new GammaControl(this);
                return gammaControl; 
            }
        }

        #endregion

        internal IDXGIOutput* DXGIOutput
		{
			get
			{
				return (IDXGIOutput*)pUnknown;
			}
		}

		internal static unsafe Output FindOutput(IDXGIOutput* pOutput)
		{
			Output o = (Output)FindWrapper((IUnknown*)pOutput);
			
			if (o == null)
			{
				o = new Output(pOutput);
				// Only a newly created wrapper is registered; a wrapper that was found is returned
				// as is.
				o.RegisterShadow();
			}

			return o;
		}

		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			base.Dispose(disposing);
		}
	}
}
