/*
 * Defines the Direct3D10 exception types. Each one stores an HRESULT in the exception's HResult
 * property, so callers can catch by type or compare the code. Most subclasses fix their code in a
 * parameterless constructor.
 */
using System;

namespace DirectX.Direct3D10
{
	/// <summary>
	/// Base exception for all Direct3D10 exceptions.
	/// </summary>
	public class Direct3D10Exception : System.Exception
	{
		/// <summary>
		/// HResult's setter is protected on System.Exception, so it is assigned here and not by
		/// callers.
		/// </summary>
		public Direct3D10Exception(int hr, String message) : base(message)
		{
			this.HResult = hr;
		}

		public Direct3D10Exception(int hr) : base()
		{
			this.HResult = hr;
		}
	}

	public class InvalidCallException : Direct3D10Exception
	{
		public InvalidCallException() : base(unchecked((int)0x8876086C)) {}
	};

	public class WasStillDrawingException : Direct3D10Exception
	{
		public WasStillDrawingException() : base(unchecked((int)0x8876021C)) {}
	};

	public class ErrorTooManyUniqueStateObjectsException : Direct3D10Exception
	{
		public ErrorTooManyUniqueStateObjectsException() : base(unchecked((int)0x88790001)) {}
	};

	public class ErrorFileNotFoundException : Direct3D10Exception
	{
		public ErrorFileNotFoundException() : base(unchecked((int)0x88790002)) {}
	};

	public class CompilerException : Direct3D10Exception
	{
		/// <summary>
		/// Unlike its siblings, this one takes both the code and a message from the caller.
		/// </summary>
		public CompilerException(int hr, String message) : base(hr, message) {}
	};
}
