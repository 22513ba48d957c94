/*
 * Handles part of a purchase-document line: its number, identity and timestamps, its item code,
 * and the default quantity set when an item is chosen. Setting the item code checks it, refuses
 * the change when an origin line exists, clears size and colour for a new code, and removes
 * associated lines and extended data. It then loads defaults, may assign a default quantity, and
 * raises a field event on the owning document. The document is reached through `_oDocumentoRef`
 * and `DocCompra` as `dynamic`, so those members are resolved at run time. Item changes are
 * tracked as old/new pairs in `_ewCampoArticulo`.
 */
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.@global;
using System;
using System.Windows.Forms;

namespace brinoria.docscompra
{
    public partial class DocsCompra
    {
        #region clase ewDocCompraLin

        public partial class ewDocCompraLin : IDocCompraLin, IDocumentLinea, IDocumentoLineaExtensiones, ILineaOrdenable
        {
            #region Campos

            public virtual int _Linea
            {
                get
                {
                    return _nLinea;
                }
                set
                {
                    // Captures the previous and new number before `_nLinea` is overwritten; the
                    // event below fires only when this pair reports a change.
                    ewCampo lvCampo = new ewCampo(_nLinea, value);
                    // The first assignment from 0 skips renumbering; for example 0 to 5 calls
                    // neither method, while 5 to 7 calls both with (5, 7) before storing 7.
                    if (_nLinea != 0 && _nLinea != value)
                    {
                        _Cambio_Numero_Linea(_nLinea, value);
                        Actualizacion_Linea_Documentos_Relacionados(_nLinea, value);
                    }
                    _nLinea = value;

                    if (lvCampo._Changed())
                    {
                        ((dynamic)_oDocumentoRef)._Dispara_Event_Lin(CampsDocCompraLin.Linea, this, lvCampo);
                    }
                }
            }
            public virtual string _NumeroReal
            {
                get
                {
                    return _Numero;
                }
            }
            public virtual int _LineaReal
            {
                get
                {
                    return _Linea;
                }
            }

            public string _Proveedor
            {
                get
                {
                    // Read live from the owning document's header on each access, so it follows
                    // any later header change.
                    return ((dynamic)_oDocumentoRef)._Cabecera._Proveedor;
                }
            }
            public string _Guid_Id
            {
                get
                {
                    // Generated on first read, including when the stored value is only whitespace,
                    // then kept so later reads return the same uppercase value.
                    if (string.IsNullOrWhiteSpace(_cGuid_Id))
                    {
                        _cGuid_Id = System.Guid.NewGuid().ToString().ToUpper();
                    }
                    return _cGuid_Id;
                }
            }
            public DateTime _Created
            {
                get
                {
                    // The creation time is the moment of the first read, not the moment the line
                    // was built.
                    if (!_dCreated.HasValue)
                    {
                        _dCreated = DateTime.Now;
                    }
                    return (DateTime)_dCreated;
                }
            }
            public DateTime _Modified
            {
                get
                {
                    // Defaults to the time of the first read unless the setter assigned a value
                    // earlier.
                    if (!_dModified.HasValue)
                    {
                        _dModified = DateTime.Now;
                    }
                    return (DateTime)_dModified;
                }
                set
                {
                    _dModified = value;
                }
            }
            public virtual string _Articulo
            {
                get
                {
                    if (_ewCampoArticulo._NewVal == null)
                    {
                        // Writes an empty string back into the field so that later
                        // `_NewVal.ToString()` calls in the setter see a non-null value.
                        _ewCampoArticulo._NewVal = string.Empty;
                    }
                    return Convert.ToString(_ewCampoArticulo._NewVal).Trim();
                }
                set
                {
                    // Null and invalid codes are ignored without a message, leaving the line
                    // unchanged.
                    if (value == null)
                    {
                        return;
                    }

                    if (!_ValorCorrectoArticulo(value))
                    {
                        return;
                    }

                    if (_ewCampoArticulo._NewVal == null)
                    {
                        _ewCampoArticulo._NewVal = string.Empty;
                    }

                    // A different code is refused when `_ExisteLineaOrigen` reports an origin
                    // line, so lines linked to another document keep their item.
                    if (_ewCampoArticulo._Changed() || (value.Trim() != _oArticulo._Codigo))
                    {
                        if (_ExisteLineaOrigen(_Unidades, false, decimal.Zero))
                        {
                            return;
                        }
                    }

                    // The code is set on the item before validation, and the size and colour are
                    // saved so they can be restored if validation fails.
                    _oArticulo._Codigo = value.Trim();

                    string lcTallaAux = _oArticulo._Talla;
                    string lcColorAux = _oArticulo._Color;

                    // Size and colour belong to the previous item, so they are cleared only when
                    // the code really differs from the stored value.
                    if (_oArticulo._Codigo != _ewCampoArticulo._NewVal.ToString())
                    {
                        _oArticulo._Talla = string.Empty;
                        _oArticulo._Color = string.Empty;
                    }

                    string _cArticulo = value.Trim();
                    string lcDef = string.Empty;

                    decimal lnUnidades = 0.0M;
                    decimal lnUniCaja = 0.0M;
                    decimal lnPeso = 0.0M;
                    bool lbAsignarTallasColores = false;

                    // On success, validation returns through its ref arguments the units, weight,
                    // units per box, whether to apply sizes and colours, and a definition text.
                    if (_Validar_Articulo(ref lnUnidades, ref lnPeso, ref lnUniCaja, ref lbAsignarTallasColores, ref lcDef, this, _cArticulo))
                    {
                        _ewCampoArticulo._OldVal = _ewCampoArticulo._NewVal;

                        _ewCampoArticulo._NewVal = _oArticulo._Codigo;
                        // The clone is taken here, before the side effects below, and its new
                        // value is refreshed just before the event is raised.
                        ewCampo lvEwField = _ewCampoArticulo._Clonar();

                        if (_ewCampoArticulo._Changed() || lbAsignarTallasColores)
                        {
                            bool lbAsignaLinea = false;

                            DeleteLineasAsociadas(false);

                            if (!string.IsNullOrWhiteSpace(_Escandal))
                            {
                                _Escandal = "";
                            }

                            // Extended data is removed only when the line already had an item, not
                            // when the first item is chosen.
                            if (!string.IsNullOrWhiteSpace(Convert.ToString(_ewCampoArticulo._OldVal)))
                            {
                                ExtensionesComprasExt.__Delete_Extendido(this, false);
                            }

                            Cargar_Valores_Por_Defecto(_Peso);

                            // Units are assigned when validation asks for sizes and colours or
                            // when a default quantity applies; the definition is replaced only in
                            // that case.
                            if (lbAsignarTallasColores || Asignar_Unidades_Por_Defecto(ref lnUnidades, ref lnUniCaja))
                            {
                                lbAsignaLinea = Asignar_Unidades_Articulo(lnUnidades, lnPeso, lnUniCaja);

                                if (!string.IsNullOrWhiteSpace(lcDef))
                                    _Definicion = lcDef;
                            }

                            lvEwField._NewVal = _ewCampoArticulo._NewVal;
                            ((dynamic)_oDocumentoRef)._Dispara_Event_Lin(CampsDocCompraLin.Articulo, this, lvEwField);

                            // When no units were set, the lines are recalculated here, since
                            // setting `_Unidades` did not happen.
                            if (lbAsignaLinea == false)
                            {
                                _Recalcular_Lineas(false);
                                return;
                            }
                        }
                    }
                    else
                    {
                        ((dynamic)_oDocumentoRef)._MessageBox(_cMensajeValidaArticulo, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        // After a failed check, the item code, size and colour go back to their
                        // earlier values.
                        _oArticulo._Codigo = (string)_ewCampoArticulo._NewVal;
                        _oArticulo._Talla = lcTallaAux;
                        _oArticulo._Color = lcColorAux;
                    }
                }
            }

            protected virtual bool _Asignar_Unidades_Por_Defecto()
            {
                // Default quantities need both a linked form on the document and the company
                // setting enabled.
                return (bool)(((dynamic)DocCompra)._LinkForm && ((dynamic)EW_GLOBAL._Empresa)._InformarUnidadesDefecto);
            }

            private bool Asignar_Unidades_Por_Defecto(ref decimal tnUnidades, ref decimal tnUniCaja)
            {
                // Returns false without touching the ref values when defaults are off or the line
                // already has units.
                if (!_Asignar_Unidades_Por_Defecto() || _Unidades != 0)
                {
                    return false;
                }

                // With boxes enabled and an item box size above zero, one box is proposed;
                // otherwise one unit. For example, a box size of 12 gives `tnUniCaja` = 1 and
                // `tnUnidades` unchanged.
                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_cajas")) && Convert.ToDecimal(_oArticulo._Campo("unicaja")) > 0.0M)
                {
                    tnUniCaja = 1;
                }
                else
                {
                    tnUnidades = 1;
                }

                return true;
            }

            private void Asignar_Unidades_Por_Defecto_TipoIva()
            {
                decimal tnUnidades = 0.0M;
                decimal tnPeso = 0.0M;
                decimal tnUniCaja = 0.0M;

                // Applies only to a line with no item code.
                if (string.IsNullOrWhiteSpace(_Articulo) && Asignar_Unidades_Por_Defecto(ref tnUnidades, ref tnUniCaja))
                {
                    Asignar_Unidades_Articulo(tnUnidades, tnPeso, tnUniCaja);
                }
            }

            private bool Asignar_Unidades_Articulo(decimal tnUnidades, decimal tnPeso, decimal tnUniCaja)
            {
                bool lbAsignaLinea = false;

                if (tnPeso != 0)
                {
                    // Weight is written to both old and new values, so the field does not report
                    // it as a change.
                    _nPeso._NewVal = _nPeso._OldVal = tnPeso;
                    _bBarrasPeso = true;
                }

                if (tnUnidades != 0)
                {
                    _Unidades = tnUnidades;
                    lbAsignaLinea = true;
                }

                // Boxes are set only when no units were given and the item has a box size; for
                // example (0, 0, 1) with a box size of 12 sets `_Cajas` to 1 and returns false.
                if (tnUniCaja != 0 && tnUnidades == 0 && Convert.ToDecimal(_oArticulo._Campo("unicaja")) != 0)
                {
                    _Cajas = tnUniCaja;
                }

                return lbAsignaLinea;
            }
            #endregion
        }
        #endregion
    }
}
