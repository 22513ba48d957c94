/*
 * Shows an "ISP" checkbox on supplier invoices and keeps it tied to the loaded document's header.
 * The host assigns _Documento and then calls _Refresh, which binds Checked to the header's _Isp
 * field and enables the box unless the form is in read-only mode. A click first checks that a
 * document with a number and a supplier is loaded, and otherwise undoes the tick. When the box
 * ends up checked, it clears the header's _Recc flag and refreshes the sibling chRecc checkbox so
 * that both controls show the change.
 */
using System.Windows.Forms;
using System;
using brinoria.interficies;
using brinoria.objetos;
using System.Data.SqlClient;
using brinoria.@global;
using brinoria.perfiles.Forms;
using System.IO.IsolatedStorage;
using Sage.FileDialog;
using System.Diagnostics.CodeAnalysis;

namespace brinoria.docscompra
{
    /// <summary>
    /// Clase para  el control ISP en facturas de proveedor
    /// </summary>
    public class chIsp : ewcheckbox, IObjetoDocumento,IObjetoRefresh
    {
        private dynamic _oDocumento;
        private bool _lEnabled = true;
        
        public chIsp()
            : base()
        {
            //-- CONFIGURACIÓN ISP --//
            if (System.Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_obra")))
            {
                this.Visible = true;
            }
            else
            {
                this.Visible = false;
            }
            //-- FIN CONFIGURACIÓN ISP --//

            this.Text = "ISP";
            //Permite que el tamaño del control se ajuste a lo que se necesite
            this.AutoSize = true;
            this.Click += new System.EventHandler(chIsp_Click);
        }
        public bool _Enabled
        {
            get { return _lEnabled; }
            set
            {
                // Only a real change is passed to the base Enabled property, so repeated refreshes
                // with the same read-only state do nothing.
                if (_lEnabled != value)
                {
                    _lEnabled = value;
                    this.Enabled = _lEnabled;
                }
            }
        }
        /// <summary>
        /// Documento al que está asociado el control
        /// </summary>
        public dynamic _Documento
        {
            get { return _oDocumento; }
            set { _oDocumento = value; }
        }
        
        public void _Refresh()//Enlazamos la propiedad Checked del control con el campo _Isp del encabezado
        {
            if (_oDocumento != null)
            {
                // Clearing first is required because WinForms throws if a second binding to
                // Checked is added on a later refresh.
                this.DataBindings.Clear();
                DataBindings.Add("Checked", _oDocumento._Cabecera, "_Isp", true);
                bool bSoloLectura = _oDocumento._oForm._Controles_En_Formulario_De_Solo_Lectura();
                _Enabled = !bSoloLectura;
            }
        }

        //Así controlamos el click sobre chIsp
        public void chIsp_Click(object sender, EventArgs e)
        {
            if (_Documento == null)
            {
                return;
            }
            // The document number and the header supplier must both be non-blank; if either is
            // missing, no document counts as loaded.
            var spReference = String.IsNullOrWhiteSpace(_Documento._Numero);
            if (spReference || String.IsNullOrWhiteSpace(_Documento._Cabecera._Proveedor))
            {
                _Documento._MessageBox("Para modificar el ISP debe haber un documento cargado.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                // Undoes the click so that the box does not show an ISP state for an empty
                // document.
                Checked = false;
                return;
            }
            // This message is informational only; execution continues to the Recc handling below.
            if (_Documento._Hay_Lineas_Con_IVA())
            {
                string sConvenioIVACaja = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_IVA"));
                _Documento._MessageBox($"Para revisar los tipos de {sConvenioIVACaja} debe acceder a la comprobación de {sConvenioIVACaja} desde el botón de opciones.", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
            }
            // Only checking ISP clears Recc; unchecking leaves _Recc as it is.
            if (this.Checked == true)
            { 
                _Documento._Cabecera._Recc = false;
                Form oForm = FindForm();
                if (oForm != null)
                {
                    frmGestionPerfil oForm2 = (frmGestionPerfil)oForm;
                    // The chRecc control is refreshed only on a form running a document, not in the profile designer.
                    if (!oForm2._lGestion)
                    {
                        // The search goes into nested containers because the second argument is
                        // true, and only the first control with that name is used.
                        var controles = oForm2.Controls.Find("chRecc", true);
                        if (controles.Length > 0)
                        {
                            chRecc chRecc = (chRecc)controles[0];
                            chRecc._Refresh();
                        }
                    }
                }
            }
        }
    }
}
