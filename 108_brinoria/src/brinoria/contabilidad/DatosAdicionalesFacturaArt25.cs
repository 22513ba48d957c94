/*
 * Holds five extra invoice values (three integer codes and two text fields) and fills them from an
 * accounting entry's SII data or from a database row. It can also reset them or copy them from
 * another instance. Each loader and the copy overwrite all five fields, and the reset sets them
 * back to zero and empty strings.
 */
using brinoria;
using System;
using System.Data;

namespace brinoria.contabilidad
{
	public class DatosAdicionalesFacturaArt25 : brinoria.interficies.IDatosAdicionalesFacturaArt25
    {
        public int _SII25Pago { get { return _nSII25Pago; } set { _nSII25Pago = value; } }
		public int _SII25TBien { get { return _nSII25TBien; } set { _nSII25TBien = value; } }
		public int _SII25TDoc { get { return _nSII25TDoc; } set { _nSII25TDoc = value; } }
		public string _SII25Prot { get { return _cSII25Prot; } set { _cSII25Prot = value; } }
		public string _SII25Nota { get { return _cSII25Nota; } set { _cSII25Nota = value; } }

		private int _nSII25Pago;
		private int _nSII25TBien;
		private int _nSII25TDoc;
		private string _cSII25Prot = "";
		private string _cSII25Nota = "";

		public DatosAdicionalesFacturaArt25()
		{
		}

		/// <summary>
		/// Copies the entry's values as they are, with no trimming, and always returns true. A null
		/// entry or null _DatosSII throws NullReferenceException.
		/// </summary>
		public bool _Load(brinoria.interficies.IAsientos toAsiento)
		{
			_nSII25Pago = toAsiento._DatosSII._SII25Pago;
			_nSII25TBien = toAsiento._DatosSII._SII25TBien;
			_nSII25TDoc = toAsiento._DatosSII._SII25TDoc;
			_cSII25Nota = toAsiento._DatosSII._SII25Nota;
			_cSII25Prot = toAsiento._DatosSII._SII25Prot;

			return true;
		}

		/// <summary>
		/// A DBNull in any integer column makes Convert.ToInt32 throw. Text columns are trimmed,
		/// and DBNull there becomes an empty string.
		/// </summary>
		public bool _Load(DataRow toDatos)
		{
			_nSII25Pago = Convert.ToInt32(toDatos["sii25pago"]);
			_nSII25TBien = Convert.ToInt32(toDatos["sii25tbien"]);
			_nSII25TDoc = Convert.ToInt32(toDatos["sii25tdoc"]);
			_cSII25Nota = Convert.ToString(toDatos["sii25nota"]).Trim();
			_cSII25Prot = Convert.ToString(toDatos["sii25prot"]).Trim();
			
			return true;
		}

		public void _DescargarDatos()
		{
			_nSII25Pago = 0;
			_nSII25TBien = 0;
			_nSII25TDoc = 0;
			_cSII25Nota = "";
			_cSII25Prot = "";
		}
		
		/// <summary>
		/// A null source leaves the current values as they were; it does not clear them.
		/// </summary>
		public void _Clonar(brinoria.interficies.IDatosAdicionalesFacturaArt25 toDatosArt25)
		{
			if (toDatosArt25 != null)
			{
				_nSII25Pago = toDatosArt25._SII25Pago;
				_nSII25TBien = toDatosArt25._SII25TBien;
				_nSII25TDoc = toDatosArt25._SII25TDoc;
				_cSII25Nota = toDatosArt25._SII25Nota;
				_cSII25Prot = toDatosArt25._SII25Prot;
			}
		}
	}
}
