#!/usr/bin/env bash
# Builds every project of MarcEdit.sln and runs every test assembly under Mono.
# Installs what it needs when missing. Last line: "N passed, N failed".
set -u
cd "$(dirname "$0")"
export MONO_IOMAP=all DOTNET_CLI_TELEMETRY_OPTOUT=1 DOTNET_NOLOGO=1

# Debian packages the build, the tests and the stand-ins need.
APT_PACKAGES="mono-devel xvfb xauth libsaxonhe-java ocrmypdf tesseract-ocr tesseract-ocr-eng fonts-dejavu-core openssl vsftpd libyaz5 yaz idzebra-2.0"
missing=""
for p in $APT_PACKAGES; do dpkg -s "$p" >/dev/null 2>&1 || missing="$missing $p"; done
if [ -n "$missing" ]; then
  apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $missing >/dev/null || { echo "apt-get install failed:$missing"; exit 1; }
fi

dotnet build MarcEdit.sln -c Debug -nologo -v q -clp:ErrorsOnly || { echo "0 passed, 1 failed"; exit 1; }

runner="$(ls ${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)"
# One X server for every test that opens a window. -noreset: it would otherwise reset when the last window
# of an assembly closes, and refuse the next assembly's windows while it does.
disp=99; xvfb_pid=""
while [ -z "$xvfb_pid" ] && [ $disp -lt 140 ]; do
  if [ ! -e /tmp/.X$disp-lock ]; then
    Xvfb :$disp -screen 0 1280x1024x24 -nolisten tcp -noreset >/dev/null 2>&1 & xvfb_pid=$!
    for i in $(seq 50); do [ -e /tmp/.X11-unix/X$disp ] && break; kill -0 $xvfb_pid 2>/dev/null || break; sleep 0.2; done
    kill -0 $xvfb_pid 2>/dev/null || xvfb_pid=""
  fi
  [ -n "$xvfb_pid" ] || disp=$((disp+1))
done
trap 'kill $xvfb_pid 2>/dev/null' EXIT
export DISPLAY=:$disp

# Runs one test assembly with a new empty HOME, stopped after 900 s. The new HOME keeps the tests apart from
# what other runs left in the user's, such as a damaged ~/.recently-used that every file dialog fails to read.
# Mono can hang unloading the tests' AppDomain once they have finished (a timer thread aborted there ends in
# an unhandled exception); such a runner is stopped 60 s after it printed "Finished:", and the assembly is run again.
run_tests() {
  local log="$(mktemp)" home="$(mktemp -d)" waited=0 after=0
  HOME="$home" mono "$runner" "$1" -nologo -noshadow >"$log" 2>&1 & local pid=$!
  while kill -0 $pid 2>/dev/null && [ $waited -lt 900 ] && [ $after -lt 60 ]; do
    sleep 1; waited=$((waited+1)); grep -q "Finished: " "$log" && after=$((after+1))
  done
  kill -9 $pid 2>/dev/null; wait $pid; rc=$?
  out="$(cat "$log")"; rm -rf "$log" "$home"
}

passed=0; failed=0; status=0; failures=""
for dll in tests/*/bin/Debug/net48/*.Tests.dll; do
  [ -f "$dll" ] || continue
  run_tests "$dll"
  if ! echo "$out" | grep -qE 'Total: [0-9]+' && echo "$out" | grep -q "Finished: "; then run_tests "$dll"; fi
  echo "$out" | grep -v '^\s*$'
  failures="$failures$(echo "$out" | grep -E '\[FAIL\]' | sed 's/^ */  /')"$'\n'
  line="$(echo "$out" | grep -E 'Total: [0-9]+' | tail -1)"
  t=$(echo "$line" | sed -E 's/.*Total: ([0-9]+).*/\1/'); f=$(echo "$line" | sed -E 's/.*Failed: ([0-9]+).*/\1/')
  e=$(echo "$line" | sed -E 's/.*Errors: ([0-9]+).*/\1/'); s=$(echo "$line" | sed -E 's/.*Skipped: ([0-9]+).*/\1/')
  if [ -z "$line" ]; then failed=$((failed+1)); status=1; failures="$failures  $dll did not finish"$'\n'; continue; fi
  passed=$((passed + t - f - s)); failed=$((failed + f + e))
  [ $rc -eq 0 ] || status=1
done
[ $failed -eq 0 ] || status=1
# The failed tests once more, where the end of a long log shows them.
echo "$failures" | grep -v '^\s*$'
echo "$passed passed, $failed failed"
exit $status
