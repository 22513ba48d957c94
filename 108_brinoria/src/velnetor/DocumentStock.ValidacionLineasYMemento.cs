/*
 * Builds, validates and snapshots the lines of the generic stock document. _Add loads a line from
 * an article code: it sets talla and color, applies the article defaults, then works out units,
 * boxes and weight. Articulos_Escandallo expands an article's breakdown into component rows scaled
 * by the line's units, and _Insertar_Articulo_Escandallo_Linea copies one such row into a line
 * object and saves it. The _ValorCorrecto* methods first run a delegated before-check, may then
 * run a document-specific hook, and show any error message. DocStockLineaMemento freezes a line's
 * values so they can be compared with a line later through Equals.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Globalization;

using brinoria;
using brinoria.articulo;
using brinoria.@global;
using brinoria.db;
using brinoria.ewbase;
using brinoria.interficies;
using System.Drawing;
using Sage.Zip;


namespace velnetor
{
    public partial class DocumentStock<_TipoDocumentLinea> : ewMante, IDocumentoBase, IMante, IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider, IDocument<_TipoDocumentLinea>, IGestionDocumental, IProgresoObservable<ProgresoProceso>, IProgresoObserver<ProgresoProceso>
        where _TipoDocumentLinea : IDocStockLinea
    {



        #region Clase DocumentStock


        public partial class DocumentStockLinea : IDocStockLinea, IDocumentLinea, IDocumentoLineaExtensiones
        {

            #region Metodos públicos

            /// <summary>
            /// Fills toLinEsc from one row shaped like the table that Articulos_Escandallo returns,
            /// then calls _Save on it, so the caller must supply a fresh line object for each
            /// component row.
            /// </summary>
            protected virtual void _Insertar_Articulo_Escandallo_Linea(DataRow tdrLinEsc, bool tlEsModelo, string tcAsiPpal, ref dynamic toLinEsc)
            {
                var oArticulo = new Articulo(tdrLinEsc["componente"].ToString());
                toLinEsc._Establecer_Propiedades(tdrLinEsc["componente"].ToString(), tdrLinEsc["talla"].ToString(), tdrLinEsc["color"].ToString(), tnUnidades: Convert.ToDecimal(tdrLinEsc["uniescan2"]), tlPreguntarTallaColor: false);
                toLinEsc._cNombreArticulo = tdrLinEsc["nombre"].ToString();
                // Ties the component line to its main line by tagging it with the main escandal
                // code plus the suffix "LIN". For example, "A1  " becomes "A1LIN".
                toLinEsc._cEscandal = tcAsiPpal.Trim() + "LIN";
                // Talla and color are copied into the tracked field values only when the document
                // works with sizes and colours.
                if (_oDocumentStock._llColor)
                {
                    toLinEsc._cTalla._NewVal = tdrLinEsc["talla"].ToString();
                    toLinEsc._cColor._NewVal = tdrLinEsc["color"].ToString();
                }
                // Delegated unit handling runs only for a non-zero scaled quantity. Its message is
                // written into a local variable and then dropped, so the caller does not see it.
                if (Convert.ToDecimal(tdrLinEsc["uniescan2"]) != Decimal.Zero)
                {
                    var x = string.Empty;
                    ((IDocStockLinea)toLinEsc).__Gestion_Delegada_Ext_Unidades(Convert.ToDecimal(tdrLinEsc["uniescan2"]), ref x);
                }
                // Saving comes last, after the article, name, escandal tag, size, colour and units
                // have all been set.
                toLinEsc._Save();
            }


            /// <summary>
            /// Rejects a quantity of zero while the line still has boxes, and shows the error
            /// itself. For example, 3 boxes with 0 units returns false, while 0 boxes with 0 units
            /// returns true.
            /// </summary>
            private bool ValidacionArticuloCaja(decimal tnUnidades)
            {
                if (_Cajas != 0 && tnUnidades == 0)
                {
                    _oDocumentStock._MessageBoxDoc("No es posible dejar las unidades a 0 cuando hay cajas indicadas.", _oDocumentStock._TituloMantenimiento, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    return false;
                }
                return true;
            }


            /// <summary>
            /// Validation runs in two stages. The delegated before-check for the Articulo field
            /// always runs. The document-specific hook runs only if that check passed and
            /// NoDejarVenderSiNoHayStock is set. On failure, the message built up in cMensaje is
            /// shown before false is returned.
            /// </summary>
            private bool _ValorCorrectoArticulo(string value)
            {
                var cMensaje = "";
                var resultado = this.__Gestion_Delegada_Ext_Articulo_Before_Check(eCampoDocumentLinea.Articulo, value, ref cMensaje);
                if (resultado && NoDejarVenderSiNoHayStock)
                {
                    // The hook receives 0 as its value argument, because the article code itself
                    // is not passed along.
                    resultado = ValidarCambioArticuloDocumentoEspecifico(0, ref cMensaje);
                }

                if (!resultado)
                {
                    _oDocumentStock._MessageBoxDoc(cMensaje, _oDocumentStock._TituloMantenimiento, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                }
                return resultado;
            }


            /// <summary>
            /// Uses the same two-stage order as _ValorCorrectoArticulo, but for units. The new
            /// quantity reaches both the delegated before-check and the stock-specific hook.
            /// </summary>
            private bool _ValorCorrectoUnidades(decimal value)
            {
                var cMensaje = "";
                var resultado = this.__Gestion_Delegada_Ext_Unidades_Before_Check(eCampoDocumentLinea.Unidades, value, ref cMensaje);

                if (resultado && NoDejarVenderSiNoHayStock)
                {
                    resultado = ValidarCambioUnidadesDocumentoEspecifico(value, ref cMensaje);
                }

                if (!resultado)
                {
                    _oDocumentStock._MessageBoxDoc(cMensaje, _oDocumentStock._TituloMantenimiento, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                }
                return resultado;
            }

            /// <summary>
            /// Has a single stage: there is no stock hook for valuation, so only the delegated
            /// before-check decides the result.
            /// </summary>
            protected bool _ValorCorrectoValoracion(int value)
            {
                var cMensaje = "";
                var resultado = this.__Gestion_Delegada_Ext_Valoracion_Before_Check(eCampoDocumentLinea.Valoracion, value, ref cMensaje);
                if (!resultado)
                {
                    _oDocumentStock._MessageBoxDoc(cMensaje, _oDocumentStock._TituloMantenimiento, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                }
                return resultado;
            }

            /// <summary>
            /// This hook passes by default. A derived document class can override it to block a
            /// unit change and write its reason into mensaje.
            /// </summary>
            protected virtual bool ValidarCambioUnidadesDocumentoEspecifico(decimal value, ref string mensaje)
            {
                return true;
            }

            /// <summary>
            /// Like the units hook, this passes by default and is meant for derived document
            /// classes to override.
            /// </summary>
            protected virtual bool ValidarCambioArticuloDocumentoEspecifico(decimal value, ref string mensaje)
            {
                return true;
            }


            /// <summary>
            /// Devuelve el escandallo del artículo de la línea
            /// </summary>
            /// <param name="tnUnidades"></param>
            /// <returns></returns>
            private DataTable Articulos_Escandallo(decimal tnUnidades, bool tlEsCaja = false)
            {
                // When the line has no article code, an empty table with no columns comes back,
                // not the column layout built below.
                var oDTResulado = new DataTable();


                if (String.IsNullOrWhiteSpace(_oArticulo._Codigo))
                {
                    return oDTResulado;
                }



                // The width of the nombre column follows the configured length of the article name
                // field, so names that are too long do not fit the table.
                var nLongNombre = EW_GLOBAL._GetLenCampo(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_nombrearticulo);
                var nDesglose = 0;

                DataTable oDTEscArt = new DataTable();
                // Every column gets a declared type and width. Only some of them are filled in the
                // loop below; the precio, iva and esunicaja-related price columns stay at their
                // default.
                oDTResulado = DBfunctions._Crear_DtTable(new object[,] { { "componente", "string", _oDocumentStock._nLongArt, "Y" },
                {"precio1","decimal",0,"y"},
                {"esunicaja","boolean",0,"y"},
                {"uniescan1","decimal",0,"y"},
                {"uniescan2","decimal",0,"y"},
                {"ndesglose","int",0,"y"},
                {"nombre","string",nLongNombre,"Y"},
                {"familia","string",_oDocumentStock._nLongFamilia,"Y"},
                {"iva","string",2,"Y"},
                {"costeart","decimal",0,"y"},
                {"precio2","decimal",0,"y"},
                {"precio3","decimal",0,"y"},
                {"talla","string",_oDocumentStock._nLongTalla,"Y"},
                {"color","string",_oDocumentStock._nLongColor,"Y"},
                {"cajas","decimal",0,"y"} });
                nDesglose = Convert.ToInt16(_oArticulo._Campo("desglose"));
                // Component rows are produced only when the article has a breakdown level above
                // zero and its breakdown type is not 4. In every other case the result has columns
                // but no rows.
                if (nDesglose > 0 && Convert.ToInt16(_oArticulo._Campo("tipo_escan")) != 4)
                {

                    oDTEscArt = _oArticulo.Escandallo;
                    if (oDTEscArt.Rows.Count != 0)
                    {
                        foreach (DataRow oRowEscArt in oDTEscArt.Rows)
                        {
                            DataRow oRow = oDTResulado.NewRow();
                            // Each component is loaded as its own Articulo, so its name, family,
                            // box setting and cost come from the component rather than from the
                            // line's article.
                            Articulo oArt = new Articulo(oRowEscArt["componente"].ToString());
                            oRow["componente"] = oArt._Codigo;
                            // esunicaja is true when the component defines a non-zero number of
                            // units per box.
                            oRow["esunicaja"] = Convert.ToDecimal(oArt._Campo("unicaja")) != Decimal.Zero;
                            // Both quantity columns hold the line units times the component's
                            // units per breakdown. For example, 3 line units and 2 component units
                            // give 6 in uniescan1 and in uniescan2.
                            oRow["uniescan1"] = tnUnidades * Convert.ToDecimal(oRowEscArt["unidades"]);
                            oRow["uniescan2"] = tnUnidades * Convert.ToDecimal(oRowEscArt["unidades"]);
                            oRow["nDesglose"] = nDesglose;
                            oRow["nombre"] = oArt._Campo("nombre").ToString();
                            oRow["familia"] = oArt._Campo("familia").ToString();
                            oRow["costeart"] = oArt._Coste("", null);
                            oRow["cajas"] = 0;

                            // Without size and colour support, these fields are set to empty
                            // strings instead of being copied from the breakdown row.
                            if (_oDocumentStock._llColor)
                            {
                                oRow["talla"] = oRowEscArt["talla"].ToString();
                                oRow["color"] = oRowEscArt["color"].ToString();
                            }
                            else
                            {
                                oRow["talla"] = string.Empty;
                                oRow["color"] = string.Empty;
                            }

                            oDTResulado.Rows.Add(oRow);
                            oRow = null;
                        }
                    }
                }

                return oDTResulado;
            }

            /// <summary>
            /// Returns the index of the first character that Char.IsNumber accepts, or -1 if there
            /// is none. For example, "AB12" gives 2 and "ABC" gives -1.
            /// </summary>
            private int Posicion_Primer_Numero_String(string tcCadena)
            {
                int nResultado = -1;

                for (int i = 0; i < tcCadena.Trim().Length; i++)
                {
                    if (Char.IsNumber(tcCadena, i))
                    {
                        nResultado = i;
                        break;
                    }
                }
                return nResultado;
            }

            /// <summary>
            /// Método encargado de inicializar la lieanea del document stock
            /// y arrancar los eventos necesarios
            /// </summary>
            /// <param name="tcArticulo"></param>
            /// <param name="tnUnidades"></param>
            /// <param name="tcTalla"></param>
            /// <param name="tcColor"></param>
            /// <param name="tnCajas"></param>
            /// <param name="tnPeso"></param>
            public void _Add(string tcArticulo, Decimal tnUnidades = 0, string tcTalla = "", string tcColor = "", Decimal tnCajas = 0, Decimal tnPeso = 0)
            {
                //Los parámetros articulo, talla y color siempre son codigos
                //y se establecen directamente para evitar problemas por ejemplo con las delegadas.
                _oArticulo._Codigo = tcArticulo;
                // Size and colour are assigned only for articles that use them; for other articles
                // the arguments are ignored.
                if (_oArticulo._Con_TallasyColores)
                {
                    _oArticulo._Talla = tcTalla;
                    _oArticulo._Color = tcColor;
                }
                //Esto es para no cambiar el comportamiento de los campos con el resto de parámetros
                _Cargar_Valores_Por_Defecto_Articulo();


                // Units are set after the defaults are loaded, so the tnUnidades argument takes
                // precedence over any default quantity.
                _nUnidades._NewVal = tnUnidades;
                // When boxes are given, the units are recalculated as units per box times boxes,
                // replacing tnUnidades. New and old values are set together. For example, 12 per
                // box and 3 boxes give 36 units.
                if (_oArticulo._Con_Cajas && (tnCajas != Decimal.Zero))
                {
                    _nCajas._NewVal = tnCajas;
                    _nUnidades._NewVal = _nUnidades._OldVal = Convert.ToDecimal(_oArticulo._Campo("unicaja")) * tnCajas;
                    // If the article has no units per box, the product is 0, so the box count is
                    // also reset to 0 to keep boxes from standing without units.
                    if (_Unidades == Decimal.Zero)
                        _nCajas._NewVal = _nCajas._OldVal = 0;
                }
                if (_oArticulo._Con_Peso)
                {
                    // An explicit weight takes priority. The weight is calculated only when none
                    // is given and the document tracks weight.
                    if (tnPeso != Decimal.Zero)
                    {
                        _nPeso._NewVal = tnPeso;
                    }
                    else if (_oDocumentStock._llPeso)
                    {
                        // If the article has no peso value, 0.1 is used as the default weight per
                        // unit.
                        decimal nPesoUnidad = 0.1m;
                        string peso = String.IsNullOrWhiteSpace(_oArticulo._Codigo) ? "" : Convert.ToString(_oArticulo._Campo("peso"));
                        if (!String.IsNullOrWhiteSpace(peso))
                        {
                            // A decimal comma is changed to a point so the invariant-culture parse
                            // reads "2,5" as 2.5.
                            peso = peso.Replace(',', '.');
                            nPesoUnidad = decimal.Parse(peso, CultureInfo.InvariantCulture);
                        }
                        // Weight is per unit times the line units, including box-derived units.
                        // Example: 2.5 per unit and 4 units give 10.
                        _nPeso._NewVal = nPesoUnidad * _Unidades;
                    }
                }
            }

            /// <summary>
            /// Devuelve las líneas que están asociadas de alguna forma a esta
            /// </summary>
            /// <returns></returns>
            public List<IDocStockLinea> _Lineas_Asociadas()
            {
                // The lookup uses this line's escandal code and line number, and the document
                // decides which lines count as associated.
                return _oDocumentStock._Consultar_Asociadas(this._Escandal, this._Linea);
            }

            #endregion

        }

        /// <summary>
        /// Holds a frozen copy of a line's values so that a live line can later be checked for
        /// changes against it.
        /// </summary>
        protected internal class DocStockLineaMemento : IEquatable<IDocStockLinea>
        {
            private readonly string _Articulo;
            private readonly bool _UsaSeries;
            private readonly bool _UsaLotes;
            private readonly string _Empresa;
            private readonly System.DateTime _Fecha;
            private readonly string _Almacen;
            private readonly string _Letra;
            private readonly string _Numero;
            private readonly string _Documento;
            private readonly string _AlmacenDestino;
            private readonly decimal _Coste;
            private readonly string _NombreArticulo;
            private readonly decimal _Unidades;
            private readonly decimal _Cajas;
            private readonly decimal _Peso;
            private readonly string _Talla;
            private readonly string _Color;
            private readonly int _Linea;
            /// <summary>
            /// Unlike the other fields, this one is not readonly, but the code here assigns it only
            /// in the constructor.
            /// </summary>
            private int _LineaReal;
            private readonly string _Escandal;

            /// <summary>
            /// Leaves every field at its default value: null strings, zeros and a default date.
            /// </summary>
            protected DocStockLineaMemento()
            {
            }
            public DocStockLineaMemento(IDocStockLinea origen)
            {
                _Articulo = origen._Articulo;
                _UsaSeries = origen._UsaSeries;
                _UsaLotes = origen._UsaLotes;
                _Empresa = origen._Empresa;
                _Fecha = origen._Fecha;
                _Almacen = origen._Almacen;
                _Letra = origen._Letra;
                _Numero = origen._Numero;
                _Documento = origen._Documento;
                _AlmacenDestino = origen._AlmacenDestino;
                _Coste = origen._Coste;
                _NombreArticulo = origen._NombreArticulo;
                _Unidades = origen._Unidades;
                _Cajas = origen._Cajas;
                _Peso = origen._Peso;
                _Talla = origen._Talla;
                _Color = origen._Color;
                _Linea = origen._Linea;
                _LineaReal = origen._LineaReal;
                _Escandal = origen._Escandal;
            }

            /// <summary>
            /// Compares field by field using each type's own Equals. Strings are compared
            /// ordinally, so case and trailing spaces count. Decimals compare by value, so 1.0
            /// equals 1.00. _UsaSeries and _UsaLotes are not compared.
            /// </summary>
            public virtual bool Equals(IDocStockLinea other)
            {
                return _Articulo.Equals(other._Articulo) &&
                       _Empresa.Equals(other._Empresa) &&
                       _Fecha.Equals(other._Fecha) &&
                       _Almacen.Equals(other._Almacen) &&
                       _Letra.Equals(other._Letra) &&
                       _Numero.Equals(other._Numero) &&
                       _Documento.Equals(other._Documento) &&
                       _AlmacenDestino.Equals(other._AlmacenDestino) &&
                       _Coste.Equals(other._Coste) &&
                       _NombreArticulo.Equals(other._NombreArticulo) &&
                       _Unidades.Equals(other._Unidades) &&
                       _Cajas.Equals(other._Cajas) &&
                       _Peso.Equals(other._Peso) &&
                       _Talla.Equals(other._Talla) &&
                       _Color.Equals(other._Color) &&
                       _Linea.Equals(other._Linea) &&
                       _LineaReal.Equals(other._LineaReal) &&
                       _Escandal.Equals(other._Escandal);
            }
        }

        #endregion

        /// <summary>
        /// Flattens one data row about an article line, with its cost figures, into plain
        /// properties, alongside the document object passed in.
        /// </summary>
        public class DatosLineaZeroDTO
        {
            public Object Documento { get; set; }
            public string CodigoArticulo { get; set; }
            public string NombreArticulo { get; set; }
            public string Talla { get; set; }
            public string Color { get; set; }
            public decimal PMCompra { get; set; }
            public decimal PMStock { get; set; }
            public decimal UltimoCoste { get; set; }

            public DatosLineaZeroDTO() { }

            /// <summary>
            /// Reads the articulo, nombre, talla, color, PMCompra, PMStock and UltimoCoste columns
            /// from the row. Each cost is converted to text first and then to a decimal by
            /// Convert.ToDecimal, which uses the current culture.
            /// </summary>
            public DatosLineaZeroDTO(Object documento, DataRow row)
                : this()
            {
                this.Documento = documento;
                this.CodigoArticulo = row["articulo"].ToString();
                this.NombreArticulo = row["nombre"].ToString();
                this.Talla = row["talla"].ToString();
                this.Color = row["color"].ToString();
                this.PMCompra = Convert.ToDecimal(row["PMCompra"].ToString());
                this.PMStock = Convert.ToDecimal(row["PMStock"].ToString());
                this.UltimoCoste = Convert.ToDecimal(row["UltimoCoste"].ToString());
            }
        }
    }
}
