/*
 * Exercises the data-access classes against the SQL Server imitation that the Database fixture
 * starts once for this test class and reaches through BACKEND_CONNECTION. All tests share that one
 * database, so each writes its own rows and looks only for those, by the ids the inserts return or
 * by values it chose. The tests also rely on the loaded script having created maker 2 named
 * Toyota.
 */
namespace Tests
{
    using System;
    using System.Data.SqlClient;
    using System.IO;
    using System.Linq;
    using DataAcces;
    using DataSource;
    using Models;
    using Stubs;
    using Xunit;

    /// <summary>
    /// Starts the SQL Server stand-in on the project's script and points BACKEND_CONNECTION at it.
    /// </summary>
    public class Database
    {
        public Database()
        {
            // Port 0 lets the system pick a free port, and Start returns the port actually bound,
            // which goes into the connection string.
            int port = new SqlServerStub(Path.Combine(AppContext.BaseDirectory, "Automotriz.sql")).Start(0);
            // Setting the variable for the whole process is what lets DBConnection.Open, which
            // reads it on every call, reach this server.
            Environment.SetEnvironmentVariable("BACKEND_CONNECTION", "Data Source=127.0.0.1," + port + ";User ID=sa;Password=x;Encrypt=false");
        }
    }

    public class DAOTests : IClassFixture<Database>
    {
        private static int NewAuto(string marca)
        {
            // 199999.5 fits a float exactly (19 significant bits of 24), so tests can compare the
            // stored price with Assert.Equal after it comes back from the database.
            return AutoDAO.Inserta(new Auto { Marca = marca, AutomotrizID = 2, Precio = 199999.5f });
        }

        [Fact]
        public void AutomotrizConsultaListsTheSeededMakers()
        {
            Assert.Contains(AutomotrizDAO.Consulta(), a => a.AutomotrizID == 2 && a.Nombre == "Toyota");

            // More calls than the pool's 100 connections: each call must give back all it opens.
            for (int call = 0; call < 100; call++)
            {
                AutomotrizDAO.Consulta();
            }
        }

        [Fact]
        public void AutoInsertaReturnsNewIdsThatConsultaLists()
        {
            int corolla = NewAuto("Corolla");
            int yaris = NewAuto("Yaris");

            Assert.NotEqual(corolla, yaris);
            // Single also fails if the id appeared twice, so this checks that the id is unique in
            // the listing as well as present.
            Auto listed = AutoDAO.Consulta().Single(a => a.AutoID == yaris);
            Assert.Equal("Yaris", listed.Marca);
            Assert.Equal(199999.5f, listed.Precio);
            Assert.Equal("Toyota", listed.Automotriz.Nombre);
            Assert.Contains(AutoDAO.Consulta(), a => a.AutoID == corolla && a.Marca == "Corolla");

            for (int call = 0; call < 100; call++)
            {
                AutoDAO.Consulta();
            }
        }

        [Fact]
        public void InventarioInsertaConsultaElimina()
        {
            int autoID = NewAuto("Camry");
            int inventarioID = InventarioDAO.Inserta(new Inventario { AutoID = autoID, Color = "Azul", Transmicion = "Manual", Cantidad = 4 });

            Inventario listed = InventarioDAO.Consulta().Single(i => i.InventarioID == inventarioID);
            Assert.Equal(autoID, listed.AutoID);
            Assert.Equal("Camry", listed.Auto.Marca);
            Assert.Equal("Toyota", listed.Automotriz.Nombre);
            Assert.Equal("Azul", listed.Color);
            Assert.Equal("Manual", listed.Transmicion);
            Assert.Equal(4, listed.Cantidad);
            Assert.Equal(199999.5f, listed.Auto.Precio);

            InventarioDAO.Elimina(inventarioID);
            Assert.DoesNotContain(InventarioDAO.Consulta(), i => i.InventarioID == inventarioID);
        }

        [Fact]
        public void RetiradoInsertaRecordsTheWithdrawal()
        {
            int autoID = NewAuto("Prius");
            RetiradoDAO.Inserta(new Retirados { AutoId = autoID, InventarioID = 77, Fecha = new DateTime(2026, 12, 1), Motivo = "Vendido" });

            SqlConnection connection = DBConnection.Open();
            // The fresh autoID from NewAuto means only this test's withdrawal matches the query.
            SqlCommand select = new SqlCommand("SELECT motivo, inventarioID FROM Retirados WHERE autoID = @autoID", connection);
            select.Parameters.AddWithValue("@autoID", autoID);
            SqlDataReader reader = select.ExecuteReader();
            Assert.True(reader.Read());
            Assert.Equal("Vendido", reader["motivo"].ToString());
            // The value is compared as text, so the check holds whether the column comes back as a
            // number or as a string.
            Assert.Equal("77", reader["inventarioID"].ToString());
            DBConnection.Close(connection);
        }

        [Fact]
        public void UsuarioConsultaChecksLoginAndPassword()
        {
            SqlConnection connection = DBConnection.Open();
            SqlCommand insert = new SqlCommand("INSERT INTO Usuario (nombre, loginUsuario, contrasena) VALUES (@nombre, @login, @contrasena)", connection);
            insert.Parameters.AddWithValue("@nombre", "Ana");
            insert.Parameters.AddWithValue("@login", "ana");
            insert.Parameters.AddWithValue("@contrasena", "clave");
            insert.ExecuteNonQuery();
            DBConnection.Close(connection);

            Assert.True(UsuarioDAO.Consulta("ana", "clave"));
            Assert.False(UsuarioDAO.Consulta("ana", "otra"));
            // An empty login and password must fail too, since no test adds such a user.
            Assert.False(UsuarioDAO.Consulta("", ""));
        }

        [Fact]
        public void StockForACarThatDoesNotExistIsRefused()
        {
            // No test creates car 999999, so the database has to refuse the stock row, and that
            // refusal must reach the caller as SqlException.
            Assert.Throws<SqlException>(() => InventarioDAO.Inserta(new Inventario { AutoID = 999999, Color = "Rojo", Transmicion = "Manual", Cantidad = 1 }));
        }
    }
}
