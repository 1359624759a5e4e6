/*
 * Runs the PBROWSER and ITEMPROPS palettes of a shared PaletteSet. Both palettes are bound to one
 * AthProjectBrowserVM, cached for one document at a time. getPBrowserVM rebuilds that view model
 * whenever it is asked for a different document. Passing null drops the cache, so the next call
 * with a real document rereads the projects. The constructor subscribes to palette visibility
 * changes and to the CountryCode setting, and the finalizer unsubscribes. Showing PBROWSER binds
 * both palettes, and hiding PBROWSER also hides ITEMPROPS.
 */
using ATH.GUI;
using QuavaNorSharp.VMs;
using Autodesk.AutoCAD.ApplicationServices;
using BRAVATEC;
using NetCommands;
using Cpl_Net;
using System.Windows.Controls;
using System.ComponentModel;
using NetBase.VMs;

namespace RalvoNor.Commands
{
    public class ProjectBrowserCmd : IPaletteCommand, ICommand
    {
        AthProjectBrowserVM _CurrentVM = null;
        Document _ProjectDoc = null;

        /// <summary>
        /// Example: with document A cached, a call with B unsubscribes the old view model and
        /// builds a new one for B. A call with null clears the cache and returns null.
        /// </summary>
        private AthProjectBrowserVM getPBrowserVM(Document activeDoc)
        {
            if (_ProjectDoc != activeDoc)
            {
                _ProjectDoc = activeDoc;
                if (_CurrentVM != null)
                    _CurrentVM.OnCommandCalled -= ViewCommandCall;
                _CurrentVM = null;
            }

            // The new view model's OnCommandCalled is routed to ViewCommandCall, which opens
            // ITEMPROPS.
            if (_CurrentVM == null && _ProjectDoc != null)
            {
                QuavaNorSharp.Models.AthProject.ProjectObserver projectObserver = new QuavaNorSharp.Models.AthProject.ProjectObserver(new ACADScene(_ProjectDoc));
                projectObserver.ReadProjects();

                _CurrentVM = new AthProjectBrowserVM(projectObserver);
                _CurrentVM.OnCommandCalled += ViewCommandCall;
            }
            return _CurrentVM;
        }

        PaletteSet _ps = null;

        public ProjectBrowserCmd (PaletteSet ps)
        {
            _ps = ps;
            _ps.OnStateChanged += PaletteSetStateChanged;
            // Registered through PropertyChangedEventManager for the "CountryCode" property only;
            // a change rebuilds both palette controls.
            System.ComponentModel.PropertyChangedEventManager.AddHandler(NetBase.VMs.ApplicationSettingsVM.Instance, ApplicationSettings_CountryCodeChanged, "CountryCode");
        }

        ~ProjectBrowserCmd()
        {
            _ps.OnStateChanged -= PaletteSetStateChanged;
            PropertyChangedEventManager.RemoveHandler(NetBase.VMs.ApplicationSettingsVM.Instance, ApplicationSettings_CountryCodeChanged, "CountryCode");
        }

        public int Run (string helpTopic)
        {
            var palType = PaletteSet.Type.PBROWSER;
            // The palette is created on first use and shown again on later runs.
            if (!_ps.Has(palType))
            {
                _ps.CreatePalette(palType);
            }

            _ps.Show (palType, false);
            return 0;
        }

        /// <summary>
        /// The param argument is not read. The palette is focused only when it was not already
        /// visible.
        /// </summary>
        void ViewCommandCall(object sender, int param)
        {
            var paletteType = PaletteSet.Type.ITEMPROPS;
            if (!_ps.Has(paletteType))
                _ps.CreatePalette(paletteType);

            if (!_ps.IsVisible(paletteType))
            {
                _ps.Show(paletteType, true);
                _ps.Focus(paletteType);
            }
        }

        void ApplicationSettings_CountryCodeChanged(object sender, System.EventArgs e)
        {
            ResetView(PaletteSet.Type.PBROWSER);
            ResetView(PaletteSet.Type.ITEMPROPS);
        }

        private void ResetView(PaletteSet.Type type)
        {
            if (!_ps.Has(type))
                return;

            // The old control's DataContext is cleared first, so it stops binding to the view
            // model before a new control replaces it.
            var oldCtrl = _ps.GetWpfControl(type);
            oldCtrl.DataContext = null;

            var ctrl = _ps.CreateWpfControl(type);

            if (ctrl != null)
            {
                ctrl.DataContext = getPBrowserVM(Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument);
                _ps.UpdatePallete(type, null, ctrl, PaletteSet.GetDisplayName(type));
            }
        }

        private void PaletteSetStateChanged(PaletteSet.Type t, bool NewVisibilityValue)
        {
            if (NewVisibilityValue)
            {
                Control ctrl = GetView(t);
                if (ctrl != null)
                {
                    _ps.UpdateDisplayName(t);
                    if (t == PaletteSet.Type.PBROWSER)
                    {
                        // When IsVisible reports false, the cached view model is dropped, so the
                        // next line builds a fresh one with a new project read.
                        if (!_ps.IsVisible(t))
                            getPBrowserVM(null);

                        var mydoc = Application.DocumentManager.MdiActiveDocument;
                        var pbVM = getPBrowserVM(mydoc);

                        ctrl.DataContext = pbVM;
                        var ipCtrl = GetView(PaletteSet.Type.ITEMPROPS);
                        if (ipCtrl != null)
                            ipCtrl.DataContext = pbVM;
                    }
                    else if (t == PaletteSet.Type.ITEMPROPS)
                    {
                        // ITEMPROPS shown without PBROWSER gets no data.
                        if (!_ps.IsVisible(PaletteSet.Type.PBROWSER))
                            ctrl.DataContext = null;
                        else
                            ctrl.DataContext = getPBrowserVM(Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument);
                    }
                }
            }
            else
            {
                if (t == PaletteSet.Type.PBROWSER)
                    _ps.Hide(PaletteSet.Type.ITEMPROPS);
            }
        }

        private Control GetView(PaletteSet.Type t)
        {
            switch (t)
            {
                case PaletteSet.Type.PBROWSER:
                case PaletteSet.Type.ITEMPROPS:
                    return _ps.GetWpfControl(t);
                default:
                    return null;
            }
        }

        public void RefreshData (Document activeDoc)
        {
            AthProjectBrowserVM pVM = getPBrowserVM(activeDoc);
            if (pVM != null)
            {
                pVM.SynchronizeProjectData();
            }
        }

        public void Update(Document activeDoc)
        {
            // The call with null forces a rebuild even for the same document, while RefreshData
            // keeps the cached view model and only synchronizes it.
            AthProjectBrowserVM pVM = getPBrowserVM(null);
            pVM = getPBrowserVM(activeDoc);

            foreach (PaletteSet.Type t in _ps.GetActivePalletes())
            {
                Control ctrl = GetView(t);
                if (ctrl != null) 
                    ctrl.DataContext = pVM;
            }
        }

        public bool Active()
        {
            // Returns true as soon as either palette is among the active ones.
            foreach (PaletteSet.Type t in _ps.GetActivePalletes())
            {
                switch (t)
                {
                    case PaletteSet.Type.PBROWSER:
                        return true;
                    case PaletteSet.Type.ITEMPROPS:
                        return true;
                }
            }
            return false;
        }
    }
}
