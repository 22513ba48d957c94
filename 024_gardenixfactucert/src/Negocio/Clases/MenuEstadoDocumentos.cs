/*
 * Appends a separator and a certified-documents entry to a listings dropdown; clicking the entry
 * launches the DOCSTBAI report through a btListados button. The menu comes from the constructor,
 * and without it loading returns at once.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.botones;
using brinoria.botones.Clases;
using static brinoria.objetos.Menu50;

namespace gardenix.factucert.Negocio.Clases
{
    public class MenuEstadoDocumentos
    {

        #region Constructores
        public MenuEstadoDocumentos()
        {

        }

        public MenuEstadoDocumentos(ToolStripMenuItem tcMenuItem)
        {
            _MenuListados = tcMenuItem;

        }
        #endregion

        #region Variables
        private ToolStripMenuItem _MenuListados;
        #endregion

        #region Métodos
        public void _CargarMenuEstadoDocumentosTBAI()
        {
            //Si no se ha pasado menú de listados el proceso termina
            if (_MenuListados == null)
            {
                return;
            }

            // Returns before adding anything when an item keyed 'Estado de documentos
            // certificados' already exists in the dropdown.
            if (_MenuListados.DropDownItems.ContainsKey("Estado de documentos certificados"))
            {
                return;
            }

            Color lcBackColor = Color.FromArgb(203, 203, 201);
            ToolStripItem loSeparator = new ExtendedToolStripSeparator(Color.FromArgb(255, 255, 255), lcBackColor);
            loSeparator.Text = "-";
            _MenuListados.DropDownItems.Add(loSeparator);

            string lcText = string.Empty;

            // The label depends on VeriFactu; a null config falls back to 'Estado de documentos
            // certificados'.
            if (FACTUCERT._FactuCertConfig != null && FACTUCERT._FactuCertConfig._SistemaCertificacionVeriFactu)
            {
                lcText = "Documentos certificados";
            }
            else
            {
                lcText = "Estado de documentos certificados";
            }

            // The chosen label is stored in the global variable wc_defestcer before the item is
            // built.
            EW_GLOBAL.ValorEnClave_VarGlob("wc_defestcer", lcText);

            ToolStripMenuItem loMenu = new ToolStripMenuItem()
            {
                Text = lcText,
                TextAlign = ContentAlignment.MiddleCenter,
                Alignment = ToolStripItemAlignment.Left
            };

            loMenu.Click += loMenuEstadoDocumentos_Click;

            loMenu.Padding = new Padding(0, 3, 0, 3);

            _MenuListados.DropDownItems.Add(loMenu);
        }


        /// <summary>
        /// Each click creates a fresh btListados set to DOCSTBAI, and PerformClick runs it.
        /// </summary>
        private void loMenuEstadoDocumentos_Click(object sender, EventArgs e)
        {
            btListados loButtonReport = new btListados();
            loButtonReport._NombreListado = "DOCSTBAI";
            loButtonReport.PerformClick();
        }
        #endregion
    }
}
