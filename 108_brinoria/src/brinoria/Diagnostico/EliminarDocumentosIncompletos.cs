/*
 * Runs a diagnostic over document types supplied by subclasses. Documents whose data has rows are
 * shown in a selection grid with every row ticked. For the ticked keys it gathers a header result
 * and a line result per document, then deletes the matching EN_USO entries and clears every
 * document again.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using brinoria.db;
using brinoria.@global;
using brinoria.DiagnosticoAutomatico;
using brinoria.formul.Forms;
using brinoria.DiagnosticoAutomatico.Diagnosticos;
using brinoria.ewbase.Clases;

namespace brinoria.Diagnostico
{
	public abstract class EliminarDocumentosIncompletos : PruebaDiagnostica
	{
		protected abstract List<TipoDocumento> _Documentos { get; }

		/// <summary>
		/// Subclasses build the grid from the documents that have rows; it must contain a boolean
		/// "sel" column and a "Key" column, both read back after the dialog.
		/// </summary>
		protected abstract DataTable CreateDataTable(List<TipoDocumento> toDocumentos);

		public override IEnumerable<IResultadoPruebaDiagnostica> Ejecutar()
		{
			Seleccionar loSeleccionar;
			List<string> loKeys;
			List<TipoDocumento> loMostrarLista = new List<TipoDocumento>();
			List<IResultadoPruebaDiagnostica> loRes = new List<IResultadoPruebaDiagnostica>();

			_Documentos.ForEach((f) => { f.Clear(); } );
			// Obtained once up front; the cancel, empty-selection and no-data branches fill in and
			// return this same object.
			IResultadoPruebaDiagnostica loResDefecte = GetResultadoPreconfigurado();

			loMostrarLista = _Documentos.Where((f) => f._Data.Rows.Count > 0).ToList();
			if (loMostrarLista.Count > 0)
			{
				loSeleccionar = new Seleccionar();
				loSeleccionar._DataTable = CreateDataTable(loMostrarLista);
				loSeleccionar._CampoSeleccion = "sel";
				loSeleccionar._MostrarColumnaSeleccion = true;
				loSeleccionar._ValorSeleccionarTodosDefecto = true;
				loSeleccionar._ShowDialog();
				if (loSeleccionar.DialogResult == DialogResult.OK)
				{
					// Keys of the ticked rows; the same list is then handed to every document,
					// which filters its own rows by it.
					loKeys = loSeleccionar._DataTable.AsEnumerable().Where(f => Convert.ToBoolean(f["sel"])).Select(f => Convert.ToString(f["Key"])).ToList();
					if (loKeys.Count > 0)
					{
						loMostrarLista.ForEach((f) =>
						{
							f._Keys = loKeys;
							// A fresh preconfigured result before each call, since each call may
							// return a different object or null; null results are dropped.
							loResDefecte = GetResultadoPreconfigurado();
							loResDefecte = f._GetResultCabeceraByDocument(loResDefecte);
							if (loResDefecte != null) loRes.Add(loResDefecte);
							loResDefecte = GetResultadoPreconfigurado();
							loResDefecte = f._GetResultLineasByDocument(loResDefecte);
							if (loResDefecte != null) loRes.Add(loResDefecte);
						});

						// Deletion happens only on this path: with at least one key chosen and
						// after both results are gathered for every document.
						DeleteEnUso(loMostrarLista);
					}
					else
					{
						loResDefecte.Resultado = TipoResultadoPruebaDiagnostica.Warning;
						loResDefecte.Descripcion = "No se han seleccionado registros para eliminar.";
						loRes.Add(loResDefecte);
					}
				}
				else
				{
					loResDefecte.Resultado = TipoResultadoPruebaDiagnostica.Warning;
					loResDefecte.Descripcion = "Eliminación cancelada por el usuario.";
					loRes.Add(loResDefecte);
				}
			}
			else
			{
				loResDefecte.Resultado = TipoResultadoPruebaDiagnostica.Correcto;
				loResDefecte.Descripcion = "No se han encontrado documentos sin líneas o líneas sin cabeceras. ";
				loRes.Add(loResDefecte);
			}
			// Cleared on every path, including cancel and no data, before returning.
			_Documentos.ForEach((f) => { f.Clear(); });
			return loRes;
		}

		private void DeleteEnUso(List<TipoDocumento> toDocumentos)
		{
			StringBuilder loSQL = new StringBuilder();
			toDocumentos.ForEach((f) =>
			{
				// Only header rows carry a non-empty CLAVE; line rows and rows the user did not tick are skipped.
				f._Data.AsEnumerable().ToList().Where((z) => !string.IsNullOrEmpty(Convert.ToString(z["CLAVE"]).Trim()) && f._Keys.Contains(Convert.ToString(z["KEY"]))).ToList().ForEach((z) =>
				{
					loSQL.AppendLine("DELETE FROM " + DB.SQLDatabase("COMUNES", "EN_USO") + " WHERE TIPO = " + DB.SQLString(z["TIPO"]) + " AND CLAVE = " + DB.SQLString(z["CLAVE"]) + ";");
				});
			});
			// All DELETE statements go to the database as one batch; when no header row matches,
			// nothing is executed.
			if (loSQL.Length > 0) DB.SQLExec(loSQL.ToString());
		}

		#region METODOS

		public EliminarDocumentosIncompletos(TipoCategoriaPruebaDiagnostica teCategoria, string tcDescripcion) :
			base(teCategoria, "Eliminación de cabeceras y líneas incompletas", tcDescripcion)
		{

		}

		#endregion
	}
}
