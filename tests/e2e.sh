#!/usr/bin/env bash
# Runs the program as a user does.
set -u
app=$(cd "$(dirname "$0")/../src/SpidVerificaCertificatoIDP/SpidVerificaCertificatoIDP" && pwd)
cd "$(mktemp -d)"
echo '<m xmlns:ds="d"><ds:X509Certificate>NEW</ds:X509Certificate><ds:X509Certificate>2ND</ds:X509Certificate></m>' > c
echo '<m/>' > n
python3 -m http.server 18765 --bind 127.0.0.1 >/dev/null 2>&1 &
trap 'kill $!; rm -r "$PWD"' EXIT
dotnet build "$app" -v q || exit 1
u=http://127.0.0.1:18765
sqlite3 db_generale_sviluppo.db < "$app/db_generale_sviluppo.sql"
sqlite3 db_generale_sviluppo.db "INSERT INTO tab_idpspid VALUES (1, 'e', 'T', 'OLD', '$u/c'), (2, 'e', 'A', NULL, '$u/c'),
  (3, 'e', 'P', 'OLD', '$u/c'), (4, 'e', 'T', 'OLD', NULL), (5, 'e', 'A', 'OLD', '$u/n'), (6, 'e', 'T', ' NEW ', '$u/c')"
run() { echo | script -qec "dotnet $app/bin/Debug/net10.0/SpidVerificaCertificatoIDP.dll" /dev/null; }
run >/dev/null
pass=0 fail=0
check() { [ "$2" = "$3" ] && pass=$((pass + 1)) || { fail=$((fail + 1)); echo "FAIL $1: '$2'"; }; }
check "certificates" \
  "$(sqlite3 db_generale_sviluppo.db 'SELECT certificate FROM tab_idpspid' | paste -sd,)" "NEW,NEW,OLD,OLD,OLD, NEW "
sqlite3 db_generale_sviluppo.db "DELETE FROM tab_idpspid WHERE ambiente IN ('T', 'A')"
check "no T or A rows" "$(run | grep -c 'Lista IDP Spid vuota!')" 1
echo "$pass passed, $fail failed"
[ "$fail" = 0 ]
