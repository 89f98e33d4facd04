#!/bin/sh
# Installs MariaDB where it is missing, starts it on this machine and creates the game's database,
# its user and the session table from src/session.sql.
set -e
cd "$(dirname "$0")/.."
if ! command -v mariadbd >/dev/null 2>&1; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mariadb-server >/dev/null
fi
if ! mariadb-admin ping >/dev/null 2>&1; then
  mkdir -p /run/mysqld && chown mysql:mysql /run/mysqld
  (mariadbd-safe >/dev/null 2>&1 &)
  for i in $(seq 1 30); do mariadb-admin ping >/dev/null 2>&1 && break; sleep 1; done
fi
mariadb -e "CREATE DATABASE IF NOT EXISTS runner; CREATE USER IF NOT EXISTS 'runner'@'localhost' IDENTIFIED BY 'runner'; GRANT ALL ON runner.* TO 'runner'@'localhost';"
mariadb runner < src/session.sql
