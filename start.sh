#!/usr/bin/env bash
# Builds NDDU and the device stand-in, starts the stand-in in the background on 127.0.0.1:39990,
# points the lookup setting at it and runs NDDU with mono.
set -e
cd "$(dirname "$0")"
dotnet build NDDU.slnx -nologo -v q
mono stubs/DeviceStub/bin/Debug/net48/DeviceStub.exe 39990 stubs/devices.txt &
stub=$!
trap 'kill $stub 2>/dev/null' EXIT
NDDU_LOOKUP_ADDRESS=127.0.0.1:39990 mono src/bin/Debug/net48/NDDU.exe
