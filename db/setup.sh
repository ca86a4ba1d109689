#!/bin/sh
# Installs Mono and MariaDB where missing, starts MariaDB and loads the classicmodels schema (as root).
set -e
if ! dpkg -s mono-complete mariadb-server >/dev/null 2>&1
then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y mono-complete mariadb-server
fi
service mariadb start
mariadb < "$(dirname "$0")/classicmodels.sql"
