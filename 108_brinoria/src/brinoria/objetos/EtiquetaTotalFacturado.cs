/*
 * Shows the invoiced total for a period on a desktop label by running the FACT_LIS listing over
 * the given dates and reading its last row. Monthly and annual calculation types force a month or
 * a year as the period before the base date logic runs; any other type uses the periodicity passed
 * in. The listing's VAT setting decides whether the total with VAT or the base amount is shown.
 */
using brinoria.ewbase;
using brinoria.@global;
using brinoria.functions;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using brinoria.listados.Clases;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.objetos
{
    public class EtiquetaTotalFacturado : EtiquetaBase
    {
        #region FUNCIONES
        private System.ComponentModel.IContainer components = null;
        #endregion FUNCIONES
        public EtiquetaTotalFacturado()
            : base()
        {
            InitializeComponent();
            _Titulo = "Total Facturado";
            _Comentario = "Importe total de albaranes facturados";
            _TiempoMaximo = 30;
        }
        public override void _CalcularIntervaloFechas(eTipoPeriodicidad toPeriodicidad)
        {
            if (_TipoCalculo == eTipoCalculo.Mensual)
                base._CalcularIntervaloFechas(eTipoPeriodicidad.mes);
            else if (_TipoCalculo == eTipoCalculo.Anual)
                base._CalcularIntervaloFechas(eTipoPeriodicidad.año);
            else
                base._CalcularIntervaloFechas(toPeriodicidad);
        }
        /// <summary>
        /// The colour is always red. The total is read from the listing's last row, but only when
        /// more than one row comes back; with zero or one row, or a null table, the result stays
        /// zero.
        /// </summary>
        public override string _Obtener_Resultado(DateTime tdFechaIni, DateTime tdFechaFin, out Color toColorEtiqueta, out string tcComentario)
        {
            toColorEtiqueta = Color.Red;
            tcComentario = _Comentario;
            ewMascara lcMascara = new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_grantotal));
            _TotalResultado = 0.0M;

            // Filters are cleared first so that only this call's two dates apply.
            IListados loListado = Listados._CrearListado("FACT_LIS");
            loListado._Filtros.Clear();
            loListado._Filtros.Add("FechaDesde", tdFechaIni);
            loListado._Filtros.Add("FechaHasta", tdFechaFin);
            loListado._Opciones.Add("lIncluirimportedela", true);
            loListado._Opciones.Add("lSepararfacturasrec", true);
            loListado._Opciones.Add("lSepararfacturasdet", true);
            loListado.EnWidget=true;

            DataTable ldtListado = loListado._Execute();
            if (ldtListado != null && ldtListado.Rows.Count > 1)
            {
                bool lcIVAIncluido = false;

                if (loListado._PropiedadesListado != null)
                {
                    // seliva 0 reads importebase and 2 reads total. 1 follows the global
                    // wl_ListIVAInc flag. Any other value, or missing listing properties, leaves
                    // the flag false and reads importebase.
                    switch (Convert.ToInt32(loListado._PropiedadesListado["seliva"]))
                    {
                        case 0:
                            lcIVAIncluido = false;
                            break;
                        case 1:
                            lcIVAIncluido = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_ListIVAInc"));
                            break;
                        case 2:
                            lcIVAIncluido = true;
                            break;
                        default:
                            break;
                    }
                }

                _TotalResultado = Convert.ToDecimal(ldtListado.Rows[ldtListado.Rows.Count - 1][lcIVAIncluido ? "total" : "importebase"]);
            }

            // The string is formatted before cleanup because the data table and the listing are
            // released right afterwards.
            string out_string = _TotalResultado.ToString(lcMascara._Mascara_Net) + " €";

            //CERRAR LOS OBJETOS CREADOS
            FUNCTIONS._DisposeDatatable(ldtListado);
            lcMascara = null;
            loListado.Dispose();
            loListado = null;

            return out_string;
        }
        #region IDisposable Support
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

            }

            base.Dispose(disposing);
        }
        #endregion

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
