/*
 * Copies footer state from another footer, read through a dynamic reference whose members are
 * resolved at run time, into this one: VAT data is copied, discounts are seeded, shipping is
 * cloned and totals and withholding fields are assigned directly.
 */
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Data.SqlClient;



using brinoria;

using brinoria.ewbase;
using brinoria.interficies;

using brinoria.cliente;


namespace brinoria.docsven
{
    #region Namespaces

	using System.Web.Script.Serialization;
	using Newtonsoft.Json;
	using CallaBex.ERP.SEPA;
	using System.Security.Permissions;
	using Microsoft.Win32;
    using Sage.ConnectedServicesHub;
    using Newtonsoft.Json.Linq;


    #endregion

    public partial class Docsven
	{
		public partial class obveVanPie : IDocVentaPie, ISageReportsFilterProvider, IGetPropiedades
		{
			public virtual void _Clonar(dynamic toPie)
			{
				// When the source has no VAT data, the current _dtIva is kept as it is rather than
				// cleared.
				if (toPie._Iva != null)
				{
					this._dtIva = toPie._Iva.Copy();
				}
				// New and old values are set equal, so the copied value starts with no difference
				// between them.
				_nDtoPP._NewVal = _nDtoPP._OldVal = toPie._DtoPP;
				_nRecFinan._NewVal = _nRecFinan._OldVal = toPie._RecFinan;
				// Passing this footer's own document reference ties the cloned shipping object to
				// this document, not to the source's.
				_oPortes = toPie._Portes._Clonar(_oDocVentaRef);
                _nTotalDocumento = toPie._TotalDocumento;
                _nTotalBase = toPie._TotalBase;
                _nTotalPuntoVerde = toPie._TotalPuntoVerde;
                _nTotalPP = toPie._TotalPP;
                _nTotalRecFinan = toPie._TotalRecFinan;
                _eTipoRetFiscNoFisc = toPie._TipoRetFiscNoFisc;
                _nRetencionDoc = toPie._RetencionDoc;
                _nRetencionDocPorcen = toPie._RetencionDocPorcen;
                _cRetencionDocTipo = toPie._RetencionDocTipo;
                _nRetencionPorcen = toPie._RetencionPorcen;
                _nRetencionModo = toPie._RetencionModo;
                _lRecequiv = toPie._RecEquiv;
            }
		}
	}
}
