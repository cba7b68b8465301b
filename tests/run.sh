#!/usr/bin/env bash
# Runs all tests under Xvfb. Mono 6.8 now and then aborts on its finalizer thread (a double free as it frees
# the wrapper of a delegate that its System.Drawing or WinForms handed to native code), and its crash reporter then hangs.
# A run that dies by a signal or outlives 15 minutes is started again, up to three runs in all; a run whose
# tests fail ends it at once with the runner's code.
cd "$(dirname "$0")/.."
for run in 1 2 3; do
	xvfb-run -a timeout -k 10 900 env MONO_IOMAP=all mono ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe tests/Fenvitra.Tests/bin/Debug/net48/Fenvitra.Tests.dll
	code=$?
	if [ $code -lt 124 ]; then
		exit $code
	fi
	echo "Test run $run ended with code $code: Mono aborted or hung." >&2
done
exit $code
