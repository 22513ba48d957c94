/*
 * Shows the details of the production record selected in a browser. When the current row changes
 * to a different record, it reads that record's header from c_prod (warehouse, notes, cost totals)
 * and its lines from d_prod, with stock figures from stocks. The header fills the labels on the
 * "Datos adicionales" tab and the lines fill the grid on the "Componentes" tab. VaciarControles
 * blanks everything before each load and when no row is selected, and the Resize handler shares
 * the tab's width among its three boxes. Global flags read when the control is created decide
 * whether parts cost counts and which grid columns show.
 */
using brinoria.db;
using System;
using System.Data;
using System.Globalization;
using System.Windows.Forms;

namespace CallaBex.S50.Fabricacion.Visual.UserControls
{
    public partial class AlbaranProduccionBrowserExtension : brinoria.formul.UserControls.BrowserPropiedadesExtendidas
    {
        #region Atributos

        /// <summary>
        /// Last row loaded, compared by reference, so that repeated cell changes within the same
        /// row do not query the database again.
        /// </summary>
        private DataRow previousRow;
        /// <summary>
        /// Header result for the current record; it is replaced on every load and only its first
        /// row is read.
        /// </summary>
        DataTable datosalbaran;

        #endregion

        #region Constructor

        public AlbaranProduccionBrowserExtension()
            : base()
        {
            InitializeComponent();
            // Starts the control in the empty state, which also hides the parts-cost labels when
            // the parts flag is off.
            VaciarControles();

            // _CurrentCellChanged reads _CurrentRow["NUMERO"] to find the record, so that column
            // is listed as required.
            _RequiredFields.Add("NUMERO");
        }

        #endregion

        #region Protected Methods

        public override void _CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                if (null != _CurrentRow)
                {
                    // A reload happens on the first selection or when the row object differs;
                    // clicking another cell of the same row keeps what is shown.
                    if ((null == previousRow) || (previousRow != _CurrentRow))
                    {
                        previousRow = _CurrentRow;
                        string empresa = brinoria.global.EW_GLOBAL._GetVariable("wc_empresa").ToString();
                        string numero = _CurrentRow["NUMERO"].ToString();
                        // Clears the previous record first, so a header query that fails or finds
                        // no row leaves blanks and zeros instead of stale data.
                        VaciarControles();
                        //Totales
                        datosalbaran = new DataTable();
                        // Both the company code and the record number must match; if no header row
                        // comes back, the lines are not loaded either.
                        if (DB.SQLExec("select a.almacen as almacen, b.nombre as nombrealmacen, a.observa as observaciones, a.totalcompo as componentes, a.totalcoste as coste, a.totalestru as estructura, a.articulo as articulo, a.fecha as fecha, a.Talla as talla, a.color as color, a.totalparte as totalparte "
                                            + " From " + DB.SQLDatabase("c_prod") + " a "
                                            + " Left Join " + DB.SQLDatabase("almacen") + " b on a.almacen = b.codigo "
                                            + " Where a.empresa = " + DB.SQLString(empresa) + " and a.numero = " + DB.SQLString(numero), ref datosalbaran) && (datosalbaran.Rows.Count > 0))
                        {
                            decimal ComponenteCosto = Convert.ToDecimal(datosalbaran.Rows[0]["componentes"]);
                            decimal PartesCosto = Convert.ToDecimal(datosalbaran.Rows[0]["totalparte"]);
                            decimal Estructura = Convert.ToDecimal(datosalbaran.Rows[0]["estructura"]);
                            // With the parts flag off, parts cost is left out of the total.
                            // Example: components 100.00, parts 20.00, structure 5.00 gives a
                            // total of 125.00 with the flag on and 105.00 with it off.
                            if (!conPartes) PartesCosto = 0m;
                            decimal TotalCoste = ComponenteCosto + PartesCosto + Estructura;
                            DateTime fechaCoste = Convert.ToDateTime(datosalbaran.Rows[0]["Fecha"]);
                            string almacen_ = datosalbaran.Rows[0]["Almacen"].ToString();
                            string talla_ = datosalbaran.Rows[0]["talla"].ToString();
                            string color_ = datosalbaran.Rows[0]["color"].ToString();

                            // Invariant culture gives a '.' decimal separator, the same as the
                            // "0.00" placeholders that VaciarControles sets.
                            string Componentes = ComponenteCosto.ToString(mascaraCoste._Mascara_Net, CultureInfo.InvariantCulture);
                            string Partes = PartesCosto.ToString(mascaraCoste._Mascara_Net, CultureInfo.InvariantCulture);
                            string Estructura_ = Estructura.ToString(mascaraCoste._Mascara_Net, CultureInfo.InvariantCulture);
                            string Total = TotalCoste.ToString(mascaraCoste._Mascara_Net, CultureInfo.InvariantCulture);

                            ewlabelAlmacenCodigo.Text = almacen_;
                            ewlabelAlmacenNombre.Text = datosalbaran.Rows[0]["nombrealmacen"].ToString();
                            string sObservaciones = datosalbaran.Rows[0]["observaciones"].ToString();
                            // Notes stored as RTF are turned into plain text by a throwaway
                            // RichTextBox, which the using block disposes; other text is shown as
                            // it is.
                            if (sObservaciones.Contains("\\rtf"))
                            {
                                using (RichTextBox temp = new RichTextBox())
                                {
                                    temp.Rtf = sObservaciones;
                                    sObservaciones = temp.Text;
                                }
                            }
                            ewlabelObservaciones.Text = sObservaciones;
                            ewlabelPartesDeCostes.Text = Partes;
                            ewlabelComponentes.Text = Componentes;
                            ewlabelEstructura.Text = Estructura_;
                            ewlabelTotal.Text = Total;
                            //Detalle
                            DataTable TablaDetalle = new DataTable();
                            // The query returns 0 as stock as a placeholder; the real figure comes
                            // from the stocks query below, matched line by line.
                            string comandoSQLDetalle = "select a.numero as numero, a.empresa as empresa, a.articulo as articulo, e.nombre as nombrearticulo, a.almacen as almacen, a.talla as talla, a.color as color, 0 as stock, a.prevision as previstas, a.salida as unidades, a.peso as peso, a.coste as coste, a.fecha as fecha "
                                            + " From " + DB.SQLDatabase("d_prod") + " a "
                                            + " left join " + DB.SQLDatabase("articulo") + " as e on a.ARTICULO=e.CODIGO"
                                            + " Where a.empresa = " + DB.SQLString(empresa) + " and a.numero = " + DB.SQLString(numero);
                            // Columns are only ever hidden, never shown again, and the flags are
                            // fixed when the control is created, so each call gives the same
                            // result.
                            if (!_llUtilizarPrevistas) ewgrid1.Columns["previstas"].Visible = false;
                            if (!_llPeso) ewgrid1.Columns["peso"].Visible = false;
                            if (!_llColor)
                            {
                                ewgrid1.Columns["talla"].Visible = false;
                                ewgrid1.Columns["color"].Visible = false;
                            }
                            if (DB.SQLExec(comandoSQLDetalle, ref TablaDetalle))
                            {
                                // VaciarControles has already cleared the grid, so a failed
                                // detail query leaves it empty.
                                ewgrid1.Rows.Clear();
                                if (TablaDetalle.Rows.Count > 0)
                                {
                                    #region Stock 
                                    DataTable TablaStock = new DataTable();
                                    // One query gets the stock records for every line of the
                                    // record, keeping those dated on or before the line date and
                                    // sorting them newest first. If this query returns no rows,
                                    // every line shows stock 0.
                                    DB.SQLExec(
                                        " select s.articulo, s.almacen, s.talla, s.color, s.fecha, s.final as stock " +
                                        " From " + DB.SQLDatabase("d_prod") + " a " +
                                        " inner join " + DB.SQLDatabase("stocks") + " s on a.articulo=s.ARTICULO and a.ALMACEN=s.ALMACEN and a.talla=s.talla and a.color=s.color " +
                                        " Where a.empresa = " + DB.SQLString(empresa) + " and a.numero = " + DB.SQLString(numero) +
                                        " and a.fecha >= s.fecha " +
                                        " order by s.articulo, s.almacen, s.talla, s.color, s.fecha DESC "
                                        , ref TablaStock);
                                    #endregion

                                    foreach (DataRow row in TablaDetalle.Rows)
                                    {
                                        string articulo_ = row["articulo"].ToString();
                                        string nombrearticulo = row["nombrearticulo"].ToString().Trim();
                                        talla_ = row["talla"].ToString();
                                        color_ = row["color"].ToString();
                                        almacen_ = row["almacen"].ToString();
                                        decimal stock = 0;
                                        
                                        // Lines with a blank article skip the lookup and show
                                        // stock 0.
                                        if (!string.IsNullOrWhiteSpace(articulo_) && TablaStock.Rows.Count > 0) //Cálculo del stock.
                                        {
                                            // Matches on all four of article, warehouse, size and
                                            // colour, and takes the first row returned; if none
                                            // match, stock stays 0.
                                            DataRow[] stockrow = TablaStock.Select("articulo = " + DB.SQLString(articulo_) + " and almacen = " + DB.SQLString(almacen_) + " and talla = " + DB.SQLString(talla_) + " and color = " + DB.SQLString(color_));
                                            if (stockrow.Length > 0)
                                            {
                                                stock = Convert.ToDecimal(stockrow[0]["stock"]);
                                                
                                            }
                                        }
                                        #region columns
                                        almacen_ = row["almacen"].ToString();
                                        // Convert.ToDecimal on a DBNull value throws, which ends
                                        // the fill through the catch below, leaving the grid
                                        // partly loaded.
                                        decimal previstas = Convert.ToDecimal(row["previstas"]);
                                        decimal unidades = Convert.ToDecimal(row["unidades"]);
                                        decimal peso = Convert.ToDecimal(row["peso"]);
                                        decimal coste = Convert.ToDecimal(row["coste"]);
                                        fechaCoste = Convert.ToDateTime(row["Fecha"]);
                                        #endregion
                                        // Values are added as preformatted strings in the same
                                        // order as the designer columns. Units and stock use the
                                        // units mask, weight uses the weight mask and cost uses
                                        // the cost mask.
                                        ewgrid1.Rows.Add(new Object[] {
                                            articulo_,
                                            nombrearticulo,
                                            row["talla"].ToString(),
                                            row["color"].ToString(),
                                            almacen_,
                                            stock.ToString(mascaraUnidades._Mascara_Net, CultureInfo.InvariantCulture),
                                            previstas.ToString(mascaraUnidades._Mascara_Net, CultureInfo.InvariantCulture),
                                            unidades.ToString(mascaraUnidades._Mascara_Net, CultureInfo.InvariantCulture),
                                            peso.ToString(mascaraPeso._Mascara_Net, CultureInfo.InvariantCulture),
                                            coste.ToString(mascaraCoste._Mascara_Net, CultureInfo.InvariantCulture),
                                            fechaCoste.ToString("dd/MM/yyy")});


                                    }
                                }
                            }
                        }

                    }
                }
                else
                    VaciarControles();
            }
            catch (Exception ex)
            {
                // Any error is logged and not rethrown, so the browser stays usable and the
                // controls keep whatever had been filled before the failure.
                DB.Registrar_Error(ex);
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Resets the detail labels to blank and the cost totals to 0.00, and clears the grid.
        /// </summary>
        private void VaciarControles()
        {
            // The parts flag is read once, so these labels stay hidden for the whole life of the
            // control.
            if (!conPartes)
            {
                ewlabel2.Visible = false;
                ewlabelPartesDeCostes.Visible = false;
            }
            // Clearing the grid here means the detail query starts from an empty grid.
            ewgrid1.Rows.Clear();
            ewlabelAlmacenCodigo.Text = "";
            ewlabelAlmacenNombre.Text = "";
            ewlabelComponentes.Text = "";
            ewlabelObservaciones.Text = "";
            // The cost labels are reset to the invariant-culture zero text, matching the format
            // used when a record is loaded.
            ewlabelComponentes.Text = "0.00";
            ewlabelPartesDeCostes.Text = "0.00";
            ewlabelEstructura.Text = "0.00";
            ewlabelTotal.Text = "0.00";
        }
        #endregion

        private void AlbaranCompraBrowserExtension_Resize(object sender, EventArgs e)
        {
            // Splits the width, minus 23 pixels of margins, into three equal boxes placed 6 pixels
            // apart, starting from where the warehouse box already sits. Example: a width of 912
            // gives (912-23)/3 = 296. With the warehouse box at its design-time left of 6, the
            // notes box starts at 308 and the totals box at 610.
            int ancho = (this.Width - 23) / 3;
            ewRecuadroAlmacen.Width = ancho;
            ewRecuadroObservaciones.Width = ancho;
            ewRecuadroTotalCostes.Width = ancho;
            ewRecuadroObservaciones.Left = ewRecuadroAlmacen.Left + ancho + 6;
            ewRecuadroTotalCostes.Left = ewRecuadroObservaciones.Left + ancho + 6;
        }

        /// <summary>Muestra un mensaje de aviso al usuario.</summary>
        /// <param name="mensaje">mensaje a mostrar.</param>
        private void NotificarAlUsuario(string mensaje)
        {
            ((brinoria.formul.FormBase)this.FindForm())._MessageBox(mensaje, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
        }
    }
}
