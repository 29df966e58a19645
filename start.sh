#!/usr/bin/env bash
# Builds the SMS sender and starts it under Mono on the user's display, with the stand-ins from stubs/:
# the gateway stand-in listens on 127.0.0.1 (GATEWAY_PORT, 8780 unless set) and is the program's HTTP proxy,
# and Mono's HKLM and HKCR are the registry data in stubs/registry.
set -e
cd "$(dirname "$0")"
dotnet build src/NewSMS/NewSMS.csproj -v q -nologo
dotnet build stubs/Gateway/Gateway.csproj -v q -nologo
port=${GATEWAY_PORT:-8780}
dotnet stubs/Gateway/bin/Debug/net10.0/Gateway.dll --urls "http://127.0.0.1:$port" &
gateway=$!
trap 'kill $gateway' EXIT
until (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null; do
  kill -0 $gateway
  sleep 0.2
done
http_proxy="http://127.0.0.1:$port" MONO_REGISTRY_PATH="$PWD/stubs/registry" MONO_IOMAP=all mono src/NewSMS/bin/Debug/net48/NewSMS.exe
