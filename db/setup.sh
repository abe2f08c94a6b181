#!/usr/bin/env bash
# Sets up the program's local PostgreSQL database on a machine with Debian's postgresql:
# starts the cluster, trusts local TCP connections of the roles rr_dba, rt_web and postgres (the
# program's password is hidden, see README "Database"), creates the roles and the database
# rt_web_local and loads db/schema.sql. Run as root (or postgres). Safe to run again: the
# schema is reloaded only when db/schema.sql has changed, or always with --reload (the tests' start).
set -euo pipefail
cd "$(dirname "$0")"

as_pg() { if [ "$(id -un)" = postgres ]; then "$@"; else runuser -u postgres -- "$@"; fi; }

ver=$(ls /etc/postgresql 2>/dev/null | sort -V | tail -n 1)
if [ -z "$ver" ]; then
	ver=$(ls /usr/lib/postgresql | sort -V | tail -n 1)
	pg_createcluster "$ver" main >/dev/null
fi
hba=/etc/postgresql/$ver/main/pg_hba.conf
changed=0
if ! grep -q '^host all rr_dba,rt_web,postgres 127.0.0.1/32 trust' "$hba"; then
	sed -i '1i host all rr_dba,rt_web,postgres 127.0.0.1/32 trust\nhost all rr_dba,rt_web,postgres ::1/128 trust' "$hba"
	changed=1
fi

status=$(pg_lsclusters -h | awk -v v="$ver" '$1 == v && $2 == "main" {print $4}')
if [ "$status" != online ]; then
	pg_ctlcluster "$ver" main start
elif [ "$changed" = 1 ]; then
	pg_ctlcluster "$ver" main reload
fi
for i in $(seq 1 30); do
	pg_isready -q -h 127.0.0.1 -p 5432 && break
	sleep 1
done
pg_isready -h 127.0.0.1 -p 5432 >/dev/null || { echo "PostgreSQL is not listening on 127.0.0.1:5432" >&2; exit 1; }

as_pg psql -q -v ON_ERROR_STOP=1 -d postgres <<'SQL'
DO $$
BEGIN
	IF NOT EXISTS (SELECT 1 FROM pg_roles WHERE rolname = 'rr_dba') THEN
		CREATE ROLE rr_dba LOGIN CREATEDB CREATEROLE;
	END IF;
	IF NOT EXISTS (SELECT 1 FROM pg_roles WHERE rolname = 'rt_web') THEN
		CREATE ROLE rt_web LOGIN;
	END IF;
END $$;
SQL
if [ -z "$(as_pg psql -tA -d postgres -c "SELECT 1 FROM pg_database WHERE datname = 'rt_web_local'")" ]; then
	as_pg createdb -O rr_dba rt_web_local
fi

sum=$(cat schema.sql | md5sum | cut -d' ' -f1)
loaded=$(as_pg psql -tA -d postgres -c "SELECT shobj_description(oid, 'pg_database') FROM pg_database WHERE datname = 'rt_web_local'")
if [ "$loaded" != "schema $sum" ] || [ "${1:-}" = --reload ]; then
	# The schema is loaded as rr_dba, the owner; rt_web gets the rights the program needs.
	psql -q -h 127.0.0.1 -U rr_dba -d rt_web_local -v ON_ERROR_STOP=1 <<SQL
SET client_min_messages = warning;
DROP SCHEMA IF EXISTS public CASCADE;
DROP SCHEMA IF EXISTS wtd CASCADE;
DROP SCHEMA IF EXISTS rt CASCADE;
CREATE SCHEMA public;
\i schema.sql
GRANT USAGE ON SCHEMA public, wtd, rt TO rt_web;
GRANT SELECT, INSERT, UPDATE, DELETE, TRUNCATE ON ALL TABLES IN SCHEMA public, wtd, rt TO rt_web;
GRANT USAGE, SELECT, UPDATE ON ALL SEQUENCES IN SCHEMA public, wtd, rt TO rt_web;
COMMENT ON DATABASE rt_web_local IS 'schema $sum';
SQL
	echo "db/setup.sh: schema loaded into rt_web_local"
fi
