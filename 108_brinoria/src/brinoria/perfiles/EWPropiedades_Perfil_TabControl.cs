/*
 * Exposes a tab control's properties in the profile editor. _Paginas holds the page count and only
 * accepts values from 0 to 10. Each read of _Titulos reconciles the shared table
 * PROFILES.dtTitulos with that count, adding or deleting rows. Pasar_Datos copies the titles or
 * ordering table into PROFILES before editing, and editorTitulos opens the title dialog over that
 * shared table.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.Data;
using System.Linq;
using brinoria.formul;
using brinoria.functions;
using brinoria.perfiles.Forms;

namespace brinoria.perfiles
{
	/// <summary>
	/// Summary description for EWPropiedades_Perfil_TabControl.
	/// </summary>
    public class EWPropiedades_Perfil_TabControl : EWPropiedades_Perfil_Ampliado
	{
		private string _cTitulos = string.Empty;
		private int _nPaginas = 0;
		private int lnPagina_Inicial;
		private DataTable _dtOpciones;
		private _Tipos_Estilos_Paginas _tipo_Estilo_Paginas;

		[Category("Estilos")]
		[DisplayName("Estilo páginas")]
		[Description("Permite seleccionar el estilo de las páginas.")]
        [Browsable(true)]
        public virtual _Tipos_Estilos_Paginas _Estilo_Paginas
		{
			get{ return _tipo_Estilo_Paginas; }
			set { _tipo_Estilo_Paginas = value; }
		}
		
		[Browsable(false)]
		public DataTable _Opciones
		{
			get{ return _dtOpciones; }
			set { _dtOpciones = value; }
		}

		[Category("Páginas")]
		[DisplayName("Nº Páginas")]
		[Description("Nº de Páginas.")]
        [Browsable(true)]
		public int _Paginas
		{
			get {return( _nPaginas );}
			set 
			{
                #region "- Comprobaciones Válidas -"
				// A value outside 0–10 shows a message and keeps the previous count. The first
				// check restores the old count, which then passes the second check.
				if (value < 0)
				{
					FUNCTIONS._MessageBox("El número de páginas no puede ser inferior a 0.", "Gestión de perfiles");
					value = _nPaginas;
				}
				
				// control de valor maximo de paginas
				if (value > 10)
				{
					FUNCTIONS._MessageBox("El número de páginas no puede ser superior a 10.", "Gestión de perfiles");
					value = _nPaginas;
				}
				#endregion

				_nPaginas = value;
			}
		}

		[Editor(typeof(editorTitulos), typeof(System.Drawing.Design.UITypeEditor))]
		[Category("Páginas")]
		[DisplayName("Títulos y orden")]
		[Description("Permite modificar el título y el orden de las páginas existentes.")]
        [Browsable(true)]
        public string _Titulos		
		{
			get 
			{
				// Appends rows until the table holds _Paginas rows. For example, with 1 row and
				// _Paginas = 3, rows with Pagina 1 and 2 are added, titled "Opciones 2" and
				// "Opciones 3".
				int lnReg = PROFILES.dtTitulos.Rows.Count;
				if (_Paginas > lnReg)
				{	//AGREGAR PAGINAS A LA TABLA
					lnPagina_Inicial = PROFILES.dtTitulos.Rows.Count;
					for (int i = lnPagina_Inicial; i < _Paginas; i++ )					{ 
						DataRow NewRow = PROFILES.dtTitulos.NewRow();
						NewRow["Pagina"] = i;
						NewRow["Titulo"] = "Opciones " + Convert.ToString(i + 1);
						NewRow["Borrar"] = false; 
						NewRow["PaginaIni"] = i;
						NewRow["Nombre_Objeto"] = ""; 
						PROFILES.dtTitulos.Rows.Add(NewRow);
					}
				}
				else
				{	//BORRAR PAGINAS DE LA TABLA
					// Deletes the rows above the page count. With 4 rows and _Paginas = 2, i runs
					// from 3 to 4 and deletes Pagina 2 and 3. With equal counts, i starts past
					// lnReg and nothing runs.
					lnPagina_Inicial = _Paginas + 1;
					for (int i = lnPagina_Inicial; i <= lnReg ; i++)
					{
						DataRow[] rows = PROFILES.dtTitulos.Select("Pagina = " + Convert.ToString(i-1) + " ");
						if( rows.Count() > 0)
						{
							rows[0].Delete(); 
							// AcceptChanges removes each deleted row at once, so the next Select
							// no longer sees it.
							PROFILES.dtTitulos.AcceptChanges();			
						};					
					}
				}
				return(_cTitulos);
			}
			set 
			{
                // Whatever value is assigned is replaced by the stored text, so editing the grid
                // never changes _cTitulos.
                value = _cTitulos;
				_cTitulos = value;
            }
		}
		#region "Métodos públicos"
		/// <summary>
		/// Copies the table into the slot named by tcTipo ("Titulos" or "Ordenacion"). Any other
		/// tcTipo leaves PROFILES untouched.
		/// </summary>
		public void Pasar_Datos(string tcTipo, DataTable tdtDatos)
		{
			if (tcTipo == "Titulos") 
			{
				PROFILES.dtTitulos = tdtDatos.Copy();
			}
			if (tcTipo == "Ordenacion") 
			{
				PROFILES.dtOrdenacion = tdtDatos.Copy();
			}
		}
        #endregion
	}

	public class editorTitulos : System.Drawing.Design.UITypeEditor
	{
		public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return System.Drawing.Design.UITypeEditorEditStyle.Modal;
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			IWindowsFormsEditorService edSvc = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
			if (edSvc != null)
			{
				// An existing but empty titles table blocks the dialog. The message depends on
				// whether the "Pagina" column exists. A null table still opens the dialog.
				if (PROFILES.dtTitulos != null && PROFILES.dtTitulos.Rows.Count == 0)
				{
					if (PROFILES.dtTitulos.Columns.Contains("Pagina") == true)
					{
						FUNCTIONS._MessageBox("Es necesario incluir alguna opción para poder cambiar los títulos.", "Gestión de perfiles");
					}
					else
					{
						FUNCTIONS._MessageBox("Es necesario indicar el número de páginas para poder cambiar los títulos.", "Gestión de perfiles");
					}
				}
				else 
				{
					frmPerfilTitulos frm = new frmPerfilTitulos();
					frm._ShowDialog();
				}
			};
			return value;
		}
	}
}
