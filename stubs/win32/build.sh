#!/bin/sh
# Builds the stand-in for the Windows DLLs (win32.c) into out/libwin32stub.so and gives it one
# lib<dll>.so name per Windows DLL that the P/Invokes name. Use with
#   LD_LIBRARY_PATH=stubs/win32/out LD_PRELOAD=stubs/win32/out/libkernel32.so mono ...
set -e
cd "$(dirname "$0")"
mkdir -p out
gcc -shared -fPIC -O2 -Wall -Wextra -Wl,-soname,libwin32stub.so -o out/libwin32stub.so win32.c -lpthread
for dll in user32 kernel32 advapi32 powrprof shcore wtsapi32 winmm shlwapi dwmapi; do
  ln -sf libwin32stub.so "out/lib$dll.so"
done
