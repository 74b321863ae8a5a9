/*
 * common.c - shared helpers of the native stand-in (see stub.h): GUIDs, the COM object
 * header, ID3D10Blob, UTF-16 names and format sizes.
 */
#include "stub.h"

#define DEFINE_IID(name, l, w1, w2, b1, b2, b3, b4, b5, b6, b7, b8) \
    const GUID name = { l, w1, w2, { b1, b2, b3, b4, b5, b6, b7, b8 } }

DEFINE_IID(IID_IUnknown, 0x00000000, 0x0000, 0x0000, 0xC0, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x46);
DEFINE_IID(IID_IDXGIObject, 0xaec22fb8, 0x76f3, 0x4639, 0x9b, 0xe0, 0x28, 0xeb, 0x43, 0xa6, 0x7a, 0x2e);
DEFINE_IID(IID_IDXGIDeviceSubObject, 0x3d3e0379, 0xf9de, 0x4d58, 0xbb, 0x6c, 0x18, 0xd6, 0x29, 0x92, 0xf1, 0xa6);
DEFINE_IID(IID_IDXGIResource, 0x035f3ab4, 0x482e, 0x4e50, 0xb4, 0x1f, 0x8a, 0x7f, 0x8b, 0xd8, 0x96, 0x0b);
DEFINE_IID(IID_IDXGISurface, 0xcafcb56c, 0x6ac3, 0x4889, 0xbf, 0x47, 0x9e, 0x23, 0xbb, 0xd2, 0x60, 0xec);
DEFINE_IID(IID_IDXGIFactory, 0x7b7166ec, 0x21c7, 0x44ae, 0xb2, 0x1a, 0xc9, 0xae, 0x32, 0x1a, 0xe3, 0x69);
DEFINE_IID(IID_IDXGIAdapter, 0x2411e7e1, 0x12ac, 0x4ccf, 0xbd, 0x14, 0x97, 0x98, 0xe8, 0x53, 0x4d, 0xc0);
DEFINE_IID(IID_IDXGIOutput, 0xae02eedb, 0xc735, 0x4690, 0x8d, 0x52, 0x5a, 0x8d, 0xc2, 0x02, 0x13, 0xaa);
DEFINE_IID(IID_IDXGIDevice, 0x54ec77fa, 0x1377, 0x44e6, 0x8c, 0x32, 0x88, 0xfd, 0x5f, 0x44, 0xc8, 0x4c);
DEFINE_IID(IID_ID3D10DeviceChild, 0x9B7E4C00, 0x342C, 0x4106, 0xA1, 0x9F, 0x4F, 0x27, 0x04, 0xF6, 0x89, 0xF0);
DEFINE_IID(IID_ID3D10Resource, 0x9B7E4C01, 0x342C, 0x4106, 0xA1, 0x9F, 0x4F, 0x27, 0x04, 0xF6, 0x89, 0xF0);
DEFINE_IID(IID_ID3D10Buffer, 0x9B7E4C02, 0x342C, 0x4106, 0xA1, 0x9F, 0x4F, 0x27, 0x04, 0xF6, 0x89, 0xF0);
DEFINE_IID(IID_ID3D10Texture1D, 0x9B7E4C03, 0x342C, 0x4106, 0xA1, 0x9F, 0x4F, 0x27, 0x04, 0xF6, 0x89, 0xF0);
DEFINE_IID(IID_ID3D10Texture2D, 0x9B7E4C04, 0x342C, 0x4106, 0xA1, 0x9F, 0x4F, 0x27, 0x04, 0xF6, 0x89, 0xF0);
DEFINE_IID(IID_ID3D10Texture3D, 0x9B7E4C05, 0x342C, 0x4106, 0xA1, 0x9F, 0x4F, 0x27, 0x04, 0xF6, 0x89, 0xF0);
DEFINE_IID(IID_ID3D10Device, 0x9B7E4C0F, 0x342C, 0x4106, 0xA1, 0x9F, 0x4F, 0x27, 0x04, 0xF6, 0x89, 0xF0);
DEFINE_IID(IID_ID3D10Blob, 0x8BA5FB08, 0x5195, 0x40e2, 0xAC, 0x58, 0x0D, 0x98, 0x9C, 0x3A, 0x01, 0x02);

int stub_guid_equal(const GUID *a, const GUID *b)
{
    return a && b && memcmp(a, b, sizeof(GUID)) == 0;
}

void *stub_object_new(size_t size, void **vtbl, void (*destroy)(StubObject *))
{
    StubObject *o = calloc(1, size);
    if (!o) return NULL;
    o->vtbl = vtbl;
    o->refs = 1;
    o->destroy = destroy;
    return o;
}

ULONG stub_AddRef(void *self)
{
    return (ULONG)++((StubObject *)self)->refs;
}

ULONG stub_Release(void *self)
{
    StubObject *o = self;
    long n = --o->refs;
    if (n == 0) {
        if (o->destroy) o->destroy(o);
        free(o);
    }
    return (ULONG)n;
}

ULONG stub_facet_AddRef(void *facet) { return stub_AddRef(((StubFacet *)facet)->outer); }
ULONG stub_facet_Release(void *facet) { return stub_Release(((StubFacet *)facet)->outer); }

/* ---- ID3D10Blob ---- */
typedef struct Blob { StubObject base; size_t size; BYTE *data; } Blob;

static HRESULT blob_QueryInterface(void *self, const GUID *riid, void **ppv)
{
    if (stub_guid_equal(riid, &IID_IUnknown) || stub_guid_equal(riid, &IID_ID3D10Blob)) {
        stub_AddRef(self);
        *ppv = self;
        return S_OK;
    }
    *ppv = NULL;
    return E_NOINTERFACE;
}
static void *blob_GetBufferPointer(void *self) { return ((Blob *)self)->data; }
static size_t blob_GetBufferSize(void *self) { return ((Blob *)self)->size; }
static void blob_destroy(StubObject *o) { free(((Blob *)o)->data); }

static void *blob_vtbl[] = {
    blob_QueryInterface, stub_AddRef, stub_Release,   /* IUnknown */
    blob_GetBufferPointer, blob_GetBufferSize,        /* ID3D10Blob */
};

void *stub_blob_new(const void *data, size_t size)
{
    Blob *b = stub_object_new(sizeof(Blob), blob_vtbl, blob_destroy);
    if (!b) return NULL;
    b->data = calloc(1, size ? size : 1);
    b->size = size;
    if (data && size) memcpy(b->data, data, size);
    return b;
}
void *stub_blob_pointer(void *blob) { return ((Blob *)blob)->data; }
size_t stub_blob_size(void *blob) { return ((Blob *)blob)->size; }

char *stub_utf8(const WCHAR *w)
{
    size_t n = 0, i, o = 0;
    if (!w) return NULL;
    while (w[n]) n++;
    char *s = malloc(n * 3 + 1);
    for (i = 0; i < n; i++) {
        uint32_t c = w[i];
        if (c >= 0xD800 && c < 0xDC00 && i + 1 < n) {          /* surrogate pair */
            c = 0x10000 + ((c - 0xD800) << 10) + (w[++i] - 0xDC00);
        }
        if (c < 0x80) s[o++] = (char)c;
        else if (c < 0x800) { s[o++] = 0xC0 | (c >> 6); s[o++] = 0x80 | (c & 63); }
        else if (c < 0x10000) { s[o++] = 0xE0 | (c >> 12); s[o++] = 0x80 | ((c >> 6) & 63); s[o++] = 0x80 | (c & 63); }
        else { s = realloc(s, n * 3 + 2 + o); s[o++] = 0xF0 | (c >> 18); s[o++] = 0x80 | ((c >> 12) & 63); s[o++] = 0x80 | ((c >> 6) & 63); s[o++] = 0x80 | (c & 63); }
    }
    s[o] = 0;
    return s;
}

UINT stub_format_bytes(DXGI_FORMAT f)
{
    if (f >= 1 && f <= 4) return 16;    /* R32G32B32A32 */
    if (f >= 5 && f <= 8) return 12;    /* R32G32B32 */
    if (f >= 9 && f <= 22) return 8;    /* R16G16B16A16, R32G32, R32G8X24 ... */
    if (f >= 23 && f <= 47) return 4;   /* R10G10B10A2, R8G8B8A8, R16G16, R32, D24S8 ... */
    if (f >= 48 && f <= 59) return 2;   /* R8G8, R16, D16 */
    if (f >= 60 && f <= 65) return 1;   /* R8, A8 */
    if (f == 67 || f == 68 || f == 69) return 4;
    if (f == 85 || f == 86) return 2;   /* B5G6R5, B5G5R5A1 */
    if (f == 87 || f == 88) return 4;   /* B8G8R8A8, B8G8R8X8 */
    return 0;
}

const StubShaderHeader *stub_shader_header(const void *code, size_t length)
{
    const StubShaderHeader *h = code;
    if (!code || length < sizeof(StubShaderHeader) || memcmp(h->magic, "SBC0", 4) != 0 || h->size > length)
        return NULL;
    return h;
}
