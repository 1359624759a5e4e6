/*
 * Manages the project browser palette and its item-properties palette, both bound to one view
 * model per drawing. getPBrowserVM caches that view model for the last document it was asked for.
 * A different document, including null, drops the cached model, and a new one is built from
 * freshly read projects on the next call with a non-null document. Palette visibility changes,
 * document updates, country code changes and command calls from the view model all go through this
 * cache, so both palettes share the same data.
 */
using QuavaNorSharp.Basics;
using QuavaNorSharp.Models.AthProject;
using QuavaNorSharp.VMs;
using Autodesk.AutoCAD.ApplicationServices.Core;
using NetCommands;
using System.Windows.Controls;

namespace ATH
{
    public class ProjectBrowserCmd : BRAVATEC.IPaletteCommand
    {
        private QuavaNorSharp.VMs.AthProjectBrowserVM getPBrowserVM(Autodesk.AutoCAD.ApplicationServices.Document activeDoc)
        {
            // Passing null also counts as a change, so a later call with a document rebuilds the
            // view model even when that document is the same as before. The event is detached from
            // the dropped model.
            if (_ProjectDoc != activeDoc)
            {
                _ProjectDoc = activeDoc;
                if (_CurrentVM != null)
                    _CurrentVM.OnCommandCalled -= ViewCommandCall;
                _CurrentVM = null;
            }

            if (_CurrentVM == null && _ProjectDoc != null)
            {
                ProjectObserver observer = new ProjectObserver(new ACADScene(_ProjectDoc));
                observer.ReadProjects();
                _CurrentVM = new AthProjectBrowserVM(observer);
                _CurrentVM.OnCommandCalled += ViewCommandCall;
            }

            return _CurrentVM;
        }

        public ProjectBrowserCmd(ATH.GUI.PaletteSet ps)
        {
            this._ps = ps;
            // Both handlers are removed again in the finalizer; the CountryCode handler is held
            // weakly by PropertyChangedEventManager.
            this._ps.OnStateChanged += PaletteSetStateChanged;
            System.ComponentModel.PropertyChangedEventManager.AddHandler(QuavaNorSharp.CPL.VMs.ApplicationSettingsVM.Instance, ApplicationSettings_CountryCodeChanged, "CountryCode");
        }

        ~ProjectBrowserCmd()
        {
            _ps.OnStateChanged -= PaletteSetStateChanged;
            System.ComponentModel.PropertyChangedEventManager.RemoveHandler(QuavaNorSharp.CPL.VMs.ApplicationSettingsVM.Instance, ApplicationSettings_CountryCodeChanged, "CountryCode");
        }
        public int Run(string helpTopic)
        {
            var type = GUI.PaletteSet.Type.PBROWSER;
            // The browser palette is created on first use and shown without focus; Run always
            // returns 0.
            if (!_ps.Has(type))
                _ps.CreatePalette(type);

            _ps.Show(type, false);
            
            return 0;
        }

        private void ViewCommandCall(object sender, int param)
        {
            // Raised by the view model; it ensures the item-properties palette exists and, if it
            // is hidden, shows and focuses it.
            var t = GUI.PaletteSet.Type.ITEMPROPS;

            if (!_ps.Has(t))
                _ps.CreatePalette(t);

            if (!_ps.IsVisible(t))
            {
                _ps.Show(t, true);
                _ps.Focus(t);
            }
        }

        private void ApplicationSettings_CountryCodeChanged(object sender, System.EventArgs e)
        {
            ResetView(GUI.PaletteSet.Type.PBROWSER);
            ResetView(GUI.PaletteSet.Type.ITEMPROPS);
        }

        private void ResetView(GUI.PaletteSet.Type type)
        {
            if (!_ps.Has(type))
                return;

            // The old control is detached from the view model before a new one is created and
            // bound to the view model of the active document.
            Control v = _ps.GetWpfControl(type);
            v.DataContext = null;

            v = _ps.CreateWpfControl(type);
            if (v != null)
            {
                v.DataContext = getPBrowserVM(Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument);
                _ps.UpdatePallete(type, null, v, GUI.PaletteSet.GetDisplayName(type));
            }
        }


        private GUI.PaletteSet _ps;

        private QuavaNorSharp.VMs.AthProjectBrowserVM _CurrentVM;
        private Autodesk.AutoCAD.ApplicationServices.Document _ProjectDoc;

        private void PaletteSetStateChanged(GUI.PaletteSet.Type t, bool NewVisibilityValue)
        {
            if (NewVisibilityValue)
            {
                Control u = GetView(t);

                if (u != null)
                {
                    _ps.UpdateDisplayName(t);
                    if (t == GUI.PaletteSet.Type.PBROWSER)
                    {
                        // If the browser is not yet visible, the cache is reset so that a fresh
                        // view model with newly read projects is built.
                        if(!_ps.IsVisible(t))
                             getPBrowserVM(null);

                        var doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
                        var vm = getPBrowserVM(doc); 
                        u.DataContext = vm;

                        // Update Current Item Properties
                        var propView = GetView(GUI.PaletteSet.Type.ITEMPROPS);

                        // The properties palette is bound to the same view model as the browser.
                        if (propView != null)
                            propView.DataContext = vm;
                    }
                    else if (t == GUI.PaletteSet.Type.ITEMPROPS)
                    {
                        // Without a visible browser, the properties palette is unbound and left
                        // empty.
                        if (!_ps.IsVisible(GUI.PaletteSet.Type.PBROWSER))
                        { 
                            u.DataContext = null;
                            return;
                        }
                        u.DataContext = getPBrowserVM(Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument);

                    }
                }
            }
            else
            {
                if (t == GUI.PaletteSet.Type.PBROWSER)
                {
                    // Hiding the browser also hides the properties palette.
                    _ps.Hide(GUI.PaletteSet.Type.ITEMPROPS);
                }
            }
        }

        private Control GetView(GUI.PaletteSet.Type t)
        {
            // Only the two palettes this command handles yield a control; every other type gives
            // null, which the callers skip.
            switch (t)
            {
                case GUI.PaletteSet.Type.ITEMPROPS:
                case GUI.PaletteSet.Type.PBROWSER:
                    return _ps.GetWpfControl(t);
                default:
                    break;
            }

            return null;
        }

        public void RefreshData(Autodesk.AutoCAD.ApplicationServices.Document activeDoc)
        {
            // A null model, which results when activeDoc is null, skips the synchronization.
            var model = getPBrowserVM(activeDoc);
            if(model != null)
                model.SynchronizeProjectData();
        }

        public void Update(Autodesk.AutoCAD.ApplicationServices.Document activeDoc)
        {
            // Synchronize Cached View Model to prevent lag by null reference
            var temp = getPBrowserVM(null);
            // The null call resets the cache, so every Update binds all active palettes to a view
            // model newly built for activeDoc.
            temp = getPBrowserVM(activeDoc);

            foreach (var key in _ps.GetActivePalletes())
            {
                var ctrl = GetView(key);

                if (ctrl != null)
                {
                    ctrl.DataContext = temp;
                }
            }
        }

        public bool Active()
        {
            // The command counts as active while either of its two palettes is among the active
            // ones.
            foreach (var key in _ps.GetActivePalletes())
            {
                switch(key)
                {
                    case GUI.PaletteSet.Type.PBROWSER:
                        return true;
                    case GUI.PaletteSet.Type.ITEMPROPS:
                        return true;
                }
            }

            return false;
        }
    }
}
