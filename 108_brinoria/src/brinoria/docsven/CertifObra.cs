/*
 * Holds the header of a construction certification. It gathers a budget (C_PRESUV/D_PRESUV), the
 * delivery notes already linked to it (C_ALBVEN/D_ALBVEN) and earlier entries in
 * C_CERTIF/D_CERTIF, and turns the units certified now into a new obveVanTPV albarán. Setting
 * _Obra, _Letra or _Presuven calls _CargarObra or _CargarPresupuesto, and each of these may set
 * the other's property; the cargandoobra and cargandopresupuesto flags stop that from looping.
 * _Load calls _LeerCertificado, which fills the CertifObraDetalle lines for a new certification
 * (certificado 0) or an existing one and then runs _CalcularTotals. _Generar creates the albarán,
 * stamps CERTIFIC on it in C_ALBVEN and rebuilds the navigation table from such stamped notes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;

using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.Design;

using System.Diagnostics.CodeAnalysis;

using brinoria.interficies;
using brinoria.functions;
using brinoria.db;
using brinoria.@global;
using brinoria.objetos;
using brinoria.ewbase;
using brinoria.ewbase.Attributes;
using brinoria.formul;
using brinoria.docventatpv;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.docsven
{
    public partial class CertifObra : DocumentoBase
    {
        /// <summary>
        /// Read from wl_ampven once per instance. In _LeerCertificado it widens the budget query to
        /// lines with an empty tipo_iva whose escandal ends in 'AMP'. In _Generar it excludes such
        /// lines without an article from the albarán.
        /// </summary>
        private bool _lAmpDefVentas = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_ampven"));
        /// <summary>
        /// Company code read once at construction. _LeerCertificado, _Generar and
        /// _CrearDataTableNavegacion use this copy, while _Suma_Numero, _Resta_Numero and
        /// _Comprobar_Existe_Documento read wc_empresa again on each call.
        /// </summary>
        private string wc_empresa = EW_GLOBAL._GetVariable("wc_empresa").ToString();
        private string wc_any = EW_GLOBAL._GetVariable("wc_any").ToString();
        private int lnLenArticulo = Convert.ToInt16(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_articulo));
        /// <summary>
        /// Number of the certification being viewed; 0 means a new one whose albarán has not been
        /// generated. _Load parses it from _Numero, _Generar sets it after saving and _New resets
        /// it. _LeerCertificado, _CalcularTotals and _DocumentoGenerado branch on it.
        /// </summary>
        private int certificado;

        /// <summary>
        /// Set while _CargarPresupuesto or _CargarObra runs, so each loader knows not to write back
        /// the property the other one was loaded from.
        /// </summary>
        private bool cargandopresupuesto;
        private bool cargandoobra;
        /// <summary>
        /// When true, _LeerCertificado also groups budget lines by DEFINICION and drops the
        /// tipo_iva filter, so comment lines appear as rows.
        /// </summary>
        private bool incluircomentarios;

        public brinoria.cliente.Obra _ObraObject;
        public obveVanPRESUP _PresupuestoObject;

        /// <summary>
        /// Document totals, rebuilt from the lines by _CalcularTotals and read by the report
        /// methods. The Div set is computed with _PrecioDiv instead of _Precio.
        /// </summary>
        public decimal _TotalPresup;
        public decimal _TotalAda;
        public decimal _TotalCert;
        public decimal _TotalFact;
        public decimal _TotalPresupDiv;
        public decimal _TotalAdaDiv;
        public decimal _TotalCertDiv;
        public decimal _TotalFactDiv;
        /// <summary>
        /// Re-entry guard for _New, _Load and _Save. _New assigns key properties whose setters
        /// start loaders, and this flag makes a nested _New or _Load return at once.
        /// </summary>
        private bool nofercodibase;

        private string _privateEmpresa = "";
        private string _privateLetra = "";
        private string _privatePresuven = "";
        private string _privateObra = "";
        private string _privateNumero = "";

        /// <summary>
        /// A non-blank _NumeroAlbaran means this certification already has its albarán: _Print
        /// needs it and _Generar refuses to run again. It is filled by _LeerCertificado from the
        /// first matching delivery-note row, or by _Generar.
        /// </summary>
        public string _NumeroAlbaran = "";
        public string _LetraAlbaran = "";

        /// <summary>
        /// Typed view of the base _Detalle. Inicializar sets _DetalleDocumentoType to
        /// CertifObraDetalle, so this cast matches.
        /// </summary>
        private CertifObraDetalle _CertifObraDetalle
        {
            get { return (CertifObraDetalle)_Detalle; }
        }

        [FieldName("Empresa")]
        [DisplayName("EMPRESA")]
        [DefaultValue("")]
        [DataType(DataType.Text)]
        public string _Empresa
        {
            get { return _privateEmpresa; }
            set { _privateEmpresa = value; }
        }

        [FieldName("Letra")]
        [DisplayName("LETRA")]
        [DocumentoBase.ReportProperty("Letra", "", "LETRA:")]
        public string _Letra
        {
            get { return _privateLetra; }
            set
            {
                // Fills _Empresa before anything else, so _CargarPresupuesto has a company to load
                // from.
                AsignarValoresClave();
                if (_privateLetra != value)
                {
                    _privateLetra = value;
                    // A changed letter reloads the budget. If that fails, _Presuven is cleared
                    // through its setter, which pads "" to ten spaces and calls _CargarPresupuesto
                    // with a blank number; that call returns true without loading.
                    if (!_CargarPresupuesto())
                        _Presuven = "";
                }
            }
        }

        [FieldName("Presuven")]
        [DisplayName("borrar")]
        [DocumentoBase.ReportProperty("Presuven", "", "borrar:")]
        [DefaultValue("")]
        [DataType(DataType.Text)]
        public string _Presuven
        {
            get { return _privatePresuven; }
            set
            {
                AsignarValoresClave();
                // Numbers are right-aligned to width 10, so "123" becomes seven spaces followed by
                // 123, and "" becomes ten spaces. _Numero uses the same padding, and so does the
                // number compared in _Comprobar_Existe_Documento.
                value = value.Trim().PadLeft(10);
                if (_privatePresuven != value)
                {
                    _privatePresuven = value;
                    // On a failed load the backing field is cleared directly, bypassing the setter
                    // so that no second load starts.
                    if (!_CargarPresupuesto())
                        _privatePresuven = "";
                }
                // The form refresh is skipped while loading. _Load sets _IsLoading, so only
                // changes made outside a load redraw here.
                if (_LinkForm && !_IsLoading)
                {
                    ((Forms.frmCertifObra)_FormMante)._Refresh();
                }
            }
        }

        [FieldName("Obra")]
        [DisplayName("OBRA")]
        [DocumentoBase.ReportProperty("Obra", "", "OBRA:")]
        public string _Obra
        {
            get { return _privateObra; }
            set
            {
                AsignarValoresClave();
                if (_privateObra != value)
                {
                    _privateObra = value;
                    // A changed obra calls _CargarObra, which may set _Letra and _Presuven. When
                    // it fails, the obra is cleared directly without another load.
                    if (!_CargarObra())
                        _privateObra = "";
                }
            }
        }

        /// <summary>
        /// Only pads the number to width 10 and stores it; unlike the other key setters it loads
        /// nothing. _Load converts it to certificado.
        /// </summary>
        [FieldName("Certific")]
        [DisplayName("NUMERO")]
        [DocumentoBase.ReportProperty("Numero", "", "NUMERO:")]
        [DefaultValue("")]
        [DataType(DataType.Text)]
        public string _Numero
        {
            get { return _privateNumero; }
            set
            {
                AsignarValoresClave();
                value = value.Trim().PadLeft(10);
                _privateNumero = value;
            }
        }

        [DefaultValue(false)]
        public bool _IncluirComentarios
        {
            get { return incluircomentarios; }
            set { incluircomentarios = value; }
        }

        /// <summary>
        /// Returns a new empty dictionary on every call.
        /// </summary>
        public override Dictionary<string, string> _Keys
        {
            get { return new Dictionary<string, string>(); }
        }

        /// <summary>
        /// Registers titles, the form type, the detail and line types and the report names with the
        /// base. _Clave, _DataBase and _Tabla are each assigned twice, and the later, empty
        /// assignments are the ones that remain. The queries in this class name their databases and
        /// tables themselves.
        /// </summary>
        protected override void Inicializar()
        {
            _Clave = "Empresa,Letra,Presuven,Obra,Certific";

            _DataBase = "GESTION";
            _Tabla = "c_certif";
            _Clave = "";

            _DataBase = "";
            _Tabla = "";


            _TituloMantenimiento = "Certificados de obra";
            _Pantalla = "CertifObra";
            _FormManteBaseType = typeof(brinoria.docsven.Forms.frmCertifObra);

            // These must name CertifObraDetalle and its Linia, since _CertifObraDetalle and the
            // loops over _Items cast to those types.
            _DetalleDocumentoType = typeof(CertifObraDetalle);
            _TypeLinea = typeof(CertifObraDetalle.Linia);
            _ReportTitlePreview = _TituloMantenimiento;
            _ReportBase = "DEV.CertifObra";
            _NombreAddon = "DEV";
            _Error_Message_After += CertifObra__Error_Message_After;

            // Fills the navigation table once the other settings are in place.
            _CrearDataTableNavegacion();
        }

        /// <summary>
        /// Shows the message in a message box only when this object is linked to a form and that
        /// form is not visible in the editing or new-record state; otherwise nothing is shown from
        /// here.
        /// </summary>
        private void CertifObra__Error_Message_After(string tcMissatge)
        {
            if (!(_FormMante != null && _FormMante.Visible && (_Estado == _EstadosMantenimiento.EditandoRegistro || _Estado == _EstadosMantenimiento.EntrandoNuevo)) && _LinkForm)
            {
                FUNCTIONS._MessageBox(tcMissatge, _TituloMantenimiento, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, (FormBase)null);
            }
        }

        /// <summary>
        /// Formats the eight document totals as strings for the report, using the importe mask of
        /// the requested currency. Each key receives a specific total: the ...Actual keys get
        /// _TotalFact, ...Anterior gets _TotalAda, ...Certificado gets _TotalCert and
        /// ...Presupuesto gets _TotalPresup, each paired with its Div counterpart.
        /// </summary>
        public override Dictionary<string, object> _Obtener_Filtros_SageReports(Dictionary<string, object> tdicParametros = null)
        {
            Dictionary<string, object> loRetorno = new Dictionary<string, object>();
            // All eight values start as the empty string, which is what the report gets when the
            // document is printed without values.
            string lcTiva = "";
            string lcTotalFact = lcTiva;
            string lcTotalFactDiv = lcTiva;
            string lcTotalCert = lcTiva;
            string lcTotalCertDiv = lcTiva;
            string lcTotalAda = lcTiva;
            string lcTotalAdaDiv = lcTiva;
            string lcTotalPresu = lcTiva;
            string lcTotalPresuDiv = lcTiva;
            // A _Valorado entry in the parameters takes precedence over the print setting, and its
            // value goes through Convert.ToBoolean.
            bool lbValorado = tdicParametros.ContainsKey("_Valorado") ? Convert.ToBoolean(tdicParametros["_Valorado"]) : _DocPrint._Valorado;



            // The currency comes from _Divisa only when that entry is a Divisa; any other value
            // falls back to EW_GLOBAL._Moneda.
            brinoria.ewbase.ewMascara mask = (tdicParametros.ContainsKey("_Divisa") && tdicParametros["_Divisa"] is brinoria.ewbase.Divisa ? (brinoria.ewbase.Divisa)tdicParametros["_Divisa"] : EW_GLOBAL._Moneda)._MascaraImporte;

            if (lbValorado)
            {
                lcTotalFactDiv = mask.StringFormatNet(_TotalFactDiv);
                lcTotalFact = mask.StringFormatNet(_TotalFact);
                lcTotalAdaDiv = mask.StringFormatNet(_TotalAdaDiv);
                lcTotalAda = mask.StringFormatNet(_TotalAda);
                lcTotalCertDiv = mask.StringFormatNet(_TotalCertDiv);
                lcTotalCert = mask.StringFormatNet(_TotalCert);
                lcTotalPresuDiv = mask.StringFormatNet(_TotalPresupDiv);
                lcTotalPresu = mask.StringFormatNet(_TotalPresup);
            }
            loRetorno.Add("wc_ObraTotalActualDiv", lcTotalFactDiv);
            loRetorno.Add("wc_ObraTotalActual", lcTotalFact);
            loRetorno.Add("wc_ObraTotalAnteriorDiv", lcTotalAdaDiv);
            loRetorno.Add("wc_ObraTotalAnterior", lcTotalAda);
            loRetorno.Add("wc_ObraTotalCertificadoDiv", lcTotalCertDiv);
            loRetorno.Add("wc_ObraTotalCertificado", lcTotalCert);
            loRetorno.Add("wc_ObraTotalPresupuesto", lcTotalPresu);
            loRetorno.Add("wc_ObraTotalPresupuestoDiv", lcTotalPresuDiv);

            return loRetorno;
        }

        /// <summary>
        /// Appends one row to the caller's line table showing the amount certified before this one.
        /// When printing with values it puts _TotalAdaDiv in the importe, importemon, precio and
        /// preciomon columns; otherwise it puts 0 in all four. The table must already have those
        /// columns and descripcion.
        /// </summary>
        public void _AddLineaCertificacionObras(ref DataTable tdLineas, Dictionary<string, object> tdicParametros)
        {
            bool lbValorado = tdicParametros.ContainsKey("_Valorado") ? Convert.ToBoolean(tdicParametros["_Valorado"]) : _DocPrint._Valorado;

            brinoria.ewbase.Divisa loMoneda;
            string lcSimbolo;
            DataRow loRow;

            loMoneda = (tdicParametros.ContainsKey("_Divisa") && tdicParametros["_Divisa"] is brinoria.ewbase.Divisa ? (brinoria.ewbase.Divisa)tdicParametros["_Divisa"] : EW_GLOBAL._Moneda);
            loRow = tdLineas.NewRow();

            // The currency symbol is added in brackets only when the currency is not the
            // company's; for the company currency the placeholder in the description is filled
            // with an empty string.
            lcSimbolo = (brinoria.ewbase.Divisa._EsDivisaEmpresa(loMoneda._Codigo) ? "" : string.Format("({0})", loMoneda._ObtenerSimboloDivisa()));
            loRow["descripcion"] = string.Format("Importe certificación anterior {0}", lcSimbolo);
            if (lbValorado)
                loRow["importe"] = loRow["importemon"] = loRow["precio"] = loRow["preciomon"] = _TotalAdaDiv;
            else
                loRow["importe"] = loRow["importemon"] = loRow["precio"] = loRow["preciomon"] = 0;
            tdLineas.Rows.Add(loRow);
        }


        /// <summary>
        /// Prints the albarán generated for this certification rather than the certification
        /// itself. Without an albarán number, or when the albarán cannot be loaded, only an error
        /// box is shown.
        /// </summary>
        public override void _Print()
        {            
            obveVanTPV loDocVentaTPV = new obveVanTPV();

            if (!string.IsNullOrWhiteSpace(_NumeroAlbaran))
            {
                if (loDocVentaTPV._Load(_Empresa, _NumeroAlbaran, _LetraAlbaran, "GESTION"))
                {
                    new DocPrintVentaObra(loDocVentaTPV)._Show_Print(2);
                    return;
                }
                else
                    FUNCTIONS._MessageBox("No se encuentra el documento.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
            }
            else
                FUNCTIONS._MessageBox("Solo puede imprimir certificaciones generadas.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
        }

        /// <summary>
        /// Fills _privateEmpresa from wc_empresa only when it is blank. Every key setter calls this
        /// before comparing values.
        /// </summary>
        protected override void AsignarValoresClave()
        {
            if (string.IsNullOrWhiteSpace(_privateEmpresa))
                _privateEmpresa = EW_GLOBAL._GetVariable("wc_empresa").ToString();
        }

        /// <summary>
        /// Resets the document so that it waits for a code. The guard stops the property
        /// assignments below from re-entering _New.
        /// </summary>
        public override void _New(string tcCodigo = "")
        {
            if (nofercodibase)
                return;
            nofercodibase = true;
            certificado = 0;
            // These assignments go through the setters. _Obra ends as "", while _Presuven ends as
            // ten spaces because of its padding. Each clear runs _CargarObra or _CargarPresupuesto
            // with a blank value, which returns without querying and leaves _PresupuestoObject
            // empty.
            _Obra = "";
            _Presuven = "";
            _Letra = "";
            _Numero = "";
            _CertifObraDetalle._Clear();
            _NumeroAlbaran = "";
            _LetraAlbaran = "";
            _TotalAda = 0;
            _TotalCert = 0;
            _TotalFact = 0;
            _TotalPresup = 0;
            _TotalAdaDiv = 0;
            _TotalCertDiv = 0;
            _TotalFactDiv = 0;
            _TotalPresupDiv = 0;
            // EsperandoCodigo is set last, after the lines and the totals have been cleared.
            _Estado = _EstadosMantenimiento.EsperandoCodigo;
            nofercodibase = false;
        }

        /// <summary>
        /// Reads the certification named by _Obra, _Letra, _Presuven and _Numero. _IsLoading is set
        /// for the duration, so line setters skip ActualizarLinea and property setters skip form
        /// refreshes while the data is filled in.
        /// </summary>
        public override void _Load()
        {
            if (nofercodibase)
                return;
            nofercodibase = true;
            _IsLoading = true;
            _Estado = _EstadosMantenimiento.EntrandoNuevo;

            // Convert.ToInt32 accepts the leading spaces left by padding, so "         7" gives 7.
            // A blank number leaves certificado as it was.
            if (!string.IsNullOrWhiteSpace(_privateNumero))
                certificado = Convert.ToInt32(_privateNumero);

            if (_LeerCertificado())
            {
                // For a new certification that has no number yet, the next free number is fetched.
                // If _LeerCertificado has set an error message, that step is skipped.
                if (String.IsNullOrWhiteSpace(_Error_Message) && string.IsNullOrWhiteSpace(_Numero) && !_Suma_Numero())
                {
                    _Error_Message = "No ha sido posible dar número de certificado.";
                    return;
                }

                // A successful read moves to EditandoRegistro. A failed read stays in
                // EntrandoNuevo and resets the number.
                _Estado = _EstadosMantenimiento.EditandoRegistro;
            }
            else
            {
                certificado = 0;
                _Numero = "";
            }
            nofercodibase = false;
            _IsLoading = false;
        }

        /// <summary>
        /// Returns false on both paths; the records of a certification are written by _Generar
        /// through the albarán.
        /// </summary>
        public override bool _Save()
        {
            if (nofercodibase)
                return false;
            return false;
        }

        /// <summary>
        /// Proposes the next certification number for the current company, letter, budget and obra.
        /// It takes the highest LITROS or CERTIFIC on the matching C_ALBVEN headers and the highest
        /// CERTIFIC in C_CERTIF, and adds 1 to the larger. Whenever either value is 0 and the
        /// SQLValor lookup for the current wc_any is not blank, that value is read again from the
        /// GESTION-1 database. Example: notes with LITROS 3 and CERTIFIC 5 and a C_CERTIF maximum
        /// of 4 give 6, stored as "         6".
        /// </summary>
        public override bool _Suma_Numero()
        {
            string numeroMax = string.Empty;
            string ls_sql = "";
            DataTable loDatos = null;
            int maximoLitros = 0;
            int maximoCertifica = 0;
            bool lbRet = true;

            string lcEmpresa = EW_GLOBAL._GetVariable("wc_empresa").ToString();
            // The letter falls back to wc_letra when the document has none.
            string lcLetra = _privateLetra;
            if (string.IsNullOrWhiteSpace(lcLetra))
                lcLetra = EW_GLOBAL._GetVariable("wc_letra").ToString();
            string lcClave = ls_sql + lcEmpresa + _Presuven + lcLetra + _Obra;


            ls_sql = "SELECT MAX(LITROS) AS LITROS,MAX(CERTIFIC) AS CERTIFIC"
                   + " FROM " + DB.SQLDatabase("C_ALBVEN")
                   + " WHERE EMPRESA = " + DB.SQLString(lcEmpresa) + " And PRESUP = " + DB.SQLString(_Presuven)
                   + " And LETRA = " + DB.SQLString(lcLetra) + " And OBRA = " + DB.SQLString(_Obra);

            loDatos = new DataTable();
            if (DB.SQLExec(ls_sql, ref loDatos) || loDatos.Rows.Count > 0)
            {
                // Both columns are read because a note whose CERTIFIC is 0 carries its
                // certification number in LITROS, as the queries in _LeerCertificado also assume.
                // With both values present the larger wins; with one null the other is used; with
                // both null the result stays 0.
                if (loDatos.Rows[0]["LITROS"] != DBNull.Value && loDatos.Rows[0]["CERTIFIC"] != DBNull.Value)
                    maximoLitros = Math.Max(Convert.ToInt32(loDatos.Rows[0]["LITROS"]), Convert.ToInt32(loDatos.Rows[0]["CERTIFIC"]));
                else
                    if (loDatos.Rows[0]["LITROS"] != DBNull.Value)
                    maximoLitros = Convert.ToInt32(loDatos.Rows[0]["LITROS"]);
                else if (loDatos.Rows[0]["CERTIFIC"] != DBNull.Value)
                    maximoLitros = Convert.ToInt32(loDatos.Rows[0]["CERTIFIC"]);
            }


            if (maximoLitros == 0)
            {
                if (!string.IsNullOrWhiteSpace(DB.SQLValor("ejercici", "[any]", Convert.ToString(EW_GLOBAL._GetVariable("wc_any")), "anterior", "COMUNES").ToString().Trim()))
                {
                    ls_sql = "SELECT MAX(LITROS) AS LITROS,MAX(CERTIFIC) AS CERTIFIC"
                         + " FROM " + DB.SQLDatabase("GESTION-1", "C_ALBVEN")
                         + " WHERE EMPRESA = " + DB.SQLString(lcEmpresa) + " And PRESUP = " + DB.SQLString(_Presuven)
                         + " And LETRA = " + DB.SQLString(lcLetra) + " And OBRA = " + DB.SQLString(_Obra);

                    if (DB.SQLExec(ls_sql, ref loDatos) || loDatos.Rows.Count > 0)
                    {
                        if (loDatos.Rows[0]["LITROS"] != DBNull.Value && loDatos.Rows[0]["CERTIFIC"] != DBNull.Value)
                            maximoLitros = Math.Max(Convert.ToInt32(loDatos.Rows[0]["LITROS"]), Convert.ToInt32(loDatos.Rows[0]["CERTIFIC"]));
                        else
                          if (loDatos.Rows[0]["LITROS"] != DBNull.Value)
                            maximoLitros = Convert.ToInt32(loDatos.Rows[0]["LITROS"]);
                        else if (loDatos.Rows[0]["CERTIFIC"] != DBNull.Value)
                            maximoLitros = Convert.ToInt32(loDatos.Rows[0]["CERTIFIC"]);
                    }
                }
            }
            
            // The second source is the CERTIF header for the same key; its budget column is
            // PRESUVEN, while C_ALBVEN uses PRESUP.
            ls_sql = "SELECT MAX(CERTIFIC) AS CERTIFIC"
                   + " FROM " + DB.SQLDatabase("C_CERTIF")
                   + " WHERE EMPRESA = " + DB.SQLString(lcEmpresa) + " And PRESUVEN = " + DB.SQLString(_Presuven)
                   + " And LETRA = " + DB.SQLString(lcLetra) + " And OBRA = " + DB.SQLString(_Obra);

            loDatos = new DataTable();
            // The negations read as: take CERTIFIC only when SQLExec returned true, a row came
            // back and the value is not null; otherwise use 0.
            if (!(!DB.SQLExec(ls_sql, ref loDatos) || loDatos.Rows.Count == 0 || loDatos.Rows[0]["CERTIFIC"] == DBNull.Value))
                maximoCertifica = Convert.ToInt32(loDatos.Rows[0]["CERTIFIC"]);
            else
                maximoCertifica = 0;

            if (maximoCertifica == 0)
            {
                if (!string.IsNullOrWhiteSpace(DB.SQLValor("ejercici", "[any]", Convert.ToString(EW_GLOBAL._GetVariable("wc_any")), "anterior", "COMUNES").ToString().Trim()))
                {
                    ls_sql = "SELECT MAX(CERTIFIC) AS CERTIFIC"
                           + " FROM " + DB.SQLDatabase("GESTION-1", "C_CERTIF")
                           + " WHERE EMPRESA = " + DB.SQLString(lcEmpresa) + " And PRESUVEN = " + DB.SQLString(_Presuven)
                           + " And LETRA = " + DB.SQLString(lcLetra) + " And OBRA = " + DB.SQLString(_Obra);

                    loDatos = new DataTable();
                    if (!(!DB.SQLExec(ls_sql, ref loDatos) || loDatos.Rows.Count == 0 || loDatos.Rows[0]["CERTIFIC"] == DBNull.Value))
                        maximoCertifica = Convert.ToInt32(loDatos.Rows[0]["CERTIFIC"]);
                    else
                        maximoCertifica = 0;
                }
            }


            // The padded string of a number is never blank, so this branch always assigns _Numero
            // and the method returns true.
            numeroMax = (Math.Max(maximoLitros, maximoCertifica) + 1).ToString().PadLeft(10);
            if (!string.IsNullOrWhiteSpace(numeroMax))
                _Numero = numeroMax;
            else
                lbRet = false;

            // The form is refreshed even during _Load, unlike in the property setters.
            if (_LinkForm)
            {
                ((Forms.frmCertifObra)_FormMante)._Refresh();
            }

            return lbRet;
        }

        /// <summary>
        /// Builds the counter key from wc_empresa, wc_letra, _Presuven and _Obra, in that order,
        /// and passes it to the base together with the number being released.
        /// </summary>
        public override bool _Resta_Numero(string numeroactual)
        {
            var lcClave = "";
            lcClave = lcClave + EW_GLOBAL._GetVariable("wc_empresa").ToString();
            lcClave = lcClave + EW_GLOBAL._GetVariable("wc_letra").ToString();
            lcClave = lcClave + _Presuven;
            lcClave = lcClave + _Obra;

            return base._Resta_Numero(lcClave, numeroactual);
        }

        /// <summary>
        /// Returns true when a row exists whose concatenated empresa+letra+presuven+obra equals the
        /// concatenated current values and whose Numero equals the given number padded to width 10.
        /// </summary>
        public override bool _Comprobar_Existe_Documento(string numero)
        {
            bool llreturn = false;
            DataTable loDatos = new DataTable();
            string lsql = "";
            string lwclave = "";
            lwclave = "empresa+letra+presuven+obra";
            lsql = "Select Numero From " + DB.SQLDatabase(_DataBase, _Tabla) + " Where  " + lwclave + " = ";
            lsql += DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa").ToString() + EW_GLOBAL._GetVariable("wc_letra").ToString() + _Presuven + _Obra);
            lsql += " And Numero = " + DB.SQLString(numero.PadLeft(10, ' '));

            if (DB.SQLExec(lsql, ref loDatos) && loDatos.Rows.Count > 0)
                llreturn = true;

            return llreturn;
        }

        /// <summary>
        /// Passes the padded _Numero to the base delete.
        /// </summary>
        public override bool _Delete()
        {
            string llamado = _Numero;
            return base._Delete(llamado);
        }

        /// <summary>
        /// Leaving is refused when _DocumentoGenerado refuses; otherwise the base decides.
        /// </summary>
        public override bool _Abandonar_Documento()
        {
            if (!_DocumentoGenerado())
                return false;
            if (!base._Abandonar_Documento())
                return false;
            else
                return true;
        }

        /// <summary>
        /// Only a new certification (certificado 0) that has lines is checked. With a form, the
        /// user is asked with No as the default, and No keeps the document open. Without a form,
        /// the message goes to _Error_Message and leaving is refused.
        /// </summary>
        public bool _DocumentoGenerado()
        {
            if (certificado == 0 && _CertifObraDetalle._Items.Any())
            {
                if (_LinkForm)
                {
                    if (DialogResult.No == FUNCTIONS._MessageBox("Todavía no ha generado el albarán de la certificación." + Environment.NewLine + Environment.NewLine + "¿Desea abandonar el documento?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No))
                        return false;
                }
                else
                {
                    _Error_Message = "Todavía no ha generado el albarán de la certificación.";
                    return false;
                }                
            }
            return true;
        }

        public bool _CargarObra()
        {
            return _CargarObra(_Obra);
        }

        /// <summary>
        /// Validates an obra and finds a budget for it. The first query looks for a budget of the
        /// obra's client for that obra, and the second for any budget of that obra. Both accept
        /// only budgets with a number and TRASPEJER = 0, and use the first row returned; there is
        /// no ORDER BY, so which row comes first is not fixed when several match.
        /// </summary>
        public bool _CargarObra(string obra)
        {
            bool lbret = true;
            string lcsql = "";
            string lcNumero = "";
            string lcLetra = "";
            string cliente = "";
            DataTable pultreg = null;
            _Error_Message = "";
            // A blank obra returns false without setting an error message.
            if (String.IsNullOrWhiteSpace(obra))
                return false;

            cargandoobra = true;
            // An empty _Codigo on the new Obra object is treated as obra not found.
            _ObraObject = new brinoria.cliente.Obra(obra);
            if (String.IsNullOrWhiteSpace(_ObraObject._Codigo))
            {
                _Error_Message = "La obra indicada no existe.";
                cargandoobra = false;
                return false;
            }
            else
            {
                cliente = _ObraObject._Cliente;
                if (!String.IsNullOrWhiteSpace(cliente))
                {
                    lcsql = "Select LETRA, NUMERO From " + DB.SQLDatabase("C_PRESUV ") + " Where EMPRESA = " + DB.SQLString(_Empresa) + " And CLIENTE = " + DB.SQLString(cliente) + " And OBRA = " + DB.SQLString(obra) + " And NUMERO != '' And TRASPEJER = 0";
                    pultreg = new DataTable();
                    if (DB.SQLExec(lcsql, ref pultreg) && pultreg.Rows.Count > 0)
                    {
                        lcLetra = pultreg.Rows[0]["letra"].ToString();
                        lcNumero = pultreg.Rows[0]["numero"].ToString();
                    }
                }
                if (string.IsNullOrWhiteSpace(lcNumero))
                {
                    lcsql = "Select LETRA, NUMERO From " + DB.SQLDatabase("C_PRESUV ") + " Where EMPRESA = " + DB.SQLString(_Empresa) + "";
                    lcsql = lcsql + " And OBRA = " + DB.SQLString(obra) + " And NUMERO != ''" + "And TRASPEJER = 0";
                    pultreg = new DataTable();
                    if (DB.SQLExec(lcsql, ref pultreg) && pultreg.Rows.Count > 0)
                    {
                        lcLetra = pultreg.Rows[0]["letra"].ToString();
                        lcNumero = pultreg.Rows[0]["numero"].ToString();
                    }
                }
                if (String.IsNullOrWhiteSpace(lcNumero))
                {
                    lbret = false;
                    _Error_Message = "No existe ningún presupuesto asociado a la obra indicada.";
                }
                else
                {
                    // While a budget is being loaded, that budget already decides _Letra and
                    // _Presuven, so they are not overwritten. Otherwise, setting them starts
                    // _CargarPresupuesto, which does not set _Obra back because cargandoobra is
                    // still true.
                    if (!cargandopresupuesto)
                    {
                        _Letra = lcLetra;
                        _Presuven = lcNumero;
                    }
                }
            }
            cargandoobra = false;
            return lbret;
        }

        public bool _CargarPresupuesto()
        {
            return _CargarPresupuesto(_Letra, _Presuven);
        }

        /// <summary>
        /// Loads a budget and checks that it can be certified: it must not be transferred to
        /// another year, must not be marked _Futuro, and must have an obra. Unless an obra load
        /// started this call, the budget's obra is copied into _Obra, which in turn runs
        /// _CargarObra.
        /// </summary>
        public bool _CargarPresupuesto(string letra, string numero)
        {
            bool llReturn = true;

            // The previous budget is discarded first, so a skipped or failed load leaves an empty
            // object in _PresupuestoObject.
            _PresupuestoObject = new obveVanPRESUP();

            // Returns true without loading when the number is blank, or when wl_factser is set and
            // the letter is null or empty. A letter made of spaces does not count as empty here.
            if ((Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_factser")) && String.IsNullOrEmpty(letra)) || String.IsNullOrWhiteSpace(numero))
                return true;

            // No return happens between here and the end, so the flag is cleared on every path.
            cargandopresupuesto = true;

            llReturn = _PresupuestoObject._Load(_Empresa, numero, letra, "GESTION");
            if (llReturn)
            {
                if (_PresupuestoObject._Cabecera._TraspasadoEjercicio)
                {
                    _Error_Message = "El presupuesto está traspasado de ejercicio." + Environment.NewLine + "No se puede generar certificaciones en este ejercicio.";
                    _PresupuestoObject = new obveVanPRESUP();
                    llReturn = false;
                }
                else if (_PresupuestoObject._Cabecera._Futuro)
                {
                    _Error_Message = "El presupuesto indicado es de un cliente potencial." + Environment.NewLine + "No se puede generar certificaciones a clientes potenciales.";
                    _PresupuestoObject = new obveVanPRESUP();
                    llReturn = false;
                }
                else if (!cargandoobra)
                {
                    // Setting _Obra runs _CargarObra, whose own writes to _Letra and _Presuven are
                    // skipped because cargandopresupuesto is true. If _CargarObra rejects the
                    // obra, _Obra comes back blank and the message below replaces the one
                    // _CargarObra set.
                    _Obra = _PresupuestoObject._Cabecera._Obra;
                    if (String.IsNullOrWhiteSpace(_Obra))
                    {
                        _Error_Message = "El presupuesto indicado no tiene obra asignada.";
                        _PresupuestoObject = new obveVanPRESUP();
                        llReturn = false;
                    }
                }
            }
            else
                _Error_Message = "El presupuesto indicado no existe.";

            // The form check runs after both successful and failed loads.
            if (_LinkForm)
            {
                ((Forms.frmCertifObra)_FormMante)._ComprobarDocumentos();
            }

            cargandopresupuesto = false;

            return llReturn;
        }

        /// <summary>
        /// Fills the detail lines. It reads the budget lines, the units already delivered in
        /// earlier notes and recorded in C_CERTIF, and, for an existing certification, the units of
        /// its own notes. It joins these on a line code, the price and both discounts, and builds
        /// one Linia per budget row. It returns false with _Error_Message set when the keys are
        /// missing or a read fails.
        /// </summary>
        [ExcludeFromCodeCoverage()]
        public bool _LeerCertificado()
        {
            int anyocert = 0;
            _Error_Message = "";
            // Without a budget and an obra nothing is read, and the current lines are left
            // untouched.
            if (string.IsNullOrWhiteSpace(_Presuven) || string.IsNullOrWhiteSpace(_Obra))
                return false;

            _CertifObraDetalle._Items.Clear();

            DateTime ldFecha = Convert.ToDateTime(DB.SQLValor("C_PRESUV", new[] { "EMPRESA", "NUMERO", "LETRA" }, new object[] { wc_empresa, _Presuven, _Letra }, "FECHA"));

            // The line code CODIGO is the first ten characters of ASI followed by the article and
            // definition, or the definition alone when there is no article. Budget rows are
            // grouped by that code, SUPLIDO, price and both discounts, so the same code at two
            // prices gives two rows. Without comments, only rows with a tipo_iva are kept; when
            // wl_ampven is set, rows without a tipo_iva whose trimmed escandal ends in 'AMP' are
            // kept as well.
            string lcSql = "SELECT LEFT(D.ASI,10) + case when d.articulo <> '' then d.articulo+d.definicion else d.definicion end as CODIGO, "
					 + (!_IncluirComentarios ? "Max(D.DEFINICION) As DEFINICION, " : "D.DEFINICION, ")
					 + "Max(D.ARTICULO) As ARTICULO, Sum(D.UNIDADES) As UNIDADES, Max(LEFT(D.ASI,10)) as IDE, Max(D.LINIA) as LINIA,Max(D.PRECIO) as PRECIO,Max(D.PRECIODIV) as PRECIODIV, Max(D.PRECIOIVA) as PRECIOIVA, Max(D.FAMILIA) as FAMILIA, Max(D.TIPO_IVA) as TIPO_IVA, Max(D.COSTE) as COSTE, Max(D.DTO1) as DTO1, Max(D.DTO2) as DTO2, Max(D.CUENTA) as CUENTA, Max(D.ESCANDAL) as ESCANDAL, SUPLIDO"
					 + " FROM " + DB.SQLDatabase ("C_PRESUV") + " C INNER JOIN " + DB.SQLDatabase ("D_PRESUV") + " D ON C.EMPRESA = D.EMPRESA And C.NUMERO = D.NUMERO And C.LETRA = D.LETRA"
					 + " WHERE C.EMPRESA=" + DB.SQLString(wc_empresa) + " AND C.NUMERO=" + DB.SQLString(_Presuven) + " AND C.OBRA=" + DB.SQLString(_Obra) + " AND C.LETRA=" + DB.SQLString(_Letra) + " "
					 + (!_IncluirComentarios ? "AND (d.tipo_iva <>'' " + (_lAmpDefVentas ? " or (d.tipo_iva='' and RIGHT(LTRIM(RTRIM(d.escandal)),3)='AMP') " : "") + ")" : "")
					 + " GROUP BY (LEFT(D.ASI,10)+case when d.articulo <> '' then d.articulo+d.definicion else d.definicion end) "
					 + (!_IncluirComentarios ? "" : ", D.DEFINICION ")
					 + ",D.SUPLIDO,D.PRECIO,D.DTO1,D.DTO2"
					 + " ORDER BY Max(D.LINIA)";
            DataTable albara = new DataTable();
            if (!DB.SQLExec(lcSql, ref albara) || albara.Rows.Count == 0)
            {
                _Error_Message = "No se ha encontrado ningún presupuesto con el número y la obra indicada.";
                return false;
            }
	
            DataTable albaran = new DataTable();
	
            // Only for an existing certification: reads the units of the notes that belong to it.
            if (certificado != 0)
            {
                // A note belongs to certification N when its CERTIFIC is N, or when its CERTIFIC
                // is 0 and its LITROS is N.
                lcSql = "SELECT LEFT(D.ASI,10) + case when d.articulo <> '' then d.articulo+d.definicion else d.definicion end AS CODIGO,Sum(D.UNIDADES) as UNIDADES,Max(C.NUMERO) as NUMERO,Max(C.LETRA) as LETRA, Max(D.PRECIO) as PRECIO, Max(D.PRECIODIV) as PRECIODIV, Max(D.PRECIOIVA) as PRECIOIVA,Max(D.DTO1) as DTO1, Max(D.DTO2) as DTO2, Max(D.FAMILIA) as FAMILIA,Max(D.TIPO_IVA) as TIPO_IVA,Max(D.COSTE) as COSTE,Max(D.LINIA) as LINIA, Max(D.DEFINICION) as DEFINICION"
                        + " FROM " + DB.SQLDatabase("C_ALBVEN") + " C INNER JOIN " + DB.SQLDatabase("D_ALBVEN") + " D ON C.EMPRESA = D.EMPRESA And C.NUMERO = D.NUMERO And C.LETRA = D.LETRA"
                        + " WHERE C.EMPRESA = " + DB.SQLString(wc_empresa) + " And C.PRESUP = " + DB.SQLString(_Presuven) + " And C.LETRA = " + DB.SQLString(_Letra) + " And C.OBRA = " + DB.SQLString(_Obra)
                        + "  AND d.tipo_iva <> ''  AND case when C.CERTIFIC=0 then C.LITROS else C.CERTIFIC end = " + DB.SQLString(certificado)
                        + " GROUP BY (LEFT(D.ASI,10)+case when d.articulo <> '' then d.articulo+d.definicion else d.definicion end),d.precio,d.dto1,d.dto2"
                        + " ORDER BY Max(D.LINIA)";

                if (!DB.SQLExec(lcSql, ref albaran))
                {
                    _Error_Message = "Han surgido problemas leyendo los datos.";
                    return false;
                }

                if (albaran.Rows.Count > 0)
                {
                    // The CERTIFIC value stored in C_CERTIF for this key is used only when it
                    // consists entirely of digits.
                    string lcResultado = DB.SQLValor("C_CERTIF", new[] { "EMPRESA", "PRESUVEN", "LETRA", "OBRA" }, new object[] { wc_empresa, _Presuven, _Letra, _Obra }, "CERTIFIC").ToString();
                    if (!string.IsNullOrWhiteSpace(lcResultado) && lcResultado.ToString().All(char.IsNumber))
                    {
                        anyocert = Convert.ToInt32(lcResultado);
                    }
                    // A certification number that is not above the stored value is refused: with a
                    // stored 3, certificates 1 to 3 cannot be viewed.
                    if (anyocert != 0)
                    {
                        if (certificado <= anyocert)
                        {
                            _Error_Message = "El certificado nº " + certificado + " no se puede visualizar porque ha sido realizado en años anteriores.";
                            return false;
                        }
                    }
                }
                else 
                {
                    _Error_Message = "El certificado indicado no existe.";
                    return false;
                }

                // The albarán number and letter are taken from the first row returned.
                _NumeroAlbaran = albaran.Rows[0]["NUMERO"].ToString();
                _LetraAlbaran = albaran.Rows[0]["LETRA"].ToString();
            }

            // Units delivered before this certification. For a new one these are all
            // non-transferred notes of the budget; for an existing one, only notes with a lower
            // certification number.
            lcSql = "SELECT LEFT(D.ASI,10) + case when d.articulo <> '' then d.articulo+d.definicion else d.definicion end AS CODIGO,SUM(D.UNIDADES) AS UNIDADES, MAX(D.PRECIO) AS PRECIO, MAX(D.DTO1) AS DTO1, MAX(D.DTO2) AS DTO2"
                  + " FROM " + DB.SQLDatabase("C_ALBVEN") + " C INNER JOIN " + DB.SQLDatabase("D_ALBVEN") + " D ON C.EMPRESA = D.EMPRESA And C.NUMERO = D.NUMERO And C.LETRA = D.LETRA"
                  + " WHERE C.EMPRESA = " + DB.SQLString(wc_empresa) + " And C.PRESUP = " + DB.SQLString(_Presuven) + " And C.LETRA = " + DB.SQLString(_Letra) + " And C.OBRA = " + DB.SQLString(_Obra)
                  + "  And c.traspasado=" + DB.SQLFalse() + "  AND d.tipo_iva <> '' " + (certificado != 0 ? " AND (case when C.CERTIFIC=0 then C.LITROS else C.CERTIFIC end) < " + DB.SQLString(certificado) + " " : "")
                  + "GROUP BY (LEFT(D.ASI,10)+case when d.articulo <> '' then d.articulo+d.definicion else d.definicion end),d.precio,d.dto1,d.dto2"
                  + " ORDER BY Max(D.LINIA)";

            DataTable otrosAlbaranes = new DataTable();
            if (!DB.SQLExec(lcSql, ref otrosAlbaranes))
            {
                _Error_Message = "Han surgido problemas leyendo los datos";
                return false;
            }

            // Units recorded in the CERTIF tables, grouped by IDE plus ARTICULO, price and
            // discounts.
            string lcSqlAlbini = "SELECT (D.IDE + D.ARTICULO) AS CODIGO, D.PRECIO, D.DTO1, D.DTO2,max(d.articulo) as articulo, Sum(D.UNIDADES) as UNIDADES"
                	+ " FROM " +DB.SQLDatabase("C_CERTIF") + " C INNER JOIN " + DB.SQLDatabase ("D_CERTIF") + " D ON C.EMPRESA = D.EMPRESA And C.PRESUVEN = D.PRESUVEN And C.LETRA = D.LETRA"
                	+ " WHERE C.EMPRESA = " + DB.SQLString(wc_empresa) + " And C.PRESUVEN = " + DB.SQLString(_Presuven) + " And C.LETRA = " + DB.SQLString(_Letra) + " And C.OBRA = " + DB.SQLString(_Obra) + " "
                    + " AND D.tipo_iva <> '' "
                	+ "GROUP BY D.IDE + D.ARTICULO, D.PRECIO, D.DTO1, D.DTO2 ";

            DataTable albini = new DataTable();
            if (!DB.SQLExec(lcSqlAlbini, ref albini))
            {
                _Error_Message = "Han surgido problemas leyendo los datos";
                return false;
            }

            // C_CERTIF codes are built from IDE and ARTICULO, while budget codes include the
            // definition. Each row whose article matches a budget row takes that row's CODIGO so
            // that the joins below can match; rows without an article keep their own code.
            if (albini != null && albini.Rows.Count > 0) {
    
                foreach (DataRow detalle in albini.Rows) {
                    var lcArt = Convert.ToString(detalle["articulo"]);
                    if (!string.IsNullOrWhiteSpace(lcArt)) {
                        var val = albara.AsEnumerable().Where(x => x.Field<string>("articulo").Trim() == lcArt.Trim()) .FirstOrDefault();
                        if (val != null)
                            detalle["CODIGO"] = val["CODIGO"];
                    }
                }
            }

            // The two left joins sum units from both sources in each direction. A code, price and
            // discount pair found in both gives the same combined units either way, and a key
            // found in only one source keeps only its own units.
            var otrosHastaFecha = from albaranRow in otrosAlbaranes.AsEnumerable() join albiniRow in albini.AsEnumerable() on new { codigo = albaranRow.Field<string>("CODIGO").Trim(), precio = albaranRow.Field<decimal>("PRECIO"), dto1 = albaranRow.Field<decimal>("DTO1"), dto2 = albaranRow.Field<decimal>("DTO2") } equals new { codigo = albiniRow.Field<string>("CODIGO").Trim(), precio = albiniRow.Field<decimal>("PRECIO"), dto1 = albiniRow.Field<decimal>("DTO1"), dto2 = albiniRow.Field<decimal>("DTO2") } into tempJoin from a in tempJoin.DefaultIfEmpty() select new { codigo = albaranRow.Field<string>("CODIGO").TrimEnd(), unidades = albaranRow.Field<decimal>("UNIDADES") + (a != null ? a.Field<decimal>("UNIDADES") : 0), precio = albaranRow.Field<decimal>("PRECIO"), dto1 = albaranRow.Field<decimal>("DTO1"), dto2 = albaranRow.Field<decimal>("DTO2") };
            var otrosHistoricoAnterior = from albiniRow in albini.AsEnumerable() join albaranRow in otrosAlbaranes.AsEnumerable() on new { codigo = albiniRow.Field<string>("CODIGO").Trim(), precio = albiniRow.Field<decimal>("PRECIO"), dto1 = albiniRow.Field<decimal>("DTO1"), dto2 = albiniRow.Field<decimal>("DTO2") } equals new { codigo = albaranRow.Field<string>("CODIGO").Trim(), precio = albaranRow.Field<decimal>("PRECIO"), dto1 = albaranRow.Field<decimal>("DTO1"), dto2 = albaranRow.Field<decimal>("DTO2") } into tempJoin from a in tempJoin.DefaultIfEmpty() select new { codigo = albiniRow.Field<string>("CODIGO").TrimEnd(), unidades = albiniRow.Field<decimal>("UNIDADES") + (a != null ? a.Field<decimal>("UNIDADES") : 0), precio = albiniRow.Field<decimal>("PRECIO"), dto1 = albiniRow.Field<decimal>("DTO1"), dto2 = albiniRow.Field<decimal>("DTO2") };
            // Union compares the anonymous objects by value, so a combined row produced by both
            // joins appears once. Example: 5 units in notes and 2 in C_CERTIF for the same key
            // give a single entry of 7.
            var otrosAlbTodos = otrosHastaFecha.Union(otrosHistoricoAnterior);


            // New certification: _Facturada holds the earlier units, and _Facturar starts equal to
            // it with nothing certified yet.
            if (certificado == 0)
            {
                var result = from presuv in albara.AsEnumerable()
                             join otroAlb in otrosAlbTodos on new { codigo = presuv.Field<string>("CODIGO").Trim(), precio = presuv.Field<decimal>("PRECIO"), dto1 = presuv.Field<decimal>("DTO1"), dto2 = presuv.Field<decimal>("DTO2") } equals new { codigo = otroAlb.codigo.Trim(), precio = otroAlb.precio, dto1 = otroAlb.dto1, dto2 = otroAlb.dto2 } into tempJoin
                             from a in tempJoin.DefaultIfEmpty()
                             select new CertifObraDetalle.Linia()
                             {
                                 _Parent = _CertifObraDetalle,
                                 _Ide = presuv.Field<string>("IDE"),
                                 _Linea = presuv.Field<int>("LINIA"),
                                 _Articulo = presuv.Field<string>("ARTICULO"),
                                 _Definicion = presuv.Field<string>("DEFINICION"),
                                 _Presup = presuv.Field<decimal>("UNIDADES"),
                                 _Facturada = (a == null ? 0 : a.unidades),
                                 _Precio = presuv.Field<decimal>("PRECIO"),
                                 _PrecioDiv = presuv.Field<decimal>("PRECIODIV"),
                                 _PrecioIVA = presuv.Field<decimal>("PRECIOIVA"),
                                 _Familia = presuv.Field<string>("FAMILIA"),
                                 _Tipo_IVA = presuv.Field<string>("TIPO_IVA"),
                                 _Coste = presuv.Field<decimal>("COSTE"),
                                 _Cuenta = presuv.Field<string>("CUENTA"),
                                 _Dto1 = presuv.Field<decimal>("DTO1"),
                                 _Dto2 = presuv.Field<decimal>("DTO2"),
                                 _Suplido = presuv.Field<bool>("SUPLIDO"),
                                 _Escandal = presuv.Field<string>("ESCANDAL")
                             };

                // When called from _Load, setting _Facturar and _Certifica here recomputes
                // nothing, because _IsLoading is set. A budget row that matches several entries of
                // the union yields several Linia objects, and only the first one with the same
                // definition, line, price and discounts is added.
                foreach (var item in result)
                {
                    item._Facturar = item._Facturada;
                    item._Certifica = 0;
                    if (!ExisteLineaDuplicada(item))
                        _CertifObraDetalle._Items.Add(item);
                }
            }
            else
            {
                // Existing certification: a second left join adds this certification's own units.
                // Price, PrecioDiv, PrecioIVA, family, tipo_iva and cost come from those note rows
                // when present, and from the budget otherwise.
                var result = from presuv in albara.AsEnumerable()
                             join otroAlb in otrosAlbTodos on new { codigo = presuv.Field<string>("CODIGO").Trim(), precio = presuv.Field<decimal>("PRECIO"), dto1 = presuv.Field<decimal>("DTO1"), dto2 = presuv.Field<decimal>("DTO2") }
                             equals new { codigo = otroAlb.codigo.Trim(), precio = otroAlb.precio, dto1 = otroAlb.dto1, dto2 = otroAlb.dto2 } into tempJoinalbara
                             from a in tempJoinalbara.DefaultIfEmpty()
                             join albara1 in albaran.AsEnumerable()
                             on new { codigo = presuv.Field<string>("CODIGO").Trim(), precio = presuv.Field<decimal>("PRECIO"), dto1 = presuv.Field<decimal>("DTO1"), dto2 = presuv.Field<decimal>("DTO2") }
                             equals new { codigo = albara1.Field<string>("CODIGO").Trim(), precio = albara1.Field<decimal>("PRECIO"), dto1 = albara1.Field<decimal>("DTO1"), dto2 = albara1.Field<decimal>("DTO2") } into tempJoinalbara1
                             from leftJoinalbara1 in tempJoinalbara1.DefaultIfEmpty()
                             select new CertifObraDetalle.Linia()
                             {
                                 _Parent = _CertifObraDetalle,
                                 _Ide = presuv.Field<string>("IDE"),
                                 _Linea = presuv.Field<int>("LINIA"),
                                 _Articulo = presuv.Field<string>("ARTICULO"),
                                 _Definicion = presuv.Field<string>("DEFINICION"),
                                 _Presup = presuv.Field<decimal>("UNIDADES"),
                                 _Facturar = (a == null ? 0 : a.unidades) + (leftJoinalbara1 == null ? 0 : leftJoinalbara1.Field<decimal>("UNIDADES")),
                                 _Certifica = (leftJoinalbara1 == null ? 0 : leftJoinalbara1.Field<decimal>("UNIDADES")),
                                 _Precio = (leftJoinalbara1 != null ? leftJoinalbara1.Field<decimal>("PRECIO") : presuv.Field<decimal>("PRECIO")),
                                 _PrecioDiv = (leftJoinalbara1 != null ? leftJoinalbara1.Field<decimal>("PRECIODIV") : presuv.Field<decimal>("PRECIODIV")),
                                 _PrecioIVA = (leftJoinalbara1 != null ? leftJoinalbara1.Field<decimal>("PRECIOIVA") : presuv.Field<decimal>("PRECIOIVA")),
                                 _Familia = (leftJoinalbara1 != null ? leftJoinalbara1.Field<string>("FAMILIA") : presuv.Field<string>("FAMILIA")),
                                 _Tipo_IVA = (leftJoinalbara1 != null ? leftJoinalbara1.Field<string>("TIPO_IVA") : presuv.Field<string>("TIPO_IVA")),
                                 _Coste = (leftJoinalbara1 != null ? leftJoinalbara1.Field<decimal>("COSTE") : presuv.Field<decimal>("COSTE")),
                                 _Cuenta = presuv.Field<string>("CUENTA"),
                                 _Dto1 = presuv.Field<decimal>("DTO1"),
                                 _Dto2 = presuv.Field<decimal>("DTO2"),
                                 _Escandal = presuv.Field<string>("ESCANDAL")
                             };


                foreach (var item in result)
                {
                    // _Facturada is derived from the other two: 10 earlier units and 4 in this
                    // certification give _Facturar 14, _Certifica 4 and _Facturada 10.
                    item._Facturada = item._Facturar - item._Certifica;
                    if (!ExisteLineaDuplicada(item))
                        _CertifObraDetalle._Items.Add(item);
                }

                // Moves the navigation position to this certification when the current row shows
                // another obra, letter, budget or number.
                if (Navegacion != null)
                {
                    if (Convert.ToString(Navegacion._CurrentRow["OBRA"]) != _Obra || Convert.ToString(Navegacion._CurrentRow["LETRA"]) != _Letra || Convert.ToString(Navegacion._CurrentRow["PRESUP"]) != _Presuven || Convert.ToInt32(Navegacion._CurrentRow["CERTIFIC"]) != certificado)
                    {
                        Dictionary<string, object> lcTeClave = new Dictionary<string, object>();
                        lcTeClave.Add("OBRA", _Obra);
                        lcTeClave.Add("LETRA", _Letra);
                        lcTeClave.Add("PRESUP", _Presuven);
                        lcTeClave.Add("CERTIFIC", certificado);
                        Navegacion._GoTo(lcTeClave);
                    }
                }
            }

            // The totals use the certified formulas only when an existing certification was read.
            _CalcularTotals(certificado != 0);
            return true;
        }

        /// <summary>
        /// Two lines count as the same when their definition, line number, price and both discounts
        /// are equal; article and units are not compared.
        /// </summary>
        private bool ExisteLineaDuplicada(CertifObraDetalle.Linia item)
        {
            return _CertifObraDetalle._Items.Any(x => x._Definicion == item._Definicion && x._Linea == item._Linea && x._Precio == item._Precio && x._Dto1 == item._Dto1 && x._Dto2 == item._Dto2);
        }

        /// <summary>
        /// Creates the albarán for the units entered in _Certifica. It requires a loaded budget and
        /// obra, a number, no albarán yet, and at least one line with a non-zero _Certifica. Header
        /// data come from the loaded budget with fallbacks, the albarán takes the budget's
        /// currency, rate and _Pie._DtoPP, and each kept line becomes an albarán line. After a
        /// successful save the note is stamped with the certification and budget numbers; after a
        /// failed save or currency change the new albarán is deleted.
        /// </summary>
        [ExcludeFromCodeCoverage()]
        public bool _Generar(out string mensajesgenerar)
        {
            mensajesgenerar = "";
            if (string.IsNullOrWhiteSpace(_Presuven) || string.IsNullOrWhiteSpace(_Obra))
            {
                _Error_Message = "Todavía no se han cargado los datos del certificado.";
                return false;
            }
            if (String.IsNullOrWhiteSpace(_Numero))
            {
                _Error_Message = "Falta el número del certificado.";
                return false;
            }
            if (!string.IsNullOrWhiteSpace(_NumeroAlbaran))
            {
                _Error_Message = "Ya se ha generado el albarán de este certificado.";
                return false;
            }


            bool lbOk = false;
            foreach (CertifObraDetalle.Linia detalle in _CertifObraDetalle._Items)
            {
                if (detalle._Certifica != 0)
                {
                    lbOk = true;
                    break;
                }
            }

            if (!lbOk)
            {
                _Error_Message = "No se han indicado unidades para la certificación actual.";
                return false;
            }


            DateTime fecha = DateTime.Today.Date;
            string lcNumero = _PresupuestoObject._Numero;
            string clienteant = _PresupuestoObject._Cabecera._Cliente;
            string vendedor = _PresupuestoObject._Cabecera._Vendedor;
            string operario = _PresupuestoObject._Cabecera._Operario;
            string formapago = _PresupuestoObject._Cabecera._FormaPago;
            string claveCentr = EW_GLOBAL._GetVariable("wc_almacen").ToString();
            string divisadoc = _PresupuestoObject._Divisa;
            decimal cambio = _PresupuestoObject._Cambio;
            decimal dtoproppago = _PresupuestoObject._Pie._DtoPP;
            // The vendor falls back from the budget header to the budget's client and then to the
            // company default; if none is found, generation stops.
            if (string.IsNullOrWhiteSpace(vendedor))
                vendedor = _PresupuestoObject._Cabecera._oCliente._Vendedor;

            if (string.IsNullOrWhiteSpace(vendedor))
                vendedor = EW_GLOBAL._Empresa._VendedorDefecto;

            if (string.IsNullOrWhiteSpace(vendedor))
            {
                _Error_Message = "No se ha indicado vendedor en el presupuesto.";
                return false;
            }

            // The payment method falls back from the budget header to the obra and then to the
            // client.
            if (string.IsNullOrWhiteSpace(formapago))
                formapago = _PresupuestoObject._Cabecera._oObra._Fpag;

            if (string.IsNullOrWhiteSpace(formapago))
                formapago = _PresupuestoObject._Cabecera._oCliente._FormaPago;

            if (string.IsNullOrWhiteSpace(formapago))
            {
                _Error_Message = "No se ha indicado forma de pago en el presupuesto.";
                return false;
            }

            obveVanTPV loAlbaran = new obveVanTPV();
            // The albarán is numbered with the company and this certification's letter.
            if (loAlbaran._New(wc_empresa, _Letra))
            {
                // The number is recorded at once, so the failure branches below can clear it again
                // after deleting the albarán.
                _NumeroAlbaran = loAlbaran._Numero;
                _LetraAlbaran = loAlbaran._Letra;

                loAlbaran._Cabecera._Cliente = clienteant;
                loAlbaran._Cabecera._Vendedor = vendedor;
                loAlbaran._Cabecera._Operario = operario;
                loAlbaran._Cabecera._Obra = _Obra;
                loAlbaran._Cabecera._Almacen = claveCentr;
                loAlbaran._Cabecera._FormaPago = formapago;

                if (loAlbaran._CambioDivisa(divisadoc, out mensajesgenerar))
                {
                    loAlbaran._Divisa = divisadoc;
                    loAlbaran._Cambio = cambio;
                    loAlbaran._Pie._DtoPP = dtoproppago;

                    foreach (CertifObraDetalle.Linia loDetalle in _CertifObraDetalle._Items)
                    {
                        // A line is skipped only when wl_ampven is set, the line has no article,
                        // and its trimmed _Escandal is longer than three characters and ends in
                        // "AMP". An _Escandal of exactly "AMP" is kept.
                        if ((!_lAmpDefVentas) || (!string.IsNullOrWhiteSpace(loDetalle._Articulo)) || ((string.IsNullOrWhiteSpace(loDetalle._Escandal)) ||
                            (loDetalle._Escandal.Trim().Length <= 3) || (loDetalle._Escandal.Trim().Substring(loDetalle._Escandal.Trim().Length - 3, 3) != "AMP")))
                        {
                            // Kept lines go to the albarán when they certify units, or when they
                            // have no article but do have a definition; such lines are added with
                            // zero units.
                            if ((loDetalle._Certifica != 0) || (string.IsNullOrWhiteSpace(loDetalle._Articulo) && !string.IsNullOrWhiteSpace(loDetalle._Definicion)))
                            {
                                Docsven.obveVanLin loLin = loAlbaran._AddLinea(-1);
                                loLin._Articulo = loDetalle._Articulo;
                                loLin._Definicion = loDetalle._Definicion;
                                loLin._Familia = loDetalle._Familia;
                                loLin._Cuenta = loDetalle._Cuenta;
                                loLin._TipoIva = loDetalle._Tipo_IVA;
                                // _OldVal and _NewVal are both given the certified units before
                                // _Unidades is assigned.
                                loLin._nUnidades._OldVal = loLin._nUnidades._NewVal = loDetalle._Certifica;
                                loLin._Unidades = loDetalle._Certifica;
                                // The _NewVal parts of the three prices are set to zero before the
                                // prices themselves are assigned.
                                loLin._nPrecio._NewVal = loLin._nPrecioDivisa._NewVal = loLin._nPrecioIva._NewVal = 0;
                                loLin._Precio = loDetalle._Precio;
                                loLin._PrecioDivisa = loDetalle._PrecioDiv;
                                loLin._PrecioIva = loDetalle._PrecioIVA;
                                loLin._Dto1 = loDetalle._Dto1;
                                loLin._Dto2 = loDetalle._Dto2;
                                loLin._Coste = loDetalle._Coste;
                                loLin._Suplido = loDetalle._Suplido;
                                // If the albarán line ends up with units other than those
                                // requested, the albarán's error message is appended to
                                // mensajesgenerar.
                                if (loLin._Unidades != loDetalle._Certifica)
                                    mensajesgenerar += loAlbaran._Mensaje_Error;
                            }
                        }
                    }

                    // The albarán's totals are computed before it is saved.
                    loAlbaran._Totalizar();
                    if (loAlbaran._Save())
                    {
                        // certificado now holds this number, so _DocumentoGenerado and later reads
                        // treat the document as generated.
                        certificado = Convert.ToInt32(_Numero);
                        // Stamps the note with CERTIFIC and PRESUP; these are the columns
                        // _Suma_Numero, _LeerCertificado and the navigation query filter on.
                        DB.SQLExec("Update " + DB.SQLDatabase("C_ALBVEN") + " Set CERTIFIC = " + DB.SQLString(certificado) + ", PRESUP = " + DB.SQLString(lcNumero) + " Where EMPRESA = " + DB.SQLString(loAlbaran._Empresa) + " And NUMERO = " + DB.SQLString(loAlbaran._Numero) + " And LETRA = " + DB.SQLString(loAlbaran._Letra));

                        Dictionary<string, object> lcTeClave = new Dictionary<string, object>();
                        lcTeClave.Add("OBRA", _Obra);
                        lcTeClave.Add("LETRA", loAlbaran._Letra);
                        lcTeClave.Add("PRESUP", lcNumero);
                        lcTeClave.Add("CERTIFIC", certificado);
                        // Rebuilds the navigation table so that it includes the new note, and
                        // moves to it.
                        _CrearDataTableNavegacion(lcTeClave);
                    }
                    else
                    {
                        if (!string.IsNullOrWhiteSpace(loAlbaran._Mensaje_Error))
                            _Error_Message = loAlbaran._Mensaje_Error;
                        else
                            _Error_Message = "No se ha podido generar el albarán.";
                        loAlbaran._Delete();
                        _NumeroAlbaran = _LetraAlbaran = "";
                        return false;
                    }
                    // With wl_cerfact set, the albarán is invoiced at once, through the form when
                    // one is linked.
                    if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_cerfact")) == true)
                    {
                        if (_LinkForm)
                        {
                            ((Forms.frmCertifObra)_FormMante)._Facturar(loAlbaran);

                        }
                        else
                        {
                            loAlbaran._Facturar();
                        }
                    }
                }
                else
                {
                    // A failed currency change leaves its reason in mensajesgenerar, which becomes
                    // the error message.
                    _Error_Message = mensajesgenerar;
                    loAlbaran._Delete();
                    _NumeroAlbaran = _LetraAlbaran = "";
                    return false;
                }
            }
            else
            {
                // When the albarán cannot be created, its own message is used if it has one.
                if (!string.IsNullOrWhiteSpace(loAlbaran._Mensaje_Error))
                    _Error_Message = loAlbaran._Mensaje_Error;
                else
                    _Error_Message = "No se ha podido generar el albarán.";
                return false;
            }
            return true;
        }

        /// <summary>
        /// Navigation steps through delivery notes of the current company that carry a budget, an
        /// obra and a non-zero CERTIFIC, ordered by obra, letter, budget and certification, so each
        /// generated certification is one step. If SQLExec returns false, the previous table stays
        /// in place.
        /// </summary>
        public void _CrearDataTableNavegacion(Dictionary<string, object> teClave = null)
        {
            DataTable loDatos = new DataTable();
            if (DB.SQLExec("Select EMPRESA, PRESUP, LETRA, OBRA, CERTIFIC From " + DB.SQLDatabase("C_ALBVEN") + " WHere EMPRESA = " + DB.SQLString(wc_empresa) + " And PRESUP <> ''  And OBRA <> ''  And CERTIFIC <> 0 Order by OBRA, LETRA, PRESUP, CERTIFIC", ref loDatos))
            {
                Navegacion._DataTableNavegacion = loDatos;
            }

            // With a key given, navigation moves to that entry, passing false to _GoTo.
            if (teClave != null)
            {
                Navegacion._GoTo(teClave, false);
            }
        }

        /// <summary>
        /// Recomputes every line's totals and the eight document sums from scratch. Each amount is
        /// units × price × (1 − Dto1/100) × (1 − Dto2/100), using _Precio for the plain totals and
        /// _PrecioDiv for the Div ones.
        /// </summary>
        protected internal void _CalcularTotals(bool hihacertificat)
        {
            _TotalPresup = 0;
            _TotalAda = 0;
            _TotalCert = 0;
            _TotalFact = 0;
            _TotalPresupDiv = 0;
            _TotalAdaDiv = 0;
            _TotalCertDiv = 0;
            _TotalFactDiv = 0;

            foreach (CertifObraDetalle.Linia loDetalle in _CertifObraDetalle._Items)
            {
                if (!hihacertificat)
                {

                    // Without a certification, the earlier and certified amounts are both based on
                    // _Facturada, and the current amount is 0.
                    loDetalle._TotalPresu = loDetalle._Presup * loDetalle._Precio * (1 - loDetalle._Dto1 / 100) * (1 - loDetalle._Dto2 / 100);
                    loDetalle._TotalAda = loDetalle._Facturada * loDetalle._Precio * (1 - loDetalle._Dto1 / 100) * (1 - loDetalle._Dto2 / 100);
                    loDetalle._TotalCert = loDetalle._Facturada * loDetalle._Precio * (1 - loDetalle._Dto1 / 100) * (1 - loDetalle._Dto2 / 100);
                    loDetalle._TotalFact = 0;

                    loDetalle._TotalPresuDiv = loDetalle._Presup * loDetalle._PrecioDiv * (1 - loDetalle._Dto1 / 100) * (1 - loDetalle._Dto2 / 100);
                    loDetalle._TotalAdaDiv = loDetalle._Facturada * loDetalle._PrecioDiv * (1 - loDetalle._Dto1 / 100) * (1 - loDetalle._Dto2 / 100);
                    loDetalle._TotalCertDiv = loDetalle._Facturada * loDetalle._PrecioDiv * (1 - loDetalle._Dto1 / 100) * (1 - loDetalle._Dto2 / 100);
                    loDetalle._TotalFactDiv = 0;
                }
                else
                {
                    // With a certification, the earlier amount uses _Facturar − _Certifica, the
                    // certified amount uses _Facturar and the current amount uses _Certifica.
                    // Example: _Precio 20, _Dto1 10, _Dto2 0, _Presup 50, _Facturar 14 and
                    // _Certifica 4 give a factor of 0.9, so _TotalPresu is 900, _TotalAda 180,
                    // _TotalCert 252 and _TotalFact 72.
                    loDetalle._TotalPresu = loDetalle._Presup * loDetalle._Precio * (1 - loDetalle._Dto1 / 100) * (1 - loDetalle._Dto2 / 100);
                    loDetalle._TotalAda = (loDetalle._Facturar - loDetalle._Certifica) * loDetalle._Precio * (1 - loDetalle._Dto1 / 100) * (1 - loDetalle._Dto2 / 100);
                    loDetalle._TotalCert = loDetalle._Facturar * loDetalle._Precio * (1 - loDetalle._Dto1 / 100) * (1 - loDetalle._Dto2 / 100);
                    loDetalle._TotalFact = loDetalle._Certifica * loDetalle._Precio * (1 - loDetalle._Dto1 / 100) * (1 - loDetalle._Dto2 / 100);

                    loDetalle._TotalPresuDiv = loDetalle._Presup * loDetalle._PrecioDiv * (1 - loDetalle._Dto1 / 100) * (1 - loDetalle._Dto2 / 100);
                    loDetalle._TotalAdaDiv = (loDetalle._Facturar - loDetalle._Certifica) * loDetalle._PrecioDiv * (1 - loDetalle._Dto1 / 100) * (1 - loDetalle._Dto2 / 100);
                    loDetalle._TotalCertDiv = loDetalle._Facturar * loDetalle._PrecioDiv * (1 - loDetalle._Dto1 / 100) * (1 - loDetalle._Dto2 / 100);
                    loDetalle._TotalFactDiv = loDetalle._Certifica * loDetalle._PrecioDiv * (1 - loDetalle._Dto1 / 100) * (1 - loDetalle._Dto2 / 100);
                }

                // Each line's freshly written totals are added to the document sums, which were
                // zeroed above.
                _TotalPresup += loDetalle._TotalPresu;
                _TotalAda += loDetalle._TotalAda;
                _TotalCert += loDetalle._TotalCert;
                _TotalFact += loDetalle._TotalFact;

                _TotalPresupDiv += loDetalle._TotalPresuDiv;
                _TotalAdaDiv += loDetalle._TotalAdaDiv;
                _TotalCertDiv += loDetalle._TotalCertDiv;
                _TotalFactDiv += loDetalle._TotalFactDiv;
            }

            // The form is redrawn only after the sums are complete, and only outside loading.
            if (_LinkForm && !_IsLoading)
            {
                ((Forms.frmCertifObra)_FormMante)._Refresh();
            }
        }

        /// <summary>
        /// Replaces the lines with new ones that carry only ARTICULO from each element. The
        /// elements are dynamic, so a missing ARTICULO member fails only at run time.
        /// </summary>
        private void CrearLineas(dynamic cursor)
        {
            _CertifObraDetalle._Items.Clear();
            foreach (dynamic curso in cursor)
            {
                CertifObraDetalle.Linia loNewLin = new CertifObraDetalle.Linia();
                // No _Parent is set on these lines, so the _Articulo setter stores the value
                // without validation.
                loNewLin._Articulo = curso.ARTICULO;
                _CertifObraDetalle._Items.Add(loNewLin);
            }
        }
    }
}
