#!/bin/sh
# Stand-in for the exchange's HTTP servers (update, report and bill servers): starts webserver.py
# (Debian's python3 http.server) on 127.0.0.1, port $1 (default 8090), serving www/ beside it.
exec python3 "$(dirname "$0")/webserver.py" "${1:-8090}"
