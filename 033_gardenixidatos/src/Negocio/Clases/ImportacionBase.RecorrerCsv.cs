using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using brinoria.articulo;
using brinoria.db;
using brinoria.ewbase;
using brinoria.listados.Clases;
using brinoria.@global;

namespace gardenix.idatos.Negocio.Clases
{
	public partial class ImportacionBase
	{
		//***************************************************
		//** Funciones
		//***************************************************

		private void RecorrerCSV()
		{
			//*///////////////////////////////////////////////////////////////////////////////////////////////////
			// UNO
			//*///////////////////////////////////////////////////////////////////////////////////////////////////

			InicializarVariables(dtPlinter_D);

			//*  CANTIDAD REGISTROS
			int curCont = -1;
			//*  DATOS CSV
			int cantCampoPlinterD = 0;
			//*  PlinterD
			int registroPlinterD = 0;
			int campoFor = 0;
			//*///////////////////////////////////////////////////////////////////////////////////
			// DOS
			//*///////////////////////////////////////////////////////////////////////////////////

			bool bNuevaFilaProceso = true;
			bool existe = false;
			lbCrearCuenta = false;
			lbFormaPago = false;
			lbVendedor = false;
			if(rutazona != null) {
				rutazona.Clear();
			}

			int registroCSV = 1;

			//*/*/*/*/*/*/*/*/*/*/*/*/*/
			List<int> registroLn = new List<int>();
			string nomcampo = null;

			try {
				nomcampo = dtPlinter_D.Rows.OfType<DataRow>().Where(F => Convert.ToInt32(F["IDCAMPO"]) == idCampoNegocio).First()["COLUMNA"].ToString().Trim();
			} catch (Exception) { 	}

			//*/*/*/*/*/*/*/*/*/*/*/*/*
			string nomCampoNombre = null;
			string valCampoNombre = null;
			//*/*/*/*/*/*/*/*/*/*/*/*/*


			if(idCampoNombreNegocio != 0) {
				try {
					nomCampoNombre = dtPlinter_D.Rows.OfType<DataRow>().Where(F => Convert.ToInt32(F["IDCAMPO"]) == idCampoNombreNegocio).First()["COLUMNA"].ToString().Trim();
					valCampoNombre = dtPlinter_D.Rows.OfType<DataRow>().Where(F => Convert.ToInt32(F["IDCAMPO"]) == idCampoNombreNegocio).First()["VAL_DEF"].ToString().Trim();
				} catch (Exception) {
					;
				}
			}
			#region AUXILIARES DE ARTÍCULOS - Variables importación
			string nomcolum = string.Empty;
			List<int> cuentasVaciasIncidencia = new List<int>();
			cuentasVaciasIncidencia.Clear();
			#endregion

			ListaRegistrosAutomaticos();

			//*////////////////////////////////////////////////////////////////////////////////////
			// RE ASIGNO POSICIONES
			//*////////////////////////////////////////////////////////////////////////////////////
			//*      	                        Se recorren dtPlinter_D para que esté en la línea correcta. Si se añade un registro de la dt al dtImportar (el cual se añadirá al S50)
			//*      	                                    ya que se verifica en PLINTER_D el 1º registro de cada campo, luego se comprueba si dicho registro existe o no en el S50
			for(int rowPlinter_D = 0; rowPlinter_D < dtPlinter_D.Rows.Count; rowPlinter_D++) {
				//*///////////////////////////////////////////////////////////////////////////////////////
				// TRES
				//*///////////////////////////////////////////////////////////////////////////////////////

				RegistroPlinter_D registroPlinter_D = new RegistroPlinter_D(dtPlinter_D.Rows[curCont += 1]);

				// Each guide row starts a fresh pass over the whole CSV, so the per-field counters
				// and flags are reset here.
				var curClave = registroPlinter_D.datosCampo._Clave;
				registroCSV = 1;
				bNuevaFilaProceso = true;
				existe = false;

				//*	El registro de la dt dtCSV me lo guardo en cantCampoPlinterD++;
				cantCampoPlinterD++;
				//*  Se inicializa  a no existente el 1º campo
				lbExiste_S50 = false;
				dtDetalle.Clear();

				//*  Los registros ya procesados, sin tabla ni campo o que no se tratan, se saltan
				if(registroPlinter_D.Procesado || registroPlinter_D._Idtabla == 0 && registroPlinter_D._Idcampo == 0 || this.ConsultarCampoRegistroD(registroPlinter_D)) {
					// Skipped guide rows still advance registroPlinterD, because that counter
					// doubles as the CSV column index used further down.
					registroPlinterD++;
					continue;
				} else {
					int duplicadosFilas = 0;
					string registryCsvLN = "";

					valorespreexistentes.Clear();

					// The file row number is stamped onto every CSV row, on every guide pass, so
					// rows added to dtImportar keep their origin even after earlier rows were
					// skipped.
					if(!dtCSV.Columns.Contains("filafichero"))
						dtCSV.Columns.Add("filafichero", typeof(int));

					int filaFichero = 1;
					foreach(DataRow rawCsv in dtCSV.Rows) {
						rawCsv["filafichero"] = filaFichero;
						filaFichero++;
					}

					int rowCSV = 0;
					foreach(DataRow rawCsv in dtCSV.Rows) {
						dataRowEnImportacion = rawCsv;
						rowCSV++;
						string registry_csv = string.Empty;

						bool lbUpdate = false;
						int fileCSV = Convert.ToInt32(rawCsv["filafichero"]);
						#region ARTICULOS -> MODIFICACIÓN CUENTAS CONTABLES VACÍAS
						// Field 287 (accounting accounts in the item import) skips any CSV row
						// already recorded as having an empty account on an earlier pass.
						if(idCampoNegocio == 287 && cuentasVaciasIncidencia.Contains(rowCSV)) {
							continue;
						}
						#endregion

						//* asigno todos los valores de la funcion a variables que solo se utilizan dentro de RecorrerCSV
						AsignarValoresVariables();
						//* Obtenemos el valor del campo, y comprobamos el Idcampo_negocio
						if(registroPlinter_D._Idcampo == idCampoNegocio && !System.String.IsNullOrWhiteSpace(nomcampo)) {
							int idColumn = posicionColumna(nomcampo);
							string codigoTipoImport = rawCsv.ItemArray[idColumn].ToString().Trim();

							//*  Obtenemos Nombre de la columna.
							string nombrecolumnImport = string.Empty;
							// The name from idColumn is used only when the column count is above
							// idColumn; every other case falls back to the last column of
							// dtImportar.
							if(dtImportar.Columns.Count > idColumn) {
								nombrecolumnImport = dtImportar.Columns[idColumn].ColumnName;
							} else {
								nombrecolumnImport = dtImportar.Columns[dtImportar.Columns.Count - 1].ColumnName;
							}

							// ARTÍCULOS - Vaciamos cuentas si están vacias desde el campo en que se encuentre
							if(string.IsNullOrEmpty(codigoTipoImport) && idCampoNegocio == 287) {
								// The empty-account incidence is raised only once per run; later
								// empty rows are just listed and copied to the output file.
								if(cuentasVaciasIncidencia.Count == 0) {
									var idsDiccionary = new Dictionary<int, string> { { 287, "contables" } };
									incidenc = "No se pueden importar cuentas " + idsDiccionary[idCampoNegocio] + " vacías." + System.Environment.NewLine;
									GestionIncidencias();
								}
								cuentasVaciasIncidencia.Add(rowCSV);
								// rowCSV starts at 1, so the matching raw line is at rowCSV - 1 in
								// dtCSVLines.
								this.WriteCSVOut(dtCSVLines.Rows[rowCSV - 1]["LINE"].ToString());
								continue;
							}
							// Para cada linea programamos un limit_1 de busqueda
							lbActExistente = false;
							// lbActExistente is cleared before each row, so the update path only
							// applies to the row that was found existing on this check.
							lbUpdate = ComprobarExiste(codigoTipoImport);    // ver parámetro ,  para los mantenimientos , sólo permitimos existentes
							//*  Control que en el caso que el registro ya exista no pase por aqui. El csv es leido desde el principio siempre, y sólo con que el campo activar_actualizar exista en plinter_d va actualizar y no añadir.
							if(lbActualizar) {
								// In update mode a row counts as existing only when both the
								// lookup and lbExiste_S50 confirm it.
								if(lbUpdate && lbExiste_S50) {
									lbActExistente = true;
								}
							} else {
								bool duplicado1andar = false;
								if(!lbUpdate) {
									//*  Comprobación de nº de veces que aparece en el fichero a importar el código.
									nomcolum = dtCSV.Columns[registroPlinterD].ColumnName;

									// A code that appears more than once in the file is a
									// duplicate unless the import is an item import with variant
									// fields (50000, 50001, 50003, 50005); there, repeated codes
									// are variant lines of the same item.
									if(!string.IsNullOrEmpty(codigoTipoImport.Trim()) && dtCSV.Rows.OfType<DataRow>().Where(F => Convert.ToString(F[nomcolum]) == codigoTipoImport).Count() > 1) {
										if(this.ImportandoArticulos() && this.ExistenIDCamposEnPlinterD(new int[] { 50000, 50001, 50003, 50005 })) {
											//*  Solo al importar articulos y si se pasa por los campos de variantes
											if(!noCheck.Contains(codigoTipoImport)) {
												noCheck.Add(codigoTipoImport);
											}
											//*  Controlamos si el registro existe en el dtImportar y si está añadido lo saltamos.
											if(dtImportar.Rows.OfType<DataRow>().Where(F => Convert.ToString(F[nombrecolumnImport]) == codigoTipoImport).Count() > 0) {
												// With variants, only the first occurrence of a code
												// creates an import row; later occurrences are
												// skipped.
												continue;
											}
										} else {
											//*  Se saca la incidencia solo una vez y no tantas veces como aparezca en la incidencia
											duplicado1andar = MsjIncidenciaDuplicadoCSV(codigoTipoImport, ref duplicado1andar);
											// The duplicate incidence is reported once per code;
											// every duplicate row is counted and left out of the
											// import.
											if(duplicado1andar) {
												duplicadosFilas++;
												continue;
											}
										}
									}
								} else {
									// lstNoImportados keeps codes that already passed
									// VerPropiedades, so each existing code is checked only once.
									if(!lstNoImportados.Contains(codigoTipoImport)) {

										//* Comprobamos si existe en el campo anterior, únicamente cuando estés importando artículos y comprobar los idscampos de las variantes para al importar actualice datos de articulo en lugar de crearlo.
										if(this.ImportandoArticulos() && this.ExistenIDCamposEnPlinterD(new int[] { 50000, 50001, 50003, 50005 }) && dtImportar.Rows.OfType<DataRow>().Where(F => Convert.ToString(F[nombrecolumnImport]) == codigoTipoImport).Count() > 0) {
											// An existing item already added on an earlier variant
											// line is reported and written out instead of being
											// added again.
											IncidWriteCSVOut(ref duplicadosFilas, ref registroLn, ref registroCSV);
											duplicadosFilas++;
											continue;
										}
										if(VerPropiedades(codigoTipoImport, ref duplicado1andar, ref duplicadosFilas, ref registroLn, ref registroCSV, ref idColumn)) {
											continue;
										} else {
											lstNoImportados.Add(codigoTipoImport);
										}
									}
								}
							}
						} else if(registroLn.Contains(registroCSV)) {
							registroCSV++;
							continue;
						}
						//*		Se asigna el valor del campo del fichero origen
						if(registroPlinterD <= dtCSV.Columns.Count - 1) {
							registry_csv = rawCsv.ItemArray.GetValue(registroPlinterD).ToString();
						}


						//* REGISTRO CON TABLA DISTINTA A NEGOCIO
						if(registroPlinter_D._Idtabla != idTablaNegocio) {
							RegistroTablaRelacionada(registroPlinter_D, ref duplicadosFilas, ref registryCsvLN, ref registry_csv, ref bNuevaFilaProceso, ref campoFor);
						} else {
							// SI ENTRA AQUI EL REGISTRO ES DE LA TABLA CON LA INFO PRINCIPAL DEL MANTENIMIENTO!!! EJ: artículos, clientes, facturas vta.
							//*    El dt dtImportar primero tengo que añadir la fila
							//*/*/*/*/*/**/*//*/*/*/*/*/*/*
							DataRow filaPlinter_D = null;

							// The first processed guide row (campoFor 0) creates one dtImportar
							// row per CSV row. Later guide rows fill column campoFor of those
							// existing rows in order, with duplicadosFilas acting as the row
							// cursor.
							if(campoFor == 0) {
								filaPlinter_D = dtImportar.NewRow();
							} else {
								// This relies on the rows added on the first pass matching the
								// order of the CSV rows that are not skipped here.
								filaPlinter_D = dtImportar.Rows[duplicadosFilas];
								duplicadosFilas++;
							}

							string nombreDato = string.Empty;
							bool disCampoNombreClientes = false;

							if(!string.IsNullOrEmpty(nomCampoNombre)) {
								int idcolumn = posicionColumna(nomCampoNombre);
								nombreDato = rawCsv.ItemArray[idcolumn].ToString().Trim();
								// A name equal to the guide's default value marks the row for
								// special handling of the client name, which is passed on to the
								// code rules.
								if(nombreDato.ToUpper() == valCampoNombre.ToUpper()) {
									disCampoNombreClientes = true;
								}
							}

							if(registroPlinter_D._Auto)	//*	La función de import sólo me rellena registros de campos automaticos, con un registro de dtPlinter_D si no tiene un valor específico
							{
								if(!string.IsNullOrEmpty(registroPlinter_D._Val_def)) {
									// The literal default "DATE()" is replaced by the current
									// local date and time as text.
									filaPlinter_D[campoFor] = registroPlinter_D._Val_def;
									//*  DATE()
									if(registroPlinter_D._Val_def == "DATE()")
										filaPlinter_D[campoFor] = Convert.ToString(DateTime.Now);
								}
								//*  Sino si tiene alguna regla, la regla puede ser especifica del valor/columna de la dt_csv que estoy recorriendo
								//*/*/*/*/*/*/*/*/*//*/*/*/*/*/*/*/*/*/*/*/*/*/*/*/*/*/*/*/*///
								//* AQUI PUEDE LLEGAR CON EL CAMPO RUTA EN BLANCO Y LBACTEXISTENTE = TRUE
								else {
									this._idCampo = registroPlinter_D._Idcampo;
									// Two spaces, not an empty string, is the proposed value when
									// the CSV cell is empty.
									valorPropuesto = "  ";
									if(!string.IsNullOrEmpty(registry_csv)) {
										valorPropuesto = registry_csv;
									}

									//** A)	ACTUALIZACION ARTICULOS
									if(registroPlinter_D.datosCampo._Reglas == "CodigoArticulo") {
										filaPlinter_D[campoFor] = this.ValidarRegla(registroPlinter_D.datosCampo._Reglas, registroPlinter_D._Idtabla, null, "", "", null, nombreDato, disCampoNombreClientes, "", "", 0);
									}
									//** B)	CREA
									else if(!this.lbActExistente)
										filaPlinter_D[campoFor] = this.ValidarRegla(registroPlinter_D.datosCampo._Reglas, registroPlinter_D._Idtabla, null, "", "", null, "", false, "", "", 0);
									else {
										if(!String.IsNullOrWhiteSpace(nomcampo)) {
											int idColumn = posicionColumna(nomcampo);
											string codigoTipoImport = rawCsv.ItemArray[idColumn].ToString().Trim();
											// For a record that already exists, automatic fields
											// take the stored value of that record instead of
											// generating a new one.
											filaPlinter_D[campoFor] = AsignarValorExistenteNegocio(registroPlinter_D.datosCampo._Idmante, codigoTipoImport);
										} else {
											filaPlinter_D[campoFor] = "";
										}
									}
								}

								//*  Se añade la fila al dataTable de nuevo si es necesario en eel for anterior, o si es simplemente un registro
								if(campoFor == 0) {
									filaPlinter_D["filafichero"] = fileCSV;
									dtImportar.Rows.Add(filaPlinter_D);
								}


								//*  AQUI COMPRUEBA SI ES UN REGISTRO DE LA TABLA
								#region PROCESADO REGISTRO DE PLINTER_D CON AUXILIARES
								string campoAd = registroPlinter_D.datosCampo._Campo_ad;
								if(!string.IsNullOrEmpty(campoAd)) {
									// Each additional field name is iterated, but nothing is done
									// with it.
									foreach(string campoauxiliar in campoAd.Split(',')) { }
								}
								#endregion
							}
							else {
								if(!string.IsNullOrEmpty(registroPlinter_D._Columna)) {
									//* A)	Comprueba que el registro esta relacionado con algún campo , nada más que null y lo salta
									if(registroPlinter_D._Idcampo != 0 && registroPlinter_D._Idtabla != 0) {
										if(registroPlinter_D._Detalle) {
											valorPropuesto = registry_csv;
											this._idCampo = registroPlinter_D._Idcampo;
											// Loads the detail mappings for this table and field
											// so each one can be filled with its CSV value.
											DB.SQLExec("SELECT A.COLUMNA AS COLUMNA, A.IDTABLA AS IDTABLAD, A.IDCAMPO AS IDCAMPO, B.IDCAMPO AS IDCAMPOD1, VALORPROPUESTO = '', A.VAL_DEF AS VAL_DEF FROM "
												+ DB.SQLDatabase("IDATOS", "PLINTER_D") + " A  INNER JOIN " + DB.SQLDatabase("IDATOS", "PLINTER_D1") + " B ON A.ID_RELA = B.ID_D "
												+ " WHERE A.CODIGO = " + DB.SQLString(codigoGuia) + " AND A.IDTABLA=" + DB.SQLString(registroPlinter_D._Idtabla)
												+ " AND A.IDCAMPO=" + DB.SQLString(registroPlinter_D._Idcampo)
												, ref this.dtDetalle, 0, false);

											//** SI EL VALOR DEL CAMPO ES VACÍO Y TIENE DETALLE
											foreach(DataRow filaDetalle in dtDetalle.Rows) {
												var idcolumn = posicionColumna(filaDetalle["COLUMNA"].ToString().Trim());
												//*  Controlamos la linea porque falla al haber algún registro vacio , el control de errores debería de controlar el caso en este vector
												if(campoFor == 0) {
													// With duplicadosFilas already advanced, the value
													// is read from the previous CSV row, so the detail
													// matches the dtImportar row just taken.
													filaDetalle["VALORPROPUESTO"] = rawCsv[idcolumn];
												} else {
													filaDetalle["VALORPROPUESTO"] = dtCSV.Rows[duplicadosFilas - 1][idcolumn];
												}
											}

											if(dtDetalle.Rows.Count > 0 && registroPlinter_D.datosCampo._Reglas != "ActivarTallasYColoresCrearTallaOColor") {
												try {
													// Limits the existing-value list to codes of the
													// first detail field listed in camposCodigo; if
													// there is none, First throws and the list keeps its
													// earlier contents.
													int codigoFiltro = Convert.ToInt32(dtDetalle.Rows.OfType<DataRow>()
														.Where(F => camposCodigo.Contains(Convert.ToInt32(F["IDCAMPOD1"]))).First()["IDCAMPOD1"]);

													this.valorespreexistentes = dtValoresExistentes.AsEnumerable()
														.Where(g => g.Field<int>("IDCAMPO") == codigoFiltro).Select(r => r.Field<string>("CODIGO")).ToList();
												} catch(Exception) {
												}
												if(string.IsNullOrEmpty(registry_csv) && registroPlinter_D.datosCampo._Reglas == "CrearMante") {
													// Tables 1538 and 356 leave an empty CrearMante
													// field blank instead of creating a record.
													if(registroPlinter_D.datosD1._Idtabla == 1538 || registroPlinter_D.datosD1._Idtabla == 356) {
														filaPlinter_D[campoFor] = "";
													} else {
														filaPlinter_D[campoFor] = this.ValidarRegla(registroPlinter_D.datosCampo._Reglas, registroPlinter_D._Idtabla, null, "", "", null, "", false, "", "", 0);
													}
												} else {
													filaPlinter_D[campoFor] = this.ValidarRegla(registroPlinter_D.datosCampo._Reglas, registroPlinter_D._Idtabla, null, "", "", null, "", false, "", "", 0);
												}

												// Creating a record in tables 107 or 60 sets the
												// payment-method and cadastral flags; table 107 also
												// sets the seller flag.
												if(registroPlinter_D._Idtabla == 107 || registroPlinter_D._Idtabla == 60) {
													if(registroPlinter_D.datosCampo._Reglas == "CrearMante") {
														lbFormaPago = true;
														lbCatastral = true;
														if(registroPlinter_D._Idtabla == 107) {
															lbVendedor = true;
														}
													}
												}
											}

											//*/*/*/*/*/*/*//*/*/*/*/*/*/*/*//*/*/*/*/*/*/*/*/*/*/*/*/*/*/*/*/*/*/*/*/*/*///
											if(campoFor == 0) {
												filaPlinter_D["filafichero"] = fileCSV;
												dtImportar.Rows.Add(filaPlinter_D);
											}
										}
										else {
											if(string.IsNullOrWhiteSpace(registry_csv)) {
												valorPropuesto = "  ";
												if(string.IsNullOrEmpty(registroPlinter_D._Val_def)) {
													#region TABLA: GESTION.ARTICULOS||VENTAS.CLIENTES||COMPRAS.PROVEEDORES -> REGLA: CodigoArticulo||CodigoCliente||CodigoTercero
													// Before a code is generated, the existing codes for
													// items (809), clients (18) or suppliers (1079) are
													// loaded so the new code does not clash with them.
													if(registroPlinter_D.datosCampo._Reglas == "CodigoArticulo" || registroPlinter_D._Idcampo == 809) {
														this.valorespreexistentes = dtValoresExistentes.AsEnumerable().Where(g => g.Field<int>("IDCAMPO") == 809).Select(r => r.Field<string>("CODIGO")).ToList();
													}
													if(registroPlinter_D.datosCampo._Reglas == "CodigoCliente") {
														this.valorespreexistentes = dtValoresExistentes.AsEnumerable().Where(g => g.Field<int>("IDCAMPO") == 18).Select(r => r.Field<string>("CODIGO")).ToList();
													}
													if(registroPlinter_D.datosCampo._Reglas == "CodigoTercero") {
														this.valorespreexistentes = dtValoresExistentes.AsEnumerable().Where(g => g.Field<int>("IDCAMPO") == 1079).Select(r => r.Field<string>("CODIGO")).ToList();
													}
													#endregion

													if(registroPlinter_D.datosCampo._Reglas == "CrearTarifaYAnadirPrecios" || registroPlinter_D.datosCampo._Reglas == "CrearCuentaContable") {
														filaPlinter_D[campoFor] = registry_csv;
													} else if(registroPlinter_D.datosCampo._Reglas == "CodigoArticulo" || registroPlinter_D.datosCampo._Reglas == "CodigoCliente" || registroPlinter_D.datosCampo._Reglas == "CodigoTercero" || registroPlinter_D._Idcampo == 809 || registroPlinter_D._Idcampo == 18 || registroPlinter_D._Idcampo == 1079) {
														//* para artículos con variantes, sin variantes y para crear tarifas
														filaPlinter_D[campoFor] = this.ValidarRegla(registroPlinter_D.datosCampo._Reglas, registroPlinter_D._Idtabla, null, "", "", null, nombreDato, disCampoNombreClientes, "", "", 0);
													} else if(registroPlinter_D.datosCampo._Reglas == "CrearPartidaInventario" || registroPlinter_D.datosCampo._Reglas == "CrearRetencion" || registroPlinter_D.datosCampo._Reglas == "CrearCodigo" && registroPlinter_D._Idcampo == 8291) {
														// These rules take the zero-based CSV row as their
														// last argument.
														filaPlinter_D[campoFor] = this.ValidarRegla(registroPlinter_D.datosCampo._Reglas, registroPlinter_D._Idtabla, null, "", "", null, "", false, "", "", registroCSV - 1);
													} else {
														filaPlinter_D[campoFor] = this.ValidarRegla(registroPlinter_D.datosCampo._Reglas, registroPlinter_D._Idtabla, null, "", "", null, "", false, "", "", 0);    //* Si no es ninguna de las caharretas de arriba.

													}
												} else {
													// For BuscarRetencion an empty value is left as it
													// is instead of using the default.
													if(registroPlinter_D.datosCampo._Reglas != "BuscarRetencion") {
														filaPlinter_D[campoFor] = registroPlinter_D._Val_def;
													}
												}
											}
											else {
												#region REGLAS SUELTAS
												if(!string.IsNullOrEmpty(registroPlinter_D.datosCampo._Reglas) && (registroPlinter_D.datosCampo._Reglas == "BuscarIVA" || registroPlinter_D.datosCampo._Reglas == "BuscarRetencion" || registroPlinter_D.datosCampo._Reglas == "CrearCuentaContable" || registroPlinter_D.datosCampo._Reglas == "CrearPartidaInventario" || registroPlinter_D.datosCampo._Reglas == "CrearRetencion")) {
													valorPropuesto = registry_csv;
													if(registroPlinter_D.datosCampo._Reglas == "CrearCuentaContable") {
														filaPlinter_D[campoFor] = registry_csv;
														// Account creation is postponed; the flag marks that
														// accounts must be created when saving.
														lbCrearCuenta = true;
													} else if(registroPlinter_D.datosCampo._Reglas == "CrearPartidaInventario" || registroPlinter_D.datosCampo._Reglas == "CrearRetencion") {
														filaPlinter_D[campoFor] = this.ValidarRegla(registroPlinter_D.datosCampo._Reglas, registroPlinter_D._Idtabla, null, "", "", null, "", false, "", "", registroCSV - 1);
													} else {
														filaPlinter_D[campoFor] = this.ValidarRegla(registroPlinter_D.datosCampo._Reglas, registroPlinter_D._Idtabla, null, "", "", null, "", false, "", "", 0);    //* La descripción del IV es la que me van a pasar en el CSV así que no voy a buscar el valor que tiene dicho descr en el % y lo sustituyo para guardar en la tabla IV del S50.

													}
												} else {
													#region REGLAS SUELTAS
													if(registroPlinter_D._Idcampo == 289)	//* Caso con CIF
													{
														registry_csv = _Revisar_CIF(registry_csv);
														filaPlinter_D[campoFor] = registry_csv;
													} else if(registroPlinter_D._Idcampo == 18 || registroPlinter_D._Idcampo == 1079) {
														// Client and supplier codes are adjusted only when
														// their length differs from the configured code
														// length.
														int _lenCifCliente = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos));
														if(registry_csv.Trim().Length != _lenCifCliente) {
															registry_csv = valorColumnaClienteProveedor(registry_csv, registroPlinter_D, nombreDato);
														}
														filaPlinter_D[campoFor] = registry_csv;
													}

													#region Artículos: AJUSTE CAMPO SERIE (INICIO / FIN)
													//* Ajustamos la longitud de la serie para que sea de 10 dígitos y lo rellene de ceros a la izquierda
													else if(registroPlinter_D._Idcampo == 8291 && registry_csv.ToString().Trim().Length < 10) {
														registry_csv = registry_csv.ToString().Trim().PadLeft(10, '0');
													}
													#endregion
													// This assignment runs on every path through the
													// loose rules, so a value set above is overwritten
													// with registry_csv, which may have been adjusted.
													filaPlinter_D[campoFor] = registry_csv;
													#endregion
												}
												#endregion

												if(campoFor == 0) {
													filaPlinter_D["filafichero"] = fileCSV;
													dtImportar.Rows.Add(filaPlinter_D);
												}

												#region SI TIENE INFORMACIÓN DE CAMPOS ADICIONALES -> REALIZA INTRODUCCIÓN DE INFORMACIÓN ADICIONAL
												// Extra information is written only after the main
												// row exists in dtImportar.
												if(registroPlinter_D._Inf_adi) {
													var regD2idcampo = registroPlinter_D.datosD2._Idcampo;
													if(!string.IsNullOrEmpty(regD2idcampo.ToString().Trim())) {
														if(!string.IsNullOrEmpty(registroPlinter_D.datosCampo._Reglas)) {
															//*	INFORMACIÓN ADICIONAL -> CON REGLA
															ValoresReglaD2(registroPlinter_D);
														} else {
															//*	INFORMACIÓN ADICIONAL -> SIN REGLA
															RegistrosdtAdicionales(registroPlinter_D);
														}
													}
												}
												#endregion
											}
										}
									}
								}
							}
						}
						registroCSV++;
					}
					// bNuevaFilaProceso is set to true above and is never cleared, so campoFor
					// goes up after every guide row that is processed.
					if(bNuevaFilaProceso || existe) {
						campoFor++;
					}
					registroPlinterD++;
					//*///////////////////////////////////////////////////////////////////////////////////////
					// CUATRO
					//*///////////////////////////////////////////////////////////////////////////////////////

					//*  Marcamos el registro de PLINTER_D como procesado
					if(ComprobarSiProcesado(registroPlinter_D)) {
						registroPlinter_D.Procesado = true;
					} else {
						// codigoGuia is placed inside quotes in the filter, so a quote inside it
						// would break the expression.
						foreach(DataRow filaProcesada in dtPlinter_D.Select("idcampo=" + registroPlinter_D._Idcampo.ToString() + " and idtabla =" + registroPlinter_D._Idtabla.ToString() + " and codigo='" + codigoGuia + "'")) {
							filaProcesada["procesado"] = true;
						}
					}
				}
			}
			#region Articulos: Control de Duplicados (GUID. && ID.)
			ControlarDuplicadosGUIDID();
			#endregion

			bImportar = false;
			if(dtImportar != null && dtImportar.Rows.Count > 0) {
				int cantFilas = dtImportar.Rows.Count;
				bool dtImportarRegel = false;
				if(cantFilas > 0) {
					// Rows are scanned from the end so that deleting one does not shift the rows
					// still to be checked.
					while(cantFilas > 0) {
						cantFilas--;
						var filalimpieza = dtImportar.Rows[cantFilas];
						// Tables 1558 and 195 use CUENTA as their key, and the other tables use
						// CODIGO; rows with an empty key are dropped.
						var codigoComprobar = idTablaNegocio != 1558 && idTablaNegocio != 195 ? Convert.ToString(filalimpieza["CODIGO"]).Trim() : Convert.ToString(filalimpieza["CUENTA"]).Trim();
						if(string.IsNullOrWhiteSpace(codigoComprobar)) {
							filalimpieza.Delete();
							dtImportarRegel = true;
						}
					}
				}
				if(dtImportarRegel) {
					// Delete only marks the rows; AcceptChanges removes them before the import.
					dtImportar.AcceptChanges();
				}

				//* Actualizamos el campo RUTA de zonas tras todas las importaciones.
				if(lbRutaZona) {
					// Each zone entry holds the route GUID at index 0 and the zone GUID at index
					// 1. The route code is looked up and written to the zone after all rows have
					// been collected.
					foreach(KeyValuePair<int, List<string>> item in rutazona) {
						string rutaId = item.Value[0];
						string guidZona = item.Value[1];

						string campoRuta = DB.SQLValor("RUTAS", "GUID_ID", rutaId, "CODIGO", "GESTION").ToString();
						DB.SQLExec("UPDATE " + DB.SQLDatabase("COMUNES", "ZONAS") + " SET RUTA=" + DB.SQLString(campoRuta) + " WHERE GUID_ID = " + DB.SQLString(guidZona));
					}
				}

				this.ImportarNegocio();
			} else {
				this.NoImportarNegocio();
			}
			// The result message is shown whether or not anything was imported.
			this.MsjImportarNegocio(codigoGuia);
		}

		#region AUXILIARES
		[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
		private string _Revisar_CIF(string tcCif) {
			if(!string.IsNullOrEmpty(tcCif)) {
				// Only ASCII letters and digits are kept, so "B-12.345" becomes "B12345".
				return Regex.Replace(tcCif, @"[^a-zA-Z0-9]", "");
			} else {
				return string.Empty;
			}
		}

		private void ModificarNegocioIdMante(string codigo, string valor) {
			brinoria.articulo.Familia curFam = new brinoria.articulo.Familia();
			curFam._Codigo = codigo;
			curFam._Load();
			// If the family does not exist yet, the code is cleared and then set again before
			// saving, so the save runs as a creation.
			if(curFam._Estado == brinoria.ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo) {
				curFam._Codigo = "";
			}

			curFam._Codigo = codigo;
			curFam._CodIntra = valor;
			curFam._Save();
		}
		protected bool ComprobarExisteEnDtImportar(string codigo) {
			// Rows with a null or empty CODIGO are left out, and the code passed in is matched
			// without further trimming.
			return dtImportar.Rows.OfType<DataRow>()
				.Where(dr => !string.IsNullOrEmpty(dr.Field<string>("CODIGO")))
					.Select(dr => dr.Field<string>("CODIGO").Trim()).ToList().Contains(codigo);
		}

		/// <summary>
		/// Idmante: Id tabla de Sage 50 definida en la libreria basica
		/// List<string> valoresCSV: Campo(s) de csv que se compara(n)
		/// valor: campo de csv de su página
		/// bool lCodigo: true filtra la busqueda por nombre y false filtra la busqueda por codigo.
		/// </summary>
		protected DataTable ComprobarExisteCodigo(int idMante, List<string> valoresCSV, string valor, bool lCodigo = true) {
			DataTable dt = new DataTable();

			if(valoresCSV == null) {
				valoresCSV = new List<string>();
			}

			string codigo = string.Empty;
			string campoCod = string.Empty;
			DataTable vector = new DataTable();

			// The table id is resolved to a database and table name; an unknown id returns null
			// instead of an empty table.
			DB.SQLExec("SELECT BASEDATOS, TABLA FROM " + DB.SQLDatabase("COMUNES", "TABLAS") + " WHERE ID = " + idMante.ToString(),
				ref vector, 0, false);
			if(vector.Rows.Count > 0) {
				codigo = vector.Rows[0]["BASEDATOS"].ToString().Trim();
				campoCod = vector.Rows[0]["TABLA"].ToString().Trim();
			} else {
				return null;
			}
			this.ValoresDtAux(campoCod, ref vector);
			List<DataRow> rawBD = new List<DataRow>();
			this.GetCodigoNombre(idMante, rawBD);
			// GetCodigoNombre is expected to supply the code column first and the name column
			// second.
			string _codigo = rawBD[0]["CAMPO"].ToString().Trim();
			string _nombre = rawBD[1]["CAMPO"].ToString().Trim();

			DB.SQLExec("SELECT " + _codigo + ", " + _nombre + " FROM " + DB.SQLDatabase(codigo, campoCod), ref vector, 0, false);
			// When lCodigo is true the match is made on the name column, otherwise on the code
			// column; both comparisons ignore case and surrounding spaces.
			if(lCodigo) {
				dt = vector.Rows.OfType<DataRow>()
				.Where(dr => dr.Field<string>(_nombre).Trim().ToUpper() == valor.Trim().ToUpper())
				.Select(dr => dr).__CopyToDataTable();
			} else {
				dt = vector.Rows.OfType<DataRow>()
				.Where(dr => dr.Field<string>(_codigo).Trim().ToUpper() == valor.Trim().ToUpper())
				.Select(dr => dr).__CopyToDataTable();
			}

			return dt;
		}
		protected virtual string Divisa(string codigoISO) {
			string divisa = string.Empty;
			DataTable dVisa = new DataTable();
			DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("GESTION", "MONEDA") + " WHERE iso = " + DB.SQLString(codigoISO),
				ref dVisa, 0, false);
			if(dVisa != null && dVisa.Rows.Count != 0) {
				divisa = dVisa.Rows[0]["CODIGO"].ToString();
			}
			// An empty string is returned when no currency has this ISO code.
			return divisa;
		}
		protected virtual string PaisCta(string valor) {
			// "-1" is returned when the guide has no PLINTER_D1 rows or no country matches by
			// letter or ISO2.
			string paisCta = "-1";
			string pcpvDF = string.Empty;
			DataTable dtPais = new DataTable();
			DataTable dtPlinter_DN = new DataTable();
			DataTable dtPlinter_D1N = new DataTable();

			DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("IDATOS", "PLINTER_D") + " WHERE CODIGO = " + DB.SQLString(codigoGuia), ref dtPlinter_DN, 0, false);
			if(dtPlinter_DN != null || dtPlinter_DN.Rows.Count > 0) {
				DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("IDATOS", "PLINTER_D1") + " WHERE CODIGO = " + DB.SQLString(codigoGuia), ref dtPlinter_D1N, 0, false);
				if(dtPlinter_D1N == null || dtPlinter_D1N.Rows.Count == 0) {
					return paisCta;
				}
				pcpvDF = valor;
				DB.SQLExec("SELECT CODIGO FROM " + DB.SQLDatabase("COMUNES", "PAISES") + " WHERE LETRA  = " + DB.SQLString(pcpvDF) + " OR  ISO2 = " + DB.SQLString(pcpvDF), ref dtPais, 0, false);
				if(dtPais.Rows.Count != 0) {
					paisCta = dtPais.Rows[0]["CODIGO"].ToString();
				}
			}
			return paisCta;
		}
		#endregion
	}
}
