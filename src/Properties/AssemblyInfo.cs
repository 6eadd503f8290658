using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[assembly: AssemblyTitle("NEO 2G Programmer")]
[assembly: AssemblyDescription("Reads, edits and writes the configuration of a NEO 2G unit")]
[assembly: AssemblyCompany("JALRALIA NOVO")]
[assembly: AssemblyProduct("NEO 2G Programmer")]
[assembly: AssemblyCopyright("Copyright © JALRALIA NOVO 2026")]
[assembly: ComVisible(false)]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
[assembly: InternalsVisibleTo("NEO2G_programmer.Tests")]
