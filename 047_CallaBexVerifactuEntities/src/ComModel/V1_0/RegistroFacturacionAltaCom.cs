/*
 * Holds one invoice registration record for COM clients, with identifiers, enum codes, amounts
 * kept as strings, linked objects and fingerprint fields. Each of the four collections (rectified
 * invoices, substituted invoices, recipients and breakdown lines) can be filled in one of two
 * ways. The caller can assign a whole array through the property, or call the matching Add method
 * once per item to fill a private list. Each collection getter returns an assigned array if there
 * is one, and otherwise builds an array from the list. Dispose empties the lists and drops the
 * arrays and linked object references.
 */
using CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace CallaBex.Verifactu.Entities.ComModel.V1_0
{
    /// <summary>
    /// The fixed Guid and ProgId are what COM clients create this class by. With
    /// ClassInterfaceType.None, clients reach members only through IRegistroFacturacionAltaCom.
    /// </summary>
    [ComVisible(true)]
    [Guid("0D1D69EF-FC3C-42E1-BD83-B50B69AFD5AC")]
    [ProgId("CallaBex_Verifactu_V1_0.RegistroFacturacionAltaCom")]
    [ComSourceInterfaces(typeof(IRegistroFacturacionAltaCom))]
    [ClassInterface(ClassInterfaceType.None)]
    public class RegistroFacturacionAltaCom : IRegistroFacturacionAltaCom
    {


        public VersionEnum IDVersion
        {
            get;
            set;
        }

        public IIDFacturaExpedidaCom IDFactura
        {
            get;
            set;
        }

        public string RefExterna
        {
            get;
            set;
        }

        public string NombreRazonEmisor
        {
            get;
            set;
        }

        /// <summary>
        /// Each enum here has a bool ...Specified companion. Both are independent auto-properties,
        /// so setting the enum leaves its flag unchanged and callers must set the flag themselves.
        /// </summary>
        public SubsanacionEnum Subsanacion
        {
            get;
            set;
        }

        public bool SubsanacionSpecified
        {
            get;
            set;
        }

        public RechazoPrevioEnum RechazoPrevio
        {
            get;
            set;
        }

        public bool RechazoPrevioSpecified
        {
            get;
            set;
        }

        public ClaveTipoFacturaEnum TipoFactura
        {
            get;
            set;
        }

        public ClaveTipoRectificativaEnum TipoRectificativa
        {
            get;
            set;
        }

        public bool TipoRectificativaSpecified
        {
            get;
            set;
        }

        /// <summary>
        /// This list is filled only by AddFacturasRectificada. The array field beside it holds an
        /// array assigned through the property, and the two are never merged.
        /// </summary>
        private List<IIDFacturaARCom> _facturasRectificadasList;
        private IIDFacturaARCom[] _facturasRectificadasField;
        public IIDFacturaARCom[] FacturasRectificadas
        {
            get
            {
                // An assigned array wins even when the list has items. After two
                // AddFacturasRectificada calls and then an assignment of a one-element array, the
                // getter returns that one element. The two added items stay hidden until the
                // property is set to null.
                if (_facturasRectificadasField != null)
                {
                    return _facturasRectificadasField;
                }
                if (_facturasRectificadasList != null && _facturasRectificadasList.Count > 0)
                {
                    // ToArray builds a new array on every read, so replacing a slot of the
                    // returned array does not touch the list. The items themselves are shared
                    // references.
                    return _facturasRectificadasList.ToArray();
                }
                // This point is reached only when no array was assigned and the list is null or
                // empty, so the result is null, never an empty array.
                return _facturasRectificadasField;
            }
            // The array reference is stored as given, without a copy and without touching the
            // list. Assigning null makes the getter fall back to the list.
            set { _facturasRectificadasField = value; }
        }

        /// <summary>
        /// Follows the same array-over-list rules as FacturasRectificadas, with the list filled by
        /// AddFacturasSustituidas.
        /// </summary>
        private List<IIDFacturaARCom> _facturasSustituidasList;
        private IIDFacturaARCom[] _facturasSustituidasField;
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
            set { _facturasSustituidasField = value; }
        }

        public IDesgloseRectificacionCom ImporteRectificacion
        {
            get;
            set;
        }

        public string FechaOperacion
        {
            get;
            set;
        }

        public string DescripcionOperacion
        {
            get;
            set;
        }

        public SimplificadaCualificadaEnum FacturaSimplificadaArt7273
        {
            get;
            set;
        }

        public bool FacturaSimplificadaArt7273Specified
        {
            get;
            set;
        }

        public CompletaSinDestinatarioEnum FacturaSinIdentifDestinatarioArt61d
        {
            get;
            set;
        }

        public bool FacturaSinIdentifDestinatarioArt61dSpecified
        {
            get;
            set;
        }

        public MacrodatoEnum Macrodato
        {
            get;
            set;
        }

        public bool MacrodatoSpecified
        {
            get;
            set;
        }

        public TercerosODestinatarioEnum EmitidaPorTerceroODestinatario
        {
            get;
            set;
        }

        public bool EmitidaPorTerceroODestinatarioSpecified
        {
            get;
            set;
        }

        public IPersonaFisicaJuridicaCom Tercero
        {
            get;
            set;
        }

        /// <summary>
        /// Follows the same array-over-list rules as FacturasRectificadas, with the list filled by
        /// AddDestinatario.
        /// </summary>
        private List<IPersonaFisicaJuridicaCom> _destinatariosList;
        private IPersonaFisicaJuridicaCom[] _destinatariosField;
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
            set { _destinatariosField = value; }
        }

        public CuponEnum Cupon
        {
            get;
            set;
        }

        public bool CuponSpecified
        {
            get;
            set;
        }

        /// <summary>
        /// Follows the same array-over-list rules as FacturasRectificadas, with the list filled by
        /// AddDesglose.
        /// </summary>
        private List<IDetalleCom> _desgloseList;
        private IDetalleCom[] _desgloseField;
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
            set { _desgloseField = value; }
        }

        /// <summary>
        /// Totals are plain strings, so no numeric format or rounding is applied here. The text the
        /// caller sets is returned unchanged.
        /// </summary>
        public string CuotaTotal
        {
            get;
            set;
        }

        public string ImporteTotal
        {
            get;
            set;
        }

        public IRegistroFacturacionAltaTypeEncadenamientoCom Encadenamiento
        {
            get;
            set;
        }

        public ISistemaInformaticoCom SistemaInformatico
        {
            get;
            set;
        }

        private DateTime _fechaHoraHusoGenRegistro;
        public DateTime FechaHoraHusoGenRegistro
        {
            get
            {
                return this._fechaHoraHusoGenRegistro;
            }
            set
            {
                // Only a value whose Kind is Unspecified is altered. Utc and Local values are
                // stored as given.
                if (value.Kind.Equals(DateTimeKind.Unspecified))
                {
                    // SpecifyKind keeps the same ticks and only marks them Local. For example, a
                    // value built from year, month and day parts has Kind Unspecified, so it keeps
                    // its clock reading and is stored flagged as Local.
                    value = DateTime.SpecifyKind(value, DateTimeKind.Local);
                }
                this._fechaHoraHusoGenRegistro = value;
            }
        }

        public string NumRegistroAcuerdoFacturacion
        {
            get;
            set;
        }

        public string IdAcuerdoSistemaInformatico
        {
            get;
            set;
        }

        public TipoHuellaEnum TipoHuella
        {
            get;
            set;
        }

        public string Huella
        {
            get;
            set;
        }

        /// <summary>
        /// Metodo para añadir un destinatario a la lista de destinatarios.
        /// </summary>
        /// <param name="destinatario"></param>
        /// <exception cref="Exception"></exception>
        public void AddDestinatario(IPersonaFisicaJuridicaCom destinatario)
        {
            // Any exception is rethrown as a plain Exception whose message is a Spanish prefix
            // plus the original message. No inner exception is attached, so callers see only the
            // base type and the combined text.
            try
            {
                // The list is created on the first add. Until then the getter falls back to the
                // array field.
                if (this._destinatariosList == null)
                {
                    this._destinatariosList = new List<IPersonaFisicaJuridicaCom>();
                }
                // A null argument is not rejected. It is stored as a null element and shows up as
                // a null slot in the array the getter returns.
                this._destinatariosList?.Add(destinatario);
            }
            catch (Exception e)
            {
                throw new Exception("Error al añadir un destinatario a la lista. " + e.Message);
            }
        }

        /// <summary>
        /// Metodo para añadir un desglose a la lista de desgloses.
        /// </summary>
        /// <param name="desgloseCom"></param>
        /// <exception cref="Exception"></exception>
        public void AddDesglose(IDetalleCom desgloseCom)
        {
            // Follows the same lazy creation and rethrow rules as AddDestinatario, for the
            // breakdown list read by Desglose.
            try
            {
                if (this._desgloseList == null)
                {
                    this._desgloseList = new List<IDetalleCom>();
                }
                this._desgloseList?.Add(desgloseCom);
            }
            catch (Exception e)
            {
                throw new Exception("Error al añadir un desglose a la lista. " + e.Message);
            }
        }

        /// <summary>
        /// Metodo para añadir una facturaRectificada a la lista de facturasRectificadas.
        /// </summary>
        /// <param name="facturaRectificada"></param>
        /// <exception cref="Exception"></exception>
        public void AddFacturasRectificada(IIDFacturaARCom facturaRectificada)
        {
            // Follows the same rules as AddDestinatario. Items added here stay invisible through
            // FacturasRectificadas while an array is assigned.
            try
            {
                if (this._facturasRectificadasList == null)
                {
                    this._facturasRectificadasList = new List<IIDFacturaARCom>();
                }
                this._facturasRectificadasList?.Add(facturaRectificada);
            }
            catch (Exception e)
            {
                throw new Exception("Error al añadir un facturasRectificadas a la lista. " + e.Message);
            }
        }

        /// <summary>
        /// Metodo para añadir una facturaSustituida a la lista de facturasSustituidas.
        /// </summary>
        /// <param name="facturaSustituida"></param>
        /// <exception cref="Exception"></exception>
        public void AddFacturasSustituidas(IIDFacturaARCom facturaSustituida)
        {
            // Works like AddFacturasRectificada, for the list read by FacturasSustituidas.
            try
            {
                if (this._facturasSustituidasList == null)
                {
                    this._facturasSustituidasList = new List<IIDFacturaARCom>();
                }
                this._facturasSustituidasList?.Add(facturaSustituida);
            }
            catch (Exception e)
            {
                throw new Exception("Error al añadir un facturasSustituidas a la lista. " + e.Message);
            }
        }

        /// <summary>
        /// After this runs, every collection getter returns null and the five object properties are
        /// null. Strings, enums, flags and the timestamp keep their values.
        /// </summary>
        public void Dispose()
        {
            // Every exception inside is caught and discarded, so Dispose never throws to its
            // caller.
            try
            {
                //Facturas sustituidas
                if (this._facturasSustituidasList != null)
                {
                    this._facturasSustituidasList.Clear();
                    // Calling an Add method after Dispose still works, because it finds a null
                    // list and creates a new one.
                    this._facturasSustituidasList = null;
                }
                if (this._facturasSustituidasField != null)
                {
                    this._facturasSustituidasField = null;
                }
                //Facturas rectificadas
                if (this._facturasRectificadasList != null)
                {
                    this._facturasRectificadasList.Clear();
                    this._facturasRectificadasList = null;
                }
                if (this._facturasRectificadasField != null)
                {
                    this._facturasRectificadasField = null;
                }
                //Desglose
                if (this._desgloseList != null)
                {
                    this._desgloseList.Clear();
                    this._desgloseList = null;
                }
                if (this._desgloseField != null)
                {
                    this._desgloseField = null;
                }
                //Destinatario
                if (this._destinatariosList != null)
                {
                    this._destinatariosList.Clear();
                    this._destinatariosList = null;
                }
                if (this._destinatariosField != null)
                {
                    this._destinatariosField = null;
                }

                // Linked objects are only unreferenced through their setters. They are not
                // disposed themselves.
                if (this.IDFactura != null)
                {
                    this.IDFactura = null;
                }

                if (this.ImporteRectificacion != null)
                {
                    this.ImporteRectificacion = null;
                }
                if (this.Tercero != null)
                {
                    this.Tercero = null;
                }
                if (this.Encadenamiento != null)
                {
                    this.Encadenamiento = null;
                }
                if (this.SistemaInformatico != null)
                {
                    this.SistemaInformatico = null;
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
