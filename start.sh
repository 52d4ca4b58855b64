#!/bin/sh
# Builds and starts the program under Mono. The phone is the folder MDESKTOP_DEVICE_DIR names
# (./device by default, seeded from stubs/example-device on the first start); the licence and
# update services are the stand-in started here, which reports MDESKTOP_NEWEST_VERSION (100 =
# 1.00) as the newest version.
set -e
cd "$(dirname "$0")"
dotnet build src/mDesktop.csproj -nologo -v q
export MDESKTOP_DEVICE_DIR="${MDESKTOP_DEVICE_DIR:-$PWD/device}"
[ -e "$MDESKTOP_DEVICE_DIR" ] || [ "$MDESKTOP_DEVICE_DIR" != "$PWD/device" ] || cp -r stubs/example-device "$MDESKTOP_DEVICE_DIR"
port="${MDESKTOP_SERVICES_PORT:-18090}"
export MDESKTOP_LICENSE_URL="http://127.0.0.1:$port/LicManager" MDESKTOP_UPDATE_URL="http://127.0.0.1:$port/update"
cd src/bin/Debug/net48
mono services-stand-in.exe "$port" "${MDESKTOP_NEWEST_VERSION:-100}" &
services=$!
trap 'kill $services 2>/dev/null' EXIT
MONO_IOMAP=all mono mDesktop.exe "$@"
