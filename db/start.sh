#!/usr/bin/env bash
# Installs MariaDB from Debian's packages when it is missing, starts it when it does not answer,
# and loads db/schema.sql as root. Running it twice does no harm.
set -e
cd "$(dirname "$0")"
if ! command -v mariadbd >/dev/null 2>&1; then
    apt-get update -q
    DEBIAN_FRONTEND=noninteractive apt-get install -y -q mariadb-server
fi
mkdir -p /run/mysqld
chown mysql:mysql /run/mysqld
# mysqld_safe gives up while a killed server is still exiting: start it again until the server answers
for i in $(seq 1 60); do
    mariadb-admin ping >/dev/null 2>&1 && break
    pgrep -x mysqld_safe >/dev/null || (mysqld_safe >/dev/null 2>&1 &)
    sleep 1
done
mariadb-admin ping >/dev/null
mariadb -u root < schema.sql
