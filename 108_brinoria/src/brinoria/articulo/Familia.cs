/*
 * Maintains product family records together with their discounts by quantity and date. Familia
 * exposes columns of the Familias table as typed properties over the inherited _lisCampos map,
 * checks the account columns against the data access layer, and blocks deletion while the family
 * code appears in dependent tables of two databases. Its discount lines live in the nested
 * Descuentos collection over Desc_Fam, which is created and loaded only on first use, and Familia
 * reloads, saves or deletes that collection alongside its own record. Line validation errors leave
 * through the collection's _Error_Validar_DescuentoFamilia event, and saving the collection first
 * revalidates every line.
 */
using brinoria.articulo.DataAccess;
using brinoria.ewbase;
using brinoria.@global;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Forms;
using static brinoria.articulo.Familia;
using static brinoria.articulo.Familia.Descuentos;
using Diccionarios = brinoria.@global.Diccionarios;


namespace brinoria.articulo
{
    public class Familia : ewMante
    {
        /// <summary>
        /// Null until _Descuentos is first read; _Load and _Save act on it only once it has been
        /// created.
        /// </summary>
        private Descuentos _oDescuentos;
        /// <summary>
        /// The data access object handed to the base, viewed as IFamiliaDA; it is null if the base
        /// holds an object of another type.
        /// </summary>
        private IFamiliaDA _dataAccessFamilia => _dataAccess as IFamiliaDA;

        /// <summary>
        /// Cuenta de compra
        /// </summary>
        public string _CtaCompra
        {
            // Each column property reads the column's _NewVal from _lisCampos and falls back to an
            // empty or zero value when the column is absent; setters store nothing for an absent
            // column.
            get { if (_lisCampos.ContainsKey("CTA_COMPRA")) { return _lisCampos["CTA_COMPRA"]._NewVal.ToString(); } return ""; }
            set
            {
                if (_lisCampos.ContainsKey("CTA_COMPRA"))
                {
                    var lbExisteCuenta = _dataAccessFamilia.ExisteCuenta(value);
                    // Blank text is accepted and clears the account. Any other value is stored
                    // only when the data access reports that the account exists; otherwise
                    // _Error_Message is set and the old value stays.
                    if (string.IsNullOrWhiteSpace(value) || (!string.IsNullOrWhiteSpace(value) && lbExisteCuenta))
                    {
                        _lisCampos["CTA_COMPRA"]._NewVal = value;
                        _Exportar_Null();
                    }
                    else
                    {
                        _Error_Message = "La cuenta de compra no existe.";
                    }
                }
            }
        }

        /// <summary>
        /// Cuenta de venta
        /// </summary>
        public string _CtaVenta
        {
            get { if (_lisCampos.ContainsKey("CTA_VENTA")) { return _lisCampos["CTA_VENTA"]._NewVal.ToString(); } return ""; }
            set
            {
                if (_lisCampos.ContainsKey("CTA_VENTA"))
                {
                    var lbExisteCuenta = _dataAccessFamilia.ExisteCuenta(value);
                    // Same rule as for the purchase account: blank clears it, and an unknown
                    // account is refused with a message.
                    if (string.IsNullOrWhiteSpace(value) || (!string.IsNullOrWhiteSpace(value) && lbExisteCuenta))
                    {
                        _lisCampos["CTA_VENTA"]._NewVal = value;
                        _Exportar_Null();
                    }
                    else
                    {
                        _Error_Message = "La cuenta de venta no existe.";
                    }
                }
            }
        }

        /// <summary>
        /// Margen
        /// </summary>
        public decimal _Margen
        {
            // The stored value is converted on every read, so a column value that
            // Convert.ToDecimal cannot handle throws here rather than returning 0.
            get { if (_lisCampos.ContainsKey("MARGEN")) { return Convert.ToDecimal(_lisCampos["MARGEN"]._NewVal); } return 0; }
            set { if (_lisCampos.ContainsKey("MARGEN")) { _lisCampos["MARGEN"]._NewVal = value; _Exportar_Null(); } }
        }
        /// <summary>
        /// Descuento en códigos
        /// </summary>
        public decimal _Descuen
        {
            get { if (_lisCampos.ContainsKey("DESCUEN")) { return Convert.ToDecimal(_lisCampos["DESCUEN"]._NewVal); } return 0; }
            set { if (_lisCampos.ContainsKey("DESCUEN")) { _lisCampos["DESCUEN"]._NewVal = value; _Exportar_Null(); } }
        }

        /// <summary>
        /// Foto
        /// </summary>
        public string _Foto
        {
            get { if (_lisCampos.ContainsKey("FOTO")) { return _lisCampos["FOTO"]._NewVal.ToString(); } return ""; }
            set { if (_lisCampos.ContainsKey("FOTO")) { _lisCampos["FOTO"]._NewVal = value; _Exportar_Null(); } }
        }
        /// <summary>
        /// Orden
        /// </summary>
        public int _Orden
        {
            get { if (_lisCampos.ContainsKey("ORDEN")) { return Convert.ToInt32(_lisCampos["ORDEN"]._NewVal); } return 0; }
            set { if (_lisCampos.ContainsKey("ORDEN")) { _lisCampos["ORDEN"]._NewVal = value; _Exportar_Null(); } }
        }
        /// <summary>
        /// Código de intrastat
        /// </summary>
        public string _CodIntra
        {
            get { if (_lisCampos.ContainsKey("COD_INTRA")) { return _lisCampos["COD_INTRA"]._NewVal.ToString(); } return ""; }
            set { if (_lisCampos.ContainsKey("COD_INTRA")) { _lisCampos["COD_INTRA"]._NewVal = value; _Exportar_Null(); } }
        }
        /// <summary>
        /// Código de intrastat dirección de expedición
        /// </summary>
        public string _AdiIntra
        {
            get { if (_lisCampos.ContainsKey("CODINTRADI")) { return _lisCampos["CODINTRADI"]._NewVal.ToString(); } return ""; }
            set { if (_lisCampos.ContainsKey("CODINTRADI")) { _lisCampos["CODINTRADI"]._NewVal = value; _Exportar_Null(); } }
        }
        /// <summary>
        /// Tipo de letra en el TPV
        /// </summary>
        public string _FontTpv
        {
            get { if (_lisCampos.ContainsKey("FONTTPV")) { return _lisCampos["FONTTPV"]._NewVal.ToString(); } return ""; }
            set { if (_lisCampos.ContainsKey("FONTTPV")) { _lisCampos["FONTTPV"]._NewVal = value; _Exportar_Null(); } }
        }
        /// <summary>
        /// Color de fondo en el TPV
        /// </summary>
        public int _BackColor
        {
            get { if (_lisCampos.ContainsKey("BACKCOLOR")) { return Convert.ToInt32(_lisCampos["BACKCOLOR"]._NewVal); } return 0; }
            set { if (_lisCampos.ContainsKey("BACKCOLOR")) { _lisCampos["BACKCOLOR"]._NewVal = value; _Exportar_Null(); } }
        }
        /// <summary>
        /// Color de letra en el TPV
        /// </summary>
        public int _ForeColor
        {
            get { if (_lisCampos.ContainsKey("FORECOLOR")) { return Convert.ToInt32(_lisCampos["FORECOLOR"]._NewVal); } return 0; }
            set { if (_lisCampos.ContainsKey("FORECOLOR")) { _lisCampos["FORECOLOR"]._NewVal = value; _Exportar_Null(); } }
        }
        /// <summary>
        /// Visible en TPV
        /// </summary>
        public bool _VerTPV
        {
            get { return _lisCampos.ContainsKey("VERTPV") && Convert.ToBoolean(_lisCampos["VERTPV"]._NewVal); }
            // Unlike the other column setters, this one calls _Exportar_Null even when the column
            // is absent.
            set { if (_lisCampos.ContainsKey("VERTPV")) { _lisCampos["VERTPV"]._NewVal = value; } _Exportar_Null(); }
        }
        /// <summary>
        /// Juntar fracciones
        /// </summary>
        public bool _Junfra
        {
            get { return _lisCampos.ContainsKey("JUNFRA") && Convert.ToBoolean(_lisCampos["JUNFRA"]._NewVal); }
            set { if (_lisCampos.ContainsKey("JUNFRA")) { _lisCampos["JUNFRA"]._NewVal = value; } _Exportar_Null(); }
        }

        public bool _HayCambiosTarifas
        {
            // Indexes both columns without checking that they exist, so it relies on TCP and
            // MARGEN being present; it is true when either of them reports a change.
            get { return _lisCampos["TCP"]._Changed() || _lisCampos["MARGEN"]._Changed(); }
        }

        /// <summary>
        /// Tabla de clidoc
        /// </summary>
        public string _TCP
        {
            get { if (!_lisCampos.ContainsKey("TCP")) { return string.Empty; } return Convert.ToString(_lisCampos["TCP"]._NewVal); }
            // Unlike the other column setters, this one does not call _Exportar_Null.
            set { if (_lisCampos.ContainsKey("TCP")) { _lisCampos["TCP"]._NewVal = value; } }
        }

        /// <summary>
        /// Descuentos por familia
        /// </summary>
        public Descuentos _Descuentos
        {
            get
            {
                // Built on first read with the current code and the same data access, then loaded;
                // later reads return the same instance until _Load discards it.
                if (_oDescuentos == null)
                {
                    _oDescuentos = new Descuentos(_Codigo, _dataAccessFamilia);
                    _oDescuentos._Load();
                }
                return _oDescuentos;
            }
        }
        public Familia() : this(null, new FamiliaDA()) { }
        public Familia(string tcCodigo) : this(tcCodigo, new FamiliaDA()) { }
        public Familia(IFamiliaDA familiaDA) : this(null, familiaDA) { }

        /// <summary>
        /// Sets the key column, database, table, title, screen name and form type that the
        /// inherited maintenance code works with. A code is assigned only when one is given, so the
        /// constructors without a code leave _Codigo untouched.
        /// </summary>
        public Familia(string tcCodigo, IFamiliaDA familiaDA) : base(familiaDA)
        {
            _Clave = "Codigo";
            _DataBase = "Gestion";
            _Tabla = "Familias";
            _TituloMantenimiento = "Mantenimiento de familias";
            _Pantalla = "FAMILIAS";
            _FormManteBaseType = typeof(Forms.frmFamilias);
            if (!string.IsNullOrEmpty(tcCodigo))
            {
                _Codigo = tcCodigo;
            }
        }

        /// <summary>
        /// Valida si la familia indicada tiene informada la cuenta de compras
        /// </summary>
        /// <param name="tcFamilia">Familia</param>
        /// <returns>Devuelve true si la familia indicada por parámetros tiene informada la cuenta de compra</returns>
        public bool _TieneCtaComprasInformada(string tcFamilia = "")
        {
            // A non-blank code builds a separate Familia with that code and the default data
            // access; otherwise the account is read from this instance.
            var loFamilia = !string.IsNullOrWhiteSpace(tcFamilia) ? new Familia(tcFamilia) : this;
            return (!string.IsNullOrWhiteSpace(loFamilia._CtaCompra));
        }

        /// <summary>
        /// Valida si la familia indicada tiene informada la cuenta de ventas
        /// </summary>
        /// <param name="tcFamilia">Familia</param>
        /// <returns>Devuelve true si la familia indicada por parámetros tiene informada la cuenta de ventas</returns>
        public bool _TieneCtaVentasInformada(string tcFamilia = "")
        {
            // Same choice between another family and this instance as for the purchase account.
            var loFamilia = !string.IsNullOrWhiteSpace(tcFamilia) ? new Familia(tcFamilia) : this;
            return (!string.IsNullOrWhiteSpace(loFamilia._CtaVenta));
        }

        public bool _Asignar_Orden()
        {
            // Delegates entirely to the data access layer and returns its result.
            return _dataAccessFamilia.AsignarOrdenPorDefecto();
        }

        /// <summary>
        /// Extrae los códigos de las subfamilias que tiene la familia del objeto
        /// </summary>
        /// <returns></returns>
        public List<string> ConsultarSubfamilias()
        {
            var lcSubfamilias = new List<string>();
            DataTable lcursor = new DataTable();

            // A null or empty result from the data access gives an empty list.
            lcursor = _dataAccessFamilia.GetSubfamilias(_Codigo);

            if (lcursor != null && lcursor.Rows.Count > 0)
            {
                foreach (DataRow lrow in lcursor.Rows)
                {
                    // Each row adds its codigo column as text, in the order the rows are returned.
                    lcSubfamilias.Add(Convert.ToString(lrow["codigo"]));
                }
            }
            return lcSubfamilias;
        }

        public override void _Load()
        {
            base._Load();

            // Si se ha actualizado la clave, hay que cargar los nuevos datos
            if (_Codigo == null) return;

            // An existing collection that is bound to a grid is rekeyed to the current code and
            // reloaded in place, so the grid keeps the same object. A collection without a grid is
            // dropped, and the next read of _Descuentos rebuilds it for the new code.
            if (_oDescuentos != null)
            {
                if (_oDescuentos._Grid != null)
                {
                    _oDescuentos._Claves._Familia._Valor = _Codigo;
                    _oDescuentos._Load();
                }
                else
                {
                    _oDescuentos = null;
                }
            }
        }

        [ExcludeFromCodeCoverage]
        public override bool _Save()
        {
            var lbGrabado = true;
            // Captured before base._Save so that the recalculation decision uses the change state
            // as it was when the save was requested.
            var lbCambiosTarifas = _HayCambiosTarifas;

            lbGrabado = base._Save();

            if (lbGrabado)
            {
                // Discount lines are saved only if they were ever loaded, and only after the
                // family record itself has saved. A failed discount save makes the whole result
                // false and skips the recalculation.
                if (_oDescuentos != null)
                {
                    lbGrabado = _oDescuentos._Save();
                }

                if (lbGrabado & lbCambiosTarifas)
                {
                    // Runs only when both saves succeeded and TCP or MARGEN had changed.
                    _RecalculaTarifas();
                }
            }
            return lbGrabado;
        }

        [ExcludeFromCodeCoverage]
        private void _RecalculaTarifas()
        {
            // Passes the family code, two empty strings and false to the VFP routine.
            object[] paramList = { _Codigo, "", "", false };
            brinoria.netvfp.NETVFP._Ejecutar_Funcion_VFP("CALCULAR_PVP_TCP_MANTE_NET", paramList, false);
        }

        /// <summary>
        /// Controla que la familia no esté asignada en otras tablas de gestión y comunes antes de borrarla
        /// </summary>
        /// <returns></returns>
        [ExcludeFromCodeCoverage]
        public override bool _Delete()
        {
            var lbBorrar = true;
            List<string> lcTablas = new List<string>();

            // Comprobar que no esté asignado en programa de gestión
            lcTablas.Clear();
            // Tables in the management database that refer to the family through a FAMILIA column;
            // a record found in any of them blocks the deletion.
            lcTablas.Add("LIN_DESC");
            lcTablas.Add("D_ALBVEN");
            lcTablas.Add("D_PRESUV");
            lcTablas.Add("PROMOART");
            lcTablas.Add("DESCUEN");
            lcTablas.Add("D_PLAPR");
            lcTablas.Add("TCPS");
            lcTablas.Add("D_PEDIVE");
            lcTablas.Add("MCAMPOS");
            lcTablas.Add("DESC_PRO");
            lcTablas.Add("D_ALBDEP");
            lcTablas.Add("SUBFAM");
            lbBorrar = lbBorrar && !_dataAccessFamilia.Existen_Registros(this, "GESTION", lcTablas, "FAMILIA");

            // Comprobar que no esté asignado en programas comunes
            lcTablas.Clear();
            // Tables in the shared database. They are checked only if the first set found nothing,
            // because && stops evaluating once lbBorrar is false.
            lcTablas.Add("COMPRAS");
            lcTablas.Add("ART_COMI");
            lcTablas.Add("RECOMPRAS");
            lbBorrar = lbBorrar && !_dataAccessFamilia.Existen_Registros(this, "COMUNES", lcTablas, "FAMILIA");

            if (lbBorrar)
            {
                // The family record is removed first, and its discount lines are deleted only
                // after that succeeds.
                if (base._Delete())
                {
                    // Reading _Descuentos creates and loads the lines if they are not loaded yet,
                    // so the lines stored for this code are the ones deleted.
                    if (_Descuentos != null)
                    {
                        _Descuentos._Delete();
                    }
                    return true;
                }
                return false;
            }
            // Reached only when a dependent record was found, in which case the method returns
            // false.
            _Error_Message = "Este código de familia está siendo utilizado por el programa. No se puede borrar el código de familia.";
            return lbBorrar;
        }

        /// <summary>
        /// The discount lines of one family, stored in Desc_Fam of the shared database and keyed by
        /// family code plus line number. It is also the IDescuento parent that the lines call back
        /// into for the loading flag and for error messages.
        /// </summary>
        public class Descuentos : ewManteTRel<Descuento, Familia.Descuentos.Clave>, IDescuento
        {
            public delegate void _Error_Validar_Actividad_Handler(string tcErrorMessage);
            
            /// <summary>
            /// Raised with the message text whenever a line or the collection rejects a value.
            /// </summary>
            public event _Error_Validar_Actividad_Handler _Error_Validar_DescuentoFamilia;

            /// <summary>
            /// Exposes the inherited loading flag so that line setters can skip their checks while
            /// rows are filled from storage.
            /// </summary>
            public bool _IsLoading
            {
                get { return _bIsLoading; }
            }
            public Descuentos() : this(null, new FamiliaDA()) { }
            public Descuentos(string tcCodigo) : this(tcCodigo, new FamiliaDA()) { }
            public Descuentos(IFamiliaDA familiaDA) : this(null, familiaDA) { }

            public Descuentos(string tcCodigoFamilia, IFamiliaDA familiaDA) : base(familiaDA)
            {
                CrearEstructura();
                // A family code is set as the filter key only when one is given; otherwise the key
                // keeps the empty value set by Clave.
                if (!string.IsNullOrEmpty(tcCodigoFamilia))
                {
                    _Claves._Familia._Valor = tcCodigoFamilia;
                }
            }

            private void CrearEstructura()
            {
                // Routes the inherited validation event to the same handler the lines call, so
                // both paths end at _Error_Validar_DescuentoFamilia.
                _Error_Validar_Valor += Descuentos__Error_Validar_Valor;
                _DataBase = "Comunes";
                _Tabla = "Desc_Fam";
                _Condicion = "";
                _Titulo_Browser = "Buscar descuento";
                // Family and line number are hidden and not editable but are still saved, since
                // together they form the row key.
                _AddCampoTRel("_Familia", "Familia", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto, null, 0, null, "");
                _AddCampoTRel("_Linia", "Linea", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Número, null, 0, null, "");
                // The ##/## mask makes the grid produce day/month text, which DescuentoLiniaBase
                // completes with the current year when it checks dates.
                _AddCampoTRel("_Fecha_Ini", "Fecha_Ini", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Fecha inicial", gridColumnsTypes.TextoFormateado, "##/##", 6, null, "");
                _AddCampoTRel("_Fecha_Fin", "Fecha_Fin", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Fecha final", gridColumnsTypes.TextoFormateado, "##/##", 6, null, "");
                // The unit and discount columns take their display masks from the global mask
                // dictionary.
                _AddCampoTRel("_Uni_Ini", "Uni_Ini", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Unidades iniciales", gridColumnsTypes.Número, new ewMascara(@global.EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_unidades).ToString()), 0, null, "");
                _AddCampoTRel("_Uni_Fin", "Uni_Fin", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Unidades finales", gridColumnsTypes.Número, new ewMascara(@global.EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_unidades).ToString()), 0, null, "");
                _AddCampoTRel("_Descuento", "Tan", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Descuento", gridColumnsTypes.Número, new ewMascara(@global.EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_tpc).ToString()), (decimal)5.5, null, "");
            }

            public void Descuentos__Error_Validar_Valor(string tcErrorMessage)
            {
                // With no subscriber the message is dropped and the grid is not refreshed.
                if (_Error_Validar_DescuentoFamilia != null)
                {
                    _Error_Validar_DescuentoFamilia(tcErrorMessage); // Devuelvo el evento al formulario 
                    _Refresh("");
                }
            }

            public override bool _Save()
            {
                // The && keeps base._Save from running when any line fails validation.
                return _Validate() && base._Save();
            }

            /// <summary>
            /// Checks all lines together, because rows read during loading skipped the setter
            /// checks. The rules are tested in order: zero discount, missing units, reversed units,
            /// then bad dates. The first rule broken by any row sends one message and returns
            /// false.
            /// </summary>
            public bool _Validate()
            {
                bool lbValido = true;
                string lcValue;

                // Cantidad 0, no permitido.
                if (_Items.Where(loRow => loRow._Descuento == 0).ToList().Count() > 0)
                {
                    lcValue = "Debe indicar un valor para el descuento";
                    Descuentos__Error_Validar_Valor(lcValue);
                    return false;
                }

                // Unidades obligatorias
                if (_Items.Where(loRow => loRow._Uni_Ini == 0 || loRow._Uni_Fin == 0).ToList().Count() > 0)
                {
                    lcValue = "Los descuentos deben tener informadas las unidades";
                    Descuentos__Error_Validar_Valor(lcValue);
                    return false;
                }

                // Unidades iniciales menor o igual a finales
                if (_Items.Where(loRow => loRow._Uni_Ini > loRow._Uni_Fin).ToList().Count() > 0)
                {
                    lcValue = "Las unidades finales deben ser más grandes que las iniciales";
                    Descuentos__Error_Validar_Valor(lcValue);
                    return false;
                }

                // Empty arguments make each line compare its own stored dates; an unparsable date,
                // or an end before the start, fails this step.
                if (_Items.Where(loRow => loRow._ValidarFechas("", "") == false).ToList().Count() > 0)
                {
                    lcValue = "Hay fechas incorrectas en los descuentos";
                    Descuentos__Error_Validar_Valor(lcValue);
                    return false;
                }

                return lbValido;
            }

            /// <summary>
            /// Row key: the family code filters the rows that belong to one family, and the line
            /// number identifies each row within it. They start as empty text and 0.
            /// </summary>
            public class Clave : interficies.IClaves
            {
                public ewbase.ClaveTRel _Familia { get; set; }
                public ewbase.ClaveTRel _Linia { get; set; }
                public Clave()
                {
                    _Familia = new ewbase.ClaveTRel();
                    _Familia._EsFiltro = true;
                    _Familia._Valor = "";
                    _Linia = new ewbase.ClaveTRel();
                    _Linia._EsCampoLinea = true;
                    _Linia._Valor = 0;
                }
            }


            public class Descuento : DescuentoLiniaBase, interficies.ILinTRel
            {
                private string _cFamilia = "";
                /// <summary>
                /// Typed back-reference, set through _Parent.
                /// </summary>
                private Descuentos loParent;
                public string _Familia { get { return _cFamilia; } set { _cFamilia = value; } }

                public override object _Parent
                {
                    get
                    {
                        return loParent;
                    }

                    set
                    {
                        // The direct cast makes any value other than null or a Descuentos throw
                        // InvalidCastException.
                        loParent = (Descuentos)value;
                    }
                }

                public Descuento() : base() { }

                public override bool Fila_Plena()
                {
                    // A row is full only with a non-zero discount, both unit bounds non-zero and
                    // both dates non-blank; for example, a discount of 5 with units 1 to 0 is not
                    // full. The order of the bounds and dates is not checked here.
                    return !_Descuento.Equals(0m)
                        && !(_Uni_Ini.Equals(0m) || _Uni_Fin.Equals(0m))
                        && !string.IsNullOrWhiteSpace(_Fecha_Ini)
                        && !string.IsNullOrWhiteSpace(_Fecha_Fin);
                }

            }
        }
    }
}
