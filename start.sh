#!/usr/bin/env bash
# Builds the site and serves it on http://127.0.0.1:8080/: Mono's FastCGI server on 127.0.0.1:9000, nginx in front.
set -e
cd "$(dirname "$0")"
dotnet build src
fastcgi-mono-server4 /applications=/:src /socket=tcp:127.0.0.1:9000 &
trap 'kill $!' EXIT
nginx -p "$PWD" -c nginx.conf
