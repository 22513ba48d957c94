/*
 * Range filter for period types whose from and to fields are txtTipoPeriodo instances created by
 * _InitFiltrosDesdeHasta. It can also turn the current selection into a DataTable row-filter
 * expression. _ToRowFilterString reads the inherited _Todos, _Lista, _Desde and _Hasta state: with
 * all selected it yields no filter, a list yields an IN clause, and otherwise the bounds become
 * comparisons.
 */
namespace brinoria.txtbox.UserControls
{
    using System;

    public class txtTipoPeriodoDesdeHasta : txtFiltroBase
    {
        private System.ComponentModel.IContainer components = null;

        public txtTipoPeriodoDesdeHasta(bool tlEditando = false) : base(tlEditando)
        {
            _Mostrar_Mante = false;
        }

        /// <summary>
        /// Función de inicialización del control
        /// </summary>
        public override void _Init()
        {
            base._Init();

            this.InitializeComponent();

            _Parametrizacion_Demorada();
        }

        public override void _InitFiltrosDesdeHasta()
        {
            _oFiltroDesde = new txtTipoPeriodo();
            _oFiltroHasta = new txtTipoPeriodo();
        }

        public string _ToRowFilterString(string tcNombreCampo = "codigotipo")
        {
            String lcFiltro = "";

            // An empty string means no restriction.
            if (_Todos) return "";

            // A non-empty list takes precedence over the bounds. For example, list A, B on the
            // default field gives " codigotipo IN ('A', 'B' ) ", with quotes inside elements
            // doubled.
            if (_Lista != null
                && _Lista.Count > 0)
            {
                // Caso de filtro por lista
                lcFiltro = " " + tcNombreCampo + " IN (";
                String lcComa = "";
                foreach (string lElemento in _Lista)
                {
                    lcFiltro += lcComa + "'" + (lElemento ?? "").Replace("'", "''") + "'";
                    lcComa = ", ";
                }
                lcFiltro += " ) ";
            }
            else
            {
                // Caso de filtro por desde hasta
                String lcAnd = "";
                // Each bound is added only when it is non-empty. From 01 and to 05 give roughly
                // "codigotipo >= '01' and codigotipo <= '05'", and with neither bound the result
                // is empty.
                if (!String.IsNullOrEmpty(_Desde))
                {
                    lcFiltro += lcAnd + " " + tcNombreCampo + " >= '" + _Desde.Replace("'", "''") + "'";
                    lcAnd = " and ";
                }
                if (!String.IsNullOrEmpty(_Hasta))
                {
                    lcFiltro += lcAnd + " " + tcNombreCampo + " <= '" + _Hasta.Replace("'", "''") + "'";
                    lcAnd = " and ";
                }
            }

            return lcFiltro;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this._VariableFiltro = "TipoPeriodo";
        }
    }
}
