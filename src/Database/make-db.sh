#!/bin/sh
# Makes a new database file (the path given) from the schema and the seed rows beside this script,
# with Debian's sqlite3 tool.
set -e
db=$(realpath -m "$1")
mkdir -p "$(dirname "$db")"
cd "$(dirname "$0")"
sqlite3 "$db" ".read Schema.sql" ".import --csv --skip 1 LangParas.csv LangParas" ".import --csv --skip 1 SubBodies.csv SubBodies"
