/*
 * A user control that pairs a drop-down of connection types with a label showing a chosen printer
 * name. The constructor binds the drop-down to an in-memory table with codes 0 and 1. When the
 * user picks code 1, a modal printer browser opens, and an empty result resets the choice to 0.
 * The _TipoConexion and _NombreImpresora properties hold the state the host reads and writes. A
 * flag set by the _TipoConexion setter keeps its own selection change from reopening the browser.
 */
using System;
using System.Data;
using System.Windows.Forms;

using brinoria.objetos;

namespace brinoria.tpv.UserControls
{
    public partial class cmbConexion : UserControl
    {
        private string _cTipoConexion = "0";
        private string _cNombreImpresora = "";
        /// <summary>
        /// True only while the _TipoConexion setter moves the selection, so the change handler
        /// skips the browser and leaves the label alone.
        /// </summary>
        private Boolean _lCambioInterno = false;

        /// <summary>
        /// Read only when the control is not yet on a parent form, to choose the touch or normal
        /// style for the browser.
        /// </summary>
        public Boolean _Tactil = false;
        private Boolean _lReadOnly;

        public string _TipoConexion
        {
            get
            {
                return this._cTipoConexion;
            }
            set
            {
                // A null or blank value maps to "0", the code of the "(Ninguna)" row.
                if (string.IsNullOrWhiteSpace(value))
                    value = "0";

                _cTipoConexion = value;
                _lCambioInterno = true;
                cmbTipoConexion.SelectedValue = _cTipoConexion;
                _lCambioInterno = false;
            }
        }

        public string _NombreImpresora
        {
            get
            {
                return this._cNombreImpresora;
            }
            set
            {
                if (string.IsNullOrWhiteSpace(value))
                    value = "";

                _cNombreImpresora = value;
                // Only the label changes here; the drop-down selection is left as it is.
                lbImpresora.Text = _cNombreImpresora;
            }
        }

        public Boolean _ReadOnly
        {
            get
            {
                return this._lReadOnly;
            }
            set
            {
                _lReadOnly = value;
                // Only the drop-down is disabled; both properties can still be set from code.
                cmbTipoConexion.Enabled = !_lReadOnly;
            }
        }
        public cmbConexion()
        {
            InitializeComponent();


            System.Data.DataTable dtTipoConexion = new System.Data.DataTable();
            dtTipoConexion.Columns.Add("codigo", typeof(int));
            dtTipoConexion.Columns.Add("nombre", typeof(string));


            dtTipoConexion.Rows.Add(new object[] { 0,"(Ninguna)"});
            dtTipoConexion.Rows.Add(new object[] { 1, "(Driver)"});


            this.cmbTipoConexion.DataSource = dtTipoConexion;
            this.cmbTipoConexion.ValueMember = "codigo";
            this.cmbTipoConexion.DisplayMember = "nombre";
        }

        private void cmbTipoConexion_SelectedIndexChanged(object sender, EventArgs e)
        {
            // ValueMember stays empty until the constructor sets it after binding DataSource, so
            // selection events raised during that binding are ignored.
            if (!string.IsNullOrWhiteSpace(cmbTipoConexion.ValueMember))
            {
                if (!_lCambioInterno)
                {
                    // Index 1 is the "(Driver)" row, the only type that needs a printer.
                    if (cmbTipoConexion.SelectedIndex == 1)
                    {
                        lbImpresora.Text = _Browser_Impresoras();
                        if (string.IsNullOrWhiteSpace(lbImpresora.Text))
                        {
                            // When the browser is cancelled, the choice reverts to "(Ninguna)".
                            // This re-enters the handler, which clears the label and stores "0".
                            cmbTipoConexion.SelectedIndex = 0;
                        }
                    }
                    else
                    {
                        lbImpresora.Text = "";
                    }
                }

                // The selected int code becomes "0" or "1". The resulting write to _TipoConexion
                // sets the same value, so the handler is not triggered again.
                if (cmbTipoConexion.SelectedValue != null)
                {
                    _TipoConexion = cmbTipoConexion.SelectedValue.ToString();
                    _NombreImpresora = lbImpresora.Text;
                }
                else
                {
                    _TipoConexion = "0";
                    _NombreImpresora = "";
                }
            }
        }

        /// <summary>
        /// Returns the chosen printer name, or "" when the dialog is not closed with OK.
        /// </summary>
        private string _Browser_Impresoras()
        {
            string cImpresora = "";
            brinoria.formul.Forms.Browser oBrowser;
            oBrowser = new brinoria.formul.Forms.Browser();

            oBrowser._Titulo = "Listado de impresoras";
            oBrowser._Campo_Predet = "nombre";
            oBrowser._Campos = "codigo,nombre";
            oBrowser._Clave = "nombre";
            oBrowser._Condicion = "";
            oBrowser._DataBase = "tpv";
            oBrowser._Tabla = "impresor";
            oBrowser._Titulos_Campos = "Código,Nombre";
            oBrowser._Seleccion_Multiple = false;

            //Comprobar si viene dado por el padre
            brinoria.formul.FormBase oFormPadre = (brinoria.formul.FormBase)this.FindForm();

            if (oFormPadre != null)
            {
                oBrowser._TipoFormulario = oFormPadre._TipoFormulario;
            }
            else
            {
                //O es un control en tactil que todavia no esta en hijo, o ya es normal
                if (_Tactil) oBrowser._TipoFormulario = brinoria.formul._TiposFormulario.Tactil;
                else oBrowser._TipoFormulario = brinoria.formul._TiposFormulario.Normal;
            }
            oBrowser._ShowDialog();

            if (oBrowser.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                // _Clave is "nombre", so the printer name is returned, not its code.
                cImpresora = oBrowser._Codigo[oBrowser._Clave].ToString();
            }

            return cImpresora;
        }


    }
}
