-- Base de datos DBVisor: tablas y datos iniciales (grupo 1, contraseña admin).
CREATE TABLE tbl_Grupos2 (ID INT IDENTITY(1,1) PRIMARY KEY, NombreGrupo NCHAR(50), Password NCHAR(50));
CREATE TABLE tbl_Permisos (ID INT IDENTITY(1,1) PRIMARY KEY, TableName NCHAR(50), GrupoID INT, Agregar BIT, Actualizar BIT, Eliminar BIT);
CREATE TABLE tbl_Usuarios (ID INT IDENTITY(1,1) PRIMARY KEY, Nombre NCHAR(50), ApellidoM NCHAR(50), ApellidoP NCHAR(50), NumeroDeEmpeado NCHAR(20));
CREATE TABLE tbl_UsuariosGrupo (ID INT IDENTITY(1,1) PRIMARY KEY, GrupoID INT, UsuarioID INT);
CREATE TABLE tbl_Config (ID INT IDENTITY(1,1) PRIMARY KEY, ConfigName NCHAR(50), ConfigValue NCHAR(100));
CREATE TABLE tbl_PCKey (ID INT PRIMARY KEY, Pass NVARCHAR(200));
CREATE TABLE tbl_Modelos (ID INT IDENTITY(1,1) PRIMARY KEY, ArchivoDWF VARBINARY(MAX));
CREATE TABLE tbl_FlujoDeTrabajo (ID INT IDENTITY(1,1) PRIMARY KEY, SesionID INT, ModeloID INT, GrupoID INT, FechaHora DATETIME, Impreso BIT, Activo BIT);
CREATE TABLE tbl_Sesiones (ID INT IDENTITY(1,1) PRIMARY KEY, FECHA DATETIME, HoraInicio DATETIME, HoraFin DATETIME, GrupoID INT, Activa BIT);
CREATE TABLE tbl_Logs (ID INT IDENTITY(1,1) PRIMARY KEY, TableName NCHAR(50), GroupID INT, Agregar BIT, Actualizar BIT, Eliminar BIT, FechaHora DATETIME);

INSERT INTO tbl_Grupos2 (NombreGrupo, Password) VALUES ('ADMINISTRADORES', 'admin');
INSERT INTO tbl_Permisos (TableName, GrupoID, Agregar, Actualizar, Eliminar) VALUES
    ('tbl_Usuarios', 1, 1, 1, 1),
    ('tbl_Grupos2', 1, 1, 1, 1),
    ('tbl_Permisos', 1, 1, 1, 1),
    ('tbl_UsuariosGrupo', 1, 1, 1, 1),
    ('tbl_Config', 1, 1, 1, 1),
    ('tbl_PCKey', 1, 1, 1, 1),
    ('tbl_FlujoDeTrabajo', 1, 1, 1, 1);
