/*
 * Configures a document browser for sales delivery notes (C_ALBVEN): it sets up the SQL joins, the
 * columns, their titles and the grouping, on top of btBrowDocsVenta. When the bound document is
 * shown in a TPV form that is not the delivery-note form, these settings are replaced by a ticket
 * browser's settings. Validation handles tickets that are still open: it either parks them or asks
 * for confirmation, and then defers to the base check.
 */
using System;
using System.Windows.Forms;
using brinoria.db;
using brinoria.@global;
using brinoria.docsven;
using brinoria.docsven.Forms;
using brinoria.perfiles.Forms;

namespace brinoria.botones
{
	public class btBrowAlbaranVenta : btBrowDocsVenta
	{
		protected internal override void _PopulateBrowser()
		{
			// The document type is set before the base population runs, so the base sees the
			// delivery-note type.
			_TipoDocumento = eTipoDocumento.AlbaranVenta;
			base._PopulateBrowser();
			_Titulo = "Albaranes de venta";
			_Tabla = $"C_ALBVEN as a INNER JOIN {DB.SQLDatabase("clientes")} as b ON a.CLIENTE=b.CODIGO ";
			// A left join keeps every delivery note. Only TPV rows with TIPO_DOC 2 or 3 in the
			// exercise lcEjercici attach to it.
			_Tabla += $" Left Join {DB.SQLDatabase("TPV", "c_albven")} as a1 ON a.NUMERO = a1.NUMERO and a.EMPRESA=a1.EMPRESA and a.LETRA=a1.LETRA and (COALESCE(a1.TIPO_DOC, 0) = '2' OR COALESCE(a1.TIPO_DOC, 0) = '3') AND COALESCE(a1.EJERCICIO, '') = {DB.SQLString(lcEjercici)}";
			string wcCajaTpv = Convert.ToString(EW_GLOBAL._GetVariable("wc_cajatpv")).Trim();
			if (! string.IsNullOrWhiteSpace(wcCajaTpv))
			{
				// When a register is set and only that register's tickets may be seen, the join is
				// rebuilt as an INNER join. This drops notes with no TPV row in that register, and
				// the TIPO_DOC filter is not applied.
				if (EW_GLOBAL._Empresa._ConfigTPV._SoloVerTicketsCaja)
				{
					_Tabla = $"C_ALBVEN as a INNER JOIN {DB.SQLDatabase("clientes")} as b ON a.CLIENTE=b.CODIGO ";
					_Tabla += $" INNER Join {DB.SQLDatabase("TPV", "c_albven")} as a1 ON a.NUMERO = a1.NUMERO and a.EMPRESA=a1.EMPRESA and a.LETRA=a1.LETRA ";
					_Tabla += $" AND COALESCE(a1.EJERCICIO, '') = {DB.SQLString(lcEjercici)}";
					_Tabla += $" AND COALESCE(a1.caja,'') = {DB.SQLString(wcCajaTpv)}";
				}
			}
			_Tabla += $" Left Join {DB.SQLDatabase("gestion", "contado")} as c ON a.empresa = c.empresa and a.numero = c.numero and a.letra = c.letra and c.Tipo=1";
			_Tabla += $" Left Join {DB.SQLDatabase("gestion", "contlf_cli")} as t on b.codigo = t.cliente and t.predet={DB.SQLTrue()}";
			if (llObra)
			{
				_Tabla += lcTablaObra;
			}
			if (llDivisaVenta)
			{
				_Tabla += lcTablMoneda;
			}
			_Campos = $"a.IMPRESO,a.LETRA as SERIE, a.NUMERO as DOCUMENTO, {lcFecha}, Max(a.FACTURA) As FACTURA, Max(a.CLIENTE) As CLIENTE, {lcNombreCliente}";
			// The base is IMPORTE less the PRONTO percent, plus the FINAN percent of that result.
			// For example, 100, 10 and 5 give 90 + 4.5 = 94.5.
			var lcAliasBase = $"Max( a.IMPORTE - (a.IMPORTE * a.PRONTO / 100) + ((a.IMPORTE - (a.IMPORTE * a.PRONTO / 100)) * a.FINAN / 100) )";
			_Campos += $", Max(a.TOTALDOC) As TOTALDOC, {lcAliasBase} As IMPORTE";
			if (llDivisaVenta)
			{
				_Campos += lcCamposMoneda;
			}
			_Campos += $", Max(b.email) as email, Max({DB.SQLNvl("t.telefono", "''")}) as telefono";
			if (llObra)
			{
				_Campos += lcCamposObra;
			}
			_Campos += ", Max(Cast(a.observacio as char(50))) as observacio";
			// The titles must match _Campos in order and count, so the optional currency and work
			// blocks are appended at the same positions.
			_Titulos_Campos = "Impreso, Serie, Documento, Fecha, Factura, Cliente, Nombre cliente / Contado, Total Documento, Base";
			if (llDivisaVenta)
			{
				_Titulos_Campos += lcTitulosMoneda;
			}
			_Titulos_Campos += ", Email, Teléfono";
			if (llObra)
			{
				_Titulos_Campos += lcTitulosObra;
			}
			_Titulos_Campos += ", Observaciones";
			// The other columns are wrapped in Max, so that each note yields one row.
			_GroupBy = "a.NUMERO, a.LETRA, a.IMPRESO";
		}

		protected override void _Documento_Set()
		{
			base._Documento_Set();
			if (_Documento != null && _Documento._FormDocumento != null)
			{
				if (_Documento._FormDocumento is frmDocVentaTpv)
				{
					if (!(_Documento._FormDocumento is frmDocVentaAlbaran))
					{
						PopulateBrowserTicket();
					}
				}
			}
		}

		private void PopulateBrowserTicket()
		{
			var btBrowTicket = new btBrowTicket();

			// Only these six settings are copied from a new ticket browser.
			_TipoDocumento = btBrowTicket._TipoDocumento;
			_Titulo = btBrowTicket._Titulo;
			_Tabla = btBrowTicket._Tabla;
			_Campos = btBrowTicket._Campos;
			_Titulos_Campos = btBrowTicket._Titulos_Campos;
			_GroupBy = btBrowTicket._GroupBy;
		}

		protected internal override bool _Validar_Documento()
		{
			bool llReturn = true;
			if (_Documento != null && !string.IsNullOrWhiteSpace(_Documento._Numero) && !string.IsNullOrWhiteSpace(_Documento._Cabecera._Cliente) && !_Documento._Documento_Vacio())
			{
				frmGestionPerfil loForm = (frmGestionPerfil)FindForm();
				// The ticket check is skipped on the "albaven" screen when a _PerfilS50 profile is
				// used.
				if (!(loForm._Pantalla == "albaven" && loForm._PerfilS50))
				{
					if (_Documento._TipoDocumento == eTipoDocumento.Ticket && string.IsNullOrWhiteSpace(_Documento._Cabecera._Factura) && !_Documento._Documento_Vacio() && _Documento._Solo_Lectura == false && !_Documento._Cabecera._Aparcado)
					{
						// With option "0088" the ticket is parked without a prompt. Otherwise,
						// answering No stops validation before the base check runs.
						if (brinoria.usuario.Usuario._This._Opcesp("0088"))
						{
							_Documento._Cabecera._Aparcado = true;
						}
						else
						{
							if (_Documento._MessageBox("¿Está seguro de dejar el ticket a crédito?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.No) == DialogResult.No)
							{
								return false;
							}
						}
					}
				}
				llReturn = base._Validar_Documento();
			}
			// Returns true without checks when there is no document, number or client, or when the
			// document is empty.
			return llReturn;
		}
	}
}
