-- Stand-in for the database side of the site's Oracle server, on PostgreSQL 15 (see README).
-- Applied by stubs/db/setup.sh as the program's user sysadm; safe to apply again.

-- The database's obfuscation package: deterministic and reversible, its output as long as the
-- input padded to a multiple of 8, as Oracle's DES obfuscation toolkit gives. Each cipher byte is
-- one character (code 256 + byte), so decrypt gives NULL for text that encrypt never made.
CREATE EXTENSION IF NOT EXISTS pgcrypto;
CREATE SCHEMA IF NOT EXISTS toolkit;

CREATE OR REPLACE FUNCTION toolkit.cipher_key() RETURNS bytea LANGUAGE sql IMMUTABLE AS
$$ SELECT convert_to('DIS_SCAN obfuscation key', 'UTF8') $$;

CREATE OR REPLACE FUNCTION toolkit.encrypt(input text) RETURNS text LANGUAGE plpgsql IMMUTABLE STRICT AS $$
DECLARE
    data bytea := convert_to(input, 'UTF8');
    cipher bytea;
BEGIN
    IF length(data) % 8 <> 0 THEN
        data := data || decode(repeat('00', 8 - length(data) % 8), 'hex');
    END IF;
    cipher := encrypt(data, toolkit.cipher_key(), '3des-ecb/pad:none');
    RETURN (SELECT string_agg(chr(256 + get_byte(cipher, i)), '' ORDER BY i)
            FROM generate_series(0, length(cipher) - 1) AS i);
END $$;

CREATE OR REPLACE FUNCTION toolkit.decrypt(input text) RETURNS text LANGUAGE plpgsql IMMUTABLE STRICT AS $$
DECLARE
    cipher bytea := '';
    code integer;
BEGIN
    IF length(input) = 0 OR length(input) % 8 <> 0 THEN
        RETURN NULL;
    END IF;
    FOR i IN 1..length(input) LOOP
        code := ascii(substr(input, i, 1)) - 256;
        IF code < 0 OR code > 255 THEN
            RETURN NULL;
        END IF;
        cipher := cipher || set_byte('\x00'::bytea, 0, code);
    END LOOP;
    RETURN convert_from(rtrim(decrypt(cipher, toolkit.cipher_key(), '3des-ecb/pad:none'), '\x00'::bytea), 'UTF8');
EXCEPTION WHEN OTHERS THEN
    RETURN NULL;
END $$;

-- Oracle's dictionary views that DataAccess.dbmaint reads, names upper-case.
CREATE OR REPLACE VIEW tabs AS
    SELECT upper(table_name) AS table_name
    FROM information_schema.tables
    WHERE table_schema = current_schema() AND table_type = 'BASE TABLE';

CREATE OR REPLACE VIEW cols AS
    SELECT upper(table_name) AS table_name, upper(column_name) AS column_name, numeric_precision AS data_precision
    FROM information_schema.columns
    WHERE table_schema = current_schema();

-- Oracle's TO_CHAR of a number held as text, with a format ('05' with '00' gives ' 05'), and
-- TO_CHAR of a number with no format.
CREATE OR REPLACE FUNCTION to_char(value text, format text) RETURNS text LANGUAGE sql IMMUTABLE STRICT AS
$$ SELECT pg_catalog.to_char(nullif(trim(value), '')::numeric, format) $$;

CREATE OR REPLACE FUNCTION to_char(value numeric) RETURNS text LANGUAGE sql IMMUTABLE STRICT AS
$$ SELECT value::text $$;

-- The back office's tables that frmDisMaster reads; the back office fills them.
CREATE TABLE IF NOT EXISTS trxfile (entrydate date, refno numeric, clientid varchar(16), poaid varchar(16), sliptype varchar(8), batchno varchar(16));
CREATE TABLE IF NOT EXISTS partymst (clientid varchar(16), name varchar(100));
CREATE TABLE IF NOT EXISTS clientslip (clientid varchar(16), slipfrom numeric, slipto numeric, prefix varchar(8), sliptype varchar(8));
