/*
 * Converts between domain NIF entries and the service request contributor type, copying only Nif
 * and Nombre in each direction. The config is only handed to MapperBase.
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
    public class NifContribuyenteEntradaMapper : MapperBase<INIF[], VNifV2EntContribuyente[]>
    {
        public NifContribuyenteEntradaMapper(ISiiConfig config)
            : base(config)
        {
        }

        /// <summary>
        /// Builds one request entry per input element, keeping order and count. An empty array
        /// gives an empty array, a null array throws in the foreach, and a null element throws when
        /// its Nif is read.
        /// </summary>
        public override VNifV2EntContribuyente[] MapDomainToInfra(INIF[] nifs)
        {
            IList<VNifV2EntContribuyente> lista = new List<VNifV2EntContribuyente>();
            foreach (var nif in nifs)
            {
                var nifContribuyente = new VNifV2EntContribuyente {Nif = nif.Nif, Nombre = nif.Nombre};

                lista.Add(nifContribuyente);
            }
            return lista.ToArray();
        }

        public override INIF[] MapInfraToDomain(VNifV2EntContribuyente[] nifsContribuyente)
        {
            IList<INIF> lista = new List<INIF>();
            foreach (var nifContribuyente in nifsContribuyente)
            {
                INIF nif = new NIF {Nif = nifContribuyente.Nif, Nombre = nifContribuyente.Nombre};

                lista.Add(nif);
            }
            return lista.ToArray();
        }
    }
}
