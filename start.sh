#!/usr/bin/env bash
# Builds and starts the app's console head together with the reader board stand-in on 127.0.0.1
# (port 5100, or the first argument). Each line typed here goes to the reader board stand-in, which
# presents it as a tag read; Ctrl+C stops both.
set -e
cd "$(dirname "$0")"
dotnet build Selvaro.Mobile.sln -nologo -v q
mono Selvaro.Mobile.Host/bin/Debug/net48/Selvaro.Mobile.Host.exe &
head=$!
trap 'kill $head' EXIT
mono stubs/ReaderBoard/bin/Debug/net48/ReaderBoard.exe "${1:-5100}"
