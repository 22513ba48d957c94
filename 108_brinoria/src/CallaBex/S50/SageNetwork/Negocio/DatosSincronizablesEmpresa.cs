using System;

namespace CallaBex.S50.SageNetwork.Negocio
{
	public class DatosSincronizablesEmpresa : IEquatable<DatosSincronizablesEmpresa>
	{
		public string Nombre { get; set; }
		public string Nombre2 { get; set; }
		public string CIF { get; set; }
		public string Direccion { get; set; }
		public string CodigoPostal { get; set; }
		public string Poblacion { get; set; }
		public string Provincia { get; set; }
		public string Pais { get; set; }
		public string Telefono { get; set; }
		public string Movil { get; set; }
		public string Fax { get; set; }
		public string Email { get; set; }
		public string Web { get; set; }
		public string CodigoAdministracion { get; set; }
		public string NumeroTomoRegistro { get; set; }
		public string NumeroLibroRegistro { get; set; }
		public string NumeroSeccionRegistro { get; set; }
		public string NumeroFolioRegistro { get; set; }
		public string NumeroHojaRegistro { get; set; }
		public string RegistroMercantil { get; set; }

		/// <summary>
		/// Does nothing beyond letting the public constructor chain through this(), and it can't be
		/// called from outside the class.
		/// </summary>
		private DatosSincronizablesEmpresa()
		{
		}

		public DatosSincronizablesEmpresa(brinoria.empresa.Empresa empresa) : this()
		{
			this.Nombre = empresa._Nombre;
			this.Nombre2 = empresa._Nombre2;
			this.CIF = empresa._Cif;
			this.Direccion = empresa._Direccion;
			this.CodigoPostal = empresa._Codpos;
			this.Poblacion = empresa._Poblacion;
			this.Provincia = empresa._Provincia;
			this.Pais = empresa._Pais;
			this.Telefono = empresa._Telefono;
			this.Movil = empresa._Movil;
			this.Fax = empresa._Fax;
			this.Email = empresa._Email;
			this.Web = empresa._HTTP;
			this.CodigoAdministracion = empresa._CodigoAdministracion;
			this.NumeroTomoRegistro = empresa._NumeroTomoRegistro;
			this.NumeroLibroRegistro = empresa._NumeroLibroRegistro;
			this.NumeroSeccionRegistro = empresa._NumeroSeccionRegistro;
			this.NumeroFolioRegistro = empresa._NumeroFolioRegistro;
			this.NumeroHojaRegistro = empresa._NumeroHojaRegistro;
			this.RegistroMercantil = empresa._RegistroMercantil;
		}

		public bool Equals(DatosSincronizablesEmpresa other)
		{
			if (other == null)
				return false;

			return this.Nombre == other.Nombre && this.Nombre2 == other.Nombre2 && this.CIF == other.CIF && this.Direccion == other.Direccion &&
				this.CodigoPostal == other.CodigoPostal && this.Poblacion == other.Poblacion && this.Provincia == other.Provincia && this.Pais == other.Pais &&
				this.Telefono == other.Telefono && this.Movil == other.Movil && this.Fax == other.Fax && this.Email == other.Email && this.Web == other.Web &&
				this.CodigoAdministracion == other.CodigoAdministracion && this.NumeroTomoRegistro == other.NumeroTomoRegistro &&
				this.NumeroLibroRegistro == other.NumeroLibroRegistro && this.NumeroSeccionRegistro == other.NumeroSeccionRegistro &&
				this.NumeroFolioRegistro == other.NumeroFolioRegistro && this.NumeroHojaRegistro == other.NumeroHojaRegistro &&
				this.RegistroMercantil == other.RegistroMercantil;
		}

		/// <summary>
		/// Checks for null first, then for identity as a shortcut, then for the exact runtime type.
		/// A derived instance therefore never equals a base instance, which keeps the comparison
		/// symmetric. Only after these checks does it delegate to the twenty-field overload.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj == null)
				return false;

			if (ReferenceEquals(this, obj))
				return true;

			if (obj.GetType() != GetType())
				return false;

			return Equals(obj as DatosSincronizablesEmpresa);
		}

		/// <summary>
		/// Combines seven of the twenty compared fields. Every one of them is also checked in
		/// Equals, so equal snapshots always share a hash, while snapshots that differ only in
		/// CodigoPostal or the registry numbers collide. The properties are settable, so changing
		/// one of these seven after the object goes into a HashSet or dictionary makes it
		/// unfindable. HashCode.Combine is seeded per process, so the value must not be stored.
		/// </summary>
		public override int GetHashCode()
		{
			// Se usan solo datos sensibles para hacer el hash
			return HashCode.Combine(this.Nombre, this.Nombre2, this.CIF, this.Direccion, this.Poblacion, this.Telefono, this.Email);
		}
	}
}
