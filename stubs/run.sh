#!/usr/bin/env bash
# Runs the program, or its tests, against the stand-ins in this folder.
#   stubs/run.sh start [data folder] [cookie]   builds, then runs the program from its output folder
#   stubs/run.sh test                            builds, then runs the tests
# Data folder defaults to stubs/data, cookie to the sample one. Both stand-ins stop when the
# program or the tests end. RESULTS_PORT sets the results stand-in's port (default 8443).
set -euo pipefail
stubs="$(cd "$(dirname "$0")" && pwd)"
root="$(dirname "$stubs")"
mode="${1:-start}"
cookie="${3:-sample-session-cookie}"
port="${RESULTS_PORT:-8443}"

if [ "$mode" = test ]; then
    project="$root/tests/BackEnd.Tests/BackEnd.Tests.csproj"
    out="$root/tests/BackEnd.Tests/bin/Debug/net10.0"
else
    project="$root/src/BackEnd.csproj"
    out="$root/src/bin/Debug/net10.0"
fi
dotnet build "$project" -nologo -v quiet
gcc -shared -fPIC -o "$out/discord-rpc-x64.dll" "$stubs/discord-rpc.c"
cp "$out/discord-rpc-x64.dll" "$out/discord-rpc-x32.dll"

cert="$stubs/cert"
if [ ! -f "$cert/cert.pem" ]; then
    mkdir -p "$cert"
    openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj /CN=app.splatoon2.nintendo.net \
        -addext subjectAltName=DNS:app.splatoon2.nintendo.net \
        -keyout "$cert/key.pem" -out "$cert/cert.pem" 2>/dev/null
fi

# The tests write their own shifts into a copy of the data, and the Discord stand-in's profile goes
# to a file for them; the program gets the data as it is, times moved, and the profile in its terminal.
if [ "$mode" = test ]; then
    data="$out/served-data"
    rm -rf "$data"
    cp -r "$stubs/data" "$data"
    recent=""
    profile="$out/discord-profile.log"
else
    data="$(cd "${2:-$stubs/data}" && pwd)"
    recent="--recent"
    profile=/dev/stdout
fi
python3 "$stubs/results_server.py" "$port" "$data" "$cookie" "$cert/cert.pem" "$cert/key.pem" $recent \
    2>"$out/results-server.log" &
server=$!
(cd "$out" && exec "$stubs/Discord") >"$profile" &
discord=$!
trap 'kill $server $discord 2>/dev/null' EXIT
for _ in $(seq 50); do
    (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null && break
    kill -0 $server 2>/dev/null || { cat "$out/results-server.log"; exit 1; }
    sleep 0.1
done

with_stand_ins() {
    env HTTPS_PROXY="http://127.0.0.1:$port" SSL_CERT_FILE="$cert/cert.pem" "$@"
}
if [ "$mode" = test ]; then
    with_stand_ins dotnet test "$project" --no-build
else
    cd "$out"
    with_stand_ins dotnet BackEnd.dll
fi
