#!/usr/bin/env bash
# Builds the example, runs it with what it needs from stubs/ (the SMS gateway stand-in) and Python's
# smtpd as the SMTP server, on the ports of its App.config, then stops them.
set -euo pipefail
root="$(cd "$(dirname "$0")/.." && pwd)"

dotnet build "$root/examples/TELRANIX.Example/TELRANIX.Example.csproj" -v quiet --nologo

python3 "$root/stubs/sms_gateway_standin.py" 18090 >/dev/null &
gateway=$!
python3 -m smtpd -n -c DebuggingServer 127.0.0.1:2525 >/dev/null 2>&1 &
smtp=$!
trap 'kill $gateway $smtp 2>/dev/null' EXIT

for port in 18090 2525; do
  for _ in $(seq 100); do
    (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null && break
    sleep 0.1
  done
done

cd "$root/examples/TELRANIX.Example/bin/Debug/net48"
mono TELRANIX.Example.exe
