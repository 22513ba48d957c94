/*
 * Keeps a sales quote in step with the service record linked to it in the add-on's C_SERVICIOS
 * table. Every lookup goes through _ExisteServicio, keyed on the current company plus the quote's
 * number and letter. Its answer decides whether a new service is generated or the existing one is
 * opened, whether delete or transfer is refused, and which of two stamp images appears on the
 * document form. The stamps are created on first use and are shown or hidden after load,
 * generation, closing the service form, abandon and delete. Save and delete also rewrite totals in
 * the linked service row, but only while that row's ALBARAN is blank.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Dynamic;

using brinoria.ewbase;
using brinoria.formul;

using brinoria.interficies;
using brinoria.db;
using brinoria.@global;


using brinoria.objetos.UserControls;
using brinoria.docsven;




namespace gardenix.services.Negocio.Documentos
{
    public class ExtensionPresupuestoVenta : _ExtensionDocVentaDocumento
    {
        #region Variables

        /// <summary>
        /// Generator built by the latest _GenerarServicio call; each call replaces it with a new
        /// one bound to this extension.
        /// </summary>
        private Negocio.Clases.GenerarServicio GenerarServicio;

        /// <summary>
        /// Stamp for a linked service that is not finished. ConfigurarSellos creates it once and
        /// adds it to the document form's controls.
        /// </summary>
        protected internal ewSello _loSelloServicioAbierto;
        /// <summary>
        /// Stamp for a finished service. It sits at the same position as the open stamp, and its
        /// visibility is the complement of the open stamp's, so at most one of them shows.
        /// </summary>
        protected internal ewSello _loSelloServicioCerrado;

        /// <summary>
        /// Set only by the parameterless _MostrarServicio, so the finalizer can detach the
        /// FormClosed handler from that service's form.
        /// </summary>
        private Services services = null;

        #endregion

        #region Constructores

        #endregion

        #region Propiedades

        #endregion

        #region Métodos

        /// <summary>
        /// Generates a service only when _MostrarServicio finds none linked; when one exists, that
        /// call opens it instead. tlHecho is never set to true, so every path returns false.
        /// </summary>
        public bool _GenerarServicio()
        {
            bool tlHecho = false;

            if(!_MostrarServicio())
            {
                this.GenerarServicio = new Clases.GenerarServicio(this);
                this.GenerarServicio._Generar(null);

                // Refreshes the stamps so the newly linked service shows at once.
                ConfigurarSellos();
            }

            return tlHecho;
        }

        /// <summary>
        /// Same flow as the overload above, except datos is passed to _Generar where that overload
        /// passes null.
        /// </summary>
        public bool _GenerarServicio(Clases.GenerarServicio.DatosGenerarServicio datos)
        {
            bool tlHecho = false;

            if(!_MostrarServicio())
            {
                this.GenerarServicio = new Clases.GenerarServicio(this);
                this.GenerarServicio._Generar(datos);

                ConfigurarSellos();
            }

            return tlHecho;
        }

        /// <summary>
        /// Reads the service row whose EMPRESA, PTO and PTOLETRA match the quote. The out values
        /// come from numero, letra, acabado and presup. Callers treat a non-blank presup as marking
        /// a broken-down quote. The method returns true only when the service number is non-blank.
        /// </summary>
        public bool _ExisteServicio(out string numero, out string letra, out bool cerrado, out string numeroDesglosado)
        {
            // The company comes from the global "wc_empresa" variable, not from the document.
            string tcEmpresa = EW_GLOBAL._GetVariable("wc_empresa").ToString();
            string tcTabla = "C_SERVICIOS";
            string[] tcCampoClave = { "EMPRESA", "PTO", "PTOLETRA" };
            string[] tcValorClave = { tcEmpresa, this._Documento._Numero, this._Documento._Letra };

            Dictionary<string, object> dic = DB.SQLREGValor(tcTabla, tcCampoClave, tcValorClave, SERVICES._NombreAddOn);

            numero = dic["numero"].ToString();
            letra = dic["letra"].ToString();
            cerrado = Convert.ToBoolean(dic["acabado"]);
            numeroDesglosado = dic["presup"].ToString();

            return !string.IsNullOrWhiteSpace(numero);
        }

        /// <summary>
        /// Returns whether a linked service exists, even when no form is opened. The service form
        /// opens only if the quote has a linked form.
        /// </summary>
        public bool _MostrarServicio()
        {
            bool tlHecho = false;

            string tcNumero = "";
            string tcLetra = "";
            string idServicio = "";


            bool tlCerrado = false;
            tlHecho = _ExisteServicio(out tcNumero, out tcLetra, out tlCerrado, out idServicio);
             

            if(tlHecho && ((obveVanPRESUP)this._Documento)._LinkForm)
            {
                // A new wrapper is created on every call and kept in the field for the finalizer.
                this.services = new Services();
                this.services._Letra = tcLetra;
                this.services._Numero = tcNumero;
                _MostrarServicio(this.services);
            }

            return tlHecho;
        }

        /// <summary>
        /// Opens the given service's maintenance form. Subscribing to FormClosed makes the stamps
        /// re-evaluate after the user closes it, for example once the service has been finished.
        /// </summary>
        public bool _MostrarServicio(Services services)
        {
            bool tlHecho = (services != null && !string.IsNullOrWhiteSpace(services._Numero));

            if(tlHecho && ((obveVanPRESUP)this._Documento)._LinkForm)
            {
                services._Show();
                ((FormBase)services._FormMante).FormClosed += ExtensionPresupuestoVenta_FormClosed;
            }

            return tlHecho;
        }

        /// <summary>
        /// Re-reads the service so the stamp matches any change made in the service form.
        /// </summary>
        private void ExtensionPresupuestoVenta_FormClosed(object sender, FormClosedEventArgs e)
        {
            ConfigurarSellos();
        }

        /// <summary>
        /// Detaches only the form of the wrapper stored in the field. Wrappers passed directly to
        /// the other _MostrarServicio overload are not tracked here.
        /// </summary>
        ~ExtensionPresupuestoVenta()
        {
            if(this.services != null && this.services._FormMante != null)
            {
                ((FormBase)this.services._FormMante).FormClosed -= ExtensionPresupuestoVenta_FormClosed;
                this.services = null;
            }

        }

        #endregion

        #region _ExtensionDocumento

        #region Protegidos
        #endregion

        #region Eventos


        public override bool _Load()
        {
            bool tlHecho = base._Load();

            if(tlHecho)
            {
                ConfigurarSellos();
            }

            return tlHecho;
        }

        /// <summary>
        /// Stamps are placed only in the After pass, once the document has loaded.
        /// </summary>
        public override bool _Load(string tcEmpresa, string tcNumero, string tcLetra = "")
        {
            bool tlHecho = base._Load(tcEmpresa, tcNumero, tcLetra);

            if(tlHecho && this._eBeforeAfter == TipoExecute.After)
            {
                ConfigurarSellos();
            }

            return tlHecho;
        }

        /// <summary>
        /// Hides the stamps in the After pass, then delegates to the base.
        /// </summary>
        public override bool _Abandonar_Documento(bool tbNoValidarDocumento = false, bool tlSalirDocumento = false)
        {

            if(this._eBeforeAfter == TipoExecute.After)
            {
                OcultarSellos();
            }

            return base._Abandonar_Documento(tbNoValidarDocumento, tlSalirDocumento);
        }

        /// <summary>
        /// In the Before pass, after a successful base save, copies the quote totals into the
        /// linked service. Example: header amount 100 and SUMACOSTOT 60 give TOTINGRESO 100 and
        /// BENEFICIO 40, and TOTDOCUM takes the footer total. Rows with a non-blank ALBARAN keep
        /// their values.
        /// </summary>
        public override bool _Save(bool tbForzarGuardarLineas = false)
        {
            bool tlHecho = base._Save(tbForzarGuardarLineas);

            if (tlHecho && this._eBeforeAfter == TipoExecute.Before)
            {
                int tnNumFilasAfectadas = 0;

                dynamic tDoc = this._Documento;

                // The key is built in EMPRESA + PTOLETRA + PTO order, matching the concatenated
                // columns in the WHERE clause.
                string tcKey = tDoc._Empresa + tDoc._Letra + tDoc._Numero;

                string tcSql = string.Format("UPDATE {0}" 
                        + " SET TOTINGRESO = CASE WHEN (LTRIM(RTRIM(ALBARAN)) = '') THEN {1} ELSE (TOTINGRESO) END, "
                        + " BENEFICIO = CASE WHEN (LTRIM(RTRIM(ALBARAN)) = '') THEN {1} - SUMACOSTOT ELSE (BENEFICIO) END, " 
                        + " TOTDOCUM = CASE WHEN (LTRIM(RTRIM(ALBARAN)) = '') THEN {2} ELSE (TOTDOCUM) END " 
                        + " WHERE EMPRESA + PTOLETRA + PTO = {3} "
                        , DB.SQLDatabase(SERVICES._NombreAddOn, "C_SERVICIOS")
                        , DB.SQLString(tDoc._Cabecera._Importe)
                        , DB.SQLString(tDoc._Pie._TotalImporte)
                        , DB.SQLString(tcKey));

                // The row count is not checked. When no service is linked, zero rows change and
                // the save still succeeds.
                DB.SQLExec(tcSql, out tnNumFilasAfectadas);
            }

            return tlHecho;
        }

        /// <summary>
        /// The link check runs only in the Before pass, so idServicio is filled, and the unlink
        /// update below runs, only in that pass.
        /// </summary>
        public override bool _Delete()
        {

            string idServicio = "";

            if(this._eBeforeAfter == TipoExecute.Before)
            {
                string tcNumero = "";
                string tcLetra = "";
                bool tlCerrado = false;
                bool tlHecho = _ExisteServicio(out tcNumero, out tcLetra, out tlCerrado, out idServicio);

                // Refuses deletion when a service is linked through a quote that is not broken
                // down. With no linked form, no message is shown and deletion continues.
                if(tlHecho && string.IsNullOrWhiteSpace(idServicio) && ((obveVanPRESUP)this._Documento)._LinkForm)
                {
                    ((obveVanPRESUP)this._Documento)._FormDocumento._MessageBox("El presupuesto está asociado al servicio "
                        + tcLetra + " " + tcNumero
                        + "." + Environment.NewLine
                        + "Primero debe borrar el servicio"
                        , "Partes de servicios"
                        , MessageBoxButtons.OK
                        , MessageBoxIcon.Error
                        , MessageBoxDefaultButton.Button1);

                    return false;
                }

                
            }

            if(this._eBeforeAfter == TipoExecute.After)
            {
                OcultarSellos();
            }

            // The base delete runs in both passes.
            if(base._Delete())
            {
                // When the quote was a broken-down one, this clears every quote reference in the
                // service row. It zeroes the totals only when ALBARAN is blank.
                if(!string.IsNullOrWhiteSpace(idServicio))
                {
                    string tcEmpresa = EW_GLOBAL._GetVariable("wc_empresa").ToString();

                    string tcSql = "UPDATE " 
                        + DB.SQLDatabase(SERVICES._NombreAddOn, "C_SERVICIOS") 
                        + " SET PTO_EJER = '', PTO = '', PTOLETRA = '', PRES_EJER = '', PRESUP = '', PRES_LET = '', " 
                        + " TOTINGRESO = CASE WHEN (LTRIM(RTRIM(ALBARAN)) = '') THEN (0) ELSE (TOTINGRESO) END, " 
                        + " BENEFICIO = CASE WHEN (LTRIM(RTRIM(ALBARAN)) = '') THEN (0) ELSE (BENEFICIO) END, " 
                        + " TOTDOCUM = CASE WHEN (LTRIM(RTRIM(ALBARAN)) = '') THEN (0) ELSE (TOTDOCUM) END " 
                        + " WHERE EMPRESA = " + DB.SQLString(tcEmpresa) 
                        + " AND PTO = " + DB.SQLString(this._Documento._Numero) 
                        + " AND PTOLETRA = " + DB.SQLString(this._Documento._Letra);

                    DB.SQLExec(tcSql);
                }

                return true;
            }
            else
            {
                return false;
            }
            
        }

        /// <summary>
        /// Mirror of the delete check: a broken-down quote, with non-blank presup, cannot be
        /// transferred from here. It must be transferred from the service.
        /// </summary>
        public override bool _Validaciones_Previas_Documento()
        {
            string tcNumero = "";
            string tcLetra = "";

            string idServicio = "";

            bool tlCerrado = false;
            bool tlHecho = _ExisteServicio(out tcNumero, out tcLetra, out tlCerrado, out idServicio);

            if(tlHecho && !string.IsNullOrWhiteSpace(idServicio) && ((obveVanPRESUP)this._Documento)._LinkForm)
            {
                ((obveVanPRESUP)this._Documento)._FormDocumento._MessageBox("El presupuesto está asociado al servicio "
                    + tcLetra + " " + tcNumero
                    + "." + Environment.NewLine
                    + "Al ser presupuesto desglosado deberá trapasarlo desde el servicio."
                    , "Partes de servicios"
                    , MessageBoxButtons.OK
                    , MessageBoxIcon.Error
                    , MessageBoxDefaultButton.Button1);

                return false;
            }

            return base._Validaciones_Previas_Documento();
        }
        #endregion

        #endregion

        #region Funciones varias


        /// <summary>
        /// Returns without changes when there is no document or no linked form. Otherwise it
        /// queries the service, creates any missing stamp, and sets visibility. Example: a service
        /// exists with acabado true, so the closed stamp shows and the open one is hidden. With no
        /// service, both are hidden.
        /// </summary>
        private void ConfigurarSellos()
        {

            bool tlHecho = false;

            string tcNumero = "";
            string tcLetra = "";
            bool tlCerrado = false;
            string idServicio = "";

            if(this._Documento == null)
            {
                return;
            }
            else
            {
                if(((obveVanPRESUP)this._Documento)._LinkForm == false)
                {
                    return;
                }
            }

            tlHecho = _ExisteServicio(out tcNumero, out tcLetra, out tlCerrado, out idServicio);

            if(this._loSelloServicioAbierto == null)
            {
                // Both stamps use the same Name value.
                this._loSelloServicioAbierto = new ewSello()
                {
                    Name = "_loSelloAcabado",
                    Size = new Size(200, 200),
                    _TipoSello = ewSello.enumTipoSellos.Imagen,
                    _Imagen = brinoria.images.Properties.Resources.sello_Servicio_Abierto
                };

                // Double-clicking a stamp opens the linked service through the parameterless
                // _MostrarServicio.
                this._loSelloServicioAbierto.DoubleClick += _loSelloServicio_DoubleClick;

                ((obveVanPRESUP)this._Documento)._FormDocumento.Controls.Add(this._loSelloServicioAbierto);
            }

            if(this._loSelloServicioCerrado == null)
            {
                this._loSelloServicioCerrado = new ewSello()
                {
                    Name = "_loSelloAcabado",
                    Size = new Size(200, 200),
                    _TipoSello = ewSello.enumTipoSellos.Imagen,
                    _Imagen = brinoria.images.Properties.Resources.sello_Servicio_Cerrado
                };

                this._loSelloServicioCerrado.DoubleClick += _loSelloServicio_DoubleClick;

                ((obveVanPRESUP)this._Documento)._FormDocumento.Controls.Add(this._loSelloServicioCerrado);
            }

            if(this._loSelloServicioAbierto != null)
            {
                // Brought to front so the stamp stays above the form's other controls, including
                // controls added after it.
                this._loSelloServicioAbierto?.BringToFront();
                this._loSelloServicioAbierto.Visible = (tlHecho & !tlCerrado);
                this._loSelloServicioAbierto.Left = 375;
                this._loSelloServicioAbierto.Top = 395;
            }

            if(this._loSelloServicioCerrado != null)
            {
                this._loSelloServicioCerrado?.BringToFront();
                this._loSelloServicioCerrado.Visible = (tlHecho & tlCerrado);
                this._loSelloServicioCerrado.Left = 375;
                this._loSelloServicioCerrado.Top = 395;
            }
        }

        private void _loSelloServicio_DoubleClick(object sender, EventArgs e)
        {
            _MostrarServicio();
        }

        /// <summary>
        /// Hides both stamps without querying the database, under the same document and form guards
        /// as ConfigurarSellos.
        /// </summary>
        private void OcultarSellos()
        {
            if(this._Documento == null)
            {
                return;
            }
            else
            {
                if(((obveVanPRESUP)this._Documento)._LinkForm == false)
                {
                    return;
                }
            }

            if(this._loSelloServicioAbierto != null)
            {
                this._loSelloServicioAbierto.Visible = false;
            }

            if(this._loSelloServicioCerrado != null)
            {
                this._loSelloServicioCerrado.Visible = false;
            }
        }

        #endregion
    }
}
