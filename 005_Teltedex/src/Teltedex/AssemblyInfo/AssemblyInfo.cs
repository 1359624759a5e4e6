using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Resources;

namespace Teltedex.AssemblyInfo
{
  internal class AssemblyInfo : acMain.acMain
  {
    public AssemblyInfo()
    {
      Assembly currentAssembly = Assembly.GetExecutingAssembly();

      ToolMain.mInitialize.ApplicationName = currentAssembly.GetName().Name;

      FileInfo fileInfo = new FileInfo(currentAssembly.Location);
      ToolMain.mInitialize.ApplicationLocation = fileInfo.DirectoryName;

      if (!ToolMain.mInitialize.ApplicationLocation.EndsWith(@"\"))
        ToolMain.mInitialize.ApplicationLocation += @"\";

      ToolMain.mInitialize.ApplicationFilenBaseName =
        fileInfo.Name.Substring(0, fileInfo.Name.Length - fileInfo.Extension.Length);

      ToolMain.mInitialize.CommandsGlobal = new List<String>();
      ToolMain.mInitialize.CommandsLocal = new List<String>();
      ToolMain.mInitialize.CommandGroups = new List<String>();

      foreach (Module m in currentAssembly.GetModules(true))
        foreach (Type t in m.GetTypes())
        {
          ResourceManager rm = new ResourceManager(t.FullName, currentAssembly);
          rm.IgnoreCase = true;
          foreach (MethodInfo meth in t.GetMethods())
            foreach (object attr in meth.GetCustomAttributes(typeof(Autodesk.AutoCAD.Runtime.CommandMethodAttribute), true))
              if (attr is Autodesk.AutoCAD.Runtime.CommandMethodAttribute a)
              {
                String globalName = a.GlobalName;
                String localizedName = globalName;
                String cmdId = a.LocalizedNameId;

                if (cmdId != null)
                  try
                  {
                    localizedName = rm.GetString(cmdId);
                  }
                  catch { }

                if (!ToolMain.mInitialize.CommandsGlobal.Contains(globalName))
                  ToolMain.mInitialize.CommandsGlobal.Add(globalName);

                if (!ToolMain.mInitialize.CommandsLocal.Contains(localizedName))
                  ToolMain.mInitialize.CommandsLocal.Add(localizedName);

                if (a.GroupName != null)
                  if (!ToolMain.mInitialize.CommandGroups.Contains(a.GroupName))
                    ToolMain.mInitialize.CommandGroups.Add(a.GroupName);
              }
        }
    }
  }
}
