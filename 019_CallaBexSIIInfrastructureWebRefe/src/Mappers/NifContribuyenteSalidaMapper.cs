/*
 * Converts between domain bulk-validation results and the service response contributor type. The
 * nested NIF object is flattened into Nif and Nombre alongside Resultado, then rebuilt on the way
 * back. NifMasivoRepository uses this as the output half of its operation mapper.
 */
#region Resto de espacios de nombres

using System.Collections.Generic;
using System.Linq;
using CallaBex.SII.Domain.Entities.ValidarNif;
using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Infrastructure.WebReferences.VNif.es.gob.agenciatributaria.www.vnifv2;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.ValidarNif;

#endregion

namespace CallaBex.SII.Infrastructure.WebReferences.VNif.Mappers
{
    public class NifContribuyenteSalidaMapper : MapperBase<INIFMasivoResult[], VNifV2SalContribuyente[]>
    {
        public NifContribuyenteSalidaMapper(ISiiConfig config)
            : base(config)
        {
        }

        /// <summary>
        /// Order and count are preserved. Each result must carry a non-null NIF, because its Nif
        /// and Nombre are read directly and a null one throws NullReferenceException.
        /// </summary>
        public override VNifV2SalContribuyente[] MapDomainToInfra(INIFMasivoResult[] nifs)
        {
            IList<VNifV2SalContribuyente> lista = new List<VNifV2SalContribuyente>();
            foreach (var nif in nifs)
            {
                var nifContribuyente = new VNifV2SalContribuyente
                                           {
                                               Nif = nif.NIF.Nif,
                                               Nombre = nif.NIF.Nombre,
                                               Resultado = nif.Resultado
                                           };

                lista.Add(nifContribuyente);
            }
            return lista.ToArray();
        }

        /// <summary>
        /// Creates a fresh NIF for each response entry and copies Resultado unchanged. The Result
        /// flag is not set here; NifMasivoRepository fills it after mapping.
        /// </summary>
        public override INIFMasivoResult[] MapInfraToDomain(VNifV2SalContribuyente[] nifsContribuyente)
        {
            IList<INIFMasivoResult> lista = new List<INIFMasivoResult>();
            foreach (var nifContribuyente in nifsContribuyente)
            {
                INIFMasivoResult nifResult = new NIFResult()
                                                 {
                                                     NIF = new NIF {Nif = nifContribuyente.Nif, Nombre = nifContribuyente.Nombre}, 
                                                     Resultado = nifContribuyente.Resultado
                                                 };

                lista.Add(nifResult);
            }
            return lista.ToArray();
        }
    }
}
