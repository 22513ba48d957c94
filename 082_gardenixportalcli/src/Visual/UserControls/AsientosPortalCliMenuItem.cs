/*
 * Base class for the entry menu items. A subclass supplies the title, the confirmation question
 * and the action, and this class wires the click, resolves the entry and its add-on extension,
 * asks the user and runs the action. Only the two form-based constructors call CargarMenu, so
 * items built from an entry or with no arguments have no text and no click handler. The entry is
 * looked up from the form on first use and then cached in _oAsiento.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

using brinoria.formul;
using brinoria.functions;
using brinoria.interficies;
using brinoria.contabilidad;

using CallaBex.S50.Addons;

using gardenix.portalcli.Negocio.Mantes;

namespace gardenix.portalcli.Visual.UserControls
{
    public class AsientosPortalCliMenuItem : ToolStripMenuItem
    {
        protected IFormBase _oForm = null;
        protected IAsientos _oAsiento = null;

        #region Constructores
        public AsientosPortalCliMenuItem(IAsientos toAsiento)
        {
            // A value that is not an Asientos is stored as null.
            _Asiento = toAsiento as Asientos;
        }

        public AsientosPortalCliMenuItem() : base() { }

        public AsientosPortalCliMenuItem(IListasPreviasDocumento toFormBase)
        {
            // A list that is not an IFormBase leaves _oForm null, so _Asiento later resolves to
            // null and clicks do nothing.
            if (toFormBase is IFormBase) _oForm = (IFormBase)toFormBase;
            CargarMenu();
        }

        public AsientosPortalCliMenuItem(IFormBase toFormBase)
        {
            _oForm = toFormBase;
            CargarMenu();
        }
        #endregion

        protected Asientos _Asiento
        {
            get
            {
                // Looked up from the form's current document; with no form, the null-conditional
                // yields null and the next read tries again.
                if (_oAsiento == null) _oAsiento = ((frmAsientos)_oForm)?._Documento as Asientos;
                return _oAsiento as Asientos;
            }
            set
            {
                _oAsiento = value;
            }
        }

        protected ExtensionAsientos _Extension
        {
            get
            {
                ExtensionAsientos oExt = null;
                // Returns null when no add-on is registered under PORTALCLI._NombreAddOn or when
                // it is not an ExtensionAsientos.
                if (_Asiento._Addons.ContainsKey(PORTALCLI._NombreAddOn)) oExt = _Asiento._Addons[PORTALCLI._NombreAddOn] as ExtensionAsientos;
                return oExt;
            }
        }

        protected virtual string GetTitulo() { return ""; }
        protected virtual string GetPregunta() { return ""; }
        protected virtual bool OnClick() { return true; }

        private void CargarMenu()
        {
            // GetTitulo is virtual, so the subclass override supplies the text even though this
            // runs from the base constructor.
            this.Text = GetTitulo();
            this.Click += new EventHandler(BtOpcionesAsientosPortalCli_Click);
        }

        private void BtOpcionesAsientosPortalCli_Click(object sender, EventArgs e)
        {
            Dictionary<eBotonesMessagebox, string> lcBtnTxt = new Dictionary<eBotonesMessagebox, string> { 
                                                                  { eBotonesMessagebox.Yes, "Continuar" },
                                                                  { eBotonesMessagebox.No, "Cancelar" }
                                                              };

            if (_Asiento == null) return;

            if (!_Asiento._EnUso)
            {
                if (FUNCTIONS._MessageBox(GetPregunta(), "Mi Asesoría", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, lcBtnTxt, null) == DialogResult.OK)
                {
                    OnClick();
                    ((frmAsientos)_oForm)._EstadoDocumento = EstadosDocumento.HayDocumento;
                };
            }
            else
            {
                FUNCTIONS._MessageBox("El documento está \"En uso\" no se puede modificar.", ((IModulo)AddonsController.Instance.AddonsManager.GetAddon(PORTALCLI._NombreAddOn))._Nombre2, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }
}
