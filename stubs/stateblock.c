/*
 * stateblock.c - stand-in for the D3D10 state-block mask functions (d3d10.dll / D3DX10),
 * not Microsoft's code: the documented rules on the 76-byte D3D10_STATE_BLOCK_MASK,
 * which state types have ranges and how many entries each has.
 */
#include "stub.h"

#define MASK_BYTES 76

/* D3D10_DEVICE_STATE_TYPES 1..24: byte offset of its bits in the mask and its entry count. */
static const struct { UINT offset, count; } state_types[25] = {
    [1]  = { 75, 1 },    /* SO_BUFFERS */
    [2]  = { 68, 1 },    /* OM_RENDER_TARGETS */
    [3]  = { 69, 1 },    /* OM_DEPTH_STENCIL_STATE */
    [4]  = { 70, 1 },    /* OM_BLEND_STATE */
    [5]  = { 0, 1 },     /* VS */
    [6]  = { 1, 16 },    /* VS_SAMPLERS */
    [7]  = { 3, 128 },   /* VS_SHADER_RESOURCES */
    [8]  = { 19, 14 },   /* VS_CONSTANT_BUFFERS */
    [9]  = { 21, 1 },    /* GS */
    [10] = { 22, 16 },   /* GS_SAMPLERS */
    [11] = { 24, 128 },  /* GS_SHADER_RESOURCES */
    [12] = { 40, 14 },   /* GS_CONSTANT_BUFFERS */
    [13] = { 42, 1 },    /* PS */
    [14] = { 43, 16 },   /* PS_SAMPLERS */
    [15] = { 45, 128 },  /* PS_SHADER_RESOURCES */
    [16] = { 61, 14 },   /* PS_CONSTANT_BUFFERS */
    [17] = { 63, 16 },   /* IA_VERTEX_BUFFERS */
    [18] = { 65, 1 },    /* IA_INDEX_BUFFER */
    [19] = { 66, 1 },    /* IA_INPUT_LAYOUT */
    [20] = { 67, 1 },    /* IA_PRIMITIVE_TOPOLOGY */
    [21] = { 71, 1 },    /* RS_VIEWPORTS */
    [22] = { 72, 1 },    /* RS_SCISSOR_RECTS */
    [23] = { 73, 1 },    /* RS_RASTERIZER_STATE */
    [24] = { 74, 1 },    /* PREDICATION */
};

static HRESULT set_range(BYTE *mask, int type, UINT start, UINT length, int on)
{
    if (!mask || type < 1 || type > 24) return E_INVALIDARG;
    UINT count = state_types[type].count;
    if (start >= count || length > count - start) return E_INVALIDARG;
    BYTE *bits = mask + state_types[type].offset;
    for (UINT i = start; i < start + length; i++) {
        if (on) bits[i / 8] |= (BYTE)(1u << (i % 8));
        else bits[i / 8] &= (BYTE)~(1u << (i % 8));
    }
    return S_OK;
}

STUB_API HRESULT D3D10StateBlockMaskEnableCapture(BYTE *mask, int type, UINT start, UINT length)
{
    return set_range(mask, type, start, length, 1);
}

STUB_API HRESULT D3D10StateBlockMaskDisableCapture(BYTE *mask, int type, UINT start, UINT length)
{
    return set_range(mask, type, start, length, 0);
}

STUB_API HRESULT D3D10StateBlockMaskEnableAll(BYTE *mask)
{
    if (!mask) return E_INVALIDARG;
    memset(mask, 0, MASK_BYTES);
    for (int t = 1; t <= 24; t++) set_range(mask, t, 0, state_types[t].count, 1);
    return S_OK;
}

STUB_API HRESULT D3D10StateBlockMaskDisableAll(BYTE *mask)
{
    if (!mask) return E_INVALIDARG;
    memset(mask, 0, MASK_BYTES);
    return S_OK;
}

STUB_API BOOL D3D10StateBlockMaskGetSetting(BYTE *mask, int type, UINT entry)
{
    if (!mask || type < 1 || type > 24 || entry >= state_types[type].count) return 0;
    return (mask[state_types[type].offset + entry / 8] >> (entry % 8)) & 1;
}

static HRESULT combine(const BYTE *a, const BYTE *b, BYTE *r, int op)
{
    if (!a || !b || !r) return E_INVALIDARG;
    for (int i = 0; i < MASK_BYTES; i++)
        r[i] = op == 0 ? (a[i] | b[i]) : op == 1 ? (a[i] & b[i]) : (a[i] ^ b[i]);
    return S_OK;
}

STUB_API HRESULT D3D10StateBlockMaskUnion(const BYTE *a, const BYTE *b, BYTE *r) { return combine(a, b, r, 0); }
STUB_API HRESULT D3D10StateBlockMaskIntersect(const BYTE *a, const BYTE *b, BYTE *r) { return combine(a, b, r, 1); }
STUB_API HRESULT D3D10StateBlockMaskDifference(const BYTE *a, const BYTE *b, BYTE *r) { return combine(a, b, r, 2); }
