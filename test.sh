#!/usr/bin/env bash
cd "$(dirname "$0")"
dotnet build src -o out -v q || exit 1
python3 stubs/server.py &
sleep 1
printf 'ann\nsecret\nlook\nquit\n' | dotnet out/WyvernClient.dll >play.out 2>play.err
kill $!
wait
printf 'ann\nsecret\n' | dotnet out/WyvernClient.dll >/dev/null 2>refused.err
passed=0 failed=0
check()
{
    if "$@"; then passed=$((passed + 1)); else failed=$((failed + 1)); echo "failed: $*"; fi
}
check grep -q 'Welcome, ann' play.out
check grep -q 'You said: look' play.out
check test ! -s play.err
check grep -q 'Connection refused' refused.err
check grep -q 'Connection refused' 'C:\Temp\WyvernClient.log'
echo "$passed passed, $failed failed"
[ $failed = 0 ]
