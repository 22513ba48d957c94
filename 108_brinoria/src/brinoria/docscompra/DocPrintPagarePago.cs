/*
 * Prints payment promissory notes in one of three formats: an entity note, a standard letter or an
 * entity letter. Options are pushed into and read back from an OpcionesImpresionPagares control,
 * and then _Print chooses a branch from _TipoImpresion. Most branches end in the inherited
 * _PrintNET, which uses the report name from _GetReportName, the table name from _CrearReport, the
 * path from _ConfigureCustomPath and the filter values added here. Bank entities and the letter
 * definition are loaded lazily and cached per instance. The letter cache is dropped whenever the
 * letter code changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using brinoria.docscompra.UserControls;
using brinoria.@global;
using brinoria.contabilidad;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.interficies;
using brinoria.netvfp;
using brinoria.reports;

namespace brinoria.docscompra
{
    public class DocPrintPagarePago : DocPrint
    {
        /// <summary>
        /// Each value selects a separate branch in _Print, _GetReportName, _CrearReport and
        /// _ConfigureCustomPath.
        /// </summary>
        public enum TipoImpresion
        {
            [Description("Pagaré entidad")]
            PagareEntidad = 0,
            [Description("Formato pagaré estándar")]
            CartaPagareStandar = 1,
            [Description("Formato pagaré entidad")]
            CartaPagareEntidad = 2
        };

        /// <summary>
        /// Starts true, so _ShowInfo displays its notice unless a caller turns this off.
        /// </summary>
        private bool _bShowInfo = true;

        public bool _ShowInfoFOX
        {
            get { return _bShowInfo; }
            set { _bShowInfo = value; }
        }
        
        private DataTable _oDtEntidades;
        /// <summary>
        /// Set only by _ShowInfo and exposed read-only through _PrintedByFoxEngine; nothing in this
        /// class resets it to false.
        /// </summary>
        private bool _bPrintedByFox = false;
        private TipoImpresion _oTipoImpresion;

        public bool _PrintedByFoxEngine { get { return _bPrintedByFox; } }

        
        public TipoImpresion _TipoImpresion
        {
            get { return _oTipoImpresion; }
            set { _oTipoImpresion = value; }
        }

        private string _cCodigoCarta = "";
        public string _CodigoCarta
        {
            get { return _cCodigoCarta; }
            // Changing the code clears the cached letter so the next _Carta access builds a
            // Mail500 for the new code. Assigning the same value keeps the cache.
            set
            {
                if (_cCodigoCarta != value)
                {
                    _cCodigoCarta = value;
                    _oCarta = null;
                }
            }
        }

        private string _cCodigoEntidad = "";
        public string _CodigoEntidad
        {
            get { return _cCodigoEntidad; }
            set { _cCodigoEntidad = value; }
        }

        private string _cCodigoBanco = "";
        public string _CodigoBanco
        {
            get { return _cCodigoBanco; }
            set { _cCodigoBanco = value; }
        }

        private DateTime _oMaxFechaEmision = DateTime.MaxValue;
        public DateTime _MaxFechaEmision
        {
            get { return _oMaxFechaEmision; }
            set { _oMaxFechaEmision = value; }
        }

        /// <summary>
        /// Captured when the instance is constructed, not when it prints.
        /// </summary>
        private DateTime _oFechaEmision = DateTime.Now;
        public DateTime _FechaEmision
        {
            get { return _oFechaEmision; }
            set { _oFechaEmision = value; }
        }

        private Mail500 _oCarta = null;
        /// <summary>
        /// Lazily creates the Mail500 for the current _CodigoCarta and reuses it until the code
        /// changes.
        /// </summary>
        private Mail500 _Carta
        {
            get
            {
                if (_oCarta == null)
                {
                    _oCarta = new Mail500(_CodigoCarta);
                }
                return _oCarta;
            }
        }



        public DocPrintPagarePago(IDocumentoImprimible loDocumentoImprimible)
        {
            _Documento = loDocumentoImprimible;
        }

        public override UserControl _UserControlAdicional 
        {
            // Creates the options control on first use, then copies this object's current date,
            // entity, bank and letter codes into it on every read. The control therefore always
            // shows this instance's values, overwriting any edits not yet read back.
            get
            {
                if (_oUserControlAdicional == null)
                {

                    _oUserControlAdicional = new OpcionesImpresionPagares();
                }

                OpcionesImpresionPagares uc = (OpcionesImpresionPagares)_oUserControlAdicional;

                uc._FechaEmision = this._FechaEmision;
                uc._CodigoEntidad = this._cCodigoEntidad;
                uc._CodigoBanco = this._cCodigoBanco;
                uc._CodigoCarta = this._cCodigoCarta;


                return _oUserControlAdicional;
            }
            set
            {
                // Values of any other type, including null, are ignored and the existing control
                // is kept.
                if (value is OpcionesImpresionPagares)
                {
                    _oUserControlAdicional = (OpcionesImpresionPagares)value;
                }
            }
        }

        /// <summary>
        /// Reads the user's choices back from the options control. This expects the control to
        /// exist already through the _UserControlAdicional getter; if it does not, the cast yields
        /// null and the property access throws. The bank code is kept only for the standard letter
        /// and the letter code only for the entity letter. For example, choosing PagareEntidad
        /// blanks both, which also clears any cached letter.
        /// </summary>
        public override void _ObtenerConfigurarionOpcionesImpresionMultiple()
        {
            OpcionesImpresionPagares uc = (OpcionesImpresionPagares)_oUserControlAdicional;

            this._TipoImpresion = uc._TipoImpresion;
            this._FechaEmision = uc._FechaEmision;
            this._CodigoEntidad = uc._CodigoEntidad;
            this._CodigoBanco = uc._TipoImpresion == TipoImpresion.CartaPagareStandar ? uc._CodigoBanco : "";
            this._CodigoCarta = uc._TipoImpresion == TipoImpresion.CartaPagareEntidad ? uc._CodigoCarta : "";
            this._Numero_Copias = uc._Copias;
        }
       

        public override bool _Show_Print(int tnAbrirEn = 1)
        {
            // Only a PagarePago document can be shown. The requested tnAbrirEn is not forwarded; 1
            // is always passed.
            if (!(_Documento is PagarePago))
            {
                return false;
            }

            return _Documento._Show_Print(1);
        }

        public override DocPrint _Clonar(DocPrint toDocPrint)
        {
           toDocPrint = base._Clonar(toDocPrint);
            toDocPrint._Numero_Copias = _Numero_Copias;

            // The extra options are copied only when the clone is the same type. Going through the
            // _CodigoCarta setter gives the clone its own empty letter cache.
            if (toDocPrint is DocPrintPagarePago)
            {
                ((DocPrintPagarePago)toDocPrint)._FechaEmision = this._FechaEmision;
                ((DocPrintPagarePago)toDocPrint)._CodigoEntidad = this._CodigoEntidad;
                ((DocPrintPagarePago)toDocPrint)._CodigoBanco = this._CodigoBanco;
                ((DocPrintPagarePago)toDocPrint)._CodigoCarta = this._CodigoCarta;
                ((DocPrintPagarePago)toDocPrint)._TipoImpresion = this._TipoImpresion;
                ((DocPrintPagarePago)toDocPrint)._ShowInfoFOX = this._ShowInfoFOX;
            }

            return toDocPrint;
        }

        public override bool _Print()
        {
            DataRow oRowBancoEntidad;

            bool blnResultado = true;
            // Throws InvalidCastException if the document is not a PagarePago.
            PagarePago oPagare = (PagarePago)_Documento;

            switch (_TipoImpresion)
            {
                case TipoImpresion.PagareEntidad:
                    oRowBancoEntidad = _GetEntidad(_CodigoEntidad);

                    // Passes true only when the entity row exists and its TIPO_IMP_PAGARE flag is
                    // set. An unknown entity code passes false.
                    blnResultado = _PrintPagareEntidad(oPagare, oRowBancoEntidad != null && Convert.ToBoolean(oRowBancoEntidad["TIPO_IMP_PAGARE"]));

                    break;
                case TipoImpresion.CartaPagareStandar:

                    blnResultado = _PrintCartaPagareStandar(oPagare, Convert.ToBoolean(EW_GLOBAL._Empresa._TipoImpresionPagare));

                    break;
                case TipoImpresion.CartaPagareEntidad:
                    Report Report = this._Report;

                    // Decision order for the entity letter: a SageReports letter is printed
                    // through the report engine. A FOX file is rejected. Any other file is sent
                    // straight to the printer if it is valid. A letter with none of these falls
                    // back to the standard letter.
                    if (_Carta._TipoCarta == Mail500.TipoCarta.SageReports)
                    {
                        blnResultado = _PrintCartaPagareEntidad(oPagare);
                    } 
                    else if (_Carta.IsFOXFile() == true)
                    {
                        _ErrorMessage = "Revise la configuración de la carta, el fichero indicado no es válido.";
                        blnResultado = false;
                    }
                    else if (_Carta.IsFile() == true)
                    {
                        if (_Carta.IsValidToDirectPrint() == true)
                        {
                            // The letter's own printer object gets this instance's printer and
                            // copy count before printing, and its result becomes the method's
                            // result.
                            _Carta._DocPrint.Printer = this._Printer;
                            _Carta._DocPrint.NumCopies = (short)_Numero_Copias;
                            blnResultado = _Carta._DocPrint.Print();
                        }
                        else
                        {
                            _ErrorMessage = "Revise la configuración de la carta, el fichero indicado no es válido.";
                            blnResultado = false;
                        }
                    }
                    else
                    {
                        blnResultado = _PrintCartaPagareStandar(oPagare, Convert.ToBoolean(EW_GLOBAL._Empresa._TipoImpresionPagare));
                    }

                    break;
            }

            return blnResultado;
        }


        public override Report _CrearReport()
        {
            Report oReport = base._CrearReport();
            // The entity note reads its data from the PAGARE table; both letter formats use
            // PREVISIONES.
            oReport._TableName = _TipoImpresion == TipoImpresion.PagareEntidad ? "PAGARE" : "PREVISIONES";
            
            return oReport;
        }

        protected override void _Configurar_obtencion_filtros(ref Dictionary<string, object> toDiccionario)
        {
            // Dictionary.Add throws ArgumentException on duplicate keys, so the dictionary must
            // arrive without these four keys. EsCheque is true only for the entity note.
            toDiccionario.Add("EsCheque", _TipoImpresion == TipoImpresion.PagareEntidad);
            toDiccionario.Add("FechaEmision", _FechaEmision);
            toDiccionario.Add("CodigoBanco", _CodigoBanco);
            toDiccionario.Add("CodigoEntidad", _CodigoEntidad);
        }

        private bool _PrintCartaPagareEntidad(PagarePago toPagarePago, bool tbImprimirNet = true)
        {
            return _PrintNET();
        }

        public void _ShowInfo(bool tlShow = false)
        {
            // The notice appears when the instance flag is set or the caller forces it with
            // tlShow.
            if(_ShowInfoFOX || tlShow)
            {
                string lcMens;

                string lcOp = _Exportar ? "exportación" : "impresión";

                lcMens = string.Format("Se ha detectado que la {1} de pagarés está configurada con un formato de impresión antiguo (FRX), " +
                    "que dejará de estar disponible a partir de la versión 50.7720.0 del 24/03/21." +
                    "{0}{0}" +
                    "Será necesario revisar si los nuevos formatos se adaptan o será necesario algún ajuste adicional." +
                    "{0}{0}", Environment.NewLine, lcOp);
                // When exporting, the general notice is replaced entirely by the
                // export-unavailable message, not appended to.
                if (_Exportar)
                {
                    lcMens = string.Format("La exportación no esta disponible con un formato de impresión antiguo (FRX), " +
                    "estos pagarés se imprimirán.{0}{0}", Environment.NewLine);
                }

                // The closing advice depends on the format. Only the entity letter points to the
                // company configuration screen.
                if (_TipoImpresion == TipoImpresion.CartaPagareEntidad)
                {
                    lcMens += "Puede cambiar al nuevo formato de impresión (REPORT) desde la pantalla de “Configuración de Empresa” > opción “Impresión” > pestaña “Contabilidad”.";
                }
                else
                {
                    lcMens += "Se recomienda cambiar la configuración al nuevo formato de impresión (REPORT) antes de esa fecha.";
                }

                FUNCTIONS._MessageBox(lcMens,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information,
                    MessageBoxDefaultButton.Button1,
                    DialogResult.OK,
                    true);
            }

            // Set whether or not the message was shown, so _PrintedByFoxEngine reports true after
            // any call.
            _bPrintedByFox = true;
        }

        private bool _PrintCartaPagareStandar(PagarePago toPagarePago, bool tbImprimirNet = true)
        {
            return _PrintNET();
        }

        private bool _PrintPagareEntidad(PagarePago toPagarePago, bool tbImprimirNet = true)
        {
            return _PrintNET();
        }

        private bool _PrintCartaPagareEntidadFOX(PagarePago toPagarePago)
        {
            object[] param = {toPagarePago._Empresa, toPagarePago._Banco, toPagarePago._Pagare, _FechaEmision , _CodigoCarta , _Printer , _Numero_Copias };
            NETVFP._Ejecutar_Funcion_VFP("IMPRIMIR_PAGAREPAGO_REPORT_CARTAENTIDAD_NET", param, false);

            return true;
        }


        private bool _PrintCartaPagareStandarFOX(PagarePago toPagarePago)
        {
            object[] param = {toPagarePago._Empresa, toPagarePago._Banco, toPagarePago._Pagare, _FechaEmision , _CodigoBanco , _Printer , _Numero_Copias };
            NETVFP._Ejecutar_Funcion_VFP("IMPRIMIR_PAGAREPAGO_REPORT_CARTASTANDAR_NET", param, false);

            return true;
        }

        private bool _PrintPagareEntidadFOX(PagarePago toPagarePago)
        {
            object[] param = {toPagarePago._Empresa, toPagarePago._Banco, toPagarePago._Pagare, _FechaEmision , _CodigoEntidad , _Printer , _Numero_Copias };
            NETVFP._Ejecutar_Funcion_VFP("IMPRIMIR_PAGAREPAGO_REPORT_PAGAREENTIDAD_NET", param, false);

            return true;
        }

        private DataRow _GetEntidad(string tcCodigoEntidad)
        {
            // Matches the "codigo" column as an exact, case-sensitive string comparison and
            // returns the first matching row, or null when none matches.
            return _Entidades.AsEnumerable()
            .Where(loRowEntidad => Convert.ToString(loRowEntidad["codigo"]) == tcCodigoEntidad)
            .FirstOrDefault();
        }

       

        private DataTable _Entidades
        {
            get {
                // The entity table is fetched once per instance and never refreshed, so entities
                // added later are not seen by this object.
                if(_oDtEntidades == null)
                {
                    _oDtEntidades = CONTABILIDAD._ObtenerDataTableEntidadesBancarias();
                }
                return _oDtEntidades;
            }
        }

        protected override string _GetReportName()
        {
            string lcReport = "";

            switch (_TipoImpresion)
            {
                case TipoImpresion.PagareEntidad:
                    // An entity with TIPO_IMP_PAGARE set supplies its own trimmed "informe" report
                    // name. Otherwise, or if the entity is not found, the base report is used.
                    DataRow oRow = _GetEntidad(_CodigoEntidad);

                    if (oRow != null && Convert.ToBoolean(oRow["TIPO_IMP_PAGARE"]))
                    {
                        lcReport = Convert.ToString(oRow["informe"]).Trim();
                    }
                    else
                    {
                        lcReport = _ReportBase;
                    }
                    break;
                case TipoImpresion.CartaPagareStandar:
                    // The company's note report is used only when the company print flag is true.
                    // The null-conditional Trim keeps a null _Pagare from throwing.
                    lcReport = Convert.ToBoolean(EW_GLOBAL._Empresa._TipoImpresionPagare) ? EW_GLOBAL._Empresa._Pagare?.Trim() : _ReportBase;
                    break;
                case TipoImpresion.CartaPagareEntidad:
                    lcReport = _Carta._Report;
                    break;
            }

            // Any name that is null, empty or only spaces falls back to _ReportBase. For example,
            // a company _Pagare of "  " trims to "" here, so _ReportBase is returned.
            return (string.IsNullOrEmpty(lcReport?.Trim()) ? _ReportBase : lcReport);
        }

        protected override void _ConfigureCustomPath(Report toReport)
        {
            BaseReportPath oPath;

            // Only the entity note uses ReportPagarePath. Both letter formats, including the
            // standard letter through default, use ReportPath.
            switch (_TipoImpresion)
            {
                case TipoImpresion.PagareEntidad:
                    oPath = new ReportPagarePath();
                    break;
                case TipoImpresion.CartaPagareEntidad:
                default:
                    oPath = new ReportPath();
                    break;
            }

            toReport._Path = oPath;
        }

        public bool ValidaFicheroCarta()
        {
            // Checks are made only for an entity letter whose type is Fichero; every other
            // combination returns true. A missing file fails first, then a FOX file, and each
            // failure sets _ErrorMessage.
            if(_TipoImpresion == TipoImpresion.CartaPagareEntidad && _Carta._TipoCarta == Mail500.TipoCarta.Fichero)
            {
                
                if(File.Exists(_Carta._PathFile) == false)
                {
                    _ErrorMessage = _ErrorMessage = "Revise la configuración de la carta, el fichero indicado no existe.";
                    return false;
                }
                else if(_Carta.IsFOXFile() == true)
                {
                    _ErrorMessage = _ErrorMessage = "Revise la configuración de la carta, el fichero indicado no es válido.";
                    return false;
                }
            }

            return true;
        }
    }
}
