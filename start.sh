#!/usr/bin/env bash
# Starts the program on this display against the instrument stand-in (stubs/Instrument) on COM1.
# Usage: ./start.sh [L [R [C]] | short | open]     (default coil: 1e-3 H, 5 ohm, no stray C)
set -e
here=$(cd "$(dirname "$0")" && pwd)
dotnet build "$here/src/ST4030A_DEMO_APP/ST4030A_DEMO_APP.csproj" -nologo -v q
dotnet build "$here/stubs/Instrument/Instrument.csproj" -nologo -v q
cd "$here/src/ST4030A_DEMO_APP/bin/Debug/net48"
rm -f COM1
socat PTY,link=COM1,raw,echo=0 EXEC:"mono $here/stubs/Instrument/bin/Debug/net48/Instrument.exe${*:+ $*}" &
socat_pid=$!
trap 'kill $socat_pid 2>/dev/null' EXIT
while [ ! -e COM1 ]; do sleep 0.1; done
# The program closes and reopens the port between its steps; holding the line open here keeps
# socat from ending when it does.
exec 3<>COM1
MONO_IOMAP=all LD_PRELOAD="$here/stubs/Instrument/bin/libptyshim.so" mono ST4030A_DEMO_APP.exe
