/*
 * Answers cost, points and tax questions for the article currently loaded in the maintenance
 * class. It checks whether a size or colour is still used in sales or purchase delivery lines or
 * templates, and resolves an article code from an abbreviation or a QR JSON payload. It also
 * computes points, green-point charges, several kinds of cost, margin and TCP sources, and the IVA
 * code. Most methods read the loaded article through _Campo and instance properties (_Codigo,
 * _Talla, _Color, _lCajas, _lPeso), and some of them write those properties back. Cost resolution
 * starts in _Coste. It picks a method from the _lalbcost, _lpmcomp and _lreferpro flags, switches
 * the calculation type of the shared _Stock object for a while and restores it, and then falls
 * back to other sources while the cost stays at or below zero. Margin and TCP are looked up in the
 * same order: article, subfamily, family, brand, company.
 */
using System;
using System.Data;
using System.Drawing;
using System.Data.SqlClient;
using brinoria.articulo.DataAccess.Clases;
using brinoria.db;
using brinoria.interficies;
using brinoria.ewbase;
using brinoria.@global;
using System.Linq;
using brinoria.functions;
using brinoria.ewbase.Clases;
using brinoria.docsven;
using brinoria.empresa;
using velnetor;
using brinoria.formul;
using System.Windows.Forms;
using static brinoria.articulo.Articulo;

namespace brinoria.articulo
{
    public partial class Articulo : ewMante, IArticulo, IGestionTipoIVA
    {
        //Se comprueba si algún registro en CONCEPTO utiliza la talla o el color y no se puede eliminar
        public bool _ComprobarMovimientosTallaYColor(string tcArticulo, string tcTalla, string tcColor, out bool tbCompras, out bool tbVentas, out bool tbPlantillas)
        {
            // Returns true when the size or colour can be removed; the three out flags say which
            // kind of document blocks it. A non-blank size runs three COUNT queries and a
            // non-blank colour runs three more. When both are blank, no query runs and the result
            // is true with every flag false.
            string lcSQL = string.Empty;
            DataTable ldtConceptos = new DataTable();
            bool lbEliminar = true;

            tbVentas = false;
            tbCompras = false;
            tbPlantillas = false;

            if (!string.IsNullOrWhiteSpace(tcTalla))
            {
                lcSQL = "SELECT COUNT(NUMERO) AS TOTAL FROM " + DB.SQLDatabase("GESTION", "D_ALBVEN") + " WHERE ARTICULO = " + DB.SQLString(tcArticulo) + " AND TALLA = " + DB.SQLString(tcTalla);
                // The same DataTable is passed by ref to every query, and each check reads only
                // the TOTAL column of row 0.
                DB.SQLExec(lcSQL, ref ldtConceptos);

                if (ldtConceptos != null && ldtConceptos.Rows.Count > 0)
                {
                    // For example, a count of 3 sales delivery lines sets tbVentas and blocks
                    // deletion. Later queries can add more flags but never clear one that is
                    // already set.
                    if (Convert.ToInt32(ldtConceptos.Rows[0]["TOTAL"]) > 0)
                    {
                        tbVentas = true;
                        lbEliminar = false;
                    }
                }

                lcSQL = "SELECT COUNT(NUMERO) AS TOTAL FROM " + DB.SQLDatabase("GESTION", "D_ALBCOM") + " WHERE ARTICULO = " + DB.SQLString(tcArticulo) + " AND TALLA = " + DB.SQLString(tcTalla);
                DB.SQLExec(lcSQL, ref ldtConceptos);
                if (ldtConceptos != null && ldtConceptos.Rows.Count > 0)
                {
                    if (Convert.ToInt32(ldtConceptos.Rows[0]["TOTAL"]) > 0)
                    {
                        tbCompras = true;
                        lbEliminar = false;
                    }
                }

                lcSQL = "SELECT COUNT(LINEA) AS TOTAL FROM " + DB.SQLDatabase("GESTION", "D_PLANTLIN") + " WHERE ARTICULO = " + DB.SQLString(tcArticulo) + " AND TALLA = " + DB.SQLString(tcTalla);
                DB.SQLExec(lcSQL, ref ldtConceptos);
                if (ldtConceptos != null && ldtConceptos.Rows.Count > 0)
                {
                    if (Convert.ToInt32(ldtConceptos.Rows[0]["TOTAL"]) > 0)
                    {
                        tbPlantillas = true;
                        lbEliminar = false;
                    }
                }
            }

            // The colour checks are independent of the size checks, so a flag set by the size
            // queries stays set even when every colour count is zero.
            if (!string.IsNullOrWhiteSpace(tcColor))
            {
                lcSQL = "SELECT COUNT(NUMERO) AS TOTAL FROM " + DB.SQLDatabase("GESTION", "D_ALBVEN") + " WHERE ARTICULO = " + DB.SQLString(tcArticulo) + " AND COLOR = " + DB.SQLString(tcColor);
                DB.SQLExec(lcSQL, ref ldtConceptos);
                if (ldtConceptos != null && ldtConceptos.Rows.Count > 0)
                {
                    if (Convert.ToInt32(ldtConceptos.Rows[0]["TOTAL"]) > 0)
                    {
                        tbVentas = true;
                        lbEliminar = false;
                    }
                }

                lcSQL = "SELECT COUNT(NUMERO) AS TOTAL FROM " + DB.SQLDatabase("GESTION", "D_ALBCOM") + " WHERE ARTICULO = " + DB.SQLString(tcArticulo) + " AND COLOR = " + DB.SQLString(tcColor);
                DB.SQLExec(lcSQL, ref ldtConceptos);
                if (ldtConceptos != null && ldtConceptos.Rows.Count > 0)
                {
                    if (Convert.ToInt32(ldtConceptos.Rows[0]["TOTAL"]) > 0)
                    {
                        tbCompras = true;
                        lbEliminar = false;
                    }
                }

                lcSQL = "SELECT COUNT(LINEA) AS TOTAL FROM " + DB.SQLDatabase("GESTION", "D_PLANTLIN") + " WHERE ARTICULO = " + DB.SQLString(tcArticulo) + " AND COLOR = " + DB.SQLString(tcColor);
                DB.SQLExec(lcSQL, ref ldtConceptos);
                if (ldtConceptos != null && ldtConceptos.Rows.Count > 0)
                {
                    if (Convert.ToInt32(ldtConceptos.Rows[0]["TOTAL"]) > 0)
                    {
                        tbPlantillas = true;
                        lbEliminar = false;
                    }
                }
            }

            // The shared table is disposed once, after the last query that ran.
            FUNCTIONS._DisposeDatatable(ldtConceptos);

            return lbEliminar;
        }

        public string _Buscar_Abreviatura(string tcArticulo)
        {
            string cCod = string.Empty;
            // Reads the ABREV column of the ARTICULO row whose CODIGO equals the input. When no
            // text comes back, the input itself is kept as the result.
            string lcAbreviatura = Convert.ToString(DB.SQLValor("ARTICULO", "ABREV", tcArticulo, "CODIGO", "GESTION"));

            DataTable lotbDatosSql = new DataTable();
            DataRow loRw;
            if (string.IsNullOrEmpty(lcAbreviatura))
            {
                cCod = tcArticulo;
            }
            else
            {
                cCod = lcAbreviatura;
            }

            // Runs the prefix search only for a non-blank input with no stored abbreviation. The
            // input is then treated as the start of an abbreviation, so "TOR" would match
            // abbreviations beginning with "TOR", sorted by abbreviation.
            if (!string.IsNullOrEmpty(tcArticulo.Trim()) && string.IsNullOrEmpty(lcAbreviatura.Trim()))
            {
                string lcSQL;
                lcSQL = "SELECT abrev,codigo,nombre FROM " + DB.SQLDatabase("GESTION", "ARTICULO") + " " +
                        "WHERE abrev LIKE " + DB.SQLString(tcArticulo.Trim() + "%") +
                        " ORDER BY abrev";
                if (DB.SQLExec(lcSQL, ref lotbDatosSql))
                {
                    int lnCount;
                    lnCount = lotbDatosSql.Rows.Count;
                    if (lnCount > 0)
                    {
                        if (lnCount == 1)
                        {
                            // With exactly one match, that article's CODIGO is returned, trimmed
                            // and padded with spaces to _nLongArt characters.
                            cCod = lotbDatosSql.Rows[0]["CODIGO"].ToString().Trim().PadRight(this._nLongArt);
                        }
                        else if (_lLinkadoFormulario == true)
                        {
                            // With several matches, a picker opens only when _lLinkadoFormulario
                            // is set, and the chosen row's CODIGO becomes the result. Without a
                            // linked form, or when nothing is picked, the result stays the raw
                            // input.
                            lotbDatosSql.Columns["abrev"].Caption = "Abreviatura";
                            lotbDatosSql.Columns["codigo"].Caption = "Artículo";
                            lotbDatosSql.Columns["nombre"].Caption = "Nombre";
                            loRw = _Seleccionar_Articulos("Artículos relacionados con el código " + tcArticulo, lotbDatosSql);
                            if (loRw != null)
                            {
                                cCod = Convert.ToString(loRw["CODIGO"]);
                            }
                            // Deletes the picked row from the in-memory table after its code has
                            // been read.
                            loRw?.Delete();
                        }
                    }
                }
                else
                {
                    // If the prefix query fails, an empty string is returned instead of the input.
                    FUNCTIONS._DisposeDatatable(lotbDatosSql);
                    return string.Empty;
                }
            }

            FUNCTIONS._DisposeDatatable(lotbDatosSql);

            return cCod;
        }

        public bool _Buscar_Por_QR(string tcBarras, ref string tcArticulo, ref string tcNombreArticulo, ref decimal tnUnidades, ref decimal tnPeso, ref decimal tnUnicaja, ref string tcProveedor, IDocumentLinea toLinea = null)
        {
            bool lbTodoBien = false;
            bool lbOKTallayColor = false;

            ArticuloJson loArticulo = new ArticuloJson();

            if (!QR._DeserializarJson(tcBarras, ref loArticulo))
            {
                return false;
            }

            bool lbPVP = false;
            bool TodoBien;

            TodoBien = true;

            // A supplier reference takes priority. When _Buscar_Por_Referencia matches, the
            // article code comes from _Codigo as set by that lookup, and the payload's article,
            // description, size, colour and box fields are skipped.
            if (!(string.IsNullOrEmpty(loArticulo.ReferenciaProveedor.Trim())))
            {
                if ((_Buscar_Por_Referencia(loArticulo.ReferenciaProveedor.Trim(), ref tcProveedor) == true))
                {
                    // When the reference resolves code, size and colour, units are set to 1. The
                    // weight and unit quantities from the payload are then not applied.
                    _lColor = !string.IsNullOrEmpty(_Codigo.Trim()) && !string.IsNullOrEmpty(_Talla.Trim()) && !string.IsNullOrEmpty(_Color.Trim());

                    if (_lColor)
                    {
                        tnUnidades = 1;
                        lbOKTallayColor = true;
                    }
                    tcArticulo = _Codigo;
                    lbPVP = true;
                }
            }

            if (!lbPVP)
            {
                if (!(string.IsNullOrEmpty(loArticulo.Articulo.Trim())))
                {
                    tcArticulo = loArticulo.Articulo.Trim();
                    // The payload code is padded to _nLongArt before the existence lookup. A blank
                    // CODIGO result clears tcArticulo and makes the method return false.
                    if (string.IsNullOrEmpty(Convert.ToString(DB.SQLValor("ARTICULO", "CODIGO", tcArticulo.Trim().PadRight(this._nLongArt), "CODIGO", "GESTION")).Trim()))
                    {
                        tcArticulo = string.Empty;
                        TodoBien = false;
                    }
                    else
                    {
                        _Codigo = loArticulo.Articulo.Trim();
                    }
                }

                if (!string.IsNullOrEmpty(loArticulo.Descripcion.Trim()))
                {
                    tcNombreArticulo = loArticulo.Descripcion.Trim();
                }

                // The size is checked against ART_TALL in COMUNES only when the article was found.
                // An accepted size is stored in _Talla.
                if ((TodoBien && !string.IsNullOrEmpty(loArticulo.Talla.Trim())))
                {
                    string[] campos = new string[] { "ARTICULO", "TALLA" };
                    string[] valoresBuscar = new string[] { tcArticulo, loArticulo.Talla.Trim() };
                    if (string.IsNullOrWhiteSpace(Convert.ToString(DB.SQLValor("ART_TALL", campos, valoresBuscar, "TALLA", "COMUNES"))))
                    {
                        this._Error_Message = "La talla indicada no está definida para este artículo.";
                        lbTodoBien = true;
                    }
                    else
                    {
                        _Talla = loArticulo.Talla.Trim();
                    }
                }

                if (!string.IsNullOrEmpty(loArticulo.Color.Trim()))
                {
                    string[] campos = new string[] { "ARTICULO", "COLOR" };
                    string[] valoresBuscar = new string[] { tcArticulo, loArticulo.Color.Trim() };
                    if (string.IsNullOrWhiteSpace(Convert.ToString(DB.SQLValor("ART_COLO", campos, valoresBuscar, "COLOR", "COMUNES"))))
                    {
                        this._Error_Message = "El color indicado no está definido para este artículo.";
                        lbTodoBien = true;
                    }
                    else
                    {
                        _Color = loArticulo.Color.Trim();
                    }
                }

                // If either the size or the colour was rejected, both _Color and _Talla are
                // cleared so that no partial variant remains.
                if (lbTodoBien)
                {
                    _Color = "";
                    _Talla = "";
                }

                // Units per box are taken from the payload only when the article uses boxes and
                // the payload value is non-zero.
                if (_lCajas && loArticulo.Cajas != 0)
                {
                        tnUnicaja = loArticulo.Cajas;
                }
            }

            // For a weighed article, units and weight are set separately, and units default to 1
            // when both box and unit counts are zero. For example, Peso 2.5 with Unidades 0 and
            // Unicaja 0 gives 1 unit and weight 2.5. For an article that is not weighed, the
            // payload weight becomes the unit count, so 2.5 becomes 2.5 units.
            if (!lbOKTallayColor)
            {
                if (loArticulo.Peso != 0)
                {
                    if (_lPeso)
                    {
                        tnUnidades = loArticulo.Unidades;
                        if (tnUnicaja == 0 && tnUnidades == 0)
                        {
                            tnUnidades = 1;
                        }
                        tnPeso = loArticulo.Peso;
                    }
                    else
                    {
                        tnUnidades = loArticulo.Peso;
                    }
                }
                else if (loArticulo.Unidades != 0)
                {
                    tnUnidades = loArticulo.Unidades;
                }
            }

            // A serial number hands off to Tratar_Extension, which overrides the article code and
            // units from the payload. If a lot number is also present, the lot call runs
            // afterwards and resets the article and units again.
            if (!string.IsNullOrWhiteSpace(loArticulo.Serie))
            {
                tcArticulo = loArticulo.Articulo.Trim();
                tnUnidades = loArticulo.Unidades;
                string lcLote = string.Empty;
                DateTime? ldFechaCaducidad = null;
                this.Tratar_Extension(loArticulo.Serie, toLinea, ref tnUnidades, ref tnPeso, ref tcArticulo, ref lcLote, ref ldFechaCaducidad, loArticulo);
            }
            if (!string.IsNullOrWhiteSpace(loArticulo.NumLote))
            {
                tcArticulo = loArticulo.Articulo.Trim();
                tnUnidades = loArticulo.Unidades;
                string lcLote = string.Empty;
                DateTime? ldFechaCaducidad = null;
                this.Tratar_Extension(loArticulo.NumLote, toLinea, ref tnUnidades, ref tnPeso, ref tcArticulo, ref lcLote, ref ldFechaCaducidad, loArticulo);
            }

            // A size or colour that was rejected does not change the return value; only an unknown
            // article code makes it false.
            if (!TodoBien) return false;

            return true;
        }

        public decimal _Calcular_Puntos(decimal tnUnidades)
        {
            // Multiplies the per-unit puntos field, converted to an integer, by the units. For
            // example, 5 points × 3 units gives 15.
            return Convert.ToInt32(this._Campo("puntos")) * tnUnidades;

        }

        public decimal _Punto_Verde(decimal tnUnidades, decimal tnImporte)
        {
            // Returns zero unless pverde is set. The result is rounded to the decimals of the
            // _cMascaraMon currency mask.
            decimal lnRetornar;
            lnRetornar = 0;
            int lnDecimales;
            lnDecimales = Divisa._Decimals_Mascara(this._cMascaraMon);
            if (Convert.ToBoolean(this._Campo("pverde")) == true)
            {
                if (Convert.ToInt32(this._Campo("tipo_pvp")) == 4)
                {
                    // With tipo_pvp 4, prices are per thousand, so the amount is divided first.
                    // For example, 250 becomes 0.25.
                    tnImporte /= 1000;
                }
                int lnTipo;
                decimal lnPorcentaje;
                lnTipo = Convert.ToInt32(this._Campo("p_tan"));
                lnPorcentaje = Convert.ToDecimal(this._Campo("p_importe"));
                // p_tan chooses the formula. Type 1 is a percentage of the rounded line amount,
                // type 2 a fixed value per unit, type 3 a percentage of the units, and type 4 a
                // multiplier on the line amount. Any other value returns 0. For example, with type
                // 1, 10 units × 3.00 = 30.00, and a p_importe of 2 gives 0.60.
                switch (lnTipo)
                {
                    case 1:
                        lnRetornar = FUNCTIONS._Round(FUNCTIONS._Round(tnUnidades * tnImporte, lnDecimales) * lnPorcentaje / 100, lnDecimales);
                        break;

                    case 2:
                        lnRetornar = FUNCTIONS._Round(tnUnidades * lnPorcentaje, lnDecimales);
                        break;

                    case 3:
                        lnRetornar = FUNCTIONS._Round(FUNCTIONS._Round(tnUnidades, lnDecimales) * lnPorcentaje / 100, lnDecimales);
                        break;

                    case 4:
                        lnRetornar = FUNCTIONS._Round(FUNCTIONS._Round(tnUnidades * tnImporte, lnDecimales) * lnPorcentaje, lnDecimales);
                        break;
                }
            }
            return lnRetornar;
        }
        public void _MostrarTCPMargen(out string tcTCP, out string lcCaptionTCP, out decimal tnMargen, out string lcCaptionMargen)
        {
            DataRow[] loRows;
            tcTCP = string.Empty;
            lcCaptionTCP = string.Empty;
            tnMargen = 0.0M;
            lcCaptionMargen = string.Empty;

            decimal lnMargenUsar = 0.0M;
            string lcMarca = string.Empty, lcFamilia = string.Empty, lcSubfamilia = string.Empty;

            //Buscaremos si las tarifas tienen parametros activados.
            loRows = this._GetTarifas().Select("autotcp = 1");
            // Nothing is filled in beyond the defaults unless at least one tariff has autotcp = 1.
            // In that case TCP is not resolved either.
            if (loRows == null || loRows.Count() == 0) return;

            //Lo primero que tenemos que ver es si el artículo tiene margen
            lnMargenUsar = this._Margen;
            if (this._Margen != 0.0M)
            {
                tnMargen = lnMargenUsar;
                lcCaptionMargen = "(Artículo)";
            }
            else
            {
                lcSubfamilia = this._Subfamilia;
                lnMargenUsar = Convert.ToDecimal(DB.SQLValor("SUBFAM", "CODIGO", lcSubfamilia, "MARGEN", "GESTION"));
                if (lnMargenUsar != 0.0M)
                {
                    tnMargen = lnMargenUsar;
                    lcCaptionMargen = "(Subfamilia)";
                }
                else
                {
                    lcFamilia = this._Familia;
                    lnMargenUsar = Convert.ToDecimal(DB.SQLValor("FAMILIAS", "CODIGO", lcFamilia, "MARGEN", "GESTION"));
                    if (lnMargenUsar != 0.0M)
                    {
                        tnMargen = lnMargenUsar;
                        lcCaptionMargen = "(Familia)";
                    }
                    else
                    {
                        lcMarca = this._Marca;
                        lnMargenUsar = Convert.ToDecimal(DB.SQLValor("MARCAS", "CODIGO", lcMarca, "MARGEN", "GESTION"));
                        if (lnMargenUsar != 0.0M)
                        {
                            tnMargen = lnMargenUsar;
                            lcCaptionMargen = "(Marca)";
                        }
                        else
                        {
                            lnMargenUsar = Convert.ToDecimal(DB.SQLValor("FACTUCNF", "EMPRESA", Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")), "Margen_TCP", "GESTION"));
                            if (lnMargenUsar != 0.0M)
                            {
                                tnMargen = lnMargenUsar;
                                lcCaptionMargen = "(Empresa)";
                            }
                            else
                            {
                                tnMargen = 0.0M;
                                lcCaptionMargen = string.Empty;
                            }
                        }
                    }
                }
            }
            // TCP is resolved through its own cascade whatever the margin result was.
            this._MostrarTCP(out tcTCP, out lcCaptionTCP);
            // _MargenOrigen receives the last margin looked up, which is the chosen margin or 0
            // when every level was zero.
            this._MargenOrigen = lnMargenUsar;
        }

        public void _MostrarTCP(out string tcTCP, out string lcCaptionTCP)
        {
            //Rellenamos estos valores y por lo tanto lo que habrá que sacar del artículo
            tcTCP = string.Empty;
            lcCaptionTCP = string.Empty;
            string lcTCP = string.Empty;
            string codigo = string.Empty;
            // Uses the same order as the margin lookup. The first non-blank TCP code wins, and the
            // caption names the level it came from.
            lcTCP = this._Tcp;
            if (!string.IsNullOrWhiteSpace(lcTCP))
            {
                Convert.ToString(DB.SQLValor("TCP", "CODIGO", lcTCP, "NOMBRE", "COMUNES"));
                tcTCP = lcTCP;
                lcCaptionTCP = "(Artículo)";
            }
            else
            {
                codigo = this._Subfamilia;
                lcTCP = Convert.ToString(DB.SQLValor("SUBFAM", "CODIGO", codigo, "TCP", "GESTION"));
                if (!string.IsNullOrWhiteSpace(lcTCP))
                {
                    Convert.ToString(DB.SQLValor("TCP", "CODIGO", lcTCP, "NOMBRE", "COMUNES"));
                    tcTCP = lcTCP;
                    lcCaptionTCP = "(Subfamilia)";
                }
                else
                {
                    string lcFamilia = this._Familia;
                    lcTCP = Convert.ToString(DB.SQLValor("FAMILIAS", "CODIGO", lcFamilia, "TCP", "GESTION"));
                    if (!string.IsNullOrWhiteSpace(lcTCP))
                    {
                        Convert.ToString(DB.SQLValor("TCP", "CODIGO", lcTCP, "NOMBRE", "COMUNES"));
                        tcTCP = lcTCP;
                        lcCaptionTCP = "(Familia)";
                    }
                    else
                    {
                        string lcMarca = this._Marca;
                        lcTCP = Convert.ToString(DB.SQLValor("MARCAS", "CODIGO", lcMarca, "TCP", "GESTION"));
                        if (!string.IsNullOrWhiteSpace(lcTCP))
                        {
                            Convert.ToString(DB.SQLValor("TCP", "CODIGO", lcTCP, "NOMBRE", "COMUNES"));
                            tcTCP = lcTCP;
                            lcCaptionTCP = "(Marca)";
                        }
                        else
                        {
                            //Tenemos que sacar el margen e tcp de la empresa
                            lcTCP = Convert.ToString(DB.SQLValor("FACTUCNF", "EMPRESA", Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")), "TCP", "GESTION"));
                            if (!string.IsNullOrWhiteSpace(lcTCP))
                            {
                                Convert.ToString(DB.SQLValor("TCP", "CODIGO", lcTCP, "NOMBRE", "COMUNES"));
                                tcTCP = lcTCP;
                                lcCaptionTCP = "(Empresa)";
                            }
                            else
                            {
                                tcTCP = string.Empty;
                                lcCaptionTCP = string.Empty;
                            }
                        }
                    }
                }
            }
            // _TcpOrigen receives the last code looked up. That is the chosen code, or the blank
            // company value when no level had one.
            this._TcpOrigen = lcTCP;
        }

        public string _Codigo_Iva(string tcCuenta = "", string tcEmpresa = "", DateTime? tdFecha = null)
        {
            string lcIVARapel = string.Empty;

            // Without a loaded article code, no IVA code is resolved and an empty string is
            // returned.
            if (string.IsNullOrEmpty(this._Codigo.Trim()))
            {
                return string.Empty;
            }

            // A blank company argument falls back to the article's own _cEmpresa.
            if (string.IsNullOrEmpty(tcEmpresa.Trim()))
            {
                tcEmpresa = this._cEmpresa;
            }

            // A blank account, or an account that _Es_Cliente accepts, uses Politica_Tipo_IVA. It
            // is built from the related account and works objects, this article, the customer, the
            // company and the date.
            if (string.IsNullOrWhiteSpace(tcCuenta) || FUNCTIONS._Es_Cliente(tcCuenta))
            {
                Politica_Tipo_IVA lpPolitica = new Politica_Tipo_IVA(this._oTipoIVACuentaRel, this, this._oTipoIVAObraCuentaRel);
                lpPolitica._Articulo = this._Codigo;
                lpPolitica._Cliente = tcCuenta;
                lpPolitica._Empresa = tcEmpresa;
                lpPolitica._Fecha = tdFecha;

                lcIVARapel = lpPolitica._Tipo_IVA();
            }
            else
            {
                // For any other account, the company's IVA type is used first.
                Empresa loEmpresa;
                loEmpresa = Empresa._NewEmpresa(tcEmpresa);
                lcIVARapel = loEmpresa._TipoIVA;

                // If the company has no IVA type, the next source is the related account object,
                // or else the PROVEED TIPO_IVA of the account when it is not blank. After that
                // comes the works object, and finally the article's own _TipoIVA.
                if (string.IsNullOrEmpty(lcIVARapel.Trim()))
                {
                    if (string.IsNullOrEmpty(lcIVARapel.Trim()))
                    {
                        //Si no llego por parámetro obtener el proovedor
                        if (this._oTipoIVACuentaRel != null)
                        {
                            lcIVARapel = this._oTipoIVACuentaRel._TipoIVA;
                        }
                        else if (!string.IsNullOrEmpty(tcCuenta.Trim()))
                        {
                            lcIVARapel = Convert.ToString(DB.SQLValor("PROVEED", "CODIGO", tcCuenta, "TIPO_IVA", "GESTION"));
                        }
                    }
                    if (string.IsNullOrEmpty(lcIVARapel.Trim()))
                    {
                        if (this._oTipoIVAObraCuentaRel != null)
                        {
                            lcIVARapel = this._oTipoIVAObraCuentaRel._TipoIVA;
                        }
                    }
                    if (string.IsNullOrEmpty(lcIVARapel.Trim()))
                    {
                        //Se saca de artículo
                        lcIVARapel = this._TipoIVA;
                    }
                }
            }

            return lcIVARapel;
        }

        public decimal _Coste_Ultimo(out decimal gastos, DatosCalculoCosteUltimoDto datos, bool calcularGastosAdicionales = true, bool calcularCostePorTallasyColores = true, bool recalcularUltimosCostes = false)
        {
            // Delegates the whole calculation to a new ArticuloCalculos, passing the flags through
            // unchanged.
            return new ArticuloCalculos().CosteUltimo(out gastos, datos, calcularGastosAdicionales, calcularCostePorTallasyColores, recalcularUltimosCostes);
        }

        public decimal _Coste_Ultimo(out decimal tnGastosAlb, string tcAlmacen = "", DateTime? tdFecha = null, string tcDivisa = "", bool calcularGastosAdicionales = true)
        {
            // Builds the input from the loaded article: LCOLOR, ACTUA_COLO, COST_ULT1, the current
            // size and colour, and the currency. Per-size/colour costing and recalculation keep
            // the defaults of the other overload.
            DatosCalculoCosteUltimoDto lnDatosCalculoCosteUltimo = new DatosCalculoCosteUltimoDto
            {
                _Empresa = this._cEmpresa,
                _Articulo = this._Codigo,
                _Almacen = tcAlmacen,
                _Con_TallasyColores = Convert.ToBoolean(this._Campo("LCOLOR")),
                _Actua_Colo = Convert.ToInt32(this._Campo("ACTUA_COLO")),
                _Divisa = tcDivisa,
                _Moneda = _cMoneda,
                _Fecha = tdFecha,
                _Talla = this._Talla,
                _Color = this._Color,
                _Cost_Ult1 = Convert.ToDecimal(this._Campo("COST_ULT1"))
            };
            return this._Coste_Ultimo(out tnGastosAlb, lnDatosCalculoCosteUltimo, calcularGastosAdicionales);
        }

        public decimal _Coste_Proveedor_Predet(bool tlPredet = true)
        {
            decimal lnCoste;
            lnCoste = 0;
            DataTable lotbDatos = new DataTable();
            bool lnPREDET = false;
            // Lists this article's supplier references for the current size and colour, newest
            // first. The SQL computes coste as the purchase price with six chained discounts, plus
            // gasto. For example, price 100, dto1 10, dto2 5 and gasto 2 give 100 × 0.9 × 0.95 + 2
            // = 87.5.
            if (DB.SQLExec("SELECT pcompra, dto1, dto2, dto4, dto5, dto6, dto7, gasto, predet, fecha_ult, moneda as divisa, cambio, " +
                         "(pcompra*(1-dto1/100)*(1-dto2/100)*(1-dto4/100)*(1-dto5/100)*(1-dto6/100)*(1-dto7/100)) + gasto as coste FROM " + DB.SQLDatabase("GESTION", "REFERPRO") + " " +
                         "WHERE articulo=" + DB.SQLString(this._Codigo) + " AND talla=" + DB.SQLString(this._Talla) + " AND color=" + DB.SQLString(this._Color) + " ORDER BY fecha_ult DESC ", ref lotbDatos) == false)
            {
                // If the query fails, 0 is returned at once, without the COST_ULT1 fallback.
                FUNCTIONS._DisposeDatatable(lotbDatos);
                return 0;
            }
            if (lotbDatos.Rows.Count > 0)
            {
                //BUSCAMOS EL PREDETERMINADO EN REFERENCIAS DE PROVEEDOR
                if (tlPredet == true)
                {
                    // With tlPredet, the newest reference marked PREDET is used. A non-zero cost
                    // in another currency is converted to _cMoneda using the reference's stored
                    // exchange rate and the currency's PREUVENTA value.
                    DataRow[] lotbRows = lotbDatos.Select("PREDET = true", "fecha_ult DESC");//en caso de que el rows.length sea mayor que 1 es para los casos donde 2 proveedores tienen el mismo aa
                    if (lotbRows.Count() > 0)
                    {
                        lnCoste = Convert.ToDecimal(lotbRows[0]["coste"]);
                        lnPREDET = true;
                        if (lnCoste != 0 && Convert.ToString(lotbRows[0]["divisa"]) != this._cMoneda)
                        {
                            string lcPrecDiv = Convert.ToString(DB.SQLValor("MONEDA", "CODIGO", this._cMoneda, "PREUVENTA", "GESTION"));
                            lnCoste = Divisa._Conversion_En_Divisa(lnCoste, Convert.ToString(lotbRows[0]["divisa"]), this._cMoneda, lcPrecDiv,
                                Convert.ToDecimal(lotbRows[0]["cambio"]));
                        }
                    }
                }
                //COMO NO HAY EN PREDETERMINADOS EL COSTE EL COSTE CON LA ULTIMA FECHA DE LAS REF DE PRO
                if (lnCoste <= 0)
                {
                    // Without a positive default cost, the newest reference is used instead. The
                    // exception is when _lCoste0 is set and a default was found; then its zero
                    // cost is kept.
                    if (this._lCoste0 != true || lnPREDET != true)
                    {
                        lnCoste = Convert.ToDecimal(lotbDatos.Rows[0]["coste"]); //NO EXISTE PREDETERMINADO USAMOS LA ULTIMA FECHA
                        lnPREDET = true;
                        if (lnCoste != 0 && Convert.ToString(lotbDatos.Rows[0]["divisa"]) != this._cMoneda)
                        {
                            string lcPrecDiv = Convert.ToString(DB.SQLValor("MONEDA", "CODIGO", this._cMoneda, "PREUVENTA", "GESTION"));
                            lnCoste = Divisa._Conversion_En_Divisa(lnCoste, Convert.ToString(lotbDatos.Rows[0]["divisa"]), this._cMoneda, lcPrecDiv,
                                Convert.ToDecimal(lotbDatos.Rows[0]["cambio"]));
                        }
                    }
                }
            }
            // DE NO HABER NINGUNO HACEMOS COMO HASTA AHORA COGIENDO EL ULTIMO COSTE DEL ARTICULO
            if (lnCoste <= 0 && (this._lCoste0 != true || lnPREDET != true))
            {
                // If there is still no positive cost and the fallback is allowed, COST_ULT1 is
                // returned as stored, with no per-unit conversion or rounding.
                lnCoste = Convert.ToDecimal(this._Campo("COST_ULT1"));
            }
            else
            {
                // Otherwise the cost is made per unit. For tipo_pvp 2 or 3 with boxes it is
                // divided by UNICAJA, and for tipo_pvp 4 it is divided by 1000. It is then rounded
                // to 6 decimals. For example, 24.00 per box of 12 gives 2.000000.
                int lnTipoPvp = Convert.ToInt32(this._Campo("TIPO_PVP"));
                switch (lnTipoPvp)
                {
                    //Precio por caja
                    case 2:
                    case 3:
                        decimal lnUnicaja = this._lCajas ? Convert.ToDecimal(this._Campo("UNICAJA")) : 0;
                        if (lnUnicaja != 0)
                        {
                            lnCoste /= lnUnicaja;
                        }
                        break;
                    case 4:
                        lnCoste /= 1000;
                        break;
                }
                lnCoste = FUNCTIONS._Round(lnCoste, 6);
            }
            FUNCTIONS._DisposeDatatable(lotbDatos);
            return lnCoste;

        }

        public decimal _Coste(string tcAlmacen = "", DateTime? tdFecha = null)
        {
            bool lbColor = Convert.ToBoolean(this._Campo("LCOLOR"));
            decimal lnCoste;
            lnCoste = 0;
            bool lbContinuar = false;

            int lnTipoPvp = Convert.ToInt32(this._Campo("TIPO_PVP"));
            int lnOpcion;

            // The flags are tested in order. _lalbcost gives option 1 (average stock cost),
            // _lpmcomp option 2 (average purchase cost), _lreferpro option 3 (supplier reference),
            // and none of them option 0 (last cost).
            lnOpcion = this._lalbcost == true ? 1 : this._lpmcomp == true ? 2 : this._lreferpro == true ? 3 : 0;

            // The shared _Stock calculation type is saved here and put back after the switch, so
            // the caller's setting survives the temporary change. The stock figures are not
            // queried again when it is restored.
            Stock.TipoCalculo lnTipoCalculoAnterior = this._Stock._TipoCalculo;
            //Si el coste se calcula por precio medio tenemos que comprobar los parámetros del stock
            if (lnOpcion == 1 || lnOpcion == 2)
            {
                // Article and warehouse are only filled when blank, so a warehouse already set on
                // _Stock is kept even if tcAlmacen differs.
                if (string.IsNullOrWhiteSpace(this._Stock._Articulo))
                {
                    this._Stock._Articulo = this._Codigo;
                }
                if (string.IsNullOrWhiteSpace(this._Stock._Almacen))
                {
                    this._Stock._Almacen = tcAlmacen;
                }
                if (tdFecha != null)
                {
                    this._Stock._Fecha = tdFecha;
                }

                // With the new stock calculation active, a SeriesAgrupado type is switched to
                // Stocks and the stock is recalculated before averaging. Lotes and Stocks2 are
                // switched the same way.
                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_nuevoCalculoStock")))
                {
                    if (this._Stock._TipoCalculo.Equals(Stock.TipoCalculo.SeriesAgrupado))
                    {
                        this._Stock._TipoCalculo = Stock.TipoCalculo.Stocks;
                        this._Stock._GetStock();
                    }
                }

                if (this._Stock._TipoCalculo == Stock.TipoCalculo.Lotes || this._Stock._TipoCalculo == Stock.TipoCalculo.Stocks2)
                {
                    this._Stock._TipoCalculo = Stock.TipoCalculo.Stocks;
                    this._Stock._GetStock();
                }
            }

            switch (lnOpcion)
            {
                case 1:
                    lbContinuar = true;
                    lnCoste = this._Coste_Medio_stock(tcAlmacen, tdFecha);
                    break;

                case 2:
                    lbContinuar = true;
                    lnCoste = this._Coste_Medio_Compra(tcAlmacen, tdFecha);
                    break;

                case 3:
                    lbContinuar = true;
                    lnCoste = this._Coste_Proveedor_Predet();
                    break;

                case 0:
                    lbContinuar = true;
                    decimal lnTemp;
                    lnTemp = 0;
                    lnCoste = this._Coste_Ultimo(out lnTemp, tcAlmacen, tdFecha);
                    break;
            }

            this._Stock._TipoCalculo = lnTipoCalculoAnterior;
            //Si el coste es cero y seleccionaron que el artículo es un color tiene que sacar el coste por el proveedor
            //y si el proveedor no tiene sacar el coste por la talla y el color
            if (lbColor == true && lnCoste <= 0)
            {
                if (this._lCoste0 != true || lbContinuar != true)
                {
                    lnCoste = this._Coste_Proveedor_Predet(false);
                    lbContinuar = true;
                }
            }

            if (lnCoste <= 0)
            {
                if (this._lCoste0 != true || lbContinuar != true)
                {
                    // When the wl_torbetro global is set, the cost comes from
                    // _Coste_Ultimo_TORBETRO; otherwise COST_ULT1 is used, rounded to 6 decimals.
                    if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")) == true)
                    {
                        lnCoste = this._Coste_Ultimo_TORBETRO(tcAlmacen, tdFecha);
                        lbContinuar = true;
                    }
                    else
                    {
                        lnCoste = FUNCTIONS._Round(Convert.ToDecimal(this._Campo("COST_ULT1")), 6);
                        lbContinuar = true;
                    }
                }
            }

            if (lnCoste <= 0)
            {
                if (this._lCoste0 != true || lbContinuar != true)
                {
                    decimal lnGastosAlbaran;
                    lnGastosAlbaran = 0;
                    // The last resort is _Coste_Ultimo for the same warehouse and date, with the
                    // defaults for currency and extra costs.
                    lnCoste = this._Coste_Ultimo(out lnGastosAlbaran, tcAlmacen, tdFecha);
                    lbContinuar = true;
                }
            }

            return lnCoste;
        }

        public decimal _CosteEscandallo()
        {
            // Returns the total cost of the breakdown lines only when _Desglose is set, the type
            // is Ventas or VentasCompras, and the breakdown kind is PrecioProductoPrincipal. Every
            // other case gives 0.
            return !this._Desglose ? 0m : (this._TipoEscandallo != TipoEscandallo.Ventas && this._TipoEscandallo != TipoEscandallo.VentasCompras ? 0m : (this._TipoDesglose != TipoDesglose.PrecioProductoPrincipal ? 0m : this._Escandallos._TotalCosteImporte));
        }

        public decimal _Coste_Ultimo_TORBETRO(string tcAlmacen = "", DateTime? tdFecha = null, string tcDivisa = "")
        {
            DataTable ltbCoste = new DataTable();
            decimal lnCoste = 0.0M;
            string lcWhere = string.Empty;

            bool lbColor = Convert.ToBoolean(this._Campo("LCOLOR"));
            int lnActua_color = Convert.ToInt32(this._Campo("ACTUA_COLO"));

            //Si el artículo con color y actualiza el coste por color el coste es el que esté en la tabla de artículo tallas y colores
            if (lbColor == true && lnActua_color == 2)
            {
                // For a colour article whose ACTUA_COLO is 2, the cost comes from the size/colour
                // cost instead of the delivery lines.
                lnCoste = this._Coste_Ultimo_Talla_Color(tcAlmacen, tdFecha);
            }
            else
            {
                // COST_ULT1 is the default for when no purchase delivery line matches.
                lnCoste = Convert.ToDecimal(this._Campo("COST_ULT1"));
                int lnTipo_pvp = Convert.ToInt32(this._Campo("TIPO_PVP"));

                //Si el artículo es de color tenemos que sacar el precio del artículo por el color
                string lcTalla_color = this._lColor ? " AND d.talla=" + DB.SQLString(this._Talla) + " AND d.color=" + DB.SQLString(this._Color) + " " : "";
                // Filters by warehouse only when one is given and by an upper date only when one
                // is given. The size and colour filter applies only when _lColor is set. The lower
                // bound, wd_periodoini, is always applied.
                string lcAlmacen = !string.IsNullOrEmpty(tcAlmacen.Trim()) ? " AND d.almacen=" + DB.SQLString(tcAlmacen) + " " : "";
                string lcFecha = tdFecha != null ? " AND d.fecha<=" + DB.SQLString(tdFecha) + " " : "";

                // Top 1 ordered by date descending returns the cost of the most recent matching
                // purchase line. Lines with the same date are not ordered any further.
                if (DB.SQLExec("SELECT Top 1 d.coste,d.fecha FROM " + DB.SQLDatabase("GESTION", "D_ALBCOM") + " d " +
                "WHERE d.articulo=" + DB.SQLString(this._Codigo) + "  " + lcTalla_color + lcAlmacen + lcFecha + " AND d.fecha >= " +
                DB.SQLString((DateTime)EW_GLOBAL._GetVariable("wd_periodoini")) + " Order By d.fecha Desc", ref ltbCoste) == true)
                {
                    if (ltbCoste.Rows.Count > 0)
                    {
                        lnCoste = Convert.ToDecimal(ltbCoste.Rows[0]["coste"]);
                    }
                }
            }
            FUNCTIONS._DisposeDatatable(ltbCoste);
            return lnCoste;
        }

        public void _Vigilar_Precio_Coste(decimal tnImporte, decimal tnCoste, decimal tnUnidades = 0, decimal tnPeso = 0)
        {
            decimal lnImporte, lnPesoImporte;
            string lcMascPrecioIVA;
            string lcNombre = Convert.ToString(this._Campo("NOMBRE"));

            //Si no esta informado el importe salimos porque el vigilar del precio de coste ya se hace en el proceso
            if (tnImporte <= 0)
            {
                return;
            }
            // Scales the amount to match how the cost is stored. tipo_pvp 3 with boxes multiplies
            // by UNICAJA, and tipo_pvp 4 multiplies by 1000.
            int lnTipo_Pvp = Convert.ToInt32(this._Campo("TIPO_PVP"));
            switch (lnTipo_Pvp)
            {
                //Precio por caja
                case 3:
                    decimal lnUnicaja = this._lCajas ? Convert.ToDecimal(this._Campo("UNICAJA")) : 0;
                    if (lnUnicaja != 0)
                    {
                        tnImporte *= lnUnicaja;
                    }
                    break;
                case 4:
                    tnImporte *= 1000;
                    break;
            }

            // Takes the price per kilo when the article is weighed and a weight is given.
            // Otherwise it takes the price per unit, or the whole amount when units are 0. For
            // example, 30 over 4 units gives 7.5.
            if (this._lPeso && tnPeso != 0)
            {
                lnPesoImporte = tnImporte / tnPeso;
            }
            else
            {
                lnPesoImporte = tnUnidades != 0 ? tnImporte / tnUnidades : tnImporte;
            }

            lcMascPrecioIVA = this._cMascPrecioVen;
            // Rounds to the decimals of the sale-price mask before comparing with the cost. A
            // lower price only shows a message; nothing is returned or blocked.
            lnImporte = FUNCTIONS._Round(lnPesoImporte, Divisa._Decimals_Mascara(lcMascPrecioIVA));
            if (lnImporte < tnCoste)
            {
                FUNCTIONS._MessageBox("El artículo " + this._Codigo + " - " + lcNombre.Trim() + " tiene un precio de venta inferior al precio de coste.", "Mensaje para el usuario", System.Windows.Forms.MessageBoxButtons.OK);
            }
        }
    }
}
