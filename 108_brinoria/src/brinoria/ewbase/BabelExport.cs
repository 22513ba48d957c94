/*
 * Shows an information message with a help link about alternatives to the Babel export, then runs
 * the export function through NETVFP.
 */
using brinoria.ewbase.Clases;
using brinoria.functions;
using brinoria.netvfp;
using System;
using System.Windows.Forms;

namespace brinoria.ewbase
{
    public class BabelExport
    {
        public BabelExport() { }

        public void _Show()
        {
            Link link = new Link("Pulsa sobre este", "enlace para saber más", "https://ayuda.example/Content/CONFIGURACION/funcionalidades-alternativas-a-Babel.htm");

            FUNCTIONS._MessageBox($"Sage50 ofrece sistemas más modernos y automáticos que Babel para realizar el envío de información contable y/o fiscal a tu asesoría.{Environment.NewLine}{Environment.NewLine}Si tu asesoría trabaja con Sage50, dispones del add-on 'Importación/Exportación de asientos'; si trabaja con Sage Despachos, dispones del add-on 'Mi Asesoría'.",
                                    "Información",MessageBoxButtons.OK,MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, link);

            // This runs with no arguments once _MessageBox returns, since its result is not read.
            NETVFP._Ejecutar_Funcion_VFP("opcBABEL_ExportarSPA", new object[0], false);
        }
    }
}
