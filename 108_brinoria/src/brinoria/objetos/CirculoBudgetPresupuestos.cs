/*
 * Sums the value of accepted sales quotes that still have unserved units, for a budget circle
 * widget. Headers and lines are joined on company, number and letter, limited to the consolidated
 * companies and to ACEPTADO = 1. Rows are filtered by acceptance date (FECHAACEP) instead of
 * document date. With tlAnteriores, both the range query and a second query for acceptance dates
 * before the start also require TRASPEJER = 0, and the two sums are added.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace brinoria.objetos
{
    public class CirculoBudgetPresupuestos : CirculoBase
    {
        private System.ComponentModel.IContainer components = null;

        public CirculoBudgetPresupuestos() : base()
        {
            InitializeComponent();
            _Titulo = "Presupuestos de venta";
        }

        public override decimal _Obtener_Resultado(DateTime tdFechaini, DateTime tdFechafin, Boolean tlAnteriores = false)
        {
            DataTable _dt = new DataTable();
            DataTable _dtAnteriores = new DataTable();
            decimal _nValor;
            decimal _nValorAnteriores;
            _nValor = 0;
            _nValorAnteriores = 0;

            // The per-line value is (PESO/UNIDADES, or 1 when either is zero) × PRECIO × (UNIDADES
            // − SERVIDAS), with no PRONTO term. For example, PESO 0, PRECIO 4, UNIDADES 5 and
            // SERVIDAS 1 give 1 × 4 × 4 = 16.
            brinoria.db.DB.SQLExec($" SELECT COALESCE(SUM(case when d.unidades!=0 and d.peso!=0 then (D.PESO/D.UNIDADES) else 1 end * D.PRECIO * (D.UNIDADES-D.SERVIDAS)),0) AS 'TOTAL' " +
            $"FROM {brinoria.db.DB.SQLDatabase("GESTION", "C_PRESUV")} C " +
            $" INNER JOIN {brinoria.db.DB.SQLDatabase("GESTION", "D_PRESUV")} D ON C.EMPRESA = D.EMPRESA AND C.NUMERO = D.NUMERO AND C.LETRA = D.LETRA " +
            $" WHERE {brinoria.global.EW_GLOBAL._Consolida("C.EMPRESA")}" +
            $" AND C.ACEPTADO = CAST(1 as BIT) " +
            $" AND C.FECHAACEP >= {brinoria.db.DB.SQLString(tdFechaini)}" +
            $" AND C.FECHAACEP <= {brinoria.db.DB.SQLString(tdFechafin)}" +
            ((tlAnteriores == true) ? $" AND C.TRASPEJER = CAST(0 as BIT) " : "") ,ref _dt);

            _nValor = (_dt.Rows.Count > 0) ? Convert.ToDecimal(_dt.Rows[0]["TOTAL"]) : 0;

            if (tlAnteriores)
            {
                // The date condition is strictly before tdFechaini, so nothing counted by the
                // first query is counted again.
                brinoria.db.DB.SQLExec($" SELECT COALESCE(SUM(case when d.unidades!=0 and d.peso!=0 then (D.PESO/D.UNIDADES) else 1 end * D.PRECIO * (D.UNIDADES-D.SERVIDAS)),0) AS 'TOTAL' " +
                    $" FROM {brinoria.db.DB.SQLDatabase("GESTION", "C_PRESUV")} C" +
                    $" INNER JOIN {brinoria.db.DB.SQLDatabase("GESTION", "D_PRESUV")} D ON C.EMPRESA = D.EMPRESA AND C.NUMERO = D.NUMERO AND C.LETRA = D.LETRA" +
                    $" WHERE {brinoria.global.EW_GLOBAL._Consolida("C.EMPRESA")}" +
                    $" AND C.ACEPTADO = CAST(1 as BIT)" +
                    $" AND C.FECHAACEP < {brinoria.db.DB.SQLString(tdFechaini)}" +
                    $" AND C.TRASPEJER = CAST(0 as BIT) ", ref _dtAnteriores);
                _nValorAnteriores = (_dtAnteriores.Rows.Count > 0) ? Convert.ToDecimal(_dtAnteriores.Rows[0]["TOTAL"]) : 0;
            }

            // Nos aseguramos de liberar los datatables
            brinoria.functions.FUNCTIONS._DisposeDatatable(_dt);
            brinoria.functions.FUNCTIONS._DisposeDatatable(_dtAnteriores);

            return _nValor + _nValorAnteriores;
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
