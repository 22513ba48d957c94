/*
 * Reacts to field changes on the sales document shown in the profile form, and reloads the form's
 * editing controls. A header date change can prompt the user to take the currency rate for the new
 * date. Tariff and warehouse changes rebuild the grid or refresh the document controls. The line,
 * footer and line-focus handlers do nothing. RefrescarPerfilesObjetosEdicion does its work only
 * while _lGestion is set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.PowerPacks;

namespace brinoria.perfiles.Forms
{
    public partial class frmGestionPerfil : brinoria.formul.FormBase
    {

        private void _Events_DocVen__Event_Camps_Cab_Change(brinoria.docsven.CampsDocVentaCab teCampo, brinoria.ewbase.ewCampo toewCampo)
        {

            switch (teCampo)
            {

                case brinoria.docsven.CampsDocVentaCab.Fecha:

                    dynamic loDocumento = _Documento;
                    // The rate check runs only when wl_Divisa converts to true and the header
                    // currency differs from the global currency code. Otherwise a date change
                    // leaves the rate untouched.
                    if (Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_Divisa")) && loDocumento._Cabecera._Divisa != ((dynamic)brinoria.global.EW_GLOBAL._Moneda)._Codigo)
                    {
                        // Latest quote for the header currency as of the header date that was just
                        // changed.
                        decimal _cambio = brinoria.ewbase.Divisa._Ultima_Cotizacion(loDocumento._Cabecera._Divisa, loDocumento._Cabecera._Fecha);
                        if (loDocumento._Cabecera._Cambio != _cambio)
                        {
                            string _mensaje = "Se ha modificado la fecha del albaran de venta. " + Environment.NewLine + Environment.NewLine + "El cambio de la moneda a la nueva fecha es distinto. ¿Desea modificar el cambio del albarán de venta?";
                            // The header rate is replaced only when the user answers Yes. Any
                            // other answer keeps the existing rate.
                            if (loDocumento._MessageBox(_mensaje, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.OK) == DialogResult.Yes)
                                loDocumento._Cabecera._Cambio = _cambio;
                        }
                    }
                    break;

                case brinoria.docsven.CampsDocVentaCab.Tarifa:
                    _Configurar_Grid();
                    break;

                case brinoria.docsven.CampsDocVentaCab.Almacen:
                    _Refrescar_Controles_Documento();
                    break;

            }
        }

        /// <summary>
        /// Line, footer and focus changes are received but cause no reaction in this form.
        /// </summary>
        private void _Events_DocVen__Event_Camps_Lin_Change(brinoria.docsven.CampsDocVentaLin teCampo, object toLinia, brinoria.ewbase.ewCampo toewCampo)
        {
        }

        private void _Events_DocVen__Event_Camps_Pie_Change(brinoria.docsven.CampsDocVentaPie teCampo, brinoria.ewbase.ewCampo toewCampo)
        {
        }

        private void _Events_DocVen__Event_Camps_Lin_Focus_Change(brinoria.docsven.CampsDocVentaLin teColumna, object toLinia, int tnNumLinAnterior, int tnNumLinActual, bool tlSituar)
        {
        }

        private void RefrescarPerfilesObjetosEdicion()
        {
            if(_lGestion)
            {
                // Profiles are revised before the style list, document list and order list are
                // filled from form state.
                this.Revision_Perfiles();

                if (Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_privolia")))
                {
                    // With wl_privolia set, the styles tab is removed instead of filling the style
                    // list.
                    this.tabControl.TabPages.RemoveByKey("tabPageEstilos");
                }
                else
                {
                    this.Cargar_Lista_Estilos();
                }

                this.cmbDocumento._Refrescar_Documentos(this._ClsPerfiles._Devolver_Indice_Documento(this._Pantalla));

                // With a nonzero _nHandleVfp, the grid control is shifted one pixel to the right.
                if (brinoria.global.EW_GLOBAL._nHandleVfp != 0)
                    this.rsRejilla.Left = this.rsRejilla.Left + 1;

                this.listBoxOrden.DataSource = this._listElementos_Orden;
                this.listBoxOrden.Refresh();

                // Passes true when _Codigo is 0.
                this.Preparar_Resolucion(this._Codigo == 0);

                this.cmbPerfil._Tipodoc = this._Tipodoc;
                this.cmbPerfil._Refrescar_Perfiles("frm_perfil_Load", this._Codigo, false, 0);

                // The form is moved to screen position (1,1) unless _lPrivolia is set.
                if (!this._lPrivolia)
                    this.Location = new Point(1, 1);
            }
        }
    }
}
