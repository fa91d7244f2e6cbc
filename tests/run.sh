#!/bin/bash
# Builds the program and runs it from a folder beside firmware/, as a build step does.
t=$(mktemp -d); trap 'rm -rf "$t"' EXIT
dotnet build "$(dirname "$0")/../src" -o "$t/out" -v q >/dev/null || exit 1
mkdir -p "$t/firmware/inc" "$t/step"; h=$t/firmware/inc/version.h
pass=0 fail=0
check() { # header in, header expected out
  printf "$1" >"$h"; (cd "$t/step" && dotnet "$t/out/firmware_version.dll")
  printf "$2" >"$t/want"
  if cmp -s "$h" "$t/want"; then pass=$((pass+1)); else fail=$((fail+1)); echo "FAIL: $3"; fi
}
check '/* a */\n$BUILD_COUNT,41\n1\n2\n#define FW_BUILD_NUM (41U)\n3\n' \
      '/* a */\n$BUILD_COUNT,42\n1\n2\n#define FW_BUILD_NUM (42U)\n3\n' 'counter raised'
check '/* a */\n#define FW_BUILD_NUM (7U)\n' '/* a */\n#define FW_BUILD_NUM (7U)\n' 'no counter'
echo "$pass passed, $fail failed"; [ $fail -eq 0 ]
