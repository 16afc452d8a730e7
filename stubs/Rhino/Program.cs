// Stand-in for the Rhino program, which can't run here: it loads the plug-in's commands as Rhino
// does, then runs each command name read from standard input until the input ends.
using System;
using System.Reflection;
using Rhino;
using Rhino.Commands;
foreach (Type type in Assembly.Load("TNA").GetTypes())
    if (type.IsSubclassOf(typeof(Command)))
        Activator.CreateInstance(type);
for (string name; (name = Console.ReadLine()) != null;)
    RhinoApp.RunScript(name, true);
