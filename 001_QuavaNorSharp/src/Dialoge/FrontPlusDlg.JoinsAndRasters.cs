/*
 * Moves join parameters between a bar's attach data and a separate JOIN edit record, draws front
 * and bar previews, and prepares raster edit settings for the FrontPlusDlg dialog. frontToJoin
 * copies the entries stored under ATTACH, the join kind, the bar type and the cont/adj pair into
 * the JOIN record and the *C3D_JOIN* configuration. frontFromJoin writes the edited record back
 * along the same path, so the two must agree on keys and sides. imageFrontJoin and imageBarFront
 * read data and draw into a CplDisplayImage. rasterEditInit fills missing raster settings with
 * defaults and returns them, while rasterLstLabel and rasterID build list text and new IDs for
 * raster entries.
 */
using QuavaNorSharp.Basics;
using Cpl_Net;
using QuavaNorSharp.Controls;
using System;
using System.Windows.Forms;

namespace QuavaNorSharp.Dialoge
{

  /*****************************************/
  /*** Class FrontPlusDlg                ***/
  /*****************************************/
  public partial class FrontPlusDlg : CplForm
  {

    /*****************************************/
    /*** Methode frontToJoin               ***/
    /*****************************************/
    public static void frontToJoin(Ename obj, string jType, string barType, Ename cont, Ename adj)
    {
      // Copies one attach entry of obj into the JOIN edit record. Side "1" of the record takes the
      // adj bar's data and side "2" takes the cont bar's data, and the *C3D_JOIN* configuration
      // names adj as BAR1 and cont as BAR2 to match; frontFromJoin reads the sides back with the
      // same mapping.
      Ename objJoin = new Ename();
      DtaFilePointer fpXrJoin = new DtaFilePointer();
      // The JOIN record is opened only when Main.editObj returns true; otherwise fpXrJoin stays
      // the default-constructed pointer.
      if (Main.editObj(ref objJoin, "JOIN"))
        fpXrJoin = DtaFilePointer.open(DtaType.kXrecord, DtaFilePointer.kReadWrite, objJoin, null);

      DtaFilePointer fpXr = DtaFilePointer.open(DtaType.kXrecord, DtaFilePointer.kReadWrite, obj, null);

      string strType = "";
      // Maps the one-letter join kind to its key under ATTACH: "T" gives "T_JOIN", "I" gives
      // "I_JOIN", "L" gives "L_JOIN", and anything else gives an empty key. frontFromJoin uses the
      // same mapping, so a change here has to be made in both methods.
      if ("T" == jType)
        strType = "T_JOIN";
      else if ("I" == jType)
        strType = "I_JOIN";
      else if ("L" == jType)
        strType = "L_JOIN";
      else
        strType = "";

      // Writes TYPE = "JOIN" into the record header (empty first key) and closes the pointer. The
      // record is then fetched and opened a second time below, and all later writes go through
      // that second pointer.
      DataItem xrItem = new DataItem();
      xrItem.set(new object[2] { "", "TYPE" }, "JOIN");
      fpXrJoin.set(null, xrItem);
      DtaFilePointer.close(ref fpXrJoin);

      objJoin = new Ename();
      fpXrJoin = new DtaFilePointer();
      if (Main.editObj(ref objJoin, "JOIN"))
        fpXrJoin = DtaFilePointer.open(DtaType.kXrecord, DtaFilePointer.kReadWrite, objJoin, null);

      // The T branch differs from the other kinds in two ways: it stores the fixed value "T" under
      // JOIN, and it copies only the ADJ class parameters, so side "2" gets no CLASS entries.
      if ("T" == jType)
      {
        object[] lstClasses = new object[] { };
        // The class names are the keys found under ATTACH/.../ADJ. When nothing is listed there,
        // lstClasses stays empty and no class parameters are copied below.
        if (fpXr != null)
          fpXr.dir(new object[6] { "ATTACH", strType, barType, cont, adj, "ADJ" }, ref lstClasses);

        Ename objCont = new Ename();
        // Every lookup shares the path ATTACH, strType, barType, cont, adj and then adds a field
        // name. For example, jType "I" with barType "X" reads the cont background from
        // {"ATTACH","I_JOIN","X",cont,adj,"BGR_CONT"}.
        fpXr.get(new object[6] { "ATTACH", strType, barType, cont, adj, "BGR_CONT" }, ref objCont);

        Ename objContAss = new Ename();
        fpXr.get(new object[6] { "ATTACH", strType, barType, cont, adj, "BGR_CONT_ASS" }, ref objContAss);

        Ename objAdj = new Ename();
        fpXr.get(new object[6] { "ATTACH", strType, barType, cont, adj, "BGR_ADJ" }, ref objAdj);

        Ename objAdjAss = new Ename();
        fpXr.get(new object[6] { "ATTACH", strType, barType, cont, adj, "BGR_ADJ_ASS" }, ref objAdjAss);

        string[] arrClasses = null;
        // CLASSES receives a string copy of the names, or null when there are none, so an empty
        // directory is stored as null rather than as an empty array.
        if (lstClasses.Length > 0)
        {
          arrClasses = new string[lstClasses.Length];
          lstClasses.CopyTo(arrClasses, 0);
        }
        fpXrJoin.lobjSet("CLASSES", arrClasses);

        fpXrJoin.lobjSet("JOIN", "T");

        // Side "1" receives the adj background and side "2" the cont background; when the tested
        // Ename is empty, null is written in its place.
        fpXrJoin.lobjSet(new object[2] { "1", "BGR" }, Ename.isNullOrEmpty(objAdj) ? null : objAdj);

        fpXrJoin.lobjSet(new object[2] { "1", "BGR_ASS" }, Ename.isNullOrEmpty(objAdj) ? null : objAdjAss);

        fpXrJoin.lobjSet(new object[2] { "2", "BGR" }, Ename.isNullOrEmpty(objCont) ? null : objCont);

        fpXrJoin.lobjSet(new object[2] { "2", "BGR_ASS" }, Ename.isNullOrEmpty(objCont) ? null : objContAss);

        // The foreach casts each listed entry to string. A class is copied only when its lookup
        // returns a DataItem, and it is stored under {"1","CLASS",name}.
        foreach (string cClass in lstClasses)
        {
          DataItem cpClassParm = fpXr.get(new object[7] { "ATTACH", strType, barType, cont, adj, "ADJ", cClass });
          if (cpClassParm != null)
            fpXrJoin.set(new object[3] { "1", "CLASS", cClass }, cpClassParm);
        }

        // Sets *C3D_JOIN* up for the join: axes 1 and 2, adj as BAR1 and cont as BAR2 (null when
        // empty), mode CUTTING and no active class.
        Main.cfgSet(new object[2] { "*C3D_JOIN*", "AX1" }, 1);

        Main.cfgSet(new object[2] { "*C3D_JOIN*", "AX2" }, 2);

        Main.cfgSet(new object[2] { "*C3D_JOIN*", "BAR1" }, Ename.isNullOrEmpty(adj) ? null : adj);

        Main.cfgSet(new object[2] { "*C3D_JOIN*", "BAR2" }, Ename.isNullOrEmpty(cont) ? null : cont);

        Main.cfgSet(new object[2] { "*C3D_JOIN*", "MODE" }, "CUTTING");

        Main.cfgSet(new object[2] { "*C3D_JOIN*", "ACT_CLASS" }, (string)null);
      }
      else
      {
        // Follows the same steps as the T branch, except that jType itself is stored under JOIN
        // and both the ADJ and the CONT class parameters are copied.
        object[] lstClasses = new object[] { };
        if (fpXr != null)
          fpXr.dir(new object[6] { "ATTACH", strType, barType, cont, adj, "ADJ" }, ref lstClasses);

        Ename objCont = new Ename();
        fpXr.get(new object[6] { "ATTACH", strType, barType, cont, adj, "BGR_CONT" }, ref objCont);

        Ename objContAss = new Ename();
        fpXr.get(new object[6] { "ATTACH", strType, barType, cont, adj, "BGR_CONT_ASS" }, ref objContAss);

        Ename objAdj = new Ename();
        fpXr.get(new object[6] { "ATTACH", strType, barType, cont, adj, "BGR_ADJ" }, ref objAdj);

        Ename objAdjAss = new Ename();
        fpXr.get(new object[6] { "ATTACH", strType, barType, cont, adj, "BGR_ADJ_ASS" }, ref objAdjAss);

        string[] arrClasses = null;
        if (lstClasses.Length > 0)
        {
          arrClasses = new string[lstClasses.Length];
          lstClasses.CopyTo(arrClasses, 0);
        }
        fpXrJoin.lobjSet("CLASSES", arrClasses);

        fpXrJoin.lobjSet("JOIN", jType);

        fpXrJoin.lobjSet(new object[2] { "1", "BGR" }, Ename.isNullOrEmpty(objAdj) ? null : objAdj);

        fpXrJoin.lobjSet(new object[2] { "1", "BGR_ASS" }, Ename.isNullOrEmpty(objAdjAss) ? null : objAdjAss);

        fpXrJoin.lobjSet(new object[2] { "2", "BGR" }, Ename.isNullOrEmpty(objCont) ? null : objCont);

        fpXrJoin.lobjSet(new object[2] { "2", "BGR_ASS" }, Ename.isNullOrEmpty(objContAss) ? null : objContAss);

        // Class names come only from the ADJ directory, so CONT parameters are copied just for
        // classes that also appear under ADJ. A class present only under CONT is not transferred.
        foreach (string cClass in lstClasses)
        {
          DataItem cpClassParm = fpXr.get(new object[7] { "ATTACH", strType, barType, cont, adj, "ADJ", cClass });
          if (cpClassParm != null)
            fpXrJoin.set(new object[3] { "1", "CLASS", cClass }, cpClassParm);

          cpClassParm = null;
          cpClassParm = fpXr.get(new object[7] { "ATTACH", strType, barType, cont, adj, "CONT", cClass });
          if (cpClassParm != null)
            fpXrJoin.set(new object[3] { "2", "CLASS", cClass }, cpClassParm);
        }

        Main.cfgSet(new object[2] { "*C3D_JOIN*", "AX1" }, 1);

        Main.cfgSet(new object[2] { "*C3D_JOIN*", "AX2" }, 2);

        Main.cfgSet(new object[2] { "*C3D_JOIN*", "BAR1" }, Ename.isNullOrEmpty(adj) ? null : adj);

        Main.cfgSet(new object[2] { "*C3D_JOIN*", "BAR2" }, Ename.isNullOrEmpty(cont) ? null : cont);

        Main.cfgSet(new object[2] { "*C3D_JOIN*", "MODE" }, "CUTTING");

        Main.cfgSet(new object[2] { "*C3D_JOIN*", "ACT_CLASS" }, (string)null);
      }

      // Both pointers are closed here at the end, after the configuration has been set.
      DtaFilePointer.close(ref fpXr);
      DtaFilePointer.close(ref fpXrJoin);
    }


    /*****************************************/
    /*** Methode frontFromJoin             ***/
    /*****************************************/
    public static void frontFromJoin(Ename obj, string jType, string barType, Ename cont, Ename adj)
    {
      // Works in the reverse direction of frontToJoin: reads the JOIN edit record and writes its
      // backgrounds and class parameters back under obj's ATTACH path for the given join kind, bar
      // type and cont/adj pair.
      Ename objJoin = new Ename();
      DtaFilePointer fpXrJoin = new DtaFilePointer();
      if (Main.editObj(ref objJoin, "JOIN"))
        fpXrJoin = DtaFilePointer.open(DtaType.kXrecord, DtaFilePointer.kReadWrite, objJoin, null);

      DtaFilePointer fpXr = DtaFilePointer.open(DtaType.kXrecord, DtaFilePointer.kReadWrite, obj, null);

      string strType = "";
      if ("T" == jType)
        strType = "T_JOIN";
      else if ("I" == jType)
        strType = "I_JOIN";
      else if ("L" == jType)
        strType = "L_JOIN";
      else
        strType = "";

      object[] lstClasses = new object[] { };
      // Class names are taken from side "1" of the JOIN record. Its side "1" backgrounds go to
      // BGR_ADJ and its side "2" backgrounds go to BGR_CONT, mirroring frontToJoin.
      if (fpXrJoin != null)
        fpXrJoin.dir(new object[2] { "1", "CLASS" }, ref lstClasses);
      Ename objCont = new Ename();
      fpXrJoin.get(new object[2] { "2", "BGR" }, ref objCont);
      Ename objContAss = new Ename();
      fpXrJoin.get(new object[2] { "2", "BGR_ASS" }, ref objContAss);
      Ename objAdj = new Ename();
      fpXrJoin.get(new object[2] { "1", "BGR" }, ref objAdj);
      Ename objAdjAss = new Ename();
      fpXrJoin.get(new object[2] { "1", "BGR_ASS" }, ref objAdjAss);

      // Both branches write the four background entries the same way, storing null where the JOIN
      // record held an empty Ename; they differ only in the class loop.
      if ("T" == jType)
      {
        fpXr.lobjSet(new object[6] { "ATTACH", strType, barType, cont, adj, "BGR_CONT" },
                  Ename.isNullOrEmpty(objCont) ? (object)null : objCont);

        fpXr.lobjSet(new object[6] { "ATTACH", strType, barType, cont, adj, "BGR_CONT_ASS" },
                  Ename.isNullOrEmpty(objContAss) ? (object)null : objContAss);

        fpXr.lobjSet(new object[6] { "ATTACH", strType, barType, cont, adj, "BGR_ADJ" },
                  Ename.isNullOrEmpty(objAdj) ? (object)null : objAdj);

        fpXr.lobjSet(new object[6] { "ATTACH", strType, barType, cont, adj, "BGR_ADJ_ASS" },
                  Ename.isNullOrEmpty(objAdjAss) ? (object)null : objAdjAss);

        foreach (string cClass in lstClasses)
        {
          DataItem cpClassParm = fpXrJoin.get(new object[3] { "1", "CLASS", cClass });
          if (cpClassParm != null)
            fpXr.set(new object[7] { "ATTACH", strType, barType, cont, adj, "ADJ", cClass }, cpClassParm);
        }
      }
      else
      {
        fpXr.lobjSet(new object[6] { "ATTACH", strType, barType, cont, adj, "BGR_CONT" },
                  Ename.isNullOrEmpty(objCont) ? (object)null : objCont);

        fpXr.lobjSet(new object[6] { "ATTACH", strType, barType, cont, adj, "BGR_CONT_ASS" },
                  Ename.isNullOrEmpty(objContAss) ? (object)null : objContAss);

        fpXr.lobjSet(new object[6] { "ATTACH", strType, barType, cont, adj, "BGR_ADJ" },
                  Ename.isNullOrEmpty(objAdj) ? (object)null : objAdj);

        fpXr.lobjSet(new object[6] { "ATTACH", strType, barType, cont, adj, "BGR_ADJ_ASS" },
                  Ename.isNullOrEmpty(objAdjAss) ? (object)null : objAdjAss);

        // For non-T joins the side "2" parameters go back under CONT, but only for class names
        // that are also listed under side "1".
        foreach (string cClass in lstClasses)
        {
          DataItem cpClassParm = fpXrJoin.get(new object[3] { "1", "CLASS", cClass });
          if (cpClassParm != null)
            fpXr.set(new object[7] { "ATTACH", strType, barType, cont, adj, "ADJ", cClass }, cpClassParm);

          cpClassParm = null;
          cpClassParm = fpXrJoin.get(new object[3] { "2", "CLASS", cClass });
          if (cpClassParm != null)
            fpXr.set(new object[7] { "ATTACH", strType, barType, cont, adj, "CONT", cClass }, cpClassParm);
        }
      }

      DtaFilePointer.close(ref fpXr);
      DtaFilePointer.close(ref fpXrJoin);
    }


    /*****************************************/
    /*** Methode imageFrontJoin            ***/
    /*****************************************/
    public static void imageFrontJoin(CplDisplayImage dpImg, DtaFilePointer objFpXr, DataItem parm)
    {
      // Reads the current bar type, join kind and the cont/adj pair from the *FRONT*
      // configuration; these values decide which nodes get marked.
      string barType = "";
      Main.cfgGet(new object[3] { "*FRONT*", "ATTACH", "BAR_TYPE" }, ref barType);

      string joType = "";
      Main.cfgGet(new object[3] { "*FRONT*", "JOIN", "TYPE" }, ref joType);

      Ename objCont = new Ename();
      Main.cfgGet(new object[3] { "*FRONT*", "JOIN", "CONT" }, ref objCont);

      Ename objAdj = new Ename();
      Main.cfgGet(new object[3] { "*FRONT*", "JOIN", "ADJ" }, ref objAdj);

      // Clears the image and draws the front first, so the node markers are added on top of a
      // fresh drawing.
      dpImg.gdx().clear();
      // innere rand
      FrontDlg.cpl_dcl_image_front(dpImg.gdx(), objFpXr, parm, null);

      // Each join kind walks *FRONT_NODES* by axis and then by node number. A node is marked at
      // its PX point when its stored CONT and ADJ objects for barType match the configured pair.
      // For example, with joType "L", a node under L_JOIN/2/5 whose CONT and ADJ both equal the
      // configured ones gets a point at L_JOIN/2/5/PX.
      if ("T" == joType)
      {
        // markieren
        object[] lstNodes = new object[] { };
        Main.cfgDir(new object[2] { "*FRONT_NODES*", "T_JOIN" }, ref lstNodes);

        foreach (string strAx in lstNodes)
        {
          object[] lstNo = new object[] { };
          Main.cfgDir(new object[3] { "*FRONT_NODES*", "T_JOIN", strAx }, ref lstNo);
          foreach (string strNo in lstNo)
          {
            Ename eCont = new Ename();
            Main.cfgGet(new object[7] { "*FRONT_NODES*", "T_JOIN", strAx, strNo, "CONT", barType, "OBJ" }, ref eCont);
            Ename eAdj = new Ename();
            Main.cfgGet(new object[7] { "*FRONT_NODES*", "T_JOIN", strAx, strNo, "ADJ", barType, "OBJ" }, ref eAdj);

            if (objCont.Equals(eCont) && objAdj.Equals(eAdj))
            {
              Point3d cptNoPnt = new Point3d();
              Main.cfgGet(new object[5] { "*FRONT_NODES*", "T_JOIN", strAx, strNo, "PX" }, ref cptNoPnt);
              // The mask is 1 shifted left by 8, which is 256 (0x100).
              uint nMask = 1u << 8;
              dpImg.gdx().imagePt(null, nMask, cptNoPnt, new Color());
            }
          }
        }
      }
      else if ("L" == joType)
      {
        // markieren
        object[] lstNodes = new object[] { };
        Main.cfgDir(new object[2] { "*FRONT_NODES*", "L_JOIN" }, ref lstNodes);

        foreach (string strAx in lstNodes)
        {
          object[] lstNo = new object[] { };
          Main.cfgDir(new object[3] { "*FRONT_NODES*", "L_JOIN", strAx }, ref lstNo);
          foreach (string strNo in lstNo)
          {
            Ename eCont = new Ename();
            Main.cfgGet(new object[7] { "*FRONT_NODES*", "L_JOIN", strAx, strNo, "CONT", barType, "OBJ" }, ref eCont);
            Ename eAdj = new Ename();
            Main.cfgGet(new object[7] { "*FRONT_NODES*", "L_JOIN", strAx, strNo, "ADJ", barType, "OBJ" }, ref eAdj);

            if (objCont.Equals(eCont) && objAdj.Equals(eAdj))
            {
              Point3d cptNoPnt = new Point3d();
              Main.cfgGet(new object[5] { "*FRONT_NODES*", "L_JOIN", strAx, strNo, "PX" }, ref cptNoPnt);
              uint nMask = 1u << 8;
              dpImg.gdx().imagePt(null, nMask, cptNoPnt, new Color());
            }
          }
        }
      }
      else if ("I" == joType)
      {
        // markieren
        object[] lstNodes = new object[] { };
        Main.cfgDir(new object[2] { "*FRONT_NODES*", "I_JOIN" }, ref lstNodes);

        foreach (string strAx in lstNodes)
        {
          object[] lstNo = new object[] { };
          Main.cfgDir(new object[3] { "*FRONT_NODES*", "I_JOIN", strAx }, ref lstNo);
          foreach (string strNo in lstNo)
          {
            Ename eCont = new Ename();
            Main.cfgGet(new object[7] { "*FRONT_NODES*", "I_JOIN", strAx, strNo, "CONT", barType, "OBJ" }, ref eCont);
            if (objCont.Equals(eCont))
            {
              Point3d cptNoPnt = new Point3d();
              Main.cfgGet(new object[5] { "*FRONT_NODES*", "I_JOIN", strAx, strNo, "PX" }, ref cptNoPnt);
              uint nMask = 1u << 8;
              dpImg.gdx().imagePt(null, nMask, cptNoPnt, new Color());
            }
          }
        }
      }

      // Invalidate requests a repaint, so the cleared image and the new markers become visible.
      dpImg.Invalidate();
    }


    /*****************************************/
    /*** Methode imageBarFront             ***/
    /*****************************************/
    public static void imageBarFront(CplDisplayImage dpImg, Ename bar, DataItem barParm, Ename glazing, DataItem glazingParm)
    {
      // Draws a preview of a bar and, optionally, a glazing object. Each part is skipped when its
      // Ename is empty, so with both empty only the origin point is drawn.
      dpImg.gdx().clear();

      if (!Ename.isNullOrEmpty(bar))
      {
        // The object data is opened as an Xrecord and the parameters as kComPara; both pointers
        // are closed right after the display list is added.
        DtaFilePointer cpFpXrBar = DtaFilePointer.open(DtaType.kXrecord, DtaFilePointer.kReadWrite, bar, null);
        DtaFilePointer cpFpXrBarParm = DtaFilePointer.open(DtaType.kComPara, DtaFilePointer.kReadWrite, barParm);

        dpImg.gdx().AddDisplayList(Main.gdx_image_by_type("BAR", cpFpXrBar, cpFpXrBarParm));

        DtaFilePointer.close(ref cpFpXrBar);
        DtaFilePointer.close(ref cpFpXrBarParm);
      }

      if (!Ename.isNullOrEmpty(glazing))
      {
        DtaFilePointer cpFpXrGlazing = DtaFilePointer.open(DtaType.kXrecord, DtaFilePointer.kReadWrite, glazing, null);
        DtaFilePointer cpFpXrGlazingParm = DtaFilePointer.open(DtaType.kComPara, DtaFilePointer.kReadWrite, glazingParm);

        // The glazing is drawn through the same "BAR" image type as the bar itself.
        dpImg.gdx().AddDisplayList(Main.gdx_image_by_type("BAR", cpFpXrGlazing, cpFpXrGlazingParm));

        DtaFilePointer.close(ref cpFpXrGlazing);
        DtaFilePointer.close(ref cpFpXrGlazingParm);
      }

      // Shifting 4 left by 8 gives 0x400 (1024). Masking with 0xF00 keeps bits 8 to 11, so the
      // value stays 0x400.
      uint nMask = (4u << 8) & 0xF00u;
      Color dgColor = new Color();
      dgColor.setColorIndex(7);
      dpImg.gdx().imagePt(null, nMask, Point3d.kOrigin, dgColor, Matrix3d.kIdentity);

      // ieder aufzoomt
      dpImg.zoomExtents();
    }


    /*****************************************/
    /*** Methode rasterEditInit            ***/
    /*****************************************/
    public static DataItem rasterEditInit()
    {
      // Prepares the RASTER edit record in four steps: it reads every setting with a default, lets
      // the defaults fall through a chain, writes the full set back, and returns the record's
      // whole content.
      Ename objRaster = new Ename();
      DtaFilePointer fpXrRaster = new DtaFilePointer();
      if (Main.editObj(ref objRaster, "RASTER"))
        fpXrRaster = DtaFilePointer.open(DtaType.kXrecord, DtaFilePointer.kReadWrite, objRaster, null);

      // The current unit is the default, and a stored header INSUNIT overrides it.
      lUnit lUnitBackup = Main.acadUnitGet();
      fpXrRaster.get(new object[2] { "", "INSUNIT" }, ref lUnitBackup);

      string strRasterAlloc = "CALC";
      fpXrRaster.get("ALLOC", ref strRasterAlloc);

      double nRasterDNorm = 0;
      // When DNORM is missing, acad_unit4_scale computes it from 100 and 0.5.
      if (!fpXrRaster.get("DNORM", ref nRasterDNorm))
        Main.acad_unit4_scale(100, 0.5, ref nRasterDNorm);

      // A missing length inherits the one before it: DMIN defaults to DNORM, DEND to DMIN, and
      // DSTART and DCOLL both to DEND. For example, if only DNORM = 600 is stored, DMIN, DEND,
      // DSTART and DCOLL all become 600. If DEND = 300 is also stored, DSTART and DCOLL become 300
      // while DMIN stays 600.
      double nRasterDMin = nRasterDNorm;
      fpXrRaster.get("DMIN", ref nRasterDMin);

      double nRasterEndLen = nRasterDMin;
      fpXrRaster.get("DEND", ref nRasterEndLen);

      double nRasterStartLen = nRasterEndLen;
      fpXrRaster.get("DSTART", ref nRasterStartLen);

      double nRasterColl = nRasterEndLen;
      fpXrRaster.get("DCOLL", ref nRasterColl);

      Point3d p3dRasterOrig = Point3d.kOrigin;
      fpXrRaster.get("ORIG", ref p3dRasterOrig);

      string strRasterAli = "Z";
      fpXrRaster.get("HVC", ref strRasterAli);

      Point3d p3dRasterMov = Point3d.kOrigin;
      fpXrRaster.get("MOV", ref p3dRasterMov);

      double nRasterRot = 0;
      fpXrRaster.get("ROT", ref nRasterRot);

      Vector3d v3dRasterScal = new Vector3d(1, 1, 1);
      fpXrRaster.get("SCAL", ref v3dRasterScal);

      string strRasterAlign = "";
      fpXrRaster.get("ALI", ref strRasterAlign);
      // ALI is kept only if it is one of S, E, M, C, Q, F or V; any other value, including an
      // empty one, becomes "S".
      strRasterAlign =
        CplArray.Contains(new string[7] { "S", "E", "M", "C", "Q", "F", "V" }, strRasterAlign) ?
        strRasterAlign : "S";

      string strRasterColl = "";
      fpXrRaster.get("COLL", ref strRasterColl);
      // COLL likewise falls back to "N" unless it is N, M, D or P.
      strRasterColl =
        CplArray.Contains(new string[4] { "N", "M", "D", "P" }, strRasterColl) ?
        strRasterColl : "N";

      double nRasterLen = 0;
      // XLEN defaults to acad_unit4_scale of 2000 and 1, and XNODES defaults to 2.
      if (!fpXrRaster.get("XLEN", ref nRasterLen))
        Main.acad_unit4_scale(2000, 1, ref nRasterLen);

      int nRasterNodes = 2;
      fpXrRaster.get("XNODES", ref nRasterNodes);

      // Standards wieder herstellen
      fpXrRaster.set(new object[2] { "", "INSUNIT" }, lUnitBackup);
      // Writing every value back leaves the record with a complete set, so the returned item holds
      // each key even if it was missing before. The unit is stored both in the header and as a
      // top-level INSUNIT key.
      fpXrRaster.set("ALLOC", strRasterAlloc);
      fpXrRaster.set("DNORM", nRasterDNorm);
      fpXrRaster.set("DMIN", nRasterDMin);
      fpXrRaster.set("DSTART", nRasterStartLen);
      fpXrRaster.set("DEND", nRasterEndLen);
      fpXrRaster.set("DCOLL", nRasterColl);
      fpXrRaster.set("ORIG", p3dRasterOrig);
      fpXrRaster.set("HVC", strRasterAli);
      fpXrRaster.set("MOV", p3dRasterMov);
      fpXrRaster.set("ROT", nRasterRot);
      fpXrRaster.set("SCAL", v3dRasterScal);
      fpXrRaster.set("ALI", strRasterAlign);
      fpXrRaster.set("COLL", strRasterColl);
      fpXrRaster.set("XLEN", nRasterLen);
      fpXrRaster.set("XNODES", nRasterNodes);

      // DCL-backup
      fpXrRaster.set("INSUNIT", lUnitBackup);

      string strMode = "RULE";
      Main.cfgGet(new object[2] { "*RASTER_EDIT*", "MODE" }, ref strMode);
      Main.cfgSet(new object[2] { "*RASTER_EDIT*", "MODE" }, strMode);

      // The whole item is fetched before the pointer is closed, and that DataItem is what the
      // caller receives.
      DataItem cpRasterParm = fpXrRaster.get(null);

      DtaFilePointer.close(ref fpXrRaster);

      return cpRasterParm;
    }


    /******************************************/
    /*** Methode rasterLstLabel             ***/
    /******************************************/
    public static string rasterLstLabel(string id, DataItem rstData)
    {

      // Chooses the row symbol. The ids "*BGRS*" and "*BGRE*" take precedence over ALLOC, then
      // ALLOC "NODES" gives "_|_", and anything else, including a missing ALLOC, gives "...".
      string rSymbol = "";
      {
        string strRstAlloc = "";
        rstData.get("ALLOC", ref strRstAlloc);
        if (id == "*BGRS*")
          rSymbol = "I---";
        else
          if (id == "*BGRE*")
          rSymbol = "---I";
        else
          if (strRstAlloc == "NODES")
          rSymbol = "_|_";
        else
          rSymbol = "...";
      }

      string strRstNm = "";

      rstData.get(new object[2] { "", "NAME" }, ref strRstNm);

      string strRstLbl = "";

      rstData.get(new object[2] { "", "LABEL" }, ref strRstLbl);
      // Labels are passed through Main.bezGet before they are shown.
      strRstLbl = Main.bezGet(strRstLbl);

      Ename objBgr = new Ename();
      string strBgrNm = "";
      string strBgrLbl = "";
      // The background columns are filled only when the raster data holds a BGR object; otherwise
      // they stay empty.
      if (rstData.get("BGR", ref objBgr))
      {
        DtaFilePointer cpFpXrBgr = DtaFilePointer.open(DtaType.kXrecord, DtaFilePointer.kReadWrite, objBgr, null);
        cpFpXrBgr.get(new object[2] { "", "NAME" }, ref strBgrNm);
        cpFpXrBgr.get(new object[2] { "", "LABEL" }, ref strBgrLbl);
        strBgrLbl = Main.bezGet(strBgrLbl);
        DtaFilePointer.close(ref cpFpXrBgr);
      }

      // Returns five tab-separated columns: symbol, raster name, raster label, background name and
      // background label. With no BGR the last two columns are empty, so the text ends in two
      // tabs.
      return rSymbol + "\t" + strRstNm + "\t" + strRstLbl + "\t" + strBgrNm + "\t" + strBgrLbl;
    }
    /******************************************/
    /*** Methode rasterID                   ***/
    /******************************************/
    private string rasterID(object[] rstLst)
    {
      // Returns one more than the highest numeric raster name after asterisks are removed. For
      // example, {"*1*","*4*"} gives "5", and an empty list gives "1" because nMx starts at 0. The
      // cast truncates, so "*2.7*" counts as 2.
      int nMx = 0;
      foreach (string rstNm in rstLst)
      {
        int nId = (int)Main.cplAtoF(rstNm.Replace("*", ""));
        nMx = Math.Max(nMx, nId);
      }
      int m = nMx + 1; // neue ID incl. 0 wär's

      return m.ToString();
    }

    protected override void Dispose(bool disposing)
    {
      // Disposes the components only on an explicit dispose, then lets CplForm dispose the rest.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
  }
}
