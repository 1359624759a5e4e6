/*
 * Abstract view model whose three commands each forward to an abstract load or transformation
 * method that a subclass implements, while applying is always allowed and does nothing.
 */
using System.Windows.Input;

namespace NetBase.VMs.BarBgr
{
        public abstract class BarBgrVM : CommandVM
        {
                public BarBgrVM() : base(null)
                {
                }

                /// <summary>
                /// Each read of a command property builds a new RelayCommand.
                /// </summary>
                public ICommand CmdLoadBarDefinition { get { return new RelayCommand(o => LoadBarDefinition()); } }
                protected abstract void LoadBarDefinition();

                public ICommand CmdLoadBgrDefinition { get { return new RelayCommand(o => LoadBgrDefinition()); } }
                protected abstract void LoadBgrDefinition();

                public ICommand CmdGetTransformation { get { return new RelayCommand(o => GetTransformation()); } }
                protected abstract void GetTransformation();

                protected override bool CanApply()
                {
                        return true;
                }

                protected override void OnApply()
                {
                }
        }
}
