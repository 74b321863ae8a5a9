/*
 * d3dx9math.c - stand-in for the D3DX9 math functions the library calls (d3dx9_38.dll),
 * not Microsoft's code: the vector-array transforms, real math on row vectors times a
 * row-major 4x4 matrix, as D3DX documents them. Also the msvcrt operator new/delete
 * the library imports (msvcrt.dll).
 */
#include "stub.h"

typedef struct { float x, y; } V2;
typedef struct { float x, y, z; } V3;
typedef struct { float x, y, z, w; } V4;
typedef struct { float m[4][4]; } M44;

/* r = (x, y, z, w) * M */
static V4 mul(float x, float y, float z, float w, const M44 *M)
{
    V4 r;
    r.x = x * M->m[0][0] + y * M->m[1][0] + z * M->m[2][0] + w * M->m[3][0];
    r.y = x * M->m[0][1] + y * M->m[1][1] + z * M->m[2][1] + w * M->m[3][1];
    r.z = x * M->m[0][2] + y * M->m[1][2] + z * M->m[2][2] + w * M->m[3][2];
    r.w = x * M->m[0][3] + y * M->m[1][3] + z * M->m[2][3] + w * M->m[3][3];
    return r;
}

#define AT(T, base, stride, i) ((T *)((BYTE *)(base) + (size_t)(stride) * (i)))

STUB_API V4 *D3DXVec2TransformArray(V4 *pOut, UINT OutStride, const V2 *pV, UINT VStride, const M44 *pM, UINT n)
{
    for (UINT i = 0; i < n; i++) {
        const V2 *v = AT(const V2, pV, VStride, i);
        *AT(V4, pOut, OutStride, i) = mul(v->x, v->y, 0, 1, pM);
    }
    return pOut;
}

STUB_API V2 *D3DXVec2TransformCoordArray(V2 *pOut, UINT OutStride, const V2 *pV, UINT VStride, const M44 *pM, UINT n)
{
    for (UINT i = 0; i < n; i++) {
        const V2 *v = AT(const V2, pV, VStride, i);
        V4 r = mul(v->x, v->y, 0, 1, pM);
        V2 *o = AT(V2, pOut, OutStride, i);
        o->x = r.x / r.w;
        o->y = r.y / r.w;
    }
    return pOut;
}

STUB_API V2 *D3DXVec2TransformNormalArray(V2 *pOut, UINT OutStride, const V2 *pV, UINT VStride, const M44 *pM, UINT n)
{
    for (UINT i = 0; i < n; i++) {
        const V2 *v = AT(const V2, pV, VStride, i);
        V4 r = mul(v->x, v->y, 0, 0, pM);
        V2 *o = AT(V2, pOut, OutStride, i);
        o->x = r.x;
        o->y = r.y;
    }
    return pOut;
}

STUB_API V4 *D3DXVec3TransformArray(V4 *pOut, UINT OutStride, const V3 *pV, UINT VStride, const M44 *pM, UINT n)
{
    for (UINT i = 0; i < n; i++) {
        const V3 *v = AT(const V3, pV, VStride, i);
        *AT(V4, pOut, OutStride, i) = mul(v->x, v->y, v->z, 1, pM);
    }
    return pOut;
}

STUB_API V3 *D3DXVec3TransformCoordArray(V3 *pOut, UINT OutStride, const V3 *pV, UINT VStride, const M44 *pM, UINT n)
{
    for (UINT i = 0; i < n; i++) {
        const V3 *v = AT(const V3, pV, VStride, i);
        V4 r = mul(v->x, v->y, v->z, 1, pM);
        V3 *o = AT(V3, pOut, OutStride, i);
        o->x = r.x / r.w;
        o->y = r.y / r.w;
        o->z = r.z / r.w;
    }
    return pOut;
}

STUB_API V3 *D3DXVec3TransformNormalArray(V3 *pOut, UINT OutStride, const V3 *pV, UINT VStride, const M44 *pM, UINT n)
{
    for (UINT i = 0; i < n; i++) {
        const V3 *v = AT(const V3, pV, VStride, i);
        V4 r = mul(v->x, v->y, v->z, 0, pM);
        V3 *o = AT(V3, pOut, OutStride, i);
        o->x = r.x;
        o->y = r.y;
        o->z = r.z;
    }
    return pOut;
}

STUB_API V4 *D3DXVec4TransformArray(V4 *pOut, UINT OutStride, const V4 *pV, UINT VStride, const M44 *pM, UINT n)
{
    for (UINT i = 0; i < n; i++) {
        const V4 *v = AT(const V4, pV, VStride, i);
        *AT(V4, pOut, OutStride, i) = mul(v->x, v->y, v->z, v->w, pM);
    }
    return pOut;
}

/* msvcrt's operator new / delete as the library imports them by these names. */
STUB_API void *new(UINT cb) { return malloc(cb ? cb : 1); }
STUB_API void delete(void *p) { free(p); }
