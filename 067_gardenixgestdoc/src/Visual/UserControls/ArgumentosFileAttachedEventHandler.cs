// Written from its caller (usercontrolGestDoc.Designer.cs, the event EventoFiltrarNumeroDocumento,
// which nothing raises or handles).
using System;

namespace gardenix.gestdoc.Visual.UserControls
{
    public delegate void ArgumentosFileAttachedEventHandler(object sender, EventArgs e);
}
