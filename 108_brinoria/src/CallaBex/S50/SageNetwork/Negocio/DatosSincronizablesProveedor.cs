using System;

namespace CallaBex.S50.SageNetwork.Negocio
{
	public class DatosSincronizablesProveedor : IEquatable<DatosSincronizablesProveedor>
	{
		public string Nombre { get; set; }
		public string CIF { get; set; }
		public string Direccion { get; set; }
		public string CodigoPostal { get; set; }
		public string Poblacion { get; set; }
		public string Provincia { get; set; }
		public string Pais { get; set; }
		public string Telefono { get; set; }
		public string Email { get; set; }
		public string Divisa { get; set; }

		/// <summary>
		/// Unlike the client snapshot, this one has no FechaBaja or EmailFacturacion, and Divisa is
		/// read from _Moneda.
		/// </summary>
		public DatosSincronizablesProveedor(brinoria.docscompra.Proveedor proveedor)
		{
			this.Nombre = proveedor._Nombre;
			this.CIF = proveedor._NIF;
			this.Direccion = proveedor._Direccion;
			this.CodigoPostal = proveedor._CodPost;
			this.Poblacion = proveedor._Poblacion;
			this.Provincia = proveedor._Provincia;
			this.Pais = proveedor._Pais;
			this.Telefono = proveedor._Telefono;
			this.Email = proveedor._Email;
			this.Divisa = proveedor._Moneda;
		}
		/// <summary>
		/// A null argument returns false. Each string is compared ordinally, and two nulls match
		/// each other. Equals(object) and GetHashCode are not overridden, so hashing still works on
		/// reference identity.
		/// </summary>
		public bool Equals(DatosSincronizablesProveedor other)
		{
			if (other == null)
				return false;

			return this.Nombre == other.Nombre && this.CIF == other.CIF && this.Direccion == other.Direccion && this.CodigoPostal == other.CodigoPostal &&
				this.Poblacion == other.Poblacion && this.Provincia == other.Provincia && this.Pais == other.Pais && this.Telefono == other.Telefono &&
				this.Email == other.Email && this.Divisa == other.Divisa;
		}
	}
}
