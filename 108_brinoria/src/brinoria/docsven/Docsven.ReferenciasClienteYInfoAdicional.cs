/*
 * Keeps the customer references attached to sales documents, plus three free-text fields per
 * document, and bundles the settings for moving a sale from one document to another.
 * ReferenciasCliente builds its column layout over the REFALBCLI table. It then uses the document
 * type to choose which key trio filters the rows: the document's own EMPRESA/NUMERO/LETRA, or the
 * origin EMPORI/NUMORI/LETORI. Each ReferenciaCliente line calls back into its parent collection
 * to reject duplicate references while the user edits. ewInfoAdicional reads and writes TEXTO1-3
 * by number, letter and company in a table chosen by the caller. ConfiguracionTraspasoVenta turns
 * a loose parameter dictionary into typed values with defaults.
 */
#region Imports 
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing.Text;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;

using Sage.DriveManagement.Interfaces;
using Newtonsoft.Json;
using Microsoft.Win32;
using CallaBex.ERP.SEPA;
using Microsoft.Web.WebView2.Core;
using CallaBex.SII;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;

using brinoria.db;
using brinoria.functions;
using brinoria.@global;
using brinoria.ewbase;
using brinoria.cliente;
using brinoria.objetos;

#endregion

namespace brinoria.docsven
{
    public partial class Docsven
    {
        public partial class ewDatosContado : interficies.ISageReportsFilterProvider
        {
        }

        /// <summary>
        /// A grid-backed collection of customer reference lines, loaded from and saved to REFALBCLI
        /// in the GESTION database through the ewManteTRel base. ReferenciaCliente is the row type
        /// and Clave holds the key and filter parts.
        /// </summary>
        public class ReferenciasCliente : ewbase.ewManteTRel<ReferenciasCliente.ReferenciaCliente, ReferenciasCliente.Clave>
        {
            #region Propiedades
            #region Protegidas
            /// <summary>
            /// Set only by the keyed constructor. With the parameterless constructor it keeps the
            /// enum default, SinReferencias, so load, save and delete do nothing.
            /// </summary>
            private TipoDocumento _oTipoDocumento;

            protected TipoDocumento _TipoDocumento
            {
                get { return _oTipoDocumento; }
            }
            #endregion
            #endregion
            #region Métodos
            public ReferenciasCliente()
                : base()
            {
                CrearEstructura();
            }

            /// <summary>
            /// Delivery notes, tickets and both invoice kinds are filtered by the document's own
            /// company, number and letter. Sales orders are filtered by the origin columns instead,
            /// so an order sees the references whose origin is that order. Any other type gets
            /// SinReferencias and leaves every key part unfiltered. CrearEstructura must run first
            /// so the table and fields exist before the keys are set.
            /// </summary>
            public ReferenciasCliente(eTipoDocumento toTipo, string tcEmpresa, string tcNumero, string tcLetra)
                : base()
            {
                CrearEstructura();
                switch (toTipo)
                {
                    case eTipoDocumento.AlbaranVenta:
                    case eTipoDocumento.Ticket:
                    case eTipoDocumento.Factura:
                    case eTipoDocumento.FacturaVenta:
                        _oTipoDocumento = TipoDocumento.Albaran;
                        _Claves._Empresa._Valor = tcEmpresa;
                        _Claves._Numero._Valor = tcNumero;
                        _Claves._Letra._Valor = tcLetra;
                        _Claves._Empresa._EsFiltro = true;
                        _Claves._Empresa._EsClave = true;
                        _Claves._Numero._EsFiltro = true;
                        _Claves._Numero._EsClave = true;
                        _Claves._Letra._EsFiltro = true;
                        _Claves._Letra._EsClave = true;
                        break;
                    case eTipoDocumento.PedidoVenta:
                        _oTipoDocumento = TipoDocumento.Pedido;
                        _Claves._EmpresaOri._Valor = tcEmpresa;
                        _Claves._NumeroOri._Valor = tcNumero;
                        _Claves._LetraOri._Valor = tcLetra;
                        _Claves._EmpresaOri._EsFiltro = true;
                        _Claves._EmpresaOri._EsClave = true;
                        _Claves._NumeroOri._EsFiltro = true;
                        _Claves._NumeroOri._EsClave = true;
                        _Claves._LetraOri._EsFiltro = true;
                        _Claves._LetraOri._EsClave = true;
                        break;
                    default:
                        _oTipoDocumento = TipoDocumento.SinReferencias;
                        break;
                }
            }
            #region Públicos
            #region Virtuales
            /// <summary>
            /// Skips the database read for SinReferencias, because no key part was marked as filter
            /// and an unfiltered read would not be tied to any document.
            /// </summary>
            public override void _Load()
            {
                if (_oTipoDocumento != TipoDocumento.SinReferencias)
                {
                    base._Load();
                }
            }

            /// <summary>
            /// Adds a line linked to an origin order. Because _Tipo depends on whether _NumeroOri
            /// is blank, a line added here with a non-blank number counts as Pedido. Its reference
            /// is then left out of the duplicate check, which only compares Albaran lines. The -1
            /// passed to _NewItem is handed on unchanged.
            /// </summary>
            public void _AddOrderRef(string tcLetra, string tcNum, string tcEmpresa, string tcRef)
            {
                ReferenciaCliente loRef = _NewItem(-1);
                loRef._LetraOri = tcLetra;
                loRef._NumeroOri = tcNum;
                loRef._EmpresaOri = tcEmpresa;
                loRef._Referencia = tcRef;
            }
            #endregion
            #endregion
            #region Privados
            /// <summary>
            /// Declares where the data lives and how each property maps to a column. The flags are,
            /// in order: visible, comparable, shown in grid, then caption and grid column type.
            /// </summary>
            private void CrearEstructura()
            {
                #region Tabla
                _DataBase = "GESTION";
                _Tabla = "REFALBCLI";
                _Condicion = "";
                #endregion
                #region Interfaz
                _Titulo_Browser = "Buscar referencia de cliente";
                _FormManteTRelBaseType = typeof(formul.Forms.frmSeleccionarReferenciasCliente);
                #endregion
                #region Definición de los Campos
                bool lnVisible = true;
                bool lnNoVisible = false;
                bool lnGrid = true;
                bool lnNoGrid = false;
                bool lnComparable = true;
                bool lnNoComparable = false;

                // Esto se coloca por defecto, para campos que no se desea que el usurario introduzca valores
                // por que no son necesarios
                _AddCampoTRel("_Linia", "LINIA", lnNoVisible, lnComparable, lnNoGrid, "", gridColumnsTypes.Texto);
                // The seven key columns are hidden and kept out of the grid. They are still
                // comparable, so the base class can match rows by them.
                _AddCampoTRel("_Empresa", "EMPRESA", lnNoVisible, lnComparable, lnNoGrid, "", gridColumnsTypes.Texto);
                _AddCampoTRel("_EmpresaOri", "EMPORI", lnNoVisible, lnComparable, lnNoGrid, "", gridColumnsTypes.Texto);
                _AddCampoTRel("_LetraOri", "LETORI", lnNoVisible, lnComparable, lnNoGrid, "", gridColumnsTypes.Texto);
                _AddCampoTRel("_NumeroOri", "NUMORI", lnNoVisible, lnComparable, lnNoGrid, "", gridColumnsTypes.Texto);
                _AddCampoTRel("_Letra", "LETRA", lnNoVisible, lnComparable, lnNoGrid, "", gridColumnsTypes.Texto);
                _AddCampoTRel("_Numero", "NUMERO", lnNoVisible, lnComparable, lnNoGrid, "", gridColumnsTypes.Texto);

                // These three have an empty column name, so they are computed from the key values
                // (see _TipoDocumento, _LetraDoc, _NumeroDoc) and are marked not comparable.
                _AddCampoTRel("_TipoDocumento", "", lnVisible, lnNoComparable, lnNoGrid, "Tipo");
                _AddCampoTRel("_LetraDoc", "", lnVisible, lnNoComparable, lnNoGrid, "Letra");
                _AddCampoTRel("_NumeroDoc", "", lnVisible, lnNoComparable, lnNoGrid, "Documento");
                // The only field bound to a grid column and the only one the user edits, stored in
                // REFERCLI.
                _AddCampoTRel("_Referencia", "REFERCLI", lnVisible, lnComparable, lnGrid, "Referencia cliente");
                #endregion
            }
            /// <summary>
            /// For SinReferencias this reports success without touching the database, so callers
            /// deleting a document of any type get true.
            /// </summary>
            public override bool _Delete()
            {
                if (_oTipoDocumento == TipoDocumento.SinReferencias)
                {
                    return true;
                }
                else
                {
                    return base._Delete();
                }
            }

            /// <summary>
            /// As with _Delete, a document type without references saves nothing and returns true.
            /// </summary>
            public override bool _Save()
            {
                if (_oTipoDocumento == TipoDocumento.SinReferencias)
                {
                    return true;
                }
                else
                {
                    return base._Save();
                }
            }
            /// <summary>
            /// Called from the _Referencia setter. It returns false when another line of type
            /// Albaran already holds the same text after trimming, and shows the error in the grid
            /// when one is attached. Example: an existing Albaran line has "P-10 " and the user
            /// types " P-10"; both trim to "P-10", so the value is rejected. Blank values are
            /// always accepted, so several empty lines can exist.
            /// </summary>
            private bool _ValidaReferencia(string tcValue, ReferenciaCliente toReferenciaCliente)
            {
                if (!string.IsNullOrEmpty(tcValue.Trim()))
                {
                    // The line being edited is excluded by reference, so re-entering its own
                    // current value is not reported as a duplicate.
                    if (_Items.Where(loRef => loRef != toReferenciaCliente && loRef._Tipo == TipoDocumento.Albaran && loRef._Referencia.Trim() == tcValue.Trim()).Count() > 0)
                    {
                        if (_ManteGrid != null)
                        {
                            _ManteGrid._Show_Error_Message(string.Format("Ya existe la referencia {0}", tcValue));
                        }
                        return false;
                    }
                }
                return true;
            }
            #endregion
            #endregion
            /// <summary>
            /// Description texts feed the _TipoDocumento column. SinReferencias has an empty
            /// description.
            /// </summary>
            public enum TipoDocumento
            {
                [Description("")]
                SinReferencias,
                [Description("Pedido de venta")]
                Pedido,
                [Description("Albarán de venta")]
                Albaran
            }

            /// <summary>
            /// Every key part starts as neither filter nor key with an empty value. The
            /// ReferenciasCliente constructor then switches on one trio depending on the document
            /// type.
            /// </summary>
            public class Clave : interficies.IClaves
            {
                #region Propiedades Públicas
                public ClaveTRel _Empresa { get; set; }
                public ClaveTRel _Letra { get; set; }
                public ClaveTRel _Numero { get; set; }
                public ClaveTRel _EmpresaOri { get; set; }
                public ClaveTRel _LetraOri { get; set; }
                public ClaveTRel _NumeroOri { get; set; }
                public ClaveTRel _Linia { get; set; }
                #endregion
                #region Métodos
                #region Públicos
                public Clave()
                    : base()
                {
                    _Empresa = new ClaveTRel();
                    _Empresa._EsFiltro = false;
                    _Empresa._EsClave = false;
                    _Empresa._Valor = "";
                    _Letra = new ClaveTRel();
                    _Letra._EsFiltro = false;
                    _Letra._EsClave = false;
                    _Letra._Valor = "";
                    _Numero = new ClaveTRel();
                    _Numero._EsFiltro = false;
                    _Numero._EsClave = false;
                    _Numero._Valor = "";
                    _EmpresaOri = new ClaveTRel();
                    _EmpresaOri._EsFiltro = false;
                    _EmpresaOri._EsClave = false;
                    _EmpresaOri._Valor = "";
                    _LetraOri = new ClaveTRel();
                    _LetraOri._EsFiltro = false;
                    _LetraOri._EsClave = false;
                    _LetraOri._Valor = "";
                    _NumeroOri = new ClaveTRel();
                    _NumeroOri._EsFiltro = false;
                    _NumeroOri._EsClave = false;
                    _NumeroOri._Valor = "";
                    _Linia = new ClaveTRel();
                    // Marks this part as the line-number field. Unlike the others, its filter, key
                    // and value flags are not set here.
                    _Linia._EsCampoLinea = true;
                }
                #endregion
                #endregion
            }
            /// <summary>
            /// One reference row. It must have its parent assigned through _Parent before
            /// _Referencia is set outside loading, because the setter calls the parent's validation
            /// and refresh.
            /// </summary>
            public class ReferenciaCliente : interficies.ILinTRel
            {
                #region Campos
                private ReferenciasCliente _oParent;
                private string _cEmpresa;
                private string _cEmpresaOri;
                private string _cLetra;
                private string _cLetraOri;
                private string _cNumero;
                private string _cNumeroOri;
                private string _cReferencia;
                private int _nLinia;

                #endregion

                #region Propiedades

                /// <summary>
                /// The setter assigns only when the value differs, which leaves the stored number
                /// the same as a plain assignment would.
                /// </summary>
                public int _Linia
                {
                    get
                    {
                        return _nLinia;
                    }
                    set
                    {
                        if (value != _nLinia)
                        {
                            _nLinia = value;
                        }
                    }
                }
                public string _Empresa
                {
                    get { return _cEmpresa; }
                    set
                    {
                        _cEmpresa = value;
                    }
                }
                public string _EmpresaOri
                {
                    get { return _cEmpresaOri; }
                    set
                    {
                        _cEmpresaOri = value;
                    }
                }
                public string _Letra
                {
                    get { return _cLetra; }
                    set
                    {
                        _cLetra = value;
                    }
                }
                public string _LetraOri
                {
                    get { return _cLetraOri; }
                    set
                    {
                        _cLetraOri = value;
                    }
                }
                public string _NumeroOri
                {
                    get { return _cNumeroOri; }
                    set
                    {
                        _cNumeroOri = value;
                    }
                }
                public string _Numero
                {
                    get { return _cNumero; }
                    set
                    {
                        _cNumero = value;
                    }
                }
                /// <summary>
                /// Null is stored as an empty string. While the parent is loading, values from the
                /// database skip validation. Otherwise a duplicate is replaced by the previous
                /// value, and the column is refreshed so the grid shows the kept value instead of
                /// the rejected one.
                /// </summary>
                public string _Referencia
                {
                    get { return _cReferencia; }
                    set
                    {
                        if (value == null)
                        {
                            value = string.Empty;
                        }
                        if (!_oParent._bIsLoading)
                        {
                            if (!_oParent._ValidaReferencia(value, this))
                            {
                                value = _cReferencia;
                                _oParent._Refresh("_Referencia");
                            }
                        }
                        _cReferencia = value;
                    }
                }
                /// <summary>
                /// A line counts as coming from an order whenever its origin number has any
                /// non-blank text. Otherwise it is treated as a delivery note line. This choice
                /// drives _LetraDoc, _NumeroDoc and the duplicate check.
                /// </summary>
                public TipoDocumento _Tipo
                {
                    get
                    {
                        if (!string.IsNullOrEmpty(_NumeroOri.Trim()))
                        {
                            return TipoDocumento.Pedido;
                        }
                        else
                        {
                            return TipoDocumento.Albaran;
                        }
                    }
                }
                /// <summary>
                /// Returns the text that __GetDescription gives for _Tipo. The enum's Description
                /// attributes are "Pedido de venta" and "Albarán de venta".
                /// </summary>
                public string _TipoDocumento
                {
                    get { return _Tipo.__GetDescription(); }
                }
                /// <summary>
                /// Example: a line with _NumeroOri "25" and _LetraOri "B" is a Pedido and shows
                /// letter "B". With a blank _NumeroOri it shows _Letra instead.
                /// </summary>
                public string _LetraDoc
                {
                    get
                    {
                        return _Tipo == TipoDocumento.Albaran ? _Letra : _LetraOri;
                    }
                }
                public string _NumeroDoc
                {
                    get
                    {
                        return _Tipo == TipoDocumento.Albaran ? _Numero : _NumeroOri;
                    }
                }
                /// <summary>
                /// The setter casts, so anything other than a ReferenciasCliente (or null) throws
                /// InvalidCastException.
                /// </summary>
                public object _Parent
                {
                    get
                    {
                        return _oParent;
                    }
                    set
                    {
                        _oParent = (ReferenciasCliente)value;
                    }
                }
                #endregion

                #region Metodos
                public ReferenciaCliente()
                    : base()
                {
                }

                /// <summary>
                /// A row counts as filled only when its reference has non-whitespace text. Key
                /// values alone do not count.
                /// </summary>
                public bool Fila_Plena()
                {
                    return !string.IsNullOrWhiteSpace(_Referencia);
                }
                #endregion
            }

        }

        #region Info adicional TEXTO1, TEXTO2, TEXTO3
        // Para poder utilizarlo en los tpvs hago una copia y no hereedo de ewbase.ewinfoadicional porque dará bastantes problemas
        // al traspasar esos objetos a Universal tal y como está ahora mismo
        public class ewInfoAdicional
        {
            #region Campos
            /// <summary>
            /// The four key values below are fixed by the constructor and used unchanged in every
            /// query. Only the three texts change afterwards.
            /// </summary>
            private string _cEmpresa;
            private string _cNumero;
            private string _cTabla;
            private string _cLetra;
            private string _cTexto1;
            private string _cTexto2;
            private string _cTexto3;
            #endregion
            #region Propiedades
            #region Públicas
            public string _Tabla
            {
                get { return _cTabla; }
            }
            /// <summary>
            /// The getter turns a null or empty backing value into string.Empty, so callers and the
            /// SQL built in _Save never see null.
            /// </summary>
            public string _Texto1
            {
                get
                {
                    if (!string.IsNullOrEmpty(_cTexto1))
                    {
                        return _cTexto1;
                    }
                    return string.Empty;
                }
                set { _cTexto1 = value; }
            }
            public string _Texto2
            {
                get
                {
                    if (!string.IsNullOrEmpty(_cTexto2))
                    {
                        return _cTexto2;
                    }
                    return string.Empty;
                }
                set { _cTexto2 = value; }
            }
            public string _Texto3
            {
                get
                {
                    if (!string.IsNullOrEmpty(_cTexto3))
                    {
                        return _cTexto3;
                    }
                    return string.Empty;
                }
                set { _cTexto3 = value; }
            }
            #endregion
            #endregion
            #region Métodos
            #region Públicos
            /// <summary>
            /// Método para obtener información necesaria, estos atributos se encuentran en una tabla
            /// en SQL que contiene clave de EMPRESA, NUMERO, TEXTO1, TEXTO2, TEXTO3, ETC
            /// </summary>
            /// <returns>Si ha funcionado bien o no</returns>
            public bool _Load()
            {
                // Reads the row matching number, letter and company. If there is no row, all three
                // texts are cleared, so a reload after deleting the row does not keep stale text.
                // It returns true whenever it completes, whether or not a row was found.
                DataTable ldt = new DataTable();
                DB.SQLExec(string.Format("SELECT * FROM {0} WHERE NUMERO = {1} AND LETRA = {2} AND EMPRESA = {3} ",
                DB.SQLDatabase("GESTION", _cTabla), DB.SQLString(_cNumero), DB.SQLString(_cLetra), DB.SQLString(_cEmpresa)), ref ldt);
                if (ldt.Rows.Count > 0)
                {
                    _cTexto1 = Convert.ToString(ldt.Rows[0]["TEXTO1"]);
                    _cTexto2 = Convert.ToString(ldt.Rows[0]["TEXTO2"]);
                    _cTexto3 = Convert.ToString(ldt.Rows[0]["TEXTO3"]);
                }
                else { _cTexto1 = _cTexto2 = _cTexto3 = string.Empty; }
                FUNCTIONS._DisposeDatatable(ref ldt);
                return true;
            }
            /// <summary>
            /// Método que copia la información de un objeto hacia otro
            /// </summary>
            /// <param name="loInfoAdi">Objeto con información adicional</param>
            public void _CopyInfo(Docsven.ewInfoAdicional loInfoAdi)
            {

                // Copies only the three texts. Keys and table stay those of this instance, so the
                // texts can be moved to another document and written there with _Save.
                _cTexto1 = loInfoAdi._Texto1;
                _cTexto2 = loInfoAdi._Texto2;
                _cTexto3 = loInfoAdi._Texto3;
            }

            /// <summary>
            /// Método para guardar la información adicional
            /// </summary>
            public bool _Save()
            {
                string lcSql = string.Empty;
                DataTable ldt = new DataTable();
                // Looks up the row first to decide between UPDATE and INSERT. The same three-part
                // key is used in both branches.
                lcSql = string.Format("SELECT * FROM {0} WHERE NUMERO = {1} AND LETRA = {2} AND EMPRESA = {3} ",
                    DB.SQLDatabase("GESTION", _cTabla), DB.SQLString(_cNumero), DB.SQLString(_cLetra), DB.SQLString(_cEmpresa));
                DB.SQLExec(lcSql, ref ldt);
                if (ldt.Rows.Count > 0)
                {
                    // The update also stamps the modified column with the current time. The insert
                    // below does not set it.
                    lcSql = string.Format("UPDATE {0}  SET TEXTO1 = {4} , TEXTO2 = {5}, TEXTO3 = {6} , modified = {7} " +
                    "WHERE NUMERO = {1} AND LETRA = {2} AND EMPRESA = {3} ",
                    DB.SQLDatabase("GESTION", _cTabla), DB.SQLString(_cNumero), DB.SQLString(_cLetra), DB.SQLString(_cEmpresa),
                    DB.SQLString(_Texto1), DB.SQLString(_Texto2), DB.SQLString(_Texto3), DB.SQLString(DateTime.Now));
                }
                else
                {
                    // Values are listed in column order, so the format indexes are reordered: {3}
                    // company, {1} number, {4}-{6} texts, {2} letter.
                    lcSql = string.Format("INSERT INTO {0} (EMPRESA, NUMERO, TEXTO1, TEXTO2, TEXTO3, LETRA) VALUES " +
                    "({3}, {1}, {4}, {5}, {6}, {2}) ",
                    DB.SQLDatabase("GESTION", _cTabla), DB.SQLString(_cNumero), DB.SQLString(_cLetra), DB.SQLString(_cEmpresa),
                    DB.SQLString(_Texto1), DB.SQLString(_Texto2), DB.SQLString(_Texto3));
                }
                // The lookup table is released before the write. The method's result is whatever
                // DB.SQLExec reports for the UPDATE or INSERT.
                FUNCTIONS._DisposeDatatable(ref ldt);
                return DB.SQLExec(lcSql);
            }

            /// <summary>
            /// Método para eliminar la información adicional
            /// </summary>
            /// <returns>Si ha funcionado o no</returns>
            public bool _Delete()
            {
                // Removes every row matching the key and returns the result reported by
                // DB.SQLExec.
                return DB.SQLExec(string.Format("DELETE FROM {0} WHERE NUMERO = {1} AND LETRA = {2} AND EMPRESA = {3} ",
                    DB.SQLDatabase("GESTION", _cTabla), DB.SQLString(_cNumero), DB.SQLString(_cLetra), DB.SQLString(_cEmpresa)));
            }
            #endregion
            #region Constructores
            /// <summary>
            /// Constructor para forzar valores de empresa, numero, letra y tabla
            /// </summary>
            /// <param name="tcEmpresa">Empresa</param>
            /// <param name="tcNumero">Numero</param>
            /// <param name="tcLetra">Letra</param>
            /// <param name="tcTabla">Tabla</param>
            public ewInfoAdicional(string tcEmpresa, string tcNumero, string tcLetra, string tcTabla)
            {
                _cEmpresa = tcEmpresa;
                _cNumero = tcNumero;
                _cLetra = tcLetra;
                _cTabla = tcTabla;
            }
            #endregion
            #endregion
        }
        #endregion
        #region Clases
        // Para simplificar llamadas a _ewTraspasar, guardo toda la configuración en una única estructura
        public struct ConfiguracionTraspasoVenta
        {
            #region Propiedades
            /// <summary>
            /// Filled only by the dictionary constructor. A missing key leaves the out value null,
            /// so numbers become 0, dates DateTime.MinValue and strings empty through Convert.
            /// </summary>
            public int _TipoDoc;
            public DateTime _Fecha;
            public string _Almacen;
            public string _Cliente;
            public string _Vendedor;
            public object _DocumentoDestino;
            public string _Operario;
            public string _Numero;
            public string _Letra;
            public string _FormaPago;
            public string _Obra;
            public string _Divisa;
            public decimal _Cambio;
            public bool _ActualizarCambio;
            public bool _ActualizarCoste;
            public bool _InsertarComentario;
            public bool _TraspasoPortes;
            public interficies.IPortes _Portes;
            #endregion

            /// <summary>
            /// Keys are lower-case names such as "tipodoc", "fecha" and "cliente". Lookups reuse
            /// one variable, so each read overwrites the previous one.
            /// </summary>
            public ConfiguracionTraspasoVenta(Dictionary<string, object> toParam)
            {
                object obj;
                toParam.TryGetValue("tipodoc", out obj); _TipoDoc = Convert.ToInt32(obj);
                toParam.TryGetValue("fecha", out obj); _Fecha = Convert.ToDateTime(obj);
                toParam.TryGetValue("almacen", out obj); _Almacen = Convert.ToString(obj);
                toParam.TryGetValue("docudestino", out obj); _DocumentoDestino = obj;
                toParam.TryGetValue("cliente", out obj); _Cliente = Convert.ToString(obj);
                toParam.TryGetValue("vendedor", out obj); _Vendedor = Convert.ToString(obj);
                toParam.TryGetValue("operario", out obj); _Operario = Convert.ToString(obj);
                // Number and letter are normalised to fixed widths. "123" becomes seven spaces
                // followed by "123", and "A" becomes "A " plus one space. Longer values are not
                // cut, and a missing number becomes ten spaces.
                toParam.TryGetValue("numero", out obj); _Numero = Convert.ToString(obj).Trim().PadLeft(10);
                toParam.TryGetValue("letra", out obj); _Letra = Convert.ToString(obj).Trim().PadRight(2);
                toParam.TryGetValue("formapago", out obj); _FormaPago = Convert.ToString(obj);
                toParam.TryGetValue("obra", out obj); _Obra = Convert.ToString(obj);
                // When the key is absent, cost updating defaults to true and comment insertion to
                // false.
                if (toParam.ContainsKey("actcoste")) toParam.TryGetValue("actcoste", out obj);
                else obj = true; _ActualizarCoste = Convert.ToBoolean(obj);
                if (toParam.ContainsKey("insertarcomen")) toParam.TryGetValue("insertarcomen", out obj);
                else obj = false; _InsertarComentario = Convert.ToBoolean(obj);
                // Currency, exchange rate and the update flag are read together only when "divisa"
                // is given. A missing "cambio" then converts to 0 and a missing flag to false.
                // Without "divisa" the global currency is used with rate 1 and updating on.
                if (toParam.ContainsKey("divisa"))
                {
                    toParam.TryGetValue("divisa", out obj); _Divisa = Convert.ToString(obj);
                    if (toParam.ContainsKey("divisa")) toParam.TryGetValue("cambio", out obj);
                    _Cambio = Convert.ToDecimal(obj);
                    toParam.TryGetValue("actualizarcambio", out obj); _ActualizarCambio = Convert.ToBoolean(obj);
                }
                else
                {
                    obj = EW_GLOBAL._Moneda._Codigo; _Divisa = Convert.ToString(obj);
                    _Cambio = 1.0M; _ActualizarCambio = true;
                }
                if (toParam.ContainsKey("traspasoportes")) toParam.TryGetValue("traspasoportes", out obj);
                else obj = false; _TraspasoPortes = Convert.ToBoolean(obj);
                // obj is cleared before looking up "portes". This stops a value left over from the
                // previous lookup from being cast to IPortes when the key is absent.
                _Portes = null; obj = null;
                if (toParam.ContainsKey("portes")) toParam.TryGetValue("portes", out obj);
                if (obj != null) _Portes = (interficies.IPortes)obj;
            }
        }
        /// <summary>
        /// The header contract for a sales document: commercial data, customer, currency, totals
        /// and audit fields, plus load, save, clone and customer-change operations.
        /// </summary>
        public interface IDocVentaCab
        {
            #region Propiedades
            DateTime _Fecha { get; set; }
            string _Almacen { get; set; }
            string _Vendedor { get; set; }
            string _Operario { get; set; }
            ewbase.Operario _oOperario { get; set; }
            string _FormaPago { get; set; }
            string _Divisa { get; set; }
            string _Tarifa { get; set; }
            bool _IvaInc { get; set; }
            decimal _Cambio { get; set; }
            bool _Comms { get; set; }
            int _Env_cli { get; set; }
            decimal _ImpDivisa { get; set; }
            decimal _Importe { get; set; }
            decimal _Litros { get; set; }
            decimal _Peso { get; set; }
            string _Obra { get; set; }
            string _Observacio { get; set; }
            string _Ruta { get; set; }
            string _CliFinal { get; set; }
            decimal _Stock_Coef { get; set; }
            string _Cliente { get; set; }
            bool _Impreso { get; set; }
            Cliente _oCliente { get; set; }
            ewDatosContado _DatosContado { get; set; }
            string _ClienteERP { get; set; }
            ewbase.Divisa _oDivisa { get; set; }
            ewbase.eTipoCambio _TipoCambio { get; set; }
            string _Mensaje_Info_Cambio { get; set; }
            string _Factura { get; set; }
            DateTime? _Exportar { get; set; }
            string _CPostal { get; set; }
            decimal _TotalImporteIva { get; set; }
            decimal _TotalUnidades { get; set; }
            string _Canal { get; set; }
            bool _TraspasadoEjercicio { get; }
            int _CalculoDivisaSegunBase { get; set; }
            decimal _TotalSuplidos { get; }
            #endregion

            #region Metodos
            /// <summary>
            /// _Load fills the header from a row the caller has already fetched. Customer changes
            /// and tariff loading can show messages depending on their flags.
            /// </summary>
            bool _Load(DataRow tdrCab);
            void _Save();
            bool _DescargarDatos();
            void _Clonar(Object toCabecera);
            bool _Cambiar_Caracteristicas_Cliente(Cliente toClienteNuevo, bool tlPresentarMensaje = true);
            int _Cargar_Tarifa_Documento(string tcTarifa = "", bool tlRecalcular = false, bool tlMessagebox = false);
            #endregion

            /// <summary>
            /// The identifier and creation time are read-only. Modification time and reference can
            /// be set.
            /// </summary>
            string _Guid_Id { get; }
            DateTime _Created { get; }
            DateTime _Modified { get; set; }
            string _Referencia { get; set; }
        }
        #endregion
    }
}
