/*
 * Holds the footer of a sales document: the financing surcharge, VAT table, shipping costs,
 * retention and the read-only totals. Changes made through the setters are passed to the owning
 * document in `_oDocVentaRef`, which recalculates, refreshes the form and raises a footer event
 * naming the changed field.
 */
using System;
using System.Data;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Windows.Forms;

using Microsoft.CSharp.RuntimeBinder;

using brinoria.global;
using brinoria.interficies;
using brinoria.ewbase;

namespace brinoria.docsven
{
	public partial class Docsven
	{
		public partial class obveVanPie : IDocVentaPie, ISageReportsFilterProvider, IGetPropiedades
		{
            /// <summary>
            /// A null stored value counts as zero in both the getter and the setter.
            /// </summary>
            public virtual decimal _RecFinan
            {
                get
                {
                    if (_nRecFinan._NewVal == null)
                    {
                        _nRecFinan._NewVal = 0.0m;
                    }
                    return Convert.ToDecimal(_nRecFinan._NewVal);
                }
                set
                {
                    if (_nRecFinan._NewVal == null)
                    {
                        _nRecFinan._NewVal = 0.0m;
                    }
                    _nRecFinan._OldVal = _nRecFinan._NewVal;
                    _nRecFinan._NewVal = value;
                    // The clone is taken after both values are assigned, so it keeps the previous
                    // value as its old value.
                    ewCampo _Valor_Antes_del_Campo = _nRecFinan._Clonar();
                    // Nothing is recalculated or raised when the value is unchanged.
                    if (_nRecFinan._Changed())
                    {
                        // The totals are recalculated and the form refreshed before the event, so
                        // listeners see the new totals.
                        _oDocVentaRef._Control_Modificado(true);
                        _Calcular_Total();
                        _nRecFinan._Update();
                        _oDocVentaRef._Refrescar_Form();
                        // The snapshot's new value is set again from the field before the snapshot
                        // goes with the event.
                        _Valor_Antes_del_Campo._NewVal = _nRecFinan._NewVal;
                        _oDocVentaRef._Dispara_Event_Pie(CampsDocVentaPie.RecFinan, _Valor_Antes_del_Campo);
                    }
                }
            }
            public DataTable _Iva
			{
				get { return _dtIva; }
                set
                {
                    _dtIva = value;
                    // The VAT event passes null instead of a field snapshot.
                    _oDocVentaRef._Dispara_Event_Pie(CampsDocVentaPie.Iva, null);
                }
			}
            
            public decimal _TotalDocumento
            {
                get { return _nTotalDocumento; }
            }

            /// <summary>
            /// This is the document total in the global currency. For a multi-currency document,
            /// the total is converted from the header currency at the header exchange rate and
            /// rounded with the amount mask. Otherwise it equals `_TotalDocumento`.
            /// </summary>
            public decimal _TotalImporte
            {
                get
                {
                    decimal value = _nTotalDocumento;

                    if (_oDocVentaRef._Multidivisa)
                    {
                        value = Divisa._Convertir_Importe_Moneda(value, _oDocVentaRef._Cabecera._Divisa, EW_GLOBAL._Moneda._Codigo, EW_GLOBAL._Moneda._MascaraPrecioVenta._Mascara_VFP, _oDocVentaRef._Cabecera._Cambio);
                        value = EW_GLOBAL._Moneda._MascaraImporte.Redondeo(value);
                    }

                    return value;
                }
            }
            /// <summary>
            /// Returns the unconverted total in the document's own currency.
            /// </summary>
            public decimal _TotalImporteDivisa
            {
                get { return _nTotalDocumento; }
            }
            public decimal _TotalBase
            {
                get { return _nTotalBase; }
            }
            public decimal _TotalPuntoVerde
            {
                get { return _nTotalPuntoVerde; }
            }
            public decimal _TotalPP
            {
                get { return _nTotalPP; }
            }
            public decimal _TotalRecFinan
            {
                get { return _nTotalRecFinan; }
            }
            public TipoRetencionVentas _TipoRetFiscNoFisc
            {
                get { return _eTipoRetFiscNoFisc; }
            }
            public decimal _RetencionDocPorcen
            {
                get { return _nRetencionDocPorcen; }
            }
            public string _RetencionDocTipo
            {
                get { return _cRetencionDocTipo; }
            }
            public decimal _RetencionDoc
            {
                get { return _nRetencionDoc; }
            }

            /// <summary>
            /// The shipping object is created on first access, so the getter never returns null.
            /// </summary>
            public IPortes _Portes
            {
                get
                {
                    if (_oPortes == null) _oPortes = new ewPortesVenta(_oDocVentaRef);
                    return _oPortes;
                }
                set
                {
                    if (_oPortes == null) _oPortes = new ewPortesVenta(_oDocVentaRef);
                    // The assigned value replaces the lazily created object, and it must be an
                    // `ewPortesVenta` or the cast throws.
                    _oPortes = (ewPortesVenta)value;
                    _oDocVentaRef._Dispara_Event_Pie(CampsDocVentaPie.Portes, null);

                }
            }

            /// <summary>
            /// This plain flag triggers no recalculation or event.
            /// </summary>
            public bool _RecEquiv
            {
                get { return _lRecequiv; }
                set { _lRecequiv = value; }
            }

            public decimal _RetencionPorcen
            {
                get { return _nRetencionPorcen; }
                set
                {
                    // Assigning the current value always reapplies it. A different value is
                    // applied only when `PuedoModificarRetencion` allows it, and is otherwise
                    // ignored silently.
                    if (_nRetencionPorcen == value || PuedoModificarRetencion())
                        _AplicarRetencionFiscal(value);
                }
            }

            
        }

	}
}
