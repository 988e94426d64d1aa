#!/bin/bash
# Builds and runs the tests under Xvfb, with a window manager (minimize and restore need one) and
# the serial port stand-in's Mono config (stubs/vcom.sh).
cd "$(dirname "$0")/.."
exec xvfb-run -a -s "-screen 0 1280x1024x24" stubs/vcom.sh bash -c 'openbox & dotnet test tests/iSetupCom.Tests.csproj "$@"' bash "$@"
