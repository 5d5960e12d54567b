using System;

namespace Models
{
	/// <summary>
	/// Representa la clase de Retirados.
	/// Atributos: retiradoId, autoId, fecha, motivo, 
	/// inventarioID
	/// </summary>
	public class Retirados
	{
		private int retiradoID;
		private int autoId;
		/// <summary>
		/// If this is never assigned it keeps default(DateTime), which is DateTime.MinValue.
		/// </summary>
		private DateTime fecha;
		/// <summary>
		/// Motivo is stored exactly as given, and it may be null or empty.
		/// </summary>
		private string motivo;
		/// <summary>
		/// The inventory ID and the car ID are separate plain ints. Nothing here checks that they
		/// refer to the same car.
		/// </summary>
		private int inventarioID;

		/// <summary>
		/// Obtiene o establece el valor de inventarioID
		/// </summary>
		public int InventarioID
		{
			get { return inventarioID; }
			set { inventarioID = value; }
		}

		/// <summary>
		/// Obtiene o establece el valor de motivo
		/// </summary>
		public string Motivo
		{
			get { return motivo; }
			set { motivo = value; }
		}

		/// <summary>
		/// Obtiene o establece el valor de fecha
		/// </summary>
		public DateTime Fecha
		{
			get { return fecha; }
			set { fecha = value; }
		}

		/// <summary>
		/// Obtiene o establece el valor de autoId
		/// </summary>
		public int AutoId
		{
			get { return autoId; }
			set { autoId = value; }
		}

		/// <summary>
		/// Obtiene o establece el valor de retiradoId
		/// </summary>
		public int RetiradoID
		{
			get { return retiradoID; }
			set { retiradoID = value; }
		}


	}
}
