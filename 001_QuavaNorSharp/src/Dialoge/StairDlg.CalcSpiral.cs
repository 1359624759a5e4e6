/*
 * Builds the plan geometry of one curved flight c of a stair and returns it as a new DataItem
 * tree. cpl_stair_calc_spiral reads the flight's sweep angle and radius, the step defaults and the
 * first segment's width and side from obj. It draws arcs around a centre ptc for the two boundary
 * lines and the two stringer lines, then gets the step count and rise from
 * cpl_stair_calc_spindle_prop. The walking line is divided into arcs, with one landing piece cut
 * out when the flight has a valid landing. Each arc becomes one STEP entry holding outlines, riser
 * and stringer pieces, and the landing angle and height are written back into obj.
 */
using System;
using QuavaNorSharp.Basics;
using Cpl_Net;

namespace QuavaNorSharp.Dialoge
{
    public partial class StairDlg : CplForm
    {
        /// <summary>
        /// Returns null when obj is null, when C/c is missing or not a directory, when SEGM exists
        /// but has no keys, or when the spindle properties lack a non-zero NA. Otherwise the result
        /// holds PROP, STEP entries numbered from 1 (plus STEP/0 for a starting riser), the
        /// LEFT/RIGHT lines, OUTL, SEGM/0/LOCAL/OUTL and WALK.
        /// </summary>
        public static DataItem cpl_stair_calc_spiral( DtaFilePointer obj, int c ) {
    // The same flag value is passed to every intersectWith call below.
    const VertexIntFlag intFlag = (VertexIntFlag)1;
    DataItem  s;
    Point3d  pc, pt0, pt1, pt2;
    double  cAng = 0, cRad = 0, r, addFront, addBac; 
    bool  isRot, isLanSt, isLanEnd; 
    string  val = "";

    if ( obj == null )
        return ( null);
    if (( s = obj.get( new object[] { "C", c })) == null || ! s.isDir())
        return ( null);

    // ANG is the total sweep and RC the radius of the boundary nearer ptc; both stay 0 when
    // missing.
    s.get("ANG", ref cAng );
    s.get("RC", ref cRad );

    bool sInter = false;
    double u = 0, sThick = 0;
    obj.lobjGet( new[] {"DEFAULT", "STEP", "U" }, ref u );
    obj.lobjGet( new[] {"DEFAULT", "STEP", "S_THICK" }, ref sThick );
    obj.lobjGet( new[] {"DEFAULT", "STEP", "S_INTER" }, ref sInter );
    // itStride is u alone, or u plus S_THICK when S_INTER is set, so u=250, sThick=40 gives 290;
    // when the two are equal the separate visible-line block in the loop is skipped.
    var itStride = (sInter ? u + sThick : u);

    isLanSt = isLanEnd = false;
    // A value of "A" under START/STEP or END/STEP marks a landing at that end: isLanSt starts
    // heights at 0 and drops the starting riser, isLanEnd drops the hidden, visible and riser
    // outlines of the last entry.
    isLanSt = obj.lobjGet( new object[] {"C", c, "START", "STEP" }, ref val ) && val == "A";
    isLanEnd = obj.lobjGet( new object[] {"C", c, "END", "STEP" }, ref val ) && val == "A";

    double st1_width = 0; string st1_side = "";
    object[] nseg = new object[0];
    var segm = s.get("SEGM");
    if ( segm != null && segm.isDir() ) {
        if ( !segm.getKeyList(ref nseg) || nseg.Length == 0) 
            return ( null );
        // After sorting, nseg[0] is the lowest key, and only that segment's WIDTH and SIDE are
        // read; without SEGM they stay 0 and empty, which selects the non-"R" branch.
        Array.Sort( nseg );
        
        segm.get(new[] { nseg[ 0], "WIDTH" }, ref st1_width );
        segm.get(new[] { nseg[ 0], "SIDE" }, ref st1_side );
    }

    // w1 and w2 are the distances of contour_lan and contour_stair inside the two boundary lines.
    var w1 = cpl_stair_string_width( obj, c, "LEFT" );
    var w2 = cpl_stair_string_width( obj, c, "RIGHT" );
    
    // start of extra run
     r = Math.PI / 2.0;
     pc = new Point3d(  );
     // r - PI/2 is 0, so the start edge runs from pc to pt1 along angle 0; with st1_width=1000,
     // w1=50, w2=60 this gives pt0=(50,0), pt1=(1000,0), pt2=(940,0).
     pt1 = Cpl_Net.Main.polar(  pc, r - Math.PI / 2.0, st1_width );
     pt0 = new Point3d( w1, 0 );
     
     pt2 = new Point3d( pt1 ); 
	pt2.x -= w2;

    int? ndla = null;
    double ang = 0;
    double dla = 0;
    object[] nobjDLanding = new object[0];
    // Only the first key under C/c/LANDING is used, and only if it is an int; ndla is cleared
    // again unless LANDING/ndla has both ANGLE (where it starts) and DIR (its angular extent dla).
    if ( obj.dir(new object[] {"C", c, "LANDING"}, ref nobjDLanding) &&  nobjDLanding.Length > 0 && nobjDLanding[0].GetType() == typeof(int) ) {
        ndla = (int) nobjDLanding[ 0];
        if ( !s.get( new object[] {"LANDING", ndla, "ANGLE" }, ref ang ) || !s.get( new object[] { "LANDING", ndla, "DIR" }, ref dla ) )
            ndla = null;
    }

    // basic contour start of run stairway
    var contour_stair = new VertexArray();
    var contour_lan = new VertexArray();
    // contours surface rotation step
     VertexArray contourBase = null, contourTop = null; 
     Point3d ptc = new Point3d();
    
    // For "R" the centre lies cRad to the right of pt1 and points sit at PI minus the angle, so
    // the arcs run clockwise with a negated bulge; otherwise the centre lies cRad left of pc and
    // angles run counter-clockwise from 0, so polar(ptc, 0, cRad) is pc itself.
    if ( isRot = st1_side == "R" ) {
        ptc = new Point3d(  pt1 ); 
        ptc.x += cRad;
        // Every arc is stored as two vertices split at half the sweep, hence the bulge from 0.5 *
        // cAng.
        var eps = -Cpl_Net.Main.gAngBulg( 0.5 * cAng );

        var contourBasePt1 = Cpl_Net.Main.polar( ptc, Math.PI - 0.5 * cAng, cRad );
        var contourBasePt2 = Cpl_Net.Main.polar( ptc, Math.PI - cAng, cRad );
         // In both branches contourTop starts at pc and contourBase at pt1; here contourBase has
         // radius cRad and contourTop cRad + st1_width, while contour_stair lies w2 outside
         // contourBase and contour_lan w1 inside contourTop.
         contourBase = new VertexArray( new Vertex( pt1, contourBasePt1, eps )); 
         contourBase.append( contourBasePt2, eps );
        var contourTopPt1 = Cpl_Net.Main.polar( ptc, Math.PI - 0.5 * cAng, cRad + st1_width );
        var contourTopPt2 = Cpl_Net.Main.polar( ptc, Math.PI - cAng, cRad + st1_width );
         contourTop = new VertexArray( new Vertex( pc, contourTopPt1, eps )); 
         contourTop.append( contourTopPt2, eps );
        var itRigthPt1 = Cpl_Net.Main.polar( ptc, Math.PI - 0.5 * cAng, cRad + w2);
        var itRigthPt2 = Cpl_Net.Main.polar( ptc, Math.PI - cAng, cRad + w2);
         contour_stair.append( new Vertex( pt2, itRigthPt1, eps ));
         contour_stair.append( itRigthPt2, eps );
        var itLeftPt1 = Cpl_Net.Main.polar( ptc, Math.PI - 0.5 * cAng, cRad + st1_width - w1 );
        var itLeftPt2 = Cpl_Net.Main.polar( ptc, Math.PI - cAng, cRad + st1_width - w1 );
         contour_lan.append( new Vertex( pt0, itLeftPt1, eps ));
         contour_lan.append( itLeftPt2, eps );
    } else {
        // Radii are mirrored here: contourTop has cRad, contourBase cRad + st1_width, contour_lan
        // lies w1 outside contourTop and contour_stair w2 inside contourBase.
        ptc.x -= cRad;
        var eps = Cpl_Net.Main.gAngBulg( 0.5 * cAng );
        
        var contourTopPt1 = Cpl_Net.Main.polar( ptc, 0.5 * cAng, cRad );
        var contourTopPt2 = Cpl_Net.Main.polar( ptc, cAng, cRad );
         contourTop = new VertexArray( new Vertex( pc, contourTopPt1, eps ));
         contourTop.append( contourTopPt2, eps );
        var contourBasePt1 = Cpl_Net.Main.polar( ptc, 0.5 * cAng, cRad + st1_width );
        var contourBasePt2 = Cpl_Net.Main.polar( ptc, cAng, cRad + st1_width );
         contourBase = new VertexArray( new Vertex( pt1, contourBasePt1, eps ));
         contourBase.append( contourBasePt2, eps );
        var itLeftPt1 = Cpl_Net.Main.polar( ptc, 0.5 * cAng, cRad + w1 );
        var itLeftPt2 = Cpl_Net.Main.polar( ptc, cAng, cRad + w1 );
         contour_lan.append( new Vertex( pt0, itLeftPt1, eps ));
         contour_lan.append( itLeftPt2, eps );
        var itRigthPt1 = Cpl_Net.Main.polar( ptc, 0.5 * cAng, cRad + st1_width - w2 );
        var itRigthPt2 = Cpl_Net.Main.polar( ptc, cAng, cRad + st1_width - w2 );
         contour_stair.append( new Vertex( pt2, itRigthPt1, eps ));
         contour_stair.append( itRigthPt2, eps );
    }

     var cont = new VertexArray( new Vertex( contourTop.getVertex( 0).p1, contourBase.getVertex( 0).p1 ));
     cont.append( contourBase );
     cont.append( contourTop.getVertex( -1).p2 );
     cont.append( contourTop.reverse() );
     
     // Closed outline between the two stringer lines: start edge, contour_stair, the end edge,
     // then contour_lan reversed; it is stored as OUTL.
     var contourOut = new VertexArray( new Vertex( contour_lan.getVertex( 0 ).p1, contour_stair.getVertex( 0 ).p1 ) );
     contourOut.append( contour_stair );
     contourOut.append( contour_lan.getVertex( -1 ).p2 );
     contourOut.append( contour_lan.reverse() );

    // distance from stringer to contour
     addFront = addBac = 0;
     
    // HRD_FREE plus WALK_D is the distance of the walking line from its stringer line; each stays
    // 0 when absent.
    obj.lobjGet( new[] { "DEFAULT", "RAIL", "HRD_FREE" }, ref addFront );
    obj.lobjGet( new[] { "DEFAULT", "COURSE", "WALK_D" }, ref addBac );

    // The walking line follows the stringer line on the centre side (contour_stair for "R",
    // contour_lan otherwise); the offset sign flips because the two branches turn opposite ways.
    var contFlight0 = new VertexArray( isRot ? contour_stair : contour_lan ).offset( (isRot) ?-(addFront + addBac) : (addFront + addBac) );
    // Used as the spindle width and as the length of the landing rays drawn from ptc.
    var width = cRad + addFront + addBac + w2;
    // With a landing, its extent dla is taken off the sweep and the last argument is 1.
    var prs = cpl_stair_calc_spindle_prop( obj, c, cAng - (ndla.HasValue ? dla:0), width, (ndla.HasValue)?1:0);
    if (prs == null || ! prs.isDir())
        return ( null);
    int na = 0;
    // NA is the step count; nothing is built without it.
    if ( !prs.get( "NA", ref na ) || na == 0) 
        return ( null );
    
    // rind stair on steps
    VertexArray contFlight = null, contFlight1 = null, contFlight2 = null;
    int naf = na;
    if ( ndla.HasValue ) {
        // set landing
        double ang1 = 0;
        // ANG is the angle per step; a missing or zero value becomes 1 so the division below
        // cannot fail.
        if ( !prs.get( "ANG", ref ang1 ) || ang1 == 0)
            ang1 = 1;
        // The landing start is rounded down to a whole number of steps: landing ANGLE 0.9 with
        // step angle 0.2 gives naf=4 and ang0=0.8.
        naf = (int) (ang / ang1);
        double ang0 = naf * ang1;
        var lndPt1 = new Vertex( ptc, Cpl_Net.Main.polar( ptc, isRot ? Math.PI - ang0 : ang0, width ));
        var lndPt2 = new Vertex( ptc, Cpl_Net.Main.polar( ptc, isRot ? Math.PI - (ang0 + dla) : ang0 + dla, width ));

        // Rays from ptc at ang0 and ang0 + dla meet the walking line at frc1 and frc2; only the
        // first hit of each is used.
        var frc1 = contFlight0.intersectWith( new VertexArray( lndPt1 ), intFlag ).getPt( 0 );
        var frc2 = contFlight0.intersectWith( new VertexArray( lndPt2 ), intFlag ).getPt( 0 );

        // The walking line is cut into the landing piece and the pieces before and after it.
        contFlight = Cpl_Net.Main.gVlCut( contFlight0, frc1, frc2 );
        contFlight1 = Cpl_Net.Main.gVlCut( contFlight0, contFlight0.getVertex(0).p1, frc1 );
        contFlight2 = Cpl_Net.Main.gVlCut( contFlight0, frc2, contFlight0.getVertex(-1).p2 );

        // The rounded landing angle replaces the stored one in obj.
        obj.set( new object[] {"C", c, "LANDING", ndla, "ANGLE"}, ang0 );
        
    } else
        contFlight1 = new VertexArray( contFlight0 );

    var  sStep = new DataItem( );
    double rise = 0;
    prs.get( "S", ref rise );
    sStep.set( "PROP", prs );

    // The first entry sits one rise up unless the flight starts on a landing.
    double  yz = isLanSt ? 0 : rise;
    Vertex2Array arr = new Vertex2Array();
    
    // Each entry of arr becomes one STEP: naf arcs, the landing piece whole, then na - naf arcs,
    // so na=10, naf=4 gives 4 + 1 + 6 = 11 entries; without a landing naf equals na.
    arr.append( cpl.g_vl_divide_arc( contFlight1, naf));
    if ( contFlight != null)
        arr.append(contFlight);
    if ( contFlight2 != null )
        arr.append(cpl.g_vl_divide_arc(contFlight2, na - naf));

    // Numbering starts at 1 because STEP/0 is kept for the starting riser.
    for ( int k1 = 1; k1 <= arr.len(); k1++) {
        // step course
		VertexArray arrLine = arr.getVertexArray( k1 - 1).norm();
        // g1 and g2 are radial segments ending at ptc, extended st1_width past each end of the
        // walking piece so that they cross both stringer lines.
        double ang1 = Cpl_Net.Main.angle( arrLine.getVertex( 0).p1, ptc );
        double ang2 = Cpl_Net.Main.angle( arrLine.getVertex( -1).p2, ptc );
        var  g1 = new Vertex( Cpl_Net.Main.polar( arrLine.getVertex( 0).p1, ang1, -st1_width ), ptc );
        var  g2 = new Vertex( Cpl_Net.Main.polar( arrLine.getVertex( -1).p2, ang2, -st1_width ), ptc);

        // intersect rind stair on cintours
        var ipt1 = contour_lan.intersectWith( new  VertexArray( g1 ), intFlag ).getPt( 0 );
        // ipt1 and ipt4 lie on contour_lan, ipt2 and ipt3 on contour_stair; cnt1n and cnt2n are
        // the stringer pieces between them.
        var ipt2 = contour_stair.intersectWith( new  VertexArray( g1 ), intFlag ).getPt( 0 );
        var ipt3 = contour_stair.intersectWith( new  VertexArray( g2 ), intFlag ).getPt( 0 );
        var ipt4 = contour_lan.intersectWith( new  VertexArray( g2 ), intFlag ).getPt( 0 );

        g1 = new Vertex( ipt1, ipt2 );
        g2 = new Vertex( ipt3, ipt4 );
        var cnt1n = Cpl_Net.Main.gVlCut( contour_stair, ipt2, ipt3 );
        var cnt2n = Cpl_Net.Main.gVlCut( contour_lan, ipt1, ipt4 );

        // These default to the stringer pieces and are replaced only by the blocks below that
        // apply.
        var riseL1 = new VertexArray(cnt1n);
        var riseL2 = new VertexArray(cnt1n);

        var riseR1 = new VertexArray(cnt2n);
        var riseR2 = new VertexArray(cnt2n);

        // Closed tread outline: ipt1 to ipt2, along contour_stair to ipt3, across to ipt4, back
        // along contour_lan.
        var court = new VertexArray( new Vertex( ipt1, ipt2 ));
        court.append( cnt1n );
        court.append( ipt4 );
        court.append( cnt2n.reverse());

        VertexArray contInvis = null;
        VertexArray contVis = null;
        VertexArray riserSt = null;

        // штрих невидимой линии
        if ( u != 0 ) {
            // courses visible 
            if ( k1 != arr.len() || !isLanEnd ) {
                //режим ввнешней видимости
                var offsetIn = new Vertex( g2 ).offset( u );
                // g2 offset by u is cut against the stringer vertices at ipt3 and ipt4; each
                // stringer line is then trimmed from the step's back corner to that point, using
                // the boundary line instead when the point lies on it, giving a closed outline
                // from g1 to the offset line.
                var inPt1 = new Point3d( );
                var inPt2 = new Point3d( );
                var tmpVx = new Vertex( );
                
                if ( Cpl_Net.Main.gVxSearch( contour_stair, ipt3, ref tmpVx ))
                    offsetIn.intNear( tmpVx, ipt3, ref inPt1 );
                if ( Cpl_Net.Main.gVxSearch( contour_lan, ipt4, ref tmpVx ))
                    offsetIn.intNear( tmpVx, ipt4, ref inPt2 );
                riseL2 = Cpl_Net.Main.gVlCut( ( contourBase.isPoint( inPt1 ) ) ? contourBase : new VertexArray( contour_stair ).setEndPoint( inPt1 ), ipt2, inPt1 );
                riseR2 = Cpl_Net.Main.gVlCut( ( contourTop.isPoint( inPt2 ) ) ? contourTop : new VertexArray( contour_lan ).setEndPoint( inPt2 ), ipt1, inPt2 );
                contInvis = new VertexArray( g1 );
                contInvis.append( riseL2 );
                contInvis.append( inPt2 );
                contInvis.append( riseR2.reverse());
            }
        }
        // Same outline with the itStride offset; when it equals u, or the last entry ends on a
        // landing, the hidden outline or the tread outline is reused instead.
        if ( u != itStride && ( k1 != arr.len() || !isLanEnd ) ) {
            // courses visible 
            //режим ввнешней видимости
            var offsetIn = new Vertex( g2 ).offset( itStride );
            var inPt1 = new Point3d( );
            var inPt2 = new Point3d( );
            var tmpVx = new Vertex( );
            
            if ( Cpl_Net.Main.gVxSearch( contour_stair, ipt3, ref tmpVx ))
                offsetIn.intNear( tmpVx, ipt3, ref inPt1 );
            if ( Cpl_Net.Main.gVxSearch( contour_lan, ipt4, ref tmpVx ))
                offsetIn.intNear( tmpVx, ipt4, ref inPt2 );
            riseL2 = Cpl_Net.Main.gVlCut( ( contourBase.isPoint( inPt1 ) ) ? contourBase : new VertexArray( contour_stair ).setEndPoint( inPt1 ), ipt2, inPt1 );
            riseR2 = Cpl_Net.Main.gVlCut( ( contourTop.isPoint( inPt2 ) ) ? contourTop : new VertexArray( contour_lan ).setEndPoint( inPt2 ), ipt1, inPt2 );
            contVis = new VertexArray( g1 );
            contVis.append( riseL2 );
            contVis.append( inPt2 );
            contVis.append( riseR2.reverse( ));
        } else
            contVis = new VertexArray( contInvis != null ? contInvis : court );

        //riser stair
        if ( k1 == 1 && !isLanSt && ( sThick != 0 )) {
            // Only the first entry without a start landing and with a thickness gets a riser
            // before it: the band between g1 offset by -u and by -(u + sThick), stored as STEP/0
            // at height 0.
            var offsetIn = new Vertex( g1 ).offset( -u );
            var inPt1 = new Point3d();
            var inPt2 = new Point3d();
            var tmpVx = new Vertex();
            if ( Cpl_Net.Main.gVxSearch( contour_lan, ipt1, ref tmpVx ))
                offsetIn.intNear( tmpVx, ipt1, ref inPt1 );
            if ( Cpl_Net.Main.gVxSearch( contour_stair, ipt2, ref tmpVx ))
                offsetIn.intNear( tmpVx, ipt2, ref inPt2 );

            var offsetIn2 = new Vertex( g1 ).offset( -(u + sThick) );
            var inrPt1 = new Point3d();
            var inrPt2 = new Point3d();
            if ( Cpl_Net.Main.gVxSearch( contour_stair, ipt2, ref tmpVx ))
                offsetIn2.intNear( tmpVx, ipt2, ref inrPt1 );
            if ( Cpl_Net.Main.gVxSearch( contour_lan, ipt1, ref tmpVx ))
                offsetIn2.intNear( tmpVx, ipt1, ref inrPt2 );

            var riserStair = Cpl_Net.Main.gVlCut( ( contourBase.isPoint( inrPt1 )) ? contourBase : new VertexArray( contour_stair ).setEndPoint( inrPt1 ), inPt2, inrPt1 );
            var riserLan = Cpl_Net.Main.gVlCut( ( contourTop.isPoint( inrPt2 )) ? contourTop : new VertexArray( contour_lan ).setEndPoint( inrPt2 ), inPt1, inrPt2 );
            riserSt = new VertexArray( new Vertex( inPt1, inPt2 ));
            riserSt.append( riserStair );
            riserSt.append( inrPt2 );
            riserSt.append( riserLan.reverse());
            sStep.set( new object[] {"STEP", 0, "RISER"}, riserSt );
            sStep.set(new object[] { "STEP", 0, "HEIGHT" }, 0.0);
        }

        // outlines< surface the visible>
        VertexArray  ris;
        if ( sThick != 0 ) {
            // courses visible 
            if ( k1 != arr.len() || !isLanEnd ) {
                // Riser under the front of this entry: the band between g2 offset by u and by u +
                // sThick along both stringers.
                var offsetIn = new Vertex( g2 ).offset( u );
                var inPt1 = new Point3d( );
                var inPt2 = new Point3d( );
                var tmpVx = new Vertex( );
                
                if ( Cpl_Net.Main.gVxSearch( contour_lan, ipt4, ref tmpVx ))
                    offsetIn.intNear( tmpVx, ipt4, ref inPt1 );
                if ( Cpl_Net.Main.gVxSearch( contour_stair, ipt3, ref tmpVx ))
                    offsetIn.intNear( tmpVx, ipt3, ref inPt2 );

                var offsetInR = new Vertex( g2 ).offset( u + sThick );
                var inRPt1 = new Point3d( );
                var inRPt2 = new Point3d( );
                
                if ( Cpl_Net.Main.gVxSearch( contour_stair, ipt3, ref tmpVx ))
                    offsetInR.intNear( tmpVx, ipt3, ref inRPt1 );
                if ( Cpl_Net.Main.gVxSearch( contour_lan, ipt4, ref tmpVx ))
                    offsetInR.intNear( tmpVx, ipt4, ref inRPt2 );
                var riseStair = Cpl_Net.Main.gVlCut( ( contourBase.isPoint( inRPt1 )) ? contourBase : new VertexArray( contour_stair ).setEndPoint( inRPt1 ), inPt2, inRPt1 );
                var riseLan = Cpl_Net.Main.gVlCut( ( contourTop.isPoint( inRPt2 )) ? contourTop : new VertexArray( contour_lan ).setEndPoint( inRPt2 ), inPt1, inRPt2 );
                ris = new VertexArray( new Vertex( inPt1, inPt2 ));
                ris.append( riseStair );
                ris.append( inRPt2 );
                ris.append( riseLan.reverse());
            } else {
                ris = null;
            }
        } else {
            ris = null;
        }

        if ( u != 0 || sThick != 0 ) {
            // The lower stringer pieces run between g1 offset back and g2 offset forward by u +
            // sThick; each follows its stringer line when both ends lie on it and is a straight
            // chord otherwise, and the full pieces are kept when any intersection is null.
            var offsetIn = new Vertex( g1 ).offset( -(u + sThick) );
            var offsetInR = new Vertex( g2 ).offset( u + sThick );
            var inPt1 = cpl.g_vx_int_vl_near( offsetIn, contour_lan, ipt1 );
            var inPt2 = cpl.g_vx_int_vl_near( offsetIn, contour_stair, ipt2 );
            var inPt3 = cpl.g_vx_int_vl_near( offsetInR, contour_stair, ipt3 );
            var inPt4 = cpl.g_vx_int_vl_near( offsetInR, contour_lan, ipt4 );
            if ( inPt1 != null && inPt2 != null && inPt3 != null && inPt4 != null ) {
                riseL1 = contour_stair.isPoint( inPt2 ) && contour_stair.isPoint( inPt3 ) ? Cpl_Net.Main.gVlCut( contour_stair, inPt2, inPt3 ) : new VertexArray( new Vertex(inPt2, inPt3));
                riseR1 = contour_lan.isPoint( inPt1 ) && contour_lan.isPoint( inPt4 ) ? Cpl_Net.Main.gVlCut( contour_lan, inPt1, inPt4 ) : new VertexArray( new Vertex( inPt1, inPt4 ));
            }
        }

        sStep.set( new object[] {"STEP", k1, "VIS"}, court.norm() );
        if ( contInvis != null)
            sStep.set( new object[] {"STEP", k1, "INVIS"}, contInvis.norm() );
        if ( contVis != null)
            sStep.set( new object[] {"STEP", k1, "VL"}, contVis.norm() );
        if ( ris != null)
            sStep.set( new object[] {"STEP", k1, "RISER"}, ris.norm() );

        // A1 and A2 are straight corner-to-corner distances along each stringer, so on arcs they
        // are chords, not arc lengths.
        sStep.set( new object[] {"STEP", k1, "A1"}, ipt2.distanceTo( ipt3 ) );
        sStep.set( new object[] {"STEP", k1, "A2"}, ipt1.distanceTo( ipt4 ) );
        sStep.set( new object[] {"STEP", k1, "HEIGHT"}, yz );
        sStep.set( new object[] {"STEP", k1, "STRING", "TOP", "RIGHT"}, cnt1n.norm() );
        sStep.set( new object[] {"STEP", k1, "STRING", "TOP", "LEFT"}, cnt2n.norm() );
        sStep.set( new object[] {"STEP", k1, "STRING", "BOT", "RIGHT"}, riseL1.norm() );
        sStep.set( new object[] {"STEP", k1, "STRING", "BOT", "LEFT"}, riseR1.norm() );
        sStep.set( new object[] {"STEP", k1, "STRING", "STEP", "RIGHT"}, riseL2.norm() );
        sStep.set( new object[] {"STEP", k1, "STRING", "STEP", "LEFT"}, riseR2.norm() );

        // The entry starting where the landing piece starts is the landing; its height is written
        // back into obj.
        if (contFlight != null && arrLine.getVertex( 0).p1.Equals( contFlight.getVertex( 0).p1) ) {
            obj.set( new object[] {"C", c, "LANDING", ndla, "HEIGHT"}, yz );
            sStep.set( new object[] {"STEP", k1, "IS_LANDING"}, true );
        }

        // Every entry, the landing included, is one rise above the previous: with rise 175 and no
        // start landing, heights are 175, 350, 525 and so on.
        yz = yz + rise;
    }

    // recalculation LADDER or STRING  win right and left it is compulsory
     double widthMount = 0;
    // The mount width is read only when a stringer width is non-zero and BEAM/MOUNT is LADDER or
    // STRING; otherwise it stays 0.
    if ( w1 != 0 ||  w2 != 0 ) {
         string mount = "";
        s.get( new string[] { "BEAM", "MOUNT" }, ref mount );
        if ( mount == "LADDER" || mount == "STRING" )
            obj.lobjGet( new object[] { "DEFAULT", "BEAM", mount, "WIDTH" }, ref  widthMount );
    }
    
    // A stringer whose width differs from the mount width gets an extra line offset from its
    // boundary line by the mount width.
    if ( w1 != 0 && w1 != widthMount ) {
         var stair = new VertexArray( contourTop );
        stair.offset( widthMount );
        sStep.set( new string[] {"LEFT", "VL_STRING"}, stair );
    }

    if ( w2 != 0 && w2 != widthMount ) {
         var stair = new VertexArray( contourBase );
        stair.offset( -widthMount );
        sStep.set( new string[] { "RIGHT", "VL_STRING" }, stair );
    }

    // VL holds the stringer lines and VL0 the boundary lines of each side.
    sStep.set( new string[] {"LEFT", "VL"}, contour_lan );
    sStep.set( new string[] {"RIGHT", "VL"}, contour_stair );
    sStep.set( new string[] {"LEFT", "VL0"}, contourTop);
    sStep.set( new string[] {"RIGHT", "VL0"}, contourBase);
    
    sStep.set( "OUTL", contourOut);
    sStep.set( new object[] {"SEGM", 0, "LOCAL", "OUTL"}, contourOut.norm());
    // WALK holds the whole walking line, landing included.
    sStep.set( "WALK", new Vertex2Array(contFlight0));

    return ( sStep);
}

    }
}
