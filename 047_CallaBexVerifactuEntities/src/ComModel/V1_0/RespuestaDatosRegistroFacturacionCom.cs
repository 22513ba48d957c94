/*
 * A COM-visible detail of an invoice record returned by a query, covering issuer name, invoice
 * type, amounts, chaining, system and fingerprint data. Four collections (rectified invoices,
 * substituted invoices, breakdown lines and recipients) each keep two stores: an array set through
 * the property and a list filled by the matching Add method. Each getter returns the array when it
 * is set, otherwise a copy of the list, otherwise null. Most optional enums have a Specified flag
 * beside them, and Dispose drops the collections and several nested references.
 */
namespace CallaBex.Verifactu.Entities.ComModel.V1_0
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Serialization;
    using CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0;
    using System.Runtime.InteropServices;
    [ComVisible(true)]
    [Guid("3B844E86-D0E7-43D1-B6ED-10ED04C632B1")]    
    [ProgId("CallaBex_Verifactu_V1_0.RespuestaDatosRegistroFacturacionCom")]
    [ComSourceInterfaces(typeof(IRespuestaDatosRegistroFacturacionCom))]
    [ClassInterface(ClassInterfaceType.None)]
    public class RespuestaDatosRegistroFacturacionCom : IRespuestaDatosRegistroFacturacionCom
    {
        public IIDFacturaARCom[] FacturasRectificadas
        {
            get
            {
                // All four collections follow this rule. A non-null assigned array hides the list,
                // so if the setter is used after AddFacturasRectificada, the added entries are no
                // longer returned.
                if (_facturasRectificadasField != null)
                {
                    return _facturasRectificadasField;
                }

                // The list is copied to a new array on every read, so changing the returned array
                // affects neither the list nor later reads.
                if(_facturasRectificadasList !=null && _facturasRectificadasList.Count>0)
                {                    
                    return _facturasRectificadasList.ToArray();
                }

                // Both stores are unset or empty here, so callers receive null rather than an
                // empty array.
                return _facturasRectificadasField;
            }
            set
            {
                _facturasRectificadasField = value;
            }
        }

        /// <summary>
        /// Only AddFacturasRectificada fills this list and only Dispose empties it. Readers see it
        /// only as the copy made by the getter above.
        /// </summary>
        private List<IIDFacturaARCom> _facturasRectificadasList;
        private IIDFacturaARCom[] _facturasRectificadasField;

        /// <summary>
        /// Uses the same array-then-list rule and item type as FacturasRectificadas, but keeps its
        /// own separate stores, so entries never cross between the two.
        /// </summary>
        public IIDFacturaARCom[] FacturasSustituidas
        {
            get
            {
                if (_facturasSustituidasField != null)
                {
                    return _facturasSustituidasField;
                }

                if (_facturasSustituidasList != null && _facturasSustituidasList.Count > 0)
                {
                    return _facturasSustituidasList.ToArray();
                }

                return _facturasSustituidasField;
            }
            set
            {
                _facturasSustituidasField = value;
            }
        }


        private List<IIDFacturaARCom> _facturasSustituidasList;
        private IIDFacturaARCom[] _facturasSustituidasField;

        /// <summary>
        /// Breakdown lines are resolved in the same order: the assigned array, then a copy of the
        /// list built by AddDesglose, then null.
        /// </summary>
        public IDetalleCom[] Desglose
        {
            get
            {
                if (_desgloseField != null)
                {
                    return _desgloseField;
                }

                if (_desgloseList != null && _desgloseList.Count > 0)
                {
                    return _desgloseList.ToArray();
                }

                return _desgloseField;
            }
            set
            {
                _desgloseField = value;
            }
        }

        private List<IDetalleCom> _desgloseList;
        private IDetalleCom[] _desgloseField;

        /// <summary>
        /// Recipients follow the same rule, and AddDestinatario is the only writer of their list.
        /// </summary>
        public IPersonaFisicaJuridicaCom[] Destinatarios
        {
            get
            {
                if (_destinatariosField != null)
                {
                    return _destinatariosField;
                }

                if (_destinatariosList != null && _destinatariosList.Count > 0)
                {
                    return _destinatariosList.ToArray();
                }

                return _destinatariosField;
            }
            set
            {
                _destinatariosField = value;
            }
        }

        private List<IPersonaFisicaJuridicaCom> _destinatariosList;
        private IPersonaFisicaJuridicaCom[] _destinatariosField;
        public string NombreRazonEmisor { get; set; }
            
        public string RefExterna { get; set; }
            
        public SubsanacionEnum Subsanacion { get; set; }
        /// <summary>
        /// Each Specified flag in this class is an independent auto-property. Assigning the enum
        /// does not mark it as present, so a caller that wants a value reported must set both.
        /// </summary>
        public bool SubsanacionSpecified { get; set; }
            
        public RechazoPrevioEnum RechazoPrevio { get; set; }
        public bool RechazoPrevioSpecified { get; set; }
            
        public SinRegistroPrevioEnum SinRegistroPrevio { get; set; }
        public bool SinRegistroPrevioSpecified { get; set; }
        
        public GeneradoPorEnum GeneradoPor { get; set; }
        public bool GeneradoPorSpecified { get; set; }
            
        public IPersonaFisicaJuridicaCom Generador { get; set; }
            
        public ClaveTipoFacturaEnum TipoFactura { get; set; }
        public bool TipoFacturaSpecified { get; set; }
            
        public ClaveTipoRectificativaEnum TipoRectificativa { get; set; }
        public bool TipoRectificativaSpecified { get; set; }

        
        public IDesgloseRectificacionCom ImporteRectificacion { get; set; }
            
        public string FechaOperacion { get; set; }
            
        public string DescripcionOperacion { get; set; }
            
        public SimplificadaCualificadaEnum FacturaSimplificadaArt7273 { get; set; }
        public bool FacturaSimplificadaArt7273Specified { get; set; }
            
        public CompletaSinDestinatarioEnum FacturaSinIdentifDestinatarioArt61d { get; set; }
        public bool FacturaSinIdentifDestinatarioArt61dSpecified { get; set; }
            
        public MacrodatoEnum Macrodato { get; set; }
        public bool MacrodatoSpecified { get; set; }
            
        public TercerosODestinatarioEnum EmitidaPorTerceroODestinatario { get; set; }
        public bool EmitidaPorTerceroODestinatarioSpecified { get; set; }
            
        public IPersonaFisicaJuridicaCom Tercero { get; set; }
        
        public CuponEnum Cupon { get; set; }
        public bool CuponSpecified { get; set; }

        /// <summary>
        /// Totals are kept as strings, so no rounding, parsing or number format is applied here.
        /// </summary>
        public string CuotaTotal { get; set; }
            
        public string ImporteTotal { get; set; }
            
        public IRespuestaDatosRegistroFacturacionTypeEncadenamientoCom Encadenamiento { get; set; }
            
        public ISistemaInformaticoCom SistemaInformatico { get; set; }
        
        /// <summary>
        /// Unlike FechaOperacion and the other dates kept as text, this one is a DateTime with its
        /// own flag. When never set, it holds DateTime.MinValue.
        /// </summary>
        public System.DateTime FechaHoraHusoGenRegistro { get; set; }
        public bool FechaHoraHusoGenRegistroSpecified { get; set; }
            
        public string NumRegistroAcuerdoFacturacion { get; set; }
            
        public string IdAcuerdoSistemaInformatico { get; set; }
            
        public TipoHuellaEnum TipoHuella { get; set; }
        public bool TipoHuellaSpecified { get; set; }
            
        public string Huella { get; set; }
            
        public string NifRepresentante { get; set; }

		/// <summary>
		/// Stored as free text like FechaOperacion, with no format check.
		/// </summary>
		public string FechaFinVeriFactu { get; set; }
            
        public IncidenciaEnum Incidencia { get; set; }
        public bool IncidenciaSpecified { get; set; }


        /// <summary>
        /// Creates the recipients list on the first call, then appends the value unchanged,
        /// accepting null and duplicates. The entry is visible through Destinatarios only while no
        /// recipients array has been assigned. Failures are rethrown as a new Exception whose text
        /// is prefixed to the inner message.
        /// </summary>
        public void AddDestinatario(IPersonaFisicaJuridicaCom destinatario)
        {
            try
            {
                if (_destinatariosList == null)
                {
                    _destinatariosList = new List<IPersonaFisicaJuridicaCom>();
                }
                _destinatariosList?.Add(destinatario);
            }
            catch (Exception ex)
            {
                throw new Exception("Error al añadir un destinatario a la lista. " + ex.Message);
            }
        }
        /// <summary>
        /// Uses the same lazy creation and append for breakdown lines. For example, after three
        /// AddDesglose calls with no array assigned, Desglose returns a new three-element array.
        /// </summary>
        public void AddDesglose(IDetalleCom desgloseCom)
        {
            try
            {
                if (_desgloseList == null)
                {
                    _desgloseList = new List<IDetalleCom>();
                }
                _desgloseList?.Add(desgloseCom);
            }
            catch (Exception ex)
            {
                throw new Exception("Error al añadir un desglose a la lista. " + ex.Message);
            }
        }
        /// <summary>
        /// Appends to the rectified-invoice list, creating it first if needed. The entry shows up
        /// in FacturasRectificadas only while that property's array is null.
        /// </summary>
        public void AddFacturasRectificada(IIDFacturaARCom facturaRectificada)
        {
            try
            {
                if (_facturasRectificadasList == null)
                {
                    _facturasRectificadasList = new List<IIDFacturaARCom>();
                }
                _facturasRectificadasList?.Add(facturaRectificada);
            }
            catch (Exception ex)
            {
                throw new Exception("Error al añadir un facturasRectificadas a la lista. " + ex.Message);
            }
        }
        /// <summary>
        /// Appends to the substituted-invoice list, creating it first if needed. The entry shows up
        /// in FacturasSustituidas only while that property's array is null.
        /// </summary>
        public void AddFacturasSustituidas(IIDFacturaARCom facturaSustituida)
        {
            try
            {
                if (_facturasSustituidasList == null)
                {
                    _facturasSustituidasList = new List<IIDFacturaARCom>();
                }
                _facturasSustituidasList?.Add(facturaSustituida);
            }
            catch (Exception ex)
            {
                throw new Exception("Error al añadir un facturasSustituidas a la lista. " + ex.Message);
            }
        }

        /// <summary>
        /// Clears and releases all four lists, nulls the four assigned arrays, and nulls the
        /// Generador, ImporteRectificacion, Tercero, Encadenamiento and SistemaInformatico
        /// references. Strings, enums, flags and FechaHoraHusoGenRegistro keep their values.
        /// Afterwards the four collection getters return null, and the next Add call starts a new
        /// list. Any exception raised inside is caught and discarded, so the call never throws.
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (_facturasSustituidasList != null)
                {
                    _facturasSustituidasList.Clear();
                    _facturasSustituidasList = null;
                }

                if (_facturasSustituidasField != null)
                {                    
                    _facturasSustituidasField = null;
                }
                if (_facturasRectificadasList != null)
                {
                    _facturasRectificadasList.Clear();
                    _facturasRectificadasList = null;
                }
                if (_facturasRectificadasField!=null)
                {                    
                    _facturasRectificadasField = null;
                }
                if (_desgloseList != null)
                {
                    _desgloseList.Clear();
                    _desgloseList = null;
                }
                if (_desgloseField != null)
                {                    
                    _desgloseField = null;
                }
                if (_destinatariosList != null)
                {
                    _destinatariosList.Clear();
                    _destinatariosList = null;
                }
                if (_destinatariosField != null)
                {                    
                    _destinatariosField = null;
                }
                // Only these object-valued properties are reset. The nested objects they referred
                // to are released from this instance but not changed themselves.
                if (Generador != null)
                {
                    Generador = null;
                }
                if (ImporteRectificacion !=null)
                {
                    ImporteRectificacion = null;
                }
                if (Tercero != null)
                {
                    Tercero = null;
                }
                if (Encadenamiento != null)
                {                    
                    Encadenamiento = null;
                }
                if (SistemaInformatico != null)
                {                    
                    SistemaInformatico = null;
                }
            }
            catch (Exception)
            {
                
            }
        }
    }
}
