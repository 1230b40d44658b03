-- Users of the API (WSUsers.authsession, the Bearer check of WSMaster) and the ERP workers linked to them.
-- Passwords are stored as md5 hex, as the login compares them with MD5(:sPassword).
-- estado and metodo_com are INTEGER so that DECODE(column, 0, '...', ...) of the given SQL resolves in orafce.
CREATE TABLE api_usuarios (
  id_api_usuarios   NUMERIC PRIMARY KEY,
  usuario           VARCHAR(100) NOT NULL,
  password          VARCHAR(32),
  info_usu_nombre   VARCHAR(100),
  estado            INTEGER DEFAULT 0,
  fult_acceso       DATE,
  novalida_caux_gmt NUMERIC,
  usu_nombre_compl  VARCHAR(200),
  usu_tratamiento   VARCHAR(20),
  usu_nombre        VARCHAR(100),
  usu_apellidos     VARCHAR(100),
  usu_doc_tipo      VARCHAR(20),
  usu_doc_id        VARCHAR(20),
  usu_fecha_nacim   DATE,
  usu_pais          VARCHAR(50),
  usu_provincia     VARCHAR(50),
  usu_localidad     VARCHAR(50),
  usu_domicilio     VARCHAR(200),
  usu_cp            VARCHAR(10),
  usu_email         VARCHAR(100),
  usu_movil         VARCHAR(20),
  metodo_com        INTEGER DEFAULT 0,
  id_api_usu_padre  NUMERIC,
  tipo_entidad      NUMERIC
);

CREATE TABLE api_usr_entaso (
  id_api_usuarios NUMERIC NOT NULL,
  tipo            NUMERIC NOT NULL,
  id              NUMERIC NOT NULL
);

CREATE TABLE operarios (
  id_operario NUMERIC PRIMARY KEY,
  codigo_emp  VARCHAR(20),
  nombre      VARCHAR(100)
);

-- Sample users: "prueba" / "prueba123" (active, linked to worker 7) and "bloqueado" / "prueba123" (estado 1).
INSERT INTO operarios (id_operario, codigo_emp, nombre) VALUES (7, 'OP007', 'Operario de prueba');
INSERT INTO api_usuarios (id_api_usuarios, usuario, password, info_usu_nombre, estado, usu_nombre_compl, usu_tratamiento,
  usu_nombre, usu_apellidos, usu_doc_tipo, usu_doc_id, usu_fecha_nacim, usu_pais, usu_provincia, usu_localidad, usu_domicilio,
  usu_cp, usu_email, usu_movil, metodo_com, tipo_entidad)
VALUES (1, 'prueba', md5('prueba123'), 'Ana', 0, 'Ana Prueba Ejemplo', 'Sra.', 'Ana', 'Prueba Ejemplo', 'NIF', '12345678Z',
  DATE '1980-05-17', 'España', 'Madrid', 'Madrid', 'Calle Mayor 1', '28013', 'ana@example.com', '600000000', 1, 4);
INSERT INTO api_usuarios (id_api_usuarios, usuario, password, info_usu_nombre, estado, usu_nombre_compl, usu_nombre, usu_apellidos, tipo_entidad)
VALUES (2, 'bloqueado', md5('prueba123'), 'Luis', 1, 'Luis Bloqueado', 'Luis', 'Bloqueado', 4);
INSERT INTO api_usr_entaso (id_api_usuarios, tipo, id) VALUES (1, 1, 7);

-- DECODE with four search/result pairs (the estado list of the user data query); orafce stops at three.
CREATE FUNCTION decode(anyelement, anyelement, text, anyelement, text, anyelement, text, anyelement, text) RETURNS text AS
  'SELECT CASE WHEN $1 = $2 THEN $3 WHEN $1 = $4 THEN $5 WHEN $1 = $6 THEN $7 WHEN $1 = $8 THEN $9 END' LANGUAGE sql IMMUTABLE;
