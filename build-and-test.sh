#!/usr/bin/env bash
# Installs what is missing, starts what the tests need, builds the solution and runs every test.
# Run as root (apt-get) from anywhere: ./build-and-test.sh
set -euo pipefail
cd "$(dirname "$0")"

packages=(mono-complete xvfb samba-ad-dc samba-ad-provision ldap-utils)
missing=()
for p in "${packages[@]}"; do dpkg -s "$p" >/dev/null 2>&1 || missing+=("$p"); done
if [ ${#missing[@]} -gt 0 ]; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq "${missing[@]}" >/dev/null
fi

# the hosts the tests need: Samba as the Active Directory domain controller
stop_hosts() { stubs/DirectoryServices/samba.sh stop || true; }
trap stop_hosts EXIT
stubs/DirectoryServices/samba.sh start

dotnet build Priretia.sln
xvfb-run -a dotnet test Priretia.sln --no-build
