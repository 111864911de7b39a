#!/usr/bin/env bash
# Starts CyvoRa against the stand-in for its two services (stubs/galraren_stub.py): builds the
# client, points the built CyvoRa.exe.config's ApiUrl and IpCheckUrl at the stand-in on
# 127.0.0.1, runs the client under Mono and stops the stand-in when the client exits.
# Usage: stubs/start.sh [TOKEN=IP ...]   (the tokens the stand-in knows; default demo-token=192.0.2.1)
set -e
cd "$(dirname "$0")/.."
port=${STUB_PORT:-18630}
dotnet build src/CyvoRa.csproj -nologo -v q
config=src/bin/Debug/net48/CyvoRa.exe.config
sed -i -e "s#key=\"ApiUrl\" value=\"[^\"]*\"#key=\"ApiUrl\" value=\"http://127.0.0.1:$port/api/update.php\"#" \
    -e "s#key=\"IpCheckUrl\" value=\"[^\"]*\"#key=\"IpCheckUrl\" value=\"http://127.0.0.1:$port/\"#" "$config"
python3 stubs/galraren_stub.py "$port" "${@:-demo-token=192.0.2.1}" &
stub=$!
trap 'kill $stub' EXIT
mono src/bin/Debug/net48/CyvoRa.exe
