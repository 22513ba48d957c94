/*
 * Holds the properties of one supplier reference line of an article, nested in the Referencias
 * collection of Articulo. The purchase price, expenses and six discount setters each call
 * ActualizarCoste, so the cost is recomputed from the current price and expenses. Price and
 * expenses are rounded with _AdaptarMascaraMoneda only when the parent is not loading. The color
 * setter checks a new value in one of three ways, chosen by _lTorbetro and the global "wl_color"
 * variable, and may fall back to the previous color. The default flag keeps lines of the same
 * supplier in step, and _Parent caches the typed parent in loParent, which _Predet reads.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using brinoria.interficies;
using brinoria.ewbase;
using brinoria.docscompra;
using log4net;
using brinoria.@global;
using brinoria.tpv;

namespace brinoria.articulo
{
    public partial class Articulo : ewMante, IArticulo
    {

        public partial class Referencias : ewManteTRel<Referencias.Referencia, Referencias.Clave>
        {
            public partial class Referencia : LinTRelBase

            {
                #region "Propiedades líneas"

                public string _Color
                {
                    get { return _cColor; }
                    set
                    {
                        // The previous color is kept so that a rejected value can be put back at
                        // the end of the setter.
                        string mozColAnt = _cColor;
                        if (_cColor != value)
                        {
                            // _SetValue stores the new value first; when it reports a change, the
                            // checks below run and the final assignment may overwrite it with the
                            // old color.
                            if (_SetValue(ref _cColor, value, "_Color"))

                            {
                                if (!_Parent._bIsLoading)
                                {
                                    if (_Parent != null)
                                    {
                                        // On this path the result of _Validar_Color_Torbetro never
                                        // reverts the value, and a blank color skips the check
                                        // entirely.
                                        if (_lTorbetro)
                                        {
                                            if (!string.IsNullOrWhiteSpace(value))
                                            {
                                                _Validar_Color_Torbetro(value);
                                            }
                                        }
                                        else if (Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_color")))
                                        {
                                            // With "wl_color" on, a blank color is not accepted
                                            // and the previous one is restored.
                                            if (!string.IsNullOrWhiteSpace(value))
                                            {
                                                // A false result here reverts. For example, old
                                                // "ROJO" and new "AZUL" that fails the check leaves
                                                // the line with "ROJO".
                                                if (!_Validar_Nuevo_Registro_Generico(value, "_Color", "Colores", "COMUNES"))
                                                {
                                                    value = mozColAnt;
                                                }
                                            }
                                            else
                                            {
                                                value = mozColAnt;
                                            }
                                        }
                                        else
                                        {
                                            // The sense is the opposite of the generic check
                                            // above: here a true result from
                                            // CamposTRel_Validar_Valor reverts to the previous
                                            // color.
                                            if (_Parent.CamposTRel_Validar_Valor("_Color", value, this))
                                            {
                                                value = mozColAnt;
                                            }
                                        }
                                    }
                                }
                                // This runs whenever _SetValue reported a change, even while
                                // loading, so the stored color is either the new value or the
                                // restored one.
                                _cColor = value;
                            }
                        }
                    }
                }

                public decimal _Pcompra
                {
                    get { return _nPcompra; }
                    set
                    {
                        if (_nPcompra != value)
                        {
                            if (!_Parent._bIsLoading)
                                value = _AdaptarMascaraMoneda(value);

                            // The field is not yet updated, so the new price is passed explicitly
                            // together with the current expenses.
                            ActualizarCoste(value, _Gastos);
                        }

                        // The assignment also runs when the value is unchanged, but then no
                        // rounding or recompute happens.
                        _nPcompra = value;
                    }
                }

                public decimal _Dto1
                {
                    get { return _nDto1; }
                    set
                    {
                        // Unlike price and expenses, each discount is stored without a change
                        // check and the cost is recomputed on every assignment, after the field is
                        // written.
                        _nDto1 = value;
                        ActualizarCoste(_Pcompra, _Gastos);
                    }
                }

                public decimal _Dto2
                {
                    get { return _nDto2; }
                    set
                    {
                        _nDto2 = value;
                        ActualizarCoste(_Pcompra, _Gastos);
                    }
                }


                public decimal _Dto3
                {
                    get { return _nDto3; }
                    set
                    {
                        _nDto3 = value;
                        ActualizarCoste(_Pcompra, _Gastos);
                    }
                }

                public decimal _Dto4
                {
                    get { return _nDto4; }
                    set
                    {
                        _nDto4 = value;
                        ActualizarCoste(_Pcompra, _Gastos);
                    }
                }

                public decimal _Dto5
                {
                    get { return _nDto5; }
                    set
                    {
                        _nDto5 = value;
                        ActualizarCoste(_Pcompra, _Gastos);
                    }
                }

                public decimal _Dto6
                {
                    get { return _nDto6; }
                    set
                    {
                        _nDto6 = value;
                        ActualizarCoste(_Pcompra, _Gastos);
                    }
                }
                public decimal _Gastos
                {
                    get { return _nGastos; }
                    set
                    {
                        if (_nGastos != value)
                        {
                            if (!_Parent._bIsLoading)
                                value = _AdaptarMascaraMoneda(value);

                            // Mirrors _Pcompra: the new expenses go in with the current price,
                            // because _nGastos is written only afterwards.
                            ActualizarCoste(_Pcompra, value);

                        }
                        _nGastos = value;
                    }
                }
                public bool _Predet
                {
                    get
                    {
                        // A line that is the only one in the collection and has no supplier is
                        // forced to be the default, and the getter writes that into _lPredet.
                        if (loParent._Items.Count() == 1 && string.IsNullOrWhiteSpace(_Proveedor))
                        {
                            _lPredet = true;
                        }
                        return _lPredet;
                    }
                    set
                    {
                        _lPredet = value;
                        // Propagation is skipped during import or when this line has no supplier;
                        // then only this line's flag changes.
                        if (!_LinkImport && loParent._Items.Count() > 0 && !string.IsNullOrWhiteSpace(_Proveedor))
                        {
                            foreach (Articulo.Referencias.Referencia item in loParent._Items)
                            {
                                // Setting true marks every line whose trimmed supplier equals this
                                // one as default and clears all others. For suppliers A, A and B,
                                // setting it on an A line leaves both A lines default and B not.
                                // Setting false clears only the same-supplier lines.
                                if (value)
                                {
                                    item._lPredet = false;
                                    // Only the other line's supplier is trimmed; this line's
                                    // _Proveedor is compared as it stands.
                                    if (item._Proveedor.Trim() == _Proveedor)
                                        item._lPredet = true;
                                }
                                else
                                {
                                    if (item._Proveedor.Trim() == _Proveedor)
                                        item._lPredet = false;
                                }
                            }
                        }
                    }
                }
                public DateTime _Fecha_Ult
                {
                    get { return _dFecha_Ult; }
                    set
                    {
                        // Only a real change stores the date and then refreshes the exchange rate
                        // through _ActualizarCambio with the supplier object and currency.
                        if (_dFecha_Ult != value)
                        {
                            _dFecha_Ult = value;
                            _ActualizarCambio(_oProveedor, _Moneda);

                        }
                    }
                }
                public bool _Cambiar
                {
                    get { return _lCambiar; }
                    set { _lCambiar = value; }
                }
                public string _Notas
                {
                    get { return _cNotas; }
                    set { _cNotas = value; }
                }
                public int _Com_estado
                {
                    get { return _nCom_estado; }
                    set { _nCom_estado = value; }
                }
                public DateTime _Com_fecha
                {
                    get { return _dCom_fecha; }
                    set { _dCom_fecha = value; }
                }

                public DateTime _Com_ini
                {
                    get { return _dCom_ini; }
                    set { _dCom_ini = value; }
                }

                public string _Sucursal
                {
                    get { return _cSucursal; }
                    set { _cSucursal = value; }
                }

                public override dynamic _Parent
                {
                    // Every read recasts the base parent and refreshes loParent, so _Predet sees
                    // the current parent; a parent of another type makes the cast throw.
                    get { loParent = (Referencias)base._Parent; return loParent; }
                    // The setter updates the cached typed reference and the base value together so
                    // both stay the same object.
                    set { loParent = (Referencias)value; base._Parent = value; }
                }
                public decimal _SubTotalCoste { get => _cCoste; set => _cCoste = value; }
                public decimal _Cambio { get => _dCambio; set => _dCambio = value; }
                #endregion
            }
        }
    }
}
