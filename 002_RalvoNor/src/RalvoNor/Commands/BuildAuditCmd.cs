/*
 * Checks a selected project and lets the user assign order values to its items in a modal dialog.
 * A project is picked, its audit model is read, and only an ItemNumberDBChecker model opens the
 * view. A confirmed dialog writes each assigned value back through Main.buildAuditOrderSet.
 */
using System.Windows;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Cpl_Net;
using BRAVATEC;
using QuavaNorSharp.Models.BuildAudit;
using QuavaNorSharp.VMs.BuildAudit;
using QuavaNorSharp.Views;
using NetBase.VMs;
using QuavaNorSharp.Dialoge;

namespace RalvoNor.Commands
{
    public class BuildAuditCmd : ICommand
    {
        /// <summary>
        /// True only while Run executes; it is reset on every return path.
        /// </summary>
        private bool _Active = false;

        public bool Active()
        {
            return _Active;
        }

        public int Run(string helpTopic = null)
        {
            _Active = true;

            Ename build = BuildSelectDlg.SelectProject(true);
            // An empty selection ends with NoResult.
            if (Ename.isNullOrEmpty(build))
            {
                _Active = false;
                return (int)BuildAuditVM.ReturnCode.NoResult;
            }

            var currentBuildAudit = BuildAuditReader.ReadModel(build);
            // A null model means nothing was found, so a message is shown and NoResult is
            // returned.
            if (currentBuildAudit is null)
            {
                var message = new Cpl_Net.Message("ATH_BUILD_107", "Keine Maengel festgestell");
                MessageBox.Show((string)message);
                _Active = false;
                return (int)BuildAuditVM.ReturnCode.NoResult;
            }
            else if (currentBuildAudit is ItemNumberDBChecker itemNumberDBChecker)
            {
                var vm = new BuildAuditMainVM(itemNumberDBChecker);

                vm.HelpTopic = helpTopic;
                vm.WindowTitle = (string)new Message("ATH_BUILD_AUDIT_006", "Projekt prüfen");
                var view = new BuildAuditView();

                var result = view.ShowModalWindow(vm, true, true);
                // Values are written only on Confirm; each pair holds the item, identified by its
                // class and key, and the value to store.
                if (result == (int)BuildAuditVM.ReturnCode.Confirm)
                {
                    foreach (var assignedItem in vm.CurrentBuildAudit.AssignedItems)
                    {
                        Main.buildAuditOrderSet(assignedItem.Item1.ObjectClass, assignedItem.Item1.ObjKey, assignedItem.Item2.Value);
                    }
                }

                _Active = false;
                // The window result is returned as it is, while a model of any other type falls
                // through to NoResult.
                return result;
            }
            _Active = false;
            return (int)BuildAuditVM.ReturnCode.NoResult;
        }
    }
}
