-- The queue database of the GalraNo fax service (PostgreSQL). Safe to load again.
-- fax_status holds Pending while the fax service works on a fax, then the name of the
-- queue subfolder that its files went to (e.g. Sent or Failed).

CREATE TABLE IF NOT EXISTS fax_result
(
    fax_result_id varchar(64) PRIMARY KEY,
    to_name       varchar(255),
    to_company    varchar(255),
    to_fax        varchar(64),
    doc_type      varchar(64),
    doc_id        varchar(64),
    person_id     varchar(64),
    fax_status    varchar(32) NOT NULL DEFAULT 'Pending'
);
-- A database made before to_company was in the table gets the column here.
ALTER TABLE fax_result ADD COLUMN IF NOT EXISTS to_company varchar(255);

-- One row: the schema version, which NgVersion.SchemaVersion must equal.
CREATE TABLE IF NOT EXISTS schema_version
(
    version integer NOT NULL
);

INSERT INTO schema_version (version)
SELECT 1 WHERE NOT EXISTS (SELECT 1 FROM schema_version);
