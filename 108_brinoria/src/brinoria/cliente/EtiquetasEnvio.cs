/*
 * Keeps shipping-label shipments in GESTION.ENVIOETI. Each shipment is the set of rows sharing a
 * company and a left-padded CONTADOR number, with one row per document line and the date and
 * deposit flag repeated on every row. The outer class is the header. It reserves numbers from the
 * company counter in CONTADOR.ETIQUETA and loads every row of a number into LineaPortes objects.
 * It saves by deleting those rows and inserting each line again. LineaPortes checks its fields
 * against reference tables and can fill itself from a document's header and detail tables
 * (C_ALBVEN/D_ALBVEN, or C_ALBDEP/D_ALBDEP for deposits). Printing builds a label or
 * distribution-sheet printer by _TipoImpresion and feeds it rows from the unprinted lines;
 * _Localizar_EtiquetaEnvio and Generar_Etiqueta create one-document shipments without the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Web;
using System.Windows.Forms;
using Newtonsoft.Json;
using brinoria.db;
using brinoria.docsven;
using brinoria.empresa;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.global;
using brinoria.interficies;
using CallaBex.FaceB2B.Interfaces;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.cliente
{
    /// <summary>
    /// The record key is CONTADOR within the table set in the constructor. Header values such as
    /// the date and the deposit flag live on every line row, not in a separate header row.
    /// </summary>
    public class EtiquetasEnvio : ewMante, IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider
{
    /// <summary>
    /// Signature of the _EventoSobreescribirEtiqueta handlers; the bool answer decides whether
    /// _Localizar_EtiquetaEnvio replaces an existing shipment (true) or keeps it (false).
    /// </summary>
    public delegate bool _SobreescribirEtiqueta();
    /// <summary>
    /// Printer cached for the current _TipoImpresion; it is cleared whenever the type changes, so
    /// the _DocPrint getter rebuilds the matching kind.
    /// </summary>
    private DocPrint _oDocPrint;

    public override string _Codigo
    {
        get
        {
            return base._Codigo;
        }
        // Every assigned code is left-padded to the width of ENVIOETI.CONTADOR, read once and
        // cached in _nContadorLen. For a width of 8, "42" becomes six spaces followed by "42",
        // which is the form stored in and compared against the table.
        set
        {
            if (_nContadorLen == -1)
            {
                _nContadorLen = DB.SQLAnchuraCampo("GESTION", "ENVIOETI", "CONTADOR");
            }
            if (_nContadorLen > 0)
            {
                // PadLeft never shortens, so a value longer than the width passes unchanged.
                value = value.PadLeft(_nContadorLen, ' ');
            }
            _cCodigo = value;
            // While _lActualizandoCodigo is set, only the local copy _cCodigo changes; the base
            // code and the CONTADOR field keep their values.
            if (!_lActualizandoCodigo)
            {
                base._Codigo = value;
                if (_lisCampos.ContainsKey("CONTADOR"))
                {
                    _lisCampos["CONTADOR"]._NewVal = value;
                    _Exportar_Null();
                }
            }
        }
    }

    private string _cCodigo = string.Empty;

    /// <summary>
    /// -1 means the column width has not been read yet.
    /// </summary>
    private int _nContadorLen = -1;

    public DateTime _Fecha
    {
        get
        {
            return _dFecha;
        }
        set
        {
            if (_lisCampos.ContainsKey("FECHA"))
            {
                // An assignment made before the FECHA field exists in _lisCampos is ignored, and
                // so is a date outside the current culture's calendar range; either way _dFecha
                // keeps its old value.
                if (value >= System.Globalization.CultureInfo.CurrentCulture.Calendar.MinSupportedDateTime &&
                    value <= System.Globalization.CultureInfo.CurrentCulture.Calendar.MaxSupportedDateTime)
                {
                    _dFecha = value;
                    // Only the date part is written to the field, so any time of day is dropped.
                    _lisCampos["FECHA"]._NewVal = _dFecha.Date;
                    _Exportar_Null();
                }
            }
        }
    }

    private DateTime _dFecha = DateTime.Today;

    /// <summary>
    /// Read once from the global wc_empresa at construction; every header query and the _Empresa
    /// getter use this value.
    /// </summary>
    private readonly string _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

    public string _Empresa
    {
        get
        {
            return _cEmpresa;
        }
        // The setter only changes the EMPRESA field's new value; the getter still returns
        // _cEmpresa, so reading _Empresa after a set gives the company from construction time.
        set
        {
            if (_lisCampos.ContainsKey("EMPRESA"))
            {
                _lisCampos["EMPRESA"]._NewVal = value;
                _Exportar_Null();
            }
        }
    }

    /// <summary>
    /// The lines of the shipment; _Save writes each one as an ENVIOETI row and _Load rebuilds them
    /// from those rows.
    /// </summary>
    public BindingList<LineaPortes> _Lineas = new BindingList<LineaPortes>();

    private readonly string _cDatabase = "GESTION";

    private readonly string _cTabla = "ENVIOETI";

    /// <summary>
    /// The counter itself lives in CONTADOR.ETIQUETA per company, while numbers already in use are
    /// looked up in ENVIOETI.CONTADOR.
    /// </summary>
    private readonly string _cDatabaseContador = "GESTION";

    private readonly string _cTablaContador = "CONTADOR";

    private readonly string _cCampoContador = "ETIQUETA";

    private readonly string _cDatabaseDestino = "GESTION";

    private readonly string _cTablaDestino = "ENVIOETI";

    private readonly string _cCampoDestino = "CONTADOR";

    /// <summary>
    /// Width of ENVIOETI.CONTADOR, which _Obtener_numero and _Resta_Numero use to pad the counter
    /// value; -1 until first read.
    /// </summary>
    private int _nMaxLongContador = -1;

    /// <summary>
    /// Chooses the printer built by _DocPrint and the values of _ReportBase and
    /// _ReportTitlePreview.
    /// </summary>
    public enum TipoImpresion
    {
        Etiquetas,
        HojaReparto
    }

    public TipoImpresion _TipoImpresion
    {
        get
        {
            return _oTipoImpresion;
        }
        set
        {
            // Assigning the same type keeps the cached printer.
            if (_oTipoImpresion != value)
            {
                _oTipoImpresion = value;
                _oDocPrint = null;
            }
        }
    }

    private TipoImpresion _oTipoImpresion = TipoImpresion.HojaReparto;

    /// <summary>
    /// Three states: true lists deposit shipments (ALB_DEPO 'D'), false lists the others (ALB_DEPO
    /// empty) and null lists every shipment of the company. The flag also picks the detail table
    /// that line numbers are checked against and the rows that _Delete removes.
    /// </summary>
    public bool? _EsUnDeposito
    {
        get { return _lEsUnDeposito; }
        set
        {
            if (_lEsUnDeposito != value)
            {
                _lEsUnDeposito = value;
                // Runs only on a real change; _Load writes the backing field directly and then
                // calls RedefinicionesDeposito itself.
                RedefinicionesDeposito(value);
            }
        }
    }

    private bool? _lEsUnDeposito = false;

    /// <summary>
    /// Puts the same filter on both the browser and the navigation, so browsing and record stepping
    /// show one kind of shipment, and sets the matching title.
    /// </summary>
    private void RedefinicionesDeposito(bool? tlEsUnDeposito)
    {
        if (tlEsUnDeposito == true)
        {
            _TituloMantenimiento = "Etiquetas de envío depósitos";

            _Browser_Condicion =
            Navegacion._Condicion = $"EMPRESA = {DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")))} AND ALB_DEPO = 'D'";
        }
        else if (tlEsUnDeposito == false)
        {
            _TituloMantenimiento = "Etiquetas de envío albaranes";

            _Browser_Condicion =
            Navegacion._Condicion = $"EMPRESA = {DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")))} AND ALB_DEPO = ''";
        }
        else
        {
            _TituloMantenimiento = "Etiquetas de envío";
            _Browser_Condicion =
            Navegacion._Condicion = $"EMPRESA = {DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")))}";
        }
    }

    /// <summary>
    /// Sets the maintenance metadata. Navegacion starts filtered only by company, while the browser
    /// starts on non-deposit rows; assigning _EsUnDeposito later makes both filters match.
    /// </summary>
    public EtiquetasEnvio()
    {
        _Clave = "CONTADOR";
        _DataBase = "GESTION";
        _Tabla = "ENVIOETI";
        _TituloMantenimiento = "Etiquetas de envío";
        _Pregunta_Borrar = "¿Desea eliminar el registro?";
        _Pantalla = "ENVIOETI";
        _FormManteBaseType = typeof(frmEtiquetasEnvio);

        Navegacion._Condicion = "EMPRESA = " + DB.SQLString(_cEmpresa);

        _Browser_Campo_Predet = "CONTADOR";
        _Browser_Campos = "CONTADOR,LETRA,NUMERO";
        _Browser_Clave = "CONTADOR";
        _Browser_Titulos_Campos = "Envío, Serie, Documento";
        // _EsUnDeposito still holds its initial false here, so this always yields ALB_DEPO = ''.
        _Browser_Condicion = $"EMPRESA = {DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")))} AND ALB_DEPO = {(_EsUnDeposito == true ? "'D'" : "''")}";
    }

    public override void _Show()
    {
        // When the global wl_normal flag is false, the form is not opened and a message is shown
        // instead.
        if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_normal")))
        {
            FUNCTIONS._MessageBox("En una empresa consolidada no se puede confeccionar Etiquetas de envío." + Environment.NewLine + Environment.NewLine + "Opción no disponible.",
                "Etiquetas de envío", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return;
        }
        base._Show();
    }

    /// <summary>
    /// Loads the shipment named by _Codigo. A new record keeps its lines and gets today's date; any
    /// other state clears the lines first. An empty code stops right after that step.
    /// </summary>
    public override void _Load()
    {
        base._Load();
        _DescargarDatos();

        if (_Estado != _EstadosMantenimiento.EntrandoNuevo)
            _Lineas.Clear();
        else
            Reset_Fecha();

        if (string.IsNullOrEmpty(_Codigo))
            return;

        // The field list is built once; the SQLREGValor loop below indexes _lisCampos by the
        // upper-cased column name, so every returned column needs a matching field.
        _lTodos = true;
        if (_lisCampos.Count == 0)
        {
            _CrearCampos(true);
        }

        Dictionary<string, object> tdicValores = new Dictionary<string, object>();
        string[] tcSelect = new[]
        {
            "EMPRESA",
            "CONTADOR"
        };
        string[] tcValue = new[]
        {
            _cEmpresa,
            _Codigo
        };
        foreach (KeyValuePair<string, object> item in DB.SQLREGValor(_Tabla, tcSelect, tcValue, _DataBase))
        {
            ewCampo tnCampo = _lisCampos[item.Key.ToUpper()];
            // Old and new values are set equal, so the freshly loaded record carries no pending
            // changes.
            tnCampo._OldVal = item.Value;
            tnCampo._NewVal = tnCampo._OldVal;
        }

        string lcSQL = string.Empty;
        DataTable ldtFichero = new DataTable();
        // Every row with this company and CONTADOR becomes one line. Code, date and deposit flag
        // come from the first row because they repeat on each row.
        if (DB.SQLExec(
                "SELECT * FROM " + DB.SQLDatabase(_cDatabase, _cTabla) +
                " WHERE EMPRESA = " + DB.SQLString(_cEmpresa) + " AND CONTADOR = " +
                DB.SQLString(_Codigo) + " ", ref ldtFichero) && ldtFichero.Rows.Count > 0)
        {
            // The stored CONTADOR is already padded, so _cCodigo matches the form _Codigo holds.
            _cCodigo = Convert.ToString(ldtFichero.Rows[0]["CONTADOR"]);
            _dFecha = Convert.ToDateTime(ldtFichero.Rows[0]["FECHA"]).Date;
            // Any ALB_DEPO other than 'D' loads as false, so a loaded shipment is never in the
            // null state.
            _lEsUnDeposito = false;
            if (Convert.ToString(ldtFichero.Rows[0]["ALB_DEPO"]) == "D")
                _lEsUnDeposito = true;
            RedefinicionesDeposito(_lEsUnDeposito);
            _Lineas.Clear();
            foreach (DataRow ldrRow in ldtFichero.Rows)
            {
                // The owner is attached before the row's setters run, because _Documento
                // validation reads the owner's deposit flag and lines. Earlier rows are already in
                // _Lineas, so a later row with the same series and number fails the duplicate
                // check.
                LineaPortes toNuevaLinea = new LineaPortes(this, ldrRow, _lEsUnDeposito ?? false);
                _Lineas.Add(toNuevaLinea);
            }
        }
    }

    private void Reset_Fecha()
    {
        _dFecha = DateTime.Today;
    }

    /// <summary>
    /// Saving replaces the shipment: all its rows are deleted and each line is inserted again. The
    /// result is true only when the delete and every insert succeed; with no lines, the result is
    /// the delete's and no rows remain.
    /// </summary>
    public override bool _Save()
    {
        bool lbOk = false;

        lbOk = _Delete();

        if (_Lineas != null)
        {
            if (_Lineas.Count != 0)
            {
                foreach (LineaPortes ldrLinea in _Lineas)
                {
                    // The insert is evaluated before lbOk, so one failure does not skip the
                    // remaining lines; it only makes the result false.
                    lbOk = ldrLinea._Save() && lbOk;
                }
            }
        }
        return lbOk;
    }

    /// <summary>
    /// Removes the rows of the current code, limited to the current kind: true matches ALB_DEPO
    /// 'D', while false or null matches every other value.
    /// </summary>
    public override bool _Delete()
    {
        string lcSQL = string.Empty;
        lcSQL = "DELETE  FROM " + DB.SQLDatabase(_cDatabase, _cTabla) + " WHERE EMPRESA = " +
                DB.SQLString(_cEmpresa) + " AND CONTADOR = " + DB.SQLString(_Codigo) + " ";
        if (_EsUnDeposito == true)
        {
            lcSQL += " AND ALB_DEPO= 'D' ";
        }
        else
        {
            lcSQL += " AND ALB_DEPO != 'D' ";
        }

        return DB.SQLExec(lcSQL);
    }

    /// <summary>
    /// Reserves a number only for a record without a code; if a code is already set, it returns
    /// false at once.
    /// </summary>
    public override bool _Suma_Numero()
    {
        if (_Codigo != string.Empty)
        {
            return false;
        }
        if (_nMaxLongContador == -1)
        {
            _nMaxLongContador = DB.SQLAnchuraCampo(_cDatabaseDestino, _cTablaDestino, _cCampoDestino);
        }
        bool encontrado = false;
        // The loop runs at most 11 times, because nIteracionBucle reaches 11 after the eleventh
        // call and the condition then stops it. Each call raises the stored counter, so numbers
        // found already in use are passed over for good.
        int nIteracionBucle = 0;
        string _lcNumContador = string.Empty;
        DataTable ldtFichero = new DataTable();

        // Vamos a buscar el contador que no se haya generado justo después de la función de suma numero anterior
        do
        {
            // An empty string from _Obtener_numero means no number was reserved, so it never
            // counts as found here.
            _lcNumContador = _Obtener_numero();
            encontrado = !string.IsNullOrEmpty(_lcNumContador) && !_Existe_Numero(_lcNumContador);
            nIteracionBucle += 1;
        } while (!(encontrado || nIteracionBucle > 10));

        if (encontrado)
        {
            // Assigning through _Codigo pads the value again and writes it to the CONTADOR field.
            _Codigo = _lcNumContador;
        }
        return encontrado;
    }

    /// <summary>
    /// Raises the company's counter and reads it back inside one transaction, so the value read is
    /// the one just reserved. The value is padded to _nMaxLongContador, which _Suma_Numero fills
    /// first. The result is an empty string when either statement fails or no counter row exists.
    /// </summary>
    protected virtual string _Obtener_numero()
    {
        bool lbOk = false, lbOk2 = false;
        string lcDisponible = string.Empty;
        DataTable ldtContador = new DataTable();
        try
        {
            DB.SQLBegin();

            lbOk = DB.SQLExec("UPDATE " + DB.SQLDatabase(_cDatabaseContador, _cTablaContador) + " SET " + _cCampoContador + " = " + _cCampoContador + " + 1  WHERE empresa=" + DB.SQLString(_cEmpresa));
            lbOk2 = DB.SQLExec("SELECT " + _cCampoContador + " FROM " + DB.SQLDatabase(_cDatabaseContador, _cTablaContador) + " WHERE empresa=" + DB.SQLString(_cEmpresa), ref ldtContador);

            DB.SQLCommit();
        }
        catch (Exception e)
        {
            // Errors are logged and the increment is rolled back.
            DB.Registrar_Error(e);
            DB.SQLRollback();
        }

        if (lbOk && lbOk2 && ldtContador.Rows.Count > 0)
        {
            // Example: a counter of 42 with a width of 8 gives six spaces followed by "42", the
            // same form _Codigo stores, so _Existe_Numero can compare it directly.
            lcDisponible = ldtContador.Rows[0][_cCampoContador].ToString().PadLeft(_nMaxLongContador);
        }
        return lcDisponible;
    }

    /// <summary>
    /// Gives back a reserved number, but only when the counter's current value, once padded, equals
    /// this record's _cCodigo; a number taken later by another shipment is left alone. When the
    /// values differ, the result is still the success of the SELECT.
    /// </summary>
    public override bool _Resta_Numero()
    {
        bool lbOk = false;
        DataTable ldtContador = new DataTable();
        if (_nMaxLongContador == -1)
        {
            _nMaxLongContador = DB.SQLAnchuraCampo(_cDatabaseDestino, _cTablaDestino, _cCampoDestino);
        }
        try
        {
            DB.SQLBegin();
            lbOk = DB.SQLExec("SELECT " + _cCampoContador + " FROM " + DB.SQLDatabase(_cDatabaseContador, _cTablaContador) + " WHERE empresa=" + DB.SQLString(_cEmpresa), ref ldtContador);
            if (lbOk && ldtContador.Rows.Count > 0 && ldtContador.Rows[0][_cCampoContador].ToString().PadLeft(_nMaxLongContador) == _cCodigo)
            {
                lbOk = DB.SQLExec("UPDATE " + DB.SQLDatabase(_cDatabaseContador, _cTablaContador) + " SET " + _cCampoContador + " = " + _cCampoContador + " - 1 WHERE empresa=" + DB.SQLString(_cEmpresa));
            }
            DB.SQLCommit();
        }
        catch (Exception Ex)
        {
            DB.Registrar_Error(Ex);
            DB.SQLRollback();
        }
        return lbOk;
    }

    /// <summary>
    /// True when any ENVIOETI row of the company already uses the padded number; a query that
    /// returns no rows counts as free.
    /// </summary>
    private bool _Existe_Numero(string tcContador)
    {
        bool lbOk = false;
        DataTable ldtContador = new DataTable();
        DB.SQLExec(" SELECT " + _cCampoDestino + " FROM " + DB.SQLDatabase(_cDatabaseDestino, _cTablaDestino) + " WHERE empresa= " + DB.SQLString(_cEmpresa) + " AND " + _cCampoDestino + " = " + DB.SQLString(tcContador) + " ", ref ldtContador);
        if (ldtContador.Rows.Count != 0)
        {
            lbOk = true;
        }
        return lbOk;
    }

    /// <summary>
    /// Prints labels. The type is set first so that _DocPrint builds the label printer the cast
    /// below expects. Lines are marked printed only when the dialog is accepted and printing
    /// reports success; the cached printer is dropped afterwards in every case.
    /// </summary>
    public void _Etiquetas()
    {
        _TipoImpresion = TipoImpresion.Etiquetas;
        if (_DocPrint._Show_Print(1))
        {
            if (((DocPrintEtiquetasEnvio)_DocPrint)._Print())
            {
                _MarcarImpresas();
            }
        }
        _DocPrint = null;
    }

    /// <summary>
    /// Flags every line as printed and saves the whole shipment, which rewrites each row with
    /// IMPRIMIR set; the report data builder below skips such lines on later runs.
    /// </summary>
    private void _MarcarImpresas()
    {
        foreach (LineaPortes item in _Lineas)
        {
            item._Impresa = true;
        }
        _Save();
    }

    /// <summary>
    /// Prints the distribution sheet with the same show-then-print flow; it does not mark lines as
    /// printed.
    /// </summary>
    public void _Print()
    {
        _TipoImpresion = TipoImpresion.HojaReparto;
        if (_DocPrint._Show_Print(1))
        {
            ((DocPrintHojaEtiquetasEnvio)_DocPrint)._Print();
        }
        _DocPrint = null;
    }

    /// <summary>
    /// One ENVIOETI row: a document (series and number) with its customer, address, packages,
    /// weight, carriage terms and agency. The setters for series, number, customer, agency and
    /// dates check the database and keep the old value when a check fails. _Crear_desde_Documento
    /// and _Restablecer write the backing fields directly, which skips those checks.
    /// </summary>
    public class LineaPortes : IEtiquetaImprimible, ISageReportsFilterEtiquetasProvider, ISageReportsDataEtiquetasProvider
    {
        /// <summary>
        /// Owning shipment. It supplies the code and date on save, the NUMERO width, the deposit
        /// flag and the list used by the duplicate check; it is null only after the parameterless
        /// constructor.
        /// </summary>
        private EtiquetasEnvio _oEtiquetaEnvio;

        /// <summary>
        /// Fixed at construction; it only changes the label name.
        /// </summary>
        private readonly bool _lEsUnDeposito;

        public bool _Impresa { get; set; } = false;

        /// <summary>
        /// Company written on save; it is not readonly because the printable interface can set it.
        /// </summary>
        private string _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

        /// <summary>
        /// When set, customer codes are matched on CLIENTES.CLIENTEERP instead of CODIGO, and
        /// _Crear_desde_Documento maps the code with _Codigo_Equivalente_EW.
        /// </summary>
        private readonly bool _lTorbetro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));

        /// <summary>
        /// Rounding mask applied whenever _Coste is read.
        /// </summary>
        private ewMascara _oMascaraPrecioVen =
            new ewMascara(Diccionarios.KeyDiccionarioMascara.wc_precioven);

        /// <summary>
        /// Filled by Validar_Campo after a successful customer or agency lookup, then copied into
        /// the name by the setter that asked for the check.
        /// </summary>
        private string _cNombreClienteTmp = string.Empty;

        private string _cNombreAgenciaTmp = string.Empty;

        private string _cSerie = string.Empty;

        public string _Serie
        {
            get
            {
                return _cSerie;
            }
            set
            {
                // Accepted only when the code exists in COMUNES.LETRAS. Set the series before the
                // number, because the number check looks for LETRA = _Serie.
                if (Validar_Campo(Validaciones.serie, value))
                {
                    _cSerie = value;
                }
            }
        }

        private string _cDocumento = string.Empty;

        /// <summary>
        /// NUMERO column width taken from the owner and cached after the first read; it stays -1
        /// while there is no owner.
        /// </summary>
        private int _nDocumentoLen = -1;

        public string _Documento
        {
            get { return _cDocumento; }
            set
            {
                if (_nDocumentoLen == -1 && _oEtiquetaEnvio != null)
                {
                    _nDocumentoLen = _oEtiquetaEnvio._GetMaxLength("NUMERO");
                }
                // Example: with a width of 10, "123" becomes seven spaces followed by "123",
                // matching stored NUMERO values.
                if (_nDocumentoLen > 0 && value != null)
                {
                    value = value.PadLeft(_nDocumentoLen, ' ');
                }
                // Assigning the value already held skips validation, so _dFechaDoc is not
                // refreshed.
                if (_cDocumento != value)
                {
                    // A blank number always fails validation and is never stored; a non-blank
                    // number needs an owner, whose deposit flag and lines the check reads.
                    if (Validar_Campo(Validaciones.documento, value))
                    {
                        _cDocumento = value;
                    }
                }
            }
        }

        private string _cCliente = string.Empty;

        public string _Cliente
        {
            get
            {
                return _cCliente;
            }
            set
            {
                // Accepted only when the code is found in CLIENTES; the name then comes from that
                // lookup.
                if (Validar_Campo(Validaciones.cliente, value))
                {
                    _cCliente = value;
                    _Cliente_Nombre = _cNombreClienteTmp;
                }
            }
        }

        /// <summary>
        /// Loading takes it from the stored CLIENTE column rather than from CLIENTES.
        /// </summary>
        public string _Cliente_Nombre { get; set; } = string.Empty;

        public int _Bultos { get; set; }

        public decimal _Peso { get; set; } = 0.0M;

        private decimal _nCoste = 0.0M;

        private string _cPortes = string.Empty;

        /// <summary>
        /// Reads return the value rounded by the sales price mask while the raw value is kept, so
        /// _Save writes the rounded amount.
        /// </summary>
        public decimal _Coste
        {
            get
            {
                return _oMascaraPrecioVen.Redondeo(_nCoste);
            }
            set
            {
                _nCoste = value;
            }
        }

        public string _Portes
        {
            get
            {
                return _cPortes;
            }
            set
            {
                // Null is stored as an empty string, so callers such as the report builder can
                // trim it.
                _cPortes = value ?? "";
            }
        }

        private string _cAgencia = string.Empty;

        public string _Agencia
        {
            get
            {
                return _cAgencia;
            }
            set
            {
                // Accepted only when the code exists in AGENCIA; the agency name is then taken
                // from that table.
                if (Validar_Campo(Validaciones.agencia, value))
                {
                    _cAgencia = value;
                    _Agencia_Nombre = _cNombreAgenciaTmp;
                }
            }
        }

        /// <summary>
        /// Settable only inside the class; loading replaces the looked-up name with the stored
        /// CONDUCTO.
        /// </summary>
        public string _Agencia_Nombre { get; private set; } = string.Empty;

        public string _Pedido { get; set; } = string.Empty;

        /// <summary>
        /// Date of the document, set when the number is validated. It is the lower bound for
        /// _Recogida and _Acabado and feeds _Determinar_Fecha_Minima. It stays DateTime.MinValue
        /// until then, which lets any date pass.
        /// </summary>
        private DateTime _dFechaDoc;

        private DateTime? _dRecogida;

        public DateTime? _Recogida
        {
            get
            {
                return _dRecogida;
            }
            set
            {
                // Null clears the date; a date earlier than _dFechaDoc is rejected and the old
                // value kept.
                if (Validar_Campo(Validaciones.recogida, value))
                {
                    _dRecogida = value;
                }
            }
        }

        private DateTime? _dAcabado;

        public DateTime? _Acabado
        {
            get
            {
                return _dAcabado;
            }
            set
            {
                if (Validar_Campo(Validaciones.acabado, value))
                {
                    _dAcabado = value;
                }
            }
        }

        /// <summary>
        /// 'D' for deposit documents and empty otherwise; _Delete and the shipment lookups filter
        /// on this column.
        /// </summary>
        public string _Alb_depo { get; set; } = "";

        public string _Direccion { get; set; } = string.Empty;

        public string _CPostal { get; set; } = string.Empty;

        public string _Poblacion { get; set; } = string.Empty;

        public string _Provincia { get; set; } = string.Empty;

        public string _Telefono { get; set; } = string.Empty;

        public string _Pais { get; set; } = string.Empty;

        /// <summary>
        /// Leaves the owner null, so _Documento is not padded.
        /// </summary>
        public LineaPortes()
        {

        }

        /// <summary>
        /// For a single argument, overload resolution picks this constructor over the one with
        /// optional parameters, so lines made this way have the deposit flag false.
        /// </summary>
        public LineaPortes(EtiquetasEnvio toEtiquetaEnvio) : this()
        {
            _oEtiquetaEnvio = toEtiquetaEnvio;
        }

        /// <summary>
        /// Fills the line from a stored row, and the order matters. The series goes before the
        /// number because the number lookup uses the series. The number goes before the dates
        /// because they are checked against the document date it sets.
        /// </summary>
        public LineaPortes(EtiquetasEnvio toEtiquetaEnvio, DataRow tdrRow = null, bool tlEsUnDeposito = false) : this()
        {
            _oEtiquetaEnvio = toEtiquetaEnvio;
            _lEsUnDeposito = tlEsUnDeposito;
            if (tdrRow != null)
            {
                _Serie = Convert.ToString(tdrRow["LETRA"]);
                _Documento = Convert.ToString(tdrRow["NUMERO"]);
                _cCliente = Convert.ToString(tdrRow["CODIGOCLI"]);
                _Cliente_Nombre = Convert.ToString(tdrRow["CLIENTE"]).TrimEnd();
                // A NULL column converts to an empty string, so both NULL and blank give 0
                // packages.
                if (string.IsNullOrWhiteSpace(Convert.ToString(tdrRow["BULTOS"])))
                {
                    _Bultos = 0;
                }
                else
                {
                    _Bultos = Convert.ToInt32(tdrRow["BULTOS"]);
                }
                _Peso = Convert.ToDecimal(tdrRow["PESO"]);
                _Portes = Convert.ToString(tdrRow["PORTES"]);
                // The setter checks the code and fills the name from AGENCIA; the next line then
                // replaces that name with the stored CONDUCTO. A code that fails the check leaves
                // the code empty but keeps the stored name.
                _Agencia = Convert.ToString(tdrRow["AGENCIA"]);
                _Agencia_Nombre = Convert.ToString(tdrRow["CONDUCTO"]);
                _Impresa = Convert.ToBoolean(tdrRow["IMPRIMIR"]);
                _Pedido = Convert.ToString(tdrRow["PEDIDO"]);
                // NULL dates stay null; stored dates still pass through the date check.
                if (tdrRow["RECOGIDA"] != DBNull.Value)
                {
                    _Recogida = Convert.ToDateTime(tdrRow["RECOGIDA"]).Date;
                }
                _Coste = Convert.ToDecimal(tdrRow["COSTE"]);
                if (tdrRow["ACABADO"] != DBNull.Value)
                {
                    _Acabado = Convert.ToDateTime(tdrRow["ACABADO"]).Date;
                }
                _Alb_depo = Convert.ToString(tdrRow["ALB_DEPO"]).TrimEnd();
                _Direccion = Convert.ToString(tdrRow["DIRECCION"]).TrimEnd();
                _CPostal = Convert.ToString(tdrRow["CODPOS"]).TrimEnd();
                _Poblacion = Convert.ToString(tdrRow["POBLACION"]).TrimEnd();
                _Provincia = Convert.ToString(tdrRow["PROVINCIA"]).TrimEnd();
                _Telefono = Convert.ToString(tdrRow["TELEFONO"]).TrimEnd();
                _Pais = Convert.ToString(tdrRow["PAIS"]).TrimEnd();
            }
        }

        /// <summary>
        /// Inserts this line as one row under the owner's current code and date. The value list
        /// must follow the column list: CONDUCTO gets the agency name, IMPRIMIR the printed flag
        /// and AGENCIA the code.
        /// </summary>
        public bool _Save()
        {
            string lcSQL = string.Empty;
            return DB.SQLExec("INSERT INTO " + DB.SQLDatabase("GESTION", "ENVIOETI") +
                              "(EMPRESA, CONTADOR,           FECHA,            LETRA,            NUMERO,            CODIGOCLI,            CLIENTE,            BULTOS,            PESO,            PORTES,            CONDUCTO,            IMPRIMIR,            AGENCIA,            PEDIDO,            RECOGIDA,            COSTE,            ACABADO,            ALB_DEPO,            DIRECCION,            CODPOS,            POBLACION,            PROVINCIA,            TELEFONO,            PAIS)" +
                              " Values(" + DB.SQLString(_cEmpresa)
                              + ", " + DB.SQLString(_oEtiquetaEnvio._Codigo)
                              + ", " + DB.SQLString(_oEtiquetaEnvio._Fecha)
                              + ", " + DB.SQLString(_Serie)
                              + ", " + DB.SQLString(_Documento)
                              + ", " + DB.SQLString(_Cliente)
                              + ", " + DB.SQLString(_Cliente_Nombre)
                              + ", " + DB.SQLString(_Bultos)
                              + ", " + DB.SQLString(_Peso)
                              + ", " + DB.SQLString(_Portes)
                              + ", " + DB.SQLString(_Agencia_Nombre)
                              + ", " + DB.SQLString(_Impresa)
                              + ", " + DB.SQLString(_Agencia)
                              + ", " + DB.SQLString(_Pedido)
                              + ", " + DB.SQLString(_Recogida)
                              + ", " + DB.SQLString(_Coste)
                              + ", " + DB.SQLString(_Acabado)
                              + ", " + DB.SQLString(_Alb_depo)
                              + ", " + DB.SQLString(_Direccion)
                              + ", " + DB.SQLString(_CPostal)
                              + ", " + DB.SQLString(_Poblacion)
                              + ", " + DB.SQLString(_Provincia)
                              + ", " + DB.SQLString(_Telefono)
                              + ", " + DB.SQLString(_Pais)
                              + ")");
        }

        /// <summary>
        /// Reloads one line by owner code and number. The series is not part of the filter, so when
        /// the same number appears under two series, the first row returned is used. The result is
        /// the query's success, even when no row is found.
        /// </summary>
        public bool _Load()
        {
            string lcSQL = string.Empty;
            DataTable ldtFichero = new DataTable();
            bool lbOk = DB.SQLExec("SELECT EMPRESA, CONTADOR, FECHA,  LETRA, NUMERO, CODIGOCLI, CLIENTE, BULTOS, PESO, PORTES, CONDUCTO, IMPRIMIR, AGENCIA, PEDIDO, RECOGIDA, ALB_DEPO, COSTE, ACABADO, DIRECCION, CODPOS, POBLACION, PROVINCIA, TELEFONO, PAIS FROM " + DB.SQLDatabase("GESTION", "ENVIOETI") +
                                   " WHERE EMPRESA = " + DB.SQLString(_cEmpresa) + " AND CONTADOR  = " + DB.SQLString(_oEtiquetaEnvio._Codigo) +
                                   " AND NUMERO    = " + DB.SQLString(_Documento) + " ", ref ldtFichero);

            if (lbOk && ldtFichero.Rows.Count > 0)
            {
                // Goes through the owner's _Fecha setter, which ignores the value unless the owner
                // has a FECHA field.
                _oEtiquetaEnvio._Fecha = Convert.ToDateTime(ldtFichero.Rows[0]["FECHA"]).Date;
                _Serie = Convert.ToString(ldtFichero.Rows[0]["LETRA"]);
                _Documento = Convert.ToString(ldtFichero.Rows[0]["NUMERO"]);
                _cCliente = Convert.ToString(ldtFichero.Rows[0]["CODIGOCLI"]);
                _Cliente_Nombre = Convert.ToString(ldtFichero.Rows[0]["CLIENTE"]).TrimEnd();
                _Bultos = Convert.ToInt32(ldtFichero.Rows[0]["BULTOS"]);
                _Peso = Convert.ToDecimal(ldtFichero.Rows[0]["PESO"]);
                _Portes = Convert.ToString(ldtFichero.Rows[0]["PORTES"]);
                _Impresa = Convert.ToBoolean(ldtFichero.Rows[0]["IMPRIMIR"]);
                _Agencia = Convert.ToString(ldtFichero.Rows[0]["AGENCIA"]);
                _Agencia_Nombre = Convert.ToString(ldtFichero.Rows[0]["CONDUCTO"]);
                _Pedido = Convert.ToString(ldtFichero.Rows[0]["PEDIDO"]);
                if (ldtFichero.Rows[0]["RECOGIDA"] != DBNull.Value)
                {
                    _Recogida = Convert.ToDateTime(ldtFichero.Rows[0]["RECOGIDA"]).Date;
                }
                _Coste = Convert.ToDecimal(ldtFichero.Rows[0]["COSTE"]);
                if (ldtFichero.Rows[0]["ACABADO"] != DBNull.Value)
                {
                    _Acabado = Convert.ToDateTime(ldtFichero.Rows[0]["ACABADO"]).Date;
                }
                _Alb_depo = Convert.ToString(ldtFichero.Rows[0]["ALB_DEPO"]).TrimEnd();
                _Direccion = Convert.ToString(ldtFichero.Rows[0]["DIRECCION"]).TrimEnd();
                _CPostal = Convert.ToString(ldtFichero.Rows[0]["CODPOS"]).TrimEnd();
                _Poblacion = Convert.ToString(ldtFichero.Rows[0]["POBLACION"]).TrimEnd();
                _Provincia = Convert.ToString(ldtFichero.Rows[0]["PROVINCIA"]).TrimEnd();
                _Telefono = Convert.ToString(ldtFichero.Rows[0]["TELEFONO"]).TrimEnd();
                _Pais = Convert.ToString(ldtFichero.Rows[0]["PAIS"]).TrimEnd();
            }
            return lbOk;
        }

        /// <summary>
        /// Opens the address dialog modally on this line; tlReadOnly only sets the dialog's
        /// read-only flag.
        /// </summary>
        public void _Show(bool tlReadOnly = false)
        {
            new frmEtiquetasEnvioDireccion
            {
                _SoloLectura = tlReadOnly,
                _LineaPortes = this,
            }._ShowDialog();
        }

        /// <summary>
        /// Fills this line from a document given by series and number. It reads the customer and
        /// the summed detail amount from the header joined to its detail, then hands them to the
        /// overload that does the rest.
        /// </summary>
        public bool _Crear_desde_Documento(string tcLetra, string tcNumero, bool tlDeposito = false)
        {
            string lcSQL = string.Empty;
            DataTable ldtDatos = new DataTable();
            bool lbOk = false;
            string tcTablaCabecera = ObtenerTablaCabecera(tlDeposito);
            string tcTablaDetalle = ObtenerTablaDetalle(tlDeposito);

            lcSQL = $@"SELECT c.letra, c.numero as documento, MIN(c.fecha) as fecha, SUM(d.importe) as importe, ";
            // En caso de torbetro hay que utilizar el campo clienteerp
            lcSQL += $"MAX({(Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")) ? " c.clienteerp " : " c.cliente ")}) as cliente " + Environment.NewLine;
            lcSQL += $"FROM {DB.SQLDatabase("GESTION", tcTablaCabecera)} c " + Environment.NewLine;
            lcSQL += $"LEFT JOIN {DB.SQLDatabase("GESTION", tcTablaDetalle)} d On c.Empresa=d.Empresa And c.Numero=d.Numero And c.Letra=d.Letra " + Environment.NewLine;
            // The company condition is built by EW_GLOBAL._Consolida, unlike the single-company
            // filters used elsewhere in the class.
            lcSQL += $" WHERE {EW_GLOBAL._Consolida("c.Empresa")} ";
            lcSQL += " AND C.LETRA = " + DB.SQLString(tcLetra) + " ";
            lcSQL += $" AND C.NUMERO = {DB.SQLString(tcNumero)} " + Environment.NewLine;
            lcSQL += " GROUP BY c.letra,c.numero ";

            lbOk = DB.SQLExec(lcSQL, ref ldtDatos);
            if (lbOk && ldtDatos.Rows.Count > 0)
            {
                string lcCliente = string.Empty;
                decimal lnImporte = 0.0M;

                lcCliente = Convert.ToString(ldtDatos.Rows[0]["cliente"]);
                lnImporte = Convert.ToDecimal(ldtDatos.Rows[0]["importe"]);

                // The overload takes its target by ref; passing this makes it fill the current
                // instance.
                LineaPortes loLinea = this;
                lbOk = _Crear_desde_Documento(_cEmpresa, tcNumero, tcLetra, lcCliente, lnImporte, ref loLinea, tlDeposito);
            }
            return lbOk;
        }

        /// <summary>
        /// Deposit documents use the *_ALBDEP tables; all others use *_ALBVEN.
        /// </summary>
        private string ObtenerTablaDetalle(bool tlDeposito)
        {
            if (tlDeposito)
            {
                return "D_ALBDEP";
            }
            else
            {
                return "D_ALBVEN";
            }
        }

        private string ObtenerTablaCabecera(bool tlDeposito)
        {
            if (tlDeposito)
            {
                return "C_ALBDEP";
            }
            else
            {
                return "C_ALBVEN";
            }
        }

        /// <summary>
        /// Fills toNuevaLinea from the document. A document already in a shipment of the same kind
        /// is refused, and this line's number is cleared if it holds that number. Backing fields
        /// are set directly, which skips the setter lookups and the in-list duplicate check.
        /// </summary>
        public bool _Crear_desde_Documento(string tcEmpresa, string tcNumero, string tcLetra, string tcCliente, decimal tnImporteAlb, ref LineaPortes toNuevaLinea, bool tlDeposito = false)
        {
            bool lbOk = false;
            lbOk = _Comprobar_tabla_Envios(tcEmpresa, tcNumero, tcLetra, tlDeposito);
            if (!lbOk)
            {
                if (this._Documento == tcNumero)
                    _cDocumento = "";
                return lbOk;
            }

            ewPortesVenta loDatosPortesAgencia;
            // Deposit documents get an empty carriage object, so the branch below always takes
            // carriage terms and agency from the customer.
            if (tlDeposito)
            {
                toNuevaLinea._Alb_depo = "D";
                loDatosPortesAgencia = new ewPortesVenta();
            }
            else
            {
                toNuevaLinea._Alb_depo = "";
                loDatosPortesAgencia = new ewPortesVenta(tcEmpresa, tcNumero, tcLetra);
                loDatosPortesAgencia._Load();
            }

            Cliente loClienteTmp;

            // Under wl_torbetro, the code read from the document is mapped to this program's
            // customer code before the customer is built.
            if (_lTorbetro)
            {
                loClienteTmp = new Cliente();
                loClienteTmp._Codigo = loClienteTmp._Codigo_Equivalente_EW(tcCliente);
            }
            else
            {
                loClienteTmp = new Cliente(tcCliente);
            }


            DataTable ldtDatos = new DataTable();
            toNuevaLinea._oEtiquetaEnvio = this._oEtiquetaEnvio;
            toNuevaLinea._cSerie = tcLetra;
            toNuevaLinea._cDocumento = tcNumero;

            // A blank customer leaves the line's code and name as they were.
            if (string.IsNullOrWhiteSpace(tcCliente) == false)
            {
                toNuevaLinea._cCliente = tcCliente;
                toNuevaLinea._Cliente_Nombre = loClienteTmp._Nombre;
            }

            //Inicializamos agencia para los portes
            if (tlDeposito == false && string.IsNullOrWhiteSpace(loDatosPortesAgencia._Agencia) == false)
            {
                toNuevaLinea._cAgencia = loDatosPortesAgencia._Agencia;
                toNuevaLinea._Agencia_Nombre = Convert.ToString(DB.SQLValor("agencia", "codigo", loDatosPortesAgencia._Agencia, "nombre", "GESTION"));

                // A carriage type of 2 gives "PAGADOS" and 1 gives "DEBIDOS"; any other value
                // leaves the carriage terms empty.
                switch (loDatosPortesAgencia._Tipo_Portes)
                {
                    case 1:
                        toNuevaLinea._cPortes = "DEBIDOS";
                        break;
                    case 2:
                        toNuevaLinea._cPortes = "PAGADOS";
                        break;
                    default:
                        toNuevaLinea._cPortes = "";
                        break;
                }
            }
            else
            {
                // Carriage is paid only when the customer is set to PAGADOS and the amount reaches
                // the customer's threshold. Example: with a threshold of 300, an amount of 250
                // gives DEBIDOS and an amount of 300 gives PAGADOS.
                if (loClienteTmp._PortesDebPag == "PAGADOS" && tnImporteAlb >= loClienteTmp._PortesImporteVenta)
                {
                    toNuevaLinea._cPortes = "PAGADOS";
                }
                else
                {
                    toNuevaLinea._cPortes = "DEBIDOS";
                }

                // The agency code comes from the customer's Agencia field; its name is looked up
                // in AGENCIA and left empty when there is no code.
                toNuevaLinea._cAgencia = Convert.ToString(loClienteTmp._Campo("Agencia"));
                if (string.IsNullOrWhiteSpace(toNuevaLinea._cAgencia) == false)
                {
                    toNuevaLinea._Agencia_Nombre = Convert.ToString(DB.SQLValor("agencia", "codigo", toNuevaLinea._cAgencia, "nombre", "GESTION"));
                }
                else
                {
                    toNuevaLinea._Agencia_Nombre = string.Empty;
                }
            }

            // Header row of the document, used for the order reference and for env_cli, the
            // customer's shipping address index.
            Dictionary<string, object> ldicSelect = new Dictionary<string, object>();
            Dictionary<string, object> ldicDireccion = new Dictionary<string, object>();
            if (tlDeposito)
            {
                ldicSelect = DB.SQLREGValor("C_ALBDEP", new[] { "EMPRESA", "NUMERO", "LETRA" },
                    new[] { tcEmpresa, tcNumero, tcLetra }, "GESTION");
            }
            else
            {
                ldicSelect = DB.SQLREGValor("C_ALBVEN", new[] { "EMPRESA", "NUMERO", "LETRA" },
                    new[] { tcEmpresa, tcNumero, tcLetra }, "GESTION");
            }


            if (ldicSelect.ContainsKey("pedido"))
            {
                toNuevaLinea._Pedido = Convert.ToString(ldicSelect["pedido"]);
            }

            // Pickup defaults to today through the setter, so it is rejected when _dFechaDoc is
            // later than today.
            toNuevaLinea._Recogida = DateTime.Today;

            // Cash customers take the address stored with the document in CONTADO, and its name
            // replaces the customer name when not blank. Other customers use the address that the
            // header's env_cli selects.
            if (loClienteTmp._Es_Contado())
            {
                ldicDireccion = ObtenerDireccionDatosContado(tcEmpresa, tcNumero, tcLetra, tlDeposito);
                if (string.IsNullOrWhiteSpace(Convert.ToString(ldicDireccion["nombre"])) == false)
                {
                    toNuevaLinea._Cliente_Nombre = Convert.ToString(ldicDireccion["nombre"]);
                }
            }
            else
            {
                ldicDireccion = loClienteTmp._Direccion_Predeterminada(Convert.ToInt32(ldicSelect["env_cli"]));
            }

            toNuevaLinea._Direccion = Convert.ToString(ldicDireccion["direccion"]).TrimEnd();
            toNuevaLinea._CPostal = Convert.ToString(ldicDireccion["codpos"]).TrimEnd();
            toNuevaLinea._Poblacion = Convert.ToString(ldicDireccion["poblacion"]).TrimEnd();
            toNuevaLinea._Provincia = Convert.ToString(ldicDireccion["provincia"]).TrimEnd();
            toNuevaLinea._Telefono = Convert.ToString(ldicDireccion["telefono"]).TrimEnd();
            // A blank phone falls back to the customer's default phone.
            if (string.IsNullOrWhiteSpace(toNuevaLinea._Telefono))
            {
                toNuevaLinea._Telefono = loClienteTmp._TelefonoPredeterminado();
            }

            string lcSQL = string.Empty;
            DataTable ldtPais = new DataTable();
            // The country code is turned into its name from COMUNES.PAISES; an unknown code gives
            // an empty name, and a blank code leaves _Pais unchanged.
            string lcCodPais = Convert.ToString(ldicDireccion["pais"]).TrimEnd();
            if (!string.IsNullOrWhiteSpace(lcCodPais))
            {
                lcSQL = @"SELECT nombre FROM " + DB.SQLDatabase("COMUNES", "PAISES") + @" WHERE codigo = " + DB.SQLString(lcCodPais);
                ldtPais = new DataTable();
                if (DB.SQLExec(lcSQL, ref ldtPais) && ldtPais.Rows.Count > 0)
                {
                    toNuevaLinea._Pais = Convert.ToString(ldtPais.Rows[0]["nombre"]);
                }
                else
                {
                    toNuevaLinea._Pais = "";
                }
            }

            DataTable ldtPeso = new DataTable();

            //Obtenemos el peso bruto del albaran
            if (DB.SQLExec("SELECT SUM(PESO) AS PESO, SUM(UNIDADES) AS UNIDADES, SUM(COSTE) AS COSTE FROM " + DB.SQLDatabase("GESTION", ObtenerTablaDetalle(tlDeposito)) +
                           " WHERE EMPRESA = " + DB.SQLString(tcEmpresa) + " AND NUMERO = " + DB.SQLString(tcNumero) +
                           " AND LETRA = " + DB.SQLString(tcLetra) + "", ref ldtPeso) && ldtPeso.Rows.Count > 0)
            {
                // Packages always start at 1. Weight is the detail sum when wl_peso is set or for
                // deposits, and the header PESO column otherwise. If the detail query fails,
                // packages and weight keep their previous values.
                toNuevaLinea._Bultos = 1;
                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_peso")) | tlDeposito == true)
                {
                    toNuevaLinea._Peso = Convert.ToDecimal(ldtPeso.Rows[0]["peso"]);
                }
                else if (DB.SQLExec("SELECT PESO FROM " + DB.SQLDatabase("GESTION", ObtenerTablaCabecera(tlDeposito)) +
                                    " WHERE EMPRESA = " + DB.SQLString(tcEmpresa) + " AND NUMERO = " + DB.SQLString(tcNumero) +
                                    " AND LETRA = " + DB.SQLString(tcLetra) + "", ref ldtPeso) && ldtPeso.Rows.Count > 0)
                {
                    toNuevaLinea._Peso = Convert.ToDecimal(ldtPeso.Rows[0]["peso"]);
                }
            }

            // lbOk still holds the result of _Comprobar_tabla_Envios, which had to be true to get
            // here, so a completed fill returns true.
            return lbOk;
        }

        /// <summary>
        /// Always returns the same seven keys, filled with empty strings when no CONTADO row
        /// matches, so callers can index it without checking. The tipo filter is 4 for deposits and
        /// 1 otherwise.
        /// </summary>
        private Dictionary<string, object> ObtenerDireccionDatosContado(string tcEmpresa, string tcNumero, string tcLetra, bool tlDeposito)
        {
            DataTable ldtFichero = new DataTable();
            Dictionary<string, object> ldicDirsContado = new Dictionary<string, object>();
            DB.SQLExec("SELECT nombre, direccion, codpost AS codpos, poblacion, provincia, telefono, pais FROM " + DB.SQLDatabase("GESTION", "CONTADO") +
                       " WHERE empresa = " + DB.SQLString(tcEmpresa) +
                       " AND numero = " + DB.SQLString(tcNumero) +
                       " AND letra = " + DB.SQLString(tcLetra) +
                       " AND tipo = " + (tlDeposito ? "4" : "1"), ref ldtFichero);
            if (ldtFichero != null && ldtFichero.Rows.Count > 0)
            {
                ldicDirsContado.Add("nombre", ldtFichero.Rows[0]["nombre"]);
                ldicDirsContado.Add("direccion", ldtFichero.Rows[0]["direccion"]);
                ldicDirsContado.Add("codpos", ldtFichero.Rows[0]["codpos"]);
                ldicDirsContado.Add("poblacion", ldtFichero.Rows[0]["poblacion"]);
                ldicDirsContado.Add("provincia", ldtFichero.Rows[0]["provincia"]);
                ldicDirsContado.Add("telefono", ldtFichero.Rows[0]["telefono"]);
                ldicDirsContado.Add("pais", ldtFichero.Rows[0]["pais"]);
            }
            else
            {
                ldicDirsContado.Add("nombre", "");
                ldicDirsContado.Add("direccion", "");
                ldicDirsContado.Add("codpos", "");
                ldicDirsContado.Add("poblacion", "");
                ldicDirsContado.Add("provincia", "");
                ldicDirsContado.Add("telefono", "");
                ldicDirsContado.Add("pais", "");
            }
            return ldicDirsContado;
        }

        /// <summary>
        /// Returns the later of today and the document date. Example: a document dated three days
        /// ago gives today, while one dated next week gives its own date.
        /// </summary>
        public DateTime _Determinar_Fecha_Minima()
        {
            if (this._dFechaDoc.CompareTo(DateTime.Today) < 0)
            {
                return DateTime.Today;
            }
            else
            {
                return this._dFechaDoc;
            }
        }

        /// <summary>
        /// Selects which check Validar_Campo runs for each validating setter.
        /// </summary>
        private enum Validaciones
        {
            serie,
            documento,
            cliente,
            agencia,
            recogida,
            acabado
        }

        /// <summary>
        /// True only when the query runs and finds no ENVIOETI row for this document and kind; a
        /// failed query also gives false. When a row exists, the owner's _Error_Message names the
        /// document and the shipment found, for example "El documento A - 123 ya aparece en el
        /// envío nº 45.".
        /// </summary>
        private bool _Comprobar_tabla_Envios(string tcEmpresa, string tcNumero, string tcLetra, bool tlDeposito = false)
        {
            bool lbOk = false;
            string lcSQL = string.Empty;
            DataTable ldtTemporal = new DataTable();
            lbOk = DB.SQLExec("SELECT contador FROM " + DB.SQLDatabase("GESTION", "ENVIOETI") +
                              " WHERE EMPRESA = " + DB.SQLString(tcEmpresa) + " AND NUMERO = " + DB.SQLString(tcNumero) +
                              " AND LETRA = " + DB.SQLString(tcLetra) + " AND ALB_DEPO = " + (tlDeposito ? "'D'" : "''") + "", ref ldtTemporal);

            if (lbOk && ldtTemporal.Rows.Count > 0)
            {
                if (_oEtiquetaEnvio != null)
                {
                    string lcMensaje = "El documento ";
                    // The series and its dash are left out when the series is blank.
                    if (!string.IsNullOrWhiteSpace(tcLetra))
                    {
                        lcMensaje += $"{tcLetra.Trim()} - ";
                    }
                    lcMensaje += $"{tcNumero.Trim()} ya aparece en el envío nº {ldtTemporal.Rows[0].ItemArray[0].ToString().TrimEnd()}.";
                    _oEtiquetaEnvio._Error_Message = lcMensaje;
                }

                lbOk = false;
            }
            return lbOk;
        }

        /// <summary>
        /// Puts back a series and number without checks or padding; a blank letter keeps the
        /// current series.
        /// </summary>
        public void _Restablecer(string tcDocumento, string tcLetra = "")
        {
            if (!string.IsNullOrWhiteSpace(tcLetra))
            {
                this._cSerie = tcLetra;
            }
            this._cDocumento = tcDocumento;
        }

        private bool _Comprobar_Documento(string tcEmpresa, string tcNumero, string tcLetra)
        {
            bool lbOk = true;

            return lbOk;
        }

        /// <summary>
        /// Runs the lookup for one field and reports whether the value may be stored. Customer and
        /// agency lookups leave the name found in the temporary fields for the calling setter, and
        /// the number check also records _dFechaDoc.
        /// </summary>
        private bool Validar_Campo(Validaciones teValidar, object tcValue)
        {
            bool lbOk = false;
            string lcSQL = string.Empty;
            DataTable ldtTemporal = new DataTable();
            switch (teValidar)
            {
                case Validaciones.serie:
                    lcSQL = "SELECT CODIGO FROM " + DB.SQLDatabase("COMUNES", "LETRAS") +
                            " WHERE CODIGO = " + DB.SQLString(((string)tcValue));
                    lbOk = DB.SQLExec(lcSQL, ref ldtTemporal);
                    lbOk = lbOk && ldtTemporal.Rows.Count > 0;
                    break;
                // Checks that the number exists in the detail table chosen by the owner's deposit
                // flag under this line's series. It then checks that no line of the owner already
                // has the same series and number; that case also sets the owner's _Error_Message.
                case Validaciones.documento:
                    if (!string.IsNullOrWhiteSpace(((string)tcValue)))
                    {
                        lcSQL = "SELECT NUMERO, FECHA FROM " +
                                DB.SQLDatabase("GESTION", ObtenerTablaDetalle(_oEtiquetaEnvio._EsUnDeposito == true)) +
                                " WHERE EMPRESA = " + DB.SQLString(_cEmpresa) + " AND NUMERO = " + DB.SQLString(((string)tcValue)) +
                                " AND LETRA = " + DB.SQLString(_Serie);
                        lbOk = DB.SQLExec(lcSQL, ref ldtTemporal);
                        if (lbOk && ldtTemporal.Rows.Count > 0)
                        {
                            _dFechaDoc = Convert.ToDateTime(ldtTemporal.Rows[0]["FECHA"]).Date;
                        }
                        else
                        {
                            lbOk = false;
                        }
                        // Both sides are in padded form, because the setter pads the value before
                        // calling this check.
                        if (_oEtiquetaEnvio._Lineas.Where(loEle => loEle._Documento == ((string)tcValue) && loEle._Serie == _Serie).Count() != 0)
                        {
                            lbOk = false;
                            string lcMensaje = "El documento ";
                            if (!string.IsNullOrWhiteSpace(this._Serie))
                            {
                                lcMensaje += $"{this._Serie.Trim()} - ";
                            }
                            lcMensaje += $"{((string)tcValue).Trim()} ya forma parte de esta lista.";
                            _oEtiquetaEnvio._Error_Message = lcMensaje;
                        }
                    }
                    break;
                case Validaciones.cliente:
                    lcSQL = "SELECT CODIGO, NOMBRE FROM " + DB.SQLDatabase("GESTION", "CLIENTES") + " ";
                    if (_lTorbetro)
                    {
                        lcSQL += "WHERE CLIENTEERP = " + DB.SQLString(((string)tcValue));
                    }
                    else
                    {
                        lcSQL += "WHERE CODIGO = " + DB.SQLString(((string)tcValue));
                    }
                    lbOk = DB.SQLExec(lcSQL, ref ldtTemporal);
                    if (lbOk && ldtTemporal.Rows.Count > 0)
                    {
                        _cNombreClienteTmp = Convert.ToString(ldtTemporal.Rows[0]["NOMBRE"]);
                    }
                    else
                    {
                        lbOk = false;
                    }
                    break;
                case Validaciones.agencia:
                    lcSQL = "SELECT CODIGO, NOMBRE FROM " + DB.SQLDatabase("GESTION", "AGENCIA") + " WHERE CODIGO = " + DB.SQLString(((string)tcValue));
                    lbOk = DB.SQLExec(lcSQL, ref ldtTemporal);
                    if (lbOk && ldtTemporal.Rows.Count > 0)
                    {
                        _cNombreAgenciaTmp = Convert.ToString(ldtTemporal.Rows[0]["NOMBRE"]);
                    }
                    else
                    {
                        lbOk = false;
                    }
                    break;
                case Validaciones.recogida:
                case Validaciones.acabado:
                    // Null always passes, and a date passes when it is on or after _dFechaDoc.
                    // Example: with a document date of day 10, a pickup on day 9 fails and one on
                    // day 10 passes.
                    if (tcValue == null)
                    {
                        lbOk = true;
                    }
                    else if (tcValue is DateTime ldtFechaTmp && ldtFechaTmp >= _dFechaDoc)
                    {
                        lbOk = true;
                    }
                    else
                    {
                        lbOk = false;
                    }
                    break;
            }
            return lbOk;
        }

        string IEtiquetaImprimible._Empresa
        {
            get { return _cEmpresa; }
            set { _cEmpresa = value; }
        }

        private IEtiPrint _oEtiPrint;

        IEtiPrint IEtiquetaImprimible._EtiPrint
        {
            get { return _oEtiPrint; }
            set { _oEtiPrint = value; }
        }

        string IEtiquetaImprimible._Fecha
        {
            // The owner's date in dd/MM/yy form.
            get { return $"{_oEtiquetaEnvio._Fecha:dd/MM/yy}"; }
        }

        string IEtiquetaImprimible._Nombre
        {
            // Example: an owner code of "      12" gives "ETI DEPOSITO 12" on deposit lines and
            // "ETI  12", with two spaces, otherwise.
            get { return $"ETI {(_lEsUnDeposito ? "DEPOSITO" : "")} {_oEtiquetaEnvio._Codigo.Trim()}"; }
        }

        private string _cReportBase = "";
        string IEtiquetaImprimible._ReportBase
        {
            get
            {
                return _cReportBase;
            }
            set
            {
                _cReportBase = value;
            }
        }

        public string _ReportTitlePreview { get; set; } = "";

        /// <summary>
        /// Per-line labels get no filters and no data from here; both methods return empty results.
        /// </summary>
        Dictionary<string, object> ISageReportsFilterEtiquetasProvider._Obtener_Filtros_SageReports(Dictionary<string, object> tdicParametros)
        {
            return new Dictionary<string, object>();
        }

        DataTable ISageReportsDataEtiquetasProvider._Obtener_Datos_SageReports(Dictionary<string, object> tdicParametros)
        {
            return new DataTable();
        }
    }

    /// <summary>
    /// Follows _TipoImpresion: HOJA_REP for the sheet and ENVIO for labels. Assignments are
    /// ignored.
    /// </summary>
    public string _ReportBase
    {
        get
        {
            if (_oTipoImpresion == TipoImpresion.HojaReparto)
            {
                return "HOJA_REP";
            }
            else
            {
                return "ENVIO";
            }
        }

        set
        {
        }
    }

    private string _cReportTitlePreview = "";

    /// <summary>
    /// A non-blank title set explicitly wins; otherwise the title is the default for the current
    /// print type.
    /// </summary>
    public string _ReportTitlePreview
    {
        get
        {
            if (!string.IsNullOrWhiteSpace(_cReportTitlePreview))
            {
                return _cReportTitlePreview;
            }
            else
            {
                if (_oTipoImpresion == TipoImpresion.HojaReparto)
                {
                    return "hoja de reparto";
                }
                else
                {
                    return "etiquetas de envío";
                }
            }
        }

        set
        {
            _cReportTitlePreview = value;
        }
    }

    /// <summary>
    /// Shows the print dialog of the printer for the current print type.
    /// </summary>
    bool IDocumentoImprimible._Show_Print(int tnAbrirEn)
    {
        return this._DocPrint._Show_Print(tnAbrirEn);
    }

    string IDocumentoImprimible._Empresa
    {
        get { return this._Empresa; }
        set { _Empresa = value; }
    }

    string IDocumentoImprimible._Fecha
    {
        get { return $"{_Fecha:dd/MM/yy}"; }
    }

    string IDocumentoImprimible._Nombre
    {
        // Example: the code "      12" on a deposit shipment gives "REPARTO DEPOSITO 12"; other
        // shipments get two spaces after REPARTO.
        get { return $"REPARTO {(_lEsUnDeposito == true ? "DEPOSITO" : "")} {_Codigo.Trim()}"; }
    }

    /// <summary>
    /// Built on first read for the current _TipoImpresion and kept until the type changes or null
    /// is assigned. The setter casts to DocPrint, so only DocPrint instances or null can be
    /// assigned.
    /// </summary>
    public IDocPrint _DocPrint
    {
        get
        {
            if (this._oDocPrint == null)
            {
                if (_oTipoImpresion == TipoImpresion.HojaReparto)
                {
                    this._oDocPrint = new DocPrintHojaEtiquetasEnvio(this);
                }
                else
                {
                    this._oDocPrint = new DocPrintEtiquetasEnvio(this);
                }
            }
            return this._oDocPrint;
        }
        set { this._oDocPrint = (DocPrint)value; }
    }

    /// <summary> Obtenemos el peso del documento indicado </summary>
    public void Obtener_Datos_Peso_Documento(string tcEmpresa, string tcNumero, string tcLetra,
        out decimal tnPeso)
    {
        // Always reads the non-deposit tables. The weight is the detail sum when wl_peso is set
        // and the header PESO otherwise; it stays 0 when a query fails or returns no row.
        string lcSql = string.Empty;
        decimal nPeso = 0.0M;
        DataTable ldtPeso = new DataTable();

        lcSql = "SELECT SUM(PESO) AS PESO, SUM(UNIDADES) AS UNIDADES, SUM(COSTE) AS COSTE FROM " +
                DB.SQLDatabase("GESTION", "D_ALBVEN") + " WHERE EMPRESA = " +
                DB.SQLString(tcEmpresa) + " AND NUMERO = " + DB.SQLString(tcNumero) + " AND LETRA = " +
                DB.SQLString(tcLetra) + "";

        if (DB.SQLExec(lcSql, ref ldtPeso) && ldtPeso.Rows.Count > 0)
        {
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_peso")))
            {
                nPeso = Convert.ToDecimal(ldtPeso.Rows[0]["peso"]);
            }
            else
            {
                lcSql = "SELECT PESO FROM " + DB.SQLDatabase("GESTION", "C_ALBVEN") +
                        " WHERE EMPRESA = " + DB.SQLString(tcEmpresa) + " AND NUMERO = " +
                        DB.SQLString(tcNumero) + " AND LETRA = " + DB.SQLString(tcLetra) + "";
                if (DB.SQLExec(lcSql, ref ldtPeso) && ldtPeso.Rows.Count > 0)
                {
                    nPeso = Convert.ToDecimal(ldtPeso.Rows[0]["peso"]);
                }
            }
        }
        tnPeso = nPeso;
    }

    /// <summary> Comprueba si el documento ya tiene etiqueta de envío y, si no la tiene o se sobrescribe, la genera </summary>
    public bool _Localizar_EtiquetaEnvio(string tcEmpresa, string tcNumero, string tcLetra, ref string tcContador, bool tlDeposito = false)
    {
        // Looks for a shipment holding this document, of the same kind. When one is found,
        // tcContador gets its trimmed number and true is returned, unless a handler of
        // _EventoSobreescribirEtiqueta answers true; then the old shipment is deleted and a new
        // one generated. With no handlers, the existing shipment is kept.
        string lcSQL = string.Empty;
        DataTable ldtContador = new DataTable();
        lcSQL = $"SELECT contador FROM {DB.SQLDatabase(_cDatabase, _cTabla)} WHERE EMPRESA = {DB.SQLString(tcEmpresa)} AND NUMERO = {DB.SQLString(tcNumero)} AND LETRA = {DB.SQLString(tcLetra)} AND ALB_DEPO = {(tlDeposito ? DB.SQLString("D") : "''")}";
        if (DB.SQLExec(lcSQL, ref ldtContador) && ldtContador.Rows.Count > 0)
        {
            tcContador = ldtContador.Rows[0].ItemArray[0].ToString().TrimEnd();
            // With several handlers, invoking the delegate returns the answer of the last handler.
            if (_EventoSobreescribirEtiqueta != null && _EventoSobreescribirEtiqueta())
            {
                // Assigning _Codigo pads tcContador back to the column width, so the trimmed value
                // read above still matches the stored CONTADOR when it is deleted. The new
                // instance takes _EsUnDeposito from tlDeposito, so its _Delete removes the rows
                // of the same kind as the shipment found.
                EtiquetasEnvio loTemporal = new EtiquetasEnvio() { _Codigo = tcContador, _EsUnDeposito = tlDeposito };
                loTemporal._Delete();
            }
            else
            {
                return true;
            }
        }

        // Reached when no shipment existed or the old one was deleted; the result and tcContador
        // come from Generar_Etiqueta.
        if (Generar_Etiqueta(tcNumero, tcLetra, tlDeposito, ref tcContador))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Raised before an existing shipment of a document is replaced; a true answer allows the
    /// replacement.
    /// </summary>
    public event _SobreescribirEtiqueta _EventoSobreescribirEtiqueta;

    /// <summary>
    /// Builds a one-line shipment for a single document through a throwaway instance. It reports
    /// success and hands back the new number in tcContador only when a number was given; a blank
    /// series is an ordinary series. With the number blank, a numbered shipment holding an empty
    /// line is still saved, but the method returns false and leaves tcContador as it was.
    /// </summary>
    private static bool Generar_Etiqueta(string tcNumero, string tcLetra, bool tlDeposito, ref string tcContador)
    {
        bool lbHayDatosParaAutoRellenarLinea = !string.IsNullOrWhiteSpace(tcNumero);

        bool lbOk = false;
        EtiquetasEnvio tempEtiquetaEnvio = new EtiquetasEnvio();

        // Reserves a number and sets it as the code; if none could be reserved, lbOk is false and
        // the save below is skipped.
        lbOk = tempEtiquetaEnvio._Suma_Numero();
        // The one-argument constructor sets the owner and leaves the deposit flag false; the
        // line's ALB_DEPO is set later by _Crear_desde_Documento.
        LineaPortes tempLineaEnvioPortes = new LineaPortes(tempEtiquetaEnvio);
        tempEtiquetaEnvio._Lineas.Add(tempLineaEnvioPortes);

        if (lbHayDatosParaAutoRellenarLinea)
        {
            lbOk = lbOk && tempLineaEnvioPortes._Crear_desde_Documento(tcLetra, tcNumero, tlDeposito);
        }

        lbOk = lbOk && tempEtiquetaEnvio._Save();
        if (lbOk && lbHayDatosParaAutoRellenarLinea)
        {
            // _cCodigo holds the padded number, unlike the trimmed value _Localizar_EtiquetaEnvio
            // returns for an existing shipment.
            tcContador = tempEtiquetaEnvio._cCodigo;
            return true;
        }
        return false;

    }

    /// <summary>
    /// Returns every agency, with code and name, without a company filter.
    /// </summary>
    public DataTable _Obtener_Agencias()
    {
        string lcSQL;
        DataTable ldtAgencias = new DataTable();
        lcSQL = "SELECT CODIGO, NOMBRE FROM " + DB.SQLDatabase("GESTION", "AGENCIA");
        DB.SQLExec(lcSQL, ref ldtAgencias);
        return ldtAgencias;
    }

    /// <summary>
    /// Returns every series in COMUNES.LETRAS, with code and name.
    /// </summary>
    public DataTable _Obtener_Series()
    {
        string lcSQL;
        DataTable ldtSeries = new DataTable();
        lcSQL = "SELECT CODIGO, NOMBRE FROM " + DB.SQLDatabase("COMUNES", "LETRAS");
        DB.SQLExec(lcSQL, ref ldtSeries);
        return ldtSeries;
    }

    /// <summary>
    /// Starts from the company's report filters and adds the shipment date in
    /// EW_GLOBAL._CustomFormatDate and the number as stored, padded. The copy number is added only
    /// when the caller passes wn_NCopia.
    /// </summary>
    Dictionary<string, object> ISageReportsFilterProvider._Obtener_Filtros_SageReports(Dictionary<string, object> tdicParametros)
    {
        Dictionary<string, object> ldicFiltros = new Dictionary<string, object>();

        IEmpresa loEmpresa;
        loEmpresa = Empresa._NewEmpresa(_Empresa);

        ldicFiltros = loEmpresa._Obtener_Filtros_SageReports(null);

        ldicFiltros.Add("wc_FechaReparto", _Fecha.ToString(EW_GLOBAL._CustomFormatDate));
        ldicFiltros.Add("wc_NumReparto", _Codigo);

        if (tdicParametros.ContainsKey("wn_NCopia"))
        {
            ldicFiltros.Add("wn_NCopia", tdicParametros["wn_NCopia"]);
        }

        return ldicFiltros;
    }

    /// <summary>
    /// Builds one report row per package for each line not yet printed. Example: a line with 3
    /// packages gives three rows labelled "1/3", "2/3" and "3/3", and a line with 1 package gives
    /// one row "1". A count of 0 or less still gives one row, showing the count as it is.
    /// </summary>
    public DataTable _Obtener_Datos_SageReports(Dictionary<string, object> tdicParametros)
    {
        DataTable ldtResultados = new DataTable();

        ldtResultados.Columns.Add("serie", typeof(string));
        ldtResultados.Columns.Add("numero", typeof(string));
        ldtResultados.Columns.Add("documento", typeof(string));
        ldtResultados.Columns.Add("bultos", typeof(string));
        ldtResultados.Columns.Add("peso", typeof(decimal));        
        // The weight column carries the printer's weight mask as an extended property; reading
        // _DocPrint here builds the printer for the current type if none is cached.
        ldtResultados.Columns["peso"].ExtendedProperties.Add("Mascara", ((DocPrint)_DocPrint)._Mascara_Pesos._Mascara_Net);
        ldtResultados.Columns.Add("cliente", typeof(string));
        ldtResultados.Columns.Add("nombre_cliente", typeof(string));
        ldtResultados.Columns.Add("direccion", typeof(string));
        ldtResultados.Columns.Add("poblacion", typeof(string));
        ldtResultados.Columns.Add("provincia", typeof(string));
        ldtResultados.Columns.Add("codpos", typeof(string));
        ldtResultados.Columns.Add("telefono", typeof(string));
        ldtResultados.Columns.Add("portes", typeof(string));
        ldtResultados.Columns.Add("conducto", typeof(string));
        ldtResultados.Columns.Add("pais", typeof(string));

        foreach (LineaPortes ldrLinea in _Lineas.Where(r => r._Impresa == false))
        {
            int lnBulto = ((ldrLinea._Bultos > 0) ? ldrLinea._Bultos : 1);
            for (int ii = 1; ii <= lnBulto; ii++)
            {
                DataRow loRow = ldtResultados.NewRow();
                loRow["serie"] = ldrLinea._Serie.Trim();
                loRow["numero"] = ldrLinea._Documento.Trim();
                // Example: series "A" and number "123" give "A-123", while a blank series gives
                // "123".
                loRow["documento"] = string.IsNullOrEmpty(ldrLinea._Serie.Trim()) ? ldrLinea._Documento.Trim() : $"{loRow["serie"]}-{ldrLinea._Documento.Trim()}";
                loRow["bultos"] = ldrLinea._Bultos > 1 ? ii.ToString() + "/" + ldrLinea._Bultos.ToString() : ldrLinea._Bultos.ToString();
                loRow["peso"] = ldrLinea._Peso;
                loRow["cliente"] = ldrLinea._Cliente.Trim();
                loRow["nombre_cliente"] = ldrLinea._Cliente_Nombre.Trim();
                loRow["direccion"] = ldrLinea._Direccion.Trim();
                loRow["poblacion"] = ldrLinea._Poblacion.Trim();
                loRow["provincia"] = ldrLinea._Provincia.Trim();
                loRow["codpos"] = ldrLinea._CPostal.Trim();
                loRow["telefono"] = ldrLinea._Telefono.Trim();
                loRow["portes"] = ldrLinea._Portes.Trim();
                loRow["conducto"] = ldrLinea._Agencia_Nombre.Trim();
                loRow["pais"] = ldrLinea._Pais.Trim();

                ldtResultados.Rows.Add(loRow);
            }
        }

        return ldtResultados;
    }
    /// <summary> Si la lista tiene líneas </summary>
    public bool _TieneLineas()
    {
        // False both for a null list and for an empty one.
        return (_Lineas != null) && (_Lineas.Count > 0);
    }
}
}
