/*
 * Extends ILibroFila with certification fields: heading, concept, device and document numbers,
 * line, issue time, signature, draft marker and withholding. It also adds a block of asset data:
 * title, type, vehicle, phone, street parts, municipality, removal reason and subchapter.
 */
using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.S50.Modelos.Interficies;
using gardenix.factucert.Negocio.Enums;

namespace gardenix.factucert.Negocio.Interficies
{
    /// <summary>
    /// Interface para la extensión de la tabla LIBROFILA
    /// </summary>
    public interface ILibroFilaFactucert : ILibroFila
    {
        string _Epigrafe { get; set; }
        string _Concepto { get; set; }
        string _NumeroDispositivo { get; set; }
        string _NumeroDocumento { get; set; }
        int _SituacionInmueble { get; set; }

        string _DireccionInmueble { get; set; }

        int _Linea { get; set; }

        string _HoraExpedicion { get; set; }
        string _Firma { get; set; }
        string _Borrador { get; set; }
        decimal _Retencion { get; set; }
        /// <summary>
        /// _EnvioSerieFactura and _EnvioNumFactura are the only get-only members here. Every other
        /// property is read-write.
        /// </summary>
        string _EnvioSerieFactura { get; }
        string _EnvioNumFactura { get; }

        string _DescripcionCuentaEOS { get; set; }
        int _EstadoDoc { get; set; }
        TituloEnum _TituloPosesionBien {get;set;}
        TipoBienEnum _TipoBien {get;set;}
        string _TipoVehiculo {get;set;}
        string _MatriculaVehiculo { get; set; }
        string _TelefonoBien {get;set;}
        string _DescripcionAdicionalBien {get;set;}
        string _SiglaVia {get;set;}
        string _Via {get;set;}
        string _NumeroVia {get;set;}
        string _Municipio {get;set;}
        MotivoBajaBienEnum _MotivoBajaBien {get;set;}
        SubcapituloBien _SubcapituloBien {get;set;}
    }
}
