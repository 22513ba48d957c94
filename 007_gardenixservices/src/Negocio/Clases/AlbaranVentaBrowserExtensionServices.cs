/*
 * Adds service-origin handling to the delivery-note browser: when the current grid line comes from
 * a service, the origin labels show "Servicio" and the origin number, and the view button opens
 * that service. The constructor subscribes to the browser's extended-method event and wires up the
 * origin panel controls it finds. The event handler keeps the latest cell-changed arguments in a
 * field, and the click handler reads that field, so the button acts only after such an event and
 * until a later event clears it.
 */
using brinoria.docsven.UserControls;
using brinoria.interficies;
using brinoria.objetos;
using System;
using System.Windows.Forms;
using gardenix.services.Negocio.Documentos;

namespace gardenix.services.Negocio.Clases
{
    public class AlbaranVentaBrowserExtensionServices
    {
        /// <summary>
        /// Holds the arguments of the last After _CurrentCellChanged event from the delivery-note
        /// browser; every other event raised through DoMethod resets it to null.
        /// </summary>
        _CurrentCellChangedEventArgs CurrentCellChangedEventArgs;
        // Origin type of a delivery-note line generated from a service (the services document sets _Doc = 9);
        // the first commit names it datosdocumentos.Doc.Tipo.SERVICIO, which no file holds.
        private const int TipoDocServicio = 9;
        ewbutton ewbuttonVerDocumento;
        ewlabel ewlabelTipoDocOrigen;
        ewlabel ewlabelNumDocOrigen;
        /// <summary>
        /// Each control is looked up by name inside the ewRecuadroDocOrigen panel, and any control
        /// that is not found leaves its field null so that later uses skip it; the click handler is
        /// attached only when the button exists.
        /// </summary>
        public AlbaranVentaBrowserExtensionServices(IBrowserPropiedadesExtendidas browserpropiedadesextendidas)
        {
            browserpropiedadesextendidas.BrowserPropiedadesExtendidas_DoMethod += Browserpropiedadesextendidas_BrowserPropiedadesExtendidas_DoMethod;
            if (((UserControl)browserpropiedadesextendidas).Controls.ContainsKey("ewRecuadroDocOrigen"))
            {
                var ewRecuadroDocOrigen = ((UserControl)browserpropiedadesextendidas).Controls["ewRecuadroDocOrigen"];
                if(ewRecuadroDocOrigen.Controls.ContainsKey("ewbuttonVerDocumento"))
                {
                    ewbuttonVerDocumento = (ewbutton)ewRecuadroDocOrigen.Controls["ewbuttonVerDocumento"];
                    ewbuttonVerDocumento.Click += EwbuttonVerDocumento_Click;
                }
                if(ewRecuadroDocOrigen.Controls.ContainsKey("ewlabelTipoDocOrigen"))
                {
                    ewlabelTipoDocOrigen = (ewlabel)ewRecuadroDocOrigen.Controls["ewlabelTipoDocOrigen"];
                }
                if (ewRecuadroDocOrigen.Controls.ContainsKey("ewlabelNumDocOrigen"))
                {
                    ewlabelNumDocOrigen = (ewlabel)ewRecuadroDocOrigen.Controls["ewlabelNumDocOrigen"];
                }
            }
        }

        private void Browserpropiedadesextendidas_BrowserPropiedadesExtendidas_DoMethod(object sender, string method, TipoExecute tipoexecute, EventArgs e)
        {
            if (sender is AlbaranVentaBrowserExtension && method == "_CurrentCellChanged" && tipoexecute == TipoExecute.After)
            {
                CurrentCellChangedEventArgs = (_CurrentCellChangedEventArgs)e;
                // The arguments are kept for every document type, but the labels change only for
                // service lines, so other lines leave the previous text in place.
                if (CurrentCellChangedEventArgs._TipoDoc == TipoDocServicio)
                {
                    if (ewlabelNumDocOrigen != null)
                    {
                        ewlabelNumDocOrigen.Text = CurrentCellChangedEventArgs._NumDocOrigen;
                    }
                    if (ewlabelTipoDocOrigen != null)
                    {
                        ewlabelTipoDocOrigen.Text = "Servicio";
                    }
                }
            }
            else
            {
                CurrentCellChangedEventArgs = null;
            }
        }

        private void EwbuttonVerDocumento_Click(object sender, EventArgs e)
        {
            if (CurrentCellChangedEventArgs != null && CurrentCellChangedEventArgs._TipoDoc == TipoDocServicio)
            {
                Services loService = new Services();
                // The first ten characters of _Doc_Num are the number and the rest is the letter,
                // so "0000001234A" gives _Numero "0000001234" and _Letra "A"; a value shorter than
                // ten characters makes Substring throw.
                loService._Letra = CurrentCellChangedEventArgs._Doc_Num.Substring(10);
                loService._Numero = CurrentCellChangedEventArgs._Doc_Num.Substring(0, 10);
                loService._Show();
            }
        }
    }
}
