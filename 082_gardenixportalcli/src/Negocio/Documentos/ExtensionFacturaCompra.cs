/*
 * Keeps a purchase invoice's accounting-entry state in step with the add-on's ExtensionAsientos
 * record. Each override runs in a Before or After phase, given by _eBeforeAfter. Loading reads
 * that state and shows the matching stamp. Deleting, unposting and leaving the document clear the
 * state and hide the stamps. Unposting is refused in the Before phase for invoices with a
 * registered state, and _Validar_Solo_Lectura makes them read-only unless _lNoValidarSoloLectura
 * is set. RevisarAsiento moves the add-on's ASI_EXPORT and ASI_PROCESO rows from a previous entry
 * guid to the invoice's current one, guarded by static ExtensionAsientos flags that
 * PermitirModificarAsiento resets.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.db;
using brinoria.docscompra;
using brinoria.formul;
using brinoria.functions;
using brinoria.interficies;
using gardenix.portalcli.Negocio.Clases;
using gardenix.portalcli.Negocio.Interficies;
using gardenix.portalcli.Negocio.Mantes;
using gardenix.portalcli.Visual;
using gardenix.portalcli.Visual.UserControls;




namespace gardenix.portalcli.Negocio.Documentos
{
    public class ExtensionFacturaCompra : ExtensionBaseFacturaCompra
    {
        /// <summary>
        /// RevisarAsiento only moves rows when this previous state is not SinRegistro.
        /// </summary>
        public ExtensionAsientos.Estado _oEstadoAnt = ExtensionAsientos.Estado.SinRegistro;
        /// <summary>
        /// Key of the last loaded document (company + number + entry); emptied on leaving, deleting
        /// or unposting, so the next _Load counts as a different document.
        /// </summary>
        private string _cKey = string.Empty;
        /// <summary>
        /// Previous entry guid; RevisarAsiento empties it only after a successful update, so a
        /// failed or skipped update keeps it for a later call.
        /// </summary>
        public string _cGuidAnt = string.Empty;
        /// <summary>
        /// Holds _lNoValidarSoloLectura across invoicing: saved in the Before phase of _Facturar
        /// and restored in the After phase.
        /// </summary>
        private bool _lNoValidarSoloLecturaAnt = false;

        /// <summary>
        /// When true, skips the read-only check and the unposting block; reset to false whenever a
        /// different document is loaded.
        /// </summary>
        protected internal bool _lNoValidarSoloLectura { get; set; }


        public void _ShowStamps(ExtensionAsientos.Estado toEstado)
        {
            IStamp oStamp = null;
            // Hiding every stamp first leaves at most one visible; SinRegistro and any other state
            // leave all hidden.
            _Stamps.ForEach(f => f._Mostrar = false);

            switch (toEstado)
            {
                case ExtensionAsientos.Estado.SinRegistro:
                    break;
                case ExtensionAsientos.Estado.NoModificado:
                    {
                        // Matched by exact runtime type of the stamp's control, taking the first
                        // match only.
                        oStamp = _Stamps.Where(f => f._Control.GetType() == typeof(SelloContabilizadaExportada)).FirstOrDefault();
                        if (oStamp != null)
                            oStamp._Mostrar = true;
                    }
                    break;
                case ExtensionAsientos.Estado.Modificado:
                    {
                        oStamp = _Stamps.Where(f => f._Control.GetType() == typeof(SelloContabilizadaModificada)).FirstOrDefault();
                        if (oStamp != null)
                            oStamp._Mostrar = true;
                    }
                    break;
                default:
                    break;

            }

            // For a registered state the form's own "sello_contabilizada" control is hidden, so
            // only the add-on stamp shows.
            if (toEstado != ExtensionAsientos.Estado.SinRegistro)
            {
                if (_Mantegrid != null)
                {
                    Form oForm = _Mantegrid.FindForm();
                    if (oForm != null)
                    {
                        Control oControl = ((FormBase)oForm)._FindControl("sello_contabilizada");
                        if (oControl != null)
                        {
                            oControl.Visible = false;
                        }
                    }
                }
            }

            // Final pass over the grid and stamp list, done for every state including SinRegistro.
            FunctionsPortalCli._RevisarSello(_Mantegrid, _Stamps);
        }


        public override bool _Load(string tcEmpresa, string tcNumero, string tcLetra = "")
        {
            // Base load runs first because the state is read from the _Documento it fills.
            bool llReturn = base._Load(tcEmpresa, tcNumero, tcLetra);

            if (llReturn && _eBeforeAfter == TipoExecute.After)
            {
                // Example: company "01", number "5" and entry "A" give "015A"; reloading the same
                // invoice gives the same key.
                string lcKey = tcEmpresa + tcNumero + _Documento._Asi;
                if (_cKey != lcKey)
                {
                    if (!string.IsNullOrWhiteSpace(_Documento._Numero))
                    {
                        // A blank number means no document is loaded, so state and stamps are left
                        // as they were.
                        ExtensionAsientos oAsiento = (ExtensionAsientos)_Documento._oAsiento._Addons[PORTALCLI._NombreAddOn];

                        _Estado = oAsiento._Estado;

                        _ShowStamps(_Estado);
                    }

                    _cKey = lcKey;
                    // A different document clears the bypass, so the read-only check applies
                    // again.
                    _lNoValidarSoloLectura = false;
                }
                else
                {
                    #region Retomar Estado Antiguo

                    // Same invoice reloaded: state and stamps are refreshed, but the key and
                    // bypass flag are kept.
                    if (!string.IsNullOrWhiteSpace(_Documento._Numero))
                    {
                        ExtensionAsientos oAsiento = (ExtensionAsientos)_Documento._oAsiento._Addons[PORTALCLI._NombreAddOn];

                        _Estado = oAsiento._Estado;

                        _ShowStamps(_Estado);
                    }

                    #endregion
                }

            }//if (llReturn && _eBeforeAfter == TipoExecute.After)


            return llReturn;
        }//public override bool _Load(string tcEmpresa, string tcNumero, string tcLetra = "")


        public override bool _Abandonar_Documento(bool tbNoValidarDocumento = false, bool tlSalirDocumento = false)
        {
            // RevisarAsiento and PermitirModificarAsiento act only in the After phase, whatever
            // the base call returned.
            bool llReturn = base._Abandonar_Documento(tbNoValidarDocumento, tlSalirDocumento);

            // Order matters: RevisarAsiento reads _PermitirEliminarAsiento before
            // PermitirModificarAsiento sets it to false.
            RevisarAsiento();
            PermitirModificarAsiento(false);

            if (llReturn && _eBeforeAfter == TipoExecute.After)
            {
                // Cleared key makes the next _Load treat any document as new.
                _cKey = string.Empty;
                _Estado = ExtensionAsientos.Estado.SinRegistro;

                _ShowStamps(_Estado);
            }//if (llReturn && _eBeforeAfter == TipoExecute.After)


            return llReturn;

        }//public override bool _Abandonar_Documento(bool tbNoValidarDocumento = false, bool tlSalirDocumento = false) 

        public override bool _Facturar(bool tlRepeticion = false)
        {
            // In the Before phase PermitirModificarAsiento does nothing, since it only acts in the
            // After phase; the bypass flag is saved here.
            if (_Documento != null && _eBeforeAfter == TipoExecute.Before)
            {
                PermitirModificarAsiento(false);
                _lNoValidarSoloLecturaAnt = _lNoValidarSoloLectura;
            }

            if (_eBeforeAfter == TipoExecute.After)
            {
                // Rows move to the new entry guid once invoicing has run, then the saved bypass
                // flag is restored.
                RevisarAsiento();
                _lNoValidarSoloLectura = _lNoValidarSoloLecturaAnt;
            }

            // Base runs after the extension's work in both phases, and its result is returned.
            return base._Facturar(tlRepeticion);
        }



        public override bool _Delete()
        {
            // The base result is not used; this method returns true in both phases.
            base._Delete();

            PermitirModificarAsiento(true);

            // Before phase: only a warning for an invoice with a non-empty entry and a registered
            // state; deletion carries on.
            if (!_Documento._oAsiento._Documento_Vacio() && _eBeforeAfter == TipoExecute.Before && _Estado != ExtensionAsientos.Estado.SinRegistro)
            {
                FUNCTIONS._MessageBox("Vas a eliminar una factura que has exportado a Sage Despachos. Recuerda informar a tu despacho que has eliminado la factura en el caso que ya le hayas enviado los datos exportados.",
                                      System.Windows.Forms.MessageBoxButtons.OK,
                                      System.Windows.Forms.MessageBoxIcon.Asterisk,
                                      System.Windows.Forms.MessageBoxDefaultButton.Button1,
                                      System.Windows.Forms.DialogResult.OK, true);
            }

            // After phase: the record's state and entry link are removed and this instance is
            // reset to SinRegistro.
            if (_eBeforeAfter == TipoExecute.After && _Estado != ExtensionAsientos.Estado.SinRegistro)
            {
                ExtensionAsientos oAsiento = (ExtensionAsientos)_Documento._oAsiento._Addons[PORTALCLI._NombreAddOn];
                oAsiento._RemoveEstado();
                oAsiento._RemoveAsi();

                _cKey = string.Empty;
                _Estado = ExtensionAsientos.Estado.SinRegistro;

                _ShowStamps(_Estado);
            }//if (_eBeforeAfter == TipoExecute.After && _Estado != ExtensionAsientos.Estado.SinRegistro)



            return true;
        }//public override bool _Delete()


        public override bool _Descontabilizar()
        {
            PermitirModificarAsiento();

            // Unlike _Delete, returning false here stops unposting of a registered invoice unless
            // the bypass flag is set.
            if (!_Documento._oAsiento._Documento_Vacio() && _eBeforeAfter == TipoExecute.Before && this._Estado != ExtensionAsientos.Estado.SinRegistro && !_lNoValidarSoloLectura)
            {
                FUNCTIONS._MessageBox("La factura ha sido exportada a Sage Despachos. Para descontabilizarla, debes utilizar las opciones disponibles dentro del botón 'Opciones' para el add-on Mi Asesoría.",
                                      System.Windows.Forms.MessageBoxButtons.OK,
                                      System.Windows.Forms.MessageBoxIcon.Asterisk,
                                      System.Windows.Forms.MessageBoxDefaultButton.Button1,
                                      System.Windows.Forms.DialogResult.OK, true);
                return false;
            }

            // Same cleanup as after deletion: record state and entry link removed, key and stamps
            // reset.
            if (_eBeforeAfter == TipoExecute.After && _Estado != ExtensionAsientos.Estado.SinRegistro)
            {
                ExtensionAsientos oAsiento = (ExtensionAsientos)_Documento._oAsiento._Addons[PORTALCLI._NombreAddOn];
                oAsiento._RemoveEstado();
                oAsiento._RemoveAsi();

                _cKey = string.Empty;
                _Estado = ExtensionAsientos.Estado.SinRegistro;

                _ShowStamps(_Estado);
            }//if (_eBeforeAfter == TipoExecute.After && _Estado != ExtensionAsientos.Estado.SinRegistro)

            return true;

        }//public override bool _Descontabilizar()




        /// <summary>
        /// Read-only applies only in the After phase, with a document loaded, no bypass and a
        /// registered state; the Before phase always returns false.
        /// </summary>
        public override bool _Validar_Solo_Lectura()
        {
            return (_eBeforeAfter == TipoExecute.After &&
                    _Documento != null &&
                    !_lNoValidarSoloLectura &&
                    _Estado != ExtensionAsientos.Estado.SinRegistro);
        }//public override bool _Validar_Solo_Lectura()


        private void RevisarAsiento()
        {
            if (_eBeforeAfter == TipoExecute.After)
            {
                // Static flag shared by all instances; PermitirModificarAsiento sets it to false
                // in the After phase.
                if (ExtensionAsientos._PermitirEliminarAsiento)
                {
                    if (!string.IsNullOrWhiteSpace(_cGuidAnt) && _oEstadoAnt != ExtensionAsientos.Estado.SinRegistro)
                    {
                        string lcGuidNew = ObtenerGuid();

                        // No guid found means nothing is updated and _cGuidAnt is kept.
                        if (!string.IsNullOrWhiteSpace(lcGuidNew))
                        {
                            // Both updates go in one batch. Example: rows whose asi equals the old
                            // guid get the new guid in both tables.
                            if (!DB.SQLExec
                            (
                                "update " + DB.SQLDatabase(PORTALCLI._NombreAddOn, "ASI_EXPORT") + "  " +
                                @"                              
                                  set asi=" + DB.SQLString(lcGuidNew) + @"
                                  where asi=" + DB.SQLString(_cGuidAnt) + @";
                                  update " + DB.SQLDatabase(PORTALCLI._NombreAddOn, "ASI_PROCESO") + @"
                                  set asi = " + DB.SQLString(lcGuidNew) + @"
                                   where asi = " + DB.SQLString(_cGuidAnt)
                            ))
                            {
                                // On failure the error is logged and _cGuidAnt is kept.
                                DB.Registrar_Error(new Exception(DB.Error_Message));
                                return;
                            }

                            _cGuidAnt = string.Empty;
                        }//if (!string.IsNullOrWhiteSpace(lcGuidNew))
                    }//if (!string.IsNullOrWhiteSpace(_cGuidAnt) && _oEstadoAnt != ExtensionAsientos.Estado.SinRegistro)
                }//if(ExtensionAsientos._PermitirEliminarAsiento)
            }//if (_eBeforeAfter == TipoExecute.After)
        }//private void RevisarAsiento()


        private string ObtenerGuid()
        {
            string lcGuid = string.Empty;

            // Only ewDocCompraFACTURA documents are looked up; any other type gets an empty
            // string.
            if (_Documento is ewDocCompraFACTURA)
            {
                // Joins asientos to c_albcom on company and asi, filtered by the invoice's
                // company, supplier and number with spaces trimmed on both sides.
                string lcSql = @"select guid from {0} a
                                  inner join {1} alb on alb.empresa = a.EMPRESA and alb.asi = a.asi
                                 where alb.empresa = {2} and alb.proveedor = {3} and ltrim(rtrim(alb.numero)) = {4}";

                lcSql = string.Format(lcSql,
                                      DB.SQLDatabase("gestion", "asientos"),
                                      DB.SQLDatabase("gestion", "c_albcom"),
                                      DB.SQLString(this._Documento._Empresa),
                                      DB.SQLString(this._Documento._Proveedor),
                                      DB.SQLString(this._Documento._Cabecera._Numero.Trim()));

                DataTable dtTemp = new DataTable();
                if (DB.SQLExec(lcSql, ref dtTemp) && dtTemp != null && dtTemp.Rows.Count > 0)
                {
                    // With no ORDER BY, the first of several matching rows is not in a set order.
                    lcGuid = Convert.ToString(dtTemp.Rows[0]["guid"]);
                }


                // Table is disposed whether the query succeeded or not.
                FUNCTIONS._DisposeDatatable(dtTemp);
            }//if (_Documento is ewDocCompraFACTURA)


            return lcGuid;
        }//private string ObtenerGuid()





        /// <summary>
        /// After phase only: disallows deleting entries and allows deleting the state, through
        /// static flags seen by every instance; the Before phase leaves them unchanged.
        /// </summary>
        private void PermitirModificarAsiento(bool tlEliminarEstado = true)
        {
            if (_eBeforeAfter == TipoExecute.After)
            {
                ExtensionAsientos._PermitirEliminarAsiento = false;
                ExtensionAsientos._PermitirEliminarEstado = true;
            }
        }//private void PermitirModificarAsiento()

    }
}
