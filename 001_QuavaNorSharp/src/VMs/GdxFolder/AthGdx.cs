/*
 * Draws a small diagram of the panel orientation configured under *PANEL_EDIT* into a display list
 * and returns an angle derived from it. The first method reads the direction vector HVC and flips
 * it when REVERT is present. It then draws two fixed outlines plus marker lines for the horizontal
 * direction and the elevation, and returns the perpendicular of the folded elevation angle through
 * Main.gDeg. The second method runs the first on a new Gdx and wraps the result in a GdxInterface
 * only if something was drawn.
 */
using Cpl_Net;
using NetBase.GdxFolder;
using System;
using static Cpl_Net.Gdx;

namespace QuavaNorSharp.VMs.GdxFolder
{
    public class AthGdx : Cpl_Net.Gdx
    {
        /// <summary>
        /// Returns panel orientation.
        /// </summary>
        /// <param name="pGdx">Pointer to a generative graphic display list.</param>
        /// <returns>Returns panel orientation.</returns>
        public static double ath_st3d_panel_orient(Gdx pGdx)
        {
            // This starting value, which points straight down with no horizontal part, is kept
            // unless the configuration read overwrites it.
            Vector3d hvc = new Vector3d(0.0, 0.0, -1.0);
            Main.cfgGet(new string[2] { "*PANEL_EDIT*", "HVC" }, ref hvc);
            if (Main.cfgGet(new string[2] { "*PANEL_EDIT*", "REVERT" }) != null)
            {
                hvc.scale(-1);
            }
            VertexArray vl = Main.gOutline(22, -1.0);

            VertexArray vo = Main.gOutline(19, 2.0, 1.0);
            vo.rotate(Math.PI * 1.5);
            vo.move(new Vector3d(1.2, 1.0));
            double Hoehe = 12.0;

            Vertex h = null, o = null;
            // The horizontal markers are drawn only when the direction has a horizontal component;
            // otherwise h and o stay null and are skipped below.
            if ((hvc.x != 0.0) || (hvc.y != 0.0))
            {
                double hoehungswinkel = Main.angle(Point3d.kOrigin, new Point3d(hvc.x, hvc.y));
                o = new Vertex(Point3d.kOrigin, Main.polar(hoehungswinkel, Hoehe / 24.0).asPoint());
                h = new Vertex(Main.polar(hoehungswinkel + Math.PI / 2, 1.0).asPoint(), Main.polar(hoehungswinkel - Math.PI / 2, 1.0).asPoint());
            }
            // The elevation angle uses only the horizontal length and z, so directions (3,4,0) and
            // (0,5,0) give the same w.
            double w = Main.angle(Point3d.kOrigin, new Point3d(Point3d.kOrigin.distanceTo(new Point3d(hvc.x, hvc.y)), hvc.z));
            Vertex vorient = new Vertex(Point3d.kOrigin, Main.polar(w, Hoehe / 24.0).asPoint());
            // Angles above pi are folded back by pi. For example, w = 3pi/2 becomes pi/2, and
            // worient then becomes pi/2 - pi/2 = 0.
            if (w > Math.PI)
            {
                w -= Math.PI;
            }
            double worient = w + ((w >= 0.0) ? -Math.PI / 2 : Math.PI / 2);
            Vertex zw = new Vertex(Point3d.kOrigin, Main.polar(worient, 1.0).asPoint());
            zw.move(new Vector3d(1.2, 0.0));
            vorient.move(zw.mid().asVector());
            Color color = new Color();
            color.setOleColor(255);


            // Darstellung
            pGdx.imageVl(null, 0, vl, color);
            pGdx.imageVl(null, 0, vo, color);
            if (h != null)
            {
                pGdx.imageVl(null, AthGdxBasics.flag_make(0, Gdx.color.eBLUE), new VertexArray(h));
            }
            if (o != null)
            {
                pGdx.imageVl(null, AthGdxBasics.flag_make(0, Gdx.color.eCYAN), new VertexArray(o));
            }
            pGdx.imageVl(null, AthGdxBasics.flag_make(0, Gdx.color.eBLUE), new VertexArray(zw));
            pGdx.imageVl(null, AthGdxBasics.flag_make(0, Gdx.color.eCYAN), new VertexArray(vorient));

            return Main.gDeg(Math.Abs(worient));
        }

        /// <summary>
        /// Returns panel orientation.
        /// </summary>
        /// <param name="w">Receives the panel orientation.</param>
        /// <returns>Returns the display list, or null if nothing was drawn.</returns>
        public static GdxInterface ath_st3d_panel_orient(ref double w)
        {
            GdxInterface retval = null; ;
            Gdx pGdx = new Gdx();
            w = ath_st3d_panel_orient(pGdx);
            // An empty display list yields null rather than an empty wrapper.
            if(pGdx.lenGet() > 0)
            {
                retval = new GdxInterface();
                retval.setDisplayList(pGdx.getDisplayList());
            }
            return retval;
        }
    }
}
