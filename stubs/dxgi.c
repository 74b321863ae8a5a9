/*
 * dxgi.c - the stand-in for DXGI (dxgi.dll) of the native stand-in (see stub.h). It is not
 * Microsoft's code: it is written from the documented SDK layouts of dxgi.h (64-bit).
 * A plain stand-in device: one factory gives one adapter ("Stand-in adapter"), which has one
 * output ("Stand-in monitor") with a small display-mode table, gamma control, ownership and
 * frame statistics. Vtable slots follow the SDK header order; only the called slots are filled.
 */
#define _POSIX_C_SOURCE 200809L      /* clock_gettime under strict -std= too */
#include "stub.h"
#include <pthread.h>
#include <time.h>

/* ---- SDK layouts (dxgi.h / dxgitype.h, 64-bit) ---- */
typedef struct LUID { uint32_t LowPart; int32_t HighPart; } LUID;
typedef struct RECT { int32_t left, top, right, bottom; } RECT;
typedef struct DXGI_RGB { float Red, Green, Blue; } DXGI_RGB;

typedef struct DXGI_MODE_DESC {
    UINT Width, Height;
    DXGI_RATIONAL RefreshRate;
    DXGI_FORMAT Format;
    int ScanlineOrdering;           /* DXGI_MODE_SCANLINE_ORDER */
    int Scaling;                    /* DXGI_MODE_SCALING */
} DXGI_MODE_DESC;

typedef struct DXGI_ADAPTER_DESC {
    WCHAR Description[128];
    UINT VendorId, DeviceId, SubSysId, Revision;
    size_t DedicatedVideoMemory, DedicatedSystemMemory, SharedSystemMemory;   /* SIZE_T */
    LUID AdapterLuid;
} DXGI_ADAPTER_DESC;

typedef struct DXGI_OUTPUT_DESC {
    WCHAR DeviceName[32];
    RECT DesktopCoordinates;
    BOOL AttachedToDesktop;
    int Rotation;                   /* DXGI_MODE_ROTATION */
    HANDLE Monitor;                 /* HMONITOR */
} DXGI_OUTPUT_DESC;

#define GAMMA_POINTS 1025
typedef struct DXGI_GAMMA_CONTROL_CAPABILITIES {
    BOOL ScaleAndOffsetSupported;
    float MaxConvertedValue, MinConvertedValue;
    UINT NumGammaControlPoints;
    float ControlPointPositions[GAMMA_POINTS];
} DXGI_GAMMA_CONTROL_CAPABILITIES;

typedef struct DXGI_GAMMA_CONTROL {
    DXGI_RGB Scale, Offset;
    DXGI_RGB GammaCurve[GAMMA_POINTS];
} DXGI_GAMMA_CONTROL;

typedef struct DXGI_FRAME_STATISTICS {
    UINT PresentCount, PresentRefreshCount, SyncRefreshCount;
    int64_t SyncQPCTime, SyncGPUTime;                           /* LARGE_INTEGER */
} DXGI_FRAME_STATISTICS;

_Static_assert(sizeof(DXGI_MODE_DESC) == 28, "DXGI_MODE_DESC");
_Static_assert(sizeof(DXGI_ADAPTER_DESC) == 304, "DXGI_ADAPTER_DESC");
_Static_assert(offsetof(DXGI_ADAPTER_DESC, DedicatedVideoMemory) == 272, "DXGI_ADAPTER_DESC memory");
_Static_assert(sizeof(DXGI_OUTPUT_DESC) == 96, "DXGI_OUTPUT_DESC");
_Static_assert(offsetof(DXGI_OUTPUT_DESC, Monitor) == 88, "DXGI_OUTPUT_DESC Monitor");
_Static_assert(sizeof(DXGI_GAMMA_CONTROL_CAPABILITIES) == 4116, "DXGI_GAMMA_CONTROL_CAPABILITIES");
_Static_assert(sizeof(DXGI_GAMMA_CONTROL) == 12324, "DXGI_GAMMA_CONTROL");
_Static_assert(sizeof(DXGI_FRAME_STATISTICS) == 32, "DXGI_FRAME_STATISTICS");
_Static_assert(offsetof(DXGI_FRAME_STATISTICS, SyncQPCTime) == 16, "DXGI_FRAME_STATISTICS time");

#define FMT_R10G10B10A2_UNORM   24
#define FMT_R8G8B8A8_UNORM      28
#define FMT_R8G8B8A8_UNORM_SRGB 29
#define FMT_B8G8R8A8_UNORM      87
#define ROTATION_IDENTITY       1
#define SCANLINE_PROGRESSIVE    1

/* ---- objects ----
 * Every DXGI object of the stand-in: its own IID, its parent (AddRef'd while the object lives)
 * and its one child (adapter of the factory, output of the adapter), held weakly: the child
 * clears the pointer when it goes, so the same child is handed out while anyone holds it. */
typedef struct DxgiObj {
    StubObject base;
    const GUID *iid;
    struct DxgiObj *parent;
    struct DxgiObj *child;
} DxgiObj;

typedef struct Output {
    DxgiObj obj;
    int owned;
    uint64_t stat_calls;
    DXGI_GAMMA_CONTROL gamma;
} Output;

static void dxgi_destroy(StubObject *o)
{
    DxgiObj *d = (DxgiObj *)o;
    if (d->parent) {
        if (d->parent->child == d) d->parent->child = NULL;
        stub_Release(d->parent);
    }
}

static DxgiObj *dxgi_new(size_t size, void **vtbl, const GUID *iid, DxgiObj *parent)
{
    DxgiObj *d = stub_object_new(size, vtbl, dxgi_destroy);
    if (!d) return NULL;
    d->iid = iid;
    d->parent = parent;
    if (parent) stub_AddRef(parent);
    return d;
}

static void ascii_to_wide(WCHAR *dst, size_t n, const char *src)
{
    size_t i;
    for (i = 0; i + 1 < n && src[i]; i++) dst[i] = (WCHAR)(unsigned char)src[i];
    dst[i] = 0;
}

/* ---- IDXGIObject ---- */
static HRESULT dxgi_QueryInterface(void *self, const GUID *riid, void **ppv)
{
    DxgiObj *d = self;
    if (!ppv) return E_POINTER;
    if (stub_guid_equal(riid, &IID_IUnknown) || stub_guid_equal(riid, &IID_IDXGIObject) ||
        stub_guid_equal(riid, d->iid)) {
        stub_AddRef(self);
        *ppv = self;
        return S_OK;
    }
    *ppv = NULL;
    return E_NOINTERFACE;
}

static HRESULT dxgi_GetParent(void *self, const GUID *riid, void **ppParent)
{
    DxgiObj *d = self;
    if (!ppParent) return DXGI_ERROR_INVALID_CALL;
    *ppParent = NULL;
    if (!d->parent) return E_NOINTERFACE;           /* the factory has no parent */
    return dxgi_QueryInterface(d->parent, riid, ppParent);
}

/* Index 0 → the one child (created on demand, AddRef'd); others → DXGI_ERROR_NOT_FOUND. */
static HRESULT dxgi_child(DxgiObj *d, UINT index, void **pp, DxgiObj *(*make)(DxgiObj *))
{
    if (!pp) return DXGI_ERROR_INVALID_CALL;
    *pp = NULL;
    if (index != 0) return DXGI_ERROR_NOT_FOUND;
    if (d->child) stub_AddRef(d->child);
    else if (!(d->child = make(d))) return E_OUTOFMEMORY;
    *pp = d->child;
    return S_OK;
}

/* ---- IDXGIOutput ---- */
static const UINT mode_sizes[][2] = {
    { 640, 480 }, { 800, 600 }, { 1024, 768 }, { 1280, 720 }, { 1280, 1024 }, { 1920, 1080 },
};
#define MODE_COUNT (sizeof(mode_sizes) / sizeof(mode_sizes[0]))

static int output_format_ok(DXGI_FORMAT f)
{
    return f == FMT_R8G8B8A8_UNORM || f == FMT_R8G8B8A8_UNORM_SRGB ||
           f == FMT_B8G8R8A8_UNORM || f == FMT_R10G10B10A2_UNORM;
}

static void make_mode(DXGI_MODE_DESC *m, UINT i, DXGI_FORMAT format)
{
    m->Width = mode_sizes[i][0];
    m->Height = mode_sizes[i][1];
    m->RefreshRate.Numerator = 60;
    m->RefreshRate.Denominator = 1;
    m->Format = format;
    m->ScanlineOrdering = SCANLINE_PROGRESSIVE;
    m->Scaling = 0;
}

static HRESULT output_GetDesc(void *self, DXGI_OUTPUT_DESC *pDesc)
{
    (void)self;
    if (!pDesc) return E_INVALIDARG;
    memset(pDesc, 0, sizeof(*pDesc));
    ascii_to_wide(pDesc->DeviceName, 32, "Stand-in monitor");
    pDesc->DesktopCoordinates.right = (int32_t)mode_sizes[MODE_COUNT - 1][0];
    pDesc->DesktopCoordinates.bottom = (int32_t)mode_sizes[MODE_COUNT - 1][1];
    pDesc->AttachedToDesktop = 1;
    pDesc->Rotation = ROTATION_IDENTITY;
    pDesc->Monitor = NULL;
    return S_OK;
}

static HRESULT output_GetDisplayModeList(void *self, DXGI_FORMAT EnumFormat, UINT Flags,
                                         UINT *pNumModes, DXGI_MODE_DESC *pDesc)
{
    UINT count = output_format_ok(EnumFormat) ? (UINT)MODE_COUNT : 0, n, i;
    (void)self; (void)Flags;
    if (!pNumModes) return DXGI_ERROR_INVALID_CALL;
    if (!pDesc) { *pNumModes = count; return S_OK; }
    n = *pNumModes < count ? *pNumModes : count;
    for (i = 0; i < n; i++) make_mode(&pDesc[i], i, EnumFormat);
    if (n < count) return DXGI_ERROR_MORE_DATA;
    *pNumModes = n;
    return S_OK;
}

static HRESULT output_FindClosestMatchingMode(void *self, const DXGI_MODE_DESC *pModeToMatch,
                                              DXGI_MODE_DESC *pClosestMatch, void *pConcernedDevice)
{
    UINT i, best = 0;
    uint64_t best_d = UINT64_MAX;
    (void)self; (void)pConcernedDevice;
    if (!pModeToMatch || !pClosestMatch) return DXGI_ERROR_INVALID_CALL;
    for (i = 0; i < MODE_COUNT; i++) {      /* width/height of 0 mean "any" */
        int64_t dw = pModeToMatch->Width ? (int64_t)mode_sizes[i][0] - pModeToMatch->Width : 0;
        int64_t dh = pModeToMatch->Height ? (int64_t)mode_sizes[i][1] - pModeToMatch->Height : 0;
        uint64_t dist = (uint64_t)(dw * dw + dh * dh);
        if (dist < best_d) { best_d = dist; best = i; }
    }
    make_mode(pClosestMatch, best, output_format_ok(pModeToMatch->Format)
                                       ? pModeToMatch->Format : FMT_R8G8B8A8_UNORM);
    return S_OK;
}

static HRESULT output_WaitForVBlank(void *self) { (void)self; return S_OK; }

static HRESULT output_TakeOwnership(void *self, void *pDevice, BOOL Exclusive)
{
    (void)Exclusive;
    if (!pDevice) return DXGI_ERROR_INVALID_CALL;
    ((Output *)self)->owned = 1;
    return S_OK;
}

static void output_ReleaseOwnership(void *self) { ((Output *)self)->owned = 0; }

static HRESULT output_GetGammaControlCapabilities(void *self, DXGI_GAMMA_CONTROL_CAPABILITIES *pCaps)
{
    UINT i;
    (void)self;
    if (!pCaps) return E_INVALIDARG;
    pCaps->ScaleAndOffsetSupported = 1;
    pCaps->MaxConvertedValue = 1.0f;
    pCaps->MinConvertedValue = 0.0f;
    pCaps->NumGammaControlPoints = GAMMA_POINTS;
    for (i = 0; i < GAMMA_POINTS; i++) pCaps->ControlPointPositions[i] = (float)i / (GAMMA_POINTS - 1);
    return S_OK;
}

static HRESULT output_SetGammaControl(void *self, const DXGI_GAMMA_CONTROL *pArray)
{
    if (!pArray) return E_INVALIDARG;
    memcpy(&((Output *)self)->gamma, pArray, sizeof(*pArray));
    return S_OK;
}

static HRESULT output_GetGammaControl(void *self, DXGI_GAMMA_CONTROL *pArray)
{
    if (!pArray) return E_INVALIDARG;
    memcpy(pArray, &((Output *)self)->gamma, sizeof(*pArray));
    return S_OK;
}

static HRESULT output_Unsupported(void *self, void *p) { (void)self; (void)p; return DXGI_ERROR_UNSUPPORTED; }

static HRESULT output_GetFrameStatistics(void *self, DXGI_FRAME_STATISTICS *pStats)
{
    Output *o = self;
    struct timespec ts;
    if (!pStats) return E_INVALIDARG;
    o->stat_calls++;
    clock_gettime(CLOCK_MONOTONIC, &ts);
    memset(pStats, 0, sizeof(*pStats));
    pStats->PresentCount = (UINT)o->stat_calls;
    pStats->PresentRefreshCount = (UINT)o->stat_calls;
    pStats->SyncRefreshCount = (UINT)o->stat_calls;
    pStats->SyncQPCTime = (int64_t)ts.tv_sec * 10000000 + ts.tv_nsec / 100;    /* 100 ns units */
    pStats->SyncGPUTime = pStats->SyncQPCTime;
    return S_OK;
}

static void *output_vtbl[19] = {
    [0] = dxgi_QueryInterface, [1] = stub_AddRef, [2] = stub_Release,
    [6] = dxgi_GetParent,
    [7] = output_GetDesc, [8] = output_GetDisplayModeList, [9] = output_FindClosestMatchingMode,
    [10] = output_WaitForVBlank, [11] = output_TakeOwnership, [12] = output_ReleaseOwnership,
    [13] = output_GetGammaControlCapabilities, [14] = output_SetGammaControl,
    [15] = output_GetGammaControl, [16] = output_Unsupported, [17] = output_Unsupported,
    [18] = output_GetFrameStatistics,
};

static DxgiObj *output_new(DxgiObj *adapter)
{
    Output *o = (Output *)dxgi_new(sizeof(Output), output_vtbl, &IID_IDXGIOutput, adapter);
    UINT i;
    if (!o) return NULL;
    o->gamma.Scale = (DXGI_RGB){ 1.0f, 1.0f, 1.0f };
    for (i = 0; i < GAMMA_POINTS; i++) {        /* identity curve */
        float p = (float)i / (GAMMA_POINTS - 1);
        o->gamma.GammaCurve[i] = (DXGI_RGB){ p, p, p };
    }
    return &o->obj;
}

/* ---- IDXGIAdapter ---- */
static HRESULT adapter_EnumOutputs(void *self, UINT Output, void **ppOutput)
{
    return dxgi_child(self, Output, ppOutput, output_new);
}

static HRESULT adapter_GetDesc(void *self, DXGI_ADAPTER_DESC *pDesc)
{
    (void)self;
    if (!pDesc) return E_INVALIDARG;
    memset(pDesc, 0, sizeof(*pDesc));
    ascii_to_wide(pDesc->Description, 128, "Stand-in adapter");
    pDesc->VendorId = 1;
    pDesc->DeviceId = 1;
    pDesc->SubSysId = 0;
    pDesc->Revision = 1;
    pDesc->DedicatedVideoMemory = (size_t)256 << 20;
    pDesc->DedicatedSystemMemory = 0;
    pDesc->SharedSystemMemory = (size_t)512 << 20;
    pDesc->AdapterLuid.LowPart = 1;
    pDesc->AdapterLuid.HighPart = 0;
    return S_OK;
}

/* UMD version 10.0.0.1 as major<<48 | minor<<32 | build<<16 | revision. */
#define STUB_UMD_VERSION ((int64_t)((10ULL << 48) | (0ULL << 32) | (0ULL << 16) | 1ULL))

static HRESULT adapter_CheckInterfaceSupport(void *self, const GUID *InterfaceName, int64_t *pUMDVersion)
{
    (void)self;
    if (!stub_guid_equal(InterfaceName, &IID_ID3D10Device)) return DXGI_ERROR_UNSUPPORTED;
    if (pUMDVersion) *pUMDVersion = STUB_UMD_VERSION;
    return S_OK;
}

static void *adapter_vtbl[10] = {
    [0] = dxgi_QueryInterface, [1] = stub_AddRef, [2] = stub_Release,
    [6] = dxgi_GetParent,
    [7] = adapter_EnumOutputs, [8] = adapter_GetDesc, [9] = adapter_CheckInterfaceSupport,
};

static DxgiObj *adapter_new(DxgiObj *factory)
{
    return dxgi_new(sizeof(DxgiObj), adapter_vtbl, &IID_IDXGIAdapter, factory);
}

/* ---- IDXGIFactory ---- */
static HRESULT factory_EnumAdapters(void *self, UINT Adapter, void **ppAdapter)
{
    return dxgi_child(self, Adapter, ppAdapter, adapter_new);
}

static HRESULT factory_MakeWindowAssociation(void *self, HANDLE WindowHandle, UINT Flags)
{
    (void)self; (void)WindowHandle; (void)Flags;
    return S_OK;
}

static HRESULT factory_GetWindowAssociation(void *self, HANDLE *pWindowHandle)
{
    (void)self;
    if (!pWindowHandle) return DXGI_ERROR_INVALID_CALL;
    *pWindowHandle = NULL;
    return S_OK;
}

static HRESULT factory_CreateSoftwareAdapter(void *self, void *Module, void **ppAdapter)
{
    (void)self; (void)Module;
    if (ppAdapter) *ppAdapter = NULL;
    return DXGI_ERROR_UNSUPPORTED;
}

static void *factory_vtbl[12] = {
    [0] = dxgi_QueryInterface, [1] = stub_AddRef, [2] = stub_Release,
    [6] = dxgi_GetParent,
    [7] = factory_EnumAdapters, [8] = factory_MakeWindowAssociation,
    [9] = factory_GetWindowAssociation, [11] = factory_CreateSoftwareAdapter,
};

STUB_API HRESULT CreateDXGIFactory(const GUID *riid, void **ppFactory)
{
    DxgiObj *f;
    if (!ppFactory) return E_POINTER;
    *ppFactory = NULL;
    if (!stub_guid_equal(riid, &IID_IDXGIFactory) && !stub_guid_equal(riid, &IID_IUnknown))
        return E_NOINTERFACE;
    if (!(f = dxgi_new(sizeof(DxgiObj), factory_vtbl, &IID_IDXGIFactory, NULL)))
        return E_OUTOFMEMORY;
    *ppFactory = f;
    return S_OK;
}

/* The process-wide default factory (lives for the process) and its adapter. */
static void *default_factory;
static pthread_once_t default_once = PTHREAD_ONCE_INIT;
static void default_factory_init(void) { CreateDXGIFactory(&IID_IDXGIFactory, &default_factory); }

void *stub_default_adapter(void)
{
    void *adapter = NULL;
    pthread_once(&default_once, default_factory_init);
    if (default_factory) factory_EnumAdapters(default_factory, 0, &adapter);
    return adapter;
}
