/*
 * d3d10.c - the stand-in for the Direct3D 10 device (d3d10.dll, and the D3DX10 device helpers).
 * Not Microsoft's code: written from the documented SDK layouts (d3d10.h, dxgi.h; 64-bit).
 * A plain stand-in device: resources live in host memory, the pipeline keeps what is bound,
 * nothing is drawn. The device also answers IDXGIDevice, resources answer IDXGIResource
 * (facets, see stub.h). Only the vtable slots the library calls are filled.
 */
#include "stub.h"

/* Interface IDs that only this file needs (d3d10.h). */
static const GUID IID_View = { 0xC902B03F, 0x60A7, 0x49BA, { 0x99, 0x36, 0x2A, 0x3A, 0xB3, 0x7A, 0x7E, 0x33 } };
static const GUID IID_SRV  = { 0x9B7E4C07, 0x342C, 0x4106, { 0xA1, 0x9F, 0x4F, 0x27, 0x04, 0xF6, 0x89, 0xF0 } };
static const GUID IID_VS   = { 0x9B7E4C0A, 0x342C, 0x4106, { 0xA1, 0x9F, 0x4F, 0x27, 0x04, 0xF6, 0x89, 0xF0 } };
static const GUID IID_GS   = { 0x6316BE88, 0x54CD, 0x4040, { 0xAB, 0x44, 0x20, 0x46, 0x1B, 0xC8, 0x1F, 0x68 } };
static const GUID IID_PS   = { 0x4968B601, 0x9D00, 0x4CDE, { 0x83, 0x46, 0x8E, 0x7F, 0x67, 0x58, 0x19, 0xB6 } };

/* ---- calls through the vtable of any COM object (bound objects may come from elsewhere) ---- */
typedef ULONG (*RefFn)(void *);
typedef HRESULT (*QIFn)(void *, const GUID *, void **);
static ULONG com_addref(void *p) { return ((RefFn)(*(void ***)p)[1])(p); }
static ULONG com_release(void *p) { return ((RefFn)(*(void ***)p)[2])(p); }
static HRESULT com_qi(void *p, const GUID *riid, void **ppv) { return ((QIFn)(*(void ***)p)[0])(p, riid, ppv); }

static void bind(void **slot, void *obj)          /* AddRef the new, Release the old */
{
    if (obj) com_addref(obj);
    if (*slot) com_release(*slot);
    *slot = obj;
}
static void *ref(void *obj) { if (obj) com_addref(obj); return obj; }

/* A facet (IDXGIDevice / IDXGIResource) answers QueryInterface through its outer object. */
static HRESULT facet_QueryInterface(void *f, const GUID *riid, void **ppv)
{
    return com_qi(((StubFacet *)f)->outer, riid, ppv);
}
#define OUTER(f) ((void *)((StubFacet *)(f))->outer)

/* ================================ the device ================================ */
enum { CB_SLOTS = 14, SRV_SLOTS = 128, SAMPLER_SLOTS = 16, VB_SLOTS = 16, SO_SLOTS = 4 };
enum { VS = 0, PS = 1, GS = 2 };

typedef struct Stage { void *shader; void *cb[CB_SLOTS]; void *srv[SRV_SLOTS]; void *smp[SAMPLER_SLOTS]; } Stage;

typedef struct Device {
    StubObject base;          /* ID3D10Device */
    StubFacet dxgi;           /* IDXGIDevice */
    void *adapter;            /* IDXGIAdapter*, AddRef'd */
    INT gpu_priority;
    Stage st[3];
    void *layout;
    void *vb[VB_SLOTS];
    UINT stride[VB_SLOTS], offset[VB_SLOTS];
    void *so[SO_SLOTS];
    UINT so_offset[SO_SLOTS];
} Device;

static void unbind_all(Device *d)
{
    int s, i;
    for (s = 0; s < 3; s++) {
        bind(&d->st[s].shader, NULL);
        for (i = 0; i < CB_SLOTS; i++) bind(&d->st[s].cb[i], NULL);
        for (i = 0; i < SRV_SLOTS; i++) bind(&d->st[s].srv[i], NULL);
        for (i = 0; i < SAMPLER_SLOTS; i++) bind(&d->st[s].smp[i], NULL);
    }
    bind(&d->layout, NULL);
    for (i = 0; i < VB_SLOTS; i++) { bind(&d->vb[i], NULL); d->stride[i] = d->offset[i] = 0; }
    for (i = 0; i < SO_SLOTS; i++) { bind(&d->so[i], NULL); d->so_offset[i] = 0; }
}

static void dev_destroy(StubObject *o)
{
    Device *d = (Device *)o;
    unbind_all(d);
    if (d->adapter) com_release(d->adapter);
}

static HRESULT dev_QueryInterface(void *self, const GUID *riid, void **ppv)
{
    Device *d = self;
    if (!ppv) return E_POINTER;
    if (stub_guid_equal(riid, &IID_IUnknown) || stub_guid_equal(riid, &IID_ID3D10Device)) *ppv = d;
    else if (stub_guid_equal(riid, &IID_IDXGIObject) || stub_guid_equal(riid, &IID_IDXGIDevice)) *ppv = &d->dxgi;
    else { *ppv = NULL; return E_NOINTERFACE; }
    stub_AddRef(d);
    return S_OK;
}

/* Set: a call past the last slot is ignored (as D3D10 does); a NULL array unbinds. */
static void set_slots(void **slots, UINT count, UINT start, UINT num, void *const *objs)
{
    UINT i;
    if (start > count || num > count - start) return;
    for (i = 0; i < num; i++) bind(&slots[start + i], objs ? objs[i] : NULL);
}
/* Get: AddRef'd; slots past the last give NULL. */
static void get_slots(void **slots, UINT count, UINT start, UINT num, void **out)
{
    UINT i;
    if (!out) return;
    for (i = 0; i < num; i++)
        out[i] = (size_t)start + i < count ? ref(slots[start + i]) : NULL;
}

#define STAGE_METHODS(P, I)                                                                                                   \
static void P##SetConstantBuffers(void *d, UINT s, UINT n, void *const *p) { set_slots(((Device *)d)->st[I].cb, CB_SLOTS, s, n, p); } \
static void P##SetShaderResources(void *d, UINT s, UINT n, void *const *p) { set_slots(((Device *)d)->st[I].srv, SRV_SLOTS, s, n, p); } \
static void P##SetSamplers(void *d, UINT s, UINT n, void *const *p) { set_slots(((Device *)d)->st[I].smp, SAMPLER_SLOTS, s, n, p); } \
static void P##GetConstantBuffers(void *d, UINT s, UINT n, void **p) { get_slots(((Device *)d)->st[I].cb, CB_SLOTS, s, n, p); } \
static void P##GetShaderResources(void *d, UINT s, UINT n, void **p) { get_slots(((Device *)d)->st[I].srv, SRV_SLOTS, s, n, p); } \
static void P##GetSamplers(void *d, UINT s, UINT n, void **p) { get_slots(((Device *)d)->st[I].smp, SAMPLER_SLOTS, s, n, p); } \
static void P##SetShader(void *d, void *sh) { bind(&((Device *)d)->st[I].shader, sh); }                                      \
static void P##GetShader(void *d, void **pp) { if (pp) *pp = ref(((Device *)d)->st[I].shader); }
STAGE_METHODS(VS, VS)
STAGE_METHODS(PS, PS)
STAGE_METHODS(GS, GS)

static void IASetInputLayout(void *d, void *layout) { bind(&((Device *)d)->layout, layout); }
static void IAGetInputLayout(void *d, void **pp) { if (pp) *pp = ref(((Device *)d)->layout); }

static void IASetVertexBuffers(void *self, UINT start, UINT num, void *const *bufs, const UINT *strides, const UINT *offsets)
{
    Device *d = self;
    UINT i;
    if (start > VB_SLOTS || num > VB_SLOTS - start) return;
    for (i = 0; i < num; i++) {
        bind(&d->vb[start + i], bufs ? bufs[i] : NULL);
        d->stride[start + i] = strides ? strides[i] : 0;
        d->offset[start + i] = offsets ? offsets[i] : 0;
    }
}
static void IAGetVertexBuffers(void *self, UINT start, UINT num, void **bufs, UINT *strides, UINT *offsets)
{
    Device *d = self;
    UINT i;
    for (i = 0; i < num; i++) {
        int in = (size_t)start + i < VB_SLOTS;
        if (bufs) bufs[i] = in ? ref(d->vb[start + i]) : NULL;
        if (strides) strides[i] = in ? d->stride[start + i] : 0;
        if (offsets) offsets[i] = in ? d->offset[start + i] : 0;
    }
}

/* SOSetTargets binds slots 0..num-1 and unbinds the others. */
static void SOSetTargets(void *self, UINT num, void *const *bufs, const UINT *offsets)
{
    Device *d = self;
    UINT i;
    if (num > SO_SLOTS) return;
    for (i = 0; i < SO_SLOTS; i++) {
        bind(&d->so[i], i < num && bufs ? bufs[i] : NULL);
        d->so_offset[i] = i < num && offsets ? offsets[i] : 0;
    }
}
static void SOGetTargets(void *self, UINT num, void **bufs, UINT *offsets)
{
    Device *d = self;
    UINT i;
    for (i = 0; i < num; i++) {
        if (bufs) bufs[i] = i < SO_SLOTS ? ref(d->so[i]) : NULL;
        if (offsets) offsets[i] = i < SO_SLOTS ? d->so_offset[i] : 0;
    }
}

static void dev_ClearState(void *self) { unbind_all(self); }
static void dev_Flush(void *self) { (void)self; }

/* ================================ resources ================================ */
static void *buf_vtbl[13], *tex1d_vtbl[13], *tex2d_vtbl[13], *tex3d_vtbl[13];
static void *resdxgi_vtbl[12];
static void *srv_vtbl[9];

#define RESOURCE_MISC_SHARED 0x2
#define MAP_FLAG_DO_NOT_WAIT 0x100000
#define RESOURCE_PRIORITY_NORMAL 0x78000000u

static void common_desc(StubResource *r, UINT *usage, UINT *bind_flags, UINT *cpu, UINT *misc)
{
    switch (r->dimension) {
#define CD(f) *usage = r->desc.f.Usage; *bind_flags = r->desc.f.BindFlags; *cpu = r->desc.f.CPUAccessFlags; *misc = r->desc.f.MiscFlags; break
    case D3D10_RESOURCE_DIMENSION_BUFFER: CD(buffer);
    case D3D10_RESOURCE_DIMENSION_TEXTURE1D: CD(tex1d);
    case D3D10_RESOURCE_DIMENSION_TEXTURE2D: CD(tex2d);
    default: CD(tex3d);
#undef CD
    }
}

/* Width/height/depth of mip 0, mip count, array size and bytes per element (buffers: bytes). */
static void shape(const StubResource *r, UINT *w, UINT *h, UINT *d, UINT *mips, UINT *arr, UINT *bpp)
{
    *h = *d = *mips = *arr = 1;
    switch (r->dimension) {
    case D3D10_RESOURCE_DIMENSION_BUFFER: *w = r->desc.buffer.ByteWidth; *bpp = 1; break;
    case D3D10_RESOURCE_DIMENSION_TEXTURE1D:
        *w = r->desc.tex1d.Width; *mips = r->desc.tex1d.MipLevels; *arr = r->desc.tex1d.ArraySize;
        *bpp = stub_format_bytes(r->desc.tex1d.Format); break;
    case D3D10_RESOURCE_DIMENSION_TEXTURE2D:
        *w = r->desc.tex2d.Width; *h = r->desc.tex2d.Height; *mips = r->desc.tex2d.MipLevels;
        *arr = r->desc.tex2d.ArraySize; *bpp = stub_format_bytes(r->desc.tex2d.Format); break;
    default:
        *w = r->desc.tex3d.Width; *h = r->desc.tex3d.Height; *d = r->desc.tex3d.Depth;
        *mips = r->desc.tex3d.MipLevels; *bpp = stub_format_bytes(r->desc.tex3d.Format); break;
    }
}

static UINT mip_size(UINT n, UINT mip) { n = mip < 32 ? n >> mip : 0; return n ? n : 1; }

UINT stub_subresource_count(StubResource *r)
{
    UINT w, h, d, mips, arr, bpp;
    if (!r) return 0;
    shape(r, &w, &h, &d, &mips, &arr, &bpp);
    return mips * arr;
}

/* Offset of subresource sub (sub == count gives the total size). */
static size_t sub_offset(const StubResource *r, UINT sub)
{
    UINT w, h, d, mips, arr, bpp, s, m;
    size_t off = 0;
    shape(r, &w, &h, &d, &mips, &arr, &bpp);
    for (s = 0; s < sub; s++) {
        m = s % mips;
        off += (size_t)mip_size(w, m) * bpp * mip_size(h, m) * mip_size(d, m);
    }
    return off;
}

BYTE *stub_subresource(StubResource *r, UINT sub, UINT *width, UINT *height, UINT *depth,
                       UINT *rowPitch, UINT *depthPitch)
{
    UINT w, h, d, mips, arr, bpp, m;
    if (!r) return NULL;
    shape(r, &w, &h, &d, &mips, &arr, &bpp);
    if (sub >= mips * arr) return NULL;
    m = sub % mips;
    if (width) *width = mip_size(w, m);
    if (height) *height = mip_size(h, m);
    if (depth) *depth = mip_size(d, m);
    if (rowPitch) *rowPitch = mip_size(w, m) * bpp;
    if (depthPitch) *depthPitch = mip_size(w, m) * bpp * mip_size(h, m);
    return r->data + sub_offset(r, sub);
}

static void copy_rows(BYTE *dst, size_t drp, size_t ddp, const BYTE *src, size_t srp, size_t sdp,
                      size_t rowbytes, UINT rows, UINT slices)
{
    UINT y, z;
    for (z = 0; z < slices; z++)
        for (y = 0; y < rows; y++)
            memcpy(dst + z * ddp + y * drp, src + z * sdp + y * srp, rowbytes);
}

static void res_destroy(StubObject *o)
{
    StubResource *r = (StubResource *)o;
    free(r->data);
    if (r->device) com_release(r->device);
}

HRESULT stub_resource_create(void *device, D3D10_RESOURCE_DIMENSION dim, const void *desc,
                             const D3D10_SUBRESOURCE_DATA *initial, StubResource **out)
{
    StubResource t, *r;
    UINT w, h, d, mips, arr, bpp, usage, bindf, cpu, misc, asked = 1, full = 1, limit = 8192, s, n;
    UINT *pmips = NULL;
    void **vtbl;
    if (out) *out = NULL;
    if (!desc || !out) return E_INVALIDARG;
    memset(&t, 0, sizeof t);
    t.dimension = dim;
    switch (dim) {
    case D3D10_RESOURCE_DIMENSION_BUFFER: t.desc.buffer = *(const D3D10_BUFFER_DESC *)desc; vtbl = buf_vtbl; break;
    case D3D10_RESOURCE_DIMENSION_TEXTURE1D: t.desc.tex1d = *(const D3D10_TEXTURE1D_DESC *)desc; vtbl = tex1d_vtbl; pmips = &t.desc.tex1d.MipLevels; break;
    case D3D10_RESOURCE_DIMENSION_TEXTURE2D: t.desc.tex2d = *(const D3D10_TEXTURE2D_DESC *)desc; vtbl = tex2d_vtbl; pmips = &t.desc.tex2d.MipLevels; break;
    case D3D10_RESOURCE_DIMENSION_TEXTURE3D: t.desc.tex3d = *(const D3D10_TEXTURE3D_DESC *)desc; vtbl = tex3d_vtbl; pmips = &t.desc.tex3d.MipLevels; limit = 2048; break;
    default: return E_INVALIDARG;
    }
    common_desc(&t, &usage, &bindf, &cpu, &misc);
    if (usage > D3D10_USAGE_STAGING || (usage == D3D10_USAGE_IMMUTABLE && !initial)) return E_INVALIDARG;
    if (pmips) { asked = *pmips; *pmips = 1; }
    shape(&t, &w, &h, &d, &mips, &arr, &bpp);
    if (!w || !h || !d || !arr || !bpp) return E_INVALIDARG;
    if (pmips) {                                   /* MipLevels 0: the full chain */
        if (w > limit || h > limit || d > limit || arr > 512) return E_INVALIDARG;
        for (n = w > h ? w : h, n = n > d ? n : d; n > 1; n >>= 1) full++;
        if (asked > full) return E_INVALIDARG;
        *pmips = asked ? asked : full;
    }
    r = stub_object_new(sizeof(StubResource), vtbl, res_destroy);
    if (!r) return E_OUTOFMEMORY;
    t.base = r->base;
    *r = t;
    r->dxgi.vtbl = resdxgi_vtbl;
    r->dxgi.outer = &r->base;
    r->eviction_priority = RESOURCE_PRIORITY_NORMAL;
    r->device = ref(device);
    n = stub_subresource_count(r);
    r->size = sub_offset(r, n);
    r->data = calloc(1, r->size);
    if (!r->data) { stub_Release(r); return E_OUTOFMEMORY; }
    for (s = 0; initial && s < n; s++) {
        UINT rp, dp;
        BYTE *p = stub_subresource(r, s, &w, &h, &d, &rp, &dp);
        size_t srp = initial[s].SysMemPitch ? initial[s].SysMemPitch : rp;
        size_t sdp = initial[s].SysMemSlicePitch ? initial[s].SysMemSlicePitch : srp * h;
        if (!initial[s].pSysMem) { stub_Release(r); return E_INVALIDARG; }
        if (dim == D3D10_RESOURCE_DIMENSION_BUFFER) memcpy(p, initial[s].pSysMem, rp);
        else copy_rows(p, rp, dp, initial[s].pSysMem, srp, sdp, rp, h, d);
    }
    *out = r;
    return S_OK;
}

static StubResource *srv_resource(void *view);

StubResource *stub_resource_of(void *p)
{
    void **v;
    if (!p) return NULL;
    v = *(void ***)p;
    if (v == buf_vtbl || v == tex1d_vtbl || v == tex2d_vtbl || v == tex3d_vtbl) return p;
    if (v == resdxgi_vtbl) return OUTER(p);
    if (v == srv_vtbl) return srv_resource(p);
    return NULL;
}

static HRESULT res_QueryInterface(void *self, const GUID *riid, void **ppv)
{
    StubResource *r = self;
    const GUID *own = r->dimension == D3D10_RESOURCE_DIMENSION_BUFFER ? &IID_ID3D10Buffer
                    : r->dimension == D3D10_RESOURCE_DIMENSION_TEXTURE1D ? &IID_ID3D10Texture1D
                    : r->dimension == D3D10_RESOURCE_DIMENSION_TEXTURE2D ? &IID_ID3D10Texture2D : &IID_ID3D10Texture3D;
    if (!ppv) return E_POINTER;
    if (stub_guid_equal(riid, &IID_IUnknown) || stub_guid_equal(riid, &IID_ID3D10DeviceChild)
        || stub_guid_equal(riid, &IID_ID3D10Resource) || stub_guid_equal(riid, own)) *ppv = r;
    else if (stub_guid_equal(riid, &IID_IDXGIObject) || stub_guid_equal(riid, &IID_IDXGIDeviceSubObject)
             || stub_guid_equal(riid, &IID_IDXGIResource)) *ppv = &r->dxgi;
    else { *ppv = NULL; return E_NOINTERFACE; }
    stub_AddRef(r);
    return S_OK;
}

static void res_GetDevice(void *self, void **pp) { if (pp) *pp = ref(((StubResource *)self)->device); }
static void res_GetType(void *self, D3D10_RESOURCE_DIMENSION *p) { if (p) *p = ((StubResource *)self)->dimension; }
static void res_SetEvictionPriority(void *self, UINT p) { ((StubResource *)self)->eviction_priority = p; }
static UINT res_GetEvictionPriority(void *self) { return ((StubResource *)self)->eviction_priority; }

/* The documented D3D10 map rules. */
static HRESULT map_check(StubResource *r, UINT type, UINT flags)
{
    UINT usage, bindf, cpu, misc, need;
    common_desc(r, &usage, &bindf, &cpu, &misc);
    if (flags & ~MAP_FLAG_DO_NOT_WAIT) return E_INVALIDARG;
    if (usage == D3D10_USAGE_DYNAMIC)
        return (type == D3D10_MAP_WRITE_DISCARD || type == D3D10_MAP_WRITE_NO_OVERWRITE) && (cpu & D3D10_CPU_ACCESS_WRITE) ? S_OK : E_INVALIDARG;
    if (usage != D3D10_USAGE_STAGING) return E_INVALIDARG;
    need = type == D3D10_MAP_READ ? D3D10_CPU_ACCESS_READ : type == D3D10_MAP_WRITE ? D3D10_CPU_ACCESS_WRITE
         : type == D3D10_MAP_READ_WRITE ? D3D10_CPU_ACCESS_READ | D3D10_CPU_ACCESS_WRITE : 0;
    return need && (cpu & need) == need ? S_OK : E_INVALIDARG;
}

static BYTE *map_sub(StubResource *r, UINT sub, UINT type, UINT flags, HRESULT *hr, UINT *rp, UINT *dp)
{
    BYTE *p = stub_subresource(r, sub, NULL, NULL, NULL, rp, dp);
    *hr = p ? map_check(r, type, flags) : E_INVALIDARG;
    if (*hr != S_OK) return NULL;
    r->mapped++;
    return p;
}
static void res_Unmap(void *self) { StubResource *r = self; if (r->mapped > 0) r->mapped--; }
static void tex_Unmap(void *self, UINT sub) { (void)sub; res_Unmap(self); }

static HRESULT tex1d_Map(void *self, UINT sub, UINT type, UINT flags, void **pp)
{ HRESULT hr = E_INVALIDARG; if (pp) *pp = map_sub(self, sub, type, flags, &hr, NULL, NULL); return hr; }
static HRESULT buf_Map(void *self, UINT type, UINT flags, void **pp) { return tex1d_Map(self, 0, type, flags, pp); }
static HRESULT tex2d_Map(void *self, UINT sub, UINT type, UINT flags, D3D10_MAPPED_TEXTURE2D *m)
{ HRESULT hr = E_INVALIDARG; if (m) m->pData = map_sub(self, sub, type, flags, &hr, &m->RowPitch, NULL); return hr; }
static HRESULT tex3d_Map(void *self, UINT sub, UINT type, UINT flags, D3D10_MAPPED_TEXTURE3D *m)
{ HRESULT hr = E_INVALIDARG; if (m) m->pData = map_sub(self, sub, type, flags, &hr, &m->RowPitch, &m->DepthPitch); return hr; }
static void buf_GetDesc(void *self, D3D10_BUFFER_DESC *p) { if (p) *p = ((StubResource *)self)->desc.buffer; }
static void tex1d_GetDesc(void *self, D3D10_TEXTURE1D_DESC *p) { if (p) *p = ((StubResource *)self)->desc.tex1d; }
static void tex2d_GetDesc(void *self, D3D10_TEXTURE2D_DESC *p) { if (p) *p = ((StubResource *)self)->desc.tex2d; }
static void tex3d_GetDesc(void *self, D3D10_TEXTURE3D_DESC *p) { if (p) *p = ((StubResource *)self)->desc.tex3d; }

/* IDXGIResource facet */
static HRESULT resdxgi_GetDevice(void *f, const GUID *riid, void **ppv)
{
    StubResource *r = OUTER(f);
    if (!ppv) return E_POINTER;
    if (!r->device) { *ppv = NULL; return E_FAIL; }
    return com_qi(r->device, riid, ppv);
}
static HRESULT resdxgi_GetSharedHandle(void *f, HANDLE *p)
{
    StubResource *r = OUTER(f);
    UINT usage, bindf, cpu, misc;
    if (!p) return E_INVALIDARG;
    common_desc(r, &usage, &bindf, &cpu, &misc);
    *p = (misc & RESOURCE_MISC_SHARED) ? (HANDLE)r : NULL;
    return S_OK;
}
static HRESULT resdxgi_GetUsage(void *f, UINT *p)
{
    UINT usage, bindf, cpu, misc;
    if (!p) return E_INVALIDARG;
    common_desc(OUTER(f), &usage, &bindf, &cpu, &misc);
    *p = ((bindf & 0x8) ? 0x10 : 0) | ((bindf & 0x20) ? 0x20 : 0) | ((misc & RESOURCE_MISC_SHARED) ? 0x80 : 0);
    return S_OK;
}
static HRESULT resdxgi_SetEvictionPriority(void *f, UINT p) { res_SetEvictionPriority(OUTER(f), p); return S_OK; }
static HRESULT resdxgi_GetEvictionPriority(void *f, UINT *p)
{ if (!p) return E_INVALIDARG; *p = res_GetEvictionPriority(OUTER(f)); return S_OK; }

#define RESOURCE_SLOTS(Map, Unmap, GetDesc) \
    [0] = res_QueryInterface, [1] = stub_AddRef, [2] = stub_Release, [3] = res_GetDevice, [7] = res_GetType, \
    [8] = res_SetEvictionPriority, [9] = res_GetEvictionPriority, [10] = Map, [11] = Unmap, [12] = GetDesc
static void *buf_vtbl[13] = { RESOURCE_SLOTS(buf_Map, res_Unmap, buf_GetDesc) };
static void *tex1d_vtbl[13] = { RESOURCE_SLOTS(tex1d_Map, tex_Unmap, tex1d_GetDesc) };
static void *tex2d_vtbl[13] = { RESOURCE_SLOTS(tex2d_Map, tex_Unmap, tex2d_GetDesc) };
static void *tex3d_vtbl[13] = { RESOURCE_SLOTS(tex3d_Map, tex_Unmap, tex3d_GetDesc) };
static void *resdxgi_vtbl[12] = {
    [0] = facet_QueryInterface, [1] = stub_facet_AddRef, [2] = stub_facet_Release,
    [6] = resdxgi_GetDevice /* GetParent: the device */, [7] = resdxgi_GetDevice,
    [8] = resdxgi_GetSharedHandle, [9] = resdxgi_GetUsage,
    [10] = resdxgi_SetEvictionPriority, [11] = resdxgi_GetEvictionPriority,
};

/* ============== device children: shader-resource views, shaders ============== */
typedef struct Child {
    StubObject base;
    void *device;             /* AddRef'd */
    StubResource *res;        /* the view's resource (AddRef'd) */
    const GUID *iid;
    UINT so_stride, so_entries;
} Child;

static void child_destroy(StubObject *o)
{
    Child *c = (Child *)o;
    if (c->res) stub_Release(c->res);
    if (c->device) com_release(c->device);
}
static HRESULT child_QueryInterface(void *self, const GUID *riid, void **ppv)
{
    Child *c = self;
    if (!ppv) return E_POINTER;
    if (stub_guid_equal(riid, &IID_IUnknown) || stub_guid_equal(riid, &IID_ID3D10DeviceChild)
        || stub_guid_equal(riid, c->iid) || (c->res && stub_guid_equal(riid, &IID_View))) {
        stub_AddRef(c);
        *ppv = c;
        return S_OK;
    }
    *ppv = NULL;
    return E_NOINTERFACE;
}
static void child_GetDevice(void *self, void **pp) { if (pp) *pp = ref(((Child *)self)->device); }
static void srv_GetResource(void *self, void **pp) { if (pp) *pp = ref(((Child *)self)->res); }
static StubResource *srv_resource(void *view) { return ((Child *)view)->res; }

static void *srv_vtbl[9] = { [0] = child_QueryInterface, [1] = stub_AddRef, [2] = stub_Release,
                             [3] = child_GetDevice, [7] = srv_GetResource };
static void *shader_vtbl[7] = { [0] = child_QueryInterface, [1] = stub_AddRef, [2] = stub_Release,
                                [3] = child_GetDevice };

static Child *child_new(void *device, void **vtbl, const GUID *iid)
{
    Child *c = stub_object_new(sizeof(Child), vtbl, child_destroy);
    if (!c) return NULL;
    c->device = ref(device);
    c->iid = iid;
    return c;
}

HRESULT stub_srv_create(void *device, StubResource *r, void **ppView)
{
    Child *c;
    if (ppView) *ppView = NULL;
    if (!r || !ppView) return E_INVALIDARG;
    if (!(c = child_new(device ? device : r->device, srv_vtbl, &IID_SRV))) return E_OUTOFMEMORY;
    c->res = ref(r);
    *ppView = c;
    return S_OK;
}

/* ============================ device: creation ============================ */
/* Create* with a NULL out pointer only validate (S_FALSE), as D3D10 does. */
static HRESULT hand_out(HRESULT hr, void *obj, void **pp)
{
    if (hr != S_OK) return hr;
    if (pp) { *pp = obj; return S_OK; }
    com_release(obj);
    return S_FALSE;
}
static HRESULT create_resource(void *dev, D3D10_RESOURCE_DIMENSION dim, const void *desc, const D3D10_SUBRESOURCE_DATA *init, void **pp)
{
    StubResource *r = NULL;
    HRESULT hr = stub_resource_create(dev, dim, desc, init, &r);
    if (pp) *pp = NULL;
    return hand_out(hr, r, pp);
}
static HRESULT dev_CreateBuffer(void *d, const void *desc, const D3D10_SUBRESOURCE_DATA *init, void **pp)
{ return create_resource(d, D3D10_RESOURCE_DIMENSION_BUFFER, desc, init, pp); }
static HRESULT dev_CreateTexture1D(void *d, const void *desc, const D3D10_SUBRESOURCE_DATA *init, void **pp)
{ return create_resource(d, D3D10_RESOURCE_DIMENSION_TEXTURE1D, desc, init, pp); }
static HRESULT dev_CreateTexture2D(void *d, const void *desc, const D3D10_SUBRESOURCE_DATA *init, void **pp)
{ return create_resource(d, D3D10_RESOURCE_DIMENSION_TEXTURE2D, desc, init, pp); }
static HRESULT dev_CreateTexture3D(void *d, const void *desc, const D3D10_SUBRESOURCE_DATA *init, void **pp)
{ return create_resource(d, D3D10_RESOURCE_DIMENSION_TEXTURE3D, desc, init, pp); }

static HRESULT dev_CreateShaderResourceView(void *d, void *res, const void *desc, void **pp)
{
    void *v = NULL;
    HRESULT hr = stub_srv_create(d, stub_resource_of(res), &v);
    (void)desc;
    if (pp) *pp = NULL;
    return hand_out(hr, v, pp);
}

/* Stand-in bytecode whose profile starts with prefix ("vs_", "gs_", "ps_"). */
static HRESULT create_shader(void *d, const void *code, size_t len, const char *prefix, const GUID *iid,
                             UINT stride, UINT entries, void **pp)
{
    const StubShaderHeader *h = stub_shader_header(code, len);
    Child *c;
    if (pp) *pp = NULL;
    if (!h || strncmp(h->profile, prefix, 3) != 0) return E_INVALIDARG;
    if (!(c = child_new(d, shader_vtbl, iid))) return E_OUTOFMEMORY;
    c->so_stride = stride;
    c->so_entries = entries;
    return hand_out(S_OK, c, pp);
}
static HRESULT dev_CreateVertexShader(void *d, const void *code, size_t len, void **pp)
{ return create_shader(d, code, len, "vs_", &IID_VS, 0, 0, pp); }
static HRESULT dev_CreateGeometryShader(void *d, const void *code, size_t len, void **pp)
{ return create_shader(d, code, len, "gs_", &IID_GS, 0, 0, pp); }
static HRESULT dev_CreatePixelShader(void *d, const void *code, size_t len, void **pp)
{ return create_shader(d, code, len, "ps_", &IID_PS, 0, 0, pp); }

typedef struct SO_DECLARATION_ENTRY {
    const char *SemanticName;
    UINT SemanticIndex;
    BYTE StartComponent, ComponentCount, OutputSlot;
} SO_DECLARATION_ENTRY;

static HRESULT dev_CreateGeometryShaderWithStreamOutput(void *d, const void *code, size_t len,
    const SO_DECLARATION_ENTRY *decl, UINT num, UINT stride, void **pp)
{
    UINT i, sum = 0;
    if (pp) *pp = NULL;
    if (!decl || num < 1 || num > 64) return E_INVALIDARG;
    for (i = 0; i < num; i++) {
        const SO_DECLARATION_ENTRY *e = &decl[i];
        if (!e->SemanticName || e->ComponentCount < 1 || e->ComponentCount > 4
            || e->StartComponent + e->ComponentCount > 4 || e->OutputSlot >= SO_SLOTS) return E_INVALIDARG;
        sum += e->ComponentCount * 4u;
    }
    return create_shader(d, code, len, "gs_", &IID_GS, stride ? stride : sum, num, pp);
}

/* =========================== device: copies =========================== */
static void dev_CopyResource(void *self, void *dst, void *src)
{
    StubResource *a = stub_resource_of(dst), *b = stub_resource_of(src);
    UINT s1[6], s2[6], usage, bindf, cpu, misc;
    (void)self;
    if (!a || !b || a == b || a->dimension != b->dimension || a->size != b->size) return;
    shape(a, &s1[0], &s1[1], &s1[2], &s1[3], &s1[4], &s1[5]);
    shape(b, &s2[0], &s2[1], &s2[2], &s2[3], &s2[4], &s2[5]);
    common_desc(a, &usage, &bindf, &cpu, &misc);
    if (memcmp(s1, s2, sizeof s1) != 0 || usage == D3D10_USAGE_IMMUTABLE) return;
    memcpy(a->data, b->data, a->size);
}

static void dev_UpdateSubresource(void *self, void *dst, UINT sub, const D3D10_BOX *box,
                                  const void *src, UINT srcRowPitch, UINT srcDepthPitch)
{
    StubResource *r = stub_resource_of(dst);
    UINT w, h, d, rp, dp, bpp, usage, bindf, cpu, misc;
    D3D10_BOX b;
    BYTE *p;
    size_t rowbytes, srp;
    (void)self;
    if (!r || !src || !(p = stub_subresource(r, sub, &w, &h, &d, &rp, &dp))) return;
    common_desc(r, &usage, &bindf, &cpu, &misc);
    if (usage == D3D10_USAGE_IMMUTABLE) return;
    bpp = rp / w;
    b.left = 0; b.top = 0; b.front = 0; b.right = w; b.bottom = h; b.back = d;
    if (box) b = *box;
    if (r->dimension == D3D10_RESOURCE_DIMENSION_BUFFER) { b.top = b.front = 0; b.bottom = b.back = 1; }
    if (b.left >= b.right || b.top >= b.bottom || b.front >= b.back) return;     /* empty: nothing */
    if (b.right > w || b.bottom > h || b.back > d) return;
    rowbytes = (size_t)(b.right - b.left) * bpp;
    srp = srcRowPitch ? srcRowPitch : rowbytes;
    copy_rows(p + (size_t)b.front * dp + (size_t)b.top * rp + (size_t)b.left * bpp, rp, dp, src, srp,
              srcDepthPitch ? srcDepthPitch : srp * (b.bottom - b.top), rowbytes, b.bottom - b.top, b.back - b.front);
}

/* ======================= device: capability tables ======================= */
enum {
    BUF = 0x1, VB = 0x2, IB = 0x4, SO = 0x8, T1 = 0x10, T2 = 0x20, T3 = 0x40, CUBE = 0x80,
    LOAD = 0x100, SAMPLE = 0x200, MIP = 0x1000, AUTOGEN = 0x2000, RT = 0x4000, BLEND = 0x8000,
    DS = 0x10000, LOCK = 0x20000, RESOLVE = 0x40000, DISPLAY = 0x80000, MSRT = 0x200000, MSLOAD = 0x400000,
    TEX = T1 | T2 | T3 | CUBE,
    NORM = BUF | VB | TEX | LOAD | SAMPLE | MIP | AUTOGEN | RT | BLEND | LOCK | RESOLVE | MSRT | MSLOAD,  /* float/unorm/snorm */
    INTG = BUF | VB | TEX | LOAD | MIP | RT | LOCK | MSRT | MSLOAD,                                   /* uint/sint */
    TEXN = NORM & ~(BUF | VB),                                    /* normalized, textures only */
    DEPTH = T1 | T2 | CUBE | MIP | DS | MSRT,
    DREAD = T1 | T2 | CUBE | LOAD | MIP | MSLOAD,                 /* depth formats read through a view */
    BC = T2 | T3 | CUBE | LOAD | SAMPLE | MIP | LOCK,
};
static const UINT format_support[89] = {
    0,                                                  /* 0 UNKNOWN */
    0, NORM | SO, INTG | SO, INTG | SO,                 /* 1-4 R32G32B32A32 typeless/float/uint/sint */
    0, BUF | VB | SO | TEX | LOAD | SAMPLE | MIP | LOCK,  /* 5-6 R32G32B32 typeless/float */
    BUF | VB | SO | TEX | LOAD | MIP | LOCK, BUF | VB | SO | TEX | LOAD | MIP | LOCK,  /* 7-8 uint/sint */
    0, NORM | DISPLAY, NORM, INTG, NORM, INTG,           /* 9-14 R16G16B16A16 */
    0, NORM | SO, INTG | SO, INTG | SO,                 /* 15-18 R32G32 */
    0, DEPTH, DREAD | SAMPLE, DREAD,                    /* 19-22 R32G8X24 family */
    0, NORM | DISPLAY, INTG, NORM,                      /* 23-26 R10G10B10A2, R11G11B10_FLOAT */
    0, NORM | DISPLAY, TEXN | DISPLAY, INTG, NORM, INTG, /* 27-32 R8G8B8A8 */
    0, NORM, NORM, INTG, NORM, INTG,                    /* 33-38 R16G16 */
    0, DEPTH, NORM | SO, INTG | SO | IB, INTG | SO,     /* 39-43 R32 */
    0, DEPTH, DREAD | SAMPLE, DREAD,                    /* 44-47 R24G8 family */
    0, NORM, INTG, NORM, INTG,                          /* 48-52 R8G8 */
    0, NORM, DEPTH, NORM, INTG | IB, NORM, INTG,        /* 53-59 R16 */
    0, NORM, INTG, NORM, INTG,                          /* 60-64 R8 */
    NORM & ~VB,                                         /* 65 A8_UNORM */
    T1 | T2 | LOAD | SAMPLE | MIP,                      /* 66 R1_UNORM */
    TEX | LOAD | SAMPLE | MIP | LOCK,                   /* 67 R9G9B9E5_SHAREDEXP */
    T2 | LOAD | SAMPLE | MIP | LOCK, T2 | LOAD | SAMPLE | MIP | LOCK,  /* 68-69 R8G8_B8G8, G8R8_G8B8 */
    0, BC, BC, 0, BC, BC, 0, BC, BC,                    /* 70-78 BC1-BC3 */
    0, BC, BC, 0, BC, BC,                               /* 79-84 BC4-BC5 */
    0, 0,                                               /* 85-86 B5G6R5, B5G5R5A1: not in Direct3D 10 */
    TEXN | DISPLAY, TEXN,                               /* 87-88 B8G8R8A8, B8G8R8X8 */
};

static HRESULT dev_CheckFormatSupport(void *self, DXGI_FORMAT f, UINT *p)
{ (void)self; if (!p) return E_INVALIDARG; *p = f >= 0 && f < 89 ? format_support[f] : 0; return *p ? S_OK : E_FAIL; }
static HRESULT dev_CheckMultisampleQualityLevels(void *self, DXGI_FORMAT f, UINT count, UINT *p)
{
    (void)self;
    if (!p) return E_INVALIDARG;
    *p = f >= 0 && f < 89 && (format_support[f] & MSRT) && (count == 1 || count == 2 || count == 4 || count == 8) ? count : 0;
    return S_OK;
}
typedef struct COUNTER_INFO { INT LastDeviceDependentCounter; UINT NumSimultaneousCounters; BYTE NumDetectableParallelUnits; } COUNTER_INFO;
static void dev_CheckCounterInfo(void *self, COUNTER_INFO *p)
{
    (void)self;
    if (!p) return;
    p->LastDeviceDependentCounter = 0x40000002;     /* D3D10_COUNTER_DEVICE_DEPENDENT_0 + 2: three counters */
    p->NumSimultaneousCounters = 4;
    p->NumDetectableParallelUnits = 1;
}

/* ============================ IDXGIDevice facet ============================ */
static HRESULT devdxgi_GetParent(void *f, const GUID *riid, void **ppv)
{ return ppv ? com_qi(((Device *)OUTER(f))->adapter, riid, ppv) : E_POINTER; }
static HRESULT devdxgi_GetAdapter(void *f, void **pp)
{ if (!pp) return E_INVALIDARG; *pp = ref(((Device *)OUTER(f))->adapter); return S_OK; }
static HRESULT devdxgi_QueryResourceResidency(void *f, void *const *res, INT *status, UINT n)
{
    UINT i;
    (void)f;
    if (!res || !status) return E_INVALIDARG;
    for (i = 0; i < n; i++) if (!res[i]) return E_INVALIDARG;
    for (i = 0; i < n; i++) status[i] = 1;         /* DXGI_RESIDENCY_FULLY_RESIDENT */
    return S_OK;
}
static HRESULT devdxgi_SetGPUThreadPriority(void *f, INT p)
{
    if (p < -7 || p > 7) return E_INVALIDARG;
    ((Device *)OUTER(f))->gpu_priority = p;
    return S_OK;
}
static HRESULT devdxgi_GetGPUThreadPriority(void *f, INT *p)
{ if (!p) return E_INVALIDARG; *p = ((Device *)OUTER(f))->gpu_priority; return S_OK; }

/* ================================ vtables ================================ */
static void *dev_vtbl[98] = {
    [0] = dev_QueryInterface, [1] = stub_AddRef, [2] = stub_Release,
    [3] = VSSetConstantBuffers, [4] = PSSetShaderResources, [5] = PSSetShader, [6] = PSSetSamplers,
    [7] = VSSetShader, [10] = PSSetConstantBuffers, [11] = IASetInputLayout, [12] = IASetVertexBuffers,
    [16] = GSSetConstantBuffers, [17] = GSSetShader, [19] = VSSetShaderResources, [20] = VSSetSamplers,
    [22] = GSSetShaderResources, [23] = GSSetSamplers, [27] = SOSetTargets,
    [33] = dev_CopyResource, [34] = dev_UpdateSubresource,
    [39] = VSGetConstantBuffers, [40] = PSGetShaderResources, [41] = PSGetShader, [42] = PSGetSamplers,
    [43] = VSGetShader, [44] = PSGetConstantBuffers, [45] = IAGetInputLayout, [46] = IAGetVertexBuffers,
    [48] = GSGetConstantBuffers, [49] = GSGetShader, [51] = VSGetShaderResources, [52] = VSGetSamplers,
    [54] = GSGetShaderResources, [55] = GSGetSamplers, [59] = SOGetTargets,
    [69] = dev_ClearState, [70] = dev_Flush,
    [71] = dev_CreateBuffer, [72] = dev_CreateTexture1D, [73] = dev_CreateTexture2D, [74] = dev_CreateTexture3D,
    [75] = dev_CreateShaderResourceView, [79] = dev_CreateVertexShader, [80] = dev_CreateGeometryShader,
    [81] = dev_CreateGeometryShaderWithStreamOutput, [82] = dev_CreatePixelShader,
    [90] = dev_CheckFormatSupport, [91] = dev_CheckMultisampleQualityLevels, [92] = dev_CheckCounterInfo,
};
static void *devdxgi_vtbl[12] = {
    [0] = facet_QueryInterface, [1] = stub_facet_AddRef, [2] = stub_facet_Release,
    [6] = devdxgi_GetParent, [7] = devdxgi_GetAdapter, [9] = devdxgi_QueryResourceResidency,
    [10] = devdxgi_SetGPUThreadPriority, [11] = devdxgi_GetGPUThreadPriority,
};

/* ================================ exports ================================ */
STUB_API HRESULT D3D10CreateDevice(void *pAdapter, int DriverType, void *Software, UINT Flags,
                                   UINT SDKVersion, void **ppDevice)
{
    Device *d;
    void *adapter;
    (void)DriverType; (void)Software; (void)Flags; (void)SDKVersion;
    if (!ppDevice) return E_INVALIDARG;
    *ppDevice = NULL;
    adapter = pAdapter ? ref(pAdapter) : stub_default_adapter();
    if (!adapter) return E_FAIL;
    if (!(d = stub_object_new(sizeof(Device), dev_vtbl, dev_destroy))) { com_release(adapter); return E_OUTOFMEMORY; }
    d->dxgi.vtbl = devdxgi_vtbl;
    d->dxgi.outer = &d->base;
    d->adapter = adapter;
    *ppDevice = d;
    return S_OK;
}

STUB_API UINT D3DX10GetDriverLevel(void *pDevice) { (void)pDevice; return 10; }

STUB_API HRESULT D3DX10UnsetAllDeviceObjects(void *pDevice)
{
    if (!pDevice || *(void ***)pDevice != dev_vtbl) return E_INVALIDARG;
    unbind_all(pDevice);
    return S_OK;
}

STUB_API const char *D3D10GetVertexShaderProfile(void *pDevice) { (void)pDevice; return "vs_4_0"; }
STUB_API const char *D3D10GetPixelShaderProfile(void *pDevice) { (void)pDevice; return "ps_4_0"; }
STUB_API const char *D3D10GetGeometryShaderProfile(void *pDevice) { (void)pDevice; return "gs_4_0"; }
