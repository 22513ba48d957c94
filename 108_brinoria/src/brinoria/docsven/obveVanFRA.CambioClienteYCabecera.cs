/*
 * Specializes the shared sales-document logic for invoices. It covers the customer-change hooks,
 * the read-only decision, renumbering, the check that an invoice was posted elsewhere while being
 * edited, permission checks, saving the header into the underlying delivery notes, and cleanup.
 * _Save_Capsalera is the central path. It writes through the delivery note keyed by _LetraAlb +
 * _NumeroAlb and the others in _dicAlbaranes, then updates every C_ALBVEN row carrying the invoice
 * number. _DocumentoFacturado guards that save, and _dRevisarDocumentoFacturado keeps its message
 * from repeating within a short window. _LiberarMemoria disposes the delivery notes, payment
 * forecasts and caches, then defers to the base class.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using brinoria.db;
using brinoria.functions;
using brinoria.formul;
using brinoria.interficies;
using brinoria.ewbase;
using brinoria.usuario;
using brinoria.cliente;
using brinoria.enumerations;
using brinoria.docventatpv;
using brinoria.@global;
using static brinoria.docsven.Docsven;

namespace brinoria.docsven
{
    /// <summary>
    /// Clase dedicada a las facturas de venta.
    /// </summary>
    public partial class obveVanFRA : obveVan<obveVanCabFRA, obveVanLinFRA, obveVanPieFRA>, IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider, IDocumentoImprimibleVFP, IDocumentoMarcas, IGridPlanesAnaliticos
    {
        /// <summary>
        /// Indica si debe realizar comprobaciones previas al cambio de cliente.
        /// </summary>
        public override bool _Procesos_Cambio_Cliente(Cliente toClienteAnterior, Cliente toClienteNuevo, bool tlRiesgo = false, int tnRecalcularPrecios = 0)
        {
            // The header's Before hook can veto the change before the base logic runs. The After
            // hook runs only when the base change succeeded. If the After hook fails, the method
            // returns false even though the base change has already been applied.
            bool llcambio = false;
            if (!_Cabecera._ProcesosCambioClienteBefore(toClienteAnterior, toClienteNuevo, tlRiesgo, tnRecalcularPrecios))
            {
                return false;
            }
            llcambio = base._Procesos_Cambio_Cliente(toClienteAnterior, toClienteNuevo, tlRiesgo, tnRecalcularPrecios);
            if (llcambio && !_Cabecera._ProcesosCambioClienteAfter(toClienteAnterior, toClienteNuevo, tlRiesgo, tnRecalcularPrecios))
            {
                return false;
            }
            return llcambio;
        }
        /// <summary>
        /// Indica si hay que deshabilitar los controles cuando esta en modo SoloLectura(Función abstracta).
        /// </summary>
        /// <returns>Devuelve false/true si se ha de cargar(editar/visualizar/borrar)/no se ha de cargar(aceptar)</returns>
        protected internal override bool _ConsultarSoloLectura()
        {
            // The access level of the current user for this form's access code feeds the read-only
            // test below.
            _TiposAccesosPantalla tlAcceso = _oUsuario._Acceso(_cFormAcceso);
            // Read-only when any of these hold: the base check says so; access is Acceso or
            // SoloLectura; an export date is set other than null or the sentinel date; the month
            // of the invoice date is closed; the document is paid, unless _Solo_Lectura_disabled
            // is set; or a permission check fails. Short-circuit order matters, because the two
            // _Control_Usuario calls run only when all earlier tests are false, and they can set
            // _TipoSoloLectura as a side effect.
            return base._ConsultarSoloLectura() || (((tlAcceso == _TiposAccesosPantalla.Acceso || tlAcceso == _TiposAccesosPantalla.SoloLectura) || (_Cabecera._Exportar != null && _Cabecera._Exportar != new DateTime(1899, 1, 1))) || _Cabecera._Control_Mes_Cerrado(Convert.ToDateTime(_Cabecera._FechaFac), false) || (!_Solo_Lectura_disabled && _Documento_CobradoOPagado(false)) || _Control_Usuario("0034") == false || _Control_Usuario("0011") == false);
        }

        /// <summary>
        /// Método que realiza Cambio del Número de Documento a nivel de Ficha de Documento
        /// </summary>
        /// <param name="tcOldNumero">Número de Documento Anterior</param>
        /// <param name="tcNewNumero">Número de Documento Nuevo</param>
        /// <returns>Devuelve un true/false indicando la comprobación realizada por el Addon</returns>
        protected override bool CambiarNumeroDocumento(string tcOldNumero, string tcNewNumero)
        {
            bool llresult = true;

            // With both series flags set, numbers are compared as 8 characters. A 10-character
            // value drops its first two characters, so "AB00000123" becomes "00000123", while
            // "123" is right-padded to "     123".
            if (_ll_FactSer && _ll_SerFact)
            {
                tcOldNumero = tcOldNumero.Length == 10 ? tcOldNumero.Substring(2, 8).Trim().PadLeft(8) : tcOldNumero.Trim().PadLeft(8);
                tcNewNumero = tcNewNumero.Length == 10 ? tcNewNumero.Substring(2, 8).Trim().PadLeft(8) : tcNewNumero.Trim().PadLeft(8);
            }
            else
            {
                // Only the new number is padded here, to 10 characters, so an old number shorter
                // than 10 differs from it and reaches the addon call.
                tcNewNumero = tcNewNumero.Trim().PadLeft(10);
            }
            // Addons are notified only when both numbers are non-blank and actually differ.
            // Otherwise the result stays true.
            if (!string.IsNullOrWhiteSpace(tcOldNumero) && !string.IsNullOrWhiteSpace(tcNewNumero) && tcOldNumero != tcNewNumero)
            {
                llresult = _Addons_CambiarNumeroDocumento(TipoExecute.After, tcOldNumero, tcNewNumero);
            }
            return llresult;
        }



        /// <summary>
        /// Indica si la factura se ha creado de vuelta atrás, modificando en el traspaso la fecha de la factura.
        /// </summary>
        /// <returns>Devuelve false/true si se puede/no se puede actualizar la factura</returns>
        protected internal override bool _DocumentoFacturado()
        {
            // Returns false at once when the form is not linked or there are no delivery notes to
            // compare against.
            if (!_LinkForm || _dicAlbaranes == null || _dicAlbaranes.Count == 0)
            {
                return false;
            }
            // The most recent _Modified among the delivery note headers acts as the reference for
            // whether this session just wrote them.
            DateTime ldFechaActualiza = _dicAlbaranes.Values.Max(alb => alb._Cabecera._Modified);
            TimeSpan toSpan = DateTime.Now - ldFechaActualiza;
            // A write less than 10 seconds old is taken as this form's own save. The message guard
            // is reset and the invoice is not treated as posted elsewhere.
            if (toSpan.TotalSeconds < 10)
            {
                _dRevisarDocumentoFacturado = null;//si hay un registro de hace menos de 10s asumo que la revisión es correcta
                return false;
            }
            if (_dRevisarDocumentoFacturado != null)
            {
                // A guard older than 2 seconds is cleared so that a later detection shows the
                // message again. For example, detections at t=0 and t=1 show one message, and one
                // at t=3 shows it again.
                if ((DateTime.Now - Convert.ToDateTime(_dRevisarDocumentoFacturado)).TotalSeconds > 2)
                {
                    _dRevisarDocumentoFacturado = null;//si hay un registro de hace más de 2s no verifico más
                }
            }
            var llFacturado = false;
            // Only a non-empty document whose form-side entry number is blank is checked. The
            // C_ALBVEN entry number for this company and invoice decides.
            if (!_Documento_Vacio() && string.IsNullOrWhiteSpace(_Asi))
            {
                Dictionary<string, object> ldrDatos = new Dictionary<string, object>();
                ldrDatos = DB.SQLValor("C_ALBVEN", new string[] { "empresa", "factura" }, new string[] { _Empresa, _Cabecera._Factura }, new string[] { "asi" });
                if (ldrDatos != null && ldrDatos.Count > 0 && string.IsNullOrWhiteSpace(_Asi) && !string.IsNullOrWhiteSpace(Convert.ToString(ldrDatos["asi"])))
                {
                    llFacturado = true;
                }
            }
            if (llFacturado)
            {
                // The error is shown only when no recent detection is recorded. The timestamp is
                // then refreshed, so rapid repeated saves do not stack message boxes.
                if (_dRevisarDocumentoFacturado == null)
                {
                    _MessageBox("No se ha podido actualizar los datos de la factura porque mientras se estaba modificando el documento se ha contabilizado desde otra pantalla o listas previas.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }
                _dRevisarDocumentoFacturado = DateTime.Now;
            }
            return llFacturado;
        }

        /// <summary>
        /// Comprueba si el usuario tiene permisos para realizar acciones.
        /// </summary>
        /// <param name="tcAcceso">Código del permiso sobre el que se desea consultar.</param>
        /// <returns>Devuelve false/true si se tiene acceso/no se tiene acceso al permiso deseado.</returns>
        protected internal override bool _Control_Usuario(string tcAcceso)
        {
            // true means the action is allowed. Each specific code returns early with true when
            // its condition does not apply or _Opcesp reports false for the code.
            bool llResult = true;
            string lcMensaje = string.Empty;
            switch (tcAcceso)
            {
                case "0040":

                    if (_Documento_Vacio() || _oUsuario._Opcesp(tcAcceso) == false)
                    {
                        return llResult;
                    }
                    // Only this code produces a message. The later block shows it as a warning and
                    // stores it in _Mensaje_Error.
                    lcMensaje = "El usuario no tiene permisos para borrar el documento.";
                    llResult = false;
                    break;
                case "0034": // Modificar registros ya impresos.
                    if (_Cabecera._Impreso == false || _oUsuario._Opcesp(tcAcceso) == false)
                    {
                        return llResult;
                    }

                    // The message stays empty, so no box is shown. The refusal is reported by
                    // marking the document as not modifiable instead.
                    lcMensaje = "";
                    llResult = false;
                    _TipoSoloLectura = eTipoSoloLectura.AlbaranNoModificable;
                    break;
                case "0011": // Modificar registros facturados.
                    // Applies only when the document has both an invoice number and an entry
                    // number.
                    if (string.IsNullOrWhiteSpace(_Cabecera._Factura) || string.IsNullOrWhiteSpace(_Asi) || _oUsuario._Opcesp(tcAcceso) == false)
                    {
                        return llResult;
                    }

                    lcMensaje = "";
                    llResult = false;
                    _TipoSoloLectura = eTipoSoloLectura.AlbaranNoModificable;
                    break;
                default:
                    // Any other permission code is resolved by the base class.
                    llResult = base._Control_Usuario(tcAcceso);
                    break;
            }

            if (!llResult && !string.IsNullOrWhiteSpace(lcMensaje))
            {
                _MessageBox(lcMensaje, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                _Mensaje_Error = lcMensaje;
            }
            return llResult;
        }

        /// <summary>
        /// Graba la cabecera de un documento. Asigna número de factura.
        /// </summary>
        /// <returns>Devuelve false/true si no se ha podido/se ha podido grabar la cabecera de la venta.</returns>
        protected internal override bool _Save_Capsalera()
        {
            // A blank document number or missing delivery note reference fails the save. The
            // number case is also written to the analysis log.
            if (string.IsNullOrWhiteSpace(_Numero))
            {
                DB.Escribir_En_Log_Analisis("Save capsalera venta: Número vacio");
                return false;
            }

            if (string.IsNullOrWhiteSpace(_LetraAlb) && string.IsNullOrWhiteSpace(_NumeroAlb))
            {
                return false;
            }
            // Read-only documents and invoices detected as posted elsewhere report success without
            // writing anything.
            if (_Solo_Lectura)
            {
                return true;
            }
            if (_DocumentoFacturado())
            {
                return true;
            }
            // A Before addon can cancel the save. The After addon further down runs only inside
            // the invoice block, and its result is ignored.
            if (!_Addons_Save(TipoExecute.Before))
            {
                return false;
            }
            var result = true;
            // The delivery note referenced by _LetraAlb + _NumeroAlb must exist in _dicAlbaranes
            // for the header to be written through it. Otherwise the code skips straight to the
            // invoice block with result still true.
            if (!string.IsNullOrWhiteSpace(_LetraAlb) && !string.IsNullOrWhiteSpace(_NumeroAlb) && _dicAlbaranes.ContainsKey(_LetraAlb + _NumeroAlb))
            {
                ObtenerValoresModificar();
                var ldoc = _dicAlbaranes[_LetraAlb + _NumeroAlb];
                // For a direct invoice, the whole header and footer are cloned onto the delivery
                // note. Otherwise only selected header fields are copied by
                // ActualizaCamposCabecera.
                if (this._Cabecera._FacturaDirecta)
                {
                    if (ldoc._Cabecera != null)
                    {
                        // Cloning runs with the all-properties flag off and is switched back on
                        // afterwards, so the flag stays true outside this block.
                        ldoc._Cabecera._lClonarTodasPropCabecera = false;
                        //Es necesario guardar primero los campos adicionales del foprmulario pues el metodo _Clonar lo vuelve a dejar como estaba y hay que luego actualizarlo al valor
                        //del formulario
                        ListCamposAdicionales lstcamposAdiciones = new ListCamposAdicionales(eTipoDocumento.AlbaranVenta, ldoc._Empresa, ldoc._Numero, ldoc._Letra);
                        ewInfoAdicional lInfoCampos = new ewInfoAdicional(ldoc._Empresa, ldoc._Numero, ldoc._Letra, ldoc._InfoAdicional._Tabla);
                        // When the wl_mcampos2 global is true, the note's additional fields and
                        // extra info are copied aside before _Clonar and restored after it.
                        if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_mcampos2")))
                        {
                            lstcamposAdiciones._CopyInfo(ldoc._ListCamposAdicionales);
                            lInfoCampos._CopyInfo(ldoc._InfoAdicional);
                        }
                        ldoc._Cabecera._Clonar(this._Cabecera);
                        if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_mcampos2")))
                        {
                            ldoc._ListCamposAdicionales._CopyInfo(lstcamposAdiciones);
                            ldoc._InfoAdicional._CopyInfo(lInfoCampos);
                        }
                        ldoc._Cabecera._lClonarTodasPropCabecera = true;
                    }
                    if (ldoc._Pie != null)
                    {
                        ldoc._Pie._Clonar(this._Pie);
                    }
                }
                else
                {
                    ActualizaCamposCabecera(ldoc);
                }
                // The result of the main delivery note's save drives the rest of the method. The
                // other delivery notes are updated and saved, but their results are not checked.
                result = ldoc._SaveData();
                var lstAlbs = _dicAlbaranes.Where(alb => alb.Key != _LetraAlb + _NumeroAlb).Select(alb => alb.Key);
                foreach (var lcAlb in lstAlbs)
                {
                    ActualizaCamposCabecera(_dicAlbaranes[lcAlb]);
                    _dicAlbaranes[lcAlb]._SaveData();
                }
                if (result && !_Documento_Vacio())
                {
                    // Credit limit validation is flagged when the main note's header changed or a
                    // re-validation was already pending.
                    if (ldoc._eInsertUpdateCabecera != eTipoActualizacionDocumento.Nothing || _llVolverValidarLimiteCredito)
                    {
                        _llValidarLimiteCredito = true;
                    }
                }
            }
            // Si es una factura que nace directamente grabo igual
            if (result && !string.IsNullOrWhiteSpace(_Cabecera._Factura))
            {
                // _InsertUpdateCabecera sets _eInsertUpdateCabecera. Only a detected change
                // triggers the bulk update of description, direct-invoice flag, invoice date and
                // modification time on every C_ALBVEN row with this invoice.
                _InsertUpdateCabecera();
                if (_eInsertUpdateCabecera != eTipoActualizacionDocumento.Nothing)
                {
                    result = DB.SQLExec("Update " + DB.SQLDatabase("GESTION", "C_ALBVEN") +
                                        " Set descfac = " + DB.SQLString(_Cabecera._DescFac) +",  fradirecta = " + DB.SQLString(_Cabecera._FacturaDirecta) + ",  fecha_fac = " + DB.SQLString(_Cabecera._FechaFac) +
                                        ", MODIFIED = " + DB.SQLString(DateTime.Now) + "  Where empresa = " + DB.SQLString(_Empresa) + " and factura = " + DB.SQLString(_Cabecera._Factura));
                    if (!result)
                    {
                        _Mensaje_Error = "No se ha podido actualizar la descripción de la factura.";
                    }
                }
                //SII
                if (_oAsiento._Numero != 0)
                {
                    _oAsiento._DatosSII._SIIDescOpe = _Cabecera._DescFac.Trim();
                    _oAsiento._Save();
                }

                // Additional properties are saved even if an earlier step failed, but any failure
                // keeps the overall result false.
                result = result && SavePropiedadesAdicionales();

                _Addons_Save(TipoExecute.After);
                Dictionary<string, object> laPK = new Dictionary<string, object>();
                laPK.Add("C.EMPRESA", _Empresa);
                laPK.Add("C.FACTURA", _Cabecera._Factura);
                // Navigation is repositioned on the record by company and invoice number after the
                // save.
                _Navegacion._GoTo(laPK);
            }
            return result;
        }

        /// <summary>
        /// Retorna un DataRow con los campos buscados de la clase cabecera
        /// </summary>
        /// <param name="toCabecera">Obejto CABECERA</param>
        /// <param name="toPie">Objeto PIE</param>
        /// <returns></returns>

        protected internal override DataRow _DatarowCabeceraPie(object toCabecera = null, object toPie = null)
        {
            // Builds a row holding only _DescFac, _FacturaDirecta and _FechaFac of the given
            // header. It is used as a snapshot for comparing header values.
            var props = TypeDescriptor.GetProperties(typeof(obveVanCabFRA));
            List<string> columns = new List<string>() { "_DescFac", "_FacturaDirecta", "_FechaFac" };

            // The table schema is created once and cached in _dtCopiaCabeceraPie. Nullable
            // property types are unwrapped because DataTable columns cannot be of type
            // Nullable<T>.
            if (_dtCopiaCabeceraPie == null)
            {
                _dtCopiaCabeceraPie = new DataTable();
                foreach (PropertyDescriptor prop in TypeDescriptor.GetProperties(typeof(obveVanCabFRA)))
                {
                    if (!string.IsNullOrWhiteSpace(prop.Name) && prop.Name.Substring(0, 1) == "_" && columns.Contains(prop.Name))
                    {
                        _dtCopiaCabeceraPie.Columns.Add(prop.Name, Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType);
                    }
                }
            }

            DataRow newRow = _dtCopiaCabeceraPie.NewRow();

            foreach (PropertyDescriptor prop in props)
            {
                if (!string.IsNullOrWhiteSpace(prop.Name) && prop.Name.Substring(0, 1) == "_" && columns.Contains(prop.Name))
                {
                    try
                    {
                        // Null values become DBNull and strings are trimmed, so padded and
                        // unpadded text compare equal. Any read failure stores DBNull instead of
                        // propagating.
                        newRow[prop.Name] = prop.GetValue(toCabecera) ?? DBNull.Value;
                        if (newRow[prop.Name] is string)
                        {
                            newRow[prop.Name] = newRow[prop.Name].ToString().Trim();
                        }
                    }
                    catch (Exception ex)
                    {
                        newRow[prop.Name] = DBNull.Value;
                    }

                }
            }
            return newRow;
        }

        /// <summary>
        /// Comprobaciones a ejecutar antes de borrar un albarán que ya tiene entregas registradas (o abonos de las mismas) aplicadas o devueltas.
        /// </summary>
        /// <returns>Devuelve false/true si no se ha registrado/registrado correctamente la comprobación.</returns>
        protected internal override bool _Comprobaciones_Antes_Delete_Documento_Con_Entregas()
        {
            // Invoices perform no extra checks before deletion and always pass this step.
            return true;
        }

        /// <summary>
        /// Exposes the base header event dispatch to other classes in the assembly.
        /// </summary>
        protected internal void _Dispara_Event_Cab(CampsDocVentaCab teColumna, ewCampo toewCampo)
        {
            base._Dispara_Event_Cab(teColumna, toewCampo);
        }
        protected internal void _Dispara_Event_Lin(CampsDocVentaLin teColumna, object toLinia, ewCampo toewCampo)
        {
            // The line arrives as object and is cast to obveVanLinFRA. Any other type throws
            // InvalidCastException.
            base._Dispara_Event_Lin(teColumna, (obveVanLinFRA)toLinia, toewCampo);
        }
        protected void _Refacturar()
        {
            // Re-invoicing happens only with a loaded entry, pending delivery notes to update and
            // a non-blank entry number.
            if (_loAsiento != null && lstAlbaranesActualiza.Count > 0 && !string.IsNullOrWhiteSpace(_Asi))
            {
                if (_LinkForm)
                {
                    // The linked form is locked for the duration. lLoadFactura is switched off
                    // around _Facturar(false) and restored after, and the pending list is cleared
                    // so the same notes are not processed again.
                    FUNCTIONS._BloquearFormulario(typeof(FUNCTIONS), _oForm, true);
                }
                lLoadFactura = false;
                _Facturar(false);
                lLoadFactura = true;
                lstAlbaranesActualiza.Clear();
                if (_LinkForm)
                {
                    FUNCTIONS._BloquearFormulario(typeof(FUNCTIONS), _oForm, false);
                }
            }
        }

        /// <summary>
        /// Efectúa la destrucción manual de la clase para liberar memoria.
        /// </summary>
        protected override void _LiberarMemoria()
        {
            // Each delivery note, previous sale and payment forecast is disposed before its
            // collection is cleared and nulled. The null checks let the method run more than once,
            // and base cleanup runs last.
            FUNCTIONS._DisposeDatatable(ref _dtIvaFRA);
            if (_dicAlbaranes != null)
            {
                foreach (var loAlb in _dicAlbaranes.Keys)
                {
                    _dicAlbaranes[loAlb].Dispose();
                }
                _dicAlbaranes.Clear();
                _dicAlbaranes = null;
            }
            _RepefacCondiRetencion?.Clear();
            _RepefacCondiRetencion = null;
            dicCamposCab?.Clear();
            dicCamposCab = null;
            if (_ListaAlbaranesVenta != null)
            {
                foreach (obveVanTPV loAlb in _ListaAlbaranesVenta)
                {
                    loAlb.Dispose();
                }
                _ListaAlbaranesVenta.Clear();
                _ListaAlbaranesVenta = null;
            }
            lstAlbaranesActualiza?.Clear();
            lstAlbaranesActualiza = null;
            if (_blstPrevCob != null)
            {
                foreach (PrevisionCobro loPrevCobro in _blstPrevCob)
                {
                    loPrevCobro.Dispose();
                }
                _blstPrevCob?.Clear(); _blstPrevCob = null;
            }
            _oComisiones?.Clear(); _oComisiones = null;
            base._LiberarMemoria();
        }
        protected internal void procesoAnulacionFacturaSageNetwork()
        {
            // The cancellation is sent only when the SageNetwork flag is on and the company is
            // connected and synchronized.
            if (_lSageNetwork)
            {
                var empresa = new CallaBex.S50.SageNetwork.Negocio.SageNetworkEmpresaBU(EW_GLOBAL._Empresa);
                if (empresa.EmpresaConectadaSincronizada(EW_GLOBAL._Empresa._Codigo, EW_GLOBAL._Empresa._Guid_Id))
                {
                    var fact = new CallaBex.S50.SageNetwork.Negocio.SageNetworkFacturaVentaBU(_Empresa, _Numero, _Letra, _Cabecera._Guid_Id.Trim());
                    // The cancellation is also skipped when the invoice's SageNetwork record is
                    // marked deleted or its sync state has not gone beyond No_Sincronizado.
                    if (fact._Deleted != true && fact._EstadoSinc > CallaBex.S50.SageNetwork.Negocio.TipoEstadoSincronizacion.No_Sincronizado)
                    {
                        _EnviarAnulacionSageNetwork(_Empresa, _Numero, _Letra, _Cabecera._Guid_Id);
                    }
                }
            }
        }
    }
}
