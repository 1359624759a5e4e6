// Stand-in for the kernel's TransformationRequest (native core behind Cpl_Net): an interactive
// transformation of what an input context holds (the blocks emplaced in it), asked step by step at
// the editor of the active document through the context; its result gives each kind of step as the
// value before and after it.
using System;

namespace Cpl_Net
{
    public sealed class TransformationRequest
    {
        private readonly Message _Title;
        private readonly IsolatedInputContext _Context;
        private TransformationResult _Result;

        private TransformationRequest(Message title, IsolatedInputContext context)
        {
            _Title = title;
            _Context = context;
        }

        public static TransformationRequest create(Message title, IsolatedInputContext context)
        {
            return new TransformationRequest(title, context);
        }

        /// <summary>One run of the request: the context's blocks are placed, then turned. Ok with a
        /// result, canceled when a step gets no answer.</summary>
        public TransformationStepResult Next()
        {
            var options = new TransformationOptions().Prompt(Category.Place, _Title);
            var r = _Context.RequestTransform((Ename[])null, new Point3d(), new Radians(0.0), new[] { TransformationType.Translate, TransformationType.Rotate }, options);
            if (r.Canceled)
                return TransformationStepResult.canceled;
            _Result = r;
            return TransformationStepResult.Ok;
        }

        public TransformationResults getResult()
        {
            return new TransformationResults(_Result);
        }
    }

    /// <summary>The values a finished request gives, by kind of step.</summary>
    public sealed class TransformationResults
    {
        private readonly TransformationResult _Result;

        internal TransformationResults(TransformationResult result)
        {
            _Result = result;
        }

        /// <summary>The value before (as given) and after the step of this kind: a move gives the
        /// point placed ("x,y,z"), a rotation the angle in degrees; null for a kind not asked or no result.</summary>
        public Tuple<T, T> find<T>(TransformationType type, T before)
        {
            if (_Result == null)
                return null;
            string after;
            var c = System.Globalization.CultureInfo.InvariantCulture;
            switch (type)
            {
                case TransformationType.Translate:
                    after = string.Format(c, "{0},{1},{2}", _Result.Position.x, _Result.Position.y, _Result.Position.z);
                    break;
                case TransformationType.Rotate:
                    after = _Result.Rotation.ToDegrees().Value.ToString(c);
                    break;
                default:
                    return null;
            }
            if (!(after is T value))
                return null;
            return Tuple.Create(before, value);
        }
    }
}
