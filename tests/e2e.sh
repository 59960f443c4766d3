#!/usr/bin/env bash
set -u
app=$(cd "$(dirname "$0")/../src/SpidVerificaCertificatoIDP/SpidVerificaCertificatoIDP" && pwd)
cd "$(mktemp -d)"
echo '<m xmlns:ds="d"><Signature><ds:X509Certificate>SIG</ds:X509Certificate></Signature><KeyDescriptor use="signing">
  <X509Certificate>NEW</X509Certificate><X509Certificate>2ND</X509Certificate></KeyDescriptor></m>' > c
echo '<m/>' > n
python3 -m http.server 18765 --bind 127.0.0.1 >/dev/null 2>&1 &
trap 'kill $!; rm -r "$PWD"' EXIT
dotnet build "$app" -v q || exit 1
u=http://127.0.0.1:18765
db() { sqlite3 db_generale_sviluppo.db "$@"; }
db < "$app/db_generale_sviluppo.sql"
db "INSERT INTO tab_idpspid VALUES (1, 'e', 'T', 'OLD', '$u/c'), (2, 'e', 'A', NULL, '$u/c'), (3, 'e', 'P', 'OLD', '$u/c'),
  (4, 'e', 'T', 'OLD', NULL), (5, 'e', 'A', 'OLD', '$u/n'), (6, 'e', 'T', ' NEW ', '$u/c'), (7, 'e', 'T', 'OLD', '$u/x')"
run() { echo | script -qec "dotnet $app/bin/Debug/net10.0/SpidVerificaCertificatoIDP.dll" /dev/null; }
run >/dev/null
r=$(db 'SELECT certificate FROM tab_idpspid' | paste -sd,)
[ "$r" = "NEW,NEW,OLD,OLD,OLD, NEW ,OLD" ] || { echo "FAIL certificates: '$r'"; exit 1; }
db "DELETE FROM tab_idpspid WHERE ambiente IN ('T', 'A')"
run | grep -q 'Lista IDP Spid vuota!' || { echo "FAIL no T or A rows"; exit 1; }
