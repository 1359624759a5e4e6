using Autodesk.AutoCAD.DatabaseServices;
using Microsoft.Win32;
using System.Collections.Generic;
using System.Reflection;

namespace Teltedex.ToolMain
{
    /// <summary>
    /// Demand-loading entries of the add-in under the host's registry key
    /// (…\Applications\&lt;name&gt; with its loader, load controls, commands and groups).
    /// </summary>
    internal static class RegistryUpdate
    {
        /// <summary>
        /// Writes the entries for the application: DESCRIPTION, LOADER (the assembly), LOADCTRLS,
        /// MANAGED, and the subkeys Commands (global name = local name) and Groups. _CurrentUser
        /// chooses the user's hive instead of the machine's.
        /// </summary>
        internal static bool CreateDemandLoadingEntries(string _Name, string _Path, List<string> _GlobalCommands,
            List<string> _LocalCommands, List<string> _Groups, int _Flags, bool _CurrentUser)
        {
            RegistryKey _hive = _CurrentUser ? Registry.CurrentUser : Registry.LocalMachine;
            string _prodKey = _CurrentUser ? HostApplicationServices.Current.UserRegistryProductRootKey
                                           : HostApplicationServices.Current.MachineRegistryProductRootKey;

            using (RegistryKey _appsKey = _hive.CreateSubKey(_prodKey + "\\Applications"))
            {
                if (_appsKey == null) return false;

                using (RegistryKey _appKey = _appsKey.CreateSubKey(_Name))
                {
                    _appKey.SetValue("DESCRIPTION", _Name, RegistryValueKind.String);
                    _appKey.SetValue("LOADCTRLS", _Flags, RegistryValueKind.DWord);
                    _appKey.SetValue("LOADER", _Path, RegistryValueKind.String);
                    _appKey.SetValue("MANAGED", 1, RegistryValueKind.DWord);

                    using (RegistryKey _cmdKey = _appKey.CreateSubKey("Commands"))
                    {
                        int _n = System.Math.Min(_GlobalCommands.Count, _LocalCommands.Count);
                        for (int i = 0; i < _n; i++)
                            _cmdKey.SetValue(_GlobalCommands[i], _LocalCommands[i], RegistryValueKind.String);
                    }

                    using (RegistryKey _grpKey = _appKey.CreateSubKey("Groups"))
                    {
                        foreach (string _g in _Groups)
                            _grpKey.SetValue(_g, _g, RegistryValueKind.String);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Removes the entries of this assembly from the user's and (where allowed) the machine's hive.
        /// </summary>
        internal static bool UnregisterForDemandLoading()
        {
            string _name = Assembly.GetExecutingAssembly().GetName().Name;
            bool _removed = false;
            foreach (var _pair in new[] {
                new KeyValuePair<RegistryKey, string>(Registry.CurrentUser, HostApplicationServices.Current.UserRegistryProductRootKey),
                new KeyValuePair<RegistryKey, string>(Registry.LocalMachine, HostApplicationServices.Current.MachineRegistryProductRootKey) })
            {
                try
                {
                    using (RegistryKey _appsKey = _pair.Key.OpenSubKey(_pair.Value + "\\Applications", true))
                    {
                        if (_appsKey == null) continue;
                        using (RegistryKey _appKey = _appsKey.OpenSubKey(_name))
                        {
                            if (_appKey == null) continue;
                        }
                        _appsKey.DeleteSubKeyTree(_name);
                        _removed = true;
                    }
                }
                catch (System.UnauthorizedAccessException) { }
                catch (System.Security.SecurityException) { }
            }
            return _removed;
        }
    }
}
