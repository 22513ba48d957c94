/*
 * Extends the parent's handling of this document with cached, lazily loaded state: a VeriFactu
 * flag computed once from global configuration, a draft number and letter read from the loaded
 * additional-data objects, and two additional-data objects that reload when the document's
 * identifiers no longer match them. A private check also reports whether certification is blocked
 * and can pass its message to _Mensaje_Error.
 */
using System;
using Newtonsoft.Json;

namespace gardenix.factucert.Negocio.Documentos
{
	public partial class ExtensionAlbaranVenta : ExtensionBaseAlbaran
	{
		private Clases.DatosAdicionalesFacturarAlbaran _oDatosAdicionalesFactura;

		private bool? _lVeriFactu;

		private DateTime? _dtFechaInicio;

		protected bool _VeriFactu
		{
			get
			{
				if (!this._lVeriFactu.HasValue)
				{
					// Computed once per instance, so later configuration changes are not seen
					// through this property.
					this._lVeriFactu = new bool?(this.HayVeriFactu());
				}
				return Convert.ToBoolean(this._lVeriFactu);
			}
		}

		public string _NumeroBorrador
		{
			get
			{
				string text = string.Empty;
				if (this._oDatosAdicionalesFactura != null)
				{
					text = this._oDatosAdicionalesFactura._Borrador;
				}
				// The document's own additional data is used only when the invoice data is missing
				// or gives a blank draft value.
				if (this._oDatosAdicionales != null && string.IsNullOrWhiteSpace(text))
				{
					text = this._oDatosAdicionales._Borrador;
				}
				return text;
			}
		}

		public string _LetraBorrador
		{
			get
			{
				string text = string.Empty;
				if (this._oDatosAdicionales != null && string.IsNullOrWhiteSpace(text))
				{
					text = this._oDatosAdicionales._Letra;
				}
				return text;
			}
		}

		private bool _lNoValidarSoloLectura;

		public bool _Solo_Lectura_disabled
		{
			get
			{
				return this._lNoValidarSoloLectura;
			}
			set
			{
				this._lNoValidarSoloLectura = value;
			}
		}

		public override Clases.DatosAdicionalesBase _DatosAdicionales
		{
			get
			{
				// The reload decision is taken before the object is created, so a newly created
				// object always counts as stale.
				bool lRecargar = (this._oDatosAdicionales == null) || (base._Documento._Numero != this._oDatosAdicionales._Numero) || (base._Documento._Letra != this._oDatosAdicionales._Letra);
				if (this._oDatosAdicionales == null)
				{
					this._oDatosAdicionales = new Clases.DatosTicket();
				}
				// Loading happens only for TBAI documents, so for other documents a new object
				// stays unloaded.
				if (lRecargar && this._IsDocumentTBAI())
				{
					this._oDatosAdicionales._Load(base._Documento);
				}
				return this._oDatosAdicionales;
			}
		}

		protected internal Clases.DatosAdicionalesBase _DatosAdicionalesFactura
		{
			get
			{
				// A change in the header's invoice number forces the invoice data to load again.
				bool lRecargar = (this._oDatosAdicionalesFactura == null) || (base._Documento._Cabecera._Factura != this._oDatosAdicionalesFactura._Numero);
				if (this._oDatosAdicionalesFactura == null)
				{
					this._oDatosAdicionalesFactura = new Clases.DatosAdicionalesFacturarAlbaran();
				}
				if (lRecargar)
				{
					this._oDatosAdicionalesFactura._Load(base._Documento._Empresa, base._Documento._Cabecera._Factura);
				}
				return this._oDatosAdicionalesFactura;
			}
		}

		protected override int _LongMaxNumeroSerieCertificada
		{
			get
			{
				return 8;
			}
		}

		private bool HayVeriFactu()
		{
			switch (FACTUCERT._SistemasCertificacionInstalados)
			{
				case Enums.SistemasCertificacionInstalados.VeriFactu:
				case Enums.SistemasCertificacionInstalados.TicketBaiYVerifactu:
					if (FACTUCERT._FactuCertConfig._SistemaCertificacionVeriFactu)
					{
						// Returns true only when VeriFactu is installed, it is enabled in the
						// configuration, and the territory equals 4.
						return FACTUCERT._FactuCertConfig._Territorio == 4;
					}
					break;
			}
			return false;
		}

		private bool ValidarBloqueoCertificacion(ref string tcMensaje, bool tlMensaje_error = false)
		{
			bool flag = true;
			tcMensaje = string.Empty;
			// When _Enc_Disp is set the check is skipped, leaving an empty message and a true
			// result.
			if (!FACTUCERT._FactuCertConfig._Enc_Disp)
			{
				tcMensaje = Clases.FunctionsFactuCert._ValidarBloqueoCertificacionDocumento(true);
				// A blank message means certification is not blocked.
				flag = string.IsNullOrWhiteSpace(tcMensaje);
				if (tlMensaje_error)
				{
					this._Mensaje_Error = tcMensaje;
				}
			}
			return flag;
		}
	}
}
