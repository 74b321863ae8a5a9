/*
 * d3d9.c - the stand-in for Direct3D 9 (d3d9.dll) of the native stand-in (see stub.h). It is
 * not Microsoft's code: it is written from the documented SDK layouts of d3d9.h, d3d9types.h
 * and d3d9caps.h (64-bit). A plain stand-in device: Direct3DCreate9 gives one adapter with a
 * display-mode table per format and the caps of a shader-model-3 device; CreateDevice gives a
 * device holding D3D9's documented default texture-stage and sampler states, which the
 * Get/Set calls read and keep. Vtable slots follow the SDK header order; only the called slots
 * are filled.
 */
#include "stub.h"

typedef uint32_t DWORD;
typedef int D3DFORMAT;
typedef int D3DDEVTYPE;
typedef void *HWND;

#define D3D_SDK_VERSION             32
#define D3DERR_NOTAVAILABLE         ((HRESULT)0x8876086A)

#define D3DDEVTYPE_HAL              1
#define D3DDEVTYPE_REF              2
#define D3DDEVTYPE_SW               3
#define D3DDEVTYPE_NULLREF          4

#define D3DFMT_UNKNOWN              0
#define D3DFMT_A8R8G8B8             21
#define D3DFMT_X8R8G8B8             22
#define D3DFMT_R5G6B5               23

#define D3DCREATE_SOFTWARE_VERTEXPROCESSING 0x20
#define D3DCREATE_HARDWARE_VERTEXPROCESSING 0x40
#define D3DCREATE_MIXED_VERTEXPROCESSING    0x80
#define D3DENUM_WHQL_LEVEL          0x2

/* ---- SDK layouts (64-bit) ---- */
typedef struct D3DDISPLAYMODE { UINT Width, Height, RefreshRate; D3DFORMAT Format; } D3DDISPLAYMODE;

typedef struct D3DADAPTER_IDENTIFIER9 {
    char Driver[512];
    char Description[512];
    char DeviceName[32];
    int64_t DriverVersion;          /* LARGE_INTEGER */
    DWORD VendorId, DeviceId, SubSysId, Revision;
    GUID DeviceIdentifier;
    DWORD WHQLLevel;
} D3DADAPTER_IDENTIFIER9;

typedef struct D3DPRESENT_PARAMETERS {
    UINT BackBufferWidth, BackBufferHeight;
    D3DFORMAT BackBufferFormat;
    UINT BackBufferCount;
    int MultiSampleType;            /* D3DMULTISAMPLE_TYPE */
    DWORD MultiSampleQuality;
    int SwapEffect;                 /* D3DSWAPEFFECT */
    HWND hDeviceWindow;
    BOOL Windowed;
    BOOL EnableAutoDepthStencil;
    D3DFORMAT AutoDepthStencilFormat;
    DWORD Flags;
    UINT FullScreen_RefreshRateInHz;
    UINT PresentationInterval;
} D3DPRESENT_PARAMETERS;

typedef struct D3DDEVICE_CREATION_PARAMETERS {
    UINT AdapterOrdinal;
    D3DDEVTYPE DeviceType;
    HWND hFocusWindow;
    DWORD BehaviorFlags;
} D3DDEVICE_CREATION_PARAMETERS;

typedef struct D3DVSHADERCAPS2_0 { DWORD Caps; INT DynamicFlowControlDepth, NumTemps, StaticFlowControlDepth; } D3DVSHADERCAPS2_0;
typedef struct D3DPSHADERCAPS2_0 { DWORD Caps; INT DynamicFlowControlDepth, NumTemps, StaticFlowControlDepth, NumInstructionSlots; } D3DPSHADERCAPS2_0;

typedef struct D3DCAPS9 {
    D3DDEVTYPE DeviceType;
    UINT AdapterOrdinal;
    DWORD Caps, Caps2, Caps3, PresentationIntervals, CursorCaps, DevCaps;
    DWORD PrimitiveMiscCaps, RasterCaps, ZCmpCaps, SrcBlendCaps, DestBlendCaps, AlphaCmpCaps;
    DWORD ShadeCaps, TextureCaps, TextureFilterCaps, CubeTextureFilterCaps, VolumeTextureFilterCaps;
    DWORD TextureAddressCaps, VolumeTextureAddressCaps, LineCaps;
    DWORD MaxTextureWidth, MaxTextureHeight, MaxVolumeExtent, MaxTextureRepeat;
    DWORD MaxTextureAspectRatio, MaxAnisotropy;
    float MaxVertexW, GuardBandLeft, GuardBandTop, GuardBandRight, GuardBandBottom, ExtentsAdjust;
    DWORD StencilCaps, FVFCaps, TextureOpCaps, MaxTextureBlendStages, MaxSimultaneousTextures;
    DWORD VertexProcessingCaps, MaxActiveLights, MaxUserClipPlanes;
    DWORD MaxVertexBlendMatrices, MaxVertexBlendMatrixIndex;
    float MaxPointSize;
    DWORD MaxPrimitiveCount, MaxVertexIndex, MaxStreams, MaxStreamStride;
    DWORD VertexShaderVersion, MaxVertexShaderConst, PixelShaderVersion;
    float PixelShader1xMaxValue;
    DWORD DevCaps2;
    float MaxNpatchTessellationLevel;
    DWORD Reserved5;
    UINT MasterAdapterOrdinal, AdapterOrdinalInGroup, NumberOfAdaptersInGroup;
    DWORD DeclTypes, NumSimultaneousRTs, StretchRectFilterCaps;
    D3DVSHADERCAPS2_0 VS20Caps;
    D3DPSHADERCAPS2_0 PS20Caps;
    DWORD VertexTextureFilterCaps, MaxVShaderInstructionsExecuted, MaxPShaderInstructionsExecuted;
    DWORD MaxVertexShader30InstructionSlots, MaxPixelShader30InstructionSlots;
} D3DCAPS9;

_Static_assert(sizeof(D3DDISPLAYMODE) == 16, "D3DDISPLAYMODE");
_Static_assert(sizeof(D3DADAPTER_IDENTIFIER9) == 1104, "D3DADAPTER_IDENTIFIER9");
_Static_assert(offsetof(D3DADAPTER_IDENTIFIER9, DriverVersion) == 1056, "DriverVersion");
_Static_assert(offsetof(D3DADAPTER_IDENTIFIER9, WHQLLevel) == 1096, "WHQLLevel");
_Static_assert(sizeof(D3DPRESENT_PARAMETERS) == 64, "D3DPRESENT_PARAMETERS");
_Static_assert(offsetof(D3DPRESENT_PARAMETERS, hDeviceWindow) == 32, "hDeviceWindow");
_Static_assert(sizeof(D3DDEVICE_CREATION_PARAMETERS) == 24, "D3DDEVICE_CREATION_PARAMETERS");
_Static_assert(sizeof(D3DVSHADERCAPS2_0) == 16 && sizeof(D3DPSHADERCAPS2_0) == 20, "shader caps");
_Static_assert(offsetof(D3DCAPS9, VS20Caps) == 248, "D3DCAPS9 VS20Caps");
_Static_assert(sizeof(D3DCAPS9) == 304, "D3DCAPS9");        /* 76 four-byte members */

static const GUID IID_IDirect3D9 =
    { 0x81BDCBCA, 0x64D4, 0x426d, { 0xAE, 0x8D, 0xAD, 0x01, 0x47, 0xF4, 0x27, 0x5C } };
static const GUID IID_IDirect3DDevice9 =
    { 0xD0223B96, 0xBF7A, 0x43fd, { 0x92, 0xBD, 0xA4, 0x3B, 0x0D, 0x82, 0xB9, 0xEB } };

/* ---- the adapter: display modes ---- */
static const UINT mode_sizes[][2] = {
    { 640, 480 }, { 800, 600 }, { 1024, 768 }, { 1280, 720 }, { 1280, 1024 }, { 1920, 1080 },
};
#define MODE_COUNT ((UINT)(sizeof(mode_sizes) / sizeof(mode_sizes[0])))
static const D3DDISPLAYMODE desktop_mode = { 1920, 1080, 60, D3DFMT_X8R8G8B8 };

static UINT mode_count(UINT adapter, D3DFORMAT format)
{
    if (adapter != 0) return 0;
    return (format == D3DFMT_X8R8G8B8 || format == D3DFMT_R5G6B5) ? MODE_COUNT : 0;
}

/* ---- caps: a shader-model-3 device (values as such hardware reports them) ---- */
static HRESULT fill_caps(UINT adapter, D3DDEVTYPE type, D3DCAPS9 *c)
{
    if (adapter != 0 || !c || type < D3DDEVTYPE_HAL || type > D3DDEVTYPE_NULLREF) return D3DERR_INVALIDCALL;
    memset(c, 0, sizeof(*c));
    c->DeviceType = type;
    c->AdapterOrdinal = adapter;
    c->Caps = 0x00020000;                       /* READ_SCANLINE */
    c->Caps2 = 0x60020000;                      /* FULLSCREENGAMMA, DYNAMICTEXTURES, CANAUTOGENMIPMAP */
    c->Caps3 = 0x000003A0;                      /* alpha flip/discard, sRGB present, copy to vid/sys mem */
    c->PresentationIntervals = 0x8000000F;      /* IMMEDIATE, ONE..FOUR */
    c->CursorCaps = 0x00000001;                 /* COLOR */
    c->DevCaps = 0x001BBEF0;                    /* HW T&L, rasterization, pure device, ... */
    c->PrimitiveMiscCaps = 0x001FCDF2;          /* cull modes, color write, blend op, separate alpha, MRT */
    c->RasterCaps = 0x0F722191;                 /* z test, fog, LOD bias, anisotropy, scissor, depth bias */
    c->ZCmpCaps = c->AlphaCmpCaps = 0x000000FF; /* all eight compare functions */
    c->SrcBlendCaps = c->DestBlendCaps = 0x00003FFF;
    c->ShadeCaps = 0x00084208;                  /* Gouraud color, specular, alpha, fog */
    c->TextureCaps = 0x0001EC05;                /* perspective, alpha, projected, cube, volume, mipmaps */
    c->TextureFilterCaps = c->CubeTextureFilterCaps = 0x07030700;  /* point/linear/aniso, mip point/linear */
    c->VolumeTextureFilterCaps = 0x03030300;
    c->TextureAddressCaps = c->VolumeTextureAddressCaps = 0x0000003F;  /* wrap..mirror once, independent UV */
    c->LineCaps = 0x0000001F;
    c->MaxTextureWidth = c->MaxTextureHeight = 8192;
    c->MaxVolumeExtent = 2048;
    c->MaxTextureRepeat = c->MaxTextureAspectRatio = 8192;
    c->MaxAnisotropy = 16;
    c->MaxVertexW = 1e10f;
    c->GuardBandLeft = c->GuardBandTop = -1e8f;
    c->GuardBandRight = c->GuardBandBottom = 1e8f;
    c->StencilCaps = 0x000001FF;                /* all stencil ops, two-sided */
    c->FVFCaps = 0x00100008;                    /* 8 texture coordinates, point size */
    c->TextureOpCaps = 0x03FFFFFF;
    c->MaxTextureBlendStages = c->MaxSimultaneousTextures = 8;
    c->VertexProcessingCaps = 0x0000017B;
    c->MaxActiveLights = 8;
    c->MaxUserClipPlanes = 6;
    c->MaxVertexBlendMatrices = 4;
    c->MaxVertexBlendMatrixIndex = 8;
    c->MaxPointSize = 8192.0f;
    c->MaxPrimitiveCount = c->MaxVertexIndex = 0x00FFFFFF;
    c->MaxStreams = 16;
    c->MaxStreamStride = 255;
    c->VertexShaderVersion = 0xFFFE0300;        /* vs_3_0 */
    c->MaxVertexShaderConst = 256;
    c->PixelShaderVersion = 0xFFFF0300;         /* ps_3_0 */
    c->PixelShader1xMaxValue = 65504.0f;
    c->DevCaps2 = 0x00000051;                   /* stream offset, stretch from textures, shared offsets */
    c->NumberOfAdaptersInGroup = 1;             /* master adapter 0, ordinal 0 in its group */
    c->DeclTypes = 0x000003FF;
    c->NumSimultaneousRTs = 4;
    c->StretchRectFilterCaps = 0x03000300;      /* min/mag point and linear */
    c->VS20Caps.Caps = 0x00000001;              /* predication */
    c->VS20Caps.DynamicFlowControlDepth = c->PS20Caps.DynamicFlowControlDepth = 24;
    c->VS20Caps.NumTemps = c->PS20Caps.NumTemps = 32;
    c->VS20Caps.StaticFlowControlDepth = c->PS20Caps.StaticFlowControlDepth = 4;
    c->PS20Caps.Caps = 0x0000001F;              /* swizzle, gradients, predication, no limits */
    c->PS20Caps.NumInstructionSlots = 512;
    c->VertexTextureFilterCaps = 0x01000100;    /* min/mag point */
    c->MaxVShaderInstructionsExecuted = c->MaxPShaderInstructionsExecuted = 65535;
    c->MaxVertexShader30InstructionSlots = c->MaxPixelShader30InstructionSlots = 4096;
    return S_OK;
}

/* ---- IDirect3D9 ---- */
static HRESULT d3d9_QueryInterface(void *self, const GUID *riid, void **ppv)
{
    if (!ppv) return E_POINTER;
    if (stub_guid_equal(riid, &IID_IUnknown) || stub_guid_equal(riid, &IID_IDirect3D9)) {
        stub_AddRef(self);
        *ppv = self;
        return S_OK;
    }
    *ppv = NULL;
    return E_NOINTERFACE;
}

static UINT d3d9_GetAdapterCount(void *self) { (void)self; return 1; }

static HRESULT d3d9_GetAdapterIdentifier(void *self, UINT Adapter, DWORD Flags, D3DADAPTER_IDENTIFIER9 *p)
{
    static const GUID id = { 0x5374616E, 0x642D, 0x696E, { 'D', '3', 'D', '9', 'A', 'd', 'p', '0' } };
    (void)self;
    if (Adapter != 0 || !p) return D3DERR_INVALIDCALL;
    memset(p, 0, sizeof(*p));
    strcpy(p->Driver, "standin_d3d9.dll");
    strcpy(p->Description, "Stand-in adapter");
    strcpy(p->DeviceName, "\\\\.\\DISPLAY1");
    p->DriverVersion = ((int64_t)9 << 48) | ((int64_t)18 << 32) | (13 << 16);    /* 9.18.13.0 */
    p->VendorId = 1;
    p->DeviceId = 1;
    p->DeviceIdentifier = id;
    p->WHQLLevel = (Flags & D3DENUM_WHQL_LEVEL) ? 1 : 0;
    return S_OK;
}

static UINT d3d9_GetAdapterModeCount(void *self, UINT Adapter, D3DFORMAT Format)
{
    (void)self;
    return mode_count(Adapter, Format);
}

static HRESULT d3d9_EnumAdapterModes(void *self, UINT Adapter, D3DFORMAT Format, UINT Mode, D3DDISPLAYMODE *p)
{
    (void)self;
    if (!p || Mode >= mode_count(Adapter, Format)) return D3DERR_INVALIDCALL;
    p->Width = mode_sizes[Mode][0];
    p->Height = mode_sizes[Mode][1];
    p->RefreshRate = 60;
    p->Format = Format;
    return S_OK;
}

static HRESULT d3d9_GetAdapterDisplayMode(void *self, UINT Adapter, D3DDISPLAYMODE *p)
{
    (void)self;
    if (Adapter != 0 || !p) return D3DERR_INVALIDCALL;
    *p = desktop_mode;
    return S_OK;
}

static HRESULT d3d9_CheckDeviceType(void *self, UINT Adapter, D3DDEVTYPE DevType, D3DFORMAT AdapterFormat,
                                    D3DFORMAT BackBufferFormat, BOOL bWindowed)
{
    (void)self; (void)bWindowed;
    if (Adapter != 0) return D3DERR_INVALIDCALL;
    if (DevType == D3DDEVTYPE_HAL && AdapterFormat == D3DFMT_X8R8G8B8 &&
        (BackBufferFormat == D3DFMT_X8R8G8B8 || BackBufferFormat == D3DFMT_A8R8G8B8))
        return S_OK;
    return D3DERR_NOTAVAILABLE;
}

static HRESULT d3d9_GetDeviceCaps(void *self, UINT Adapter, D3DDEVTYPE DeviceType, D3DCAPS9 *pCaps)
{
    (void)self;
    return fill_caps(Adapter, DeviceType, pCaps);
}

static void *d3d9_GetAdapterMonitor(void *self, UINT Adapter)
{
    static char monitor;             /* the stand-in monitor's HMONITOR */
    (void)self;
    return Adapter == 0 ? &monitor : NULL;
}

static HRESULT d3d9_CreateDevice(void *self, UINT Adapter, D3DDEVTYPE DeviceType, HWND hFocusWindow,
                                 DWORD BehaviorFlags, D3DPRESENT_PARAMETERS *pp, void **ppDevice);

static void *d3d9_vtbl[17] = {
    [0] = d3d9_QueryInterface, [1] = stub_AddRef, [2] = stub_Release,
    /* 3 RegisterSoftwareDevice */
    [4] = d3d9_GetAdapterCount, [5] = d3d9_GetAdapterIdentifier, [6] = d3d9_GetAdapterModeCount,
    [7] = d3d9_EnumAdapterModes, [8] = d3d9_GetAdapterDisplayMode, [9] = d3d9_CheckDeviceType,
    /* 10 CheckDeviceFormat, 11 CheckDeviceMultiSampleType, 12 CheckDepthStencilMatch,
       13 CheckDeviceFormatConversion */
    [14] = d3d9_GetDeviceCaps, [15] = d3d9_GetAdapterMonitor, [16] = d3d9_CreateDevice,
};

STUB_API void *Direct3DCreate9(UINT SDKVersion)
{
    if (SDKVersion != D3D_SDK_VERSION) return NULL;
    return stub_object_new(sizeof(StubObject), d3d9_vtbl, NULL);
}

/* ---- IDirect3DDevice9 ---- */
#define STAGES       8
#define TSS_TYPES    33              /* D3DTSS_COLOROP 1 .. D3DTSS_CONSTANT 32 */
#define SAMPLERS     21              /* 0..15 pixel, 256 D3DDMAPSAMPLER, 257..260 vertex */
#define SAMP_TYPES   14              /* D3DSAMP_ADDRESSU 1 .. D3DSAMP_DMAPOFFSET 13 */

typedef struct Device {
    StubObject base;
    void *d3d;                       /* IDirect3D9* that made it (AddRef'd) */
    D3DDEVICE_CREATION_PARAMETERS creation;
    D3DPRESENT_PARAMETERS present;
    int cursor_x, cursor_y;
    BOOL cursor_shown;
    DWORD tss[STAGES][TSS_TYPES];
    DWORD samp[SAMPLERS][SAMP_TYPES];
} Device;

static void *device_vtbl[119];       /* below */

static void device_destroy(StubObject *o) { stub_Release(((Device *)o)->d3d); }

static void device_defaults(Device *d)
{
    DWORD s;
    memset(d->tss, 0, sizeof(d->tss));
    for (s = 0; s < STAGES; s++) {
        DWORD *t = d->tss[s];
        t[1] = s == 0 ? 4 : 1;       /* COLOROP: MODULATE on stage 0, DISABLE after */
        t[2] = 2;                    /* COLORARG1: D3DTA_TEXTURE */
        t[3] = 1;                    /* COLORARG2: D3DTA_CURRENT */
        t[4] = s == 0 ? 2 : 1;       /* ALPHAOP: SELECTARG1 on stage 0, DISABLE after */
        t[5] = 2;                    /* ALPHAARG1: TEXTURE */
        t[6] = 1;                    /* ALPHAARG2: CURRENT */
        t[11] = s;                   /* TEXCOORDINDEX */
        t[26] = t[27] = t[28] = 1;   /* COLORARG0, ALPHAARG0, RESULTARG: CURRENT */
    }                                /* BUMPENVMAT*, BUMPENVL*, TEXTURETRANSFORMFLAGS, CONSTANT: 0 */
    memset(d->samp, 0, sizeof(d->samp));
    for (s = 0; s < SAMPLERS; s++) {
        DWORD *t = d->samp[s];
        t[1] = t[2] = t[3] = 1;      /* ADDRESSU/V/W: WRAP */
        t[5] = t[6] = 1;             /* MAGFILTER, MINFILTER: POINT */
        t[10] = 1;                   /* MAXANISOTROPY */
    }                                /* BORDERCOLOR, MIPFILTER NONE, LOD bias, ... : 0 */
}

/* Sampler number → row of the table, or -1. */
static int sampler_index(DWORD sampler)
{
    if (sampler < 16) return (int)sampler;
    if (sampler >= 256 && sampler <= 260) return (int)(sampler - 256 + 16);
    return -1;
}

static HRESULT d3d9_CreateDevice(void *self, UINT Adapter, D3DDEVTYPE DeviceType, HWND hFocusWindow,
                                 DWORD BehaviorFlags, D3DPRESENT_PARAMETERS *pp, void **ppDevice)
{
    DWORD vp = BehaviorFlags & (D3DCREATE_SOFTWARE_VERTEXPROCESSING | D3DCREATE_HARDWARE_VERTEXPROCESSING |
                                D3DCREATE_MIXED_VERTEXPROCESSING);
    Device *d;
    if (ppDevice) *ppDevice = NULL;
    if (Adapter != 0 || DeviceType < D3DDEVTYPE_HAL || DeviceType > D3DDEVTYPE_NULLREF || !pp || !ppDevice ||
        (vp != D3DCREATE_SOFTWARE_VERTEXPROCESSING && vp != D3DCREATE_HARDWARE_VERTEXPROCESSING &&
         vp != D3DCREATE_MIXED_VERTEXPROCESSING))
        return D3DERR_INVALIDCALL;
    /* The stand-in has no window: a windowed device without a size takes 640x480. As in D3D9,
     * the caller's parameters are updated with the values the device takes. */
    if (pp->Windowed) {
        if (pp->BackBufferWidth == 0) pp->BackBufferWidth = 640;
        if (pp->BackBufferHeight == 0) pp->BackBufferHeight = 480;
        if (pp->BackBufferFormat == D3DFMT_UNKNOWN) pp->BackBufferFormat = desktop_mode.Format;
    }
    if (pp->BackBufferCount == 0) pp->BackBufferCount = 1;
    if (!(d = stub_object_new(sizeof(Device), device_vtbl, device_destroy))) return E_OUTOFMEMORY;
    d->d3d = self;
    stub_AddRef(self);
    d->creation.AdapterOrdinal = Adapter;
    d->creation.DeviceType = DeviceType;
    d->creation.hFocusWindow = hFocusWindow;
    d->creation.BehaviorFlags = BehaviorFlags;
    d->present = *pp;
    device_defaults(d);
    *ppDevice = d;
    return S_OK;
}

static HRESULT dev_QueryInterface(void *self, const GUID *riid, void **ppv)
{
    if (!ppv) return E_POINTER;
    if (stub_guid_equal(riid, &IID_IUnknown) || stub_guid_equal(riid, &IID_IDirect3DDevice9)) {
        stub_AddRef(self);
        *ppv = self;
        return S_OK;
    }
    *ppv = NULL;
    return E_NOINTERFACE;
}

static HRESULT dev_TestCooperativeLevel(void *self) { (void)self; return S_OK; }
static UINT dev_GetAvailableTextureMem(void *self) { (void)self; return 256u << 20; }

static HRESULT dev_GetDirect3D(void *self, void **ppD3D9)
{
    Device *d = self;
    if (!ppD3D9) return D3DERR_INVALIDCALL;
    stub_AddRef(d->d3d);
    *ppD3D9 = d->d3d;
    return S_OK;
}

static HRESULT dev_GetDeviceCaps(void *self, D3DCAPS9 *pCaps)
{
    Device *d = self;
    return fill_caps(d->creation.AdapterOrdinal, d->creation.DeviceType, pCaps);
}

/* Windowed: the desktop's mode; full screen: the back buffer's size and format. */
static HRESULT dev_GetDisplayMode(void *self, UINT iSwapChain, D3DDISPLAYMODE *p)
{
    Device *d = self;
    if (iSwapChain != 0 || !p) return D3DERR_INVALIDCALL;
    *p = desktop_mode;
    if (!d->present.Windowed) {
        p->Width = d->present.BackBufferWidth;
        p->Height = d->present.BackBufferHeight;
        p->Format = d->present.BackBufferFormat;
        if (d->present.FullScreen_RefreshRateInHz) p->RefreshRate = d->present.FullScreen_RefreshRateInHz;
    }
    return S_OK;
}

static HRESULT dev_GetCreationParameters(void *self, D3DDEVICE_CREATION_PARAMETERS *p)
{
    if (!p) return D3DERR_INVALIDCALL;
    *p = ((Device *)self)->creation;
    return S_OK;
}

static HRESULT dev_SetCursorProperties(void *self, UINT XHotSpot, UINT YHotSpot, void *pCursorBitmap)
{
    (void)self; (void)XHotSpot; (void)YHotSpot; (void)pCursorBitmap;
    return S_OK;
}

static void dev_SetCursorPosition(void *self, int X, int Y, DWORD Flags)
{
    Device *d = self;
    (void)Flags;
    d->cursor_x = X;
    d->cursor_y = Y;
}

static BOOL dev_ShowCursor(void *self, BOOL bShow)
{
    Device *d = self;
    BOOL previous = d->cursor_shown;
    d->cursor_shown = bShow ? 1 : 0;
    return previous;
}

static UINT dev_GetNumberOfSwapChains(void *self) { (void)self; return 1; }

static DWORD *tss_slot(Device *d, DWORD Stage, int Type)
{
    return (Stage < STAGES && Type >= 1 && Type < TSS_TYPES) ? &d->tss[Stage][Type] : NULL;
}

static HRESULT dev_GetTextureStageState(void *self, DWORD Stage, int Type, DWORD *pValue)
{
    DWORD *v = tss_slot(self, Stage, Type);
    if (!v || !pValue) return D3DERR_INVALIDCALL;
    *pValue = *v;
    return S_OK;
}

static HRESULT dev_SetTextureStageState(void *self, DWORD Stage, int Type, DWORD Value)
{
    DWORD *v = tss_slot(self, Stage, Type);
    if (!v) return D3DERR_INVALIDCALL;
    *v = Value;
    return S_OK;
}

static DWORD *samp_slot(Device *d, DWORD Sampler, int Type)
{
    int i = sampler_index(Sampler);
    return (i >= 0 && Type >= 1 && Type < SAMP_TYPES) ? &d->samp[i][Type] : NULL;
}

static HRESULT dev_GetSamplerState(void *self, DWORD Sampler, int Type, DWORD *pValue)
{
    DWORD *v = samp_slot(self, Sampler, Type);
    if (!v || !pValue) return D3DERR_INVALIDCALL;
    *pValue = *v;
    return S_OK;
}

static HRESULT dev_SetSamplerState(void *self, DWORD Sampler, int Type, DWORD Value)
{
    DWORD *v = samp_slot(self, Sampler, Type);
    if (!v) return D3DERR_INVALIDCALL;
    *v = Value;
    return S_OK;
}

/* IDirect3DDevice9 has 119 slots (0 QueryInterface .. 118 CreateQuery). */
static void *device_vtbl[119] = {
    [0] = dev_QueryInterface, [1] = stub_AddRef, [2] = stub_Release,
    [3] = dev_TestCooperativeLevel, [4] = dev_GetAvailableTextureMem,
    /* 5 EvictManagedResources */
    [6] = dev_GetDirect3D, [7] = dev_GetDeviceCaps, [8] = dev_GetDisplayMode,
    [9] = dev_GetCreationParameters, [10] = dev_SetCursorProperties, [11] = dev_SetCursorPosition,
    [12] = dev_ShowCursor,
    /* 13 CreateAdditionalSwapChain, 14 GetSwapChain */
    [15] = dev_GetNumberOfSwapChains,
    /* 16 Reset .. 65 SetTexture */
    [66] = dev_GetTextureStageState, [67] = dev_SetTextureStageState,
    [68] = dev_GetSamplerState, [69] = dev_SetSamplerState,
    /* 70 ValidateDevice .. 118 CreateQuery */
};
