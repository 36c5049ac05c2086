#!/usr/bin/env bash
# Installs what is missing, starts what the tests need, builds the solution and runs every test.
# Run as root (apt-get) from anywhere: ./build-and-test.sh
set -euo pipefail
cd "$(dirname "$0")"

packages=(mono-complete xvfb postgresql samba-ad-dc samba-ad-provision ldap-utils)
missing=()
for p in "${packages[@]}"; do dpkg -s "$p" >/dev/null 2>&1 || missing+=("$p"); done
if [ ${#missing[@]} -gt 0 ]; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq "${missing[@]}" >/dev/null
fi

# the hosts the tests need: PostgreSQL with the SQL Server stand-in in front of it, and Samba as the Active
# Directory domain controller
stop_hosts() { stubs/SqlServer/sqlserver.sh stop || true; stubs/DirectoryServices/samba.sh stop || true; }
trap stop_hosts EXIT
stubs/SqlServer/sqlserver.sh start
stubs/DirectoryServices/samba.sh start

dotnet build Priretia.sln
xvfb-run -a dotnet test Priretia.sln --no-build
