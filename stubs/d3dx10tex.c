/*
 * d3dx10tex.c - stand-in for D3DX10's texture file functions (d3dx10_38.dll), not Microsoft's
 * code. Textures are loaded from and saved to files for real: DDS is read and written here
 * (uncompressed formats, 1D/2D/3D, arrays, mips); BMP/PNG/JPG go through stb_image and
 * stb_image_write (Debian libstb-dev). Mip chains are box-filtered; normal maps come from a
 * height channel by central differences.
 */
#include "stub.h"
#include <stdio.h>
#include <math.h>
#include <sys/stat.h>

#pragma GCC diagnostic push
#pragma GCC diagnostic ignored "-Wunused-function"
#pragma GCC diagnostic ignored "-Wunused-parameter"
#pragma GCC diagnostic ignored "-Wsign-compare"
#pragma GCC diagnostic ignored "-Wimplicit-fallthrough"
#pragma GCC diagnostic ignored "-Wmissing-field-initializers"
#pragma GCC diagnostic ignored "-Wtype-limits"
#pragma GCC diagnostic ignored "-Wunused-but-set-variable"
#define STBIDEF __attribute__((visibility("hidden")))   /* private to this library */
#define STB_IMAGE_IMPLEMENTATION
#define STBI_NO_STDIO
#define STBI_ONLY_PNG
#define STBI_ONLY_BMP
#define STBI_ONLY_JPEG
#include <stb/stb_image.h>
#define STBIWDEF __attribute__((visibility("hidden")))
#define STB_IMAGE_WRITE_IMPLEMENTATION
#include <stb/stb_image_write.h>
#pragma GCC diagnostic pop

#define D3DX10_DEFAULT 0xFFFFFFFFu
#define IS_DEFAULT(v) ((UINT)(v) == D3DX10_DEFAULT)
#define D3D10_BIND_SHADER_RESOURCE 0x8
#define D3D10_RESOURCE_MISC_TEXTURECUBE 0x4

typedef struct D3DX10_IMAGE_LOAD_INFO {
    UINT Width, Height, Depth, FirstMipLevel, MipLevels;
    int Usage;
    UINT BindFlags, CpuAccessFlags, MiscFlags;
    int Format;
    UINT Filter, MipFilter;
    void *pSrcInfo;
} D3DX10_IMAGE_LOAD_INFO;

/* D3DX10_IMAGE_FILE_FORMAT */
enum { IFF_BMP = 0, IFF_JPG = 1, IFF_PNG = 3, IFF_DDS = 4, IFF_TIFF = 10, IFF_GIF = 11, IFF_WMP = 12 };

/* DDS file constants */
#define DDSD_CAPS 0x1
#define DDSD_HEIGHT 0x2
#define DDSD_WIDTH 0x4
#define DDSD_PITCH 0x8
#define DDSD_PIXELFORMAT 0x1000
#define DDSD_MIPMAPCOUNT 0x20000
#define DDSD_DEPTH 0x800000
#define DDPF_ALPHAPIXELS 0x1
#define DDPF_ALPHA 0x2
#define DDPF_FOURCC 0x4
#define DDPF_RGB 0x40
#define DDPF_LUMINANCE 0x20000
#define DDSCAPS_COMPLEX 0x8
#define DDSCAPS_TEXTURE 0x1000
#define DDSCAPS_MIPMAP 0x400000
#define DDSCAPS2_CUBEMAP 0x200
#define DDSCAPS2_ALLFACES 0xFC00
#define DDSCAPS2_VOLUME 0x200000
#define FOURCC(a, b, c, d) ((UINT)(a) | ((UINT)(b) << 8) | ((UINT)(c) << 16) | ((UINT)(d) << 24))
#define DDS_HEADER_OFFSET 4
#define DDS_DX10_OFFSET 128
#define DDS_DATA_OFFSET_DX10 148
#define MAX_DIM 16384
#define MAX_ARRAY 2048

/* ---- texture shape: dimensions and a packed block of subresources ---- */
typedef struct Img {
    D3D10_RESOURCE_DIMENSION dim;
    UINT w, h, d, arr, mips, misc;
    DXGI_FORMAT fmt;
    UINT bpp;
    BYTE *data;                 /* slice-major, mip-minor, tightly packed (the DDS order) */
} Img;

static UINT mipdim(UINT v, UINT m) { v = m < 32 ? v >> m : 0; return v ? v : 1; }
static size_t level_bytes(const Img *im, UINT m)
{
    return (size_t)mipdim(im->w, m) * mipdim(im->h, m) * mipdim(im->d, m) * im->bpp;
}
static size_t slice_bytes(const Img *im)
{
    size_t n = 0;
    for (UINT m = 0; m < im->mips; m++) n += level_bytes(im, m);
    return n;
}
static size_t img_offset(const Img *im, UINT slice, UINT mip)
{
    size_t n = slice * slice_bytes(im);
    for (UINT m = 0; m < mip; m++) n += level_bytes(im, m);
    return n;
}
static UINT full_chain(UINT w, UINT h, UINT d)
{
    UINT m = w > h ? w : h, n = 1;
    if (d > m) m = d;
    while (m > 1) { m >>= 1; n++; }
    return n;
}

/* Shape of a stand-in texture (data NULL); 0 if it is not a texture. */
static int tex_shape(StubResource *r, Img *t)
{
    memset(t, 0, sizeof *t);
    if (!r) return 0;
    t->dim = r->dimension;
    t->h = t->d = t->arr = 1;
    switch (r->dimension) {
    case D3D10_RESOURCE_DIMENSION_TEXTURE1D:
        t->w = r->desc.tex1d.Width; t->arr = r->desc.tex1d.ArraySize;
        t->fmt = r->desc.tex1d.Format; t->misc = r->desc.tex1d.MiscFlags; break;
    case D3D10_RESOURCE_DIMENSION_TEXTURE2D:
        t->w = r->desc.tex2d.Width; t->h = r->desc.tex2d.Height; t->arr = r->desc.tex2d.ArraySize;
        t->fmt = r->desc.tex2d.Format; t->misc = r->desc.tex2d.MiscFlags; break;
    case D3D10_RESOURCE_DIMENSION_TEXTURE3D:
        t->w = r->desc.tex3d.Width; t->h = r->desc.tex3d.Height; t->d = r->desc.tex3d.Depth;
        t->fmt = r->desc.tex3d.Format; t->misc = r->desc.tex3d.MiscFlags; break;
    default:
        return 0;
    }
    if (!t->arr) t->arr = 1;
    t->mips = stub_subresource_count(r) / t->arr;
    t->bpp = stub_format_bytes(t->fmt);
    return t->mips > 0;
}

/* ---- per-channel access for the formats the filter and the normal map understand ---- */
enum { T_U8, T_U16, T_F16, T_F32 };
typedef struct FmtInfo { DXGI_FORMAT fmt; BYTE nch, type, bgr, alpha_only, no_alpha; } FmtInfo;
static const FmtInfo fmt_table[] = {
    { 2, 4, T_F32, 0, 0, 0 }, { 6, 3, T_F32, 0, 0, 1 }, { 16, 2, T_F32, 0, 0, 1 }, { 41, 1, T_F32, 0, 0, 1 },
    { 10, 4, T_F16, 0, 0, 0 }, { 34, 2, T_F16, 0, 0, 1 }, { 54, 1, T_F16, 0, 0, 1 },
    { 11, 4, T_U16, 0, 0, 0 }, { 12, 4, T_U16, 0, 0, 0 }, { 35, 2, T_U16, 0, 0, 1 }, { 36, 2, T_U16, 0, 0, 1 },
    { 56, 1, T_U16, 0, 0, 1 }, { 57, 1, T_U16, 0, 0, 1 },
    { 27, 4, T_U8, 0, 0, 0 }, { 28, 4, T_U8, 0, 0, 0 }, { 29, 4, T_U8, 0, 0, 0 }, { 30, 4, T_U8, 0, 0, 0 },
    { 87, 4, T_U8, 1, 0, 0 }, { 88, 4, T_U8, 1, 0, 1 },
    { 49, 2, T_U8, 0, 0, 1 }, { 50, 2, T_U8, 0, 0, 1 }, { 61, 1, T_U8, 0, 0, 1 }, { 62, 1, T_U8, 0, 0, 1 },
    { 65, 1, T_U8, 0, 1, 0 },
};
static const FmtInfo *fmt_info(DXGI_FORMAT f)
{
    for (size_t i = 0; i < sizeof fmt_table / sizeof fmt_table[0]; i++)
        if (fmt_table[i].fmt == f) return &fmt_table[i];
    return NULL;
}

static float half_to_float(uint16_t h)
{
    int e = (h >> 10) & 31, m = h & 1023;
    float v = e == 0 ? ldexpf((float)m, -24) : e == 31 ? (m ? NAN : INFINITY) : ldexpf((float)(m | 1024), e - 25);
    return (h & 0x8000) ? -v : v;
}
static uint16_t float_to_half(float f)
{
    uint16_t s = signbit(f) ? 0x8000 : 0;
    int e;
    f = fabsf(f);
    if (isnan(f)) return s | 0x7E00;
    if (f >= 65520.0f) return s | 0x7C00;
    if (f < ldexpf(1.0f, -14)) return s | (uint16_t)lrintf(f * 16777216.0f);   /* subnormal, 2^-24 units */
    long mant = lrintf(frexpf(f, &e) * 2048.0f);                                 /* 1024..2048 */
    e += 14;
    if (mant == 2048) { mant = 1024; e++; }
    if (e >= 31) return s | 0x7C00;
    return s | (uint16_t)(e << 10) | (uint16_t)(mant - 1024);
}

/* Raw channel value (integers as their integer value). */
static double get_ch(const FmtInfo *fi, const BYTE *p, int c)
{
    uint16_t u; float f;
    switch (fi->type) {
    case T_U8: return p[c];
    case T_U16: memcpy(&u, p + 2 * c, 2); return u;
    case T_F16: memcpy(&u, p + 2 * c, 2); return half_to_float(u);
    default: memcpy(&f, p + 4 * c, 4); return f;
    }
}
static void put_ch(const FmtInfo *fi, BYTE *p, int c, double v)
{
    uint16_t u; float f;
    switch (fi->type) {
    case T_U8: p[c] = (BYTE)(v <= 0 ? 0 : v >= 255 ? 255 : floor(v + 0.5)); break;
    case T_U16: u = (uint16_t)(v <= 0 ? 0 : v >= 65535 ? 65535 : floor(v + 0.5)); memcpy(p + 2 * c, &u, 2); break;
    case T_F16: u = float_to_half((float)v); memcpy(p + 2 * c, &u, 2); break;
    default: f = (float)v; memcpy(p + 4 * c, &f, 4); break;
    }
}
/* A texel as normalised RGBA (8/16-bit channels scaled to 0..1; missing colour 0, missing alpha 1). */
static void get_rgba(const FmtInfo *fi, const BYTE *p, float rgba[4])
{
    float scale = fi->type == T_U8 ? 1.0f / 255 : fi->type == T_U16 ? 1.0f / 65535 : 1.0f;
    rgba[0] = rgba[1] = rgba[2] = 0; rgba[3] = 1;
    if (fi->alpha_only) { rgba[3] = (float)get_ch(fi, p, 0) * scale; return; }
    for (int c = 0; c < fi->nch; c++) rgba[c] = (float)get_ch(fi, p, c) * scale;
    if (fi->no_alpha) rgba[3] = 1;
    if (fi->bgr) { float t = rgba[0]; rgba[0] = rgba[2]; rgba[2] = t; }
}

/* One mip from the one above it: box average of each 2x2(x2) block, indices clamped at odd
 * edges; point = the block's first texel. */
static void downsample(const FmtInfo *fi, UINT bpp, const BYTE *src, UINT sw, UINT sh, UINT sd,
                       BYTE *dst, UINT dw, UINT dh, UINT dd, int point)
{
    for (UINT z = 0; z < dd; z++)
        for (UINT y = 0; y < dh; y++)
            for (UINT x = 0; x < dw; x++) {
                BYTE *out = dst + (((size_t)z * dh + y) * dw + x) * bpp;
                UINT xs[2] = { 2 * x, 2 * x + 1 }, ys[2] = { 2 * y, 2 * y + 1 }, zs[2] = { 2 * z, 2 * z + 1 };
                for (int i = 0; i < 2; i++) {
                    if (xs[i] >= sw) xs[i] = sw - 1;
                    if (ys[i] >= sh) ys[i] = sh - 1;
                    if (zs[i] >= sd) zs[i] = sd - 1;
                }
                if (point) {
                    memcpy(out, src + (((size_t)zs[0] * sh + ys[0]) * sw + xs[0]) * bpp, bpp);
                    continue;
                }
                for (int c = 0; c < fi->nch; c++) {
                    double sum = 0;
                    for (int k = 0; k < 8; k++)
                        sum += get_ch(fi, src + (((size_t)zs[k >> 2] * sh + ys[(k >> 1) & 1]) * sw + xs[k & 1]) * bpp, c);
                    put_ch(fi, out, c, sum / 8);
                }
            }
}

/* D3DX10_FILTER_*: low byte is the filter; -1 invalid, 0 box, 1 point. */
static int filter_kind(UINT f)
{
    if (IS_DEFAULT(f)) return 0;
    f &= 0xFF;
    if (f == 1 || f > 5) return -1;      /* NONE / unknown */
    return f == 2 ? 1 : 0;
}

/* ---- files ---- */
static HRESULT read_file(const WCHAR *wname, BYTE **buf, size_t *len)
{
    char *path = stub_utf8(wname);
    FILE *f = path ? fopen(path, "rb") : NULL;
    struct stat st;
    HRESULT hr = D3D10_ERROR_FILE_NOT_FOUND;
    *buf = NULL;
    free(path);
    if (!f) return hr;
    if (fstat(fileno(f), &st) == 0 && S_ISREG(st.st_mode)) {
        *len = (size_t)st.st_size;
        *buf = malloc(*len ? *len : 1);
        if (*buf && fread(*buf, 1, *len, f) == *len) hr = S_OK;
        else { free(*buf); *buf = NULL; }
    }
    fclose(f);
    return hr;
}

static UINT rd32(const BYTE *p) { UINT v; memcpy(&v, p, 4); return v; }

/* Legacy (non-DX10) pixel formats: 32-bit RGBA/BGRA masks, a few 8/16-bit ones, float FourCCs. */
static DXGI_FORMAT dds_legacy_format(const BYTE *pf, int *fill_alpha)
{
    UINT flags = rd32(pf + 4), cc = rd32(pf + 8), bits = rd32(pf + 12);
    UINT r = rd32(pf + 16), g = rd32(pf + 20), b = rd32(pf + 24), a = rd32(pf + 28);
    *fill_alpha = 0;
    if (!(flags & DDPF_ALPHAPIXELS)) a = 0;
    if (flags & DDPF_FOURCC) {
        switch (cc) {
        case 36: return 11;  case 111: return 54; case 112: return 34; case 113: return 10;
        case 114: return 41; case 115: return 16; case 116: return 2;
        default: return 0;    /* DXT1..5, DX10 handled by the caller, others unknown */
        }
    }
    if ((flags & DDPF_RGB) && bits == 32) {
        if (r == 0xFF && g == 0xFF00 && b == 0xFF0000) { *fill_alpha = a != 0xFF000000u; return 28; }
        if (r == 0xFF0000 && g == 0xFF00 && b == 0xFF) return a == 0xFF000000u ? 87 : 88;
        if (r == 0xFFFF && g == 0xFFFF0000u) return 35;
    }
    if ((flags & DDPF_LUMINANCE) && bits == 8) return 61;
    if ((flags & DDPF_ALPHA) && bits == 8) return 65;
    return 0;
}

/* Parse a DDS file in memory; im->data points into buf. */
static HRESULT dds_parse(const BYTE *buf, size_t len, Img *im, int *fill_alpha)
{
    size_t off = DDS_DX10_OFFSET;
    memset(im, 0, sizeof *im);
    *fill_alpha = 0;
    if (len < 128 || memcmp(buf, "DDS ", 4) != 0 || rd32(buf + 4) != 124) return E_FAIL;
    const BYTE *h = buf + DDS_HEADER_OFFSET;
    UINT caps2 = rd32(h + 108);
    im->h = rd32(h + 8); im->w = rd32(h + 12); im->d = rd32(h + 20); im->mips = rd32(h + 24);
    if (!im->mips) im->mips = 1;
    im->arr = 1;
    if ((rd32(h + 76) & DDPF_FOURCC) && rd32(h + 80) == FOURCC('D', 'X', '1', '0')) {
        if (len < DDS_DATA_OFFSET_DX10) return E_FAIL;
        im->fmt = (DXGI_FORMAT)rd32(buf + 128);
        UINT dim = rd32(buf + 132);
        im->misc = rd32(buf + 136) & D3D10_RESOURCE_MISC_TEXTURECUBE;
        im->arr = rd32(buf + 140);
        off = DDS_DATA_OFFSET_DX10;
        if (dim < 2 || dim > 4 || im->arr == 0 || im->arr > MAX_ARRAY) return E_FAIL;
        im->dim = (D3D10_RESOURCE_DIMENSION)dim;
        if (im->misc) {
            if (dim != 3) return E_FAIL;
            im->arr *= 6;
        }
    } else {
        im->fmt = dds_legacy_format(h + 72, fill_alpha);
        if ((caps2 & DDSCAPS2_VOLUME) && im->d > 0) im->dim = D3D10_RESOURCE_DIMENSION_TEXTURE3D;
        else im->dim = D3D10_RESOURCE_DIMENSION_TEXTURE2D;
        if (caps2 & DDSCAPS2_CUBEMAP) {
            if ((caps2 & DDSCAPS2_ALLFACES) != DDSCAPS2_ALLFACES) return E_FAIL;
            im->arr = 6;
            im->misc = D3D10_RESOURCE_MISC_TEXTURECUBE;
        }
    }
    if (im->dim == D3D10_RESOURCE_DIMENSION_TEXTURE1D) im->h = 1;
    if (im->dim != D3D10_RESOURCE_DIMENSION_TEXTURE3D) im->d = 1;
    else if (im->arr != 1) return E_FAIL;
    im->bpp = stub_format_bytes(im->fmt);
    if (!im->bpp) return E_FAIL;      /* block-compressed or unknown: not supported by the stand-in */
    if (!im->w || !im->h || !im->d || im->w > MAX_DIM || im->h > MAX_DIM || im->d > MAX_DIM ||
        im->mips > full_chain(im->w, im->h, im->d))
        return E_FAIL;
    if (slice_bytes(im) * im->arr > len - off) return E_FAIL;     /* truncated */
    im->data = (BYTE *)buf + off;
    return S_OK;
}

static int is_rgba8(DXGI_FORMAT f) { return f == 28 || f == 29 || f == 87; }

/* The texture of a loaded image, shaped by the load info. */
static HRESULT build_texture(void *dev, const Img *im, int is_dds, int fill_alpha,
                             const D3DX10_IMAGE_LOAD_INFO *li, StubResource **out)
{
    Img t = *im;
    UINT first = (!li || IS_DEFAULT(li->FirstMipLevel)) ? 0 : li->FirstMipLevel;
    if (first >= im->mips) return E_INVALIDARG;
    t.w = mipdim(im->w, first); t.h = mipdim(im->h, first); t.d = mipdim(im->d, first);
    if (li && ((!IS_DEFAULT(li->Width) && li->Width && li->Width != t.w) ||
               (!IS_DEFAULT(li->Height) && li->Height && li->Height != t.h) ||
               (!IS_DEFAULT(li->Depth) && li->Depth && li->Depth != t.d)))
        return E_INVALIDARG;          /* no resampling in the stand-in */
    UINT full = full_chain(t.w, t.h, t.d), avail = im->mips - first;
    t.mips = (!li || IS_DEFAULT(li->MipLevels) || !li->MipLevels) ? (is_dds ? avail : full) : li->MipLevels;
    if (t.mips > full) return E_INVALIDARG;
    int swz = 0;
    if (li && !IS_DEFAULT(li->Format) && li->Format && li->Format != im->fmt) {
        if (!is_rgba8(li->Format) || !is_rgba8(im->fmt)) return E_INVALIDARG;
        t.fmt = li->Format;
        swz = (im->fmt == 87) != (t.fmt == 87);
    }
    const FmtInfo *fi = fmt_info(im->fmt);
    int point = li && !IS_DEFAULT(li->MipFilter) && (li->MipFilter & 0xFF) == 2;
    if (t.mips > avail && !fi) return E_INVALIDARG;

    int usage = (!li || IS_DEFAULT(li->Usage)) ? D3D10_USAGE_DEFAULT : li->Usage;
    UINT bind = (!li || IS_DEFAULT(li->BindFlags)) ? (usage == D3D10_USAGE_STAGING ? 0 : D3D10_BIND_SHADER_RESOURCE) : li->BindFlags;
    UINT cpu = (!li || IS_DEFAULT(li->CpuAccessFlags)) ?
        (usage == D3D10_USAGE_STAGING ? D3D10_CPU_ACCESS_READ | D3D10_CPU_ACCESS_WRITE :
         usage == D3D10_USAGE_DYNAMIC ? D3D10_CPU_ACCESS_WRITE : 0) : li->CpuAccessFlags;
    UINT misc = (!li || IS_DEFAULT(li->MiscFlags)) ? im->misc : li->MiscFlags;

    size_t total = slice_bytes(&t) * t.arr;
    UINT nsub = t.arr * t.mips;
    BYTE *buf = malloc(total ? total : 1);
    D3D10_SUBRESOURCE_DATA *init = calloc(nsub, sizeof *init);
    if (!buf || !init) { free(buf); free(init); return E_OUTOFMEMORY; }
    for (UINT s = 0; s < t.arr; s++)
        for (UINT m = 0; m < t.mips; m++) {
            BYTE *dst = buf + img_offset(&t, s, m);
            if (m < avail)
                memcpy(dst, im->data + img_offset(im, s, first + m), level_bytes(&t, m));
            else
                downsample(fi, t.bpp, buf + img_offset(&t, s, m - 1), mipdim(t.w, m - 1), mipdim(t.h, m - 1),
                           mipdim(t.d, m - 1), dst, mipdim(t.w, m), mipdim(t.h, m), mipdim(t.d, m), point);
            init[s * t.mips + m].pSysMem = dst;
            init[s * t.mips + m].SysMemPitch = mipdim(t.w, m) * t.bpp;
            init[s * t.mips + m].SysMemSlicePitch = mipdim(t.w, m) * mipdim(t.h, m) * t.bpp;
        }
    for (size_t i = 0; (fill_alpha || swz) && i + 3 < total; i += 4) {
        if (fill_alpha) buf[i + 3] = 255;
        if (swz) { BYTE c = buf[i]; buf[i] = buf[i + 2]; buf[i + 2] = c; }
    }

    HRESULT hr;
    if (t.dim == D3D10_RESOURCE_DIMENSION_TEXTURE1D) {
        D3D10_TEXTURE1D_DESC d = { t.w, t.mips, t.arr, t.fmt, (D3D10_USAGE)usage, bind, cpu, misc };
        hr = stub_resource_create(dev, t.dim, &d, init, out);
    } else if (t.dim == D3D10_RESOURCE_DIMENSION_TEXTURE2D) {
        D3D10_TEXTURE2D_DESC d = { t.w, t.h, t.mips, t.arr, t.fmt, { 1, 0 }, (D3D10_USAGE)usage, bind, cpu, misc };
        hr = stub_resource_create(dev, t.dim, &d, init, out);
    } else {
        D3D10_TEXTURE3D_DESC d = { t.w, t.h, t.d, t.mips, t.fmt, (D3D10_USAGE)usage, bind, cpu, misc };
        hr = stub_resource_create(dev, t.dim, &d, init, out);
    }
    free(init);
    free(buf);
    return hr;
}

static int is_stb_image(const BYTE *b, size_t n)
{
    return (n >= 8 && memcmp(b, "\x89PNG\r\n\x1a\n", 8) == 0) ||
           (n >= 2 && b[0] == 'B' && b[1] == 'M') ||
           (n >= 3 && b[0] == 0xFF && b[1] == 0xD8 && b[2] == 0xFF);
}

static HRESULT create_from_file(void *dev, const WCHAR *name, const D3DX10_IMAGE_LOAD_INFO *li, StubResource **out)
{
    BYTE *file, *pixels = NULL;
    size_t len = 0;
    Img im;
    int fill_alpha = 0, is_dds = 0;
    HRESULT hr;
    *out = NULL;
    if (!dev || !name) return E_INVALIDARG;
    hr = read_file(name, &file, &len);
    if (hr != S_OK) return hr;
    if (len >= 4 && memcmp(file, "DDS ", 4) == 0) {
        hr = dds_parse(file, len, &im, &fill_alpha);
        is_dds = 1;
    } else if (is_stb_image(file, len) && len <= 0x7FFFFFFF) {
        int w, h, n;
        pixels = stbi_load_from_memory(file, (int)len, &w, &h, &n, 4);
        memset(&im, 0, sizeof im);
        im.dim = D3D10_RESOURCE_DIMENSION_TEXTURE2D;
        im.w = (UINT)w; im.h = (UINT)h; im.d = im.arr = im.mips = 1;
        im.fmt = 28; im.bpp = 4; im.data = pixels;
        hr = pixels && w > 0 && h > 0 && w <= MAX_DIM && h <= MAX_DIM ? S_OK : E_FAIL;
    } else {
        hr = E_FAIL;
    }
    if (hr == S_OK) hr = build_texture(dev, &im, is_dds, fill_alpha, li, out);
    stbi_image_free(pixels);
    free(file);
    return hr;
}

STUB_API HRESULT D3DX10CreateTextureFromFileW(void *pDevice, const WCHAR *pSrcFile, D3DX10_IMAGE_LOAD_INFO *pLoadInfo,
                                              void *pPump, void **ppTexture, HRESULT *pHResult)
{
    StubResource *r = NULL;
    HRESULT hr;
    (void)pPump;
    if (!ppTexture) hr = E_INVALIDARG;
    else {
        hr = create_from_file(pDevice, pSrcFile, pLoadInfo, &r);
        *ppTexture = hr == S_OK ? r : NULL;
    }
    if (pHResult) *pHResult = hr;
    return hr;
}

STUB_API HRESULT D3DX10CreateShaderResourceViewFromFileW(void *pDevice, const WCHAR *pSrcFile, D3DX10_IMAGE_LOAD_INFO *pLoadInfo,
                                                         void *pPump, void **ppShaderResourceView, HRESULT *pHResult)
{
    StubResource *r = NULL;
    HRESULT hr;
    (void)pPump;
    if (!ppShaderResourceView) hr = E_INVALIDARG;
    else {
        *ppShaderResourceView = NULL;
        hr = create_from_file(pDevice, pSrcFile, pLoadInfo, &r);
        if (hr == S_OK) {
            hr = stub_srv_create(pDevice, r, ppShaderResourceView);
            stub_Release(r);                  /* the view keeps the texture */
            if (hr != S_OK) *ppShaderResourceView = NULL;
        }
    }
    if (pHResult) *pHResult = hr;
    return hr;
}

/* ---- saving ---- */
static HRESULT save_dds(StubResource *r, const Img *t, const char *path)
{
    UINT hdr[31] = { 0 }, dx10[5];
    int cube = (t->misc & D3D10_RESOURCE_MISC_TEXTURECUBE) && t->dim == D3D10_RESOURCE_DIMENSION_TEXTURE2D && t->arr % 6 == 0;
    hdr[0] = 124;
    hdr[1] = DDSD_CAPS | DDSD_HEIGHT | DDSD_WIDTH | DDSD_PITCH | DDSD_PIXELFORMAT |
             (t->mips > 1 ? DDSD_MIPMAPCOUNT : 0) | (t->dim == D3D10_RESOURCE_DIMENSION_TEXTURE3D ? DDSD_DEPTH : 0);
    hdr[2] = t->h; hdr[3] = t->w; hdr[4] = t->w * t->bpp;
    hdr[5] = t->dim == D3D10_RESOURCE_DIMENSION_TEXTURE3D ? t->d : 0;
    hdr[6] = t->mips;
    hdr[18] = 32; hdr[19] = DDPF_FOURCC; hdr[20] = FOURCC('D', 'X', '1', '0');
    hdr[26] = DDSCAPS_TEXTURE | (t->mips > 1 ? DDSCAPS_COMPLEX | DDSCAPS_MIPMAP : 0) | (cube ? DDSCAPS_COMPLEX : 0);
    hdr[27] = (t->dim == D3D10_RESOURCE_DIMENSION_TEXTURE3D ? DDSCAPS2_VOLUME : 0) | (cube ? DDSCAPS2_CUBEMAP | DDSCAPS2_ALLFACES : 0);
    dx10[0] = (UINT)t->fmt; dx10[1] = (UINT)t->dim; dx10[2] = cube ? D3D10_RESOURCE_MISC_TEXTURECUBE : 0;
    dx10[3] = cube ? t->arr / 6 : t->arr; dx10[4] = 0;
    FILE *f = fopen(path, "wb");
    if (!f) return E_FAIL;
    int ok = fwrite("DDS ", 1, 4, f) == 4 && fwrite(hdr, 4, 31, f) == 31 && fwrite(dx10, 4, 5, f) == 5;
    UINT n = stub_subresource_count(r);
    for (UINT s = 0; ok && s < n; s++) {
        UINT w, h, d, rp, dp;
        BYTE *p = stub_subresource(r, s, &w, &h, &d, &rp, &dp);
        size_t bytes = (size_t)w * h * d * t->bpp;
        ok = p && fwrite(p, 1, bytes, f) == bytes;
    }
    if (fclose(f) != 0) ok = 0;
    return ok ? S_OK : E_FAIL;
}

static HRESULT save_image(StubResource *r, const Img *t, int iff, const char *path)
{
    UINT w, h, d, rp, dp;
    if (t->dim != D3D10_RESOURCE_DIMENSION_TEXTURE2D || !is_rgba8(t->fmt)) return E_INVALIDARG;
    BYTE *src = stub_subresource(r, 0, &w, &h, &d, &rp, &dp);
    size_t n = (size_t)w * h * 4;
    BYTE *px = malloc(n ? n : 1);
    if (!src || !px) { free(px); return E_FAIL; }
    memcpy(px, src, n);
    if (t->fmt == 87)
        for (size_t i = 0; i < n; i += 4) { BYTE c = px[i]; px[i] = px[i + 2]; px[i + 2] = c; }
    int ok = iff == IFF_PNG ? stbi_write_png(path, (int)w, (int)h, 4, px, (int)w * 4)
           : iff == IFF_BMP ? stbi_write_bmp(path, (int)w, (int)h, 4, px)
           : stbi_write_jpg(path, (int)w, (int)h, 4, px, 100);
    free(px);
    return ok ? S_OK : E_FAIL;
}

STUB_API HRESULT D3DX10SaveTextureToFileW(void *pSrcTexture, int DestFormat, const WCHAR *pDestFile)
{
    StubResource *r = pSrcTexture ? stub_resource_of(pSrcTexture) : NULL;
    Img t;
    HRESULT hr;
    if (DestFormat == IFF_TIFF || DestFormat == IFF_GIF || DestFormat == IFF_WMP) return E_NOTIMPL;
    if (DestFormat != IFF_BMP && DestFormat != IFF_JPG && DestFormat != IFF_PNG && DestFormat != IFF_DDS) return E_INVALIDARG;
    if (!pDestFile || !tex_shape(r, &t) || !t.bpp) return E_INVALIDARG;
    char *path = stub_utf8(pDestFile);
    hr = DestFormat == IFF_DDS ? save_dds(r, &t, path) : save_image(r, &t, DestFormat, path);
    free(path);
    return hr;
}

/* ---- filtering ---- */
STUB_API HRESULT D3DX10FilterTexture(void *pTexture, UINT SrcLevel, UINT MipFilter)
{
    StubResource *r = pTexture ? stub_resource_of(pTexture) : NULL;
    Img t;
    int kind = filter_kind(MipFilter);
    if (!tex_shape(r, &t) || kind < 0) return E_INVALIDARG;
    const FmtInfo *fi = fmt_info(t.fmt);
    if (!fi) return E_INVALIDARG;
    if (IS_DEFAULT(SrcLevel)) SrcLevel = 0;
    if (SrcLevel >= t.mips) return E_INVALIDARG;
    for (UINT s = 0; s < t.arr; s++)
        for (UINT m = SrcLevel + 1; m < t.mips; m++) {
            UINT sw, sh, sd, dw, dh, dd, rp, dp;
            BYTE *src = stub_subresource(r, s * t.mips + m - 1, &sw, &sh, &sd, &rp, &dp);
            BYTE *dst = stub_subresource(r, s * t.mips + m, &dw, &dh, &dd, &rp, &dp);
            if (!src || !dst) return E_FAIL;
            downsample(fi, t.bpp, src, sw, sh, sd, dst, dw, dh, dd, kind);
        }
    return S_OK;
}

/* ---- normal maps ---- */
#define D3DX10_CHANNEL_RED 1
#define D3DX10_CHANNEL_BLUE 2
#define D3DX10_CHANNEL_GREEN 4
#define D3DX10_CHANNEL_ALPHA 8
#define D3DX10_CHANNEL_LUMINANCE 16
#define D3DX10_NORMALMAP_MIRROR_U 0x10000
#define D3DX10_NORMALMAP_MIRROR_V 0x20000
#define D3DX10_NORMALMAP_INVERTSIGN 0x80000

/* Neighbour index: wrap-around, or mirror (D3D mirror addressing: -1 -> 0, n -> n-1). */
static UINT nb(int i, UINT n, int mirror)
{
    if (i >= 0 && i < (int)n) return (UINT)i;
    if (mirror) return i < 0 ? 0 : n - 1;
    return i < 0 ? n - 1 : 0;
}

STUB_API HRESULT D3DX10ComputeNormalMap(void *pSrcTexture2D, UINT Flags, UINT Channel, FLOAT Amplitude, void *pDestTexture2D)
{
    StubResource *rs = pSrcTexture2D ? stub_resource_of(pSrcTexture2D) : NULL;
    StubResource *rd = pDestTexture2D ? stub_resource_of(pDestTexture2D) : NULL;
    Img ts, td;
    UINT w, h, d, rp, dp, dw, dh;
    if (!tex_shape(rs, &ts) || !tex_shape(rd, &td) || ts.dim != D3D10_RESOURCE_DIMENSION_TEXTURE2D ||
        td.dim != D3D10_RESOURCE_DIMENSION_TEXTURE2D || ts.w != td.w || ts.h != td.h)
        return E_INVALIDARG;
    const FmtInfo *fi = fmt_info(ts.fmt);
    if (!fi || (td.fmt != 28 && td.fmt != 29 && td.fmt != 87 && td.fmt != 88)) return E_INVALIDARG;
    if (!(Channel & 31)) return E_INVALIDARG;
    BYTE *src = stub_subresource(rs, 0, &w, &h, &d, &rp, &dp);
    BYTE *dst = stub_subresource(rd, 0, &dw, &dh, &d, &rp, &dp);
    if (!src || !dst || w != dw || h != dh) return E_INVALIDARG;
    float *hm = malloc((size_t)w * h * sizeof(float));
    BYTE *out = malloc((size_t)w * h * 4);
    if (!hm || !out) { free(hm); free(out); return E_OUTOFMEMORY; }

    for (size_t i = 0; i < (size_t)w * h; i++) {           /* height field from the channel */
        float c[4], v = 0;
        int n = 0;
        get_rgba(fi, src + i * ts.bpp, c);
        if (Channel & D3DX10_CHANNEL_LUMINANCE) { v = 0.2125f * c[0] + 0.7154f * c[1] + 0.0721f * c[2]; n = 1; }
        else {
            if (Channel & D3DX10_CHANNEL_RED) { v += c[0]; n++; }
            if (Channel & D3DX10_CHANNEL_GREEN) { v += c[1]; n++; }
            if (Channel & D3DX10_CHANNEL_BLUE) { v += c[2]; n++; }
            if (Channel & D3DX10_CHANNEL_ALPHA) { v += c[3]; n++; }
        }
        hm[i] = v / n * Amplitude;
    }
    int mu = (Flags & D3DX10_NORMALMAP_MIRROR_U) != 0, mv = (Flags & D3DX10_NORMALMAP_MIRROR_V) != 0;
    float sign = (Flags & D3DX10_NORMALMAP_INVERTSIGN) ? -1.0f : 1.0f;
    int bgr = td.fmt == 87 || td.fmt == 88;
    for (UINT y = 0; y < h; y++)
        for (UINT x = 0; x < w; x++) {
            float dx = (hm[(size_t)y * w + nb((int)x + 1, w, mu)] - hm[(size_t)y * w + nb((int)x - 1, w, mu)]) * 0.5f;
            float dy = (hm[(size_t)nb((int)y + 1, h, mv) * w + x] - hm[(size_t)nb((int)y - 1, h, mv) * w + x]) * 0.5f;
            float nx = -dx * sign, ny = -dy * sign, nz = 1.0f;
            float len = sqrtf(nx * nx + ny * ny + nz * nz);
            float n[3] = { nx / len, ny / len, nz / len };
            BYTE *o = out + ((size_t)y * w + x) * 4;
            for (int c = 0; c < 3; c++) {
                float e = roundf((n[c] * 0.5f + 0.5f) * 255.0f);
                o[bgr ? 2 - c : c] = (BYTE)(e < 0 ? 0 : e > 255 ? 255 : e);
            }
            o[3] = 255;           /* also with D3DX10_NORMALMAP_COMPUTE_OCCLUSION: no occlusion term */
        }
    memcpy(dst, out, (size_t)w * h * 4);
    free(hm);
    free(out);
    return S_OK;
}
