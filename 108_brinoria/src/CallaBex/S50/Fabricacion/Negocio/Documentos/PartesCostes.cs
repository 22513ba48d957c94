/*
 * Implements the cost report header document on top of DocumentoBase, stored in c_partes of
 * GESTION and keyed by company and number, with its lines in the nested PartesCostesDetalle.
 * Numbers come from the partecoste counter in the Contador table. Saving, leaving and deleting
 * check the lines, the cost type and any transferred copy in the previous year's database. The
 * lines call back into the header: _RecalcularLineasGrid clears and refills
 * _dtResumenPorTipoOperacion with cost per operation type and percentage and then recomputes the
 * header totals, while _ComprobarAlbaran and AsignarValorArticulo answer delivery note questions
 * against C_PROD and C_TRANS. The class also supplies report data, filters, printing and
 * duplication with shifted line dates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.db;
using brinoria.ewbase;
using brinoria.ewbase.Attributes;
using brinoria.botones;
using brinoria.botones.UserControls;
using brinoria.@global;
using brinoria.interficies;
using brinoria.enumerations;
using brinoria.docsven;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.usuario;
using brinoria.objetos;
using brinoria.reports;
using CallaBex.S50.Fabricacion.Negocio.Mantes;
using CallaBex.S50.Fabricacion.Negocio.Clases;
using CallaBex.S50.Fabricacion.Visual.Forms;
using CallaBex.S50.Fabricacion.Visual.UserControls;
using static brinoria.ewbase.DocPrint;


namespace CallaBex.S50.Fabricacion.Negocio.Documentos
{
    public partial class PartesCostes : DocumentoBase
    {
        /// <summary>
        /// Document type identifiers passed to the shared document framework.
        /// </summary>
        public brinoria.docsven.eTipoDocumento _TipoDocumento = eTipoDocumento.PartesCostes;
        public brinoria.@global.eTipoDocumentoGeneral _TipoDocumentoGeneral = eTipoDocumentoGeneral.Otros;

        /// <summary>
        /// Set by EsDocumentoEjercicioAnterior when the document exists, marked as transferred, in
        /// the previous year's database; _Delete then unmarks that copy through
        /// DesmarcarDocEjercicioAnterior.
        /// </summary>
        internal bool _lDesmarcarDocEjercicioAnterior = false;
        /// <summary>
        /// Per operation type summary of line costs. PartesCostesDetalle._Load creates it, and
        /// _LineasTipoOperacion and _RecalculoLineas fill it; it stays null until a document with
        /// lines has been loaded.
        /// </summary>
        public DataTable _dtResumenPorTipoOperacion;

        /// <summary>
        /// Session company read once when the object is built; the number counter, the duplicate
        /// check and the delivery note queries filter on it, while the stored header uses _Empresa.
        /// </summary>
        internal string _lcEmpresa = EW_GLOBAL._GetVariable("wc_empresa").ToString().Trim();                        

        /// <summary>
        /// Result of the last _Save; _Abandonar_Documento refuses to leave once after a failed save
        /// and then resets it.
        /// </summary>
        private bool lbSave = true;

        /// <summary>
        /// Also drives line defaults: when true, new lines start with 1 unit and the line time
        /// setters ignore input.
        /// </summary>
        public bool _lbTipoCalculoSaldo; // solo controlará que este bien puesta la hora fin y hora inicial
        /// <summary>
        /// Written by Linia._TipoCombo with the result of the latest delivery note check.
        /// </summary>
        public bool _lbAlbAcabado;

        /// <summary>
        /// Value of the current cost type, refreshed by _ValorTipoCoste; new lines take it as their
        /// unit cost.
        /// </summary>
        public decimal _lnValor;        
        
        /// <summary>
        /// Restricts navigation to the session company and stamps the header user with the session
        /// user plus "_NET", as the lines do.
        /// </summary>
        public PartesCostes()
        {
            Navegacion._Condicion = "EMPRESA=" + DB.SQLString(_lcEmpresa);
            _Usuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario")) + "_NET";
        }

        private string _cMensaje_Error = "";
        /// <summary>
        /// Setting a message stores it and, when a form is attached, shows it in an error box
        /// titled with the maintenance title. Without a form the text is only stored, so non-visual
        /// callers must read it back.
        /// </summary>
        public string _Mensaje_Error
        {
            get { return _cMensaje_Error; }
            set { _cMensaje_Error = value; if (_oForm != null) { FUNCTIONS._MessageBox(_cMensaje_Error, _TituloMantenimiento, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, (FormBase)null); } }
        }

        private DataTable _ResumenPorTipoOperacion
        {
            get
            {
                if (this._dtResumenPorTipoOperacion == null)
                {
                    _RecalculoLineas("", "", 0, 0);
                }
                return this._dtResumenPorTipoOperacion;
            }
        }
        #region Propiedades
        /// <summary>
        /// Document number. The setter first makes sure the company is filled through
        /// AsignarValoresClave and then right-aligns the value to ten characters, so "57" becomes
        /// eight spaces and "57", the same width used by _Comprobar_Existe_Documento and the delete
        /// queries.
        /// </summary>
        [FieldName("Numero")]
        [DisplayName("Nº parte")]
        [ReportProperty("Numero", "", "Nº parte:")]
        [DefaultValue("")]
        [System.ComponentModel.DataAnnotations.DataType(System.ComponentModel.DataAnnotations.DataType.Text)]
        public string _Numero
        {
            get { return Convert.ToString(this._Campo(GetFieldName("_Numero"))); }
            set { AsignarValoresClave(); value = value.PadLeft(10); this._Campo(GetFieldName("_Numero"), (value)); }
        }
       
        /// <summary>
        /// Cost type code. Setting it refreshes _lbTipoCalculoSaldo and _lnValor through
        /// _ValorTipoCoste, so line defaults follow a change of type at once.
        /// </summary>
        [FieldName("Tipo_Coste")]
        [DisplayName("Tipo coste")]
        [ReportProperty("Tipo_Coste", "", "Tipo coste:")]
        public string _Tipo_Coste
        {
            get { return Convert.ToString(this._Campo(GetFieldName("_Tipo_Coste"))); }
            set { 
                this._Campo(GetFieldName("_Tipo_Coste"), value);
                _ValorTipoCoste(); 
            }
        }

        [FieldName("Empresa")]
        [DisplayName("EMPRESA")]
        [DefaultValue("")]
        [System.ComponentModel.DataAnnotations.DataType(System.ComponentModel.DataAnnotations.DataType.Text)]
        public string _Empresa
        {
            get { return Convert.ToString(this._Campo(GetFieldName("_Empresa"))); }
            set { this._Campo(GetFieldName("_Empresa"), value); }
        }

        [FieldName("Observacio")]
        [DisplayName("OBSERVACIO")]
        [ReportProperty("Observacio", "", "Observaciones:")]
        [DefaultValue("")]
        [System.ComponentModel.DataAnnotations.DataType(System.ComponentModel.DataAnnotations.DataType.Text)]
        public string _Observacio
        {
            get { return Convert.ToString(this._Campo(GetFieldName("_Observacio"))); }
            set { this._Campo(GetFieldName("_Observacio"), value); }
        }

        [FieldName("Usuario")]
        [DisplayName("USUARIO")]
        [DefaultValue("")]
        [System.ComponentModel.DataAnnotations.DataType(System.ComponentModel.DataAnnotations.DataType.Text)]
        public string _Usuario
        {
            get { return Convert.ToString(this._Campo(GetFieldName("_Usuario"))); }
            set { this._Campo(GetFieldName("_Usuario"), value); }
        }

        [FieldName("Traspasado")]
        [DisplayName("TRASPASADO")]
        [ReportProperty("Traspasado", "", "Traspasado:")]
        public bool _Traspasado
        {
            get { return Convert.ToBoolean(this._Campo(GetFieldName("_Traspasado"))); }
            set { this._Campo(GetFieldName("_Traspasado"), value); }

        }

        [FieldName("Totaldoc")]
        [DisplayName("TOTALDOC")]
        [ReportProperty("Totaldoc", "wc_precioven", "TOTAL PARTE:")]
        public decimal _Totaldoc
        {
            get { return Convert.ToDecimal(this._Campo(GetFieldName("_Totaldoc"))); }
            set { this._Campo(GetFieldName("_Totaldoc"), value); }
        }

        [FieldName("Totaluni")]
        [DisplayName("TOTALUNI")]
        [ReportProperty("Totaluni", "wc_unidades", "Total unidades:")]
        public decimal _Totaluni
        {
            get { return Convert.ToDecimal(this._Campo(GetFieldName("_Totaluni"))); }
            set { this._Campo(GetFieldName("_Totaluni"), value); }
        }
        
        /// <summary>
        /// Accumulated hours as text; _ActualizarTotalLinea writes values such as "26:15" when the
        /// lines add up to more than a day.
        /// </summary>
        [FieldName("Totalhoras")]
        [DisplayName("TOTALHORAS")]
        [ReportProperty("Totalhoras", "0.00", "Total horas:")]
        public string _Totalhoras
        {
            get
            {
                if (!String.IsNullOrEmpty(Convert.ToString(this._Campo(GetFieldName("_Totalhoras")))))return Convert.ToString(this._Campo(GetFieldName("_Totalhoras")));
                else return "00:00"; // sino daba problemas de validacion cuando no haya ninguna linea en el mante programtico, porque sino estaba a "String.Empty;"
            }
            set { this._Campo(GetFieldName("_Totalhoras"), value); }

        }

        /// <summary>
        /// The masks are static, so they are built once for the type from the global mask
        /// dictionary; the cost mask also rounds line units, summary amounts and percentages.
        /// </summary>
        private static ewMascara _oMascaraImporte = new ewMascara(EW_GLOBAL._GetMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_grantotal));

        private static ewMascara _oMascaraCoste = new ewMascara(EW_GLOBAL._GetMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_precioven));
       
        private static ewMascara _oMascaraUnidades = new ewMascara(EW_GLOBAL._GetMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_unidades));
        
        /// <summary>
        /// The header has no line number and reports 0.
        /// </summary>
        public int _LineaReal { get { return 0; } }        

        #endregion

        #region Métodos internos

        /// <summary>
        /// Binds the document to c_partes with key Empresa,Numero, its form type, the detail and
        /// line types, and the report base name parcost.
        /// </summary>
        protected override void Inicializar()
        {
            _Clave = "Empresa,Numero";
            _DataBase = "GESTION";
            _Tabla = "c_partes";
            _TituloMantenimiento = "Partes de costes";
            _Pantalla = "PartesCostes";
            _FormManteBaseType = typeof(frmPartesCostes);
            _DetalleDocumentoType = typeof(PartesCostesDetalle);
            _TypeLinea = typeof(PartesCostesDetalle.Linia);
            _ReportTitlePreview = _TituloMantenimiento;
            _ReportBase = "parcost";
            _NombreAddon = "FABRICACION";
        }

        /// <summary>
        /// Fills the company from the session when blank and, with a form attached, tells the form
        /// to reload the document; the _Numero setter calls it before storing the number.
        /// </summary>
        protected override void AsignarValoresClave()
        {
            if (String.IsNullOrWhiteSpace(_Empresa))
            {
                _Empresa = EW_GLOBAL._GetVariable("wc_empresa").ToString();
            }
            if (_FormMante != null) _FormMante._Cargar_Documento();
        }

        /// <summary>
        /// Takes the next number from the company's partecoste counter. Each attempt increments the
        /// counter, reads it back and commits. An attempt ends the loop when the update or the
        /// select fails or returns no row, leaving the number empty, or when no c_partes row
        /// already uses the number read. The number is assigned only when non-empty, and false is
        /// returned otherwise.
        /// </summary>
        public override bool _Suma_Numero()
        {
            var tcNumero = string.Empty;
            var tlCorrecto = true;

            bool _bSalir = false;
            bool tbregistroacuatlizado = false;
            int tncontadorseguridadanula = 0;
            do
            {
                DataTable tdtTemporal = new DataTable();
                DB.SQLBegin();

                //Se aumenta en la tabla el contador número de Partes de costes.
                tbregistroacuatlizado = DB.SQLExec("Update " + DB.SQLDatabase(_DataBase, "Contador") + " Set partecoste = partecoste + 1 Where empresa = " + DB.SQLString(_lcEmpresa));

                //Se recupera el valor actualizado de número de parte de coste.
                _bSalir = DB.SQLExec("Select partecoste From " + DB.SQLDatabase(_DataBase, "Contador") + " Where empresa = " + DB.SQLString(_lcEmpresa), ref tdtTemporal);

                DB.SQLCommit();

                //Se asigna el valor al documento que se esta guardando.
                if (!tbregistroacuatlizado || !_bSalir || tdtTemporal.Rows.Count == 0)
                {
                    // A failed update or read stops the loop at once with no number, so the caller
                    // gets false.
                    tcNumero = string.Empty;
                    _bSalir = true;
                }
                else
                {
                    // Example: counter at 56 is updated to 57 and 57 is read back; if number 57
                    // already exists in c_partes the loop runs again and tries 58.
                    tcNumero = Convert.ToString(tdtTemporal.Rows[0]["partecoste"]);
                    _bSalir = !_Comprobar_Existe_Documento(tcNumero);
                }
                tdtTemporal = null;
                // The counter starts at 0 and the loop continues while it is at most 10, so up to
                // eleven attempts run, and tcNumero then holds the last value read.
                tncontadorseguridadanula++;
            } while (!_bSalir && tncontadorseguridadanula <= 10);

            //SE COMPRUEBA QUE SE PUEDA ASIGNAR UN CODIGO, SINO SE DARÁ ERROR
            if (!string.IsNullOrWhiteSpace(tcNumero))
            {
                this._Numero = tcNumero;
            }
            else { tlCorrecto = false; }
            return tlCorrecto;
        }

        /// <summary>
        /// Decrements the counter only when numeroactual, trimmed, equals its current value, that
        /// is when it was the last number issued. Example: counter at 57 and numeroactual "
        /// 57" bring it to 56, while numeroactual 55 leaves it unchanged. The return value is that
        /// of the select, or of the update when one ran.
        /// </summary>
        public override bool _Resta_Numero(string numeroactual)
        {
            bool lbResultado = false;
            DataTable ldtTemporal = new DataTable();
            DB.SQLBegin();
            lbResultado = DB.SQLExec("Select partecoste From " + DB.SQLDatabase(_DataBase, "Contador") + " Where empresa = " + DB.SQLString(_lcEmpresa), ref ldtTemporal);

            //Se recupera el valor actualizado de número de parte de coste.
            if (lbResultado && ldtTemporal.Rows.Count > 0)
            {
                if (numeroactual.Trim() == Convert.ToString(ldtTemporal.Rows[0]["partecoste"]).Trim())
                {
                    //Se descuenta en la tabla el contador número de Partes de costes.
                    lbResultado = DB.SQLExec("Update " + DB.SQLDatabase(_DataBase, "Contador") + " Set partecoste = partecoste - 1 Where empresa = " + DB.SQLString(_lcEmpresa) + " ");
                }
            }
            DB.SQLCommit();
            return lbResultado;
        }

        /// <summary>
        /// True when c_partes already holds this number for the session company; the number is
        /// padded to ten characters to match the stored format.
        /// </summary>
        public override bool _Comprobar_Existe_Documento(string numero)
        {
            bool lbExiste = false;

            DataTable ldtTemporal = new DataTable();
            if (DB.SQLExec("Select Numero From " + DB.SQLDatabase(_DataBase, _Tabla) + " Where  empresa = " + DB.SQLString(_lcEmpresa) + " And Numero = " + DB.SQLString(numero.PadLeft(10, ' ')), ref ldtTemporal) && ldtTemporal.Rows.Count > 0)
            {
                lbExiste = true;
            }

            return lbExiste;
        }

        /// <summary>
        /// Reads the number first, unmarks the previous-year copy when
        /// _Comprobaciones_Antes_Delete_Documento raised the flag, and then deletes by that number.
        /// </summary>
        public override bool _Delete()
        {
            var lcNumero = _Numero;
            DesmarcarDocEjercicioAnterior();
            return _Delete(lcNumero);
        }

        /// <summary>
        /// After the base load the summary and header totals are rebuilt from the loaded lines.
        /// </summary>
        public override void _Load()
        {
            base._Load();
            _RecalcularLineasGrid();
        }

        /// <summary>
        /// Adds nothing to the base checks before saving.
        /// </summary>
        public override bool _Save_Before()
        {
            bool lbResultado = base._Save_Before();

            return lbResultado;
        }


        private DocPrintFabricacion _oDocPrint = null;

        /// <summary>
        /// Drops the cached print object along with the data, so the next read of _DocPrint builds
        /// a new one for the next document.
        /// </summary>
        protected override void _DescargarDatos()
        {
            base._DescargarDatos();
            _oDocPrint = null;
        }
        #endregion

        #region Métodos interfaz

        /// <summary>
        /// A new document starts without a pending save failure.
        /// </summary>
        public override void _New(string tcCodigo = "")
        {
            this.lbSave = true;
            base._New(tcCodigo);
        }

        /// <summary>
        /// Checks the lines before handing over to the base save. The first line without an
        /// operation, or without start and end times when _lbTipoCalculoSaldo is false, shows its
        /// message, records the failure and stops the loop. The base save runs only when all lines
        /// pass, because &amp;&amp; short-circuits.
        /// </summary>
        public override bool _Save()
        {
            this.lbSave = true;

            // Validar primero si no hay ningún error antes de grabar el documento
            // Envia directamente ya el error en el control Message
            foreach (var _Item in this._Detalle)
            {
                if (string.IsNullOrEmpty(_Item._Operacion))
                {
                    _Mensaje_Error = "Debe de indicar 'Operación' en las líneas de detalle del parte.";
                    this.lbSave = false;
                    break;
                }

                if (!_lbTipoCalculoSaldo)
                {
                    if (string.IsNullOrEmpty(_Item._Hora_Ini) || string.IsNullOrEmpty(_Item._Hora_Fin))
                    {
                        _Mensaje_Error = "Debe de indicar 'Hora inicio' y 'Hora fin' en las líneas de detalle del parte.";
                        this.lbSave = false;
                        break;
                    }
                }
            }

            return this.lbSave && base._Save();
        }

        public override void _Show()
        {
            base._Show();
        }

        /// <summary>
        /// Decides whether the user may leave the current document. A previous failed save blocks
        /// the first attempt. In an editing, new or showing state, a header without a cost type is
        /// deleted and any other header is validated. A valid document with _EnUso false and a key
        /// is saved and then unlocked; on success the data is unloaded, the code cleared and the
        /// state set back to waiting for a code.
        /// </summary>
        public override bool _Abandonar_Documento()
        {
            var tlResultado = true;
            if (!this.lbSave)
            {
                tlResultado = false;
                this.lbSave = true;
            }
            else
            {
                // Only these three states trigger the delete or validation step; any other state
                // goes straight to the save step.
                if (this._Estado == _EstadosMantenimiento.EditandoRegistro ||
                    this._Estado == _EstadosMantenimiento.EntrandoNuevo ||
                    this._Estado == _EstadosMantenimiento.MostrandoRegistro)
                {
                    // A header without a cost type is deleted instead of validated, and
                    // tlResultado stays true.
                    if (String.IsNullOrWhiteSpace(this._Tipo_Coste.ToString().Trim()))
                    {
                        this._Delete();
                    }
                    else
                    {
                        tlResultado = this._Es_Valido();
                    }
                }
                if (tlResultado)
                {
                    // The save is attempted only when _EnUso is false and the document key is not
                    // blank.
                    if (this._EnUso == false && !String.IsNullOrWhiteSpace(this._Obtener_Clave_Documento()))
                    {
                        // lbSave takes the result of this call, so a failed line validation or a
                        // failed save both keep the document open.
                        this.lbSave = this._Save();
                        if (this.lbSave)
                        {
                            this._Bloquear_Documento(false);
                        }
                        else
                        {
                            tlResultado = false;
                        }
                    }

                    if (tlResultado)
                    {
                        // Unloads the data and refreshes the stamp of the in-use record before
                        // clearing the code.
                        this._loEnUso._DescargarDatos();
                        this._loEnUso._RefreshSello();
                        this._Codigo = this.Vaciar_Codigo();
                        this._Estado = _EstadosMantenimiento.EsperandoCodigo;
                    }
                    else
                    {
                        // After a refusal the flag goes back to true, so the next attempt runs the
                        // full checks again.
                        this.lbSave = true;
                    }
                }
            }

            return tlResultado;
        }

        /// <summary>
        /// A header without a number counts as valid. Otherwise a cost type is required; when it is
        /// missing the error is shown and false returned, and when present the form's grid columns
        /// are refreshed.
        /// </summary>
        public override bool _Es_Valido()
        {
            var loResult = true;

            if (string.IsNullOrWhiteSpace(this._Numero)) { return true; }

            if (string.IsNullOrWhiteSpace(this._Tipo_Coste))
            {                
                loResult = false;
                this._Mensaje_Error = "Para añadir una línea es necesario informar un tipo de coste.";
            }

            if (loResult && this._FormMante != null)
            {
                // The grid columns are refreshed only when a form is attached.
                this._FormMante._ActualizarColumnGrid();
            }

            return loResult;
        }

        /// <summary>
        /// Copies another document into this one by reflection. Detail collections are cleared and
        /// cloned from the source. The other writable properties are copied except the identity and
        /// location fields, with a new upper-case GUID, current timestamps and the transferred flag
        /// cleared. _ClonarAjustesFinales finishes the copy.
        /// </summary>
        public override brinoria.ewbase.ewMante _Clonar(brinoria.ewbase.ewMante manteOrigen)
        {
            var pbPropiedades = manteOrigen.GetType().GetProperties();

            foreach (var pbPropiedad in pbPropiedades)
            {
                // Detail collections are recognised by the text of the property type's base type,
                // which must start with the full name of ewManteTRel; that prefix also matches the
                // generic form with type arguments.
                if ((pbPropiedad.PropertyType.BaseType != null &&  pbPropiedad.PropertyType.BaseType.ToString().Length >= "brinoria.ewbase.ewManteTRel".Length) && (pbPropiedad.PropertyType.BaseType.ToString().Substring(0, "brinoria.ewbase.ewManteTRel".Length) == "brinoria.ewbase.ewManteTRel"))
                {
                    var _OrigenPropTRel = (IManteTRel)pbPropiedad.GetValue(manteOrigen, null);
                    var _DestinoPropTRel = (IManteTRel)pbPropiedad.GetValue(this, null);

                    // Clearing first means that a source without that collection leaves this one
                    // empty.
                    if (_DestinoPropTRel != null)
                    {
                        _DestinoPropTRel._Clear();
                    }

                    if (_OrigenPropTRel != null)
                    {
                        _DestinoPropTRel._Clonar(_OrigenPropTRel);
                    }
                }

                if (pbPropiedad.CanWrite)
                {
                    switch (pbPropiedad.Name)
                    {
                        // Code, number and date keep this document's values, and the table,
                        // database and error message stay as they are.
                        case "_Codigo":
                            break;
                        case "_Numero":
                            break;
                        case "_Fecha":
                            break;
                        case "_Tabla":
                            break;
                        case "_DataBase":
                            break;
                        case "_Error_Message":
                            break;
                        // A copy gets its own identifier and timestamps instead of the source's.
                        case "_Guid_Id":
                            pbPropiedad.SetValue(this, Guid.NewGuid().ToString().ToUpper(), null);
                            break;
                        case "_Modified":
                        case "_Created":
                            pbPropiedad.SetValue(this, DateTime.Now, null);
                            break;
                        case "_Traspasado":
                            pbPropiedad.SetValue(this, false, null);
                            break;
                        default:
                            pbPropiedad.SetValue(this, pbPropiedad.GetValue(manteOrigen, null), null);
                            break;
                    }

                }
            }

            return this._ClonarAjustesFinales(manteOrigen, this); ;
        }


        #endregion

        #region Ampliacion
        /// <summary>
        /// Checks whether this document also exists in the previous year's database, GESTION plus
        /// "-1", marked as transferred. If so and a handler is subscribed, the user is asked, and a
        /// no sets tlPuedeBorrar to false and leaves the flag down. With no subscriber, or after a
        /// yes, _lDesmarcarDocEjercicioAnterior is raised.
        /// </summary>
        private void EsDocumentoEjercicioAnterior(ref bool tlPuedeBorrar)
        {
            _lDesmarcarDocEjercicioAnterior = false;
                        
            string DataBaseHistorico = DB.SQLDatabase("GESTION" + "-1", _Tabla);
            // A blank name means there is no previous-year table to look in, and the flag stays
            // false.
            if (String.IsNullOrWhiteSpace(DataBaseHistorico)) return;

            string tctraspasado = "traspasado";

            DataTable tdtDatosHistorico = new DataTable();
            // The number is padded to ten characters and only rows whose traspasado column is true
            // count; a failed query or no rows end the check with the flag down.
            if (!DB.SQLExec("select * from " + DataBaseHistorico + " where empresa = " + DB.SQLString(_Empresa) + " and numero = "+DB.SQLString(_Numero, 10, ' ', true)+"  and " + tctraspasado + " = " + DB.SQLTrue(), ref  tdtDatosHistorico) ||
                tdtDatosHistorico == null || tdtDatosHistorico.Rows.Count == 0) return;

            // The year shown in the question is the session year minus one.
            var tcejercicioactual = System.Convert.ToString(System.Convert.ToInt16(EW_GLOBAL._GetVariable("wc_any")) - 1);
            var tcpregunta = "El documento que desea eliminar se traspasó desde un ejercicio anterior, si elimina el documento se desmarcará como traspasado" +
                             " de ejercicio en el ejercicio " + tcejercicioactual + "." + Environment.NewLine + "¿Desea continuar?";

            if (PreguntarSiBorrarDocumentoEjercicioAnterior != null)
            {
                tlPuedeBorrar = PreguntarSiBorrarDocumentoEjercicioAnterior(tcpregunta, "Albarán de producción");
                if (tlPuedeBorrar == false) return;
            }


            _lDesmarcarDocEjercicioAnterior = true;
        }

        /// <summary>
        /// Sets traspasado to false on the previous-year copy, but only when the flag was raised;
        /// it returns true whatever the update result.
        /// </summary>
        private bool DesmarcarDocEjercicioAnterior()
        {
            if (!_lDesmarcarDocEjercicioAnterior) return true;

            DB.SQLExec("update " + DB.SQLDatabase("GESTION" + "-1", _Tabla) + " set traspasado = " + DB.SQLFalse() +
                      " where empresa = " + DB.SQLString(_Empresa) + " and numero = " + DB.SQLString(_Numero, 10, ' ', true));
                        
            return true;
        }

        /// <summary>
        /// Lets the form ask a yes or no question, and the answer decides whether the delete goes
        /// ahead.
        /// </summary>
        public event _DisplayMessageBorrarDocumentoEjercicioAnterior PreguntarSiBorrarDocumentoEjercicioAnterior;
        public delegate Boolean _DisplayMessageBorrarDocumentoEjercicioAnterior(string message, string title);
        #endregion
        

        #region Propiedades necesarias para Sage Reports
        /// <summary>
        /// Report name built from the trimmed number, so "        57" gives "PartCost_57".
        /// </summary>
        public override string _Nombre
        {
            get { return "PartCost_" + _Numero.Trim(); }
            set { base._Nombre = value; }
        }

        /// <summary>
        /// Built on first read and kept until _DescargarDatos; the setter ignores assignments.
        /// </summary>
        public override IDocPrint _DocPrint
        {
            get
            {
                if (_oDocPrint == null)
                {
                    _oDocPrint = new DocPrintFabricacion(this);
                }
                return _oDocPrint;
            }
            set
            {
            }
        }

        #endregion

        #region Métodos necesarios para Sage Reports
        /// <summary>
        /// Shows the print options dialog for this document. On confirmation it copies the chosen
        /// action, path, copies and printer into the print object, derives the export format, reads
        /// the template selection and hands it to the user object. It returns true only after a
        /// confirmed dialog with report rows, while an empty report or a missing report base shows
        /// a message and returns false.
        /// </summary>
        public override bool _Show_Print(Int32 tnAbrirEn = 1)
        {
            var loDocPrint = (DocPrintFabricacion)this._DocPrint;

            //**********DECLARACIÓN DE VARIABLES********
            brinoria.reports.Report report = loDocPrint._Report;
            frmReportAction _form;
            string lcpath, lcimpresora;
            Int16 laformato_exportacion;
            loDocPrint._Path = "";
            lcpath = "";
            lcimpresora = "";
            laformato_exportacion = 99;

            //********TRABAJO A REALIZAR******
            if (!string.IsNullOrEmpty(this._ReportBase) && report._ReportData != null && report._ReportData.Rows.Count > 0)
            {
                _form = new frmReportAction();
                _form._Tipo = laformato_exportacion;

                // lcpath starts empty, so the path is always the preview title; the check below
                // then places it on the desktop, giving the desktop folder plus "Partes de
                // costes".
                if (string.IsNullOrEmpty(lcpath) || string.IsNullOrWhiteSpace(lcpath))
                {
                    lcpath = this._ReportTitlePreview;
                }

                lcpath = lcpath.Trim();

                // A path without a folder, or with a folder that does not exist, is moved to the
                // desktop.
                if (lcpath == this._ReportTitlePreview || !lcpath.Contains(@"\") ||
                    (lcpath.Contains(@"\") &&
                     !Directory.Exists(lcpath.Substring(0, lcpath.LastIndexOf(@"\")))))
                {
                    lcpath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory),
                        lcpath);
                }

                _form._CargaValoresSageReports = false;

                loDocPrint._UserControlAdicional = null;

                _form._UserControlAdicional = loDocPrint._UserControlAdicional;
                _form._MostrarExportacionCSV = false;
                _form._FilePath = lcpath;
                _form._Printer = lcimpresora;
                _form._ShowEditMode = false;
                _form._PrinterCopies = 0;

                _form._ShowDialog();
                if (_form.DialogResult == DialogResult.OK)
                {
                    if (report._ReportData.Rows.Count > 0)
                    {
                        loDocPrint._Vista_Preliminar = (_form._Action == Report.ReportAction.preview);
                        loDocPrint._Ruta_Fichero = _form._FilePath;
                        loDocPrint._Numero_Copias = _form._PrinterCopies;
                        loDocPrint._Printer = _form._Printer;
                        // Export is on only outside edit mode and for actions other than prn, xml,
                        // txt, preview and the ...ARCHIVO action, for example xls, xlsx, html, csv
                        // or delimited.
                        loDocPrint._Exportar = ((!_form._EditMode) &&
                                                (_form._Action != Report.ReportAction.prn) &&
                                                (_form._Action != Report.ReportAction.xml) &&
                                                (_form._Action != Report.ReportAction.txt) &&
                                                (_form._Action != Report.ReportAction.preview) &&
                                                (_form._Action != Report.ReportAction.SageReportARCHIVO));

                        loDocPrint._EditMode = _form._EditMode;
                        loDocPrint._FieldRandomBackColor = _form._FieldRandomBackColor;
                        loDocPrint._ObtenerConfigurarionOpcionesImpresionMultiple();

                        // Pdf is the default and remains for the actions the switch does not map,
                        // including preview and prn.
                        eFormato_exportacion tFormato = eFormato_exportacion.Pdf;

                        switch (_form._Action)
                        {
                            case Report.ReportAction.xls:
                                tFormato = eFormato_exportacion.Excel;
                                break;
                            case Report.ReportAction.xlsx:
                                tFormato = eFormato_exportacion.Excel_xlsx;
                                break;
                            case Report.ReportAction.html:
                                tFormato = eFormato_exportacion.Html;
                                break;
                            case Report.ReportAction.xml:
                                tFormato = eFormato_exportacion.Xml;
                                break;
                            case Report.ReportAction.txt:
                                tFormato = eFormato_exportacion.txt;
                                break;
                            case Report.ReportAction.csv:
                            case Report.ReportAction.delimited:
                                tFormato = eFormato_exportacion.CSV;
                                break;
                            case Report.ReportAction.preview:
                                break;
                            case Report.ReportAction.prn:
                                break;
                            case Report.ReportAction.SageReportARCHIVO:
                                break;
                        }
                        loDocPrint._Formato_exportacion = tFormato;


                        // Sage Reports
                        loDocPrint._TipoReport = ((DocumentSelectorFabricacion)_form._UserControlAdicional)._TipoReport;
                        // The report type code, language and template come from the selector
                        // control on the dialog, and the report file name is derived from them.
                        int tiporeport = loDocPrint._TipoReport._Codigo;
                        loDocPrint._Idioma = ((DocumentSelectorFabricacion)_form._UserControlAdicional)._CodigoIdioma;
                        loDocPrint._Template = ((DocumentSelectorFabricacion)_form._UserControlAdicional)._Template;

                        loDocPrint._ReportFile = loDocPrint._GetReportFileName();
                        // Fin de Sage Reports
                        loDocPrint._Printer = _form._Printer;

                        global::brinoria.usuario.Usuario._This.SageReportSaveByTemplate(tiporeport, loDocPrint._ReportFile, Convert.ToInt16(tFormato), loDocPrint._Ruta_Fichero, loDocPrint._Printer, loDocPrint._Idioma, Convert.ToInt32(loDocPrint._Template));

                        // The report table name is set to the print object's report base once the
                        // selection has been saved.
                        report._TableName = loDocPrint._ReportBase;

                        return true;
                    }
                    else
                    {
                        FUNCTIONS._MessageBox("No se puede imprimir un informe vacío",
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1,
                            DialogResult.OK, true);
                    }
                }
            }
            else if (report._ReportData == null || report._ReportData.Rows.Count == 0)
            {
                FUNCTIONS._MessageBox("No se puede imprimir un informe vacío",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1,
                    DialogResult.OK, true);
            }
            else
            {
                FUNCTIONS._MessageBox("No se ha establecido el fichero del Report",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1,
                    DialogResult.OK, true);
            }
            return false;
        }

        /// <summary>
        /// Report data for the selected report type, falling back to type 13 when no type has been
        /// chosen yet.
        /// </summary>
        public override DataTable _Obtener_Datos_SageReports(Dictionary<string, object> tdicParametros = null)
        {
            Int32 tipoDocumento = 13;

            var loDocPrint = (DocPrintFabricacion)this._DocPrint;
            if (loDocPrint != null)
            {
                if (loDocPrint._TipoReport != null)
                {
                    tipoDocumento = loDocPrint._TipoReport._Codigo;
                }
            }

            return this._Obtener_Datos_SageReports_Por_Tipo(tipoDocumento, tdicParametros);
        }

        internal DataTable _Obtener_Datos_SageReports_Por_Tipo(int tipoDocumento, Dictionary<string, object> tdicParametros = null)
        {
            // Starts from the base report data and adjusts it in place.
            DataTable dt = base._Obtener_Datos_SageReports(tdicParametros);

            // Sustituye la clave de máscara de las columnas por su máscara .NET
            foreach (DataColumn dc in dt.Columns)
            {
                // Columns carrying a "Mascara" property whose text parses as a mask key get that
                // key replaced by the matching .NET format string; other values are left
                // unchanged.
                brinoria.@global.Diccionarios.KeyDiccionarioMascara key;
                if (dc.ExtendedProperties.Contains("Mascara") && !string.IsNullOrEmpty(Convert.ToString(dc.ExtendedProperties.Contains("Mascara"))))
                {
                    if (Enum.TryParse(dc.ExtendedProperties["Mascara"].ToString(), out key))
                    {
                        ewMascara loMascara = new ewMascara(key);
                        dc.ExtendedProperties["Mascara"] = loMascara._Mascara_Net;
                    }
                }

            }

            // Adds a short text for the delivery note type: 1 becomes "Prod", 2 becomes "Trans"
            // and any other value "", while a null type leaves the new column null.
            dt.Columns.Add("Tipo_Alb_Cadena", typeof(string));
            foreach (DataRow row in dt.Rows)
            {
                if (row["Tipo_Alb"] != null && row["Tipo_Alb"] != DBNull.Value)
                {
                    if (row["Tipo_Alb"].ToString() == "1")
                        row["Tipo_Alb_Cadena"] = "Prod";
                    else if (row["Tipo_Alb"].ToString() == "2")
                        row["Tipo_Alb_Cadena"] = "Trans";
                    else
                        row["Tipo_Alb_Cadena"] = "";
                }
            }

            return dt;
        }

        /// <summary>
        /// The overriding version passes includeEmptyValues as true, so properties whose value is
        /// null still produce a filter with "".
        /// </summary>
        public override Dictionary<string, object> _Obtener_Filtros_SageReports(Dictionary<string, object> tdicParametros = null)
        {
            return _Obtener_Filtros_SageReports(tdicParametros, true);
        }

        /// <summary>
        /// Builds one filter for each ReportProperty attribute on this object's properties, keyed
        /// by the attribute name, with the value formatted by _FormatValue and the attribute title
        /// as description. A repeated name replaces the earlier entry. Null values are skipped
        /// unless includeEmptyValues is true.
        /// </summary>
        public Dictionary<string, object> _Obtener_Filtros_SageReports(Dictionary<string, object> tdicParametros = null, bool includeEmptyValues = false)
        {
            Dictionary<string, object> filters = new Dictionary<string, object>();

            foreach (var prop in this.GetType().GetProperties())
            {
                foreach (var attr in prop.GetCustomAttributes(typeof(ReportProperty), false))
                {
                    object aValue = prop.GetValue(this, null);
                    if ((aValue != null) || includeEmptyValues)
                    {
                        string name = ((ReportProperty)attr)._Nombre;
                        string title = ((ReportProperty)attr)._Titulo;

                        if (filters.ContainsKey(name))
                        {
                            filters.Remove(name);
                        }

                        // Example: _Totaldoc carries the format "wc_precioven", so its decimal is
                        // written with that mask's .NET format.
                        FilterReport loFilter = new FilterReport(name, (aValue == null) ? "" : Convert.ToString(this._FormatValue(aValue, ((ReportProperty)attr)._FormatString)), FilterReportBase.TypeFilter.Especial);
                        loFilter._Description = title;
                        filters.Add(name, loFilter);
                    }
                }
            }

            return filters;
        }

        /// <summary>
        /// Dates are formatted with tcFormat, and decimals either with the .NET format of a named
        /// mask key or with tcFormat itself. Other types come back unchanged, including strings
        /// such as _Totalhoras with "0.00". A null becomes "", and a formatting exception leaves
        /// the value as it was.
        /// </summary>
        protected override object _FormatValue(object toValue, string tcFormat)
        {
            if (toValue == null)
            {
                toValue = string.Empty;
            }
            else
            {
                if (!string.IsNullOrEmpty(tcFormat))
                {
                    if (toValue is DateTime)
                    {
                        try
                        {
                            toValue = ((DateTime)toValue).ToString(tcFormat);
                        }
                        catch { }
                    }
                    else if (toValue is decimal)
                    {
                        try
                        {
                            brinoria.@global.Diccionarios.KeyDiccionarioMascara key;
                            // A format text that is not a mask key name is used directly as a .NET
                            // numeric format.
                            if (Enum.TryParse(tcFormat, out key))
                            {
                                ewMascara mascaraAux = new ewMascara(key);
                                toValue = ((decimal)toValue).ToString(mascaraAux._Mascara_Net);
                            }
                            else
                            {
                                toValue = ((decimal)toValue).ToString(tcFormat);
                            }                           
                        }
                        catch { }
                    }
                }
            }

            return toValue;
        }
        #endregion

        /// <summary>
        /// Makes this object a copy of parteCosteOrigen by cloning the header, cloning the lines
        /// with shifted dates and saving; when saving fails this document is deleted and false
        /// returned. An empty source number or an empty new number is refused with a message.
        /// </summary>
        public bool _Duplicar(PartesCostes parteCosteOrigen, string numeroNuevo, DateTime fecha)
        {
            var tlResultado = false;
            if (string.IsNullOrWhiteSpace(parteCosteOrigen._Numero))
            {
                this._Mensaje_Error = "El número de parte de coste origen no puede estar vacio.";
                return false;
            }

            if (string.IsNullOrWhiteSpace(numeroNuevo))
            {
                this._Mensaje_Error = "El número de parte de coste nuevo no puede estar vacio.";
                return false;
            }

            if (this == null)
            {
                this._Mensaje_Error = "Debe exixtir el parte de coste origen";
                return false;
            }

            this._Clonar(parteCosteOrigen);

            // Line cloning always returns true, so the save decides the result.
            if (_ClonarLineas(parteCosteOrigen, fecha))
            {
                if (this._Save())
                {
                    return true;
                }
                else { this._Delete(); return tlResultado; }
            }

            return tlResultado;
        }

        /// <summary>
        /// Rebuilds this document's lines from the source. Each copy first gets the source line's
        /// parent, which runs the _Parent defaults, and then every writable property is copied
        /// except a few. The header number, a new GUID, type 0 and an empty delivery note and
        /// article replace the source values. Dates keep the day gaps of the source, starting at
        /// fecha. The new list replaces the items with update mode DeleteInsert.
        /// </summary>
        public bool _ClonarLineas(PartesCostes parteCosteOrigen, DateTime fecha)
        {
            var tlpriLinea = true;
            var tdFechaLineaAnterior = fecha;
            
            var tdetalle = new BindingList<PartesCostesDetalle.Linia>();
            foreach (PartesCostesDetalle.Linia _linea in parteCosteOrigen._Detalle)
            {
                var _PartesCostesDetalleLinia = new PartesCostesDetalle.Linia();
                // Assigned before the other properties because their setters read the parent.
                _PartesCostesDetalleLinia._Parent = _linea._Parent;
                foreach (var pbPropiedad in _linea.GetType().GetProperties())
                {
                    if (pbPropiedad.CanWrite)
                    {
                        switch (pbPropiedad.Name)
                        {
                            case "_Parent":
                                break;
                            case "_Tabla":
                                break;
                            case "_DataBase":
                                break;
                            case "_Error_Message":
                                break;
                            case "_Codigo":
                            case "_Fecha":
                                // Example: source lines on the 3rd, 3rd and 5th with fecha the
                                // 10th give copies on the 10th, 10th and 12th. The first line
                                // takes fecha unchanged, and each later line adds its day gap from
                                // the previous source line.
                                if (tlpriLinea)
                                {
                                    tdFechaLineaAnterior = _linea._Fecha;
                                }
                                TratarFechaLinea(tlpriLinea, tdFechaLineaAnterior, (DateTime)pbPropiedad.GetValue(_linea, null), ref fecha);
                                tlpriLinea = false;
                                tdFechaLineaAnterior = (DateTime)pbPropiedad.GetValue(_linea, null);
                                pbPropiedad.SetValue(_PartesCostesDetalleLinia, fecha, null);
                                break;
                            case "_Numero":
                                // _Numero here is this document's own header number.
                                pbPropiedad.SetValue(_PartesCostesDetalleLinia, _Numero, null);
                                break;                            
                            case "_Guid_Id":
                                pbPropiedad.SetValue(_PartesCostesDetalleLinia, Guid.NewGuid().ToString().ToUpper(), null);
                                break;
                            // The copy is detached from any delivery note: type 0, blank combo
                            // text, and empty number and article.
                            case "_Tipo_Alb":
                                pbPropiedad.SetValue(_PartesCostesDetalleLinia, 0, null);
                                break;
                            case "_TipoCombo":
                                pbPropiedad.SetValue(_PartesCostesDetalleLinia, " ", null);
                                break;
                            case "_Albaran":
                                pbPropiedad.SetValue(_PartesCostesDetalleLinia, string.Empty, null);
                                break;
                            case "_Articulo":
                                pbPropiedad.SetValue(_PartesCostesDetalleLinia, string.Empty, null);
                                break;
                            default:
                                pbPropiedad.SetValue(_PartesCostesDetalleLinia, pbPropiedad.GetValue(_linea, null), null);
                                break;
                        }
                    }
                }
                tdetalle.Add(_PartesCostesDetalleLinia);
            }

            // The whole list is replaced, and DeleteInsert is the update mode chosen for the
            // detail.
            this.detalleDocumento._Items = tdetalle;
            this.detalleDocumento._TipoUpdate = TiposUpdate.DeleteInsert;

            return true;
        }

        /// <summary>
        /// Appends a line to the existing list and reassigns it with update mode DeleteInsert; the
        /// items must be a BindingList of Linia for the cast to succeed.
        /// </summary>
        public void _Anadir_Linea(PartesCostesDetalle.Linia toLineaNueva)
        {
            BindingList<PartesCostesDetalle.Linia> _detalle = new BindingList<PartesCostesDetalle.Linia>();

            _detalle = (BindingList<PartesCostesDetalle.Linia>)this.detalleDocumento._Items;
            _detalle.Add(toLineaNueva);
            this.detalleDocumento._Items = _detalle;
            this.detalleDocumento._TipoUpdate = TiposUpdate.DeleteInsert;
        }

        /// <summary>
        /// Shifts fecha by the calendar-day difference between two consecutive source lines; on the
        /// first line it leaves fecha unchanged.
        /// </summary>
        private void TratarFechaLinea(bool primeraLinea, DateTime fechaLineaOrigenAnterior, DateTime fechaLineaOrigenActual, ref DateTime fecha)
        {
            if (!primeraLinea)
            {
                var tdDifferenceDate = fechaLineaOrigenActual.Date - fechaLineaOrigenAnterior.Date;
                fecha = fecha.AddDays(tdDifferenceDate.Days);
            }
        }

        /// <summary>
        /// Sets up two navigation orders, by company and number under "Parte" and by company, cost
        /// type and number under "Tipo coste", and hides the order by article.
        /// </summary>
        public void _NavegacionOrdenConfiguracion(_NavegacionOrdenCampo _Documento, _NavegacionOrdenCampo _Articulo, _NavegacionOrdenCampo _Otro)
        {
            _Documento._AliasCamp = "Empresa, Numero";
            _Documento._TitolBoto = "Parte";
            _Documento._Visible = true;
            
            _Articulo._Visible = false;
            
            _Otro._AliasCamp = "Empresa, tipo_coste, Numero";
            _Otro._TitolBoto = "Tipo coste";
            _Otro._Visible = true;
        }

        /// <summary>
        /// Reads the stored TOTALDOC from c_partes, so changes to lines that have not been saved
        /// are not included.
        /// </summary>
        public decimal _TotalDocumento()
        {
            return Convert.ToDecimal(DB.SQLValor("C_PARTES", new string[2] { "EMPRESA", "NUMERO" }, new object[2] { _Empresa, _Numero }, "TOTALDOC", "GESTION"));
        }

        
        
        //Comprobacion si es manual o tambien calcula el saldo existente.
        public Boolean _GetTipoCalculo(string lcCodigo)
        {
            var tlResultado = false;
            DataTable ldtTemporal = new DataTable();
            DB.SQLExec("SELECT CALCULO FROM " + DB.SQLDatabase("GESTION", "TIPO_COST") + " WHERE CODIGO=" + DB.SQLString(lcCodigo), ref ldtTemporal);
            // Returns CALCULO only when exactly one cost type row matches, so no match or
            // duplicates give false.
            if (ldtTemporal != null && ldtTemporal.Rows != null && ldtTemporal.Rows.Count == 1)
            {
                tlResultado = Convert.ToBoolean(ldtTemporal.Rows[0][0]);
            }
            return tlResultado;
        }


        /// <summary>
        /// Loads the cost type named by _Tipo_Coste and copies its calculation flag and value into
        /// _lbTipoCalculoSaldo and _lnValor.
        /// </summary>
        public void _ValorTipoCoste()
        {
            var _loTipoCoste = new TipoCost(this._Tipo_Coste);
            this._lbTipoCalculoSaldo = Convert.ToBoolean(_loTipoCoste._TipoCalculo);
            this._lnValor = Convert.ToDecimal(_loTipoCoste._Valor);
        }

        #region LineasResumen
        /// <summary>
        /// Empties the summary rows but keeps the columns; it does nothing before the table exists.
        /// </summary>
        public void _BorrarLineasTipoOperacion()
        {
            if (this._dtResumenPorTipoOperacion != null)
            {
                this._dtResumenPorTipoOperacion.Clear();
            }
        }
        /// <summary>
        /// Adds each line with a non-zero total to the summary row of its operation type name,
        /// creating rows as needed, and then recomputes the percentages. The name is the type
        /// NOMBRE from TIPOOPERAC, or "Sin tipo de operación" when the line has no operation or its
        /// operation has no type name. The table must already exist.
        /// </summary>
        public void _LineasTipoOperacion()
        {
            foreach (PartesCostesDetalle.Linia detalle in this._Detalle)
            {                
                DataTable ldtTipoOpe = new DataTable();
                var lOperacion = new TipoOpera();
                var tncoste = Convert.ToDecimal(detalle._Total.ToString());
                var tcoperacion = detalle._Operacion.ToString();

                // Zero totals are skipped, so they never create a row.
                if (tncoste != 0)
                {
                            if (!String.IsNullOrWhiteSpace(detalle._Operacion.ToString()))
                            {
                                DB.SQLExec(String.Format(
                                  " SELECT T.CODIGO, T.NOMBRE AS NOM_TIPO, T.TIPO, O.NOMBRE AS NOM_OPERA " +
                                  " FROM " + DB.SQLDatabase("GESTION", "OPERACION") + " AS T " +
                                  " LEFT JOIN " + DB.SQLDatabase("GESTION", "TIPOOPERAC") + " AS O ON T.TIPO = O.CODIGO" +
                                  " WHERE T.CODIGO = " + DB.SQLString(tcoperacion)), ref ldtTipoOpe);
                            }



                            var nombreColumna = "Sin tipo de operación";

                            if (ldtTipoOpe.Rows.Count > 0)
                            {
                                nombreColumna = !string.IsNullOrEmpty(ldtTipoOpe.Rows[0]["nom_opera"].ToString()) ? ldtTipoOpe.Rows[0]["nom_opera"].ToString().Trim() : nombreColumna;
                            }

                            // The first contributing line creates the first row, and later lines
                            // look for a row with the same name.
                            if (this._dtResumenPorTipoOperacion.Rows.Count == 0)
                            {
                                var row = this._dtResumenPorTipoOperacion.NewRow();
                                row[CallaBex.S50.Fabricacion.Visual.Forms.frmPartesCostes.NomColsTipoOperaciones.TipoOperacion.ToString()] = nombreColumna;
                                row[CallaBex.S50.Fabricacion.Visual.Forms.frmPartesCostes.NomColsTipoOperaciones.TotCoste.ToString()] = Convert.ToDecimal(detalle._Total);
                                row[CallaBex.S50.Fabricacion.Visual.Forms.frmPartesCostes.NomColsTipoOperaciones.PorcTipoOperacion.ToString()] = 0.0;
                                this._dtResumenPorTipoOperacion.Rows.Add(row);
                            }
                            else
                            {
                                // Rows are matched on the trimmed name, so each name has a single
                                // row. Example: lines of 100 and 50 under type X and 50 under type
                                // Y give X 150 and Y 50.
                                var foundRow = this._dtResumenPorTipoOperacion.AsEnumerable().Where(row => row.Field<string>(CallaBex.S50.Fabricacion.Visual.Forms.frmPartesCostes.NomColsTipoOperaciones.TipoOperacion.ToString()).Trim() == nombreColumna).FirstOrDefault();

                                if (foundRow != null)
                                {
                                    foundRow[CallaBex.S50.Fabricacion.Visual.Forms.frmPartesCostes.NomColsTipoOperaciones.TotCoste.ToString()] =
                                        _oMascaraCoste.Redondeo(Convert.ToDecimal(foundRow[CallaBex.S50.Fabricacion.Visual.Forms.frmPartesCostes.NomColsTipoOperaciones.TotCoste.ToString()]) + tncoste);
                                }
                                else
                                {
                                    var row = this._dtResumenPorTipoOperacion.NewRow();
                                    row[CallaBex.S50.Fabricacion.Visual.Forms.frmPartesCostes.NomColsTipoOperaciones.TipoOperacion.ToString()] = nombreColumna;
                                    row[CallaBex.S50.Fabricacion.Visual.Forms.frmPartesCostes.NomColsTipoOperaciones.TotCoste.ToString()] = Convert.ToDecimal(detalle._Total);
                                    row[CallaBex.S50.Fabricacion.Visual.Forms.frmPartesCostes.NomColsTipoOperaciones.PorcTipoOperacion.ToString()] = 0.0;
                                    this._dtResumenPorTipoOperacion.Rows.Add(row);
                                }
                            }
                }
            }
            // Percentages are computed once after all lines have been added, for example X 75 and
            // Y 25.
            this._ActualizarPorcentajes();
        }

        /// <summary>
        /// Recomputes the header totals from all lines and then asks an attached form to refresh
        /// its bindings.
        /// </summary>
        public void _ActualizarTotalLinea()
        {
            if (detalleDocumento != null)
            {
                _Totaldoc = 0;
                _Totaluni = 0;
                _Totalhoras = "";
                // Hours are added as TimeSpans. Example: 20:30 plus 05:45 is 1 day 02:15, written
                // as 24 + 2 = 26 hours and 15 minutes, "26:15". Lines with empty hours are
                // skipped.
                var ltshoras = TimeSpan.Parse("00:00");
                foreach (PartesCostesDetalle.Linia lineas in this._Detalle)
                {
                    _Totaldoc = _Totaldoc + lineas._Total;
                    _Totaluni = _Totaluni + lineas._Unidades;
                    if (!String.IsNullOrEmpty(lineas._Horas)) ltshoras += TimeSpan.Parse(lineas._Horas);
                }
                double hours = 0;
                if (ltshoras.Days > 0)
                    hours = ltshoras.Days * 24;
                hours += ltshoras.Hours;

                // PadLeft(2) only pads short values, so 5 hours 7 minutes give "05:07" and 100
                // hours stay "100".
                _Totalhoras = Convert.ToString(hours).PadLeft(2, '0') + ":" + Convert.ToString(ltshoras.Minutes).PadLeft(2, '0');
            }
            if (_FormMante != null)
            {
                _FormMante._ActualizarBindingTotales();
            }
        }

        /// <summary>
        /// Check before deleting. A read-only document is refused with a message. Otherwise, when
        /// asking is requested, the previous-year check may set tlOk to false. The current
        /// _lDesmarcarDocEjercicioAnterior is returned through tlDesmarcarDocEjercicioAnterior, so
        /// without asking it keeps whatever value it had.
        /// </summary>
        public bool _Comprobaciones_Antes_Delete_Documento(ref bool tlDesmarcarDocEjercicioAnterior, bool tlPreguntaBorrar = true)
        {
            var tlOk = true;

            if (_Validar_Solo_Lectura() == false)
            {                
                if (tlPreguntaBorrar == true)
                {
                    EsDocumentoEjercicioAnterior(ref tlOk);
                }
                
            }
            else
            {
                tlOk = false;
                _Mensaje_Error = "El documento es de sólo lectura, no se puede borrar.";
            }
            tlDesmarcarDocEjercicioAnterior = _lDesmarcarDocEjercicioAnterior;
            return tlOk;
        }

        #endregion

        #region Funciones compartidas por la suma de todas las lineinas

        /// <summary>
        /// Recomputes only the total units from the lines.
        /// </summary>
        public void _ActualizarUnidadesLinea()
        {
            if (this.detalleDocumento != null)
            {
                _Totaluni = 0;               
                foreach (PartesCostesDetalle.Linia lineas in this._Detalle)
                {                    
                    _Totaluni = _Totaluni + lineas._Unidades;                    
                }
            }
        }

        /// <summary>
        /// Sums Convert.ToDecimal of each line's hours text and stores the sum as text, leaving the
        /// field empty when the sum is zero.
        /// </summary>
        public void _ActualizarHorasLinea()
        {
            if (this.detalleDocumento != null)
            {
                this._Totalhoras = "";
                var totalHoras = 0.00M;                
               
                foreach (PartesCostesDetalle.Linia lineas in this._Detalle)
                {                    
                    totalHoras = totalHoras + Convert.ToDecimal(lineas._Horas);                    
                }

                if (totalHoras != 0) this._Totalhoras = Convert.ToString(totalHoras);
            }
        }


        /// <summary>
        /// Forwards to the form, so _FormMante must be set.
        /// </summary>
        public void _RefrescarTotales()
        {
            _FormMante._RefrescarTotales();
        }

        public void _CargarValoresLineaGrid()
        {
            _FormMante._CargarValoresLineaGrid();
        }

        public void _ActualizarColumnGrid()
        {
            _FormMante._ActualizarColumnGrid();
        }

        /// <summary>
        /// Full rebuild order: empty the summary, refill it from every line, which also recomputes
        /// percentages, and then recompute the header totals and refresh the form.
        /// </summary>
        public void _RecalcularLineasGrid()
        {
            _BorrarLineasTipoOperacion();
            _LineasTipoOperacion();
            _ActualizarTotalLinea();
        }

        /// <summary>
        /// Updates the summary for a single line after its operation or total changes, and does
        /// nothing when both are unchanged. An existing group has the old total taken away and the
        /// new one added. A new group gets a row, and when the operation itself changed, the old
        /// total is subtracted from the row of the old group.
        /// </summary>
        public void _RecalculoLineas(string TipoOpera, string TipoOpera_old, decimal Total, decimal Total_old)
        {
            // The table must already exist; with both pairs equal nothing runs, not even the
            // percentage update.
            if (TipoOpera != TipoOpera_old || Total != Total_old)
            {
                DataTable ldtTipoOpe = new DataTable();

                if (!String.IsNullOrWhiteSpace(TipoOpera.ToString()))
                {
                    DB.SQLExec(String.Format(
                                 " SELECT T.CODIGO, T.NOMBRE AS NOM_TIPO, T.TIPO, O.NOMBRE AS NOM_OPERA " +
                                 " FROM " + DB.SQLDatabase("GESTION", "OPERACION") + " AS T " +
                                 " LEFT JOIN " + DB.SQLDatabase("GESTION", "TIPOOPERAC") + " AS O ON T.TIPO = O.CODIGO" +
                                 " WHERE T.CODIGO = " + DB.SQLString(TipoOpera)), ref ldtTipoOpe);

                }

                var nombreColumna = "Sin tipo de operación";

                if (ldtTipoOpe.Rows.Count > 0)
                {
                    nombreColumna = !string.IsNullOrEmpty(ldtTipoOpe.Rows[0]["nom_opera"].ToString()) ? ldtTipoOpe.Rows[0]["nom_opera"].ToString().Trim() : nombreColumna;
                }

                if (this._dtResumenPorTipoOperacion.Rows.Count == 0)
                {
                    var row = this._dtResumenPorTipoOperacion.NewRow();
                    row[CallaBex.S50.Fabricacion.Visual.Forms.frmPartesCostes.NomColsTipoOperaciones.TipoOperacion.ToString()] = nombreColumna;
                    row[CallaBex.S50.Fabricacion.Visual.Forms.frmPartesCostes.NomColsTipoOperaciones.TotCoste.ToString()] = Convert.ToDecimal(Total);
                    row[CallaBex.S50.Fabricacion.Visual.Forms.frmPartesCostes.NomColsTipoOperaciones.PorcTipoOperacion.ToString()] = 0.0;
                    this._dtResumenPorTipoOperacion.Rows.Add(row);
                }
                else
                {
                    var foundRow = this._dtResumenPorTipoOperacion.AsEnumerable().Where(row => row.Field<string>(CallaBex.S50.Fabricacion.Visual.Forms.frmPartesCostes.NomColsTipoOperaciones.TipoOperacion.ToString()).Trim() == nombreColumna).FirstOrDefault();

                    if (foundRow != null)
                    {
                        // Example: an operation changed from one of type X to one of type Y, with
                        // a total of 40 before and after, makes the X row lose 40 and the existing
                        // Y row gain 40. When only the total changes from 40 to 60 under the same
                        // operation, that row loses 40 and gains 60.
                        var oldRow = (TipoOpera != TipoOpera_old) ? _FilaTipoOperacion(TipoOpera_old) : foundRow;
                        if (oldRow != foundRow)
                        {
                            if (oldRow != null)
                            {
                                oldRow[CallaBex.S50.Fabricacion.Visual.Forms.frmPartesCostes.NomColsTipoOperaciones.TotCoste.ToString()] =
                                       _oMascaraCoste.Redondeo(Convert.ToDecimal(oldRow[CallaBex.S50.Fabricacion.Visual.Forms.frmPartesCostes.NomColsTipoOperaciones.TotCoste.ToString()]) - Total_old);
                            }
                            foundRow[CallaBex.S50.Fabricacion.Visual.Forms.frmPartesCostes.NomColsTipoOperaciones.TotCoste.ToString()] =
                                       _oMascaraCoste.Redondeo(Convert.ToDecimal(foundRow[CallaBex.S50.Fabricacion.Visual.Forms.frmPartesCostes.NomColsTipoOperaciones.TotCoste.ToString()]) + Total);
                        }
                        else if (Total != Total_old)
                        {
                            foundRow[CallaBex.S50.Fabricacion.Visual.Forms.frmPartesCostes.NomColsTipoOperaciones.TotCoste.ToString()] =
                                       _oMascaraCoste.Redondeo(Convert.ToDecimal(foundRow[CallaBex.S50.Fabricacion.Visual.Forms.frmPartesCostes.NomColsTipoOperaciones.TotCoste.ToString()]) - Total_old);
                            foundRow[CallaBex.S50.Fabricacion.Visual.Forms.frmPartesCostes.NomColsTipoOperaciones.TotCoste.ToString()] =
                                       _oMascaraCoste.Redondeo(Convert.ToDecimal(foundRow[CallaBex.S50.Fabricacion.Visual.Forms.frmPartesCostes.NomColsTipoOperaciones.TotCoste.ToString()]) + Total);
                        }
                    }
                    else
                    {
                        var newRow = this._dtResumenPorTipoOperacion.NewRow();
                        newRow[CallaBex.S50.Fabricacion.Visual.Forms.frmPartesCostes.NomColsTipoOperaciones.TipoOperacion.ToString()] = nombreColumna;
                        newRow[CallaBex.S50.Fabricacion.Visual.Forms.frmPartesCostes.NomColsTipoOperaciones.TotCoste.ToString()] = Convert.ToDecimal(Total);
                        newRow[CallaBex.S50.Fabricacion.Visual.Forms.frmPartesCostes.NomColsTipoOperaciones.PorcTipoOperacion.ToString()] = 0.0;
                        this._dtResumenPorTipoOperacion.Rows.Add(newRow);

                        // Example: moving a line of 40 from type X to a type Z with no row yet
                        // adds a Z row of 40 and takes 40 from the X row.
                        if (TipoOpera != TipoOpera_old)
                        {
                            foundRow = _FilaTipoOperacion(TipoOpera_old);
                            if (foundRow!=null)
                            {
                                foundRow[CallaBex.S50.Fabricacion.Visual.Forms.frmPartesCostes.NomColsTipoOperaciones.TotCoste.ToString()] = _oMascaraCoste.Redondeo(Convert.ToDecimal(foundRow[CallaBex.S50.Fabricacion.Visual.Forms.frmPartesCostes.NomColsTipoOperaciones.TotCoste.ToString()]) - Total_old);
                            }
                        }
                    }
                }
                this._ActualizarPorcentajes();
            }
        }

        /// <summary>
        /// Finds the summary row for an operation code, using the same lookup and fallback name as
        /// _LineasTipoOperacion; it returns null when no row has that name.
        /// </summary>
        private DataRow _FilaTipoOperacion(string TipoOpera)
        {
            DataTable ldtTipoOpe = new DataTable();
            if (!String.IsNullOrWhiteSpace(TipoOpera))
            {
                DB.SQLExec(String.Format(
                             " SELECT T.CODIGO, T.NOMBRE AS NOM_TIPO, T.TIPO, O.NOMBRE AS NOM_OPERA " +
                             " FROM " + DB.SQLDatabase("GESTION", "OPERACION") + " AS T " +
                             " LEFT JOIN " + DB.SQLDatabase("GESTION", "TIPOOPERAC") + " AS O ON T.TIPO = O.CODIGO" +
                             " WHERE T.CODIGO = " + DB.SQLString(TipoOpera)), ref ldtTipoOpe);
            }
            var nombreColumna = "Sin tipo de operación";
            if (ldtTipoOpe.Rows.Count > 0)
            {
                nombreColumna = !string.IsNullOrEmpty(ldtTipoOpe.Rows[0]["nom_opera"].ToString()) ? ldtTipoOpe.Rows[0]["nom_opera"].ToString().Trim() : nombreColumna;
            }
            return this._dtResumenPorTipoOperacion.AsEnumerable().Where(row => row.Field<string>(CallaBex.S50.Fabricacion.Visual.Forms.frmPartesCostes.NomColsTipoOperaciones.TipoOperacion.ToString()).Trim() == nombreColumna).FirstOrDefault();
        }

        /// <summary>
        /// Drops rows whose total is zero and sets each remaining row's percentage to its share of
        /// the grand total, rounded with the cost mask. Example: totals 150, 0 and 50 delete the
        /// zero row and give the others 75 and 25.
        /// </summary>
        public void _ActualizarPorcentajes()
        {
            var tAcumuladorCoste = 0.0M;
            if (_dtResumenPorTipoOperacion != null)
            {
                var drInterim = this._dtResumenPorTipoOperacion.NewRow();
                var drRow = this._dtResumenPorTipoOperacion.NewRow();
                var tnContador = 0;
                var tlHayError = false;
                // After a deletion the index is not advanced, because the next row has moved into
                // that position.
                while (tnContador < this._dtResumenPorTipoOperacion.Rows.Count)
                {
                    tlHayError = false;
                    drRow = this._dtResumenPorTipoOperacion.Rows[tnContador];
                    drInterim.ItemArray = drRow.ItemArray.Clone() as object[];
                    if (Convert.ToDecimal(drInterim[CallaBex.S50.Fabricacion.Visual.Forms.frmPartesCostes.NomColsTipoOperaciones.TotCoste.ToString()]) == 0)
                    {
                        // AcceptChanges removes the deleted row from Rows at once, which the index
                        // handling depends on.
                        drRow.Delete();
                        this._dtResumenPorTipoOperacion.AcceptChanges();
                        tlHayError = true;
                    }
                    if (!tlHayError)
                    {
                        tAcumuladorCoste = tAcumuladorCoste + Convert.ToDecimal(drRow[CallaBex.S50.Fabricacion.Visual.Forms.frmPartesCostes.NomColsTipoOperaciones.TotCoste.ToString()]);
                        tnContador++;
                    }
                }

                // With no rows, or with every row removed, percentages are skipped, so there is no
                // division by zero.
                if (tAcumuladorCoste == 0) return;

                foreach (DataRow dr in this._dtResumenPorTipoOperacion.Rows)
                {
                    dr[CallaBex.S50.Fabricacion.Visual.Forms.frmPartesCostes.NomColsTipoOperaciones.PorcTipoOperacion.ToString()] =
                        _oMascaraCoste.Redondeo(Convert.ToDecimal(dr[CallaBex.S50.Fabricacion.Visual.Forms.frmPartesCostes.NomColsTipoOperaciones.TotCoste.ToString()]) / tAcumuladorCoste * 100);
                }
            }
        }

        /// <summary>
        /// True when a delivery note is finished or transferred. Type 0 or an empty number are
        /// never locked, type 1 is checked in C_PROD and any other type in C_TRANS, and a locked
        /// result also shows the error message.
        /// </summary>
        public bool _ComprobarAlbaran(string lcAlbaran, int lcTipoAlb)
        {
            var tlResultado = false;
            if (!string.IsNullOrEmpty(lcAlbaran) && lcTipoAlb.ToString() != "0")
            {
                var tablaTemporal = (lcTipoAlb.ToString() == "1") ? "C_PROD" : "C_TRANS";
                tlResultado = _Comprobar_AcabadoTraspasado(lcAlbaran, tablaTemporal);
            }

            if (tlResultado)
            {
                this._Mensaje_Error = "El nº de albarán asociado al parte de coste está acabado." + Environment.NewLine + "No se puede modificar la línea de documento.";
            }

            return tlResultado;
        }
        /// <summary>
        /// Looks up the delivery note for the session company with the number padded to ten; it is
        /// true when either acabado or traspasado is set and false when the row is missing.
        /// </summary>
        public bool _Comprobar_AcabadoTraspasado(string numero, string _Tabla)
        {
            bool tlAcabado = false;
            bool tlTraspasado = false;

            DataTable ldtTemporal = new DataTable();
            if (DB.SQLExec("Select numero, acabado, traspasado From " + DB.SQLDatabase("GESTION", _Tabla) +
                           " Where  empresa = " + DB.SQLString(_lcEmpresa) + " And Numero = " +
                           DB.SQLString(numero.PadLeft(10, ' ')), ref ldtTemporal) && ldtTemporal.Rows.Count > 0)
            {
                tlAcabado = Convert.ToBoolean(ldtTemporal.Rows[0]["acabado"]);
                tlTraspasado = Convert.ToBoolean(ldtTemporal.Rows[0]["traspasado"]);
            }

            // Either flag is enough to treat the delivery note as closed.
            if (!(tlAcabado || tlTraspasado)) return false;

            return true;
        }

        /// <summary>
        /// Revisión albaranes de Producción o Fabricación
        /// </summary>
        /// <param name="lbLinea"></param>
        /// <param name="lnFilaActual"></param>
        public bool _Albaran_ProduccFabric(bool lbLinea = false, int lnFilaActual = 0)
        {
            // Without lbLinea it returns true as soon as any line's delivery note is closed. With
            // lbLinea true it checks only the line at lnFilaActual and returns the opposite, true
            // when that line is still editable. No lines give false in both modes.
            bool lbResultado = false;

            if (this._Detalle._Items.Count > 0)
            {
                if (!lbLinea)
                {
                    foreach (PartesCostesDetalle.Linia detalle in this._Detalle._Items)
                    {                        
                        lbResultado = _LineasDetalle(detalle);
                        if (lbResultado)
                        {
                            return lbResultado; //si una linea contiene albaran y no se puede modificar voy directamente a indicarle que no puede modificar dicho parte
                        }                        
                    }
                }
                else
                {
                    lbResultado = !_LineasDetalle(this._Detalle._Items[lnFilaActual]);                    
                }
            }
            return lbResultado;
        }

        /// <summary>
        /// True when the line has a delivery note of non-zero type that
        /// _Comprobar_AcabadoTraspasado reports as closed; unlike _ComprobarAlbaran it shows no
        /// message.
        /// </summary>
        private bool _LineasDetalle(PartesCostesDetalle.Linia detalle)
        {
            bool lbResultado = false;
            if (!string.IsNullOrEmpty(detalle._Albaran))
            {
                if (detalle._Tipo_Alb.ToString() != "0")
                {
                    var tablaTemporal = (detalle._Tipo_Alb.ToString() == "1") ? "C_PROD" : "C_TRANS";
                    lbResultado = _Comprobar_AcabadoTraspasado(detalle._Albaran, tablaTemporal);
                }
            }
            return lbResultado;
        }

        /// <summary>
        /// Message box owned by the form, titled with the maintenance title when no title is given.
        /// </summary>
        public DialogResult _MessageBoxDoc(string tcMensaje, string tcTitulo = "", MessageBoxButtons toButtons = MessageBoxButtons.OK, MessageBoxIcon toIcon = MessageBoxIcon.Information, MessageBoxDefaultButton toDefaultButton = MessageBoxDefaultButton.Button1)
        {
            if (string.IsNullOrWhiteSpace(tcTitulo))
            {
                tcTitulo = this._TituloMantenimiento;
            }
            return FUNCTIONS._MessageBox(tcMensaje, tcTitulo, toButtons, toIcon, toDefaultButton, _oForm);
        }

        /// <summary>
        /// Returns the article of a delivery note for the session company, read from C_PROD for
        /// type 1 and from C_TRANS otherwise. lcNumero is used as given, so callers pad it first,
        /// as Linia._Albaran does with ten characters. An empty result shows the invalid number
        /// message.
        /// </summary>
        public string AsignarValorArticulo(string lcNumero, int Tipo_Alb)
        {
            var lcArticulo = string.Empty;
            
            DataTable ldtTemporal = new DataTable();
            var lcTablaTemporal = (Tipo_Alb.ToString() == "1") ? "C_PROD" : "C_TRANS";

            if (DB.SQLExec("Select numero, empresa, articulo From " + DB.SQLDatabase("GESTION", lcTablaTemporal) +
                           " Where  empresa = " + DB.SQLString(_lcEmpresa) + " And Numero = " +
                           DB.SQLString(lcNumero), ref ldtTemporal) && ldtTemporal.Rows.Count > 0)
            {
                lcArticulo = Convert.ToString(ldtTemporal.Rows[0]["articulo"]);
            }

            if (string.IsNullOrEmpty(lcArticulo.Trim()))
            {
                this._Mensaje_Error = "Número de albarán introducido no es válido.";
            }

            return lcArticulo;
        }

        #endregion

        /// <summary>
        /// Delivery note types stored in each line's _Tipo_Alb; the descriptions are the combo
        /// texts used by _getTipoAlbaran and _TipoCombo.
        /// </summary>
        public enum TipoAlb : int
        {
            [Description(" ")]
            Vacio = 0,
            [Description("Producción")]
            Produccion = 1,
            [Description("Transformación")]
            Transformacion = 2,
        }

    }
}
