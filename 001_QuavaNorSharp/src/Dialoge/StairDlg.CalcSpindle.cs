/*
 * Computes spiral (spindle) stair geometry for stair course c, read from and partly written back
 * to a DtaFilePointer. cpl_stair_calc_spindle reads the course angle, side, spindle settings and
 * an optional landing. It builds arc outlines around a centre point and offsets a walk line from
 * them. It then asks cpl_stair_calc_spindle_prop for the step count and the angle per tread. For
 * types "OV" and "FIX" it cuts the walk line into treads and stores each tread's polygons and
 * height. cpl_stair_calc_s1 does a similar count for a path and measures the tread length on it.
 */
using System;

using System.Windows;
using System.Windows.Automation;

using Cpl_Net;
using Ath_Net;

using PRIBEREN.ERPSystems;
using QuavaNorSharp.Basics;
using QuavaNorSharp.Properties;
using System.Linq;

namespace QuavaNorSharp.Dialoge
{
	public partial class StairDlg : CplForm
	{
		/// <summary>
		/// Takes the count NA from cpl_stair_calc_s, divides the path into that many pieces and
		/// replaces "A" with the straight distance across the first piece.
		/// </summary>
		public static DataItem cpl_stair_calc_s1( int c, double height, VertexArray way, double s_max, double s_min, double a_max, double a_min, bool is_start_a, bool is_end_a )
		{
			double a_length = way.geomLength();

			DataItem i_param = cpl_stair_calc_s( c, height, a_length, s_max, s_min, a_max, a_min, is_start_a, is_end_a );
			int i_n    = 0;
			i_param.get( "NA", ref i_n );

			VertexArray way_div = cpl.g_vl_divide1( way, i_n ).getVertexArray(0);
			// If the division yields no vertices, "A" keeps the value computed by
			// cpl_stair_calc_s.
			if ( way_div.len() > 0 )
			{
				double A = way_div.getVertex(0).p1.distanceTo( way_div.getVertex(-1).p2 );
				i_param.set( "A", A );

			}
			return i_param;
		}

		public static DataItem cpl_stair_calc_spindle( DtaFilePointer obj, int c )
		{
			if ( obj == null )
				return null;

			DataItem pc = obj.get( new object[] { "C", c } );
			if ( pc == null || !pc.isDir() )
				return null;

			double ang = 0;
			string side = "";
			pc.get( "ANG", ref ang );
			pc.get( new object[] { "SEGM", 0, "SIDE" }, ref side );

			string type = "";
			double step = 0, u = 0, radius = 0;
			DataItem spindle = pc.get( "SPINDLE" );
			if ( spindle == null || !spindle.isDir() )
				return null;

			spindle.get( "TYPE", ref type );
			spindle.get( "STEP", ref step );
			spindle.get( "U", ref u );
			spindle.get( "RADIUS", ref radius );

			double walk_d = 0;
			obj.lobjGet( new string[] { "DEFAULT", "COURSE", "WALK_D" }, ref walk_d );

			// A landing is used only if the first entry under LANDING is an int and both its ANGLE
			// and DIR can be read; otherwise i_landing stays null.
			int? i_landing = null;
			double ang_landing = 0;
			double dir_landing = 0;
			object[] val = new object[] { };
			if ( obj.dir( new object[] { "C", c, "LANDING" }, ref val ) )
			{
				if ( val != null && val.Length > 0 && val[0].GetType() == typeof( int ) )
				{
					i_landing = (int)val[0];
					if ( !pc.get( new object[] { "LANDING", i_landing, "ANGLE" }, ref ang_landing ) || !pc.get( new object[] { "LANDING", i_landing, "DIR" }, ref dir_landing ))
						i_landing = null;
				}
			}

			DataItem di = new DataItem();

			bool is_right = side=="R";
			VertexArray outl = new VertexArray();
			VertexArray inl1 = new VertexArray();
			VertexArray inl = null;
			VertexArray side_left = null;
			Point3d pc1 = new Point3d();
			// Right side: the centre pc1 sits at (a2l+radius, 0) and the arcs run from angle PI by
			// -ang. Each arc is two vertices meeting at the half angle, so each bulge is taken for
			// 0.5*ang. inl lies at radius+a2l, inl1 at radius and outl at step.
			if ( is_right )
			{

				double a2l = cpl_stair_string_width( obj, c, "LEFT");
				Point3d pl1  = new Point3d();
				Point3d pl2  = new Point3d(a2l,0) ;
				Point3d pl3  = new Point3d(a2l+radius-step,0) ;

				pc1  = new Point3d( a2l + radius, 0 );

				double bulg = Main.gAngBulg( 0.5 * ang );
				Point3d ppl3 = Main.polar( pc1, Math.PI - 0.5*ang, radius + a2l );
				Point3d ppl2 = Main.polar( pc1, Math.PI - ang, radius + a2l );

				inl  = new VertexArray( new Vertex( pl1, ppl3, -bulg ));
				inl.append( ppl2, -bulg );

				Point3d ppl3a = Main.polar( pc1, Math.PI - 0.5*ang, step );
				Point3d ppl2a = Main.polar( pc1, Math.PI - ang, step );

				outl.append( new Vertex( pl3, ppl3a, -bulg ));
				outl.append( ppl2a, -bulg );
				
				Point3d ppl3b = Main.polar( pc1, Math.PI - 0.5*ang, radius );
				Point3d ppl2b = Main.polar( pc1, Math.PI - ang, radius );

				inl1.append( new Vertex( pl2, ppl3b, -bulg ));
				inl1.append( ppl2b, -bulg );

			}
			else
			{
				// Left side: the centre is the origin and the arcs run from angle 0 by +ang.
				// side_left lies at radius+a1l, outl at radius and inl1 at step.
				double a1l = cpl_stair_string_width( obj, c, "RIGHT");

				Point3d pl2  = new Point3d(step,0) ;
				Point3d pl3  = new Point3d(radius,0) ;
				Point3d pl4  = new Point3d(radius+a1l,0) ;

				double bulg = Main.gAngBulg( 0.5 * ang );

				pc1  = new Point3d();

				Point3d ppl5 = Main.polar( pc1, 0.5 * ang, radius + a1l );
				Point3d ppl2 = Main.polar( pc1, ang, radius + a1l );

				side_left = new VertexArray( new Vertex( pl4, ppl5, bulg ));
				side_left.append( ppl2, bulg );

				Point3d ppl5a = Main.polar( pc1, 0.5 * ang, step );
				Point3d ppl2a = Main.polar( pc1, ang, step );

				inl1.append( new Vertex( pl2, ppl5a, bulg ));
				inl1.append( ppl2a, bulg );

				Point3d ppl5b = Main.polar( pc1, 0.5 * ang, radius );
				Point3d ppl2b = Main.polar( pc1, ang, radius );

				outl.append( new Vertex( pl3, ppl5b, bulg ));
				outl.append( ppl2b, bulg );

			}

			// The 22 and -step are passed through to Main.gOutline unchanged; the result becomes
			// the spindle-side VL and VL0 entries below.
			VertexArray l_c = Main.gOutline( 22, pc1.asVector(), new double[] { -step } );

			// Closed outline: a line from the start of inl1 to the start of outl, then outl, a
			// line to the end of inl1, then inl1 reversed back to the start.
			VertexArray drawing_outline = new VertexArray( new Vertex( inl1.getVertex( 0 ).p1, outl.getVertex( 0 ).p1) );
			drawing_outline.append( outl );
			drawing_outline.append( inl1.getVertex( -1 ).p2 );
			drawing_outline.append( inl1.reverse() );

			// The walk line copies the arc at radius, inl1 on the right and outl on the left. The
			// offset sign flips because the two sides' arcs run in opposite directions. r_walk is
			// the walk line's distance from pc1.
			VertexArray walk = new VertexArray( is_right?inl1:outl );
			walk.offset( is_right? walk_d : -walk_d );
			double r_walk = walk.getVertex(0).p1.distanceTo( pc1 );

			// With a landing, its DIR angle is taken out of the angle to divide and one extra
			// tread is counted.
			DataItem props = cpl_stair_calc_spindle_prop( obj, c, ang - (i_landing!=null?dir_landing:0), r_walk, i_landing!=null? 1 : 0 );
			if ( props == null || !props.isDir() )
				return null;

			int na = 0;
			if ( !props.get( "NA", ref na ) || na == 0 )
				return null;

			VertexArray l_walk_l = null;
			VertexArray l_walk_l2 = null;
			VertexArray walk_cut = null;
			int ni = na;
			if ( i_landing != null )
			{
				double s=0;
				// A missing or zero angle per tread falls back to 1 so the division below cannot
				// be by zero.
				if ( !props.get( "ANG", ref s ) || s == 0 )
					s = 1;
				// ni is the number of whole treads before the landing. For example, ang_landing
				// 1.0 and s 0.3 give ni 3 and angl 0.9. The landing ANGLE is then rewritten to 0.9
				// so that it ends on a tread boundary.
				ni = ( int )( ang_landing / s );
				double angl = ni * s;

				// Rays from pc1 at angl and at angl+dir_landing, mirrored on the right side, meet
				// the walk line at pw1 and pw2. The walk is cut into the part before pw1, the
				// landing piece and the part after pw2.
				Vertex l1 = new Vertex( pc1, Main.polar( pc1, is_right ? (Math.PI - angl) : angl, r_walk ) );
				Vertex l2 = new Vertex( pc1, Main.polar( pc1, is_right ? (Math.PI - angl - dir_landing) : (angl + dir_landing), r_walk ) );
				Point3d pw1 = walk.intersectWith( new VertexArray( l1 ) ,VertexIntFlag.ExtendVertexArrayVertex ).getPt(0);
				Point3d pw2 = walk.intersectWith( new VertexArray( l2 ), VertexIntFlag.ExtendVertexArrayVertex ).getPt(0);

				walk_cut = Main.gVlCut( walk, pw1, pw2 );
				l_walk_l = Main.gVlCut( walk, walk.getVertex( 0 ).p1, pw1 );
				l_walk_l2 = Main.gVlCut( walk, pw2, walk.getVertex( -1 ).p2 );
				obj.set( new object[] { "C", c, "LANDING", i_landing, "ANGLE" }, angl );
			}
			else
				l_walk_l = new VertexArray( walk );


			di.set( new string[] {"LEFT", "VL"}, is_right? inl1:l_c );
			di.set( new string[] { "RIGHT", "VL" }, is_right ? l_c : outl );
			di.set( new string[] { "LEFT", "VL0" }, is_right ? inl : l_c );
			di.set( new string[] { "RIGHT", "VL0" }, is_right ? l_c : side_left );

			di.set( "WALK", new Vertex2Array( walk ) );
			di.set( "PROP", props );
			di.set( new object[] { "SEGM", 0, "LOCAL", "OUTL" }, drawing_outline );

			// Only "OV" and "FIX" get per-tread geometry; other types return the outlines, walk
			// and props only.
			if ( type == "OV" || type=="FIX" )
			{
				double na_prop = 0;
				props.get( "S", ref na_prop );
				// yl1 starts at -S, so the first tread's height is 0. When START/STEP is "S" it
				// starts at 0 instead, so the first tread's height is S.
				double yl1 = -na_prop;

				string side0 = "";
				if ( pc.get( new string[] { "START", "STEP" }, ref side0 ) && side0 == "S" )
					yl1 = 0;

				// The width u is capped at 2*step; FIX always uses exactly 2*step.
				if ( type == "FIX" )
					u = 2 * step;
				else
					u = Math.Min( u, 2 * step );

				Vertex2Array l_str = new Vertex2Array();

				// Pieces are ordered as ni arcs before the landing, the landing piece, then na-ni
				// arcs after it. Without a landing, ni equals na and only the first group exists.
				l_str.append( cpl.g_vl_divide_arc( l_walk_l, ni ) );
				if ( walk_cut != null )
					l_str.append( walk_cut );
				if ( l_walk_l2 != null )
					l_str.append( cpl.g_vl_divide_arc( l_walk_l2, na - ni ) );

				for ( int i = 0; i < l_str.len(); i++ )
				{
					// From each piece's start and end angles around pc1, four corners are taken at
					// radii step and radius. Two arcs vlp and vlm join these corners. The two
					// radial edges are offset by u/2 and trimmed to their nearest intersections
					// with the arcs, giving the closed tread outline vl_.
					VertexArray l = l_str.getVertexArray( i ).norm();
					double bulga = Math.Abs( l.getVertex(0).bulg );
					double aa = Main.angle( pc1, l.getVertex(0).p1);
					double ae = Main.angle( pc1, l.getVertex(-1).p2);

					Point3d ps =  Main.polar( pc1, aa, is_right ? radius : step );
					Point3d pp =  Main.polar( pc1, aa, is_right ? step : radius );
					Point3d pmm = Main.polar( pc1, ae, is_right ? step : radius );
					Point3d pmp = Main.polar( pc1, ae, is_right ? radius : step );

					Vertex vlp = new Vertex( pp, pmm, is_right?-bulga:bulga);
					Vertex vlm = new Vertex( pmp, ps, is_right?bulga:-bulga );

					Vertex vls = new Vertex( ps, pp ).offset( 0.5 * u );
					Vertex vlmp = new Vertex( pmm, pmp).offset( 0.5 * u );

					Point3d pss = Main.gVxIntNear( vls, vlm, ps );
					Point3d psp = Main.gVxIntNear( vls, vlp, pp );
					Point3d pmps = Main.gVxIntNear( vlmp, vlp, pmm );
					Point3d pmmp = Main.gVxIntNear( vlmp, vlm, pmp );

					vls.setStartPoint( pss ).setEndPoint( psp );
					vlmp.setStartPoint( pmps ).setEndPoint( pmmp );

					vlp.setStartPoint( psp ).setEndPoint( pmps );
					vlm.setStartPoint( pmmp ).setEndPoint( pss );

					VertexArray vl_ = new VertexArray( vls ); 
					vl_.append( vlm );
					vl_.append( vlmp );
					vl_.append( vlp );

					// The end edge is also offset by -u/2. l_ext is the band between the two
					// offsets of the end edge; l_int is the rest of the tread, from vls up to the
					// -u/2 line.
					Vertex vlmm = new Vertex( pmm, pmp ).offset( -0.5 * u );
					Point3d pmpm = Main.gVxIntNear( vlmm, vlp, pmm );
					Point3d pmmm = Main.gVxIntNear( vlmm, vlm, pmp );

					Vertex vlp_m = new Vertex( vlp ).setStartPoint( pmpm );
					VertexArray l_ext = new VertexArray( new Vertex( vlm ).setEndPoint( pmmm ) );
					l_ext.append( vlmp );
					l_ext.append( vlp_m );
					
					Vertex vlp_mi = new Vertex( pmpm, pmmm );
					Vertex vlp_mim = new Vertex( vlp ).setEndPoint( pmpm );
					Vertex vlm_m = new Vertex( vlm ).setStartPoint( pmmm );
					VertexArray l_int = new VertexArray( vls );
					l_int.append( vlp_mim );
					l_int.append( vlp_mi );
					l_int.append( vlm_m );
					
					yl1 += na_prop;
					di.set( new object[] { "STEP", i, "VL" }, vl_ );
					di.set( new object[] { "STEP", i, "VIS" }, l_int );
					di.set( new object[] { "STEP", i, "INVIS" }, l_ext );
					di.set( new object[] { "STEP", i, "HEIGHT" }, yl1 );

					// The tread that starts where the landing piece starts is flagged as the
					// landing, and its height is written back into the landing data of obj.
					if ( walk_cut != null && l.getVertex(0).p1.Equals( walk_cut.getVertex( 0 ).p1 ) )
					{
						obj.set( new object[] { "C", c, "LANDING", i_landing, "HEIGHT" }, yl1 );
						di.set( new object[] { "STEP", i, "IS_LANDING" }, true );

					}

				}

			}

			return di;
		}

		/// <summary>
		/// Tries each riser count n from h/s_max+1 to h/s_min. For each, na adds one tread per "A"
		/// start or end step and per landing, and A is the chord at radius w_r for the angle per
		/// tread. It keeps the n whose 2*S+A lies nearest the default VAL; on a tie the first n
		/// wins. With h 2800, s_max 200 and s_min 150, n runs from 15 to 18. If the range is empty,
		/// the result stays empty.
		/// </summary>
		public static DataItem cpl_stair_calc_spindle_prop( DtaFilePointer obj, int c, double ang, double w_r, int landings )
		{
			if ( obj == null )
				return null;

			DataItem l_c = obj.get( new object[] { "C", c } );
			if ( l_c == null || !l_c.isDir() )
				return null;

			double h  = 0;
			l_c.get( "HEIGHT", ref h );

			bool is_aa = false, is_ae = false;
			string side = "";
			is_aa = l_c.get( new string[] { "START", "STEP" }, ref side ) && side == "A";
			is_ae = l_c.get( new string[] { "END", "STEP" }, ref side ) && side == "A";

			double s_min=0, s_max=0, a_val = 0;
			obj.lobjGet( new string[] { "DEFAULT", "STEP", "S_MIN" }, ref s_min );
			obj.lobjGet( new string[] { "DEFAULT", "STEP", "S_MAX" }, ref s_max );
			obj.lobjGet( new string[] { "DEFAULT", "STEP", "VAL" }, ref a_val );

			// Zero defaults are replaced by 1 so the divisions below stay finite.
			if ( s_max == 0 )
				s_max = 1;
			if ( s_min == 0 )
				s_min = 1;

			int n_min = (int)( h / s_max ) + 1;
			int n_max = (int)( h / s_min );
			DataItem l = new DataItem();
			double diffMin = 0;
			for ( int n = n_min; n <= n_max; n++ )
			{
				int na = n - 1 + (is_aa ? 1 : 0) + (is_ae ? 1 : 0) + landings;
				double angF = ang/(na==0?1:na);
				double A = Main.gSecLen( w_r, angF );
				double S = h / n;
				double S_val = 2 * S + A;
				double val_diff = Math.Abs( a_val - S_val );
				if ( n == n_min || val_diff < diffMin )
				{
					l.set( "A", A );
					l.set( "S", S );
					l.set( "N", n );
					l.set( "NA", na );
					l.set( "ANG", angF );
					l.set( "VAL", S_val );
					l.set( "VDIFF", diffMin = val_diff );
				}
			}
			
			return l;
		}
	}
}
