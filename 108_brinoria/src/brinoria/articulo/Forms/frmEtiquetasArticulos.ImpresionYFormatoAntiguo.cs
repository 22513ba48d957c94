/*
 * Builds the data table behind article label printing and hands it to the selected label format,
 * which btImprimir1_Click then prints. btImprimir1__Click_Before copies the label's table
 * structure, optionally adds blank rows, then turns each selected grid row into one or more rows.
 * Those rows carry code, description, barcode, size, colour, tariff price, family and brand
 * fields, lot and expiry data, and EAN-128 composite values. The old-format path passes the form's
 * document and one of its lot lines to a btLotesEtiquetasFabrica control and clicks it. Changing
 * the tariff syncs the VAT-included check box with that tariff's setting.
 */
#region Usings

using static brinoria.articulo.Clases.Etiquetas;
using brinoria.db;
using brinoria.docscompra;
using brinoria.ewbase;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.@global;
using brinoria.articulo.Forms;
using brinoria.lote.Forms;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.txtbox.UserControls;
using brinoria.articulo.UserControls;
using CallaBex.S50.Fabricacion.Negocio.Documentos;
using System;
using System.Data;
using System.Windows.Forms;
using brinoria.lote.Clases;
using Diccionarios = brinoria.@global.Diccionarios;

#endregion Usings

namespace brinoria.articulo.Forms
{
    public partial class frmEtiquetasArticulos : FormSalir
    {
        #region Eventos
        /// <summary>
        /// Imprimir
        /// </summary>
        /// <param name="tlOk"></param>
        private void btImprimir1__Click_Before(ref bool tlOk)
        {
            // Starts as an empty table so the variable is never null. It is replaced by the
            // selected label's structure before any row is added.
            var oDT = new System.Data.DataTable();
            // Reads the label format currently chosen in ucEtiquetas. That same object later
            // receives the built table and is what btImprimir1_Click prints.
            _oEtiqueta = ucEtiquetas._EtiquetaSeleccionada;
            if (_oEtiqueta != null)
            {
                // DataTable.Clone copies columns and constraints but no rows. Every column name
                // assigned below, including the EAN ones, must exist in the label's table, or the
                // DataRow indexer throws.
                oDT = _oEtiqueta._DataTable.Clone();
            }
            else
            {
                _MessageBox("Debe seleccionar un formato de etiqueta", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                // With no format selected the method reports it and sets tlOk to false without
                // building anything.
                tlOk = false;
                return;
            }

            // Ensures the blank "skip" rows are written only once, before the first grid row.
            Boolean lSaltado = false;
            foreach (System.Windows.Forms.DataGridViewRow oRow in this.grdArticulos._Grid.Rows)
            {
                // Each grid row must be bound to an EtiquetaImprimir. The cast throws for any
                // other bound type.
                EtiquetaImprimir oEtItem = (EtiquetaImprimir)oRow.DataBoundItem;

                // Runs on the first grid row whether or not that row is selected, so the blanks
                // always come before the first real label.
                if (ewnumEtiSaltar.Value > 0 && lSaltado == false)
                {
                    lSaltado = true;

                    // Adds exactly ewnumEtiSaltar.Value blank rows. For example, a value of 3 runs
                    // i = 1, 2, 3 and inserts three rows.
                    for (Int32 i = 1; i < ewnumEtiSaltar.Value + 1; i++)
                    {
                        var drEmpty = oDT.NewRow();
                        ///Meter filas vacías
                        drEmpty["codigo"] = String.Empty;
                        drEmpty["definicion"] = String.Empty;
                        // Type 0 marks a blank row, compared with 1 for EAN-8, 2 for EAN-13 and 3
                        // for everything else below.
                        drEmpty["tipo"] = 0;
                        drEmpty["ean8"] = String.Empty;
                        drEmpty["ean13"] = String.Empty;
                        drEmpty["barras"] = String.Empty;
                        drEmpty["talla"] = String.Empty;
                        drEmpty["nom_talla"] = String.Empty;
                        drEmpty["color"] = String.Empty;
                        drEmpty["nom_color"] = String.Empty;
                        drEmpty["precio"] = 0;
                        drEmpty["familia"] = String.Empty;
                        drEmpty["nom_familia"] = String.Empty;
                        drEmpty["marca"] = String.Empty;
                        drEmpty["nom_marca"] = String.Empty;
                        drEmpty["observacio"] = String.Empty;
                        drEmpty["definicion2"] = String.Empty;
                        drEmpty["nombre2"] = String.Empty;
                        drEmpty["divisa"] = String.Empty;
                        drEmpty["simbolo_divisa"] = String.Empty;
                        drEmpty["precio_simbolo"] = String.Empty;
                        drEmpty["iva_incluido"] = String.Empty;
                        oDT.Rows.Add(drEmpty);
                    }
                }
                // A row produces labels only when it is ticked in Sel and asks for at least one
                // label. Unticked rows or rows with zero or negative counts are skipped.
                if (Convert.ToBoolean(oRow.Cells["Sel"].Value) && Convert.ToInt32(oRow.Cells["Etiquetas"].Value) > 0)
                    {
                    DataRow dr = oDT.NewRow();
                    dr["codigo"] = oRow.Cells["Articulo"].Value.ToString();
                    dr["definicion"] = oRow.Cells["Definicion"].Value.ToString();
                    // Defaults to type 3, which stays in place when there is no barcode or the
                    // barcode is neither a valid EAN-8 nor a valid EAN-13.
                    dr["tipo"] = 3;
                    // Barcode columns are filled only when the user asked for barcodes and the row
                    // has a value. Otherwise all three barcode fields are blanked.
                    if (chkCodigoBarras.Checked && oRow.Cells[this._cColBarras].Value != null)
                    {

                        // Treated as EAN-8 only when the trimmed value has 8 characters and equals
                        // what _StrToEan8 rebuilds from its first seven characters with the flag
                        // set to true.
                        if (oRow.Cells[this._cColBarras].Value.ToString().Trim().Length == 8 && FUNCTIONS._StrToEan8(oRow.Cells[this._cColBarras].Value.ToString().Trim().Substring(0, 7), true) == oRow.Cells[this._cColBarras].Value.ToString().Trim())
                        {
                            // The stored EAN-8 value is rebuilt from the first seven characters,
                            // this time with the flag set to false.
                            dr["ean8"] = FUNCTIONS._StrToEan8(oRow.Cells[this._cColBarras].Value.ToString().Trim().Substring(0, 7), false);
                            dr["ean13"] = "";
                            dr["tipo"] = 1;
                        }
                        else if (oRow.Cells[this._cColBarras].Value.ToString().Trim().Length == 13 && FUNCTIONS._StrToEan13(oRow.Cells[this._cColBarras].Value.ToString().Trim().Substring(0, 12), true) == oRow.Cells[this._cColBarras].Value.ToString().Trim())
                        {
                            dr["ean13"] = FUNCTIONS._StrToEan13(oRow.Cells[this._cColBarras].Value.ToString().Trim().Substring(0, 12), false);
                            dr["ean8"] = "";
                            dr["tipo"] = 2;

                        }
                        // The raw trimmed barcode is stored in every case, even when neither check
                        // passed. In that case ean8 and ean13 are left at the new row's defaults.
                        dr["barras"] = oRow.Cells[this._cColBarras].Value.ToString().Trim();
                    }
                    else
                    {
                        dr["ean8"] = "";
                        dr["ean13"] = "";
                        dr["barras"] = "";
                    }

                    // Size and colour columns are only filled when the form runs with _lColor.
                    // Each name is looked up by building a Talla or Colores object from the code.
                    if (this._lColor)
                    {
                        if (oRow.Cells["Talla"].Value != null && !string.IsNullOrWhiteSpace(Convert.ToString(oRow.Cells["Talla"].Value)))
                        {
                            dr["talla"] = oRow.Cells["Talla"].Value.ToString().Trim();
                            Talla oTalla = new Talla(Convert.ToString(dr["talla"]));
                            dr["nom_talla"] = oTalla._Nombre;
                        }
                        if (oRow.Cells["Color"].Value != null && !string.IsNullOrWhiteSpace(Convert.ToString(oRow.Cells["Color"].Value)))
                        {
                            dr["color"] = oRow.Cells["Color"].Value.ToString().Trim();
                            Colores oColor = new Colores(Convert.ToString(dr["color"]));
                            dr["nom_color"] = oColor._Nombre;
                        }
                    }
                    // A price is computed only when a tariff code is entered and price printing is
                    // ticked. Otherwise all price and currency columns are emptied and precio is
                    // set to 0.
                    if (!String.IsNullOrWhiteSpace(txtTarifa._Codigo) && chkImpPrecio.Checked)
                    {
                        Articulo oA = new Articulo(dr["codigo"].ToString().Trim(), "", "");
                        // Size and colour are set on the article before asking for the price, so
                        // the price lookup sees the row's variant when _lColor is on.
                        if (this._lColor)
                        {
                            if (oRow.Cells["Talla"].Value != null)
                            {
                                oA._Talla = oRow.Cells["Talla"].Value.ToString().Trim();
                            }
                            if (oRow.Cells["Color"].Value != null)
                            {
                                oA._Color = oRow.Cells["Color"].Value.ToString().Trim();
                            }
                        }

                        // Priced at the current date in the entered tariff, with VAT included or
                        // not according to chkIvaIncluido.
                        dr["precio"] = oA._Precio(DateTime.Now, txtTarifa._Codigo, chkIvaIncluido.Checked);
                        // When VAT is included, the text is the global wc_iva value followed by "
                        // incluido ". Otherwise it is empty.
                        dr["iva_incluido"] = chkIvaIncluido.Checked ? Convert.ToString(EW_GLOBAL._GetVariable("wc_iva")).Trim() + " incluido " : "";
                        Divisa oDivisa;
                        string cMoneda;
                        string cMascara = "";

                        // The tariff's own currency wins. The company currency is used only when
                        // the tariff returns null or empty.
                        cMoneda = Tarifa._ObtenerDivisaTarifa(txtTarifa._Codigo);
                        if (String.IsNullOrEmpty(cMoneda))
                        {
                            cMoneda = EW_GLOBAL._Empresa._Moneda;
                        }
                        oDivisa = new Divisa(cMoneda);
                        cMascara = oDivisa._MascaraPrecioVenta._Mascara_Net;
                        dr["divisa"] = cMoneda;
                        dr["simbolo_divisa"] = oDivisa._ObtenerSimboloDivisa();
                        // Falls back to the global sale-price mask when the currency has no .NET
                        // price mask.
                        if (string.IsNullOrEmpty(cMascara))
                        {
                            cMascara = EW_GLOBAL._GetMascaraNet(Diccionarios.KeyDiccionarioMascara.wc_precioven);
                        }
                        // Overwrites the numeric price with its text formatted by the chosen mask.
                        dr["precio"] = Convert.ToDecimal(dr["precio"]).ToString(cMascara);
                        // Reads the formatted price back as a decimal before passing it to the
                        // currency's symbol formatter.
                        dr["precio_simbolo"] = oDivisa._FormatPrecio(Convert.ToDecimal(dr["precio"]), true);
                    }
                    else
                    {
                        dr["precio"] = 0;
                        dr["precio_simbolo"] = string.Empty;
                        dr["divisa"] = string.Empty;
                        dr["simbolo_divisa"] = string.Empty;
                        dr["iva_incluido"] = string.Empty;
                    }

                    // Family, brand, notes and second-description fields are copied only when the
                    // article's FAMILIA field is not null. MARCA and the rest are then read
                    // directly with ToString.
                    if (oEtItem._Articulo._Campo("FAMILIA") != null)
                    {
                        dr["familia"] = oEtItem._Articulo._Campo("FAMILIA").ToString();
                        dr["nom_familia"] = oEtItem._Articulo._NombreFamilia;
                        dr["marca"] = oEtItem._Articulo._Campo("MARCA").ToString();
                        dr["nom_marca"] = oEtItem._Articulo._NombreMarca;
                        dr["observacio"] = oEtItem._Articulo._Campo("OBSERVACIO").ToString();
                        dr["definicion2"] = oEtItem._Articulo._Campo("DEFINICION2").ToString();
                        dr["nombre2"] = oEtItem._Articulo._Campo("NOMBRE2").ToString();
                    }
                    // EAN-128 columns are filled only when lot configuration enables EAN-128. For
                    // each identifier there is a C value with the identifier in parentheses, a B
                    // value without them, and a D text label.
                    if (_oLotesConfig._Ean128)
                    {
                        // A row with no EAN14 has its values built from the article's first
                        // EAN-128 entry. A row that has one copies the values it already carries.
                        if (string.IsNullOrWhiteSpace(oEtItem._EAN14))
                        {
                            Articulo.EAN128 oEAN128 = oEtItem._Articulo._EAN128;
                            // no se puede recuperar si no existe el elemento en el array (puede resultar raro el comprovar si está definido)
                            if (oEAN128._Items.Count > 0)
                            {
                                dr["EANC01"] = "(01)" + oEAN128._Items[0]._Ean;
                                dr["EANB01"] = "01" + oEAN128._Items[0]._Ean;
                                dr["EAND01"] = "Articulo:" + oEAN128._Items[0]._Nombre;

                                dr["EANC02"] = "(02)" + oEAN128._Items[0]._Ean;
                                dr["EANB02"] = "02" + oEAN128._Items[0]._Ean;
                                dr["EAND02"] = "Articulo:" + oEAN128._Items[0]._Ean;

                                // Date identifiers are written only when lots use expiry dates and
                                // the row actually has one.
                                if (!_oLotesConfig._Sin_Caducidad)
                                {
                                    if (oEtItem._Caducidad.HasValue)
                                    {
                                        //Formato: YYMMDD
                                        string cFormatoEan = Convert.ToDateTime(oEtItem._Caducidad).Year.ToString().Substring(2, 2) + Convert.ToDateTime(oEtItem._Caducidad).Month.ToString().PadLeft(2, '0') + Convert.ToDateTime(oEtItem._Caducidad).Day.ToString().PadLeft(2, '0');
                                        string cFormato = Convert.ToDateTime(oEtItem._Caducidad).Day.ToString().PadLeft(2, '0') + "/" + Convert.ToDateTime(oEtItem._Caducidad).Month.ToString().PadLeft(2, '0') + "/" + Convert.ToDateTime(oEtItem._Caducidad).Year.ToString().Substring(2, 2);

                                        dr["EANC17"] = "(17)" + cFormatoEan;
                                        dr["EANB17"] = "17" + cFormatoEan;
                                        dr["EAND17"] = "Fecha:" + cFormato;

                                        dr["EANC15"] = "(15)" + cFormatoEan;
                                        dr["EANB15"] = "15" + cFormatoEan;
                                        dr["EAND15"] = "Fecha:" + cFormato;

                                        dr["EANC11"] = "(11)" + cFormatoEan;
                                        dr["EANB11"] = "11" + cFormatoEan;
                                        dr["EAND11"] = "Fecha Producción:" + cFormato;

                                        dr["EANC13"] = "(13)" + cFormatoEan;
                                        dr["EANB13"] = "13" + cFormatoEan;
                                        dr["EAND13"] = "Fecha Envasado:" + cFormato;

                                    }
                                }

                                // A null lot becomes an empty string, and trailing spaces are
                                // removed.
                                dr["EANC10"] = "(10)" + (oEtItem._Lote ?? string.Empty).TrimEnd();
                                dr["EANB10"] = "10" + (oEtItem._Lote ?? string.Empty).TrimEnd();
                                dr["EAND10"] = "Lote:" + (oEtItem._Lote ?? string.Empty).TrimEnd();

                                // Uses the row's units, or the entry's units converted to Int32
                                // when the row has zero, left-padded to 8 digits. For example, 12
                                // units becomes "00000012".
                                string cUnidades = Convert.ToString(oEtItem._Unidades == 0 ?
                                                Convert.ToInt32(oEAN128._Items[0]._Unidades) : oEtItem._Unidades).PadLeft(8, '0');
                                // The descriptive units come from the same source, rounded to the
                                // entry's decimal count, without padding.
                                string cUnidades_Descripcion = Convert.ToString(FUNCTIONS._Round(oEtItem._Unidades == 0 ?
                    Convert.ToInt32(oEAN128._Items[0]._Unidades) : oEtItem._Unidades, oEAN128._Items[0]._Decimales));
                                dr["EANC30"] = "(30)" + cUnidades;
                                dr["EANB30"] = "30" + cUnidades;
                                dr["EAND30"] = "Unidades:" + cUnidades_Descripcion;

                                dr["EANC37"] = "(37)" + cUnidades;
                                dr["EANB37"] = "37" + cUnidades;
                                dr["EAND37"] = "Unidades:" + cUnidades_Descripcion;

                                // Weight is scaled by 10 to the entry's decimals, rounded to an
                                // integer and padded to 6 digits. For example, 1.5 with 3 decimals
                                // becomes 1500, giving "001500", and the identifier becomes
                                // "3103".
                                string cPeso = Convert.ToString(FUNCTIONS._Round(oEtItem._Peso * Convert.ToDecimal(Math.Pow(10, oEAN128._Items[0]._Decimales)), 0)).PadLeft(6, '0');
                                string cPeso_Descripcion = Convert.ToString(FUNCTIONS._Round(oEtItem._Peso, oEAN128._Items[0]._Decimales));
                                // The weight identifier declares the same decimal count as the
                                // entry's decimal setting used for the value.
                                dr["EANC310"] = "(310" + Convert.ToString(oEAN128._Items[0]._Decimales) + ")" + cPeso;
                                dr["EANB310"] = "310" + Convert.ToString(oEAN128._Items[0]._Decimales) + cPeso;
                                dr["EAND310"] = "Peso:" + cPeso_Descripcion;
                            }
                        }
                        else
                        {
                            dr["EANC01"] = oEtItem._EANC01;
                            dr["EANB01"] = oEtItem._EANB01;
                            dr["EAND01"] = oEtItem._EAND01;

                            dr["EANC02"] = oEtItem._EANC02;
                            dr["EANB02"] = oEtItem._EANB02;
                            dr["EAND02"] = oEtItem._EAND02;

                            dr["EANC10"] = oEtItem._EANC10;
                            dr["EANB10"] = oEtItem._EANB10;
                            dr["EAND10"] = oEtItem._EAND10;

                            dr["EANC11"] = oEtItem._EANC11;
                            dr["EANB11"] = oEtItem._EANB11;
                            dr["EAND11"] = oEtItem._EAND11;

                            dr["EANC13"] = oEtItem._EANC13;
                            dr["EANB13"] = oEtItem._EANB13;
                            dr["EAND13"] = oEtItem._EAND13;

                            dr["EANC15"] = oEtItem._EANC15;
                            dr["EANB15"] = oEtItem._EANB15;
                            dr["EAND15"] = oEtItem._EAND15;

                            dr["EANC17"] = oEtItem._EANC17;
                            dr["EANB17"] = oEtItem._EANB17;
                            dr["EAND17"] = oEtItem._EAND17;

                            dr["EANC30"] = oEtItem._EANC30;
                            dr["EANB30"] = oEtItem._EANB30;
                            dr["EAND30"] = oEtItem._EAND30;

                            //Unidades Registradas.
                            dr["EANC37"] = oEtItem._EANC37;
                            dr["EANB37"] = oEtItem._EANB37;
                            dr["EAND37"] = oEtItem._EAND37;

                            dr["EANC310"] = oEtItem._EANC310;
                            dr["EANB310"] = oEtItem._EANB310;
                            dr["EAND310"] = oEtItem._EAND310;
                        }
                    }
                    // The lot column is filled for every printed row, whether or not EAN-128 is
                    // enabled.
                    dr["lote"] = (oEtItem._Lote ?? string.Empty).TrimEnd();
                    if (!_oLotesConfig._Sin_Caducidad)
                    {
                        if (oEtItem._Caducidad.HasValue)
                        {
                            // Formats the expiry date as day/month/two-digit year, each part
                            // padded to two digits. It is left unset when lots have no expiry or
                            // the row has no date.
                            dr["caducidad"] = Convert.ToDateTime(oEtItem._Caducidad).Day.ToString().PadLeft(2, '0') + "/" + Convert.ToDateTime(oEtItem._Caducidad).Month.ToString().PadLeft(2, '0') + "/" + Convert.ToDateTime(oEtItem._Caducidad).Year.ToString().Substring(2, 2);
                        }
                    }

                    oDT.Rows.Add(dr);
                    // Adds copies so the row totals the requested label count. For example,
                    // Etiquetas = 4 adds three copies after the original, unless chkUnaEtiqueta
                    // limits printing to one label per article.
                    if (Convert.ToInt32(oRow.Cells["Etiquetas"].Value) > 1 && !chkUnaEtiqueta.Checked)
                    {
                        for (int x = 1; x < Convert.ToInt32(oRow.Cells["Etiquetas"].Value); x++)
                        {
                            DataRow drend = oDT.NewRow();

                            // The copy is taken after every column has been filled, so all repeats
                            // are identical to the first label.
                            drend.ItemArray = dr.ItemArray.Clone() as Object[];
                            oDT.Rows.Add(drend);
                        }

                    }
                }
            }

            // Replaces the label's table with the built one, which is what _Print later uses.
            _oEtiqueta._DataTable = oDT;
            // Reached after a successful build as well, so both ways out of the method leave tlOk
            // false.
            tlOk = false;
        }

        /// <summary>
        /// Se puede sobreescribirpara configurar decimales por columnas
        /// </summary>
        protected internal virtual void _Configurar_Columnas() { }
        #endregion

        #region Utilidades

        /// <summary>
        /// Imprimir etiquetas
        /// </summary>
        public void btImprimir1_Click(object sender, EventArgs e)
        {
            //Imprimir Etiquetas
            if (_oEtiqueta != null)
            {
                // Does nothing when no label format was captured.
                _oEtiqueta._Print();
            }
        }

        /// <summary>
        /// Simular Ean128
        /// </summary>
        private void ewbuttonSimulacion_Click(object sender, EventArgs e)
        {
            // Opens the EAN-128 simulator modally. The label grid is not touched.
            frmEan128Simulador oSimu = new frmEan128Simulador();
            oSimu.ShowDialog();
        }

        #region Formato antiguo

        /// <summary>
        /// Obtener etiquetas a imprimir (Antiguo)
        /// </summary>
        private void ewbuttonFormatoAntiguo_Click(object sender, EventArgs e)
        {
            // Thin handler that delegates to imprimirFormatoAntiguo.
            imprimirFormatoAntiguo();
        }

        // Visualización de etiquetas para lotes (formato antiguo)
        private void imprimirFormatoAntiguo()
        {
            // Shows the deprecation notice before anything else, then continues regardless of the
            // answer.
            FUNCTIONS._MessageBox("El formato antiguo de impresión de etiquetas dejará de estar disponible en diciembre de 2021." + Environment.NewLine +
                "Por favor, adapte sus plantillas de impresión de etiquetas al nuevo formato (REPORT)", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
            btLotesEtiquetasFabrica ofrmBusquedaEtiquetas = new btLotesEtiquetasFabrica();
            // The lookup control receives the form's own document, and then a lot line chosen
            // below.
            ofrmBusquedaEtiquetas._Documento = _Documento;

            // For purchase delivery notes, invoices and deposits, each lot-using line overwrites
            // the previous one, so the last such line is the one passed. With no lot-using line,
            // _DocLinea is not assigned.
            if (_Documento is ewDocCompraALBARAN)
            {
                foreach (ewDocCompraLinALBARAN oLinea in _Documento._Lineas)
                {
                    if (oLinea._UsaLotes)
                    {
                        ofrmBusquedaEtiquetas._DocLinea = oLinea;
                    }
                }
            }
            if (_Documento is ewDocCompraFACTURA)
            {
                foreach (ewDocCompraLinFACTURA oLinea in _Documento._Lineas)
                {
                    if (oLinea._UsaLotes)
                    {
                        ofrmBusquedaEtiquetas._DocLinea = oLinea;
                    }
                }
            }

            if (_Documento is ewDocCompraDEPOSITO)
            {
                foreach (ewDocCompraLinDEPOSITO oLinea in _Documento._Lineas)
                {
                    if (oLinea._UsaLotes)
                    {
                        ofrmBusquedaEtiquetas._DocLinea = oLinea;
                    }
                }
            }

            // Production and transformation delivery notes pass the document itself as the line.
            if (_Documento is AlbaranProduccion || _Documento is AlbaranTransformacion)
            {
                ofrmBusquedaEtiquetas._DocLinea = _Documento;
            }

            // The control is added to the form before being clicked programmatically.
            Controls.Add(ofrmBusquedaEtiquetas);
            ofrmBusquedaEtiquetas.PerformClick();
        }

        #endregion

        /// <summary>
        /// Tarifa Cambiado
        /// </summary>
        private void txtTarifa__Codigo_Cambiado()
        {
            // A blank tariff code leaves the check box unticked without querying the database.
            Boolean lIvaIncluido = false;
            if (!String.IsNullOrWhiteSpace(txtTarifa._Codigo))
            {
                // Reads IVA_INC through DB.SQLValor for the TARIFAS row whose CODIGO matches,
                // passing "GESTION" as the last argument, and converts it to a boolean.
                lIvaIncluido = Convert.ToBoolean(DB.SQLValor("TARIFAS", "CODIGO", txtTarifa._Codigo, "IVA_INC", "GESTION"));
            }
            chkIvaIncluido.Checked = lIvaIncluido;
        }
        #endregion Utilidades
        /// <summary>
        /// Liberar
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Releases designer components only on explicit disposal, then lets the base form
            // dispose its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
