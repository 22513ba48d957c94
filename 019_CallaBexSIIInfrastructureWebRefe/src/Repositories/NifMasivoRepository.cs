/*
 * Validates batches of NIFs against the bulk service. The constructor pairs the input and output
 * mappers into one OperationMapper and then calls InitializeWs. Both public methods pass their NIF
 * array and the proxy's VNifV2 method to that mapper, then set each result's Result flag from the
 * service's Resultado text. The proxy goes to the base constructor and is also kept in a typed
 * field, so VNifV2 can be reached directly.
 */
#region Resto de espacios de nombres

using System;
using System.Collections.Generic;
using System.Linq;
using CallaBex.SII.Domain.Entities.ValidarNif;
using CallaBex.SII.Domain.Repositories;
using CallaBex.SII.Domain.Services.Mappers;
using CallaBex.SII.Domain.Services.Mappers.Mapping;
using CallaBex.SII.Infrastructure.WebReferences.VNif.es.gob.agenciatributaria.www.vnifv2;
using CallaBex.SII.Infrastructure.WebReferences.VNif.Mappers;
using CallaBex.SII.Interfaces;
using CallaBex.SII.Interfaces.Entities.ValidarNif;
using CallaBex.SII.Interfaces.Repositories;
using CallaBex.SII.Interfaces.WsProxy;

#endregion

namespace CallaBex.SII.Infrastructure.WebReferences.VNif.Repositories
{
    public class NifMasivoRepository : RepositoryBase, INifMasivoRepository
    {
        /// <summary>
        /// Generic over the domain request, service request, domain response and service response
        /// types. It is built once in the constructor from the two NIF mappers.
        /// </summary>
        private readonly OperationMapper<INIF[], VNifV2EntContribuyente[], INIFMasivoResult[], VNifV2SalContribuyente[]>
            _mapperCheck;

        private readonly IVNifMasivoWsProxy _nifWsMasivoProxy;

        public NifMasivoRepository(string certificationKey, string certificationFile, string certificationPassword,
                                   ISiiConfig config, IVNifMasivoWsProxy nifWsProxy)
            : base(certificationKey, certificationFile, certificationPassword, config, nifWsProxy)
        {
            _nifWsMasivoProxy = nifWsProxy;

            var mapperInput = new NifContribuyenteEntradaMapper(_config);
            var mapperOutput = new NifContribuyenteSalidaMapper(_config);

            _mapperCheck =
                new OperationMapper
                    <INIF[], VNifV2EntContribuyente[], INIFMasivoResult[], VNifV2SalContribuyente[]>(mapperInput,
                                                                                                     mapperOutput);

            // Runs last, after the typed proxy field and the mapper are assigned.
            InitializeWs();
        }

        public INIFMasivoResult[] ValidarNif(INIF[] checkNifs)
        {
            IList<INIFMasivoResult> result = _mapperCheck.Map(checkNifs, _nifWsMasivoProxy.VNifV2).ToList();
            foreach (var item in result)
            {
                // Result is false only when Resultado equals "No procesado" ignoring case, so "NO
                // PROCESADO" gives false. Any other text, and also a null Resultado (which
                // String.Compare orders before every string, giving a non-zero result), gives
                // true.
                item.Result = String.Compare(item.Resultado, "No procesado", System.StringComparison.InvariantCultureIgnoreCase) != 0;
            }
            return result.ToArray();
        }

        public INIFMasivoResultList ValidarNifList(INIFMasivoList checkNifs)
        {
            INIFMasivoResultList salida = new NIFMasivoResult();
            // A null argument, a null NIFList or an empty list skips the service call entirely. In
            // that case the NIFMasivoResult is returned with NIFList as its constructor left it.
            if (checkNifs != null && checkNifs.NIFList != null && checkNifs.NIFList.Count > 0)
            {
                IList<INIFMasivoResult> result = _mapperCheck.Map(checkNifs.NIFList.ToArray(), _nifWsMasivoProxy.VNifV2).ToList();
                foreach (var item in result)
                {
                    // Same flagging rule as ValidarNif: only a case-insensitive "No procesado"
                    // yields false.
                    item.Result = String.Compare(item.Resultado, "No procesado", System.StringComparison.InvariantCultureIgnoreCase) != 0;
                }
                salida.NIFList = new NIFResultList(result.ToList());
            }
            return salida;
        }
    }
}
