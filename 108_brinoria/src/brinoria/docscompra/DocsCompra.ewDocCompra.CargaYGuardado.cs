/*
 * Loads a purchase document (header, lines and footer) from the database, inserts new lines,
 * releases the edit lock, and saves the document or deletes its header. _Load runs add-on hooks
 * before and after the query. The query joins header and detail rows from either the "GESTION"
 * database or a previous-year one, then fills _Cabecera, _Lineas and _Pie and locks the document
 * if it is not already in use. _InsertLinea places a new line at the position returned by
 * _Buscar_Indice_DocCompraLin. _Save goes through _SaveDocumento, which skips documents that
 * cannot be edited and deletes the header when the document is empty.
 */
using System.Windows.Forms;
using System;
using System.Linq;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using System.Windows.Forms.VisualStyles;
using brinoria.articulo;
using brinoria.db;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.functions;
using brinoria.interficies;
using velnetor;

namespace brinoria.docscompra
{
    public partial class DocsCompra
    {
        public partial class ewDocCompra<_TipoDocCompraCab, _TipoDocCompraLin, _TipoDocCompraPie> : IDocCompra<_TipoDocCompraCab, _TipoDocCompraLin, _TipoDocCompraPie>, IDocumentoTipado, IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider, ISageReportsEditDataProvider, IDocumentoImprimibleVFP, IDisposable, IDivisaOperableTipoCambio, IDivisaOperable, IProgresoObservable<ProgresoProceso>, INotifyPropertyChanged, IGestionDocumental, IMarcaImpreso, IAddons, IGetPropiedades where _TipoDocCompraCab : IDocCompraCab where _TipoDocCompraLin : IDocCompraLin where _TipoDocCompraPie : IDocCompraPie
        {
            #region Funciones
            /// <summary>
            /// Builds the line around a new Articulo that shares _StockArt and gets two zero
            /// amounts. The line goes into _Lineas at the index that _Buscar_Indice_DocCompraLin
            /// returns for tnInserLinea. Add-ons are notified only after the insert.
            /// </summary>
            public virtual _TipoDocCompraLin _InsertLinea(int tnInserLinea)
            //Afegeix una línea de document de compra, ordenada correctament per l'index 
            {
                int              lnIndex = 0;
                Articulo         oLineArticulo = new Articulo() ;
                oLineArticulo._Stock = _StockArt;
                _TipoDocCompraLin oLinea = (_TipoDocCompraLin)Activator.CreateInstance(typeof(_TipoDocCompraLin), this, oLineArticulo, Convert.ToDecimal(0), Convert.ToDecimal(0), tnInserLinea)  ;
                lnIndex          = _Buscar_Indice_DocCompraLin(tnInserLinea,true,false);
                oLinea._Linea = tnInserLinea;
                _Lineas.Insert(lnIndex, oLinea);
                _Addons_AddLinea(TipoExecute.After, oLinea);
                return oLinea;
            }
            public bool _Es_Version_Evaluacion()
            {
                // _Load stores this result in _llEvaluacionBloqueada before every load.
                return FUNCTIONS._Es_Version_Evaluacion(_cTablaCab, 50);
            }

            public virtual bool _Load()
            {
                // Reloads the current company, number and header supplier. It reads from
                // _cEjercicioDB only when the last load came from a previous year; otherwise it
                // reads from "GESTION". On failure it clears the in-memory data and sets the error
                // message.
                bool llRetorno = _Load(_Empresa, _Numero, _Cabecera._Proveedor, _llDocumentoEjercicioAnterior ? _cEjercicioDB : "GESTION");
                if (!llRetorno)
                {
                    _DescargarDatos();
                    _Mensaje_Error = "No existe el documento de compra.";
                }
                return llRetorno;
            }

            public virtual bool _Load(string tcEmpresa, string tcNumero, string tcProveedor = "", string tcEjercicio = "GESTION")
            {
                DataTable loTable = new DataTable();
                bool llRetorno = false;
                string lcSql = string.Empty, lcJoinCols = string.Empty;

                _llEvaluacionBloqueada = _Es_Version_Evaluacion();
                // A Before hook that returns false aborts the load before any query runs.
                if (!_Addons_Load(TipoExecute.Before, tcEmpresa, tcNumero, tcProveedor))
                {
                    return false;
                }

                // Every path from here on resets this flag further down, so it is true only while
                // the rows are being loaded.
                _lCarregantDocGuardat = true;                                      //Carrega document
                _Consulta_Load();
                string lcEjercicio = tcEjercicio;
                // A blank year, or one equal to _lcAny after trimming, becomes "GESTION". In that
                // case _llDocumentoEjercicioAnterior ends up false and _cEjercicioDB keeps its
                // previous value.
                if (String.IsNullOrWhiteSpace(lcEjercicio) || lcEjercicio.Trim() == _lcAny.Trim() ) lcEjercicio = "GESTION"; //Nomentres estigui buit o posi el _lcAny no hauriem de considerar el document anterior
                _llDocumentoEjercicioAnterior = lcEjercicio.Trim() == "GESTION" ? false : true;
                if (_llDocumentoEjercicioAnterior) _cEjercicioDB = lcEjercicio; //Agafa el ejercicio per la consulta
                // The client join is added only when _llLineasCliente is set, and it reads from
                // the same database as the rest of the query.
                if (_llLineasCliente)
                {
                    lcJoinCols = $@" Left Join { DB.SQLDatabase(lcEjercicio, "CLIENTES") } cli On d.cliente = cli.codigo ";
                }
                // Without a supplier, the rows match on company and number only. With a supplier,
                // the supplier must also match in both the detail join and the filter. The number
                // is formatted by DB.SQLString with length 10 and a space fill.
                if (string.IsNullOrWhiteSpace(tcProveedor))
                {
                    lcSql = $@"{_cSql} 
                            From { DB.SQLDatabase(lcEjercicio, _cTablaCab) } c 
                            Inner Join { DB.SQLDatabase(lcEjercicio, _cTablaDatos) } d On d.empresa = c.empresa and d.numero = c.numero 
                            {lcJoinCols}
                            Where c.empresa = { DB.SQLString(tcEmpresa) } and 
                                  c.numero = { DB.SQLString(tcNumero, 10, ' ', true) } 
                            Order by c.empresa,c.numero,d.linia ";
                }
                else
                {
                    lcSql = $@"{_cSql} 
                            From { DB.SQLDatabase(lcEjercicio, _cTablaCab) } c 
                            Inner Join { DB.SQLDatabase(lcEjercicio, _cTablaDatos) } d On d.empresa = c.empresa and d.numero = c.numero and d.proveedor = c.proveedor
                            {lcJoinCols}
                            Where c.empresa = { DB.SQLString(tcEmpresa) } and 
                                  c.numero = { DB.SQLString(tcNumero, 10, ' ', true) } and 
                                  c.proveedor = { DB.SQLString(tcProveedor) } 
                            Order by c.empresa,c.numero,d.linia ";
                }
                // Each row pairs the header with one detail line, ordered by linia. The header and
                // footer are therefore read from row 0, and each row becomes one line.
                if (DB.SQLExec(lcSql, ref loTable))
                {
                    int numRows = loTable.Rows.Count;
                    if (numRows > 0)
                    {
                        _Empresa = tcEmpresa; ;
                        _Numero = tcNumero;
                        _Cabecera._Load(loTable.Rows[0]);
                        _Condicion_Consulta();

                        if (!_EnUso)
                        {
                            _Bloquear_Documento(true);
                        }
                        for (int i = 0; i < numRows; i++)
                        {
                            // Lines are appended in query order without going through
                            // _InsertLinea, so no per-line add-on hook fires here.
                            _TipoDocCompraLin loCarregarLin = (_TipoDocCompraLin)Activator.CreateInstance(typeof(_TipoDocCompraLin),this);
                            loCarregarLin._Load(loTable.Rows[i]);
                       
                            _Lineas.Add(loCarregarLin);
                        }

                        _Pie._Load(loTable.Rows[0]);
                        DataRow[] loRows = loTable.Select("", "linia DESC");
                        if (loRows.Count() != 0) _nLinMax = Convert.ToInt32(loRows[0]["linia"]);
                        // The derived-class hook runs after the lines and footer are loaded but
                        // before the footer total is recalculated.
                        _Otros_Procesos_Load_Clases_Derivadas(tcEmpresa, tcNumero, tcProveedor);
                        _oPie._Calcular_Total();
                        loRows = null;
                        llRetorno = true;
                    }
                    else
                    {
                        llRetorno = false;
                    }
                    // The navigation configuration is reloaded whenever the query succeeds and a
                    // key exists, even if no rows were found.
                    if (!string.IsNullOrWhiteSpace(_oNavegacion._Clave))
                    {
                        _Navegacion_Configuracion_Load(tcNumero);
                    }
                }
                else
                {
                    llRetorno = false;
                }
                // On a miss, _Empresa and _Numero still hold their earlier values, so the After
                // hook receives those rather than the requested ones.
                _Addons_Load(TipoExecute.After, _Empresa, _Numero, _Cabecera._Proveedor);
                if (llRetorno)
                {
                    _Refrescar_Form();
                }
            
                _lCarregantDocGuardat = false;
                FUNCTIONS._DisposeDatatable(ref loTable);
                _Dispara_Event_Metode(MetodoFinalizado._Load,null);
                // Records the property values as they stand right after a successful load.
                if (llRetorno) _dicGetPropiedadesInicio = _GetPropiedades();
                return llRetorno;
            }

            public virtual bool _Existe(string tcEmpresa, string tcNumero, string tcProveedor = "", string tcEjercicio = "GESTION")
            {
                return _Comprovar_Existeix_Numero(tcEmpresa, tcNumero, tcProveedor, tcEjercicio);
            }

            public virtual void _Otros_Procesos_Load_Clases_Derivadas(string tcEmpresa, string tcNumero, string tcProveedor)
            {
            }

            public bool _TraspasoEntreDocumentosEnUso()
            {
                return false;
            }

            public   void _Desbloquear_Documento()
            {
                bool llUnlock = false;
                switch(_LinkForm)
                {
                    case true:
                        // With a linked form, an in-use document is released only after the user
                        // answers Yes to the prompt, which defaults to No. Without a form, the
                        // document is always released.
                        if (_EnUso == false || _MessageBox(_MensajeEnUso, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No) == DialogResult.Yes)
                        {
                            llUnlock = true;
                        }
                        break;
                    default:
                       llUnlock = true; 
                       break;
                }
                if(llUnlock == true)
                {
                    _loEnUso._Desbloquear(true);
                    // The form is refreshed after unlocking only when one is linked.
                    if(_LinkForm) _Refrescar_Form();
                }
            }

            public virtual bool _Save()
            {
                // When EsFacturaCompraAutoFactura returns true, the save is forced past the
                // read-only check.
                return _SaveDocumento(EsFacturaCompraAutoFactura());
            }

            protected internal bool _SaveDocumento(Boolean tlForzar = false)
            {
                bool llRetorno = false;

                // Read-only documents, and form-linked documents that are not being edited, return
                // true without saving, so callers see success. No add-on hook runs for them.
                if(_Solo_Lectura && !tlForzar)
                {
                    return true;
                }
                if(_LinkForm && (_loEnUso == null || !_loEnUso._Editando))
                {
                    return true;
                }
                // A Before hook that returns false stops the save with a failure result.
                if (!_Addons_Save(TipoExecute.Before)) return false;

                // An empty document deletes its header through _Borrar_Capsalera(true) instead of
                // writing data.
                if (!_Documento_Vacio())
                {
                    llRetorno = _SaveData(tlForzar);
                }
                else
                {
                    llRetorno = _Borrar_Capsalera(true);

                }

                // The After hook runs whether the save or the delete succeeded, and its result is
                // ignored.
                _Addons_Save(TipoExecute.After);

                // The error message is cleared only on success, so a failure keeps whatever
                // message was set.
                if (llRetorno) _Mensaje_Error = "";

                return llRetorno;
            }

            #endregion
        }
    }
}
