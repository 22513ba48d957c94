/*
 * Maintains an internal material request, a header plus lines, stored in the PEDINT_C and PEDINT_D
 * tables of the COMUNES database: it creates one under a number from the PEDINT counter, loads,
 * saves, deletes, imports lines from a delimited text file and confirms it. A new or loaded
 * document is locked through the shared EnUso object under a key of year, company and padded
 * number, and read-only status follows that lock and the add-ons. Lines live in a BindingList
 * numbered through _nLinMax, and a trailing blank line is skipped by saves and reused by adds.
 * From the pending reception entries of the lines it generates StockAlbTraspaso documents, or
 * StockAlbRegulari documents when the origin warehouse has its centralerp flag set, writes their
 * numbers back and records their lots and serials. Navigator events save or veto before a move and
 * load the record the navigator points to afterwards.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.db;
using brinoria.docsven.Clases;
using brinoria.docsven.Forms;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.interficies;
using brinoria.lote.Clases;
using brinoria.serie;
using velnetor;
using brinoria.tpv;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.docsven
{
	public class DocPedInt : ewMante
	{
		/// <summary>
		/// Company code used in every query and in the lock key; it starts from the global
		/// wc_empresa value.
		/// </summary>
		public string _Empresa
		{
			get
			{
				return this._lcEmpresa;
			}
			set
			{
				this._lcEmpresa = value;
			}
		}

		/// <summary>
		/// Numbers are kept right-aligned in 10 characters, the padded form the queries and the
		/// lock key use: setting "123" stores seven spaces followed by 123. A null value throws on
		/// Trim.
		/// </summary>
		public string _Numero
		{
			get
			{
				return this._cNumero;
			}
			set
			{
				this._cNumero = value.Trim().PadLeft(10);
			}
		}

		public DateTime _Fecha
		{
			get
			{
				return this._dFecha;
			}
			set
			{
				this._dFecha = value;
			}
		}

		public string _Referencia
		{
			get
			{
				return this._cReferencia;
			}
			set
			{
				this._cReferencia = value;
			}
		}

		public string _AlmaIni
		{
			get
			{
				return this._cAlmaIni;
			}
			set
			{
				this._cAlmaIni = value;
			}
		}

		public string _Delegacion
		{
			get
			{
				return this._cDelegacion;
			}
			set
			{
				this._cDelegacion = value;
			}
		}

		public string _AlmaDest
		{
			get
			{
				return this._cAlmaDest;
			}
			set
			{
				this._cAlmaDest = value;
			}
		}

		public string _Observaciones
		{
			get
			{
				return this._cObservaciones;
			}
			set
			{
				this._cObservaciones = value;
			}
		}

		/// <summary>
		/// True only when the lock object exists, reports the document as in use and is not in its
		/// editing state; setting it asks the lock object to take or drop the lock with an empty
		/// key copy.
		/// </summary>
		public bool _EnUso
		{
			get
			{
				return this._loEnUso != null && this._loEnUso._EnUso && !this._loEnUso._Editando;
			}
			set
			{
				if (this._loEnUso != null)
				{
					this._loEnUso._CambiarBloqueo(value, false, "");
				}
			}
		}

		/// <summary>
		/// Text from the lock object describing who holds the document, or an empty string when
		/// there is no lock object.
		/// </summary>
		public string _MensajeEnUso
		{
			get
			{
				if (this._loEnUso != null)
				{
					return this._loEnUso._MensajeEnUso("documento");
				}
				return "";
			}
		}

		/// <summary>
		/// Gate for all editing methods: true when another session holds the document, when
		/// _lSagelicOk is false or when an add-on asks for read-only.
		/// </summary>
		public bool _Solo_Lectura
		{
			get
			{
				return this._EnUso || !this._lSagelicOk || this._Addons_ReadOnly();
			}
		}

		public int _Estado
		{
			get
			{
				return this._nEstado;
			}
		}

		public string _Estado_Definicion
		{
			get
			{
				string empty = string.Empty;
				// States 0 and 1 both read as pending and 2 to 4 follow the flow towards the
				// central; any other value yields an empty string.
				switch (this._Estado)
				{
				case 0:
				case 1:
					return "Pendiente de enviar.";
				case 2:
					return "Enviado a la central.";
				case 3:
					return "En proceso por parte de la central.";
				case 4:
					return "Recibido por parte de la central.";
				}
				return empty;
			}
		}

		/// <summary>
		/// Written to the TRASERP column; together with Torbetro mode it decides whether a
		/// delegation is required and whether confirming the request changes its state.
		/// </summary>
		public bool _TraspasarCentral
		{
			get
			{
				return this._lTraspasar_Central;
			}
			set
			{
				this._lTraspasar_Central = value;
			}
		}

		/// <summary>
		/// Filled by _Comprovar_KeyCopy when a document is loaded.
		/// </summary>
		public string _KeyCopy
		{
			get
			{
				return this._cKeyCopy;
			}
		}

		/// <summary>
		/// Created on first access, so the constructor always finds a navigator to subscribe to.
		/// </summary>
		public ewBonotera _Navegacion
		{
			get
			{
				if (this._oNavegacion == null)
				{
					this._oNavegacion = (ewBonotera)Activator.CreateInstance(typeof(ewBonotera));
				}
				return this._oNavegacion;
			}
			set
			{
				this._oNavegacion = value;
			}
		}

		public string _Mensaje_Error
		{
			get
			{
				return this._lMensaje_Error;
			}
			set
			{
				this._lMensaje_Error = value;
			}
		}

		/// <summary>
		/// Created empty on first access; being a BindingList, it notifies bound grids of the adds,
		/// removals and in-place replacements done by the line methods.
		/// </summary>
		public BindingList<DocPedIntLinea> _DocPedIntLineas
		{
			get
			{
				if (this._lisDocPedIntLineas == null)
				{
					this._lisDocPedIntLineas = new BindingList<DocPedIntLinea>();
				}
				return this._lisDocPedIntLineas;
			}
			set
			{
				this._lisDocPedIntLineas = value;
			}
		}

		public event DocPedInt._LineaTyC_Insertada_Handler _Evento_LineaTyC_Insertada;

		/// <summary>
		/// Raises _Evento_LineaTyC_Insertada with the new line as its argument; nothing happens
		/// when no handler is attached.
		/// </summary>
		public void Lanzar_Evento_LineaTyC_Insertada(DocPedIntLinea loLineaNueva)
		{
			if (this._Evento_LineaTyC_Insertada != null)
			{
				this._Evento_LineaTyC_Insertada(loLineaNueva);
			}
		}

		public DocPedInt()
		{
			// The license check runs first so that _Solo_Lectura can be evaluated from the start;
			// state 1 means pending.
			this.Inicializar_Constructor_DocPedInt();
			this._nEstado = 1;
			this._ManteAdic = "DOCPEDINT";
			// Since _Navegacion creates the navigator on demand this check always passes; the
			// handlers save or veto before a move and load the target after it.
			if (this._Navegacion != null)
			{
				this._Navegacion._ValorActual_Change_After += new ewBonotera._ValorActual_Change_After_Handler(this._Navegacion__ValorActual_Change_After);
				this._Navegacion._ValorActual_Change_Before += new ewBonotera._ValorActual_Change_Before_Handler(this._Navegacion__ValorActual_Change_Before);
			}
		}

		~DocPedInt()
		{
			// Releases the lock when the object is collected; _Bloquear_Documento does nothing if
			// company or number is blank.
			this._Bloquear_Documento(false);
		}

		/// <summary>
		/// Returns false when read-only, when the wanted or generated number already exists in
		/// header or lines, or when no number could be obtained. On success the header row is
		/// inserted at once with today's date and the document is locked, so the number is reserved
		/// before any line exists.
		/// </summary>
		public bool _New(string tcNumero = "")
		{
			string text = string.Empty;
			if (this._Solo_Lectura)
			{
				return false;
			}
			// Unloads the current document first, which also releases its lock.
			this._DescargarDatos();
			if (!string.IsNullOrEmpty(tcNumero.Trim()))
			{
				if (this._Comprovar_Existeix_Numero(tcNumero))
				{
					return false;
				}
				text = tcNumero;
			}
			else
			{
				// Takes the next value of the PEDINT counter, retrying past values already in use.
				text = this._Suma_Numero();
				if (this._Comprovar_Existeix_Numero(text))
				{
					return false;
				}
			}
			if (string.IsNullOrEmpty(text.Trim()))
			{
				return false;
			}
			this._Numero = text;
			this._Fecha = DateTime.Now.Date;
			this._Save_Capsalera(false);
			this._Bloquear_Documento(true);
			return true;
		}

		protected override void _DescargarDatos()
		{
			base._DescargarDatos();
			// The lock is released only when this session holds it; a document locked by another
			// session is left alone.
			if (!this._EnUso)
			{
				this._Bloquear_Documento(false);
			}
			this._loEnUso._DescargarDatos();
			this._Numero = "";
			this._nLinMax = 0;
			this._AlmaDest = "";
			this._AlmaIni = "";
			// Unlike _New, which keeps only the date, this reset keeps the current time as well.
			this._Fecha = DateTime.Now;
			this._Observaciones = "";
			this._Referencia = "";
			this._Delegacion = "";
			// Back to the pending state, so a fresh document starts unsent.
			this._nEstado = 1;
			this._DocPedIntLineas.Clear();
		}

		public bool _Load(string tcNumero)
		{
			DataTable dataTable = new DataTable();
			bool flag = false;
			// An add-on may cancel the load before anything is cleared.
			if (!this._Addons_Load(TipoExecute.Before))
			{
				return flag;
			}
			this._DescargarDatos();
			// Header and lines are read with an inner join, so a header without lines yields no
			// rows and the method returns false, though _Numero is still set to the requested
			// number. The delegation comes through the LEFT JOIN on DELEGACION, so a code with no
			// matching row for the company loads as an empty string.
			if (!DB.SQLExec(string.Concat(new string[]
			{
				" Select c.empresa,c.numero,c.fecha,c.referencia,c.almaini,c.almadest,c.observa, c.traserp, c.estado AS estadocab,  d.linea,d.articulo,d.unidades,d.cajas,d.peso,d.talla,d.color,d.estado, del.codigo as delegerp,d.confirm,  d.codagrup, d.uniagrup  From ",
				DB.SQLDatabase("COMUNES", this._cTablaCab),
				" c  Inner Join ",
				DB.SQLDatabase("COMUNES", this._cTablaDatos),
				" d On d.empresa = c.empresa and d.numero = c.numero  LEFT JOIN ",
				DB.SQLDatabase("TPV", "DELEGACION"),
				" del ON  del.codigo = c.delegerp and del.empresa = c.empresa  Where c.empresa = ",
				DB.SQLString(this._Empresa, 0, ' ', false),
				" and  c.numero = ",
				DB.SQLString(tcNumero, 10, ' ', true),
				"  Order by c.empresa,c.numero,d.linea "
			}), ref dataTable, 0, false))
			{
				return flag;
			}
			int count = dataTable.Rows.Count;
			this._Numero = tcNumero;
			if (count != 0)
			{
				// _Comprovar_KeyCopy reads _Numero, which was set just above from tcNumero.
				this._Comprovar_KeyCopy(tcNumero);
				if (!this._EnUso)
				{
					this._Bloquear_Documento(true);
				}
				// Header values repeat on every joined row, so the first row is enough.
				this.Load_Cabecera(dataTable.Rows[0]);
				for (int i = 0; i < count; i++)
				{
					DocPedIntLinea item = new DocPedIntLinea(dataTable.Rows[i], this);
					this._DocPedIntLineas.Add(item);
				}
				DataRow[] array = dataTable.Select("", "linea DESC");
				if (array.Count<DataRow>() != 0)
				{
					this._nLinMax = Convert.ToInt32(array[0]["linea"]);
				}
				array = null;
				flag = true;
			}
			// Keeps the navigator on the same record by setting its first key field to the padded
			// number, even when the load found nothing.
			if (this._oNavegacion._Clave != null && !string.IsNullOrWhiteSpace(this._oNavegacion._Clave))
			{
				Dictionary<string, object> dictionary = new Dictionary<string, object>();
				string[] source = this._oNavegacion._Clave.Split(new char[]
				{
					','
				});
				dictionary.Add(source.ToList<string>()[0], tcNumero.PadLeft(10, ' '));
				this._oNavegacion._GoTo(dictionary, true, false);
			}
			// The after-hook runs whether or not rows were found.
			this._Addons_Load(TipoExecute.After);
			return flag;
		}

		public bool _Es_Valido(bool tlAbandonaDocumento = false)
		{
			// A document is valid only when it has a number; the error text goes to
			// _Error_Message.
			bool flag = !string.IsNullOrWhiteSpace(this._Numero);
			// In Torbetro mode a request still in state 1 that goes to central needs a delegation
			// before it can be saved.
			if (this._Torbetro && !this._EnUso && this._TraspasarCentral && string.IsNullOrEmpty(this._Delegacion.Trim()) && this._Estado == 1)
			{
				this._Error_Message = "Debe informar la delegación";
				flag = false;
			}
			return flag;
		}

		public bool _Abandonar_Documento(bool tbNoValidarDocumento = false, bool tlSalirDocumento = false)
		{
			// Saves before leaving. Validation is skipped for an empty document or when asked, and
			// an empty document is then removed by _Save through _Borrar_Capsalera. Only a
			// successful save unloads the document, so after a failure it stays open and locked;
			// the lock stamp is refreshed in every case.
			bool flag = true;
			if (!this._Solo_Lectura)
			{
				if (!this._Documento_Vacio() && !tbNoValidarDocumento)
				{
					flag = this._Es_Valido(false);
				}
				flag = (flag && this._Save());
			}
			if (flag)
			{
				this._DescargarDatos();
			}
			this._loEnUso._RefreshSello();
			return flag;
		}

		public bool _Documento_Vacio()
		{
			bool result = false;
			// A lone line with a blank article still counts as empty, so a document holding only
			// an unfilled line is treated as having no content.
			if (this._DocPedIntLineas.Count == 0 || (this._DocPedIntLineas.Count == 1 && string.IsNullOrWhiteSpace(this._DocPedIntLineas[0]._Articulo)))
			{
				result = true;
			}
			return result;
		}

		public virtual bool _Borrar_Capsalera()
		{
			bool flag = false;
			if (this._Solo_Lectura)
			{
				return false;
			}
			// Only an empty document loses its header; with content the method returns false and
			// deletes nothing. After the delete, _Resta_Numero gives the number back to the
			// counter when it was the last one issued.
			if (this._Documento_Vacio())
			{
				flag = DB.SQLExec(string.Concat(new string[]
				{
					" delete from ",
					DB.SQLDatabase("COMUNES", this._cTablaCab),
					" where empresa = ",
					DB.SQLString(this._Empresa, 0, ' ', false),
					" and numero = ",
					DB.SQLString(this._Numero, 10, ' ', true),
					" "
				}));
				if (flag)
				{
					this._Resta_Numero();
				}
			}
			else
			{
				flag = false;
			}
			return flag;
		}

		public override bool _Save()
		{
			bool flag = false;
			bool flag2 = false;
			if (this._Solo_Lectura)
			{
				return false;
			}
			// A false before-hook makes the save return false without touching the database.
			if (this._Addons_Save(TipoExecute.Before))
			{
				if (!this._Documento_Vacio())
				{
					string[] tcCampos = new string[]
					{
						"EMPRESA",
						"NUMERO"
					};
					string[] taValues = new string[]
					{
						this._Empresa,
						this._Numero
					};
					// Chooses insert or update by checking whether a header row already exists for
					// this company and number.
					if (string.IsNullOrEmpty(Convert.ToString(DB.SQLValor(this._cTablaCab, tcCampos, taValues, "NUMERO", "COMUNES"))))
					{
						flag = this._Save_Capsalera(false);
					}
					else
					{
						flag = this._Save_Capsalera(true);
					}
					if (flag)
					{
						// Lines are saved in list order and the first failure stops the rest. Only
						// the line whose number equals the last line's number is tested for being
						// blank, with no article and no article name, and then skipped; earlier
						// lines are saved as they are.
						int linea = this._DocPedIntLineas[this._DocPedIntLineas.Count - 1]._Linea;
						foreach (DocPedIntLinea docLinea in this._DocPedIntLineas)
						{
							if (linea == docLinea._Linea)
							{
								flag2 = (string.IsNullOrWhiteSpace(docLinea._Articulo) && string.IsNullOrWhiteSpace(docLinea._Articulo_nombre));
							}
							if (!flag2)
							{
								flag = docLinea._Save();
								if (!flag)
								{
									break;
								}
							}
						}
					}
				}
				else
				{
					// An empty document has its header removed instead of saved.
					flag = this._Borrar_Capsalera();
				}
				// In Torbetro mode this runs even after a failed save.
				if (this._Torbetro)
				{
					this._ActualizaExportacion();
				}
				// The after-hook runs only when the save succeeded.
				if (flag)
				{
					this._Addons_Save(TipoExecute.After);
				}
			}
			return flag;
		}

		/// <summary>
		/// Stamps EXPORTAR with the current time on GESTION C_ALBARE rows generated from this
		/// request's reception entries, following PEDINT_REG to PEDINT_D and PEDINT_C. Only rows
		/// not stamped yet, whose PEDINT_REG entry already carries its own export stamp and matches
		/// the company code in the WHERE clause, are changed. The result of the update is not
		/// checked.
		/// </summary>
		private void _ActualizaExportacion()
		{
			string text = " UPDATE c SET c.EXPORTAR = CURRENT_TIMESTAMP FROM " + DB.SQLDatabase("GESTION", "C_ALBARE") + " as c ";
			string text2 = text;
			text = text2 + string.Format(" INNER JOIN {0} as pr on pr.empresa = c.empresa AND pr.ALBREG = c.numero AND pr.albreg <> '' ", DB.SQLDatabase("COMUNES", "PEDINT_REG")) + string.Format(" INNER JOIN {0} as pd on pr.empresa = pd.empresa and pr.numero = pd.numero and pr.lineapedin = pd.linea ", DB.SQLDatabase("COMUNES", "PEDINT_D"));
			text2 = text;
			text = text2 + string.Format(" INNER JOIN {0} as pc on pc.empresa = pd.empresa and pc.numero = pd.numero  AND pc.numero = {1} ", DB.SQLDatabase("COMUNES", "PEDINT_C"), DB.SQLString(this._Numero, 0, ' ', false)) + " WHERE c.EXPORTAR is null AND pr.empresa = '01' and not pr.exportar is null ";
			DB.SQLExec(text);
		}

		public override bool _Delete()
		{
			bool flag = false;
			if (this._Solo_Lectura)
			{
				return false;
			}
			if (this._Addons_Delete(TipoExecute.Before))
			{
				// The loop ends only as the list shrinks, so it relies on each successful line
				// delete removing that line from _DocPedIntLineas; a failed delete stops it and
				// leaves the header in place.
				if (this._DocPedIntLineas.Count != 0)
				{
					while (this._DocPedIntLineas.Count > 0)
					{
						flag = this._DocPedIntLineas[0]._Delete(false, false);
						if (!flag)
						{
							break;
						}
					}
				}
				else
				{
					flag = true;
				}
				// The header goes only after every line is gone, and _Borrar_Capsalera then
				// rewinds the counter if this was the last number issued.
				flag = (flag && this._Borrar_Capsalera());
				if (flag)
				{
					this._Addons_Delete(TipoExecute.After);
				}
			}
			return flag;
		}

		/// <summary>
		/// Adds a blank line, at the end or at the given number, by way of the article overload.
		/// </summary>
		public DocPedIntLinea _AddLinea(int tnInsertLinea = -1)
		{
			articulo.Articulo toArticulo = new articulo.Articulo();
			return this._AddLinea(toArticulo, tnInsertLinea);
		}

		/// <summary>
		/// An index out of range is caught and its message shown in a message box.
		/// </summary>
		public bool _DeleteLinea(int tnIndex)
		{
			bool result = false;
			try
			{
				DocPedIntLinea toLinea = this._DocPedIntLineas[tnIndex];
				if (toLinea != null)
				{
					result = this._DeleteLinea(toLinea);
				}
			}
			catch (Exception ex)
			{
				FUNCTIONS._MessageBox(ex.Message, null);
			}
			return result;
		}

		public bool _DeleteLinea(DocPedIntLinea toLinea)
		{
			bool result = false;
			if (toLinea != null)
			{
				toLinea._Delete(true, false);
			}
			return result;
		}

		/// <summary>
		/// Adds one line per row whose sel column is true, taking codigo and unidades_previstas,
		/// plus talla and color when both the wl_color and wl_stalm switches are on. Boxes are
		/// copied only outside Torbetro mode with wl_cajas on and a non-null cajas column. Rows
		/// with a null sel are skipped, and the method always returns true.
		/// </summary>
		public bool Anadir_Articulos(DataTable tdtArticulos)
		{
			foreach (DataRow dataRow in tdtArticulos.Rows)
			{
				if (!dataRow.IsNull("sel") && Convert.ToBoolean(dataRow["sel"]))
				{
					DocPedIntLinea docPedIntLinea = new DocPedIntLinea(this);
					docPedIntLinea._Articulo = Convert.ToString(dataRow["codigo"]);
					// Old and new value receive the same size, so the line starts with both equal.
					docPedIntLinea._cTalla._OldVal = (docPedIntLinea._cTalla._NewVal = ((Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color")) && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_stalm"))) ? Convert.ToString(dataRow["talla"]) : string.Empty));
					docPedIntLinea._cColor._OldVal = (docPedIntLinea._cColor._NewVal = ((Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color")) && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_stalm"))) ? Convert.ToString(dataRow["color"]) : string.Empty));
					if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")) && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_cajas")) && dataRow.Table.Columns.Contains("cajas") && !dataRow.IsNull("cajas"))
					{
						docPedIntLinea._nCajas._OldVal = (docPedIntLinea._nCajas._NewVal = Convert.ToInt32(dataRow["cajas"]));
					}
					docPedIntLinea._Unidades = Convert.ToDecimal(dataRow["unidades_previstas"]);
					// Passing -1 appends, reusing a trailing blank line if there is one.
					this._AddLinea(docPedIntLinea, -1);
				}
			}
			return true;
		}

		/// <summary>
		/// With -1 the line takes the number after _nLinMax, which then equals the number passed
		/// on, so the main overload takes its append path: with _nLinMax at 4, number 5 is passed
		/// and _nLinMax becomes 5.
		/// </summary>
		public DocPedIntLinea _AddLinea(articulo.Articulo toArticulo, int tnInsertLinea = -1)
		{
			if (tnInsertLinea == -1)
			{
				this._nLinMax++;
				tnInsertLinea = this._nLinMax;
			}
			DocPedIntLinea toDocLinea = new DocPedIntLinea(this);
			return this._AddLinea(toDocLinea, tnInsertLinea);
		}

		/// <summary>
		/// In read-only mode the line is returned without being added.
		/// </summary>
		public virtual DocPedIntLinea _AddLinea(DocPedIntLinea toDocLinea, int tnInserLinea = -1)
		{
			int num = 0;
			if (this._Solo_Lectura)
			{
				return toDocLinea;
			}
			if (tnInserLinea == -1 || (tnInserLinea != -1 && tnInserLinea == this._nLinMax))
			{
				int index = this._DocPedIntLineas.Count - 1;
				if (index >= 0 && string.IsNullOrWhiteSpace(this._DocPedIntLineas[index]._Articulo) && string.IsNullOrWhiteSpace(this._DocPedIntLineas[index]._Articulo_nombre))
				{
					toDocLinea._Linea = this._DocPedIntLineas[index]._Linea;
					this._DocPedIntLineas[index] = toDocLinea;
				}
				else
				{
					if (tnInserLinea == -1)
					{
						this._nLinMax++;
						toDocLinea._Linea = this._nLinMax;
					}
					else
					{
						toDocLinea._Linea = tnInserLinea;
					}
					this._DocPedIntLineas.Add(toDocLinea);
				}
			}
			else
			{
				if (this._FindLinea(tnInserLinea) != null)
				{
					// Renumbering walks backwards from the end and stops at the first line below
					// the position; lines are assumed to be in ascending order.
					for (int i = this._DocPedIntLineas.Count - 1; i >= 0; i--)
					{
						if (this._DocPedIntLineas[i]._Linea < tnInserLinea)
						{
							break;
						}
						this._DocPedIntLineas[i]._Linea++;
					}
				}
				// Position starts at the end of the list and becomes the index of the first line
				// numbered at or beyond the insert number.
				num = this._DocPedIntLineas.Count;
				foreach (DocPedIntLinea docPedIntLinea in this._DocPedIntLineas)
				{
					if (docPedIntLinea._Linea >= tnInserLinea)
					{
						num = this._DocPedIntLineas.IndexOf(docPedIntLinea);
						break;
					}
				}
				// With no line at or past the position the line is appended.
				if (num >= 0)
				{
					toDocLinea._Linea = tnInserLinea;
					this._DocPedIntLineas.Insert(num, toDocLinea);
				}
			}
			return toDocLinea;
		}

		/// <summary>
		/// Searches a copy of the list and returns the first line with that number, or null.
		/// </summary>
		public DocPedIntLinea _FindLinea(int tnLinea)
		{
			return this._DocPedIntLineas.ToList<DocPedIntLinea>().Find((DocPedIntLinea lnLinea) => lnLinea._Linea == tnLinea);
		}

		/// <summary>
		/// Returns false when read-only, when the document has no number, when the file is missing,
		/// when the separator is empty or when the extension, compared case-insensitively, is
		/// neither .CSV nor .TXT; the last three cases show a message.
		/// </summary>
		public bool _Importar_Articulos(string tcPathFichero, string tcSeparador = "")
		{
			bool flag = true;
			if (this._Solo_Lectura)
			{
				return false;
			}
			if (string.IsNullOrWhiteSpace(this._Numero))
			{
				return false;
			}
			if (File.Exists(tcPathFichero))
			{
				string text = Path.GetExtension(tcPathFichero).ToUpper();
				if (!string.IsNullOrEmpty(tcSeparador))
				{
					if (text == ".CSV" || text == ".TXT")
					{
						bool flag2 = true;
						string text2 = string.Empty;
						int num = 0;
						int num2 = 0;
						int num3 = 0;
						flag = false;
						DataTable dataTable = new DataTable();
						// Incident table for the user: file line number, the line's text and the
						// problem found.
						dataTable = DBfunctions._Crear_DtTable(new object[,]
						{
							{
								"Linea",
								"int",
								0,
								"y"
							},
							{
								"Detalle",
								"string",
								250,
								"Y"
							},
							{
								"Incidencia",
								"string",
								250,
								"Y"
							}
						});
						// Maps column position to the lower-cased, trimmed header name; every
						// character of tcSeparador counts as a separator.
						Dictionary<int, string> dictionary = new Dictionary<int, string>();
						char[] separator = tcSeparador.ToCharArray();
						StreamReader streamReader = new StreamReader(tcPathFichero);
						if ((text2 = streamReader.ReadLine()) != null)
						{
							string[] array = text2.Split(separator);
							num2 = array.Count<string>();
							num3 = 0;
							while (num3 < num2)
							{
								dictionary.Add(num3, array[num3].ToString().ToLower().Trim());
								if (array[num3].ToString().ToLower().Trim() == "articulo")
								{
									flag = true;
								}
								num3++;
							}
							num++;
						}
						if (!flag)
						{
							dataTable.Rows.Add(new object[]
							{
								num,
								text2,
								"Falta la columna ARTICULO en el fichero."
							});
						}
						// num counts lines read so far, so num + 1 is the physical number of the
						// current line: the first data line is reported as 2.
						while ((text2 = streamReader.ReadLine()) != null && flag)
						{
							string[] array = text2.Split(separator);
							// A line whose field count differs from the header's is reported and
							// skipped.
							if (array.Length != num2)
							{
								dataTable.Rows.Add(new object[]
								{
									num + 1,
									text2,
									(array.Length < num2) ? "Faltan campos para la importación." : "Hay más campos de los indicados para la importación."
								});
							}
							else
							{
								// _Proceso_Automatico stays set while the fields are filled and is
								// cleared afterwards.
								DocPedIntLinea docPedIntLinea = new DocPedIntLinea(this)
								{
									_Proceso_Automatico = true
								};
								flag2 = true;
								num3 = 0;
								while (num3 < array.Count<string>())
								{
									try
									{
										string a;
										// Recognised columns are articulo, unidades, talla, color,
										// cajas, agrupacion, numagrup and unidagrup; other header
										// names are ignored. numagrup fills both the box count and
										// the grouping count. Decimals are parsed with the current
										// culture, so whether 1,5 or 1.5 is read as one and a half
										// depends on the regional settings.
										if ((a = dictionary[num3]) != null)
										{
											if (!(a == "articulo"))
											{
												if (!(a == "unidades"))
												{
													if (!(a == "talla"))
													{
														if (!(a == "color"))
														{
															if (!(a == "cajas"))
															{
																if (!(a == "agrupacion"))
																{
																	if (!(a == "numagrup"))
																	{
																		if (a == "unidagrup")
																		{
																			docPedIntLinea._nUnidAgrup = Convert.ToDecimal(array[num3].ToString());
																		}
																	}
																	else
																	{
																		docPedIntLinea._nCajas._OldVal = (docPedIntLinea._nCajas._NewVal = Convert.ToDecimal(array[num3].ToString()));
																		docPedIntLinea._nNumAgrup._OldVal = (docPedIntLinea._nNumAgrup._NewVal = Convert.ToDecimal(array[num3].ToString()));
																	}
																}
																else
																{
																	docPedIntLinea._cAgrupacion._NewVal = (docPedIntLinea._cAgrupacion._OldVal = array[num3].ToString());
																}
															}
															else
															{
																docPedIntLinea._Cajas = Convert.ToDecimal(array[num3].ToString());
															}
														}
														else
														{
															docPedIntLinea._cColor._NewVal = (docPedIntLinea._cColor._OldVal = array[num3].ToString());
														}
													}
													else
													{
														docPedIntLinea._cTalla._NewVal = (docPedIntLinea._cTalla._OldVal = array[num3].ToString());
													}
												}
												else
												{
													docPedIntLinea._Unidades = Convert.ToDecimal(array[num3].ToString());
												}
											}
											else
											{
												docPedIntLinea._Articulo = array[num3].ToString();
											}
										}
									}
									catch (Exception ex)
									{
										// The first failing field records its exception message
										// against the line, and the whole line is dropped.
										flag2 = false;
										dataTable.Rows.Add(new object[]
										{
											num + 1,
											text2,
											ex.Message
										});
										break;
									}
									num3++;
								}
								// Lines without an article are dropped silently; the others are
								// appended through _AddLinea, which reuses a trailing blank line.
								if (flag2 && !string.IsNullOrWhiteSpace(docPedIntLinea._Articulo))
								{
									this._AddLinea(docPedIntLinea, -1);
								}
								docPedIntLinea._Proceso_Automatico = false;
							}
							num++;
						}
						streamReader.Close();
						// Incidents are shown in a read-only, non-resizable dialog that offers
						// only a close button.
						if (dataTable.Rows.Count > 0)
						{
							new Seleccionar
							{
								_Titulo = "Incidencias importación de artículos",
								_Boto_Aceptar = false,
								_Width = 645,
								_Height = 400,
								_Texto_Cancelar = "Cerrar",
								_ReadOnly = true,
								_Solo_lectura = true,
								_Redimensionable = false,
								_DataTable = dataTable
							}._ShowDialog();
						}
						// The document is saved whatever the incidents, and the returned flag only
						// tells whether the header held articulo.
						this._Save();
					}
					else
					{
						string text3 = "Extension '" + text + "' no contemplada.";
						new FormDialog()._MessageBox(text3, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
						flag = false;
					}
				}
				else
				{
					string text3 = "Se debe informar del caracter separador";
					new FormDialog()._MessageBox(text3, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
					flag = false;
				}
			}
			else
			{
				string text = "El fichero '" + tcPathFichero + "' no existe.";
				new FormDialog()._MessageBox(text, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
				flag = false;
			}
			return flag;
		}

		/// <summary>
		/// Opens the editing form created with this instance as a dialog.
		/// </summary>
		public override void _Show()
		{
			this._frmDocPedInt._ShowDialog();
		}

		/// <summary>
		/// Checks before generating documents: there must be at least one line, a lone line needs
		/// an article, every pending reception entry (one with no document number yet) needs a
		/// warehouse, and at least one pending entry must exist. The first failing check's message
		/// is shown and false returned.
		/// </summary>
		private bool Prevalidar_Articulos_CreateAlbaranes()
		{
			bool flag = true;
			bool flag2 = false;
			string text = string.Empty;
			if (this._DocPedIntLineas.Count<DocPedIntLinea>() == 0)
			{
				flag = false;
				text = "Para generar el documento es necesario entrar algún artículo en la solicitud del material.";
			}
			if (flag)
			{
				foreach (DocPedIntLinea docPedIntLinea in this._DocPedIntLineas)
				{
					if (this._DocPedIntLineas.Count<DocPedIntLinea>() == 1 && string.IsNullOrWhiteSpace(docPedIntLinea._Articulo))
					{
						flag = false;
						text = "Para generar el documento es necesario entrar algún artículo en la solicitud del material.";
					}
					if (flag)
					{
						foreach (DocPedIntLinAlbReg docPedIntLinAlbReg in (from LinAlbTras in docPedIntLinea._DocPedIntLinAlbReg
						where LinAlbTras._AlbaranRegularizacion.Trim() == string.Empty
						select LinAlbTras).ToList<DocPedIntLinAlbReg>())
						{
							flag2 = true;
							if (string.IsNullOrWhiteSpace(docPedIntLinAlbReg._Almacen.Trim()))
							{
								flag = false;
								text = "Para generar el documento es necesario especificar el almacén de los artículos de la recepción del material.";
							}
						}
					}
					if (!flag)
					{
						break;
					}
				}
			}
			// Reached with no pending entry at all, for example when every reception already has a
			// document number.
			if (!flag2 & flag)
			{
				flag = false;
				text = "No se puede generar documento porque no se ha realizado recepción de material en la solicitud.";
			}
			if (!flag)
			{
				new FormDialog
				{
					Text = "Solicitud de material"
				}._MessageBox(text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.None);
			}
			return flag;
		}

		/// <summary>
		/// A validation failure returns false with an empty message; otherwise true is returned and
		/// tcMsgEstadoProceso carries the outcome of the generation, failures included. The origin
		/// warehouse's centralerp flag selects StockAlbRegulari documents; when it is false,
		/// StockAlbTraspaso documents from _AlmaIni are created.
		/// </summary>
		public bool _CreateAlbaranes(out string tcMsgEstadoProceso)
		{
			tcMsgEstadoProceso = string.Empty;
			if (!this.Prevalidar_Articulos_CreateAlbaranes())
			{
				return false;
			}
			if (!Convert.ToBoolean(DB.SQLValor("almacen", "codigo", this._AlmaIni, "centralerp", "GESTION")))
			{
				this._CreateAlbTras(out tcMsgEstadoProceso);
			}
			else
			{
				this._CreateAlbReg(out tcMsgEstadoProceso);
			}
			this._Save();
			return true;
		}

		/// <summary>
		/// Stages every pending reception entry as rows, then creates one StockAlbTraspaso from
		/// _AlmaIni per destination warehouse and date, and records the lots and serials behind
		/// each saved one.
		/// </summary>
		public void _CreateAlbTras(out string tcMsgEstadoProceso)
		{
			tcMsgEstadoProceso = string.Empty;
			string empty = string.Empty;
			// Staging column widths follow the configured field lengths; the lot width comes from
			// the lot configuration.
			int lnLenAlmacen = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_almacen);
			int lnLenArticulo = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_articulo);
			int lnLenTalla = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_talla);
			int lnLenColor = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_color);
			DataTable dataTable = new DataTable();
			int lnLenSerie = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_serie);
			int lnLenLote = ((LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig"))._wn_Lote;
			dataTable = DBfunctions._Crear_DtTable(new object[,]
			{
				{
					"articulo",
					"string",
					lnLenArticulo,
					"Y"
				},
				{
					"unidades",
					"decimal",
					0,
					"Y"
				},
				{
					"peso",
					"decimal",
					0,
					"Y"
				},
				{
					"lineapedin",
					"int",
					0,
					"Y"
				},
				{
					"linea",
					"int",
					0,
					"Y"
				},
				{
					"almdest",
					"string",
					lnLenAlmacen,
					"Y"
				},
				{
					"albtras",
					"string",
					10,
					"Y"
				},
				{
					"fecha",
					"datetime",
					0,
					"Y"
				},
				{
					"serie",
					"string",
					lnLenSerie,
					"Y"
				},
				{
					"lote",
					"string",
					lnLenLote,
					"Y"
				},
				{
					"caducidad",
					"datetime",
					0,
					"Y"
				},
				{
					"talla",
					"string",
					lnLenTalla,
					"Y"
				},
				{
					"color",
					"string",
					lnLenColor,
					"Y"
				}
			});
			foreach (DocPedIntLinea docPedIntLinea in this._DocPedIntLineas)
			{
				// Only entries with a blank document number are pending; entries already turned
				// into a document are skipped, so running the process again does not repeat them.
				foreach (DocPedIntLinAlbReg docPedIntLinAlbReg in from LinAlbTras in docPedIntLinea._DocPedIntLinAlbReg
				where LinAlbTras._AlbaranRegularizacion.Trim() == string.Empty
				select LinAlbTras)
				{
					articulo.Articulo oArticulo = new articulo.Articulo(docPedIntLinea._Articulo, "", "");
					// Serial articles give one row per serial with 1 unit; lot articles, with the
					// lot module on and the article using lots on the request date, one row per
					// lot with its units and weight; any other article one row with the entry's
					// units.
					if (oArticulo._UsaSeries)
					{
						foreach (DocPedIntLineaSeries docPedIntLineaSeries in docPedIntLinAlbReg._DocPedIntLinSeries)
						{
							// In Torbetro mode each serial is registered in the origin warehouse
							// before it is moved.
							if (this._lTorbetro)
							{
								new Serie
								{
									_Serie = docPedIntLineaSeries._Serie
								}._Generar_Serie(docPedIntLinAlbReg._Fecha, docPedIntLinea._Articulo, docPedIntLinea._DocPedInt._Numero, this._cAlmaIni, docPedIntLineaSeries._Coste, false);
							}
							DataRow dataRow = dataTable.NewRow();
							dataRow["articulo"] = docPedIntLinea._Articulo;
							dataRow["serie"] = docPedIntLineaSeries._Serie.Trim();
							dataRow["talla"] = docPedIntLinea._Talla;
							dataRow["color"] = docPedIntLinea._Color;
							dataRow["lineapedin"] = docPedIntLinea._Linea;
							dataRow["linea"] = docPedIntLinAlbReg._Linea;
							dataRow["almdest"] = docPedIntLinAlbReg._Almacen.Trim();
							dataRow["albtras"] = docPedIntLinAlbReg._AlbaranRegularizacion;
							dataRow["fecha"] = docPedIntLinAlbReg._Fecha;
							dataRow["unidades"] = 1;
							dataRow["peso"] = docPedIntLinAlbReg._Peso;
							dataRow["lote"] = "";
							dataRow["caducidad"] = DBNull.Value;
							dataTable.Rows.Add(dataRow);
						}
					}
					else if (this._lLotes && oArticulo._Con_Lotes(new DateTime?(docPedIntLinea._DocPedInt._Fecha)))
					{
						foreach (DocPedIntLineaLotes docPedIntLineaLotes in docPedIntLinAlbReg._DocPedIntLinLotes)
						{
							DataRow dataRow2 = dataTable.NewRow();
							dataRow2["articulo"] = docPedIntLinea._Articulo;
							dataRow2["serie"] = "";
							dataRow2["talla"] = docPedIntLinea._Talla;
							dataRow2["color"] = docPedIntLinea._Color;
							dataRow2["lineapedin"] = docPedIntLinea._Linea;
							dataRow2["linea"] = docPedIntLinAlbReg._Linea;
							dataRow2["almdest"] = docPedIntLinAlbReg._Almacen.Trim();
							dataRow2["albtras"] = docPedIntLinAlbReg._AlbaranRegularizacion;
							dataRow2["fecha"] = docPedIntLinAlbReg._Fecha;
							dataRow2["unidades"] = docPedIntLineaLotes._Unidades;
							dataRow2["peso"] = docPedIntLineaLotes._Peso;
							dataRow2["lote"] = docPedIntLineaLotes._Lote.Trim();
							DateTime? dateTime = docPedIntLineaLotes._Caducidad;
							if (!dateTime.HasValue)
							{
								dataRow2["caducidad"] = DBNull.Value;
							}
							else
							{
								dataRow2["caducidad"] = docPedIntLineaLotes._Caducidad;
							}
							dataTable.Rows.Add(dataRow2);
						}
					}
					else
					{
						DataRow dataRow3 = dataTable.NewRow();
						dataRow3["articulo"] = docPedIntLinea._Articulo;
						dataRow3["serie"] = "";
						dataRow3["talla"] = docPedIntLinea._Talla;
						dataRow3["color"] = docPedIntLinea._Color;
						dataRow3["lineapedin"] = docPedIntLinea._Linea;
						dataRow3["linea"] = docPedIntLinAlbReg._Linea;
						dataRow3["almdest"] = docPedIntLinAlbReg._Almacen.Trim();
						dataRow3["albtras"] = docPedIntLinAlbReg._AlbaranRegularizacion;
						dataRow3["fecha"] = docPedIntLinAlbReg._Fecha;
						dataRow3["unidades"] = docPedIntLinAlbReg._Unidades;
						dataRow3["peso"] = docPedIntLinAlbReg._Peso;
						dataRow3["lote"] = "";
						dataRow3["caducidad"] = DBNull.Value;
						dataTable.Rows.Add(dataRow3);
					}
				}
			}
			// With no rows the message is set and the loop below has nothing to process.
			if (dataTable.Rows.Count == 0)
			{
				tcMsgEstadoProceso = "No hay líneas válidas para realizar el proceso.";
			}
			// One document per destination warehouse and date: rows are grouped on the text of
			// both, and each group is re-selected from the table with a filter built from the same
			// key.
			IEnumerable<IGrouping<string, DataRow>> enumerable = from galmfec in dataTable.AsEnumerable()
			group galmfec by galmfec.Field<string>("almdest") + galmfec.Field<DateTime>("FECHA").ToString();
			foreach (IGrouping<string, DataRow> grouping in enumerable)
			{
				string filter = "almdest + fecha ='" + grouping.Key + "'";
				DataRow[] array = dataTable.Select(filter, "articulo,lineapedin,linea,almdest,albtras,fecha,unidades,peso,talla,color");
				if (array.Count<DataRow>() != 0)
				{
					StockAlbTraspaso stockAlbTraspaso = new StockAlbTraspaso();
					stockAlbTraspaso._New();
					stockAlbTraspaso._AlmacenOrigen = this._AlmaIni;
					stockAlbTraspaso._AlmacenDestino = array[0]["almdest"].ToString();
					stockAlbTraspaso._Numero = stockAlbTraspaso._Obten_Nuevo_Numero();
					stockAlbTraspaso._Fecha = new DateTime?(Convert.ToDateTime(array[0]["fecha"]));
					// With the operator switch on, the operator comes from the cash register named
					// in wc_cajatpv, else from the first CODIGOS row, else the literal 01.
					if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_operari")))
					{
						string text = Convert.ToString(EW_GLOBAL._GetVariable("wc_cajatpv"));
						if (!string.IsNullOrWhiteSpace(text))
						{
							CajaVenta cajaVenta = new CajaVenta(text);
							stockAlbTraspaso._Operario = Convert.ToString(cajaVenta._Campo("operario"));
						}
						if (string.IsNullOrWhiteSpace(stockAlbTraspaso._Operario))
						{
							DataTable dataTable2 = new DataTable();
							DB.SQLExec(" Select operario From " + DB.SQLDatabase("GESTION", "CODIGOS"), ref dataTable2, 0, false);
							if (dataTable2.Rows.Count > 0)
							{
								stockAlbTraspaso._Operario = dataTable2.Rows[0].ItemArray[0].ToString();
							}
							else
							{
								stockAlbTraspaso._Operario = "01";
							}
						}
					}
					var source = (from r in array
					group r by new
					{
						articulo = r.Field<string>("articulo"),
						talla = r.Field<string>("talla"),
						color = r.Field<string>("color"),
						linea = r.Field<int>("lineapedin")
					} into gcs
					select new
					{
						articulo = gcs.Key.articulo,
						linea = gcs.Key.linea,
						talla = gcs.Key.talla,
						color = gcs.Key.color,
						unidades = gcs.Sum((DataRow x) => x.Field<decimal>("unidades")),
						peso = gcs.Sum((DataRow x) => x.Field<decimal>("peso")),
						filas = gcs.ToList<DataRow>()
					}).OrderBy(l => l.linea);
					bool flag = true;
					foreach (var item in source)
					{
						StockAlbTraspaso.ArticuloStockAlbTraspaso articuloStockAlbTraspaso = stockAlbTraspaso._AddLinea(-1);
						articuloStockAlbTraspaso._Establecer_Propiedades_AlbTraspaso(item.articulo, item.talla, item.color, item.unidades, 0.0m, true);
						// A line with enough stock keeps its summed weight. Otherwise its units
						// are zeroed, stock for the article is recalculated in _AlmaIni and in the
						// header's _AlmaDest, and the whole document is deleted instead of saved.
						if (articuloStockAlbTraspaso._Validar_Stock(0m, item.unidades, ""))
						{
							ewCampo value = new ewCampo
							{
								_OldVal = item.peso,
								_NewVal = item.peso
							};
							articuloStockAlbTraspaso._UpdateSilent(new Dictionary<string, object>
							{
								{
									"_nPeso",
									value
								}
							});
						}
						else
						{
							ewCampo value2 = new ewCampo
							{
								_OldVal = item.unidades,
								_NewVal = 0m
							};
							articuloStockAlbTraspaso._UpdateSilent(new Dictionary<string, object>
							{
								{
									"_nUnidades",
									value2
								}
							});
							Recalculo_Stocks recalculo_Stocks = new Recalculo_Stocks();
							recalculo_Stocks._Recalcular_Stocks(item.articulo, item.articulo, this._AlmaIni, this._AlmaIni, false);
							recalculo_Stocks._Recalcular_Stocks(item.articulo, item.articulo, this._AlmaDest, this._AlmaDest, false);
							flag = false;
						}
					}
					if (!flag)
					{
						tcMsgEstadoProceso = "No se podido generar el albarán de traspaso.";
						stockAlbTraspaso._Delete();
					}
					else
					{
						empty = string.Empty;
						if (stockAlbTraspaso._Save())
						{
							empty = stockAlbTraspaso._Numero;
						}
						if (!string.IsNullOrEmpty(empty))
						{
							tcMsgEstadoProceso = "Se ha generado el documento número " + empty.Trim() + ".";
							// Each staging row points back to its request line and entry through
							// lineapedin and linea, and the new document number is written into
							// that entry so it is no longer pending.
							for (int i = 0; i < array.Length; i++)
							{
								DataRow loReg = array[i];
								DocPedIntLinea docPedIntLinea2 = this._DocPedIntLineas.ToList<DocPedIntLinea>().Find((DocPedIntLinea lnLinea) => lnLinea._Linea == Convert.ToDecimal(loReg["lineapedin"]));
								docPedIntLinea2._DocPedIntLinAlbReg.ToList<DocPedIntLinAlbReg>().Find((DocPedIntLinAlbReg lnLinea) => lnLinea._Linea == Convert.ToDecimal(loReg["linea"]))._AlbaranRegularizacion = empty;
							}
							// Lots and serials are recorded for every entry now carrying this
							// number; the matching document line is the one whose line number and
							// article equal those of the request line.
							foreach (DocPedIntLinea loLineaPedidoInterno in this._DocPedIntLineas)
							{
								foreach (DocPedIntLinAlbReg docPedIntLinAlbReg2 in loLineaPedidoInterno._DocPedIntLinAlbReg.Where((DocPedIntLinAlbReg r) => r._AlbaranRegularizacion == empty))
								{
									if (docPedIntLinAlbReg2._DocPedIntLinLotes.Count<DocPedIntLineaLotes>() > 0)
									{
										DataTable dataTable3 = new DataTable();
										// The query with 1 = 2 returns no rows, only the LTALBTR
										// column layout used to build new rows.
										DB.SQLExec(" Select * From " + DB.SQLDatabase("LOTES", "LTALBTR") + " Where 1 = 2 ", ref dataTable3, 0, false);
										Lote lote = new Lote();
										foreach (DocPedIntLineaLotes docPedIntLineaLotes2 in docPedIntLinAlbReg2._DocPedIntLinLotes)
										{
											StockAlbTraspaso.ArticuloStockAlbTraspaso articuloStockAlbTraspaso2 = stockAlbTraspaso._Lineas.Where((StockAlbTraspaso.ArticuloStockAlbTraspaso ls) => ls._Linea.Equals(loLineaPedidoInterno._Linea) && ls._Articulo.Equals(loLineaPedidoInterno._Articulo)).FirstOrDefault<StockAlbTraspaso.ArticuloStockAlbTraspaso>();
											if (articuloStockAlbTraspaso2 != null)
											{
												DataRow dataRow5 = dataTable3.NewRow();
												dataRow5["Empresa"] = this._lcEmpresa;
												dataRow5["Numero"] = empty;
												dataRow5["Fecha"] = docPedIntLinAlbReg2._Fecha;
												dataRow5["Almdest"] = docPedIntLinAlbReg2._Almacen;
												dataRow5["Linia"] = articuloStockAlbTraspaso2._Linea;
												dataRow5["Articulo"] = loLineaPedidoInterno._Articulo;
												dataRow5["Talla"] = loLineaPedidoInterno._Talla;
												dataRow5["Color"] = loLineaPedidoInterno._Color;
												dataRow5["Lote"] = docPedIntLineaLotes2._Lote;
												dataRow5["Unidades"] = docPedIntLineaLotes2._Unidades;
												DateTime? dateTime = docPedIntLineaLotes2._Caducidad;
												if (dateTime.HasValue)
												{
													dataRow5["Caducidad"] = docPedIntLineaLotes2._Caducidad;
												}
												dataRow5["Peso"] = docPedIntLineaLotes2._Peso;
												// Periodo is the year of the entry's date.
												dataRow5["Periodo"] = Convert.ToDateTime(dataRow5["Fecha"]).Year;
												dataRow5["Almorig"] = this._AlmaIni;
												dataRow5["Ubiorig"] = "";
												dataRow5["Ubidest"] = "";
												dataRow5["fecha2"] = DateTime.Now;
												dataRow5["Asi"] = "";
												lote._PedInt_Ltalbtr(dataRow5);
											}
										}
										lote = null;
									}
									if (docPedIntLinAlbReg2._DocPedIntLinSeries.Count<DocPedIntLineaSeries>() > 0)
									{
										foreach (DocPedIntLineaSeries docPedIntLineaSeries2 in docPedIntLinAlbReg2._DocPedIntLinSeries)
										{
											string text2 = docPedIntLineaSeries2._Serie.Trim();
											StockAlbTraspaso.ArticuloStockAlbTraspaso articuloStockAlbTraspaso3 = stockAlbTraspaso._Lineas.Where((StockAlbTraspaso.ArticuloStockAlbTraspaso ls) => ls._Linea.Equals(loLineaPedidoInterno._Linea) && ls._Articulo.Equals(loLineaPedidoInterno._Articulo)).FirstOrDefault<StockAlbTraspaso.ArticuloStockAlbTraspaso>();
											if (articuloStockAlbTraspaso3 != null)
											{
												// Each serial is moved by a serial transfer tied to
												// the matching document line.
												new SerieDocStockTraspaso(text2, articuloStockAlbTraspaso3)._Traspasar_Serie(null);
											}
										}
									}
								}
							}
						}
					}
				}
			}
			// Saves the request so the written-back document numbers persist; _CreateAlbaranes
			// saves once more afterwards.
			this._Save();
		}

		/// <summary>
		/// Same staging and grouping as _CreateAlbTras, but each group becomes a StockAlbRegulari
		/// on the entry's warehouse with negated quantities, no stock check, lot rows written to
		/// LTALBRE and serials regularised instead of transferred. It does not save the request
		/// itself; _CreateAlbaranes does.
		/// </summary>
		public void _CreateAlbReg(out string tcMsgEstadoProceso)
		{
			tcMsgEstadoProceso = string.Empty;
			string empty = string.Empty;
			int lnLenAlmacen = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_almacen);
			int lnLenArticulo = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_articulo);
			int lnLenTalla = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_talla);
			int lnLenColor = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_color);
			DataTable dataTable = new DataTable();
			dataTable = DBfunctions._Crear_DtTable(new object[,]
			{
				{
					"articulo",
					"string",
					lnLenArticulo,
					"Y"
				},
				{
					"unidades",
					"decimal",
					0,
					"Y"
				},
				{
					"peso",
					"decimal",
					0,
					"Y"
				},
				{
					"lineapedin",
					"int",
					0,
					"Y"
				},
				{
					"linea",
					"int",
					0,
					"Y"
				},
				{
					"almdest",
					"string",
					lnLenAlmacen,
					"Y"
				},
				{
					"albreg",
					"string",
					10,
					"Y"
				},
				{
					"fecha",
					"datetime",
					0,
					"Y"
				},
				{
					"serie",
					"string",
					20,
					"Y"
				},
				{
					"lote",
					"string",
					15,
					"Y"
				},
				{
					"caducidad",
					"datetime",
					0,
					"Y"
				},
				{
					"talla",
					"string",
					lnLenTalla,
					"Y"
				},
				{
					"color",
					"string",
					lnLenColor,
					"Y"
				}
			});
			foreach (DocPedIntLinea docPedIntLinea in this._DocPedIntLineas)
			{
				foreach (DocPedIntLinAlbReg docPedIntLinAlbReg in from LinAlbReg in docPedIntLinea._DocPedIntLinAlbReg
				where LinAlbReg._AlbaranRegularizacion.Trim() == string.Empty
				select LinAlbReg)
				{
					articulo.Articulo oArticulo = new articulo.Articulo(docPedIntLinea._Articulo, "", "");
					if (oArticulo._UsaSeries)
					{
						foreach (DocPedIntLineaSeries docPedIntLineaSeries in docPedIntLinAlbReg._DocPedIntLinSeries)
						{
							// In Torbetro mode each serial is first registered in _cAlmaDest,
							// where the transfer variant uses _cAlmaIni.
							if (this._lTorbetro)
							{
								new Serie
								{
									_Serie = docPedIntLineaSeries._Serie
								}._Generar_Serie(docPedIntLinAlbReg._Fecha, docPedIntLinea._Articulo, docPedIntLinea._DocPedInt._Numero, this._cAlmaDest, docPedIntLineaSeries._Coste, false);
							}
							DataRow dataRow = dataTable.NewRow();
							dataRow["articulo"] = docPedIntLinea._Articulo;
							dataRow["serie"] = docPedIntLineaSeries._Serie.Trim();
							dataRow["talla"] = docPedIntLinea._Talla;
							dataRow["color"] = docPedIntLinea._Color;
							dataRow["lineapedin"] = docPedIntLinea._Linea;
							dataRow["linea"] = docPedIntLinAlbReg._Linea;
							dataRow["almdest"] = docPedIntLinAlbReg._Almacen.Trim();
							dataRow["albreg"] = docPedIntLinAlbReg._AlbaranRegularizacion;
							dataRow["fecha"] = docPedIntLinAlbReg._Fecha;
							// Quantities are staged negated: a serial counts -1, a lot of 3 units
							// -3 and a plain entry of 4 units -4.
							dataRow["unidades"] = -1;
							dataRow["peso"] = docPedIntLinAlbReg._Peso;
							dataRow["lote"] = "";
							dataRow["caducidad"] = DBNull.Value;
							dataTable.Rows.Add(dataRow);
						}
					}
					else if (this._lLotes && oArticulo._Con_Lotes(new DateTime?(docPedIntLinea._DocPedInt._Fecha)))
					{
						foreach (DocPedIntLineaLotes docPedIntLineaLotes in docPedIntLinAlbReg._DocPedIntLinLotes)
						{
							DataRow dataRow2 = dataTable.NewRow();
							dataRow2["articulo"] = docPedIntLinea._Articulo;
							dataRow2["serie"] = "";
							dataRow2["talla"] = docPedIntLinea._Talla;
							dataRow2["color"] = docPedIntLinea._Color;
							dataRow2["lineapedin"] = docPedIntLinea._Linea;
							dataRow2["linea"] = docPedIntLinAlbReg._Linea;
							dataRow2["almdest"] = docPedIntLinAlbReg._Almacen.Trim();
							dataRow2["albreg"] = docPedIntLinAlbReg._AlbaranRegularizacion;
							dataRow2["fecha"] = docPedIntLinAlbReg._Fecha;
							dataRow2["unidades"] = -1 * docPedIntLineaLotes._Unidades;
							dataRow2["peso"] = docPedIntLineaLotes._Peso;
							dataRow2["lote"] = docPedIntLineaLotes._Lote.Trim();
							DateTime? dateTime = docPedIntLineaLotes._Caducidad;
							if (!dateTime.HasValue)
							{
								dataRow2["caducidad"] = DBNull.Value;
							}
							else
							{
								dataRow2["caducidad"] = docPedIntLineaLotes._Caducidad;
							}
							dataTable.Rows.Add(dataRow2);
						}
					}
					else
					{
						DataRow dataRow3 = dataTable.NewRow();
						dataRow3["articulo"] = docPedIntLinea._Articulo;
						dataRow3["serie"] = "";
						dataRow3["talla"] = docPedIntLinea._Talla;
						dataRow3["color"] = docPedIntLinea._Color;
						dataRow3["lineapedin"] = docPedIntLinea._Linea;
						dataRow3["linea"] = docPedIntLinAlbReg._Linea;
						dataRow3["almdest"] = docPedIntLinAlbReg._Almacen.Trim();
						dataRow3["albreg"] = docPedIntLinAlbReg._AlbaranRegularizacion;
						dataRow3["fecha"] = docPedIntLinAlbReg._Fecha;
						dataRow3["unidades"] = -1 * docPedIntLinAlbReg._Unidades;
						dataRow3["peso"] = docPedIntLinAlbReg._Peso;
						dataRow3["lote"] = "";
						dataRow3["caducidad"] = DBNull.Value;
						dataTable.Rows.Add(dataRow3);
					}
				}
			}
			if (dataTable.Rows.Count == 0)
			{
				tcMsgEstadoProceso = "No hay líneas válidas para realizar el proceso.";
			}
			IEnumerable<IGrouping<string, DataRow>> enumerable = from galmfec in dataTable.AsEnumerable()
			group galmfec by galmfec.Field<string>("almdest") + galmfec.Field<DateTime>("FECHA").ToString();
			foreach (IGrouping<string, DataRow> grouping in enumerable)
			{
				string filter = "almdest + fecha ='" + grouping.Key + "'";
				DataRow[] array = dataTable.Select(filter, "articulo,lineapedin,linea,almdest,albreg,fecha,unidades,peso,talla,color");
				if (array.Count<DataRow>() != 0)
				{
					StockAlbRegulari stockAlbRegulari = new StockAlbRegulari();
					stockAlbRegulari._New();
					stockAlbRegulari._Almacen = array[0]["almdest"].ToString();
					stockAlbRegulari._Numero = stockAlbRegulari._Obten_Nuevo_Numero();
					stockAlbRegulari._Fecha = new DateTime?(Convert.ToDateTime(array[0]["fecha"]));
					if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_operari")))
					{
						string text = Convert.ToString(EW_GLOBAL._GetVariable("wc_cajatpv"));
						if (!string.IsNullOrWhiteSpace(text))
						{
							CajaVenta cajaVenta = new CajaVenta(text);
							stockAlbRegulari._Operario = Convert.ToString(cajaVenta._Campo("operario"));
						}
						if (string.IsNullOrWhiteSpace(stockAlbRegulari._Operario))
						{
							DataTable dataTable2 = new DataTable();
							DB.SQLExec(" Select operario From " + DB.SQLDatabase("GESTION", "CODIGOS"), ref dataTable2, 0, false);
							if (dataTable2.Rows.Count > 0)
							{
								stockAlbRegulari._Operario = dataTable2.Rows[0].ItemArray[0].ToString();
							}
							else
							{
								stockAlbRegulari._Operario = "01";
							}
						}
					}
					var source = (from r in array
					group r by new
					{
						articulo = r.Field<string>("articulo"),
						talla = r.Field<string>("talla"),
						color = r.Field<string>("color"),
						linea = r.Field<int>("lineapedin")
					} into gcs
					select new
					{
						articulo = gcs.Key.articulo,
						linea = gcs.Key.linea,
						talla = gcs.Key.talla,
						color = gcs.Key.color,
						unidades = gcs.Sum((DataRow x) => x.Field<decimal>("unidades")),
						peso = gcs.Sum((DataRow x) => x.Field<decimal>("peso")),
						filas = gcs.ToList<DataRow>()
					}).OrderBy(l => l.linea);
					// Each merged line is added with its summed negative units and summed weight;
					// no stock validation is done here.
					foreach (var item in source)
					{
						StockAlbRegulari.ArticuloStockAlbRegulari articuloStockAlbRegulari = stockAlbRegulari._AddLinea(-1);
						articuloStockAlbRegulari._Establecer_Propiedades_AlbRegulari(item.articulo, item.talla, item.color, item.unidades, 0.0m, true);
						ewCampo value = new ewCampo
						{
							_OldVal = item.peso,
							_NewVal = item.peso
						};
						articuloStockAlbRegulari._UpdateSilent(new Dictionary<string, object>
						{
							{
								"_nPeso",
								value
							}
						});
					}
					empty = string.Empty;
					if (stockAlbRegulari._Save())
					{
						empty = stockAlbRegulari._Numero;
					}
					if (!string.IsNullOrEmpty(empty))
					{
						tcMsgEstadoProceso = "Se ha generado el documento número " + empty.Trim() + ".";
						for (int i = 0; i < array.Length; i++)
						{
							DataRow loReg = array[i];
							DocPedIntLinea docPedIntLinea2 = this._DocPedIntLineas.ToList<DocPedIntLinea>().Find((DocPedIntLinea lnLinea) => lnLinea._Linea == Convert.ToDecimal(loReg["lineapedin"]));
							docPedIntLinea2._DocPedIntLinAlbReg.ToList<DocPedIntLinAlbReg>().Find((DocPedIntLinAlbReg lnLinea) => lnLinea._Linea == Convert.ToDecimal(loReg["linea"]))._AlbaranRegularizacion = empty;
						}
						foreach (DocPedIntLinea loLineaPedidoInterno in this._DocPedIntLineas)
						{
							foreach (DocPedIntLinAlbReg docPedIntLinAlbReg2 in loLineaPedidoInterno._DocPedIntLinAlbReg.Where((DocPedIntLinAlbReg r) => r._AlbaranRegularizacion == empty))
							{
								if (docPedIntLinAlbReg2._DocPedIntLinLotes.Count<DocPedIntLineaLotes>() > 0)
								{
									DataTable dataTable3 = new DataTable();
									DB.SQLExec(" Select * From " + DB.SQLDatabase("LOTES", "LTALBRE") + " Where 1 = 2 ", ref dataTable3, 0, false);
									Lote lote = new Lote();
									foreach (DocPedIntLineaLotes docPedIntLineaLotes2 in docPedIntLinAlbReg2._DocPedIntLinLotes)
									{
										StockAlbRegulari.ArticuloStockAlbRegulari articuloStockAlbRegulari2 = stockAlbRegulari._Lineas.Where((StockAlbRegulari.ArticuloStockAlbRegulari ls) => ls._Linea.Equals(loLineaPedidoInterno._Linea) && ls._Articulo.Equals(loLineaPedidoInterno._Articulo)).FirstOrDefault<StockAlbRegulari.ArticuloStockAlbRegulari>();
										if (articuloStockAlbRegulari2 != null)
										{
											DataRow dataRow = dataTable3.NewRow();
											dataRow["Empresa"] = this._lcEmpresa;
											dataRow["Numero"] = empty;
											dataRow["Fecha"] = docPedIntLinAlbReg2._Fecha;
											dataRow["Almacen"] = docPedIntLinAlbReg2._Almacen;
											dataRow["Linia"] = articuloStockAlbRegulari2._Linea;
											dataRow["Articulo"] = loLineaPedidoInterno._Articulo;
											dataRow["Talla"] = loLineaPedidoInterno._Talla;
											dataRow["Color"] = loLineaPedidoInterno._Color;
											dataRow["Lote"] = docPedIntLineaLotes2._Lote;
											// Lot rows repeat the negation, so each lot movement
											// has the same sign as its document line.
											dataRow["Unidades"] = -1 * docPedIntLineaLotes2._Unidades;
											DateTime? dateTime = docPedIntLineaLotes2._Caducidad;
											if (dateTime.HasValue)
											{
												dataRow["Caducidad"] = docPedIntLineaLotes2._Caducidad;
											}
											dataRow["Peso"] = docPedIntLineaLotes2._Peso;
											dataRow["Periodo"] = Convert.ToDateTime(dataRow["Fecha"]).Year;
											dataRow["Ubica"] = "";
											dataRow["fecha2"] = DateTime.Now;
											dataRow["Asi"] = "";
											lote._PedInt_Ltalbre(dataRow);
										}
									}
									lote = null;
								}
								if (docPedIntLinAlbReg2._DocPedIntLinSeries.Count<DocPedIntLineaSeries>() > 0)
								{
									foreach (DocPedIntLineaSeries docPedIntLineaSeries2 in docPedIntLinAlbReg2._DocPedIntLinSeries)
									{
										string text2 = docPedIntLineaSeries2._Serie.Trim();
										StockAlbRegulari.ArticuloStockAlbRegulari articuloStockAlbRegulari3 = stockAlbRegulari._Lineas.Where((StockAlbRegulari.ArticuloStockAlbRegulari ls) => ls._Linea.Equals(loLineaPedidoInterno._Linea) && ls._Articulo.Equals(loLineaPedidoInterno._Articulo)).FirstOrDefault<StockAlbRegulari.ArticuloStockAlbRegulari>();
										if (articuloStockAlbRegulari3 != null)
										{
											new SerieDocStockRegulari(text2, articuloStockAlbRegulari3)._Regularizacion_Serie(null);
										}
									}
								}
							}
						}
					}
				}
			}
		}

		public void _Print()
		{
		}

		/// <summary>
		/// Read-only documents are left untouched. For lines with both article and article name the
		/// requested units become the confirmed units; the request is then saved even when it is
		/// empty and nothing changed.
		/// </summary>
		public void _Confirmar_Solicitud()
		{
			if (this._Solo_Lectura)
			{
				return;
			}
			if (!this._Documento_Vacio())
			{
				foreach (DocPedIntLinea docPedIntLinea in this._DocPedIntLineas)
				{
					if (!string.IsNullOrWhiteSpace(docPedIntLinea._Articulo) && !string.IsNullOrWhiteSpace(docPedIntLinea._Articulo_nombre))
					{
						docPedIntLinea._Unidades_Confirmadas = docPedIntLinea._Unidades;
					}
				}
				// This condition sends the request unless Torbetro mode is set with transfer to
				// central; in that case the state stays as it was.
				if ((this._Torbetro && !this._TraspasarCentral) || !this._Torbetro)
				{
					this._nEstado = 2;
				}
			}
			this._Save();
		}

		/// <summary>
		/// For each line with article and name, the gap between confirmed units and the units
		/// already in its reception entries becomes a new entry: 10 confirmed and 6 received create
		/// an entry of 4, while 12 already received give one of -2. A line with no gap is left
		/// alone.
		/// </summary>
		public void _Confirmar_Recepcion()
		{
			if (this._Solo_Lectura)
			{
				return;
			}
			if (!this._Documento_Vacio())
			{
				foreach (DocPedIntLinea docPedIntLinea in this._DocPedIntLineas)
				{
					if (!string.IsNullOrWhiteSpace(docPedIntLinea._Articulo) && !string.IsNullOrWhiteSpace(docPedIntLinea._Articulo_nombre))
					{
						decimal num = docPedIntLinea._Unidades_Confirmadas - docPedIntLinea._DocPedIntLinAlbReg.Sum((DocPedIntLinAlbReg loEle) => loEle._Unidades);
						if (num != 0m)
						{
							// After each new entry the received units are set to the confirmed
							// ones and the request is saved; serial or lot articles then open the
							// line dialog to capture their serials or lots before the line is
							// saved again.
							new DocPedIntLinAlbReg(docPedIntLinea)._Generar_Recepcion(docPedIntLinea, num);
							docPedIntLinea._Unidades_Recibidas = docPedIntLinea._Unidades_Confirmadas;
							this._Save();
							if (docPedIntLinea._oArticulo._UsaSeries || docPedIntLinea._oArticulo._Con_Lotes(new DateTime?(this._Fecha)))
							{
								docPedIntLinea._Show(true);
								docPedIntLinea._Save();
							}
						}
					}
				}
				// State 4 is set in memory only and reaches the database with the next _Save.
				this._nEstado = 4;
			}
		}

		/// <summary>
		/// Returns one row per reception entry of each line, or a single row with servidas 0 for a
		/// line without entries, because of the LEFT JOIN; lines whose article has no ARTICULO row
		/// are dropped by the inner join.
		/// </summary>
		public DataTable _DatosReport()
		{
			DataTable result = new DataTable();
			string text = new ewMascara(Diccionarios.KeyDiccionarioMascara.wc_unidades)._Mascara_Net;
			string text2 = new ewMascara(Diccionarios.KeyDiccionarioMascara.wc_mascarapeso)._Mascara_Net;
			string text3 = new ewMascara(Diccionarios.KeyDiccionarioMascara.wc_mascaracajas)._Mascara_Net;
			string pcSQL = string.Concat(new string[]
			{
				"SELECT c.*, d.*, ",
				DB.SQLNvl("r.unidades", 0.0),
				" as servidas, a.nombre",
				" FROM ",
				DB.SQLDatabase("COMUNES", "PEDINT_C"),
				" c",
				" INNER JOIN ",
				DB.SQLDatabase("COMUNES", "PEDINT_D"),
				" d",
				" ON c.empresa = d.empresa",
				" AND c.numero = d.numero",
				" LEFT JOIN ",
				DB.SQLDatabase("COMUNES", "PEDINT_REG"),
				" r",
				" ON d.empresa = r.empresa",
				" AND d.numero = r.numero",
				" AND d.linea = r.lineapedin",
				" INNER JOIN ",
				DB.SQLDatabase("GESTION", "ARTICULO"),
				" a",
				" ON d.articulo = a.codigo",
				" WHERE c.empresa = ",
				DB.SQLString(this._Empresa, 0, ' ', false),
				" AND c.numero = ",
				DB.SQLString(this._Numero, 0, ' ', false)
			});
			DB.SQLExec(pcSQL, ref result, 0, false);
			// Attaches display masks by column name: CAJAS gets the boxes mask, UNIDADES and
			// SERVIDAS the units mask, PESO the weight mask. The comparison is case-sensitive, so
			// names returned in another case get no mask.
			foreach (object obj in result.Columns)
			{
				DataColumn dataColumn = (DataColumn)obj;
				string a;
				if ((a = dataColumn.ColumnName.ToString().Trim()) != null)
				{
					if (!(a == "CAJAS"))
					{
						if (!(a == "UNIDADES"))
						{
							if (!(a == "PESO"))
							{
								if (a == "SERVIDAS")
								{
									dataColumn.ExtendedProperties.Add("Mascara", text);
								}
							}
							else
							{
								dataColumn.ExtendedProperties.Add("Mascara", text2);
							}
						}
						else
						{
							dataColumn.ExtendedProperties.Add("Mascara", text);
						}
					}
					else
					{
						dataColumn.ExtendedProperties.Add("Mascara", text3);
					}
				}
			}
			return result;
		}

		/// <summary>
		/// A number counts as taken when it appears in the header table or in the line table, so
		/// lines left without a header still block it.
		/// </summary>
		protected bool _Comprovar_Existeix_Numero(string tcNumero)
		{
			bool result = false;
			DataTable dataTable = new DataTable();
			DB.SQLExec(string.Concat(new string[]
			{
				"SELECT numero FROM ",
				DB.SQLDatabase("COMUNES", this._cTablaCab),
				" WHERE empresa= ",
				DB.SQLString(this._Empresa, 0, ' ', false),
				"  AND numero= ",
				DB.SQLString(tcNumero, 10, ' ', true),
				" "
			}), ref dataTable, 0, false);
			if (dataTable.Rows.Count != 0)
			{
				result = true;
			}
			else
			{
				DB.SQLExec(string.Concat(new string[]
				{
					"SELECT numero FROM ",
					DB.SQLDatabase("COMUNES", this._cTablaDatos),
					" WHERE empresa= ",
					DB.SQLString(this._Empresa, 0, ' ', false),
					" AND numero= ",
					DB.SQLString(tcNumero, 10, ' ', true),
					" "
				}), ref dataTable, 0, false);
				if (dataTable.Rows.Count != 0)
				{
					result = true;
				}
				else
				{
					result = false;
				}
			}
			return result;
		}

		/// <summary>
		/// Increments and reads the per-company PEDINT counter inside one transaction, up to 11
		/// times, until the value is used by no header and no line. A failed update or read, or a
		/// missing counter row, returns an empty string at once. If all 11 values are taken the
		/// last is returned, and _New then rejects it as existing.
		/// </summary>
		protected string _Suma_Numero()
		{
			bool flag = false;
			bool flag2 = false;
			bool flag3 = false;
			int num = 0;
			string text = string.Empty;
			do
			{
				DataTable dataTable = new DataTable();
				DB.SQLBegin();
				flag2 = DB.SQLExec(string.Concat(new string[]
				{
					"UPDATE ",
					DB.SQLDatabase("TPV", "CONFTICK"),
					" SET  PEDINT = PEDINT + 1, modified = ",
					DB.SQLString(DateTime.Now, 0, ' ', false),
					" WHERE empresa = ",
					DB.SQLString(this._Empresa, 0, ' ', false),
					" "
				}));
				flag3 = DB.SQLExec(string.Concat(new string[]
				{
					"SELECT PEDINT FROM ",
					DB.SQLDatabase("TPV", "CONFTICK"),
					" WHERE empresa =",
					DB.SQLString(this._Empresa, 0, ' ', false),
					" "
				}), ref dataTable, 0, false);
				DB.SQLCommit();
				if (!flag2 || !flag3 || dataTable.Rows.Count == 0)
				{
					text = string.Empty;
					flag = true;
				}
				else
				{
					// The raw counter value is returned unpadded; the _Numero setter pads it.
					text = Convert.ToString(dataTable.Rows[0]["PEDINT"]);
					flag = !this._Comprovar_Existeix_Numero(text);
				}
				num++;
			}
			while (!flag && num <= 10);
			return text;
		}

		/// <summary>
		/// Steps the counter back only when its current value, padded to 10, equals this document's
		/// number, so only the last number issued is given back. Example: counter 125 with number
		/// 125 leaves 124; with number 120 the counter is unchanged. A blank number returns true
		/// without touching the database.
		/// </summary>
		protected bool _Resta_Numero()
		{
			if (string.IsNullOrWhiteSpace(this._Numero))
			{
				return true;
			}
			bool flag = false;
			DataTable dataTable = new DataTable();
			string tcSQL = string.Concat(new string[]
			{
				"UPDATE ",
				DB.SQLDatabase("TPV", "CONFTICK"),
				" SET  PEDINT = PEDINT - 1, modified = ",
				DB.SQLString(DateTime.Now, 0, ' ', false),
				" WHERE empresa = ",
				DB.SQLString(this._Empresa, 0, ' ', false),
				" "
			});
			flag = DB.SQLExec(string.Concat(new string[]
			{
				"SELECT PEDINT FROM ",
				DB.SQLDatabase("TPV", "CONFTICK"),
				" WHERE empresa =",
				DB.SQLString(this._Empresa, 0, ' ', false),
				" "
			}), ref dataTable, 0, false);
			if (flag && dataTable.Rows.Count > 0 && Convert.ToString(dataTable.Rows[0]["PEDINT"]).Trim().PadLeft(10) == this._Numero)
			{
				flag = DB.SQLExec(tcSQL);
			}
			return flag;
		}

		/// <summary>
		/// Writes every header field, inserting when tlUpdate is false and otherwise updating by
		/// company and number; returns the statement's result, or false when read-only.
		/// </summary>
		protected internal bool _Save_Capsalera(bool tlUpdate)
		{
			string text = string.Empty;
			if (this._Solo_Lectura)
			{
				return false;
			}
			if (!tlUpdate)
			{
				text = " Insert Into " + DB.SQLDatabase("COMUNES", this._cTablaCab) + " (EMPRESA,NUMERO,FECHA,REFERENCIA,ALMAINI,ALMADEST,DELEGERP,OBSERVA,TRASERP,ESTADO)  Values(" + DB.SQLString(this._Empresa, 0, ' ', false) + ", " + DB.SQLString(this._Numero, 10, ' ', true) + ", " + DB.SQLString(this._Fecha, 0, ' ', false) + ", " + DB.SQLString(this._Referencia, 0, ' ', false) + ", " + DB.SQLString(this._AlmaIni, 0, ' ', false) + ", " + DB.SQLString(this._AlmaDest, 0, ' ', false) + ", " + DB.SQLString(this._Delegacion, 0, ' ', false) + ", " + DB.SQLString(this._Observaciones, 0, ' ', false) + ", " + (this._TraspasarCentral ? DB.SQLTrue() : DB.SQLFalse()) + ", " + DB.SQLString(this._Estado, 0, ' ', false) + ")";
			}
			else
			{
				text = string.Concat(new string[]
				{
					" Update ",
					DB.SQLDatabase("COMUNES", this._cTablaCab),
					" Set FECHA = ",
					DB.SQLString(this._Fecha, 0, ' ', false),
					",  REFERENCIA = ",
					DB.SQLString(this._Referencia, 0, ' ', false),
					",  ALMAINI = ",
					DB.SQLString(this._AlmaIni, 0, ' ', false),
					",  ALMADEST = ",
					DB.SQLString(this._AlmaDest, 0, ' ', false),
					",  DELEGERP = ",
					DB.SQLString(this._Delegacion, 0, ' ', false),
					",  OBSERVA = ",
					DB.SQLString(this._Observaciones, 0, ' ', false),
					",  TRASERP = ",
					this._TraspasarCentral ? DB.SQLTrue() : DB.SQLFalse(),
					",  ESTADO = ",
					DB.SQLString(this._Estado, 0, ' ', false),
					"  Where EMPRESA = ",
					DB.SQLString(this._Empresa, 0, ' ', false),
					" And NUMERO = ",
					DB.SQLString(this._Numero, 0, ' ', false),
					" "
				});
			}
			return DB.SQLExec(text);
		}

		/// <summary>
		/// The key joins year, company and the number padded to 10, the same key
		/// _Bloquear_Documento locks, so the key copy belongs to that lock.
		/// </summary>
		protected void _Comprovar_KeyCopy(string tcNumero)
		{
			string clave = this._lcAny.Trim() + this._Empresa + this._Numero.Trim().PadLeft(10);
			this._loEnUso._Clave = clave;
			this._loEnUso._Tipo = ewbase.Clases.EnUso.TiposEnUso.PEDINT.ToString();
			this._cKeyCopy = this._loEnUso._GetKeyCopy();
		}

		/// <summary>
		/// Does nothing until company and number are both set. Locking passes the session's
		/// wc_keycopy value; unlocking passes an empty string.
		/// </summary>
		public void _Bloquear_Documento(bool tlBloqueo)
		{
			if (!string.IsNullOrEmpty(this._Empresa) && !string.IsNullOrEmpty(this._Numero))
			{
				string clave = this._lcAny.Trim() + this._Empresa + this._Numero.Trim().PadLeft(10);
				this._loEnUso._Clave = clave;
				this._loEnUso._Tipo = ewbase.Clases.EnUso.TiposEnUso.PEDINT.ToString();
				this._loEnUso._CambiarBloqueo(tlBloqueo, false, tlBloqueo ? this._lcKeyCopy : string.Empty);
			}
		}

		/// <summary>
		/// Builds the same lock key as _Bloquear_Documento and _Comprovar_KeyCopy.
		/// </summary>
		private string getClaveParaEnUso()
		{
			return this._lcAny.Trim() + this._Empresa + this._Numero.Trim().PadLeft(10);
		}

		/// <summary>
		/// Runs before the navigator moves: with no number nothing is checked; a valid document is
		/// saved and the move allowed, an invalid one cancels the move. The save result does not
		/// affect the move.
		/// </summary>
		protected void _Navegacion__ValorActual_Change_Before(ref bool tlOk)
		{
			if (string.IsNullOrWhiteSpace(this._Numero))
			{
				return;
			}
			if (this._Es_Valido(false))
			{
				this._Save();
				return;
			}
			tlOk = false;
		}

		/// <summary>
		/// Runs after the navigator moves, reading the target number from its first key field. If
		/// the current document cannot be left, saving it without validation, the navigator is sent
		/// back to the current number; otherwise the target is loaded.
		/// </summary>
		protected void _Navegacion__ValorActual_Change_After(Dictionary<string, object> teClave)
		{
			string[] source = this._oNavegacion._Clave.Split(new char[]
			{
				','
			});
			string value = teClave[source.ToList<string>()[0]].ToString();
			if (!string.IsNullOrWhiteSpace(this._Numero) && !this._Abandonar_Documento(true, false))
			{
				Dictionary<string, object> dictionary = new Dictionary<string, object>();
				string[] source2 = this._oNavegacion._Clave.Split(new char[]
				{
					','
				});
				dictionary.Add(source2.ToList<string>()[0], this._Numero.PadLeft(10, ' '));
				this._oNavegacion._GoTo(dictionary, true, false);
				return;
			}
			this._Load(value);
		}

		/// <summary>
		/// Writes the backing fields directly, bypassing the setters. A null estado leaves the
		/// state reset by _DescargarDatos, which is 1.
		/// </summary>
		private void Load_Cabecera(DataRow tdrCab)
		{
			this._dFecha = Convert.ToDateTime(tdrCab["fecha"]);
			this._cReferencia = tdrCab["referencia"].ToString();
			this._cAlmaIni = tdrCab["almaini"].ToString();
			this._cAlmaDest = tdrCab["almadest"].ToString();
			this._cObservaciones = tdrCab["observa"].ToString();
			this._cDelegacion = tdrCab["delegerp"].ToString();
			if (!tdrCab["estadocab"].Equals(DBNull.Value))
			{
				this._nEstado = Convert.ToInt32(tdrCab["estadocab"]);
			}
			this._lTraspasar_Central = Convert.ToBoolean(tdrCab["traserp"]);
		}

		/// <summary>
		/// Returns true, so _lSagelicOk is set and read-only status depends on the lock and the
		/// add-ons.
		/// </summary>
		private bool _Validar()
		{
			return true;
		}

		private void Inicializar_Constructor_DocPedInt()
		{
			this._lSagelicOk = this._Validar();
		}

		protected DateTime _dFecha;

		protected bool _lSolo_Lectura;

		protected bool _lEnUso;

		protected BindingList<DocPedIntLinea> _lisDocPedIntLineas;

		protected string _cNumero = string.Empty;

		protected string _cReferencia = string.Empty;

		protected string _cAlmaIni = string.Empty;

		protected string _cAlmaDest = string.Empty;

		protected string _cObservaciones = string.Empty;

		/// <summary>
		/// 1 means pending; see _Estado_Definicion for the other values.
		/// </summary>
		protected int _nEstado = 1;

		protected string _cKeyCopy = string.Empty;

		protected string _lMensaje_Error = string.Empty;

		/// <summary>
		/// New documents default to being sent to the central.
		/// </summary>
		protected bool _lTraspasar_Central = true;

		protected ewBonotera _oNavegacion;

		/// <summary>
		/// Header and line table names in the COMUNES database, read by every header and line query
		/// of this class.
		/// </summary>
		protected internal string _cTablaCab = "PEDINT_C";

		protected internal string _cTablaDatos = "PEDINT_D";

		/// <summary>
		/// Highest line number issued so far: set from the stored lines on load, reset to 0 on
		/// unload and raised by _AddLinea.
		/// </summary>
		protected internal int _nLinMax;

		private frmDocPedInt _frmDocPedInt = new frmDocPedInt();

		protected string _cDelegacion = string.Empty;

		/// <summary>
		/// Global settings are read once when the instance is created, so a later change to them
		/// does not reach an existing document.
		/// </summary>
		private bool _lTorbetro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));

		private bool _lSeries = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_series"));

		private bool _lLotes = ((LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig"))._ModuloLotes;

		private bool _lColor = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color"));

		protected internal string _lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

		protected internal string _lcAny = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));

		protected internal string _lcKeyCopy = Convert.ToString(EW_GLOBAL._GetVariable("wc_keycopy"));

		/// <summary>
		/// The user name carries a _NET suffix.
		/// </summary>
		protected internal string _lcUsuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario")) + "_NET";

		protected internal string _lcTerminal = Convert.ToString(EW_GLOBAL._GetVariable("wc_terminal"));

		protected internal string _lcAlmacen = Convert.ToString(EW_GLOBAL._GetVariable("wc_almacen"));

		/// <summary>
		/// Shared lock object behind the in-use checks, the lock key and the key copy.
		/// </summary>
		protected internal ewbase.Clases.EnUso _loEnUso = new ewbase.Clases.EnUso();

		private bool _lSagelicOk;

		/// <summary>
		/// Handler type for _Evento_LineaTyC_Insertada; the argument passed when raised is the new
		/// line.
		/// </summary>
		public delegate void _LineaTyC_Insertada_Handler(object sender);
	}
}
