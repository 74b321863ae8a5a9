/*
 * Defines the DXGI exception types: a base that stores an HRESULT in HResult, and one subclass per
 * fixed code. No message is passed, so Message is System.Exception's default text.
 */
using System;

namespace DirectX.GraphicsInfrastructure
{
	/// <summary>
	/// Derives straight from System.Exception, separate from Direct3D10Exception, so catching one
	/// type does not catch the other.
	/// </summary>
	public class GraphicsInfrastructureException : System.Exception
	{
		public GraphicsInfrastructureException(int hr) : base()
		{
			this.HResult = hr;
		}
	}

	/// <summary>
	/// Shares its name with the Direct3D10 class but carries a different code, so namespace
	/// qualification matters.
	/// </summary>
	public class InvalidCallException : GraphicsInfrastructureException
	{
		public InvalidCallException() : base(unchecked((int)0x887A0001)) {}
	};

	public class NotFoundException : GraphicsInfrastructureException
	{
		public NotFoundException() : base(unchecked((int)0x887A0002)) {}
	};

	public class MoreDataException : GraphicsInfrastructureException
	{
		public MoreDataException() : base(unchecked((int)0x887A0003)) {}
	};


	public class UnsupportedException : GraphicsInfrastructureException
	{
		/// <summary>
		/// Adapter.CheckInterface treats this same code as a plain "not supported" result and does
		/// not pass it to CheckResult.
		/// </summary>
		public UnsupportedException() : base(unchecked((int)0x887A0004)) {}
	};


	public class DeviceRemovedException : GraphicsInfrastructureException
	{
		public DeviceRemovedException() : base(unchecked((int)0x887A0005)) {}
	};


	public class DeviceHungException : GraphicsInfrastructureException
	{
		public DeviceHungException() : base(unchecked((int)0x887A0006)) {}
	};


	public class DeviceResetException : GraphicsInfrastructureException
	{
		public DeviceResetException() : base(unchecked((int)0x887A0007)) {}
	};


	public class WasStillDrawingException : GraphicsInfrastructureException
	{
		public WasStillDrawingException() : base(unchecked((int)0x887A000A)) {}
	};


	public class DriverInternalErrorException : GraphicsInfrastructureException
	{
        public DriverInternalErrorException() : base(unchecked((int)0x887A0020)) { }
	};


	public class NonExclusiveException : GraphicsInfrastructureException
	{
        public NonExclusiveException() : base(unchecked((int)0x887A0021)) { }
	};
}
