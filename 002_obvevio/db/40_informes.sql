-- Exported report files (cReport.File_SaveToBd / File_LoadFromBd).
CREATE TABLE INFORMES_PDF (
  ID_PDF         NUMERIC PRIMARY KEY,
  PDF            TEXT,
  FORMATO_EXPORT NUMERIC
);
