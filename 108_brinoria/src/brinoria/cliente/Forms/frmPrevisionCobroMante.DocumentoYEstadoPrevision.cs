/*
 * Declares two enums nested in the form, one with explicit values zero to three and one with
 * implicit values.
 */
namespace brinoria.cliente.Forms
{
	public partial class frmPrevisionCobroMante : brinoria.formul.Forms.FormMante
	{
		public enum eDocumentoPrevision
		{
			Ninguno = 0,
			EnPagare = 1,
			EnRemesa = 2,
			EnAgrupacion = 3
		}

		public enum eEstadoPrevision
		{
			/// <summary>
			/// Vacia is zero, so it is the default value of any eEstadoPrevision field.
			/// </summary>
			Vacia,
			Normal,
			Cobrada,
			Impagada,
			EnPagare,
			EnRemesa,
			EnAgrupacion,
			NoContabilizada,
			ContabilizadaSinEnlace
		}
	}
}
