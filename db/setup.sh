#!/bin/bash
# 建库、建用户并按文件名顺序载入 db/*.sql（以 root 身份经本机套接字执行）
set -e
cd "$(dirname "$0")"
mariadb -uroot <<'SQL'
DROP DATABASE IF EXISTS selm;
CREATE DATABASE selm CHARACTER SET utf8mb4 COLLATE utf8mb4_general_ci;
CREATE USER IF NOT EXISTS 'selm'@'127.0.0.1' IDENTIFIED BY 'selm';
CREATE USER IF NOT EXISTS 'selm'@'localhost' IDENTIFIED BY 'selm';
GRANT ALL ON selm.* TO 'selm'@'127.0.0.1';
GRANT ALL ON selm.* TO 'selm'@'localhost';
SQL
for f in *.sql; do
  mariadb -uroot --default-character-set=utf8mb4 selm < "$f"
done
