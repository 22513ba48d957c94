using System;

using brinoria;
using brinoria.@global;
using brinoria.functions;
using brinoria.objetos;
using gardenix.factucert.Negocio;
using gardenix.factucert.Visual.UserControls;
using gardenix.factucert.Negocio.Clases;
using System.Windows.Forms;
using brinoria.botones;
using brinoria.docsven;
using brinoria.docventatpv;

namespace gardenix.factucert.Visual.Forms
{
    /// <summary>
    /// Formulario de Imputación de Albaranes a facturas.
    /// </summary>
    public partial class frmImpAlbFactuCert : frmBaseFactuCert
    {
        #region ***** Métodos Externos  *****
        /// <summary>
        /// Activa o desactiva el control de fecha y su icono de cambio de fecha, dependiendo del Factucert está activo o no.
        /// </summary>
        private void ctrlFechaFacturaActivo()
        {
            // The date stays editable for non-certifiable series. It is also editable for
            // certifiable ones when posting is disabled. Only a certifiable series with posting
            // enabled goes through controlarFecha.
            if (!serieCertificable())
            {
                _dtFechaFactura.Enabled = true;
                ocultarIconoCambioFechaFactura();
                return;
            }
            if (_chContabilizarFactura.Enabled)
            {
                controlarFecha();
            }
            else
            {
                _dtFechaFactura.Enabled = true;
                ocultarIconoCambioFechaFactura();
            }
        }
        /// <summary>
        /// Guarda los valores iniciales del DatosAdicionales que necesitamos para posteriormente poder actualizar en Factucert Libros IVA.
        /// </summary>
        /// <param name="toDocumento"></param>
        private void guardarValoresIniciales(dynamic toDocumento)
        {
            // Only FRA and TPV documents supply values. For any other document, or null, the
            // previous initial values are kept.
            DatosAdicionalesFacturarAlbaran loDatosAdicionales = null;
            // Documento de venta de tipo factura.
            if (toDocumento != null && toDocumento is obveVanFRA)
                loDatosAdicionales = toDocumento._Addons["FACTUCERT"]._DatosAdicionales;
            // Documento de venta de tipo ticket.
            else if (toDocumento != null && toDocumento is obveVanTPV)
                loDatosAdicionales = toDocumento._Addons["FACTUCERT"]._DatosAdicionalesFactura;

            if (loDatosAdicionales != null)
            {
                _cIniModAutoriz = loDatosAdicionales._ModAutoriz;
                _cIniModAutorif = loDatosAdicionales._ModAutorif;
            }
        }
        /// <summary>
        /// Proponer la serie por defecto según el tipo de crear factura visible.
        /// </summary>
        private void _txtTipoCrearFactura__Codigo_Cambiado()
        {
            proponerSerieDefecto();
            // The null check short-circuits, so _Activar is read only when a configuration exists.
            bool llVeriFactu = FACTUCERT._FactuCertConfig != null && FACTUCERT._FactuCertConfig._SistemaCertificacionVeriFactu;
            if (!llVeriFactu || !FACTUCERT._FactuCertConfig._Activar)
                return;
            ctrlVisibilidadTpAcuerdos();
        }
        /// <summary>
        /// Metodo para comprobar si el valor al que se ha cambiado el control es correcto o no.
        /// Tambien en el caso de que no se admite, se resetea la serie que tenia.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="tcValorCandidato"></param>
        /// <param name="tlOk"></param>
        private void Control__txtSerie__Codigo_Cambiado_Before_Extended(object sender, string tcValorCandidato, ref bool tlOk)
        {
            //Comprobar si esta activo el modulo y si permite series no certificadas
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("Wl_SerFact")) && !FACTUCERT._FactuCertConfig._No_cert)
                if (FACTUCERT.SerieNoCertificada(tcValorCandidato))
                {
                    // Return here so the type-specific checks below do not show a second message
                    // for the same candidate.
                    tlOk = false;
                    _oForm._MessageBox($"No se puede seleccionar la serie {tcValorCandidato}, ya que está configurada como serie no certificable y en la configuración del Add-on Facturación certificada, está desactivada la opción: Permitir emitir documentos no certificados/certificados por otro software.", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    return;
                }

            // An empty or blank candidate is accepted without checking it against the invoice
            // type.
            if (string.IsNullOrWhiteSpace(tcValorCandidato)) return;
            
            // Comprobar si el modo de la factura es correcto
            if (_txtTipoCrearFactura != null)
            {
                // Convert.ToInt16 throws if _Codigo is not numeric. Only types 0, 1 and 2 are
                // checked, so any other value accepts every series. Since tip has a single value,
                // at most one of the three messages appears.
                short tip = Convert.ToInt16(_txtTipoCrearFactura._Codigo);
                if ((tip == 2) && FACTUCERT.SerieNoCertificada(tcValorCandidato))
                {
                    tlOk = false;
                    _oForm._MessageBox($"Para generar una factura 'Certificable' la serie seleccionada tiene que ser necesariamente certificable.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }

                if ((tip == 1) && FACTUCERT.SerieNoCertificada(tcValorCandidato))
                {
                    tlOk = false;
                    _oForm._MessageBox($"Para generar una factura 'Borrador' la serie seleccionada tiene que ser necesariamente certificable.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }

                // Type 0 is the reverse rule: the series must be non-certifiable.
                if ((tip == 0) && !FACTUCERT.SerieNoCertificada(tcValorCandidato))
                {
                    tlOk = false;
                    _oForm._MessageBox($"Para generar una factura 'No Certificable' la serie seleccionada tiene que ser necesariamente NO certificable.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }
            }
        }
        /// <summary>
        /// Activa o desactiva el control de fecha y su icono de cambio de fecha, dependiendo al método interno que llama.
        /// Y controla la visibilidad del campo NO SUJETO DESGL AGENC y sus tipos de acuerdo, según la serie seleccionada.
        /// </summary>
        private void Control__txtSerie__Codigo_Cambiado()
        {
            ctrlFechaFacturaActivo();
            // Same guard as on the type change: agreement types are handled only when VeriFactu is
            // both the certification system and active.
            bool llVeriFactu = FACTUCERT._FactuCertConfig != null && FACTUCERT._FactuCertConfig._SistemaCertificacionVeriFactu;
            if (!llVeriFactu || !FACTUCERT._FactuCertConfig._Activar)
                return;
            ctrlVisibilidadTpAcuerdos();
        }
        /// <summary>
        /// Añade al Browse los registros de la tabla personalizada asociada a él.
        /// </summary>
        /// <param name="e"></param>
        private void FrmImpAlbFactuCert__onDataTablePersonalizadoSet(btBrowser.EventArgBrowser e)
        {
            // Work on a copy so the browse table in the event is replaced only when there are
            // custom rows. Otherwise it is left as it was and only the copy is disposed.
            var loTablaBrow = e.ValueDataTable.Copy();
            var loTablaPers = FACTUCERT._DatatablePersonalizadoBrowSimplificada(_btBrowSimplificada);
            if (loTablaPers != null && loTablaPers.Rows.Count > 0)
            {
                // Both tables need a "factura" column. With it as the primary key, Merge
                // overwrites rows that share a factura value instead of duplicating them.
                loTablaBrow.PrimaryKey = new[] { loTablaBrow.Columns["factura"] };
                loTablaPers.PrimaryKey = new[] { loTablaPers.Columns["factura"] };

                // Custom rows win over existing rows with the same factura; new factura values are
                // appended.
                loTablaBrow.Merge(loTablaPers);

                var loTablaOrdena = loTablaBrow.DefaultView;
                // Newest year and date come first, and ties are ordered by factura so the list
                // order is stable.
                loTablaOrdena.Sort = "ejercicio desc, fecha desc, factura asc";
                loTablaBrow = loTablaOrdena.ToTable();
                // A separate copy is handed to the event because loTablaBrow is disposed below.
                e.ValueDataTable = loTablaBrow.Copy();
            }
            // Both local tables are always disposed, whether a merge happened or not.
            FUNCTIONS._DisposeDatatable(loTablaBrow);
            FUNCTIONS._DisposeDatatable(loTablaPers);
        }
        #endregion
    }
}
