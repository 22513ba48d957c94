/*
 * Exports a cash-charge ticket to a file or by email. It builds a DocPrintVentaTicket from this
 * charge, takes its print options from the company TPV settings, and fills its export options from
 * the caller's dictionary. Once the export has run, it can mark the source document as printed.
 */
using brinoria.global;
using brinoria.interficies;
using brinoria.objetos;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace brinoria.tpv.Clases
{
	public partial class CobrosCaja : MovCaja, IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider
	{
		public void _Email_Exportar(Dictionary<string, object> datosExportacion)
		{
			// The flag is set before the ticket object is built from this instance.
			if (_Tipo == TipoCobro.EntregasAlbaranes)
			{
				_ImprimirTicketEntrega = true;
			}
			DocPrintVentaTicket Doc = new DocPrintVentaTicket(this);
			Doc._Numero_Copias = 0;
			Doc._ImprimirDireccionEnvio = EW_GLOBAL._Empresa._ConfigTPV._ImprimirDireccionEnvioTickets;
			Doc._ImprimirFormaCobro = EW_GLOBAL._Empresa._ConfigTPV._ImprimirFormaCobroTickets;
			Doc._ImprimirAgruparArticulo = EW_GLOBAL._Empresa._ConfigTPV._ImprimirAgruparLineasMismoArticuloTickets;
			Doc._ImprimirEntregaCuentaTickets = false;
			Doc._ImprimirIVA = false;
			Doc._Tipo_Report = 1;
			// IVA can only be printed on valued documents. Setting 1 forces it on and setting 2
			// forces it off. Any other value asks the user in a modal dialog, even though this is
			// an export.
			if (_Documento._DocPrint._Valorado)
			{
				int ivaEnTickets = EW_GLOBAL._Empresa._ConfigTPV._IVAEnTickets;
				switch (ivaEnTickets)
				{
					case 1:
						Doc._ImprimirIVA = true;
						break;
					case 2:
						Doc._ImprimirIVA = false;
						break;
					default:
						MessageBoxButtons botones = MessageBoxButtons.YesNo;
						DialogResult resultado;
						resultado = MessageBox.Show("¿ Desea imprimir el IVA al ticket ?", "Imprimir IVA", botones, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
						Doc._ImprimirIVA = resultado == System.Windows.Forms.DialogResult.Yes;
						break;
				}
			}
			Doc._Exportar = true;
			Doc._Vista_Preliminar = false;
			// Each dictionary key must be present, or the indexer throws KeyNotFoundException.
			Doc._Destinatario_Email = Convert.ToString(datosExportacion["DestinoEmail"]);
			Doc._Ruta_Fichero = Convert.ToString(datosExportacion["DestinoFichero"]);
			// Email is enabled only when the recipient is not blank.
			Doc._Email =  !String.IsNullOrWhiteSpace(Doc._Destinatario_Email);
			Doc._EmailAut = Convert.ToBoolean(datosExportacion["EnvioAutomatico"]);
			Doc._PlantillaComunicado = Convert.ToString(datosExportacion["PlantillaComunicado"]);
			Doc._Numero_Copias = 0;
            Doc._MarcarImpreso = Convert.ToBoolean(datosExportacion["MarcarComoImpreso"]);
			// The stored value must be a boxed ewTiposExportacion, or the cast throws.
			Doc._Formato_exportacion = Doc._Obtener_formato_exportacion((ewTiposExportacion)(datosExportacion["TipoExportacion"]));
        	Doc._Email_Exportar();
            // The document is marked only after the export call returns.
            if (Doc._MarcarImpreso) _Documento._Printed();

        }

	}
	
}
