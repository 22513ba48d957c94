using brinoria.contabilidad.UserControls;
using brinoria.empresa;
using brinoria.@global;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.contabilidad
{
    public partial class frmSIIAdicionales : frmAsientosBaseTipo
    {
        /// <summary>
        /// Empresa activa
        /// </summary>
        protected internal Empresa _oEmpresa = EW_GLOBAL._Empresa;
        /// <summary>
        /// Instancia de la empresa
        /// </summary>
        internal protected Empresa loEmp = EW_GLOBAL._Empresa;

        public frmSIIAdicionales()
        {
            InitializeComponent();

            // Skipping this in the designer keeps the setup code from touching company data at
            // design time.
            if (!DesignMode)
            {
                ConfigurarFormulario();
            }
        }

        private void ConfigurarFormulario()
        {
            btBorrar.Visible = false; //no usamos el botón borrar
            chkISP.Visible = false;

            //Establecemos la máxima longitud del texto según el campo en base de datos.
            txtNifSucedidaEmitidas.MaxLength = 120;
            // The NIF boxes get no MaxLength in the designer, so the limit is set here.
            txtNifSucedidaRecibidas.MaxLength = 120;
            txtNifSucedidaIntra.MaxLength = 120;
            txtNifSucedidaSeguros.MaxLength = 120;
        }

        /// <summary>
        /// Valida los datos del objeto
        /// </summary>
        /// <returns></returns>
        protected override bool _Validar()
        {
            //si lo hemos entrado porque habia una factura simplificada
            //y creamos un asiento con mas de una factura 
            //no dejamos continuar porque no podemos editar los datos SII en ese caso.
            if (_oAsientoBind._Facturas.Count > 1)
            {
                // When an entry holds more than one invoice there is no single invoice to attach
                // the SII data to, so saving is blocked.
                _MessageBox("No es posible entrar campos adicionales del SII cuando en un mismo asiento se ha contabilizado más de una factura."
                    , MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2, DialogResult.No);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Manejador visiblechanged
        /// </summary>
        protected override void _VisibleChanged()
        {
            //llamamos al visiblechanged base
            base._VisibleChanged();

            switch (_oAsiento._TipoLibroSII())
            {
                case eTipoLibroSII.Emitidas:

                    //quitamos los tabs que no correspondan
                    ewtabAdicionales.TabPages.Remove(tabRecibidas);
                    ewtabAdicionales.TabPages.Remove(tabIntracom);
                    ewtabAdicionales.TabPages.Remove(tabSeguros);

                    //los campos del articulo 25 y las rectificativas por devengo no se envian al SII si el emisitor es exento.
                    if (_oAsiento._Operacion != (int)eOperacionesAsientos.ExentaArt25 || ((Asientos)_oAsiento)._llIvaExento)
                        ewtabAdicionales.TabPages.Remove(tabArt25);

                    // The accrual tab is only shown for corrective invoices or replacement
                    // corrective invoices, and never when the issuer is exempt.
                    if ((_oAsiento._Operacion != (int)eOperacionesAsientos.ModificacionFraInicialAAPP
                        && _oAsiento._Operacion != (int)eOperacionesAsientos.FacturaSustitucionSimplificada)
                        || ((Asientos)_oAsiento)._llIvaExento)
                        ewtabAdicionales.TabPages.Remove(tabDevengo);

                    // For a replacement, the same tab is reused for the original simplified
                    // invoice. Its title and tooltip change, and the browser is switched to
                    // simplified invoice mode.
                    if (_oAsiento._Operacion == (int)eOperacionesAsientos.FacturaSustitucionSimplificada)
                    {
                        tabDevengo.Text = "Sustitución Fra. Simplificada";
                        ewPanelTituloFacturaOriginal._Titulo = "Factura original";
                        btBrowFacturasDevengoSII._Tooltip = "Seleccionar factura original";
                        btBrowFacturasDevengoSII._ModoBrowserFraSimplificada = true;
                    }

                    // The RECM box is shown only when the company has opted into that scheme.
                    chkRECM.Visible = _oEmpresa._SIIAcogidaRECM;
                    break;
                case eTipoLibroSII.Recibidas:
                    //quitamos los tabs que no correspondan

                    ewtabAdicionales.TabPages.Remove(tabEmitidas);
                    ewtabAdicionales.TabPages.Remove(tabIntracom);
                    ewtabAdicionales.TabPages.Remove(tabSeguros);
                    ewtabAdicionales.TabPages.Remove(tabDevengo);

                    //los campos del articulo 25 no se envian al SII si el emisitor es exento.
                    if (_oAsiento._Operacion != (int)eOperacionesAsientos.ExentaArt25 || ((Asientos)_oAsiento)._llIvaExento)
                        ewtabAdicionales.TabPages.Remove(tabArt25);

                    // The DUA layout is only adjusted for the received ledger, because the DUA
                    // fields are on tabRecibidas.
                    RevisarApartadoDUA();
                    break;
                case eTipoLibroSII.Intracomunitarias:
                    //quitamos los tabs que no correspondan
                    ewtabAdicionales.TabPages.Remove(tabRecibidas);
                    ewtabAdicionales.TabPages.Remove(tabEmitidas);
                    ewtabAdicionales.TabPages.Remove(tabSeguros);
                    ewtabAdicionales.TabPages.Remove(tabArt25);
                    ewtabAdicionales.TabPages.Remove(tabDevengo);
                    break;
                case eTipoLibroSII.Seguros:
                    //quitamos los tabs que no correspondan
                    ewtabAdicionales.TabPages.Remove(tabRecibidas);
                    ewtabAdicionales.TabPages.Remove(tabEmitidas);
                    ewtabAdicionales.TabPages.Remove(tabIntracom);
                    ewtabAdicionales.TabPages.Remove(tabArt25);
                    ewtabAdicionales.TabPages.Remove(tabDevengo);
                    break;
                case eTipoLibroSII.Metalico:
                    //solo hay el apartado de revision de factura simplificada que esta todo el rato visible.
                    break;

                default:
                    break;
            }

            //Tenemos en cuenta si es territorio canarias u operacion sujeta II.EE gestionado por la CAC
            PaginaOperativasOperacionSugetaIEEGestionadoCAC();
        }

        /// <summary>
        /// Define si es territorio canarias, a partir de los territorios SII de la empresa.
        /// </summary>
        protected bool _EsTerritorioCanarias()
        {
            // Territory code 5 stands for the Canary Islands. The second territory only counts
            // when the company manages territories.
            if (loEmp._SIITerri == 5 //codigo SII de territorio de canarias
                || (loEmp._SIIGestionTerritorios && loEmp._SIITerriTerritorio2 == 5)) //codigo SII de territorio de canarias
                return true;
            return false;
        }

        /// <summary>
        /// Indica si hay que mostrar la página de operación sujeta II.EE gestionado por la CAC
        /// </summary>
        /// <returns>true Mostrar pagina | false Ocultar pagina</returns>
        protected bool _MostrarPaginaOperacionSugetaIEEGestionadoCAC()
        {
            // Both conditions must hold: the company is in the Canary territory and the entry uses
            // the II.EE operation handled by the CAC.
            return _EsTerritorioCanarias() && _oAsiento._Operacion == (int)eOperacionesAsientos.OperacionSujetaIIEEGestionadoCAC;
        }
        /// <summary>
        /// Muestra u oculta la página de operación sujeta II.EE gestionado por la CAC
        /// </summary>
        private void PaginaOperativasOperacionSugetaIEEGestionadoCAC()
        {
            var mostrar = _MostrarPaginaOperacionSugetaIEEGestionadoCAC();
            MostrarOcultarPagina(tpCAC, mostrar);

            // The user control is hidden together with its page, so its contents are never visible
            // on their own.
            datosOperacionSugetaIEEGestionadoCAC.Visible = mostrar;
        }

        private void MostrarOcultarPagina(TabPage toTabPage, bool tlMostrar, bool tlDeshabilitar = false)
        {
            if (tlMostrar)
            {
                toTabPage.Enabled = true;
                // A null Parent means the page was taken out of the tab control earlier. Setting
                // Parent adds it back at the end of the tab list and selects it so the user sees
                // it.
                if (toTabPage.Parent == null)
                {
                    toTabPage.Parent = ewtabAdicionales;
                    ewtabAdicionales.SelectedTab = toTabPage;
                }
                return;
            }
            // A page that is not in the tab control is already hidden, so it is neither disabled
            // nor removed.
            if (!ewtabAdicionales.TabPages.Contains(toTabPage))
                return;
            // Disabling keeps the page visible but read-only in place, instead of removing it.
            if (tlDeshabilitar)
            {
                toTabPage.Enabled = false;
                return;
            }
            ewtabAdicionales.TabPages.Remove(toTabPage);
        }

        /// <summary>
        /// Solo mostraremos los justificantes del modelo 599 y CLC cuando sea empresa canaria
        /// </summary>
        private void RevisarApartadoDUA()
        {
            //explicacion Aeat sobre el canal canario
            //(EXCLUSIVO PARA EMPRESAS CANARIAS)En caso de que el bien se importe procedente de, una Aduana que no pertenece a la Comunidad, la factura rectificativa irá sin las casillas que se cumplimentan de manera automática con el boton "Modelo 599" y el botón "Justificante CLC", en este caso, el usuario deberá informar en la casilla "Número DUA", el número de la Declaración Única de Aduanas, y en la casilla "Justificante" el número de registro asignado por la aduana, si el DUA es electrónico, o el manual, si el DUA es de papel, y si se desconoce (ni número justificante ni número registro), deberá escribirse simplemente la palabra "DESCONOCIDO". El usuario deberá comprobar que la casilla "DUA Original" esté cumplimentada, si no lo está, deben introducirse los datos en esta casilla, por la misma razón que en el caso anterior.
            var contabilidad =(Asientos)this._oAsiento;
            // Companies with IGIC keep the 599 and CLC fields and the original layout, so the
            // method stops here.
            bool esCanario = contabilidad._ExisteIGIC();
            if (esCanario)
                return;

            //si no es empresa canaria dejamos en visible false los justificantes 599 y CLC.
            lblDUA599.Visible = false;
            txtDUA599.Visible = false;
            lblDUACLC.Visible = false;
            txtDUACLC.Visible = false;

            //subimos el resto de la tab
            int tlAltura = 65;
            //lo hacemos para cada apartado
            ewPanelTitulo412.Top -= tlAltura;
            lbl412Justificante.Top -= tlAltura;
            txt412Justificante.Top -= tlAltura;
            lbl412Fecha.Top -= tlAltura;
            txt412Fecha.Top -= tlAltura;

            ewPanelTitulo424.Top -= tlAltura;
            lbl424Justificante.Top -= tlAltura;
            txt424Justificante.Top -= tlAltura;
            lbl424Fecha.Top -= tlAltura;
            txt424Fecha.Top -= tlAltura;

            datosFacturaContabilizacionImpuestoEspecialAIEMGeneral.Top -= tlAltura;
            ewPanelTituloVariosRecibidas.Top -= tlAltura;
            lblFraDescripcion.Top -= tlAltura;
            txtFraDescripcion.Top -= tlAltura;
            chkF2.Top -= tlAltura;
            chkF2Identificada.Top -= tlAltura;
            chkRecibidasRECM.Top -= tlAltura;
            chkISP.Top -= tlAltura;
        }

        #region Validaciones / Controles / Campos

        /// <summary>
        /// Rellena con espacios por la izquierda el número inicial
        /// </summary>
        private void txtNumIni_Validated(object sender, EventArgs e)
        {
            // Trim first so that validating the field again does not keep adding spaces; the
            // result is right-aligned to 60 characters, the same as the designer's MaxLength.
            // Example: "A-17" becomes 56 spaces followed by "A-17". Text already 60 characters or
            // longer after trimming is left as it is.
            txtNumIni.Text = txtNumIni.Text.Trim().PadLeft(60, ' ');
        }

        /// <summary>
        /// Rellena con espacios por la izquierda el número final
        /// </summary>
        private void txtNumFin_Validated(object sender, EventArgs e)
        {
            // Same padding rule as the initial number, 60 characters right-aligned, so both ends
            // of the range have the same width.
            txtNumFin.Text = txtNumFin.Text.Trim().PadLeft(60, ' ');
        }

        private void frmSIIAdicionales_Load(object sender, EventArgs e)
        {
            _ConfigurarNumericUpdown(ewnumericupdownBaseDevengo);
            _ConfigurarNumericUpdown(ewnumericupdownTpcIvaDevengo);
            _ConfigurarNumericUpdown(ewnumericupdownIVADevengo);
            _ConfigurarNumericUpdown(ewnumericupdownRecargoDevengo);

            //manejador del boton btBrowDUASII
            btBrowDUASII._Click_After += _ClickDUA_After;
            //manejador del boton btBrowDERSII
            btBrowDERSII._Click_After += _ClickDER_After;
            //manejador del boton btBrowFacturasDevengoSII
            btBrowFacturasDevengoSII._Click_After += _ClickFacturasDevengo_After;
        }

        private void _ClickDUA_After(bool tlAceptar)
        {
            if (tlAceptar)
            {
                //miramos que el diccionario no sea nulo
                if (btBrowDUASII._CodigosDiccionario != null)
                {
                    // A selection is only used when the browser returned at least 4 values. Fewer
                    // values, a cancelled browser or a null dictionary leave the form as it was.
                    // _Binding runs only after a selection has been applied.
                    if (btBrowDUASII._CodigosDiccionario.Count >= 4)
                    {
                        SeleccionFactura(btBrowDUASII._CodigosDiccionario);
                        _Binding();
                    }
                }
            }
        }

        /// <summary>
        /// This does nothing here. Derived forms override it to copy the selected DUA invoice into
        /// their data.
        /// </summary>
        protected virtual void SeleccionFactura(Dictionary<string, object> tdictFactura)
        {
        }

        private void _ClickDER_After(bool tlAceptar)
        {
            if (tlAceptar)
            {
                //miramos que el diccionario no sea nulo
                if (btBrowDERSII._CodigosDiccionario != null)
                {
                    if (btBrowDERSII._CodigosDiccionario.Count >= 4)
                    {
                        SeleccionFacturaDER(btBrowDERSII._CodigosDiccionario);
                        _Binding();
                    }
                }
            }
        }

        /// <summary>
        /// This does nothing here. Derived forms override it to copy the selected DER invoice.
        /// </summary>
        protected virtual void SeleccionFacturaDER(Dictionary<string, object> tdictFactura)
        {
        }

        private void _ClickFacturasDevengo_After(bool tlAceptar)
        {
            if (tlAceptar)
            {
                //miramos que el diccionario no sea nulo
                if (btBrowFacturasDevengoSII._CodigosDiccionario != null)
                {
                    if (btBrowFacturasDevengoSII._CodigosDiccionario.Count >= 4)
                    {
                        SeleccionFacturaDevengo(btBrowFacturasDevengoSII._CodigosDiccionario);
                        _Binding();
                    }
                }
            }
        }

        /// <summary>
        /// This does nothing here. Derived forms override it to copy the selected original invoice.
        /// </summary>
        protected virtual void SeleccionFacturaDevengo(Dictionary<string, object> tdictFactura)
        {
        }


        private void ewComboTipoBien_SelectedIndexChanged(object sender, EventArgs e)
        {
            var haProtoNotario = false;
            var antesSelectTipoDoc = false;
            var enabled = ewComboPagoAnticipado.Enabled;
            //si el tipo de bien es 01
            haProtoNotario = enabled && ewComboTipoBien.SelectedIndex == 0;
            //y el tipo de documento es 01 habilitamos protocolo y notario
            antesSelectTipoDoc = enabled && ewComboTipoDoc.SelectedIndex == 0;
            //comprobamos si tipo de bien = 01 y habilitamos el tipo de documento
            ewComboTipoDoc.Enabled = haProtoNotario;
            // Protocol and notary are only enabled when the asset type is 01 and the document type
            // is also 01.
            txtProtocolo.Enabled = haProtoNotario & antesSelectTipoDoc;
            txtNotario.Enabled = haProtoNotario & antesSelectTipoDoc;
        }

        private void ewComboTipoDoc_SelectedIndexChanged(object sender, EventArgs e)
        {
            var haProtoNotario = false;
            var antesSelectTipoBien = false;
            // This handler does not check the asset type. ewComboTipoBien_SelectedIndexChanged
            // disables the document type combo when the asset type is not 01.
            antesSelectTipoBien = ewComboPagoAnticipado.Enabled && ewComboTipoDoc.SelectedIndex == 0;
            haProtoNotario = antesSelectTipoBien;
            //si el tipo de documento es 01 habilitamos protocolo y notario
            txtProtocolo.Enabled = haProtoNotario;
            txtNotario.Enabled = haProtoNotario;
        }

        private void tabArt25_Enter(object sender, EventArgs e)
        {
            // The combos are filled the first time the tab is entered. The null check stops a
            // later visit from rebuilding the list and losing the current selection.
            if (ewComboPagoAnticipado.DataSource is null)
                DefinirComboPagos();

            if (ewComboTipoBien.DataSource is null)
                DefinirComboTipoBien();

            if (ewComboTipoDoc.DataSource is null)
                DefinirComboTipoDoc();
        }

        private void DefinirComboTipoDoc()
        {
            var table = new DataTable();
            table.Columns.Add("codigo", typeof(int));
            table.Columns.Add("nombre", typeof(string));

            var row = table.NewRow();
            row["codigo"] = 1;
            row["nombre"] = "01: Notarial";
            table.Rows.Add(row);
            row = table.NewRow();
            row["codigo"] = 2;
            row["nombre"] = "02: Privado";
            table.Rows.Add(row);
            row = table.NewRow();
            row["codigo"] = 3;
            row["nombre"] = "03: Otros";
            table.Rows.Add(row);

            //establecemos la columna calve primaria
            table.PrimaryKey = new DataColumn[] { table.Columns["codigo"] };

            ewComboTipoDoc.ValueMember = "codigo";
            ewComboTipoDoc.DisplayMember = "nombre";
            ewComboTipoDoc.DataSource = table;
            ewComboTipoDoc.DropDownStyle = ComboBoxStyle.DropDownList;
        }

        private void DefinirComboTipoBien()
        {
            var table = new DataTable();
            table.Columns.Add("codigo", typeof(int));
            table.Columns.Add("nombre", typeof(string));

            var row = table.NewRow();
            row["codigo"] = 1;
            row["nombre"] = "01: Adquisición, entrega o ejecución de obras que tengan por objeto bienes inmuebles.";
            table.Rows.Add(row);
            row = table.NewRow();
            row["codigo"] = 2;
            row["nombre"] = "02: Adquisición, entrega o ejecución de obras que tengan por objeto bienes muebles.";
            table.Rows.Add(row);
            row = table.NewRow();
            row["codigo"] = 3;
            row["nombre"] = "03: Adquisición o cesión de elementos del inmovilizado intangible consistente en el derecho de uso de propiedad industrial o intelectual.";
            table.Rows.Add(row);
            row = table.NewRow();
            row["codigo"] = 4;
            row["nombre"] = "04: Adquisición o cesión de inmovilizado intangible consistente en el derecho de uso de conocimientos no patentados.";
            table.Rows.Add(row);
            row = table.NewRow();
            row["codigo"] = 5;
            row["nombre"] = "05: Adquisición o cesión del inmovilizado intangible consistente en concesiones administrativas.";
            table.Rows.Add(row);

            //establecemos la columna calve primaria
            table.PrimaryKey = new DataColumn[] { table.Columns["codigo"] };

            ewComboTipoBien.ValueMember = "codigo";
            ewComboTipoBien.DisplayMember = "nombre";
            ewComboTipoBien.DataSource = table;
            ewComboTipoBien.DropDownStyle = ComboBoxStyle.DropDownList;
        }

        private void DefinirComboPagos()
        {
            var table = new DataTable();
            table.Columns.Add("codigo", typeof(int));
            table.Columns.Add("nombre", typeof(string));

            var row = table.NewRow();
            row["codigo"] = 1;
            row["nombre"] = "SI";
            table.Rows.Add(row);

            row = table.NewRow();
            row["codigo"] = 2;
            row["nombre"] = "NO";
            table.Rows.Add(row);

            //establecemos la columna calve primaria
            table.PrimaryKey = new DataColumn[] { table.Columns["codigo"] };

            ewComboPagoAnticipado.ValueMember = "codigo";
            ewComboPagoAnticipado.DisplayMember = "nombre";
            ewComboPagoAnticipado.DataSource = table;
            ewComboPagoAnticipado.DropDownStyle = ComboBoxStyle.DropDownList;
        }

        #endregion
    }
}
