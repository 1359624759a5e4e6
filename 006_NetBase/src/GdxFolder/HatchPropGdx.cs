/*
 * Mutable hatch settings (pattern, angle, scale, cross flag) that convert to and from the
 * library's HatchProp. The default constructor and reset give an empty pattern, scale 1, angle 0
 * and no cross.
 */
using Cpl_Net;

namespace NetBase.GdxFolder
{
    public class HatchPropGdx
    {
        public string pattern;
        public double angle;
        public double scale;
        public bool cross;

        public HatchPropGdx()
        {
            reset();
        }

        public HatchPropGdx(string _pattern, double _angle, double _scale, bool _cross)
        {
            pattern = _pattern;
            // A scale of zero or below becomes 1, so -2 gives 1; the copy constructor and
            // FromInterface take scale unchanged.
            scale = (_scale > 0) ? _scale : 1d;
            angle = _angle;
            cross = _cross;
        }

        public HatchPropGdx(HatchPropGdx hatch)
        {
            pattern = hatch.pattern;
            scale = hatch.scale;
            angle = hatch.angle;
            cross = hatch.cross;
        }
       
        public void reset()
        {
            pattern = "";
            scale = 1d;
            angle = 0d;
            cross = false;
        }

        public HatchProp ToInterface()
        {
            return new HatchProp(this.pattern, this.angle, this.scale, this.cross);
        }

        public void FromInterface(HatchProp hp)
        {
            hp.get(out this.pattern, out this.angle, out this.scale, out this.cross);
        }
    }
}
