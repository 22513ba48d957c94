/*
 * Builds the ticket view of the sales-document browser and adds a check before a ticket is
 * validated. Population sets the ticket type and runs the base population. It then replaces the
 * FROM clause, the column list, the headers and the grouping with ticket SQL built on the header
 * table joined to its TPV copy. Validation may park an unbilled, editable ticket or ask to confirm
 * credit before delegating to the base check.
 */
using System;
using System.Windows.Forms;

using brinoria.@global;
using brinoria.docsven;
using brinoria.db;
using brinoria.usuario;
using brinoria.perfiles.Forms;

namespace brinoria.botones
{
    public class btBrowTicket : btBrowDocsVenta
    {
        protected internal override void _PopulateBrowser()
        {
            // The type is set before the base call so it is already in place while the base
            // populates.
            _TipoDocumento = eTipoDocumento.Ticket;
            base._PopulateBrowser();

            _Titulo = "Terminal punto de venta";

            _Tabla = "C_ALBVEN as a ";
            // By default the TPV row is optional: headers with no TPV row of type 1 in this
            // exercise still appear, with null a1 columns.
            _Tabla = _Tabla + "LEFT JOIN " + DB.SQLDatabase("TPV","c_albven") + " as a1 ON a.NUMERO = a1.NUMERO and a.EMPRESA=a1.EMPRESA and a.LETRA=a1.LETRA and COALESCE(a1.TIPO_DOC, 0) = '1' AND COALESCE(a1.EJERCICIO, '') = " + DB.SQLString(lcEjercici);
            var caja = Convert.ToString(EW_GLOBAL._GetVariable("wc_cajatpv")).Trim();
            if (!string.IsNullOrWhiteSpace(caja))
            {
                if (EW_GLOBAL._Empresa._ConfigTPV._SoloVerTicketsCaja)
                {
                    // This restarts the FROM clause, dropping the LEFT JOIN, so only tickets with
                    // a TPV row for this exercise and this till are listed; the type filter is not
                    // applied here.
                    _Tabla = "C_ALBVEN as a ";
                    _Tabla = _Tabla + "INNER JOIN " + DB.SQLDatabase("TPV", "c_albven") + " as a1 ON a.NUMERO = a1.NUMERO and a.EMPRESA=a1.EMPRESA and a.LETRA=a1.LETRA ";
                    _Tabla = _Tabla + " AND COALESCE(a1.EJERCICIO, '') = " + DB.SQLString(lcEjercici);
                    _Tabla += " AND COALESCE(a1.caja,'') = " + DB.SQLString(caja);
                }

            }
            _Tabla = _Tabla + " INNER JOIN " + DB.SQLDatabase("clientes") + " as b ON a.CLIENTE=b.CODIGO ";
            _Tabla = _Tabla + " left join " + DB.SQLDatabase("gestion","contado") + " as c ON a.empresa = c.empresa and a.numero = c.numero and a.letra = c.letra and c.Tipo=1 ";
            if (llObra) { _Tabla = _Tabla + lcTablaObra; }
            if (llDivisaVenta) { _Tabla = _Tabla + lcTablMoneda; }

            // Columns and titles are appended in the same order (obra block, then currency block)
            // so each header stays aligned with its column.
            _Campos = "a.IMPRESO,a.LETRA as SERIE, a.NUMERO as DOCUMENTO, " + lcFecha + ", Max(a.CLIENTE) As CLIENTE, " + lcNombreCliente;
            if (llObra) { _Campos += lcCamposObra; }
            _Campos += ", Max(a.TOTALDOC) As TOTALDOC, Max(a.IMPORTE) As IMPORTE ";
            if (llDivisaVenta) { _Campos += lcCamposMoneda; }
            _Campos += ", Max(a.FACTURA) As FACTURA";
            // A row with no TPV match gets COALESCE 0, so Aparcado shows a blank two-char value
            // instead of Si or No.
            _Campos += ",case when COALESCE(Max(a1.TIPO_DOC), 0) = '1' then case when a1.APARCADO = 1 then CAST('Si' as char(2)) else CAST('No' as char(2)) end else cast('' as char(2)) end as aparcado";
            _Campos += ",case when COALESCE(Max(a1.TIPO_DOC), 0) = '1' then case when a1.RESERVAR = 1 then CAST('Si' as char(2)) else CAST('No' as char(2)) end else cast('' as char(2)) end as reservar";
            // Credito is 1 whenever FACTURA is an empty string, independently of the TPV match.
            _Campos += ",case when COALESCE(Max(a1.TIPO_DOC), 0) = '1' then case when Max(a.FACTURA) <> '' then CAST('Si' as char(2)) else CAST('No' as char(2)) end else cast('' as char(2)) end as cobrado, case when Max(a.FACTURA) = '' then CAST(1 as bit) else CAST(0 as bit) end as credito";

            _Titulos_Campos = "Impreso, Serie, Documento, Fecha, Cliente, Nombre cliente / Contado";
            if (llObra) { _Titulos_Campos += lcTitulosObra; }
            _Titulos_Campos += ", Total documento, Base";
            if (llDivisaVenta) { _Titulos_Campos += lcTitulosMoneda; }
            _Titulos_Campos += ", Factura, Aparcado, Reservado, Cobrado, A crédito ";

            // APARCADO and RESERVAR are used ungrouped inside the CASE columns, so they must
            // appear in the grouping.
            _GroupBy = "a.NUMERO, a.LETRA, a1.APARCADO, a1.RESERVAR, a.IMPRESO";
        }

        protected internal override Boolean _Validar_Documento()
        {
            var lbResultado = true;

            // Documents lacking a number or client, or empty ones, skip every check and return
            // true without base validation.
            if (_Documento != null && !string.IsNullOrWhiteSpace(_Documento._Numero) && !string.IsNullOrWhiteSpace(_Documento._Cabecera._Cliente) && !_Documento._Documento_Vacio())
            {
                // The hosting form is cast directly, so this control must sit on a
                // frmGestionPerfil.
                frmGestionPerfil lcFormGestion = (frmGestionPerfil)this.FindForm();

                if (!(lcFormGestion._Pantalla == "albaven" && lcFormGestion._PerfilS50 == true))
                {
                    if (_Documento._TipoDocumento == eTipoDocumento.Ticket && string.IsNullOrWhiteSpace(_Documento._Cabecera._Factura) && !_Documento._Documento_Vacio() && _Documento._Solo_Lectura == false && !_Documento._Cabecera._Aparcado)
                    {
                        // When this user option is on, the ticket is parked with no prompt;
                        // otherwise the user confirms leaving it on credit.
                        if (Usuario._This._Opcesp("0088"))
                        {
                            _Documento._Cabecera._Aparcado = true;
                        }
                        else
                        {
                            // dejar el ticket a credito

                            if (_Documento._MessageBox("¿Está seguro de dejar el ticket a crédito?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.No) == DialogResult.No)
                            {
                                // Returning here skips base validation entirely.
                                return false;
                            }
                        }
                    }
                }

                lbResultado = base._Validar_Documento();
            }
            return lbResultado;
        }
    }
}
