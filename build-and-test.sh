#!/usr/bin/env bash
# Builds every part and runs all tests under Mono (windows under Xvfb).
set -eu
cd "$(dirname "$0")"
export MONO_IOMAP=all
# System.Messaging over RabbitMQ (a running rabbitmq-server on localhost).
export MONO_MESSAGING_PROVIDER=Mono.Messaging.RabbitMQ.RabbitMQMessagingProvider,Mono.Messaging.RabbitMQ
dotnet build FrontEnd.sln -nologo -v:q
out=$(mktemp)
# Mono's file dialogs remember the last folder in ~/.mono, and fail when it is gone: the tests
# start from a home of their own.
home=$(mktemp -d)
set +e
HOME=$home xvfb-run -a mono tests/bin/runner/xunit.console.exe tests/bin/FrontEnd.Tests.dll -parallel none 2>&1 | tee "$out"
rc=${PIPESTATUS[0]}
set -e
# A plain closing line: N passed, N failed.
sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\), Skipped: \([0-9]*\).*/\1 \2 \3 \4/p' "$out" |
	awk '{ t+=$1; e+=$2; f+=$3; s+=$4 } END { printf "tests: %d passed, %d failed, %d skipped\n", t-e-f-s, f+e, s }'
rm -rf "$out" "$home"
exit $rc
