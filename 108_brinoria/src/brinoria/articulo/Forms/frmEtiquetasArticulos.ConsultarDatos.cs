/*
 * Builds the table of articles to print as labels for the document held in _Documento.
 * ConsultarDatos first matches the document's runtime type to choose a lot table, a line-detail
 * table, a supplier or letter filter and some column expressions, and hides the print controls
 * that do not apply. It then queries lot lines one row per label, then lines of articles without
 * lot numbering, and for weight-per-article labels also a grouped total of lot articles. Each
 * query's rows are passed to _Acumular together with the rows gathered so far, and its result is
 * what the method returns.
 */
using static brinoria.articulo.Clases.Etiquetas;
using brinoria.db;
using brinoria.docscompra;
using brinoria.formul.Forms;
using System;
using System.Data;
using System.Windows.Forms;

namespace brinoria.articulo.Forms
{
    public partial class frmEtiquetasArticulos : FormSalir
    {
        /// <summary>
        /// The result depends on the form's _Documento, _lLotes, _cEmpresa, _cEjercicio and
        /// _oLotesConfig, and on the Sel column of grdArticulos, which must have a non-null Tag. If
        /// no query runs, an empty table is returned: for example, PesoLote with _lLotes false
        /// skips both query blocks.
        /// </summary>
        private DataTable ConsultarDatos(TipoEtiqueta totipoEtiqueta)
        {
            // Stays empty until one of the two query blocks below fills or replaces it.
            DataTable mdtArticulos = new DataTable();
            string sDBAlbaran = "";
            string sDBTablaDetalle = "";
            string sProveedor = "";
            string sLetra = "";
            string sJoin = "";
            // Default column expressions. Production, transformation and stock documents override
            // them, and the traspaso block aliases UBIORIG so the result column is still named
            // UBICA.
            string sColUNIDADES = "A.UNIDADES";
            string sColDEFINICION = "A.DEFINICION";
            string sColUBICA = "A.UBICA";

            // These ifs are independent, not else-if, so a later matching block overwrites the
            // values an earlier one set. Proposals and orders leave sDBAlbaran empty, so the lot
            // query and the ARTLOT join below never run for them.
            if (_Documento is ewDocCompraPROPUESTA)
            {
                sDBAlbaran = "";
                sDBTablaDetalle = "D_PRECOM";
                sProveedor = _Documento._Proveedor._Cabecera;
                this.btImprimirAntiguo.Visible = false;
                this.ewlblEtiquetas.Visible = false;
                this.ewcomboEtiquetas.Visible = false;
            }
            if (_Documento is ewDocCompraPEDIDO)
            {
                sDBAlbaran = "";
                sDBTablaDetalle = "D_PEDICO";
                sProveedor = _Documento._Proveedor._Cabecera;
                this.btImprimirAntiguo.Visible = false;
                this.ewlblEtiquetas.Visible = false;
                this.ewcomboEtiquetas.Visible = false;
            }
            // This is the only branch that leaves btImprimirAntiguo as it was; every other matched
            // type hides it.
            if (_Documento is ewDocCompraALBARAN)
            {
                sDBAlbaran = "LTALBCO";
                sDBTablaDetalle = "D_ALBCOM";
                sProveedor = _Documento._Proveedor._Cabecera;
            }
            if (_Documento is ewDocCompraFACTURA)
            {
                sDBAlbaran = "LTALBCO";
                sDBTablaDetalle = "D_ALBCOM";
                sProveedor = _Documento._Proveedor._Cabecera;
                // Invoice lines are reached through delivery-note headers (C_ALBCOM). The number
                // filter later switches from A.numero to R.factura whenever sJoin is non-empty.
                sJoin = " INNER JOIN " + DB.SQLDatabase("GESTION", "C_ALBCOM") + " R ON A.EMPRESA = R.EMPRESA AND A.NUMERO = R.NUMERO AND A.PROVEEDOR = R.PROVEEDOR " + Environment.NewLine;
                this.btImprimirAntiguo.Visible = false;
            }
            if (_Documento is ewDocCompraDEPOSITO)
            {
                sDBAlbaran = "LTDEPCO";
                sDBTablaDetalle = "D_DEPCOM";
                sProveedor = _Documento._Proveedor._Cabecera;
                this.btImprimirAntiguo.Visible = false;
            }
            // Sales documents filter by letter instead of supplier, and sProveedor stays empty.
            if (_Documento is brinoria.docsven.obveVanDEPOSITO)
            {
                sDBAlbaran = "LTDEPVE";
                sDBTablaDetalle = "D_ALBDEP";
                sLetra = _Documento._Letra;
                this.btImprimirAntiguo.Visible = false;
            }
            if (_Documento is brinoria.docventatpv.obveVanTPV)
            {
                sDBAlbaran = "LTALBVE";
                sDBTablaDetalle = "D_ALBVEN";
                sLetra = _Documento._Letra;
                this.btImprimirAntiguo.Visible = false;
            }
            if (_Documento is brinoria.docsven.obveVanFRA)
            {
                sDBAlbaran = "LTALBVE";
                sDBTablaDetalle = "D_ALBVEN";
                // Same header join as purchase invoices, matched on letter instead of supplier.
                sJoin = " INNER JOIN " + DB.SQLDatabase("GESTION", "C_ALBVEN") + " R ON A.EMPRESA = R.EMPRESA AND A.NUMERO = R.NUMERO AND A.LETRA = R.LETRA " + Environment.NewLine;
                this.btImprimirAntiguo.Visible = false;
            }
            // Production lines count labels from ENTRADA and take the description from the article
            // master B.NOMBRE rather than the line.
            if (_Documento is CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranProduccion)
            {
                sDBAlbaran = "LTCPROD";
                sDBTablaDetalle = "C_PROD";
                sColUNIDADES = "A.ENTRADA";
                sColDEFINICION = "b.NOMBRE";
                this.btImprimirAntiguo.Visible = false;
            }
            if (_Documento is CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranTransformacion)
            {
                sDBAlbaran = "LTDTRAN";
                sDBTablaDetalle = "D_TRANS";
                sColUNIDADES = "A.ENTRADA";
                sColDEFINICION = "b.NOMBRE";
                this.btImprimirAntiguo.Visible = false;
            }
            if (_Documento is velnetor.StockAlbRegulari)
            {
                sDBAlbaran = "LTALBRE";
                sDBTablaDetalle = "D_ALBARE";
                sColDEFINICION = "b.NOMBRE";
                this.btImprimirAntiguo.Visible = false;
            }
            if (_Documento is velnetor.StockAlbTraspaso)
            {
                sDBAlbaran = "LTALBTR";
                sDBTablaDetalle = "D_ALBATR";
                sColDEFINICION = "b.NOMBRE";
                sColUBICA = "A.UBIORIG AS UBICA";
                this.btImprimirAntiguo.Visible = false;
            }
            if (_Documento is velnetor.StockINI)
            {
                sDBAlbaran = "LTSTINI";
                sDBTablaDetalle = "STOCKINI";
                sColDEFINICION = "b.NOMBRE";
                this.btImprimirAntiguo.Visible = false;
            }
            if (_Documento is velnetor.StockInventario)
            {
                sDBAlbaran = "LTREGUL";
                sDBTablaDetalle = "REGULARI";
                sColDEFINICION = "b.NOMBRE";
                this.btImprimirAntiguo.Visible = false;
            }

            #region LotesCaducidades
            string sConsul = string.Empty;
            bool Seleccionados;
            // When the Sel column Tag is "checked", every returned row starts selected; otherwise
            // every row starts unselected.
            if (grdArticulos._Grid.Columns["Sel"].Tag.ToString() == "checked")
            {
                Seleccionados = true;
            }
            else
            {
                Seleccionados = false;
            }
            // Lot rows are only read when lots are enabled and the document type has a lot table.
            // They are skipped for PesoArticulo, which instead builds per-article totals in the
            // block below.
            if (_lLotes && !string.IsNullOrWhiteSpace(sDBAlbaran) && totipoEtiqueta != TipoEtiqueta.PesoArticulo)
            {
                // One row per lot line with ETIQUETAS fixed at 1. Weight and units come from
                // PESADAS when a weighing matches the line's non-empty ASI, else from the lot
                // line. With _Ean128 false, the barean join gets AND 1 = 2, so no row matches and
                // parcial, decimales and ean fall back to 0, 3 and blanks. PesoLote keeps only
                // lines with non-zero weight.
                sConsul = " select A.ARTICULO, A.LOTE, A.CADUCIDAD, 1 AS ETIQUETAS, " + Environment.NewLine +
                        sColUBICA + ", COALESCE(C.PESO,A.PESO) AS PESO, A.TALLA, A.COLOR, COALESCE(C.UNIDADES,A.UNIDADES) AS UNIDADES, " +
                        (Seleccionados == true ? "cast(1 as bit) " : "cast(0 as bit) ") + " AS seleccionadas, SPACE(14) AS BARRAS, " + Environment.NewLine +
                        " iva.iva,  COALESCE(bar.parcial,0) as parcial,  COALESCE(bar.decimales,3) as decimales, COALESCE(bar.ean,SPACE(14)) as ean, " + Environment.NewLine +
                        " B.NOMBRE AS definicion, cast(0 as bit) AS borrar " + Environment.NewLine +
                        " FROM " + DB.SQLDatabase("LOTES", sDBAlbaran) + " A " + Environment.NewLine +
                        sJoin + " INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " B ON A.ARTICULO=B.codigo " + Environment.NewLine +
                        " LEFT JOIN " + DB.SQLDatabase("LOTES", "PESADAS") + " C ON A.ASI=C.ASI AND A.ASI!='' " + Environment.NewLine +
                        " LEFT JOIN " + DB.SQLDatabase("LOTES", "barean") + " bar ON a.articulo=bar.articulo " + (_oLotesConfig._Ean128 ? "" : " AND 1 = 2 ") + Environment.NewLine +
                        " LEFT JOIN " + DB.SQLDatabase("GESTION", "tipo_iva") + " iva ON b.tipo_iva=iva.codigo " + Environment.NewLine +
                        " WHERE A.empresa = " + DB.SQLString(_cEmpresa) + Environment.NewLine +
                        (sDBAlbaran == "LTALBCO" ? " AND A.PROVEEDOR = " + DB.SQLString(sProveedor) : "") +
                        (sDBAlbaran == "LTALBVE" || sDBAlbaran == "LTDEPVE" ? (!string.IsNullOrWhiteSpace(sLetra) ? " AND A.LETRA = " + DB.SQLString(sLetra) : "") : "") +
                        (totipoEtiqueta == TipoEtiqueta.PesoLote ? " AND A.PESO <> 0 " : "");
                // Initial stock and regularisation lots are located by date (regularisation also
                // by DOCUMENTO). Every other type is located by document number, or by R.factura
                // when the invoice join is present.
                sConsul = sConsul + (sDBAlbaran == "LTSTINI" || sDBAlbaran == "LTREGUL" ? " AND A.FECHA = " + DB.SQLString(_Documento._Fecha) : (string.IsNullOrWhiteSpace(sJoin) ? " AND A.numero = " : " AND R.factura = ") + DB.SQLString(_Documento._Numero)) + Environment.NewLine +
                        (sDBAlbaran == "LTREGUL" ? " AND A.DOCUMENTO = " + DB.SQLString(_Documento._Documento) : "") + Environment.NewLine;

                // The exercise filter applies to every lot table except the initial-stock and
                // regularisation ones.
                sConsul = sConsul + (sDBAlbaran == "LTSTINI" || sDBAlbaran == "LTREGUL" ? "" : " AND A.periodo = " + DB.SQLString(_cEjercicio));

                // Production lots are returned unordered; the others follow the line order LINIA.
                if (sDBAlbaran != "LTCPROD")
                {
                    sConsul = sConsul + " ORDER BY A.LINIA";
                }

                // Fills mdtArticulos directly; the later blocks pass it to _Acumular.
                DB.SQLExec(sConsul, ref mdtArticulos);
            }
            #endregion
            #region NO numerados
            // Runs for Todas and PesoArticulo. For PesoLote or a single-lot type, only the lot
            // rows above are returned.
            if (totipoEtiqueta == (int)TipoEtiqueta.Todas || totipoEtiqueta == TipoEtiqueta.PesoArticulo)
            {
                DataTable mdtArt2 = new DataTable();
                // Lines without lot detail get blank LOTE and CADUCIDAD, UNIDADES 1, and ETIQUETAS
                // from the line quantity (ENTRADA for production and transformation), so a line of
                // 12 units asks for 12 labels.
                sConsul = " SELECT A.ARTICULO, SPACE(15) AS LOTE, null AS CADUCIDAD, " + sColUNIDADES + " AS ETIQUETAS, " + Environment.NewLine +
                        " SPACE(8) AS UBICA, A.PESO, A.TALLA, A.COLOR, 1 AS UNIDADES, " + (Seleccionados == true ? "cast(1 as bit) " : "cast(0 as bit) ") + " AS seleccionadas, SPACE(14) AS BARRAS, " + Environment.NewLine +
                        " iva.iva, 0 as parcial, 3 as decimales, SPACE(14) as ean, " + sColDEFINICION + " AS definicion, cast(0 as bit) AS borrar " + Environment.NewLine +
                        " FROM " + DB.SQLDatabase("GESTION", sDBTablaDetalle) + " A " + Environment.NewLine +
                        sJoin + " INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " B ON A.ARTICULO=B.codigo " + Environment.NewLine;

                // With lots active, the join to ARTLOT with LOTE = 0 keeps only articles flagged
                // that way, which avoids listing lot-managed lines a second time. With lots off or
                // no lot table, every detail line is listed.
                if (_lLotes && !string.IsNullOrWhiteSpace(sDBAlbaran))
                {
                    sConsul = sConsul + " INNER JOIN " + DB.SQLDatabase("LOTES", "ARTLOT") +
                                       " L ON B.CODIGO = L.ARTICULO AND L.LOTE = 0 " + Environment.NewLine;
                }
                // These filters key on the detail table name, not the lot table, so they also
                // apply when sDBAlbaran is empty. This query has no exercise filter and no ORDER
                // BY.
                sConsul = sConsul + " LEFT JOIN " + DB.SQLDatabase("GESTION", "tipo_iva") + " iva ON b.tipo_iva=iva.codigo " + Environment.NewLine +
                          " WHERE A.empresa = " + DB.SQLString(_cEmpresa) + Environment.NewLine +
                        (sDBTablaDetalle == "D_ALBCOM" ? " AND A.PROVEEDOR = " + DB.SQLString(sProveedor) : "") +
                        (sDBTablaDetalle == "D_ALBVEN" || sDBTablaDetalle == "D_ALBDEP" ? (!string.IsNullOrWhiteSpace(sLetra) ? " AND A.LETRA = " + DB.SQLString(sLetra) : "") : "");

                sConsul = sConsul + (sDBTablaDetalle == "STOCKINI" || sDBTablaDetalle == "REGULARI" ? " AND A.FECHA = " + DB.SQLString(_Documento._Fecha) : (string.IsNullOrWhiteSpace(sJoin) ? " AND A.numero = " : " AND R.factura = ") + DB.SQLString(_Documento._Numero)) + Environment.NewLine +
                        (sDBTablaDetalle == "REGULARI" ? " AND A.DOCUMENTO = " + DB.SQLString(_Documento._Documento) : "");
                sConsul = sConsul + Environment.NewLine;
                DB.SQLExec(sConsul, ref mdtArt2);

                // The line rows are passed to _Acumular with whatever the lot query produced; for
                // PesoArticulo that is still the empty table.
                mdtArticulos = _Acumular(mdtArticulos, mdtArt2);

                // For weight-per-article labels, lot-managed articles (ARTLOT LOTE = 1) are added
                // as one total per article, size and colour instead of one row per lot line.
                if (_lLotes && !string.IsNullOrWhiteSpace(sDBAlbaran) && totipoEtiqueta == TipoEtiqueta.PesoArticulo)
                {
                    DataTable mdtArt3 = new DataTable();
                    // SUM collapses lines. For example, two lines of the same article and size
                    // with units 3 and 2 and weights 2.5 and 1.5 give one row with ETIQUETAS 5 and
                    // PESO 4.0. MAX is used because iva and definicion are not grouping columns.
                    sConsul = " SELECT A.ARTICULO, SPACE(15) AS LOTE, null AS CADUCIDAD, SUM(" + sColUNIDADES + ") AS ETIQUETAS, " + Environment.NewLine +
                            " SPACE(8) AS UBICA, SUM(A.PESO) as PESO, A.TALLA, A.COLOR, 1 AS UNIDADES, " + (Seleccionados == true ? "cast(1 as bit) " : "cast(0 as bit) ") + " AS seleccionadas, SPACE(14) AS BARRAS, " + Environment.NewLine +
                            " MAX(iva.iva) as IVA, 0 as parcial, 3 as decimales, SPACE(14) as ean, MAX(" + sColDEFINICION + ") AS definicion, cast(0 as bit) AS borrar " + Environment.NewLine +
                            " FROM " + DB.SQLDatabase("GESTION", sDBTablaDetalle) + " A " + Environment.NewLine +
                            sJoin + " INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " B ON A.ARTICULO=B.codigo " + Environment.NewLine;

                    sConsul = sConsul + " INNER JOIN " + DB.SQLDatabase("LOTES", "ARTLOT") +
                                        " L ON B.CODIGO=L.ARTICULO AND L.LOTE = 1 " + Environment.NewLine;

                    sConsul = sConsul + " LEFT JOIN " + DB.SQLDatabase("GESTION", "tipo_iva") + " iva ON b.tipo_iva=iva.codigo " + Environment.NewLine +
                              " WHERE A.empresa = " + DB.SQLString(_cEmpresa) + Environment.NewLine +
                            (sDBTablaDetalle == "D_ALBCOM" ? " AND A.PROVEEDOR = " + DB.SQLString(sProveedor) : "") +
                            (sDBTablaDetalle == "D_ALBVEN" || sDBTablaDetalle == "D_ALBDEP" ? (!string.IsNullOrWhiteSpace(sLetra) ? " AND A.LETRA = " + DB.SQLString(sLetra) : "") : "");

                    sConsul = sConsul + (sDBTablaDetalle == "STOCKINI" || sDBTablaDetalle == "REGULARI" ? " AND A.FECHA = " + DB.SQLString(_Documento._Fecha) : (string.IsNullOrWhiteSpace(sJoin) ? " AND A.numero = " : " AND R.factura = ") + DB.SQLString(_Documento._Numero)) + Environment.NewLine +
                        (sDBTablaDetalle == "REGULARI" ? " AND A.DOCUMENTO = " + DB.SQLString(_Documento._Documento) : "") + Environment.NewLine;

                    // The grouping must list every non-aggregated, non-constant column in the
                    // select above; adding a column there requires adding it here or wrapping it
                    // in an aggregate.
                    sConsul = sConsul + " GROUP BY A.ARTICULO, A.TALLA, A.COLOR " + Environment.NewLine;

                    DB.SQLExec(sConsul, ref mdtArt3);

                    mdtArticulos = _Acumular(mdtArticulos, mdtArt3);
                }
            }
            #endregion
            // The caller receives lot rows and line rows in one table with the same column set,
            // each row carrying its own selection and ETIQUETAS count.
            return mdtArticulos;
        }
    }
}
