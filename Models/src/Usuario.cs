namespace Models
{
	/// <summary>
	/// Representa la clase de Usuario
	/// Atributos: usuarioId, nombre, loginUsuario, contraseña
	/// </summary>
	public class Usuario
	{
		/// <summary>
		/// UsuarioID defaults to 0 until it is assigned.
		/// </summary>
		private int usuarioID;
		private string nombre;
		/// <summary>
		/// No uniqueness or format rule is applied to LoginUsuario in this class.
		/// </summary>
		private string loginUsuario;
		/// <summary>
		/// The setter stores the value exactly as given, with no change applied.
		/// </summary>
		private string contrasena;
		
		/// <summary>
		/// Obtiene o establece el valor de Contraseña
		/// </summary>
		public string Contrasena
		{
			get { return contrasena; }
			set { contrasena = value; }
		}

		/// <summary>
		/// Obtiene o establece el valor de Login
		/// </summary>
		public string LoginUsuario
		{
			get { return loginUsuario; }
			set { loginUsuario = value; }
		}
		
		/// <summary>
		/// Obtiene o establece el valor de Nombre
		/// </summary>
		public string Nombre
		{
			get { return nombre; }
			set { nombre = value; }
		}

		/// <summary>
		/// Obtiene o establece el valor de UsuarioID
		/// </summary>
		public int UsuarioID
		{
			get { return usuarioID; }
			set { usuarioID = value; }
		}

	}
}
