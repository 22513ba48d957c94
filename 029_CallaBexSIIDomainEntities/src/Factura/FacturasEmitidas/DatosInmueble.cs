/*
 * Holds a plain record of one enum value and one string, plus a typed list of these records whose
 * interface methods all forward to ListBase.
 */
using CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas;
using CallaBex.SII.Interfaces.Enum;
using System;
using System.Xml.Serialization;

namespace CallaBex.SII.Domain.Entities.Factura.FacturasEmitidas
{	
	[Serializable()]
	public class DatosInmueble : IDatosInmueble
	{
		
		private string _referenciaCatastralField;

		/// <summary>
		/// Defaults to the enum's zero value until set. It has no Specified partner, so nothing
		/// here marks it as unset.
		/// </summary>
		private CallaBex.SII.Interfaces.Enum.SituacionInmuebleType _situacionInmuebleField;

		public CallaBex.SII.Interfaces.Enum.SituacionInmuebleType SituacionInmueble
		{
			get {
				return this._situacionInmuebleField;
			}
			set {
				this._situacionInmuebleField = value;
			}
		}

		public string ReferenciaCatastral
		{
			get {
				return this._referenciaCatastralField;
			}
			set {
				this._referenciaCatastralField = value;
			}
		}
	}

	public class DatosInmuebleList : Domain.Entities.COM.ListBase<IDatosInmueble, DatosInmueble>, IDatosInmuebleList
	{
		public DatosInmuebleList() : base() { }
		public DatosInmuebleList(System.Collections.Generic.List<IDatosInmueble> list) : base(list) { }

		/// <summary>
		/// These are explicit implementations, so ToList, ToArray and ToObject called through
		/// IDatosInmuebleList run ListBase's versions unchanged.
		/// </summary>
		System.Collections.Generic.IList<IDatosInmueble> IDatosInmuebleList.ToList()
		{
			return base.ToList();
		}

		IDatosInmueble[] IDatosInmuebleList.ToArray()
		{
			return base.ToArray();
		}

		void IDatosInmuebleList.ToObject(System.Collections.Generic.IList<IDatosInmueble> list)
		{
			base.ToObject(list);
		}
	}
}
