/*
 * Builds a "Facturación certificada" submenu at the end of the given billing menu, preceded by a
 * separator, and fills it with items chosen by the certified billing system in
 * FACTUCERT._FactuCertConfig._Sistema. "Registros de facturación" is added for every system.
 * VeriFactu and Requerido add modifications, shipments and two verification listings; only
 * Requerido adds event records, and only VeriFactu adds pending documents. Click handlers open
 * forms, navigate to widgets or run listings, some only after checking that records exist and
 * showing a message when none do.
 */
using gardenix.factucert.DataAccess.Clases;
using gardenix.factucert.Negocio.Clases;
using gardenix.factucert.Visual.Forms;
using brinoria.botones;
using brinoria.botones.Clases;
using brinoria.functions;
using brinoria.global;
using static brinoria.objetos.Menu50;
using brinoria.objetos.Widgets;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using brinoria.objetos;

namespace gardenix.factucert.Negocio.Clases
{
    public class MenuRegFactu
    {
        /// <summary>
        /// Parent menu passed to the constructor; when it is null, as after the parameterless
        /// constructor, _CargarMenuRegFactu adds nothing.
        /// </summary>
        private ToolStripMenuItem _MenuFacturacion;
        private const string TEXTOMENU = "Modificaciones registros facturación";
        public MenuRegFactu() { }
        public MenuRegFactu(ToolStripMenuItem tcMenuItem) { _MenuFacturacion = tcMenuItem; }


        /// <summary>
        /// The separator and the submenu are appended to the end of the parent menu. Under
        /// Requerido the submenu order is Registros de facturación, modifications, Registros de
        /// eventos, Envíos, then the two verification items. Under VeriFactu, Registros de eventos
        /// is absent and Documentos pendientes de envío follows Envíos.
        /// </summary>
        public void _CargarMenuRegFactu()
        {

            if (_MenuFacturacion == null)
                return;
            // ContainsKey compares item Name values among the parent menu's own items.
            if (_MenuFacturacion.DropDownItems.ContainsKey("Registros de facturación"))
                return;


            #region Separador superior

            // The separator goes in first so it sits directly above the submenu at the end of the
            // parent menu.
            Color clrSeparatorColor = Color.FromArgb(203, 203, 201);
            ToolStripItem titem = new ExtendedToolStripSeparator(Color.FromArgb(255, 255, 255), clrSeparatorColor) { Text = "-" };
            _MenuFacturacion.DropDownItems.Add(titem);

            #endregion


            #region Facturación certificada

            ToolStripMenuItem loFactCertif = new ToolStripMenuItem() { Text = "Facturación certificada", TextAlign = ContentAlignment.MiddleCenter, Alignment = ToolStripItemAlignment.Left };
            loFactCertif.Padding = new Padding(0, 3, 0, 3);

            _MenuFacturacion.DropDownItems.Add(loFactCertif);

            if (!loFactCertif.DropDownItems.ContainsKey("Registros de facturación"))
            {
                ToolStripMenuItem loListados = new ToolStripMenuItem() { Text = "Registros de facturación", TextAlign = ContentAlignment.MiddleCenter, Alignment = ToolStripItemAlignment.Left };
                loListados.Click += new EventHandler(loMenuRegFactu_Click);


                loListados.Padding = new Padding(0, 3, 0, 3);


                loFactCertif.DropDownItems.Add(loListados);
            }

            // The modifications item opens the same widget as MenuDocVentaModifRegFact. It is
            // added for VeriFactu and Requerido only, so any other system value leaves the submenu
            // with just Registros de facturación.
            if (FACTUCERT._FactuCertConfig._Sistema == (int)Enums.SistemasFacturacionCertificada.VeriFactu || FACTUCERT._FactuCertConfig._Sistema == (int)Enums.SistemasFacturacionCertificada.Requerido)
            {
                if (!loFactCertif.DropDownItems.ContainsKey(TEXTOMENU))
                {
                    ToolStripMenuItem loListMenu = new ToolStripMenuItem() { Text = TEXTOMENU, TextAlign = ContentAlignment.MiddleCenter, Alignment = ToolStripItemAlignment.Left };
                    loListMenu.Click += new EventHandler(MenuDocVentaModifRegFact_Click);


                    loListMenu.Padding = new Padding(0, 3, 0, 3);


                    loFactCertif.DropDownItems.Add(loListMenu);
                }
            }
            // Only Requerido gets the event records form, and this item has no key check, unlike
            // its neighbours.
            if (FACTUCERT._FactuCertConfig._Sistema == (int)Enums.SistemasFacturacionCertificada.Requerido)
            {
                ToolStripMenuItem loListados = new ToolStripMenuItem() { Text = "Registros de eventos", TextAlign = ContentAlignment.MiddleCenter, Alignment = ToolStripItemAlignment.Left };
                loListados.Click += new EventHandler(loMenuRegEventos_Click);


                loListados.Padding = new Padding(0, 3, 0, 3);


                loFactCertif.DropDownItems.Add(loListados);
            }

            if (FACTUCERT._FactuCertConfig._Sistema == (int)Enums.SistemasFacturacionCertificada.VeriFactu || FACTUCERT._FactuCertConfig._Sistema == (int)Enums.SistemasFacturacionCertificada.Requerido)
            {
                // GetTitulo builds the same title on each call, so the check and the item text use
                // equal strings.
                if (!loFactCertif.DropDownItems.ContainsKey(GetTitulo()))
                {
                    ToolStripMenuItem loListados2 = new ToolStripMenuItem() { Text = GetTitulo(), TextAlign = ContentAlignment.MiddleCenter, Alignment = ToolStripItemAlignment.Left };
                    loListados2.Click += new EventHandler(loMenuRegEnvio_Click);


                    loListados2.Padding = new Padding(0, 3, 0, 3);


                    loFactCertif.DropDownItems.Add(loListados2);
                }

                // This sits inside the VeriFactu-or-Requerido block, so the item appears for
                // VeriFactu alone, between Envíos and the verification items.
                if (FACTUCERT._FactuCertConfig._Sistema == (int)Enums.SistemasFacturacionCertificada.VeriFactu)
                {
                    if (!loFactCertif.DropDownItems.ContainsKey("Documentos pendientes de envío"))
                    {
                        ToolStripMenuItem loListados3 = new ToolStripMenuItem() { Text = "Documentos pendientes de envío", TextAlign = ContentAlignment.MiddleCenter, Alignment = ToolStripItemAlignment.Left };
                        loListados3.Click += new EventHandler(loMenuRegPendientes_Click);


                        loListados3.Padding = new Padding(0, 3, 0, 3);

                        loFactCertif.DropDownItems.Add(loListados3);
                    }
                }

                // Both verification items are added for VeriFactu and Requerido, and their
                // handlers check for records before running a listing.
                if (!loFactCertif.DropDownItems.ContainsKey("Verificación de registros de facturación NO VERI*FACTU"))
                {
                    ToolStripMenuItem loVerRegFactu = new ToolStripMenuItem() { Text = "Verificación de registros de facturación NO VERI*FACTU", TextAlign = ContentAlignment.MiddleCenter, Alignment = ToolStripItemAlignment.Left };
                    loVerRegFactu.Click += new EventHandler(loMenuRegFacturacionVerificacion_Click);


                    loVerRegFactu.Padding = new Padding(0, 3, 0, 3);

                    loFactCertif.DropDownItems.Add(loVerRegFactu);
                }

                if (!loFactCertif.DropDownItems.ContainsKey("Verificación de registros de eventos NO VERI*FACTU"))
                {
                    ToolStripMenuItem loVerRegEventos = new ToolStripMenuItem() { Text = "Verificación de registros de eventos NO VERI*FACTU", TextAlign = ContentAlignment.MiddleCenter, Alignment = ToolStripItemAlignment.Left };
                    loVerRegEventos.Click += new EventHandler(loMenuRegEventosVerificacion_Click);


                    loVerRegEventos.Padding = new Padding(0, 3, 0, 3);

                    loFactCertif.DropDownItems.Add(loVerRegEventos);
                }
            }
            #endregion
        }

        private void loMenuRegFactu_Click(object sender, EventArgs e)
        {
            new frmRegFactVerifactu()._ShowDialog();
        }
        private void loMenuRegEventos_Click(object sender, EventArgs e)
        {
            new frmRegEventosNoVerifactu()._ShowDialog();
        }
        private void loMenuRegEnvio_Click(object sender, EventArgs e)
        {
            // Under Requerido the widget opens at once. For any other system, ExistenDocumentos
            // must find at least one billing record, and it shows its own message when it finds
            // none.
            if (FACTUCERT._FactuCertConfig._Sistema != (int)Enums.SistemasFacturacionCertificada.Requerido && !ExistenDocumentos())
                return;
            string labelWidget = "ENVIOSNOVERIFACTU";
            WidgetsNavigateClass loNavigate = new WidgetsNavigateClass();

            loNavigate._Navigate(labelWidget);
        }
        private void loMenuRegPendientes_Click(object sender, EventArgs e)
        {
            FunctionsFactuCert._MostrarDocumentosCertificadosPendientesEnvio();
        }
        private void loMenuRegFacturacionVerificacion_Click(object sender, EventArgs e)
        {
            // When no records exist, the user gets a message naming FACTUCERT._TituloTBaIVeriFactu
            // and no listing runs.
            if (!FunctionsFactuCert._ExistenRegistrosFacturacionRequerido())
            {
                FUNCTIONS._MessageBox("No existen registros de facturación creados en el sistema de certificación: " + FACTUCERT._TituloTBaIVeriFactu, "Verificación de registros de facturación NO VERI*FACTU");
                return;
            }
            // The listing is launched by building a btListados with the listing name and calling
            // PerformClick on it, as the events handler below does with VERREGEVEN.
            new btListados() { _NombreListado = "VERREGFACT" }.PerformClick();
        }
        private void loMenuRegEventosVerificacion_Click(object sender, EventArgs e)
        {
            if (!FunctionsFactuCert._ExistenRegistrosEventos())
            {
                FUNCTIONS._MessageBox("No existen registros de eventos creados en el sistema de certificación: " + FACTUCERT._TituloTBaIVeriFactu, "Verificación de registros de eventos NO VERI*FACTU");
                return;
            }
            new btListados() { _NombreListado = "VERREGEVEN" }.PerformClick();
        }

        /// <summary>
        /// Reads the billing record count and amount totals for the company in the global variable
        /// wc_empresa. It returns true only when the row exists and TOTALREGISTROS is non-null and
        /// above zero. A missing row, DBNull or 0 shows a message titled by GetTitulo and returns
        /// false.
        /// </summary>
        private bool ExistenDocumentos()
        {
            CertificationDA dataEquipaments = new CertificationDA();
            string idEmpresa = EW_GLOBAL._GetVariable("wc_empresa").ToString();
            DataRow dreg = dataEquipaments.NumeroDeRegistrosFacturacionGeneradosYsumaImportes(idEmpresa);

            if (dreg != null && dreg["TOTALREGISTROS"] != DBNull.Value && Convert.ToInt32(dreg["TOTALREGISTROS"]) > 0)
                return true;
            else
                FUNCTIONS._MessageBox("No existen registros de facturación creados en el sistema de certificación: " + Enums.SistemasFacturacionCertificada.Requerido.__GetDescription(), GetTitulo());
            return false;
        }
        /// <summary>
        /// Menu text and message title for the shipments item: "Envíos " followed by the
        /// description of the NOVERIFACTU state.
        /// </summary>
        private string GetTitulo()
        {
            return "Envíos " + ((Enums.EstadoSistema)(int)Enums.EstadoSistema.NOVERIFACTU).__GetDescription();
        }

        /// <summary>
        /// Uses the same widget label as MenuDocVentaModifRegFact, so both menu entries open one
        /// screen.
        /// </summary>
        private void MenuDocVentaModifRegFact_Click(object sender, EventArgs e)
        {
            string labelWidget = "REGFRAMODVERIFACTU";
            WidgetsNavigateClass loNavigate = new WidgetsNavigateClass();

            loNavigate._Navigate(labelWidget);
        }

    }
}
