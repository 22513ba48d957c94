using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using sage.AE.Forms;
using sage.AE.Surfaces;
using callaBex.Onboarding;
using callaBex.Onboarding.Interfaces;
using callaBex.Portal.Catalogo.Models;
using callaBex.Prevencion.Models;
using callaBex.Utils;
using brinoria.alten;
using brinoria.almacen;
using brinoria.bases;
using brinoria.cau;
using brinoria.contab;
using brinoria.contratos;
using brinoria.db;
using brinoria.despachos;
using brinoria.directos;
using brinoria.doseuro;
using brinoria.documento;
using brinoria.documentos;
using brinoria.documentos.ExtendedProperties;
using brinoria.erp;
using brinoria.ewbase;
using brinoria.ewbase.buscadores;
using brinoria.ewbase.comparadores;
using brinoria.ewbase.errores;
using brinoria.ewbase.excepciones.Listadores;
using brinoria.ewbase.filtros;
using brinoria.ewbase.impresion;
using brinoria.ewbase.listas;
using brinoria.ewbase.registro;
using brinoria.ewbperf;
using brinoria.ewproc;
using brinoria.ewutils;
using brinoria.excepciones;
using brinoria.facturacion;
using brinoria.FtpUtils;
using brinoria.GUIDialogs;
using brinoria.hwrv;
using brinoria.imagenes;
using brinoria.interficies;
using brinoria.inventario;
using brinoria.localizaciones;
using brinoria.notificaciones;
using brinoria.pservicio;
using brinoria.rutas;
using brinoria.seguridad;
using brinoria.TPV.Base.Apis.B2B.Model;
using brinoria.TPV.Base.Apis.TecDoc.Model;
using brinoria.TPV.Base.Devices.Printer;
using brinoria.TPV.Base.Messaging;
using brinoria.TPV.Base.Plugins.BonoRegalo.Model;
using brinoria.TPV.Base.Plugins.CTE.Model;
using brinoria.TPV.Base.Plugins.Nereida;
using brinoria.TPV.Base.ValidationsAttribute;
using brinoria.TPV.Base.Widgets.BreakingNews.Model;
using brinoria.TPV.Base.Widgets.QRConsulta.Model;
using brinoria.TPV.Core;
using brinoria.TPV.Core.Services.IWebSocket;
using brinoria.TPV.Services.ConsultaPrecios.Model;
using brinoria.tpvpr;
using brinoria.Validators;
using brinoria.ventas;
using brinoria.ventas.ExtendedProperties;
using brinoria.verifactu;

namespace brinoria.serie;

public partial class Serie : ewMante, IOperacionesExtendidas, IArticulosExtendidos
{
	/// <summary>
	/// Builds the statement that moves serial records from a document's old company, number and
	/// letter to the new values.
	/// </summary>
	protected virtual string ObtenerQueryVenser(eOperacionesVenser teOperacion, string tcSerie, ewCampo toEmpresa, ewCampo toNumero, ewCampo toLetra)
	{
		string tcQuery = "";
		// Any other operation leaves the statement empty.
		if (teOperacion == eOperacionesVenser.Cambiar_Documento)
		{
			// The old number is trimmed and left-padded to width 10 so it matches the stored
			// ALBARAN, e.g. "123" becomes seven spaces followed by "123". SERIE is only a filter
			// and keeps its value. The MODELO test keeps model and ordinary documents apart.
			tcQuery = "UPDATE " + DB.SQLDatabase("GESTION", "VENSER") + "  SET EMPRESA = " + DB.SQLString(toEmpresa._NewVal.ToString()) + ", ALBARAN = " + DB.SQLString(toNumero._NewVal.ToString()) + ", LETRA = " + DB.SQLString(toLetra._NewVal.ToString()) + " WHERE EMPRESA = " + DB.SQLString(toEmpresa._OldVal.ToString()) + " AND ALBARAN = " + DB.SQLString(toNumero._OldVal.ToString().TrimEnd().PadLeft(10)) + " AND SERIE = " + DB.SQLString(tcSerie) + " AND LETRA = " + DB.SQLString(toLetra._OldVal.ToString()) + " AND MODELO = " + (_Modelo ? DB.SQLTrue() : DB.SQLFalse());
		}
		return tcQuery.__ToConcatenableQuery();
	}

	/// <summary>
	/// Subquery that gives the next serial-record number for the current document line. It is
	/// scoped by company, number, letter and real line.
	/// </summary>
	protected virtual string ObtenerQuery_Numero_Venser()
	{
		// The result is right-aligned text five characters wide. When the line has no serial
		// records yet, MAX is NULL and COALESCE makes it 1, giving "    1"; a highest NUMERO of 41
		// gives "   42".
		return " (SELECT STR(COALESCE(MAX(VENSERNUM.NUMERO) + 1,1),5) AS NUMERO FROM " + DB.SQLDatabase("GESTION", "VENSER") + " VENSERNUM WHERE VENSERNUM.EMPRESA = " + DB.SQLString(_oDocLin._Empresa) + " AND VENSERNUM.ALBARAN  = " + DB.SQLString(_oDocLin._Numero) + " AND VENSERNUM.LETRA   = " + DB.SQLString(_oDocLin._Letra) + " AND VENSERNUM.LINEA   = " + DB.SQLString(_oDocLin._LineaReal) + ") ";
	}
}
