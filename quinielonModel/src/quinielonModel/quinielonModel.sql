-- Tablas del modelo quinielonModel (PostgreSQL), con los nombres de SQL Server
CREATE TABLE "facebookApp" (
    "appId" varchar(50) PRIMARY KEY,
    "appSecret" varchar(100),
    detalle varchar(50)
);

CREATE TABLE usuario (
    id_fb varchar(50) PRIMARY KEY,
    email varchar(100),
    token varchar(255)
);

CREATE TABLE "usuariosLog" (
    id serial PRIMARY KEY,
    fb_date_connected timestamp,
    fb_session varchar(255),
    fb_user_id bigint,
    email varchar(100)
);

CREATE TABLE jornada (
    id serial PRIMARY KEY,
    fecha timestamp
);

CREATE TABLE equipo (
    equipo varchar(50) PRIMARY KEY
);

CREATE TABLE quiniela (
    id serial PRIMARY KEY,
    activa boolean,
    "año" int,
    id_admin varchar(50) REFERENCES usuario (id_fb),
    jornada int REFERENCES jornada (id)
);

CREATE TABLE columna (
    id serial PRIMARY KEY,
    aciertos int,
    quiniela int REFERENCES quiniela (id),
    usuario varchar(50) REFERENCES usuario (id_fb)
);

CREATE TABLE partido (
    id serial PRIMARY KEY,
    n_partido int,
    e_local varchar(50),
    e_visitante varchar(50),
    pronostico varchar(1),
    resultado varchar(1),
    columna int REFERENCES columna (id)
);

-- Partidos de la columna del usuario en la quiniela activa
CREATE FUNCTION "GET_QUINIELA_ACTIVA_USUARIO"(p_id_fb varchar)
RETURNS TABLE (fecha timestamp, jornada int, n_partido int, e_local varchar, e_visitante varchar, resultado varchar)
LANGUAGE sql STABLE AS $$
    SELECT j.fecha, j.id, p.n_partido, p.e_local, p.e_visitante, p.resultado
    FROM quiniela q
    JOIN jornada j ON j.id = q.jornada
    JOIN columna c ON c.quiniela = q.id
    JOIN partido p ON p.columna = c.id
    WHERE q.activa AND c.usuario = p_id_fb
    ORDER BY p.n_partido
$$;

-- Partidos de la quiniela activa con el pronostico de cada usuario, del primero al octavo
-- por id_fb numerico descendente (el orden de las cabeceras de todos.aspx)
CREATE FUNCTION "GET_QUINIELA_ACTIVA_TODOS"()
RETURNS TABLE (fecha timestamp, jornada int, n_partido int, e_local varchar, e_visitante varchar, resultado varchar,
    "JOSE" varchar, "LUIS" varchar, "FELIPE" varchar, "JESUS" varchar,
    "ANTONIO" varchar, "NIETO" varchar, "CHINO" varchar, "DAVID" varchar)
LANGUAGE sql STABLE AS $$
    WITH orden AS (
        SELECT id_fb, row_number() OVER (ORDER BY id_fb::numeric DESC) AS puesto FROM usuario
    )
    SELECT j.fecha, j.id, p.n_partido, max(p.e_local), max(p.e_visitante), max(p.resultado),
        max(p.pronostico) FILTER (WHERE o.puesto = 1), max(p.pronostico) FILTER (WHERE o.puesto = 2),
        max(p.pronostico) FILTER (WHERE o.puesto = 3), max(p.pronostico) FILTER (WHERE o.puesto = 4),
        max(p.pronostico) FILTER (WHERE o.puesto = 5), max(p.pronostico) FILTER (WHERE o.puesto = 6),
        max(p.pronostico) FILTER (WHERE o.puesto = 7), max(p.pronostico) FILTER (WHERE o.puesto = 8)
    FROM quiniela q
    JOIN jornada j ON j.id = q.jornada
    JOIN columna c ON c.quiniela = q.id
    JOIN partido p ON p.columna = c.id
    JOIN orden o ON o.id_fb = c.usuario
    WHERE q.activa
    GROUP BY j.fecha, j.id, p.n_partido
    ORDER BY p.n_partido
$$;

-- Filas que hacen falta para arrancar: la aplicacion de Facebook, las jornadas y los equipos
INSERT INTO "facebookApp" ("appId", "appSecret", detalle) VALUES ('123456789012345', 'secreto-de-prueba', 'chiquiniela');

INSERT INTO jornada (fecha) VALUES
    ('2012-08-19'), ('2012-08-26'), ('2012-09-02'), ('2012-09-16'), ('2012-09-23'),
    ('2012-09-30'), ('2012-10-07'), ('2012-10-21'), ('2012-10-28'), ('2012-11-04');

INSERT INTO equipo (equipo) VALUES
    ('Athletic'), ('Atlético'), ('Barcelona'), ('Betis'), ('Celta'), ('Deportivo'),
    ('Espanyol'), ('Getafe'), ('Granada'), ('Levante'), ('Málaga'), ('Mallorca'),
    ('Osasuna'), ('Rayo Vallecano'), ('Real Madrid'), ('Real Sociedad'), ('Sevilla'),
    ('Valencia'), ('Valladolid'), ('Zaragoza');
