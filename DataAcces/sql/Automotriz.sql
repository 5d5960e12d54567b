-- Base de datos del sistema de la agencia: tablas, fabricantes y los procedimientos que llaman los DAOs.
CREATE TABLE Automotriz (
    automotrizID INT IDENTITY(1,1) PRIMARY KEY,
    nombre NVARCHAR(50) NOT NULL
);
CREATE TABLE Auto (
    autoID INT IDENTITY(1,1) PRIMARY KEY,
    marca NVARCHAR(50) NOT NULL,
    automotrizID INT NOT NULL REFERENCES Automotriz (automotrizID),
    precio FLOAT NOT NULL,
    imagen NVARCHAR(255) NULL
);
CREATE TABLE Inventario (
    inventarioID INT IDENTITY(1,1) PRIMARY KEY,
    autoID INT NOT NULL REFERENCES Auto (autoID),
    color NVARCHAR(50) NOT NULL,
    transmicion NVARCHAR(50) NOT NULL,
    cantidad INT NOT NULL
);
CREATE TABLE Retirados (
    retiradoID INT IDENTITY(1,1) PRIMARY KEY,
    autoID INT NOT NULL REFERENCES Auto (autoID),
    fecha DATETIME NOT NULL,
    motivo NVARCHAR(50) NULL,
    inventarioID INT NOT NULL
);
CREATE TABLE Usuario (
    usuarioID INT IDENTITY(1,1) PRIMARY KEY,
    nombre NVARCHAR(50) NOT NULL,
    loginUsuario NVARCHAR(50) NOT NULL,
    contrasena VARCHAR(50) NOT NULL
);
INSERT INTO Automotriz (nombre) VALUES ('Nissan'), ('Toyota'), ('Ford'), ('Chevrolet'), ('Volkswagen');
GO
CREATE PROCEDURE dbo.spConsultaAutomotriz
AS
SELECT automotrizID, nombre FROM Automotriz;
GO
CREATE PROCEDURE dbo.spConsultaAuto
AS
SELECT a.autoID, a.automotrizID, a.marca, a.precio, m.nombre, a.imagen
FROM Auto a INNER JOIN Automotriz m ON m.automotrizID = a.automotrizID;
GO
CREATE PROCEDURE dbo.spInsertAuto
    @autoID INT OUTPUT,
    @marca NVARCHAR(50),
    @automotrizID INT,
    @precio FLOAT
AS
INSERT INTO Auto (marca, automotrizID, precio) VALUES (@marca, @automotrizID, @precio);
SET @autoID = SCOPE_IDENTITY();
GO
CREATE PROCEDURE dbo.spInsertAutoAlInventario
    @inventarioID INT OUTPUT,
    @autoID INT,
    @color NVARCHAR(50),
    @transmicion NVARCHAR(50),
    @cantidad INT
AS
INSERT INTO Inventario (autoID, color, transmicion, cantidad) VALUES (@autoID, @color, @transmicion, @cantidad);
SET @inventarioID = SCOPE_IDENTITY();
GO
CREATE PROCEDURE dbo.spConsultaInventario
AS
SELECT i.inventarioID, i.autoID, a.marca, i.color, m.nombre, i.transmicion, i.cantidad, a.precio, a.imagen
FROM Inventario i
INNER JOIN Auto a ON a.autoID = i.autoID
INNER JOIN Automotriz m ON m.automotrizID = a.automotrizID;
GO
CREATE PROCEDURE dbo.spDeleteInventario
    @inventarioID INT
AS
DELETE FROM Inventario WHERE inventarioID = @inventarioID;
GO
CREATE PROCEDURE dbo.spInsertRetirado
    @fecha DATETIME,
    @motivo NVARCHAR(50),
    @autoID INT,
    @inventarioID INT
AS
INSERT INTO Retirados (fecha, motivo, autoID, inventarioID) VALUES (@fecha, @motivo, @autoID, @inventarioID);
GO
CREATE PROCEDURE dbo.spVerificarLogin
    @loginUsuario NVARCHAR(50),
    @contrasena VARCHAR(50)
AS
SELECT loginUsuario, contrasena FROM Usuario
WHERE loginUsuario = @loginUsuario AND contrasena = @contrasena;
GO
