#!/usr/bin/env bash
# Starts the softhub stand-in, builds the program, points its ServerUrl at the stand-in and starts it.
# Usage: stubs/softhub/run.sh [port] (under a display; without one: xvfb-run -a stubs/softhub/run.sh)
set -e
cd "$(dirname "$0")/../.."
port=${1:-8080}
python3 stubs/softhub/softhub.py "$port" &
trap "kill $!" EXIT
dotnet build src/myproject/WindowsFormsApp1 -v q
cd src/myproject/WindowsFormsApp1/bin/Debug/net48
sed -i "s|key=\"ServerUrl\" value=\"[^\"]*\"|key=\"ServerUrl\" value=\"http://127.0.0.1:$port\"|" WindowsFormsApp1.exe.config
mono WindowsFormsApp1.exe
