using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Data.SqlClient;



using brinoria;

using brinoria.ewbase;
using brinoria.ewbase.Condiciones;
using brinoria.interficies;
using brinoria.Metodos;

using brinoria.cliente;
using brinoria.proveedor;
using brinoria.agentes;
using brinoria.sfa;
using brinoria.GestionCobrosYPagos;

using brinoria.webbase;

namespace brinoria.docsven
{
    #region Namespaces

    using ewdatosInterface;
	using ewControles;
	using System.Web.Script.Serialization;
	using Newtonsoft.Json;
	using CallaBex.ERP.SEPA;
	using CallaBex.ERP.SEPA.Interface;
	using CallaBex.ERP.SEPA.Interface.Entities.In;
	using ew.factelectro;
	using ewKFactelec;
	using ew.excel;
	using ew.pagoelectro;
	using ew.webbase;
	using ew.webbase.Extensions;
    using ew.webbase.webservices;
    using ew.webbase.maskinput;
    using ew.webbase.webparse;
	using ew.Design;
	using ew.fpcliprov;
	using ew.suertes;
	using WebSManager = ew.webbase.DesignSolution.WebServicesManager;
	using LogRetencionesCalculo = brinoria.log.LogRetencionesCalculo;
	using ew.S50Views;
	using ew.mn50;
	using CallaBex.ERP.SEPA.Interface.Services.Impl;
	using ew.docsys;
	using brinoria.ewbase.Peticiones;
	using ew.agentes;
	using ew.sfa.webScripts;
	using System.Security.Permissions;
	using Microsoft.Win32;
	using ew.ssw.Designer;
	using ew.sage50SDK;
    using CallaBex.ERP.SEPA.Interface.Services;
    using CallaBex.ERP.SEPA.Interface.Services.Impl.Dto.Transformation;
    using CallaBex.ERP.SEPA.Interface.Services.Dto.Transformation;
    using ew.webbase.extension;
    using Sage.ConnectedServicesHub;
    using ew.webbase.DesignSolution;
    using static CallaBex.ERP.SEPA.Interface.Services.RequestFinancialStatus;
    using Newtonsoft.Json.Linq;
    using CallaBex.ERP.SII.Interface.Entities.OutClasses;


    #endregion

    public partial class Docsven
	{
		public partial class obveVanPie : IDocVentaPie, ISageReportsFilterProvider, IGetPropiedades
		{
			/// <summary>
			/// The argument is dynamic, so a missing member on the source fails only at run time.
			/// </summary>
			public virtual void _Clonar(dynamic toPie)
			{
				if (toPie._Iva != null)
				{
					// The VAT table is copied, not shared, so later edits to this footer's
					// breakdown leave the source footer untouched; when the source has no table,
					// the current one is kept.
					this._dtIva = toPie._Iva.Copy();
				}
				// Setting both the new and old value to the source figure means the discount is
				// not seen as changed, so nothing that reacts to a change in it fires during the
				// copy.
				_nDtoPP._NewVal = _nDtoPP._OldVal = toPie._DtoPP;
				_nRecFinan._NewVal = _nRecFinan._OldVal = toPie._RecFinan;
				// Shipping charges are cloned against this footer's own document reference rather
				// than the source's, so the copy belongs to the new document.
				_oPortes = toPie._Portes._Clonar(_oDocVentaRef);
                // Totals are copied as stored, not recalculated, so the duplicate keeps exactly
                // the figures of the source footer.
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
