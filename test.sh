#!/bin/bash
# Starts MariaDB with a fresh selnovia database loaded from src/schema.sql, then runs the tests.
set -e
cd "$(dirname "$0")"
if ! command -v mariadbd > /dev/null; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y mariadb-server
fi
if ! mariadb-admin ping > /dev/null 2>&1; then
    service mariadb start
fi
mariadb <<'SQL'
DROP DATABASE IF EXISTS selnovia;
CREATE DATABASE selnovia;
CREATE USER IF NOT EXISTS 'selnovia'@'localhost' IDENTIFIED BY 'selnovia';
GRANT ALL ON selnovia.* TO 'selnovia'@'localhost';
SQL
mariadb selnovia < src/schema.sql
export ConnectionStrings__SELNOVIA="Server=localhost;Database=selnovia;User ID=selnovia;Password=selnovia"
dotnet test tests
