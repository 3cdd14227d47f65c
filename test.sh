#!/usr/bin/env bash
# Builds every project (the client, the library and its example, the stubs, the tests) and runs the tests
# under Mono and Xvfb; exits non-zero when a build or a test fails.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build SinumerikVariables/example/SinumerikVariablesExample.csproj
dotnet build tests/SinumerikOpcUaClient.Tests.csproj
packages=$(dotnet nuget locals global-packages --list | sed 's/^global-packages: //')
# -noreset keeps the display from resetting between X clients; without it, the first form now and then found no display under load.
xvfb-run -a -s "-screen 0 1280x1024x24 -noreset" mono "$packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe" tests/bin/Debug/net48/SinumerikOpcUaClient.Tests.dll
