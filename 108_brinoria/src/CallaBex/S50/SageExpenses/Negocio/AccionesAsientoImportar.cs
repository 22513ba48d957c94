// Written from its callers: frmOpcionesAsientoGastoImportado sets it from the button the user
// presses when expenses already imported come again, and SageExpensesImportacionGastos keeps its
// name (NoRecords until the form answers) to decide what to do with those entries.
namespace CallaBex.S50.SageExpenses.Negocio
{
    /// <summary>
    /// Acción sobre los asientos de gastos que ya se habían importado.
    /// </summary>
    public enum AccionesAsientoImportar
    {
        /// <summary>No había asientos importados con los mismos informes.</summary>
        NoRecords,
        /// <summary>Borrar los asientos importados y crearlos de nuevo.</summary>
        DeleteAndNew,
        /// <summary>Crear asientos nuevos, conservando los importados.</summary>
        CreatedNew,
        /// <summary>No importar.</summary>
        Cancel
    }
}
