namespace DirectX.Direct3D10
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Security;
    using DirectX;
    using DirectX.GraphicsInfrastructure;

    public unsafe partial class Shader : DeviceChild
    {
        // Overload.
        public static String PreprocessFromFile(String filename)
        {
            // Null defines and null include mean no macros and no include handler.
            return PreprocessFromFile(filename, null, null);
        }
        // Overload.
        public static String PreprocessFromFile(String filename, 
            IDictionary defines)
        {
            return PreprocessFromFile(filename, defines, null);
        }
        // Overload.
        public static String PreprocessFromFile(String filename, 
            OpenInclude include)
        {
            return PreprocessFromFile(filename, null, include);
        }

        // Defaults to no additional options.
        public static String Preprocess(String shader,
            String name)
        {
            // Null defines and null include mean no macros and no include handler.
            return Preprocess(shader, name, null, null);
        }
        // Defaults to no additional options.
        public static String Preprocess(String shader,
            String name, 
            IDictionary defines)
        {
            return Preprocess(shader, name, defines, null);
        }
        /// <summary>
        /// Defaults to no additional options.
        /// </summary>
        public static String Preprocess(String shader, 
            String name, OpenInclude include)
        {
            return Preprocess(shader, name, null, include);
        }

        /// <summary>Initialize from a <see cref="ID3D10DeviceChild"/> object.</summary>
        ///
        /// <param name="pDeviceChild">
        /// A pointer to a <see cref="ID3D10DeviceChild"/> object.
        /// </param>
        // @cmember Initialize from the COM interface.
        internal Shader(ID3D10DeviceChild *pDeviceChild) : // DeviceChild
		    base(pDeviceChild)
	    {
	    }
    }
}
/* namespace */
