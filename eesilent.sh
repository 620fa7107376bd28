#!/bin/bash
# Starts EeSilent under Mono with the Windows stand-in (stubs/win32) loaded; arguments go to the program.
set -e
here="$(cd "$(dirname "$0")" && pwd)"
bash "$here/stubs/win32/build.sh" >/dev/null
dotnet build "$here/src/EeSilent.csproj" -v q -nologo >/dev/null
out="$here/stubs/win32/out"
export LD_LIBRARY_PATH="$out${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}" LD_PRELOAD="$out/libkernel32.so" MONO_IOMAP=all PATH="$here/stubs/host:$PATH"
exe="$here/src/bin/Debug/net48/EeSilent.exe"
if [ -z "$DISPLAY" ]; then exec xvfb-run -a mono "$exe" "$@"; else exec mono "$exe" "$@"; fi
