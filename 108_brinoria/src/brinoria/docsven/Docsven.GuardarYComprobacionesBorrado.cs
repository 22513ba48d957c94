/*
 * Runs the lifecycle of a sales document held in memory: creating it with a new number, saving its
 * header and lines, reloading it, unloading its state, and abandoning it. It also holds the checks
 * that must pass before the whole document is deleted. _Save sends a non-empty document to
 * _SaveData, which first asks _DocumentoFacturado whether another screen has already invoiced it.
 * An empty document has its header removed instead. _Abandonar_Documento validates, saves and
 * checks the credit limit before handing over to _DescargarDatos, which clears every per-document
 * field. Add-on hooks run before and after most steps, and a "before" hook that fails can cancel
 * the step.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Microsoft.CSharp.RuntimeBinder;
using brinoria.articulo;
using brinoria.cliente;
using brinoria.contabilidad;
using brinoria.db;
using brinoria.docventatpv;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.functions;
using brinoria.interficies;
using brinoria.serie;
using System.Diagnostics.Tracing;
using System.Security.Policy;

namespace brinoria.docsven
{
    public partial class Docsven
    {
        /// <summary>
        /// Clase base para documentos de venta.
        /// </summary>
        public partial class obveVan<_TipoDocCab, _TipoDocLin, _TipoDocPie> : IDocVenta<_TipoDocCab, _TipoDocLin, _TipoDocPie>
            where _TipoDocCab : IDocVentaCab
            where _TipoDocLin : IDocVentaLin
            where _TipoDocPie : IDocVentaPie
        {
            #region Métodos de clase

            /// <summary>
            /// Actualiza los asientos de las entregas a cuenta al cambiar el cliente del documento.
            /// </summary>
            /// <param name="tdtEntregas"></param>
            /// <param name="tcClienteAnterior"></param>
            /// <param name="tcClienteNuevo"></param>
            /// <returns></returns>
            public bool _ActualizarAsientosEntregas(DataTable tdtEntregas, string tcClienteAnterior, string tcClienteNuevo)
            {
                // The result starts as true and no step below sets it to false, so the method
                // returns true once every row has been processed.
                bool llOk = true;
                int lnPosicion = 0;
                int lnLongitud = 0;
                string lcDefinicion = string.Empty;

                foreach (DataRow ldrEntrega in tdtEntregas.Rows)
                {
                    // A row whose "asi" value is blank has no journal entry to update and is
                    // skipped.
                    string lcAsiento = Convert.ToString(ldrEntrega["asi"]);
                    if (!string.IsNullOrWhiteSpace(lcAsiento))
                    {
                        Asientos loAsiento = new Asientos(lcAsiento, eTipoOrigenAsiento.Defecto);
                        // Only an entry that loaded with a positive number is edited and saved.
                        // Every entry that was looked up is still unloaded below.
                        if (loAsiento._Numero > 0)
                        {
                            foreach (AsientosLinea loLineaAsiento in loAsiento._Lineas)
                            {
                                // Sustituir el nombre del cliente que sigue al número de documento
                                lnPosicion = loLineaAsiento._Definicion.IndexOf(this._Numero.Trim());
                                if (lnPosicion != -1)
                                {
                                    lnPosicion += this._Numero.Trim().Length;
                                    // The search runs on the untrimmed description, but this
                                    // length comes from the trimmed one. Trailing spaces therefore
                                    // do not count as text after the number.
                                    lnLongitud = loLineaAsiento._Definicion.Trim().Length;
                                    if (lnPosicion + 1 < lnLongitud)
                                    {
                                        lcDefinicion = loLineaAsiento._Definicion.Substring(0, lnPosicion) + " " + this._Cabecera._oCliente._Nombre;
                                        loLineaAsiento._Definicion = lcDefinicion;
                                    }
                                }

                                // Accounts are compared after trimming both sides. The new client
                                // code is then stored exactly as it was passed in.
                                if (loLineaAsiento._Cuenta.Trim() == tcClienteAnterior.Trim())
                                {
                                    loLineaAsiento._Cuenta = tcClienteNuevo;
                                }
                            }
                            // Saves the whole entry once, after all its lines have been edited.
                            loAsiento._Save();
                        }
                        loAsiento._DescargarDatos();
                    }
                }

                return llOk;
            }

            /// <summary>
            /// Recalculates the amount of every line that has an article. Lines with a blank
            /// article, such as free-text lines, are left untouched.
            /// </summary>
            public virtual void _RecalcularImportePVerdeLineal()
            {
                foreach (_TipoDocLin loLinea in this._lisLineas)
                {
                    // recalcular linea
                    if (!string.IsNullOrWhiteSpace(loLinea._Articulo.Trim()))
                    {
                        loLinea._Recalcular_Importe(true, false);
                    }
                }
            }

            /// <summary>
            /// Recalcula precios en documento venta.
            /// </summary>
            /// <param name="toClienteNuevo"></param>
            public virtual void _Recalcular_Precios(Cliente toClienteNuevo)
            {
                // The flag stays raised only while the lines are recalculated, so
                // _Recalcular_Lineas can tell this bulk price update apart from an edit to a
                // single line. The client argument is not read in this body.
                this._lActualizarPreciosCabecera = true;
                // Actualizar líneas
                for (int i = 0; i < this._Lineas.Count; i++)
                {
                    this._Lineas[i]._Recalcular_Lineas(false);
                }
                this._lActualizarPreciosCabecera = false;
            }

            /// <summary>
            /// Handle para el metodo _Refresh
            /// </summary>
            /// <param name="tlSave"></param>
            [EditorBrowsable(EditorBrowsableState.Never)]
            public virtual void _Refresh(bool tlSave = false)
            {
                string lcEmpresa;
                string lcNumero;
                string lcLetra;

                // Nothing happens without both a company and a number, because the reload needs
                // them to find the document.
                if (string.IsNullOrWhiteSpace(this._Empresa) == false && string.IsNullOrWhiteSpace(this._Numero) == false)
                {
                    if (tlSave)
                    {
                        // If the save fails, the method stops here. Unsaved edits stay in memory
                        // instead of being thrown away by the reload.
                        if (!this._Save())
                        {
                            return;
                        }
                    }

                    // The key is copied into locals first because _DescargarDatos blanks _Numero.
                    // Without these copies, _Load would receive an empty number.
                    lcEmpresa = this._Empresa;
                    lcNumero = this._Numero;
                    lcLetra = this._Letra;

                    // A parked ticket is abandoned before the reload. The cast assumes a Ticket's
                    // header is always an obveVanCabTPV.
                    if (this._TipoDocumento == eTipoDocumento.Ticket && ((obveVanCabTPV)(object)this._Cabecera)._Aparcado)
                    {
                        this._Abandonar_Documento();
                    }

                    this._DescargarDatos();
                    this._Load(lcEmpresa, lcNumero, lcLetra);
                }
            }

            /// <summary>
            /// Handle para el método _DescargarDatos.
            /// </summary>
            [EditorBrowsable(EditorBrowsableState.Never)]
            public virtual void _DescargarDatos()
            {
                // A blank number means nothing is loaded. This makes a second call, for example
                // from _Refresh after _Abandonar_Documento, do nothing.
                if (string.IsNullOrWhiteSpace(this._Numero))
                {
                    return;
                }

                // Se ha dado permiso para realizar el log del documento
                if (this._dicGetPropiedadesInicio != null && !this._lLog.HasValue)
                {
                    // The log is written at most once per load. Once _lLog holds a value, this
                    // step is skipped, and it is reset to null further down for the next document.
                    this._lLog = FUNCTIONS._LogController()?._Log(this, this._dicGetPropiedadesInicio, string.IsNullOrWhiteSpace(this._Numero) ? null : _GetPropiedades());
                }

                // Other code can read this flag to tell that the document is being unloaded rather
                // than edited. It is cleared at the end of this method.
                this._DescarregantDocument = true;
                // The lock is released only when the document is not flagged as in use by someone
                // else, which means this instance is the one holding it.
                if (!this._EnUso)
                {
                    this._Bloquear_Documento(false);
                }
                this._loEnUso._DescargarDatos();
                // A TPV document that is not a ticket also holds a second in-use record for its
                // invoice, which has to be released as well.
                if ((this is obveVanTPV) && this._TipoDocumento != eTipoDocumento.Ticket)
                {
                    this._loEnUsoFactura._DescargarDatos();
                }

                this._TipoSoloLectura = eTipoSoloLectura.Modificable;

                this._dRevisarDocumentoFacturado = null;
                this._cAsi = string.Empty;
                // Clearing _Numero here is what makes later calls return early at the top of this
                // method.
                this._Numero = "";
                this._nLinMax = 0;
                this._lModificado = false;
                this._Mensaje_Error = "";
                this._dtLoadDocumento = null;
                this._dtLoadGiros = null;
                this._dtLoadPortes = null;
                this._oDatosFraElectronicaDoc = null;
                this._dicAsiEscandalloClonar?.Clear();
                this._dicAsiEscandalloClonar = null;
                this._dicGetPropiedadesInicio?.Clear();
                this._dicGetPropiedadesInicio = null;
                this._llEvaluacionBloqueada = false;
                this._lPreguntarPorMaximoImporte = true;
                this._llDocumentoEjercicioAnterior = false;
                this._cEjercicioDB = string.Empty;
                this._lContabilizarFactura = null;
                this._lBorrarInfAC = null;
                this._lLog = null;

                // Header, lines and footer are emptied after the scalar fields. The form refresh
                // and the finished event that follow then see a fully empty document.
                this._Cabecera._DescargarDatos();
                this._Lineas?.Clear();

                this._Pie._DescargarDatos();
                this._TipoRetencionDocumento.Clear();
                this._oInfoAdicional = null;
                this._oListCamposAdicionales = null;
                this._oReferenciasCliente = null;
                this._oDatosAdicionalesFactura = null;
                this._oMarcas = null;
                this._oEntregas?.Clear();
                this._oEntregas = null;
                this._llValidarLimiteCredito = false;
                this._llVolverValidarLimiteCredito = false;

                this._Refrescar_Form();
                this._Dispara_Event_Metode(MetodoFinalizado._DescargarDatos);

                this._DescarregantDocument = false;
            }

            /// <summary>
            /// Comprova si es versió d'avaluació.
            /// </summary>
            /// <returns></returns>
            public bool _Es_Version_Evaluacion()
            {
                // Delegates to FUNCTIONS using this document's header table, so the evaluation
                // limit is checked per document type.
                return FUNCTIONS._Es_Version_Evaluacion(this._cTablaCab);
            }

            /// <summary>
            /// Crea un nou document de venta.
            /// </summary>
            /// <param name="tcEmpresa"></param>
            /// <param name="tcLetra"></param>
            /// <param name="tcNumero"></param>
            /// <returns></returns>
            public virtual bool _New(string tcEmpresa, string tcLetra = "", string tcNumero = "")
            {
                string lcNumero = string.Empty;
                // Read-only optimisation is switched off because a new document has to be
                // editable.
                this.ActivaOptimizacionSoloLectura(false);
                if (this._Es_Version_Evaluacion())
                {
                    this._Mensaje_Error = FUNCTIONS._Mensaje_Evaluacion;
                    return false;
                }
                else if (this._Solo_Lectura)
                {
                    return false;
                }

                // A "before" add-on can veto creation. No state has been changed yet when it does.
                if (!this._Addons_New(TipoExecute.Before, tcEmpresa, tcNumero, tcLetra))
                {
                    return false;
                }

                this.UsuarioDocumentoNuevo();
                this._Empresa = tcEmpresa;
                if (string.IsNullOrWhiteSpace(tcLetra))
                {
                    // An empty letter falls back to the document's default series letter.
                    tcLetra = this._Letra_Defecto;
                }
                this._Letra = tcLetra;

                if (!string.IsNullOrEmpty(tcNumero.Trim()))
                {
                    // Es un número pasado
                    if (this._Comprovar_Existeix_Numero(this._Empresa, tcNumero, tcLetra, "GESTION"))
                    {
                        return false;
                    }
                    lcNumero = tcNumero;
                }
                else
                {
                    lcNumero = this._Suma_Numero();
                }

                // Either path can end with a blank number. In that case nothing is saved and the
                // error message explains why.
                if (string.IsNullOrEmpty(lcNumero.Trim()))
                {
                    this._Mensaje_Error = "No se ha podido dar número de documento.";
                    return false;
                }
                this._Numero = lcNumero;

                this.FechaDocumentoNuevo();

                // Predefinició valors cap de Cap_AlbVen
                this._Cargar_Valores_Por_Defecto_Cabecera(true);

                // The result of the "after" add-on is not checked, so it cannot undo the creation.
                this._Addons_New(TipoExecute.After, this._Empresa, this._Numero, this._Letra);

                // The header is written and the document locked before the method returns. The
                // number is therefore reserved in the database even if no line is ever added.
                this._Save_Capsalera();
                this._Bloquear_Documento(true);

                // The carriage (portes) record is given the document's key so it saves under the
                // same company, number and letter.
                this._Pie._Portes._Empresa = this._Empresa;
                this._Pie._Portes._Numero = this._Numero;
                this._Pie._Portes._Letra = this._Letra;

                this._Dispara_Event_Metode(MetodoFinalizado._New);

                return true;
            }

            /// <summary>
            /// Abandonar documento
            /// </summary>
            /// <returns></returns>
            public virtual bool _Abandonar_Documento(bool tbNoValidarDocumento = false, bool tlSalirDocumento = false)
            {
                bool lbRespuesta = true;
                // The flag is set before waiting for line processes, so other code can tell an
                // exit is under way. It is reset on every return path below.
                this._SaliendoDelDocumento = true;
                EsperarFinalizacionOperacionesEnCurso();

                ActivaOptimizacionSoloLectura(true);

                // A "before" add-on veto restores both the exit flag and the optimisation setting
                // before returning false.
                if (!this._Addons_Abandonar_Documento(TipoExecute.Before, tbNoValidarDocumento, tlSalirDocumento))
                {
                    this._SaliendoDelDocumento = false;
                    ActivaOptimizacionSoloLectura(false);
                    return false;
                }

                if (!this._Solo_Lectura)
                {
                    // Validation is skipped for an empty document or when the caller asks for it.
                    // Save and the credit-limit check still run in either case.
                    if (!this._Documento_Vacio())
                    {
                        if (!tbNoValidarDocumento)
                        {
                            lbRespuesta = this._Es_Valido(tlSalirDocumento);
                        }
                    }

                    // The && chain stops at the first failure. For example, if validation returns
                    // false, no save and no credit check happen, the method returns false, and the
                    // document stays loaded.
                    lbRespuesta = lbRespuesta && this._Save();
                    lbRespuesta = lbRespuesta && this.ValidarLimiteCredito();
                }

                if (lbRespuesta)
                {
                    //Personalizamos el log que grabamos al salir del documento
                    this._lLog = FUNCTIONS._LogController()?._Log(this, this._dicGetPropiedadesInicio, string.IsNullOrWhiteSpace(this._Numero) ? null : _GetPropiedades());

                    this._Addons_Abandonar_Documento(TipoExecute.After, tbNoValidarDocumento, tlSalirDocumento);
                    this._Abandonar_Documento_After();

                    // The document is unloaded only when everything succeeded. After a failure, it
                    // remains on screen so the user can correct it.
                    this._DescargarDatos();
                }

                this._SaliendoDelDocumento = false;
                ActivaOptimizacionSoloLectura(false);
                return lbRespuesta;
            }

            /// <summary>
            /// Waits, line by line, for background processes on each line to finish before the
            /// document is left.
            /// </summary>
            private void EsperarFinalizacionOperacionesEnCurso()
            {
                if (this._Documento_Vacio())
                {
                    return;
                }

                foreach (_TipoDocLin item in this._Lineas)
                {
                    Stopwatch watch = new();

                    watch.Start();
                    bool esperar = ProcesosLinVen<LinVenDetSeries>._NoHayProcesosEnCurso(item);

                    // Only a line linked to a form shows the wait message. After the message, it
                    // checks again for running processes.
                    if (!esperar && item._LinkForm)
                    {
                        ProcesosLinVen<LinVenDetSeries>._Show(item, "Espere por favor a que finalice el proceso anterior para poder abandonar el documento");
                        esperar = ProcesosLinVen<LinVenDetSeries>._NoHayProcesosEnCurso(item);
                    }

                    // Polls continuously until no process is running for this line. Each line has
                    // its own 20-second budget, so three busy lines can wait up to about 60
                    // seconds in total.
                    while (!esperar)
                    {
                        if (watch.ElapsedMilliseconds > 20000)
                        {
                            // aqui es para evitar que se congele o de problemas el programa si pasa mucho tiempo
                            // al llegar a 20 segundos, se deja de comprobar
                            DB.Registrar_Error(new Exception("Abandonar_Documento => EsperarFinalizacionOperacionesEnCurso => Espera demasiado larga: " + watch.ElapsedMilliseconds + ", saltando control de concurrencia"));
                            // On timeout, the error is logged and the method moves on to the next
                            // line, so the exit is not blocked for good.
                            break;
                        }
                        esperar = ProcesosLinVen<LinVenDetSeries>._NoHayProcesosEnCurso(item);
                    }

                    watch.Stop();
                }
            }
            
            /// <summary>
            /// Guarda el documento.
            /// </summary>
            /// <returns></returns>
            public virtual bool _Save()
            {
                bool lbRespuesta = false;

                ActivaOptimizacionSoloLectura(true);
                // A read-only document counts as saved without anything being written.
                if (this._Solo_Lectura)
                {
                    return true;
                }
                else if (this._LinkForm && !(this._loEnUso != null && this._loEnUso._Editando))
                {
                    return true;
                }

                if (!this._Addons_Save(TipoExecute.Before))
                {
                    ActivaOptimizacionSoloLectura(false);
                    return false;
                }

                // An empty document is not stored. Its header is deleted instead, so no empty
                // document remains in the database.
                if (!this._Documento_Vacio())
                {
                    lbRespuesta = this._SaveData();
                }
                else
                {
                    lbRespuesta = this._Borrar_Capsalera();
                }

                // The "after" add-on runs whether the save succeeded or failed.
                this._Addons_Save(TipoExecute.After);

                ActivaOptimizacionSoloLectura(false);

                // Only a successful save clears the error message and the modified flag. After a
                // failure, both still show that the changes are pending.
                if (lbRespuesta)
                {
                    this._Mensaje_Error = "";
                    this._lModificado = false;
                }
                return lbRespuesta;
            }

            public virtual bool _SaveData()
            {
                bool lbRespuesta = false;
                bool lbLiniaBuida = false;

                if (!this._Solo_Lectura)
                {
                    // Comprovar si ha sigut facturat el document
                    if (this._DocumentoFacturado())
                    {
                        return true;
                    }

                    // The header is saved before the lines. A failed header save skips the lines
                    // entirely.
                    lbRespuesta = this._Save_Capsalera();
                    if (lbRespuesta && this._Lineas.Count > 0)
                    {
                        this.OfflineCom_Estado();
                        // Mirar si el número de la última línea ha cambiat, si es que si guardarem un altre cop la capsalera actualitzarem l'stamp
                        int lnUltLinia = this._Lineas[this._Lineas.Count - 1]._Linea;
                        // The header's modified stamp is captured before the lines are saved. If
                        // saving the lines changes it, the header is written again so the stored
                        // stamp matches.
                        DateTime ldModified = this._Cabecera._Modified;
                        foreach (_TipoDocLin item in this._Lineas)
                        {
                            IDocVentaLin loLinea = item;
                            // Only the line whose number equals that of the last line in the list
                            // is tested for emptiness. A trailing line with no article,
                            // description and VAT type is therefore skipped rather than saved.
                            if (lnUltLinia == loLinea._Linea)
                            {
                                lbLiniaBuida = string.IsNullOrWhiteSpace(loLinea._Articulo) && string.IsNullOrWhiteSpace(loLinea._Definicion) && string.IsNullOrWhiteSpace(loLinea._TipoIva);
                            }
                            if (!lbLiniaBuida)
                            {
                                lbRespuesta = loLinea._Save();
                                if (!lbRespuesta)
                                {
                                    // The first line that fails stops the loop. Later lines stay
                                    // unsaved and the failure is returned.
                                    break;
                                }
                            }
                        }

                        if (lbRespuesta)
                        {
                            if (ldModified != this._Cabecera._Modified)
                            {
                                this._Save_Capsalera();
                            }
                        }
                    }
                }
                else
                {
                    lbRespuesta = true;
                }

                return lbRespuesta;
            }

            /// <summary>
            /// Handle para la función _DocumentoFacturado
            /// </summary>
            /// <returns></returns>
            protected internal virtual bool _DocumentoFacturado()
            {
                // Only documents linked to a form are checked. Any other document is treated as
                // not invoiced.
                if (!this._LinkForm)
                {
                    return false;
                }

                if (this._Cabecera._Modified != null)
                {
                    TimeSpan ts = DateTime.Now - this._Cabecera._Modified;
                    // If the header was modified less than 10 seconds ago, the document is treated
                    // as not invoiced. The database lookup and the warning are skipped, and the
                    // warning's timestamp is cleared.
                    if (ts.TotalSeconds < 10)
                    {
                        this._dRevisarDocumentoFacturado = null;
                        return false;
                    }
                }

                if (this._dRevisarDocumentoFacturado != null)
                {
                    // The warning's timestamp expires 2 seconds after it was last set, which
                    // allows the message to appear again.
                    if ((DateTime.Now - Convert.ToDateTime(this._dRevisarDocumentoFacturado)).TotalSeconds > 2)
                    {
                        this._dRevisarDocumentoFacturado = null;
                    }
                }

                bool lbFacturado = false;
                if (!this._Documento_Vacio())
                {
                    // Only delivery notes and invoices are checked, and only when the local header
                    // still lacks either an invoice number or an entry number.
                    if (this._TipoDocumento == eTipoDocumento.AlbaranVenta || this._TipoDocumento == eTipoDocumento.Factura)
                    {
                        if (string.IsNullOrWhiteSpace(this._Cabecera._Factura) || string.IsNullOrWhiteSpace(this._Asi))
                        {
                            // Mirar si el documento està facturat
                            Dictionary<string, object> dicAlbaGesto = new();
                            // Necesitamos el campo empresa al hacer SQLValor para poder acceder a la BBDD correcta.
                            dicAlbaGesto = DB.SQLREGValor("C_ALBVEN", new[] { "empresa", "numero", "letra" }, new object[] { this._Empresa, this._Numero, this._Letra }, "GESTION");
                            if (dicAlbaGesto != null)
                            {
                                if (dicAlbaGesto.Count > 0)
                                {
                                    // The document counts as invoiced when the database has an
                                    // invoice number or an entry number that the local copy does
                                    // not.
                                    if (string.IsNullOrWhiteSpace(this._Cabecera._Factura) && string.IsNullOrWhiteSpace(Convert.ToString(dicAlbaGesto["factura"])) == false)
                                    {
                                        lbFacturado = true;
                                    }
                                    if (string.IsNullOrWhiteSpace(this._Asi) && string.IsNullOrWhiteSpace(Convert.ToString(dicAlbaGesto["asi"])) == false)
                                    {
                                        lbFacturado = true;
                                    }
                                }
                            }
                        }
                    }
                }

                if (lbFacturado)
                {
                    // The message is shown only when no recent timestamp exists, and each
                    // detection renews the timestamp. For example, checks at 0 s and 1 s show one
                    // message, and a check at 4 s shows it again because more than 2 s have passed
                    // since 1 s.
                    if (this._dRevisarDocumentoFacturado == null)
                    {
                        _MessageBox("No se ha podido actualizar los datos del documento porque mientras se estaba modificando el documento se ha contabilizado desde otra pantalla o listas previas.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    this._dRevisarDocumentoFacturado = DateTime.Now;
                }

                return lbFacturado;
            }

            /// <summary>
            /// Única posibilidad de añadir líneas (controla el número de l'última línia).
            /// </summary>
            /// <param name="toDocLinea"></param>
            /// <param name="tnInserLinea"></param>
            /// <returns></returns>
            public virtual _TipoDocLin _AddLinea(_TipoDocLin toDocLinea, int tnInserLinea = -1)
            {
                // A read-only document returns the line unchanged without adding it.
                if (this._Solo_Lectura)
                {
                    return toDocLinea;
                }

                // A missing position, or a position equal to the highest line number, means the
                // line is appended. Any other position is passed to _Insertar_Linea_Posicion.
                if (tnInserLinea == -1 || (tnInserLinea != -1 && tnInserLinea == this._nLinMax))
                {
                    bool lbLineaReutilizada = false;
                    int lnUltimaLinea = this._Lineas.Count - 1;
                    if (lnUltimaLinea >= 0)
                    {
                        if (string.IsNullOrWhiteSpace(this._Lineas[lnUltimaLinea]._Articulo))
                        {
                            if (string.IsNullOrWhiteSpace(this._Lineas[lnUltimaLinea]._Definicion))
                            {
                                if (string.IsNullOrWhiteSpace(this._Lineas[lnUltimaLinea]._TipoIva))
                                {
                                    if (toDocLinea._Traspasando == false)
                                    {
                                        toDocLinea._Linea = this._Lineas[lnUltimaLinea]._Linea;
                                        this._Lineas[lnUltimaLinea] = toDocLinea;
                                        lbLineaReutilizada = true;
                                    }
                                }
                            }
                        }
                    }
                    if (!lbLineaReutilizada)
                    {
                        // A plain append, or an explicit position whose number a line already
                        // holds, raises _nLinMax and takes the new number. A free explicit
                        // position keeps the given number.
                        if (tnInserLinea == -1 || this._FindLinea(tnInserLinea) != null)
                        {
                            this._nLinMax += 1;
                            toDocLinea._Linea = this._nLinMax;
                        }
                        else
                        {
                            toDocLinea._Linea = tnInserLinea;
                        }
                        this._Lineas.Add(toDocLinea);
                    }
                }
                else
                {
                    this._Insertar_Linea_Posicion(tnInserLinea, toDocLinea);
                }

                // Every path recalculates the totals and refreshes the form, so the screen shows
                // the new line's amounts.
                this._Totalizar();
                this._Refrescar_Form();
                this._Dispara_Event_Metode(MetodoFinalizado._AddLinea);
                this._Addons_AddLinea(TipoExecute.After, toDocLinea);

                return toDocLinea;
            }

            public virtual _TipoDocLin _InsertLinea(int tnInserLinea)
            {
                int lnInser = 0;
                Articulo loArt = new Articulo();
                loArt._Stock = this._StockArt;
                // Creates a blank line through the line type's constructor with the arguments
                // (document, article, 0, 0, position, 0). The line type must provide a matching
                // constructor, or this call throws at run time.
                _TipoDocLin loDocLinea = (_TipoDocLin)Activator.CreateInstance(typeof(_TipoDocLin), [this, loArt, Convert.ToDecimal(0), Convert.ToDecimal(0), tnInserLinea, 0]);
                // Si ponen el 3, y solo hay la 1 y la 5, tengo que poner la 3 que ocupa la posición 2 del array this._Lineas
                lnInser = _Buscar_Indice_Lineas(tnInserLinea);
                loDocLinea._Linea = tnInserLinea;
                // The line is placed by list index while keeping the requested number. Unlike
                // _AddLinea, this method does not change _nLinMax or recalculate the totals.
                this._Lineas.Insert(lnInser, loDocLinea);

                this._Addons_InsertLinea(TipoExecute.After, loDocLinea, lnInser);

                return loDocLinea;
            }

            /// <summary>
            /// Comprovacions d'entregas antes de borrar el documento
            /// </summary>
            /// <returns></returns>
            protected internal virtual bool _Comprobaciones_Antes_Delete_Documento_Con_Entregas()
            {
                // Deletion is blocked, and false is returned, as soon as any down payment exists.
                // A null or empty list lets deletion go ahead.
                if (this._Entregas != null)
                {
                    if (this._Entregas.Count > 0)
                    {
                        string lcMensajeEntrega = "Este documento tiene entregas a cuenta." + Environment.NewLine + "Antes de borrar el documento deberá borrar las entregas.";
                        _MessageBox(lcMensajeEntrega, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.Cancel);
                        return false;
                    }
                }

                return true;
            }

            /// <summary>
            /// The return value has the opposite sense to the down-payment check: true here means
            /// the document was carried over to another fiscal year and must not be deleted.
            /// </summary>
            protected internal virtual bool _Comprobaciones_Antes_Delete_Documento_Traspasado_Ejercicio()
            {
                if (this._Cabecera != null)
                {
                    if (this._Cabecera._TraspasadoEjercicio)
                    {
                        string lcMensajeTraspasadoDeEjercicio = "El documento está traspasado de ejercicio. " + Environment.NewLine + "No se puede borrar.";
                        _MessageBox(lcMensajeTraspasadoDeEjercicio, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return true;
                    }
                }

                return false;
            }

            /// <summary>
            /// Comprovacions d'anulació del document
            /// </summary>
            /// <param name="tlPreguntaBorrar"></param>
            /// <returns></returns>
            public virtual bool _Comprobaciones_Antes_Delete_Documento(bool tlPreguntaBorrar = true)
            {
                bool lbDelete = true;

                // Each check runs only while deletion is still allowed. The first failure shows
                // its own message and stops every later check and message.
                if (lbDelete && this._Comprobaciones_Antes_Delete_Documento_Traspasado_Ejercicio())
                {
                    lbDelete = false;
                }

                if (lbDelete)
                {
                    if (!this._Addons_Delete_Validate(TipoExecute.Before))
                    {
                        // An add-on that returns false blocks deletion only if it also set an
                        // error message. Returning false with an empty message lets deletion
                        // continue.
                        if (!string.IsNullOrWhiteSpace(this._Mensaje_Error))
                        {
                            _MessageBox(this._Mensaje_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            lbDelete = false;
                        }
                    }
                }

                if (lbDelete)
                {
                    if (this.SoloLecturaSinOpcionDeBorrado())
                    {
                        this._MessageBox("El documento es de sólo lectura, no se puede borrar.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        lbDelete = false;
                    }
                }

                if (lbDelete)
                {
                    if (this._EnUso)
                    {
                        this._MessageBox("El documento está siendo usado por otro usuario.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        lbDelete = false;
                    }
                }

                if (lbDelete)
                {
                    if (!this._Comprobaciones_Borrado_Series())
                    {
                        string lcMensajeTraspaso = "Se han realizado operaciones con las series contenidas en el documento. " + Environment.NewLine + "No se puede borrar.";
                        this._MessageBox(lcMensajeTraspaso, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        lbDelete = false;
                    }
                }

                if (lbDelete)
                {
                    lbDelete = this._Comprobaciones_Antes_Delete_Documento_Con_Entregas();
                }

                // The previous-fiscal-year check runs only when the user is to be asked. It can
                // turn deletion off through the ref argument, and its error text is not used here.
                if (lbDelete & tlPreguntaBorrar)
                {
                    string lcError = string.Empty;
                    _EsDocumentoEjercicioAnterior(ref lbDelete, ref lcError);
                }

                if (lbDelete)
                {
                    if (!this._Addons_Delete_Validate(TipoExecute.After))
                    {
                        if (!string.IsNullOrWhiteSpace(this._Mensaje_Error))
                        {
                            this._MessageBox(this._Mensaje_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            lbDelete = false;
                        }
                    }
                }

                //Si estamos desmarcando ej. anterior no preguntamos nada
                if (lbDelete && this._Lineas.Count > 0 && !_lDesmarcarDocEjercicioAnterior)
                {
                    // Mensaje confirmación.
                    if (tlPreguntaBorrar)
                    {
                        if (this._MessageBox("¿Quiere borrar todo el documento? ", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No) == DialogResult.No)
                        {
                            lbDelete = false;
                        }
                    }
                }

                return lbDelete;
            }

            /// <summary>
            /// Handle para _SoloLecturaSinOpcionDeBorrado
            /// </summary>
            /// <returns></returns>
            public bool SoloLecturaSinOpcionDeBorrado()
            {
                // Returns true only when the document is read-only and the form does not allow
                // deletion as a demo. For example, a read-only demo form returns false, and the
                // delete checks then let it through.
                bool lbBorradoAutorizado = false;

                if (this._Solo_Lectura)
                {
                    // Los formularios de demostración permiten el borrado aunque sean de solo lectura
                    if (this._oForm is FormBase loFormBase)
                    {
                        lbBorradoAutorizado = loFormBase.FormularioDeSoloLecturaPorSerUnaDemo();
                    }

                    if (!lbBorradoAutorizado)
                    {
                        // "In use" always replaces any existing error message. The general
                        // read-only message is set only when no message is already present.
                        if (this._EnUso)
                        {
                            this._Mensaje_Error = "El documento está en uso y no se puede borrar.";
                        }
                        else if (string.IsNullOrWhiteSpace(this._Mensaje_Error))
                        {
                            this._Mensaje_Error = "El documento es de solo lectura.";
                        }
                    }
                }

                return this._Solo_Lectura && !lbBorradoAutorizado;
            }

            #endregion Métodos de clase
        }
    }
}
