// Build tool (stand-in support, not part of the program): hides System.Data.OleDb in a reference copy.
using System.IO;
using Mono.Cecil;

var module = ModuleDefinition.ReadModule(args[0]);
foreach (var type in module.Types)
    if (type.Namespace == "System.Data.OleDb") type.IsPublic = false;
Directory.CreateDirectory(Path.GetDirectoryName(args[1]));
module.Write(args[1]);
