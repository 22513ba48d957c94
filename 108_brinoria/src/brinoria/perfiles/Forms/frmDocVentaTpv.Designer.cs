using System.Windows.Forms;

namespace brinoria.perfiles.Forms
{
    public partial class frmDocVentaTpv : frmGestionPerfil, brinoria.interficies.IFormReadOnlyFactura
    {
        #region "Events Globals _Events_DocVen"

        /// <summary>
        /// Event Camps Cabecera
        /// </summary>
        /// <param name="teCampo"></param>
        /// <param name="toewCampo"></param>
        private void _Events_DocVen__Event_Camps_Cab_Change(brinoria.docsven.CampsDocVentaCab teCampo, brinoria.ewbase.ewCampo toewCampo)
        {
            switch (teCampo)
            {
                case brinoria.docsven.CampsDocVentaCab.Fecha:
                    break;
                case brinoria.docsven.CampsDocVentaCab.Almacen:
                    break;
                case brinoria.docsven.CampsDocVentaCab.Vendedor:
                    break;
                case brinoria.docsven.CampsDocVentaCab.Operario:
                    break;
                case brinoria.docsven.CampsDocVentaCab.FormaPago:
                    break;
                case brinoria.docsven.CampsDocVentaCab.Divisa:
                    break;
                case brinoria.docsven.CampsDocVentaCab.IvaInc:
                    break;
                case brinoria.docsven.CampsDocVentaCab.Factura:
                    break;
                case brinoria.docsven.CampsDocVentaCab.Cambio:
                    break;
                case brinoria.docsven.CampsDocVentaCab.Comms:
                    break;
                case brinoria.docsven.CampsDocVentaCab.Env_cli:
                    break;
                case brinoria.docsven.CampsDocVentaCab.ImpDivisa:
                    break;
                case brinoria.docsven.CampsDocVentaCab.Litros:
                    break;
                case brinoria.docsven.CampsDocVentaCab.Peso:
                    break;
                case brinoria.docsven.CampsDocVentaCab.Obra:
                    break;
                case brinoria.docsven.CampsDocVentaCab.Observacio:
                    break;
                case brinoria.docsven.CampsDocVentaCab.Ruta:
                    break;
                case brinoria.docsven.CampsDocVentaCab.CliFinal:
                    break;
                case brinoria.docsven.CampsDocVentaCab.Importe:
                    break;
                case brinoria.docsven.CampsDocVentaCab.Stock_Coef:
                    break;
                case brinoria.docsven.CampsDocVentaCab.Cliente:
                    break;
                case brinoria.docsven.CampsDocVentaCab.TotalUnidades:
                    break;
                case brinoria.docsven.CampsDocVentaCab.TotalImporteIva:
                    break;
                case brinoria.docsven.CampsDocVentaCab.Exportar:
                    break;
            }
        }

        /// <summary>
        /// Event Camps Lineas
        /// </summary>
        /// <param name="teCampo"></param>
        /// <param name="toLinia"></param>
        /// <param name="toewCampo"></param>
        private void _Event_Camps_Lin_Change(brinoria.docsven.CampsDocVentaLin teCampo, object toLinia, brinoria.ewbase.ewCampo toewCampo)
        {
            switch (teCampo)
            {
                case brinoria.docsven.CampsDocVentaLin.Articulo:
                    break;
                case brinoria.docsven.CampsDocVentaLin.Definicion:
                    break;
                case brinoria.docsven.CampsDocVentaLin.Talla:
                    break;
                case brinoria.docsven.CampsDocVentaLin.Color:
                    break;
                case brinoria.docsven.CampsDocVentaLin.Cajas:
                    break;
                case brinoria.docsven.CampsDocVentaLin.Peso:
                    break;
                case brinoria.docsven.CampsDocVentaLin.Unidades:
                    break;
                case brinoria.docsven.CampsDocVentaLin.Precio:
                    break;
                case brinoria.docsven.CampsDocVentaLin.Dto1:
                    break;
                case brinoria.docsven.CampsDocVentaLin.Dto2:
                    break;
                case brinoria.docsven.CampsDocVentaLin.Dto3:
                    break;
                case brinoria.docsven.CampsDocVentaLin.Dto4:
                    break;
                case brinoria.docsven.CampsDocVentaLin.Dto5:
                    break;
                case brinoria.docsven.CampsDocVentaLin.Dto6:
                    break;
                case brinoria.docsven.CampsDocVentaLin.Importe:
                    break;
                case brinoria.docsven.CampsDocVentaLin.PuntoVerde:
                    break;
                case brinoria.docsven.CampsDocVentaLin.Puntos:
                    break;
                case brinoria.docsven.CampsDocVentaLin.Servidas:
                    break;
                case brinoria.docsven.CampsDocVentaLin.CajasServidas:
                    break;
                case brinoria.docsven.CampsDocVentaLin.PrecioDivisa:
                    break;
                case brinoria.docsven.CampsDocVentaLin.ImporteDivisa:
                    break;
                case brinoria.docsven.CampsDocVentaLin.PrecioIVA:
                    break;
                case brinoria.docsven.CampsDocVentaLin.ImporteIVA:
                    break;
                case brinoria.docsven.CampsDocVentaLin.PrecioDivisaIVA:
                    break;
                case brinoria.docsven.CampsDocVentaLin.ImporteDivisaIVA:
                    break;
                case brinoria.docsven.CampsDocVentaLin.Vendedor:
                    break;
                case brinoria.docsven.CampsDocVentaLin.Linea:
                    break;
                case brinoria.docsven.CampsDocVentaLin.Cuenta:
                    break;
                case brinoria.docsven.CampsDocVentaLin.Familia:
                    break;
                case brinoria.docsven.CampsDocVentaLin.TipoIva:
                    break;
                case brinoria.docsven.CampsDocVentaLin.Coste:
                    break;
                case brinoria.docsven.CampsDocVentaLin.Comision:
                    break;
                case brinoria.docsven.CampsDocVentaLin.ImpCom:
                    break;
                case brinoria.docsven.CampsDocVentaLin.Escandal:
                    break;
                case brinoria.docsven.CampsDocVentaLin.TipoPrec:
                    break;
                case brinoria.docsven.CampsDocVentaLin.Doc:
                    break;
                case brinoria.docsven.CampsDocVentaLin.Doc_Lin:
                    break;
                case brinoria.docsven.CampsDocVentaLin.Doc_Num:
                    break;
                case brinoria.docsven.CampsDocVentaLin.Doc_Unid:
                    break;
                case brinoria.docsven.CampsDocVentaLin.Doc_Caja:
                    break;
            }
        }

        /// <summary>
        /// Event Camps Pie
        /// </summary>
        /// <param name="teCampo"></param>
        /// <param name="toewCampo"></param>
        private void _Events_DocVen__Event_Camps_Pie_Change(brinoria.docsven.CampsDocVentaPie teCampo, brinoria.ewbase.ewCampo toewCampo)
        {
            switch (teCampo)
            {
                case brinoria.docsven.CampsDocVentaPie.DtoPP:
                    break;
                case brinoria.docsven.CampsDocVentaPie.RecFinan:
                    break;
                case brinoria.docsven.CampsDocVentaPie.Iva:
                    break;
                case brinoria.docsven.CampsDocVentaPie.TotalDocumento:
                    break;
                case brinoria.docsven.CampsDocVentaPie.TotalBase:
                    break;
                case brinoria.docsven.CampsDocVentaPie.TotalPP:
                    break;
                case brinoria.docsven.CampsDocVentaPie.TotalRecFinan:
                    break;
                case brinoria.docsven.CampsDocVentaPie.RetencionDoc:
                    break;
                case brinoria.docsven.CampsDocVentaPie.Portes:
                    break;
            }
        }

        /// <summary>
        /// Event Camps Cabecera TPV
        /// </summary>
        /// <param name="teCampo"></param>
        /// <param name="toewCampo"></param>
        private void _Events_DocVen__Event_Camps_Cab_TPV_Change(brinoria.docsven.CampsDocVentaCab teCampo, brinoria.ewbase.ewCampo toewCampo)
        {
            if (teCampo == brinoria.docsven.CampsDocVentaCab.Facturable)
            {
                if (_Documento != null)
                {
                    Control[] loColeccionControlBotones = Controls.Find("lbl_btFacturable", true);
                    if (loColeccionControlBotones.Length == 0)
                    {
                        loColeccionControlBotones = Controls.Find("lblFacturable", true);
                    }

                    if (loColeccionControlBotones.Length > 0)
                    {
                        loColeccionControlBotones[0].Visible = !_Documento._Cabecera._Facturable;
                    }
                }
            }
        }

        /// <summary>
        /// Event Camps Pie TPV
        /// </summary>
        /// <param name="teCampo"></param>
        /// <param name="toewCampo"></param>
        private void _Events_DocVen__Event_Camps_Pie_TPV_Change(brinoria.docsven.CampsDocVentaPie teCampo, brinoria.ewbase.ewCampo toewCampo)
        {
        }

        /// <summary>
        /// Event Camps Lineas TPV
        /// </summary>
        /// <param name="teCampo"></param>
        /// <param name="toLinia"></param>
        /// <param name="toewCampo"></param>
        private void _Events_DocVen__Event_Camps_Lin_TPV_Change(brinoria.docsven.CampsDocVentaLin teCampo, object toLinia, brinoria.ewbase.ewCampo toewCampo)
        {
            if (teCampo == brinoria.docsven.CampsDocVentaLin.UsaSeries)
            {
                _Pintar_Series(null, -1);
            }
        }

        /// <summary>
        /// Eventos Metodos
        /// </summary>
        /// <param name="teMetodo"></param>
        /// <param name="toewCampo"></param>
        private void _Events_DocVen__Event_Metode_Finalitzat(brinoria.docsven.MetodoFinalizado teMetodo, brinoria.ewbase.ewCampo toewCampo)
        {
            switch (teMetodo)
            {
                case brinoria.docsven.MetodoFinalizado._Load:
                    if (_lSeries)
                    {
                        _Pintar_Series(null, -1);
                    }
                    if (_Documento._TipoDocumento == brinoria.docsven.eTipoDocumento.AlbaranVenta)
                    {
                        Control[] loColeccionControlBotones = Controls.Find("lbl_btFacturable", true);
                        if (loColeccionControlBotones.Length > 0)
                        {
                            loColeccionControlBotones[0].Visible = !_Documento._Cabecera._Facturable;
                        }
                    }
                    if (_TipoFormulario == brinoria.formul._TiposFormulario.Tactil)
                    {
                        Control[] loColeccionControles = null;
                        loColeccionControles = Controls.Find("ctBusCodBarras", true);
                        if (loColeccionControles.Length > 0)
                        {
                            loColeccionControles[0].Focus();
                        }
                    }
                    break;
                case brinoria.docsven.MetodoFinalizado._New:
                    if (_TipoFormulario == brinoria.formul._TiposFormulario.Tactil)
                    {
                        Control[] loColeccionControles = null;
                        loColeccionControles = Controls.Find("ctBusCodBarras", true);
                        if (loColeccionControles.Length > 0)
                        {
                            loColeccionControles[0].Focus();
                        }
                    }
                    break;
                case brinoria.docsven.MetodoFinalizado._Pintar_Linea:
                    if (_lSeries)
                    {
                        bool llEncontrada = false;
                        if (toewCampo != null && toewCampo._NewVal is brinoria.interficies.IDocumentLinea loLin)
                        {
                            brinoria.objetos.UserControls.Mantegrid mGrid = Devolver_Control_GridArtDoc();
                            foreach (DataGridViewRow oDGVR in mGrid._Grid.Rows)
                            {
                                brinoria.interficies.IDocumentLinea loLinDoc = (brinoria.interficies.IDocumentLinea)oDGVR.DataBoundItem;
                                if (loLinDoc == loLin)
                                {
                                    llEncontrada = true;
                                    _Pintar_Series(mGrid as brinoria.docsven.UserControls.gridArtDocVenta, loLinDoc._Linea);
                                }
                            }
                        }
                        if (!llEncontrada)
                        {
                            _Pintar_Series(null, -1);
                        }
                    }
                    break;
            }
            return;
        }

        #endregion
        #region "Propiedades y Metodos Virtuales Clase"
        /// <summary>
        /// Metodo para definir el Documento a utilizar.
        /// </summary>
        protected virtual void _Definir_Documento()
        {
            // Si aun no ha sido instanciado
            if (_Documento == null)
            {
                _Documento = new brinoria.docventatpv.obveVanTPV(this);
            }
            _Pantalla = "albatpv";
        }
        #endregion
    }
}
