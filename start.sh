#!/bin/sh
# Builds and starts the program under Mono. The phone is the folder MDESKTOP_DEVICE_DIR names
# (./device by default, seeded from stubs/example-device on the first start).
set -e
cd "$(dirname "$0")"
dotnet build src/mDesktop.csproj -nologo -v q
export MDESKTOP_DEVICE_DIR="${MDESKTOP_DEVICE_DIR:-$PWD/device}"
[ -e "$MDESKTOP_DEVICE_DIR" ] || [ "$MDESKTOP_DEVICE_DIR" != "$PWD/device" ] || cp -r stubs/example-device "$MDESKTOP_DEVICE_DIR"
cd src/bin/Debug/net48
MONO_IOMAP=all exec mono mDesktop.exe "$@"
