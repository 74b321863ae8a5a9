/*
 * stub.h - shared part of the native stand-in that plays the Windows runtime this library
 * wraps (Direct3D 10, DXGI, D3DX10, D3DX9 math, Direct3D 9 and the few msvcrt calls).
 * It is not Microsoft's code: it is written from the library's callers and the SDK's
 * documented layouts (64-bit). COM objects are C structs whose first member is the vtable;
 * slots follow the Windows SDK header order; only the slots the library calls are filled.
 */
#ifndef STUB_H
#define STUB_H

#include <stddef.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

typedef int32_t HRESULT;
typedef uint32_t UINT;
typedef int32_t INT;
typedef int32_t BOOL;
typedef uint32_t ULONG;
typedef float FLOAT;
typedef uint8_t BYTE;
typedef uint16_t WCHAR;          /* Windows wide characters are UTF-16 */
typedef void *HANDLE;

#define S_OK                        ((HRESULT)0)
#define S_FALSE                     ((HRESULT)1)
#define E_FAIL                      ((HRESULT)0x80004005)
#define E_NOINTERFACE               ((HRESULT)0x80004002)
#define E_POINTER                   ((HRESULT)0x80004003)
#define E_NOTIMPL                   ((HRESULT)0x80004001)
#define E_INVALIDARG                ((HRESULT)0x80070057)
#define E_OUTOFMEMORY               ((HRESULT)0x8007000E)
#define DXGI_ERROR_INVALID_CALL     ((HRESULT)0x887A0001)
#define DXGI_ERROR_NOT_FOUND        ((HRESULT)0x887A0002)
#define DXGI_ERROR_MORE_DATA        ((HRESULT)0x887A0003)
#define DXGI_ERROR_UNSUPPORTED      ((HRESULT)0x887A0004)
#define D3D10_ERROR_FILE_NOT_FOUND  ((HRESULT)0x88790002)
#define D3DERR_INVALIDCALL          ((HRESULT)0x8876086C)

#define STUB_API __attribute__((visibility("default")))

typedef struct GUID { uint32_t Data1; uint16_t Data2, Data3; uint8_t Data4[8]; } GUID;
typedef GUID IID;
int stub_guid_equal(const GUID *a, const GUID *b);

extern const GUID IID_IUnknown;
extern const GUID IID_IDXGIObject, IID_IDXGIDeviceSubObject, IID_IDXGIResource, IID_IDXGISurface;
extern const GUID IID_IDXGIFactory, IID_IDXGIAdapter, IID_IDXGIOutput, IID_IDXGIDevice;
extern const GUID IID_ID3D10DeviceChild, IID_ID3D10Resource, IID_ID3D10Buffer;
extern const GUID IID_ID3D10Texture1D, IID_ID3D10Texture2D, IID_ID3D10Texture3D, IID_ID3D10Device;
extern const GUID IID_ID3D10Blob;

/*
 * Every stand-in COM object starts with this header. refs counts references; when it reaches
 * zero, destroy (may be NULL) frees what the object owns, then the object itself is freed.
 * An interface of the same object that needs a vtable of its own (IDXGIDevice on the device,
 * IDXGIResource on a resource) is a StubFacet inside the object pointing back at it.
 */
typedef struct StubObject {
    void **vtbl;
    long refs;
    void (*destroy)(struct StubObject *self);
} StubObject;

typedef struct StubFacet {
    void **vtbl;
    StubObject *outer;
} StubFacet;

void *stub_object_new(size_t size, void **vtbl, void (*destroy)(StubObject *));
ULONG stub_AddRef(void *self);                 /* generic AddRef/Release of a StubObject */
ULONG stub_Release(void *self);
ULONG stub_facet_AddRef(void *facet);          /* forward to the outer object */
ULONG stub_facet_Release(void *facet);

/* ID3D10Blob: QueryInterface, AddRef, Release, GetBufferPointer, GetBufferSize. */
void *stub_blob_new(const void *data, size_t size);   /* copies data (may be NULL: zeroed) */
void *stub_blob_pointer(void *blob);
size_t stub_blob_size(void *blob);

/* UTF-16 file name -> malloc'd UTF-8 string. */
char *stub_utf8(const WCHAR *w);

/* ---- DXGI formats, D3D10 descriptions (SDK layouts) ---- */
typedef int DXGI_FORMAT;
typedef struct DXGI_SAMPLE_DESC { UINT Count, Quality; } DXGI_SAMPLE_DESC;
typedef struct DXGI_RATIONAL { UINT Numerator, Denominator; } DXGI_RATIONAL;

typedef enum D3D10_USAGE { D3D10_USAGE_DEFAULT = 0, D3D10_USAGE_IMMUTABLE = 1, D3D10_USAGE_DYNAMIC = 2, D3D10_USAGE_STAGING = 3 } D3D10_USAGE;
typedef enum D3D10_RESOURCE_DIMENSION { D3D10_RESOURCE_DIMENSION_UNKNOWN = 0, D3D10_RESOURCE_DIMENSION_BUFFER = 1,
    D3D10_RESOURCE_DIMENSION_TEXTURE1D = 2, D3D10_RESOURCE_DIMENSION_TEXTURE2D = 3, D3D10_RESOURCE_DIMENSION_TEXTURE3D = 4 } D3D10_RESOURCE_DIMENSION;
#define D3D10_CPU_ACCESS_WRITE 0x10000
#define D3D10_CPU_ACCESS_READ  0x20000
typedef enum D3D10_MAP { D3D10_MAP_READ = 1, D3D10_MAP_WRITE = 2, D3D10_MAP_READ_WRITE = 3, D3D10_MAP_WRITE_DISCARD = 4, D3D10_MAP_WRITE_NO_OVERWRITE = 5 } D3D10_MAP;

typedef struct D3D10_BUFFER_DESC { UINT ByteWidth; D3D10_USAGE Usage; UINT BindFlags, CPUAccessFlags, MiscFlags; } D3D10_BUFFER_DESC;
typedef struct D3D10_TEXTURE1D_DESC { UINT Width, MipLevels, ArraySize; DXGI_FORMAT Format; D3D10_USAGE Usage; UINT BindFlags, CPUAccessFlags, MiscFlags; } D3D10_TEXTURE1D_DESC;
typedef struct D3D10_TEXTURE2D_DESC { UINT Width, Height, MipLevels, ArraySize; DXGI_FORMAT Format; DXGI_SAMPLE_DESC SampleDesc; D3D10_USAGE Usage; UINT BindFlags, CPUAccessFlags, MiscFlags; } D3D10_TEXTURE2D_DESC;
typedef struct D3D10_TEXTURE3D_DESC { UINT Width, Height, Depth, MipLevels; DXGI_FORMAT Format; D3D10_USAGE Usage; UINT BindFlags, CPUAccessFlags, MiscFlags; } D3D10_TEXTURE3D_DESC;
typedef struct D3D10_SUBRESOURCE_DATA { const void *pSysMem; UINT SysMemPitch, SysMemSlicePitch; } D3D10_SUBRESOURCE_DATA;
typedef struct D3D10_MAPPED_TEXTURE2D { void *pData; UINT RowPitch; } D3D10_MAPPED_TEXTURE2D;
typedef struct D3D10_MAPPED_TEXTURE3D { void *pData; UINT RowPitch, DepthPitch; } D3D10_MAPPED_TEXTURE3D;
typedef struct D3D10_BOX { UINT left, top, front, right, bottom, back; } D3D10_BOX;

/* Bytes per element of an uncompressed format (0: unknown or block-compressed). */
UINT stub_format_bytes(DXGI_FORMAT format);

/*
 * A D3D10 resource of the stand-in (d3d10.c): the buffer or texture lives in host memory.
 * Subresource s = mip + array_slice * MipLevels; its pixels are tightly packed
 * (RowPitch = width * bytes, DepthPitch = RowPitch * height), all subresources in one block.
 */
typedef struct StubResource {
    StubObject base;              /* ID3D10Buffer / ID3D10Texture1D / 2D / 3D vtable */
    StubFacet dxgi;               /* IDXGIResource */
    void *device;                 /* ID3D10Device* of the device that made it (AddRef'd) */
    D3D10_RESOURCE_DIMENSION dimension;
    union { D3D10_BUFFER_DESC buffer; D3D10_TEXTURE1D_DESC tex1d; D3D10_TEXTURE2D_DESC tex2d; D3D10_TEXTURE3D_DESC tex3d; } desc;
    BYTE *data;
    size_t size;
    UINT eviction_priority;
    int mapped;
} StubResource;

/* Create a resource of the given dimension from its desc (D3D10_*_DESC above) on a device;
 * initial data as in ID3D10Device::Create*. Returns the primary interface, AddRef'd once. */
HRESULT stub_resource_create(void *device, D3D10_RESOURCE_DIMENSION dim, const void *desc,
                             const D3D10_SUBRESOURCE_DATA *initial, StubResource **out);
/* Where subresource sub lives; fills width/height/depth (in elements) and pitches. */
BYTE *stub_subresource(StubResource *r, UINT sub, UINT *width, UINT *height, UINT *depth,
                       UINT *rowPitch, UINT *depthPitch);
UINT stub_subresource_count(StubResource *r);
/* The StubResource behind an ID3D10Resource* / view, or NULL. */
StubResource *stub_resource_of(void *pResource);
/* ID3D10ShaderResourceView on a resource (d3d10.c); AddRef'd. */
HRESULT stub_srv_create(void *device, StubResource *r, void **ppView);
/* The default adapter of the stand-in (dxgi.c): an IDXGIAdapter*, AddRef'd. */
void *stub_default_adapter(void);

/*
 * Stand-in shader bytecode: d3dx10shader.c writes it, d3d10.c checks it when a shader is created.
 * The header below, then the preprocessed source text, NUL-terminated; size counts all of it.
 */
typedef struct StubShaderHeader {
    char magic[4];                /* "SBC0" */
    UINT size;                    /* total bytes, header included */
    char profile[16];             /* e.g. "vs_4_0", NUL-padded */
    char entry[64];               /* entry function name, NUL-padded */
} StubShaderHeader;
/* The header of bytecode that is stand-in shader bytecode of at least that length, else NULL. */
const StubShaderHeader *stub_shader_header(const void *code, size_t length);

#endif
