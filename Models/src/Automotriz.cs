namespace Models
{
	/// <summary>
	/// Representa la clase de Automotriz
	/// Atributos: AutomotrizId, Nombre
	/// </summary>
	public class Automotriz
	{
		private int automotrizID;
		private string nombre;

		/// <summary>
		/// Obtiene o establece el valor de Nombre
		/// </summary>
		public string Nombre
		{
			get { return nombre; }
			set { nombre = value; }
		}

		/// <summary>
		/// Obtiene o establece el valor de AutomotrizID
		/// </summary>
		public int AutomotrizID
		{
			get { return automotrizID; }
			set { automotrizID = value; }
		}
	}
}
