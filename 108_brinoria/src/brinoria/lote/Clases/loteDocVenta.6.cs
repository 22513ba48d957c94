using System.Data;
using brinoria.lote.interficies;
using brinoria.interficies;
using brinoria.lote.linea.clases;
using System.Data.SqlClient;
using brinoria.librerias.impuestos.venta.clases;
using brinoria.excepcion;
using brinoria.lote.linea.clases.Exceptions;
using brinoria.impresion;
using brinoria.librerias.divisas.clases;
using brinoria.clavescolumnas;
using brinoria.lencolumnas;
using brinoria.librerias.variables;
using brinoria.lote.metodos.impuestos;
using brinoria.libreriaVarios;
using brinoria.librerias.contabilizacion.clases;
using brinoria.lote.ficheros.clases;
using System.Data.OleDb;
using Microsoft.VisualBasic.CompilerServices;
using brinoria.lote;
using brinoria.librerias.constantes;
using brinoria.libreriaImpresion;
using brinoria.lote.traspaso;
using brinoria.lote.Clases;
using brinoria.librerias.teletrabajoControl;
using brinoria.lote.linea;
using brinoria.lote.datos;
using brinoria.lote.datos.peticiones;
using brinoria.lote.facturae.ws;
using brinoria.librerias.cliente.clases;
using brinoria.lote.datos.externas;
using brinoria.librerias.sefacturae.clases;
using brinoria.librerias.sefacturae.interficies;
using brinoria.lote.historico.clases;
using brinoria.contabilizada.clases;
using brinoria.filtros.clases;
using brinoria.lote.ficherosGenerales.clases;
using brinoria.librerias.connextur.serviciosweb;
using brinoria.librerias.connextur.clases;
using brinoria.filtrosimpresion.clases;
using brinoria.ventasExtendidas.clases;
using brinoria.ventasExtendidas.clases.enums;
using brinoria;
using brinoria.db;
using brinoria.Log;
using brinoria.libreria;
using CallaBex.ERP.SaciCash.Interface;
using brinoria.OTM.interficies;
using brinoria.lote.impuestos;
using brinoria.lote.multiTercero.clases;
using Sage.Core48.Libraries.Email.Ficheros;
using Sage.Core48.Libraries.Email.Interfaces;
using Sage.Core48.Libraries.Email.Model;
using CallaBex.ERP.SaciCash.Enums;
using Microsoft.VisualBasic;
using brinoria.lote.vale.metodos;

namespace brinoria.lote.Clases
{
	public partial class LoteDocVenta : Lote, brinoria.interficies.IVentasExtendidas, ILinVenDetOperable, brinoria.interficies.IAddons
	{
		/// <summary>
		/// Says whether the delivery-note line came from the previous financial year. Returns false
		/// when there is no previous year, so callers need no separate check.
		/// </summary>
		protected override bool _Viene_Ejercicio_Anterior(object toDocumentoLinea)
		{
            if (_Existe_Ejercicio_Anterior())
            {
                // Filled by SQLExec. If it stays empty, the result is false.
                DataTable dtQueryAnterior = new DataTable();
                // Read late-bound through dynamic, so the object only needs _Empresa, _Numero and
                // _Letra members. A missing member throws at run time, not at compile time.
                dynamic documentoLinea = toDocumentoLinea;
                // Matches on company, number and series (LETRA), and only rows with TRASPASADO = 1
                // count. A note that exists last year but was not transferred is treated as not
                // coming from there.
                string query = " SELECT * FROM " + DB.SQLDatabase("GESTION-1", "C_ALBVEN") + " WHERE TRASPASADO = 1 " + " AND EMPRESA = " + DB.SQLString(documentoLinea._Empresa) +
                    " AND NUMERO = " + DB.SQLString(documentoLinea._Numero) + " AND LETRA = " + DB.SQLString(documentoLinea._Letra);

                // Any matching row is enough. The row contents are never read, only the count.
                DB.SQLExec(query, ref dtQueryAnterior);
                return dtQueryAnterior.Rows.Count > 0;
            }
            else
            {
                return false;
            }
            
		}
		
}
}
