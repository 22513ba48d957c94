/*
 * Builds and uploads the packages that offline sites receive. It zips the send folder or the
 * offline configuration folder and uploads each zip through UploadManager, and it logs every
 * outcome through the log repository. It selects image paths per source table and records new or
 * changed images in the OFFLINE IMAGENES table, keyed by type and file name. Those images are
 * copied into an IMAGENES subfolder, and the table is exported as XML. It also assembles the
 * TABRELNET relation rows to send, split by priority. Progress text and percentage live in static
 * fields of OfflineUpAndDown and are updated as steps run.
 */
using brinoria.db;
using brinoria.@global;
using gardenix.offline.DataAccess.Repository;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Text;
using System.Runtime.Remoting.Contexts;

namespace gardenix.offline.Negocio.Clases
{
	internal partial class OfflineUploader : OfflineUpAndDown
	{

		/// <summary>
		/// Zips the temp folder for this send type and uploads it under SUCURNET plus
		/// datos._Sucursal. It writes one log entry when the zip is generated and one for the
		/// upload result. It returns false only when the upload itself fails. When
		/// datos._PathFolderInicial does not exist, or no zip name comes back, the result stays
		/// true and no upload is attempted.
		/// </summary>
		private static bool Subir_Fichero_DatosEnvio(OfflineDatosComunicaciones datos, string cTipoEnvio, ILog_comoffRepository logRepository)
		{
			// Only "i" gets the initial-load wording. Any other send type is worded as a normal
			// send.
			string lcText = (cTipoEnvio == "i" ? "la carga inicial " : "envío ");
			// The folder and zip base name is the shared temp name with the send type appended.
			// For example, the shared name plus "e" for a send; the uploaded file is that value
			// plus ".zip".
			String lcFolder = OfflineUpAndDown._cTempFileName + cTipoEnvio;

			Boolean lResult = true;

			if (!string.IsNullOrWhiteSpace(lcFolder) && Directory.Exists(datos._PathFolderInicial))
			{
				OfflineUpAndDown._TextStepDetalle = "Subiendo el fichero de " + lcText + lcFolder + ".zip ";
				OfflineUpAndDown._TextStepProgreso = OfflineUpAndDown._TextStepDetalle;
				OfflineUpAndDown._PorcenProgreso = OfflineUpAndDown.IncrementarBarraProgreso();

				clsOffLine lclsOffline = new clsOffLine();
				// Fichero_Comprimir returns a name that is then used as a subfolder of the initial
				// path. An empty or whitespace result is treated as a failed zip.
				String lcFileName = lclsOffline.Fichero_Comprimir(datos._PathFolderInicial, lcFolder);

				// A single log DTO is reused for every entry. Each Insert writes whatever
				// Resultado and Detalle hold at that moment, so both must be set before each
				// Insert.
				var log = logRepository.GetDto(datos);
				log.TipoDato = "01";
				if (string.IsNullOrWhiteSpace(lcFileName))
				{
					log.Resultado = (int)OfflineUpAndDown.LogCarga.Fatal;
					log.Detalle = "El fichero de " + lcText + lcFolder + ".zip no se ha podido generar.";
					logRepository.Insert(log);
				}
				else
				{
					log.Resultado = (int)OfflineUpAndDown.LogCarga.Trazabilidad;
					log.Detalle = "El fichero de " + lcText + lcFolder + ".zip se ha generado con éxito.";
					logRepository.Insert(log);

					// The zip is expected at initial path, then returned name, then folder plus
					// ".zip". For example, C:\off with name "x" and folder "tmpe" gives
					// C:\off\x\tmpe.zip.
					String lcPath = Path.Combine(datos._PathFolderInicial, lcFileName);
					lcPath = Path.Combine(lcPath, lcFolder);
					lcPath = lcPath + ".zip";

					String lcSubCarpeta = "SUCURNET" + datos._Sucursal + "/";
					long uploadedFileSize = 0;
					// The empty target name is passed as is to Subir_Fichero. The uploaded size
					// comes back by reference.
					lResult = OfflineUpAndDown.UploadManager.Subir_Fichero(lcPath, "", lcSubCarpeta, datos._IdConf, ref uploadedFileSize);
					// The connection type is read only to word the log message. A 0 from
					// TipoConexion means FTP and any other value means OneDrive.
					string lcTipoConexion = TipoConexion(datos) == 0 ? "FTP" : "OneDrive";
					if (lResult)
					{
						log.Resultado = (int)OfflineUpAndDown.LogCarga.Trazabilidad;
						log.Detalle = "El fichero de " + lcText + lcFolder + ".zip se ha subido a la carpeta " + lcSubCarpeta + " del " + lcTipoConexion + ".";
					}
					else
					{
						log.Resultado = (int)OfflineUpAndDown.LogCarga.Fatal;
						log.Detalle = "No se ha podido subir fichero de " + lcText + lcFolder + ".zip a carpeta " + lcTipoConexion + " , revise si el usuario " + lcTipoConexion + " configurado tiene permisos en la carpeta indicada.";
					}
					logRepository.Insert(log);
				}
			}

			return lResult;
		}

		/// <summary>
		/// Reads the CONEXION column of the MULTCONF row whose IDCONF equals datos._IdConf. When
		/// the query returns no table or no rows, the result is 0, which callers treat as FTP.
		/// </summary>
		private static int TipoConexion(OfflineDatosComunicaciones datos)
		{
			int lnConexion = 0;
			DataTable ldtConexion = new DataTable();
			DB.SQLExec("SELECT CONEXION FROM " + DB.SQLDatabase("OFFLINE", "MULTCONF") + " WHERE IDCONF = " + DB.SQLString(datos._IdConf, 0, ' '), ref ldtConexion);

			if (ldtConexion != null && ldtConexion.Rows.Count > 0)
			{
				return Convert.ToInt16(ldtConexion.Rows[0]["conexion"]);
			}
			else
			{
				return lnConexion;
			}
		}

		/// <summary>
		/// Follows the same zip, log and upload sequence as Subir_Fichero_DatosEnvio. The
		/// differences are a fixed folder name, an upload target of the root "/", and no
		/// progress-bar update.
		/// </summary>
		private static bool Subir_Fichero_Configuracion(OfflineDatosComunicaciones datos, ILog_comoffRepository logRepository)
		{
			String lcFolder = "configura_offline";
			bool lResult = true;

			if (!string.IsNullOrWhiteSpace(lcFolder) && Directory.Exists(datos._PathFolderInicial))
			{
				clsOffLine lclsOffline = new clsOffLine();
				String lcFileName = lclsOffline.Fichero_Comprimir(datos._PathFolderInicial, lcFolder);

				var log = logRepository.GetDto(datos);
				log.TipoDato = "01";
				if (string.IsNullOrWhiteSpace(lcFileName))
				{
					log.Resultado = (int)OfflineUpAndDown.LogCarga.Fatal;
					log.Detalle = "El fichero de configuración offline " + lcFolder + ".zip no se ha podido generar.";
					logRepository.Insert(log);
				}
				else
				{
					log.Resultado = (int)OfflineUpAndDown.LogCarga.Trazabilidad;
					log.Detalle = "El fichero de configuración offline " + lcFolder + ".zip se ha generado con éxito.";
					logRepository.Insert(log);

					String lcPath = Path.Combine(datos._PathFolderInicial, lcFileName);
					lcPath = Path.Combine(lcPath, lcFolder);
					lcPath = lcPath + ".zip";

					// The configuration zip goes to the root folder, not to a per-SUCURNET
					// subfolder.
					String lcSubCarpeta = "/";

					long uploadedFileSize = 0;
					lResult = OfflineUpAndDown.UploadManager.Subir_Fichero(lcPath, "", lcSubCarpeta, datos._IdConf, ref uploadedFileSize);
					string lcTipoConexion = TipoConexion(datos) == 0 ? "FTP" : "OneDrive";
					if (lResult)
					{
						log.Resultado = (int)OfflineUpAndDown.LogCarga.Trazabilidad;
						log.Detalle = "El fichero de configuración offline " + lcFolder + ".zip se ha subido a la carpeta " + lcSubCarpeta + " del " + lcTipoConexion + ".";
					}
					else
					{
						log.Resultado = (int)OfflineUpAndDown.LogCarga.Fatal;
						log.Detalle = "No se ha podido subir fichero de configuración offline " + lcFolder + ".zip a carpeta FTP, revise si el usuario FTP configurado tiene permisos en la carpeta indicada.";
					}

					logRepository.Insert(log);
				}
			}

			return lResult;
		}

		/// <summary>
		/// For each selected image, builds its source path and computes a control value. It then
		/// inserts or updates this _Sucursal's row in OFFLINE IMAGENES and copies new or changed
		/// files into the IMAGENES folder. Finally, it exports the resulting table as IMAGENES XML.
		/// An empty input table skips everything, including the export.
		/// </summary>
		private static void Procesar_Imagenes_Envio(String tcNombre, OfflineDatosComunicaciones datos, DataTable tdtImagenes, ILog_comoffRepository logRepository)
		{

			if (tdtImagenes.Rows.Count > 0)
			{

				OfflineUpAndDown._TextStepDetalle = "Procesando imagenes a enviar";
				OfflineUpAndDown._TextStepProgreso = OfflineUpAndDown._TextStepDetalle;
				OfflineUpAndDown._PorcenProgreso = OfflineUpAndDown.IncrementarBarraProgreso();

				DataTable ldtDestino = new DataTable();
				// This first query covers every _Sucursal, so new rows get ids above the global
				// maximum. For example, a highest ID of 41 makes the first new image 42 and the
				// next 43.
				DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("OFFLINE", "IMAGENES") + " ORDER BY TIPO, NOMBRE ", ref ldtDestino);
				Int32 lnId = 0;
				if (ldtDestino.Rows.Count > 0)
				{
					lnId = Convert.ToInt32(ldtDestino.Compute("MAX(ID)", ""));
				}

				// Refills ldtDestino with only this _Sucursal's rows. The per-image lookups and
				// the final export both work on this filtered set.
				DB.SQLExec(
					"SELECT * FROM " + DB.SQLDatabase("OFFLINE", "IMAGENES") + " WHERE SUCURSAL = " + DB.SQLString(datos._Sucursal, 0, ' ') + " ORDER BY TIPO, NOMBRE "
					, ref ldtDestino);

				var log = logRepository.GetDto(datos);
				log.TipoDato = "01";

				foreach (DataRow ldrRecord in tdtImagenes.Rows)
				{
					Int32 lnTipo = ldrRecord.Field<Int32>("Tipo");
					// The Imagen column holds a path. Its directory part decides where the file is
					// read from, and its file name is the key stored in IMAGENES.
					String lcNombre = Path.GetDirectoryName(ldrRecord.Field<String>("Imagen"));
					String lcNombreArchivo = Path.GetFileName(ldrRecord.Field<String>("Imagen"));

					// This DataTable.Select filter matches on type and file name within the
					// _Sucursal rows. Single quotes are doubled so names containing them still
					// parse.
					String lcWhere = "tipo = " + lnTipo.ToString().TrimEnd() + " and nombre = '" + (lcNombreArchivo ?? "").Replace("'", "''") + "'";

					DateTime ldFecha = DateTime.Today;
					Boolean lbNuevoArchivo = false;

					// A directory outside _IniServidor, compared case-insensitively, is logged as
					// fatal, but the image is still processed. An empty directory instead falls
					// back to COMUNES\FOTOS under _IniServidor.
					if (!string.IsNullOrWhiteSpace(lcNombre) && (lcNombre.ToLower().IndexOf(datos._IniServidor.ToLower()) < 0))
					{
						log.Resultado = (int)OfflineUpAndDown.LogCarga.Fatal;
						log.Detalle = "La imagen asociada al código '" + ldrRecord.Field<String>("codigo") + "' de la tabla '" + Definicion_Tipo_Imagen(lnTipo) + "' no está almacenada en una carpeta dentro del servidor de Privolia. (" + lcNombre + "\\" + lcNombreArchivo + ")";
						logRepository.Insert(log);
					}

					// Obtener la ruta origen completa de la imagen
					String lcNombreCompleto = (string.IsNullOrWhiteSpace(lcNombre) ? datos._IniServidor + "COMUNES\\FOTOS\\" : lcNombre + "\\") + lcNombreArchivo;

					// A missing source file is logged as fatal. No IMAGENES row or copy is made
					// for it.
					if (!File.Exists(lcNombreCompleto))
					{
						log.Resultado = (int)OfflineUpAndDown.LogCarga.Fatal;
						log.Detalle = "La imagen " + lcNombreArchivo + " no está almacenada en la carpeta especificada del servidor de Privolia.";
						logRepository.Insert(log);
					}
					else
					{
						String lcArchivoMd5 = "";
						// The control value is the server's md5 of the Base64 text of the full
						// source path, its last write time and its size, so an edited file changes it.
						FileInfo loFileInfo = new FileInfo(lcNombreCompleto);
						String lcFileInBase64 = Convert.ToBase64String(Encoding.UTF8.GetBytes(lcNombreCompleto + "|" + loFileInfo.LastWriteTimeUtc.Ticks.ToString() + "|" + loFileInfo.Length.ToString()));
						try
						{
							DataRow[] ldrExistentes = ldtDestino.Select(lcWhere);
							DataTable tableResult = new DataTable();
							// The server's md5 function turns the Base64 text into the control
							// value. If no row comes back, the control stays empty and is compared
							// or stored as such.
							DB.SQLExec("select master.dbo.md5('" + lcFileInBase64 + "') as control", ref tableResult);
							if (tableResult != null && tableResult.Rows.Count > 0)
								lcArchivoMd5 = tableResult.Rows[0]["control"].ToString();

							// This is the first time this type and name appear for the _Sucursal.
							// The row is added both to ldtDestino, so the export includes it, and
							// to the database, dated today.
							if (ldrExistentes.Length == 0)
							{
								lbNuevoArchivo = true;
								lnId = lnId + 1;

								// The stored ruta is the directory with _IniServidor removed. For
								// example, \\srv\data\FOTOS with _IniServidor \\srv\data\ becomes
								// FOTOS.
								string rutaimagen = lcNombre.Replace(datos._IniServidor, "");
								DataRow ldrDestino = ldtDestino.NewRow();
								ldrDestino["id"] = lnId;
								ldrDestino["nombre"] = lcNombreArchivo;
								ldrDestino["control"] = lcArchivoMd5;
								ldrDestino["ruta"] = rutaimagen;
								ldrDestino["tipo"] = lnTipo;
								ldrDestino["fecha"] = ldFecha;
								ldrDestino["sucursal"] = datos._Sucursal;

								ldtDestino.Rows.Add(ldrDestino);

								DB.SQLExec(
									"INSERT INTO " + DB.SQLDatabase("OFFLINE", "IMAGENES") + " (id,nombre,control,ruta,tipo,fecha,sucursal) " +
									" VALUES (" + DB.SQLString(lnId, 0, ' ') + ", " + DB.SQLString(lcNombreArchivo, 0, ' ') + ", " + DB.SQLString(lcArchivoMd5, 0, ' ') + ", " + DB.SQLString(rutaimagen, 0, ' ') +
													 ", " + DB.SQLString(lnTipo, 0, ' ') + ", " + DB.SQLString(ldFecha, 0, ' ') + ", " + DB.SQLString(datos._Sucursal, 0, ' ') + ")");
							}
							else
							{
								// Only the first matching row is compared. A different control
								// value updates both the in-memory row and the database row, and
								// marks the image for copying.
								if (ldrExistentes[0]["Control"].ToString() != lcArchivoMd5)
								{
									lbNuevoArchivo = true;

									ldrExistentes[0]["Control"] = lcArchivoMd5;
									ldrExistentes[0]["Fecha"] = ldFecha;

									DB.SQLExec(
										"UPDATE " + DB.SQLDatabase("OFFLINE", "IMAGENES") + " SET control = " + DB.SQLString(lcArchivoMd5, 0, ' ') + ", fecha = " + DB.SQLString(ldFecha, 0, ' ') +
										" WHERE tipo = " + DB.SQLString(lnTipo, 0, ' ') + " AND nombre = " + DB.SQLString(lcNombreArchivo, 0, ' ') + " AND sucursal = " + DB.SQLString(datos._Sucursal, 0, ' '));
								}
							}

						}
						catch (Exception e)
						{
							// Any failure in lookup or SQL ends the whole image loop and reaches
							// the caller with its original stack.
							throw;
						}

						// Only new or changed images are copied, so unchanged files are not sent
						// again.
						if (lbNuevoArchivo)
						{
							String lcImagenNombreCompleto = Path.Combine(datos._PathFolderInicial, "IMAGENES");

							if (!Directory.Exists(lcImagenNombreCompleto))
							{
								Directory.CreateDirectory(lcImagenNombreCompleto);
							}

							lcImagenNombreCompleto = Path.Combine(lcImagenNombreCompleto, lcNombreArchivo);
							try
							{
								// An existing copy is overwritten. A copy failure is logged as
								// fatal, and the loop goes on with the next image.
								File.Copy(lcNombreCompleto, lcImagenNombreCompleto, true);
								String lcTipoDato = clsOfflineUtils.ObtenerTipoDatoImagen(lnTipo);
								log.Resultado = (int)OfflineUpAndDown.LogCarga.Trazabilidad;
								log.Detalle = "Imagen en la carpeta especificada del servidor de Privolia. (" + lcNombreArchivo + ")";
								logRepository.Insert(log);
							}
							catch (Exception e)
							{
								log.Resultado = (int)OfflineUpAndDown.LogCarga.Fatal;
								log.Detalle = "No ha sido posible copiar la imagen " + lcNombreArchivo + ".";
								logRepository.Insert(log);
							}
						}
					}
				}

				// This runs after all rows are handled, so the XML reflects the new ids and
				// updated control and date values.
				ConvertIndividualFile(ldtDestino, Path.Combine(datos._PathFolderInicial, "IMAGENES"), "IMAGENES", FormatoExportacion.XML);
			}
		}
		
		/// <summary>
		/// Runs only when images are requested and the env_foto entry is present and true. Each
		/// known table is queried for a type number (1 to 9), the trimmed image path and a code,
		/// and rows with a blank path are skipped. A successful result replaces an empty
		/// ldtImagenes or is unioned into a non-empty one.
		/// </summary>
		private static void Seleccionar_Imagenes_Envio(Boolean tlImagenes, Dictionary<string, object> tablaSucursales, String lcTabla, OfflineDatosComunicaciones datos, ref DataTable ldtImagenes)
		{
			if (tlImagenes && tablaSucursales.ContainsKey("env_foto") && Convert.ToBoolean(tablaSucursales["env_foto"]))
			{
				DataTable ldtRegs = new DataTable();
				String lcSQL = String.Empty;
				switch (lcTabla)
				{
					case "FAMILIAS":
						lcSQL = "SELECT 1 as tipo, LTRIM(RTRIM(b.foto)) as imagen, b.codigo FROM " + DB.SQLDatabase("GESTION", lcTabla) + " b WHERE LTRIM(RTRIM(b.foto)) != '' ";
						break;
					case "MARCAS":
						lcSQL = "SELECT 2 as tipo, LTRIM(RTRIM(b.foto)) as imagen, b.codigo FROM " + DB.SQLDatabase("GESTION", lcTabla) + " b WHERE LTRIM(RTRIM(b.foto)) != '' ";
						break;
					case "ART_FOTO":

						lcSQL = "SELECT 3 as tipo, LTRIM(RTRIM(b.imagen)) as imagen, b.articulo as codigo " +
									"  FROM " + DB.SQLDatabase("GESTION", lcTabla) + " b " +
									" WHERE LTRIM(RTRIM(b.imagen)) != '' ";

						// With _EnvioArticulos set, article photos are further restricted by the
						// condition that Envio_Articulos_Sucursal appends.
						if (datos._EnvioArticulos)
						{
							lcSQL = lcSQL + Envio_Articulos_Sucursal(datos, lcTabla);
						}

						break;
					case "COLORES":
						lcSQL = "SELECT 4 as tipo, LTRIM(RTRIM(b.imagen)) as imagen, b.codigo FROM " + DB.SQLDatabase("COMUNES", lcTabla) + " b WHERE LTRIM(RTRIM(b.imagen)) != '' ";
						break;
					case "EMPRESA":
						lcSQL = "SELECT 5 as tipo, LTRIM(RTRIM(b.foto)) as imagen, b.codigo FROM " + DB.SQLDatabase("GESTION", lcTabla) + " b WHERE LTRIM(RTRIM(b.foto)) != '' ";
						break;
					case "USUARIOS":
						lcSQL = "SELECT 6 as tipo, LTRIM(RTRIM(b.foto)) as imagen, b.codigo FROM " + DB.SQLDatabase("COMUNES", lcTabla) + " b WHERE LTRIM(RTRIM(b.foto)) != '' ";
						break;
					case "SUBFAM":
						lcSQL = "SELECT 7 as tipo, LTRIM(RTRIM(b.foto)) as imagen, b.codigo FROM " + DB.SQLDatabase("GESTION", lcTabla) + " b WHERE LTRIM(RTRIM(b.foto)) != '' ";
						break;
					case "VENDEDOR":
						lcSQL = "SELECT 8 as tipo, LTRIM(RTRIM(b.foto)) as imagen, b.codigo FROM " + DB.SQLDatabase("GESTION", lcTabla) + " b WHERE LTRIM(RTRIM(b.foto)) != '' ";
						break;
					case "CLASIF":
						lcSQL = "SELECT 9 as tipo, LTRIM(RTRIM(b.foto)) as imagen, b.codigo FROM " + DB.SQLDatabase("COMUNES", lcTabla) + " b WHERE LTRIM(RTRIM(b.foto)) != '' ";
						break;
				}

				if (DB.SQLExec(lcSQL, ref ldtRegs))
				{
					if (ldtImagenes.Rows.Count == 0)
					{
						ldtImagenes = ldtRegs;
					}
					else
					{
						DBfunctions.SQLUnionDatatable(ref ldtImagenes, ldtRegs);
					}
				}
			}
		}

		/// <summary>
		/// Returns false when there is nothing to send. When images are off, or env_foto is present
		/// and false, image columns are blanked so no paths are sent. ART_FOTO is emptied entirely
		/// and reported as having no data. A missing env_foto key leaves the data as is here, while
		/// Seleccionar_Imagenes_Envio selects no images in that case.
		/// </summary>
		private static Boolean Revisar_Imagenes_Datos(Boolean tlImagenes, Dictionary<string, object> tablaSucursales, String lcTabla, OfflineDatosComunicaciones datos, ref DataTable ldtDatos)
		{
			if (ldtDatos.Rows.Count == 0)
			{
				return false;
			}

			if (!tlImagenes || (tablaSucursales.ContainsKey("env_foto") && !Convert.ToBoolean(tablaSucursales["env_foto"])))
			{
				switch (lcTabla)
				{
					case "FAMILIAS":
					case "USUARIOS":
					case "VENDEDOR":
					case "MARCAS":
					case "SUBFAM":
					case "CLASIF":
					case "EMPRESA":
						foreach (DataRow dr in ldtDatos.Rows)
						{
							dr["foto"] = string.Empty;
						}
						break;
					case "COLORES":
						foreach (DataRow dr in ldtDatos.Rows)
						{
							dr["imagen"] = string.Empty;
						}
						break;
					case "ART_FOTO":
						ldtDatos.Clear();
						ldtDatos.AcceptChanges();
						return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Returns the TABRELNET rows to send. Each row carries a prioridad flag taken from the
		/// prioridades map, is sorted by clave, and has missing principal-table rows added. Keys
		/// mapped to true go into the prioritized ID list and the rest into the other list. For
		/// example, {10:true, 20:false, 30:true} gives two ID comparisons joined by OR, and one.
		/// </summary>
		private static DataTable obtenerDatosEnvio(Dictionary<int, Boolean> prioridades, String cTipoEnvio)
		{
			String lcOrigenes = String.Empty;
			String lprioridad = String.Empty;
			String lNoprioridad = String.Empty;
			String lcSeparador = String.Empty;
			String lcSeparador2 = String.Empty;

			foreach (KeyValuePair<int, Boolean> prioridad in prioridades)
			{
				if (prioridad.Value)
				{
					lprioridad = lprioridad + lcSeparador + " ID = " + DB.SQLString(prioridad.Key, 0, ' ');
					lcSeparador = " OR ";
				}
				else
				{
					lNoprioridad = lNoprioridad + lcSeparador2 + " ID = " + DB.SQLString(prioridad.Key, 0, ' ');
					lcSeparador2 = " OR ";
				}
			}

			//Si esta dentro de las clases de NET de HOST(es una clase subordinada), añadimos como clase con prioridad la clase de asignación de usuarios a sucursales (para no dejar huérfanos).
			if (cTipoEnvio == "e" && prioridades.ContainsKey(159) && !prioridades.ContainsKey(292))
			{
				if (!string.IsNullOrEmpty(lprioridad))
				{
					lprioridad = lprioridad + lcSeparador + " ID = " + DB.SQLString(292, 0, ' ');
					lcSeparador = " OR ";
				}
				else
				{
					lNoprioridad = lNoprioridad + lcSeparador2 + " ID = " + DB.SQLString(292, 0, ' ');
					lcSeparador2 = " OR ";
				}
			}

			// An empty list becomes 1=2, so that half of the UNION returns no rows instead of
			// producing invalid SQL.
			if (!string.IsNullOrWhiteSpace(lcSeparador))
			{
				lprioridad = " AND (" + lprioridad + ")";
			}
			else
			{
				lprioridad = " AND ( 1=2 )";
			}
			if (!string.IsNullOrWhiteSpace(lcSeparador2))
			{
				lNoprioridad = " AND (" + lNoprioridad + ")";
			}
			else
			{
				lNoprioridad = " AND ( 1=2 )";
			}

			// The initial load filters on visicarga and any other type filters on visible.
			String lcVisible = cTipoEnvio == "i" ? "visicarga" : "visible";

			DataTable dt = new DataTable();
			// Each half returns every row of any clave that has at least one visible row in its ID
			// list. A clave reached by both lists therefore appears twice, once flagged 1 and once
			// flagged 0.
			lcOrigenes = lcOrigenes + " SELECT clave, (CASE WHEN secundaria = '' THEN principal ELSE secundaria END) as nombre, " +
				" empresa, id, idgrupo, principal, cast(1 as bit) as prioridad, visicond, UPPER(nombre) as titulo, tipotabla, " +
				" cast(condenv as varchar(max)) as condenv, cast(condsecun as varchar(max)) as condsecun, " +
				" asientos, otrasien, eos, iva_exen, ivasopor, ivareper, retsopor, retreper, compras, relacion, empresecun, visible, condctrl, tablactrl, relactrl " + Environment.NewLine +
				" FROM " + DB.SQLDatabase("OFFLINE", "TABRELNET") + Environment.NewLine +
				" WHERE 1=1 " +
				" AND clave IN (SELECT DISTINCT CLAVE FROM " + DB.SQLDatabase("OFFLINE", "TABRELNET") + " WHERE " + lcVisible + " = 1 " + lprioridad + ") " + Environment.NewLine;
			lcOrigenes = lcOrigenes + " UNION ALL " + Environment.NewLine;
			lcOrigenes = lcOrigenes + " SELECT clave, (CASE WHEN secundaria = '' THEN principal ELSE secundaria END) as nombre, " +
				" empresa, id, idgrupo,principal, cast(0 as bit) as prioridad, visicond, UPPER(nombre) as titulo, tipotabla, " +
				" cast(condenv as varchar(max)) as condenv, cast(condsecun as varchar(max)) as condsecun, " +
				" asientos, otrasien, eos, iva_exen, ivasopor, ivareper, retsopor, retreper, compras, relacion, empresecun, visible, condctrl, tablactrl, relactrl " + Environment.NewLine +
				" FROM " + DB.SQLDatabase("OFFLINE", "TABRELNET") + Environment.NewLine +
				" WHERE 1=1 " +
				" AND clave IN (SELECT DISTINCT CLAVE FROM " + DB.SQLDatabase("OFFLINE", "TABRELNET") + " WHERE " + lcVisible + " = 1 " + lNoprioridad + ") " + Environment.NewLine;

			DB.SQLExec(lcOrigenes, ref dt);

			// ToTable materializes the sort order, since the DefaultView sort alone does not
			// reorder dt.Rows.
			dt.DefaultView.Sort = " CLAVE ASC, VISIBLE DESC, PRINCIPAL ASC, PRIORIDAD DESC ";
			dt = dt.DefaultView.ToTable();

			if (dt != null && dt.Rows.Count > 0 && cTipoEnvio == "e" && prioridades.ContainsKey(159) && !prioridades.ContainsKey(292))
			{
				DataRow[] ldrRecords = dt.Select("id = 292");
				// A row is deleted only when exactly one matches. AcceptChanges then removes the
				// deleted row from the table.
				if (ldrRecords != null && ldrRecords.Length == 1)
				{
					ldrRecords[0].Delete();
				}
				dt.AcceptChanges();
			}

			var iLicenciaActiva = EW_GLOBAL._ModuloActivo("OFFLINE");
			var isLicenciaActiva = Convert.ToBoolean(iLicenciaActiva);
			var canalventa = EW_GLOBAL._GetVariable("wl_TipoOffline");
			var esCanalVenta = Convert.ToBoolean(canalventa);
			// The offline license counts only when the OFFLINE module is active and wl_TipoOffline
			// is false. In that case, class 287 is dropped whenever 47 is requested.
			var bTieneLicenciaOffline = isLicenciaActiva && !esCanalVenta;

			//Si la empresa tiene licencia de offline se elimina la clase 287
			if (dt != null && dt.Rows.Count > 0 && prioridades.ContainsKey(47) && bTieneLicenciaOffline)
			{
				DataRow[] ldrRecords = dt.Select("id = 287");
				if (ldrRecords != null && ldrRecords.Length == 1)
				{
					ldrRecords[0].Delete();
				}
				dt.AcceptChanges();
			}

			//Agregar tablas que falten
			DataTable ltAuxiliar = new DataTable();
			if (dt != null && dt.Rows.Count > 0)
			{
				// Clone copies the schema without rows. This lets helper rows have the same
				// columns as dt.
				ltAuxiliar = dt.Clone();
			}

			foreach (DataRow ldrRecord in dt.Rows)
			{
				// Every row whose nombre differs from its principal, except COMUNES!HISSERIE,
				// needs a row for the principal table under the same clave. One is created when
				// neither dt nor the rows already added have it, which prevents duplicates when
				// several secondaries share a principal.
				if (ldrRecord.Field<string>("nombre").TrimEnd() != ldrRecord.Field<string>("principal").TrimEnd() &&
					ldrRecord.Field<string>("nombre").TrimEnd() != "COMUNES!HISSERIE")
				{
					if (dt.Select("nombre = '" + ldrRecord.Field<string>("principal").TrimEnd() + "' and principal = '" + ldrRecord.Field<string>("principal").TrimEnd() + "' and clave ='" + ldrRecord.Field<string>("clave").TrimEnd() + "' ").Length == 0 &&
						ltAuxiliar.Select("nombre = '" + ldrRecord.Field<string>("principal").TrimEnd() + "' and principal = '" + ldrRecord.Field<string>("principal").TrimEnd() + "'and clave ='" + ldrRecord.Field<string>("clave").TrimEnd() + "' ").Length == 0)
					{
						DataRow nuevareg = ltAuxiliar.NewRow();
						nuevareg.ItemArray = ldrRecord.ItemArray.Clone() as object[];
						// The copy becomes the principal table itself, so the relation and posting
						// columns are blanked.
						nuevareg["nombre"] = nuevareg["principal"];
						nuevareg["asientos"] = "";
						nuevareg["otrasien"] = "";
						nuevareg["eos"] = "";
						nuevareg["relacion"] = "";
						nuevareg["iva_exen"] = "";
						nuevareg["ivasopor"] = "";
						nuevareg["ivareper"] = "";
						nuevareg["retreper"] = "";
						nuevareg["retsopor"] = "";
						nuevareg["compras"] = "";
						ltAuxiliar.Rows.Add(nuevareg);
					}
				}
			}
			if (ltAuxiliar != null && ltAuxiliar.Rows.Count > 0)
			{
				dt.Merge(ltAuxiliar);
			}

			// The final order puts each principal's rows together, and the blank-relacion helper
			// rows sort ahead of rows with a relation text.
			dt.DefaultView.Sort = " CLAVE ASC, VISIBLE DESC, PRINCIPAL ASC, RELACION ASC ";
			dt = dt.DefaultView.ToTable();


			return dt;
		}
		/// <summary>
		/// Writes the table to path, named nombreTabla plus "." plus the enum name, through
		/// ConvertIndividualFile. It then uploads that file into carpeta under the same name plus
		/// ".zip". For example, ARTICULOS in XML becomes ARTICULOS.XML.zip. The result is the
		/// upload's result, and the size comes back by reference.
		/// </summary>
		private static bool UploadIndividualFile(DataTable datos, string path, string nombreTabla, int idConf, FormatoExportacion formatoExportacion, ref long uploadedFileSize, string carpeta)
		{
			string lcFilePath = Path.Combine(path, nombreTabla + "." + formatoExportacion.ToString());
			ConvertIndividualFile(datos, path, nombreTabla, formatoExportacion);
			string lcTargetFileName = Path.GetFileName(lcFilePath) + ".zip";

			if (!UploadManager.Subir_Fichero(lcFilePath, lcTargetFileName, carpeta, idConf, ref uploadedFileSize))
				return false;

			return true;
		}
	}
}
