#!/bin/bash
# Builds and runs the tests under Xvfb, with a window manager (minimize and restore need one) and
# the serial port stand-in's Mono config (stubs/vcom.sh). Mono 6.8 now and then aborts the test
# host on an assertion of its own (seen in mono_exception_from_name_domain, about one run in 40);
# only after such a crash do the tests run once more.
cd "$(dirname "$0")/.."
strLog=$(mktemp)
for iRun in 1 2; do
    xvfb-run -a -s "-screen 0 1280x1024x24" stubs/vcom.sh bash -c 'openbox & dotnet test tests/iSetupCom.Tests.csproj "$@"' bash "$@" 2>&1 | tee "$strLog"
    iRet=${PIPESTATUS[0]}
    if [ $iRet -eq 0 ] || ! grep -q "Test host process crashed" "$strLog" || ! grep -qi "assertion" "$strLog"; then
        break
    fi
done
rm -f "$strLog"
exit $iRet
