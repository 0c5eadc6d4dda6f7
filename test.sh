#!/usr/bin/env bash
# Builds Program.exe, runs it under Mono over profiles in a temporary folder and checks its output and the files.
cd "$(dirname "$0")" && exe=$PWD/bin/Release/net48/Program.exe && dotnet build -c Release -nologo -v q || exit 1
t=$(mktemp -d); trap 'rm -rf "$t"' EXIT
run() { out=$(XDG_CONFIG_HOME=$t MONO_IOMAP=all mono "$exe"); }
pass=0 fail=0
check() { if eval "$2"; then pass=$((pass+1)); else fail=$((fail+1)); echo "FAIL: $1"; fi; }
profile() { printf '<Item name="dls-addr">%s</Item>\n<Item name="dls-addr-mirror">%s</Item>\n' "$1" "$1"; }
old=sbc.ucaas.carrier.example new=dls01.ucaas.carrier.example

run; check "missing folder" '[[ $out == *"El directorio no exite"* ]]'

d=$t/$(sed -n 's/.*@"\\\([^"]*\)".*/\1/p' src/Program.cs | tr '\\' /)  # the folder that src/Program.cs builds
h=$(uname -n); h=${h%%.*}
mkdir -p "$d" && cd "$d" || exit 1
profile $old > "$h-old.xml"
profile $new > "$h-new.xml"
profile $old > "x$h.xml"
profile $old > "$h-readonly.xml"; chmod 444 "$h-readonly.xml"
{ profile $old; head -c 100000 /dev/zero | tr '\0' ' '; } > "$h-big.xml"
ln -s "$t/none" "$h-unreadable.xml"
for f in "x$h" "$h-readonly" "$h-big"; do cp -p "$f.xml" "$t/$f.before"; done
run
check "old address replaced" '[[ $out == *"Se reemplazo el nombre DNS del DLS"* && $(< "$h-old.xml") == "$(profile $new)" ]]'
check "new address kept" '[[ $out == *"La direccion del DLS es correcta"* && $(< "$h-new.xml") == "$(profile $new)" ]]'
check "unreadable file" '[[ $out == *"Error no se pudo abrir el archivo"* ]]'
for f in "x$h" "$h-readonly" "$h-big"; do check "$f.xml left as it was" 'cmp -s "$f.xml" "$t/$f.before"'; done
echo "$pass passed, $fail failed"
[ $fail = 0 ]
