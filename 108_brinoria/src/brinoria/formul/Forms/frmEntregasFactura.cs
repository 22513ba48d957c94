using System;
using System.Windows.Forms;

namespace brinoria.formul.Forms
{
    public partial class frmEntregasFactura : FormSalir
    {
        #region Propiedades públicas

        /// <summary>
        /// Documento con el que lanzamos la pantalla.
        /// </summary>
        public object _Documento { get; set; }

        /// <summary>
        /// Entregas a cuenta de la factura.
        /// </summary>
        public brinoria.ewbase.EntregasFactura _Entregas { get; set; }

        #endregion

        #region Constructores
        /// <summary>
        /// Hides the access, favourites, shortcut and scheduled task options for this screen.
        /// </summary>
        public frmEntregasFactura()
        {
            this.InitializeComponent();
            this._MostrarGestionAccesos = false;
            this._MostrarAccesoFavoritos = false;
            this._MostrarCrearAccesoDirecto = false;
            this._MostrarCrearTareaProgramada = false;
        }
        #endregion

        #region Sobreescritura Métodos

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // _Entregas must be set before the form loads; assigning the grid here lets the
            // deliveries object fill it, and the column lookups below assume that columns such as
            // "_Fecha" and "_Cuenta" already exist.
            this._Entregas._Grid = this.ewGridEntregas;

            //--Ajustes del grid
            this.ewGridEntregas._Grid.Dock = DockStyle.Fill;
            this.ewGridEntregas._Grid.AllowUserToAddRows = false;
            this.ewGridEntregas._Grid.AutoGenerateColumns = false;
            this.ewGridEntregas._Grid.Columns["_Fecha"].Width = 85;
            this.ewGridEntregas._Grid.Columns["_Concepto"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.ewGridEntregas._Grid.Columns["_TipoIva"].Width = 40;
            this.ewGridEntregas._Grid.Columns["_Entrega"].Width = 110;
            this.ewGridEntregas._Grid.Columns["_Liquidado"].Width = 110;
            this.ewGridEntregas._Grid.Columns["_Moneda"].Visible = false;
            // The account column is sized only when "wl_torbetro" is false; its width is the account
            // digit count times the font size, e.g. 10 digits at 9.5 pt gives 95.
            if (!Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_torbetro")))
                this.ewGridEntregas._Grid.Columns["_Cuenta"].Width = Convert.ToInt16(Convert.ToInt32(brinoria.@global.EW_GLOBAL._GetVariable("wn_digitos")) * this.ewGridEntregas.Font.Size);
            this.ewGridEntregas._Grid.Columns["_Factura"].Width = 110;
            this.ewGridEntregas._Grid.Columns["_N_Factura"].Width = 110;
            // Set last so the grid is read-only once the column settings are applied.
            this.ewGridEntregas._ReadOnly = true;
        }

        #endregion
    }
}
