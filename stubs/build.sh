#!/bin/sh
# Builds the native stand-in (see stub.h) into the folder given: one library, libd3dstub.so,
# and the names the library's DllImports load (.NET on Linux probes DllImport("d3dx10_38.dll")
# as libd3dx10_38.dll.so, among others), each a small library that only depends on
# libd3dstub.so, so all names share one instance.
set -e
out="$1"
here="$(cd "$(dirname "$0")" && pwd)"
mkdir -p "$out"
gcc -shared -fPIC -O2 -Wall -fvisibility=hidden -o "$out/libd3dstub.so" "$here"/*.c -lm
for name in d3dx10_38 d3dx9_38 dxgi d3d9 msvcrt; do
    gcc -shared -fPIC -o "$out/lib$name.dll.so" -x c /dev/null -Wl,--no-as-needed -L"$out" -ld3dstub -Wl,-rpath,'$ORIGIN'
done
