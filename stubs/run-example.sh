#!/usr/bin/env bash
# Starts the two download mirrors' stand-ins (python's http.server on 127.0.0.1 over stubs/mirror),
# then the example host, which reads its actions from standard input. The argument is the data folder.
cd "$(dirname "$0")/.." || exit 1
python3 -m http.server 8701 --bind 127.0.0.1 --directory stubs/mirror >/dev/null 2>&1 & asia=$!
python3 -m http.server 8702 --bind 127.0.0.1 --directory stubs/mirror >/dev/null 2>&1 & europe=$!
trap 'kill $asia $europe' EXIT
sleep 1
dotnet run --project example -- "${1:-example-data}"
