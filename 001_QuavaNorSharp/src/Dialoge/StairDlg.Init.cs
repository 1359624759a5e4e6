/*
 * Fills the stair editor's stored data and its configuration with default values. It opens the
 * STAIR object's NOSQL store through editObj and makes sure the stair style table exists in
 * configuration. It then runs a fixed series of read-then-write pairs: each local starts at a
 * hard-coded default, lobjGet replaces it when the store has a value, and lobjSet writes the
 * result back under DEFAULT. Course 0 and its segment 0 are then filled from their own entries or
 * from DEFAULT, and missing course subtrees are copied whole from DEFAULT. Finally the dialog
 * settings under *STAIR* are completed and saved, and the store is closed.
 */
using Cpl_Net;

namespace QuavaNorSharp.Dialoge
{
    public partial class StairDlg : Basics.CplForm
    {
        /// <summary>
        /// Always returns a new, empty DataItem; all of its work is done through side effects on
        /// the store behind fp and on the *STAIR* and *ATH_STAIR_STYLES* configuration entries. The
        /// order of steps matters. DEFAULT keys are written before course 0 falls back to them, and
        /// before whole DEFAULT subtrees are copied into course 0. Moving a course block above the
        /// DEFAULT blocks would change which values the fallbacks find.
        /// </summary>
        private DataItem cpl_stair_init()
        {
            // keys is one scratch array shared by the style check and every directory listing
            // below. It starts empty, so when there is no styles entry the length test right after
            // still sees zero keys.
            object[] keys = new object[0];
            Ename ename = new Ename();
            DtaFilePointer fp = new DtaFilePointer();
            // A read-write store is opened only when editObj accepts the STAIR object. Otherwise
            // fp stays the instance constructed on the line above, and every later get and set
            // goes to that instance.
            if (Main.editObj(ref ename, "STAIR"))
            {
                fp = DtaFilePointer.open(DtaType.NOSQL, DtaFilePointer.kReadWrite, ename, null);
            }

            // settings holds the dialog's own state, not stair geometry. A missing entry becomes
            // an empty DataItem. Its MODE, COURSE_MODE, ACT, SEGM and VIEW keys are filled in near
            // the end and saved back under the same name.
            DataItem settings = Main.cfgGet("*STAIR*");
            if (settings == null)
            {
                settings = new DataItem();
            }

            // A null styles entry leaves keys empty, so it is handled the same way as an entry
            // that exists but has no keys.
            DataItem styles = Main.cfgGet("*ATH_STAIR_STYLES*");
            if (styles != null)
            {
                styles.getKeyList(ref keys);
            }

            // In both cases the table built by cpl_stair_styles is stored. A table that already
            // has at least one key is left alone.
            if (keys.Length == 0)
            {
                Main.cfgSet("*ATH_STAIR_STYLES*", cpl_stair_styles());
            }

            // COURSE block. Each value starts at its default and is passed by ref, so a stored
            // entry replaces it. The matching lobjSet further down writes the result back. For
            // example, with no HEIGHT stored, 2880.0 is written; with 3000.0 stored, 3000.0 is
            // read and written back unchanged.
            double height = 2880.0;
            fp.lobjGet(new object[3]
            {
                "DEFAULT",
                "COURSE",
                "HEIGHT"
            }, ref height);
            double length = 3900.0;
            fp.lobjGet(new object[3]
            {
                "DEFAULT",
                "COURSE",
                "LEN"
            }, ref length);
            double width = 1000.0;
            fp.lobjGet(new object[3]
            {
                "DEFAULT",
                "COURSE",
                "WIDTH"
            }, ref width);
            double walkDist = 400.0;
            fp.lobjGet(new object[3]
            {
                "DEFAULT",
                "COURSE",
                "WALK_D"
            }, ref walkDist);
            double walkRadius = 300.0;
            fp.lobjGet(new object[3]
            {
                "DEFAULT",
                "COURSE",
                "WALK_R"
            }, ref walkRadius);
            // walkRel is a string and walkHr below is an int. The type of the ref local decides
            // which lobjGet overload reads the entry, so changing a local's type changes how that
            // key is read.
            string walkRel = "I";
            fp.lobjGet(new object[3]
            {
                "DEFAULT",
                "COURSE",
                "WALK_REL"
            }, ref walkRel);
            int walkHr = 0;
            fp.lobjGet(new object[3]
            {
                "DEFAULT",
                "COURSE",
                "WALK_HR"
            }, ref walkHr);
            // The write-back keeps stored values as they are and adds defaults for missing keys.
            // That way the course 0 fallbacks to DEFAULT/COURSE further down always have a value
            // to read.
            fp.lobjSet(new object[3]
            {
                "DEFAULT",
                "COURSE",
                "HEIGHT"
            }, height);
            fp.lobjSet(new object[3]
            {
                "DEFAULT",
                "COURSE",
                "LEN"
            }, length);
            fp.lobjSet(new object[3]
            {
                "DEFAULT",
                "COURSE",
                "WIDTH"
            }, width);
            fp.lobjSet(new object[3]
            {
                "DEFAULT",
                "COURSE",
                "WALK_D"
            }, walkDist);
            fp.lobjSet(new object[3]
            {
                "DEFAULT",
                "COURSE",
                "WALK_R"
            }, walkRadius);
            fp.lobjSet(new object[3]
            {
                "DEFAULT",
                "COURSE",
                "WALK_REL"
            }, walkRel);
            fp.lobjSet(new object[3]
            {
                "DEFAULT",
                "COURSE",
                "WALK_HR"
            }, walkHr);
            // DISTORT block, following the same read-then-write pattern. aMin is declared here and
            // then reused by the SPIRAL and STEP blocks, each of which resets it first.
            double distortStairwell = 150.0;
            fp.lobjGet(new object[3]
            {
                "DEFAULT",
                "DISTORT",
                "STAIRWELL"
            }, ref distortStairwell);
            double aMin = 100.0;
            fp.lobjGet(new object[3]
            {
                "DEFAULT",
                "DISTORT",
                "A_MIN"
            }, ref aMin);
            string distortMethod = "RADIAL";
            fp.lobjGet(new object[3]
            {
                "DEFAULT",
                "DISTORT",
                "METHOD"
            }, ref distortMethod);
            double distortRadial = 500.0;
            fp.lobjGet(new object[3]
            {
                "DEFAULT",
                "DISTORT",
                "RADIAL"
            }, ref distortRadial);
            // Write order here differs from read order. This has no effect, because each path is
            // distinct and every value was read before any write.
            fp.lobjSet(new object[3]
            {
                "DEFAULT",
                "DISTORT",
                "METHOD"
            }, distortMethod);
            fp.lobjSet(new object[3]
            {
                "DEFAULT",
                "DISTORT",
                "STAIRWELL"
            }, distortStairwell);
            fp.lobjSet(new object[3]
            {
                "DEFAULT",
                "DISTORT",
                "RADIAL"
            }, distortRadial);
            fp.lobjSet(new object[3]
            {
                "DEFAULT",
                "DISTORT",
                "A_MIN"
            }, aMin);
            // SPIRAL block. Its RC, ANG and SIDE values also act as fallbacks for course 0 when
            // that course has no entries of its own.
            double spiralRcl = 300.0;
            fp.lobjGet(new object[3]
            {
                "DEFAULT",
                "SPIRAL",
                "RCL"
            }, ref spiralRcl);
            double spiralRc = 500.0;
            fp.lobjGet(new object[3]
            {
                "DEFAULT",
                "SPIRAL",
                "RC"
            }, ref spiralRc);
            // aMin is reset before the SPIRAL lookup. Without the reset, the DISTORT/A_MIN value
            // just read would become the SPIRAL default whenever SPIRAL/A_MIN is missing.
            aMin = 100.0;
            fp.lobjGet(new object[3]
            {
                "DEFAULT",
                "SPIRAL",
                "A_MIN"
            }, ref aMin);
            // The default is whatever Main.gRad returns for 270.0. A stored ANG replaces it and is
            // written back in the same form.
            double spiralAng = Main.gRad(270.0);
            fp.lobjGet(new object[3]
            {
                "DEFAULT",
                "SPIRAL",
                "ANG"
            }, ref spiralAng);
            // side starts as R and is reused later. When course 0's segment 0 has no SIDE of its
            // own, this DEFAULT value is what gets stored there.
            string side = "R";
            fp.lobjGet(new object[3]
            {
                "DEFAULT",
                "SPIRAL",
                "SIDE"
            }, ref side);
            fp.lobjSet(new object[3]
            {
                "DEFAULT",
                "SPIRAL",
                "RCL"
            }, spiralRcl);
            fp.lobjSet(new object[3]
            {
                "DEFAULT",
                "SPIRAL",
                "RC"
            }, spiralRc);
            fp.lobjSet(new object[3]
            {
                "DEFAULT",
                "SPIRAL",
                "A_MIN"
            }, aMin);
            fp.lobjSet(new object[3]
            {
                "DEFAULT",
                "SPIRAL",
                "ANG"
            }, spiralAng);
            fp.lobjSet(new object[3]
            {
                "DEFAULT",
                "SPIRAL",
                "SIDE"
            }, side);
            string spindleType = "";
            bool ok = fp.lobjGet(new object[3]
            {
                "DEFAULT",
                "SPINDLE",
                "TYPE"
            }, ref spindleType);
            // Any TYPE outside UN, FIX and OV becomes OV, including an empty string left by a
            // failed lookup. For example, a stored XYZ is rewritten as OV, while a stored FIX is
            // kept.
            spindleType = ((!Basics.CplArray.Contains<string>(new string[3]
            {
                "UN",
                "FIX",
                "OV"
            }, spindleType)) ? "OV" : spindleType);
            double spindleRadius = 1000.0;
            ok = fp.lobjGet(new object[3]
            {
                "DEFAULT",
                "SPINDLE",
                "RADIUS"
            }, ref spindleRadius);
            double spindleKern = 30.0;
            ok = fp.lobjGet(new object[3]
            {
                "DEFAULT",
                "SPINDLE",
                "KERN"
            }, ref spindleKern);
            // STEP must be read before U, DEPTH and INSIDE, because their defaults are derived
            // from it.
            double spindleStep = 100.0;
            ok = fp.lobjGet(new object[3]
            {
                "DEFAULT",
                "SPINDLE",
                "STEP"
            }, ref spindleStep);
            double spindleFill = 100.0;
            ok = fp.lobjGet(new object[3]
            {
                "DEFAULT",
                "SPINDLE",
                "FILL"
            }, ref spindleFill);
            // U defaults to 0.4 times the spindle step just read. With step 100 this gives 40.
            // With a stored step of 120 and no U, 48 is written.
            double spindleU = 0.4 * spindleStep;
            ok = fp.lobjGet(new object[3]
            {
                "DEFAULT",
                "SPINDLE",
                "U"
            }, ref spindleU);
            // DEPTH defaults to three steps: 300 for step 100, or 360 for a stored step of 120.
            double spindleDepth = 3.0 * spindleStep;
            ok = fp.lobjGet(new object[3]
            {
                "DEFAULT",
                "SPINDLE",
                "DEPTH"
            }, ref spindleDepth);
            // INSIDE defaults to the step itself: 100 unless a stored STEP says otherwise.
            double spindleInside = spindleStep;
            ok = fp.lobjGet(new object[3]
            {
                "DEFAULT",
                "SPINDLE",
                "INSIDE"
            }, ref spindleInside);
            // All seven SPINDLE keys are written back. This subtree is later copied whole into
            // course 0 when that course has no SPINDLE keys.
            ok = fp.lobjSet(new object[3]
            {
                "DEFAULT",
                "SPINDLE",
                "TYPE"
            }, spindleType);
            ok = fp.lobjSet(new object[3]
            {
                "DEFAULT",
                "SPINDLE",
                "RADIUS"
            }, spindleRadius);
            ok = fp.lobjSet(new object[3]
            {
                "DEFAULT",
                "SPINDLE",
                "KERN"
            }, spindleKern);
            ok = fp.lobjSet(new object[3]
            {
                "DEFAULT",
                "SPINDLE",
                "STEP"
            }, spindleStep);
            ok = fp.lobjSet(new object[3]
            {
                "DEFAULT",
                "SPINDLE",
                "FILL"
            }, spindleFill);
            ok = fp.lobjSet(new object[3]
            {
                "DEFAULT",
                "SPINDLE",
                "U"
            }, spindleU);
            ok = fp.lobjSet(new object[3]
            {
                "DEFAULT",
                "SPINDLE",
                "DEPTH"
            }, spindleDepth);
            ok = fp.lobjSet(new object[3]
            {
                "DEFAULT",
                "SPINDLE",
                "INSIDE"
            }, spindleInside);
            string platformCons = "";
            ok = fp.lobjGet(new object[3]
            {
                "DEFAULT",
                "PLATFORM",
                "CONS"
            }, ref platformCons);
            // CONS is limited to PLATFORM, LANDING or WALL. Anything else, including a missing
            // value, is stored as PLATFORM.
            platformCons = ((!Basics.CplArray.Contains<string>(new string[3]
            {
                "PLATFORM",
                "LANDING",
                "WALL"
            }, platformCons)) ? "PLATFORM" : platformCons);
            // Only STAIRWELL and THICK have nonzero defaults. DX, FLOOR, CEIL and WALL default to
            // 0.0.
            double platformStairwell = 100.0;
            ok = fp.lobjGet(new object[3]
            {
                "DEFAULT",
                "PLATFORM",
                "STAIRWELL"
            }, ref platformStairwell);
            double platformThick = 100.0;
            ok = fp.lobjGet(new object[3]
            {
                "DEFAULT",
                "PLATFORM",
                "THICK"
            }, ref platformThick);
            double platformDx = 0.0;
            ok = fp.lobjGet(new object[3]
            {
                "DEFAULT",
                "PLATFORM",
                "DX"
            }, ref platformDx);
            double platformFloor = 0.0;
            ok = fp.lobjGet(new object[3]
            {
                "DEFAULT",
                "PLATFORM",
                "FLOOR"
            }, ref platformFloor);
            double platformCeil = 0.0;
            ok = fp.lobjGet(new object[3]
            {
                "DEFAULT",
                "PLATFORM",
                "CEIL"
            }, ref platformCeil);
            double platformWall = 0.0;
            ok = fp.lobjGet(new object[3]
            {
                "DEFAULT",
                "PLATFORM",
                "WALL"
            }, ref platformWall);
            // The PLATFORM write-back stores the validated CONS value, so an invalid value read
            // above is replaced in the store.
            ok = fp.lobjSet(new object[3]
            {
                "DEFAULT",
                "PLATFORM",
                "CONS"
            }, platformCons);
            ok = fp.lobjSet(new object[3]
            {
                "DEFAULT",
                "PLATFORM",
                "STAIRWELL"
            }, platformStairwell);
            ok = fp.lobjSet(new object[3]
            {
                "DEFAULT",
                "PLATFORM",
                "THICK"
            }, platformThick);
            ok = fp.lobjSet(new object[3]
            {
                "DEFAULT",
                "PLATFORM",
                "DX"
            }, platformDx);
            ok = fp.lobjSet(new object[3]
            {
                "DEFAULT",
                "PLATFORM",
                "FLOOR"
            }, platformFloor);
            ok = fp.lobjSet(new object[3]
            {
                "DEFAULT",
                "PLATFORM",
                "CEIL"
            }, platformCeil);
            ok = fp.lobjSet(new object[3]
            {
                "DEFAULT",
                "PLATFORM",
                "WALL"
            }, platformWall);
            string floorCons = "";
            ok = fp.lobjGet(new object[3]
            {
                "DEFAULT",
                "FLOOR",
                "CONS"
            }, ref floorCons);
            // FLOOR/CONS allows FLOOR, PLATFORM or LANDING and falls back to FLOOR. This is a
            // different set from PLATFORM/CONS, and WALL is not accepted here.
            floorCons = ((!Basics.CplArray.Contains<string>(new string[3]
            {
                "FLOOR",
                "PLATFORM",
                "LANDING"
            }, floorCons)) ? "FLOOR" : floorCons);
            // Every numeric FLOOR value defaults to 0.0.
            double floorThick = 0.0;
            ok = fp.lobjGet(new object[3]
            {
                "DEFAULT",
                "FLOOR",
                "THICK"
            }, ref floorThick);
            double floorDx = 0.0;
            ok = fp.lobjGet(new object[3]
            {
                "DEFAULT",
                "FLOOR",
                "DX"
            }, ref floorDx);
            double floorFloor = 0.0;
            ok = fp.lobjGet(new object[3]
            {
                "DEFAULT",
                "FLOOR",
                "FLOOR"
            }, ref floorFloor);
            double floorCeil = 0.0;
            ok = fp.lobjGet(new object[3]
            {
                "DEFAULT",
                "FLOOR",
                "CEIL"
            }, ref floorCeil);
            double floorWall = 0.0;
            ok = fp.lobjGet(new object[3]
            {
                "DEFAULT",
                "FLOOR",
                "WALL"
            }, ref floorWall);
            ok = fp.lobjSet(new object[3]
            {
                "DEFAULT",
                "FLOOR",
                "THICK"
            }, floorThick);
            ok = fp.lobjSet(new object[3]
            {
                "DEFAULT",
                "FLOOR",
                "DX"
            }, floorDx);
            ok = fp.lobjSet(new object[3]
            {
                "DEFAULT",
                "FLOOR",
                "CONS"
            }, floorCons);
            ok = fp.lobjSet(new object[3]
            {
                "DEFAULT",
                "FLOOR",
                "FLOOR"
            }, floorFloor);
            ok = fp.lobjSet(new object[3]
            {
                "DEFAULT",
                "FLOOR",
                "CEIL"
            }, floorCeil);
            ok = fp.lobjSet(new object[3]
            {
                "DEFAULT",
                "FLOOR",
                "WALL"
            }, floorWall);
            // STEP block. The code does not relate S to S_MIN and S_MAX: a stored S outside that
            // range is written back as it is. The same holds for A against A_MIN and A_MAX, and
            // for VAL against VAL_MIN and VAL_MAX.
            double sMin = 150.0;
            ok = fp.lobjGet(new object[3]
            {
                "DEFAULT",
                "STEP",
                "S_MIN"
            }, ref sMin);
            double sMax = 210.0;
            ok = fp.lobjGet(new object[3]
            {
                "DEFAULT",
                "STEP",
                "S_MAX"
            }, ref sMax);
            double s = 180.0;
            ok = fp.lobjGet(new object[3]
            {
                "DEFAULT",
                "STEP",
                "S"
            }, ref s);
            double sThick = 10.0;
            ok = fp.lobjGet(new object[3]
            {
                "DEFAULT",
                "STEP",
                "S_THICK"
            }, ref sThick);
            double stepA = 260.0;
            ok = fp.lobjGet(new object[3]
            {
                "DEFAULT",
                "STEP",
                "A"
            }, ref stepA);
            // aMin is reset to 220.0 so that the SPIRAL value read earlier does not become the
            // STEP/A_MIN default.
            aMin = 220.0;
            ok = fp.lobjGet(new object[3]
            {
                "DEFAULT",
                "STEP",
                "A_MIN"
            }, ref aMin);
            double aMax = 300.0;
            ok = fp.lobjGet(new object[3]
            {
                "DEFAULT",
                "STEP",
                "A_MAX"
            }, ref aMax);
            double aThick = 10.0;
            ok = fp.lobjGet(new object[3]
            {
                "DEFAULT",
                "STEP",
                "A_THICK"
            }, ref aThick);
            // A_FIX defaults to A_MAX as just read, not to the literal 300.0. For example, a
            // stored A_MAX of 280 with no A_FIX writes 280 for both.
            double aFix = aMax;
            ok = fp.lobjGet(new object[3]
            {
                "DEFAULT",
                "STEP",
                "A_FIX"
            }, ref aFix);
            // IS_A_FIX is an int flag that starts at 0.
            int isAFix = 0;
            ok = fp.lobjGet(new object[3]
            {
                "DEFAULT",
                "STEP",
                "IS_A_FIX"
            }, ref isAFix);
            double stepU = 0.0;
            ok = fp.lobjGet(new object[3]
            {
                "DEFAULT",
                "STEP",
                "U"
            }, ref stepU);
            double stepVal = 620.0;
            ok = fp.lobjGet(new object[3]
            {
                "DEFAULT",
                "STEP",
                "VAL"
            }, ref stepVal);
            double valMin = 590.0;
            ok = fp.lobjGet(new object[3]
            {
                "DEFAULT",
                "STEP",
                "VAL_MIN"
            }, ref valMin);
            double valMax = 650.0;
            ok = fp.lobjGet(new object[3]
            {
                "DEFAULT",
                "STEP",
                "VAL_MAX"
            }, ref valMax);
            // START and END both default to S. These values are reused below as course 0's
            // fallback when that course has no START/STEP or END/STEP.
            string startStep = "S";
            ok = fp.lobjGet(new object[3]
            {
                "DEFAULT",
                "STEP",
                "START"
            }, ref startStep);
            string endStep = "S";
            ok = fp.lobjGet(new object[3]
            {
                "DEFAULT",
                "STEP",
                "END",
            }, ref endStep);
            // The write-back stores every STEP key. Course 0 later copies U, A_THICK and S_THICK
            // from here individually.
            ok = fp.lobjSet(new object[3]
            {
                "DEFAULT",
                "STEP",
                "S"
            }, s);
            ok = fp.lobjSet(new object[3]
            {
                "DEFAULT",
                "STEP",
                "S_MIN"
            }, sMin);
            ok = fp.lobjSet(new object[3]
            {
                "DEFAULT",
                "STEP",
                "S_MAX"
            }, sMax);
            ok = fp.lobjSet(new object[3]
            {
                "DEFAULT",
                "STEP",
                "S_THICK"
            }, sThick);
            ok = fp.lobjSet(new object[3]
            {
                "DEFAULT",
                "STEP",
                "A"
            }, stepA);
            ok = fp.lobjSet(new object[3]
            {
                "DEFAULT",
                "STEP",
                "A_MIN"
            }, aMin);
            ok = fp.lobjSet(new object[3]
            {
                "DEFAULT",
                "STEP",
                "A_MAX"
            }, aMax);
            ok = fp.lobjSet(new object[3]
            {
                "DEFAULT",
                "STEP",
                "A_THICK"
            }, aThick);
            ok = fp.lobjSet(new object[3]
            {
                "DEFAULT",
                "STEP",
                "A_FIX"
            }, aFix);
            ok = fp.lobjSet(new object[3]
            {
                "DEFAULT",
                "STEP",
                "IS_A_FIX"
            }, isAFix);
            ok = fp.lobjSet(new object[3]
            {
                "DEFAULT",
                "STEP",
                "U"
            }, stepU);
            ok = fp.lobjSet(new object[3]
            {
                "DEFAULT",
                "STEP",
                "VAL"
            }, stepVal);
            ok = fp.lobjSet(new object[3]
            {
                "DEFAULT",
                "STEP",
                "VAL_MIN"
            }, valMin);
            ok = fp.lobjSet(new object[3]
            {
                "DEFAULT",
                "STEP",
                "VAL_MAX"
            }, valMax);
            ok = fp.lobjSet(new object[3]
            {
                "DEFAULT",
                "STEP",
                "START"
            }, startStep);
            ok = fp.lobjSet(new object[3]
            {
                "DEFAULT",
                "STEP",
                "END",
            }, endStep);
            string railRel = "";
            ok = fp.lobjGet(new object[3]
            {
                "DEFAULT",
                "RAIL",
                "REL"
            }, ref railRel);
            // REL is limited to STAIR, STEP or STRING, and anything else becomes STRING.
            railRel = ((!Basics.CplArray.Contains<string>(new string[3]
            {
                "STAIR",
                "STEP",
                "STRING"
            }, railRel)) ? "STRING" : railRel);
            double hrdFree = 0.0;
            ok = fp.lobjGet(new object[3]
            {
                "DEFAULT",
                "RAIL",
                "HRD_FREE"
            }, ref hrdFree);
            // Only HRD_WALL, HR_HEIGHT and D have nonzero defaults here; HRD_FREE starts at 0.0.
            double hrdWall = 100.0;
            ok = fp.lobjGet(new object[3]
            {
                "DEFAULT",
                "RAIL",
                "HRD_WALL"
            }, ref hrdWall);
            double hrHeight = 900.0;
            ok = fp.lobjGet(new object[3]
            {
                "DEFAULT",
                "RAIL",
                "HR_HEIGHT"
            }, ref hrHeight);
            double railD = 40.0;
            ok = fp.lobjGet(new object[3]
            {
                "DEFAULT",
                "RAIL",
                "D"
            }, ref railD);
            string railSide = "";
            ok = fp.lobjGet(new object[3]
            {
                "DEFAULT",
                "RAIL",
                "SIDE"
            }, ref railSide);
            // SIDE is limited to FREE or WALL and falls back to FREE. An empty result from a
            // failed lookup therefore becomes FREE.
            railSide = ((!Basics.CplArray.Contains<string>(new string[2]
            {
                "FREE",
                "WALL"
            }, railSide)) ? "FREE" : railSide);
            ok = fp.lobjSet(new object[3]
            {
                "DEFAULT",
                "RAIL",
                "REL"
            }, railRel);
            ok = fp.lobjSet(new object[3]
            {
                "DEFAULT",
                "RAIL",
                "HRD_FREE"
            }, hrdFree);
            ok = fp.lobjSet(new object[3]
            {
                "DEFAULT",
                "RAIL",
                "HRD_WALL"
            }, hrdWall);
            ok = fp.lobjSet(new object[3]
            {
                "DEFAULT",
                "RAIL",
                "HR_HEIGHT"
            }, hrHeight);
            ok = fp.lobjSet(new object[3]
            {
                "DEFAULT",
                "RAIL",
                "SIDE"
            }, railSide);
            ok = fp.lobjSet(new object[3]
            {
                "DEFAULT",
                "RAIL",
                "D"
            }, railD);
            // BEAM values use four-part paths, one level per beam kind: STRING, GIRDER, LADDER.
            // The same layout is copied into course 0 later.
            double stringTop = 100.0;
            ok = fp.lobjGet(new object[4]
            {
                "DEFAULT",
                "BEAM",
                "STRING",
                "TOP"
            }, ref stringTop);
            double stringBot = 100.0;
            ok = fp.lobjGet(new object[4]
            {
                "DEFAULT",
                "BEAM",
                "STRING",
                "BOT"
            }, ref stringBot);
            double stringWidth = 60.0;
            ok = fp.lobjGet(new object[4]
            {
                "DEFAULT",
                "BEAM",
                "STRING",
                "WIDTH"
            }, ref stringWidth);
            double stringDist = 0.0;
            ok = fp.lobjGet(new object[4]
            {
                "DEFAULT",
                "BEAM",
                "STRING",
                "DIST"
            }, ref stringDist);
            double stringHeight = 300.0;
            ok = fp.lobjGet(new object[4]
            {
                "DEFAULT",
                "BEAM",
                "STRING",
                "HEIGHT"
            }, ref stringHeight);
            // IS_BOT is an int flag that starts at 1, unlike the zero-valued flags elsewhere.
            int stringIsBot = 1;
            ok = fp.lobjGet(new object[4]
            {
                "DEFAULT",
                "BEAM",
                "STRING",
                "IS_BOT"
            }, ref stringIsBot);
            string girderType = "S";
            ok = fp.lobjGet(new object[4]
            {
                "DEFAULT",
                "BEAM",
                "GIRDER",
                "TYPE"
            }, ref girderType);
            // TYPE is limited to M or S and falls back to S.
            girderType = ((!Basics.CplArray.Contains<string>(new string[2]
            {
                "M",
                "S"
            }, girderType)) ? "S" : girderType);
            double girderWidth = 60.0;
            ok = fp.lobjGet(new object[4]
            {
                "DEFAULT",
                "BEAM",
                "GIRDER",
                "WIDTH"
            }, ref girderWidth);
            double girderBot = 100.0;
            ok = fp.lobjGet(new object[4]
            {
                "DEFAULT",
                "BEAM",
                "GIRDER",
                "BOT"
            }, ref girderBot);
            double girderHeight = 60.0;
            ok = fp.lobjGet(new object[4]
            {
                "DEFAULT",
                "BEAM",
                "GIRDER",
                "HEIGHT"
            }, ref girderHeight);
            string girderLead = "";
            ok = fp.lobjGet(new object[4]
            {
                "DEFAULT",
                "BEAM",
                "GIRDER",
                "LEAD"
            }, ref girderLead);
            // LEAD accepts STEP, LIN or TRAV. The fallback is LIN, which is not the first entry in
            // the list.
            girderLead = ((!Basics.CplArray.Contains<string>(new string[3]
            {
                "STEP",
                "LIN",
                "TRAV"
            }, girderLead)) ? "LIN" : girderLead);
            double girderLeft = 200.0;
            ok = fp.lobjGet(new object[4]
            {
                "DEFAULT",
                "BEAM",
                "GIRDER",
                "LEFT"
            }, ref girderLeft);
            double girderOff = 0.0;
            ok = fp.lobjGet(new object[4]
            {
                "DEFAULT",
                "BEAM",
                "GIRDER",
                "OFF"
            }, ref girderOff);
            double girderRight = 200.0;
            ok = fp.lobjGet(new object[4]
            {
                "DEFAULT",
                "BEAM",
                "GIRDER",
                "RIGHT"
            }, ref girderRight);
            // LADDER/WIDTH defaults to the girder width just read, and LADDER/HEIGHT defaults to
            // the ladder width. For example, a stored GIRDER/WIDTH of 80 with nothing stored for
            // the ladder writes 80 for both.
            double ladderWidth = girderWidth;
            ok = fp.lobjGet(new object[4]
            {
                "DEFAULT",
                "BEAM",
                "LADDER",
                "WIDTH"
            }, ref ladderWidth);
            double ladderHeight = ladderWidth;
            ok = fp.lobjGet(new object[4]
            {
                "DEFAULT",
                "BEAM",
                "LADDER",
                "HEIGHT"
            }, ref ladderHeight);
            double ladderDist = 0.0;
            ok = fp.lobjGet(new object[4]
            {
                "DEFAULT",
                "BEAM",
                "LADDER",
                "DIST"
            }, ref ladderDist);
            double ladderOff = 0.0;
            ok = fp.lobjGet(new object[4]
            {
                "DEFAULT",
                "BEAM",
                "LADDER",
                "OFF"
            }, ref ladderOff);
            // MOUNT uses a three-part path, so it sits next to the STRING, GIRDER and LADDER
            // subtrees rather than inside one of them.
            string mount = "";
            ok = fp.lobjGet(new object[3]
            {
                "DEFAULT",
                "BEAM",
                "MOUNT"
            }, ref mount);
            // N is also accepted, and any other value becomes STRING. The validated mount also
            // serves as the fallback when course 0's copied BEAM has no MOUNT.
            mount = ((!Basics.CplArray.Contains<string>(new string[4]
            {
                "N",
                "STRING",
                "GIRDER",
                "LADDER"
            }, mount)) ? "STRING" : mount);
            ok = fp.lobjSet(new object[4]
            {
                "DEFAULT",
                "BEAM",
                "STRING",
                "TOP"
            }, stringTop);
            ok = fp.lobjSet(new object[4]
            {
                "DEFAULT",
                "BEAM",
                "STRING",
                "BOT"
            }, stringBot);
            ok = fp.lobjSet(new object[4]
            {
                "DEFAULT",
                "BEAM",
                "STRING",
                "WIDTH"
            }, stringWidth);
            ok = fp.lobjSet(new object[4]
            {
                "DEFAULT",
                "BEAM",
                "STRING",
                "DIST"
            }, stringDist);
            ok = fp.lobjSet(new object[4]
            {
                "DEFAULT",
                "BEAM",
                "STRING",
                "HEIGHT"
            }, stringHeight);
            ok = fp.lobjSet(new object[4]
            {
                "DEFAULT",
                "BEAM",
                "STRING",
                "IS_BOT"
            }, stringIsBot);
            ok = fp.lobjSet(new object[4]
            {
                "DEFAULT",
                "BEAM",
                "GIRDER",
                "TYPE"
            }, girderType);
            ok = fp.lobjSet(new object[4]
            {
                "DEFAULT",
                "BEAM",
                "GIRDER",
                "WIDTH"
            }, girderWidth);
            ok = fp.lobjSet(new object[4]
            {
                "DEFAULT",
                "BEAM",
                "GIRDER",
                "BOT"
            }, girderBot);
            ok = fp.lobjSet(new object[4]
            {
                "DEFAULT",
                "BEAM",
                "GIRDER",
                "HEIGHT"
            }, girderHeight);
            ok = fp.lobjSet(new object[4]
            {
                "DEFAULT",
                "BEAM",
                "GIRDER",
                "LEFT"
            }, girderLeft);
            ok = fp.lobjSet(new object[4]
            {
                "DEFAULT",
                "BEAM",
                "GIRDER",
                "RIGHT"
            }, girderRight);
            ok = fp.lobjSet(new object[4]
            {
                "DEFAULT",
                "BEAM",
                "GIRDER",
                "OFF"
            }, girderOff);
            ok = fp.lobjSet(new object[4]
            {
                "DEFAULT",
                "BEAM",
                "GIRDER",
                "LEAD"
            }, girderLead);
            ok = fp.lobjSet(new object[4]
            {
                "DEFAULT",
                "BEAM",
                "LADDER",
                "WIDTH"
            }, ladderWidth);
            ok = fp.lobjSet(new object[4]
            {
                "DEFAULT",
                "BEAM",
                "LADDER",
                "HEIGHT"
            }, ladderHeight);
            ok = fp.lobjSet(new object[4]
            {
                "DEFAULT",
                "BEAM",
                "LADDER",
                "DIST"
            }, ladderDist);
            ok = fp.lobjSet(new object[4]
            {
                "DEFAULT",
                "BEAM",
                "LADDER",
                "OFF"
            }, ladderOff);
            ok = fp.lobjSet(new object[3]
            {
                "DEFAULT",
                "BEAM",
                "MOUNT"
            }, mount);
            // For each beam kind, the presence of START_DIST alone decides whether the four start
            // and end entries are seeded.
            string[] startBeams = new string[3]
            {
                "STRING",
                "GIRDER",
                "LADDER"
            };
            foreach (string beam in startBeams)
            {
                double startDist = 0.0;
                // If START_DIST exists, nothing is written for that beam, even when START_DIR,
                // END_DIST or END_DIR is missing. If it is absent, all four entries are set: 0.0,
                // HOR, 0.0 and VER.
                if (!fp.lobjGet(new object[4]
                    {
                    "DEFAULT",
                    "BEAM",
                    beam,
                    "START_DIST"
                    }, ref startDist))
                {
                    fp.lobjSet(new object[4]
                    {
                    "DEFAULT",
                    "BEAM",
                    beam,
                    "START_DIST"
                    }, 0.0);
                    fp.lobjSet(new object[4]
                    {
                    "DEFAULT",
                    "BEAM",
                    beam,
                    "START_DIR"
                    }, "HOR");
                    fp.lobjSet(new object[4]
                    {
                    "DEFAULT",
                    "BEAM",
                    beam,
                    "END_DIST"
                    }, 0.0);
                    fp.lobjSet(new object[4]
                    {
                    "DEFAULT",
                    "BEAM",
                    beam,
                    "END_DIR"
                    }, "VER");
                }
            }

            // Each beam kind gets a DEPART and an ARRIVE subtree. A STYLE of STYLE_01 is written
            // into either one only when that subtree lists no keys.
            string[] styleBeams = new string[3]
            {
                "STRING",
                "LADDER",
                "GIRDER"
            };
            foreach (string beam in styleBeams)
            {
                if (fp != null)
                {
                    fp.dir(new object[4]
                    {
                    "DEFAULT",
                    "BEAM",
                    beam,
                    "DEPART"
                    }, ref keys);
                    // Empty-string entries are removed from the listing, so a listing that
                    // contains nothing else counts as empty and still gets the default style.
                    keys = Basics.CplArray.Remove(keys, "");
                }

                if (keys.Length == 0)
                {
                    fp.lobjSet(new object[5]
                    {
                    "DEFAULT",
                    "BEAM",
                    beam,
                    "DEPART",
                    "STYLE"
                    }, "STYLE_01");
                }

                if (fp != null)
                {
                    fp.dir(new object[4]
                    {
                    "DEFAULT",
                    "BEAM",
                    beam,
                    "ARRIVE"
                    }, ref keys);
                    keys = Basics.CplArray.Remove(keys, "");
                }

                if (keys.Length == 0)
                {
                    // ARRIVE is tested independently of DEPART, so a beam that has only a DEPART
                    // style still gets STYLE_01 for ARRIVE.
                    fp.lobjSet(new object[5]
                    {
                    "DEFAULT",
                    "BEAM",
                    beam,
                    "ARRIVE",
                    "STYLE"
                    }, "STYLE_01");
                }
            }

            // Only course 0 and segment 0 are filled in here. course and segm are path components,
            // so C/0/SEGM/0 is where the per-segment values below live.
            int course = 0;
            int segm = 0;
            string courseType = "COURSE";
            // TYPE has no DEFAULT counterpart; when the course has no TYPE, COURSE is used.
            ok = fp.lobjGet(new object[3]
            {
                "C",
                course,
                "TYPE"
            }, ref courseType);
            // The course's own HEIGHT comes first. On a miss, the DEFAULT/COURSE/HEIGHT entry
            // written above supplies the value.
            if (!fp.lobjGet(new object[3]
            {
                "C",
                course,
                "HEIGHT"
            }, ref height))
            {
                fp.lobjGet(new object[3]
                {
                "DEFAULT",
                "COURSE",
                "HEIGHT"
                }, ref height);
            }

            // lenI starts at 0.0. When the segment has no LEN/I, it takes DEFAULT/COURSE/LEN,
            // which is 3900.0 unless a different value was stored.
            double lenI = 0.0;
            if (!fp.lobjGet(new object[6]
            {
                "C",
                course,
                "SEGM",
                segm,
                "LEN",
                "I"
            }, ref lenI))
            {
                fp.lobjGet(new object[3]
                {
                "DEFAULT",
                "COURSE",
                "LEN"
                }, ref lenI);
            }

            // LEN/A uses the same fallback as LEN/I. A new segment therefore gets the same default
            // length on both parts.
            double lenA = 0.0;
            ok = fp.lobjGet(new object[6]
            {
                "C",
                course,
                "SEGM",
                segm,
                "LEN",
                "A"
            }, ref lenA);
            if (!ok)
            {
                fp.lobjGet(new object[3]
                {
                "DEFAULT",
                "COURSE",
                "LEN"
                }, ref lenA);
            }

            // LEN/SIDE has no DEFAULT fallback and starts as A.
            string lenSide = "A";
            ok = fp.lobjGet(new object[6]
            {
                "C",
                course,
                "SEGM",
                segm,
                "LEN",
                "SIDE"
            }, ref lenSide);
            // WIDTH is a segment-level key. It falls back to DEFAULT/COURSE/WIDTH, which is 1000.0
            // unless a different value was stored.
            if (!fp.lobjGet(new object[5]
            {
                "C",
                course,
                "SEGM",
                segm,
                "WIDTH"
            }, ref width))
            {
                fp.lobjGet(new object[3]
                {
                "DEFAULT",
                "COURSE",
                "WIDTH"
                }, ref width);
            }

            // Pi/2 (90 degrees) in radians. It is read from DIR and written back under DIR.
            double angle = 1.5707963267948966;
            fp.lobjGet(new object[5]
            {
                "C",
                course,
                "SEGM",
                segm,
                "DIR"
            }, ref angle);
            // The segment's SIDE comes first. On a miss, DEFAULT/SPIRAL/SIDE is used, which is R
            // unless a different value was stored.
            if (!fp.lobjGet(new object[5]
            {
                "C",
                course,
                "SEGM",
                segm,
                "SIDE"
            }, ref side))
            {
                fp.lobjGet(new object[3]
                {
                "DEFAULT",
                "SPIRAL",
                "SIDE"
                }, ref side);
            }

            // RC, ANG and S are course-level keys, one level above the segment. Each falls back to
            // its DEFAULT entry.
            if (!fp.lobjGet(new object[3]
            {
                "C",
                course,
                "RC"
            }, ref spiralRc))
            {
                fp.lobjGet(new object[3]
                {
                "DEFAULT",
                "SPIRAL",
                "RC"
                }, ref spiralRc);
            }

            if (!fp.lobjGet(new object[3]
            {
                "C",
                course,
                "ANG"
            }, ref spiralAng))
            {
                fp.lobjGet(new object[3]
                {
                "DEFAULT",
                "SPIRAL",
                "ANG"
                }, ref spiralAng);
            }

            if (!fp.lobjGet(new object[3]
            {
                "C",
                course,
                "S"
            }, ref s))
            {
                fp.lobjGet(new object[3]
                {
                "DEFAULT",
                "STEP",
                "S"
                }, ref s);
            }

            string cType = "";
            fp.lobjGet(new object[3]
            {
                "C",
                course,
                "CTYPE"
            }, ref cType);
            // CTYPE is limited to LIN or SP, and anything else, including a missing value, becomes
            // LIN.
            cType = ((!Basics.CplArray.Contains<string>(new string[2]
            {
                "LIN",
                "SP"
            }, cType)) ? "LIN" : cType);
            // The course path is START/STEP, while its DEFAULT fallback is STEP/START. The two
            // names appear in opposite order in the two paths.
            if (!fp.lobjGet(new object[4]
            {
                "C",
                course,
                "START",
                "STEP"
            }, ref startStep))
            {
                fp.lobjGet(new object[3]
                {
                "DEFAULT",
                "STEP",
                "START"
                }, ref startStep);
            }

            // START/ANGLE and END/ANGLE have no DEFAULT entry and start at 0.0.
            double startAngle = 0.0;
            ok = fp.lobjGet(new object[4]
            {
                "C",
                course,
                "START",
                "ANGLE"
            }, ref startAngle);
            if (!fp.lobjGet(new object[4]
            {
                "C",
                course,
                "END",
                "STEP"
            }, ref endStep))
            {
                fp.lobjGet(new object[3]
                {
                "DEFAULT",
                "STEP",
                "END"
                }, ref endStep);
            }

            double endAngle = 0.0;
            fp.lobjGet(new object[4]
            {
                "C",
                course,
                "END",
                "ANGLE"
            }, ref endAngle);
            // Every course 0 value gathered above is written back, so later reads find it on
            // course 0 itself without falling back to DEFAULT.
            ok = fp.lobjSet(new object[3]
            {
                "C",
                course,
                "TYPE"
            }, courseType);
            // LEN is stored as three entries under the segment: I, A and SIDE.
            ok = fp.lobjSet(new object[6]
            {
                "C",
                course,
                "SEGM",
                segm,
                "LEN",
                "I"
            }, lenI);
            ok = fp.lobjSet(new object[6]
            {
                "C",
                course,
                "SEGM",
                segm,
                "LEN",
                "A"
            }, lenA);
            ok = fp.lobjSet(new object[6]
            {
                "C",
                course,
                "SEGM",
                segm,
                "LEN",
                "SIDE"
            }, lenSide);
            ok = fp.lobjSet(new object[5]
            {
                "C",
                course,
                "SEGM",
                segm,
                "SIDE"
            }, side);
            ok = fp.lobjSet(new object[5]
            {
                "C",
                course,
                "SEGM",
                segm,
                "WIDTH"
            }, width);
            ok = fp.lobjSet(new object[5]
            {
                "C",
                course,
                "SEGM",
                segm,
                "DIR"
            }, angle);
            // HEIGHT, RC, S, CTYPE and ANG are written at course level, matching the paths they
            // were read from.
            ok = fp.lobjSet(new object[3]
            {
                "C",
                course,
                "HEIGHT"
            }, height);
            ok = fp.lobjSet(new object[3]
            {
                "C",
                course,
                "RC"
            }, spiralRc);
            ok = fp.lobjSet(new object[3]
            {
                "C",
                course,
                "S"
            }, s);
            ok = fp.lobjSet(new object[3]
            {
                "C",
                course,
                "CTYPE"
            }, cType);
            ok = fp.lobjSet(new object[3]
            {
                "C",
                course,
                "ANG"
            }, spiralAng);
            ok = fp.lobjSet(new object[4]
            {
                "C",
                course,
                "START",
                "STEP"
            }, startStep);
            ok = fp.lobjSet(new object[4]
            {
                "C",
                course,
                "END",
                "STEP"
            }, endStep);
            ok = fp.lobjSet(new object[4]
            {
                "C",
                course,
                "START",
                "ANGLE"
            }, startAngle);
            ok = fp.lobjSet(new object[4]
            {
                "C",
                course,
                "END",
                "ANGLE"
            }, endAngle);
            // keys is cleared first, so the length test below reflects only the course 0 BEAM
            // listing.
            keys = new object[0];
            if (fp != null)
            {
                fp.dir(new object[3]
                {
                    "C",
                    course,
                    "BEAM"
                }, ref keys);
            }

            if (keys.Length == 0)
            {
                // When course 0 has no BEAM keys, the entire DEFAULT/BEAM subtree is copied into
                // it. This includes MOUNT, the start and end entries and the DEPART and ARRIVE
                // styles.
                DataItem defaultBeam = fp.get(new object[2]
                {
                    "DEFAULT",
                    "BEAM"
                });
                ok = fp.set(new object[3]
                {
                    "C",
                    course,
                    "BEAM"
                }, defaultBeam);
                // MOUNT is read from the copy just made. If that read misses, mount keeps the
                // validated DEFAULT value from above.
                fp.lobjGet(new object[4]
                {
                    "C",
                    course,
                    "BEAM",
                    "MOUNT"
                }, ref mount);
                bool isStringOrLadder = Basics.CplArray.Contains<string>(new string[2]
                {
                    "STRING",
                    "LADDER"
                }, mount);
                // side already went into the segment's SIDE, so overwriting it here only affects
                // the test below. For example, a mount of STRING with no BEAM/SIDE stores BOTH,
                // while a mount of GIRDER stores nothing.
                ok = fp.lobjGet(new object[4]
                {
                    "C",
                    course,
                    "BEAM",
                    "SIDE"
                }, ref side);
                if (isStringOrLadder && !ok)
                {
                    fp.lobjSet(new object[4]
                    {
                        "C",
                        course,
                        "BEAM",
                        "SIDE"
                    }, "BOTH");
                }
            }

            keys = new object[0];
            if (fp != null)
            {
                fp.dir(new object[3]
                {
                    "C",
                    course,
                    "STEP"
                }, ref keys);
            }

            // When course 0 has no STEP keys, only U, A_THICK and S_THICK are copied from
            // DEFAULT/STEP, one at a time.
            if (keys.Length == 0)
            {
                string[] stepKeys = new string[3]
                {
                    "U",
                    "A_THICK",
                    "S_THICK"
                };
                foreach (string key in stepKeys)
                {
                    double stepValue = 0.0;
                    // A key missing from DEFAULT/STEP is skipped, not written as 0.0.
                    if (fp.lobjGet(new object[3]
                        {
                        "DEFAULT",
                        "STEP",
                        key
                        }, ref stepValue))
                    {
                        ok = fp.lobjSet(new object[4]
                        {
                        "C",
                        course,
                        "STEP",
                        key
                        }, stepValue);
                    }
                }
            }

            // This pass covers a course whose BEAM already existed but lacks DEPART or ARRIVE for
            // a particular beam kind.
            string[] courseBeams = new string[3]
            {
                "STRING",
                "LADDER",
                "GIRDER"
            };
            foreach (string beam in courseBeams)
            {
                keys = new object[0];
                if (fp != null)
                {
                    fp.dir(new object[5]
                    {
                    "C",
                    course,
                    "BEAM",
                    beam,
                    "DEPART"
                    }, ref keys);
                    keys = Basics.CplArray.Remove(keys, "");
                }

                // Only the missing subtree is copied from the matching DEFAULT subtree; a DEPART
                // or ARRIVE that already has keys is kept.
                if (keys.Length == 0)
                {
                    DataItem defaultDepart = fp.get(new object[4]
                    {
                    "DEFAULT",
                    "BEAM",
                    beam,
                    "DEPART"
                    });
                    ok = fp.set(new object[5]
                    {
                    "C",
                    course,
                    "BEAM",
                    beam,
                    "DEPART"
                    }, defaultDepart);
                }

                keys = new object[0];
                if (fp != null)
                {
                    fp.dir(new object[5]
                    {
                    "C",
                    course,
                    "BEAM",
                    beam,
                    "ARRIVE"
                    }, ref keys);
                    keys = Basics.CplArray.Remove(keys, "");
                }

                if (keys.Length == 0)
                {
                    DataItem defaultArrive = fp.get(new object[4]
                    {
                    "DEFAULT",
                    "BEAM",
                    beam,
                    "ARRIVE"
                    });
                    ok = fp.set(new object[5]
                    {
                    "C",
                    course,
                    "BEAM",
                    beam,
                    "ARRIVE"
                    }, defaultArrive);
                }
            }

            keys = new object[0];
            if (fp != null)
            {
                fp.dir(new object[3]
                {
                    "C",
                    course,
                    "SPINDLE"
                }, ref keys);
                keys = Basics.CplArray.Remove(keys, "");
            }

            // When course 0 has no SPINDLE keys, the whole DEFAULT/SPINDLE subtree is copied, with
            // all seven entries written above.
            if (keys.Length == 0)
            {
                DataItem defaultSpindle = fp.get(new object[2]
                {
                    "DEFAULT",
                    "SPINDLE"
                });
                ok = fp.set(new object[3]
                {
                    "C",
                    course,
                    "SPINDLE"
                }, defaultSpindle);
            }

            keys = new object[0];
            // Every segment key listed under course 0 is visited, not just segm 0. Existing
            // segments get their missing rail entries too.
            fp.dir(new object[3]
            {
                "C",
                course,
                "SEGM"
            }, ref keys);
            // keys[l] is the segment key exactly as dir returned it, not the loop index.
            for (int l = 0; l < keys.Length; l++)
            {
                string[] railSides = new string[2]
                {
                    "RIGHT",
                    "LEFT"
                };
                // Both the RIGHT and the LEFT rail are checked for each segment.
                foreach (string rail in railSides)
                {
                    string railType = "";
                    // A missing TYPE becomes FREE, and an existing TYPE is not validated.
                    if (!fp.lobjGet(new object[7]
                        {
                        "C",
                        course,
                        "SEGM",
                        keys[l],
                        "RAIL",
                        rail,
                        "TYPE"
                        }, ref railType))
                    {
                        ok = fp.lobjSet(new object[7]
                        {
                        "C",
                        course,
                        "SEGM",
                        keys[l],
                        "RAIL",
                        rail,
                        "TYPE"
                        }, "FREE");
                    }

                    int isHr = 0;
                    // A missing IS_HR becomes the int 0, and a missing OFF below becomes 0.0.
                    // Existing values are left untouched.
                    if (!fp.lobjGet(new object[7]
                        {
                        "C",
                        course,
                        "SEGM",
                        keys[l],
                        "RAIL",
                        rail,
                        "IS_HR"
                        }, ref isHr))
                    {
                        ok = fp.lobjSet(new object[7]
                        {
                        "C",
                        course,
                        "SEGM",
                        keys[l],
                        "RAIL",
                        rail,
                        "IS_HR"
                        }, 0);
                    }

                    double railOff = 0.0;
                    if (!fp.lobjGet(new object[7]
                        {
                        "C",
                        course,
                        "SEGM",
                        keys[l],
                        "RAIL",
                        rail,
                        "OFF"
                        }, ref railOff))
                    {
                        ok = fp.lobjSet(new object[7]
                        {
                        "C",
                        course,
                        "SEGM",
                        keys[l],
                        "RAIL",
                        rail,
                        "OFF"
                        }, 0.0);
                    }
                }
            }

            // settings.get returns false for a missing key. Only missing keys get their defaults,
            // and stored modes and indexes are kept.
            string mode = "COURSE";
            if (!settings.get("MODE", ref mode))
            {
                settings.set("MODE", "COURSE");
            }

            string courseMode = "COURSE";
            if (!settings.get("COURSE_MODE", ref courseMode))
            {
                settings.set("COURSE_MODE", "COURSE");
            }

            int act = 0;
            if (!settings.get("ACT", ref act))
            {
                settings.set("ACT", 0);
            }

            // SEGM is read into segm, but only to decide whether to write 0. The store paths above
            // have already been built with segment 0.
            if (!settings.get("SEGM", ref segm))
            {
                settings.set("SEGM", 0);
            }

            // VIEW is stored as the string 0, not as a number.
            string view = "0";
            if (!settings.get("VIEW", ref view))
            {
                settings.set("VIEW", "0");
            }

            // settings is saved only after all defaults have been filled in. The store is then
            // closed through its ref, and an empty DataItem is returned.
            Main.cfgSet("*STAIR*", settings);
            DtaFilePointer.close(ref fp);
            return new DataItem();
        }
    }
}
