/*
 * Declares lookups keyed by empresa, ejercicio, numero or id_fc that return a modocert DTO, an
 * estvericert DTO, an invoice date, and checks against model configuration and excluded models.
 */
using gardenix.factucert.DataAccess.Dto;
using gardenix.factucert.Negocio.Clases;
using System.Collections.Generic;
using System;

namespace gardenix.factucert.DataAccess.Interfaz
{
    public interface IDatosAdicionalesFacturarAlbaranDA
    {
        RegistroModocertDTO GetUltimoIdentificadorFacturaModificada(string empresa, string ejercicio, string numero);

        EstvericerDTO GetRegistroEstVeriCert(string id_fc);

        DateTime GetFechaFactura(string empresa, string numero);

        /// <summary>
        /// listaTipoModelos defaults to null, because default(List&lt;string&gt;) is null for a
        /// reference type.
        /// </summary>
        bool TieneTipoIvaConfiguradoEnModelo(string empresa, string tipoIva, string tipoConfiguracion, List<string> listaTipoModelos = default(List<string>));

        List<string> GetListaModelosExcluidos(string empresa);
    }
}
