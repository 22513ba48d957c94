/*
 * Sales quote behaviour for this partial document class. New lines placed right after an assembly
 * or kit line inherit that line's grouping code with a "LIN" suffix, which makes them components.
 * A header field change can be passed on through an event. Report filters gain a quote or proforma
 * title, and client filters come from a prospective client when the header is flagged as one.
 * Deliveries and carriage data are handed to a destination document, and printing goes through
 * either a C# form or VFP routines. Component linking always runs after the base insertion has
 * placed the line.
 */
using Newtonsoft.Json;
using brinoria.articulo;
using brinoria.db;
using brinoria.functions;
using brinoria.interficies;
using brinoria.netvfp;
using brinoria.ewbase;
using brinoria.serie;
using System;
using System.Collections.Generic;

namespace brinoria.docsven
{
    //////////////////////////////////////////////////////
    /// PRESUPUESTOS A CLIENTES                        ///
    /// Funciones y serv. para Presupuestos a Clientes ///
    //////////////////////////////////////////////////////
    public partial class obveVanPRESUP : Docsven.obveVan<obveVanCabPRESUP, obveVanLinPRESUP, obveVanPiePRESUP>, IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider, IDocumentoImprimibleVFP, IDocumentoMarcas
    {

        #region FUNCIONALIDADES

        #region Definiciones Eventos

        /// <summary>
        /// Raised only through _Dispara_Event_Cab_Presup, which passes the header column and its
        /// field.
        /// </summary>
        public event _Event_Camps_Cab_Presup_Change_Handler _Event_Camps_Cab_Presup_Change;

        public event _Event_Camps_Lin_Presup_Change_Handler _Event_Camps_Lin_Presup_Change;

        public event _Event_Camps_Pie_Presup_Change_Handler _Event_Camps_Pie_Presup_Change;

        #endregion

        #region Métodos para el manejo de líneas

        public override Docsven.IDocVenta<obveVanCabPRESUP, obveVanLinPRESUP, obveVanPiePRESUP> _NuevaInstanciaDocumento()
        {
            return new obveVanPRESUP();
        }

        public override obveVanLinPRESUP _InsertLinea(int tnInserLinea)
        {
            // The base call decides where the line lands, so its real position is looked up
            // afterwards. If it lands at index 0, the previous index is -1 and no component
            // linking happens.
            obveVanLinPRESUP loRet = base._InsertLinea(tnInserLinea);
            int linIndex = _Lineas.IndexOf(loRet);
            _AddComponeneteDependingOnLineBefore(loRet, (linIndex - 1));
            return loRet;
        }


        public override obveVanLinPRESUP _AddLinea(Articulo toArticulo, int tnInsertLinea = -1, decimal tnUnidades = 0, decimal tnPrecio = 0, decimal tnPeso = 0, string tcAgrupacion = "", decimal tnUnidAgrup = 0, int tnTipoDoc = 0)
        {
            obveVanLinPRESUP loRet = base._AddLinea(toArticulo, tnInsertLinea, tnUnidades, tnPrecio, tnPeso, tcAgrupacion, tnUnidAgrup, tnTipoDoc);
            // The second-to-last line in _Lineas is taken as the previous line, whatever
            // tnInsertLinea was. With a single line the index is -1 and nothing is linked.
            _AddComponeneteDependingOnLineBefore(loRet, (_Lineas.Count - 2));
            return loRet;
        }

        /// <summary>
        /// Marks loRet as a component when the line at lnLineaAnterior opens or continues a kit.
        /// The previous line qualifies only if it has a non-blank _Escandal or its article is an
        /// assembly. Negative indexes are ignored.
        /// </summary>
        private void _AddComponeneteDependingOnLineBefore(obveVanLinPRESUP loRet, int lnLineaAnterior)
        {
            if (lnLineaAnterior >= 0)
            {
                // Si la línea anterior es escandallo o componente, añadimos el componente a aquí también.
                if (!string.IsNullOrWhiteSpace(_Lineas[lnLineaAnterior]._Escandal) || _Lineas[lnLineaAnterior]._oArticulo._EsMontaje)
                {
                    Boolean lbEsComponente = false;

                    // An assembly line with a blank code gets a fresh code from
                    // FUNCTIONS._Random_Asi(14, '0'). That code is stored on the previous line, so
                    // the next additions find it already set.
                    if (_Lineas[lnLineaAnterior]._oArticulo._EsMontaje && string.IsNullOrWhiteSpace(_Lineas[lnLineaAnterior]._Escandal))
                    {
                        // En caso de que el escandallo del artículo montaje esté vacío, le creamos uno nuevo.
                        _Lineas[lnLineaAnterior]._Escandal = FUNCTIONS._Random_Asi(14, '0');
                        lbEsComponente = true;
                    }
                    else
                    {
                        obveVanLinPRESUP lineaAnterior = _Lineas[lnLineaAnterior];

                        // Otherwise the previous line must pass _EsLineaMontaje with true. A line
                        // whose _Definicion starts with five dashes is excluded even if it passes.
                        if (_EsLineaMontaje(lineaAnterior, true))
                        {
                            if (!_Lineas[lnLineaAnterior]._Definicion.StartsWith("-----"))
                                lbEsComponente = true;
                        }
                    }

                    if (lbEsComponente)
                    {
                        // The code is trimmed and gets "LIN" appended only when it does not
                        // already end with it. For example, "KIT01" gives "KIT01LIN", while
                        // "KIT01LIN" is kept as is. Every component that follows a kit therefore
                        // shares the same code.
                        string lcEscandal = _Lineas[lnLineaAnterior]._Escandal.Trim();
                        if (lcEscandal.Substring(lcEscandal.Length - 3) != "LIN")
                            lcEscandal = lcEscandal + "LIN";
                        loRet._Escandal = lcEscandal;
                    }
                }
            }
        }
        public override obveVanLinPRESUP _AddLinea(obveVanLinPRESUP toDocLinea, int tnInserLinea = -1)
        {
            obveVanLinPRESUP loRet = base._AddLinea(toDocLinea, tnInserLinea);
            // Same rule as the article overload: the line at Count - 2 is treated as the one
            // before the new line.
            _AddComponeneteDependingOnLineBefore(loRet, (_Lineas.Count - 2));
            return loRet;
        }

        #endregion

        #region PORTES AL TRASPASAR

        /// <summary>
        /// The null check means that with no subscribers the change simply goes nowhere.
        /// </summary>
        protected internal void _Dispara_Event_Cab_Presup(CampsDocVentaCab teColumna, ewCampo toewCampo)
        {
            if (_Event_Camps_Cab_Presup_Change != null)
                _Event_Camps_Cab_Presup_Change(teColumna, toewCampo);
        }

        #endregion

        #region VFP

        public override Dictionary<string, object> _Obtener_Filtros_SageReports(Dictionary<string, object> tdicParametros)
        {
            Dictionary<string, object> loDicRetorno = new Dictionary<string, object>();

            // The dictionary built above is replaced by the base filters, and the title is added
            // on top of them.
            loDicRetorno = base._Obtener_Filtros_SageReports(tdicParametros);

            bool lbProforma = false;
            // A missing "_Proforma" key means a plain quote. Convert.ToBoolean accepts a bool or a
            // string such as "true".
            if (tdicParametros.ContainsKey("_Proforma"))
            {
                lbProforma = Convert.ToBoolean(tdicParametros["_Proforma"]);
            }

            string pcProforma = lbProforma ? Translate._This._Get("proforma", "") : Translate._This._Get("presupuesto", "");
            // The key is added only when the base filters lack it, so a base value takes
            // precedence. The translated word is uppercased.
            if (!loDicRetorno.ContainsKey("wc_Proforma"))
            {
                loDicRetorno.Add("wc_Proforma", pcProforma.ToUpper());
            }
            return loDicRetorno;
        }

        protected internal override Dictionary<string, object> _Obtener_Filtros_Cliente_SageReports()
        {
            Dictionary<string, object> loDicRetorno = new Dictionary<string, object>();

            // A quote for a prospective client takes its filters from a FuturoCliente loaded by
            // _Futuro_Cliente. The using block disposes of it once the filters are read.
            if (this._Cabecera._Futuro)
            {
                using (brinoria.cliente.FuturoCliente loFuturo = new brinoria.cliente.FuturoCliente(this._Cabecera._Futuro_Cliente))
                {
                    loFuturo._Load();
                    loDicRetorno = loFuturo._Obtener_Filtros_SageReports(null);
                }
            }
            else
            {
                loDicRetorno = base._Obtener_Filtros_Cliente_SageReports();
            }
            return loDicRetorno;
        }

        /// <summary>
        /// Does nothing without deliveries. Otherwise the destination document is stored under the
        /// key tcDocDestino together with the starting amount. The whole package goes to the first
        /// delivery only, along with whether the document was fully transferred.
        /// </summary>
        private void Traspasar_Entregas(object toDocVenta, decimal tnImporteInicialDocDestino, string tcDocDestino = "")
        {
            // Añadimos las entregas al docVenta destino (si existen líneas de entregas)
            if (_Entregas != null && _Entregas.Count > 0)
            {
                Dictionary<string, object> loDicTraspaso = new Dictionary<string, object>();

                loDicTraspaso.Add(tcDocDestino, toDocVenta);
                loDicTraspaso.Add("ImporteInicial", tnImporteInicialDocDestino);

                loDicTraspaso.Add("TraspasarTodo", _Documento_Traspasado_Totalmente());
                _Entregas[0]._Traspaso(loDicTraspaso);
            }
        }

        /// <summary>
        /// Hands the destination document and the carriage data to this quote's footer carriage
        /// object, which performs the transfer.
        /// </summary>
        private void Traspasar_Portes(object toDocVenta, IPortes toPortes)
        {
            // Añadimos los datos de portes en el documento actual
            Dictionary<string, object> loDicTraspaso = new Dictionary<string, object>();

            loDicTraspaso.Add("Destino", toDocVenta);
            loDicTraspaso.Add("Portes", toPortes);
            _Pie._Portes._Traspaso(loDicTraspaso);
        }

        /// <summary>
        /// A tnAbrirEn of 2 opens the C# print form, and the result is true only when the dialog
        /// closes with OK. Any other value opens the VFP form IMP_PRSV.
        /// </summary>
        bool IDocumentoImprimible._Show_Print(int tnAbrirEn)
        {
            object[] laParams = null;
            bool lbRet = true;

            if (tnAbrirEn == 2)
            {
                // Impresión con Form C#.
                frmImprimirDocVenta impresion = new frmImprimirDocVenta(this);
                impresion._ShowDialog();
                lbRet = (impresion.DialogResult == System.Windows.Forms.DialogResult.OK);
            }
            else
            {
                try
                {
                    // 'PARAMTROS (DIVISA,CLIEN,NUMERO)
                    laParams = new object[] { _Cabecera._Divisa, _Cabecera._Cliente, _Numero + _Letra };
                    if (laParams != null)
                        NETVFP._Abrir_Formulario_VFP("IMP_PRSV", laParams);
                }
                catch (Exception ex)
                {
                    // A failure to open the form is logged and reported as false instead of being
                    // rethrown.
                    DB.Registrar_Error(ex);
                    lbRet = false;
                }
            }
            return lbRet;
        }

        bool IDocumentoImprimibleVFP._PrintVFP()
        {
            bool lbRet = true;
            // This path needs print settings of the quote-specific type. The throw sits before the
            // try, so it reaches the caller instead of being logged.
            DocPrintVentaPresupuesto loDocPrint = _DocPrint as DocPrintVentaPresupuesto;

            if (loDocPrint == null)
            {
                throw new NullReferenceException("_PrintVFP: No se ha podido convertir IDocPrint a ewDocPrintPresupuesto.");
            }
            try
            {
                // REPORT_VENTAS reads these arguments by position, so their order must match what
                // it expects.
                object[] laArgumentosVfp = new object[] {
                    "PRESUVEN",
                    this._Numero + this._Letra,
                    this._Cabecera._Divisa,
                    this._Cabecera._Cliente,
                    this._DocPrint._IVA_Desglosado,
                    this._DocPrint._Valorado,
                    this._DocPrint._Numero_Copias,
                    loDocPrint._Tipo_Report,
                    loDocPrint._Proforma,
                    loDocPrint._Idioma,
                    loDocPrint._Imprimir_Series,
                    this._Letra,
                    this._Cabecera._IvaInc,
                    loDocPrint._Destinatario_Email,
                    loDocPrint._Ruta_Fichero,
                    false,
                    loDocPrint._Agrupar_Articulo,
                    loDocPrint._EmailAut,
                    this._DocPrint._Vista_Preliminar
                };

                NETVFP._Ejecutar_Funcion_VFP("REPORT_VENTAS", laArgumentosVfp, false);

            }
            catch (Exception ex)
            {
                // Errors from the VFP call are logged, and false is returned so the caller can
                // tell that printing did not happen.
                DB.Registrar_Error(ex);
                lbRet = false;
            }
            return lbRet;
        }

        #endregion

        #endregion
    }
}
