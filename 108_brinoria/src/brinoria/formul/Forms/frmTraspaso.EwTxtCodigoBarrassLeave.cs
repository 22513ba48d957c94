/*
 * When the barcode box loses focus, the scanned code is looked up as an article and matched
 * against the document lines by article code, and also by size and colour when the article uses
 * them. The scan goes to the first matching grid row not yet at its limit, through
 * AsignarPorBarras. If every match is full, it can still go to the first match when
 * ExcederPendientes is set; otherwise a message is shown. The box is then cleared and refocused,
 * and when every row has reached its maximum, the accept button is clicked.
 */
using System;
using brinoria.interficies;

namespace brinoria.formul.Forms
{
    public partial class frmTraspaso : FormDialog, brinoria.interficies.IProgresoObserver<ewbase.ProgresoProceso>
    {
        #region --- Control Códigos de barras
        
        private void ewTxtCodigoBarrass_Leave(object sender, EventArgs e)
        {
            string _CodigoBarras = ewTxtCodigoBarrass.Text;

            // Blank or whitespace input returns at once, without clearing the box or moving focus.
            if (!string.IsNullOrWhiteSpace(_CodigoBarras))
            {
                int nindex;

                brinoria.articulo.Articulo art = new brinoria.articulo.Articulo();
                // The first document line is passed to the barcode lookup, so the search can use
                // that line's document settings; it stays null if that line is null.
                brinoria.interficies.IDocumentLinea _Documento_bulto = null;
                bool asignado = false;
                bool canExced = false;
                bool _CancelLisArt = false;

                string _RetMsgBarras;
                decimal _Unidades;
                decimal _PesoPrecio;
                decimal _Unicaja;
                decimal _UnidAgrup;
                string _NombreArticulo;
                string _Agrupacion;

                _Unidades = 0;
                _PesoPrecio = 0;
                _CancelLisArt = false;
                _Unicaja = 0;
                _Agrupacion = "";
                _UnidAgrup = 0;
                _NombreArticulo = "";

                //Incialización
                if (_Documento._Lineas[0] != null)
                {
                    //Documento para saber si controla bultos o n
                    _Documento_bulto = (IDocumentLinea)_Documento._Lineas[0];
                }

                // The lookup object starts with zero and empty values and is passed by ref, so the
                // search can fill in the scanned quantities that AsignarPorBarras later applies.
                brinoria.articulo.BuscarPorBarras buscarcoinBarras = new brinoria.articulo.BuscarPorBarras
                {
                    _NombreArticulo = _NombreArticulo,
                    _Unidades = _Unidades,
                    _PesoPrecio = _PesoPrecio,
                    _CancelLisArt = _CancelLisArt,
                    _Unicaja = _Unicaja,
                    _Agrupacion = _Agrupacion,
                    _UnidAgrup = _UnidAgrup
                };

                //buscamos en general portando sin arituclo y lista precios
                //ERP-442: si el artículo existe en más de una lista, se pasa la lista de documento al método buscar código de barras en artículos
                if (art._Buscar_Por_Barras(_CodigoBarras, ref buscarcoinBarras, "", _Documento_bulto))
                {
                    // nindex walks the lines in step with the grid rows, so row nindex is taken to
                    // show line nindex.
                    nindex = 0;
                    int nIndexEncontrado = -1;
                    object _Encontrado = null;
                    // Comprobamos que el código de barrach pertenece a las líneas del dodumento
                    foreach (var _Linea in _Documento._Lineas)
                    {
                        bool _Coincidencia = _Linea._Articulo == art._Codigo;

                        if (art._Con_TallasyColores)
                            _Coincidencia = _Coincidencia && _Linea._Talla.TrimEnd() == art._Talla.TrimEnd();

                        if (art._Con_TallasyColores)
                            _Coincidencia = _Coincidencia && _Linea._Color.TrimEnd() == art._Color.TrimEnd();

                        if (_Coincidencia)
                        {
                            // The first match is remembered even when its row is full, because the
                            // ExcederPendientes branch assigns to it.
                            if (nIndexEncontrado.Equals(-1))
                            {
                                nIndexEncontrado = nindex;
                                _Encontrado = _Linea;
                            }

                            if (NoExcede(ewgridDetalle.Rows[nindex]))
                            {
                                asignado = true;
                                canExced = false;
                                AsignarPorBarras(nindex, _Linea, buscarcoinBarras);
                                break;
                            }
                            // canExced ends true only when every matching row was full, which
                            // picks the message below.
                            canExced = true;
                        }
                        nindex = nindex + 1;
                    }

                    //ERP-463 Si no se encuentra el artículo en el documento y hemos configurado la opción "Excedir Pendientes" en la licencia sage pickings
                    // el artículo se introduce en la primera fila
                    if (!asignado)
                        if (ExcederPendientes && nIndexEncontrado != -1)
                        {
                            // This assigns to the first matching line even though its row is
                            // already at its maximum.
                            asignado = true;
                            canExced = false;
                            AsignarPorBarras(nIndexEncontrado, (dynamic)_Encontrado, buscarcoinBarras);
                        }
                        else
                        {
                            // A full row gives the maximum-reached message; no matching line gives
                            // the not-in-lines message.
                            _RetMsgBarras = canExced ? "Se ha llegado al máximo de unidades para el traspaso" : string.Format("El codigo {0} no existe en las lineas", _CodigoBarras);
                            mostrarMensajeExclamativo(_RetMsgBarras);
                        }
                }
                else
                    mostrarMensajeExclamativo(string.Format("No se ha encontrado el codigo {0}", _CodigoBarras));
                //limpiamos y ponemos el foco
                ewTxtCodigoBarrass.Text = "";
                // The box is cleared whether or not the scan was assigned, ready for the next
                // scan.
                ewTxtCodigoBarrass.Focus();

                //saltamos si hay pendientes
                if (asignado)
                {
                    // asignado is reused here to mean that every row is complete; one unfinished
                    // row makes it false.
                    asignado = true;
                    for (int i = 0; i < ewgridDetalle.Rows.Count; i++)
                    {
                        // Rows worked in boxes compare boxes against their maximum, and all other
                        // rows compare units.
                        if (ewgridDetalle.Rows[i].Cells[_nIndexColUnidadTrabajo].Value.Equals(UnidadesTrabajo.cajas.ToString()))
                            asignado &= System.Convert.ToDecimal(ewgridDetalle.Rows[i].Cells[_nIndexColMaximoCajas].Value) == System.Convert.ToDecimal(ewgridDetalle.Rows[i].Cells[_nIndexColCajasTraspaso].Value);
                        else
                            asignado &= System.Convert.ToDecimal(ewgridDetalle.Rows[i].Cells[_nIndexColMaximoUnidades].Value) == System.Convert.ToDecimal(ewgridDetalle.Rows[i].Cells[_nIndexColUnidadesTraspaso].Value);
                    }

                    if (asignado)
                    {
                        // The document is accepted automatically once the last pending quantity
                        // has been scanned.
                        btDocAceptar1.PerformClick();
                    }
                }
            }
        }
        #endregion
    }
}
