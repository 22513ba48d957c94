/*
 * Declares IDocumentLinea, the base line shape reused by the purchase, invoiceable, stock and
 * extension line interfaces. It also declares IDocument, a generic stock document whose lines must
 * implement IDocStockLinea.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using brinoria.ewbase;

namespace brinoria.interficies
{
    /// <summary>
    /// Interfaz base para las líneas de documento.
    /// </summary>
    public interface IDocumentLinea
    {
        string _Articulo { get; set; }

        decimal _Unidades { get; set; }

        int _Linea { get; set; }

        /// <summary>
        /// _LineaReal is get-only, while _Linea can be set.
        /// </summary>
        int _LineaReal { get; }

        string _Empresa { get; }

        string _Numero { get; }

        string _Letra { get; }

        string _Almacen { get; }

        DateTime _Fecha { get; }

        string _Talla { get; set; }

        string _Color { get; set; }

        bool _LinkForm { get; }

        /// <summary>
        /// Takes field values keyed by string with object values.
        /// </summary>
        void _UpdateSilent(Dictionary<string, object> toValores);
    }

    /// <summary>
    /// Interfaz para los documentos de stock.
    /// </summary>
    public interface IDocument<_TipoDocumentLinea> where _TipoDocumentLinea : IDocStockLinea
    {
        /// <summary>
        /// Nullable, so a stock document can exist without a date.
        /// </summary>
        DateTime? _Fecha { get; set; }

        string _Observaciones { get; set; }

        bool _EnUso { get; set; }

        bool _Solo_Lectura { get; }

        string _KeyCopy { get; }

        string _Mensaje_Error { get; set; }

        ewBonotera _Navegacion { get; set; }

        BindingList<_TipoDocumentLinea> _DocumentLineas { get; set; }

        void _Show();

        void _New();

        void _Load();

        bool _Save();

        bool _Delete();

        void _Print();

        string _Obtener_Clave_Documento();

        void _Bloquear_Documento(bool tlBloqueo);

        bool _Es_Valido();

        bool _Abandonar_Documento(bool tbNoValidarDocumento = false);

        bool _Documento_Vacio();

        /// <summary>
        /// Both _AddLinea and _DeleteLinea default their position argument to -1.
        /// </summary>
        _TipoDocumentLinea _AddLinea(int tnInsertLinea = -1);

        bool _DeleteLinea(int tnDeleteLinea = -1);
    }
}
