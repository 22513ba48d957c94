using System;
using brinoria.articulo;
using System.Data;
using System.Windows.Forms;

namespace brinoria.interficies
{
    /// <summary>
    /// Extension attached to each document line; _CabeceraDocumento gives access to the header
    /// extension.
    /// </summary>
    public interface IExtensionDocsDocumentoLinea
    {
        #region propiedades

        /// <summary>
        /// Permite almacenar el esquema de una entidad especfica relacionada 
        /// con la cabecera en la extension de la linea. Con ello no es necesario
        /// sobreescribir las propiedades añadidas. Hace las veces de puente a 
        /// los documentos de venta/compra.
        /// </summary>
        object _CabeceraDocumento { get; set; }

        TipoExecute _eBeforeAfter { get; set; }

        #endregion

        /// <summary>
        /// Carga los datos necesarios de la entidad correspondiente a esta linea.
        /// </summary>
        /// <param name="tdrLinea">Fila que contendrá los campos necesarios que deben añadirse 
        /// en las propiedades de la extensión.</param>
        /// <returns></returns>
        bool _Load(DataRow tdrLinea);

        /// <summary>
        /// Saves the extension data for this line.
        /// </summary>
        bool _Save();

        /// <summary>
        /// Notifications after a line is added or inserted; the insert reports its position.
        /// </summary>
        void _AddedLinea();

        void _InsertedLinea(Int32 tnInserLinea);

        /// <summary>
        /// tlCabecera marks a delete driven by the header, tlUltimo the last line and tlForzar a
        /// forced delete.
        /// </summary>
        bool _Delete(bool tlCabecera = true, bool tlUltimo = false, bool tlForzar = false);

        void _Calcular_Comision();

        void _Anular_Linea();

        /// <summary>
        /// tbDelete marks that served quantities are being handled because of a deletion.
        /// </summary>
        bool _GestionarServidas(bool tbDelete);

        IDocumentLinea _LineaDocumento { get; set; }

        /// <summary>
        /// With tlModificarUnidades true the units may change during the recalculation.
        /// </summary>
        void _Recalcular_Linea(bool tlModificarUnidades = false);

        /// <summary>
        /// Recalcula el coste.
        /// </summary>
        /// <returns></returns>
        void _Recalcular_Coste();

        /// <summary>
        /// Recalcula las lineas según ofertas o tarifas.
        /// </summary>
        void _Recalcular_Precio(bool tlModifUnid = false);

        /// <summary>
        /// Realiza el cálculo del importe.
        /// </summary>
        void _Recalcular_Importe(bool tlRevisarPrecio = true, bool tbNoAplicarPuntVerd = false);

        /// <summary>
        /// Validates an item and may change the units, weight, box units, barcode flag and grouping
        /// through the ref parameters.
        /// </summary>
        bool _Validar_Articulo(brinoria.articulo.Articulo toArticulo, ref Decimal tnUnidades, ref decimal tnPeso, ref Decimal tnUniCaja, ref bool tlEsCodigoBarras, ref string tcAgrupacion, ref decimal tnUnidAgrup);

        void _Error(IEWException toException);

        /// <summary>
        /// Clona en si misma la extensión de la linea que recibe del parámetro de entrada.
        /// </summary>
        /// <param name="toLinea"> Linea con la extensión a clonar </param>
        void _Clonar(IDocumentLinea toLinea);

        /// <summary>
        /// Obtiene la propiedad solicitada de la extensión
        /// </summary>
        /// <param name="tcNomProp"></param>
        /// <returns></returns>
        object _GetPropertyValue(string tcNomProp);

        /// <summary>
        /// Inicializa el valor de la propiedad solicitada a la extensión con el valor recibido
        /// </summary>
        /// <param name="tcNomProp"></param>
        /// <param name="toValue"></param>
        void _SetPropertyValue(string tcNomProp, object toValue);

        /// <summary>
        /// Función para abrir la venta del formulario que permite insertar los artículos del escandallo.
        /// </summary>
        /// <param name="componentes">DataTable que contiene los componentes.</param>
        /// <param name="respuesta">Parámetro por el que se le pasa el DialogResult.</param>
        bool _Insertar_Articulos_Escandallo(DataTable componentes, ref DialogResult respuesta);

        /// <summary>
        /// Función para abrir la venta del formulario que permite insertar los artículos de una oferta estructurada.
        /// </summary>
        /// <param name="componentes">DataTable que contiene los componentes.</param>
        /// <param name="respuesta">Parámetro por el que se le pasa el DialogResult.</param>
        /// <param name="tlModifUnid">Parámetro que se le pasa al recalculo de precios para ver si queremos modificar las unidades.</param>
        bool _Insertar_Articulos_Oferta(DataTable componentes, ref DialogResult respuesta, bool tlModifUnid);

        /// <summary>
        /// Indica si existe una línea origen.
        /// </summary>
        /// <param name="permitircontinuar">Parámetro de retorno.</param>
        void _ExisteLineaOrigen(ref bool permitircontinuar);


        /// <summary>
        /// Modifica el número de la línea del documento.
        /// </summary>
        /// <param name="linidestino">Parámetro de retorno.</param>
        bool _Cambio_Numero_Linea(int linidestino);

        /// <summary>
        /// Función para marcar líneas traspasadas.
        /// </summary>
        /// <returns>Bool indicando si se ha marcado o no.</returns>
        bool _ActualizarMarcaDocumentoTraspasado();


    }
}
