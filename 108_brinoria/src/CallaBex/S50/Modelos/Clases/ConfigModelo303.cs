/*
 * Holds the Modelo303 settings as lists of IVA type codes, each list filed under a short key such
 * as DEV_01 or DED_B1 through the base class's GetValoresPorTipo and SetValoresPorTipo. Each list
 * has a read/write property and a matching Add_/Remove_ pair that hands a single code to
 * AddValorPorTipo or RemoveValorPorTipo under the same key, so a property and its pair act on one
 * entry. None of these members checks its argument, so null, empty or repeated codes reach the
 * base class as given.
 */
using brinoria.db;
using brinoria.interficies;
using CallaBex.S50.Modelos.Interficies;
using System.Collections.Generic;

namespace CallaBex.S50.Modelos.Clases
{
    /// <summary>
    /// Clase contenedora los configuración de Modelo303
    /// </summary>
    public class ConfigModelo303 : ConfigModelo
    {
        #region Propiedades

        /// <summary>
        /// List under DEV_01, shared with Add_/Remove_IvaDevengadoPrimerIva; the setter hands the
        /// whole sequence to SetValoresPorTipo.
        /// </summary>
        public IEnumerable<string> _IvaDevengadoPrimerIva { get { return GetValoresPorTipo("DEV_01"); } set { SetValoresPorTipo("DEV_01", value); } }

        /// <summary>
        /// Key DEV_02; the Add_/Remove_IvaDevengadoSegundoIva pair edits this same key one code at
        /// a time.
        /// </summary>
        public IEnumerable<string> _IvaDevengadoSegundoIva { get { return GetValoresPorTipo("DEV_02"); } set { SetValoresPorTipo("DEV_02", value); } }

        /// <summary>
        /// Key DEV_03, the same entry that Add_/Remove_IvaDevengadoTercerIva change.
        /// </summary>
        public IEnumerable<string> _IvaDevengadoTercerIva { get { return GetValoresPorTipo("DEV_03"); } set { SetValoresPorTipo("DEV_03", value); } }

        /// <summary>
        /// Key DEV_04, shared with the Add_/Remove_ pair of the same name.
        /// </summary>
        public IEnumerable<string> _IvaDevengadoAdquisicionesIntracomunitariasBienesServicios { get { return GetValoresPorTipo("DEV_04"); } set { SetValoresPorTipo("DEV_04", value); } }

        /// <summary>
        /// Key SUJ_B1, edited singly by
        /// Add_/Remove_OtrasOperacionesConInversionSujetoPasivoParaBienesInversion.
        /// </summary>
        public IEnumerable<string> _OtrasOperacionesConInversionSujetoPasivoParaBienesInversion { get { return GetValoresPorTipo("SUJ_B1"); } set { SetValoresPorTipo("SUJ_B1", value); } }

        /// <summary>
        /// Key SER_01, shared with its Add_/Remove_ pair.
        /// </summary>
        public IEnumerable<string> _OtrasOperacionesConInversionSujetoPasivoExceptoAdquisicionesIntracomunitarias { get { return GetValoresPorTipo("SER_01"); } set { SetValoresPorTipo("SER_01", value); } }

        /// <summary>
        /// Key DEV_MO; Add_/Remove_ModificacionBasesyCuotas use the same key.
        /// </summary>
        public IEnumerable<string> _ModificacionBasesyCuotas { get { return GetValoresPorTipo("DEV_MO"); } set { SetValoresPorTipo("DEV_MO", value); } }

        /// <summary>
        /// Key DED_01, the first of the DED_ deducible lists.
        /// </summary>
        public IEnumerable<string> _IvaDeducibleOperacionesInterioresBienesyServiciosCorrientes { get { return GetValoresPorTipo("DED_01"); } set { SetValoresPorTipo("DED_01", value); } }

        /// <summary>
        /// Key DED_B1, shared with its Add_/Remove_ pair.
        /// </summary>
        public IEnumerable<string> _IvaDeducibleOperacionesInterioresBienesInversion { get { return GetValoresPorTipo("DED_B1"); } set { SetValoresPorTipo("DED_B1", value); } }

        /// <summary>
        /// Key DED_02, shared with its Add_/Remove_ pair.
        /// </summary>
        public IEnumerable<string> _IvaDeducibleImportacionesBienesCorrientes { get { return GetValoresPorTipo("DED_02"); } set { SetValoresPorTipo("DED_02", value); } }

        /// <summary>
        /// Key DED_B2, shared with its Add_/Remove_ pair.
        /// </summary>
        public IEnumerable<string> _IvaDeducibleImportacionesBienesInversion { get { return GetValoresPorTipo("DED_B2"); } set { SetValoresPorTipo("DED_B2", value); } }

        /// <summary>
        /// Key DED_03, shared with its Add_/Remove_ pair.
        /// </summary>
        public IEnumerable<string> _IvaDeducibleAdquisicionesIntracomunitariasBienesCorrientes { get { return GetValoresPorTipo("DED_03"); } set { SetValoresPorTipo("DED_03", value); } }

        /// <summary>
        /// Key DED_S3, shared with its Add_/Remove_ pair.
        /// </summary>
        public IEnumerable<string> _IvaDeducibleAdquisicionesIntracomunitariasServicios { get { return GetValoresPorTipo("DED_S3"); } set { SetValoresPorTipo("DED_S3", value); } }

        /// <summary>
        /// Key DED_B3, shared with its Add_/Remove_ pair.
        /// </summary>
        public IEnumerable<string> _IvaDeducibleAdquisicionesIntracomunitariasBienesInversion { get { return GetValoresPorTipo("DED_B3"); } set { SetValoresPorTipo("DED_B3", value); } }

        /// <summary>
        /// Key DED_AD, shared with its Add_/Remove_ pair.
        /// </summary>
        public IEnumerable<string> _IvaDeducibleCuotasSatisfechasImportacionesLiquidadoAduanaPdteIngreso { get { return GetValoresPorTipo("DED_AD"); } set { SetValoresPorTipo("DED_AD", value); } }

        /// <summary>
        /// Key DED_AI, shared with its Add_/Remove_ pair.
        /// </summary>
        public IEnumerable<string> _IvaDeducibleCuotasSatisfechasImportacionesBienesInversionLiquidadoAduanaPdteIngreso { get { return GetValoresPorTipo("DED_AI"); } set { SetValoresPorTipo("DED_AI", value); } }

        /// <summary>
        /// Key DED_RE; the pair keeps the accented name Add_/Remove_RectificaciónDeDeducciones.
        /// </summary>
        public IEnumerable<string> _RectificaciónDeDeducciones { get { return GetValoresPorTipo("DED_RE"); } set { SetValoresPorTipo("DED_RE", value); } }

        /// <summary>
        /// Key DEV_EI, shared with its Add_/Remove_ pair.
        /// </summary>
        public IEnumerable<string> _EntregasIntracomunitariasDeBienesyServicios { get { return GetValoresPorTipo("DEV_EI"); } set { SetValoresPorTipo("DEV_EI", value); } }

        /// <summary>
        /// Key DEV_OP, shared with Add_/Remove_OperacionesAsimiladas.
        /// </summary>
        public IEnumerable<string> _OperacionesAsimiladas { get { return GetValoresPorTipo("DEV_OP"); } set { SetValoresPorTipo("DEV_OP", value); } }

        /// <summary>
        /// Key NSECDD, which breaks the DEV_/DED_ prefix pattern; edited by its Add_/Remove_ pair.
        /// </summary>
        public IEnumerable<string> _OtrasOperacionesExentasConDerechoDeduccion { get { return GetValoresPorTipo("NSECDD"); } set { SetValoresPorTipo("NSECDD", value); } }

        /// <summary>
        /// Key DEV_ON, shared with Add_/Remove_OperacionesNoSujetas.
        /// </summary>
        public IEnumerable<string> _OperacionesNoSujetas { get { return GetValoresPorTipo("DEV_ON"); } set { SetValoresPorTipo("DEV_ON", value); } }

        /// <summary>
        /// Key DEV_IN, shared with its Add_/Remove_ pair.
        /// </summary>
        public IEnumerable<string> _OperacionesInternetDesdeEspañaaCCE { get { return GetValoresPorTipo("DEV_IN"); } set { SetValoresPorTipo("DEV_IN", value); } }

        /// <summary>
        /// Key DEV_IS, shared with its Add_/Remove_ pair.
        /// </summary>
        public IEnumerable<string> _OperacionesConInversionSujetoPasivo { get { return GetValoresPorTipo("DEV_IS"); } set { SetValoresPorTipo("DEV_IS", value); } }

        /// <summary>
        /// Key NODEDU, shared with Add_/Remove_TiposDeIvaNoDeducible.
        /// </summary>
        public IEnumerable<string> _TiposDeIvaNoDeducible { get { return GetValoresPorTipo("NODEDU"); } set { SetValoresPorTipo("NODEDU", value); } }

        /// <summary>
        /// Key EXCLUI; its pair is named in the singular, Add_/Remove_TipoDeIvaExcluido.
        /// </summary>
        public IEnumerable<string> _TiposDeIvaExcluidos { get { return GetValoresPorTipo("EXCLUI"); } set { SetValoresPorTipo("EXCLUI", value); } }

        /// <summary>
        /// Key BIINTR, the last list, shared with its Add_/Remove_ pair.
        /// </summary>
        public IEnumerable<string> _EntregasBienesInversionParaElTransmitente { get { return GetValoresPorTipo("BIINTR"); } set { SetValoresPorTipo("BIINTR", value); } }
        #endregion

        #region Constructor
        /// <summary>
        /// Passes only the model to ConfigModelo, with no family or second value, unlike the
        /// ConfigModelo111 and ConfigModelo115 constructors.
        /// </summary>
        public ConfigModelo303()
            : base(ModeloFiscal.Modelo303)
        {
            
        }

        /// <summary>
        /// Lets a subclass keep all these keys under a different ModeloFiscal.
        /// </summary>
        protected ConfigModelo303(ModeloFiscal modelo)
            : base(modelo)
        {
        }

        #endregion

        #region Add
        /// <summary>
        /// Adds one code to DEV_01 without reassigning the whole _IvaDevengadoPrimerIva sequence.
        /// </summary>
        public void Add_IvaDevengadoPrimerIva(string codigoTipoIva)
        {
            AddValorPorTipo("DEV_01", codigoTipoIva);
        }

        /// <summary>
        /// Undoes the Add above through RemoveValorPorTipo on the same key.
        /// </summary>
        public void Remove_IvaDevengadoPrimerIva(string codigoTipoIva)
        {
            RemoveValorPorTipo("DEV_01", codigoTipoIva);
        }

        /// <summary>
        /// Single-code edit of DEV_02, the list behind _IvaDevengadoSegundoIva.
        /// </summary>
        public void Add_IvaDevengadoSegundoIva(string codigoTipoIva)
        {
            AddValorPorTipo("DEV_02", codigoTipoIva);
        }

        public void Remove_IvaDevengadoSegundoIva(string codigoTipoIva)
        {
            RemoveValorPorTipo("DEV_02", codigoTipoIva);
        }
        /// <summary>
        /// Single-code edit of DEV_03.
        /// </summary>
        public void Add_IvaDevengadoTercerIva(string codigoTipoIva)
        {
            AddValorPorTipo("DEV_03", codigoTipoIva);
        }

        public void Remove_IvaDevengadoTercerIva(string codigoTipoIva)
        {
            RemoveValorPorTipo("DEV_03", codigoTipoIva);
        }

        /// <summary>
        /// Single-code edit of DEV_04.
        /// </summary>
        public void Add_IvaDevengadoAdquisicionesIntracomunitariasBienesServicios(string codigoTipoIva)
        {
            AddValorPorTipo("DEV_04", codigoTipoIva);
        }

        public void Remove_IvaDevengadoAdquisicionesIntracomunitariasBienesServicios(string codigoTipoIva)
        {
            RemoveValorPorTipo("DEV_04", codigoTipoIva);
        }

        /// <summary>
        /// Single-code edit of SUJ_B1.
        /// </summary>
        public void Add_OtrasOperacionesConInversionSujetoPasivoParaBienesInversion(string codigoTipoIva)
        {
            AddValorPorTipo("SUJ_B1", codigoTipoIva);
        }

        public void Remove_OtrasOperacionesConInversionSujetoPasivoParaBienesInversion(string codigoTipoIva)
        {
            RemoveValorPorTipo("SUJ_B1", codigoTipoIva);
        }

        /// <summary>
        /// Single-code edit of SER_01.
        /// </summary>
        public void Add_OtrasOperacionesConInversionSujetoPasivoExceptoAdquisicionesIntracomunitarias(string codigoTipoIva)
        {
            AddValorPorTipo("SER_01", codigoTipoIva);
        }

        public void Remove_OtrasOperacionesConInversionSujetoPasivoExceptoAdquisicionesIntracomunitarias(string codigoTipoIva)
        {
            RemoveValorPorTipo("SER_01", codigoTipoIva);
        }

        /// <summary>
        /// Single-code edit of DEV_MO.
        /// </summary>
        public void Add_ModificacionBasesyCuotas(string codigoTipoIva)
        {
            AddValorPorTipo("DEV_MO", codigoTipoIva);
        }

        public void Remove_ModificacionBasesyCuotas(string codigoTipoIva)
        {
            RemoveValorPorTipo("DEV_MO", codigoTipoIva);
        }

        /// <summary>
        /// Single-code edit of DED_01.
        /// </summary>
        public void Add_IvaDeducibleOperacionesInterioresBienesyServiciosCorrientes(string codigoTipoIva)
        {
            AddValorPorTipo("DED_01", codigoTipoIva);
        }

        public void Remove_IvaDeducibleOperacionesInterioresBienesyServiciosCorrientes(string codigoTipoIva)
        {
            RemoveValorPorTipo("DED_01", codigoTipoIva);
        }

        /// <summary>
        /// Single-code edit of DED_B1.
        /// </summary>
        public void Add_IvaDeducibleOperacionesInterioresBienesInversion(string codigoTipoIva)
        {
            AddValorPorTipo("DED_B1", codigoTipoIva);
        }

        public void Remove_IvaDeducibleOperacionesInterioresBienesInversion(string codigoTipoIva)
        {
            RemoveValorPorTipo("DED_B1", codigoTipoIva);
        }

        /// <summary>
        /// Single-code edit of DED_02.
        /// </summary>
        public void Add_IvaDeducibleImportacionesBienesCorrientes(string codigoTipoIva)
        {
            AddValorPorTipo("DED_02", codigoTipoIva);
        }

        public void Remove_IvaDeducibleImportacionesBienesCorrientes(string codigoTipoIva)
        {
            RemoveValorPorTipo("DED_02", codigoTipoIva);
        }

        /// <summary>
        /// Single-code edit of DED_B2.
        /// </summary>
        public void Add_IvaDeducibleImportacionesBienesInversion(string codigoTipoIva)
        {
            AddValorPorTipo("DED_B2", codigoTipoIva);
        }

        public void Remove_IvaDeducibleImportacionesBienesInversion(string codigoTipoIva)
        {
            RemoveValorPorTipo("DED_B2", codigoTipoIva);
        }

        /// <summary>
        /// Single-code edit of DED_03.
        /// </summary>
        public void Add_IvaDeducibleAdquisicionesIntracomunitariasBienesCorrientes(string codigoTipoIva)
        {
            AddValorPorTipo("DED_03", codigoTipoIva);
        }

        public void Remove_IvaDeducibleAdquisicionesIntracomunitariasBienesCorrientes(string codigoTipoIva)
        {
            RemoveValorPorTipo("DED_03", codigoTipoIva);
        }

        /// <summary>
        /// Single-code edit of DED_S3.
        /// </summary>
        public void Add_IvaDeducibleAdquisicionesIntracomunitariasServicios(string codigoTipoIva)
        {
            AddValorPorTipo("DED_S3", codigoTipoIva);
        }

        public void Remove_IvaDeducibleAdquisicionesIntracomunitariasServicios(string codigoTipoIva)
        {
            RemoveValorPorTipo("DED_S3", codigoTipoIva);
        }

        /// <summary>
        /// Single-code edit of DED_B3.
        /// </summary>
        public void Add_IvaDeducibleAdquisicionesIntracomunitariasBienesInversion(string codigoTipoIva)
        {
            AddValorPorTipo("DED_B3", codigoTipoIva);
        }

        public void Remove_IvaDeducibleAdquisicionesIntracomunitariasBienesInversion(string codigoTipoIva)
        {
            RemoveValorPorTipo("DED_B3", codigoTipoIva);
        }

        /// <summary>
        /// Single-code edit of DED_AD.
        /// </summary>
        public void Add_IvaDeducibleCuotasSatisfechasImportacionesLiquidadoAduanaPdteIngreso(string codigoTipoIva)
        {
            AddValorPorTipo("DED_AD", codigoTipoIva);
        }

        public void Remove_IvaDeducibleCuotasSatisfechasImportacionesLiquidadoAduanaPdteIngreso(string codigoTipoIva)
        {
            RemoveValorPorTipo("DED_AD", codigoTipoIva);
        }

        /// <summary>
        /// Single-code edit of DED_AI.
        /// </summary>
        public void Add_IvaDeducibleCuotasSatisfechasImportacionesBienesInversionLiquidadoAduanaPdteIngreso(string codigoTipoIva)
        {
            AddValorPorTipo("DED_AI", codigoTipoIva);
        }

        public void Remove_IvaDeducibleCuotasSatisfechasImportacionesBienesInversionLiquidadoAduanaPdteIngreso(string codigoTipoIva)
        {
            RemoveValorPorTipo("DED_AI", codigoTipoIva);
        }


        /// <summary>
        /// Single-code edit of DED_RE.
        /// </summary>
        public void Add_RectificaciónDeDeducciones(string codigoTipoIva)
        {
            AddValorPorTipo("DED_RE", codigoTipoIva);
        }

        public void Remove_RectificaciónDeDeducciones(string codigoTipoIva)
        {
            RemoveValorPorTipo("DED_RE", codigoTipoIva);
        }

        /// <summary>
        /// Single-code edit of DEV_EI.
        /// </summary>
        public void Add_EntregasIntracomunitariasDeBienesyServicios(string codigoTipoIva)
        {
            AddValorPorTipo("DEV_EI", codigoTipoIva);
        }

        public void Remove_EntregasIntracomunitariasDeBienesyServicios(string codigoTipoIva)
        {
            RemoveValorPorTipo("DEV_EI", codigoTipoIva);
        }

        /// <summary>
        /// Single-code edit of DEV_OP.
        /// </summary>
        public void Add_OperacionesAsimiladas(string codigoTipoIva)
        {
            AddValorPorTipo("DEV_OP", codigoTipoIva);
        }

        public void Remove_OperacionesAsimiladas(string codigoTipoIva)
        {
            RemoveValorPorTipo("DEV_OP", codigoTipoIva);
        }

        /// <summary>
        /// Single-code edit of NSECDD.
        /// </summary>
        public void Add_OtrasOperacionesExentasConDerechoDeduccion(string codigoTipoIva)
        {
            AddValorPorTipo("NSECDD", codigoTipoIva);
        }

        public void Remove_OtrasOperacionesExentasConDerechoDeduccion(string codigoTipoIva)
        {
            RemoveValorPorTipo("NSECDD", codigoTipoIva);
        }

        /// <summary>
        /// Single-code edit of DEV_ON.
        /// </summary>
        public void Add_OperacionesNoSujetas(string codigoTipoIva)
        {
            AddValorPorTipo("DEV_ON", codigoTipoIva);
        }

        public void Remove_OperacionesNoSujetas(string codigoTipoIva)
        {
            RemoveValorPorTipo("DEV_ON", codigoTipoIva);
        }

        /// <summary>
        /// Single-code edit of DEV_IN.
        /// </summary>
        public void Add_OperacionesInternetDesdeEspañaaCCE(string codigoTipoIva)
        {
            AddValorPorTipo("DEV_IN", codigoTipoIva);
        }

        public void Remove_OperacionesInternetDesdeEspañaaCCE(string codigoTipoIva)
        {
            RemoveValorPorTipo("DEV_IN", codigoTipoIva);
        }

        /// <summary>
        /// Single-code edit of DEV_IS.
        /// </summary>
        public void Add_OperacionesConInversionSujetoPasivo(string codigoTipoIva)
        {
            AddValorPorTipo("DEV_IS", codigoTipoIva);
        }

        public void Remove_OperacionesConInversionSujetoPasivo(string codigoTipoIva)
        {
            RemoveValorPorTipo("DEV_IS", codigoTipoIva);
        }

        /// <summary>
        /// Single-code edit of NODEDU, the list read by _TiposDeIvaNoDeducible.
        /// </summary>
        public void Add_TiposDeIvaNoDeducible(string codigoTipoIva)
        {
            AddValorPorTipo("NODEDU", codigoTipoIva);
        }

        public void Remove_TiposDeIvaNoDeducible(string codigoTipoIva)
        {
            RemoveValorPorTipo("NODEDU", codigoTipoIva);
        }

        /// <summary>
        /// Singular name, but it edits EXCLUI, the same list _TiposDeIvaExcluidos returns.
        /// </summary>
        public void Add_TipoDeIvaExcluido(string codigoTipoIva)
        {
            AddValorPorTipo("EXCLUI", codigoTipoIva);
        }

        public void Remove_TipoDeIvaExcluido(string codigoTipoIva)
        {
            RemoveValorPorTipo("EXCLUI", codigoTipoIva);
        }

        /// <summary>
        /// Single-code edit of BIINTR.
        /// </summary>
        public void Add_EntregasBienesInversionParaElTransmitente(string codigoTipoIva)
        {
            AddValorPorTipo("BIINTR", codigoTipoIva);
        }

        /// <summary>
        /// Last Remove_; like every other, it passes the code to RemoveValorPorTipo unchecked.
        /// </summary>
        public void Remove_EntregasBienesInversionParaElTransmitente(string codigoTipoIva)
        {
            RemoveValorPorTipo("BIINTR", codigoTipoIva);
        } 
        #endregion

    }
}
