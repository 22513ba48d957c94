using System.Drawing;
using System.Reflection;
using System.Resources;

namespace gardenix.gestdoc.Properties
{
	/// DOC: Clase para consultar los recursos.
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute(
		"System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
	internal class Resources
	{
		private static global::System.Resources.ResourceManager resourceMan;
		private static global::System.Globalization.CultureInfo resourceCulture;

		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute(
			"Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		internal Resources() { }

		/// R: Retorna la instancia de ResourceManager.
		[global::System.ComponentModel.EditorBrowsableAttribute(
			global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (object.ReferenceEquals(resourceMan, null))
				{
					ResourceManager temp = new ResourceManager(
						"gardenix.gestdoc.Properties.Resources", typeof(Resources).Assembly);
					resourceMan = temp;
				}
				return resourceMan;
			}
		}

		/// R: Obtiene o establece la cultura en tiempo de ejecución.
		[global::System.ComponentModel.EditorBrowsableAttribute(
			global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Globalization.CultureInfo Culture
		{
			get { return resourceCulture; }
			set { resourceCulture = value; }
		}

		/// R: Busca el recurso localizado de type System.Drawing.Icon similar a (Icono).
		internal static Icon icon_docx_16
		{
			get { return ((Icon) ResourceManager.GetObject("icon_docx_16", resourceCulture)); }
		}

		/// R: Busca el recurso localizado de type System.Drawing.Icon similar a (Icono).
		internal static Icon icon_docx_32
		{
			get { return ((Icon) ResourceManager.GetObject("icon_docx_32", resourceCulture)); }
		}

		/// R: Busca el recurso localizado de type System.Drawing.Icon similar a (Icono).
		internal static Icon icon_pdf_16
		{
			get { return ((Icon) ResourceManager.GetObject("icon_pdf_16", resourceCulture)); }
		}

		/// R: Busca el recurso localizado de type System.Drawing.Icon similar a (Icono).
		internal static Icon icon_pdf_32
		{
			get { return ((Icon) ResourceManager.GetObject("icon_pdf_32", resourceCulture)); }
		}

		/// R: Busca el recurso localizado de type System.Drawing.Icon similar a (Icono).
		internal static Icon icon_txt_16
		{
			get { return ((Icon) ResourceManager.GetObject("icon_txt_16", resourceCulture)); }
		}

		/// R: Busca el recurso localizado de type System.Drawing.Icon similar a (Icono).
		internal static Icon icon_txt_32
		{
			get { return ((Icon) ResourceManager.GetObject("icon_txt_32", resourceCulture)); }
		}

		/// R: Busca el recurso localizado de type System.Drawing.Icon similar a (Icono).
		internal static Icon icon_xls_16
		{
			get { return ((Icon) ResourceManager.GetObject("icon_xls_16", resourceCulture)); }
		}

		/// R: Busca el recurso localizado de type System.Drawing.Icon similar a (Icono).
		internal static Icon icon_xls_32
		{
			get { return ((Icon) ResourceManager.GetObject("icon_xls_32", resourceCulture)); }
		}
	}
}
