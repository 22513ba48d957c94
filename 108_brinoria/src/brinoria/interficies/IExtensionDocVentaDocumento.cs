using System;
using brinoria.docsven;
using static brinoria.docsven.Docsven;
using brinoria.ewbase;

namespace brinoria.interficies
{
    /// <summary>
    /// Sales documents are keyed by company, letter and number.
    /// </summary>
    public interface IExtensionDocVentaDocumento : IExtensionDocsDocumento
    {
        #region Propiedades

        string _CampoLetra { get; set; }

        #endregion

        #region Métodos

        /// <summary>
        /// Letter comes before number here, while _Load takes number first.
        /// </summary>
        bool _New(string tcEmpresa, string tcLetra = "", string tcNumero = "");

        bool _Load(string tcEmpresa, string tcNumero, string tcLetra = "");

        /// <summary>
        /// Same clone contract as the purchase documents, with the copy returned by ref.
        /// </summary>
        bool _Clonar(IDocVenta<IDocVentaCab, IDocVentaLin, IDocVentaPie> toDocumento,
            ref IDocVenta<IDocVentaCab, IDocVentaLin, IDocVentaPie> toDocumentoDuplicado);

        string _SqlConculta(string tcEmpresa, string tcNumero, string tcLetra = "");

        /// <summary>
        /// Creación de un albarán a partir de un tiquet TPV.
        /// </summary>
        /// <param name="toDocumentoOrigen">Documento origen.</param>
        /// <param name="toDocumentoDestino">Documento destino.</param>
        /// <returns></returns>
        bool _Tiquet_to_albaran(Object toDocumentoOrigen, Object toDocumentoDestino);

        /// <summary>
        /// Creación de un tiquet TPV a partir de un albarán.
        /// </summary>
        /// <param name="toDocumentoOrigen">Documento origen.</param>
        /// <param name="toDocumentoDestino">Documento destino.</param>
        /// <returns></returns>
        bool _Albaran_to_Tiquet(Object toDocumentoOrigen, Object toDocumentoDestino);

        /// <summary>
        /// Runs when a line field changes; the line is typed as object.
        /// </summary>
        void _Camps_Lin_Change(CampsDocVentaLin teCampo, Object toLinia, ewCampo toewCampo);

        /// <summary>
        /// Cambia número documento
        /// </summary>
        /// <param name="tcOldNumero">Anterior número de documento.</param>
        /// <param name="tcNewNumero">Nuevo número de documento.</param>
        /// <returns></returns>
        bool _CambiarNumeroDocumento(string tcOldNumero, string tcNewNumero);

        #endregion
    }

}
