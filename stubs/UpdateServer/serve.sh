#!/bin/sh
# Stand-in for the update server: serves the files of a folder (default: www beside this script) at
# http://localhost:8097/ (SqlHelpers.DefaultText), so MainForm reads <folder>/version.xml. Usage: serve.sh [folder]
exec python3 -m http.server 8097 --bind 127.0.0.1 --directory "${1:-$(dirname "$0")/www}"
