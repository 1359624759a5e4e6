/*
 * Hands out sequential ids from 101 upward, shown as "#" plus the number; each pool counts on its
 * own, so separate pools repeat ids.
 */
namespace RalvoNor.CULI.Step
{
    using System;

    internal class StepIdPool
    {
        int _StartIndex = 101;
        internal StepId GetNext()
        {
            return new StepId(_StartIndex++);
        }
    }

    internal class StepId
    {
        private readonly int _Value;

        internal StepId(int index)
        {
            this._Value = index;
        }

        override public String ToString()
        {
            return "#" + this._Value;
        }
    }
}
