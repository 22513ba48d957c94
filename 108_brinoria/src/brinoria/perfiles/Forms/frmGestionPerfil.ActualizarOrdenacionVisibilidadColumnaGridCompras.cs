/*
 * Shows or hides one column of a purchases document grid, reached through a dynamic object so
 * every member is bound at run time. Price, amount and the six discount columns are switched
 * through flags on that object; any other name is looked up in its grid's column collection.
 */
using brinoria.formul;

namespace brinoria.perfiles.Forms
{
	public partial class frmGestionPerfil : FormBase
	{
            //Actualizar Ordenacion y Visibilidad de la columna en el Grid de Compras
        private void Actualizar_Ordenacion_Visibilidad_Columna_Grid_Compras(string tcNombre_Columna,
            bool tlVisible, dynamic toGridArtDoc)
        {
            // The name match is exact and case-sensitive, so "dto1" falls to the default branch.
            switch (tcNombre_Columna)
            {
                case "Precio":
                    toGridArtDoc._Mostrar_Precios = tlVisible;
                    break;
                case "Importe":
                    toGridArtDoc._Mostrar_Importes = tlVisible;
                    break;
                case "Dto1":
                    toGridArtDoc._Mostrar_Dto1 = tlVisible;
                    break;
                case "Dto2":
                    toGridArtDoc._Mostrar_Dto2 = tlVisible;
                    break;
                case "Dto3":
                    toGridArtDoc._Mostrar_Dto3 = tlVisible;
                    break;
                case "Dto4":
                    toGridArtDoc._Mostrar_Dto4 = tlVisible;
                    break;
                case "Dto5":
                    toGridArtDoc._Mostrar_Dto5 = tlVisible;
                    break;
                case "Dto6":
                    toGridArtDoc._Mostrar_Dto6 = tlVisible;
                    break;
                default:
                    // Visible is written only when it differs; a visible column asked to stay
                    // visible is left untouched.
                    if (toGridArtDoc._Grid.Columns[tcNombre_Columna].Visible != tlVisible)
                    {
                        toGridArtDoc._Grid.Columns[tcNombre_Columna].Visible = tlVisible;
                    }

                    break;
            }
        }
	}
}
