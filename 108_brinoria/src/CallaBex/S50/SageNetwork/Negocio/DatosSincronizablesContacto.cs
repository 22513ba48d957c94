using System;

namespace CallaBex.S50.SageNetwork.Negocio
{
	public class DatosSincronizablesContacto : IEquatable<DatosSincronizablesContacto>
	{
		public bool Predet { get; set; }
		public string Persona { get; set; }
		public string Cargo { get; set; }
		public string Telefono { get; set; }
		public string Email { get; set; }

		/// <summary>
		/// Supplier and client contacts are copied into the same shape, so a contact from either
		/// source can be compared with one from the other through Equals.
		/// </summary>
		public DatosSincronizablesContacto(brinoria.docscompra.Proveedor.ContacTelefs.ContacTelef contacto)
		{
			this.Predet = contacto._Predet;
			this.Persona = contacto._Persona;
			this.Cargo = contacto._Cargo;
			this.Telefono = contacto._Telefono;
			this.Email = contacto._Email;
		}

		public DatosSincronizablesContacto(brinoria.cliente.Cliente.ContacTelefs.ContacTelef contacto)
		{
			this.Predet = contacto._Predet;
			this.Persona = contacto._Persona;
			this.Cargo = contacto._Cargo;
			this.Telefono = contacto._Telefono;
			this.Email = contacto._Email;
		}

		/// <summary>
		/// Only this typed overload compares values, so object.Equals and hashing stay
		/// reference-based.
		/// </summary>
		public bool Equals(DatosSincronizablesContacto other)
		{
			if (other == null)
				return false;

			return this.Predet == other.Predet &&
				   this.Persona == other.Persona &&
				   this.Cargo == other.Cargo &&
				   this.Telefono == other.Telefono &&
				   this.Email == other.Email;
		}
	}
}
