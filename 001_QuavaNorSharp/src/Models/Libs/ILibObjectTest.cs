/*
 * Callers check CanTestDefinition before running TestDefinition on a library definition, which
 * also takes an owner window handle.
 */
using System;

namespace QuavaNorSharp.Models.Libs {

    public interface ILibObjectTest {

        bool CanTestDefinition(Library source, LibObjectDefinition definition);

        void TestDefinition(Library source, LibObjectDefinition definition, IntPtr ownerWindow);
    }
}
