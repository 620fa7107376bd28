#!/bin/bash
# Builds everything (the win32 stand-in, Library, the stubs, the program) and runs the tests under Mono and Xvfb.
set -e
here="$(cd "$(dirname "$0")" && pwd)"
bash "$here/stubs/win32/build.sh"
out="$here/stubs/win32/out"
export LD_LIBRARY_PATH="$out${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}" MONO_IOMAP=all PATH="$here/stubs/host:$PATH" LD_PRELOAD="$out/libkernel32.so"
run=(dotnet test "$here/tests/EeSilent.Tests/EeSilent.Tests.csproj" "$@")
if [ -z "$DISPLAY" ]; then xvfb-run -a "${run[@]}"; else "${run[@]}"; fi
