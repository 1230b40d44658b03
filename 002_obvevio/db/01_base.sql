-- Base of every obvevio database: Oracle-compatible functions (orafce) for the SQL as the code writes it
-- (DECODE, INSTR, dual, TO_DATE(...) + days, TO_CHAR, SUBSTR). Schema oracle before pg_catalog so that
-- oracle.to_date keeps the time and date + number works; public first so new tables go there.
CREATE EXTENSION IF NOT EXISTS orafce;
DO $$ BEGIN
  EXECUTE format('ALTER DATABASE %I SET search_path = "$user", public, oracle, pg_catalog', current_database());
END $$;
