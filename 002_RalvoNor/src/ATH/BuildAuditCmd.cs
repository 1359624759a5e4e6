/*
 * Checks a project chosen by the user. BuildAuditReader reads its model and a modal audit view
 * shows the result. When that dialog returns 1, the order of each assigned item is written back
 * through Main.buildAuditOrderSet, and _Active is cleared on every return path.
 */
using System.Windows.Controls;
using QuavaNorSharp.CPL.VMs;
using QuavaNorSharp.Dialoge;
using QuavaNorSharp.Models.BuildAudit;
using QuavaNorSharp.Views.BuildAudit;
using RalvoNor;
using NetBase.VMs.General;
using NetCommands;
using System.Windows;
using Cpl_Net;
using QuavaNorSharp.Utility;

namespace ATH
{
    public class BuildAuditCmd : BRAVATEC.ICommand
    {
        private bool _Active;

        public bool Active()
        {
            return _Active;
        }

        public int Run(string helpTopic = null)
        {
            _Active = true;
            Cpl_Net.Ename ename = BuildSelectDlg.SelectProject(true);

            // With no project selected, the command ends with 0.
            if (Ename.isNullOrEmpty(ename))
            {
                _Active = false;
                return 0;
            }

            var baReader = BuildAuditReader.ReadModel(ename);
            // A null reader is treated as a project without findings: the message is shown and 0
            // is returned.
            if(baReader == null)
            {
                MessageBox.Show(new Cpl_Net.Message("ATH_BUILD_107", "Keine Maengel festgestell"));
                _Active = false;
                return 0;
            }

            if (baReader != null)
            {
                UserControl mainView = new QuavaNorSharp.Views.BuildAuditView();
                QuavaNorSharp.VMs.BuildAudit.BuildAuditMainVM mainVM = new QuavaNorSharp.VMs.BuildAudit.BuildAuditMainVM(baReader);
                mainVM.HelpTopic = helpTopic;
                mainVM.WindowTitle = new Cpl_Net.Message("ATH_BUILD_AUDIT_006", "Projekt prüfen");

                int ret = mainView.ShowModalWindow(mainVM);

                if (ret == 1)
                {
                    // Each assignment pairs an object, identified by its class and key, with the
                    // value stored as its order.
                    foreach (var i in mainVM.CurrentBuildAudit.AssignedItems)
                    {
                        Cpl_Net.Main.buildAuditOrderSet(i.Item1.ObjectClass, i.Item1.ObjKey, i.Item2.Value);
                    }
                }

                _Active = false;
                return ret;
            }

            _Active = false;
            return 0;
        }
    }
}
