// Stand-in for the Rhino program: loads the plug-in's commands, then runs each command name read
// from standard input.
using System;
using System.Reflection;
using Rhino;
using Rhino.Commands;
foreach (Type type in Assembly.Load("TNA").GetTypes())
    if (type.IsSubclassOf(typeof(Command)))
        Activator.CreateInstance(type);
for (string name; (name = Console.ReadLine()) != null;)
    RhinoApp.RunScript(name, true);
