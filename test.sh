#!/bin/sh
# Builds the program, the stand-ins and the tests, then runs the tests under Mono.
set -e
cd "$(dirname "$0")"
[ -n "$DISPLAY" ] || exec xvfb-run -a -s "-screen 0 1280x1024x24" sh "$0" "$@"
dotnet build tests/mDesktop.Tests.csproj -nologo -v q
# The runner is copied beside the tests, so that the program's start-up folder holds the phone's client.
cp "$HOME"/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/* tests/bin/Debug/net48/
# A home of its own keeps the tests' registry (Mono keeps it under ~/.mono) apart from the user's.
home=$(mktemp -d)
HOME=$home MDESKTOP_CRASH_DIR=$home/crash MONO_IOMAP=all mono tests/bin/Debug/net48/xunit.console.exe tests/bin/Debug/net48/mDesktop.Tests.dll -parallel none -noshadow "$@" || failed=$?
# The program's crash handler writes a crash report, then ends the process with exit code 1.
if [ -e "$home/crash/report.txt" ]; then
	grep -A3 ",Fatal," "$home/Desktop/mDesktop_log.csv" || true
	echo "The tests crashed the program." >&2
	exit 1
fi
exit ${failed:-0}
