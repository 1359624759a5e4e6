/*
 * Decides for each mullion, transom, sill and head position whether its SSG flag is on, then
 * splits that member's line geometry into visible and hidden parts. Flags are read from obj
 * through lobjGet: an unsuccessful read or a nonzero value means on, and per-position DIFFER
 * entries can only turn a flag off. Panel outlines of neighbouring fields are read from erg into
 * two rolling buffers, neu for the current column or row and alt for the previous one. Each
 * flagged member's lines are boxed, widened into a surface, merged with those panels and passed to
 * Main.gVlHide, and the VIS and HID lists are written back into erg.
 */
using System;
using System.Collections;
using QuavaNorSharp.Basics;
using Cpl_Net;

namespace QuavaNorSharp.Dialoge {

  public partial class FrontDlg : CplForm, IDisposable {
    /// <summary>  Berechnung der Untersturzausrichtungen     </summary>
    public static void cpl_front_calc_ssg(DtaFilePointer obj, ref DataItem erg) {
      // Both arguments are required; with either one null nothing is read or written.
      if (obj == null || erg == null) return;
      int nmul = 0, ntra = 0;
      obj.lobjGet(new object[] { "MULLION", "INT", "NBR" }, ref nmul);
      // Interior count plus one gives the number of field columns: with NBR = 2, nmul = 3, FIELD
      // columns run 0 to 2, and mullion positions run 0 to 3 with 0 and 3 the outer ones.
      nmul++;
      obj.lobjGet(new object[] { "TRANSOM", "INT", "NBR" }, ref ntra);
      // Likewise rows run 0 to ntra-1, while transom positions run 0 to ntra with 0 the sill and
      // ntra the head.
      ntra++;
      // th and ts only gate the sill and head passes at the end, together with the matching SSG
      // flags.
      bool th = false, ts = false; obj.lobjGet(new object[] { "TRANSOM", "HEAD", "NBR" }, ref th);
      obj.lobjGet(new object[] { "TRANSOM", "SILL", "NBR" }, ref ts);
      // One flag per member position, hence the +1: nmul columns are bounded by nmul+1 mullions,
      // ntra rows by ntra+1 transoms.
      bool[] mul_unt = new bool[nmul + 1], tra_unt = new bool[ntra + 1];
      /* Alle Untersturzorienter. alle MUL, alle TRA,... */
      bool default_lage = true;
      // l starts at 1 and is shared by all reads; each test reads l only after lobjGet has
      // reported a hit, so a value left over from an earlier read never decides a flag.
      int l = 1;
      default_lage =
        !obj.lobjGet(new object[] { "MULLION", "OUT", "SSG" }, ref l) || l != 0;
      // Both outer mullions share the OUT setting; a failed read counts as on, so only an explicit
      // 0 turns them off.
      mul_unt[0] = mul_unt[nmul] = default_lage;
      default_lage =
        !obj.lobjGet(new object[] { "MULLION", "INT", "SSG" }, ref l) || l != 0;
      // Interior mullions 1..nmul-1 take the INT setting; with nmul = 1 there are none and the
      // loop is skipped.
      for (int i = 1; i < nmul; i++)
        mul_unt[i] = default_lage;
      /* evt. Einzelausrichtung... MULLION */
      for (int i = 0; i <= nmul; i++)
        if (mul_unt[i])
          mul_unt[i] = !obj.lobjGet(new object[] { "MULLION", "DIFFER", i, "SSG" }, ref l) || l != 0;
      /* dann TRANSOM */
      tra_unt[ntra] = !obj.lobjGet(new object[] { "TRANSOM", "HEAD", "SSG" }, ref l) || l != 0;
      // Index 0 is the sill and index ntra, set just above, is the head; both have their own keys
      // and, like the mullions, can still be switched off per position by the DIFFER loop below.
      tra_unt[0] = !obj.lobjGet(new object[] { "TRANSOM", "SILL", "SSG" }, ref l) || l != 0;
      default_lage =
        !obj.lobjGet(new object[] { "TRANSOM", "INT", "SSG" }, ref l) || l != 0;
      // Interior transoms 1..ntra-1 share the INT setting.
      for (int i = 1; i < ntra; i++)
        tra_unt[i] = default_lage;
      /* evt. Einzelausrichtung... TRANSOM */
      for (int i = 0; i <= ntra; i++)
        if (tra_unt[i])
          tra_unt[i] = !obj.lobjGet(new object[] { "TRANSOM", "DIFFER", i, "SSG" }, ref l) || l != 0;
      /* Mullions und Transoms jeweils insgesamt durchgehen 
       * mit Ausnahme Fensterbank */
      Vertex3Array neu = new Vertex3Array();
      // A column is also processed when only the next mullion is flagged, because its panels must
      // be in neu so they become alt on the next step. Hence whenever mul_unt[i] is true, alt
      // holds column i-1 (empty for i = 0) and neu holds column i (empty for i = nmul).
      for (int i = 0; i <= nmul; i++)
        if (mul_unt[i] || (i != nmul && mul_unt[i + 1])) {
          // Copy before clearing, so alt keeps the previous column while neu is refilled.
          Vertex3Array alt = new Vertex3Array(neu);
          neu.setLogicalLength(0);
          /* Flaechen zu den Innenmullions hinzufuegen */
          if (i < nmul) {
            for (int j = 0; j < ntra; j++) {
              VertexArray feld = new VertexArray();
              // A field with no PANEL entry of its own falls back to the panel of its base cell,
              // used only when cpl_front_cell_base returns exactly a column and row pair.
              if (!erg.get(new object[] { "FIELD", i, j, "PANEL" }, ref feld)) {
                int[] baz = cpl_front_cell_base(obj, "FIELD", i, j);
                if (baz.Length == 2)
                  erg.get(new object[] { "FIELD", baz[0], baz[1], "PANEL" }, ref feld);
              }
              // Fields without a panel outline add nothing; each panel becomes its own one-contour
              // region in neu.
              if (feld.len() > 0)
                neu.append(new Vertex2Array(feld));
            }
          }
          /* Untersturzflaechen nur zu Mullions mit Untersturz */
          if (mul_unt[i]) {
            Vertex2Array sprossen = new Vertex2Array();
            if (erg.get(new object[] { "MULLION", i, "VLL" }, ref sprossen)
              && sprossen.len() != 0) {
              // Sprossen Extrema bestimmen...
              ArrayList extrem = Main.gVllExtmax(sprossen);
              // gVllExtmax yields the extreme corner points of all lines of this mullion; anything
              // other than two points skips the mullion and leaves its VIS and HID unset.
              Point3dArray box = new Point3dArray();
              if (box.fromArrayList(extrem) && box.len() == 2) {
                // The insert and append complete a rectangle from the diagonal corners: with
                // extrem = (0,0) and (40,900) the order becomes (0,0), (40,0), (40,900), (0,900).
                box.insertAt(1, new Point3d(((Point3d)extrem[1]).x, ((Point3d)extrem[0]).y));
                box.append(new Point3d(((Point3d)extrem[0]).x, ((Point3d)extrem[1]).y));
                VertexArray sprosse = new VertexArray();
                sprosse.fromPoints(box, true);
                // Two contours are derived from the rectangle, one offset by 10 and one by 5, and
                // together they form the starting surface.
                VertexArray pframe = new VertexArray(sprosse);
                pframe.offset(10.0, true);
                sprosse.offset(+5.0, true);
                Vertex2Array surface = new Vertex2Array(pframe);
                surface.append(sprosse);
                Vertex3Array union = new Vertex3Array();
                // Each panel of the neighbouring columns is merged in; a failed union leaves
                // surface unchanged, and on success only the first region of the result is kept,
                // so surface stays a single region.
                for (int j = 0; j < alt.len(); j++)
                  if (Main.gRegionUnion(surface, alt.getVertex2Array(j), ref union))
                    surface = union.getVertex2Array(0);
                for (int j = 0; j < neu.len(); j++)
                  if (Main.gRegionUnion(surface, neu.getVertex2Array(j), ref union))
                    surface = union.getVertex2Array(0);
                // berechne Schnitte zwischen Flaeche und VLL
                VertexArray vis = new VertexArray(),
                  hid = new VertexArray();
                // Every line of the mullion is split against the final surface; the pieces of all
                // lines are gathered into one flat VIS and one flat HID list, and a line for which
                // gVlHide returns false contributes nothing.
                for (int j = 0; j < sprossen.len(); j++) {
                  Vertex2Array bvis = new Vertex2Array(),
                    bhid = new Vertex2Array();
                  if (Main.gVlHide(sprossen.getVertexArray(j), surface, ref bvis, ref bhid)) {
                    for (int k = 0; k < bvis.len(); k++)
                      vis.append(bvis.getVertexArray(k));
                    for (int k = 0; k < bhid.len(); k++)
                      hid.append(bhid.getVertexArray(k));
                  }
                } /* for j over sprossen */
                // Results are written only for flagged mullions whose VLL entry exists and is
                // non-empty.
                erg.set(new object[] { "MULLION", i, "VIS" }, vis);
                erg.set(new object[] { "MULLION", i, "HID" }, hid);
              }
            }
          }
        } /* for i over nmul */
      /* dann TRANSOM jeweils von oben nach unten 
       * ... gelegentlich befinden sich da feste Glasfelder dazwischen ... */

      /* dazu sowohl die Flaechen zu den Transoms als auch die Sprossen der 
       * Mullions ausschliessen 
       * gilt NATUERLICH NUR, wenn Unterstuerze ueberhaupt vorhanden sind 
       * und nach aussen zeigen */
      /* fuer Fensterfront... ist kein Untersturz! */
      neu.setLogicalLength(0);
      // Row 0 panels are needed when the sill or the first interior transom is flagged, since both
      // passes below merge against row 0.
      if (tra_unt[0] || tra_unt[1]) {
        for (int i = 0; i < nmul; i++) {
          VertexArray feld = new VertexArray();
          if (!erg.get(new object[] { "FIELD", i, 0, "PANEL" }, ref feld)) {
            int[] baz = cpl_front_cell_base(obj, "FIELD", i, 0);
            if (baz.Length == 2)
              erg.get(new object[] { "FIELD", baz[0], baz[1], "PANEL" }, ref feld);
          }
          if (feld.len() > 0)
            neu.append(new Vertex2Array(feld));
        }
      }
      /* Sonderfall: SILL=1 werden hier beruecksichtigt, sonst nicht*/
      if (ts && tra_unt[0]) {
        // The sill lines of all columns go into one list so that a single bounding box covers the
        // whole sill.
        Vertex2Array sills = new Vertex2Array();
        /* Sprossen Extrema bestimmen... */
        for (int i = 0; i < nmul; i++) {
          Vertex2Array bsill = new Vertex2Array();
          if (erg.get(new object[] { "SILL", i, "VLL" }, ref bsill) && bsill.len() > 0)
            sills.append(bsill);
        }
        ArrayList extrem = Main.gVllExtmax(sills);
        Point3dArray box = new Point3dArray();
        // Only row 0 panels are merged here; the sill has no alt buffer.
        if (box.fromArrayList(extrem) && box.len() == 2) {
        box.insertAt(1, new Point3d(((Point3d)extrem[1]).x, ((Point3d)extrem[0]).y));
        box.append(new Point3d(((Point3d)extrem[0]).x, ((Point3d)extrem[1]).y));
        /* diese Punkte jetzt zur Flaeche machen 
        * um alte und bisher gesammelte Felder umlaufen */
        VertexArray sprosse = new VertexArray();
        sprosse.fromPoints(box, true);
        VertexArray pframe = new VertexArray(sprosse);
        /* ein wenig toleranz soll"s schon sein */
        pframe.offset(10.0, true);
        sprosse.offset(+5.0, true);
        Vertex2Array surface = new Vertex2Array(pframe);
        surface.append(sprosse);
        Vertex3Array union = new Vertex3Array();
        for (int i = 0; i < neu.len(); i++)
          if (Main.gRegionUnion(surface, neu.getVertex2Array(i), ref union))
            surface = union.getVertex2Array(0);
        // Each column's sill lines are split against the shared surface and stored separately
        // under SILL i.
        for (int i = 0; i < nmul; i++) {
          Vertex2Array sill = new Vertex2Array();
          if (erg.get(new object[] { "SILL", i, "VLL" }, ref sill)
            && sill.len() != 0) {
            VertexArray vis = new VertexArray(),
              hid = new VertexArray();
            for (int j = 0; j < sill.len(); j++) {
              Vertex2Array bvis = new Vertex2Array(),
                bhid = new Vertex2Array();
              if (Main.gVlHide(sill.getVertexArray(j), surface, ref bvis, ref bhid)) {
                for (int k = 0; k < bvis.len(); k++)
                  vis.append(bvis.getVertexArray(k));
                for (int k = 0; k < bhid.len(); k++)
                  hid.append(bhid.getVertexArray(k));
              }
            }
            erg.set(new object[] { "SILL", i, "VIS" }, vis);
            erg.set(new object[] { "SILL", i, "HID" }, hid);
          }
        }
        }
      } /* end of sprossen_unt_abz... */
      // Index i addresses transom position i+1, between rows i and i+1, and is also the index of
      // its TRANSOM j,i entries; with ntra = 3, i runs 0 and 1 for positions 1 and 2, and the head
      // at position 3 is left to the final pass. The next transom is tested for the same rolling
      // reason as with mullions.
      for (int i = 0; i < ntra - 1; i++)
        if (tra_unt[i + 1] || tra_unt[i + 1 + 1]) {
          // When tra_unt[i+1] is on, the previous step (or the row 0 fill above, for i = 0) has
          // left row i in neu, so alt holds row i and neu is refilled with row i+1.
          Vertex3Array alt = new Vertex3Array(neu);
          neu.setLogicalLength(0);
          for (int j = 0; j < nmul; j++) {
            VertexArray feld = new VertexArray();
            // Same base-cell fallback as for mullion columns, here with column j and row i+1.
            if (!erg.get(new object[] { "FIELD", j, i + 1, "PANEL" }, ref feld)) {
              int[] baz = cpl_front_cell_base(obj, "FIELD", j, i + 1);
              if (baz.Length == 2)
                erg.get(new object[] { "FIELD", baz[0], baz[1], "PANEL" }, ref feld);
            }
            if (feld.len() > 0)
              neu.append(new Vertex2Array(feld));
          }
          /* Transom-Untersturz! */
          if (tra_unt[i + 1]) {
            // The lines of all columns share one bounding box, while each column's lines are split
            // and stored separately under TRANSOM j,i further down.
            Vertex2Array sprossen = new Vertex2Array();
            /* Sprossen Extrema bestimmen... */
            for (int j = 0; j < nmul; j++) {
              Vertex2Array bsprossen = new Vertex2Array();
              if (erg.get(new object[] { "TRANSOM", j, i, "VLL" }, ref bsprossen) && bsprossen.len() > 0)
                sprossen.append(bsprossen);
            }
            ArrayList extrem = Main.gVllExtmax(sprossen);
            Point3dArray box = new Point3dArray();
            if (box.fromArrayList(extrem) && box.len() == 2) {
              box.insertAt(1, new Point3d(((Point3d)extrem[1]).x, ((Point3d)extrem[0]).y));
              box.append(new Point3d(((Point3d)extrem[0]).x, ((Point3d)extrem[1]).y));
              /* diese Punkte jetzt zur Flaeche machen 
              * um alte und bisher gesammelte Felder umlaufen */
              VertexArray sprosse = new VertexArray();
              sprosse.fromPoints(box, true);
              VertexArray pframe = new VertexArray(sprosse);
              pframe.offset(10.0, true);
              sprosse.offset(+5.0, true);
              Vertex2Array surface = new Vertex2Array(pframe);
              surface.append(sprosse);
              Vertex3Array union = new Vertex3Array();
              for (int j = 0; j < alt.len(); j++)
                if (Main.gRegionUnion(surface, alt.getVertex2Array(j), ref union))
                  surface = union.getVertex2Array(0);
              for (int j = 0; j < neu.len(); j++)
                if (Main.gRegionUnion(surface, neu.getVertex2Array(j), ref union))
                  surface = union.getVertex2Array(0);
              for (int j = 0; j < nmul; j++) {
                Vertex2Array vll = new Vertex2Array();
                if (erg.get(new object[] { "TRANSOM", j, i, "VLL" }, ref vll)
                  && vll.len() != 0) {
                  VertexArray vis = new VertexArray(),
                    hid = new VertexArray();
                  for (int k = 0; k < vll.len(); k++) {
                    Vertex2Array bvis = new Vertex2Array(),
                      bhid = new Vertex2Array();
                    if (Main.gVlHide(vll.getVertexArray(k), surface, ref bvis, ref bhid)) {
                      for (int n = 0; n < bvis.len(); n++)
                        vis.append(bvis.getVertexArray(n));
                      for (int n = 0; n < bhid.len(); n++)
                        hid.append(bhid.getVertexArray(n));
                    }
                  }
                  erg.set(new object[] { "TRANSOM", j, i, "VIS" }, vis);
                  erg.set(new object[] { "TRANSOM", j, i, "HID" }, hid);
                }
              }
            } /* ende des Untersturzes! */
          }
        } /* for i over transom... */
      /* Sprossenabzug fuer Dachfenster 
       * Die Sprossen des oberen Transoms sind Verticalsprossen
       * d.h. vor der Berechnung der Sprossenuntersturze muss der alte 
       * Teil wieder rueckgaengig gemacht werden, es wird nur die 
       * Aussenerweiterung vorgenommen ... */
      if (th && tra_unt[ntra]) { /* dann sind HEAD=1 oder TRAHEAD=1 */
        // neu is not cleared here, so the head cells are added to whatever row the transom loop
        // last collected.
        int[][] cells = cpl_front_cell_touches_head(obj, erg);
        /* cells[i][0:1] liefern [reihe][spalte] fuer alle HEAD-Zellen 
         * Feldzellen beruecksichtigen */
        for (int i = 0; i < cells.Length; i++) {
          VertexArray vis = new VertexArray();
          // Head cells are read directly, without the base-cell fallback used for the other
          // fields.
          erg.get(new object[] { "FIELD", cells[i][0], cells[i][1], "PANEL" }, ref vis);
          if (vis.len() > 0)
            neu.append(new Vertex2Array(vis));
        }
        /* die Positionen der KOPF-Sprossen ermitteln */
        Vertex2Array sprossen = new Vertex2Array();
        for (int i = 0; i < nmul; i++) {
          Vertex2Array vll = new Vertex2Array();
          if (erg.get(new object[] { "HEAD", i, "VLL" }, ref vll) && vll.len() > 0)
            sprossen.append(vll);
        }
        ArrayList extrem = Main.gVllExtmax(sprossen);
        Point3dArray box = new Point3dArray();
        // Without a two-point extent the method returns; as this is the last step, nothing else is
        // skipped.
        if (!box.fromArrayList(extrem) || box.len() != 2) return;
        box.insertAt(1, new Point3d(((Point3d)extrem[1]).x, ((Point3d)extrem[0]).y));
        box.append(new Point3d(((Point3d)extrem[0]).x, ((Point3d)extrem[1]).y));
        VertexArray sprosse = new VertexArray();
        sprosse.fromPoints(box, true);
        VertexArray pframe = new VertexArray(sprosse);
        pframe.offset(10.0, true);
        sprosse.offset(+5.0, true);
        Vertex2Array surface = new Vertex2Array(pframe);
        surface.append(sprosse);
        Vertex3Array union = new Vertex3Array();
        // The merge uses only neu, that is the head cells plus any row left over from the transom
        // loop.
        for (int i = 0; i < neu.len(); i++)
          if (Main.gRegionUnion(surface, neu.getVertex2Array(i), ref union))
            surface = union.getVertex2Array(0);
        /* hier folgt ein NORMALES ABSCHNEIDEN ... */
        for (int i = 0; i < nmul; i++) {
          Vertex2Array vllbuff = new Vertex2Array();
          if (erg.get(new object[] { "HEAD", i, "VLL" }, ref vllbuff)
            && vllbuff.len() != 0) {
            VertexArray vis = new VertexArray(),
              hid = new VertexArray();
            for (int j = 0; j < vllbuff.len(); j++) {
              Vertex2Array bvis = new Vertex2Array(),
                bhid = new Vertex2Array();
              if (Main.gVlHide(vllbuff.getVertexArray(j), surface, ref bvis, ref bhid)) {
                for (int k = 0; k < bvis.len(); k++)
                  vis.append(bvis.getVertexArray(k));
                for (int k = 0; k < bhid.len(); k++)
                  hid.append(bhid.getVertexArray(k));
              }
            }
            // Stored per column under HEAD i, in the same way as for the sill.
            erg.set(new object[] { "HEAD", i, "VIS" }, vis);
            erg.set(new object[] { "HEAD", i, "HID" }, hid);
          }
        }
      } /* end of spr_unt abzug fuer DF... */
    } /* end of cpl_front_calc_ssg */
  }
}
