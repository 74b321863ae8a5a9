using System;
using System.Reflection;
using System.Runtime.InteropServices;

namespace DirectX
{
    /// <summary>
    /// Stores the guid that is associated with a native D3D interface with a managed
    /// <see cref="Attribute"/>.
    /// </summary>
    /// <remarks>
    /// <para>D3D is a COM-based system, meaning all interfaces inherit from a common base
    /// type.  This native library requires specific GUIDs to be supplied when QueryInterface
    /// is called in D3D.  The managed library maps each native interface to managed classes,
    /// as such each managed class needs to supply the guid that corresponds to the native
    /// interface that it maps to.</para>
    /// <para>This Attribute provides a way to associate a guid with a managed class via the
    /// custom attribute mechanism provided by managed code.</para>
    /// </remarks>
    internal class NativeInterfaceGuidAttribute : Attribute
    {
        private Guid guid;

        /// <summary>
        /// Associates the native interface with the given guid, written as a string.
        /// </summary>
        /// <param name="guid">The guid of the native interface, "xxxxxxxx-xxxx-xxxx-xxxx-xxxxxxxxxxxx".</param>
        public NativeInterfaceGuidAttribute(string guid)
        {
            // System.Guid throws FormatException here if the string is not a GUID, so a bad
            // attribute fails when it is first read.
            this.guid = new Guid(guid);
        }

        /// <summary>
        /// Retrieves the <see cref="Guid"/>.
        /// </summary>
        public Guid Guid { get { return guid; } }

        /// <summary>
        /// Copies the <see cref="Guid"/> into the specified <see cref=" _GUID"/> structure.
        /// </summary>
        /// <param name="nativeGuid">A pointer to the _GUID to use as the destination.</param>
        public unsafe void GetUnmanagedGUID(_GUID* nativeGuid)
        {
            // Guid.ToByteArray gives the Windows in-memory order, with Data1 to Data3
            // little-endian, which is the _GUID layout. A plain 16-byte copy therefore fills it
            // correctly.
            Marshal.Copy(guid.ToByteArray(), 0, new IntPtr(nativeGuid), 16);
        }

        /// <summary>
        /// Copies the guid associated with the given type into the specified _GUID structure.
        /// </summary>
        /// <param name="type">The type carrying the attribute.</param>
        /// <param name="nativeGuid">A pointer to the _GUID to use as the destination.</param>
        internal static unsafe void GetUnmanagedGuidForType(Type type, _GUID* nativeGuid)
        {
            if (type == null) throw new ArgumentNullException();
            // Inherited attributes count, so a subclass can take its base class's guid without
            // declaring its own.
            object[] attribs = type.GetCustomAttributes(
                typeof(NativeInterfaceGuidAttribute),
                true);
            // Anything other than exactly one match throws: both a type with no guid and one with
            // several.
            if (attribs.Length != 1) throw new ArgumentException();
            ((NativeInterfaceGuidAttribute)attribs[0]).GetUnmanagedGUID(nativeGuid);
        }
    }
}
