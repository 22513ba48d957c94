using System.Collections.Generic;

namespace brinoria.docsven
{
    /// <summary>
    /// Establece los valores por defecto para el traspaso de albarán a factura
    /// </summary>
    public class ConfiguradorTraspasoAlbaran
    {
        /// <summary>
        /// Variable que controla valor por defecto del parámetro TraspasoSoloUnidadesStockDisponible
        /// </summary>
        public bool _Valor_Control_TraspSoloUnidStock = false;

        /// <summary>
        /// Variable que controla valor por defecto del parámetro ActualizarcosteFijoArticulos
        /// </summary>
        public bool _Control_ActCoste = false;

        /// <summary>
        /// Variable que controla valor por defecto del parámetro ConvertirVentaSinStock
        /// </summary>
        public bool _Control_Convertir_En_Venta = false;

        /// <summary>
        /// Variable que controla valor por defecto del parámetro TraspasoPortes
        /// </summary>
        public bool _Control_Traspaso_Portes = false;

        /// <summary>
        /// Variable que controla valor por defecto del parámetro TraspasoPortesDocumentoOrigen
        /// </summary>
        public bool _Control_Portes_Documento_Origen = false;

        /// <summary>
        /// Variable que controla valor por defecto del parámetro TraspasoPortesAutomatico
        /// </summary>
        public bool _Control_Traspaso_Portes_Auto = false;

        /// <summary>
        /// Nombre del documento de origen en el traspaso.
        /// Por defecto, "pedido".
        /// </summary>
        public string _NombreDocOrigen = "pedido";

        /// <summary>
        /// Variable que controla el traspaso de documentos de origen que son ticketes
        /// Si es la empresa donde se ha de guardar el documento destino,
        /// entonces, el nombre de documento origen será "Ticket" y 
        /// el nombre de la cuenta será "Cliente", por defecto.
        /// </summary>
        public string _NombreCuenta = "Cliente";

        /// <summary>
        /// Variable que controla el parámetro relacionado en el Call Center.
        /// </summary>
        public bool _Control_TraspSoloUnidStock = true;

        /// <summary>
        /// Variable que controla el parámetro relacionado en el Call Center.
        /// </summary>
        public bool _Control_TraspasarTodasUnidades = true;

        /// <summary>
        /// Variable que controla valor por defecto del parámetro TraspasarTodasUnidades
        /// </summary>
        public bool _Valor_Control_TraspasarTodasUnidades = true;

        /// <summary>
        /// Variable que controla el parámetro relacionado en el Call Center.
        /// </summary>
        public bool _Control_TraspasarTodosComentarios = true;

        /// <summary>
        /// Variable que controla valor por defecto del parámetro TraspasarTodosComentarios
        /// </summary>
        public bool _Valor_Control_TraspasarTodosComentarios = true;

        /// <summary>
        /// Variable que controla el parámetro relacionado en el Call Center.
        /// </summary>
        public bool _Control_InsertarComentarioDocumento = true;

        /// <summary>
        /// Variable que controla el parámetro relacionado en el Call Center.
        /// </summary>
        public string _Texto_InsertarComentarioDocumento = "";

        /// <summary>
        /// Variable que controla el parámetro relacionado en el Call Center.
        /// </summary>
        public bool _Control_InsertarReferencia = true;

        /// <summary>
        /// Variable que controla el parámetro relacionado en el Call Center.
        /// </summary>
        public string _Texto_InsertarReferencia = "";

        /// <summary>
        /// Permite definir los documentos que son destino en los
        /// traspasos en Call center.
        /// </summary>
        public List<_DestinosTraspaso> _Documentos_Destino = new List<_DestinosTraspaso>();

        /// <summary>
        /// Controla campos que han de ser obligatorios en el documento destino.
        /// </summary>
        public List<_CamposObligDocDestino> _CamposOblig_DocDestino =
            new List<_CamposObligDocDestino>();

        /// <summary>
        /// Controlar que no sea posible generar un documento destino
        /// si el vendedor es indefinido
        /// </summary>
        public bool _Control_Vendedor = true;

        /// <summary>
        /// Controlar que no sea posible generar un documento destino
        /// si el operario es indefinido
        /// </summary>
        public bool _Control_Operario = true;

        /// <summary>
        /// Controlar que no sea posible generar un documento destino
        /// si la obra está a nulo
        /// </summary>
        public bool _Control_Obra = true;

        /// <summary>
        /// Controlar que no sea posible generar un documento destino
        /// si el almacén está a nulo
        /// </summary>
        public bool _Control_Almacen = true;

        /// <summary>
        /// Controlar que no sea posible generar un documento destino
        /// si la forma de cobro está a nulo
        /// </summary>
        public bool _Control_FormaPago = true;

        /// <summary>
        /// Definición de los documentos de destino posibles en
        /// call center
        /// </summary>
        public enum _DestinosTraspaso
        {
            /// <summary>
            /// Members are numbered from 0 in declaration order, so ticket is 0 and
            /// devoluciondeposito is 4. Inserting or reordering members shifts these numbers, and
            /// any value stored or compared as an integer would then point to a different
            /// destination. _Documentos_Destino starts empty, so no destination is listed until
            /// entries are added. A List also accepts the same destination more than once.
            /// </summary>
            ticket,
            albaran,
            pedido,
            /// <summary>
            /// Deposit and deposit return are separate members, so allowing both needs both entries
            /// in _Documentos_Destino.
            /// </summary>
            deposito,
            devoluciondeposito
        }

        /// <summary>
        /// Definición de los campos obligatorios en llamadas de call center
        /// </summary>
        public enum _CamposObligDocDestino
        {
            /// <summary>
            /// The same numbering rule applies here: vendedor is 0 and numero is 5. Reordering
            /// members changes the integer behind each field. _CamposOblig_DocDestino starts empty
            /// and accepts duplicate entries. These values run parallel to the boolean flags
            /// _Control_Vendedor, _Control_Operario, _Control_Obra, _Control_Almacen and
            /// _Control_FormaPago. Nothing in this class keeps the list and the flags in step, so
            /// changing one leaves the other as it was.
            /// </summary>
            vendedor,
            operario,
            obra,
            almacen,
            formapago,
            /// <summary>
            /// Numero has no matching boolean _Control_ flag in this class. It can only be marked
            /// as required through the _CamposOblig_DocDestino list.
            /// </summary>
            numero
        }

        /// <summary>
        /// Variable que controla si se ha de aplicar o no si existe
        /// caja activa.
        /// </summary>
        public bool _Control_Aplicar_Caja_Activa = true;

        /// <summary>
        /// Controla si se ha de aplicar la letra del documento origen a la
        /// factura.
        /// </summary>
        public bool _Control_Letra_Documento_Origen = true;
    }
}
