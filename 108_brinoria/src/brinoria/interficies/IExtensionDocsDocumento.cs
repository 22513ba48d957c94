using brinoria.ewbase;
using brinoria.tpv;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace brinoria.interficies
{
    /// <summary>
    /// Base extension for sales and purchase documents; table, condition and field names point to
    /// the extension's own data.
    /// </summary>
    public interface IExtensionDocsDocumento
    {
        #region Propiedades

        TipoExecute _eBeforeAfter { get; set; }

        /// <summary>
        /// Permite almacenar cualquier documento de la empresa en el objeto Extension del 
        /// Documento.
        /// </summary>
        object _Documento { get; set; }

        /// <summary>
        /// Location of the extension table and the names of its key fields.
        /// </summary>
        string _DataBase { get; set; }
        string _Tabla { get; set; }
        string _Condicion { get; set; }
        string _CampoEmpresa { get; set; }
        string _CampoNumero { get; set; }
        string _CampoLinea { get; set; }

        TiposUpdate _TipoUpdate { get; set; }

        /// <summary>
        /// Type used to create the line extension for each document line.
        /// </summary>
        Type _ExtensionDocsDocumentoLineaType { get; set; }
        #endregion

        #region Métodos

        /// <summary>
        /// Se ejecuta cuando el ExtensionDocsDocumento es asignado a un FormDocumentos.
        /// </summary>
        void _Documento_Asignado();

        bool _Delete();

        /// <summary>
        /// Runs before _Delete; a false result stops the deletion.
        /// </summary>
        bool _Delete_Validate();

        /// <summary>
        /// With tbForzarGuardarLineas true, lines are saved even when they would otherwise be
        /// skipped.
        /// </summary>
        bool _Save(bool tbForzarGuardarLineas = false);

        bool _Print();

       /// <summary>
       /// Called after printing.
       /// </summary>
       void _Printed();

        /// <summary>
        /// Checks a change of units; tlOrigenUnidades tells where the change came from and the
        /// previous units are passed for comparison.
        /// </summary>
        bool _ValidacionModificacionUnidades(bool tlOrigenUnidades, decimal tnUnidadesOld, DataTable toResultados, IDocumentLinea toLineaDocumento);
        
        /// <summary>
        /// Creates and returns the extension for a new line.
        /// </summary>
        IExtensionDocsDocumentoLinea _AddLinea(IDocumentLinea toLineaDocumento);

        /// <summary>
        /// Inserts the line at tnPosLlista in the list.
        /// </summary>
        IExtensionDocsDocumentoLinea _InsertLinea(IDocumentLinea toLineaDocumento, int tnPosLlista);

        /// <summary>
        /// Moves a line from one position to another; the overload also names the line to move.
        /// </summary>
        bool _LineaMover(Int32 liniaant, Int32 linidestino);

        bool _LineaMover(IDocumentLinea lineadocumento, Int32 liniaant, Int32 linidestino);

        bool _Cambiar_Posicion_Linea(IDocumentLinea lineadocumento, Int32 indexliniadestino);

        bool _Delete_Linea(IDocumentLinea toLineaDocumento);

        void _Error(IEWException toException);

        /// <summary>
        /// Registers an extension property; an empty table field name leaves it unbound.
        /// </summary>
        DefPropiedad _AddPropiedad(string tcDataPropertyName = "", string tcCampoTabla = "", bool tlTraspasable = false);

        /// <summary>
        /// Abandona el documento (reestablece las propiedades del documento 
        /// a la situación inicial, útil cuando debe reaccionarse ante el documento ANT
        /// todos los documentos abiertos anteriormente del tipo.
        /// </summary>
        bool _Abandonar_Documento(bool tbNoValidarDocumento = false, bool tlSalirDocumento = false);

        /// <summary>
        /// Copies data to a destination document; tbEsNou marks a new destination.
        /// </summary>
        bool _To_Documento(Dictionary<string, Object> toParams, Object toDocumentoDestino, bool tbEsNou);

        /// <summary>
        /// With tlAbandonaDocumento true the check is made while leaving the document.
        /// </summary>
        bool _Es_Valido(bool tlAbandonaDocumento = false);

        void _Totalizar();

        /// <summary>
        /// Totals that depend on a single line.
        /// </summary>
        void _Totales_Especiales_Documento(IDocumentLinea tolinea);


        bool _Validar_Solo_Lectura();

        /// <summary>
        /// Returns the extension attached to a given document line.
        /// </summary>
        IExtensionDocsDocumentoLinea _Get_Linea_Ext(IDocumentLinea toLiniaDoc);

        /// <summary>
        /// Indica si el documento es traspasable.
        /// </summary>
        /// <returns> Devuelve la booleana si es traspasable true / false.</returns> 
        bool _IsTraspasable();

        /// <summary>
        /// With tlVisualLayer true the visual layer is refreshed as well.
        /// </summary>
        bool _LineaToDocumento(IExtensionDocsDocumento toExtensionDestino, object toLineaOrigen, object toLineaDestino, bool tlVisualLayer = true);

        /// <summary>
        /// Returns the documents that match the given reference letter and number.
        /// </summary>
        List<string> _Buscar_Por_Referencia(string tcLetraReferencia, string tcNumeroReferencia, List<string> toDocumentos);

        /// <summary>
        /// marca un documento de Venta/Compra como traspasado en 
        /// tiempo de ejecución.
        /// </summary>
        /// <param name="tlCancelar">Traspaso Completado o no completado.</param>
        /// <returns>Booleano pendiente de estacar.</returns>
        bool _MarcaCancelar(bool tlCancelar);

        /// <summary>
        /// Marca en modo ejecución un documento ya cerrado como traspasado 
        /// en una empresa destino.
        /// </summary>
        /// <param name="tlTraspaso">Bool que indica si el tiene marca traspasado.</param>
        /// <returns>Bool Cambio completado ok o no ok.</returns>
        bool _MarcaTraspasar(bool tlTraspaso);

        /// <summary>
        /// Función que duplica las líneas del Documento Origen y las añade al Documento Destino.
        /// </summary>
        /// <param name="toDestino">Documento Destino.</param>
        void _Duplicar(Object toDestino);

        #endregion
    }
}
