using Newtonsoft.Json;
using gardenix.factucert.DataAccess.Dto;
using gardenix.factucert.Negocio.Interficies;
using brinoria.db;
using brinoria.empresa;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.@global;
using brinoria.reports;
using CallaBex.Verifactu.Entities;
using CallaBex.Verifactu.Entities.ComModel.V1_0;
using CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;

using gardenix.fendezo.Negocio.Clases;

namespace gardenix.factucert.Negocio.Clases
{
    public partial class CertificationAdapterVerifactu : CertificationAdapter, ICertificationManager, IDisposable
    {
        #region Metodos Privados

        /// <summary>
        /// Determina si el sistema requerido está configurado.
        /// </summary>
        /// <returns>True si está configurado, False en caso contrario.</returns>
        private bool EsSistemaRequerido()
        {
            return FACTUCERT._FactuCertConfig._Sistema == 3;
        }

        /// <summary>
        /// Codes outside 0 to 2 fall back to IVA instead of failing, so an unknown tax code is
        /// certified as IVA.
        /// </summary>
        private ImpuestoEnum MapIVAtoImpuesto(int tipoIva)
        {
            switch (tipoIva)
            {
                case 0:
                    return ImpuestoEnum.Item01;

                case 1:
                    return ImpuestoEnum.Item03;

                case 2:
                    return ImpuestoEnum.Item02;

                default:
                    return ImpuestoEnum.Item01;
            }
        }

        /// <summary>
        /// Determina si una factura debe ser rechazada previamente debido a registros previos en AEAT o Verifactu.
        /// </summary>
        /// <param name="lista">Lista de registros.</param>
        /// <param name="rechazoPrevio">Valor de rechazo previo.</param>
        /// <returns>True si debe rechazarse, False en caso contrario.</returns>
        private bool DeterminarRechazoPrevioModificaciones(List<EstvericerDTO> lista, out RechazoPrevioEnum rechazoPrevio)
        {
            // When the configured system is 3, every call returns S (previous rejection) before the list is
            // inspected, even if it is null or empty.
            if (EsSistemaRequerido())
            {
                rechazoPrevio = RechazoPrevioEnum.S;
                return true;
            }

            // Si el primer registro está en AEAT (3) y existe alguno en Verifactu (2), la factura hay que rechazarla.
            if (lista != null && lista.Count > 1)
            {
                // Ordering by Fechareg makes "first" the oldest registration; Sistema 3 is AEAT
                // and 2 is Verifactu, so a history that began in AEAT and later reached Verifactu
                // is always flagged as S.
                if (lista.OrderBy(r => r.Fechareg).First().Sistema.Equals(3))
                {
                    if (lista.Any(r => r.Sistema.Equals(2)))
                    {
                        rechazoPrevio = RechazoPrevioEnum.S;
                        return true;
                    }
                }
            }
            else if (lista != null)
            {
                // Caso en el que sea la primera vez que se lanza la modificación y la factura se encuentra registrada en AEAT
                // y la modificación de la factura es en Verifactu.

                if (lista.Count.Equals(1))
                {
                    // A single earlier registration in AEAT (3) only forces S when the current
                    // configuration is Verifactu (2).
                    if (lista.First().Sistema.Equals(3))                      // Sistema = AEAT (3)
                    {
                        if (FACTUCERT._FactuCertConfig._Sistema.Equals(2))              // Sistema = Verifactu (2)
                        {
                            rechazoPrevio = RechazoPrevioEnum.S;
                            return true;
                        }
                    }
                }

            }

            // With two or more rows that did not match above, or one row that did not match,
            // evaluation falls through to this block; only a latest registration in Verifactu (2)
            // can be flagged here.
            if (lista != null && lista.Count > 0)
            {
                // OrderByDescending picks the newest row; with equal Fechareg values the first
                // such row in list order wins, because LINQ ordering is stable.
                EstvericerDTO rowDTOUltimo = lista.OrderByDescending(r => r.Fechareg).First();
                if (rowDTOUltimo.Sistema.Equals(2))
                {
                    // When every registration has EstadoAdm 3 the result is S, whatever the
                    // latest TipoReg is.
                    if (lista.All(r => r.EstadoAdm.Equals(3)))
                    {
                        // si cuadramos con: si TODOS los estados de adm son [3]
                        rechazoPrevio = RechazoPrevioEnum.S;
                        return true;
                    }
                    else if (lista.Any(r => r.EstadoAdm.Equals(1) || r.EstadoAdm.Equals(2)))
                    {
                        // si cuadramos con: si ULTIMO estado adm es [3] y tipo reg es [1]
                        if (rowDTOUltimo.EstadoAdm.Equals(3))
                        {
                            if (rowDTOUltimo.TipoReg.Equals(1))
                            {
                                rechazoPrevio = RechazoPrevioEnum.X;
                                return true;
                            }
                        }
                    }

                    rechazoPrevio = RechazoPrevioEnum.N;
                    return false;
                }
            }

            // Reached for a null or empty list, or when the newest row is not Verifactu.
            rechazoPrevio = RechazoPrevioEnum.N;
            return false;

        }

        /// <summary>
        /// Maps a stored state to the rejection kind: 5 gives S, 2 gives X, 3 and 4
        /// return true with Ninguno, and any other value returns false. Callers must read the bool,
        /// because Ninguno alone does not mean no rejection.
        /// </summary>
        private bool DeterminarRechazoPrevio(int estado, out RechazoPrevioEnum rechazoPrevio)
        {
            if (EsSistemaRequerido())
            {
                rechazoPrevio = RechazoPrevioEnum.S;
                return true;
            }

            bool rechazoPrevioRequerido = false;

            switch (estado)
            {
                case 5:
                    {
                        rechazoPrevio = RechazoPrevioEnum.S;
                        rechazoPrevioRequerido = true;
                        break;
                    }
                case 3:
                case 4:
                    {
                        rechazoPrevio = RechazoPrevioEnum.N;
                        rechazoPrevioRequerido = true;
                        break;
                    }
                case 2:
                    {
                        rechazoPrevio = RechazoPrevioEnum.X;
                        rechazoPrevioRequerido = true;
                        break;
                    }
                default:
                    {
                        rechazoPrevio = RechazoPrevioEnum.N;
                        rechazoPrevioRequerido = false;
                        break;
                    }

            }

            return rechazoPrevioRequerido;
        }

        /// <summary>
        /// Self-invoices and invoices with editable data use the certified number; all others use
        /// the draft number. The self-invoice check comes first, so it applies even when
        /// DatosModificables is null.
        /// </summary>
        private string ObtenerNumBorradorOrNumCertificada(Certification_XML_Parameters parametros)
        {
            if (parametros.TratamientoAutofactura)
            {
                // Las Autofacturas requieren esta corrección en este adapter específicamente para Verifactu.
                return parametros.NumDocumentoCertificado;
            }

            if (parametros.DatosModificables != null)
            {
                return parametros.NumDocumentoCertificado;
            }

            return parametros.NumDocumentoBorrador;
        }

        /// <summary>
        /// Obtiene el valor correcto de la variable tipoIdFiscalCliente en función del sistema donde estemos trabajando.
        /// </summary>
        /// <param name="parametros"></param>
        /// <param name="codigo"></param>
        /// <returns></returns>
        private int ObtenerTipoIdentificadorFiscal(Certification_XML_Parameters parametros, string codigo)
        {
            int tipoIdFiscalCliente;

            // When DatosModificables is present it takes precedence over the stored customer data,
            // and the same rule holds in the resolvers that follow.
            if (parametros.DatosModificables != null)
            {
                tipoIdFiscalCliente = (int)parametros.DatosModificables._TipoIdentificacionFiscalCliente;
            }
            else
            {
                tipoIdFiscalCliente = DataAccess.ObternerTipoIdFiscal(codigo);
            }

            return tipoIdFiscalCliente;
        }

        /// <summary>
        /// Este metodo creará el nombre y la razon social del emisor de la factura
        /// </summary>
        /// <param name="parametros"></param>
        /// <returns></returns>
        private string ObtenerNombreRazonEmisor(Certification_XML_Parameters parametros)
        {
            string nombreRazonEmisor = string.Empty;

            if (parametros.DatosModificables != null)
            {
                // This value is not trimmed or truncated, unlike the company path below, so its
                // length is passed through unchanged.
                nombreRazonEmisor = parametros.DatosModificables._RazonSocialEmpresa + " " + parametros.DatosModificables._NombreEmpresa;
            }
            else
            {
                // The surname and name are joined and cut to 120 characters. For example, an
                // 80-character surname and a 50-character name make 131 characters, which are cut
                // to 120. Only the name is trimmed, so trailing spaces in the surname count toward
                // the limit.
                if ((EW_GLOBAL._Empresa._ApellidosTC + " " + EW_GLOBAL._Empresa._NombreTC.Trim()).Length > 120)
                {
                    nombreRazonEmisor = (EW_GLOBAL._Empresa._ApellidosTC + " " + EW_GLOBAL._Empresa._NombreTC.Trim()).Substring(0, 120);
                }
                else
                {
                    nombreRazonEmisor = EW_GLOBAL._Empresa._ApellidosTC + " " + EW_GLOBAL._Empresa._NombreTC.Trim();
                }
            }

            return nombreRazonEmisor;
        }

        /// <summary>
        /// Obtiene el CIF del emisor en función del sistema donde se trabaje
        /// </summary>
        /// <param name="parametros"></param>
        /// <returns></returns>
        private string ObtenerCifEmisor(Certification_XML_Parameters parametros)
        {
            string cifEmisor = string.Empty;

            if (parametros.DatosModificables != null)
            {
                cifEmisor = NormalizarCaracteresNif( parametros.DatosModificables._CifEmpresa);
            }
            else
            {
                cifEmisor = NormalizarCaracteresNif(EW_GLOBAL._Empresa._CifTC);
            }

            return cifEmisor;
        }

        /// <summary>
        /// Obtiene el CIF del cliente del sistema correspondiente
        /// </summary>
        /// <param name="XML_generator_parameters"></param>
        /// <param name="nifCliente"></param>
        /// <returns></returns>
        private string ObtenerModificacionCifCliente(Certification_XML_Parameters XML_generator_parameters, string nifCliente)
        {
            string cifCliente = string.Empty;

            if (XML_generator_parameters.DatosModificables != null)
            {
                cifCliente = NormalizarCaracteresNif(XML_generator_parameters.DatosModificables._CifCliente);
            }
            else
            {
                cifCliente = NormalizarCaracteresNif(nifCliente);
            }

            return cifCliente;
        }

        /// <summary>
        /// Obtiene el nombre del cliente del sistema donde se trabaja
        /// </summary>
        /// <param name="XML_generator_parameters"></param>
        /// <param name="nombreCliente"></param>
        /// <returns></returns>
        private string ObtenerModificacionNombreCliente(Certification_XML_Parameters XML_generator_parameters, string nombreCliente)
        {
            if (XML_generator_parameters.DatosModificables != null)
            {
                nombreCliente = XML_generator_parameters.DatosModificables._NombreCliente;
            }

            return nombreCliente;
        }

        /// <summary>
        /// Obtiene el país del cliente del sistema donde se trabaja
        /// </summary>
        /// <param name="XML_generator_parameters"></param>
        /// <param name="codigoPais"></param>
        /// <returns></returns>
        private string ObtenerModificacionPaisCliente(Certification_XML_Parameters XML_generator_parameters, string codigoPais, bool generarLetra = false)
        {
            if (XML_generator_parameters.DatosModificables != null)
            {
                // A blank country in the editable data keeps the caller's code. The letter lookup
                // runs only when generarLetra is set, and its success result is ignored.
                if (!string.IsNullOrWhiteSpace(XML_generator_parameters.DatosModificables._PaisCliente))
                {
                    codigoPais = XML_generator_parameters.DatosModificables._PaisCliente;

                    if (generarLetra)
                    {
                        // On failure, codigoPais still receives the numeric value from the lookup
                        // and ErrorMessage is set; this method returns that value anyway.
                        ObtenerCodigoPais(codigoPais, out codigoPais);
                    }
                }
            }

            return codigoPais;
        }

        /// <summary>
        /// Obtiene la factura original, ya sea de Verifactu o TicketBAI.
        /// </summary>
        /// <param name="facRow">Fila de la factura.</param>
        /// <returns>Factura original formateada</returns>
        private string ObtenerFacturaOriginal(DatosFacturaRowDTO facRow)
        {
            // Siiorifra holds a two-character prefix followed by the number. The first Substring
            // assumes at least two characters, so the null-conditional on the second call does not
            // protect against a null value.
            EstvericerDTO fila = ObtenerRegistroEstvericert(facRow.Siiorifra.Substring(0, 2).Trim(), facRow.Siiorifra?.Substring(2).TrimEnd());
            if (fila != null)
            {
                // The number stored for the registered record is preferred, then the
                // modified-invoice number, and only then the raw Siiorifra value.
                if (!string.IsNullOrWhiteSpace(fila.Siinumder)) return fila.Siinumder.TrimEnd();
                if (!string.IsNullOrWhiteSpace(fila.Siiframod)) return fila.Siiframod.TrimEnd();
            }

            return facRow.Siiorifra?.ToString().Substring(0, 2).Trim() + facRow.Siiorifra?.ToString().Substring(2).Trim();
        }

        private bool ObtenerCodigoPais(string pais, out string codigoPais)
        {
            codigoPais = DataAccess.ObternerLetraPais(pais);

            // The lookup must return letter codes; a numeric code means the country table is
            // misconfigured.
            if (codigoPais.__IsNumber())
            {
                ErrorMessage = $"El país con código {pais} tiene por sigla {codigoPais} y no pueden ser un número. Revise la codificación del país.";
                return false;
            }

            return true;
        }



        #endregion

        #region Generar Verifactu

        /// <summary>
        /// Builds, signs and records one system event. It returns true only when the component
        /// generated the event and the event was stored; on every other path it returns false with
        /// ErrorMessage set, and the process is always disposed.
        /// </summary>
        private bool GenerateVerifactuEvento(string outputFilename, ParamGenerarXmlFirmarEvento toParametros)
        {
            // class variable 
            this.GeneratedSignature = "";

            GenerateTrace($"Entrando en GenerateVerifactuEvento", "");

            try
            {

                // The database time is read only as a starting mark; the event timestamp passed on
                // below uses the local clock.
                DateTime momentoInicial = DB.SQLGetDateTime();

                // El tipo de envio si el entorno actual es el de Pruebas se envía como 1, en cualquier otro caso se mete 2 (Pro)
                toParametros._TipoEnvio = FunctionsFactuCert._GetEntorno(toParametros._Empresa) == "PRE" ? 1 : 2;

                // Generar los datos del sistema informatico
                toParametros._EventoCom.SistemaInformatico = Generar_SistemaInformaticoCom(toParametros._Empresa, "");

                // An empty company code means the currently open company; otherwise the issuer
                // comes from the GESTION configuration of the given company.
                if (string.IsNullOrWhiteSpace(toParametros._Empresa))
                {
                    toParametros._EventoCom.ObligadoEmision = new PersonaFisicaJuridicaESCom
                    {
                        NombreRazon = EW_GLOBAL._Empresa._ApellidosTC + " " + EW_GLOBAL._Empresa._NombreTC.Trim(),
                        NIF = NormalizarCaracteresNif(EW_GLOBAL._Empresa._CifTC)
                    };
                }
                else
                {
                    Dictionary<string, Object> datosEmpresa = DB.SQLREGValor("modconfi", "empresa", toParametros._Empresa, "GESTION");
                    toParametros._EventoCom.ObligadoEmision = new PersonaFisicaJuridicaESCom()
                    {
                        NombreRazon = Convert.ToString(datosEmpresa["apellido"]).Trim() + " " + Convert.ToString(datosEmpresa["nombre"]).Trim(),
                        NIF = NormalizarCaracteresNif(Convert.ToString(datosEmpresa["nif"]))
                    };

                    // Fiscal data from the dictionary only fills fields that are still blank, so
                    // database values are never overwritten.
                    if ((string.IsNullOrWhiteSpace(toParametros._EventoCom.ObligadoEmision.NIF) || string.IsNullOrWhiteSpace(toParametros._EventoCom.ObligadoEmision.NombreRazon)))
                    {
                        if (toParametros._DicDatosFiscales != null && toParametros._DicDatosFiscales.Count > 0)
                        {
                            // Obtenemos los datos para poder generar el nombre y el NIF.
                            string emisorNombre = string.Empty;
                            string emisorApellido = string.Empty;
                            string emisorCif = string.Empty;

                            // Obtenemos el valor del diccionario.
                            _ = toParametros._DicDatosFiscales.TryGetValue("nombre", out emisorNombre);
                            _ = toParametros._DicDatosFiscales.TryGetValue("apellido", out emisorApellido);
                            _ = toParametros._DicDatosFiscales.TryGetValue("cif", out emisorCif);

                            if (string.IsNullOrWhiteSpace(toParametros._EventoCom.ObligadoEmision.NombreRazon))
                            {
                                // TryGetValue leaves a missing key null, so Trim here throws if
                                // the dictionary lacks "apellido" or "nombre"; the exception is
                                // caught by the outer handler.
                                toParametros._EventoCom.ObligadoEmision.NombreRazon = emisorApellido.Trim() + " " + emisorNombre.Trim();
                            }

                            if (string.IsNullOrWhiteSpace(toParametros._EventoCom.ObligadoEmision.NIF))
                            {
                                toParametros._EventoCom.ObligadoEmision.NIF = NormalizarCaracteresNif(emisorCif);
                            }
                        }
                    }
                }

                int tipoEnvio = toParametros._TipoEnvio;
                string terminalActual = Convert.ToString(EW_GLOBAL._GetVariable("wc_terminal"));

                string guidEmpresa = string.Empty;

                if (string.IsNullOrWhiteSpace(toParametros._Empresa))
                {
                    guidEmpresa = EW_GLOBAL._Empresa._Guid_Id;
                }
                else
                {
                    guidEmpresa = Convert.ToString(DB.SQLValor("empresa", "codigo", toParametros._Empresa, "GUID_ID", "GESTION")).Trim();
                }

                // The chain is kept per terminal, send type and company GUID, so events from PRE
                // and production never chain to each other.
                EventosDTO ultimoRegistroEventos = DataAccess.ObtenerUltimoRegistroEventos(terminalActual, tipoEnvio, guidEmpresa);

                toParametros._EventoCom.Encadenamiento = new EncadenamientoCom();

                bool esPrimerEvento = false;

                // With no previous event, the chain starts with PrimerEvento "S" and the record is
                // inserted as the first event. Otherwise the previous event's type, time and hash
                // link this event to it.
                if (ultimoRegistroEventos == null)
                {
                    toParametros._EventoCom.Encadenamiento.Item_PrimerEvento = "S";
                    esPrimerEvento = true;
                }
                else
                {
                    toParametros._EventoCom.Encadenamiento.Item_EventoAnterior = new RegEventoAntCom
                    {
                        TipoEvento = FunctionsFactuCert.ConvertirXmlEnumCadenaEnTipoEventoEnum(ultimoRegistroEventos.Tipoevento),
                        FechaHoraHusoGenEvento = DateTime.SpecifyKind(ultimoRegistroEventos.Fechareg, DateTimeKind.Local),
                        HuellaEvento = ultimoRegistroEventos.Huella
                    };
                }

                DateTime fechaHoy = System.DateTime.Now;

                CreateVerifactuProcess(outputFilename, GetTerritorioEnvio(true, toParametros._Empresa),
                    false, // No se muestra la barra de progreso durante el proceso de generacion
                    false,
                    ref _process,
                    fechaHoy,
                    -1);

                // This line dereferences _process before the null check below, so a null process
                // raises an exception here and is handled by the catch block.
                _process.ShowProgressbar = false;

                if (_process != null)
                {
                    // Events are always signed, whatever the loaded configuration says.
                    if (!_process.Config.FirmarDocumento)
                    {
                        _process.Config.FirmarDocumento = true;
                    }

                    _process.EventoCom = toParametros._EventoCom;

                    GenerateTrace("CertificationAdapterVerifactu.GenerateVerifactuEvento: Generando el XML desde el componente", "");

                    // Si no disponemos del nombre del certificado sobreescribir con null para que el proceso de búsqueda del certificado lo determine.
                    if (_process.Config.CertificateFileName == string.Empty)
                    {
                        _process.Config.CertificateFileName = null;
                    }

                    if (_process.GenerateCom())
                    {
                        ErrorMessage = "";

                        this.GeneratedSignature = _process.SignatureString;
                        this.GeneratedCode = _process.GetStringVerifactu;
                        this.GeneratedQR = _process.GetStringQR;

                        GenerateTrace("CertificationAdapterVerifactu.GenerateVerifactuEvento: Todo correcto, devolviendo datos.", "");

                        // Datos adicionales
                        toParametros._RutaFicheroXmlGenerado = _process.OutputFileName;
                        toParametros._Firma = _process.SignatureString;
                        // The hash type and hash are copied back before the insert, because the
                        // stored hash is what the next event chains to.
                        toParametros._EventoCom.TipoHuella = _process.EventoCom.TipoHuella;
                        toParametros._EventoCom.HuellaEvento = _process.EventoCom.HuellaEvento;

                        CertificationEventosManagement registrarEvento = new CertificationEventosManagement();
                        // The event is recorded only after successful generation, so a failed
                        // generation leaves the chain head unchanged.
                        registrarEvento.InsertarEvento(Path.GetFileName(outputFilename), toParametros, esPrimerEvento);

                        GenerateInfoFileLog();

                        return true;
                    }
                    else
                    {
                        toParametros._MensajeError = _process.InfoError.Detalle;

                        GenerateTrace("CertificationAdapterVerifactu.GenerateVerifactuEvento: Componente devuelve error: " + _process.InfoError.Detalle, "");

                        this.ErrorMessage = "Proceso de generación terminado con incidencias. Consulta el fichero de Log para ver los detalles." + Environment.NewLine + Environment.NewLine + "Error: " + _process.InfoError.Detalle;
                        GenerateInfoFileLog();
                    }
                }
            }
            catch (Exception ex)
            {
                GenerateTrace("CertificationAdapterVerifactu.GenerateVerifactuEvento: Excepción durante la generación." + ex.Message, "");
                CertificationAdapter.DataAccess.Registrar_Error(ex);
                this.ErrorMessage = "Error durante el proceso de generación. Mensaje: " + ex.Message;
            }
            finally
            {
                DisposeVerifactuProcess();
            }

            return false;
        }

        private bool TipoFacturaAptoParaS2(string tipoIva, ClaveTipoFacturaEnum tipoFactura)
        {
            var esValido = tipoFactura == ClaveTipoFacturaEnum.F1
                || tipoFactura == ClaveTipoFacturaEnum.F3
                || tipoFactura == ClaveTipoFacturaEnum.R1
                || tipoFactura == ClaveTipoFacturaEnum.R5
                || tipoFactura == ClaveTipoFacturaEnum.R4;

            // Besides an allowed invoice type, the VAT type must also qualify for form 303.
            if (esValido) esValido = CertificationAdapter.DataAccess.EsTipoIvaDevIsPara303(tipoIva);

            return esValido;
        }

        #endregion
    }
}
