#!/usr/bin/env bash
# The one command: installs what is missing, builds everything and runs the tests.
# Its last line is "N passed, F failed"; it fails when the build or a test fails.
set -uo pipefail
root=$(cd "$(dirname "$0")/.." && pwd)
cd "$root"
need=()
for p in mono-complete xvfb libgdiplus nginx-light mono-fastcgi-server4 poppler-utils cups-daemon cups-client printer-driver-cups-pdf nodejs; do
  dpkg -s "$p" >/dev/null 2>&1 || need+=("$p")
done
if [ ${#need[@]} -gt 0 ]; then
  sudo=""; [ "$(id -u)" = 0 ] || sudo=sudo
  $sudo apt-get update -q && DEBIAN_FRONTEND=noninteractive $sudo apt-get install -y -q "${need[@]}" || exit 1
fi
# Mono's page settings refuse to work without an installed printer: a PDF printer (CUPS) stands in
# for the printing tests, which render pages themselves and send nothing to it.
sudo=""; [ "$(id -u)" = 0 ] || sudo=sudo
pgrep -x cupsd >/dev/null || $sudo cupsd
for i in 1 2 3 4 5; do lpstat -r >/dev/null 2>&1 && break; sleep 1; done
lpstat -p PDF >/dev/null 2>&1 || { $sudo lpadmin -p PDF -E -v cups-pdf:/ -m lsb/usr/cups-pdf/CUPS-PDF_opt.ppd && $sudo lpadmin -d PDF; } >/dev/null 2>&1
dotnet build SydeMex.slnx -nologo -v q || { echo "0 passed, 1 failed"; exit 1; }
runner=$(ls -d ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48)/xunit.console.exe
log=$(mktemp /tmp/sydemex-tests-XXXXXX.log)   # one log a run: other checkouts on this machine run tests too
# -parallel none: libgdiplus (text measuring through pango) is not safe to call from test classes running at once
xvfb-run -a mono "$runner" out/Tests/Tests.dll -noshadow -parallel none < /dev/null 2>&1 | tee "$log"
rc=${PIPESTATUS[0]}
line=$(grep -aE 'Total: [0-9]+' "$log" | tail -1); rm -f "$log"
total=$(sed -E 's/.*Total: ([0-9]+).*/\1/' <<<"$line"); failed=$(sed -E 's/.*Failed: ([0-9]+).*/\1/' <<<"$line")
errors=$(sed -E 's/.*Errors: ([0-9]+).*/\1/' <<<"$line"); skipped=$(sed -E 's/.*Skipped: ([0-9]+).*/\1/' <<<"$line")
total=${total:-0}; failed=$(( ${failed:-1} + ${errors:-0} )); skipped=${skipped:-0}
echo "$(( total - failed - skipped )) passed, $failed failed"
[ "$rc" = 0 ] && [ "$failed" = 0 ] && [ "$total" -gt 0 ]
