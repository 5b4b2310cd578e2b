#!/bin/bash
# Test: starts the program as the README does with 3 runs, interval 5, 2 at a time.
cd "$(dirname "$0")" && rm -rf Database && dotnet build -v q src/RunToolCSharp/RunToolCSharp || exit 1
out=$(mktemp)
cd src/RunToolCSharp
{ printf '3\n5\n2\n'; for i in $(seq 60); do [ "$(grep -c finished "$out")" -ge 3 ] && break; sleep 1; done; echo; } |
  PATH="$PWD/../../stubs:$PATH" dotnet run --no-build --project RunToolCSharp > "$out"
cd ../.. && cat "$out"
ok=1
[ "$(grep -c 'simulation finished' "$out")" = 3 ] || ok=0
sed -n '/finished/,$p' "$out" | grep -q 'simulation 2 started' || ok=0
for i in 0 1 2; do grep -q "run $i interval 5" Database/results$i/* || ok=0; done
[ $ok = 1 ] && echo '1 passed, 0 failed' || { echo '0 passed, 1 failed'; exit 1; }
