/*
 * Declares native entry points in system, C runtime, DXGI and D3DX libraries, and pairs them with
 * helpers that read and write native structs through raw byte offsets. Callers invoke the extern
 * declarations, then pass the returned HRESULT to CheckResult, which throws the managed exception
 * that GenerateException picks, or to CheckComResult, which hands the code to _com_issue_error.
 * The inline math helpers compute in double, store float results through an output pointer and
 * return that pointer so calls can be chained. Wrapper and handle structs keep a pointer or
 * GCHandle as a 32-bit value at offset 0, so each handle allocated here needs exactly one matching
 * Free.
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

[SuppressUnmanagedCodeSecurity]
internal unsafe partial class NativeMethods
{
  /// <summary>
  /// Each declaration's CallingConvention must match how the native export cleans up its arguments.
  /// In a 32-bit process a mismatch between Cdecl and StdCall leaves the stack unbalanced after the
  /// call returns.
  /// </summary>
  [DllImport("kernel32.dll", CallingConvention = CallingConvention.Cdecl)]
  public static extern void* _getFiberPtrId();
  /// <summary>
  /// SetLastError = true makes the marshaller save the thread's last Win32 error right after the
  /// call, so Marshal.GetLastWin32Error can read it before other runtime work overwrites it.
  /// </summary>
  [DllImport("kernel32.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
  public static extern void _amsg_exit(int arg1);
  [DllImport("kernel32.dll", CallingConvention = CallingConvention.Cdecl)]
  public static extern void __security_init_cookie();
  /// <summary>
  /// Blocks the calling thread for the given number of milliseconds. The parameter is unsigned, so
  /// negative managed values cannot be passed without an explicit cast.
  /// </summary>
  [DllImport("kernel32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern void Sleep(uint dwMilliseconds);
  /// <summary>
  /// This overload passes both a message and an inner exception. The overload that follows takes
  /// only the message.
  /// </summary>
  [DllImport("kernel32.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
  public static extern void ThrowModuleLoadException(string pszText, Exception innerException);
  [DllImport("kernel32.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
  public static extern void ThrowModuleLoadException(string pszText);
  [DllImport("comdlg32.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
  public static extern void mr();
  [DllImport("comdlg32.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
  public static extern void ThrowNestedModuleLoadException(Exception innerException, Exception exception);
  [DllImport("comdlg32.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
  public static extern void RegisterModuleUninitializer(System.EventHandler value);
  [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
  public static extern void _cexit();
  [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
  public static extern void terminate();
  [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
  public static extern int __FrameUnwindFilter(_EXCEPTION_POINTERS* code_ptrs);
  [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
  public static extern void delete(void* pointer);
  /// <summary>
  /// The leading @ lets the C# keyword new serve as a method name. Blocks obtained here must be
  /// returned through delete, never through free or LocalFree.
  /// </summary>
  [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
  public static extern void* @new(uint cb);
  [DllImport("kernel32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern void* LocalFree(void* pMem);
  /// <summary>
  /// Raises a native error for a failing HRESULT. CheckComResult, CopyVariant and the wrapper
  /// getters route their failure codes through this entry point instead of throwing a managed
  /// exception themselves.
  /// </summary>
  [DllImport("comdlg32.dll", CallingConvention = CallingConvention.Cdecl)]
  public static extern void _com_issue_error(int hr);
  /// <summary>
  /// CopyVariant calls this on the destination before VariantCopy, so the copy starts from an empty
  /// variant rather than from whatever bytes the destination held.
  /// </summary>
  [DllImport("comdlg32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern void VariantInit(tagVARIANT* pvarg);
  [DllImport("comdlg32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern int VariantCopy(tagVARIANT* pvargDest, tagVARIANT* pvargSrc);
  /// <summary>
  /// Atomically adds one to the 32-bit counter at Addend. The string-data helpers use it on the
  /// reference count kept 8 bytes into a shared data block.
  /// </summary>
  [DllImport("kernel32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern int InterlockedIncrement(int* Addend);
  /// <summary>
  /// Tests a ray against the triangle p0, p1, p2. On a hit, pU and pV receive barycentric weights
  /// and pDist receives the distance along pRayDir.
  /// </summary>
  [DllImport("d3dx9_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern int D3DXIntersectTri(D3DXVECTOR3* p0, D3DXVECTOR3* p1, D3DXVECTOR3* p2, D3DXVECTOR3* pRayPos, D3DXVECTOR3* pRayDir, float* pU, float* pV, float* pDist);
  [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
  public static extern void free(void* _Memory);
  /// <summary>
  /// Pairs with free. _MarkAllocaS and _freea expect blocks carrying an 8-byte header in front of
  /// the address handed to callers.
  /// </summary>
  [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
  public static extern void* malloc(uint _Size);
  /// <summary>
  /// riid points at the GUID of the requested factory interface, and ppFactory receives the
  /// interface pointer. The returned HRESULT is meant for CheckResult.
  /// </summary>
  [DllImport("dxgi.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern int CreateDXGIFactory(_GUID* riid, void** ppFactory);
  /// <summary>
  /// The Normal variants apply only the matrix's rotation and scale part, with no translation,
  /// which suits direction vectors.
  /// </summary>
  [DllImport("d3dx9_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern D3DXVECTOR2* D3DXVec2TransformNormal(D3DXVECTOR2* pOut, D3DXVECTOR2* pV, D3DXMATRIX* pM);
  /// <summary>
  /// The Array variants walk n elements. OutStride and VStride are the byte distances between
  /// consecutive output and input elements, which lets them read vectors embedded in larger vertex
  /// structs.
  /// </summary>
  [DllImport("d3dx9_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern D3DXVECTOR2* D3DXVec2TransformNormalArray(D3DXVECTOR2* pOut, uint OutStride, D3DXVECTOR2* pV, uint VStride, D3DXMATRIX* pM, uint n);
  /// <summary>
  /// The Coord variants treat the input as a point with w equal to 1, transform it, then divide the
  /// result by the resulting w.
  /// </summary>
  [DllImport("d3dx9_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern D3DXVECTOR2* D3DXVec2TransformCoord(D3DXVECTOR2* pOut, D3DXVECTOR2* pV, D3DXMATRIX* pM);
  [DllImport("d3dx9_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern D3DXVECTOR2* D3DXVec2TransformCoordArray(D3DXVECTOR2* pOut, uint OutStride, D3DXVECTOR2* pV, uint VStride, D3DXMATRIX* pM, uint n);
  /// <summary>
  /// Returns the full four-component product without the divide, so the output is a D3DXVECTOR4.
  /// </summary>
  [DllImport("d3dx9_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern D3DXVECTOR4* D3DXVec2Transform(D3DXVECTOR4* pOut, D3DXVECTOR2* pV, D3DXMATRIX* pM);
  [DllImport("d3dx9_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern D3DXVECTOR4* D3DXVec2TransformArray(D3DXVECTOR4* pOut, uint OutStride, D3DXVECTOR2* pV, uint VStride, D3DXMATRIX* pM, uint n);
  /// <summary>
  /// Returns V1 + f(V2 - V1) + g(V3 - V1). With f = g = 0 the result equals V1.
  /// </summary>
  [DllImport("d3dx9_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern D3DXVECTOR2* D3DXVec2BaryCentric(D3DXVECTOR2* pOut, D3DXVECTOR2* pV1, D3DXVECTOR2* pV2, D3DXVECTOR2* pV3, float f, float g);
  [DllImport("d3dx9_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern D3DXVECTOR2* D3DXVec2CatmullRom(D3DXVECTOR2* pOut, D3DXVECTOR2* pV0, D3DXVECTOR2* pV1, D3DXVECTOR2* pV2, D3DXVECTOR2* pV3, float s);
  [DllImport("d3dx9_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern D3DXVECTOR2* D3DXVec2Hermite(D3DXVECTOR2* pOut, D3DXVECTOR2* pV1, D3DXVECTOR2* pT1, D3DXVECTOR2* pV2, D3DXVECTOR2* pT2, float s);
  [DllImport("d3dx9_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern D3DXVECTOR2* D3DXVec2Normalize(D3DXVECTOR2* pOut, D3DXVECTOR2* pV);
  /// <summary>
  /// Declared but not used by the managed helpers here. sqrtf below goes through Math.Sqrt instead.
  /// </summary>
  [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
  public static extern double sqrt(double _X);
  /// <summary>
  /// MatricesDiffer, MatricesEqual and IsEqualGUID compare bytes in managed loops rather than
  /// calling this entry point.
  /// </summary>
  [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
  public static extern int memcmp(void* _Buf1, void* _Buf2, uint _Size);
  /// <summary>
  /// Every D3DXMatrix entry point below writes its result into pOut and returns that same pointer.
  /// Callers can therefore nest calls or ignore the return value.
  /// </summary>
  [DllImport("d3dx9_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern D3DXMATRIX* D3DXMatrixTranspose(D3DXMATRIX* pOut, D3DXMATRIX* pM);
  [DllImport("d3dx9_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern D3DXMATRIX* D3DXMatrixTranslation(D3DXMATRIX* pOut, float x, float y, float z);
  [DllImport("d3dx9_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern D3DXMATRIX* D3DXMatrixTransformation2D(D3DXMATRIX* pOut, D3DXVECTOR2* pScalingCenter, float ScalingRotation, D3DXVECTOR2* pScaling, D3DXVECTOR2* pRotationCenter, float Rotation, D3DXVECTOR2* pTranslation);
  [DllImport("d3dx9_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern D3DXMATRIX* D3DXMatrixTransformation(D3DXMATRIX* pOut, D3DXVECTOR3* pScalingCenter, D3DXQUATERNION* pScalingRotation, D3DXVECTOR3* pScaling, D3DXVECTOR3* pRotationCenter, D3DXQUATERNION* pRotation, D3DXVECTOR3* pTranslation);
  [DllImport("d3dx9_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern D3DXMATRIX* D3DXMatrixShadow(D3DXMATRIX* pOut, D3DXVECTOR4* pLight, D3DXPLANE* pPlane);
  [DllImport("d3dx9_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern D3DXMATRIX* D3DXMatrixScaling(D3DXMATRIX* pOut, float sx, float sy, float sz);
  [DllImport("d3dx9_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern D3DXMATRIX* D3DXMatrixRotationYawPitchRoll(D3DXMATRIX* pOut, float Yaw, float Pitch, float Roll);
  [DllImport("d3dx9_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern D3DXMATRIX* D3DXMatrixRotationZ(D3DXMATRIX* pOut, float Angle);
  [DllImport("d3dx9_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern D3DXMATRIX* D3DXMatrixRotationY(D3DXMATRIX* pOut, float Angle);
  [DllImport("d3dx9_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern D3DXMATRIX* D3DXMatrixRotationX(D3DXMATRIX* pOut, float Angle);
  [DllImport("d3dx9_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern D3DXMATRIX* D3DXMatrixRotationQuaternion(D3DXMATRIX* pOut, D3DXQUATERNION* pQ);
  [DllImport("d3dx9_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern D3DXMATRIX* D3DXMatrixRotationAxis(D3DXMATRIX* pOut, D3DXVECTOR3* pV, float Angle);
  [DllImport("d3dx9_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern D3DXMATRIX* D3DXMatrixReflect(D3DXMATRIX* pOut, D3DXPLANE* pPlane);
  /// <summary>
  /// The LH and RH pairs build projections for left-handed and right-handed coordinate systems. zn
  /// and zf are the near and far clip distances.
  /// </summary>
  [DllImport("d3dx9_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern D3DXMATRIX* D3DXMatrixPerspectiveOffCenterRH(D3DXMATRIX* pOut, float l, float r, float b, float t, float zn, float zf);
  [DllImport("d3dx9_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern D3DXMATRIX* D3DXMatrixPerspectiveOffCenterLH(D3DXMATRIX* pOut, float l, float r, float b, float t, float zn, float zf);
  [DllImport("d3dx9_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern D3DXMATRIX* D3DXMatrixPerspectiveRH(D3DXMATRIX* pOut, float w, float h, float zn, float zf);
  [DllImport("d3dx9_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern D3DXMATRIX* D3DXMatrixPerspectiveLH(D3DXMATRIX* pOut, float w, float h, float zn, float zf);
  [DllImport("d3dx9_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern D3DXMATRIX* D3DXMatrixPerspectiveFovLH(D3DXMATRIX* pOut, float fovy, float Aspect, float zn, float zf);
  [DllImport("d3dx9_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern D3DXMATRIX* D3DXMatrixPerspectiveFovRH(D3DXMATRIX* pOut, float fovy, float Aspect, float zn, float zf);
  [DllImport("d3dx9_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern D3DXMATRIX* D3DXMatrixOrthoOffCenterRH(D3DXMATRIX* pOut, float l, float r, float b, float t, float zn, float zf);
  [DllImport("d3dx9_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern D3DXMATRIX* D3DXMatrixOrthoRH(D3DXMATRIX* pOut, float w, float h, float zn, float zf);
  [DllImport("d3dx9_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern D3DXMATRIX* D3DXMatrixOrthoOffCenterLH(D3DXMATRIX* pOut, float l, float r, float b, float t, float zn, float zf);
  [DllImport("d3dx9_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern D3DXMATRIX* D3DXMatrixOrthoLH(D3DXMATRIX* pOut, float w, float h, float zn, float zf);
  /// <summary>
  /// Multiplies pM1 by pM2, then transposes the product before storing it in pOut.
  /// </summary>
  [DllImport("d3dx9_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern D3DXMATRIX* D3DXMatrixMultiplyTranspose(D3DXMATRIX* pOut, D3DXMATRIX* pM1, D3DXMATRIX* pM2);
  /// <summary>
  /// Stores pM1 times pM2 in pOut. Matrix products do not commute, so swapping the arguments
  /// changes the result.
  /// </summary>
  [DllImport("d3dx9_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern D3DXMATRIX* D3DXMatrixMultiply(D3DXMATRIX* pOut, D3DXMATRIX* pM1, D3DXMATRIX* pM2);
  [DllImport("d3dx9_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern D3DXMATRIX* D3DXMatrixLookAtRH(D3DXMATRIX* pOut, D3DXVECTOR3* pEye, D3DXVECTOR3* pAt, D3DXVECTOR3* pUp);
  [DllImport("d3dx9_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern D3DXMATRIX* D3DXMatrixLookAtLH(D3DXMATRIX* pOut, D3DXVECTOR3* pEye, D3DXVECTOR3* pAt, D3DXVECTOR3* pUp);
  /// <summary>
  /// pDeterminant, when given, receives the determinant of pM.
  /// </summary>
  [DllImport("d3dx9_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern D3DXMATRIX* D3DXMatrixInverse(D3DXMATRIX* pOut, float* pDeterminant, D3DXMATRIX* pM);
  [DllImport("d3dx9_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern float D3DXMatrixDeterminant(D3DXMATRIX* pM);
  [DllImport("d3dx9_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern D3DXMATRIX* D3DXMatrixAffineTransformation2D(D3DXMATRIX* pOut, float Scaling, D3DXVECTOR2* pRotationCenter, float Rotation, D3DXVECTOR2* pTranslation);
  [DllImport("d3dx9_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern D3DXMATRIX* D3DXMatrixAffineTransformation(D3DXMATRIX* pOut, float Scaling, D3DXVECTOR3* pRotationCenter, D3DXQUATERNION* pRotation, D3DXVECTOR3* pTranslation);
  [DllImport("d3dx9_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern D3DXVECTOR3* D3DXVec3TransformNormal(D3DXVECTOR3* pOut, D3DXVECTOR3* pV, D3DXMATRIX* pM);
  [DllImport("d3dx9_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern D3DXVECTOR3* D3DXVec3TransformNormalArray(D3DXVECTOR3* pOut, uint OutStride, D3DXVECTOR3* pV, uint VStride, D3DXMATRIX* pM, uint n);
  [DllImport("d3dx9_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern D3DXVECTOR3* D3DXVec3TransformCoord(D3DXVECTOR3* pOut, D3DXVECTOR3* pV, D3DXMATRIX* pM);
  [DllImport("d3dx9_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern D3DXVECTOR3* D3DXVec3TransformCoordArray(D3DXVECTOR3* pOut, uint OutStride, D3DXVECTOR3* pV, uint VStride, D3DXMATRIX* pM, uint n);
  [DllImport("d3dx9_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern D3DXVECTOR4* D3DXVec3Transform(D3DXVECTOR4* pOut, D3DXVECTOR3* pV, D3DXMATRIX* pM);
  [DllImport("d3dx9_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern D3DXVECTOR4* D3DXVec3TransformArray(D3DXVECTOR4* pOut, uint OutStride, D3DXVECTOR3* pV, uint VStride, D3DXMATRIX* pM, uint n);
  [DllImport("d3dx9_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern D3DXVECTOR3* D3DXVec3BaryCentric(D3DXVECTOR3* pOut, D3DXVECTOR3* pV1, D3DXVECTOR3* pV2, D3DXVECTOR3* pV3, float f, float g);
  [DllImport("d3dx9_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern D3DXVECTOR3* D3DXVec3CatmullRom(D3DXVECTOR3* pOut, D3DXVECTOR3* pV0, D3DXVECTOR3* pV1, D3DXVECTOR3* pV2, D3DXVECTOR3* pV3, float s);
  [DllImport("d3dx9_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern D3DXVECTOR3* D3DXVec3Hermite(D3DXVECTOR3* pOut, D3DXVECTOR3* pV1, D3DXVECTOR3* pT1, D3DXVECTOR3* pV2, D3DXVECTOR3* pT2, float s);
  [DllImport("d3dx9_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern D3DXVECTOR3* D3DXVec3Normalize(D3DXVECTOR3* pOut, D3DXVECTOR3* pV);
  [DllImport("d3dx9_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern D3DXVECTOR4* D3DXVec4Transform(D3DXVECTOR4* pOut, D3DXVECTOR4* pV, D3DXMATRIX* pM);
  [DllImport("d3dx9_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern D3DXVECTOR4* D3DXVec4TransformArray(D3DXVECTOR4* pOut, uint OutStride, D3DXVECTOR4* pV, uint VStride, D3DXMATRIX* pM, uint n);
  [DllImport("d3dx9_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern D3DXVECTOR4* D3DXVec4BaryCentric(D3DXVECTOR4* pOut, D3DXVECTOR4* pV1, D3DXVECTOR4* pV2, D3DXVECTOR4* pV3, float f, float g);
  [DllImport("d3dx9_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern D3DXVECTOR4* D3DXVec4CatmullRom(D3DXVECTOR4* pOut, D3DXVECTOR4* pV0, D3DXVECTOR4* pV1, D3DXVECTOR4* pV2, D3DXVECTOR4* pV3, float s);
  [DllImport("d3dx9_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern D3DXVECTOR4* D3DXVec4Hermite(D3DXVECTOR4* pOut, D3DXVECTOR4* pV1, D3DXVECTOR4* pT1, D3DXVECTOR4* pV2, D3DXVECTOR4* pT2, float s);
  [DllImport("d3dx9_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern D3DXVECTOR4* D3DXVec4Normalize(D3DXVECTOR4* pOut, D3DXVECTOR4* pV);
  [DllImport("d3dx9_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern D3DXVECTOR4* D3DXVec4Cross(D3DXVECTOR4* pOut, D3DXVECTOR4* pV1, D3DXVECTOR4* pV2, D3DXVECTOR4* pV3);
  /// <summary>
  /// ppStack receives a new matrix stack object. The int result is an HRESULT.
  /// </summary>
  [DllImport("d3dx9_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern int D3DXCreateMatrixStack(uint Flags, ID3DXMatrixStack** ppStack);
  [DllImport("d3dx9_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern D3DXPLANE* D3DXPlaneTransform(D3DXPLANE* pOut, D3DXPLANE* pP, D3DXMATRIX* pM);
  [DllImport("d3dx9_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern D3DXPLANE* D3DXPlaneFromPoints(D3DXPLANE* pOut, D3DXVECTOR3* pV1, D3DXVECTOR3* pV2, D3DXVECTOR3* pV3);
  [DllImport("d3dx9_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern D3DXPLANE* D3DXPlaneFromPointNormal(D3DXPLANE* pOut, D3DXVECTOR3* pPoint, D3DXVECTOR3* pNormal);
  [DllImport("d3dx9_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern D3DXVECTOR3* D3DXPlaneIntersectLine(D3DXVECTOR3* pOut, D3DXPLANE* pP, D3DXVECTOR3* pV1, D3DXVECTOR3* pV2);
  [DllImport("d3dx9_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern D3DXPLANE* D3DXPlaneNormalize(D3DXPLANE* pOut, D3DXPLANE* pP);
  [DllImport("d3dx9_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern D3DXQUATERNION* D3DXQuaternionBaryCentric(D3DXQUATERNION* pOut, D3DXQUATERNION* pQ1, D3DXQUATERNION* pQ2, D3DXQUATERNION* pQ3, float f, float g);
  [DllImport("d3dx9_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern D3DXQUATERNION* D3DXQuaternionSquad(D3DXQUATERNION* pOut, D3DXQUATERNION* pQ1, D3DXQUATERNION* pQ2, D3DXQUATERNION* pQ3, D3DXQUATERNION* pQ4, float t);
  [DllImport("d3dx9_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern D3DXQUATERNION* D3DXQuaternionSlerp(D3DXQUATERNION* pOut, D3DXQUATERNION* pQ1, D3DXQUATERNION* pQ2, float t);
  [DllImport("d3dx9_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern D3DXQUATERNION* D3DXQuaternionExp(D3DXQUATERNION* pOut, D3DXQUATERNION* pQ);
  [DllImport("d3dx9_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern D3DXQUATERNION* D3DXQuaternionLn(D3DXQUATERNION* pOut, D3DXQUATERNION* pQ);
  [DllImport("d3dx9_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern D3DXQUATERNION* D3DXQuaternionInverse(D3DXQUATERNION* pOut, D3DXQUATERNION* pQ);
  [DllImport("d3dx9_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern D3DXQUATERNION* D3DXQuaternionNormalize(D3DXQUATERNION* pOut, D3DXQUATERNION* pQ);
  [DllImport("d3dx9_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern D3DXQUATERNION* D3DXQuaternionRotationYawPitchRoll(D3DXQUATERNION* pOut, float Yaw, float Pitch, float Roll);
  [DllImport("d3dx9_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern D3DXQUATERNION* D3DXQuaternionRotationAxis(D3DXQUATERNION* pOut, D3DXVECTOR3* pV, float Angle);
  [DllImport("d3dx9_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern D3DXQUATERNION* D3DXQuaternionRotationMatrix(D3DXQUATERNION* pOut, D3DXMATRIX* pM);
  [DllImport("d3dx9_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern D3DXQUATERNION* D3DXQuaternionMultiply(D3DXQUATERNION* pOut, D3DXQUATERNION* pQ1, D3DXQUATERNION* pQ2);
  /// <summary>
  /// The Probe entry points return an int that is nonzero when the ray hits the box or sphere.
  /// </summary>
  [DllImport("d3dx9_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern int D3DXBoxBoundProbe(D3DXVECTOR3* pMin, D3DXVECTOR3* pMax, D3DXVECTOR3* pRayPosition, D3DXVECTOR3* pRayDirection);
  /// <summary>
  /// Scans NumVertices positions that are dwStride bytes apart, starting at pFirstPosition, and
  /// writes the corner extremes to pMin and pMax.
  /// </summary>
  [DllImport("d3dx9_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern int D3DXComputeBoundingBox(D3DXVECTOR3* pFirstPosition, uint NumVertices, uint dwStride, D3DXVECTOR3* pMin, D3DXVECTOR3* pMax);
  [DllImport("d3dx9_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern int D3DXSphereBoundProbe(D3DXVECTOR3* pCenter, float Radius, D3DXVECTOR3* pRayPosition, D3DXVECTOR3* pRayDirection);
  [DllImport("d3dx9_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern int D3DXComputeBoundingSphere(D3DXVECTOR3* pFirstPosition, uint NumVertices, uint dwStride, D3DXVECTOR3* pCenter, float* pRadius);
  /// <summary>
  /// The declarations from here through D3DX10CreateThreadPump bind to the D3DX10 library and
  /// return int HRESULTs unless another type is shown.
  /// </summary>
  [DllImport("d3dx10_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern int D3DX10UnsetAllDeviceObjects(ID3D10Device* pDevice);
  [DllImport("d3dx10_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern uint D3DX10GetDriverLevel(ID3D10Device* pDevice);
  /// <summary>
  /// ppDevice receives the created device. Software is used only with the software driver type, and
  /// SDKVersion must match the version the native headers expect.
  /// </summary>
  [DllImport("d3dx10_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern int D3D10CreateDevice(IDXGIAdapter* pAdapter, D3D10_DRIVER_TYPE DriverType, HINSTANCE__* Software, uint Flags, uint SDKVersion, ID3D10Device** ppDevice);
  /// <summary>
  /// sbyte* parameters carry null-terminated ANSI strings. ppErrors receives a blob of compiler
  /// messages, and the trailing int pointer receives a result code apart from the return value,
  /// which matters when work is handed to pPump.
  /// </summary>
  [DllImport("d3dx10_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern int D3DX10CreateEffectFromMemory(void* pData, uint DataLength, sbyte* pSrcName, _D3D10_SHADER_MACRO* pDefines, ID3D10Include* pInclude, sbyte* pProfile, uint HLSLFlags, uint FXFlags, ID3D10Device* pDevice, ID3D10EffectPool* pEffectPool, ID3DX10ThreadPump* pPump, ID3D10Effect** ppEffect, ID3D10Blob** ppErrors, int* hresult);
  /// <summary>
  /// The W suffix means pFileName is a null-terminated UTF-16 path, matching C#'s char*.
  /// </summary>
  [DllImport("d3dx10_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern int D3DX10CreateEffectFromFileW(char* pFileName, _D3D10_SHADER_MACRO* pDefines, ID3D10Include* pInclude, sbyte* pProfile, uint HLSLFlags, uint FXFlags, ID3D10Device* pDevice, ID3D10EffectPool* pEffectPool, ID3DX10ThreadPump* pPump, ID3D10Effect** ppEffect, ID3D10Blob** ppErrors, int* hresult);
  [DllImport("d3dx10_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern int D3D10DisassembleEffect(ID3D10Effect* pEffect, int EnableColorCode, ID3D10Blob** ppDisassembly);
  /// <summary>
  /// Builds an effect from already compiled data, so this entry point takes no defines, include
  /// handler or profile.
  /// </summary>
  [DllImport("d3dx10_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern int D3D10CreateEffectFromMemory(void* pData, uint DataLength, uint FXFlags, ID3D10Device* pDevice, ID3D10EffectPool* pEffectPool, ID3D10Effect** ppEffect);
  /// <summary>
  /// ppShader receives the compiled bytecode blob and ppErrorMsgs the diagnostics. pEntryPoint
  /// names the function to compile, and pProfile names the target shader model.
  /// </summary>
  [DllImport("d3dx10_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern int D3DX10CompileFromFileW(char* pFileName, _D3D10_SHADER_MACRO* pDefines, ID3D10Include* pInclude, sbyte* pEntryPoint, sbyte* pProfile, uint Flags1, uint Flags2, ID3DX10ThreadPump* pPump, ID3D10Blob** ppShader, ID3D10Blob** ppErrorMsgs, int* pHResult);
  [DllImport("d3dx10_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern int D3DX10CompileFromMemory(sbyte* pSrcData, uint SrcDataLen, sbyte* pFileName, _D3D10_SHADER_MACRO* pDefines, ID3D10Include* pInclude, sbyte* pFunctionName, sbyte* pProfile, uint Flags1, uint Flags2, ID3DX10ThreadPump* pPump, ID3D10Blob** ppShader, ID3D10Blob** ppErrorMsgs, int* pHResult);
  [DllImport("d3dx10_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern int D3DX10CreateEffectPoolFromMemory(void* pData, uint DataLength, sbyte* pSrcName, _D3D10_SHADER_MACRO* pDefines, ID3D10Include* pInclude, sbyte* pProfile, uint HLSLFlags, uint FXFlags, ID3D10Device* pDevice, ID3DX10ThreadPump* pPump, ID3D10EffectPool** ppEffectPool, ID3D10Blob** ppErrors, int* pHResult);
  [DllImport("d3dx10_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern int D3DX10CreateEffectPoolFromFileW(char* pFileName, _D3D10_SHADER_MACRO* pDefines, ID3D10Include* pInclude, sbyte* pProfile, uint HLSLFlags, uint FXFlags, ID3D10Device* pDevice, ID3DX10ThreadPump* pPump, ID3D10EffectPool** ppEffectPool, ID3D10Blob** ppErrors, int* pHResult);
  [DllImport("d3dx10_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern int D3D10CreateEffectPoolFromMemory(void* pData, uint DataLength, uint FXFlags, ID3D10Device* pDevice, ID3D10EffectPool** ppEffectPool);
  /// <summary>
  /// pFaceName is a UTF-16 font face name. Height is signed, like a GDI font height, while Width
  /// and Weight are unsigned.
  /// </summary>
  [DllImport("d3dx10_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern int D3DX10CreateFontW(ID3D10Device* pDevice, int Height, uint Width, uint Weight, uint MipLevels, int Italic, uint CharSet, uint OutputPrecision, uint Quality, uint PitchAndFamily, char* pFaceName, ID3DX10Font** ppFont);
  [DllImport("d3dx10_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern int D3DX10GetImageInfoFromFileW(char* pSrcFile, ID3DX10ThreadPump* pPump, D3DX10_IMAGE_INFO* pSrcInfo, int* pHResult);
  /// <summary>
  /// pDeclaration points at DeclCount vertex elements. pPositionSemantic names the element that
  /// holds positions, and the vertex and face counts size the new mesh.
  /// </summary>
  [DllImport("d3dx10_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern int D3DX10CreateMesh(ID3D10Device* pDevice, D3D10_INPUT_ELEMENT_DESC* pDeclaration, uint DeclCount, sbyte* pPositionSemantic, uint VertexCount, uint FaceCount, uint Options, ID3DX10Mesh** ppMesh);
  /// <summary>
  /// These entry points belong to the C++ runtime's exception machinery. They take untyped
  /// pointers, so their callers must supply whatever native layout the runtime expects.
  /// </summary>
  [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
  public static extern void __CxxUnregisterExceptionObject(void* arg1, int arg2);
  [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
  public static extern int __CxxQueryExceptionSize();
  [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
  public static extern int __CxxDetectRethrow(void* arg1);
  [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
  public static extern int __CxxRegisterExceptionObject(void* arg1, void* arg2);
  [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
  public static extern int __CxxExceptionFilter(void* ppExcept, void* pType, int adjectives, void* pbThrow);
  [DllImport("d3dx10_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern int D3DX10PreprocessShaderFromMemory(sbyte* pSrcData, uint SrcDataLen, sbyte* pFileName, _D3D10_SHADER_MACRO* pDefines, ID3D10Include* pInclude, ID3DX10ThreadPump* pPump, ID3D10Blob** ppShaderText, ID3D10Blob** ppErrorMsgs, int* pHResult);
  [DllImport("d3dx10_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern int D3DX10PreprocessShaderFromFileW(char* pFileName, _D3D10_SHADER_MACRO* pDefines, ID3D10Include* pInclude, ID3DX10ThreadPump* pPump, ID3D10Blob** ppShaderText, ID3D10Blob** ppErrorMsgs, int* pHResult);
  /// <summary>
  /// ppReflector receives an object that reports the inputs, outputs and constants described by
  /// BytecodeLength bytes of compiled shader code.
  /// </summary>
  [DllImport("d3dx10_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern int D3D10ReflectShader(void* pShaderBytecode, uint BytecodeLength, ID3D10ShaderReflection** ppReflector);
  [DllImport("d3dx10_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern int D3D10DisassembleShader(void* pShader, uint BytecodeLength, int EnableColorCode, sbyte* pComments, ID3D10Blob** ppDisassembly);
  [DllImport("d3dx10_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern int D3D10GetInputAndOutputSignatureBlob(void* pShaderBytecode, uint BytecodeLength, ID3D10Blob** ppSignatureBlob);
  [DllImport("d3dx10_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern int D3D10GetOutputSignatureBlob(void* pShaderBytecode, uint BytecodeLength, ID3D10Blob** ppSignatureBlob);
  [DllImport("d3dx10_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern int D3D10GetInputSignatureBlob(void* pShaderBytecode, uint BytecodeLength, ID3D10Blob** ppSignatureBlob);
  [DllImport("d3dx10_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern int D3DX10CreateShaderResourceViewFromFileW(ID3D10Device* pDevice, char* pSrcFile, D3DX10_IMAGE_LOAD_INFO* pLoadInfo, ID3DX10ThreadPump* pPump, ID3D10ShaderResourceView** ppShaderResourceView, int* pHResult);
  /// <summary>
  /// Returns a pointer to a null-terminated ANSI profile name that suits the device. Convert it
  /// with Marshal.PtrToStringAnsi or new string(sbyte*).
  /// </summary>
  [DllImport("d3dx10_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern sbyte* D3D10GetVertexShaderProfile(ID3D10Device* pDevice);
  [DllImport("d3dx10_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern sbyte* D3D10GetPixelShaderProfile(ID3D10Device* pDevice);
  [DllImport("d3dx10_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern sbyte* D3D10GetGeometryShaderProfile(ID3D10Device* pDevice);
  [DllImport("d3dx10_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern int D3DX10CreateSkinInfo(ID3DX10SkinInfo** ppSkinInfo);
  [DllImport("d3dx10_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern int D3DX10CreateSprite(ID3D10Device* pDevice, uint SpriteBufferSize, ID3DX10Sprite** ppSprite);
  /// <summary>
  /// The mask decides which device state the new state block captures and applies.
  /// </summary>
  [DllImport("d3dx10_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern int D3D10CreateStateBlock(ID3D10Device* pDevice, _D3D10_STATE_BLOCK_MASK* pStateBlockMask, ID3D10StateBlock** ppStateBlock);
  /// <summary>
  /// Union, Intersect and Difference combine masks pA and pB into pResult.
  /// </summary>
  [DllImport("d3dx10_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern int D3D10StateBlockMaskUnion(_D3D10_STATE_BLOCK_MASK* pA, _D3D10_STATE_BLOCK_MASK* pB, _D3D10_STATE_BLOCK_MASK* pResult);
  [DllImport("d3dx10_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern int D3D10StateBlockMaskIntersect(_D3D10_STATE_BLOCK_MASK* pA, _D3D10_STATE_BLOCK_MASK* pB, _D3D10_STATE_BLOCK_MASK* pResult);
  [DllImport("d3dx10_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern int D3D10StateBlockMaskDifference(_D3D10_STATE_BLOCK_MASK* pA, _D3D10_STATE_BLOCK_MASK* pB, _D3D10_STATE_BLOCK_MASK* pResult);
  [DllImport("d3dx10_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern int D3D10StateBlockMaskGetSetting(_D3D10_STATE_BLOCK_MASK* pMask, _D3D10_DEVICE_STATE_TYPES StateType, uint Entry);
  /// <summary>
  /// Changes capture for RangeLength entries of one state type, beginning at RangeStart.
  /// </summary>
  [DllImport("d3dx10_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern int D3D10StateBlockMaskDisableCapture(_D3D10_STATE_BLOCK_MASK* pMask, _D3D10_DEVICE_STATE_TYPES StateType, uint RangeStart, uint RangeLength);
  [DllImport("d3dx10_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern int D3D10StateBlockMaskEnableCapture(_D3D10_STATE_BLOCK_MASK* pMask, _D3D10_DEVICE_STATE_TYPES StateType, uint RangeStart, uint RangeLength);
  [DllImport("d3dx10_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern int D3D10StateBlockMaskDisableAll(_D3D10_STATE_BLOCK_MASK* pMask);
  [DllImport("d3dx10_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern int D3D10StateBlockMaskEnableAll(_D3D10_STATE_BLOCK_MASK* pMask);
  [DllImport("d3dx10_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern int D3DX10CreateTextureFromFileW(ID3D10Device* pDevice, char* pSrcFile, D3DX10_IMAGE_LOAD_INFO* pLoadInfo, ID3DX10ThreadPump* pPump, ID3D10Resource** ppTexture, int* pHResult);
  /// <summary>
  /// Regenerates the mip chain below SrcLevel using the MipFilter flags.
  /// </summary>
  [DllImport("d3dx10_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern int D3DX10FilterTexture(ID3D10Resource* pTexture, uint SrcLevel, uint MipFilter);
  [DllImport("d3dx10_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern int D3DX10SaveTextureToFileW(ID3D10Resource* pSrcTexture, D3DX10_IMAGE_FILE_FORMAT DestFormat, char* pDestFile);
  [DllImport("d3dx10_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern int D3DX10ComputeNormalMap(ID3D10Texture2D* pTexture, uint Flags, uint Channel, float Amplitude, ID3D10Texture2D* pNormalMap);
  /// <summary>
  /// cThreads and cGroupSize size the worker pool that ppThreadPump receives. The file and memory
  /// loaders above accept this pump through their pPump parameter.
  /// </summary>
  [DllImport("d3dx10_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern int D3DX10CreateThreadPump(uint cThreads, uint cGroupSize, ID3DX10ThreadPump** ppThreadPump);
  /// <summary>
  /// Unlike the other creators, this returns the interface pointer directly rather than an HRESULT.
  /// </summary>
  [DllImport("d3dx9_38.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  public static extern IDirect3D9* Direct3DCreate9(uint SDKVersion);
  /// <summary>
  /// Reads the pointer stored in the first field of ShaderMacro and hands it over as the native
  /// macro array for the effect and compile calls.
  /// </summary>
  internal static _D3D10_SHADER_MACRO* GetNativeMacros(ShaderMacro* pThis)
  {
    return *(((_D3D10_SHADER_MACRO**)((byte*)pThis + 0)));
  }
  /// <summary>
  /// Any negative HRESULT counts as failure. Zero and positive codes, such as a success code of 1,
  /// return quietly, so a partial success is never reported as an exception.
  /// </summary>
  internal static void CheckResult(int hr)
  {
    if (hr < 0)
    {
      throw GenerateException(hr);
    }
  }
  /// <summary>
  /// Callers must pass a failing code. Marshal.GetExceptionForHR returns null for a non-negative
  /// hr, and CheckResult only calls this method after testing hr &lt; 0.
  /// </summary>
  internal static Exception GenerateException(int hr)
  {
    switch (hr)
    {
    // Codes in the 0x887A range become GraphicsInfrastructure exceptions, and 0x8876 and 0x8879
    // codes become Direct3D10 ones. Both namespaces hold an InvalidCallException and a
    // WasStillDrawingException, so the exact code decides which type a catch block sees.
    case unchecked((int)0x887A0001):
      return (new DirectX.GraphicsInfrastructure.InvalidCallException());
    case unchecked((int)0x8876086C):
      return (new DirectX.Direct3D10.InvalidCallException());
    // These two codes map to the standard .NET OutOfMemoryException and ArgumentException, so
    // existing handlers for those types also catch failures from native calls.
    case unchecked((int)0x8007000E):
      return (new OutOfMemoryException());
    case unchecked((int)0x80070057):
      return (new ArgumentException());
    case unchecked((int)0x8876021C):
      return (new DirectX.Direct3D10.WasStillDrawingException());
    case unchecked((int)0x88790001):
      return (new DirectX.Direct3D10.ErrorTooManyUniqueStateObjectsException());
    case unchecked((int)0x88790002):
      return (new DirectX.Direct3D10.ErrorFileNotFoundException());
    case unchecked((int)0x887A0002):
      return (new DirectX.GraphicsInfrastructure.NotFoundException());
    case unchecked((int)0x887A0003):
      return (new DirectX.GraphicsInfrastructure.MoreDataException());
    case unchecked((int)0x887A0004):
      return (new DirectX.GraphicsInfrastructure.UnsupportedException());
    case unchecked((int)0x887A0005):
      return (new DirectX.GraphicsInfrastructure.DeviceRemovedException());
    case unchecked((int)0x887A0006):
      return (new DirectX.GraphicsInfrastructure.DeviceHungException());
    case unchecked((int)0x887A0007):
      return (new DirectX.GraphicsInfrastructure.DeviceResetException());
    case unchecked((int)0x887A000A):
      return (new DirectX.GraphicsInfrastructure.WasStillDrawingException());
    case unchecked((int)0x887A0020):
      return (new DirectX.GraphicsInfrastructure.DriverInternalErrorException());
    case unchecked((int)0x887A0021):
      return (new DirectX.GraphicsInfrastructure.NonExclusiveException());
    }
    // Any code not listed falls through to the runtime's own HRESULT-to-exception mapping, which
    // yields a COMException for codes it does not recognise.
    return Marshal.GetExceptionForHR(hr);
  }
  /// <summary>
  /// Differs from CheckResult: no managed exception is built here. The failure is passed to the
  /// native _com_issue_error.
  /// </summary>
  internal static void CheckComResult(int hr)
  {
    if (hr < 0)
    {
      _com_issue_error(hr);
    }
  }
  /// <summary>
  /// Copies the 32-bit data-block pointer from s into pThis, so both wrappers share one block.
  /// Whatever pThis held before is overwritten without a release, so pThis should be fresh storage.
  /// </summary>
  internal static _bstr_t* CopyBstr(_bstr_t* pThis, _bstr_t* s)
  {
    // The pointer lives as an int at offset 0. Zero means the wrapper holds no data.
    int data = *(((int*)((byte*)s + 0)));
    *(((int*)((byte*)pThis + 0))) = data;
    if (data != 0)
    {
      // Adds one reference for the new holder by bumping the counter 8 bytes into the shared
      // block. For example, a count of 1 becomes 2 after one copy.
      InterlockedIncrement(((int*)((byte*)data + 8)));
    }
    return pThis;
  }
  /// <summary>
  /// Bumps the counter in place without copying anything. An empty wrapper (offset 0 equal to 0) is
  /// left alone.
  /// </summary>
  internal static void AddRefBstr(_bstr_t* pThis)
  {
    uint data = (uint)(*(((int*)((byte*)pThis + 0))));
    if (data != 0u)
    {
      InterlockedIncrement(((int*)((byte*)data + 8u)));
    }
  }
  /// <summary>
  /// Increments the counter 8 bytes into the block, then reads the counter back as the return
  /// value. For example, a count of 2 becomes 3 and 3 is returned.
  /// </summary>
  internal static uint AddRefBstrData(_bstr_t.Data_t* pThis)
  {
    int* data = ((int*)((byte*)pThis + 8));
    InterlockedIncrement(data);
    return (uint)(*(((int*)((byte*)data + 0))));
  }
  /// <summary>
  /// Treats both wrappers as raw variants. Initialising the destination first gives VariantCopy an
  /// empty variant to clear, not leftover bytes.
  /// </summary>
  internal static _variant_t* CopyVariant(_variant_t* pThis, _variant_t* varSrc)
  {
    tagVARIANT* destination = (tagVARIANT*)((void*)pThis);
    tagVARIANT* source = (tagVARIANT*)((void*)varSrc);
    VariantInit(destination);
    int result = VariantCopy(destination, source);
    // A negative result from VariantCopy goes to _com_issue_error. Otherwise pThis holds an
    // independent copy of varSrc and is returned.
    if (result < 0)
    {
      _com_issue_error(result);
    }
    return pThis;
  }
  /// <summary>
  /// Copies the 16-bit half-float bits as they are. No value conversion or rounding takes place.
  /// </summary>
  internal static D3DXFLOAT16* CopyFloat16(D3DXFLOAT16* pThis, D3DXFLOAT16* f)
  {
    *(((ushort*)((byte*)pThis + 0))) = *(((ushort*)((byte*)f + 0)));
    return pThis;
  }
  /// <summary>
  /// Sets the stored interface pointer to zero, so HasDxgiDevice reports false and GetDxgiDevice
  /// raises an error until a pointer is set.
  /// </summary>
  internal static IDXGIDevicePtr* InitializeDxgiDevicePointer(IDXGIDevicePtr* pThis)
  {
    *(((int*)((byte*)pThis + 0))) = 0;
    return pThis;
  }
  internal static IDXGIDevicePtr* InitializeDxgiDevicePointer(IDXGIDevicePtr* pThis, int @null)
  {
    *(((int*)((byte*)pThis + 0))) = 0;
    if (@null != 0)
    {
      _com_issue_error(unchecked((int)0x80004003));
    }
    return pThis;
  }
  /// <summary>
  /// Raises the fixed failure code on an empty wrapper instead of returning a null interface.
  /// Callers that can meet an empty wrapper should test HasDxgiDevice first.
  /// </summary>
  internal static IDXGIDevice* GetDxgiDevice(IDXGIDevicePtr* pThis)
  {
    if (*(((int*)((byte*)pThis + 0))) == 0)
    {
      _com_issue_error(unchecked((int)0x80004003));
    }
    return (IDXGIDevice*)*(((int*)((byte*)pThis + 0)));
  }
  /// <summary>
  /// Returns true exactly when the 32-bit slot at offset 0 is nonzero.
  /// </summary>
  internal static bool HasDxgiDevice(IDXGIDevicePtr* pThis)
  {
    return (((*(((int*)((byte*)pThis + 0))) == 0)) ? 0 : 1) != 0;
  }
  /// <summary>
  /// Reverses _MarkAllocaS. It steps back to the 8-byte header and passes the block to free only
  /// when the header holds 56797. A null pointer, or any other header value, leaves memory
  /// untouched.
  /// </summary>
  internal static void _freea(void* _Memory)
  {
    if (_Memory != null)
    {
      _Memory = (void*)((byte*)_Memory - 8);
      if (*(((int*)((byte*)_Memory + 0))) == 56797)
      {
        free(_Memory);
      }
    }
  }
  /// <summary>
  /// Writes _Marker into the first 4 bytes of an 8-byte header and returns the address just past
  /// it. A block at address A therefore yields A + 8, and the caller must have reserved 8 extra
  /// bytes. A null pointer comes back unchanged.
  /// </summary>
  internal static void* _MarkAllocaS(void* _Ptr, uint _Marker)
  {
    if (_Ptr != null)
    {
      *(((int*)((byte*)_Ptr + 0))) = (int)_Marker;
      _Ptr = (void*)((byte*)_Ptr + 8);
    }
    return _Ptr;
  }
  /// <summary>
  /// The SubObject and Resource wrappers below follow the same zero-means-empty layout as the
  /// device wrapper above.
  /// </summary>
  internal static IDXGIDeviceSubObjectPtr* InitializeDxgiDeviceSubObjectPointer(IDXGIDeviceSubObjectPtr* pThis)
  {
    *(((int*)((byte*)pThis + 0))) = 0;
    return pThis;
  }
  internal static IDXGIDeviceSubObjectPtr* InitializeDxgiDeviceSubObjectPointer(IDXGIDeviceSubObjectPtr* pThis, int @null)
  {
    *(((int*)((byte*)pThis + 0))) = 0;
    if (@null != 0)
    {
      _com_issue_error(unchecked((int)0x80004003));
    }
    return pThis;
  }
  /// <summary>
  /// Unlike GetDxgiDevice and GetDxgiResource, this getter skips the empty check, so it returns a
  /// null pointer when the slot is zero.
  /// </summary>
  internal static IDXGIDeviceSubObject* GetDxgiDeviceSubObject(IDXGIDeviceSubObjectPtr* pThis)
  {
    return (IDXGIDeviceSubObject*)*(((int*)((byte*)pThis + 0)));
  }
  internal static IDXGIResourcePtr* InitializeDxgiResourcePointer(IDXGIResourcePtr* pThis)
  {
    *(((int*)((byte*)pThis + 0))) = 0;
    return pThis;
  }
  internal static IDXGIResourcePtr* InitializeDxgiResourcePointer(IDXGIResourcePtr* pThis, int @null)
  {
    *(((int*)((byte*)pThis + 0))) = 0;
    if (@null != 0)
    {
      _com_issue_error(unchecked((int)0x80004003));
    }
    return pThis;
  }
  /// <summary>
  /// Raises the fixed failure code when empty. Otherwise it returns the stored pointer cast to the
  /// resource interface.
  /// </summary>
  internal static IDXGIResource* GetDxgiResource(IDXGIResourcePtr* pThis)
  {
    if (*(((int*)((byte*)pThis + 0))) == 0)
    {
      _com_issue_error(unchecked((int)0x80004003));
    }
    return (IDXGIResource*)*(((int*)((byte*)pThis + 0)));
  }
  internal static bool HasDxgiResource(IDXGIResourcePtr* pThis)
  {
    return (((*(((int*)((byte*)pThis + 0))) == 0)) ? 0 : 1) != 0;
  }
  /// <summary>
  /// Computes v1 + s(v2 - v1) per component, in double. For example, v1 = (0, 10), v2 = (4, 20) and
  /// s = 0.25 give (1, 12.5). An s outside 0 to 1 extrapolates beyond the endpoints.
  /// </summary>
  internal static D3DXVECTOR2* D3DXVec2Lerp(D3DXVECTOR2* pOut, D3DXVECTOR2* pV1, D3DXVECTOR2* pV2, float s)
  {
    *(((float*)((byte*)pOut + 0))) = (float)(((((double)(*(((float*)((byte*)pV2 + 0))))) - ((double)(*(((float*)((byte*)pV1 + 0)))))) * ((double)(s))) + ((double)(*(((float*)((byte*)pV1 + 0))))));
    *(((float*)((byte*)pOut + 4))) = (float)(((((double)(*(((float*)((byte*)pV2 + 4))))) - ((double)(*(((float*)((byte*)pV1 + 4)))))) * ((double)(s))) + ((double)(*(((float*)((byte*)pV1 + 4))))));
    return pOut;
  }
  /// <summary>
  /// Multiplies both components by s. pOut may alias pV because each component is read just before
  /// its own slot is written.
  /// </summary>
  internal static D3DXVECTOR2* D3DXVec2Scale(D3DXVECTOR2* pOut, D3DXVECTOR2* pV, float s)
  {
    *(((float*)((byte*)pOut + 0))) = (float)(((double)(*(((float*)((byte*)pV + 0))))) * ((double)(s)));
    *(((float*)((byte*)pOut + 4))) = (float)(((double)(*(((float*)((byte*)pV + 4))))) * ((double)(s)));
    return pOut;
  }
  /// <summary>
  /// Takes the larger value per component. On ties, or when either value is NaN, the comparison is
  /// false and the pV2 component wins.
  /// </summary>
  internal static D3DXVECTOR2* D3DXVec2Maximize(D3DXVECTOR2* pOut, D3DXVECTOR2* pV1, D3DXVECTOR2* pV2)
  {
    float y, x;
    if (((double)(*(((float*)((byte*)pV1 + 0))))) > ((double)(*(((float*)((byte*)pV2 + 0))))))
    {
      x = *(((float*)((byte*)pV1 + 0)));
    }
    else
    {
      x = *(((float*)((byte*)pV2 + 0)));
    }
    *(((float*)((byte*)pOut + 0))) = x;
    if (((double)(*(((float*)((byte*)pV1 + 4))))) > ((double)(*(((float*)((byte*)pV2 + 4))))))
    {
      y = *(((float*)((byte*)pV1 + 4)));
    }
    else
    {
      y = *(((float*)((byte*)pV2 + 4)));
    }
    *(((float*)((byte*)pOut + 4))) = y;
    return pOut;
  }
  /// <summary>
  /// Mirror of Maximize using less-than, so ties and NaN again select the pV2 component.
  /// </summary>
  internal static D3DXVECTOR2* D3DXVec2Minimize(D3DXVECTOR2* pOut, D3DXVECTOR2* pV1, D3DXVECTOR2* pV2)
  {
    float y, x;
    if (((double)(*(((float*)((byte*)pV1 + 0))))) < ((double)(*(((float*)((byte*)pV2 + 0))))))
    {
      x = *(((float*)((byte*)pV1 + 0)));
    }
    else
    {
      x = *(((float*)((byte*)pV2 + 0)));
    }
    *(((float*)((byte*)pOut + 0))) = x;
    if (((double)(*(((float*)((byte*)pV1 + 4))))) < ((double)(*(((float*)((byte*)pV2 + 4))))))
    {
      y = *(((float*)((byte*)pV1 + 4)));
    }
    else
    {
      y = *(((float*)((byte*)pV2 + 4)));
    }
    *(((float*)((byte*)pOut + 4))) = y;
    return pOut;
  }
  /// <summary>
  /// Returns x1*y2 - y1*x2, the z part of the 2D cross product. For example, (1, 0) and (0, 1) give
  /// 1 and the swapped order gives -1, so the sign tells which way pV2 turns from pV1.
  /// </summary>
  internal static float D3DXVec2CCW(D3DXVECTOR2* pV1, D3DXVECTOR2* pV2)
  {
    return (float)(((((double)(*(((float*)((byte*)pV2 + 4))))) * ((double)(*(((float*)((byte*)pV1 + 0))))))) - ((((double)(*(((float*)((byte*)pV1 + 4))))) * ((double)(*(((float*)((byte*)pV2 + 0))))))));
  }
  /// <summary>
  /// Sums the two component products in double and narrows the total to float once.
  /// </summary>
  internal static float D3DXVec2Dot(D3DXVECTOR2* pV1, D3DXVECTOR2* pV2)
  {
    return (float)(((((double)(*(((float*)((byte*)pV1 + 4))))) * ((double)(*(((float*)((byte*)pV2 + 4))))))) + ((((double)(*(((float*)((byte*)pV1 + 0))))) * ((double)(*(((float*)((byte*)pV2 + 0))))))));
  }
  /// <summary>
  /// For (3, 4) this returns 9 + 16 = 25. Skipping the square root makes it the cheaper choice for
  /// comparing lengths.
  /// </summary>
  internal static float D3DXVec2LengthSq(D3DXVECTOR2* pV)
  {
    double x;
    double y = *(((float*)((byte*)pV + 4)));
    x = *(((float*)((byte*)pV + 0)));
    return (float)(((x * x)) + ((y * y)));
  }
  /// <summary>
  /// The squared sum is narrowed to float before sqrtf, so the root is taken of the float value.
  /// For example, (3, 4) gives 5.
  /// </summary>
  internal static float D3DXVec2Length(D3DXVECTOR2* pV)
  {
    double x;
    double y = *(((float*)((byte*)pV + 4)));
    x = *(((float*)((byte*)pV + 0)));
    return (float)(sqrtf((float)(((x * x)) + ((y * y)))));
  }
  /// <summary>
  /// Widens to double for Math.Sqrt and narrows the result back. A negative input yields NaN.
  /// </summary>
  internal static float sqrtf(float _X)
  {
    double value = (double)(_X);
    return (float)(Math.Sqrt(value));
  }
  /// <summary>
  /// Compares the 64 raw bytes of the 16 floats. So 0.0f and -0.0f count as different, while two
  /// NaNs with identical bits count as equal.
  /// </summary>
  internal static int MatricesDiffer(D3DXMATRIX* a, D3DXMATRIX* b)
  {
    sbyte* left = (sbyte*)a;
    sbyte* right = (sbyte*)b;
    for (uint index = 0; index < 64; index++)
    {
      if (left[index] != right[index]) return 1;
    }
    return 0;
  }
  /// <summary>
  /// Same byte comparison as MatricesDiffer with the results swapped: it returns 1 only when all 64
  /// bytes match.
  /// </summary>
  internal static int MatricesEqual(D3DXMATRIX* a, D3DXMATRIX* b)
  {
    sbyte* left = (sbyte*)a;
    sbyte* right = (sbyte*)b;
    for (uint index = 0; index < 64; index++)
    {
      if (left[index] != right[index]) return 0;
    }
    return 1;
  }
  /// <summary>
  /// pOut sits in the middle of the parameter list, but the product is still pM1 times pM2. The
  /// order is forwarded to the native call because matrix products do not commute.
  /// </summary>
  internal static D3DXMATRIX* MultiplyMatrices(D3DXMATRIX* pM1, D3DXMATRIX* pOut, D3DXMATRIX* pM2)
  {
    D3DXMatrixMultiply(pOut, pM1, pM2);
    return pOut;
  }
  internal static D3DXMATRIX* GetMatrixPointer(D3DXMATRIX* pThis)
  {
    return pThis;
  }
  /// <summary>
  /// Subtracts pM2 from pM1 for each of the 16 floats, which sit 4 bytes apart.
  /// </summary>
  internal static D3DXMATRIX* SubtractMatrices(D3DXMATRIX* pM1, D3DXMATRIX* pOut, D3DXMATRIX* pM2)
  {
    *(((float*)((byte*)pOut + 0))) = (float)(((double)(*(((float*)((byte*)pM1 + 0))))) - ((double)(*(((float*)((byte*)pM2 + 0))))));
    *(((float*)((byte*)pOut + 4))) = (float)(((double)(*(((float*)((byte*)pM1 + 4))))) - ((double)(*(((float*)((byte*)pM2 + 4))))));
    *(((float*)((byte*)pOut + 8))) = (float)(((double)(*(((float*)((byte*)pM1 + 8))))) - ((double)(*(((float*)((byte*)pM2 + 8))))));
    *(((float*)((byte*)pOut + 12))) = (float)(((double)(*(((float*)((byte*)pM1 + 12))))) - ((double)(*(((float*)((byte*)pM2 + 12))))));
    *(((float*)((byte*)pOut + 16))) = (float)(((double)(*(((float*)((byte*)pM1 + 16))))) - ((double)(*(((float*)((byte*)pM2 + 16))))));
    *(((float*)((byte*)pOut + 20))) = (float)(((double)(*(((float*)((byte*)pM1 + 20))))) - ((double)(*(((float*)((byte*)pM2 + 20))))));
    *(((float*)((byte*)pOut + 24))) = (float)(((double)(*(((float*)((byte*)pM1 + 24))))) - ((double)(*(((float*)((byte*)pM2 + 24))))));
    *(((float*)((byte*)pOut + 28))) = (float)(((double)(*(((float*)((byte*)pM1 + 28))))) - ((double)(*(((float*)((byte*)pM2 + 28))))));
    *(((float*)((byte*)pOut + 32))) = (float)(((double)(*(((float*)((byte*)pM1 + 32))))) - ((double)(*(((float*)((byte*)pM2 + 32))))));
    *(((float*)((byte*)pOut + 36))) = (float)(((double)(*(((float*)((byte*)pM1 + 36))))) - ((double)(*(((float*)((byte*)pM2 + 36))))));
    *(((float*)((byte*)pOut + 40))) = (float)(((double)(*(((float*)((byte*)pM1 + 40))))) - ((double)(*(((float*)((byte*)pM2 + 40))))));
    *(((float*)((byte*)pOut + 44))) = (float)(((double)(*(((float*)((byte*)pM1 + 44))))) - ((double)(*(((float*)((byte*)pM2 + 44))))));
    *(((float*)((byte*)pOut + 48))) = (float)(((double)(*(((float*)((byte*)pM1 + 48))))) - ((double)(*(((float*)((byte*)pM2 + 48))))));
    *(((float*)((byte*)pOut + 52))) = (float)(((double)(*(((float*)((byte*)pM1 + 52))))) - ((double)(*(((float*)((byte*)pM2 + 52))))));
    *(((float*)((byte*)pOut + 56))) = (float)(((double)(*(((float*)((byte*)pM1 + 56))))) - ((double)(*(((float*)((byte*)pM2 + 56))))));
    *(((float*)((byte*)pOut + 60))) = (float)(((double)(*(((float*)((byte*)pM1 + 60))))) - ((double)(*(((float*)((byte*)pM2 + 60))))));
    return pOut;
  }
  /// <summary>
  /// Stores the sixteen arguments in row-major order: row r, column c lands at byte offset (r - 1)
  /// * 16 + (c - 1) * 4, so _11 is at 0 and _44 is at 60.
  /// </summary>
  internal static D3DXMATRIX* InitializeMatrix(D3DXMATRIX* pThis, float _11, float _12, float _13, float _14, float _21, float _22, float _23, float _24, float _31, float _32, float _33, float _34, float _41, float _42, float _43, float _44)
  {
    *(((float*)((byte*)pThis + 0))) = _11;
    *(((float*)((byte*)pThis + 4))) = _12;
    *(((float*)((byte*)pThis + 8))) = _13;
    *(((float*)((byte*)pThis + 12))) = _14;
    *(((float*)((byte*)pThis + 16))) = _21;
    *(((float*)((byte*)pThis + 20))) = _22;
    *(((float*)((byte*)pThis + 24))) = _23;
    *(((float*)((byte*)pThis + 28))) = _24;
    *(((float*)((byte*)pThis + 32))) = _31;
    *(((float*)((byte*)pThis + 36))) = _32;
    *(((float*)((byte*)pThis + 40))) = _33;
    *(((float*)((byte*)pThis + 44))) = _34;
    *(((float*)((byte*)pThis + 48))) = _41;
    *(((float*)((byte*)pThis + 52))) = _42;
    *(((float*)((byte*)pThis + 56))) = _43;
    *(((float*)((byte*)pThis + 60))) = _44;
    return pThis;
  }
  /// <summary>
  /// Element-wise pM2 + pM1 in double. Addition commutes, so operand order does not change the
  /// stored floats.
  /// </summary>
  internal static D3DXMATRIX* AddMatrices(D3DXMATRIX* pM1, D3DXMATRIX* pOut, D3DXMATRIX* pM2)
  {
    *(((float*)((byte*)pOut + 0))) = (float)(((double)(*(((float*)((byte*)pM2 + 0))))) + ((double)(*(((float*)((byte*)pM1 + 0))))));
    *(((float*)((byte*)pOut + 4))) = (float)(((double)(*(((float*)((byte*)pM2 + 4))))) + ((double)(*(((float*)((byte*)pM1 + 4))))));
    *(((float*)((byte*)pOut + 8))) = (float)(((double)(*(((float*)((byte*)pM2 + 8))))) + ((double)(*(((float*)((byte*)pM1 + 8))))));
    *(((float*)((byte*)pOut + 12))) = (float)(((double)(*(((float*)((byte*)pM2 + 12))))) + ((double)(*(((float*)((byte*)pM1 + 12))))));
    *(((float*)((byte*)pOut + 16))) = (float)(((double)(*(((float*)((byte*)pM2 + 16))))) + ((double)(*(((float*)((byte*)pM1 + 16))))));
    *(((float*)((byte*)pOut + 20))) = (float)(((double)(*(((float*)((byte*)pM2 + 20))))) + ((double)(*(((float*)((byte*)pM1 + 20))))));
    *(((float*)((byte*)pOut + 24))) = (float)(((double)(*(((float*)((byte*)pM2 + 24))))) + ((double)(*(((float*)((byte*)pM1 + 24))))));
    *(((float*)((byte*)pOut + 28))) = (float)(((double)(*(((float*)((byte*)pM2 + 28))))) + ((double)(*(((float*)((byte*)pM1 + 28))))));
    *(((float*)((byte*)pOut + 32))) = (float)(((double)(*(((float*)((byte*)pM2 + 32))))) + ((double)(*(((float*)((byte*)pM1 + 32))))));
    *(((float*)((byte*)pOut + 36))) = (float)(((double)(*(((float*)((byte*)pM2 + 36))))) + ((double)(*(((float*)((byte*)pM1 + 36))))));
    *(((float*)((byte*)pOut + 40))) = (float)(((double)(*(((float*)((byte*)pM2 + 40))))) + ((double)(*(((float*)((byte*)pM1 + 40))))));
    *(((float*)((byte*)pOut + 44))) = (float)(((double)(*(((float*)((byte*)pM2 + 44))))) + ((double)(*(((float*)((byte*)pM1 + 44))))));
    *(((float*)((byte*)pOut + 48))) = (float)(((double)(*(((float*)((byte*)pM2 + 48))))) + ((double)(*(((float*)((byte*)pM1 + 48))))));
    *(((float*)((byte*)pOut + 52))) = (float)(((double)(*(((float*)((byte*)pM2 + 52))))) + ((double)(*(((float*)((byte*)pM1 + 52))))));
    *(((float*)((byte*)pOut + 56))) = (float)(((double)(*(((float*)((byte*)pM2 + 56))))) + ((double)(*(((float*)((byte*)pM1 + 56))))));
    *(((float*)((byte*)pOut + 60))) = (float)(((double)(*(((float*)((byte*)pM2 + 60))))) + ((double)(*(((float*)((byte*)pM1 + 60))))));
    return pOut;
  }
  /// <summary>
  /// Zeros all sixteen slots, then writes 1 on the diagonal at offsets 0, 20, 40 and 60. Offset 0
  /// is written twice, and its final value is 1.
  /// </summary>
  internal static D3DXMATRIX* D3DXMatrixIdentity(D3DXMATRIX* pOut)
  {
    *(((float*)((byte*)pOut + 16))) = 0.0f;
    *(((float*)((byte*)pOut + 12))) = 0.0f;
    *(((float*)((byte*)pOut + 8))) = 0.0f;
    *(((float*)((byte*)pOut + 4))) = 0.0f;
    *(((float*)((byte*)pOut + 32))) = 0.0f;
    *(((float*)((byte*)pOut + 28))) = 0.0f;
    *(((float*)((byte*)pOut + 24))) = 0.0f;
    *(((float*)((byte*)pOut + 20))) = 0.0f;
    *(((float*)((byte*)pOut + 48))) = 0.0f;
    *(((float*)((byte*)pOut + 44))) = 0.0f;
    *(((float*)((byte*)pOut + 40))) = 0.0f;
    *(((float*)((byte*)pOut + 36))) = 0.0f;
    *(((float*)((byte*)pOut + 56))) = 0.0f;
    *(((float*)((byte*)pOut + 52))) = 0.0f;
    *(((float*)((byte*)pOut + 0))) = 0.0f;
    *(((float*)((byte*)pOut + 60))) = 1.0f;
    *(((float*)((byte*)pOut + 40))) = 1.0f;
    *(((float*)((byte*)pOut + 20))) = 1.0f;
    *(((float*)((byte*)pOut + 0))) = 1.0f;
    return pOut;
  }
  /// <summary>
  /// Compares every element exactly against 0 or 1. A near-identity matrix with 0.9999999 on the
  /// diagonal therefore returns 0.
  /// </summary>
  internal static int D3DXMatrixIsIdentity(D3DXMATRIX* pM)
  {
    return (((*(((float*)((byte*)pM + 0))) == 1.0f && *(((float*)((byte*)pM + 4))) == 0.0f && *(((float*)((byte*)pM + 8))) == 0.0f && *(((float*)((byte*)pM + 12))) == 0.0f && *(((float*)((byte*)pM + 16))) == 0.0f && *(((float*)((byte*)pM + 20))) == 1.0f && *(((float*)((byte*)pM + 24))) == 0.0f && *(((float*)((byte*)pM + 28))) == 0.0f && *(((float*)((byte*)pM + 32))) == 0.0f && *(((float*)((byte*)pM + 36))) == 0.0f && *(((float*)((byte*)pM + 40))) == 1.0f && *(((float*)((byte*)pM + 44))) == 0.0f && *(((float*)((byte*)pM + 48))) == 0.0f && *(((float*)((byte*)pM + 52))) == 0.0f && *(((float*)((byte*)pM + 56))) == 0.0f && *(((float*)((byte*)pM + 60))) == 1.0f)) ? 1 : 0);
  }
  /// <summary>
  /// Three-component form of the 2D lerp above, using the same formula at offsets 0, 4 and 8.
  /// </summary>
  internal static D3DXVECTOR3* D3DXVec3Lerp(D3DXVECTOR3* pOut, D3DXVECTOR3* pV1, D3DXVECTOR3* pV2, float s)
  {
    *(((float*)((byte*)pOut + 0))) = (float)(((((double)(*(((float*)((byte*)pV2 + 0))))) - ((double)(*(((float*)((byte*)pV1 + 0)))))) * ((double)(s))) + ((double)(*(((float*)((byte*)pV1 + 0))))));
    *(((float*)((byte*)pOut + 4))) = (float)(((((double)(*(((float*)((byte*)pV2 + 4))))) - ((double)(*(((float*)((byte*)pV1 + 4)))))) * ((double)(s))) + ((double)(*(((float*)((byte*)pV1 + 4))))));
    *(((float*)((byte*)pOut + 8))) = (float)(((((double)(*(((float*)((byte*)pV2 + 8))))) - ((double)(*(((float*)((byte*)pV1 + 8)))))) * ((double)(s))) + ((double)(*(((float*)((byte*)pV1 + 8))))));
    return pOut;
  }
  internal static D3DXVECTOR3* D3DXVec3Scale(D3DXVECTOR3* pOut, D3DXVECTOR3* pV, float s)
  {
    *(((float*)((byte*)pOut + 0))) = (float)(((double)(*(((float*)((byte*)pV + 0))))) * ((double)(s)));
    *(((float*)((byte*)pOut + 4))) = (float)(((double)(*(((float*)((byte*)pV + 4))))) * ((double)(s)));
    *(((float*)((byte*)pOut + 8))) = (float)(((double)(*(((float*)((byte*)pV + 8))))) * ((double)(s)));
    return pOut;
  }
  /// <summary>
  /// Per-component maximum. Ties and NaN pick the pV2 value, as in the 2D version.
  /// </summary>
  internal static D3DXVECTOR3* D3DXVec3Maximize(D3DXVECTOR3* pOut, D3DXVECTOR3* pV1, D3DXVECTOR3* pV2)
  {
    float z, y, x;
    if (((double)(*(((float*)((byte*)pV1 + 0))))) > ((double)(*(((float*)((byte*)pV2 + 0))))))
    {
      x = *(((float*)((byte*)pV1 + 0)));
    }
    else
    {
      x = *(((float*)((byte*)pV2 + 0)));
    }
    *(((float*)((byte*)pOut + 0))) = x;
    if (((double)(*(((float*)((byte*)pV1 + 4))))) > ((double)(*(((float*)((byte*)pV2 + 4))))))
    {
      y = *(((float*)((byte*)pV1 + 4)));
    }
    else
    {
      y = *(((float*)((byte*)pV2 + 4)));
    }
    *(((float*)((byte*)pOut + 4))) = y;
    if (((double)(*(((float*)((byte*)pV1 + 8))))) > ((double)(*(((float*)((byte*)pV2 + 8))))))
    {
      z = *(((float*)((byte*)pV1 + 8)));
    }
    else
    {
      z = *(((float*)((byte*)pV2 + 8)));
    }
    *(((float*)((byte*)pOut + 8))) = z;
    return pOut;
  }
  /// <summary>
  /// Per-component minimum. Ties and NaN pick the pV2 value.
  /// </summary>
  internal static D3DXVECTOR3* D3DXVec3Minimize(D3DXVECTOR3* pOut, D3DXVECTOR3* pV1, D3DXVECTOR3* pV2)
  {
    float z, y, x;
    if (((double)(*(((float*)((byte*)pV1 + 0))))) < ((double)(*(((float*)((byte*)pV2 + 0))))))
    {
      x = *(((float*)((byte*)pV1 + 0)));
    }
    else
    {
      x = *(((float*)((byte*)pV2 + 0)));
    }
    *(((float*)((byte*)pOut + 0))) = x;
    if (((double)(*(((float*)((byte*)pV1 + 4))))) < ((double)(*(((float*)((byte*)pV2 + 4))))))
    {
      y = *(((float*)((byte*)pV1 + 4)));
    }
    else
    {
      y = *(((float*)((byte*)pV2 + 4)));
    }
    *(((float*)((byte*)pOut + 4))) = y;
    if (((double)(*(((float*)((byte*)pV1 + 8))))) < ((double)(*(((float*)((byte*)pV2 + 8))))))
    {
      z = *(((float*)((byte*)pV1 + 8)));
    }
    else
    {
      z = *(((float*)((byte*)pV2 + 8)));
    }
    *(((float*)((byte*)pOut + 8))) = z;
    return pOut;
  }
  /// <summary>
  /// Returns its argument unchanged, so a struct address can be passed where a vector pointer is
  /// expected.
  /// </summary>
  internal static D3DXVECTOR3* GetVector3Pointer(D3DXVECTOR3* pThis)
  {
    return pThis;
  }
  /// <summary>
  /// For (1, 2, 3) and (4, 5, 6) this returns 4 + 10 + 18 = 32.
  /// </summary>
  internal static float D3DXVec3Dot(D3DXVECTOR3* pV1, D3DXVECTOR3* pV2)
  {
    return (float)(((((double)(*(((float*)((byte*)pV1 + 4))))) * ((double)(*(((float*)((byte*)pV2 + 4))))))) + ((((double)(*(((float*)((byte*)pV1 + 0))))) * ((double)(*(((float*)((byte*)pV2 + 0))))))) + ((((double)(*(((float*)((byte*)pV1 + 8))))) * ((double)(*(((float*)((byte*)pV2 + 8))))))));
  }
  internal static float D3DXVec3LengthSq(D3DXVECTOR3* pV)
  {
    double z, x;
    double y = *(((float*)((byte*)pV + 4)));
    x = *(((float*)((byte*)pV + 0)));
    z = *(((float*)((byte*)pV + 8)));
    return (float)(((x * x)) + ((y * y)) + ((z * z)));
  }
  /// <summary>
  /// The squared sum is narrowed to float before the root. For example, (2, 3, 6) gives sqrt(49) =
  /// 7.
  /// </summary>
  internal static float D3DXVec3Length(D3DXVECTOR3* pV)
  {
    double z, x;
    double y = *(((float*)((byte*)pV + 4)));
    x = *(((float*)((byte*)pV + 0)));
    z = *(((float*)((byte*)pV + 8)));
    return (float)(sqrtf((float)(((x * x)) + ((y * y)) + ((z * z)))));
  }
  /// <summary>
  /// Four-component lerp, with w at offset 12 interpolated like the other components.
  /// </summary>
  internal static D3DXVECTOR4* D3DXVec4Lerp(D3DXVECTOR4* pOut, D3DXVECTOR4* pV1, D3DXVECTOR4* pV2, float s)
  {
    *(((float*)((byte*)pOut + 0))) = (float)(((((double)(*(((float*)((byte*)pV2 + 0))))) - ((double)(*(((float*)((byte*)pV1 + 0)))))) * ((double)(s))) + ((double)(*(((float*)((byte*)pV1 + 0))))));
    *(((float*)((byte*)pOut + 4))) = (float)(((((double)(*(((float*)((byte*)pV2 + 4))))) - ((double)(*(((float*)((byte*)pV1 + 4)))))) * ((double)(s))) + ((double)(*(((float*)((byte*)pV1 + 4))))));
    *(((float*)((byte*)pOut + 8))) = (float)(((((double)(*(((float*)((byte*)pV2 + 8))))) - ((double)(*(((float*)((byte*)pV1 + 8)))))) * ((double)(s))) + ((double)(*(((float*)((byte*)pV1 + 8))))));
    *(((float*)((byte*)pOut + 12))) = (float)(((((double)(*(((float*)((byte*)pV2 + 12))))) - ((double)(*(((float*)((byte*)pV1 + 12)))))) * ((double)(s))) + ((double)(*(((float*)((byte*)pV1 + 12))))));
    return pOut;
  }
  internal static D3DXVECTOR4* D3DXVec4Scale(D3DXVECTOR4* pOut, D3DXVECTOR4* pV, float s)
  {
    *(((float*)((byte*)pOut + 0))) = (float)(((double)(*(((float*)((byte*)pV + 0))))) * ((double)(s)));
    *(((float*)((byte*)pOut + 4))) = (float)(((double)(*(((float*)((byte*)pV + 4))))) * ((double)(s)));
    *(((float*)((byte*)pOut + 8))) = (float)(((double)(*(((float*)((byte*)pV + 8))))) * ((double)(s)));
    *(((float*)((byte*)pOut + 12))) = (float)(((double)(*(((float*)((byte*)pV + 12))))) * ((double)(s)));
    return pOut;
  }
  internal static D3DXVECTOR4* D3DXVec4Maximize(D3DXVECTOR4* pOut, D3DXVECTOR4* pV1, D3DXVECTOR4* pV2)
  {
    float w, z, y, x;
    if (((double)(*(((float*)((byte*)pV1 + 0))))) > ((double)(*(((float*)((byte*)pV2 + 0))))))
    {
      x = *(((float*)((byte*)pV1 + 0)));
    }
    else
    {
      x = *(((float*)((byte*)pV2 + 0)));
    }
    *(((float*)((byte*)pOut + 0))) = x;
    if (((double)(*(((float*)((byte*)pV1 + 4))))) > ((double)(*(((float*)((byte*)pV2 + 4))))))
    {
      y = *(((float*)((byte*)pV1 + 4)));
    }
    else
    {
      y = *(((float*)((byte*)pV2 + 4)));
    }
    *(((float*)((byte*)pOut + 4))) = y;
    if (((double)(*(((float*)((byte*)pV1 + 8))))) > ((double)(*(((float*)((byte*)pV2 + 8))))))
    {
      z = *(((float*)((byte*)pV1 + 8)));
    }
    else
    {
      z = *(((float*)((byte*)pV2 + 8)));
    }
    *(((float*)((byte*)pOut + 8))) = z;
    if (((double)(*(((float*)((byte*)pV1 + 12))))) > ((double)(*(((float*)((byte*)pV2 + 12))))))
    {
      w = *(((float*)((byte*)pV1 + 12)));
    }
    else
    {
      w = *(((float*)((byte*)pV2 + 12)));
    }
    *(((float*)((byte*)pOut + 12))) = w;
    return pOut;
  }
  internal static D3DXVECTOR4* D3DXVec4Minimize(D3DXVECTOR4* pOut, D3DXVECTOR4* pV1, D3DXVECTOR4* pV2)
  {
    float w, z, y, x;
    if (((double)(*(((float*)((byte*)pV1 + 0))))) < ((double)(*(((float*)((byte*)pV2 + 0))))))
    {
      x = *(((float*)((byte*)pV1 + 0)));
    }
    else
    {
      x = *(((float*)((byte*)pV2 + 0)));
    }
    *(((float*)((byte*)pOut + 0))) = x;
    if (((double)(*(((float*)((byte*)pV1 + 4))))) < ((double)(*(((float*)((byte*)pV2 + 4))))))
    {
      y = *(((float*)((byte*)pV1 + 4)));
    }
    else
    {
      y = *(((float*)((byte*)pV2 + 4)));
    }
    *(((float*)((byte*)pOut + 4))) = y;
    if (((double)(*(((float*)((byte*)pV1 + 8))))) < ((double)(*(((float*)((byte*)pV2 + 8))))))
    {
      z = *(((float*)((byte*)pV1 + 8)));
    }
    else
    {
      z = *(((float*)((byte*)pV2 + 8)));
    }
    *(((float*)((byte*)pOut + 8))) = z;
    if (((double)(*(((float*)((byte*)pV1 + 12))))) < ((double)(*(((float*)((byte*)pV2 + 12))))))
    {
      w = *(((float*)((byte*)pV1 + 12)));
    }
    else
    {
      w = *(((float*)((byte*)pV2 + 12)));
    }
    *(((float*)((byte*)pOut + 12))) = w;
    return pOut;
  }
  /// <summary>
  /// Sums all four products, w included, so it differs from the plane dot helpers that add or omit
  /// the fourth term.
  /// </summary>
  internal static float D3DXVec4Dot(D3DXVECTOR4* pV1, D3DXVECTOR4* pV2)
  {
    return (float)(((((double)(*(((float*)((byte*)pV1 + 4))))) * ((double)(*(((float*)((byte*)pV2 + 4))))))) + ((((double)(*(((float*)((byte*)pV1 + 0))))) * ((double)(*(((float*)((byte*)pV2 + 0))))))) + ((((double)(*(((float*)((byte*)pV1 + 8))))) * ((double)(*(((float*)((byte*)pV2 + 8))))))) + ((((double)(*(((float*)((byte*)pV1 + 12))))) * ((double)(*(((float*)((byte*)pV2 + 12))))))));
  }
  internal static float D3DXVec4LengthSq(D3DXVECTOR4* pV)
  {
    double w, z, x;
    double y = *(((float*)((byte*)pV + 4)));
    x = *(((float*)((byte*)pV + 0)));
    z = *(((float*)((byte*)pV + 8)));
    w = *(((float*)((byte*)pV + 12)));
    return (float)(((x * x)) + ((y * y)) + ((z * z)) + ((w * w)));
  }
  internal static float D3DXVec4Length(D3DXVECTOR4* pV)
  {
    double w, z, x;
    double y = *(((float*)((byte*)pV + 4)));
    x = *(((float*)((byte*)pV + 0)));
    z = *(((float*)((byte*)pV + 8)));
    w = *(((float*)((byte*)pV + 12)));
    return (float)(sqrtf((float)(((x * x)) + ((y * y)) + ((z * z)) + ((w * w)))));
  }
  /// <summary>
  /// Scales a, b, c and d together. For any nonzero s the same set of points satisfies the
  /// equation, but the normal's length changes.
  /// </summary>
  internal static D3DXPLANE* D3DXPlaneScale(D3DXPLANE* pOut, D3DXPLANE* pP, float s)
  {
    *(((float*)((byte*)pOut + 0))) = (float)(((double)(*(((float*)((byte*)pP + 0))))) * ((double)(s)));
    *(((float*)((byte*)pOut + 4))) = (float)(((double)(*(((float*)((byte*)pP + 4))))) * ((double)(s)));
    *(((float*)((byte*)pOut + 8))) = (float)(((double)(*(((float*)((byte*)pP + 8))))) * ((double)(s)));
    *(((float*)((byte*)pOut + 12))) = (float)(((double)(*(((float*)((byte*)pP + 12))))) * ((double)(s)));
    return pOut;
  }
  /// <summary>
  /// Evaluates a*x + b*y + c*z + d for a point. For plane (0, 1, 0, -2) and point (5, 3, 0) the
  /// result is 1, so the point lies one unit on the normal side when the normal has unit length.
  /// </summary>
  internal static float D3DXPlaneDotCoord(D3DXPLANE* pP, D3DXVECTOR3* pV)
  {
    return (float)(((((double)(*(((float*)((byte*)pP + 4))))) * ((double)(*(((float*)((byte*)pV + 4))))))) + ((((double)(*(((float*)((byte*)pP + 0))))) * ((double)(*(((float*)((byte*)pV + 0))))))) + ((((double)(*(((float*)((byte*)pP + 8))))) * ((double)(*(((float*)((byte*)pV + 8))))))) + ((double)(*(((float*)((byte*)pP + 12))))));
  }
  /// <summary>
  /// Uses the vector's own w in place of the implied 1. A vector with w = 0 therefore gives the
  /// same result as DotNormal.
  /// </summary>
  internal static float D3DXPlaneDot(D3DXPLANE* pP, D3DXVECTOR4* pV)
  {
    return (float)(((((double)(*(((float*)((byte*)pP + 4))))) * ((double)(*(((float*)((byte*)pV + 4))))))) + ((((double)(*(((float*)((byte*)pP + 0))))) * ((double)(*(((float*)((byte*)pV + 0))))))) + ((((double)(*(((float*)((byte*)pP + 8))))) * ((double)(*(((float*)((byte*)pV + 8))))))) + ((((double)(*(((float*)((byte*)pP + 12))))) * ((double)(*(((float*)((byte*)pV + 12))))))));
  }
  /// <summary>
  /// Drops d, so only the direction of pV relative to the plane normal counts.
  /// </summary>
  internal static float D3DXPlaneDotNormal(D3DXPLANE* pP, D3DXVECTOR3* pV)
  {
    return (float)(((((double)(*(((float*)((byte*)pP + 4))))) * ((double)(*(((float*)((byte*)pV + 4))))))) + ((((double)(*(((float*)((byte*)pP + 0))))) * ((double)(*(((float*)((byte*)pV + 0))))))) + ((((double)(*(((float*)((byte*)pP + 8))))) * ((double)(*(((float*)((byte*)pV + 8))))))));
  }
  /// <summary>
  /// Matches only (0, 0, 0, 1) exactly. The rotation-equivalent (0, 0, 0, -1) returns 0.
  /// </summary>
  internal static int D3DXQuaternionIsIdentity(D3DXQUATERNION* pQ)
  {
    return (((*(((float*)((byte*)pQ + 0))) == 0.0f && *(((float*)((byte*)pQ + 4))) == 0.0f && *(((float*)((byte*)pQ + 8))) == 0.0f && *(((float*)((byte*)pQ + 12))) == 1.0f)) ? 1 : 0);
  }
  /// <summary>
  /// Negates x, y and z and keeps w. For a unit quaternion this equals the inverse rotation.
  /// </summary>
  internal static D3DXQUATERNION* D3DXQuaternionConjugate(D3DXQUATERNION* pOut, D3DXQUATERNION* pQ)
  {
    *(((float*)((byte*)pOut + 0))) = -*(((float*)((byte*)pQ + 0)));
    *(((float*)((byte*)pOut + 4))) = -*(((float*)((byte*)pQ + 4)));
    *(((float*)((byte*)pOut + 8))) = -*(((float*)((byte*)pQ + 8)));
    *(((float*)((byte*)pOut + 12))) = *(((float*)((byte*)pQ + 12)));
    return pOut;
  }
  internal static float D3DXQuaternionDot(D3DXQUATERNION* pQ1, D3DXQUATERNION* pQ2)
  {
    return (float)(((((double)(*(((float*)((byte*)pQ1 + 4))))) * ((double)(*(((float*)((byte*)pQ2 + 4))))))) + ((((double)(*(((float*)((byte*)pQ1 + 0))))) * ((double)(*(((float*)((byte*)pQ2 + 0))))))) + ((((double)(*(((float*)((byte*)pQ1 + 8))))) * ((double)(*(((float*)((byte*)pQ2 + 8))))))) + ((((double)(*(((float*)((byte*)pQ1 + 12))))) * ((double)(*(((float*)((byte*)pQ2 + 12))))))));
  }
  /// <summary>
  /// Returns the sum of all four squares. A unit quaternion gives 1.
  /// </summary>
  internal static float D3DXQuaternionLengthSq(D3DXQUATERNION* pQ)
  {
    double w, z, x;
    double y = *(((float*)((byte*)pQ + 4)));
    x = *(((float*)((byte*)pQ + 0)));
    z = *(((float*)((byte*)pQ + 8)));
    w = *(((float*)((byte*)pQ + 12)));
    return (float)(((x * x)) + ((y * y)) + ((z * z)) + ((w * w)));
  }
  internal static float D3DXQuaternionLength(D3DXQUATERNION* pQ)
  {
    double w, z, x;
    double y = *(((float*)((byte*)pQ + 4)));
    x = *(((float*)((byte*)pQ + 0)));
    z = *(((float*)((byte*)pQ + 8)));
    w = *(((float*)((byte*)pQ + 12)));
    return (float)(sqrtf((float)(((x * x)) + ((y * y)) + ((z * z)) + ((w * w)))));
  }
  /// <summary>
  /// Forwards to the native multiply with pOut moved first, keeping the pQ1, pQ2 operand order.
  /// </summary>
  internal static D3DXQUATERNION* MultiplyQuaternions(D3DXQUATERNION* pQ1, D3DXQUATERNION* pOut, D3DXQUATERNION* pQ2)
  {
    D3DXQuaternionMultiply(pOut, pQ1, pQ2);
    return pOut;
  }
  internal static D3DXQUATERNION* GetQuaternionPointer(D3DXQUATERNION* pThis)
  {
    return pThis;
  }
  /// <summary>
  /// Component-wise pQ1 - pQ2 over x, y, z and w.
  /// </summary>
  internal static D3DXQUATERNION* SubtractQuaternions(D3DXQUATERNION* pQ1, D3DXQUATERNION* pOut, D3DXQUATERNION* pQ2)
  {
    *(((float*)((byte*)pOut + 0))) = (float)(((double)(*(((float*)((byte*)pQ1 + 0))))) - ((double)(*(((float*)((byte*)pQ2 + 0))))));
    *(((float*)((byte*)pOut + 4))) = (float)(((double)(*(((float*)((byte*)pQ1 + 4))))) - ((double)(*(((float*)((byte*)pQ2 + 4))))));
    *(((float*)((byte*)pOut + 8))) = (float)(((double)(*(((float*)((byte*)pQ1 + 8))))) - ((double)(*(((float*)((byte*)pQ2 + 8))))));
    *(((float*)((byte*)pOut + 12))) = (float)(((double)(*(((float*)((byte*)pQ1 + 12))))) - ((double)(*(((float*)((byte*)pQ2 + 12))))));
    return pOut;
  }
  internal static D3DXQUATERNION* InitializeQuaternion(D3DXQUATERNION* pThis, float x, float y, float z, float w)
  {
    *(((float*)((byte*)pThis + 0))) = x;
    *(((float*)((byte*)pThis + 4))) = y;
    *(((float*)((byte*)pThis + 8))) = z;
    *(((float*)((byte*)pThis + 12))) = w;
    return pThis;
  }
  /// <summary>
  /// Component-wise sum. The double-then-float path gives the same result in either operand order.
  /// </summary>
  internal static D3DXQUATERNION* AddQuaternions(D3DXQUATERNION* pQ1, D3DXQUATERNION* pOut, D3DXQUATERNION* pQ2)
  {
    *(((float*)((byte*)pOut + 0))) = (float)(((double)(*(((float*)((byte*)pQ2 + 0))))) + ((double)(*(((float*)((byte*)pQ1 + 0))))));
    *(((float*)((byte*)pOut + 4))) = (float)(((double)(*(((float*)((byte*)pQ2 + 4))))) + ((double)(*(((float*)((byte*)pQ1 + 4))))));
    *(((float*)((byte*)pOut + 8))) = (float)(((double)(*(((float*)((byte*)pQ2 + 8))))) + ((double)(*(((float*)((byte*)pQ1 + 8))))));
    *(((float*)((byte*)pOut + 12))) = (float)(((double)(*(((float*)((byte*)pQ2 + 12))))) + ((double)(*(((float*)((byte*)pQ1 + 12))))));
    return pOut;
  }
  internal static IUnknown* GetUnknownPointer(IUnknown* pThis)
  {
    return pThis;
  }
  /// <summary>
  /// Returns a constant 1 without counting, so AddRef calls leave no trace.
  /// </summary>
  internal static uint WatchDogAddRef(WatchDog* pThis)
  {
    return 1;
  }
  /// <summary>
  /// Each Release call passes the watched pUnknown to DirectXObject.RemoveObject and reports a
  /// count of 0. Every Release therefore triggers removal, however many AddRef calls came before.
  /// </summary>
  internal static uint WatchDogRelease(WatchDog* pThis)
  {
    DirectX.DirectXObject.RemoveObject(pThis->pUnknown);
    return 0;
  }
  internal static int AreGuidsEqual(_GUID* guidOne, _GUID* guidOther)
  {
    return (IsEqualGUID(guidOne, guidOther));
  }
  /// <summary>
  /// Compares the 16 GUID bytes one at a time and returns 1 only if all match.
  /// </summary>
  internal static int IsEqualGUID(_GUID* rguid1, _GUID* rguid2)
  {
    sbyte* left = (sbyte*)rguid1;
    sbyte* right = (sbyte*)rguid2;
    for (uint index = 0; index < 16; index++)
    {
      if (left[index] != right[index]) return 0;
    }
    return 1;
  }
  /// <summary>
  /// Unpacks A, R, G and B bytes from bits 24, 16, 8 and 0, scales each toward 0 to 1, and stores
  /// them as r, g, b, a. For example, 0x80FF0000 yields r about 1.0, g and b 0, and a about 0.502.
  /// </summary>
  internal static D3DXCOLOR* InitializeColor(D3DXCOLOR* pThis, uint argb)
  {
    *(((float*)((byte*)pThis + 0))) = (float)(((double)((byte)(argb >> 16))) * 0.003921568859368563);
    *(((float*)((byte*)pThis + 4))) = (float)(((double)((byte)(argb >> 8))) * 0.003921568859368563);
    *(((float*)((byte*)pThis + 8))) = (float)(((double)((byte)(argb))) * 0.003921568859368563);
    *(((float*)((byte*)pThis + 12))) = (float)(((double)((byte)(argb >> 24))) * 0.003921568859368563);
    return pThis;
  }
  /// <summary>
  /// Stores the floats as given, with no clamping, so values outside 0 to 1 are kept.
  /// </summary>
  internal static D3DXCOLOR* InitializeColor(D3DXCOLOR* c, float r, float g, float b, float a)
  {
    *(((float*)((byte*)c + 0))) = r;
    *(((float*)((byte*)c + 4))) = g;
    *(((float*)((byte*)c + 8))) = b;
    *(((float*)((byte*)c + 12))) = a;
    return c;
  }
  internal static ID3D10DevicePtr* InitializeDevicePointer(ID3D10DevicePtr* pThis)
  {
    *(((int*)((byte*)pThis + 0))) = 0;
    return pThis;
  }
  /// <summary>
  /// Raises the fixed failure code when no device pointer is stored. Otherwise it returns the
  /// pointer.
  /// </summary>
  internal static ID3D10Device* GetDevice(ID3D10DevicePtr* pThis)
  {
    if (*(((int*)((byte*)pThis + 0))) == 0)
    {
      _com_issue_error(unchecked((int)0x80004003));
    }
    return (ID3D10Device*)*(((int*)((byte*)pThis + 0)));
  }
  internal static int IncludeHandlerClose(DirectX.Direct3D10.IncludeHandler* pThis, void* pData)
  {
    delete(pData);
    return 0;
  }
  internal static ID3D10Include* GetIncludePointer(ID3D10Include* pThis)
  {
    return pThis;
  }
  internal static _D3DX10_SPRITE* GetSpritePointer(_D3DX10_SPRITE* pThis)
  {
    return pThis;
  }
  internal static D3DXCOLOR* GetColorPointer(D3DXCOLOR* pThis)
  {
    return pThis;
  }
  internal static D3DXVECTOR2* GetVector2Pointer(D3DXVECTOR2* pThis)
  {
    return pThis;
  }
  /// <summary>
  /// Empty because the description holds only plain integers and owns nothing to release.
  /// </summary>
  internal static void DestroyTexture1DDesc(CD3D10_TEXTURE1D_DESC* pThis)
  {
  }
  /// <summary>
  /// Memory order differs from parameter order. Width, MipLevels, ArraySize, Format, Usage,
  /// BindFlags, CPUAccessFlags and MiscFlags sit at offsets 0 through 28, so reordering parameters
  /// does not change the layout.
  /// </summary>
  internal static CD3D10_TEXTURE1D_DESC* InitializeTexture1DDesc(CD3D10_TEXTURE1D_DESC* pThis, DXGI_FORMAT format, uint width, uint arraySize, uint mipLevels, uint bindFlags, D3D10_USAGE usage, uint cpuaccessFlags, uint miscFlags)
  {
    *(((int*)((byte*)pThis + 0))) = (int)width;
    *(((int*)((byte*)pThis + 4))) = (int)mipLevels;
    *(((int*)((byte*)pThis + 8))) = (int)arraySize;
    *(((int*)((byte*)pThis + 12))) = (int)format;
    *(((int*)((byte*)pThis + 16))) = (int)usage;
    *(((int*)((byte*)pThis + 20))) = (int)bindFlags;
    *(((int*)((byte*)pThis + 24))) = (int)cpuaccessFlags;
    *(((int*)((byte*)pThis + 28))) = (int)miscFlags;
    return pThis;
  }
  internal static void DestroyTexture2DDesc(CD3D10_TEXTURE2D_DESC* pThis)
  {
  }
  /// <summary>
  /// Sample count and quality land at offsets 20 and 24, between Format and Usage. Filling the
  /// struct by position, without these offsets, would misplace them.
  /// </summary>
  internal static CD3D10_TEXTURE2D_DESC* InitializeTexture2DDesc(CD3D10_TEXTURE2D_DESC* pThis, DXGI_FORMAT format, uint width, uint height, uint arraySize, uint mipLevels, uint bindFlags, D3D10_USAGE usage, uint cpuaccessFlags, uint sampleCount, uint sampleQuality, uint miscFlags)
  {
    *(((int*)((byte*)pThis + 0))) = (int)width;
    *(((int*)((byte*)pThis + 4))) = (int)height;
    *(((int*)((byte*)pThis + 8))) = (int)mipLevels;
    *(((int*)((byte*)pThis + 12))) = (int)arraySize;
    *(((int*)((byte*)pThis + 16))) = (int)format;
    *(((int*)((byte*)pThis + 20))) = (int)sampleCount;
    *(((int*)((byte*)pThis + 24))) = (int)sampleQuality;
    *(((int*)((byte*)pThis + 28))) = (int)usage;
    *(((int*)((byte*)pThis + 32))) = (int)bindFlags;
    *(((int*)((byte*)pThis + 36))) = (int)cpuaccessFlags;
    *(((int*)((byte*)pThis + 40))) = (int)miscFlags;
    return pThis;
  }
  internal static void DestroyTexture3DDesc(CD3D10_TEXTURE3D_DESC* pThis)
  {
  }
  /// <summary>
  /// Depth takes offset 8, so MipLevels and every later field shift one slot compared with the 2D
  /// layout.
  /// </summary>
  internal static CD3D10_TEXTURE3D_DESC* InitializeTexture3DDesc(CD3D10_TEXTURE3D_DESC* pThis, DXGI_FORMAT format, uint width, uint height, uint depth, uint mipLevels, uint bindFlags, D3D10_USAGE usage, uint cpuaccessFlags, uint miscFlags)
  {
    *(((int*)((byte*)pThis + 0))) = (int)width;
    *(((int*)((byte*)pThis + 4))) = (int)height;
    *(((int*)((byte*)pThis + 8))) = (int)depth;
    *(((int*)((byte*)pThis + 12))) = (int)mipLevels;
    *(((int*)((byte*)pThis + 16))) = (int)format;
    *(((int*)((byte*)pThis + 20))) = (int)usage;
    *(((int*)((byte*)pThis + 24))) = (int)bindFlags;
    *(((int*)((byte*)pThis + 28))) = (int)cpuaccessFlags;
    *(((int*)((byte*)pThis + 32))) = (int)miscFlags;
    return pThis;
  }
  internal static ID3DX10DataLoader* GetDataLoaderPointer(ID3DX10DataLoader* pThis)
  {
    return pThis;
  }
  /// <summary>
  /// The proxy keeps a GCHandle as a 32-bit value 8 bytes in. The handle is freed and the slot
  /// zeroed before any memory is released, and bit 0 of flags decides whether the proxy itself is
  /// passed to delete. Call this once per live handle.
  /// </summary>
  internal static void* DeleteDataLoaderProxy(DirectX.Direct3D10.DataLoaderProxy* pThis, uint flags)
  {
    ThreadPumpObjectHandle* s = (ThreadPumpObjectHandle*)((byte*)pThis + 8);
    IntPtr gcHandle = new IntPtr(*(((int*)((byte*)s + 0))));
    GCHandle handle = (GCHandle)gcHandle;
    handle.Free();
    *(((int*)((byte*)s + 0))) = 0;
    if ((flags & 1u) != 0u)
    {
      delete(pThis);
    }
    return pThis;
  }
  /// <summary>
  /// Same handle release as the delete variant, but the proxy's own memory is left for the caller.
  /// </summary>
  internal static void DestroyDataLoaderProxy(DirectX.Direct3D10.DataLoaderProxy* pThis)
  {
    ThreadPumpObjectHandle* s = (ThreadPumpObjectHandle*)((byte*)pThis + 8);
    IntPtr gcHandle = new IntPtr(*(((int*)((byte*)s + 0))));
    GCHandle handle = (GCHandle)gcHandle;
    handle.Free();
    *(((int*)((byte*)s + 0))) = 0;
  }
  internal static ID3DX10DataProcessor* GetDataProcessorPointer(ID3DX10DataProcessor* pThis)
  {
    return pThis;
  }
  /// <summary>
  /// Mirrors DeleteDataLoaderProxy for processor proxies: the handle at offset 8 is freed, and the
  /// proxy is passed to delete when flag bit 0 is set.
  /// </summary>
  internal static void* DeleteDataProcessorProxy(DirectX.Direct3D10.DataProcessorProxy* pThis, uint flags)
  {
    ThreadPumpObjectHandle* s = (ThreadPumpObjectHandle*)((byte*)pThis + 8);
    IntPtr gcHandle = new IntPtr(*(((int*)((byte*)s + 0))));
    GCHandle handle = (GCHandle)gcHandle;
    handle.Free();
    *(((int*)((byte*)s + 0))) = 0;
    if ((flags & 1u) != 0u)
    {
      delete(pThis);
    }
    return pThis;
  }
  internal static void DestroyDataProcessorProxy(DirectX.Direct3D10.DataProcessorProxy* pThis)
  {
    ThreadPumpObjectHandle* s = (ThreadPumpObjectHandle*)((byte*)pThis + 8);
    IntPtr gcHandle = new IntPtr(*(((int*)((byte*)s + 0))));
    GCHandle handle = (GCHandle)gcHandle;
    handle.Free();
    *(((int*)((byte*)s + 0))) = 0;
  }
  /// <summary>
  /// Returns the address of the field at offset 12, just past the 4-byte handle slot at offset 8.
  /// </summary>
  internal static void** GetDataProcessorProxyData(DirectX.Direct3D10.DataProcessorProxy* pThis)
  {
    return (void**)((byte*)pThis + 12);
  }
  internal static ID3DX10ThreadPump* GetThreadPumpPointer(ID3DX10ThreadPump* pThis)
  {
    return pThis;
  }
  /// <summary>
  /// AddRef and Release both return a constant 1 and touch no counter, so native reference counting
  /// never frees the proxy.
  /// </summary>
  internal static uint ThreadPumpProxyAddRef(DirectX.Direct3D10.ThreadPumpProxy* pThis)
  {
    return 1;
  }
  internal static uint ThreadPumpProxyRelease(DirectX.Direct3D10.ThreadPumpProxy* pThis)
  {
    return 1;
  }
  /// <summary>
  /// A normal GCHandle keeps t reachable until FreeThreadPumpHandle runs. The handle is stored as a
  /// 32-bit value at offset 0.
  /// </summary>
  internal static ThreadPumpObjectHandle* AllocateThreadPumpHandle(ThreadPumpObjectHandle* pThis, DirectX.Direct3D10.IThreadPumpObject t)
  {
    IntPtr gcHandle = (IntPtr)GCHandle.Alloc(t);
    *(((int*)((byte*)pThis + 0))) = gcHandle.ToInt32();
    return pThis;
  }
  /// <summary>
  /// DebuggerStepThrough makes the debugger step over this helper instead of stopping inside it.
  /// </summary>
  [DebuggerStepThrough]
  internal static void FreeThreadPumpHandle(ThreadPumpObjectHandle* pThis)
  {
    IntPtr gcHandle = new IntPtr(*(((int*)((byte*)pThis + 0))));
    GCHandle handle = (GCHandle)gcHandle;
    handle.Free();
    *(((int*)((byte*)pThis + 0))) = 0;
  }
  /// <summary>
  /// Changes the target of the handle already stored at offset 0 without allocating a new one. The
  /// handle must still be allocated.
  /// </summary>
  [DebuggerStepThrough]
  internal static ThreadPumpObjectHandle* SetThreadPumpHandleTarget(ThreadPumpObjectHandle* pThis, DirectX.Direct3D10.IThreadPumpObject t)
  {
    IntPtr gcHandle = new IntPtr(*(((int*)((byte*)pThis + 0))));
    GCHandle handle = (GCHandle)gcHandle;
    handle.Target = t;
    return pThis;
  }
  /// <summary>
  /// Returns null when the handle's target is null. A target of another type makes the cast throw
  /// InvalidCastException.
  /// </summary>
  internal static DirectX.Direct3D10.IThreadPumpObject GetThreadPumpHandleTarget(ThreadPumpObjectHandle* pThis)
  {
    IntPtr gcHandle = new IntPtr(*(((int*)((byte*)pThis + 0))));
    GCHandle handle = (GCHandle)gcHandle;
    return (DirectX.Direct3D10.IThreadPumpObject)(handle.Target);
  }
  /// <summary>
  /// Same handle scheme as the thread-pump helpers, applied to a LocalDataStoreSlot that must stay
  /// reachable from native memory.
  /// </summary>
  internal static LocalDataStoreSlotHandle* AllocateSlotHandle(LocalDataStoreSlotHandle* pThis, System.LocalDataStoreSlot t)
  {
    IntPtr gcHandle = (IntPtr)GCHandle.Alloc(t);
    *(((int*)((byte*)pThis + 0))) = gcHandle.ToInt32();
    return pThis;
  }
  [DebuggerStepThrough]
  internal static void FreeSlotHandle(LocalDataStoreSlotHandle* pThis)
  {
    IntPtr gcHandle = new IntPtr(*(((int*)((byte*)pThis + 0))));
    GCHandle handle = (GCHandle)gcHandle;
    handle.Free();
    *(((int*)((byte*)pThis + 0))) = 0;
  }
  /// <summary>
  /// Rebuilds the GCHandle from the stored 32-bit value and casts its target back to
  /// LocalDataStoreSlot.
  /// </summary>
  internal static System.LocalDataStoreSlot GetSlotHandleTarget(LocalDataStoreSlotHandle* pThis)
  {
    IntPtr gcHandle = new IntPtr(*(((int*)((byte*)pThis + 0))));
    GCHandle handle = (GCHandle)gcHandle;
    return (System.LocalDataStoreSlot)(handle.Target);
  }
}
