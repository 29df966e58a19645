#!/usr/bin/env bash
# Builds the SMS sender and starts it under Mono on the user's display.
set -e
cd "$(dirname "$0")"
dotnet build src/NewSMS/NewSMS.csproj -v q -nologo
MONO_IOMAP=all exec mono src/NewSMS/bin/Debug/net48/NewSMS.exe
