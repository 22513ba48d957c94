/*
 * Exposes company configuration held in four keyed field collections (_lisCamposCFGFACT,
 * _lisCamposMODCONFI, _lisCamposFACTUCNF and _lisCamposSOCIALFACEBOOK) as typed properties for
 * electronic invoicing, the SII service, document formats and a social link. Every getter first
 * checks that its key is present, then converts the entry's _NewVal; a missing key yields a
 * default of String.Empty, false, 0 or null instead of an error. Most setters write _NewVal only
 * when the key is present and otherwise drop the value silently, so a later get still returns the
 * default. The RECM_BAJA and RECM_ALTA setters skip that check, and the two SII registration-date
 * setters also fill _Error_Message with a notice. Because every property reads and writes _NewVal,
 * these members only change the pending value held in each entry, next to the _OldVal that the
 * date setters compare against.
 */
namespace brinoria.empresa
{
    #region "Using"

    using System;
    using System.Windows.Forms;

    using brinoria.interficies;
    using brinoria.ewbase;
    using brinoria.ewbase.Clases;
    #endregion

    public partial class Empresa : ewManteExtended, ISageReportsFilterProvider, IEmpresa, IMante, IGestionTipoIVA
    {
        #region Asignación Nuevo Modulo FacturaE

        /// <summary>
        /// SWIFT text for the electronic invoice, kept in the CFGFACT collection like the bank
        /// account parts below.
        /// </summary>
        public string _FacturaElectronicaSwift
        {
            // Convert.ToString turns a null _NewVal into an empty string, so callers get "" both
            // when the SWIFT key is absent and when it holds no value.
            get { return (!_lisCamposCFGFACT.ContainsKey("SWIFT") ? String.Empty : System.Convert.ToString(_lisCamposCFGFACT["SWIFT"]._NewVal)); }
            // When the key is absent the write is ignored, so reading the property right after
            // still returns String.Empty rather than the assigned text.
            set { if (_lisCamposCFGFACT.ContainsKey("SWIFT")) _lisCamposCFGFACT["SWIFT"]._NewVal = value; }
        }
        public string _FacturaElectronicaTipoCta
        {
            get { return (!_lisCamposCFGFACT.ContainsKey("TIPOCTA") ? String.Empty : System.Convert.ToString(_lisCamposCFGFACT["TIPOCTA"]._NewVal)); }
            set { if (_lisCamposCFGFACT.ContainsKey("TIPOCTA")) _lisCamposCFGFACT["TIPOCTA"]._NewVal = value; }
        }
        /// <summary>
        /// CTABANCO, CTASUCUR, CTADIGCON and CTACUENTA are separate entries; nothing here joins or
        /// validates them together, so each part must be set on its own.
        /// </summary>
        public string _FacturaElectronicaBanco
        {
            get { return (!_lisCamposCFGFACT.ContainsKey("CTABANCO") ? String.Empty : System.Convert.ToString(_lisCamposCFGFACT["CTABANCO"]._NewVal)); }
            set { if (_lisCamposCFGFACT.ContainsKey("CTABANCO")) _lisCamposCFGFACT["CTABANCO"]._NewVal = value; }
        }
        public string _FacturaElectronicaSucur
        {
            get { return (!_lisCamposCFGFACT.ContainsKey("CTASUCUR") ? String.Empty : System.Convert.ToString(_lisCamposCFGFACT["CTASUCUR"]._NewVal)); }
            set { if (_lisCamposCFGFACT.ContainsKey("CTASUCUR")) _lisCamposCFGFACT["CTASUCUR"]._NewVal = value; }
        }
        public string _FacturaElectronicaDigControl
        {
            get { return (!_lisCamposCFGFACT.ContainsKey("CTADIGCON") ? String.Empty : System.Convert.ToString(_lisCamposCFGFACT["CTADIGCON"]._NewVal)); }
            set { if (_lisCamposCFGFACT.ContainsKey("CTADIGCON")) _lisCamposCFGFACT["CTADIGCON"]._NewVal = value; }
        }
        public string _FacturaElectronicaCuenta
        {
            get { return (!_lisCamposCFGFACT.ContainsKey("CTACUENTA") ? String.Empty : System.Convert.ToString(_lisCamposCFGFACT["CTACUENTA"]._NewVal)); }
            set { if (_lisCamposCFGFACT.ContainsKey("CTACUENTA")) _lisCamposCFGFACT["CTACUENTA"]._NewVal = value; }
        }

        //SII Gestion de un segundo territorio
        public bool _SIIGestionTerritorios
        {
            // Only a missing key yields false; Convert.ToBoolean accepts a boxed bool, but a
            // DBNull left in the entry throws InvalidCastException instead of reading as false.
            get { return (!_lisCamposMODCONFI.ContainsKey("SII_2TERR") ? false : System.Convert.ToBoolean(_lisCamposMODCONFI["SII_2TERR"]._NewVal)); }
            set { if (_lisCamposMODCONFI.ContainsKey("SII_2TERR")) _lisCamposMODCONFI["SII_2TERR"]._NewVal = value; }
        }

        //Configuración Serie Fac. Ventas/Compras a nivel de cliente
        public bool _UtilizarSerieClienteFacturacion
        {
            // Reads USASERIECLI from CFGFACT, not from MODCONFI where the SII flags live.
            get { return (!_lisCamposCFGFACT.ContainsKey("USASERIECLI") ? false : System.Convert.ToBoolean(_lisCamposCFGFACT["USASERIECLI"]._NewVal)); }
            set { if (_lisCamposCFGFACT.ContainsKey("USASERIECLI")) _lisCamposCFGFACT["USASERIECLI"]._NewVal = value; }
        }
        //Utilizar serie por cliente en Cuotas de Factura
        public bool _UtilizarSerieClienteFacturacionCuotas
        {
            // The presence check and the value both use CFGFACT's USASERIECLI, the field that the
            // installment invoicing process reads for its client series option.
            get { return (!_lisCamposCFGFACT.ContainsKey("USASERIECLI") ? false : System.Convert.ToBoolean(_lisCamposCFGFACT["USASERIECLI"]._NewVal)); }
            // Writes the same entry that _UtilizarSerieClienteFacturacion reads, so setting either
            // property changes what both return.
            set { if (_lisCamposCFGFACT.ContainsKey("USASERIECLI")) _lisCamposCFGFACT["USASERIECLI"]._NewVal = value; }
        }
        //SII fechas ALTAS/BAJAS
        public DateTime? _SIIFechaAlta
        {
            // Returns null in three cases: missing key, null value or DBNull; otherwise
            // Convert.ToDateTime converts the value, parsing it with the current culture if it is
            // text.
            get { if (_lisCamposMODCONFI.ContainsKey("SII_ALTA"))
                {
                    object objFechaAlta = _lisCamposMODCONFI["SII_ALTA"]._NewVal;

                    // Both checks are needed because a value loaded from the database may be
                    // DBNull while a null DateTime? assigned through the setter is stored as a
                    // null reference.
                    return ((objFechaAlta == DBNull.Value) || (objFechaAlta == null)) ? null : System.Convert.ToDateTime(objFechaAlta);
                }
                else return null; }
            set
            {
                if (_lisCamposMODCONFI.ContainsKey("SII_ALTA"))
                {
                    // The notice is raised only when a stored original date exists and the entry's
                    // _NewVal, as it stands before this assignment, differs from _OldVal; the two
                    // are objects, so != compares references, not dates.
                    if (_lisCamposMODCONFI["SII_ALTA"]._OldVal != null &&
                        _lisCamposMODCONFI["SII_ALTA"]._OldVal != DBNull.Value &&
                        _lisCamposMODCONFI["SII_ALTA"]._NewVal != _lisCamposMODCONFI["SII_ALTA"]._OldVal)
                    {
                        // The message is only a notice: the assignment below runs whether or not
                        // it was set, and nothing here clears _Error_Message afterwards, so it
                        // stays set until other code resets it.
                        _Error_Message = "Recuerde que modificar la fecha de alta en el SII tiene implicaciones en el tipo de envío de los registros en el libro de facturas emitidas y en el libro de facturas recibidas." + Environment.NewLine
                            + Environment.NewLine + "Los registros de las facturas con fecha anterior a la fecha de alta en el SII se envían como 'Facturas anteriores a la inclusión en el SII'.";
                    }
                    // A null assignment is stored as a null reference, which the getter maps back
                    // to null.
                    _lisCamposMODCONFI["SII_ALTA"]._NewVal = value;
                }
            }
        }

        //SII fecha alta TERRITORIO2
        public DateTime? _SIIFechaAltaTerritorio2
        {
            // Same read rules as _SIIFechaAlta, applied to the second-territory entry SII_ALTAT2.
            get
            {
                if (_lisCamposMODCONFI.ContainsKey("SII_ALTAT2"))
                {
                    object objFechaAlta = _lisCamposMODCONFI["SII_ALTAT2"]._NewVal;

                    return ((objFechaAlta == DBNull.Value) || (objFechaAlta == null)) ? null : System.Convert.ToDateTime(objFechaAlta);
                }
                else return null;
            }
            set
            {
                if (_lisCamposMODCONFI.ContainsKey("SII_ALTAT2"))
                {
                    // Raises the same notice text as the first-territory setter, so _Error_Message
                    // alone does not tell which of the two dates caused it.
                    if (_lisCamposMODCONFI["SII_ALTAT2"]._OldVal != null &&
                        _lisCamposMODCONFI["SII_ALTAT2"]._OldVal != DBNull.Value &&
                        _lisCamposMODCONFI["SII_ALTAT2"]._NewVal != _lisCamposMODCONFI["SII_ALTAT2"]._OldVal)
                    {
                        _Error_Message = "Recuerde que modificar la fecha de alta en el SII tiene implicaciones en el tipo de envío de los registros en el libro de facturas emitidas y en el libro de facturas recibidas." + Environment.NewLine
                            + Environment.NewLine + "Los registros de las facturas con fecha anterior a la fecha de alta en el SII se envían como 'Facturas anteriores a la inclusión en el SII'.";
                    }
                    _lisCamposMODCONFI["SII_ALTAT2"]._NewVal = value;
                }
            }
        }

        /// <summary>
        /// Read-only flag derived from SII_BAJA: true as soon as the entry holds any value other
        /// than null or DBNull, with no date conversion, so setting _SIIFechaBaja to null turns it
        /// back to false.
        /// </summary>
        public bool _SIIBaja
        {
            get
            {
                // Starts false so that a missing key and an empty value give the same answer.
                bool lbValor = false;
                if (_lisCamposMODCONFI.ContainsKey("SII_BAJA"))
                {
                    object objFechaBaja = _lisCamposMODCONFI["SII_BAJA"]._NewVal;
                    if ((objFechaBaja != DBNull.Value) && (objFechaBaja != null))
                    {
                        lbValor = true;
                    }
                }
                return lbValor;
            }
        }
        /// <summary>
        /// Second-territory counterpart of _SIIBaja, derived from SII_BAJAT2 and changed only
        /// through _SIIFechaBajaTerritorio2.
        /// </summary>
        public bool _SIIBajaTerritorio2
        {
            get
            {
                bool lbValor = false;
                if (_lisCamposMODCONFI.ContainsKey("SII_BAJAT2"))
                {
                    object objFechaBaja = _lisCamposMODCONFI["SII_BAJAT2"]._NewVal;
                    if ((objFechaBaja != DBNull.Value) && (objFechaBaja != null))
                    {
                        lbValor = true;
                    }
                }
                return lbValor;
            }
        }
        //SII fecha baja vigencia servicio
        public DateTime? _SIIFechaBaja
        {
            // Shares SII_BAJA with _SIIBaja; a non-null result here means _SIIBaja is true.
            get
            {
                if (_lisCamposMODCONFI.ContainsKey("SII_BAJA"))
                {
                    object objFechaBaja = _lisCamposMODCONFI["SII_BAJA"]._NewVal;

                    return ((objFechaBaja == DBNull.Value) || (objFechaBaja == null)) ? null : System.Convert.ToDateTime(objFechaBaja);
                }
                else return null;
            }
            set
            {
                // Unlike the registration-date setters, this one raises no notice when an existing
                // date is changed.
                if (_lisCamposMODCONFI.ContainsKey("SII_BAJA"))
                {
                    _lisCamposMODCONFI["SII_BAJA"]._NewVal = value;
                }
            }
        }
        //SII fecha baja vigencia servicio TERRITORIO2
        public DateTime? _SIIFechaBajaTerritorio2
        {
            get
            {
                if (_lisCamposMODCONFI.ContainsKey("SII_BAJAT2"))
                {
                    object objFechaBaja = _lisCamposMODCONFI["SII_BAJAT2"]._NewVal;

                    return ((objFechaBaja == DBNull.Value) || (objFechaBaja == null)) ? null : System.Convert.ToDateTime(objFechaBaja);
                }
                else return null;
            }
            set
            {
                // Stores the value as given, null included; _SIIBajaTerritorio2 reads this entry
                // to decide its result.
                if (_lisCamposMODCONFI.ContainsKey("SII_BAJAT2"))
                {
                    _lisCamposMODCONFI["SII_BAJAT2"]._NewVal = value;
                }
            }
        }

        //Recepción Confirmación Conformidad facturas emitidas.

        //SII Campos RECM (recepción acuse conformidad)
        public DateTime? _SIIFFechaAltaRECM
        {
            // Date of joining the acknowledgement-of-receipt service, read from RECM_FALTA with
            // the same null and DBNull handling as the SII dates.
            get
            {
                if (_lisCamposMODCONFI.ContainsKey("RECM_FALTA"))
                {
                    object objFechaAlta = _lisCamposMODCONFI["RECM_FALTA"]._NewVal;

                    return ((objFechaAlta == DBNull.Value) || (objFechaAlta == null)) ? null : System.Convert.ToDateTime(objFechaAlta);
                }
                else return null;
            }
            set
            {
                if (_lisCamposMODCONFI.ContainsKey("RECM_FALTA"))
                {
                    _lisCamposMODCONFI["RECM_FALTA"]._NewVal = value;
                }
            }
        }
        public bool _SIIBajaRECM
        {
            // The getter guards against a missing RECM_BAJA key but the setter indexes it
            // directly, so writing requires the entry to be present.
            get { return (!_lisCamposMODCONFI.ContainsKey("RECM_BAJA") ? false : System.Convert.ToBoolean(_lisCamposMODCONFI["RECM_BAJA"]._NewVal)); }
            set { _lisCamposMODCONFI["RECM_BAJA"]._NewVal = value; }
        }
        public bool _SIIAcogidaRECM
        {
            // Same shape as _SIIBajaRECM: guarded read of RECM_ALTA, unguarded write that depends
            // on the key existing.
            get { return (!_lisCamposMODCONFI.ContainsKey("RECM_ALTA") ? false : System.Convert.ToBoolean(_lisCamposMODCONFI["RECM_ALTA"]._NewVal)); }
            set { _lisCamposMODCONFI["RECM_ALTA"]._NewVal = value; }
        }
        public DateTime? _SIIFFechaBajaRECM
        {
            get
            {
                if (_lisCamposMODCONFI.ContainsKey("RECM_FBAJA"))
                {
                    object objFechaBaja = _lisCamposMODCONFI["RECM_FBAJA"]._NewVal;

                    // The result is independent of _SIIBajaRECM; nothing here keeps the flag and
                    // this date consistent.
                    return ((objFechaBaja == DBNull.Value) || (objFechaBaja == null)) ? null : System.Convert.ToDateTime(objFechaBaja);
                }
                else return null;
            }
            set
            {
                if (_lisCamposMODCONFI.ContainsKey("RECM_FBAJA"))
                {
                    _lisCamposMODCONFI["RECM_FBAJA"]._NewVal = value;
                }
            }
        }

        //Ruta de exportación SII
        public string _SIIRutaExportacion
        {
            // Export path is stored as plain text; nothing here checks that it exists, trims it or
            // adds a trailing separator.
            get { return (!_lisCamposMODCONFI.ContainsKey("SII_RUTA") ? String.Empty : System.Convert.ToString(_lisCamposMODCONFI["SII_RUTA"]._NewVal)); }
            set { if (_lisCamposMODCONFI.ContainsKey("SII_RUTA")) _lisCamposMODCONFI["SII_RUTA"]._NewVal = value; }
        }
        //Ruta de exportación SII TERRITORIO 2
        public string _SIIRutaExportacionTerritorio2
        {
            // Second-territory path, kept apart from SII_RUTA so the two territories can export to
            // different places.
            get { return (!_lisCamposMODCONFI.ContainsKey("SII_RUTAT2") ? String.Empty : System.Convert.ToString(_lisCamposMODCONFI["SII_RUTAT2"]._NewVal)); }
            set { if (_lisCamposMODCONFI.ContainsKey("SII_RUTAT2")) _lisCamposMODCONFI["SII_RUTAT2"]._NewVal = value; }
        }
        //Nombre empresa
        public string _SIICnom
        {
            // Company name for SII, separate from any other name field the company record may
            // keep.
            get { return (!_lisCamposMODCONFI.ContainsKey("SII_CNOM") ? String.Empty : System.Convert.ToString(_lisCamposMODCONFI["SII_CNOM"]._NewVal)); }
            set { if (_lisCamposMODCONFI.ContainsKey("SII_CNOM")) _lisCamposMODCONFI["SII_CNOM"]._NewVal = value; }
        }
        //Nombre empresa TERRITORIO 2
        public string _SIICnomTerritorio2
        {
            get { return (!_lisCamposMODCONFI.ContainsKey("SII_CNOMT2") ? String.Empty : System.Convert.ToString(_lisCamposMODCONFI["SII_CNOMT2"]._NewVal)); }
            set { if (_lisCamposMODCONFI.ContainsKey("SII_CNOMT2")) _lisCamposMODCONFI["SII_CNOMT2"]._NewVal = value; }
        }
        //NIF /CIF empresa
        public string _SIICemi
        {
            get { return (!_lisCamposMODCONFI.ContainsKey("SII_CEMI") ? String.Empty : System.Convert.ToString(_lisCamposMODCONFI["SII_CEMI"]._NewVal)); }
            set
            {
                // Replacing null with "" means the entry holds an empty string, while the other
                // string setters in this file store null as given.
                if (value == null) value = "";
                if (_lisCamposMODCONFI.ContainsKey("SII_CEMI")) _lisCamposMODCONFI["SII_CEMI"]._NewVal = value;
            }
        }
        //NIF /CIF empresa TERRITORIO 2
        public string _SIICemiTerritorio2
        {
            get { return (!_lisCamposMODCONFI.ContainsKey("SII_CEMIT2") ? String.Empty : System.Convert.ToString(_lisCamposMODCONFI["SII_CEMIT2"]._NewVal)); }
            set
            {
                // Same null-to-empty rule as _SIICemi, applied to the second-territory entry
                // SII_CEMIT2.
                if (value == null) value = "";
                if (_lisCamposMODCONFI.ContainsKey("SII_CEMIT2")) _lisCamposMODCONFI["SII_CEMIT2"]._NewVal = value;
            }
        }
        //envío libros ventas
        public bool _SIIEnvio
        {
            // Same bool rules as _SIIGestionTerritorios: a missing key reads false, DBNull throws
            // on conversion.
            get { return (!_lisCamposMODCONFI.ContainsKey("SII_ENVIO") ? false : System.Convert.ToBoolean(_lisCamposMODCONFI["SII_ENVIO"]._NewVal)); }
            set { if (_lisCamposMODCONFI.ContainsKey("SII_ENVIO")) _lisCamposMODCONFI["SII_ENVIO"]._NewVal = value; }
        }
        //envío libros ventas TERRITORIO 2
        public bool _SIIEnvioTerritorio2
        {
            // The key is SII_ENVT2, not SII_ENVIOT2, so look it up by this exact name.
            get { return (!_lisCamposMODCONFI.ContainsKey("SII_ENVT2") ? false : System.Convert.ToBoolean(_lisCamposMODCONFI["SII_ENVT2"]._NewVal)); }
            set { if (_lisCamposMODCONFI.ContainsKey("SII_ENVT2")) _lisCamposMODCONFI["SII_ENVT2"]._NewVal = value; }
        }
        public DateTime? _SIIFechaIniEnvio
        {
            get
            {
                if (_lisCamposMODCONFI.ContainsKey("SII_FINI"))
                {
                    object objFechaIniEnvio = _lisCamposMODCONFI["SII_FINI"]._NewVal;

                    // Start date of sending; the same three cases give null here as in
                    // _SIIFechaAlta.
                    return ((objFechaIniEnvio == DBNull.Value) || (objFechaIniEnvio == null)) ? null : System.Convert.ToDateTime(objFechaIniEnvio);
                }
                else return null;
            }
            set
            {
                if (_lisCamposMODCONFI.ContainsKey("SII_FINI"))
                {
                    _lisCamposMODCONFI["SII_FINI"]._NewVal = value;
                }
            }
        }
        //Fecha ini envío TERRITORIO 2
        public DateTime? _SIIFechaIniEnvioTerritorio2
        {
            get
            {
                if (_lisCamposMODCONFI.ContainsKey("SII_FINIT2"))
                {
                    object objFechaIniEnvio = _lisCamposMODCONFI["SII_FINIT2"]._NewVal;
                    return ((objFechaIniEnvio == DBNull.Value) || (objFechaIniEnvio == null)) ? null : System.Convert.ToDateTime(objFechaIniEnvio);
                }
                else return null;
            }
            // Written without any notice, in contrast to the registration-date setters above.
            set { if (_lisCamposMODCONFI.ContainsKey("SII_FINIT2")) _lisCamposMODCONFI["SII_FINIT2"]._NewVal = value; }
        }

        //envío avisos compras y ventas
        public bool _SIIAvisosVentas
        {
            // Sales and purchase notices are two independent entries, SII_AVISOS and SII_AVISOC,
            // each defaulting to false.
            get { return (!_lisCamposMODCONFI.ContainsKey("SII_AVISOS") ? false : System.Convert.ToBoolean(_lisCamposMODCONFI["SII_AVISOS"]._NewVal)); }
            set { if (_lisCamposMODCONFI.ContainsKey("SII_AVISOS")) _lisCamposMODCONFI["SII_AVISOS"]._NewVal = value; }
        }
        public bool _SIIAvisosCompras
        {
            get { return (!_lisCamposMODCONFI.ContainsKey("SII_AVISOC") ? false : System.Convert.ToBoolean(_lisCamposMODCONFI["SII_AVISOC"]._NewVal)); }
            set { if (_lisCamposMODCONFI.ContainsKey("SII_AVISOC")) _lisCamposMODCONFI["SII_AVISOC"]._NewVal = value; }
        }

        //Registro de contenidos de los libros facturas emitidas/recibidas
        public bool _SIIRegis
        {
            // A missing SII_REGIS key reads false, so code that checks this flag treats an absent
            // entry as switched off.
            get { return (!_lisCamposMODCONFI.ContainsKey("SII_REGIS") ? false : System.Convert.ToBoolean(_lisCamposMODCONFI["SII_REGIS"]._NewVal)); }
            set { if (_lisCamposMODCONFI.ContainsKey("SII_REGIS")) _lisCamposMODCONFI["SII_REGIS"]._NewVal = value; }
        }

        //SII Código del segundo territorio
        public int _SIITerriTerritorio2
        {
            // Convert.ToInt16 limits the code to -32768..32767 before widening to int; a larger
            // stored value throws OverflowException, null gives 0 and DBNull throws.
            get { return (!_lisCamposMODCONFI.ContainsKey("SII_TERRI2") ? 0 : System.Convert.ToInt16(_lisCamposMODCONFI["SII_TERRI2"]._NewVal)); }
            // The setter stores the full int, so a value outside the Int16 range can be written
            // but not read back.
            set { if (_lisCamposMODCONFI.ContainsKey("SII_TERRI2")) _lisCamposMODCONFI["SII_TERRI2"]._NewVal = value; }
        }

        //SII Código de Territorio
        public int _SIITerri
        {
            // Same Int16 conversion and limits as _SIITerriTerritorio2; a missing key gives 0,
            // which the caller must treat as no territory.
            get { return (!_lisCamposMODCONFI.ContainsKey("SII_TERRI") ? 0 : System.Convert.ToInt16(_lisCamposMODCONFI["SII_TERRI"]._NewVal)); }
            set { if (_lisCamposMODCONFI.ContainsKey("SII_TERRI")) _lisCamposMODCONFI["SII_TERRI"]._NewVal = value; }
        }

        //SII Envío de Macrodatos
        public bool _SIIMacro
        {
            // Macrodata flag with the usual missing-key default of false.
            get { return (!_lisCamposMODCONFI.ContainsKey("SII_MACRO") ? false : System.Convert.ToBoolean(_lisCamposMODCONFI["SII_MACRO"]._NewVal)); }
            set { if (_lisCamposMODCONFI.ContainsKey("SII_MACRO")) _lisCamposMODCONFI["SII_MACRO"]._NewVal = value; }
        }

        //Letras
        public string _Letras
        {
            // LETRAS lives in MODCONFI, whereas _Letracnv and the other document settings below
            // read FACTUCNF.
            get { return (!_lisCamposMODCONFI.ContainsKey("LETRAS") ? String.Empty : System.Convert.ToString(_lisCamposMODCONFI["LETRAS"]._NewVal)); }
            set { if (_lisCamposMODCONFI.ContainsKey("LETRAS")) _lisCamposMODCONFI["LETRAS"]._NewVal = value; }
        }

        //Pediven
        public string _Pediven
        {
            // From here to _Autofactura, every string property reads one FACTUCNF entry per
            // document kind, returns String.Empty for a missing key and ignores writes when the
            // key is absent.
            get { return (!_lisCamposFACTUCNF.ContainsKey("PEDIVEN") ? String.Empty : System.Convert.ToString(_lisCamposFACTUCNF["PEDIVEN"]._NewVal)); }
            set { if (_lisCamposFACTUCNF.ContainsKey("PEDIVEN")) _lisCamposFACTUCNF["PEDIVEN"]._NewVal = value; }
        }

        //Albaven
        public string _Albaven
        {
            get { return (!_lisCamposFACTUCNF.ContainsKey("ALBAVEN") ? String.Empty : System.Convert.ToString(_lisCamposFACTUCNF["ALBAVEN"]._NewVal)); }
            set { if (_lisCamposFACTUCNF.ContainsKey("ALBAVEN")) _lisCamposFACTUCNF["ALBAVEN"]._NewVal = value; }
        }

        //Ticket
        public string _Ticket
        {
            get { return (!_lisCamposFACTUCNF.ContainsKey("TICKET") ? String.Empty : System.Convert.ToString(_lisCamposFACTUCNF["TICKET"]._NewVal)); }
            set { if (_lisCamposFACTUCNF.ContainsKey("TICKET")) _lisCamposFACTUCNF["TICKET"]._NewVal = value; }
        }

        //Reparto
        public string _Reparto
        {
            get { return (!_lisCamposFACTUCNF.ContainsKey("REPARTO") ? String.Empty : System.Convert.ToString(_lisCamposFACTUCNF["REPARTO"]._NewVal)); }
            set { if (_lisCamposFACTUCNF.ContainsKey("REPARTO")) _lisCamposFACTUCNF["REPARTO"]._NewVal = value; }
        }


        //Vale
        public string _ValesCodigo
        {
            // The property name and key differ: _ValesCodigo maps to the VALE entry.
            get { return (!_lisCamposFACTUCNF.ContainsKey("VALE") ? String.Empty : System.Convert.ToString(_lisCamposFACTUCNF["VALE"]._NewVal)); }
            set { if (_lisCamposFACTUCNF.ContainsKey("VALE")) _lisCamposFACTUCNF["VALE"]._NewVal = value; }
        }

        //Entrega
        public string _Entrega
        {
            get { return (!_lisCamposFACTUCNF.ContainsKey("ENTREGA") ? String.Empty : System.Convert.ToString(_lisCamposFACTUCNF["ENTREGA"]._NewVal)); }
            set { if (_lisCamposFACTUCNF.ContainsKey("ENTREGA")) _lisCamposFACTUCNF["ENTREGA"]._NewVal = value; }
        }

        // presuven2
        public string _Presuven2
        {
            // PRESUVEN2 is a separate entry from PRESUVEN; setting one leaves the other unchanged.
            get { return (!_lisCamposFACTUCNF.ContainsKey("PRESUVEN2") ? String.Empty : System.Convert.ToString(_lisCamposFACTUCNF["PRESUVEN2"]._NewVal)); }
            set { if (_lisCamposFACTUCNF.ContainsKey("PRESUVEN2")) _lisCamposFACTUCNF["PRESUVEN2"]._NewVal = value; }
        }

        //Factuven
        public string _Factuven
        {
            get { return (!_lisCamposFACTUCNF.ContainsKey("FACTUVEN") ? String.Empty : System.Convert.ToString(_lisCamposFACTUCNF["FACTUVEN"]._NewVal)); }
            set { if (_lisCamposFACTUCNF.ContainsKey("FACTUVEN")) _lisCamposFACTUCNF["FACTUVEN"]._NewVal = value; }
        }

        //Depoven
        public string _Depoven
        {
            get { return (!_lisCamposFACTUCNF.ContainsKey("DEPOVEN") ? String.Empty : System.Convert.ToString(_lisCamposFACTUCNF["DEPOVEN"]._NewVal)); }
            set { if (_lisCamposFACTUCNF.ContainsKey("DEPOVEN")) _lisCamposFACTUCNF["DEPOVEN"]._NewVal = value; }
        }

        //Presuven
        public string _Presuven
        {
            get { return (!_lisCamposFACTUCNF.ContainsKey("PRESUVEN") ? String.Empty : System.Convert.ToString(_lisCamposFACTUCNF["PRESUVEN"]._NewVal)); }
            set { if (_lisCamposFACTUCNF.ContainsKey("PRESUVEN")) _lisCamposFACTUCNF["PRESUVEN"]._NewVal = value; }
        }

        //Pedicom
        public string _Pedicom
        {
            get { return (!_lisCamposFACTUCNF.ContainsKey("PEDICOM") ? String.Empty : System.Convert.ToString(_lisCamposFACTUCNF["PEDICOM"]._NewVal)); }
            set { if (_lisCamposFACTUCNF.ContainsKey("PEDICOM")) _lisCamposFACTUCNF["PEDICOM"]._NewVal = value; }
        }

        //Albacom
        public string _Albacom
        {
            get { return (!_lisCamposFACTUCNF.ContainsKey("ALBACOM") ? String.Empty : System.Convert.ToString(_lisCamposFACTUCNF["ALBACOM"]._NewVal)); }
            set { if (_lisCamposFACTUCNF.ContainsKey("ALBACOM")) _lisCamposFACTUCNF["ALBACOM"]._NewVal = value; }
        }

        //Precom
        public string _Precom
        {
            get { return (!_lisCamposFACTUCNF.ContainsKey("PRECOM") ? String.Empty : System.Convert.ToString(_lisCamposFACTUCNF["PRECOM"]._NewVal)); }
            set { if (_lisCamposFACTUCNF.ContainsKey("PRECOM")) _lisCamposFACTUCNF["PRECOM"]._NewVal = value; }
        }

        //Factucom
        public string _Factucom
        {
            get { return (!_lisCamposFACTUCNF.ContainsKey("FACTUCOM") ? String.Empty : System.Convert.ToString(_lisCamposFACTUCNF["FACTUCOM"]._NewVal)); }
            set { if (_lisCamposFACTUCNF.ContainsKey("FACTUCOM")) _lisCamposFACTUCNF["FACTUCOM"]._NewVal = value; }
        }

        //Depocom
        public string _Depocom
        {
            // The key is DEPCOM, not DEPOCOM, even though the property is named _Depocom.
            get { return (!_lisCamposFACTUCNF.ContainsKey("DEPCOM") ? String.Empty : System.Convert.ToString(_lisCamposFACTUCNF["DEPCOM"]._NewVal)); }
            set { if (_lisCamposFACTUCNF.ContainsKey("DEPCOM")) _lisCamposFACTUCNF["DEPCOM"]._NewVal = value; }
        }

        //Envio
        public string _Envio
        {
            get { return (!_lisCamposFACTUCNF.ContainsKey("ENVIO") ? String.Empty : System.Convert.ToString(_lisCamposFACTUCNF["ENVIO"]._NewVal)); }
            set { if (_lisCamposFACTUCNF.ContainsKey("ENVIO")) _lisCamposFACTUCNF["ENVIO"]._NewVal = value; }
        }

        //Envio2
        public string _Envio2
        {
            // ENVIO2 is independent of ENVIO; each is read and written on its own.
            get { return (!_lisCamposFACTUCNF.ContainsKey("ENVIO2") ? String.Empty : System.Convert.ToString(_lisCamposFACTUCNF["ENVIO2"]._NewVal)); }
            set { if (_lisCamposFACTUCNF.ContainsKey("ENVIO2")) _lisCamposFACTUCNF["ENVIO2"]._NewVal = value; }
        }

        //Recibo
        public string _Recibo
        {
            get { return (!_lisCamposFACTUCNF.ContainsKey("RECIBO") ? String.Empty : System.Convert.ToString(_lisCamposFACTUCNF["RECIBO"]._NewVal)); }
            set { if (_lisCamposFACTUCNF.ContainsKey("RECIBO")) _lisCamposFACTUCNF["RECIBO"]._NewVal = value; }
        }
        //Rec_espe
        public string _Rec_Espe
        {
            get { return (!_lisCamposFACTUCNF.ContainsKey("REC_ESPE") ? String.Empty : System.Convert.ToString(_lisCamposFACTUCNF["REC_ESPE"]._NewVal)); }
            set { if (_lisCamposFACTUCNF.ContainsKey("REC_ESPE")) _lisCamposFACTUCNF["REC_ESPE"]._NewVal = value; }
        }
        //Reccuota
        public string _Reccuota
        {
            get { return (!_lisCamposFACTUCNF.ContainsKey("RECCUOTA") ? String.Empty : System.Convert.ToString(_lisCamposFACTUCNF["RECCUOTA"]._NewVal)); }
            set { if (_lisCamposFACTUCNF.ContainsKey("RECCUOTA")) _lisCamposFACTUCNF["RECCUOTA"]._NewVal = value; }
        }
        //Pagare
        public string _Pagare
        {
            // Text entry for PAGARE; how it is printed is kept separately in TIPO_IMP_PAGARE
            // below.
            get { return (!_lisCamposFACTUCNF.ContainsKey("PAGARE") ? String.Empty : System.Convert.ToString(_lisCamposFACTUCNF["PAGARE"]._NewVal)); }
            set { if (_lisCamposFACTUCNF.ContainsKey("PAGARE")) _lisCamposFACTUCNF["PAGARE"]._NewVal = value; }
        }
        //Tipo impresion pagare

        public int _TipoImpresionPagare
        {
            get {
                // Unlike the SII territory codes, this uses Convert.ToInt32, so the full int range
                // reads back; null gives 0 and DBNull throws.
                return !_lisCamposFACTUCNF.ContainsKey("TIPO_IMP_PAGARE") ? 0 : Convert.ToInt32(_lisCamposFACTUCNF["TIPO_IMP_PAGARE"]._NewVal);
            }
            set {
                // A missing TIPO_IMP_PAGARE key drops the write, and the getter then reports 0.
                if (_lisCamposFACTUCNF.ContainsKey("TIPO_IMP_PAGARE")) 
                    _lisCamposFACTUCNF["TIPO_IMP_PAGARE"]._NewVal = value;
            }
        }
        //Letracnv
        public string _Letracnv
        {
            get { return (!_lisCamposFACTUCNF.ContainsKey("LETRACNV") ? String.Empty : System.Convert.ToString(_lisCamposFACTUCNF["LETRACNV"]._NewVal)); }
            set { if (_lisCamposFACTUCNF.ContainsKey("LETRACNV")) _lisCamposFACTUCNF["LETRACNV"]._NewVal = value; }
        }
        //Autofactura - Maquetación
        public string _Autofactura
        {
            // Self-billing layout text, with the same FACTUCNF rules as the entries above.
            get { return (!_lisCamposFACTUCNF.ContainsKey("AUTOFACTURA") ? String.Empty : System.Convert.ToString(_lisCamposFACTUCNF["AUTOFACTURA"]._NewVal)); }
            set { if (_lisCamposFACTUCNF.ContainsKey("AUTOFACTURA")) _lisCamposFACTUCNF["AUTOFACTURA"]._NewVal = value; }
        }

        #endregion
        #region "Facebook/Social"

        public string _Facebook_URL
        {
            get
            {
                // The value is trimmed on every read, so text stored with spaces by other code
                // still comes back without them.
                return (!_lisCamposSOCIALFACEBOOK.ContainsKey("URL") ? String.Empty : Convert.ToString(_lisCamposSOCIALFACEBOOK["URL"]._NewVal).Trim());
            }
            set
            {
                // The trim happens only when the URL key exists; in that case a null value throws
                // NullReferenceException before anything is stored.
                if (_lisCamposSOCIALFACEBOOK.ContainsKey("URL")) { _lisCamposSOCIALFACEBOOK["URL"]._NewVal = value.Trim(); }
            }
        }
        #endregion
    }
}
