namespace Models
{
	/// <summary>
	/// Representa la clase de Inventario
	/// Atributos: InventarioId, AutoId, Color, Transmision, Cantidad,
	/// auto, automotriz y Imagen
	/// </summary>
	public class Inventario
	{
		private int inventarioID;
		/// <summary>
		/// AutoID and the Auto object are set independently. Changing one never updates the other.
		/// </summary>
		private int autoID;
		private string color;
		/// <summary>
		/// Color and Transmicion are free strings with no fixed set of values enforced here.
		/// </summary>
		private string transmicion;
		/// <summary>
		/// Cantidad is not range-checked, so zero or negative values are stored as given.
		/// </summary>
		private int cantidad;
		private Auto auto;
		/// <summary>
		/// Automotriz and Imagen are kept apart from those on Auto. They are not read through Auto,
		/// so the two copies can differ.
		/// </summary>
		private Automotriz automotriz;
		private string imagen;

		/// <summary>
		/// Obtiene o establece el valor de imagen
		/// </summary>
		public string Imagen
		{
			get { return imagen; }
			set { imagen = value; }
		}

		/// <summary>
		/// Obtiene o establece el valor de Automotriz
		/// </summary>
		public Automotriz Automotriz
		{
			get { return automotriz; }
			set { automotriz = value; }
		}

		/// <summary>
		/// Obtiene o establece el valor de auto
		/// </summary>
		public Auto Auto
		{
			get { return auto; }
			set { auto = value; }
		}

		/// <summary>
		/// Obtiene o establece el valor de Color
		/// </summary>
		public string Color
		{
			get { return color; }
			set { color = value; }
		}

		/// <summary>
		/// Obtiene o establece el valor de Cantidad
		/// </summary>
		public int Cantidad
		{
			get { return cantidad; }
			set { cantidad = value; }
		}

		/// <summary>
		/// Obtiene o establece el valor de Transmision
		/// </summary>
		public string Transmicion
		{
			get { return transmicion; }
			set { transmicion = value; }
		}

		/// <summary>
		/// Obtiene o establece el valor de AutoID
		/// </summary>
		public int AutoID
		{
			get { return autoID; }
			set { autoID = value; }
		}

		/// <summary>
		/// Obtiene o establece el valor de InventarioID
		/// </summary>
		public int InventarioID
		{
			get { return inventarioID; }
			set { inventarioID = value; }
		}
	}
}
