using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[assembly: AssemblyTitle("ActualizarPrivolia")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("Ejemplo Software S.L.")]
[assembly: AssemblyProduct("GestorFicheros")]
[assembly: AssemblyCopyright("Ejemplo Software S.L. 2024")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]

// Si establece ComVisible en false, los tipos de este ensamblado no están visibles
// para los componentes COM. Si necesita obtener acceso a un tipo en este ensamblado desde
// COM, establezca el atributo ComVisible en true para este tipo.
[assembly: ComVisible(false)]

[assembly: Guid("aefef21f-4717-41e5-a318-777cd63ba877")]

// La información de versión de un ensamblado consta de los cuatro valores siguientes:
//
//      Versión principal
//      Versión secundaria 
//      Número de compilación
//      Revisión
//
[assembly: AssemblyVersion("2026.3.0.0")]
[assembly: AssemblyFileVersion("2026.3.0.0")]
