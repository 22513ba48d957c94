/*
 * Lists bank entities for the user to pick one, preselecting a default by code and showing an
 * emission date. Callers set _Entidad_Defecto and _Fecha_Emision before the form loads, and read
 * _Entidad_Seleccionada after the accept button runs.
 */
using System;
using System.Data;
using brinoria.formul.Forms;
using brinoria.objetos;
using brinoria.contabilidad;
using System.ComponentModel;


namespace brinoria.docscompra.Forms
{
    public partial class frmSelBanImpPagaresPago : FormDialog
    {
        /// <summary>
        /// Bound to the list box, and the accept handler reads the row at the list's selected index
        /// to get its code.
        /// </summary>
        private DataTable _dtEntidades;

        [DefaultValue("")] public string _Entidad_Defecto { get; set; }
        [DefaultValue("")] public string _Entidad_Seleccionada { get; set; }

        public System.DateTime _Fecha_Emision { get; set; }

        #region Inicializar
        public frmSelBanImpPagaresPago()
        {
            InitializeComponent();

            if (!DesignMode)
            {
                _MostrarAccesoFavoritos = false;
                _MostrarCrearAccesoDirecto = false;
                _MostrarGestionAccesos = false;
            }
        }

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            // Cleared first so that no selection yields an empty code rather than one from an
            // earlier accept.
            this._Entidad_Seleccionada = "";
            if (lstBoxBancos.SelectedIndex >= 0)
            {
                this._Entidad_Seleccionada = Convert.ToString(this._dtEntidades.Rows[this.lstBoxBancos.SelectedIndex]["codigo"]);
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            int iIndex = 0;

            base.OnLoad(e);

            _dtEntidades = CONTABILIDAD._ObtenerDataTableEntidadesBancarias();
            lstBoxBancos.DataSource = _dtEntidades;
            lstBoxBancos.DisplayMember = "nombre";
            lstBoxBancos.ValueMember = "codigo";

            if (!string.IsNullOrWhiteSpace(this._Entidad_Defecto))
            {
                // Counts rows up to the default code; if none matches, iIndex ends equal to the
                // row count and the check below leaves the selection unchanged.
                foreach (DataRow dr in _dtEntidades.Rows)
                {
                    if (Convert.ToString(dr["codigo"]) == this._Entidad_Defecto) { break; }
                    iIndex++;
                }
                if (iIndex < _dtEntidades.Rows.Count)
                    this.lstBoxBancos.SelectedIndex = iIndex;
            }

            this.txtFechaEmision.Value = _Fecha_Emision;
            txtFechaEmision.Focus();
        }
        #endregion
    }
}
