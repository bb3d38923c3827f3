#!/bin/sh
# Builds the stand-in for newdev.dll and the program, and runs the program as a user would.
set -e
gcc -shared -fPIC -o stubs/libnewdev.dll.so stubs/newdev.c
dotnet build src --nologo -v q
dir=$(mktemp -d)
printf '[Models]\n%%Dev%%=Install,PCI\\VEN_8086&DEV_100E\n' > "$dir/driver.inf"
passed=0 failed=0
check() {
    expected=$1; shift
    LD_LIBRARY_PATH=$PWD/stubs src/bin/Debug/net10.0/PnpUpdater "$@" && code=0 || code=$?
    if [ "$code" = "$expected" ]; then passed=$((passed + 1)); else failed=$((failed + 1)); echo "FAIL: $* exited $code, not $expected"; fi
}
check 0 ' PCI\VEN_8086&DEV_100E ' "$dir/driver.inf"
check 2 'PCI\VEN_8086&DEV_100E' "$dir/missing.inf"
rm -r "$dir"
echo "$passed passed, $failed failed"
[ "$failed" = 0 ]
