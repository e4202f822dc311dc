#!/usr/bin/env bash
# Runs the built tool under mono as a user does, answer on standard input, in a temporary
# working folder, against the installation stand-in (stubs/installation.sh).
set -u
root=$(cd "$(dirname "$0")/.." && pwd)
exe=$root/src/bin/Debug/net48/VCSCompReg.exe
key='(Environment.Is64BitOperatingSystem ? @"SOFTWARE\WOW6432Node\SYRATO\9000\$ksrsetup$" : @"SOFTWARE\SYRATO\9000\$ksrsetup$")'
unregister() { csharp -e "Microsoft.Win32.Registry.LocalMachine.DeleteSubKeyTree($key, false);"; }
tmp=$(mktemp -d)
batch=$tmp/inst/Install/Batch
trap 'unregister; rm -rf "$tmp"' EXIT
unregister
mkdir "$tmp/work" && cd "$tmp/work"
passed=0 failed=0
run() { out=$(echo "$1" | MONO_IOMAP=all mono "$exe" 2>&1); }
has() { grep -qF -- "$1" <<<"$out"; }
check() {
    if eval "$2"; then passed=$((passed + 1)); else failed=$((failed + 1)); printf 'FAILED: %s\n%s\n' "$1" "$out"; fi
}

run j; check "no C:\\Windows folder" 'has "FEHLER: Windows Verzeichnis nicht auf Laufwerk C:"'
mkdir 'C:\Windows'
run j; check "no key" 'has "Konnte VXS Installationspfad nicht finden!"'
csharp -e "Microsoft.Win32.Registry.LocalMachine.CreateSubKey($key).SetValue(\"TargetDir\", 1);"
run j; check "TargetDir not a string" 'has "Fehler beim lesen des VXS Installationspfads!"'
"$root/stubs/installation.sh" "$tmp/inst"
run n; check "answer other than J" '[ ! -s "$batch/RegisterActiveX.bat" ]'
run j; check "whole job" 'cmp "$batch/RegisterActiveX.bat" "$root/src/Resources/RegisterActiveX_x64.bat" &&
    [ "$(grep -c "^Exitcode: " <<<"$out")" = 2 ] && has "Installation.bat (stand-in): .Net components installed"'
rm "$batch/Installation.bat"
run j; check "no Installation.bat" 'has "Installation.bat'"'"' nicht finden"'

echo "$passed passed, $failed failed"
[ "$failed" = 0 ]
