/*
 * Gathers module start-up and shutdown helpers of NativeMethods with helpers that read
 * effect-variable values from a type description. Initialize stores a load-failure message in a GC
 * handle kept in the first slot of a LanguageSupport block, increments a shared counter, and on
 * failure runs Cleanup before throwing with the stored message. Cleanup and DomainUnload decrement
 * the same counter and run the app-exit callbacks. ConstructLanguageSupport must precede any
 * SetHandleTarget or GetHandleTarget on a block, and DestructLanguageSupport frees its handle. The
 * effect helpers switch on integer fields read at fixed byte offsets of the description and return
 * null for every case they do not handle.
 */
using System;
using System.Reflection;
using System.Management;
using System.Resources;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Threading;
using System.Security;


// The C++/CLI module start-up section and the effect-variable value helpers of NativeMethods,
// moved aside with their lines kept: out of the build (README), nothing in the library calls them.
internal unsafe partial class NativeMethods
{
  /// <summary>
  /// uint.MaxValue is the not-yet-recorded marker, so a reason counts as set whenever it differs
  /// from that value.
  /// </summary>
  internal static bool IsDllMainReasonSet() { return (((__native_dllmain_reason != uint.MaxValue)) ? 1 : 0) != 0; }
  /// <summary>
  /// Attach is recorded as 1 and detach as 0.
  /// </summary>
  internal static bool IsDllMainProcessAttach() { return __native_dllmain_reason == 1u; }
  internal static bool IsDllMainProcessDetach() { return __native_dllmain_reason == 0u; }
  internal static bool IsVcclritReasonSet() { return (((__native_vcclrit_reason != uint.MaxValue)) ? 1 : 0) != 0; }
  internal static bool IsSafeToInitialize()
  {
    // True when no reason was recorded, when the vcclrit reason is set, or when the recorded
    // reason is neither 1 nor 0; e.g. a reason of 1 with no vcclrit reason gives false.
    return __native_dllmain_reason == uint.MaxValue || __native_vcclrit_reason != uint.MaxValue || (__native_dllmain_reason != 1u && __native_dllmain_reason != 0u);
  }
  /// <summary>
  /// The cookie is not read and the result is always 0.
  /// </summary>
  internal static int KeepAliveCallback(void* cookie)
  {
    try
    {
      GC.KeepAlive(int.MaxValue);
    }
    finally
    {
    }
    return 0;
  }
  /// <summary>
  /// &amp;&amp; binds tighter than ||, so this is (gf() &amp;&amp; !cw) || (gg() &amp;&amp; !cy
  /// &amp;&amp; state uninitialized); either half alone makes it true.
  /// </summary>
  internal static bool IsInitializationPending() { return gf() && !cw || gg() && !cy && __native_startup_state == __enative_startup_state.__uninitialized; }
  internal static bool ReadDomainFlag() { return cx; }
  /// <summary>
  /// Each Reset helper returns one field to its starting value: counters to 0, the flag to false,
  /// progress states to __unknown.
  /// </summary>
  internal static void ResetUnloadHandlerRegistered() { unloadHandlerRegistered = 0; }
  internal static void ResetUnloadStarted() { unloadStarted = 0; }
  internal static void ResetInitializedFlag() { initializedFlag = false; }
  internal static void ResetThirdProgressState() { thirdProgressState = CrtImplementationDetails.Progress.State.__unknown; }
  internal static void ResetSecondProgressState() { secondProgressState = CrtImplementationDetails.Progress.State.__unknown; }
  internal static void ResetFourthProgressState() { fourthProgressState = CrtImplementationDetails.Progress.State.__unknown; }
  internal static void ResetFirstProgressState() { firstProgressState = CrtImplementationDetails.Progress.State.__unknown; }
  internal static void InitializeDefaultDomain(CrtImplementationDetails.LanguageSupport* pLanguageSupport)
  {
    // Storing the message before the call leaves it in the handle, so a catch that reads it with
    // GetHandleTarget after a throw reports this stage.
    SetHandleTarget((StringHandle*)pLanguageSupport, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
    gj();
  }
  [DebuggerStepThrough]
  internal static void RegisterUnloadEvents(CrtImplementationDetails.LanguageSupport* pLanguageSupport)
  {
    SetHandleTarget((StringHandle*)pLanguageSupport, "The C++ module failed to load during registration for the unload events.\n");
    // The handler is DomainUnload, which acts only once unloadHandlerRegistered is nonzero.
    RegisterModuleUninitializer(new EventHandler(DomainUnload));
  }
  internal static void RunAppExitCallbacks()
  {
    _app_exit_callback();
  }
  internal static int ExitCallback(void* cookie)
  {
    try
    {
      _exit_callback();
      // cw is cleared after the exit callbacks; only when dh is set does _cexit run and the
      // start-up state return to __uninitialized, with dh cleared so it happens once.
      cw = false;
      if (dh)
      {
        _cexit();
        __native_startup_state = __enative_startup_state.__uninitialized;
        dh = false;
      }
      cy = false;
    }
    finally
    {
    }
    return 0;
  }
  [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
  [PrePrepareMethod]
  internal static void DomainUnload(object source, EventArgs arguments)
  {
    // Exchange returns the old value, so only the first call that finds unloadStarted at 0
    // proceeds; a repeated unload event sees 1 and does nothing.
    if (unloadHandlerRegistered != 0 && Interlocked.Exchange(ref unloadStarted, 1) == 0)
    {
      // Decrement returns the new value: from 1 it returns 0, making this the last reference, so
      // ha runs after the callbacks; otherwise only the callbacks run.
      bool lastReference = (((Interlocked.Decrement(ref cz) == 0)) ? 1 : 0) != 0;
      _app_exit_callback();
      if ((((lastReference) ? 1 : 0)) != 0)
      {
        ha();
      }
    }
  }
  [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
  [DebuggerStepThrough]
  internal static void Cleanup(CrtImplementationDetails.LanguageSupport* pLanguageSupport, Exception innerException)
  {
    try
    {
      // Same decrement-then-callbacks sequence as DomainUnload but without the unloadStarted
      // latch; Initialize calls it only after its own increment, keeping the two paired.
      bool lastReference = (((Interlocked.Decrement(ref cz) == 0)) ? 1 : 0) != 0;
      RunAppExitCallbacks();
      if ((((lastReference) ? 1 : 0)) != 0)
      {
        ha();
      }
    }
    catch (Exception exception)
    {
      // A failure here goes to ThrowNestedModuleLoadException together with innerException, so
      // neither exception is lost.
      ThrowNestedModuleLoadException(innerException, exception);
    }
  }
  [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
  [DebuggerStepThrough]
  internal static void Initialize(CrtImplementationDetails.LanguageSupport* pLanguageSupport)
  {
    bool registered = false;
    RuntimeHelpers.PrepareConstrainedRegions();
    try
    {
      SetHandleTarget((StringHandle*)pLanguageSupport, "The C++ module failed to load.\n");
      RuntimeHelpers.PrepareConstrainedRegions();
      try
      {
      }
      finally
      {
        // The increment and setting registered sit in the finally of a constrained region so an
        // asynchronous exception cannot fall between them; registered then tells the catch whether
        // a Cleanup decrement is owed.
        Interlocked.Increment(ref cz);
        registered = true;
      }
      gx(pLanguageSupport);
    }
    catch (Exception exception)
    {
      if (registered)
      {
        Cleanup(pLanguageSupport, exception);
      }
      // The message thrown is whichever was stored in the handle last, such as the one set at the
      // top of this method.
      ThrowModuleLoadException(GetHandleTarget((StringHandle*)pLanguageSupport), exception);
    }
  }
  internal static CrtImplementationDetails.LanguageSupport* ConstructLanguageSupport(CrtImplementationDetails.LanguageSupport* pLanguageSupport)
  {
    AllocateHandle((StringHandle*)pLanguageSupport);
    return pLanguageSupport;
  }
  internal static void DestructLanguageSupport(CrtImplementationDetails.LanguageSupport* pLanguageSupport)
  {
    FreeHandle((StringHandle*)pLanguageSupport);
  }
  [DebuggerStepThrough]
  internal static StringHandle* AllocateHandle(StringHandle* pThis)
  {
    // Alloc(null) makes a handle with no target; its value is stored as an int at offset 0, the
    // slot every handle helper here reads.
    IntPtr gcHandle = (IntPtr)GCHandle.Alloc(null);
    *(((int*)((byte*)pThis + 0))) = gcHandle.ToInt32();
    return pThis;
  }
  [DebuggerStepThrough]
  internal static void FreeHandle(StringHandle* pThis)
  {
    IntPtr gcHandle = new IntPtr(*(((int*)((byte*)pThis + 0))));
    GCHandle handle = (GCHandle)gcHandle;
    // After freeing, the slot is set to 0 so the block no longer names the handle.
    handle.Free();
    *(((int*)((byte*)pThis + 0))) = 0;
  }
  [DebuggerStepThrough]
  internal static StringHandle* SetHandleTarget(StringHandle* pThis, string t)
  {
    IntPtr gcHandle = new IntPtr(*(((int*)((byte*)pThis + 0))));
    GCHandle handle = (GCHandle)gcHandle;
    // Only the target changes; the handle value in the block stays the same.
    handle.Target = t;
    return pThis;
  }
  internal static string GetHandleTarget(StringHandle* pThis)
  {
    IntPtr gcHandle = new IntPtr(*(((int*)((byte*)pThis + 0))));
    GCHandle handle = (GCHandle)gcHandle;
    // A handle whose target was never set gives null.
    return (string)(handle.Target);
  }
  internal static void RegisterAppDomainExit()
  {
    _atexit_m_appdomain((delegate*<void>)(&hq));
  }
  [DebuggerStepThrough]
  internal static bool EnsureInitialized()
  {
    if (!hm())
    {
      hl();
    }
    // hl runs only when the first hm() check fails, and hm() is read again so the result reflects
    // the state after hl.
    return (hm());
  }
  [DebuggerStepThrough]
  internal static int _initatexit_m()
  {
    bool expected = true;
    int result = 0;
    if (EnsureInitialized() == expected)
    {
      IntPtr iPtr = Marshal.AllocHGlobal(128);
      __onexitbegin_m = (delegate*<void>*)iPtr.ToPointer();
      __onexitend_m = __onexitbegin_m;
      // The list starts empty, its end pointer equal to its start; result becomes 1 only on this
      // path, so a failed EnsureInitialized gives 0.
      __exit_list_size = 32;
      result = 1;
    }
    return result;
  }
  [DebuggerStepThrough]
  internal static int _initatexit_app_domain()
  {
    bool expected = true;
    if (EnsureInitialized() == expected)
    {
      IntPtr iPtr = Marshal.AllocHGlobal(128);
      __onexitbegin_app_domain = (delegate*<void>*)iPtr.ToPointer();
      __onexitend_app_domain = __onexitbegin_app_domain;
      __exit_list_size_app_domain = 32;
    }
    // Unlike _initatexit_m, this returns 1 even when EnsureInitialized fails, leaving the
    // app-domain list pointers unset.
    return 1;
  }
  [DebuggerStepThrough]
  internal static void InitializeHandleHolder(CrtImplementationDetails.aa* pThis, object value)
  {
    *(((int*)((byte*)pThis + 0))) = 0;
    // Offset 0 is zeroed before hz is called with value.
    hz(pThis, value);
  }
  [DebuggerStepThrough]
  internal static ValueType GetHandleValue(CrtImplementationDetails.aa* pThis)
  {
    uint value = (uint)(*(((int*)((byte*)pThis + 0))));
    // A zero slot means no handle and gives null; otherwise the value is turned back into a
    // GCHandle and returned boxed as a ValueType.
    if (value != 0u)
    {
      IntPtr iPtr = new IntPtr(value);
      return GCHandle.FromIntPtr(iPtr);
    }
    return null;
  }
  [DebuggerStepThrough]
  internal static ModuleHandle GetThisModuleHandle()
  {
    return (typeof(CrtImplementationDetails.ThisModule).Module.ModuleHandle);
  }
  [DebuggerStepThrough]
  internal static delegate*<void*> ResolveFunctionPointer(delegate*<void*> methodToken)
  {
    ModuleHandle moduleHandle = GetThisModuleHandle();
    // The pointer's bits are taken as a metadata token, resolved against this module, and the
    // method's entry point is returned as a callable address.
    RuntimeMethodHandle runtimeMethodHandle = moduleHandle.ResolveMethodHandle((int)(void*)methodToken);
    IntPtr methodPointer = runtimeMethodHandle.GetFunctionPointer();
    return (delegate*<void*>)methodPointer.ToPointer();
  }
  internal static object GetEffectVariableScalarValue(_D3D10_EFFECT_TYPE_DESC* rDesc, ID3D10EffectVariable* pVariable)
  {
    // The int at byte offset 8 is the key: 1 goes to the bool getter, 2 to int, 3 to float, and
    // anything else gives null without reading pVariable.
    int value = *(((int*)((byte*)rDesc + 8)));
    switch (value)
    {
    case 1:
      return (GetEffectVariableBoolValue(pVariable));
    case 3:
      return (GetEffectVariableFloatValue(pVariable));
    case 2:
      return (GetEffectVariableIntValue(pVariable));
    }
    return null;
  }
  internal static object GetEffectVariableObjectValue(_D3D10_EFFECT_TYPE_DESC* rDesc, ID3D10EffectVariable* pVariable)
  {
    // Only a description whose offset-8 field equals D3D10_SVT_STRING yields a value.
    if (*(((int*)((byte*)rDesc + 8))) != (((int)D3D10_SHADER_VARIABLE_TYPE.D3D10_SVT_STRING)))
    {
      return null;
    }
    return (GetEffectVariableStringValue(pVariable));
  }
  internal static object GetEffectVariableArrayValue(_D3D10_EFFECT_TYPE_DESC* rDesc, ID3D10EffectVariable* pVariable)
  {
    // This switch reads offset 4: only 0, passed to GetEffectVariableScalarArrayValue, and 4, when
    // offset 8 is D3D10_SVT_STRING, produce a value; cases 1, 2, 3 and 5 return null like unlisted
    // ones.
    int variableClass = *(((int*)((byte*)rDesc + 4)));
    switch (variableClass)
    {
    case 3:
      return null;
    case 2:
      return null;
    case 5:
      return null;
    case 0:
      return (GetEffectVariableScalarArrayValue(rDesc, pVariable));
    case 1:
      return null;
    case 4:
      // strings stays null unless the string-array getter runs.
      string[] strings = null;
      if (*(((int*)((byte*)rDesc + 8))) != (((int)D3D10_SHADER_VARIABLE_TYPE.D3D10_SVT_STRING)))
      {
        strings = null;
      }
      else
      {
        strings = GetEffectVariableStringArrayValue(rDesc, pVariable);
      }
      return strings;
    }
    return null;
  }
  internal static object GetEffectVariableScalarArrayValue(_D3D10_EFFECT_TYPE_DESC* rDesc, ID3D10EffectVariable* pVariable)
  {
    // Same keys as GetEffectVariableScalarValue, but each array getter also receives rDesc.
    int value = *(((int*)((byte*)rDesc + 8)));
    switch (value)
    {
    case 1:
      return (GetEffectVariableBoolArrayValue(rDesc, pVariable));
    case 3:
      return (GetEffectVariableFloatArrayValue(rDesc, pVariable));
    case 2:
      return (GetEffectVariableIntArrayValue(rDesc, pVariable));
    }
    return null;
  }
  internal static object GetEffectVariableObjectArrayValue(_D3D10_EFFECT_TYPE_DESC* rDesc, ID3D10EffectVariable* pVariable)
  {
    if (*(((int*)((byte*)rDesc + 8))) != (((int)D3D10_SHADER_VARIABLE_TYPE.D3D10_SVT_STRING)))
    {
      return null;
    }
    return (GetEffectVariableStringArrayValue(rDesc, pVariable));
  }
  internal static object GetEffectVariableStructValue(_D3D10_EFFECT_TYPE_DESC* rDesc, ID3D10EffectVariable* pVariable)
  {
    // Both arguments are ignored, so every input gives null.
    return null;
  }
  /// <summary>
  /// FixedAddressValueType keeps each of these statics at one address for the life of the app
  /// domain; unloadStarted is the 0-or-1 latch DomainUnload sets through Interlocked.Exchange.
  /// </summary>
  [FixedAddressValueType]
  internal static int unloadStarted = 0;
  [FixedAddressValueType]
  internal static CrtImplementationDetails.Progress.State firstProgressState;
  [FixedAddressValueType]
  internal static bool initializedFlag = false;
  [FixedAddressValueType]
  internal static CrtImplementationDetails.Progress.State secondProgressState;
  [FixedAddressValueType]
  internal static int unloadHandlerRegistered = 0;
  [FixedAddressValueType]
  internal static CrtImplementationDetails.Progress.State thirdProgressState;
  [FixedAddressValueType]
  internal static CrtImplementationDetails.Progress.State fourthProgressState;
  [FixedAddressValueType]
  internal static uint __exit_list_size_app_domain = 0;
  [FixedAddressValueType]
  internal static CrtImplementationDetails.aa handleHolder;
  /// <summary>
  /// Begin equal to end means the app-domain exit list has no entries.
  /// </summary>
  [FixedAddressValueType]
  internal static delegate*<void>* __onexitbegin_app_domain;
  [FixedAddressValueType]
  internal static delegate*<void>* __onexitend_app_domain;
}
