/*
 * Gets the sales invoice figure for a budget circle by running the invoice listing over the date
 * range instead of querying tables directly. It then reads the importebase column of the listing's
 * last row. tlAnteriores is not used here, so earlier periods are never added.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace brinoria.objetos
{
    public class CirculoBudgetFacturas : CirculoBase
    {
        private System.ComponentModel.IContainer components = null;

        public CirculoBudgetFacturas() : base()
        {
            InitializeComponent();
            _Titulo = "Facturas de venta";
            _TiempoMaximo = 30;
        }

        public override decimal _Obtener_Resultado(DateTime tdFechaIni, DateTime tdFechaFin, Boolean tlAnteriores = false)
        {
            decimal _nValor = 0.0M;
            brinoria.listados.Listados.Facturas Factura = new brinoria.listados.Listados.Facturas();
            Factura._Filtros.Clear();
            Factura._Filtros.Add("FechaDesde", tdFechaIni);
            Factura._Filtros.Add("FechaHasta", tdFechaFin);
            Factura._Opciones.Add("lIncluirimportedela", true);
            Factura._Opciones.Add("lSepararfacturasrec", true);
            Factura._Opciones.Add("lSepararfacturasdet", true);
            Factura.EnWidget = true;
            DataTable _dt = Factura._DataTable();

            if (_dt != null)
            {
                if (_dt.Rows.Count > 1)
                {
                    // Reached only when the listing has at least two rows. With zero or one row,
                    // or a null table, the result stays 0. The last row is read, not the first.
                    _nValor = Convert.ToDecimal(_dt.Rows[_dt.Rows.Count - 1]["importebase"]);
                }
            }

            // Nos aseguramos de liberar los datatables
            brinoria.functions.FUNCTIONS._DisposeDatatable(_dt);
            Factura.Dispose();

            return _nValor;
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
