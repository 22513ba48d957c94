using gardenix.factucert.DataAccess.Clases;
using gardenix.factucert.Negocio.Clases;
using gardenix.factucert.Negocio.Enums;
using brinoria.db;
using brinoria.docventatpv;
using brinoria.@global;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace gardenix.factucert.Negocio.Documentos
{
    public partial class ExtensionAlbaranVenta : ExtensionBaseAlbaran
    {
        #region Atributos

        protected string _BorradorTicket { get; set; } = string.Empty;

        string _cKey = string.Empty;

        /// <summary>
        /// Read once when the extension is constructed, so a later change of the global company
        /// variable is not reflected here.
        /// </summary>
        protected string _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

        #endregion Atributos
        #region Métodos Evento

        public void _CambiarEstadoRechazada()
        {
            // The value 5 written to "estado" is what this class uses to mean rejected; keep it in
            // line with whatever reads the document state.
            ModificarDocumento("estado", 5);
        }

        public void _CambiarEstadoPendiente()
        {
            // The value 1 written to "estado" is what this class uses to mean pending.
            ModificarDocumento("estado", 1);
        }

        public void _CambiarToNoCertificado()
        {
            // Changes only "tipo_cert"; the document state in "estado" is left as it is.
            ModificarDocumento("tipo_cert", 0);
        }

        /// <summary>
        /// Marca el estevericer correspondiente a este documento a listo para envio.
        /// </summary>
        public void MarcarEstvericerParaEnvio()
        {
            // The value 0 written to the record's "estado" is what this class uses to mean ready
            // to send.
            ModificarEstevericer("estado", 0);
        }

        /// <summary>
        /// Marca el estvericer correspondiente al idgt_fc pasado por parametro a listo para envio
        /// </summary>
        /// <param name="idFc"></param>
        public void MarcarEstvericerParaEnvioPorIdFc(string idFc)
        {
            // Same value as MarcarEstvericerParaEnvio, but the record is chosen by the idFc passed
            // in rather than by this document.
            ModificarEstevericer("estado", 0, idFc);
        }
        #endregion Métodos Evento

        #region Funciones
        /// <summary>
        /// Indica si el tipo de Iva pasado por parámetro está configurado en el modelo de factura.
        /// </summary>
        /// <param name="empresa">Empresa</param>
        /// <param name="tipoIva">Tipo de IVA configurado en la línea</param>
        /// <param name="tipoConfiguracion">Tipo de configuración de IVA</param>
        /// <param name="listaTipoModelos">Lista de modelos que se deberán analizar.</param>
        /// <returns>True si está configurado</returns>
        [ExcludeFromCodeCoverage]
        public bool _TieneTipoIvaConfiguradoEnModelo(string empresa, string tipoIva, string tipoConfiguracion,
                                                     List<string> listaTipoModelos = null)
        {
            // A new data-access object is created on every call, so this holds no state between
            // calls.
            DatosAdicionalesFacturarAlbaranDA daDatosAdicionales = new DatosAdicionalesFacturarAlbaranDA();
            // listaTipoModelos defaults to null and is passed through unchanged.
            return daDatosAdicionales.TieneTipoIvaConfiguradoEnModelo(empresa, tipoIva, tipoConfiguracion,
                                                                      listaTipoModelos);
        }

        #endregion Funciones
    }
}
