#!/usr/bin/env bash
# Builds, tests and serves the admin site: ./run.sh test | ./run.sh start
set -euo pipefail
cd "$(dirname "$0")"
ROOT=$(pwd)
RUN=$ROOT/.run
PORT=${DB_PORT:-3307}
export MONO_IOMAP=all

install() {
	local need=""
	command -v mono >/dev/null || need="$need mono-complete"
	command -v xsp4 >/dev/null || need="$need mono-xsp4"
	command -v mariadbd >/dev/null || need="$need mariadb-server"
	if [ -n "$need" ]; then
		apt-get update -qq
		DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $need >/dev/null
	fi
}

db_start() {
	mkdir -p "$RUN/run"
	cat > "$RUN/my.cnf" <<CNF
[mysqld]
datadir=$RUN/db
socket=$RUN/run/mysqld.sock
pid-file=$RUN/run/mysqld.pid
port=$PORT
bind-address=127.0.0.1
lower_case_table_names=1
character-set-server=utf8mb4
collation-server=utf8mb4_general_ci
skip-log-bin
log-error=$RUN/run/mysqld.err
[client]
socket=$RUN/run/mysqld.sock
port=$PORT
default-character-set=utf8mb4
CNF
	if [ ! -d "$RUN/db/mysql" ]; then
		mariadb-install-db --defaults-file="$RUN/my.cnf" --user=root --auth-root-authentication-method=socket --skip-test-db >/dev/null
	fi
	if ! mariadb-admin --defaults-file="$RUN/my.cnf" ping >/dev/null 2>&1; then
		mariadbd --defaults-file="$RUN/my.cnf" --user=root >/dev/null 2>&1 &
		for i in $(seq 1 60); do
			mariadb-admin --defaults-file="$RUN/my.cnf" ping >/dev/null 2>&1 && break
			sleep 0.5
		done
		STARTED_DB=1
	fi
	mariadb --defaults-file="$RUN/my.cnf" -e "CREATE DATABASE IF NOT EXISTS admin CHARACTER SET utf8mb4; CREATE USER IF NOT EXISTS 'admin'@'127.0.0.1' IDENTIFIED BY 'admin'; GRANT ALL ON admin.* TO 'admin'@'127.0.0.1';"
	mariadb --defaults-file="$RUN/my.cnf" admin < db/schema.sql
}

db_stop() {
	if [ "${STARTED_DB:-0}" = 1 ]; then
		mariadb-admin --defaults-file="$RUN/my.cnf" shutdown >/dev/null 2>&1 || true
	fi
}

xsp_patch() {
	local x=$RUN/xsp
	if [ ! -f "$x/xsp4.exe" ]; then
		mkdir -p "$x"
		mcs -target:library -out:"$x/XspLegacyTls.dll" stubs/xsp/XspLegacyTls.cs
		local cecil
		cecil=$(ls -d /usr/lib/mono/gac/Mono.Cecil/0.11*/Mono.Cecil.dll | head -1)
		cp "$cecil" "$x/"
		mcs -out:"$x/PatchXsp.exe" -r:"$cecil" stubs/xsp/PatchXsp.cs
		mono "$x/PatchXsp.exe" /usr/lib/mono/4.5/xsp4.exe "$x/xsp4.exe"
	fi
}

case "${1:-}" in
	test)
		install
		db_start
		trap db_stop EXIT
		dotnet build Admin.slnx -v q
		mkdir -p "$RUN"
		status=0
		dotnet test tests/Tests.csproj 2>&1 | tee "$RUN/test.log" || status=1
		line=$(grep -E 'Failed: +[0-9]+, Passed: +[0-9]+' "$RUN/test.log" | tail -1 || true)
		if [ -n "$line" ]; then
			failed=$(echo "$line" | sed -E 's/.*Failed: +([0-9]+).*/\1/')
			passed=$(echo "$line" | sed -E 's/.*Passed: +([0-9]+).*/\1/')
			echo "$passed passed, $failed failed"
		fi
		exit $status
		;;
	start)
		install
		db_start
		trap db_stop EXIT
		dotnet build Admin.slnx -v q
		xsp_patch
		mkdir -p src/web/V7 src/web/images src/web/xml src/wap/bszn/bszn_info/bszn_content src/wap/qzzc src/wap/zfgb/zfgb_info/info src/wap/jgjs/jgjs_info/info src/wap/xhb/xhb_info/info
		cp -r stubs/web stubs/directory src/
		cd src
		MONO_PATH=$RUN/xsp mono "$RUN/xsp/xsp4.exe" --port 8080 --address 127.0.0.1 --root . --nonstop
		;;
	*)
		echo "usage: ./run.sh test | ./run.sh start" >&2
		exit 2
		;;
esac
