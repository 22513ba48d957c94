/*
 * Computes the value of sales deposit lines that are not yet fully served, for a budget circle
 * widget. _Obtener_Resultado joins headers and lines on company, number and letter. It keeps only
 * the consolidated companies and records with TRASPASADO = 0, and sums a per-line amount inside
 * the date range. With tlAnteriores it adds a second sum over all such records dated before the
 * start. Both result tables are released before the total is returned.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace brinoria.objetos
{
    public class CirculoBudgetDepositos : CirculoBase
    {
        private System.ComponentModel.IContainer components = null;

        public CirculoBudgetDepositos() : base()
        {
            InitializeComponent();
            _Titulo = "Depósitos de venta";
        }

        public override decimal _Obtener_Resultado(DateTime tdFechaini, DateTime tdFechafin, Boolean tlAnteriores = false)
        {
            DataTable _dt = new DataTable();
            DataTable _dtAnteriores = new DataTable();
            decimal _value;
            decimal _valueAnteriores;
            _value = 0;
            _valueAnteriores = 0;

            // Each line contributes (PESO/UNIDADES, or 1 when either is zero) × PRECIO × pending
            // units (UNIDADES − SERVIDAS) × (1 − PRONTO/100). For example, PESO 10, UNIDADES 5,
            // SERVIDAS 2 and PRECIO 3 give 2 × 3 × 3 = 18 before the PRONTO term. COALESCE makes
            // an empty match return 0 instead of NULL.
            brinoria.db.DB.SQLExec($" SELECT COALESCE(SUM(case when d.unidades!=0 and d.peso!=0 then (D.PESO/D.UNIDADES) else 1 end * D.PRECIO * (D.UNIDADES-D.SERVIDAS) * (1-C.PRONTO/100)),0) AS 'TOTAL' " +
                $"FROM {brinoria.db.DB.SQLDatabase("GESTION", "C_ALBDEP")} C " +
                $" INNER JOIN {brinoria.db.DB.SQLDatabase("GESTION", "D_ALBDEP")} D ON C.EMPRESA = D.EMPRESA AND C.NUMERO = D.NUMERO AND C.LETRA = D.LETRA " +
                $" WHERE {brinoria.global.EW_GLOBAL._Consolida("C.EMPRESA")}" +
                $" AND C.FECHA >= {brinoria.db.DB.SQLString(tdFechaini)}" +
                $" AND C.FECHA <= {brinoria.db.DB.SQLString(tdFechafin)}" +
                $" AND C.TRASPASADO = 0 ", ref _dt);

            _value = (_dt.Rows.Count > 0) ? Convert.ToDecimal(_dt.Rows[0]["TOTAL"]) : 0;

            if (tlAnteriores)
            {
                // Uses the same formula with no lower bound: everything strictly before
                // tdFechaini, so it cannot overlap the first query's range, which includes
                // tdFechaini.
                brinoria.db.DB.SQLExec($" SELECT COALESCE(SUM(case when d.unidades!=0 and d.peso!=0 then (D.PESO/D.UNIDADES) else 1 end * D.PRECIO * (D.UNIDADES-D.SERVIDAS) * (1-C.PRONTO/100)),0) AS 'TOTAL' " +
                        $"FROM {brinoria.db.DB.SQLDatabase("GESTION", "C_ALBDEP")} C " +
                        $" INNER JOIN {brinoria.db.DB.SQLDatabase("GESTION", "D_ALBDEP")} D ON C.EMPRESA = D.EMPRESA AND C.NUMERO = D.NUMERO AND C.LETRA = D.LETRA " +
                        $" WHERE {brinoria.global.EW_GLOBAL._Consolida("C.EMPRESA")}" +
                        $" AND C.FECHA < {brinoria.db.DB.SQLString(tdFechaini)}" +
                        $" AND C.TRASPASADO = 0 ", ref _dtAnteriores);
                _valueAnteriores = (_dtAnteriores.Rows.Count > 0) ? Convert.ToDecimal(_dtAnteriores.Rows[0]["TOTAL"]) : 0;
            }

            // Nos aseguramos de liberar los datatables
            brinoria.functions.FUNCTIONS._DisposeDatatable(_dtAnteriores);
            brinoria.functions.FUNCTIONS._DisposeDatatable(_dt);

            // Without tlAnteriores the second value stays 0, so only the range total is returned.
            return _value + _valueAnteriores;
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
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
