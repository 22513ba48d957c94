/*
 * Seeds the module's SQL tables with fixed starting rows as one step of a base DTS process. The
 * table list names seven tables. For each name, _Import finds the matching case, resolves the
 * physical table through DB.SQLDatabase under "SERVICES", and builds literal INSERT statements. It
 * then hands the whole batch to the inherited _SQLExec, whose result becomes the import result.
 * The rows are linked by shared code literals: MULTICAM and VALMULTI reuse field codes such as
 * '001', '011' and '012' that MCAMPOS inserts.
 */
using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using brinoria.db;
using System.Data.Common;
using System.Data.Odbc;

namespace gardenix.services.Negocio.DTS
{
	/// <summary>
	/// Clase que inserta los valores por defecto en las tablas SQL del módulo.
	/// </summary>
	internal class DTSValoresDefecto : BaseDTS
	{
		public override string _NombreProceso()
		{
			return "valores por defecto";
		}

		/// <summary>
		/// Tables this step fills. A new list is built on every read, so a caller that changes it
		/// does not affect later reads.
		/// </summary>
		protected override List<string> _Tables
		{
			get
			{
				return new List<string>() { "GRUPTIPGAS", "ESTSERV", "MCAMPOS", "TIPOSERV", "MULTICAM", "VALMULTI", "SERV_EST" };
			}
		}

		/// <summary>
		/// Builds and runs the inserts for one table. The switch matches the table name exactly,
		/// including case.
		/// </summary>
		protected override bool _Import(String tcTable, Dictionary<String, Object> toParams)
		{
			// Stays empty unless a case resolves a physical name, and is only used inside that
			// case's format strings.
			String tcFileName = "";
			// Collects one statement per row, each ending in "; ", and all of them go to _SQLExec
			// together after the switch. A name that matches no case leaves this list empty, and
			// the empty list is still passed to _SQLExec.
			List<String> lcQuery = new List<string>();

			switch (tcTable)
			{
				case "GRUPTIPGAS":
					// Each case resolves its physical name first, because the format strings below
					// put it in the table position {0}. The codes in this table are four-digit
					// strings.
					tcFileName = DB.SQLDatabase("SERVICES", tcTable);
					lcQuery.Add(String.Format("INSERT INTO {0} (CODIGO, NOMBRE) VALUES ('0001', 'HORAS'); ", tcFileName));
					lcQuery.Add(String.Format("INSERT INTO {0} (CODIGO, NOMBRE) VALUES ('0002', 'KM'); ", tcFileName));
					lcQuery.Add(String.Format("INSERT INTO {0} (CODIGO, NOMBRE) VALUES ('0003', 'DIETAS'); ", tcFileName));
					break;
				case "ESTSERV":
					tcFileName = DB.SQLDatabase("SERVICES", tcTable);
					lcQuery.Add(String.Format("INSERT INTO {0} (CODIGO, NOMBRE) VALUES ('01', 'Pendiente'); ", tcFileName));
					lcQuery.Add(String.Format("INSERT INTO {0} (CODIGO, NOMBRE) VALUES ('02', 'En proceso'); ", tcFileName));
					lcQuery.Add(String.Format("INSERT INTO {0} (CODIGO, NOMBRE) VALUES ('03', 'Acabado'); ", tcFileName));
					break;
				case "MCAMPOS":
					tcFileName = DB.SQLDatabase("SERVICES", tcTable);
					// Every MCAMPOS row sets CLIENTE to 1, PROVEEDOR and ARTICULO to 0, and
					// FICHERO to 1. Only CODIGO, NOMBRE, TIPO, LONGITUD and FAMILIA vary.
					lcQuery.Add(String.Format("INSERT INTO {0} (CODIGO, NOMBRE, CLIENTE, PROVEEDOR, ARTICULO, TIPO, LONGITUD, FICHERO, FAMILIA )  VALUES ('001', 'Tipo de orden', 1, 0, 0, 'C', 10, 1, '02'); ", tcFileName));
					lcQuery.Add(String.Format("INSERT INTO {0} (CODIGO, NOMBRE, CLIENTE, PROVEEDOR, ARTICULO, TIPO, LONGITUD, FICHERO, FAMILIA )  VALUES ('002', 'Nº de expedición entrada', 1, 0, 0, 'C', 50, 1, '02'); ", tcFileName));
					lcQuery.Add(String.Format("INSERT INTO {0} (CODIGO, NOMBRE, CLIENTE, PROVEEDOR, ARTICULO, TIPO, LONGITUD, FICHERO, FAMILIA )  VALUES ('003', 'Nº de expedición salida', 1, 0, 0, 'C', 50, 1, '02'); ", tcFileName));
					lcQuery.Add(String.Format("INSERT INTO {0} (CODIGO, NOMBRE, CLIENTE, PROVEEDOR, ARTICULO, TIPO, LONGITUD, FICHERO, FAMILIA )  VALUES ('004', 'Tipo de entrada', 1, 0, 0, 'C', 50, 1, '02'); ", tcFileName));
					lcQuery.Add(String.Format("INSERT INTO {0} (CODIGO, NOMBRE, CLIENTE, PROVEEDOR, ARTICULO, TIPO, LONGITUD, FICHERO, FAMILIA )  VALUES ('005', 'Tipo de salida', 1, 0, 0, 'C', 50, 1, '02'); ", tcFileName));
					lcQuery.Add(String.Format("INSERT INTO {0} (CODIGO, NOMBRE, CLIENTE, PROVEEDOR, ARTICULO, TIPO, LONGITUD, FICHERO, FAMILIA )  VALUES ('006', 'Modelo externo', 1, 0, 0, 'C', 30, 1, '02'); ", tcFileName));
					lcQuery.Add(String.Format("INSERT INTO {0} (CODIGO, NOMBRE, CLIENTE, PROVEEDOR, ARTICULO, TIPO, LONGITUD, FICHERO, FAMILIA )  VALUES ('007', 'Observaciones bultos', 1, 0, 0, 'C', 100, 1, '02'); ", tcFileName));
					// Rows with TIPO 'L' get LONGITUD 1, while 'C' rows take 10 to 100; for
					// example, '007' is 'C' with 100.
					lcQuery.Add(String.Format("INSERT INTO {0} (CODIGO, NOMBRE, CLIENTE, PROVEEDOR, ARTICULO, TIPO, LONGITUD, FICHERO, FAMILIA )  VALUES ('008', 'Urgente', 1, 0, 0, 'L', 1, 1, '02'); ", tcFileName));
					lcQuery.Add(String.Format("INSERT INTO {0} (CODIGO, NOMBRE, CLIENTE, PROVEEDOR, ARTICULO, TIPO, LONGITUD, FICHERO, FAMILIA )  VALUES ('009', 'Garantía', 1, 0, 0, 'L', 1, 1, '02'); ", tcFileName));
					lcQuery.Add(String.Format("INSERT INTO {0} (CODIGO, NOMBRE, CLIENTE, PROVEEDOR, ARTICULO, TIPO, LONGITUD, FICHERO, FAMILIA )  VALUES ('010', 'Entregado por', 1, 0, 0, 'C', 50, 1, '02'); ", tcFileName));
					// From '011' on, FAMILIA changes from '02' to '01'. As a result, 'Garantía'
					// and 'Urgente' appear twice under different codes: '009'/'013' and
					// '008'/'014'.
					lcQuery.Add(String.Format("INSERT INTO {0} (CODIGO, NOMBRE, CLIENTE, PROVEEDOR, ARTICULO, TIPO, LONGITUD, FICHERO, FAMILIA )  VALUES ('011', 'Cobrará el técnico', 1, 0, 0, 'C', 50, 1, '01'); ", tcFileName));
					lcQuery.Add(String.Format("INSERT INTO {0} (CODIGO, NOMBRE, CLIENTE, PROVEEDOR, ARTICULO, TIPO, LONGITUD, FICHERO, FAMILIA )  VALUES ('012', 'Cobrado por el técnico', 1, 0, 0, 'C', 50, 1, '01'); ", tcFileName));
					lcQuery.Add(String.Format("INSERT INTO {0} (CODIGO, NOMBRE, CLIENTE, PROVEEDOR, ARTICULO, TIPO, LONGITUD, FICHERO, FAMILIA )  VALUES ('013', 'Garantía', 1, 0, 0, 'L', 1, 1, '01'); ", tcFileName));
					lcQuery.Add(String.Format("INSERT INTO {0} (CODIGO, NOMBRE, CLIENTE, PROVEEDOR, ARTICULO, TIPO, LONGITUD, FICHERO, FAMILIA )  VALUES ('014', 'Urgente', 1, 0, 0, 'L', 1, 1, '01'); ", tcFileName));
					break;
				case "TIPOSERV":
					tcFileName = DB.SQLDatabase("SERVICES", tcTable);
					// Codes '01' and '02' are the same literals used in MCAMPOS.FAMILIA and in
					// MULTICAM.CODIGO.
					lcQuery.Add(String.Format("INSERT INTO {0} (CODIGO, NOMBRE) VALUES ('01', 'Servicios externos'); ", tcFileName));
					lcQuery.Add(String.Format("INSERT INTO {0} (CODIGO, NOMBRE) VALUES ('02', 'Ordenes de trabajo'); ", tcFileName));
					break;
				case "MULTICAM":
					tcFileName = DB.SQLDatabase("SERVICES", tcTable);
					// Every row has FICHERO 'CLIENTE', and CAMPO holds MCAMPOS codes. CODIGO '01'
					// rows only use '011' and '012', matching the MCAMPOS rows whose FAMILIA is
					// '01'; the '02' rows use '001' to '007', which have FAMILIA '02'.
					lcQuery.Add(String.Format("INSERT INTO {0} (FICHERO, CODIGO, CAMPO, VALOR) VALUES ('CLIENTE', '01', '011', 'No'); ", tcFileName));
					lcQuery.Add(String.Format("INSERT INTO {0} (FICHERO, CODIGO, CAMPO, VALOR) VALUES ('CLIENTE', '01', '012', 'No'); ", tcFileName));
					lcQuery.Add(String.Format("INSERT INTO {0} (FICHERO, CODIGO, CAMPO, VALOR) VALUES ('CLIENTE', '02', '001', 'Interna'); ", tcFileName));
					lcQuery.Add(String.Format("INSERT INTO {0} (FICHERO, CODIGO, CAMPO, VALOR) VALUES ('CLIENTE', '02', '002', ''); ", tcFileName));
					lcQuery.Add(String.Format("INSERT INTO {0} (FICHERO, CODIGO, CAMPO, VALOR) VALUES ('CLIENTE', '02', '003', ''); ", tcFileName));
					lcQuery.Add(String.Format("INSERT INTO {0} (FICHERO, CODIGO, CAMPO, VALOR) VALUES ('CLIENTE', '02', '004', 'Cliente'); ", tcFileName));
					lcQuery.Add(String.Format("INSERT INTO {0} (FICHERO, CODIGO, CAMPO, VALOR) VALUES ('CLIENTE', '02', '005', 'Recogerá cliente '); ", tcFileName));
					lcQuery.Add(String.Format("INSERT INTO {0} (FICHERO, CODIGO, CAMPO, VALOR) VALUES ('CLIENTE', '02', '006', ''); ", tcFileName));
					lcQuery.Add(String.Format("INSERT INTO {0} (FICHERO, CODIGO, CAMPO, VALOR) VALUES ('CLIENTE', '02', '007', ''); ", tcFileName));
					break;
				case "VALMULTI":
					tcFileName = DB.SQLDatabase("SERVICES", tcTable);
					// Each CODIGO is an MCAMPOS code, and its values are numbered by LINEA from 1.
					// Each code here gets exactly two values; for example, '001' gets 'Interna' as
					// 1 and 'Externa' as 2.
					lcQuery.Add(String.Format("INSERT INTO {0} (CODIGO, VALOR, LINEA) VALUES ('001', 'Interna', 1); ", tcFileName));
					lcQuery.Add(String.Format("INSERT INTO {0} (CODIGO, VALOR, LINEA) VALUES ('001', 'Externa', 2); ", tcFileName));
					lcQuery.Add(String.Format("INSERT INTO {0} (CODIGO, VALOR, LINEA) VALUES ('004', 'Cliente', 1); ", tcFileName));
					lcQuery.Add(String.Format("INSERT INTO {0} (CODIGO, VALOR, LINEA) VALUES ('004', 'Servicio técnico', 2); ", tcFileName));
					lcQuery.Add(String.Format("INSERT INTO {0} (CODIGO, VALOR, LINEA) VALUES ('005', 'Recogerá cliente', 1); ", tcFileName));
					lcQuery.Add(String.Format("INSERT INTO {0} (CODIGO, VALOR, LINEA) VALUES ('005', 'Entregará el servicio técnico', 2); ", tcFileName));
					lcQuery.Add(String.Format("INSERT INTO {0} (CODIGO, VALOR, LINEA) VALUES ('011', 'Sí', 1); ", tcFileName));
					lcQuery.Add(String.Format("INSERT INTO {0} (CODIGO, VALOR, LINEA) VALUES ('011', 'No', 2); ", tcFileName));
					lcQuery.Add(String.Format("INSERT INTO {0} (CODIGO, VALOR, LINEA) VALUES ('012', 'Sí', 1); ", tcFileName));
					lcQuery.Add(String.Format("INSERT INTO {0} (CODIGO, VALOR, LINEA) VALUES ('012', 'No', 2); ", tcFileName));
					break;
			}

			// Returns what _SQLExec reports for the whole batch. All statements are built before
			// any runs, so an exception from DB.SQLDatabase means nothing is executed by this
			// call.
			return _SQLExec(lcQuery);
		}
	}
}
