// Example: calls each job of the library once, against the database that BACKEND_CONNECTION names.
namespace Example
{
    using System;
    using System.Data.SqlClient;
    using DataAcces;
    using DataSource;
    using Models;

    public class Program
    {
        public static void Main()
        {
            // The user is added as a database administrator would: the library has no call for it.
            SqlConnection connection = DBConnection.Open();
            // The same login is checked at the end, where admin/secreto should print True and
            // admin/otra should print False.
            SqlCommand insert = new SqlCommand("INSERT INTO Usuario (nombre, loginUsuario, contrasena) VALUES (@nombre, @login, @contrasena)", connection);
            insert.Parameters.AddWithValue("@nombre", "Administrador");
            insert.Parameters.AddWithValue("@login", "admin");
            insert.Parameters.AddWithValue("@contrasena", "secreto");
            insert.ExecuteNonQuery();
            DBConnection.Close(connection);

            Console.WriteLine("Automotrices:");
            foreach (Automotriz automotriz in AutomotrizDAO.Consulta())
            {
                Console.WriteLine("  " + automotriz.AutomotrizID + " " + automotriz.Nombre);
            }

            // Maker 1 has to exist, because the car listing below reads each car's
            // Automotriz.Nombre.
            Auto auto = new Auto { Marca = "Sentra", AutomotrizID = 1, Precio = 250000 };
            // Inserta returns the new key, which is kept on the object because the stock and
            // withdrawal rows below point at this car.
            auto.AutoID = AutoDAO.Inserta(auto);
            Console.WriteLine("Auto registrado: " + auto.AutoID);

            Console.WriteLine("Autos:");
            foreach (Auto registrado in AutoDAO.Consulta())
            {
                // The listing holds every stored car, not just this run's: nothing here deletes
                // the car, so each run adds another Sentra.
                Console.WriteLine("  " + registrado.AutoID + " " + registrado.Marca + " de " + registrado.Automotriz.Nombre + ", " + registrado.Precio);
            }

            Inventario inventario = new Inventario { AutoID = auto.AutoID, Color = "Rojo", Transmicion = "Automatica", Cantidad = 3 };
            // The new stock id is kept so the withdrawal can name it and the delete below removes
            // exactly this row.
            inventario.InventarioID = InventarioDAO.Inserta(inventario);
            Console.WriteLine("En inventario: " + inventario.InventarioID);

            Console.WriteLine("Inventario:");
            foreach (Inventario existente in InventarioDAO.Consulta())
            {
                Console.WriteLine("  " + existente.InventarioID + " " + existente.Auto.Marca + " de " + existente.Automotriz.Nombre + ", " + existente.Color + ", " + existente.Transmicion + ", " + existente.Cantidad + " a " + existente.Auto.Precio);
            }

            RetiradoDAO.Inserta(new Retirados { AutoId = auto.AutoID, InventarioID = inventario.InventarioID, Fecha = DateTime.Now, Motivo = "Vendido" });
            Console.WriteLine("Retiro registrado");

            InventarioDAO.Elimina(inventario.InventarioID);
            // Only this run's stock row was deleted, so the count covers any stock the database
            // already held.
            Console.WriteLine("Quedan en inventario: " + InventarioDAO.Consulta().Count);

            // Consulta returns a bool, which prints as True or False.
            Console.WriteLine("Login admin/secreto: " + UsuarioDAO.Consulta("admin", "secreto"));
            Console.WriteLine("Login admin/otra: " + UsuarioDAO.Consulta("admin", "otra"));
        }
    }
}
