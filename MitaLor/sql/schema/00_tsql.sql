-- Schemas of the MitaLor database, and the T-SQL functions that SQL text and routines call, for PostgreSQL behind the
-- SQL Server stand-in (stubs/SqlServer). Procedures [dbo].[x], [Admin].[x] and [Internal].[x] live in dbo, admin and
-- internal; the shims live in tsql, which is on the database's search_path (dbo, tsql, public), so unquoted
-- GETUTCDATE() in T-SQL text folds to tsql.getutcdate().
CREATE SCHEMA IF NOT EXISTS dbo;
CREATE SCHEMA IF NOT EXISTS admin;
CREATE SCHEMA IF NOT EXISTS internal;
CREATE SCHEMA IF NOT EXISTS tsql;

-- GETUTCDATE() / SYSUTCDATETIME(): the current UTC date and time, as datetime (no time zone).
CREATE FUNCTION tsql.getutcdate() RETURNS timestamp LANGUAGE sql STABLE
    AS $$ SELECT (statement_timestamp() AT TIME ZONE 'UTC')::timestamp $$;
CREATE FUNCTION tsql.sysutcdatetime() RETURNS timestamp LANGUAGE sql STABLE
    AS $$ SELECT (statement_timestamp() AT TIME ZONE 'UTC')::timestamp $$;

-- GETDATE() / SYSDATETIME(): the server's local date and time.
CREATE FUNCTION tsql.getdate() RETURNS timestamp LANGUAGE sql STABLE
    AS $$ SELECT statement_timestamp()::timestamp $$;
CREATE FUNCTION tsql.sysdatetime() RETURNS timestamp LANGUAGE sql STABLE
    AS $$ SELECT statement_timestamp()::timestamp $$;

-- NEWID(): a new uniqueidentifier.
CREATE FUNCTION tsql.newid() RETURNS uuid LANGUAGE sql VOLATILE
    AS $$ SELECT gen_random_uuid() $$;

-- ISNULL(value, replacement).
CREATE FUNCTION tsql.isnull(anycompatible, anycompatible) RETURNS anycompatible LANGUAGE sql IMMUTABLE
    AS $$ SELECT coalesce($1, $2) $$;

-- LEN(text): the length without trailing blanks.
CREATE FUNCTION tsql.len(text) RETURNS int LANGUAGE sql IMMUTABLE
    AS $$ SELECT length(rtrim($1, ' ')) $$;

-- CHARINDEX(find, text[, start]): 1-based position of find in text from start, 0 when absent.
CREATE FUNCTION tsql.charindex(text, text, int DEFAULT 1) RETURNS int LANGUAGE sql IMMUTABLE
    AS $$ SELECT CASE WHEN coalesce($3, 1) <= 1 THEN strpos($2, $1)
                      ELSE coalesce(nullif(strpos(substr($2, $3), $1), 0) + $3 - 1, 0) END $$;
