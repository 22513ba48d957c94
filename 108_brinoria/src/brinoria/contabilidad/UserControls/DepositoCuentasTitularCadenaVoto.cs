/*
 * Shows two editable grids for the voting-rights control chain: the companies between each holder
 * and the entity, and the direct participation percentage between companies. Outside design mode,
 * the second constructor stores the maintenance object and form, binds each grid to the matching
 * voting collection of the deposit, and sets column widths. Before a grid adds a row, its handler
 * counts the filled rows and refuses the new row once 40 are present. The companies grid also
 * first asks the form's observers whether the holder table has voting rows, and blocks the row
 * when it has none in periods starting in 2022 or later.
 */
using System;
using System.Windows.Forms;
using brinoria.objetos.UserControls;
using brinoria.@global;
using brinoria.functions;

namespace brinoria.contabilidad.UserControls
{
    public partial class DepositoCuentasTitularCadenaVoto : brinoria.formul.UserControls.PaginaManteBase, brinoria.interficies.ITabMante
    {
        public DepositoCuentasTitularCadenaVoto()
        {
            InitializeComponent();
        }
        /// <summary>
        /// The parameterless constructor only lays out controls; this one also needs _ewMante set
        /// before constructorVarios, because _oDeposito reads it to reach the collections.
        /// </summary>
        public DepositoCuentasTitularCadenaVoto(brinoria.ewbase.ewMante toDepositoCuentas, brinoria.formul.FormBase loForm = null)
        {
            InitializeComponent();
            if (!this.DesignMode)
            {
                this.eventosControles();
                this._ewMante = toDepositoCuentas;
                this._oForm = loForm;
                this.constructorVarios();
            }
        }
        #region ewMante
        /// <summary>
        /// Casts the stored maintenance object; any ewMante passed in that is not a DepositoCuentas
        /// makes every member that reads this fail.
        /// </summary>
        public DepositoCuentas _oDeposito
        {
            get { return (DepositoCuentas)_ewMante; }
        }
        #endregion
        #region Métodos de _PaginaManteBase
        /// <summary>
        /// Both grids follow the same read-only flag, so a page cannot lock one table and leave the
        /// other editable.
        /// </summary>
        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            this.mtgDetalleIntervinientes._ReadOnly = llReadOnlyPaginas;
            this.mtgDetalleParticipada._ReadOnly = llReadOnlyPaginas;
        }
        public override void _Binding()
        {
            base._Binding();
        }
        //Métodos Propios
        private void constructorVarios()
        {
            this.mtgDetalleIntervinientes._Row_New_Before += new Mantegrid._Row_New_Before_Handler(MtgDetalleIntervinientes__Row_New_Before);
            DepositoCuentas.DepositoCuentasPFInd _tloIntervinientes = _oDeposito._DepositoCuentasPFIndVoto;
            this.mtgDetalleIntervinientes._Grid.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            // A collection that already holds a grid keeps it; only an unbound collection is
            // attached to this grid.
            if (_tloIntervinientes._Grid == null)
            {
                _tloIntervinientes._Grid = this.mtgDetalleIntervinientes;
            }

            //Modificaciones estéticas(Ancho columnas).
            this.mtgDetalleIntervinientes._Grid.Columns["_Niffisica"].Width = 160;
            // Each named column must already exist here, because the string indexer yields null
            // for an unknown name.
            this.mtgDetalleIntervinientes._Grid.Columns["_Niffisica"].MinimumWidth = 160;
            this.mtgDetalleIntervinientes._Grid.Columns["_Nivel"].MinimumWidth = 130;
            this.mtgDetalleIntervinientes._Grid.Columns["_Nivel"].Width = 130;
            this.mtgDetalleIntervinientes._Grid.Columns["_Nifjurid"].Width = 160;
            this.mtgDetalleIntervinientes._Grid.Columns["_Nifjurid"].MinimumWidth = 160;
            this.mtgDetalleIntervinientes._Grid.Columns["_Nacional"].Width = 110;
            this.mtgDetalleIntervinientes._Grid.Columns["_Nacional"].MinimumWidth = 80;
            this.mtgDetalleIntervinientes._Grid.Columns["_Densocial"].Width = 200;
            this.mtgDetalleIntervinientes._Grid.Columns["_Densocial"].MinimumWidth = 180;
            this.mtgDetalleIntervinientes._Grid.Columns["_Domsocial"].Width = 200;
            this.mtgDetalleIntervinientes._Grid.Columns["_Domsocial"].MinimumWidth = 180;
            this.mtgDetalleIntervinientes._Grid.Columns["_Lei"].Width = 180;
            this.mtgDetalleIntervinientes._Grid.Columns["_Lei"].MinimumWidth = 14;

            //Detalle Participada.
            this.mtgDetalleParticipada._Row_New_Before += new Mantegrid._Row_New_Before_Handler(MtgDetalleParticipada__Row_New_Before);
            DepositoCuentas.DepositoCuentasPFIndDe _tlDetalleParticipada = _oDeposito._DepositoCuentasPFIndDeVoto;
            this.mtgDetalleParticipada._Grid.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            if (_tlDetalleParticipada._Grid == null)
            {
                _tlDetalleParticipada._Grid = this.mtgDetalleParticipada;
            }

            //Modificaciones estéticas(Ancho columnas).
            this.mtgDetalleParticipada._Grid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            // The grid fills its width, so these widths are not kept as fixed sizes; MinimumWidth
            // is the floor each column keeps.
            this.mtgDetalleParticipada._Grid.Columns["_Nif"].Width = 200;
            this.mtgDetalleParticipada._Grid.Columns["_Nif"].MinimumWidth = 80;
            this.mtgDetalleParticipada._Grid.Columns["_NifP"].Width = 200;
            this.mtgDetalleParticipada._Grid.Columns["_NifP"].MinimumWidth = 80;
            this.mtgDetalleParticipada._Grid.Columns["_NifD"].Width = 200;
            this.mtgDetalleParticipada._Grid.Columns["_NifD"].MinimumWidth = 80;
            this.mtgDetalleParticipada._Grid.Columns["_PorcenPart"].Width = 200;
            this.mtgDetalleParticipada._Grid.Columns["_PorcenPart"].MinimumWidth = 80;
        }
        private void MtgDetalleIntervinientes__Row_New_Before(ref bool tlOk, bool tlInsert = false)
        {
            // The check object is filled in by the observers' OnNext calls and read afterwards;
            // the cast requires _oForm to be a frmDepositoCuentas.
            ComprobacionDatosTitularFisica25 loComprobacion = new ComprobacionDatosTitularFisica25(this);
            loComprobacion._TipoMensaje = (int)brinoria.contabilidad.ComprobacionDatosTitularFisica25.EnumMensajes.MensajeAviso_AccionDirecta;
            loComprobacion._TipoComprobacionCapitalVoto = (int)brinoria.contabilidad.ComprobacionDatosTitularFisica25.EnumTipoCapitalVoto.Voto;
            //Comprobamos a todos sus observadores la fila.
            ((frmDepositoCuentas)this._oForm)._lisObservadoresComprobacionDatosTitularFisica25.ForEach(loEle => loEle.OnNext(loComprobacion));
            // With no voting rows, a period starting in 2021 falls through to the row limit, while
            // one starting in 2022 cancels the row without a message.
            if (!loComprobacion._ContieneFilasVoto)
            {
                if (Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini")).Year >= 2022)
                {
                    tlOk = false;
                    return;
                }
            }

            // Only rows that pass Fila_Plena are counted, so partly filled rows do not use up the
            // limit.
            int tlNumFilas = 0;
            foreach (DepositoCuentas.DepositoCuentasPFInd.PersonaFisicaInd llvPFI in this._oDeposito._DepositoCuentasPFIndVoto._Items)
            {
                if (llvPFI.Fila_Plena())
                {
                    tlNumFilas++;
                }
            }

            // With 39 full rows the count is 39 and the row is allowed; with 40 the test passes,
            // the message is shown and tlOk is set to false.
            if (tlNumFilas > 39)
            {
                FUNCTIONS._MessageBox("No se pueden añadir más de 40 registros en este apartado.", "Cadena de control", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, null);
                tlOk = false;
                return;
            }
        }
        /// <summary>
        /// Applies the same 40-row limit to the participation table, without the check on the
        /// holder table.
        /// </summary>
        private void MtgDetalleParticipada__Row_New_Before(ref bool tlOk, bool tlInsert = false)
        {
            int tlNumFilas = 0;
            foreach (DepositoCuentas.DepositoCuentasPFIndDe.PersonaFisicaIndDe llvPFI in this._oDeposito._DepositoCuentasPFIndDeVoto._Items)
            {
                if (llvPFI.Fila_Plena())
                {
                    tlNumFilas++;
                }
            }

            if (tlNumFilas > 39)
            {
                FUNCTIONS._MessageBox("No se pueden añadir más de 40 registros en este apartado.", "Cadena de control", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, null);
                tlOk = false;
                return;
            }
        }
        #endregion
    }
}
