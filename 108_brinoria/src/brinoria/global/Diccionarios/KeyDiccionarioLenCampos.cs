namespace brinoria.@global.Diccionarios
{
    /// <summary>
    /// Claves del diccionario de longitudes de campos
    /// </summary>
    public enum KeyDiccionarioLenCampos
    {
        /// <summary>
        /// Longitud del campo familia de la tabla WNETWWW
        /// </summary>
        wn_familia,
        /// <summary>
        /// Longitud del campo marca de la tabla WNETWWW
        /// </summary>
        wn_marcas,
        /// <summary>
        /// Longitud del campo tarifa de la tabla WNETWWW
        /// </summary>
        wn_tarifas,
        /// <summary>
        /// Longitud del campo subfamilia de la tabla WNETWWW
        /// </summary>
        wn_subfamilia,
        /// <summary>
        /// Longitud del campo ruta de la tabla WNETWWW
        /// </summary>
        wn_ruta,
        /// <summary>
        /// Longitud del campo vendedor de la tabla WNETWWW
        /// </summary>
        wn_vendedor,
        /// <summary>
        /// Longitud del campo familia SG2 de la tabla WNETWWW
        /// </summary>
        wn_familias,
        /// <summary>
        /// Longitud del campo articulo de la tabla WNETWWW
        /// </summary>
        wn_articulo,
        /// <summary>
        /// Longitud del campo dígitos de la tabla WNETWWW
        /// </summary>
        wn_digitos,
        /// <summary>
        /// Longitud del campo obra de la tabla WNETWWW
        /// </summary>
        wn_obra,
        /// <summary>
        /// Longitud del campo serie de la tabla WNETWWW
        /// </summary>
        wn_serie,
        /// <summary>
        /// Longitud del campo barras de la tabla WNETWWW
        /// </summary>
        wn_barras,
        /// <summary>
        /// Longitud del campo talla de la tabla WNETWWW
        /// </summary>
        wn_talla,
        /// <summary>
        /// Longitud del campo color de la tabla WNETWWW
        /// </summary>
        wn_color,
        /// <summary>
        /// Longitud del campo grupo de tallas de la tabla WNETWWW
        /// </summary>
        wn_gruptall,
        /// <summary>
        /// Longitud del campo grupo de colores de la tabla WNETWWW
        /// </summary>
        wn_grupcolo,
        /// <summary>
        /// Longitud del campo notas de la tabla WNETWWW
        /// </summary>
        wn_notas,
        /// <summary>
        /// Longitud del campo nombre del cliente de la tabla WNETWWW
        /// </summary>
        wn_nombrecliente,
        /// <summary>
        /// Longitud del campo nombre del proveedor de la tabla WNETWWW
        /// </summary>
        wn_nombreproveed,
        /// <summary>
        /// Longitud del campo secundaria de la tabla WNETWWW
        /// </summary>
        wn_secundarias,
        /// <summary>
        /// Longitud del campo técnico de la tabla WNETWWW
        /// </summary>
        wn_tecnico,
        /// <summary>
        /// Longitud del campo actividad de la tabla WNETWWW
        /// </summary>
        wn_actividad,
        /// <summary>
        /// Longitud del campo almacen de la tabla WNETWWW
        /// </summary>
        wn_almacen,
        /// <summary>
        /// Longitud del campo zona de la tabla WNETWWW
        /// </summary>
        wn_zona,
        /// <summary>
        /// Longitud del campo forma de pago de la tabla WNETWWW
        /// </summary>
        wn_fpag,
        /// <summary>
        /// Longitud del campo nombre del artículo de la tabla WNETWWW
        /// </summary>
        wn_nombrearticulo,
        /// <summary>
        /// Longitud del campo nombre de la familia de la tabla WNETWWW
        /// </summary>
        wn_nombrefamilia,
        /// <summary>
        /// Longitud del campo nombre del idioma de la tabla WNETWWW
        /// </summary>
        wn_nombreidiart,
        /// <summary>
        /// Longitud del campo nombre de la marca de la tabla WNETWWW
        /// </summary>
        wn_nombremarca,
        /// <summary>
        /// Longitud del campo nombre de la subfamilia de la tabla WNETWWW
        /// </summary>
        wn_nombresubfam,
        /// <summary>
        /// Longitud del campo de la tabla WNETWWW
        /// </summary>
        wn_factcompra,
        /// <summary>
        /// Longitud del campo cif de la tabla WNETWWW
        /// </summary>
        wn_cif,
        /// <summary>
        /// Longitud del campo lindesc de la tabla WNETWWW
        /// </summary>
        wn_lindesc,
        /// <summary>
        /// Longitud del campo analiticocompleto de la tabla WNETWWW
        /// </summary>
        wn_analiticocompleto,
        // Written from their callers in 024 (Negocio/Mantes/frmEmpresaFactuCert.cs)
        CampoNumAlbaran
    }
}
