/*
 * Totals a sales document, validates it, and handles its in-use lock and changes of customer.
 * _Totalizar first has the footer compute its total, then derives the header amounts in company
 * currency and sums units and VAT over the lines. When asked to recalculate, it also sums litres,
 * weight and special totals, and it may recalculate freight; addon hooks run before and after.
 * _Es_Valido chains the number, operator-permission, line-definition and credit-limit checks
 * between addon hooks. _TraspasoEntreDocumentosEnUso looks up which program the locking session is
 * running, and _Permitir_Cambio_Cliente checks a new customer step by step, showing a message and
 * returning false at the first failed check.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria;
using brinoria.@global;
using brinoria.cliente;
using brinoria.db;
using brinoria.docsven.Forms;
using brinoria.docventatpv;
using brinoria.ewbase.Clases;
using brinoria.formul;
using brinoria.interficies;

namespace brinoria.docsven
{
    public partial class Docsven
    {
        /// <summary>
        /// Documento de venta de ewron.
        /// Es una clase que mantiene la cabecera, líneas y pie de un documento de venta y contiene las propiedades y métodos necesarios
        /// para ser utilizadas de forma genérica (independientemente de si se trata de un Albarán, Factura, Ticket, etc).
        /// </summary>
        public partial class obveVan<_TipoDocCab, _TipoDocLin, _TipoDocPie> : IDocVenta<_TipoDocCab, _TipoDocLin, _TipoDocPie>, IDocumentoImprimible
            where _TipoDocCab : IDocVentaCab
            where _TipoDocLin : IDocVentaLin
            where _TipoDocPie : IDocVentaPie
        {
            #region Totalizacion
            /// <summary>
            /// With llRecalcular false, the previous litres and weight are kept and the per-line
            /// special totals are skipped. Units and VAT are rebuilt on every call.
            /// </summary>
            public virtual void _Totalizar(bool llRecalcular = true)
            {
                _Addons_Totalizar(brinoria.interficies.TipoExecute.Before);

                #region Statements
                // The amount is captured before recomputation so that freight is recalculated
                // further down only when the company-currency amount actually changed.
                decimal lnImporteAnterior = _Cabecera._Importe;
                // The footer total has to be computed first because every header amount below is
                // read from _Pie._TotalBase.
                _oPie._Calcular_Total();

                // For a foreign-currency document, _Importe is the base times the exchange rate,
                // rounded with the company currency mask; for example, base 100 and Cambio 1.2
                // give 120. A rate of 0 yields 0 instead of a product, and _ImpDivisa keeps the
                // base in the document's own currency.
                if (_oCabecera._Divisa != EW_GLOBAL._Moneda._Codigo)
                {
                    _Cabecera._Importe = _Cabecera._Cambio != 0
                                            ? EW_GLOBAL._Moneda._MascaraImporte.Redondeo(_Pie._TotalBase * _Cabecera._Cambio)
                                            : 0;
                    _Cabecera._ImpDivisa = _Pie._TotalBase;
                }
                else
                {
                    // In company currency, no conversion is needed, so the amount and the currency
                    // amount are both the footer base.
                    _Cabecera._Importe = _Pie._TotalBase;
                    _Cabecera._ImpDivisa = _Pie._TotalBase;
                }

                if (llRecalcular)
                {
                    // Litres and weight are reset only in recalculation mode, because only that
                    // mode adds them up again in the loop.
                    _Cabecera._Litros = 0;
                    _Cabecera._Peso = 0;
                }

                // Units and VAT are reset on every call since the loop accumulates onto them; a
                // document with no lines leaves both at 0.
                _Cabecera._TotalUnidades = 0;
                _Cabecera._TotalImporteIva = 0;

                foreach (var loEle in _Lineas)
                {
                    _Cabecera._TotalUnidades = _Cabecera._TotalUnidades + loEle._Unidades;
                    _Cabecera._TotalImporteIva = _Cabecera._TotalImporteIva + loEle._ImporteIva;

                    if (llRecalcular)
                    {
                        // Each line's contribution comes from _Calcular_Litros and _Calcular_Peso,
                        // so changing how a line is measured belongs in those methods.
                        _Cabecera._Litros = _Cabecera._Litros + _Calcular_Litros(loEle);
                        _Cabecera._Peso = _Cabecera._Peso + _Calcular_Peso(loEle);

                        // Special per-line totals are gathered only when recalculating, in the
                        // same pass as litres and weight.
                        _Totales_Especiales_Documento(loEle);
                    }

                }

                // Calcula los portes y los incluye en la cabecera del documento en caso que el cliente NO sea un TPV
                if (_llCliPort && _TipoDocumento != eTipoDocumento.Ticket && _TipoDocumento != eTipoDocumento.FacturaVenta)
                {
                    // Freight applies only when _llCliPort is set and the document is neither a
                    // ticket nor a sales invoice. A TPV document of type Factura shown in an
                    // albarán form skips the freight recalculation as well.
                    var liMostrarMensaje = true;
                    if ((this is obveVanTPV) && this._TipoDocumento == eTipoDocumento.Factura && this._oForm != null && this._oForm is frmDocVentaAlbaran)
                        liMostrarMensaje = false;
                    // Freight is recalculated only if the header amount differs from its value
                    // before totalling. The cast throws if _Pie._Portes is not an ewPortesVenta.
                    if (liMostrarMensaje)
                        if (lnImporteAnterior != _Cabecera._Importe)
                        {
                            ((ewPortesVenta)_Pie._Portes)._Recalcular_Portes();
                        }
                }

                // The After hook runs on every call, whether or not freight was recalculated.
                _Addons_Totalizar(brinoria.interficies.TipoExecute.After);
                #endregion

            }
            #endregion

            #region Métodos

            /// <summary>
            /// (<i>método de instancia</i>) Devuelve true si el documento es válido o false en caso contrario.
            /// </summary>
            /// <returns>Un Boolean indicando si el documento es válido o no.</returns>
            public virtual bool _Es_Valido(bool tlAbandonaDocumento = false)
            {
                // Si el puenteo antes devuelve false, devolvemos false
                if (!_Addons_Es_Valido(brinoria.interficies.TipoExecute.Before))
                    return false;

                // The && operators short-circuit: an empty or whitespace-only number fails at
                // once, and the permission and line-definition checks then do not run.
                bool llValido = ((!string.IsNullOrWhiteSpace(_Numero))
                        && Validar_Permisos_Operario_Documento()
                        && _Revisar_Definicion_Linea());

                // The credit limit is evaluated only if the earlier checks passed.
                llValido = (llValido && ValidarLimiteCredito());

                // Si la validación interna retornó true y el puenteo also ;-)
                if (llValido)
                    llValido = _Addons_Es_Valido(brinoria.interficies.TipoExecute.After, tlAbandonaDocumento);

                // The After hook is consulted only when the internal checks passed, and only that
                // hook receives tlAbandonaDocumento.
                return llValido;
            }

            /// <summary>
            /// Devuelve un booleano que indica si el documento es un documento con entregas parciales.
            /// </summary>
            /// <returns>Booleano que indica si hay entregas parciales en el albarán actual o no.</returns>
            public bool _Evaluar_Entregas_Parciales()
            {
                // Delegates to _Existen_Entregas_Parciales using this document's _Entregas
                // collection.
                return _Existen_Entregas_Parciales(_Entregas);
            }

            /// <summary>
            /// Comprueba la existencia del documento especificado
            /// </summary>
            /// <param name="tcEmpresa">nombre de la empresa</param>
            /// <param name="tcNumero">numero del documento</param>
            /// <param name="tcLetra">letra del documento</param>
            /// <returns>Devuelve true si existe y false si no existe</returns>
            public virtual bool _Existe(string tcEmpresa, string tcNumero, string tcLetra = "", string tcEjercicio = "GESTION")
            {
                // The defaults are an empty letter and the "GESTION" exercise; all four values are
                // passed through unchanged.
                return _Comprovar_Existeix_Numero(tcEmpresa, tcNumero, tcLetra, tcEjercicio);
            }


            /// <summary>
            /// (<i>método de instancia</i>) Desbloqueo del documento
            /// </summary>
            /// <returns>
            /// No devuelve nada.
            /// </returns>
            public void _Desbloquear_Documento()
            {
                // Without a linked form, the lock is always released. With a form, the user is
                // asked only when the document is in use, and No is the default answer.
                bool llDesbloquear = false;

                if (_LinkForm)
                {
                    var loRes = _EnUso
                        ? _MessageBox(_MensajeEnUso,
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                            MessageBoxDefaultButton.Button2, DialogResult.No)
                        : DialogResult.Yes;

                    if (loRes == DialogResult.Yes)
                        llDesbloquear = true;
                }
                else
                    llDesbloquear = true;

                if (llDesbloquear)
                {
                    // After unlocking, the linked form is refreshed so that it shows the new
                    // state.
                    _loEnUso._Desbloquear(true);

                    if (_LinkForm)
                        _Refrescar_Form();
                }

            }

            /// <summary>
            /// Returns true after showing a message when another session holding the lock is
            /// running a transfer program for this document type. Returns false when the document
            /// is not in use or no program matches.
            /// </summary>
            public bool _TraspasoEntreDocumentosEnUso()
            {
                if (_EnUso)
                {
                    var lctablaRutaComunes = "";
                    var lctablaCodigoPrograma = "";

                    // The shared table comes from the wc_ComunesPripal variable when it is set;
                    // otherwise it falls back to the default COMUNES database.
                    var lcrutaComunes = Convert.ToString(EW_GLOBAL._GetVariable("wc_ComunesPripal"));

                    if (!string.IsNullOrWhiteSpace(lcrutaComunes))
                        lctablaRutaComunes = DB.SQLDatabaseReal(lcrutaComunes, "CONNECT");
                    else
                        lctablaRutaComunes = DB.SQLDatabase("COMUNES", "CONNECT");
                    DataTable dtCodigoPrograma = new DataTable();

                    // The query filters on the locking terminal and user and excludes this
                    // session's own wn_connect line. Only the first returned row is read, trimmed
                    // and upper-cased.
                    DB.SQLExec($" SELECT PROGRAMA FROM {lctablaRutaComunes} WHERE TERMINAL = " + DB.SQLString(_loEnUso._NombreTerminalEnUso) + " AND NOMBRE = " + DB.SQLString(_loEnUso._NombreUsuarioEnUso) + " AND LINEA != " + Convert.ToInt16(EW_GLOBAL._GetVariable("wn_connect")).ToString(), ref dtCodigoPrograma);
                    if (dtCodigoPrograma.Rows.Count > 0)
                        lctablaCodigoPrograma = dtCodigoPrograma.Rows[0]["PROGRAMA"].ToString().Trim().ToUpper();

                    // Each lock type accepts its own transfer programs: UTILSPLIT matches all four
                    // types, and VENTRASP is shared by PEDIVEN and DEPOVEN.
                    if (_loEnUso._Tipo == "C_ALBVEN" && (lctablaCodigoPrograma == "UTILSPLIT" || lctablaCodigoPrograma == "TRASALB"))
                    {

                        var lcMensaje = "No se puede desbloquear el " + _Txt_Documento() + " porque el usuario " + _loEnUso._NombreUsuarioEnUso + " en el terminal " + _loEnUso._NombreTerminalEnUso + " lo está traspasando en estos momentos." + Environment.NewLine + Environment.NewLine +
                            "Cuando aceptes este mensaje se saldrá del " + _Txt_Documento() + " para evitar que se puedan crear datos incorrectos en la base de datos.";

                        this._MessageBox(lcMensaje, MessageBoxButtons.OK, MessageBoxIcon.Exclamation,
                        MessageBoxDefaultButton.Button1, DialogResult.None);

                        // Returns true once the user has been told the document is being
                        // transferred elsewhere.
                        return true;
                    }
                    else if (_loEnUso._Tipo == "PRESUVEN" && (lctablaCodigoPrograma == "UTILSPLIT" || lctablaCodigoPrograma == "PRESTRAS"))
                    {
                        var lcMensaje = "No se puede desbloquear el presupuesto porque el usuario " + _loEnUso._NombreUsuarioEnUso + " en el terminal " + _loEnUso._NombreTerminalEnUso + " lo está traspasando en estos momentos." + Environment.NewLine + Environment.NewLine +
                            "Cuando aceptes este mensaje se saldrá del presupuesto para evitar que se puedan crear datos incorrectos en la base de datos.";

                        this._MessageBox(lcMensaje, MessageBoxButtons.OK, MessageBoxIcon.Exclamation,
                        MessageBoxDefaultButton.Button1, DialogResult.None);
                        return true;
                    }
                    else if (_loEnUso._Tipo == "PEDIVEN" && (lctablaCodigoPrograma == "UTILSPLIT" || lctablaCodigoPrograma == "VENTRASP"))
                    {
                        var lcMensaje = "No se puede desbloquear el pedido porque el usuario " + _loEnUso._NombreUsuarioEnUso + " en el terminal " + _loEnUso._NombreTerminalEnUso + " lo está traspasando en estos momentos." + Environment.NewLine + Environment.NewLine +
                            "Cuando aceptes este mensaje se saldrá del pedido para evitar que se puedan crear datos incorrectos en la base de datos.";

                        this._MessageBox(lcMensaje, MessageBoxButtons.OK, MessageBoxIcon.Exclamation,
                        MessageBoxDefaultButton.Button1, DialogResult.None);
                        return true;
                    }
                    else if (_loEnUso._Tipo == "DEPOVEN" && (lctablaCodigoPrograma == "UTILSPLIT" || lctablaCodigoPrograma == "VENTRASP"))
                    {
                        var lcMensaje = "No se puede desbloquear el depósito porque el usuario " + _loEnUso._NombreUsuarioEnUso + " en el terminal " + _loEnUso._NombreTerminalEnUso + " lo está traspasando en estos momentos." + Environment.NewLine + Environment.NewLine +
                            "Cuando aceptes este mensaje se saldrá del depósito para evitar que se puedan crear datos incorrectos en la base de datos.";

                        this._MessageBox(lcMensaje, MessageBoxButtons.OK, MessageBoxIcon.Exclamation,
                        MessageBoxDefaultButton.Button1, DialogResult.None);
                        return true;
                    }
                }
                // This is also reached when the query returns no row, since the program code then
                // stays empty and no branch matches.
                return false;
            }


            #region Comprovaciones cliente

            /// <summary>
            /// The checks run in order: existence, deregistration, blocked sales, deposit lines and
            /// then risk. Only the risk step consults tlRiesgo.
            /// </summary>
            public virtual bool _Permitir_Cambio_Cliente(Cliente toCliAnterior, Cliente toClienteNuevo, bool tlRiesgo = false)
            {
                // The customer exists only if looking up its code in the clientes table returns a
                // non-blank value.
                if (string.IsNullOrWhiteSpace(Convert.ToString(DB.SQLValor("clientes", "codigo", toClienteNuevo._Codigo, "codigo"))))
                {
                    this._MessageBox("Código de cliente inexistente", MessageBoxButtons.OK, MessageBoxIcon.Exclamation,
                        MessageBoxDefaultButton.Button1, DialogResult.OK);
                    return false;
                }
                if (toClienteNuevo._Es_Baja())
                {
                    this._MessageBox("Código de cliente de baja.\n\nIntroduzca un nuevo código de cliente.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation,
                        MessageBoxDefaultButton.Button1, DialogResult.OK);
                    return false;
                }

                if (toClienteNuevo._Ventas_bloqueadas())
                {
                    this._MessageBox("El cliente tiene las ventas bloqueadas." + Environment.NewLine + "No se puede entrar " + _Nombre_Documento(false) + ".", MessageBoxButtons.OK, MessageBoxIcon.Exclamation,
                        MessageBoxDefaultButton.Button1, DialogResult.OK);
                    return false;
                }

                // Lines that come from a deposit are looked for only when the document is not
                // empty.
                if (!_Documento_Vacio())
                {
                    if (_Lineas.Any(loEle => loEle.ProvieneDeUnDeposito()))
                    {
                        this._MessageBox("Hay líneas que provienen de depósito.", MessageBoxButtons.OK, MessageBoxIcon.Error,
                            MessageBoxDefaultButton.Button1, DialogResult.OK);
                        return false;
                    }
                }

                // The generic customer code in _lcClivarios and cash customers skip the risk step.
                // With tlRiesgo true, the blocking risk check is bypassed, but the form is still
                // brought to the front.
                if (toClienteNuevo._Codigo != _lcClivarios && !toClienteNuevo._Es_Contado())
                {
                    if (!tlRiesgo && _Riesgo_Cliente_Bloquear(toClienteNuevo))
                    {
                        return false;
                    }
                    if (_LinkForm)
                    {
                        (this._oForm as FormBase).BringToFront();
                    }
                }
                return true;
            }

            public virtual void _Proceso_Cambio_Cliente_Cargar_Tarifa_Documento()
            {
                // Reloads the header tariff for the new customer with an empty first argument and
                // the two flags false and true.
                _Cabecera._Cargar_Tarifa_Documento("", false, true);
            }

            #endregion


            #region Entregas

            /// <summary>
            /// Accepts every change without doing anything here and always returns true; since the
            /// method is virtual, a derived document may replace this behaviour.
            /// </summary>
            public virtual bool _ActualizarClienteEntregas(string tcClienteAnterior, string tcClienteNuevo)
            {
                return true;
            }



            #endregion

            #endregion

        }
    }
}
