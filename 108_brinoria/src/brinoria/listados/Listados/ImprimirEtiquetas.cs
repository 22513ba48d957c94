/*
 * Turns the selected article rows of a listing into label print jobs. An Etiquetas collection of
 * article label formats is loaded on demand and shared by every method. _ShowDialog loads the
 * formats and opens frmImprimirEtiquetas with this instance. ObtenerFormatos and MostrarFormato
 * list and preview those formats. ImprimirFormato groups the chosen rows by the format named in
 * "reportetiq", fills one table per format with barcode, size, colour, price and article data, and
 * prints each format that received rows.
 */
using brinoria.articulo;
using brinoria.articulo.Clases;
using brinoria.articulo.Forms;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.@global;
using brinoria.listados.Clases;
using brinoria.listados.Forms;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.listados.Listados
{
    /// <summary>
    /// Options are plain public fields, so they are read at the moment ImprimirFormato runs.
    /// </summary>
    public class ImprimirEtiquetas
    {
        public bool ImprimirIVAIncluido;
        /// <summary>
        /// When set, a valid EAN-8 or EAN-13 code in "barras" sets the barcode columns and "tipo".
        /// </summary>
        public bool ImprimirBarras;
        /// <summary>
        /// When set, rows with a tariff get a formatted price and currency data.
        /// </summary>
        public bool ImprimirImportes;
        /// <summary>
        /// When set, each article repeats once per unit of positive stock.
        /// </summary>
        public bool ImprimirStock;
        public bool PresentarTarifas;
        public string etiquetaSeleccionada = string.Empty;
        public List<string> Tarifas = new List<string>();
        public bool PresentarAsignacionSeleccionFormato = true;

        /// <summary>
        /// Article label formats; getEtiquetasLista reloads it before printing or showing the
        /// dialog.
        /// </summary>
        readonly Etiquetas etiquetasLista = new Etiquetas();

        #region Propiedades
        string _cTarifa = string.Empty;
        public string Tarifa
        {
            get
            {
                return this._cTarifa;
            }
            set
            {
                this._cTarifa = value;
            }
        }
        #endregion

        public ImprimirEtiquetas()
        {
        }

        /// <summary>
        /// Builds a two-column grid with one row per loaded format, preselecting the format marked
        /// as default.
        /// </summary>
        public DataTable ObtenerFormatos()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Sel", typeof(bool));
            dt.Columns.Add("Formato", typeof(string));

            DataRow newrow = dt.NewRow();
            newrow["Formato"] = "Mantener formatos asignados";

            foreach (Etiquetas.Etiqueta etiqueta in this.etiquetasLista._Etiquetas)
            {
                newrow = dt.NewRow();
                newrow["Sel"] = etiqueta._Predeterminada;
                newrow["Formato"] = etiqueta._Nombre.Trim();

                dt.Rows.Add(newrow);
            }

            return dt;
        }

        /// <summary>
        /// Names are compared exactly and case-sensitively, and every matching format is shown.
        /// </summary>
        public void MostrarFormato(string lcFormato)
        {
            foreach (Etiquetas.Etiqueta etiqueta in this.etiquetasLista._Etiquetas)
            {
                if (etiqueta._Nombre == lcFormato)
                {
                    etiqueta._Show();
                }
            }
        }

        /// <summary>
        /// The rows must carry the columns read below, such as "reportetiq", "articulo", "barras",
        /// "stock" and "pvpnuevo".
        /// </summary>
        public void ImprimirFormato(DataRow[] trRowList)
        {
            string lcBarras = string.Empty;

            DataTable dt = new DataTable();
            // The global "wl_color" switch decides whether size and colour columns are filled at
            // all.
            bool lbTallasColores = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color"));

            // Rows with no format name in "reportetiq" are dropped; the rest are sorted by format
            // name.
            DataTable dtAgrupados = trRowList.Where(y => !string.IsNullOrWhiteSpace(Convert.ToString(y["reportetiq"]))).OrderBy(dr => dr["reportetiq"]).__CopyToDataTable();

            // Reloads the formats so the names below match the current definitions.
            this.getEtiquetasLista();

            foreach (Etiquetas.Etiqueta etiqueta in this.etiquetasLista._Etiquetas)
            {
                // Clone copies only the schema, so each format starts from an empty table with its
                // own columns.
                dt = etiqueta._DataTable.Clone();

                foreach (DataRow lr in dtAgrupados.Rows)
                {
                    // The row's format name is trimmed before the exact match, so only rows naming
                    // this format land in its table.
                    if (etiqueta._Nombre == Convert.ToString(lr["reportetiq"]).Trim())
                    {
                        DataRow newrow = dt.NewRow();

                        newrow["codigo"] = lr["articulo"];
                        Articulo cArticulo = new Articulo(newrow["codigo"].ToString().Trim());

                        newrow["definicion"] = lr["definicion"];

                        // Type 3 with empty EAN columns is the default, kept when barcodes are off
                        // or the code is neither a valid EAN-8 nor a valid EAN-13.
                        newrow["tipo"] = 3;
                        newrow["ean8"] = "";
                        newrow["ean13"] = "";
                        newrow["barras"] = "";

                        if (this.ImprimirBarras)
                        {
                            if (lr["barras"] != null && !string.IsNullOrWhiteSpace(Convert.ToString(lr["barras"])))
                            {
                                lcBarras = lr["barras"].ToString().Trim();
                                // The code counts as EAN-8 only if it has eight characters and
                                // equals what _StrToEan8 builds from its first seven; a
                                // 13-character code passing the same check through _StrToEan13
                                // gives type 2.
                                if (lcBarras.Length == 8 && lcBarras == FUNCTIONS._StrToEan8(lcBarras.Substring(0, 7)))
                                {
                                    newrow["ean8"] = FUNCTIONS._StrToEan8(lcBarras.Substring(0, 7), false);
                                    newrow["ean13"] = "";
                                    newrow["tipo"] = 1;
                                }
                                else if (lcBarras.Length == 13 && lcBarras == FUNCTIONS._StrToEan13(lcBarras.Substring(0, 12)))
                                {
                                    newrow["ean13"] = FUNCTIONS._StrToEan13(lcBarras.Substring(0, 12), false);
                                    newrow["ean8"] = "";
                                    newrow["tipo"] = 2;
                                }

                                // The trimmed code is kept in "barras" whatever its type, for
                                // example a 10-character code with type 3.
                                newrow["barras"] = lcBarras;
                            }
                        }

                        if (lbTallasColores)
                        {
                            if (lr["talla"] != null && !string.IsNullOrWhiteSpace(Convert.ToString(lr["talla"])))
                            {
                                newrow["talla"] = lr["talla"].ToString().Trim();
                                Talla cTalla = new Talla(Convert.ToString(newrow["talla"]));
                                newrow["nom_talla"] = cTalla._Nombre;
                            }

                            if (lr["color"] != null && !string.IsNullOrWhiteSpace(Convert.ToString(lr["color"])))
                            {
                                newrow["color"] = lr["color"].ToString().Trim();
                                Colores cColor = new Colores(Convert.ToString(newrow["color"]));
                                newrow["nom_color"] = cColor._Nombre;
                            }
                        }
                        // Price and currency columns are reset first, so rows without a tariff
                        // print with a zero price and empty symbols.
                        newrow["precio"] = 0;
                        newrow["precio_simbolo"] = string.Empty;
                        newrow["divisa"] = string.Empty;
                        newrow["simbolo_divisa"] = string.Empty;

                        if (this.ImprimirImportes)
                        {
                            if (lr["tarifa"] != null && !string.IsNullOrWhiteSpace(Convert.ToString(lr["tarifa"])))
                            {
                                if (lbTallasColores)
                                {
                                    if (lr["talla"] != null)
                                    {
                                        cArticulo._Talla = lr["talla"].ToString().Trim();
                                    }
                                    if (lr["color"] != null)
                                    {
                                        cArticulo._Color = lr["color"].ToString().Trim();
                                    }
                                }
                                // The currency comes from the row's tariff, or the company
                                // currency if the tariff has none.
                                newrow["precio"] = lr["pvpnuevo"];

                                string lcDivisa = brinoria.articulo.Tarifa._ObtenerDivisaTarifa(Convert.ToString(lr["tarifa"]).Trim());
                                if (string.IsNullOrEmpty(lcDivisa))
                                {
                                    lcDivisa = EW_GLOBAL._Empresa._Moneda;
                                }

                                Divisa Divisa = new Divisa(lcDivisa);
                                string sMascara = Divisa._MascaraPrecioVenta._Mascara_Net;

                                newrow["divisa"] = lcDivisa;
                                newrow["simbolo_divisa"] = Divisa._ObtenerSimboloDivisa();

                                // With no sale-price mask on the currency, the global total mask
                                // is used.
                                if (string.IsNullOrEmpty(sMascara))
                                    sMascara = EW_GLOBAL._GetMascaraNet(Diccionarios.KeyDiccionarioMascara.wc_total);

                                // "precio" ends as text formatted with the mask, and
                                // "precio_simbolo" is built from that same value.
                                newrow["precio"] = Convert.ToDecimal(newrow["precio"]).ToString(sMascara);
                                newrow["precio_simbolo"] = Divisa._FormatImporte(Convert.ToDecimal(newrow["precio"]));
                            }
                        }

                        // Family, brand, notes and extended name come from the article loaded by
                        // its trimmed code.
                        newrow["familia"] = cArticulo._Familia;
                        newrow["nom_familia"] = cArticulo._NombreFamilia;
                        newrow["marca"] = cArticulo._Marca;
                        newrow["nom_marca"] = cArticulo._NombreMarca;
                        newrow["observacio"] = cArticulo._Observacion;
                        newrow["definicion2"] = cArticulo._NombreAmpliado;

                        dt.Rows.Add(newrow);

                        // The row is already added once, so stock 3 adds two copies for three
                        // labels; stock 2.5 also adds two copies, and zero or negative stock
                        // leaves one label.
                        if (lr["stock"] != null && Convert.ToDecimal(lr["stock"]) > 0 && this.ImprimirStock)
                        {
                            for (int i = 1; i < Convert.ToDecimal(lr["stock"]); i++)
                            {
                                DataRow newrowStock = dt.NewRow();
                                // Each copy takes a copy of the value array, not a shared one.
                                newrowStock.ItemArray = newrow.ItemArray.Clone() as object[];

                                dt.Rows.Add(newrowStock);
                            }
                        }
                    }
                }

                // Only formats that got rows have their table replaced and are printed; the rest
                // are left as loaded.
                if (dt.Rows.Count > 0)
                {
                    etiqueta._DataTable = dt;
                    etiqueta._Print();
                }

            }

        }

        /// <summary>
        /// Loads the formats, gives the form this instance and returns the result the form sets
        /// after its modal display.
        /// </summary>
        public DialogResult _ShowDialog()
        {
            this.getEtiquetasLista();
            frmImprimirEtiquetas frm = new frmImprimirEtiquetas
            {
                _ImprimirEtiquetas = this,
            };
            frm._ShowDialog();
            return frm.DialogResult;
        }

        /// <summary>
        /// Sets the label type to "articulo" and then loads the list; ImprimirFormato and
        /// _ShowDialog both call it.
        /// </summary>
        private void getEtiquetasLista()
        {
            this.etiquetasLista._TipoEtiqueta = "articulo";
            this.etiquetasLista._Load();
        }
    }
}
