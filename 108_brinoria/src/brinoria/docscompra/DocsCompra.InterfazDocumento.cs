/*
 * Handles the lifecycle of a generic purchase document: creating it, reloading it, unloading it
 * from memory, deleting it, setting its printed flag, updating observations, finding lines and
 * adding lines. _New sets _Numero, and _Condicion_Consulta builds _cCondicionConsulta from it; the
 * header writes and deletes use that condition as their WHERE clause. _Delete removes every line
 * and then calls _Borrar_Capsalera, which deletes the header row only when the document has no
 * lines and then unloads it through _DescargarDatos. _Refresh keeps the keys, unloads the document
 * and loads it again. The _lBorrandoDocumento flag decides whether the full delete or the header
 * delete fires the addon Before/After hooks, and _nLinMax holds the highest line number used when
 * numbering new lines.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.db;
using brinoria.functions;
using brinoria.articulo;
using brinoria.docsven;
using System.Windows.Forms;
using System.ComponentModel;
namespace brinoria.docscompra
{
    public partial class DocsCompra
    {
        #region Clase ewDocCompra
        /// <summary>
        /// Classe genèrica per les clases concretes de documents de compra
        /// </summary>
        public partial class ewDocCompra<_TipoDocCompraCab, _TipoDocCompraLin, _TipoDocCompraPie> : IDocCompra<_TipoDocCompraCab, _TipoDocCompraLin, _TipoDocCompraPie>,
            IDocumentoTipado, IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider, ISageReportsEditDataProvider,
            IDocumentoImprimibleVFP, IDisposable, IDivisaOperableTipoCambio, IDivisaOperable, IProgresoObservable<ProgresoProceso>,
            INotifyPropertyChanged, IGestionDocumental, IMarcaImpreso, IAddons, IGetPropiedades
            where _TipoDocCompraCab : IDocCompraCab
            where _TipoDocCompraLin : IDocCompraLin
            where _TipoDocCompraPie : IDocCompraPie
        {
            /// <summary>
            /// Sets the printed flag on the in-memory header and on the header row in the GESTION
            /// table, then calls _Printed or _UnPrinted on each addon in the After phase. The
            /// return value is only the result of the SQL update; addon failures are shown through
            /// _Addons_Messagebox and do not change it.
            /// </summary>
            protected virtual bool _SetValuePrinted(bool tlValue)
            {
                bool llRetorno = true;
                _ExtensionDocCompraDocumento oExtensionDocCompra;

                // The header is updated before the SQL write, so it keeps the new value even if
                // the update fails.
                _Cabecera._Impreso = tlValue;
                // The key includes the supplier as well as the company and number, so rows from
                // other suppliers with the same company and number are not touched. MODIFIED is
                // stamped with the local current time.
                llRetorno = DB.SQLExec("UPDATE " + DB.SQLDatabase("GESTION", this._cTablaCab) +
                                       " SET IMPRESO = " + DB.SQLString(tlValue) +
                                       ", MODIFIED = " + DB.SQLString(DateTime.Now) +
                                       " WHERE EMPRESA = " + DB.SQLString(this._Empresa) +
                                       " AND NUMERO = " + DB.SQLString(this._Numero) +
                                       " AND PROVEEDOR = " + DB.SQLString(this._Cabecera._Proveedor) + "  ");

                if (this._Addons.Count > 0)
                {
                    oExtensionDocCompra = null;
                    foreach (KeyValuePair<string, object> addon in this._Addons)
                    {
                        try
                        {
                            // The cast throws for an addon value of another type. The catch below
                            // reports that error for that addon key, and the loop moves on to the
                            // next addon.
                            oExtensionDocCompra = (_ExtensionDocCompraDocumento)addon.Value;
                            // The phase is After because the database row has already been
                            // written.
                            oExtensionDocCompra._eBeforeAfter = TipoExecute.After;
                            if (tlValue)
                            {
                                oExtensionDocCompra._Printed();
                            }
                            else
                            {
                                oExtensionDocCompra._UnPrinted();
                            }
                        }
                        catch (Exception loEx)
                        {
                            // The message names the addon key and the hook that failed, chosen
                            // from tlValue.
                            _Addons_Messagebox(addon.Key, (tlValue) ? "_Printed" : "_UnPrinted", loEx.Message);
                        }
                    }
                }

                return llRetorno;
            }


            /// <summary>
            /// Actualiza OBSERVACIONES en tablas SQL sin pasar por _Save()
            /// </summary>
            /// <param name="tcObservaciones">Observaciones</param>
            public virtual void _UpdateObservaciones(string tcObservaciones)
            {
                // Writes only the observation column. The in-memory header is not changed and
                // _Save is not called. This relies on _cCondicionConsulta already targeting the
                // loaded document.
                DB.SQLExec("update " + DB.SQLDatabase("GESTION", this._cTablaCab) +
                                    " set observacio=" + DB.SQLString(tcObservaciones) +
                                    " where " + this._cCondicionConsulta);
            }

            /// <summary>
            /// Actualiza OBSERVACIONES en tablas SQL sin pasar por _Save()
            /// [EN CONSTRUCCIÓN]
            /// </summary>
            /// <param name="toDicObservaciones">Diccionario de observaciones "observacio1..5"</param>
            public virtual void _UpdateObservaciones(Dictionary<string, string> toDicObservaciones)
            {
            }
            /// <summary>
            /// Recarga los datos del documento actual
            /// </summary>
            /// <param name="tlSave">Guarda los cambios en disco antes de refrescar datos</param>
            public virtual void _Refresh(bool tlSave = false)
            {
                // For purchase delivery notes a blank supplier blocks the reload, because the
                // supplier is passed to _Load. Other document types skip this check.
                bool llCheckProveedor = _TipoDocumento == eTipoDocumento.AlbaranCompra ? !string.IsNullOrWhiteSpace(_Cabecera._Proveedor) : true;

                // Without a company and a number there is nothing to reload, so the call does
                // nothing.
                if ((!string.IsNullOrWhiteSpace(this._Empresa)) && (!string.IsNullOrWhiteSpace(this._Numero)) && llCheckProveedor)
                {

                    if (tlSave)
                    {
                        this._Save();
                    }
                    // The keys are copied first because _DescargarDatos blanks _Numero and unloads
                    // the header, so reading them after that call would give empty values.
                    var tcEmpresa = _Empresa;
                    var tcNumero = _Numero;
                    var tcProveedor = _Cabecera._Proveedor;
                    this._DescargarDatos();
                    // The document is loaded again from storage with the saved company, number and
                    // supplier.
                    this._Load(tcEmpresa, tcNumero, tcProveedor);
                }
            }
            /// <summary>
            /// Descarga los datos del documento de la memoria
            /// </summary>

            public virtual void _DescargarDatos()
            {
                //desbloqueamos si hubiera el documento actual
                if (!string.IsNullOrWhiteSpace(_Numero))
                {
                    // If a property snapshot was taken at load time and no log entry exists yet,
                    // the change between that snapshot and the current properties is logged.
                    // Setting _lLog keeps this to once per loaded document.
                    if (this._dicGetPropiedadesInicio != null && !this._lLog.HasValue)
                    {
                        this._lLog = FUNCTIONS._LogController()?._Log(this, this._dicGetPropiedadesInicio, string.IsNullOrWhiteSpace(this._Numero) ? null : this._GetPropiedades()); 
                    }

                    // The flag stays true for the whole unload, including the form refresh and the
                    // event below, and is reset at the end.
                    _DescarregantDocument = true;

                    if (!_EnUso)
                    {
                        this._Bloquear_Documento(false);
                    }

                    // The in-use helper object is unloaded along with the document.
                    this._loEnUso._DescargarDatos();
                    this._cAsi = string.Empty;

                    //variables generales
                    this._Numero = "";
                    // Resetting the highest line number means the next added line on a fresh
                    // document is numbered 1.
                    this._nLinMax = 0;
                    this._Mensaje_Error = "";

                    // The evaluation lock and the previous-year flag are reset, so they do not
                    // carry over to the next document loaded.
                    _llEvaluacionBloqueada = false;
                    _llDocumentoEjercicioAnterior = false;
                    this._cEjercicioDB = string.Empty;
                    // These dictionaries are cleared and set to null so that the next load starts
                    // without them.
                    if (this._dicAsiEscandalloClonar != null)
                    {
                        this._dicAsiEscandalloClonar.Clear();
                        this._dicAsiEscandalloClonar = null;
                    }

                    if (this._dicGetPropiedadesInicio != null)
                    {
                        this._dicGetPropiedadesInicio.Clear();
                        this._dicGetPropiedadesInicio = null;
                    }
                    // Clearing _lLog lets the next loaded document be logged once again.
                    this._lLog = default;

                    _oProveedor = null;
                    //descargar cabecera
                    _Cabecera._DescargarDatos();

                    //set condición acceso a datos
                    _Condicion_Consulta();

                    //Limpiamos las líneas
                    _Lineas.Clear();


                    //Limpiamos el Pie
                    this._Pie._DescargarDatos();

                    // The document retention types, additional fields and marks are dropped.
                    // Additional fields and marks are set to null.
                    _TipoRetencionDocumento.Clear();
                    _oListCamposAdicionales = null;

                    _oMarcas = null;
                    // The form refresh and the _DescargarDatos event both run while
                    // _DescarregantDocument is still true.
                    this._Refrescar_Form();

                    this._Dispara_Event_Metode(MetodoFinalizado._DescargarDatos);
                    _DescarregantDocument = false;
                }
            }
            /// <summary>
            /// Borra el documento con todas sus líneas
            /// </summary>
            /// <returns></returns>
            public virtual bool _Delete()
            {
                // The result stays false unless every line is deleted or the document has no
                // lines.
                bool llRetorno = false;

                // While this flag is set, _Borrar_Capsalera skips its own addon Before/After
                // calls, since this method makes them, and writes the deletion log instead.
                _lBorrandoDocumento = true;

                if (this.SoloLecturaSinOpcionDeBorrado())
                {
                    return false;
                }


                //comprobación borrado de la serie
                string lcRespuesta = "";
                // A failed series check cancels the delete. The message it returns is not used
                // here.
                if (!this._Comprobaciones_Borrado_Series(ref lcRespuesta))
                {
                    return false;
                }

                // An addon can veto the delete in the Before phase.
                if (!this._Addons_Delete(TipoExecute.Before))
                {
                    return false;
                }

                //borramos las líneas
                if (this._Lineas.Count != 0)
                {
                    // Index 0 is always deleted. The loop ends only when _Lineas is empty or a
                    // delete fails, so each successful line delete must remove that line from the
                    // list.
                    while (this._Lineas.Count > 0)
                    {
                        llRetorno = this._Lineas[0]._Delete(false, false, false);
                        if (!llRetorno)
                        {
                            break;
                        }
                    }
                }
                else
                {
                    llRetorno = true;
                }
                // The After hook fires even when a line could not be deleted.
                _Addons_Delete(TipoExecute.After);
                // Because of short-circuiting, the header is attempted only if all lines were
                // deleted. _Borrar_Capsalera also unloads the document by default.
                llRetorno = llRetorno && _Borrar_Capsalera();
                _lBorrandoDocumento = false;
                return llRetorno;
            }


            /// <summary>
            /// Creates a new document: checks evaluation and read-only mode, asks addons, picks the
            /// number, sets header defaults, writes the header, locks the document and fires the
            /// events. Returns false on any refusal; a refusal after the company is assigned leaves
            /// _Empresa set to tcEmpresa.
            /// </summary>
            public virtual bool _New(string tcEmpresa, string tcNumero = "", string tcProveedor = "")
            {
                string lcNumero = string.Empty;
 
                if (_Es_Version_Evaluacion())
                {
                    _Mensaje_Error = FUNCTIONS._Mensaje_Evaluacion;
                    return false;
                }
                if (this._Solo_Lectura)
                {
                    return false;
                }

                // An addon can refuse the creation before anything is assigned.
                if (!_Addons_New(TipoExecute.Before, tcEmpresa, tcNumero, tcProveedor))
                {
                    return false;
                }

                this._Empresa = tcEmpresa;

                // A number that is blank after trimming, such as "  ", falls through to automatic
                // numbering. An explicit number is rejected if it already exists for this company
                // and supplier.
                if (!string.IsNullOrEmpty(tcNumero.Trim()))
                {
                    if (this._Comprovar_Existeix_Numero(this._Empresa, tcNumero, tcProveedor))
                    {
                        return false;
                    }
                    lcNumero = tcNumero;
                }
                else
                {
                    // The next number comes from _Suma_Numero for the supplier. An empty result
                    // makes the method return false below.
                    lcNumero = this._Suma_Numero(tcProveedor);
                }

                if (string.IsNullOrEmpty(lcNumero.Trim()))
                {
                    return false;
                }

                this._Numero = lcNumero;

                // The order matters: the date and header defaults are set first, then
                // _Condicion_Consulta builds the WHERE clause from the newly set _Numero, and only
                // then is the header written.
                FechaDocumentoNuevo();                
                _Cargar_Valores_Por_Defecto_Cabecera(true, tcProveedor);
                _Condicion_Consulta();
                _Save_Capsalera(false);

                //Lo ponemos en uso porque el documento lo acabamos de crear
                if (!_EnUso)
                {
                    // A newly created document is locked straight away.
                    this._Bloquear_Documento(true);
                }

                ///////////////////////////////////////////////
                /// Configuraciones
                ///////////////////////////////////////////////

                if (!string.IsNullOrWhiteSpace(_oNavegacion._Clave))
                {
                    // Navigation settings are loaded only when a navigation key is configured.
                    _Navegacion_Configuracion_Load(_Numero);
                }


                _Dispara_Event_Metode(MetodoFinalizado._New);
                // The After hook gets the final number and the header supplier, which can differ
                // from the arguments, for example when tcNumero was blank and a number was
                // generated.
                _Addons_New(TipoExecute.After, _Empresa, _Numero, _Cabecera._Proveedor);
                return true;
            }


            #region Interface IDocumento
            /// <summary>
            /// Indica si se contempla la gestión de series en este documento
            /// </summary>
            /// <returns></returns>
            public virtual bool _Contiene_Series()
            {
                // The default has no series handling; derived document types can override it.
                return false;
            }

            /// <summary>
            /// Indica si se contempla la gestión de lotes
            /// </summary>
            /// <returns></returns>
            public virtual bool _Contiene_Lotes()
            {
                // The default has no lot handling; derived document types can override it.
                return false;
            }

            /// <summary>
            /// Realiza ciertas comprobaciones antes del borrado de la serie
            /// </summary>
            /// <param name="tcMensaje"></param>
            /// <returns></returns>
            public virtual bool _Comprobaciones_Borrado_Series(ref string tcMensaje)
            {
                // The default lets every series deletion go ahead.
                return true;
            }

            /// <summary>
            /// Comprueba si el documento traspasado de ejercicio
            /// </summary>
            /// <returns></returns>
            protected internal virtual bool _Comprobaciones_Antes_Delete_Documento_Traspasado_Ejercicio()
            {
                // Note the meaning: true means the document is year-transferred and must not be
                // deleted, after the user has been warned. False means there is no such block, and
                // this includes a null header.
                if (_Cabecera != null)
                {
                    if (_Cabecera._TraspasadoEjercicio)
                    {
                        //Cambiamos este mensaje por el que ha podido no actualizar el documento ya que esta traspasado
                        string lcMensaje = "El documento está traspasado de ejercicio. " + Environment.NewLine +
                                            "No se puede borrar.";

                        this._MessageBox(lcMensaje, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        return true;
                    }
                }
                return false;
            }

            #endregion

            /// <summary>
            /// Devuelve la línea del documento, con el número de la línea tnLinea
            /// </summary>
            /// <param name="tnLinea">Número de línea</param>
            public _TipoDocCompraLin _FindLinea(int tnLinea)
            {
                // Searches a copy of _Lineas and returns the first line whose _Linea matches, or
                // the default value when none matches.
                _TipoDocCompraLin loLinea = (_TipoDocCompraLin)Activator.CreateInstance(typeof(_TipoDocCompraLin), this);
                loLinea = this._Lineas.ToList().Find(lnLinea => lnLinea._Linea == tnLinea);
                return loLinea;
            }
            /// <summary>
            /// Devuelve la línea del documento, con el número de escandallo
            /// </summary>
            /// <param name="tcEscandal">Escandallo</param>
            public _TipoDocCompraLin _FindEscandal(string tcEscandal)
            {
                // Both escandallo codes are trimmed before comparing, so "E1 " matches " E1". The
                // first matching line is returned, or the default value.
                _TipoDocCompraLin loLinea = (_TipoDocCompraLin)Activator.CreateInstance(typeof(_TipoDocCompraLin), this);
                loLinea = this._Lineas.ToList().Find(lnLinea => lnLinea._Escandal.Trim() == tcEscandal.Trim());
                return loLinea;
            }

            /// <summary>
            /// Deletes the header row only when the document has no lines. On success it adjusts
            /// the numbering, deletes the additional fields, clears the previous-year marking and
            /// unloads the document unless tlDescargarDatos is false.
            /// </summary>
            public virtual bool _Borrar_Capsalera(bool tlDescargarDatos = true)
            {
                bool llRetorno = false;

                // An empty condition means no document is loaded, so nothing is deleted.
                if (string.IsNullOrWhiteSpace(this._cCondicionConsulta))
                {
                    return false;
                }
                if (SoloLecturaSinOpcionDeBorrado())
                {
                    return false;
                }

                // When called on its own, the method fires the addon hooks itself. Inside _Delete
                // they have already been fired. The Before result is not checked here.
                if (!this._lBorrandoDocumento)
                {
                    _Addons_Delete(TipoExecute.Before);
                }

                //borramos solamente si el documento está vacío

                if (_Documento_Vacio())
                {
                    // The row is deleted only if the document is empty. With lines still present
                    // the result is false and nothing is written.
                    llRetorno = DB.SQLExec(" delete from " + DB.SQLDatabase("GESTION", this._cTablaCab) +
                                            " where " + this._cCondicionConsulta);
                    if (llRetorno)
                    {
                        // _Resta_Numero runs only after the delete statement succeeded.
                        _Resta_Numero();
                    }
                }
                else
                {
                    llRetorno = false;
                }

                if (llRetorno)
                {
                    // The follow-up steps short-circuit, so after the first failure the remaining
                    // steps are skipped and the method returns false.
                    this._Borrar_Capsalera_Despres();

                    llRetorno = llRetorno && _ListCamposAdicionales._Delete();
                    llRetorno = llRetorno && _DesmarcarDocEjercicioAnterior();
                    if (!this._lBorrandoDocumento)
                    {
                        _Addons_Delete(TipoExecute.After);
                    }
                    if (_lBorrandoDocumento)
                    {
                        // During a full delete, the change is logged against the load-time
                        // snapshot with no current properties, which records that the document was
                        // removed.
                        this._lLog = FUNCTIONS._LogController()?._Log(this, _dicGetPropiedadesInicio, null);
                    }


                }

                // Callers that pass false keep the document data in memory after a successful
                // delete.
                if (llRetorno && tlDescargarDatos)
                {
                    this._DescargarDatos();
                }
                return llRetorno;
            }

            /// <summary>
            /// Realiza operaciones especiales al borrado de cabecera
            /// </summary>
            /// <returns></returns>
            public virtual bool _Borrar_Capsalera_Despres()
            {
                return true;
            }

            /// <summary>
            /// Añade una línea de factura de compra a una factura de compra
            /// </summary>
            /// <returns></returns>
            public _TipoDocCompraLin _AddLinea(int tnInsertLinea = -1)
            {
                // An empty article that uses the document's stock setting gives a blank line.
                Articulo loArticulo = new Articulo();
                loArticulo._Stock = _StockArt;
                return _AddLinea(loArticulo, tnInsertLinea);
            }

            /// <summary>
            /// Añade una línea de factura de compra a una factura de compra
            /// </summary>
            /// <param name="toArticulo">Introducimos un artículo para ponerlo en la línea</param>
            /// <returns></returns>
            public virtual _TipoDocCompraLin _AddLinea(Articulo toArticulo, int tnInsertLinea = -1, decimal tnUnidades = 0,decimal tnPrecio = 0, decimal tnPeso = 0)
            {
                _TipoDocCompraLin loDocLinea;
                decimal lnUnidades = 0;
                bool llBorrarUltimaLinea = false;

                // When no quantity is given, the default is 1. With box handling on and an article
                // whose unicaja field is non-zero, for example 12, the default is 0 instead.
                if (tnUnidades == 0)
                {
                    if (_llCajas && toArticulo != null && !string.IsNullOrWhiteSpace(toArticulo._Codigo) && Convert.ToDecimal(toArticulo._Campo("unicaja")) != 0)
                    {
                        lnUnidades = 0;
                    }
                    else
                    {
                        lnUnidades = 1;
                    }
                }
                else
                {
                    lnUnidades = tnUnidades;
                }

	///////////////////////////////////////////////////
	// BORRADO ULTIMA LINEA SI TRAE ARTICULO
	///Tenemos que hacer esto por que dofactu3 nos trae un artículo para que de nuevo no lo tenga que poner operario
	////////////////////////////////////////////////////
	

	        if (tnInsertLinea == -1)
	        {
		
		        // When appending, a trailing line with no article, no description and no VAT type
		        // is deleted first and _nLinMax is recalculated. This keeps a blank line from
		        // being left before the new one.
		        int lnUltimaLinea = this._Lineas.Count -1;
		
		        if (lnUltimaLinea >= 0)
		        {
		    	    if (string.IsNullOrWhiteSpace(this._Lineas[lnUltimaLinea]._Articulo))
		    	    {
		    		    if (string.IsNullOrWhiteSpace(this._Lineas[lnUltimaLinea]._Definicion))
		    		    {
		    		        if (string.IsNullOrWhiteSpace(this._Lineas[lnUltimaLinea]._TipoIva))
		    		        {
		    			        this._Lineas[lnUltimaLinea]._Delete(false, false, false);
		    			        this._nLinMax = this._Maximo_Numero_Linea(true);
		    		        }
		    	        }
		            }
		        }
		
		        this._nLinMax = this._nLinMax + 1;
		        tnInsertLinea = this._nLinMax;
	        }


            ///////////////////////////////////
            // PROCEDEMOS AÑADIR LA LINEA AL DOCUMENTO
            //////////////////////////////////
            loDocLinea = (_TipoDocCompraLin)Activator.CreateInstance(typeof(_TipoDocCompraLin), this, toArticulo, Convert.ToDecimal(lnUnidades), 0m ,tnInsertLinea);

            #region Control Borrado IncrLinea
            // When the line constructor flags internal delete control, only
            // Ultimo_Cliente_Documento runs. The line is not added to _Lineas, totals are not
            // recalculated and no addon hook fires.
            if (loDocLinea._ControlBorradoInterno)
            {
                this.Ultimo_Cliente_Documento(loDocLinea);
                return loDocLinea;
            }
            #endregion



            _TipoDocCompraLin loLineaDoc;

            #region Modificamos el precio y el peso

            ///////////////////////////////
            // Cambiar el precio y el peso con los parámetros 
            //////////////////////////////
            if ((tnPeso != 0) || (tnPrecio != 0))
            {
                // Zero means "keep what the constructor set". A non-zero price goes to
                // _PrecioDivisa on multi-currency documents and to _Precio otherwise.
                if (tnPrecio != 0)
                {
                    if (!_Multidivisa)
                    {
                        loDocLinea._Precio = tnPrecio;
                    }
                    else
                    {
                        loDocLinea._PrecioDivisa = tnPrecio;
                    }
                }
                if (tnPeso != 0)
                {
                    loDocLinea._Peso = tnPeso;
                }
            }
            #endregion

            #region Comprobamos si hay escandallo y lo añadimos
            bool llInsertadoCorrectamente = false;
            // This branch handles an escandallo line on a non-empty document when _nLinMax matches
            // what _Maximo_Numero_Linea(false) reports. It inserts the line at that position and
            // totals and refreshes here, without firing the _AddLinea method event.
            if (!_Documento_Vacio() && !string.IsNullOrWhiteSpace(loDocLinea._Escandal) && (this._nLinMax == _Maximo_Numero_Linea(false)))
            {
                _TipoDocCompraLin lnCopmrobarEscandal = this._FindLinea(tnInsertLinea);
                if (lnCopmrobarEscandal != null && !string.IsNullOrWhiteSpace(lnCopmrobarEscandal._Escandal) || !string.IsNullOrWhiteSpace(loDocLinea._Escandal))
                {
                    llInsertadoCorrectamente = true;
                }
                else
                {
                    llInsertadoCorrectamente = false;
                }
                this._Insertar_Linea_Posicion(tnInsertLinea, loDocLinea, llInsertadoCorrectamente, false);
                loLineaDoc = loDocLinea;
                this._Totalizar();
                this._Refrescar_Form();
            }
            else
            {
                // The other overload already totals, refreshes, fires the event and calls the
                // After hook. The flag set next stops the After hook from running a second time
                // below.
                loLineaDoc = _AddLinea(loDocLinea, tnInsertLinea);
                llBorrarUltimaLinea = true;
            }
            if (!llBorrarUltimaLinea)
            {
                _Addons_AddLinea(TipoExecute.After, loLineaDoc);
            }
            #endregion


            return loLineaDoc;
            }


            /// <summary>
            /// Añggade una línea de factura de compra a una factura de compra
            /// </summary>
            /// <returns></returns>
            public virtual _TipoDocCompraLin _AddLinea(_TipoDocCompraLin toDocLinea, int tnInserLinea = -1)
            {
            // On read-only documents the line is returned without being added, except for
            // self-billed purchase invoices.
            if (_Solo_Lectura && !EsFacturaCompraAutoFactura())
            {
                return toDocLinea;
            }
            /////////////////////////////////////
            /// Si nos viene una linea en concreto se introducen
            /////////////////////////////////////
            if (tnInserLinea == -1 || ((tnInserLinea != -1) && (tnInserLinea == this._nLinMax)))
            {
                //////////////////////////////////////////
                // Si la última linea está en blanco la sustituimos, pero antes le asignamos el número de linea que tenía.
                /////////////////////////////////////////

                bool llSustituidaLineaEnBlanco = false;

                #region Sustituimos la línea en blanco
                int lnUltimaLinea = this._Lineas.Count - 1;

                if (lnUltimaLinea >= 0)
                {
                    if (string.IsNullOrWhiteSpace(this._Lineas[lnUltimaLinea]._Articulo))
                    {
                        if (string.IsNullOrWhiteSpace(this._Lineas[lnUltimaLinea]._Definicion))
                        {
                            if (string.IsNullOrWhiteSpace(this._Lineas[lnUltimaLinea]._TipoIva))
                            {
                                toDocLinea._Linea = this._Lineas[lnUltimaLinea]._Linea;

                                this._Lineas[lnUltimaLinea] = toDocLinea;
                                llSustituidaLineaEnBlanco = true;
                            }
                        }
                    }
                }
                #endregion
                #region Insertamos linea

                if (!llSustituidaLineaEnBlanco)
                {
                    // Without a position the line takes the next number. Otherwise it uses the
                    // given number, which here equals _nLinMax.
                    if (tnInserLinea == -1)
                    {
                        this._nLinMax = this._nLinMax + 1;
                        toDocLinea._Linea = this._nLinMax;
                    }
                    else
                    {
                        toDocLinea._Linea = tnInserLinea;
                    }

                    this._Lineas.Add(toDocLinea);
                }


                #endregion
            }
            else
            {
                // Inserting at a middle position is handled by _Insertar_Linea_Posicion.
                this._Insertar_Linea_Posicion(tnInserLinea, toDocLinea);
            }
        #region Totalizamos el documento
            // Totals are recalculated before the form refresh so the form shows the new amounts.
            // The event, the last-customer update and the addon After hook run only after the line
            // is in place.
            this._Totalizar();
            this._Refrescar_Form();
            this._Dispara_Event_Metode(MetodoFinalizado._AddLinea);
            this.Ultimo_Cliente_Documento(toDocLinea);
            _Addons_AddLinea(TipoExecute.After, toDocLinea);

            
            #endregion

            return toDocLinea;
            }
        }
        #endregion
    }
}
