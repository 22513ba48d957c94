using CallaBex.S50.Addons;
using brinoria.db;
using System.Collections.Generic;
using System;
using System.Linq;
using brinoria.interficies;
using CallaBex.S50.ValidationsAttribute;


namespace brinoria.lote.Clases
{
    public partial class LoteDocVenta : brinoria.lote.Clases.Lote, IVentasExtendidas, ILinVenDetOperable, IAddons
    {
        public LoteDocVenta() : base() 
        {
            _lDocEntrada = false;
            _Addons_Cargar();
        }
        
        public LoteDocVenta(string tcLote, IDocumentLinea toDocumentoLin = null) : base(tcLote, toDocumentoLin)
        {
            // Set before loading extensions so they see this lot as belonging to an outgoing
            // document.
            _lDocEntrada = false;      
            _Addons_Cargar();

        }

        #region IAddons
        public void _Addons_Cargar()
        {
            base._Addons_Cargar();
            // The base extensions load first; the sales-lot extensions are added on top of them.
            AddonsController.Instance.Commands.CargarExtensionesLoteDocVenta(this);

        }
        #endregion

        protected override bool SePermiteActualizarDocumentoOrigen()
        {
            // Métodos de Extensiones activadas que asumen el comportamiento del método original
            if (AddonsAsumenDecidirActualizarDocumentoOrigen(out bool permitir))
                return permitir;

            return base.SePermiteActualizarDocumentoOrigen();
        }

        #region Addon IExtensionesAddonsLoteDocVenta - Métodos asumidos por los AddOns
        
        /// <summary>
        /// Returns true only when an extension has taken the decision, with the answer in permitir;
        /// false means the base rule applies and permitir must be ignored.
        /// </summary>
        private bool AddonsAsumenDecidirActualizarDocumentoOrigen(out bool permitir)
        {
            // -----------------------------------------------------------------------------------
            // Devuelve false cuando no hay extensiones que asuman el decidirActualizarDocumentoOrigen()
            permitir = false;

            // Análisis de la existencia de varias extensiones que asumen
            if ((_Addons != null) && (_Addons.Any()))
            {
                IExtensionesAddonsLoteDocVenta _addonLote;
                foreach (KeyValuePair<string , object> _kv in _Addons)
                {
                    try
                    {
                        _addonLote = _kv.Value as IExtensionesAddonsLoteDocVenta ;
                        if (_addonLote != null)
                        {
                            // Nótese que devuelve true en la primera inyección que asume este método
                            // Pues no puede haber más de una extensión que asuma 
                            if (_addonLote.AsumirPermitirActualizarDocumentoOrigen(_oDocLin, out permitir))
                                return true;
                        }
                    }
                    catch (Exception ex)
                    {
                        DB.Registrar_Error(ex);
                    } 
                }
            }
            return false;
            // ------------------------------------------------------------------------------------
        }
  

        #endregion
        
        protected override void _ComprobarBloqueos() {
            // Métodos de Extensiones activadas que asumen el comportamiento del método original
            if (AddonsAsumenComprobacionBloqueo(out bool readonlyAddons))
                _ReadOnly = readonlyAddons;

            else
                _ReadOnly = _ReadOnly || _oDocLin.DocVenta._Solo_Lectura;
        }

        #region Addon IExtensionesAddonsLoteDocVenta - Métodos asumidos por los AddOns

        /// <summary>
        /// Same contract as the document-update check: true only when an extension fixed the
        /// read-only state in readonlyAddons.
        /// </summary>
        private bool AddonsAsumenComprobacionBloqueo(out bool readonlyAddons)
        {
            // -----------------------------------------------------------------------------------
            // Devuelve false cuando no hay extensiones que asuman el ComprobarBloqueos()
            readonlyAddons = false;

            // Análisis de la existencia de varias extensiones que asumen
            if ((_Addons != null) && (_Addons.Any()))
            {
                IExtensionesAddonsLoteDocVenta _addonLote;
                foreach (KeyValuePair<string , object> _kv in _Addons)
                {
                    try
                    {
                        _addonLote = _kv.Value as IExtensionesAddonsLoteDocVenta ;
                        if (_addonLote != null)
                        {
                            // Nótese que devuelve true en la primera inyección que asume este método
                            // Pues no puede haber más de una extensión que asuma 
                            if (_addonLote.AsumirComprobarBloqueosReadOnly(_oDocLin, out readonlyAddons))
                                return true;
                        }
                    }
                    catch (Exception ex)
                    {
                        DB.Registrar_Error(ex);
                    } 
                }
            }
            return false;
            // ------------------------------------------------------------------------------------
        }


        #endregion


        protected override void _Nueva_Asignacion_Buscar_Stock()
        {
            // CAMBIO SOLO PARA INVENTARIOS
            // Esto solo se ejecuta en inventarios, hemos cambiado la forma en que busca el stock el filtro... ESTO NO TIENE EFECTOS EN EL RESTO DE SISTEMA
            // Toda esta lógica larga la he intentado añadir de manera muy larga para ser muy seguro que en el resto del ERP funciona parecido a antes

            if ((_oRestricciones is IDictionary<string, string>) && ((IDictionary<string, string>)_oRestricciones).Count == 5)
            {
                string sString = string.Empty;
                
                // The computed columns start at zero or blank so the result has the same shape as
                // the assignment table the rest of the class fills in.
                sString = "SELECT *,   0.00000000000 AS UNIASIG, 0.00000000000 AS UNI2, 0.00000000000 AS PESASIG, 0.00000000000 AS PES2, space(20) as ASI,  cast(0 as bit) as SEL, cast(0 as bit) as AJENO, cast(0 as bit) as REGULA, space(80) as ORIGEN, 0.00000000000 AS COSTE  FROM "
                        + DB.SQLDatabase("LOTES", "LTALBVE") + "  WHERE 1=1 ";
               
                if (((IDictionary<string, string>)_oRestricciones).ContainsKey("Empresa"))
                    sString += " AND EMPRESA = " + DB.SQLString(((IDictionary<string, string>)_oRestricciones)["Empresa"]);

                if (((IDictionary<string, string>)_oRestricciones).ContainsKey("Numero"))
                { sString += " AND NUMERO = " + DB.SQLString(((IDictionary<string, string>)_oRestricciones)["Numero"]); }

                if (((IDictionary<string, string>)_oRestricciones).ContainsKey("Letra"))
                { sString += " AND LETRA = " + DB.SQLString(((IDictionary<string, string>)_oRestricciones)["Letra"]); }

                if (((IDictionary<string, string>)_oRestricciones).ContainsKey("Linia"))
                { sString += " AND LINIA = " + DB.SQLString(((IDictionary<string, string>)_oRestricciones)["Linia"]); }

                // With no Periodo entry the query falls back to the current period, so every query
                // on this path is restricted by period.
                if (((IDictionary<string, string>)_oRestricciones).ContainsKey("Periodo"))
                { sString += " AND PERIODO = " + DB.SQLString(((IDictionary<string, string>)_oRestricciones)["Periodo"]); }
                else
                { sString += " AND PERIODO = " + DB.SQLString(_cPeriodo); }

                DB.SQLExec(sString, ref _oDataTable);
            }
            else
                // ESTO ES ORIGINAL
                base._Nueva_Asignacion_Buscar_Stock();
        }
    }
}
