using brinoria.db;

namespace brinoria.docscompra
{
    /// <summary>
    /// Gestión de una línea de documento de compra de tipo Factura.
    /// </summary>
    public partial class ewDocCompraLinFACTURA : ewDocCompraLinALBARAN
    {

        #region ***CAMPOS

        #endregion

        #region ***METODOS

        #region Save

        /// <summary>
        /// Guarda los datos de la línea de documento de compra de tipo Factura en la base de datos.
        /// </summary>
        /// <param name="tlForzar">Indica si es necesario Forzar el guardado de la línea de documento.</param>
        /// <returns>Devuelve si el guardado de la línea de documento compra se ha realizado correctamente.</returns>
        protected internal override bool _SaveLineas(bool tlForzar = false)
        {
            string tcSql = string.Empty;

            // An invoice without a number cannot own stored lines, so this is refused and logged.
            if (string.IsNullOrWhiteSpace(_oDocumentoRef._Numero))
                // El Documento Padre debe tener un Numero
            {
                DB.Escribir_En_Log_Analisis("Save línea compra: Número vacio", DB.Modo_Analisis.Basico);
                return false;
            }

            // A read-only invoice reports success without writing, so callers don't treat the skip
            // as a failure; tlForzar overrides this.
            if (_oDocumentoRef._Solo_Lectura && !tlForzar)
            {
                return true;
            }

            // Virtual lines are never stored but still count as saved.
            if (_LineaVirtual)
            {
                return true;
            }

            _Addons_Save(interficies.TipoExecute.Before);
            var lbResult = SaveLineaAlbaran(tlForzar);
            // The Before hooks have already run even if this save fails, but the After hooks run
            // only on success.
            if (lbResult)
            {
                _Addons_Save(interficies.TipoExecute.After);
            }
            return lbResult;
            
        }
        #endregion

        #endregion
    }
}
