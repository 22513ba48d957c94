/*
 * Prints article labels for one article and lot. On load it loads the label formats, hooks the
 * print button's before-click event and builds the captions from the global lot configuration.
 * When printing, the handler reads the lot's movements and fills a copy of the chosen label
 * format's table with one row per qualifying movement, repeated by the label count. It then
 * configures the print button, prints, and sets the ref flag to false on every path. Changing the
 * tariff enables or forces the VAT checkbox to match that tariff.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using brinoria.reports;
using brinoria.botones.Clases;
using brinoria.@global;
using brinoria.formul.Forms;
using brinoria.articulo.Clases;
using brinoria.articulo;
using brinoria.functions;
using brinoria.db;
using System.Data;
using brinoria.lote.Clases;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.lote.Forms
{
    public partial class frmLotesEtiquetas : FormSalir
    {
        private brinoria.articulo.Clases.Etiquetas.Etiqueta _oEtiqueta;
        private Lote _oLote = new Lote();

        /// <summary>
        /// Read once when the form is built; when true, size and colour from each movement row are
        /// applied to the article before its price is taken.
        /// </summary>
        private bool _Color = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color"));
        /// <summary>
        /// Supplies the lot term used in the captions and the _Ean128 switch that picks how lot
        /// data reach the label.
        /// </summary>
        LotesConfig _oLotesConfig = (LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig");

        public frmLotesEtiquetas()
        {
            InitializeComponent();
            btImprimir1.Image = brinoria.images.Properties.Resources.doc_print;

            if (!DesignMode)
            {
                _Pantalla = "LOTEIMP";
                _MostrarAccesoFavoritos = false;
                _MostrarCrearAccesoDirecto = false;
            }
        }

        private void frmLoteTimp_Load(object sender, EventArgs e)
        {
            ucEtiquetas._Load();
            // Subscribed in Load, so the handler builds the data before the button's own click
            // logic runs.
            btImprimir1._Click_Before += new btImprimir._Click_Before_Handler(btImprimir1__Click_Before);
            Text = "Impresión de etiquetas por " + _oLotesConfig._Definicion.ToLower().Trim();
            // Capitalises the lot term, e.g. "PARTIDA " gives "P" + "artida" + ":" = "Partida:";
            // First() needs a non-empty _Definicion.
            lblPartida.Text = _oLotesConfig._Definicion.First().ToString().ToUpper() + _oLotesConfig._Definicion.Substring(1).ToLower().Trim() + ":";
        }

        private void btImprimir1__Click_Before(ref bool tlOk)
        {
            // Both values are quoted with DB.SQLString; the leading AND lets the lot query append
            // this text to its own conditions.
            string filtro = " AND lt.articulo = " + DB.SQLString(txtArticulo._Codigo) + " AND lt.lote = " + DB.SQLString(txtLote.Text);
            DataTable dt = new DataTable();
            dt = _oLote._Cuenta_Corriente_Lotes(filtro);

            // With no movements, both inputs are cleared and printing is cancelled.
            if (dt == null || dt.Rows.Count == 0)
            {
                _MessageBox("No hay resultados para la información seleccionada.", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                txtArticulo._Codigo = string.Empty;
                txtLote.Text = string.Empty;
                tlOk = false;
            }
            else
            {
                DataTable dtDatos = new DataTable();

                _oEtiqueta = ucEtiquetas._EtiquetaSeleccionada;
                if (_oEtiqueta != null)
                {
                    // Clone copies only the columns, so each new row matches the selected format's
                    // layout.
                    dtDatos = _oEtiqueta._DataTable.Clone();
                }
                else
                {
                    _MessageBox("Debe seleccionar un formato de etiqueta", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    tlOk = false;
                    return;
                }

                foreach (DataRow oRow in dt.Rows)
                {
                    string tipoActual = oRow["tipo"].ToString();
                    // Movements of types AV, AT, DV, PD and CT produce no label; all other types
                    // do.
                    if (tipoActual != "AV" && tipoActual != "AT" && tipoActual != "DV"
                        && tipoActual != "PD" && tipoActual != "CT")
                    {
                        DataRow r = dtDatos.NewRow();
                        r["codigo"] = Convert.ToString(oRow["Articulo"]);
                        Articulo oArticulo = new Articulo(r["codigo"].ToString().Trim());

                        r["definicion"] = oArticulo._Nombre;
                        // Default type 3; it becomes 1 for a valid EAN-8 and 2 for a valid EAN-13.
                        r["tipo"] = 3;

                        if (chkCodigoBarras.Checked && oArticulo._Barras._Items.Count > 0)
                        {
                            // Only the first barcode is used. It counts as valid when regenerating
                            // its check digit from the first 7 (or 12) digits reproduces the
                            // stored code; if neither test passes, the ean columns are left unset.
                            if (oArticulo._Barras._Items[0]._Barras.Trim().Length == 8 && string.Equals(FUNCTIONS._StrToEan8(oArticulo._Barras._Items[0]._Barras.Trim().Substring(0, 7), true), oArticulo._Barras._Items[0]._Barras.Trim()))
                            {
                                r["ean8"] = FUNCTIONS._StrToEan8(oArticulo._Barras._Items[0]._Barras.Trim().Substring(0, 7), false);
                                r["ean13"] = "";
                                r["tipo"] = 1;
                            }
                            else if (oArticulo._Barras._Items[0]._Barras.Trim().Length == 13 && string.Equals(FUNCTIONS._StrToEan13(oArticulo._Barras._Items[0]._Barras.Trim().Substring(0, 12), true), oArticulo._Barras._Items[0]._Barras.Trim()))
                            {
                                r["ean13"] = FUNCTIONS._StrToEan13(oArticulo._Barras._Items[0]._Barras.Trim().Substring(0, 12), false);
                                r["ean8"] = "";
                                r["tipo"] = 2;
                            }
                        }
                        else
                        {
                            r["ean8"] = "";
                            r["ean13"] = "";
                        }

                        // A price is filled only when a tariff is chosen and prices are to be
                        // printed; otherwise the price is 0.
                        if (!string.IsNullOrWhiteSpace(txtTarifa._Codigo) && chkImpPrecio.Checked)
                        {
                            if (_Color)
                            {
                                if (oRow["Talla"] != null)
                                {
                                    oArticulo._Talla = Convert.ToString(oRow["Talla"]);
                                }
                                if (oRow["Color"] != null)
                                {
                                    oArticulo._Color = Convert.ToString(oRow["Color"]);
                                }
                            }

                            r["Precio"] = oArticulo._Precio(DateTime.Now, txtTarifa._Codigo, chkIvaIncluido.Checked);
                            // Replaces the decimal with a string formatted by the global total
                            // mask.
                            r["Precio"] = Convert.ToDecimal(r["Precio"]).ToString(EW_GLOBAL._GetMascaraNet(Diccionarios.KeyDiccionarioMascara.wc_total));
                        }
                        else
                        {
                            r["precio"] = 0;
                        }

                        // With EAN-128 enabled and codes on the article, the type is forced back
                        // to 3 and the lot fields come from the lot helper. Otherwise lot and
                        // expiry are copied directly, and expiry is skipped when null.
                        if (_oLotesConfig._Ean128 && oArticulo._EAN128._Items.Count > 0)
                        {
                            r["tipo"] = 3; //Es EAN128
                            _oLote._EAN128_Rellenar_Etiquetas(ref r, oRow);
                        }
                        else
                        {
                            r["lote"] = oRow["Lote"];
                            if (oRow["Caducidad"] != DBNull.Value)
                            {
                                r["caducidad"] = oRow["Caducidad"];
                            }
                        }
                        dtDatos.Rows.Add(r);

                        // Adds Value − 1 copies, e.g. Value 3 gives the original plus 2 clones, so
                        // 3 identical labels per movement.
                        if (ewnumetiquetas.Value > 1)
                        {
                            for (int i = 1; i < ewnumetiquetas.Value; i++)
                            {
                                DataRow rw = dtDatos.NewRow();
                                rw.ItemArray = r.ItemArray.Clone() as object[];
                                dtDatos.Rows.Add(rw);
                            }
                        }
                    }
                }

                btImprimir1._TipoReport = Report.TipoReport.Etiqueta;
                // The report file and printer come from the selected format.
                btImprimir1._Report = _oEtiqueta._Nombre + ".report";
                btImprimir1._Printer = _oEtiqueta._Impresora;
                btImprimir1._TipoEtiqueta = "articulo";
                btImprimir1._Filtros.Clear();
                btImprimir1._Title = "articulo";
                btImprimir1._DataTable = dtDatos;
                btImprimir1._Print("");
                // The form has already printed here, so the flag is cleared so that the button
                // does not continue with its own print.
                tlOk = false;
            }
        }

        private void txtTarifa__Codigo_Cambiado()
        {
            Tarifa oTarifa = new Tarifa();
            oTarifa._Codigo = txtTarifa._Codigo;
            oTarifa._Load();

            // A tariff whose prices already include VAT disables the option and forces it checked.
            chkIvaIncluido.Enabled = !oTarifa._IVA_Inc;
            if (!chkIvaIncluido.Enabled)
                chkIvaIncluido.Checked = true;
        }
    }
}
