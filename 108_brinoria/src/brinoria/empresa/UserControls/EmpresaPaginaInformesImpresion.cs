/*
 * Shows a company's print-copy counts (invoice, delivery note, purchase delivery note and receipt)
 * in four spin boxes and binds them to the company record held in _ewMante. The constructor that
 * takes a record stores it and the form, then hides or locks panels from global settings. Later
 * calls to _Binding attach the spin boxes to the record's properties, and _BloquearControles sets
 * their read-only state. Both the layout step and _BloquearControles apply the same _lTorbetro and
 * wl_TerminalSeguridad rule, so the sales fields stay locked in either path.
 */
using System;
using brinoria.formul;
using brinoria.formul.UserControls;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos;

namespace brinoria.empresa.UserControls
{
    public partial class EmpresaPaginaInformesImpresion : PaginaManteBase, ITabMante
    {
        private bool _lReadOnly = false;
        /// <summary>
        /// Casts the shared record to Empresa, so a record of another ewMante type throws
        /// InvalidCastException here.
        /// </summary>
        public Empresa _oEmpresa
        {
            get
            {
                return (Empresa)_ewMante;
            }
        }

        public string _Empresa
        {
            get
            {
                return _ewMante._Codigo;
            }
        }

        private bool _lSoloContabilidad = false;

        /// <summary>
        /// Orange text marks the sales fields that the security-terminal rule locks.
        /// </summary>
        private System.Drawing.Color _oColorDesactivado = System.Drawing.Color.FromArgb(255, 88, 0);

        /// <summary>
        /// Only builds the controls: no record, no event wiring and no panel setup.
        /// </summary>
        public EmpresaPaginaInformesImpresion()
        {
            this.InitializeComponent();
        }

        public EmpresaPaginaInformesImpresion(ewbase.ewMante toEmpresa, FormBase loForm = null)
        {
            this.InitializeComponent();
            // Skipped at design time so the designer neither reads global variables nor needs a
            // record.
            if (!this.DesignMode)
            {
                this.eventosControles();
                _ewMante = toEmpresa;
                _oForm = loForm;
                this.constructorVarios();
            }
        }

        private void constructorVarios()
        {
            if (_lTorbetro)
            {
                this.ewPanelImpresionCompras.Visible = false;
                // A null variable converts to false, so the sales copy fields are locked and shown
                // in the disabled colour.
                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_TerminalSeguridad")) == false)
                {
                    this.ewlabel58.ForeColor = this._oColorDesactivado;
                    this.spCopiasAlbaran._ReadOnly = true;
                    this.spCopiasAlbaran.ForeColor = this._oColorDesactivado;

                    this.ewlabel43.ForeColor = this._oColorDesactivado;
                    this.spCopiasFRA._ReadOnly = true;
                    this.spCopiasFRA.ForeColor = this._oColorDesactivado;
                }

                this.ewPanelImpresionRecibos.Visible = false;
            }
            else
            {
                // Convert.ToInt32 turns a null variable into 0, which counts as no accounting
                // advisor.
                int iAsesorContable = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_AsesorContable"));
                // True when the solution is accounting-only or the advisor value is positive, e.g.
                // 2 gives true.
                _lSoloContabilidad = (EW_GLOBAL._Solucion == ewbase.eTipSoluc.CONTABILIDAD) || (iAsesorContable > 0);
                if (_lSoloContabilidad)
                {
                    this.ewPanelImpresionRecibos.Visible = true;
                    this.ewPanelImpresionVentas.Visible = false;
                    this.ewPanelImpresionCompras.Visible = false;

                }

                // Runs after the block above, so it can show the Ventas panel again, but with only
                // the invoice row visible.
                if ((EW_GLOBAL._SaborCallevan == EW_GLOBAL.SaboresCallevan.AsesorContable && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_ConceptosFacturables"))))
                {
                    this.ewPanelImpresionVentas.Visible = true;
                    this.ewPanelCopiasAlbaran.Visible = false;
                }
            }
        }


        protected override void eventosControles()
        {
        }

        /// <summary>
        /// Under the security-terminal rule the sales fields ignore llReadOnlyPaginas and stay
        /// read-only.
        /// </summary>
        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            this._lReadOnly = llReadOnlyPaginas;
            

            if (_lTorbetro==true && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_TerminalSeguridad")) == false)
            {
                this.spCopiasFRA._ReadOnly = true;
                this.spCopiasAlbaran._ReadOnly = true;
            }
            else
            {
                this.spCopiasFRA._ReadOnly = llReadOnlyPaginas;
                this.spCopiasAlbaran._ReadOnly = llReadOnlyPaginas;
            }

            this.spCopiasAlbaranCompra._ReadOnly = llReadOnlyPaginas;
            this.spCopiasRecibo._ReadOnly = llReadOnlyPaginas;
        }

        public override void _Binding()
        {
            // Clearing first lets repeated calls rebind, since adding a second binding to the same
            // property throws ArgumentException.
            this.spCopiasFRA.DataBindings.Clear();
            this.spCopiasAlbaran.DataBindings.Clear();

            this.spCopiasAlbaranCompra.DataBindings.Clear();
            this.spCopiasRecibo.DataBindings.Clear();

            // A record without a code gets no bindings, and every field is reset to zero.
            if (false == (string.IsNullOrWhiteSpace(this._oEmpresa._Codigo)))
            {
                this.spCopiasFRA.DataBindings.Add("Value", this._oEmpresa, "_CopiasFRA", true);
                this.spCopiasAlbaran.DataBindings.Add("Value", this._oEmpresa, "_CopiasAlbaran", true);

                this.spCopiasAlbaranCompra.DataBindings.Add("Value", this._oEmpresa, "_CopiasAlbaranCompras", true);
                this.spCopiasRecibo.DataBindings.Add("Value", this._oEmpresa, "_Recibos", true);
            }
            else
            {
                this.spCopiasFRA.Value = decimal.Zero;
                this.spCopiasAlbaran.Value = decimal.Zero;
                this.spCopiasAlbaranCompra.Value = decimal.Zero;
                this.spCopiasRecibo.Value = decimal.Zero;
            }
        }

        /// <summary>
        /// Every name, including the one listed case, returns null.
        /// </summary>
        public override object _ObtenerDato(string tcNombreDato)
        {
            switch (tcNombreDato)
            {
                case "NmbreDatoConsultar":
                    { break; }
            }

            return null;
        }
    }
}
