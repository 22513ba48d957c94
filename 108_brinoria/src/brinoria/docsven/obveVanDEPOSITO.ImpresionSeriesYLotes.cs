using brinoria.docventatpv;
using brinoria.functions;
using brinoria.global;
using brinoria.interficies;
using brinoria.lote.Clases;
using brinoria.serie;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.docsven
{
    /// <summary>
    /// Implementación del DEPÓSITO de VENTA
    /// </summary>
    public partial class obveVanDEPOSITO : Docsven.obveVan<obveVanCabDEPOSITO, obveVanLinDEPOSITO, obveVanPieDEPOSITO>,
           IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider, IDocumentoImprimibleVFP
    {
        #region IDocumentoImprimible
        #endregion

        /// <summary>
        /// Público porque es usado desde otros proyectos. (antes estaba en el objeto de negocio, pero al marcarlo obsoleto, se ha movido aqui)
        /// Mantengo el objeto de negocio porque se puede llamar desde memos del pliego
        /// </summary>
        public string _To_Albaran(Dictionary<string, object> toParam)
        {
            int lnTipoDoc;
            DateTime ldFechaFra;
            string lcAlmacen, lcCliente;
            string lcVendedor, lcOperario;
            obveVanTPV aoDocDestino;
            string lcObra;
            bool toActualizarCoste;
            string lcFormaPago;
            bool lInsertarComentario;
            lcAlmacen = lcCliente = lcVendedor = lcOperario = lcObra = lcFormaPago = "";

            var cPar = new Docsven.ConfiguracionTraspasoVenta(toParam);
            lnTipoDoc = cPar._TipoDoc;
            ldFechaFra = cPar._Fecha;
            lcAlmacen = cPar._Almacen;
            lcCliente = cPar._Cliente;
            lcVendedor = cPar._Vendedor;
            lcOperario = cPar._Operario;
            aoDocDestino = (obveVanTPV)cPar._DocumentoDestino;
            lcObra = cPar._Obra;
            toActualizarCoste = cPar._ActualizarCoste;
            lcFormaPago = cPar._FormaPago;
            lInsertarComentario = cPar._InsertarComentario;
            var lcNumero = cPar._Numero;
            var lcLetra = cPar._Letra;

            // finalmente creamos el objeto asociado
            bool EsNuevo = false;
            bool lSoloLectura = true;
            if (aoDocDestino == null)
            {
                aoDocDestino = new obveVanTPV();
                //Si el objeto destino no estaba creado previamente
                if (lnTipoDoc == (int)Factura.TipoDoc.Factura)
                {
                    //Si es factura, en el 
                    //objeto tpv le indicamos que Cab.Tipo_Doc será FACTURA
                    //en las otras llamadas de traspaso anteriores, 
                    //el campo de cabecera a ALBARAN, para que 
                    //el _New indique que se creará 1 fichero de cabecera
                    aoDocDestino._Cabecera._Tipo_Doc = (int)Factura.TipoDoc.Factura;
                }

                //Creamos el objeto destino si no partíamos de uno anteriormente creado
                if (!string.IsNullOrWhiteSpace(lcNumero))
                {//se traspasa con un número de documento indicado
                    // A true result from _New lets the transfer go on. On false, the block below
                    // shows the read-only message, or the document's own _Mensaje_Error if it has
                    // one.
                    lSoloLectura = aoDocDestino._New(_Empresa, lcLetra, lcNumero);
                }
                else
                {
                    //Puede llevar grabado número de serie (_Alterpage se encargará de inicializar el número correcto
                    lSoloLectura = aoDocDestino._New(_Empresa, lcLetra, "");
                }
                // EsNuevo is only true when the destination was created here; To_Documento
                // receives it to tell a new target from one passed in through the parameters.
                EsNuevo = true;
            }
            else
            {
                // An existing destination document comes in, so lSoloLectura is set to true when
                // it is not read-only. From here on, true means the destination may be written,
                // the same sense as the value returned by _New.
                lSoloLectura = !aoDocDestino._Solo_Lectura;
            }
            // When the destination cannot be written, an empty string is returned and no transfer
            // is made. Callers must treat "" as "nothing created".
            if (!lSoloLectura)
            {
                string lcMsg = "El usuario activo tiene acceso a esta pantalla de solo lectura." + Environment.NewLine +
                    "No se permite crear/modificar albaranes de venta.";
                // An error text set by the destination replaces the generic read-only message, so
                // the user sees the specific cause.
                if (!string.IsNullOrWhiteSpace(aoDocDestino._Mensaje_Error))
                {
                    lcMsg = aoDocDestino._Mensaje_Error;
                }
                _MessageBox(lcMsg, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return "";
            }
            // Albaran is passed as the source line type, while lnTipoDoc sets what the destination
            // becomes.
            return To_Documento(lnTipoDoc, ldFechaFra, (int)Factura.TipoDoc.Albaran, aoDocDestino, EsNuevo, cPar,
                                lcCliente, lcVendedor, lcOperario, lcObra, toActualizarCoste, lcAlmacen,
                                lcFormaPago, lInsertarComentario, cPar._ActualizarCambio, cPar._Divisa, cPar._Cambio);
        }

        #region IDocumentoImprimibleVFP
        /// <summary>
        /// VFP crea una sola instancia por documento.
        /// </summary>
        public bool _Show_Print(int tnAbrirEn = 1)
        {
            // A document without a number has never been saved, so nothing is printed and false is
            // returned.
            if (string.IsNullOrWhiteSpace(_Numero))
                return false;

            // Si esta vacío avisamos.
            if (_Documento_Vacio())
            {
                FUNCTIONS._MessageBox(
                            "El documento está vacío." + Environment.NewLine +
                            "No se puede imprimir este documento.",
                            MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                return false;
            }

            // Guardamos datos en el objeto
            _Save();

            // The document is saved just before, so printing and the reload work on the saved
            // data.
            var lResultadoCorrecto = _DocPrint._Show_Print(tnAbrirEn);
            if (lResultadoCorrecto)
            {
                // Empresa, number and series are read before _DescargarDatos, so the reload below
                // uses the keys the document had when it was printed.
                var lcEmpresa = _Empresa;
                var lcNumero = _Numero;
                var lcSerie = _Letra;

                // Cuando el documento se ha impreso recargamos el documento para ponerlo en solo lectura.
                _Printed();
                // The order matters: mark as printed, unload, then reload with the same keys, so
                // the document comes back read-only.
                _DescargarDatos();
                _Load(lcEmpresa, lcNumero, lcSerie, "GESTION");
            }
            return lResultadoCorrecto;
        }
        #endregion

        #region SERIES
        /// <summary>
        /// An empty document reports no serial numbers, so deleting it skips the series checks.
        /// </summary>
        public override bool _Contiene_Series()
        {
            // Al borrar un doumento vacio no miraremos las series para que no de error.
            if (_Documento_Vacio())
                return false;

            return this.__Contiene_Series_Deposito();

        }

        /// <summary>
        /// True is returned when series are not in use or the document holds none. The
        /// deposit-specific deletion check only runs when both apply.
        /// </summary>
        public override bool _Comprobaciones_Borrado_Series()
        {
            // Añadimos el contiene series porque sino entra en el interior y puede dar fallo.
            if (!_llSeries || !_Contiene_Series())
                return true;

            return this.__Comprobaciones_Borrado_Series_DepoVen();
        }
        #endregion
        #region LOTES

        public override bool _Contiene_Lotes()
        {
            return this.__Contiene_Lotes_Depoven();
        }

        #endregion

        /// <summary>
        /// Publico porque se usa desde objetos flotantes.
        /// Al borrar un documento las líneas no traspasadas se borran folio opcional de traspasados
        /// </summary>
        /// <param name="tlPreguntaBorrar"></param>
        /// <returns></returns>
        public override bool _Comprobaciones_Antes_Delete_Documento(bool tlPreguntaBorrar = true)
        {
            bool lLlamarBaseComprobaciones_Antes_Delete_Documento = true;

            // When this check returns true, the base checks are skipped and false is returned, so
            // deletion does not go ahead.
            if (_Comprobaciones_Antes_Delete_Documento_Traspasado_Ejercicio()) //#5695 preguntamos si se quiere borrar el documento
            {
                lLlamarBaseComprobaciones_Antes_Delete_Documento = false;
            }
            else
            {
                // De esta manera si hay líneas traspasadas, no me muestra la pregunta de borrar o no borrar.
                var lcExistenLineasTraspasadas = _ExistenLineasTraspasadas();

                //====Documento Traspasado - Comprobación Fecha de Modificación====
                //================================================================
                if (lcExistenLineasTraspasadas && _Cabecera._Traspasado)
                {
                    _MessageBox("El documento está traspasado. " + Environment.NewLine + "No se puede borrar.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    lLlamarBaseComprobaciones_Antes_Delete_Documento = false;
                }
                else
                {
                    //Comprobamos cada línea cual está traspasada o no
                    int ln = 1;
                    // ln is the 1-based position of each line, passed with _Linea so each line can
                    // look up the document it was transferred to.
                    foreach (obveVanLinDEPOSITO lin in _Lineas)
                    {
                        // The first non-albaran line with a destination document found blocks
                        // deletion. The loop stops there.
                        if ((lin._Doc != (int)Factura.TipoDoc.Albaran) &&
                            lin._Buscar_Documento_Linea(lin._Linea, ln))
                        {
                            lLlamarBaseComprobaciones_Antes_Delete_Documento = false;
                            break;
                        }
                        ln++; //Para que vaya pasando la linea
                    }
                }

                // With no transferred lines, the read-only state is switched off for the base
                // checks and switched back on after them. With transferred lines it stays as it
                // is.
                if (!lcExistenLineasTraspasadas)
                    _Solo_Lectura_disabled = true;

                // The base checks, and with them the delete question, only run when nothing above
                // has already refused the deletion.
                lLlamarBaseComprobaciones_Antes_Delete_Documento = lLlamarBaseComprobaciones_Antes_Delete_Documento && base._Comprobaciones_Antes_Delete_Documento(tlPreguntaBorrar);
                if (!lcExistenLineasTraspasadas)
                    _Solo_Lectura_disabled = false;
            }
            return lLlamarBaseComprobaciones_Antes_Delete_Documento;
        }

        public override bool _Delete()
        {
            // The same rule as in the pre-delete checks applies: without transferred lines the
            // read-only state is lifted only for the length of the base delete.
            var leExistenLineasTraspasadas = _ExistenLineasTraspasadas();
            if (!leExistenLineasTraspasadas)
                _Solo_Lectura_disabled = true;
            var llOK = base._Delete();
            if (!leExistenLineasTraspasadas)
                _Solo_Lectura_disabled = false;

            return llOK;
        }

        private bool _ExistenLineasTraspasadas()
        {
            // Any line whose _Doc is not Albaran counts as transferred. An empty document has
            // none.
            return _Lineas.ToList().Any(lin => lin._Doc != (int)Factura.TipoDoc.Albaran);
        }

        #region Factory
        public override Docsven.IDocVenta<obveVanCabDEPOSITO,
                                    obveVanLinDEPOSITO, obveVanPieDEPOSITO> _NuevaInstanciaDocumento()
        {
            return new obveVanDEPOSITO();
        }
        #endregion
    }
}
