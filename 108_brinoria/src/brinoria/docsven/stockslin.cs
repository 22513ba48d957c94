/*
 * Keeps the running totals of a sales document footer and handles edits to its prompt-payment
 * discount. The one-argument constructor stores the owning document, and the footer calls back
 * into it through dynamic dispatch whenever the discount changes. On a change, commission is
 * recalculated first, then the footer total, then the form is refreshed and a change event is
 * raised with the field.
 */
using System;
using System.Data;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.cliente;
using brinoria.articulo;
using velnetor;
using brinoria.formul;
using brinoria.interficies;


namespace brinoria.docsven
{
    public partial class Docsven
        {

        public partial class obveVanLin
            : IDocVentaLin, IDocumentLinea, IDocumentoLineaExtensiones, ILineaOrdenable
            {
 		}

    public partial class obveVanPie
        : IDocVentaPie, ISageReportsFilterProvider, IGetPropiedades
        {
			protected internal DataTable _dtIva;
			protected internal decimal _nTotalDocumento;
			protected internal decimal _nTotalBase;
			protected internal decimal _nTotalPP;
			protected internal decimal _nTotalRecFinan;
			protected internal TipoRetencionVentas _eTipoRetFiscNoFisc;
			protected internal decimal _nRetencionDoc;
			protected internal decimal _nRetencionDocPorcen;
            protected string _cRetencionDocTipo;
            protected dynamic _oDocVentaRef;
            protected internal ewPortesVenta _oPortes;
			protected internal decimal _nTotalPuntoVerde;
			protected bool _lRecequiv;
			protected internal ewCampo _nDtoPP = new ewCampo();
			protected internal ewCampo _nRecFinan = new ewCampo();
			/// <summary>
			/// Zero stored with one decimal place (scale 1).
			/// </summary>
			protected internal decimal _nRetencionPorcen = new decimal(0, 0, 0, false, (byte)(1));

			#region Constructor
			public obveVanPie()
			{
			}

			public obveVanPie(object toDocVenta)
			{
				_oDocVentaRef = toDocVenta;
			}
			#endregion

			#region Propiedades extendidas
			public Retencion _oRetencion { get; set; } = new Retencion();
			#endregion

			public virtual decimal _DtoPP
            {
                get
                {
                    // A null value is read as zero and written back, so both the conversion below
                    // and later change checks always work with a number.
                    if (this._nDtoPP._NewVal == null)
                    {
                        this._nDtoPP._NewVal = 0.0m;
                    }

                    return Convert.ToDecimal(this._nDtoPP._NewVal);
                }

                set
                {
                    if (this._nDtoPP._NewVal == null)
                    {
                        this._nDtoPP._NewVal = 0.0m;
                    }

                    // The previous value is kept in _OldVal so that _Changed can compare it with
                    // the new one.
                    this._nDtoPP._OldVal = this._nDtoPP._NewVal;
                    this._nDtoPP._NewVal = value;

                    // The copy is taken before _Update runs, and the new value is set on it before
                    // it is handed to the event.
                    ewCampo oDtoPP = this._nDtoPP._Clonar();

                    // The recalculation chain runs only when _Changed reports a difference.
                    if (this._nDtoPP._Changed())
                    {
                        ((dynamic)_oDocVentaRef)._Calcular_Comision_Doc();
                        this._Calcular_Total();
                        this._nDtoPP._Update();
                        ((dynamic)_oDocVentaRef)._Refrescar_Form();
                        oDtoPP._NewVal = this._nDtoPP._NewVal;
                        ((dynamic)_oDocVentaRef)._Dispara_Event_Pie(CampsDocVentaPie.DtoPP, oDtoPP);
                    }
                }
            }
        }
        }
}
