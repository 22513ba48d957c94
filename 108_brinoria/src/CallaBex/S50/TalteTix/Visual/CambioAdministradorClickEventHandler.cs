/*
 * Delegate with the standard sender and EventArgs shape, for handling an administrator-change
 * click.
 */
using System;

namespace CallaBex.S50.TalteTix.Visual;

public delegate void CambioAdministradorClickEventHandler(object sender, EventArgs e);
