#!/bin/bash
# Stand-in for the virtual COM port driver, which makes a linked pair of ports NAME / NAMEX
# (user programs open NAME, the bridge opens NAMEX): a socat pseudo-terminal pair.
# Mono's SerialPort sets DTR and RTS through modem-control ioctls that a pseudo-terminal
# refuses, so MONO_CONFIG points at a copy of Mono's config that maps its helper's set_signal
# to getpid, which succeeds and changes nothing.
# Usage: stubs/vcom.sh [--port NAME] COMMAND...
set -e
dir=$(mktemp -d)
sed 's|^\(\s*\)<dllmap dll="MonoPosixHelper"|\1<dllmap dll="MonoPosixHelper" os="!windows"><dllentry dll="libc.so.6" name="set_signal" target="getpid"/></dllmap>\n&|' /etc/mono/config > "$dir/config"
export MONO_CONFIG="$dir/config"
if [ "$1" = "--port" ]; then
    socat pty,raw,echo=0,link="$2" pty,raw,echo=0,link="$2X" &
    trap "kill $! 2>/dev/null" EXIT
    shift 2
fi
"$@"
