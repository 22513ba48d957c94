using System.Runtime.CompilerServices;

// Written from its caller: the installer 021 (ActualizarPrivolia) builds its wizards and pages on this
// wizard base and reaches its internal members (its overrides are declared protected internal, it reads
// MultiPagesWizard._Index).
[assembly: InternalsVisibleTo("ActualizarPrivolia")]
