/*
 * Month range filter whose two txtMeses boxes start on the current month at both ends.
 * _Desactivar_Filtrado clears both ends and marks all months selected. Unchecking "all" through
 * _Seleccionar_Todos_Changed(false) puts both ends back on the current month.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.db;
using brinoria.interficies;
using brinoria.functions;
using brinoria.global;

namespace brinoria.txtbox.UserControls
{
	public class txtMesesDesdeHasta : txtFiltroBase
	{
        private System.ComponentModel.IContainer components;
        private string _cLastValue = String.Empty;

        #region Métodos generados por el Diseñador de componentes
        public txtMesesDesdeHasta()
        {
            _Init();
        }
        public txtMesesDesdeHasta(bool tlEditando = false)
            : base(tlEditando)
        {
        }
        public override void _Init()
        {
            base._Init();

            InitializeComponent();
        }
        public override void _InitFiltrosDesdeHasta()
        {
            _oFiltroDesde = new txtMeses();
            _oFiltroHasta = new txtMeses();

            // The current month zero-padded, e.g. 3 becomes "03", matching the txtMeses codes.
            _Desde = Convert.ToString(DateTime.Now.Month).PadLeft(2, '0');
            _Hasta = Convert.ToString(DateTime.Now.Month).PadLeft(2, '0');
        }
        public void _Desactivar_Filtrado()
        {
            _Todos = true;

            _Desde = "";
            _Hasta = "";

            _oFiltroHasta._Codigo = string.Empty;
            _oFiltroDesde._Codigo = string.Empty;
            if (_Lista != null)
            {
                _Lista.Clear();
            }

            // The "from" box stays editable only when _Intervalo is set; the "to" box is always
            // enabled.
            _oFiltroDesde.Enabled = _Intervalo;
            _oFiltroHasta.Enabled = true;

            // With true, the override below changes nothing.
            _Seleccionar_Todos_Changed(true);
        }
        /// <summary>
        /// Copies the current "from" code into _cLastValue; the next handler does the same for the
        /// "to" box.
        /// </summary>
        private void _oFiltroDesde__Codigo_Cambiado_Before(ref bool tlOk)
        {
            _cLastValue = _oFiltroDesde._Codigo;
        }
        private void _oFiltroHasta__Codigo_Cambiado_Before(ref bool tlOk)
        {
            _cLastValue = _oFiltroHasta._Codigo;
        }
        /// <summary>
        /// Only the unchecked case acts here, and the base implementation is not called. The flags
        /// _lDesde and _lHasta are reset before both ends and both boxes are rewritten.
        /// </summary>
        public override void _Seleccionar_Todos_Changed(bool tlChecked)
        {
            if (!tlChecked)
            {
                _lDesde = _lHasta = false;

                _Desde = Convert.ToString(DateTime.Now.Month).PadLeft(2, '0');
                _Hasta = Convert.ToString(DateTime.Now.Month).PadLeft(2, '0');
                _oFiltroDesde._Codigo = _Desde;
                _oFiltroHasta._Codigo = _Hasta;
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.ewRecuadro1.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtMesesDesdeHasta
            // 
            this._TituloFiltro = "Meses";
            this._VariableFiltro = "Meses";
            this.Name = "txtMesesDesdeHasta";
            this.ewRecuadro1.ResumeLayout(false);
            this.ewRecuadro1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
    }

}
