#!/usr/bin/env bash
# Starts the add-in in the Word stand-in (WordHost) on the given .docx, with the stand-in servers
# on loopback: the SQL Server stand-in for Legal (which also writes the registry settings that point
# LegalNetLib at it) and the NetSign service stand-in (WordHost.exe.config points the add-in at it);
# puts the timeline viewer stand-in where the add-in starts it.
# Usage: bash stubs/start-word.sh [document.docx]   (data in $NETSIGN_DATA, default ~/netsign-data)
set -e
cd "$(dirname "$0")/.."
dotnet build NetSign.slnx -v q -nologo
export MONO_IOMAP=all
export PATH="$PWD/stubs/bin:$PATH"
data=${NETSIGN_DATA:-$HOME/netsign-data}
mkdir -p "$data/shared"

bin=stubs/Office/WordHost/bin/Debug/net48
# TimelineAnalyzer starts the timeline viewer from Helper.AppPath()\TimeLineApp, which is under
# CommonApplicationData: /usr/share under Mono.
viewer=/usr/share/NetSign/bin/TimeLineApp
mkdir -p "$viewer" && cp stubs/TimelineWinApp/bin/Debug/net48/TimelineWinApp.exe "$viewer/" \
  || echo "The timeline viewer could not be put in $viewer"
mono stubs/SqlServer/bin/Debug/net48/SqlServer.exe 14330 "$data/legal.db" "$data/shared" "${USER:-lawyer}" &
mono stubs/NetSignService/bin/Debug/net48/NetSignService.exe 18731 "$data/suggestions.txt" &
trap 'kill $(jobs -p) 2>/dev/null' EXIT
sleep 2
mono "$bin/WordHost.exe" "$@"
