/*
 * Takes a snapshot of the client fields that get synchronised and compares two snapshots field by
 * field, so a caller can tell whether any of those values changed between two reads. The
 * constructor copies twelve values from a brinoria.cliente.Cliente, and Equals checks the same
 * twelve.
 */
using System;

namespace CallaBex.S50.SageNetwork.Negocio
{
	public class DatosSincronizablesCliente : IEquatable<DatosSincronizablesCliente>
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
		public DateTime? FechaBaja { get; set; }
		public string EmailFacturacion { get; set; }
		public string Divisa { get; set; }

		public DatosSincronizablesCliente(brinoria.cliente.Cliente cliente)
		{
			this.Nombre = cliente._Nombre;
			this.CIF = cliente._NIF;
			this.Direccion = cliente._Direccion;
			this.CodigoPostal = cliente._CodPost;
			this.Poblacion = cliente._Poblacion;
			this.Provincia = cliente._Provincia;
			this.Pais = cliente._Pais;
			this.Telefono = cliente._Telefono;
			this.Email = cliente._Email;
			this.FechaBaja = cliente._FechaBaja;
			this.EmailFacturacion = cliente._EmailFacturacion;
			this.Divisa = cliente._Moneda;
		}

		/// <summary>
		/// Strings compare by value and ordinally, and two nulls count as equal. FechaBaja is
		/// nullable, so two empty dates match, but an empty date never matches a set one.
		/// Equals(object) and GetHashCode are not overridden, so object.Equals and hashed
		/// collections still use reference identity.
		/// </summary>
		public bool Equals(DatosSincronizablesCliente other)
		{
			if(other == null)
				return false;

			if(this.Nombre == other.Nombre && this.CIF == other.CIF && this.Direccion == other.Direccion && this.CodigoPostal == other.CodigoPostal &&
				this.Poblacion == other.Poblacion && this.Provincia == other.Provincia && this.Pais == other.Pais && this.Telefono == other.Telefono &&
				this.Email == other.Email && this.FechaBaja == other.FechaBaja && this.EmailFacturacion == other.EmailFacturacion && this.Divisa == other.Divisa)
				return true;

			return false;
		}

	}
}
