/*
 * Sums D.IMPORTE of sales delivery note lines for a budget circle, joining headers and lines on
 * company, number and letter and keeping only the consolidated companies. Unlike the
 * quantity-based circles, it takes the stored line amount as it is. With tlAnteriores it limits
 * the range sum to TRASPASADO = 0 and adds a second sum for such notes dated before the start.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace brinoria.objetos
{
    public class CirculoBudgetVentas : CirculoBase
    {
        private System.ComponentModel.IContainer components = null;

        public CirculoBudgetVentas() : base()
        {
            InitializeComponent();
            _Titulo = "Ventas";
        }

        public override decimal _Obtener_Resultado(DateTime tdFechaini, DateTime tdFechafin, Boolean tlAnteriores = false)
        {
            DataTable _dt = new DataTable();
            DataTable _dtAnteriores = new DataTable();

            decimal _value;
            decimal _valueAnteriores;
            _value = 0;
            _valueAnteriores = 0;

            // Placeholder {5} is an empty string without tlAnteriores, so the range sum then
            // includes notes whatever their TRASPASADO value.
            brinoria.db.DB.SQLExec(string.Format("SELECT COALESCE(sum(D.IMPORTE), 0) as 'RESULT' FROM {0} C INNER JOIN {1} D ON C.EMPRESA = D.EMPRESA AND C.NUMERO = D.NUMERO AND C.LETRA = D.LETRA WHERE {2} AND C.FECHA >= {3} AND C.FECHA <= {4} {5} ",
                                    brinoria.db.DB.SQLDatabase("GESTION", "C_ALBVEN"),
                                    brinoria.db.DB.SQLDatabase("GESTION", "D_ALBVEN"),
                                    brinoria.global.EW_GLOBAL._Consolida("C.EMPRESA"),
                                    brinoria.db.DB.SQLString(tdFechaini),
                                    brinoria.db.DB.SQLString(tdFechafin),
                                    (tlAnteriores) ? " AND C.TRASPASADO = 0 " : ""), ref _dt);
            _value = (_dt.Rows.Count > 0) ? Convert.ToDecimal(_dt.Rows[0]["RESULT"]) : 0;

            if (tlAnteriores)
            {
                // C.FECHA < start keeps notes dated on tdFechaini in the first sum only.
                brinoria.db.DB.SQLExec(string.Format("SELECT COALESCE(sum(D.IMPORTE), 0) as 'RESULT' FROM {0} C INNER JOIN {1} D ON C.EMPRESA = D.EMPRESA AND C.NUMERO = D.NUMERO AND C.LETRA = D.LETRA WHERE {2} AND C.FECHA < {3} AND C.TRASPASADO = 0 ",
                                        brinoria.db.DB.SQLDatabase("GESTION", "C_ALBVEN"),
                                        brinoria.db.DB.SQLDatabase("GESTION", "D_ALBVEN"),
                                        brinoria.global.EW_GLOBAL._Consolida("C.EMPRESA"),
                                        brinoria.db.DB.SQLString(tdFechaini) ), ref _dtAnteriores);
                _valueAnteriores = (_dtAnteriores.Rows.Count > 0) ? Convert.ToDecimal(_dtAnteriores.Rows[0]["RESULT"]) : 0;
            }

            // Nos aseguramos de liberar los datatables
            brinoria.functions.FUNCTIONS._DisposeDatatable(_dt);
            brinoria.functions.FUNCTIONS._DisposeDatatable(_dtAnteriores);

            // COALESCE in both queries turns an empty match into 0, so Convert.ToDecimal never
            // receives a NULL total here.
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
