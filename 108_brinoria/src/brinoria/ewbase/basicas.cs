/*
 * Plain data holders for licence records, installation and licence-change requests, add-on links,
 * usage counts and option flags, with no behaviour of their own. LicenciasDatos gathers lists of
 * OpcFlag, UsrMenu and DatosTabla. It and LicenciasDatosUsuarios both extend LicenciaFWork48 and
 * so also carry its error text and manual flag.
 */
using System;
using System.Collections.Generic;
using brinoria.interficies;

namespace brinoria.ewbase
{
	public class Carencia
	{
		/// <summary>
		/// Starts as an empty string rather than null, so it can be read without a null check
		/// unless a caller assigns null.
		/// </summary>
		public string resultado="";
	}

	public class LicenciasDatos : LicenciaFWork48
	{
		public string Licencia { get; set; }
		public int Usuarios { get; set; }
		public string Version { get; set; }
		public string Motor { get; set; }
		public string Soperativo { get; set; }
		public int Memoria { get; set; }
		public int Grupos { get; set; }
		public int Ejercicios { get; set; }
		public int Baja { get; set; }
		public string DTS { get; set; }
		/// <summary>
		/// The list properties have no initializer, so they stay null until a caller assigns them.
		/// </summary>
		public List<OpcFlag> OpcFlags { get; set; }
		public List<UsrMenu> UsrMenu { get; set; }
		public int Apertura { get; set; }
		public int AperturaTraspasoDatos { get; set; }
		public string Resolucion { get; set; }
		public string Alianza { get; set; }
		public int Fwork48 { get; set; }
		public string FechaMigracion { get; set; }
		public int TipoActualizacion { get; set; }
		public string IdCustomer { get; set; }
		public List<DatosTabla> DatosUso { get; set; }
		public string VersionAnterior { get; set; }
        public int Notificaciones { get; set; }
	}

	public class LicenciasDatosUsuarios : LicenciaFWork48
	{
		public string Licencia { get; set; }
		public int Usuarios { get; set; }
		public string Terminal{get;set;}
		public int UsuariosHoy { get; set; }
		public string Soperativo { get; set; }
		public int Memoria { get; set; }
		public string Resolucion { get; set; }
		public int Sonumversion { get; set; }
	}

	/// <summary>
	/// Base for both licence-data classes, adding the Fwork48 value, its error text and whether it
	/// was set manually.
	/// </summary>
	public class LicenciaFWork48
	{
		public int Fwork48
		{
			get;set;
		}
		public string Fwork48_Error
		{
			get;set;
		}
		public bool Fwork48_Manual
		{
			get;set;
		}
	}

	public class LicenciasInstalacion
	{
		public string Licencia { get; set; }
		public string HashMac { get; set; }
		public string ErrorMessage { get; set; }
		public string Server { get; set; }
		public string Sage50serv { get; set; }
	}

	public class CambioLicencia
	{
		public string LicenciaActual { get; set; }
		public string LicenciaNueva { get; set; }
		public string Checksum { get; set; }
	}

	public class AddonLicencia
	{
		public string Licencia { get; set; }
		public string Addon { get; set; }
		public int Tipo { get; set; }
		public int Id { get; set; }
	}

	public class DatosUsoModelos
	{
		public string Licencia{get;set;}
		public string Modelo{get;set;}
		public string Tipo{get;set;}
		public string Ejercicio{get;set;}
	}

	/// <summary>
	/// Holds one usage total per company, table and year; LicenciasDatos.DatosUso keeps a list of
	/// these.
	/// </summary>
	public class DatosTabla
	{
		public string Empresa{get;set;}
		public string Tabla{get;set;}
		public string Ejercicio{get;set;}
		public int Total{get;set;}
	}

	/// <summary>
	/// Pairs a code with an integer value; implementing IOpcFlag lets it be passed wherever that
	/// interface is expected.
	/// </summary>
	public class OpcFlag : IOpcFlag
	{
		public string Codigo{get;set;}
		public int Valor{get;set;}
	}

	public class UsrMenu
	{
		public string Addon{get;set;}
		public int Id{get;set;}
		/// <summary>
		/// Decimal, unlike the int counts elsewhere here, so it can hold fractional values.
		/// </summary>
		public decimal Contador{get;set;}
		public string Ejercicio{get;set;}
	}
}
