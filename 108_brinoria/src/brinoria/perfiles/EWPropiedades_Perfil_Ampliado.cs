/*
 * Holds the property-grid settings a profile element adds to EWPropiedades_Perfil_Base: style use,
 * input order, position, size and a default value. Nested StringConverter classes fill the grid's
 * drop-downs from PROFILES lists. Default values pass through two shared stores: the DataTable
 * _DtValores_Defecto pairs each code with its display name, and PROFILES.listDefecto holds the
 * names the combo offers. Cargar_Valores_Defecto has to run first, because it clears the list,
 * adds the table's Codigo and Nombre columns and seeds them for each control class and _Tipodoc.
 * Devolver_Nombre_Valor_Defecto then maps between code and name, and Valores_Prefijados checks a
 * typed value against the database before adding it to the list.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using System.Linq;

using Newtonsoft.Json;

using brinoria.functions;
using brinoria.db;
using brinoria.formul;

namespace brinoria.perfiles
{
    public class EWPropiedades_Perfil_Ampliado : EWPropiedades_Perfil_Base
    {

        /// <summary>
        /// DefaultValue only tells the property grid which value counts as unchanged; it does not
        /// set _cAplicarEstilos, which starts at the enum's zero value. Subclasses override this
        /// property to hide it, and an override that declares no field of its own stores into this
        /// same protected field.
        /// </summary>
        [Category("Estilos")]
        [DisplayName("Aplicar estilos")]
        [Description("Desea aplicar al objeto los estilos configurados en el perfil.")]
        [DefaultValue(typeof(_Tipos_Si_No), "Si")]
        [Browsable(true)]
        public virtual _Tipos_Si_No _AplicarEstilos
        {
            get
            {
                return _cAplicarEstilos;
            }
            set
            {
                _cAplicarEstilos = value;
            }
        }
        /// <summary>
        /// Feeds the Valor por defecto drop-down from the shared PROFILES.listDefecto, so it shows
        /// whatever the last Cargar_Valores_Defecto or Valores_Prefijados call left there.
        /// Exclusive is false, so the user may also type a value that is not in the list, such as a
        /// client code.
        /// </summary>
        public class cmbDefecto_Perfiles : StringConverter
        {
            public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
            {
                return true;
            }
            public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
            {
                if (context != null)
                    if (context.Instance != null) { _ = context.PropertyDescriptor; }
                return new StandardValuesCollection(PROFILES.listDefecto);
            }
            public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
            {
                return false;
            }
        }

        /// <summary>
        /// Same pattern for PROFILES.listListados, but exclusive: the grid accepts only values from
        /// the list.
        /// </summary>
        public class cmb_Listados : StringConverter
        {
            public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
            {
                return true;
            }
            public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
            {
                if (context != null)
                    if (context.Instance != null) { _ = context.PropertyDescriptor; }
                return new StandardValuesCollection(PROFILES.listListados);
            }
            public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
            {
                return true;
            }
        }

        /// <summary>
        /// Works like cmb_Listados but draws on PROFILES.listMantes; only listed values are
        /// accepted.
        /// </summary>
        public class cmb_Mantes : StringConverter
        {
            public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
            {
                return true;
            }
            public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
            {
                if (context != null)
                    if (context.Instance != null) { _ = context.PropertyDescriptor; }
                return new StandardValuesCollection(PROFILES.listMantes);
            }
            public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
            {
                return true;
            }
        }

        /// <summary>
        /// Whether the element counts in the input order. The private backing field starts at No.
        /// Subclasses that hide this property declare their own field, so this one is not shared
        /// with them.
        /// </summary>
        [Category("Introducción")]
        [DisplayName("Introducción")]
        [Description("Tener en cuenta en el orden de introducción.")]
        [Browsable(true)]
        public virtual _Tipos_Si_No _Tabulacion
        {
            get
            {
                return _cTabulacion;
            }
            set
            {
                _cTabulacion = value;
            }
        }

        /// <summary>
        /// Browsable(false) keeps the bounds _X_minimo, Y_minimo, _Ancho_maximo and _Alto_maximo
        /// off the grid, but they stay public for code. Their setters store any value, and nothing
        /// here checks _X, _Y, _Alto or _Ancho against them.
        /// </summary>
        [Category("Posición")]
        [Browsable(false)]
        public Int32 _X_minimo
        {
            get
            {
                return _nX_minimo;
            }
            set
            {
                _nX_minimo = value;
            }
        }

        [Category("Posición")]
        [Browsable(false)]
        public Int32 Y_minimo
        {
            get
            {
                return _nY_minimo;
            }
            set
            {
                _nY_minimo = value;
            }
        }

        [Category("Posición")]
        [Browsable(false)]
        public Int32 _Ancho_maximo
        {
            get
            {
                return _nAncho_maximo;
            }
            set
            {
                _nAncho_maximo = value;
            }
        }

        [Category("Posición")]
        [Browsable(false)]
        public Int32 _Alto_maximo
        {
            get
            {
                return _nAlto_maximo;
            }
            set
            {
                _nAlto_maximo = value;
            }
        }

        /// <summary>
        /// _X and _Y accept any integer, negatives included; unlike _Alto and _Ancho, they have no
        /// minimum check.
        /// </summary>
        [Category("Posición")]
        [DisplayName("X")]
        [Description("Posición relativa en el eje X (Horizontal).")]
        [Browsable(true)]
        public virtual Int32 _X
        {
            get
            {
                return _nX;
            }
            set
            {
                _nX = value;
            }
        }

        [Category("Posición")]
        [DisplayName("Y")]
        [Description("Posición relativa en el eje Y (Vertical).")]
        [Browsable(true)]
        public virtual Int32 _Y
        {
            get
            {
                return _nY;
            }
            set
            {
                _nY = value;
            }
        }

        [Category("Posición")]
        [Browsable(false)]
        public Int32 _Margen
        {
            get
            {
                return _nMargen;
            }
            set
            {
                _nMargen = value;
            }
        }

        [Category("Tamaño")]
        [DisplayName("Alto")]
        [Description("Alto del objeto expresado en píxeles.")]
        [Browsable(true)]
        public virtual Int32 _Alto
        {
            get
            {
                return _nAlto;
            }
            // While _Cargando is true, as when a stored profile is being loaded, any value is
            // stored without checks. Otherwise a value below 1 shows a warning and is replaced by
            // the current _nAlto, so typing 0 over a height of 25 leaves 25.
            set
            {
                if (!_Cargando)
                {
                    int lnMin_Valor = 1;

                    if (value < lnMin_Valor)
                    {
                        brinoria.functions.FUNCTIONS._MessageBox("El valor mínimo para el alto es " + lnMin_Valor.ToString() + ".", "Gestión de perfiles", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        value = _nAlto;
                    }
                }

                _nAlto = value;
            }
        }

        [Category("Tamaño")]
        [DisplayName("Ancho")]
        [Description("Ancho del objeto expresado en píxeles.")]
        [Browsable(true)]
        public virtual Int32 _Ancho
        {
            get
            {
                return _nAncho;
            }
            // Same rule as _Alto: outside loading, a width below 1 raises the warning and the old
            // _nAncho is kept.
            set
            {
                if (!_Cargando)
                {
                    int lnMin_Valor = 1;

                    if (value < lnMin_Valor)
                    {
                        brinoria.functions.FUNCTIONS._MessageBox("El valor mínimo para el ancho es " + lnMin_Valor.ToString() + ".", "Gestión de perfiles", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        value = _nAncho;
                    }
                }

                _nAncho = value;
            }
        }

        /// <summary>
        /// Holds the display name, not the code: Cargar_Valores_Defecto fills it from
        /// Devolver_Nombre_Valor_Defecto, so ven_cli shows as Vendedor del cliente.
        /// Browsable(false) hides the property in this class.
        /// </summary>
        [Category("Valor por defecto")]
        [DisplayName("Valor por defecto")]
        [TypeConverter(typeof(cmbDefecto_Perfiles))]
        [Description("El valor que tendrá por defecto el elemento.")]
        [Browsable(false)]
        public virtual string _Defecto
        {
            get
            {
                return _cLista_Defecto;
            }
            set
            {
                _cLista_Defecto = value;
            }
        }

        /// <summary>
        /// Maps a default value between its code and its name using _DtValores_Defecto, which must
        /// already have the Codigo and Nombre columns. tcTipo_Busqueda names the column to match,
        /// and tcTipo_Devolver picks the column returned: Codigo returns Codigo, and any other
        /// value returns Nombre. After loading txtVendedor, (Codigo, Nombre, ven_cli) gives
        /// Vendedor del cliente, and (Nombre, Codigo, Vendedor del cliente) gives ven_cli. A value
        /// with no matching row comes back unchanged.
        /// </summary>
        public string Devolver_Nombre_Valor_Defecto(string tcTipo_Busqueda, string tcTipo_Devolver, string tcDefecto)
        {
            string lcValor = string.Empty;

            // Single quotes are doubled so the value stays inside the filter literal.
            // tcTipo_Busqueda goes in as a bare column name, so it has to be Codigo or Nombre or
            // Select throws. When several rows match, only the first is used.
            var loFilas = _DtValores_Defecto.Select(tcTipo_Busqueda + " = '" + Convert.ToString(tcDefecto)?.Replace("'", "''") + "' ");

            // Valor_Defecto is answered without the table, because no seeding call adds a row for
            // it.
            if (tcDefecto == "Valor_Defecto")
            {
                if (tcTipo_Devolver == "Codigo")
                {
                    lcValor = "Valor_Defecto";
                }
                else
                {
                    lcValor = "Valor por defecto";
                }
            }
            else if (loFilas.Count() > 0)
            {
                if (tcTipo_Devolver == "Codigo")
                {
                    lcValor = Convert.ToString(loFilas[0]["Codigo"]);
                }
                else
                {
                    lcValor = Convert.ToString(loFilas[0]["Nombre"]);
                }
            }
            else
            {
                lcValor = tcDefecto;
            }

            return lcValor;
        }

        /// <summary>
        /// Checks a value just entered in the default-value combo and returns what should be kept.
        /// A value already in PROFILES.listDefecto is returned unchanged with no query, and so is
        /// any value when _Tabla is not one of the six listed tables. For those six tables, a
        /// non-blank value is looked up as a CODIGO in _Tabla through DB.SQLValor, passing GESTION,
        /// or COMUNES for OPERARIO. If nothing comes back, the user is warned and
        /// tcValor_Defecto_Actual is returned instead.
        /// </summary>
        public string Valores_Prefijados(string tcValor_New, string tcValor_Defecto_Actual)
        {
            string lcValorRetorno = tcValor_New;

            string lcToFind = string.Empty;
            string lcTituloTabla = _Tabla;

            string lcCampoOrigenValor = string.Empty;
            string lcPlantOrigenValor = string.Empty;

            if (PROFILES.listDefecto.FindAll(lcValor => lcValor == tcValor_New).Count == 0)
            {
                if (_Tabla == "CLIENTES" || _Tabla == "OPERARIO" || _Tabla == "ALMACEN" || _Tabla == "FPAG" || _Tabla == "TARIFAS" || _Tabla == "VENDEDOR")
                {
                    lcCampoOrigenValor = "CODIGO";
                    lcPlantOrigenValor = "GESTION";
                    // The warning names the table in lower case unless the switch gives another
                    // word, so OPERARIO becomes operario and FPAG becomes forma de pago.
                    lcTituloTabla = _Tabla.ToLower();

                    switch (_Tabla)
                    {
                        case "CLIENTES": lcTituloTabla = "cliente"; break;
                        case "OPERARIO": lcPlantOrigenValor = "COMUNES"; break;
                        case "ALMACEN": lcTituloTabla = "almacén"; break;
                        case "FPAG": lcTituloTabla = "forma de pago"; break;
                        case "TARIFAS": lcTituloTabla = "tarifa"; break;
                        case "VENDEDOR": break;
                        default: lcCampoOrigenValor = ""; break;
                    }

                    if (!string.IsNullOrWhiteSpace(lcCampoOrigenValor) && !string.IsNullOrWhiteSpace(tcValor_New))
                    {
                        lcToFind = Convert.ToString(brinoria.db.DB.SQLValor(_Tabla, lcCampoOrigenValor, tcValor_New, lcCampoOrigenValor, lcPlantOrigenValor));

                        if (String.IsNullOrWhiteSpace(lcToFind))
                        {
                            brinoria.functions.FUNCTIONS._MessageBox("El código de " + lcTituloTabla + " indicado no existe.", "Gestión de perfiles", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            lcValorRetorno = tcValor_Defecto_Actual;
                        }
                        else
                        {
                            // Once the accepted code is in the shared list, it passes the first
                            // check next time with no second query.
                            PROFILES.listDefecto.Add(tcValor_New);
                        }
                    }
                }
            }

            return lcValorRetorno;
        }

        /// <summary>
        /// Rebuilds the default-value choices for one control. It empties PROFILES.listDefecto,
        /// adds the table's columns and seeds the fixed entries for tcClase. It then makes sure the
        /// current value is offered and selected in _Defecto. Entries appear in the combo in the
        /// order the seeding calls run.
        /// </summary>
        public void Cargar_Valores_Defecto(string tcValor_Defecto_Actual, string tcClase)
        {
            PROFILES.listDefecto.Clear();

            // These columns are added on every call, and a DataTable rejects a second column with
            // the same name, so this method runs once per instance. Only the shared list is
            // cleared here, not the table.
            _DtValores_Defecto.Columns.Add(new DataColumn("Codigo", Type.GetType("System.String")));
            _DtValores_Defecto.Columns.Add(new DataColumn("Nombre", Type.GetType("System.String")));

            //Añadimos los valores que siempre aparecerán en el combo:
            Valores_Prefijados_Nuevo("", "");

            // The case-specific entries appear only on simplified sales invoices (_Tipodoc 1); the
            // warehouse one also appears for _Tipodoc 2 when the global wl_torbetro is true.
            switch (tcClase)
            {
                case "txtCliente":
                case "txtClienteDocVen":
                    if (_Tipodoc == 1)
                    {   //Tipo de documento ventas: Factura simplificada.
                        Valores_Prefijados_Nuevo("cli_caja", "Cliente de la caja");
                    }
                    break;
                case "txtOperario":
                    if (_Tipodoc == 1)
                    {   //Tipo de documento ventas: Factura simplificada.
                        Valores_Prefijados_Nuevo("oper_caja", "Operario de la caja");
                    }
                    break;
                case "txtVendedor":
                    // For txtVendedor with _Tipodoc 2, the list gets Vendedor del cliente and then
                    // Vendedor de la empresa; with _Tipodoc 1, Vendedor de la caja sits between
                    // them.
                    Valores_Prefijados_Nuevo("ven_cli", "Vendedor del cliente");
                    if (_Tipodoc == 1)
                    {   //Tipo de documento ventas: Factura simplificada.
                        Valores_Prefijados_Nuevo("ven_caja", "Vendedor de la caja");
                    }
                    Valores_Prefijados_Nuevo("ven_emp", "Vendedor de la empresa");
                    break;
                case "txtAlmacen":
                    // The global wl_torbetro is read only when _Tipodoc is not 1, because || stops
                    // at a true left side.
                    if (_Tipodoc == 1 || (Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_torbetro")) && _Tipodoc == 2))
                    {   //Tipo de documento ventas: Factura simplificada.
                        Valores_Prefijados_Nuevo("alm_caja", "Almacén de la caja");
                    }
                    Valores_Prefijados_Nuevo("alm_emp", "Almacén de la empresa");
                    break;
                case "txtFormaPago":
                    Valores_Prefijados_Nuevo("fpag_cli", "Forma de pago del cliente");
                    break;
                case "txtTarifa":
                    Valores_Prefijados_Nuevo("tari_cli", "Tarifa del cliente");
                    if (_Tipodoc == 1)
                    {   //Tipo de documento ventas: Factura simplificada.
                        Valores_Prefijados_Nuevo("tari_caja", "Tarifa de la caja");
                    }
                    Valores_Prefijados_Nuevo("tari_emp", "Tarifa de la empresa");
                    break;
                // Any other class gets only the entry added before the switch.
                default:
                    break;
            }

            //Lo que viene en el valor por defecto actual.
            if (!string.IsNullOrWhiteSpace(tcValor_Defecto_Actual))
            {
                // The stored value is a code, and it is turned into its display name here. A code
                // with no row, such as a client code typed earlier, stays as it is.
                string lcValor_Defecto_Actual = Devolver_Nombre_Valor_Defecto("Codigo", "Nombre", tcValor_Defecto_Actual);

                // Valor_Defecto maps to Valor por defecto, which no seeding call adds to the list,
                // so that value is selected in _Defecto but not added to the list.
                if (tcValor_Defecto_Actual != "Valor_Defecto")
                {
                    // The check looks for the name but adds the raw code. For a seeded code like
                    // tari_cli, the name is already listed and nothing is added. For an unseeded
                    // code the name equals the code, so 000123 is added once and also selected as
                    // 000123.
                    if (PROFILES.listDefecto.FindAll(lcValor => lcValor == lcValor_Defecto_Actual).Count == 0)
                    {
                        PROFILES.listDefecto.Add(tcValor_Defecto_Actual);
                    }
                }

                _Defecto = lcValor_Defecto_Actual;
            }
        }
        
        /// <summary>
        /// Appends a code and name row to _DtValores_Defecto on every call, duplicates included.
        /// The name goes into PROFILES.listDefecto only if it is not already there, so the combo
        /// never shows the same name twice.
        /// </summary>
        private void Valores_Prefijados_Nuevo(string tcDefecto, string tcNombre)
        {
            DataRow loFila = _DtValores_Defecto.NewRow();

            loFila["Codigo"] = tcDefecto;
            loFila["Nombre"] = tcNombre;

            _DtValores_Defecto.Rows.Add(loFila);

            if (PROFILES.listDefecto.FindAll(lcValor => lcValor == tcNombre).Count == 0)
            {
                PROFILES.listDefecto.Add(tcNombre);
            }

            loFila = null;
        }

        Int32 _nX_minimo;
        Int32 _nAncho_maximo;

        Int32 _nY_minimo;
        Int32 _nAlto_maximo;

        Int32 _nAncho;
        Int32 _nAlto;
        Int32 _nX;
        Int32 _nY;
        Int32 _nMargen;
        /// <summary>
        /// Decides whether Valores_Prefijados checks a typed value in the database. The comparison
        /// is exact, so this has to be the upper-case table name, such as CLIENTES.
        /// </summary>
        public string _Tabla = string.Empty;
        public string _Codigo_Defecto = string.Empty;

        private string _cLista_Defecto = string.Empty;

        /// <summary>
        /// Public and created without columns; Cargar_Valores_Defecto adds Codigo and Nombre before
        /// any lookup.
        /// </summary>
        public DataTable _DtValores_Defecto = new DataTable();

        private _Tipos_Si_No _cTabulacion = _Tipos_Si_No.No;
        /// <summary>
        /// Protected so that subclass overrides of _AplicarEstilos can share this storage.
        /// </summary>
        protected _Tipos_Si_No _cAplicarEstilos;
    }
}
