#!/usr/bin/env bash
# Stand-in Active Directory domain controller for 003 (Priretia.DirectoryServices): Debian's Samba as an AD DC of
# the domain PRIRETIA / priretia.test, LDAP on 127.0.0.1:389, Administrator's password as in the App.config files
# of the tests and the example (DirectoryServices.Password). Everything lives in a scratch folder, $SAMBA_DIR
# (default /tmp/priretia-samba). Run as root. Usage: samba.sh start|stop
# start installs what is missing, provisions once (about 10 s), starts Samba unless it already answers, and waits
# for LDAP; stop ends the Samba started from $SAMBA_DIR.
set -euo pipefail
DIR=${SAMBA_DIR:-/tmp/priretia-samba}
REALM=PRIRETIA.TEST; DOMAIN=PRIRETIA; ADMINPASS='Passw0rd!Admin'
CONF=$DIR/etc/smb.conf

running() { [ -f "$DIR/run/samba.pid" ] && kill -0 "$(cat "$DIR/run/samba.pid")" 2>/dev/null; }
answers() { ldapsearch -x -H ldap://127.0.0.1 -b "" -s base defaultNamingContext >/dev/null 2>&1; }

stop() {
  if running; then
    pid=$(cat "$DIR/run/samba.pid")
    kill -TERM "$pid" 2>/dev/null || true
    for _ in $(seq 1 50); do kill -0 "$pid" 2>/dev/null || break; sleep 0.2; done
  fi
  rm -f "$DIR/run/samba.pid"
}

case "${1:-}" in
  stop) stop; exit 0 ;;
  start) ;;
  *) echo "usage: $0 start|stop" >&2; exit 2 ;;
esac

# 1. packages (samba-ad-provision holds the AD schema files that provisioning needs)
if ! command -v samba >/dev/null || ! command -v ldapsearch >/dev/null || [ ! -d /usr/share/samba/setup/ad-schema ]; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq --no-install-recommends \
    samba-ad-dc samba-ad-provision ldap-utils >/dev/null
fi

# 2. provision once; no DNS server, loopback only, simple binds over plain LDAP, pid and logs under $DIR
if [ ! -f "$DIR/provisioned" ]; then
  running && stop
  rm -rf "$DIR"; mkdir -p "$DIR/run"
  samba-tool domain provision --targetdir="$DIR" --realm=$REALM --domain=$DOMAIN \
    --server-role=dc --dns-backend=NONE --adminpass="$ADMINPASS" \
    --host-name=dc1 --host-ip=127.0.0.1 --option="interfaces=lo" --option="bind interfaces only=yes" \
    > "$DIR/provision.log" 2>&1 || { cat "$DIR/provision.log" >&2; exit 1; }
  sed -i "s#^\tlog file = .*#\tlog file = $DIR/log.samba\n\tpid directory = $DIR/run\n\tldap server require strong auth = no#; \
          s#^\tserver services = .*#\tserver services = ldap, cldap, kdc, rpc#" "$CONF"
  touch "$DIR/provisioned"
fi

# 3. start (daemonizes; root process pid in $DIR/run/samba.pid) unless it answers already, and wait for LDAP
if ! running || ! answers; then
  stop
  samba -s "$CONF" -D
  for _ in $(seq 1 120); do answers && break; sleep 0.5; done
  answers || { echo "Samba did not answer on ldap://127.0.0.1:389; see $DIR/log.samba" >&2; exit 1; }
fi
echo "Samba AD DC ready on ldap://127.0.0.1:389 (pid $(cat "$DIR/run/samba.pid"), folder $DIR)"
