/*
 * Defines a command view model whose apply step does nothing and which can always apply.
 */
using NetBase.VMs;

namespace QuavaNorSharp.VMs
{
    public class TestVM : CommandVM
    {
        public TestVM() : base() { }

        protected override void OnApply()
        {
        }

        protected override bool CanApply()
        {
            return true;
        }
    }
}
