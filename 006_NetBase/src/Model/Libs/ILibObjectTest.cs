/*
 * Contract that checks whether a definition can be tested and then tests it with an owner window
 * handle.
 */
using System;

namespace NetBase.Model.Libs
{
    public interface ILibObjectTest
    {
        bool CanTestDefinition(Library source, LibObjectDefinition definition);
        void TestDefinition(Library source, LibObjectDefinition definition, IntPtr ownerWindow);
    }
}
