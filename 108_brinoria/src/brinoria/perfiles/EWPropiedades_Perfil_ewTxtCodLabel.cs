/*
 * Holds the editable profile settings of a code/label text control, shown in a property grid
 * through category, name and description attributes. The visual type drives the other settings.
 * Choosing it resets columns, row height, height and image-and-text to suit either a grid or a
 * single-line layout. While it does so, it raises the inherited _Cargando flag so those setters
 * skip their checks. Outside loading, each dependent setter passes the type held in
 * _Tipo_Visual_Comprobar to _Perfiles._Estilo_Cuadricula and shows a warning box when a value
 * needs the grid type.
 */
using static brinoria.objetos.ewgrid;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.perfiles
{
	public class EWPropiedades_Perfil_ewTxtCodLabel : EWPropiedades_Perfil_Fuente
	{
		private _Tipos_Visuales _cTipo_Visual;
		private int _nMinimo_Columnas;
		private int _nMaximo_Columnas;
		private int _nAlto;
		/// <summary>
		/// Copy of the visual type that the dependent setters test; it is written at the end of
		/// every _Tipo_Visual set, after those setters have already run.
		/// </summary>
		public dynamic _Tipo_Visual_Comprobar;
		private int _nGrid_Columnas = 2;
		private int _nAlto_Filas = 80;
		private _Tipos_Si_No _lImagen_y_Texto = _Tipos_Si_No.No;
		private string _cTitulo = string.Empty;
		private ewGridScrollBars _cscrollbarstxtcodlabel = ewGridScrollBars.Normal;

		[Category("Etiqueta")]
		[DisplayName("Título")]
		[Description("Título de la etiqueta.")]
		[Browsable(true)]
		public virtual string _Titulo
		{
			get
			{
				return _cTitulo;
			}
			set
			{
				_cTitulo = value;
			}
		}

		/// <summary>
		/// RefreshProperties.All makes the property grid re-read every property after a change, so
		/// the dependent values reset below show up at once.
		/// </summary>
		[RefreshProperties(RefreshProperties.All)]
		[Category("Tipo")]
		[DisplayName("Tipo")]
		[Description("Tipo de aspecto del elemento.")]
		[Browsable(true)]
		public virtual _Tipos_Visuales _Tipo_Visual
		{
			get
			{
				return _cTipo_Visual;
			}
			set
			{
				// The field is written with _Cargando raised and the flag is then restored, so the
				// earlier loading state decides whether dependents are adjusted; during loading
				// only the field and _Tipo_Visual_Comprobar change.
				bool flag = _Cargando;
				_Cargando = true;
				_cTipo_Visual = value;
				_Cargando = flag;
				if (!_Cargando)
				{
					// _Cargando stays true while dependents are written, so their checks and
					// warnings are skipped; switching to a non-grid type stores 0 columns and
					// height 21 without any message.
					_Cargando = true;
					if (value.ToString() == "Cuadrícula")
					{
						if (_Grid_Columnas == 0)
						{
							_Grid_Columnas = 1;
						}
						_Alto_Filas = 80;
						// A grid needs room: a height of 50 becomes 240, while 120 is kept.
						if (_Alto < 80)
						{
							_Alto = 240;
						}
					}
					else
					{
						_lImagen_y_Texto = _Tipos_Si_No.No;
						_Grid_Columnas = 0;
						if (_Alto != 21)
						{
							_Alto = 21;
						}
					}
					_Cargando = flag;
				}
				_Tipo_Visual_Comprobar = _cTipo_Visual;
			}
		}

		[Category("Tamaño")]
		[DisplayName("Alto")]
		[Description("Alto del objeto expresado en píxeles.")]
		[Browsable(true)]
		public override int _Alto
		{
			get
			{
				return _nAlto;
			}
			set
			{
				if (!_Cargando)
				{
					int min = 1;
					// Outside the grid type only 21 is accepted; a value of 30 shows the warning
					// and 21 is stored instead.
					if (_Perfiles._Estilo_Cuadricula(_Tipo_Visual_Comprobar.ToString()) == false && value != 21)
					{
						functions.FUNCTIONS._MessageBox("Es necesario tener seleccionado el tipo visual 'Cuadrícula' para poder definir el alto del control.", "Gestión de perfiles", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, null);
						value = 21;
					}
					// Below 1 the change is dropped and the current height is written back.
					if (value < min)
					{
						functions.FUNCTIONS._MessageBox("El valor mínimo para el alto es " + min + ".", "Gestión de perfiles", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, null);
						value = _nAlto;
					}
				}
				_nAlto = value;
			}
		}

		[Browsable(false)]
		public int _Minimo_Columnas
		{
			get
			{
				return _nMinimo_Columnas;
			}
			set
			{
				_nMinimo_Columnas = value;
			}
		}

		[Browsable(false)]
		public int _Maximo_Columnas
		{
			get
			{
				return _nMaximo_Columnas;
			}
			set
			{
				_nMaximo_Columnas = value;
			}
		}

		[Category("Tipo")]
		[DisplayName("Columnas")]
		[Description("Número de columnas de la cuadrícula.")]
		[Browsable(true)]
		public int _Grid_Columnas
		{
			get
			{
				return _nGrid_Columnas;
			}
			set
			{
				// Outside grid types a non-zero count is rejected with a warning, and the field
				// keeps its previous value.
				if (!_Cargando && _Perfiles._Estilo_Cuadricula(_Tipo_Visual_Comprobar.ToString()) == false && value != 0)
				{
					functions.FUNCTIONS._MessageBox("Es necesario tener seleccionado el tipo visual 'Cuadrícula' para poder definir el número de columnas.", "Gestión de perfiles", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, null);
					value = 0;
					return;
				}
				if (!_Cargando && _Perfiles._Estilo_Cuadricula(_Tipo_Visual_Comprobar.ToString()))
				{
					if (value == 0)
					{
						// The wording depends on whether _Propiedad_Visible reports the
						// _Tipo_Visual property; either way the count becomes 1.
						if (_Propiedad_Visible("_Tipo_Visual"))
						{
							functions.FUNCTIONS._MessageBox("Si ha seleccionado el tipo visual 'Cuadrícula' es necesario que al menos tengamos una columna.", "Gestión de perfiles", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, null);
						}
						else
						{
							functions.FUNCTIONS._MessageBox("El objeto actual debe de tener al menos una columna.", "Gestión de perfiles", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, null);
						}
						value = 1;
					}
					// A positive _Maximo_Columnas caps the count, and zero means no cap. Going
					// over the cap resets the count to 1, not to the maximum: with a maximum of 4,
					// a value of 6 stores 1.
					if (_Maximo_Columnas > 0 && value > _Maximo_Columnas)
					{
						functions.FUNCTIONS._MessageBox("El número máximo de columnas del tipo visual 'Cuadrícula' es de " + Convert.ToString(_Maximo_Columnas) + " columnas.", "Gestión de perfiles", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, null);
						value = 1;
					}
				}
				_nGrid_Columnas = value;
			}
		}

		[Category("Tipo")]
		[DisplayName("Alto filas")]
		[Description("Alto de las filas de la cuadrícula.")]
		[Browsable(true)]
		public int _Alto_Filas
		{
			get
			{
				return _nAlto_Filas;
			}
			set
			{
				// Outside grid types only the default 80 is accepted; any other value is rejected
				// and the previous row height stays.
				if (!_Cargando && _Perfiles._Estilo_Cuadricula(_Tipo_Visual_Comprobar.ToString()) == false && value != 80)
				{
					functions.FUNCTIONS._MessageBox("Es necesario tener seleccionado el tipo visual 'Cuadrícula' para poder definir el alto de las filas.", "Gestión de perfiles", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, null);
					value = 80;
					return;
				}
				_nAlto_Filas = value;
			}
		}

		[Category("Tipo")]
		[DisplayName("Imagen y texto")]
		[Description("Presentar imagen y texto.")]
		[Browsable(true)]
		public virtual _Tipos_Si_No _Imagen_y_Texto
		{
			get
			{
				return _lImagen_y_Texto;
			}
			set
			{
				// Outside grid types any change, even to No, is rejected with a warning and the
				// field is left as it was.
				if (!_Cargando && _Perfiles._Estilo_Cuadricula(_Tipo_Visual_Comprobar.ToString()) == false)
				{
					functions.FUNCTIONS._MessageBox("Es necesario tener seleccionado el tipo visual 'Cuadrícula' para poder definir si presentamos la imagen y el texto.", "Gestión de perfiles", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, null);
					value = _Tipos_Si_No.No;
					return;
				}
				_lImagen_y_Texto = value;
			}
		}

		[Category("Tipo")]
		[DisplayName("Barra de desplazamiento")]
		[Description("Tipo de barras de desplazamiento.")]
		public ewGridScrollBars _TipoScrollBars
		{
			get
			{
				return _cscrollbarstxtcodlabel;
			}
			set
			{
				_cscrollbarstxtcodlabel = value;
			}
		}

		public EWPropiedades_Perfil_ewTxtCodLabel()
		{
		}
	}
}
