using System.Reflection;
using System.Runtime.InteropServices;

[assembly: AssemblyTitle("ElvoVo")]
[assembly: AssemblyProduct("ElvoVo")]
[assembly: ComVisible(false)]
[assembly: AssemblyVersion("3.0.0.0")]
[assembly: AssemblyFileVersion("3.0.0.0")]
