namespace Models
{
	/// <summary>
	/// Representa la clase de Auto
	/// Atributos: AutoId, Marca, AutomotrizId, Precio, Imagen,
	/// Automotriz
	/// </summary>
	public class Auto
	{
		/// <summary>
		/// The key in AutomotrizID and the Automotriz object are kept in separate fields. Neither
		/// setter updates the other, so callers must keep them matching.
		/// </summary>
		private int autoID;
		private string marca;
		private int automotrizID;
		/// <summary>
		/// The price is a float, so it holds only about seven significant digits.
		/// </summary>
		private float precio;
		private string imagen;
		/// <summary>
		/// This field stays null until a caller assigns it, even when AutomotrizID is set.
		/// </summary>
		private Automotriz automotriz;

		/// <summary>
		/// Obtiene o establece el valor de imagen
		/// </summary>
		public string Imagen
		{
			get { return imagen; }
			set { imagen = value; }
		}

		/// <summary>
		/// Obtiene o establece el valor de automotriz
		/// </summary>
		public Automotriz Automotriz
		{
			get { return automotriz; }
			set { automotriz = value; }
		}

		/// <summary>
		/// Obtiene o establece el valor de Precio
		/// </summary>
		public float Precio
		{
			get { return precio; }
			set { precio = value; }
		}

		/// <summary>
		/// Obtiene o establece el valor de AutomotrizID
		/// </summary>
		public int AutomotrizID
		{
			get { return automotrizID; }
			set { automotrizID = value; }
		}

		/// <summary>
		/// Obtiene o establece el valor de Marca
		/// </summary>
		public string Marca
		{
			get { return marca; }
			set { marca = value; }
		}

		/// <summary>
		/// Obtiene o establece el valor de AutoID
		/// </summary>
		public int AutoID
		{
			get { return autoID; }
			set { autoID = value; }
		}
	}
}
