/*
 * Merges the grid cells covered by one front-elevation field into a single region and rewrites the
 * computed geometry in the result tree to match. Each FIELD, KNEWALL and HEADWALL entry in the
 * input gives a base cell plus HOR and VER spans. The cells' VL outlines are united, every covered
 * cell is cleared, and new outline values are written on the base cell. Mullion axes and splice
 * outlines inside the merged area are cut back, and transoms inside it get IS_TRANSOM 0. Sill and
 * head profiles are then rebuilt for the cells returned by the sill and head cell helpers, and the
 * head and sill mullion corrections run last on the updated tree.
 */
using QuavaNorSharp.Basics;
using Cpl_Net;
using System;
using System.Collections;

namespace QuavaNorSharp.Dialoge
{
	public partial class FrontDlg : CplForm
	{
		/// <summary>
		/// obj is the input read through lobjGet and get. erg is the result tree with FIELD,
		/// MULLION, TRANSOM, SILL and HEAD branches, and it is edited in place. The sections run in
		/// a fixed order that later ones depend on. Knee walls and head walls read FIELD VL from
		/// erg after the field loop has cleared the cells it merged. The head rebuild reads the
		/// FIELD DLO written by the earlier loops.
		/// </summary>
		public static void cpl_front_calc_union(DtaFilePointer obj, ref DataItem erg)
		{
			// When either argument is null the method returns before anything in erg is touched.
			if (obj == null || erg == null)
				return;

			//calculate plus fills
			bool isSill = false;
			// isSill and isHead come from the NBR flags of the sill and head transoms. They gate
			// every later sill or head branch, including whether sill or head widths enter the
			// offsets.
			bool isHead = false;
			//sill
			obj.lobjGet(new object[] { "TRANSOM", "SILL", "NBR" }, ref isSill);
			//head				
			obj.lobjGet(new object[] { "TRANSOM", "HEAD", "NBR" }, ref isHead);
			// A STORE style on the head or sill selects the rebuilt-profile path at the end. It
			// also suppresses the plus-fill transom unions on that side.
			bool isHeadStore = false;
			bool isSillStore = false;

			// insetH is read only for a head that is not STORE, so it stays 0 for a STORE head.
			// The sill inset is read whatever the style. tW and tFill are the WIDTH and GLASS
			// values of head profile 0 in erg, and tWS and tFillS are the same values for sill
			// profile 0.
			double insetH = 0.0;
			double tW = 0.0;
			double tFill = 0.0;
			double insetS = 0.0;
			double tWS = 0.0;
			double tFillS = 0.0;

			if (isHead)
			{
				string type = "";
				obj.lobjGet(new object[] { "TRANSOM", "HEAD", "STYLE" }, ref type);
				isHeadStore = type == "STORE";
				if (!isHeadStore)
					obj.lobjGet(new object[] { "TRANSOM", "HEAD", "INSET" }, ref insetH);
				erg.get(new object[] { "HEAD", 0, "WIDTH" }, ref tW);
				erg.get(new object[] { "HEAD", 0, "GLASS" }, ref tFill);
			}
			if (isSill)
			{
				string type = "";
				obj.lobjGet(new object[] { "TRANSOM", "SILL", "STYLE" }, ref type);
				isSillStore = type == "STORE";
				obj.lobjGet(new object[] { "TRANSOM", "SILL", "INSET" }, ref insetS);
				erg.get(new object[] { "SILL", 0, "WIDTH" }, ref tWS);
				erg.get(new object[] { "SILL", 0, "GLASS" }, ref tFillS);
			}

			//get nbr of mullions
			int lastM = 0;
			// lastM becomes the largest integer key under MULLION in erg; non-integer keys are
			// ignored. With mullions keyed 0 to 4, lastM is 4. It caps right-hand mullion indices
			// and identifies the right frame edge. If MULLION is missing, lastM stays 0.
			DataKey key = new DataKey();
			key.set("MULLION");
			DataItem dmu = erg.get(key);
			object[] oKL = new object[0];
			if (dmu != null && dmu.isDir())
				dmu.getKeyList(ref oKL);
			foreach (object okey in oKL)
			{
				if (okey.GetType() == typeof(int) && lastM < (int)okey)
					lastM = (int)okey;
			}

			//get nbr of transoms
			int tcount = 0;
			// The code treats transom indices below tcount as intermediate transoms. A row or
			// transom index at or past tcount is treated as bounded by the head instead.
			obj.lobjGet(new object[] { "TRANSOM", "INT", "NBR" }, ref tcount);

			//GAP
			double gapH = 0.0;
			double gapS = 0.0;
			double gapL = 0.0;
			double gapR = 0.0;
			obj.lobjGet(new object[] { "GAP", "HEAD" }, ref gapH);
			obj.lobjGet(new object[] { "GAP", "SILL" }, ref gapS);
			obj.lobjGet(new object[] { "GAP", "LEFT" }, ref gapL);
			obj.lobjGet(new object[] { "GAP", "RIGHT" }, ref gapR);


			//RECEPTOR
			bool isHeadRec = false;
			bool isSillRec = false;
			bool isLeftRec = false;
			bool isRightRec = false;
			double recDedH = 0.0;
			double recDedS = 0.0;
			double recDedL = 0.0;
			double recDedR = 0.0;
			obj.lobjGet(new object[] { "RECEPTOR", "HEAD", "NBR" }, ref isHeadRec);
			obj.lobjGet(new object[] { "RECEPTOR", "SILL", "NBR" }, ref isSillRec);
			obj.lobjGet(new object[] { "RECEPTOR", "LEFT", "NBR" }, ref isLeftRec);
			obj.lobjGet(new object[] { "RECEPTOR", "RIGHT", "NBR" }, ref isRightRec);

			if (isHeadRec)
				obj.lobjGet(new object[] { "RECEPTOR", "HEAD", "DEDUCTION" }, ref recDedH);
			if (isSillRec)
				obj.lobjGet(new object[] { "RECEPTOR", "SILL", "DEDUCTION" }, ref recDedS);
			if (isLeftRec)
				obj.lobjGet(new object[] { "RECEPTOR", "LEFT", "DEDUCTION" }, ref recDedL);
			if (isRightRec)
				obj.lobjGet(new object[] { "RECEPTOR", "RIGHT", "DEDUCTION" }, ref recDedR);

			//union mullion areas
			key.set("FIELD");
			DataItem dField = obj.get(key);
			oKL = new object[0];
			if (dField != null && dField.isDir())
				dField.getKeyList(ref oKL);
			for (int firKey = 0; firKey < oKL.Length; firKey++)
			{
				if (oKL[firKey].GetType() != typeof(int))
					continue;
				int fir = (int)oKL[firKey];
				key.set(oKL[firKey]);
				DataItem dFieldFir = dField.get(key);
				if (dFieldFir == null || !dFieldFir.isDir())
					continue;
				object[] oKL1 = new object[0];
				dFieldFir.getKeyList(ref oKL1);
				for (int secKey = 0; secKey < oKL1.Length; secKey++)
				{
					if (oKL1[secKey].GetType() != typeof(int))
						continue;

					int sec = (int)oKL1[secKey];
					key.set(oKL1[secKey]);
					DataItem dFieldSec = dFieldFir.get(key);
					if (dFieldSec == null || !dFieldSec.isDir())
						continue;

					// HOR and VER are the column and row spans. If either is missing it stays 0,
					// the union loop does nothing, and no new outline is written.
					int hor = 0;
					int ver = 0;
					dFieldSec.get("HOR", ref hor);
					dFieldSec.get("VER", ref ver);

					bool isSillSec = false;
					bool isHeadSec = false;
					dFieldSec.get("IS_SILL", ref isSillSec);
					dFieldSec.get("IS_HEAD", ref isHeadSec);

					bool isExtend = false;
					bool isExtendFull = false;

					int isTransContDflt = 1;
					// IS_TRANSOM_CONT is read as an int with a default of 1. isTransCont is false
					// only when the read succeeds and the stored value is 0; a failed read or any
					// non-zero value makes it true.
					bool isTransCont = !dFieldSec.get("IS_TRANSOM_CONT", ref isTransContDflt) || isTransContDflt != 0;

					// lastMu is the right mullion of the span, capped at lastM. With lastM 4: fir
					// 1 and hor 2 give 3, while fir 3 and hor 2 give 4.
					int lastMu = Math.Min(fir + hor, lastM);

					// IS_EXTEND_FULL is consulted only when IS_EXTEND is set, otherwise it stays
					// false.
					dFieldSec.get("IS_EXTEND", ref isExtend);
					if (isExtend)
						dFieldSec.get("IS_EXTEND_FULL", ref isExtendFull);
					// leftT is the index of the transom past the span's last row, sec+ver-1.
					// rightT is the transom before sec, and is 0 for the sill row, where sill
					// values replace it. Example: tcount 2, sec 1, ver 2 gives leftT 2, which is
					// not below tcount, so head values are used; rightT is 0.
					int leftT = sec + ver - 1;
					int rightT = sec == 0 ? 0 : sec - 1;
					//transom at sill or head are removed from the area but not 
					//terminating at all transom
					Vertex2Array region = new Vertex2Array();
					// The first cell that has a VL seeds the region, and each later one is united
					// into it. If a union fails, the region keeps its previous outline and that
					// cell is left out. Every covered cell, the base cell included, is cleared of
					// VL, PX, DLO and PANEL either way.
					for (int h = 0; h < hor; h++)
					{
						for (int v = 0; v < ver; v++)
						{
							VertexArray cell = new VertexArray();
							if (erg.get(new object[] { "FIELD", fir + h, sec + v, "VL" }, ref cell))
							{
								if (region.len() == 0)
								{
									region.append(cell);
								}
								else
								{
									Vertex3Array erg3 = new Vertex3Array();
									if (Main.gRegionUnion(
										region,
										new Vertex2Array(cell), ref erg3))
									{
										// Only the first outline of the union result is kept, so
										// the region stays a single outline.
										region = erg3.getVertex2Array(0);
									}
								}
							}
							//clear
							erg.set(new object[] { "FIELD", fir + h, sec + v, "VL" }, null);
							erg.set(new object[] { "FIELD", fir + h, sec + v, "PX" }, null);
							erg.set(new object[] { "FIELD", fir + h, sec + v, "DLO" }, null);
							erg.set(new object[] { "FIELD", fir + h, sec + v, "PANEL" }, null);
						}
					}
					//set
					if (region.len() > 0 && region.getVertexArray(0).len() > 0)
					{
						VertexArray vl = region.getVertexArray(0);

						//ensure correct orientation
						vl = Main.gVlNormal(vl);
						erg.set(new object[] { "FIELD", fir, sec, "VL" }, vl);

						//transom width left and right
						string type = leftT < tcount ? "INT" : "HEAD"; //TRANSOM/HEAD is out of bounds
						// Transom widths are read from column 0 of TRANSOM. When the span reaches
						// the head, head values are used only if the head exists and the field is
						// marked IS_HEAD; otherwise both values stay 0.
						double wtranR = 0.0;
						double ftranR = 0.0;
						if (type == "INT")
						{
							erg.get(new object[] { "TRANSOM", 0, leftT, "WIDTH" }, ref wtranR);
							erg.get(new object[] { "TRANSOM", 0, leftT, "GLASS" }, ref ftranR);
						}
						else if (isHeadSec && isHead)//HEADER
						{
							wtranR = tW;
							ftranR = tFill;
						}
						// This is the same rule on the sill side: transom rightT for rows above 0,
						// sill values for row 0 only with a sill and an IS_SILL field, and 0
						// otherwise.
						string typS = sec == 0 ? "SILL" : "INT";
						double wtranL = 0.0;
						double ftranL = 0.0;
						if (typS == "INT")
						{
							erg.get(new object[] { "TRANSOM", 0, rightT, "WIDTH" }, ref wtranL);
							erg.get(new object[] { "TRANSOM", 0, rightT, "GLASS" }, ref ftranL);
						}
						else if (isSillSec && isSill)//SILL
						{
							wtranL = tWS;
							ftranL = tFillS;
						}

						//mullion width
						double mwidthL = 0.0;
						double mfillL = 0.0;
						double mwidthR = 0.0;
						double mfillR = 0.0;
						erg.get(new object[] { "MULLION", fir, "WIDTH" }, ref mwidthL);
						erg.get(new object[] { "MULLION", fir, "GLASS" }, ref mfillL);
						erg.get(new object[] { "MULLION", lastMu, "WIDTH" }, ref mwidthR);
						erg.get(new object[] { "MULLION", lastMu, "GLASS" }, ref mfillR);

						// A set offset replaces the transom-based term on its side. offsetL is set
						// only for row 0: 0 without a sill, 0.5*tWS+insetS when a sill exists but
						// the field is not IS_SILL, and null for an IS_SILL field. offsetR follows
						// the same rule for the head whatever the row. With tW 60 and insetH 10 on
						// a field that is not IS_HEAD, offsetR is 40. It is used in the third slot
						// only when leftT>=tcount, but always in the fifth.
						System.Nullable<double> offsetL = null;
						System.Nullable<double> offsetR = null;
						if (sec == 0)
						{
							if (!isSill)
								offsetL = 0;
							else if (!isSillSec)
								offsetL = 0.5 * tWS + insetS;
						}
						if (!isHead)
							offsetR = 0;
						else if (!isHeadSec)
							offsetR = 0.5 * tW + insetH;

						//transom deduction left
						bool isTransRed = isTransCont || (sec == 0 && hor > 1) && isSill && isSillSec && !isSillStore && insetS == 0;
						//transom deduction right
						bool isTransBlau = isTransCont || (leftT >= tcount && hor > 1) && isHead && isHeadSec && !isHeadStore && insetH == 0;
						//HEAD and SILL of Mullion

						double recDedL1 = 0.0;
						double recDedR1 = 0.0;
						if (isSillRec && sec == 0 && !isSillSec)
						{
							recDedL1 = recDedS;
						}
						if (isHeadRec && leftT >= tcount && !isHeadSec)
						{
							recDedR1 = recDedH;
						}

						// vl0 is not stored in erg; it is subtracted from the interior mullion
						// splice outlines below. The mullion slots are 0 and the transom slots
						// carry half widths signed by isTransRed or isTransBlau. Example: offsetL
						// null, isTransRed false, wtranL 50 and recDedL1 0 give -25 in the first
						// slot.
						VertexArray vl0 = apply_offset(vl,
							(offsetL.HasValue ? offsetL.Value : isTransRed ? 
								0.5 * wtranL : - 0.5 * wtranL) + recDedL1, 
							0, 
							(leftT >= tcount && offsetR.HasValue ? offsetR.Value : isTransBlau ? 
								0.5 * wtranR : -0.5 * wtranR) + recDedR1, 
							0, 
							(offsetR.HasValue ? offsetR.Value : isTransBlau ? 
								0.5 * tW : - 0.5 * tW) + recDedR1);
						//DOLUMEN net
						VertexArray vl1 = apply_offset(vl, 
							(offsetL.HasValue ? offsetL.Value : -0.5 * wtranL) + recDedL1, 
							- 0.5 * mwidthR,
							(leftT >= tcount ? offsetR.HasValue ? offsetR.Value : -0.5 * tW : - 0.5 * wtranR) + recDedR1, 
							- 0.5 * mwidthL, 
							(offsetR.HasValue ? offsetR.Value : -0.5 * tW) + recDedR1);

						// PANEL is built like DLO from the GLASS values of transoms, head and
						// mullions instead of the widths.
						VertexArray vl2 = apply_offset(vl, 
							(offsetL.HasValue ? offsetL.Value : -0.5 * ftranL) + recDedL1,
							- 0.5 * mfillR, 
							(leftT >= tcount ? offsetR.HasValue ? offsetR.Value : -0.5 * tFill : -0.5 * ftranR) + recDedR1,
							- 0.5 * mfillL, 
							(offsetR.HasValue ? offsetR.Value : -0.5 * tFill) + recDedR1);

						erg.set(new object[] { "FIELD", fir, sec, "DLO" }, vl1);
						erg.set(new object[] { "FIELD", fir, sec, "PANEL" }, vl2);

						//DLO center point of Widest Circle
						Point3d p0 = new Point3d();
						Statics statics = new Statics();
						if (Main.gPlStatics(vl2.pts(true, 0.01), ref statics))
						{
							p0 = new Point3d(statics.ps);
						}
						erg.set(new object[] { "FIELD", fir, sec, "PX" }, p0);

						//transom corrections
						//transom deduction at mullions
						vl = apply_offset(vl, 
							offsetL.HasValue ? offsetL.Value : isTransRed ? 
								0 : - 0.5 * wtranL, 
							0, 
							leftT >= tcount && offsetR.HasValue ? offsetR.Value : 
								isTransBlau ? 0 : -0.5 * wtranR, 
							0, 
							offsetR.HasValue ? offsetR.Value : 0);

						// Transom pieces are united across the span only when the field spans
						// several columns and transoms are continuous. This runs once for the
						// lower side (typS, rightT) and once for the upper side (type, leftT). A
						// STORE sill or STORE head is skipped.
						if (isTransCont && hor > 1)
						{
							if (!(typS == "SILL" && isSillStore))
							{
								cpl_front_calc_transom_union(ref erg, typS, rightT, fir, hor);
							}
							if (!(type == "HEAD" && isHeadStore))
							{
								cpl_front_calc_transom_union(ref erg, type, leftT, fir, hor);
							}
						}

						//mullion correction
						//get transom center line
						for (int h = 1; h < hor; h++)
						{
							//Mullions stopped at TRANSOM
							bool stopped = false;
							// The check looks at the base cell of column fir+h-1 in the row past
							// leftT. If that cell's HOR also covers mullion fir+h and its
							// IS_TRANSOM_CONT differs from this field's, stopped is true. The fill
							// then takes extra offsets of half wtranR and half tW.
							int[] c = cpl_front_cell_base(obj, "FIELD", fir + h - 1, leftT + 1);
							if (c != null && c.Length == 2)
							{
								int htop = 1;
								if (obj.lobjGet(new object[] { "FIELD", c[0], c[1], "HOR" }, ref htop) && c[0] + htop - 1 >= fir + h)
								{
									bool transCont = !obj.lobjGet(new object[] { "FIELD", c[0], c[1], "IS_TRANSOM_CONT" }, ref isTransContDflt) || isTransContDflt != 0;
									stopped = (isTransCont && !transCont) || (!isTransCont && transCont);
								}
							}
							VertexArray fill = stopped ? apply_offset(vl, 0, 0, 0.5 * wtranR, 0, 0.5 * tW) : vl;
							VertexArray saxis = new VertexArray();
							erg.get(new object[] { "MULLION", fir + h, "AXIS" }, ref saxis);
							// The axis is intersected with the fill border, and the points are
							// sorted with angle PI/2, so the first and last points are the ends
							// used to terminate it.
							Point3dArray aptM = fill.intersectWith(saxis, VertexIntFlag.BORDER);
							if (aptM.len() > 0)
							{
								aptM.sort(Math.PI / 2.0);
								// The start moves to the first intersection only in row 0 when
								// there is no sill, the sill is STORE, or the sill inset is not
								// positive. The end moves to the last intersection only in the
								// head row under the matching head conditions.
								if (sec == 0 && (!isSill || isSillStore || insetS <= 0))
								{
									//terminate at transom center line
									Vertex v = saxis.getVertex(0);
									v.setStartPoint(aptM.getPt(0), false);
									saxis.setVertexAt(0, v);
								}
								if (leftT >= tcount && (!isHead || isHeadStore || insetH <= 0))
								{
									//terminate at transom center line
									int max = saxis.len() - 1;
									Vertex v = saxis.getVertex(max);
									v.setEndPoint(aptM.getPt(aptM.len() - 1), false);
									saxis.setVertexAt(max, v);//transom centerline
								}
							}
							// The axis is split at the intersections, and each piece whose
							// midpoint lies inside the fill is dropped. i-- keeps the index on the
							// piece that moved into the removed slot. The result is written even
							// when it is empty.
							saxis = Main.gVlSplit(saxis, aptM);
							// delete parts in tranom
							for (int i = 0; i < saxis.len(); i++)
							{
								if (Main.gVlPtInside(fill, saxis.getVertex(i).mid()))
								{
									saxis.remove(i--);
								}
							}
							erg.set(new object[] { "MULLION", fir + h, "AXIS" }, saxis);

							//SPLICE
							
							Vertex2Array vll0 = new Vertex2Array();
							Vertex2Array vll = new Vertex2Array();
							erg.get(new object[] { "MULLION", fir + h, "VLL" }, ref vll0);
							for (int j = 0; j < vll0.len(); j++)
							{
								VertexArray vl0L = vll0.getVertexArray(j);
								if (vl0L.intersectWith(fill, VertexIntFlag.BORDER).len() > 0 || Main.gVlPtInside(fill, vl0L.getVertex(0).p1))
								{
									Vertex3Array erg3 = new Vertex3Array();
									Main.gRegionDiff(new Vertex2Array(vl0L), new Vertex2Array(vl0), ref erg3);
									for (int k = 0; k < erg3.len(); k++)
									{
										vll.append(erg3.getVertex2Array(k));
									}

								}
								else
								{
									vll.append(vl0L);
								}
							}
							erg.set(new object[] { "MULLION", fir + h, "VLL" }, vll);
						}

						//extend mullions to the frame
						if (sec == 0 && isExtend)
						{
							if (isSill && isSillStore ||
								isExtendFull && recDedS > 0)
							{
								VertexArray frame = new VertexArray();
								erg.get(new object[] { "FRAME", "VL" }, ref frame);
								Vertex h1 = frame.getVertex(0); //head edge of frame
								if (isExtendFull)
								{
									h1.p1.y = h1.p2.y = gapS;
								}
								// horMax selects the two outer mullions, fir and fir+hor; this
								// index is not capped by lastM. Each axis start moves to its
								// intersection with h1 near the old start. If there is no
								// intersection, continue skips the splice update for that mullion
								// as well.
								int[] horMax = new int[] { 0, hor };
								for (int h = 0; h < horMax.Length; h++)
								{
									VertexArray rec_axis = new VertexArray();
									Point3d p = new Point3d();
									if (erg.get(new object[] { "MULLION", fir + horMax[h], "AXIS" }, ref rec_axis) && rec_axis.len() > 0)
									{
										Vertex v1 = rec_axis.getVertex(0);
										if (!h1.intNear(v1, v1.p1, ref p))
										{
											continue;
										}
										v1.setStartPoint(p, false);
										rec_axis.setVertexAt(0, v1);
										erg.set(new object[] { "MULLION", fir + horMax[h], "AXIS" }, rec_axis);
									}

									Vertex2Array splice = new Vertex2Array();
									if (erg.get(new object[] { "MULLION", fir + horMax[h], "VLL" }, ref splice) && splice.len() > 0)
									{
										// The splice strip runs from p over tWS+insetS in y, plus
										// recDedS for a full extension; 50, 10 and 5 give 65. It
										// is thickened by the left or right mullion width and
										// united into each splice outline it crosses. A failed
										// union leaves that outline as it was.
										Point3d p1 = new Point3d(p);
										p1.y += tWS + insetS;
										if (isExtendFull)
											p1.y += recDedS;
										Vertex3Array erg3 = new Vertex3Array();
										VertexArray cEPoints = new VertexArray(new Vertex(p, p1));
										VertexArray poly = Main.gVlThick(cEPoints, horMax[h] == 0 ? mwidthL : mwidthR).getVertexArray(0);
										for (int i = 0; i < splice.len(); i++)
										{
											VertexArray vline = splice.getVertexArray(i);
											if (poly.intersectWith(vline, VertexIntFlag.BORDER).len() > 0)
											{
												erg3 = new Vertex3Array();
												if (Main.gRegionUnion(new Vertex2Array(poly), new Vertex2Array(vline), ref erg3))
												{
													splice.setVertexArrayAt(
														i, 
														erg3.getVertex2Array(0).getVertexArray(0));
												}
											}

										}
										erg.set(new object[] { "MULLION", fir + horMax[h], "VLL" }, splice);
									}
								}

							}
						}
					}

					//set transom flag to false if no spaces above or below transom
					if (hor != 1 || ver != 1)
					{
						for (int h = 0; h < hor; h++)
						{
							for (int v = 0; v < ver - 1; v++)
							{
								if (sec + v < tcount)
									erg.set(new object[] { "TRANSOM", fir + h, sec + v, "IS_TRANSOM" }, 0);
							}
						}
					}

					//ckeck again for plus fill
					if (sec == 0 && hor > 1 && isSill && isSillSec && !isTransCont && !isSillStore && insetS == 0.0)
					{
						cpl_front_calc_transom_union(ref erg, "SILL", 0, fir, hor);
					}
					if (tcount <= leftT && hor > 1 && isHead && isHeadSec && !isTransCont && !isHeadStore && insetH == 0.0)
					{
						cpl_front_calc_transom_union(ref erg, "HEAD", leftT, fir, hor);
					}


				} //secKey

			} //firKey

			//calculate KNEWALLs
			key.set("KNEWALL");
			DataItem dKnewAll = obj.get(key);
			oKL = new object[0];
			if (dKnewAll != null && dKnewAll.isDir())
				dKnewAll.getKeyList(ref oKL);
			for (int firKey = 0; firKey < oKL.Length; firKey++)
			{
				if (oKL[firKey].GetType() != typeof(int))
					continue;
				int fir = (int)oKL[firKey];
				key.set(oKL[firKey]);
				DataItem dKnewAllFir = dKnewAll.get(key);
				if (dKnewAllFir == null || !dKnewAllFir.isDir())
					continue;
				object[] oKL1 = new object[0];
				dKnewAllFir.getKeyList(ref oKL1);
				for (int secKey = 0; secKey < oKL1.Length; secKey++)
				{
					if (oKL1[secKey].GetType() != typeof(int))
						continue;

					int sec = (int)oKL1[secKey];
					key.set(oKL1[secKey]);
					DataItem dKnewAllSec = dKnewAllFir.get(key);
					if (dKnewAllSec == null || !dKnewAllSec.isDir())
						continue;

					int horF = 0;
					int verF = 0;
					dKnewAllSec.get("HOR", ref horF);
					dKnewAllSec.get("VER", ref verF);

					// transomToFieldB is the transom past the wall's last row. At or beyond
					// tcount, the head width tW is used instead.
					int transomToFieldB = sec + verF - 1;
					int lastMu = Math.Min(fir + horF, lastM);

					//union all rectangles
					Vertex2Array region = new Vertex2Array();
					for (int h = 0; h < horF; h++)
					{
						for (int v = 0; v < verF; v++)
						{
							VertexArray cell = new VertexArray();
							if (erg.get(new object[] { "FIELD", fir + h, sec + v, "VL" }, ref cell))
							{
								if (region.len() == 0)
								{
									region.append(cell);
								}
								else
								{
									Vertex3Array erg3 = new Vertex3Array();
									if (Main.gRegionUnion(
										region,
										new Vertex2Array(cell), ref erg3))
									{
										region = erg3.getVertex2Array(0);
									}
								}
							}
							//clear
							erg.set(new object[] { "FIELD", fir + h, sec + v, "VL" }, null);
							erg.set(new object[] { "FIELD", fir + h, sec + v, "PX" }, null);
							erg.set(new object[] { "FIELD", fir + h, sec + v, "DLO" }, null);
							erg.set(new object[] { "FIELD", fir + h, sec + v, "PANEL" }, null);
						}
					}
					//set
					if (region.len() > 0 && region.getVertexArray(0).len() > 0)
					{
						VertexArray vl = region.getVertexArray(0);

						//ensure correct orientation
						vl = Main.gVlNormal(vl);
						erg.set(new object[] { "FIELD", fir, sec, "VL" }, vl);
						erg.set(new object[] { "FIELD", fir, sec, "PX" }, null);

						//transom width right
						double wtranR = 0.0;
						if (transomToFieldB < tcount)
							erg.get(new object[] { "TRANSOM", 0, transomToFieldB, "WIDTH" }, ref wtranR);
						else//HEADER
							wtranR = tW;
						// deTopmed is the total sill-side deduction: half the sill width plus its
						// inset when a sill exists, plus the sill gap and sill receptor deduction.
						// With tWS 50, insetS 10, gapS 5 and recDedS 0 it is 40.
						double deTopmed = isSill ? 0.5 * tWS + insetS : 0.0;
						deTopmed += (gapS + recDedS);

						//mullion width
						double mwidthL = 0.0;
						erg.get(new object[] { "MULLION", fir, "WIDTH" }, ref mwidthL);
						double mwidthR = 0.0;
						erg.get(new object[] { "MULLION", lastMu, "WIDTH" }, ref mwidthR);
						
						//DOLUMEN net
						VertexArray vl1 = apply_offset(vl,
							deTopmed,
							lastMu == lastM ? 0.5 * mwidthR + gapR + recDedR : 0,
							- 0.5 * wtranR, 
							fir == 0 ? 0.5 * mwidthL + gapL + recDedL : 0,
							- 0.5 * tW);

						VertexArray vl2 = apply_offset(vl, 
							deTopmed,
							lastMu == lastM ? 0.5 * mwidthR + gapR + recDedR : -0.5 * mwidthR , 
							- 0.5 * wtranR, 
							fir == 0 ? 0.5 * mwidthL + gapL + recDedL : -0.5 * mwidthL, 
							- 0.5 * tW);

						//ptrans correction
						vl = apply_offset(vl, 
							deTopmed,
							0.5 * mwidthR, 
							- 0.5 * wtranR, 
							0.5 * mwidthL,
							- 0.5 * tW);

						//height of the neighbouring knee walls
						int? transL = null;
						int? transR = null;
						if (fir > 0)
						{
							int[] cl = cpl_front_cell_base(obj, "KNEWALL", fir - 1, 0);
							if (cl != null && cl.Length != 0)
							{
								dKnewAll.get(new object[] { cl[0], 0, "VER" }, ref transL);
							}
						}
						dKnewAll.get(new object[] { lastMu, 0, "VER" }, ref transR);

						//mullions left
						if (transL.HasValue)
						{
							Vertex axisL = new Vertex();
							if (erg.get(new object[] { "MULLION", fir, "AXIS0" }, ref axisL))
							{
								axisL.p1.y = 0;
								Vertex2Array poly = Main.gVlThick(new VertexArray(axisL), mwidthL);
								Vertex3Array erg3 = new Vertex3Array();
								if (Main.gRegionSect(poly, new Vertex2Array(vl1), ref erg3) && erg3.len() > 0)
								{
									VertexArray clipper = erg3.getVertex2Array(0).getVertexArray(0);
									if (transL.Value < verF)
									{
										Vertex vt2 = new Vertex();
										if (erg.get(new object[] { "TRANSOM", fir, transL.Value - 1, "AXIS0" }, ref vt2))
										{
											double transomW = 0.0;
											erg.get(new object[] { "TRANSOM", fir, transL.Value - 1, "WIDTH" }, ref transomW);
											vt2.p1.y -= 0.5 * transomW;
											vt2.p2.y -= 0.5 * transomW;
											clipper = Main.gRegionSlice(erg3.getVertex2Array(0), vt2).getVertexArray(0);
										}
									}
									erg3 = new Vertex3Array();
									if (Main.gRegionUnion(new Vertex2Array(vl2), new Vertex2Array(clipper), ref erg3) && erg3.len() > 0)
									{
										vl2 = erg3.getVertex2Array(0).getVertexArray(0);
									}
								}
							}
						}
						//mullions right
						if (transR.HasValue)
						{
							Vertex axisR = new Vertex();
							if (erg.get(new object[] { "MULLION", lastMu, "AXIS0" }, ref axisR))
							{
								axisR.p1.y = 0;
								Vertex2Array poly = Main.gVlThick(new VertexArray(axisR), mwidthR);
								Vertex3Array erg3 = new Vertex3Array();
								if (Main.gRegionSect(poly, new Vertex2Array(vl1), ref erg3) && erg3.len() > 0)
								{
									VertexArray clipper = erg3.getVertex2Array(0).getVertexArray(0);
									if (transR.Value < verF)
									{
										Vertex vt2 = new Vertex();
										if (erg.get(new object[] { "TRANSOM", lastMu - 1, transR.Value - 1, "AXIS0" }, ref vt2))
										{
											double transomW = 0.0;
											erg.get(new object[] { "TRANSOM", lastMu - 1, transR.Value - 1, "WIDTH" }, ref transomW);
											vt2.p1.y -= 0.5 * transomW;
											vt2.p2.y -= 0.5 * transomW;
											clipper = Main.gRegionSlice(erg3.getVertex2Array(0), vt2).getVertexArray(0);
										}
									}
									erg3 = new Vertex3Array();
									if (Main.gRegionUnion(new Vertex2Array(vl2), new Vertex2Array(clipper), ref erg3) && erg3.len() > 0)
									{
										vl2 = erg3.getVertex2Array(0).getVertexArray(0);
									}
								}
							}
						}

						// Only DLO is written here. PANEL stays cleared and PX was set to null.
						erg.set(new object[] { "FIELD", fir, sec, "DLO" }, vl2);

						//transom corrections
						//transom deduction at mullions
						int transPosL = fir == 0 || transL.HasValue && transL.Value > verF ? 0 : 1;
						int transPosR = lastMu == lastM || transR.HasValue && transR.Value >= verF ? horF : horF - 1;

						int transPos = transomToFieldB;
						for (int t = transPosL; t <= transPosR; t++)
						{

							// The fill is offset by half the transom and head widths when the
							// transom entry at that column exists without an AXIS; otherwise it is
							// vl. Trimming then matches the field loop, except that the splices
							// subtract the fill itself.
							VertexArray fill = erg.get(new DataKey(new object[] { "TRANSOM", fir + t, transPos })) != null
								&& erg.get(new DataKey(new object[] { "TRANSOM", fir + t, transPos, "AXIS" })) == null ? apply_offset(vl, 0, 0, 0.5 * wtranR, 0, 0.5 * tW) : vl;

							VertexArray saxis = new VertexArray();
							erg.get(new object[] { "MULLION", fir + t, "AXIS" }, ref saxis);
							Point3dArray aptM = fill.intersectWith(saxis, VertexIntFlag.BORDER);
							saxis = Main.gVlSplit(saxis, aptM);
							for (int i = 0; i < saxis.len(); i++)
							{
								if (Main.gVlPtInside(fill, saxis.getVertex(i).mid()))
								{
									saxis.remove(i--);
								}
							}
							erg.set(new object[] { "MULLION", fir + t, "AXIS" }, saxis);

							//SPLICE
							
							Vertex2Array vll0 = new Vertex2Array();
							Vertex2Array vll = new Vertex2Array();
							erg.get(new object[] { "MULLION", fir + t, "VLL" }, ref vll0);
							for (int j = 0; j < vll0.len(); j++)
							{
								VertexArray vl0L = vll0.getVertexArray(j);
								if (vl0L.intersectWith(fill, VertexIntFlag.BORDER).len() > 0 || Main.gVlPtInside(fill, vl0L.getVertex(0).p1))
								{
									Vertex3Array erg3 = new Vertex3Array();
									Main.gRegionDiff(new Vertex2Array(vl0L), new Vertex2Array(fill), ref erg3);
									for (int k = 0; k < erg3.len(); k++)
									{
										vll.append(erg3.getVertex2Array(k));
									}

								}
								else
								{
									vll.append(vl0L);
								}
							}
							erg.set(new object[] { "MULLION", fir + t, "VLL" }, vll);
						}
					}

					//set transom flag to false if no spaces above or below transom
					if (horF != 1 || verF != 1)
					{
						for (int h = 0; h < horF; h++)
						{
							for (int v = 0; v < verF - 1; v++)
							{
								if (sec + v < tcount)
									erg.set(new object[] { "TRANSOM", fir + h, sec + v, "IS_TRANSOM" }, 0);
							}
						}
					}
				} //secKey

			} //firKey

			//HEADWALL
			key.set("HEADWALL");
			DataItem dHeadwall = obj.get(key);
			oKL = new object[0];
			if (dHeadwall != null && dHeadwall.isDir())
				dHeadwall.getKeyList(ref oKL);
			for (int firKey = 0; firKey < oKL.Length; firKey++)
			{
				if (oKL[firKey].GetType() != typeof(int))
					continue;
				int fir = (int) oKL[firKey];
				key.set(oKL[firKey]);
				DataItem dHeadWallFir = dHeadwall.get(key);
				if (dHeadWallFir == null || !dHeadWallFir.isDir())
					continue;
				object[] oKL1 = new object[0];
				dHeadWallFir.getKeyList(ref oKL1);
				for (int secKey = 0; secKey < oKL1.Length; secKey++)
				{
					if (oKL1[secKey].GetType() != typeof(int))
						continue;

					key.set(oKL1[secKey]);
					DataItem dHeadWallSec = dHeadWallFir.get(key);
					if (dHeadWallSec == null || !dHeadWallSec.isDir())
						continue;

					//Am Anschlag
					int horF = 0;
					int verF = 0;
					dHeadWallSec.get("HOR", ref horF);
					dHeadWallSec.get("VER", ref verF);
					int sec0 = Math.Max(tcount - (verF - 1), 0);
					int lastMu = Math.Min(fir + horF, lastM);

					//union all rectangles
					Vertex2Array region = new Vertex2Array();
					for (int h = 0; h < horF; h++)
					{
						for (int v = 0; v < verF; v++)
						{
							VertexArray cell = new VertexArray();
							if (erg.get(new object[] { "FIELD", fir + h, sec0 + v, "VL" }, ref cell))
							{
								if (region.len() == 0 )
								{
									region.append(cell);
								}
								else
								{
									Vertex3Array erg3 = new Vertex3Array();
									if (Main.gRegionUnion(
										region,
										new Vertex2Array(cell), ref erg3))
									{
										region = erg3.getVertex2Array(0);
									}
								}
							}
							//clear
							erg.set(new object[] { "FIELD", fir + h, sec0 + v, "VL" }, null);
							erg.set(new object[] { "FIELD", fir + h, sec0 + v, "PX" }, null);
							erg.set(new object[] { "FIELD", fir + h, sec0 + v, "DLO" }, null);
							erg.set(new object[] { "FIELD", fir + h, sec0 + v, "PANEL" }, null);
						}
					}
					//set
					if (region.len() > 0 && region.getVertexArray(0).len() > 0)
					{
						VertexArray vl = region.getVertexArray(0);

						//ensure correct orientation
						vl = Main.gVlNormal(vl);
						erg.set(new object[] { "FIELD", fir, sec0, "VL" }, vl);
						erg.set(new object[] { "FIELD", fir, sec0, "PX" }, null);

						//transom width right
						double deTopmed = isHead ? 0.5 * tW + insetH : 0.0;
						deTopmed += (gapH + recDedH);

						// The lower side uses transom sec0-1 from column 0, or the sill width when
						// sec0 is 0.
						double wtranL = 0.0;
						if (sec0 > 0)
						{
							erg.get(new object[] { "TRANSOM", 0, sec0 - 1, "WIDTH" }, ref wtranL);
						}
						else//SILL
							wtranL = tWS;

						//mullion width
						double mwidthL = 0.0;
						erg.get(new object[] { "MULLION", fir, "WIDTH" }, ref mwidthL);
						double mwidthR = 0.0;
						erg.get(new object[] { "MULLION", lastMu, "WIDTH" }, ref mwidthR);

						//DOLUMEN net
						VertexArray vl1 = apply_offset(vl,
							- 0.5 * wtranL,
							lastMu == lastM ? 0.5 * mwidthR + gapR + recDedR : 0,
							deTopmed,
							fir == 0 ? 0.5 * mwidthL + gapL + recDedL : 0,
							deTopmed);
						VertexArray vl2 = apply_offset(vl,
							- 0.5 * wtranL,
							lastMu == lastM ? 0.5 * mwidthR + gapR + recDedR : -0.5 * mwidthR,
							deTopmed, 
							fir == 0 ? 0.5 * mwidthL + gapL + recDedL : -0.5 * mwidthL, 
							deTopmed);
						//ptrans correction
						vl = apply_offset(vl, - 0.5 * wtranL, 
							0.5 * mwidthR, deTopmed, 
							0.5 * mwidthL, deTopmed);

						//height of the neighbouring head walls
						int? transL = null;
						int? transR = null;
						if (fir > 0)
						{
							int[] cl = cpl_front_cell_base(obj, "HEADWALL", fir - 1, tcount);
							if (cl != null && cl.Length != 0)
							{
								dHeadwall.get(new object[] { cl[0], 0, "VER" }, ref transL);
							}
						}
						dHeadwall.get(new object[] { lastMu, 0, "VER" }, ref transR);
						//transom deduction at mullions
						double deHead = 0.0;
						// A positive ROUGH HEIGHT replaces the end y of the mullion AXIS0 before
						// it is thickened. The neighbour's transom index is tcount minus its VER.
						// That axis is shifted up by half its width and reversed before slicing,
						// which mirrors the knee-wall case.
						obj.lobjGet(new object[] { "ROUGH", "HEIGHT" }, ref deHead);
						if (transL.HasValue)
						{
							Vertex v = new Vertex();
							if (erg.get(new object[] { "MULLION", fir, "AXIS0" }, ref v))
							{
								if (deHead > 0)
								{
									v.p2.y = deHead;
								}
								Vertex2Array poly = Main.gVlThick(new VertexArray(v), mwidthL);
								Vertex3Array erg3 = new Vertex3Array();
								if (Main.gRegionSect(poly, new Vertex2Array(vl1), ref erg3) && erg3.len() > 0)
								{
									VertexArray clipper = erg3.getVertex2Array(0).getVertexArray(0);
									if (transL.Value < verF && transL.Value <= tcount)
									{
										Vertex vt2 = new Vertex();
										if (erg.get(new object[] { "TRANSOM", fir, tcount - transL.Value, "AXIS0" }, ref vt2))
										{
											double transomW = 0.0;
											erg.get(new object[] { "TRANSOM", fir, tcount - transL.Value, "WIDTH" }, ref transomW);
											vt2.p1.y += 0.5 * transomW;
											vt2.p2.y += 0.5 * transomW;
											vt2.revert();
											clipper = Main.gRegionSlice(erg3.getVertex2Array(0), vt2).getVertexArray(0);
										}
									}
									erg3 = new Vertex3Array();
									if (Main.gRegionUnion(new Vertex2Array(vl2), new Vertex2Array(clipper), ref erg3) && erg3.len() > 0)
									{
										vl2 = erg3.getVertex2Array(0).getVertexArray(0);
									}
								}
							}
						}
						//mullions right
						if (transR.HasValue)
						{
							Vertex v = new Vertex();
							if (erg.get(new object[] { "MULLION", lastMu, "AXIS0" }, ref v))
							{
								if (deHead > 0)
								{
									v.p2.y = deHead;
								}
								Vertex2Array poly = Main.gVlThick(new VertexArray(v), mwidthR);
								Vertex3Array erg3 = new Vertex3Array();
								if (Main.gRegionSect(poly, new Vertex2Array(vl1), ref erg3) && erg3.len() > 0)
								{
									VertexArray clipper = erg3.getVertex2Array(0).getVertexArray(0);
									if (transR.Value < verF && transR.Value <= tcount)
									{
										Vertex vt2 = new Vertex();
										if (erg.get(new object[] { "TRANSOM", lastMu - 1, tcount - transR.Value, "AXIS0" }, ref vt2))
										{
											double transomW = 0.0;
											erg.get(new object[] { "TRANSOM", lastMu - 1, tcount - transR.Value, "WIDTH" }, ref transomW);
											vt2.p1.y += 0.5 * transomW;
											vt2.p2.y += 0.5 * transomW;
											vt2.revert();
											clipper = Main.gRegionSlice(erg3.getVertex2Array(0), vt2).getVertexArray(0);
										}
									}
									erg3 = new Vertex3Array();
									if (Main.gRegionUnion(new Vertex2Array(vl2), new Vertex2Array(clipper), ref erg3) && erg3.len() > 0)
									{
										vl2 = erg3.getVertex2Array(0).getVertexArray(0);
									}
								}
							}
						}

						erg.set(new object[] { "FIELD", fir, sec0, "DLO" }, vl2);

						//transom corrections
						//transom deduction at mullions
						//wenn sec0 oder der Sturz auf gleicher Hoehe wie das Feld ist beginnen die Sprossen erst im Feld
						int transPosL = fir == 0 || transL.HasValue && transL.Value > verF ? 0 : 1;
						int transPosR = lastMu == lastM || transR.HasValue && transR.Value >= verF ? horF : horF - 1;

						for (int t = transPosL; t <= transPosR; t++)
						{
							// The first slot is offset by half wtranL when the transom at sec0-1
							// in that column exists without an AXIS. The mullion range and
							// trimming otherwise match the knee-wall loop.
							VertexArray fill = erg.get(new DataKey(new object[] { "TRANSOM", fir + t, sec0 - 1 })) != null
								&& erg.get(new DataKey(new object[] { "TRANSOM", fir + t, sec0 - 1, "AXIS" })) == null ? apply_offset(vl, 0.5 * wtranL, 0, 0, 0, 0) : vl;

							VertexArray saxis = new VertexArray();
							erg.get(new object[] { "MULLION", fir + t, "AXIS" }, ref saxis);
							Point3dArray aptM = fill.intersectWith(saxis, VertexIntFlag.BORDER);
							saxis = Main.gVlSplit(saxis, aptM);
							for (int i = 0; i < saxis.len(); i++)
							{
								if (Main.gVlPtInside(fill, saxis.getVertex(i).mid()))
								{
									saxis.remove(i--);
								}
							}
							erg.set(new object[] { "MULLION", fir + t, "AXIS" }, saxis);

							Vertex2Array vll0 = new Vertex2Array();
							Vertex2Array vll = new Vertex2Array();
							erg.get(new object[] { "MULLION", fir + t, "VLL" }, ref vll0);
							for (int j = 0; j < vll0.len(); j++)
							{
								VertexArray vl0L = vll0.getVertexArray(j);
								if (vl0L.intersectWith(fill, VertexIntFlag.BORDER).len() > 0 || Main.gVlPtInside(fill, vl0L.getVertex(0).p1))
								{
									Vertex3Array erg3 = new Vertex3Array();
									Main.gRegionDiff(new Vertex2Array(vl0L), new Vertex2Array(fill), ref erg3);
									for (int k = 0; k < erg3.len(); k++)
									{
										vll.append(erg3.getVertex2Array(k));
									}

								}
								else
								{
									vll.append(vl0L);
								}
							}
							erg.set(new object[] { "MULLION", fir + t, "VLL" }, vll);
						}
					}

					//set transom flag to false if no spaces above or below transom
					if (horF != 1 || verF != 1)
					{
						for (int h = 0; h < horF; h++)
						{
							for (int v = 0; v < verF - 1; v++)
							{
								if (sec0 + v >= 0)
									erg.set(new object[] { "TRANSOM", fir + h, sec0 + v, "IS_TRANSOM" }, 0);
							}
						}
					}
				} //secKey

			} //firKey
			
			

			//union fills for sill
			if (isSill)
			{
				ArrayList fsillNot = cpl_front_cell_sill_not(obj);
				if (fsillNot.Count > 0)
				{
					if (isSillStore)
					{
						VertexArray frame = new VertexArray();
						bool isMitreL = false;
						bool isMitreR = false;
						erg.get(new object[] { "FRAME", "VL" }, ref frame);
						obj.lobjGet(new object[] { "TRANSOM", "SILL", "MITRE", "LEFT" }, ref isMitreL);
						obj.lobjGet(new object[] { "TRANSOM", "SILL", "MITRE", "RIGHT" }, ref isMitreR);
						Vertex mitreR = null;
						Vertex mitreL = null;
						// frameOff is a copy of the frame with -insetS in the first slot. Mitre
						// vertices are computed from it only for enabled sides, and the others
						// stay null.
						VertexArray frameOff = new VertexArray(frame);
						frameOff.offset(new double[] { -insetS, 0, 0, 0 });
						if (isMitreR)
						{
							cpl_front_sill_mitre(obj, frameOff, "RIGHT", ref mitreR);
						}
						if (isMitreL)
						{
							cpl_front_sill_mitre(obj, frameOff, "LEFT", ref mitreL);
						}
						key.set("FIELD");
						DataItem dField2 = erg.get(key);
						object[] oKL3 = new object[0];
						if (dField2 != null && dField2.isDir())
							dField2.getKeyList(ref oKL3);
						// Each int[] group spans mullion m1 (its first element) to m2 (its last
						// element + 1). A group {1,2} gives mullions 1 and 3.
						ArrayList lists = cpl_front_cell_segm(oKL3, fsillNot);
						Vertex vSill = new Vertex();
						double wSill = 0.0;
						erg.get(new object[] { "SILL", 0, "AXIS0" }, ref vSill);
						erg.get(new object[] { "SILL", 0, "WIDTH" }, ref wSill);
						// vSill1 and vSill2 are the sill AXIS0 offset by minus and plus half the
						// sill width. vl1 collects axis segments and vl2 collects outlines, one
						// per group.
						Vertex vSill1 = new Vertex(vSill);
						Vertex vSill2 = new Vertex(vSill);
						vSill1.offset(-0.5 * wSill);
						vSill2.offset(0.5 * wSill);

						VertexArray vl1 = new VertexArray();
						Vertex2Array vl2 = new Vertex2Array();
						foreach (int[] item in lists)
						{
							int m1 = item[0];
							int m2 = item[item.Length - 1] + 1;
							// A neighbouring sill-row field with IS_EXTEND flips the side to which
							// that mullion line is offset.
							bool extL = false;
							bool extR = false;
							if (m1 > 0)
							{
								int[] c = cpl_front_cell_base(obj, "FIELD", m1 - 1, 0);
								if (c.Length == 2)
								{
									obj.lobjGet(new object[] { "FIELD", c[0], c[1], "IS_EXTEND" }, ref extL);
								}
							}
							if (m2 < lastM)
							{
								int[] c = cpl_front_cell_base(obj, "FIELD", m2, 0);
								if (c.Length == 2)
								{
									obj.lobjGet(new object[] { "FIELD", c[0], c[1], "IS_EXTEND" }, ref extR);
								}
							}
							Vertex vM1 = new Vertex();
							Vertex vM2 = new Vertex();
							double wM1 = 0.0;
							double wM2 = 0.0;
							erg.get(new object[] { "MULLION", m1, "AXIS0" }, ref vM1);
							erg.get(new object[] { "MULLION", m2, "AXIS0" }, ref vM2);
							erg.get(new object[] { "MULLION", m1, "WIDTH" }, ref wM1);
							erg.get(new object[] { "MULLION", m2, "WIDTH" }, ref wM2);
							Vertex vM11 = new Vertex(vM1);
							Vertex vM21 = new Vertex(vM2);
							vM11.offset(extL ? 0.5 * wM1 : -0.5 * wM1);
							vM21.offset(extR ? -0.5 * wM2 : 0.5 * wM2);
							//vertices in correct order
							//exterior, edge, interior, edge

							Point3d pAxX = new Point3d();
							Point3d pAxM = new Point3d();
							Point3d pIntX = new Point3d();
							Point3d pIntM = new Point3d();
							if (!vM11.intNear(vSill1, vM11.p1, ref pAxX))
							{
								pAxX = new Point3d(vM11.p1);
							}
							if (!vM11.intNear(vSill2, vM11.p1, ref pAxM))
                            {
								pAxM = new Point3d(vM11.p1);
                            }
							if (!vM21.intNear(vSill2, vM21.p1, ref pIntM))
                            {
								pIntM = new Point3d(vM21.p1);
							}
							if (!vM21.intNear(vSill1, vM21.p1, ref pIntX))
							{
								pIntX = new Point3d(vM21.p1);
							}
							Point3dArray ptsM = new Point3dArray();
							ptsM.append(pAxX);
							ptsM.append(pAxM);
							ptsM.append(pIntM);
							ptsM.append(pIntX);
							VertexArray vl = new VertexArray();
							vl.fromPoints(ptsM, true);

							//clipper wenn top und ein mullion am rand
							if (m1 == 0 && mitreL != null)
							{
								vl = Main.gRegionSlice(new Vertex2Array(vl), mitreL.reverse()).getVertexArray(0);
							}
							if (lastM == m2 && mitreR != null)
							{
								vl = Main.gRegionSlice(new Vertex2Array(vl), mitreR.reverse()).getVertexArray(0);
							}

							// The axis segment runs along the sill AXIS0 between the mullion axis
							// (if extended) or its offset line. pAxX and pAxM are reused for it.
							Vertex av1 = new Vertex(extL ? vM1 : vM11);
							Vertex av2 = new Vertex(extR ? vM2 : vM21);
							//Rahmen
							if (!av1.intNear(vSill, av1.p1, ref pAxX))
							{
								pAxX = new Point3d(av1.p1);
							}
							if (!av2.intNear(vSill, av2.p1, ref pAxM))
							{
								pAxM = new Point3d(av2.p1);
							}
							Vertex av3 = new Vertex(pAxX, pAxM);
							vl1.append(av3);
							
							vl2.append(vl);

							//nachbearbeitung falls fill nicht an rahmen und Mitre haben soll
							if (m1 == 0 && mitreL != null)
							{
								Point3dArray ptsM2 = vl1.getVertex(0).intersectWith(mitreL, VertexIntFlag.BORDER);
								if (ptsM2.len() == 1)
								{
									vl1.setStartPoint(ptsM2.getPt(0));
								}
							}
							if (lastM == m2 && mitreR != null)
							{
								Point3dArray ptsM2 = vl1.getVertex(vl1.len() - 1).intersectWith(mitreR, VertexIntFlag.BORDER);
								if (ptsM2.len() == 1)
								{
									vl1.setEndPoint(ptsM2.getPt(0));
								}
							}
						}//eo list

						//Import Spleissung
						DataItem rSpleiss = erg.get(new DataKey(new object[] { "ROUGH", "SPLICE", "SILL" }));
						object[] oSpl = new object[0];
						if (rSpleiss != null && rSpleiss.isDir())
							rSpleiss.getKeyList(ref oSpl);
						for (int i = 0; i < oSpl.Length; i++)
						{
							Vertex vSp = new Vertex();
							if (erg.get(new object[] { "ROUGH", "SPLICE", "SILL", oSpl[i], "VX" }, ref vSp))
							{
								for (int j = 0; j < vl2.len(); j++)
								{
									Point3d p1 = new Point3d();
									Point3d p2 = new Point3d();
									vl2.getVertexArray(j).extents(ref p1, ref p2);
									if (p1.x < vSp.p1.x && vSp.p1.x < p2.x)
									{
										Point3dArray ptsInt = vl1.intersectWith(new VertexArray(vSp), VertexIntFlag.BORDER);
										vl1 = Main.gVlSplit(vl1, ptsInt);
										Vertex2Array v2tmp = new Vertex2Array(vl2.getVertexArray(j));
										vl2.setVertexArrayAt(j, Main.gRegionSlice(v2tmp, vSp.reverse()).getVertexArray(0));
										vl2.insertAt(j + 1, Main.gRegionSlice(v2tmp, vSp).getVertexArray(0));
                                        break;
                                    }
								}
							}
						}
						// IS_TRANSOM on SILL 0 is cleared by setting it to null.
						erg.set(new object[] { "SILL", 0, "AXIS" }, vl1);
						erg.set(new object[] { "SILL", 0, "VLL" }, vl2);
						//ist kein Transom
						erg.set(new object[] { "SILL", 0, "IS_TRANSOM" }, null);
					}
					else
					{
						//Sill-Feld kein Transom Mitte
						foreach (int i in fsillNot)
                        {
							erg.set(new object[] { "SILL", i, "IS_TRANSOM" }, 0);
                        }
					}
				}
			}

			//union fills for head
			if (isHead)
			{
				// Each column returned by the head helper is resolved to a base cell. With a head
				// wall there, its column is kept and its row becomes max(tcount-VER+1, 0): tcount
				// 3 and VER 2 give 2. Otherwise the FIELD base at row tcount is used. The cell is
				// appended to fhNotPlus unless already present.
				ArrayList fhNot = cpl_front_cell_head_not(obj);		
				//fields with no transom splitt
				int[][] fhNotPlus = cpl_front_cell_head_not_plus(obj, erg);
				if (fhNot.Count > 0 || fhNotPlus.Length > 0)
				{
					foreach (int c in fhNot)
					{
						int[] t = null;
						int[] cFirst = cpl_front_cell_base(obj, "HEADWALL", c, tcount); //left
						t = cFirst; // if HEADWALL exists
						if (cFirst != null && t.Length == 2)
						{
							int vertKn = 1;
							obj.lobjGet(new object[] { "HEADWALL", t[0], 0, "VER" }, ref vertKn);
							t[1] = Math.Max(tcount - vertKn + 1, 0);
						}
						else
						{//FIELD on transom 
							t = cpl_front_cell_base(obj, "FIELD", c, tcount); //left
						}

						if (t.Length == 2 && !CplArray.Contains(fhNotPlus, t))
						{
							fhNotPlus = CplArray.Append(fhNotPlus, t);
						}
					}

					// For a STORE head, slicing at an end is enabled by either the input mitre
					// flag or the flag returned by cpl_front_head_mitre.
					if (isHeadStore)
					{
						VertexArray frame = new VertexArray();
						bool isMitreL = false;
						bool isMitreR = false;
						erg.get(new object[] { "FRAME", "VL" }, ref frame);
						obj.lobjGet(new object[] { "TRANSOM", "HEAD", "MITRE", "LEFT" }, ref isMitreL);
						obj.lobjGet(new object[] { "TRANSOM", "HEAD", "MITRE", "RIGHT" }, ref isMitreR);
						Vertex mitreR = null;
						Vertex mitreL = null;
						bool isMitreR1 = false;
						bool isMitreL1 = false;

						cpl_front_head_mitre(
							obj,
							frame,
							"RIGHT",
							ref isMitreR1,
							ref mitreR);
						cpl_front_head_mitre(
							obj,
							frame,
							"LEFT",
							ref isMitreL1,
							ref mitreL);

						key.set("FIELD");
						DataItem dField2 = erg.get(key);
						object[] oKL3 = new object[0];
						if (dField2 != null && dField2.isDir())
							dField2.getKeyList(ref oKL3);
						// Unlike the sill, the groups are built without an exclusion list.
						ArrayList lists = cpl_front_cell_segm(oKL3, null);
						Vertex vHead = new Vertex();
						VertexArray vlHead = new VertexArray();
						double whead = 0.0;
						erg.get(new object[] { "HEAD", 0, "AXIS0" }, ref vHead);
						erg.get(new object[] { "HEAD", 0, "AXIS" }, ref vlHead);
						erg.get(new object[] { "HEAD", 0, "WIDTH" }, ref whead);
						
						// The two head edges are the first vertex of head AXIS offset by minus and
						// plus half the head width.
						Vertex vHead1 = vlHead.getVertex(0);
						Vertex vHead2 = vlHead.getVertex(0);
						vHead1.offset(-0.5 * whead);
						vHead2.offset(0.5 * whead);

						foreach (int[] item in lists)
						{
							int m1 = item[0];
							int m2 = item[item.Length - 1] + 1;

							Vertex vM1 = new Vertex();
							Vertex vM2 = new Vertex();
							double wM1 = 0.0;
							double wM2 = 0.0;
							erg.get(new object[] { "MULLION", m1, "AXIS0" }, ref vM1);
							erg.get(new object[] { "MULLION", m2, "AXIS0" }, ref vM2);
							erg.get(new object[] { "MULLION", m1, "WIDTH" }, ref wM1);
							erg.get(new object[] { "MULLION", m2, "WIDTH" }, ref wM2);
							Vertex vM11 = new Vertex(vM1);
							Vertex vM21 = new Vertex(vM2);
							vM11.offset(-0.5 * wM1);
							vM21.offset(0.5 * wM2);
							//vertices in correct order
							//axis, interior, splice, exterior
							

							Point3d pAxX = new Point3d();
							Point3d pAxM = new Point3d();
							Point3d pIntX = new Point3d();
							Point3d pIntM = new Point3d();
							if (!vM11.intNear(vHead1, vM11.p2, ref pAxX))
							{
								pAxX = new Point3d(vM11.p1);
							}
							if (!vM11.intNear(vHead2, vM11.p2, ref pAxM))
							{
								pAxM = new Point3d(vHead2.p1);
							}
							if (!vM21.intNear(vHead2, vM21.p2, ref pIntM))
							{
								pIntM = new Point3d(vHead2.p2);
							}
							if (!vM21.intNear(vHead1, vM21.p2, ref pIntX))
							{
								pIntX = new Point3d(vM21.p1);
							}
							VertexArray vl = new VertexArray();
							Vertex av1 = new Vertex(vHead1);
							Vertex av2 = new Vertex(vHead2);
							av1.setStartPoint(pAxX, false);
							av1.setEndPoint(pIntX, false);
							av2.setStartPoint(pAxM, false);
							av2.setEndPoint(pIntM, false);
							vl.append(av1);
							vl.append(new Vertex(av1.p2, av2.p2));//"link"
							vl.append(av2.reverse()); //flip for next segment
							vl.append(new Vertex(av2.p1, av1.p1));//"link"

							//clipper wenn top und ein mullion am rand
							if (m1 == 0 && (isMitreL || isMitreL1) && mitreL != null)
							{
								vl = Main.gRegionSlice(new Vertex2Array(vl), mitreL.reverse()).getVertexArray(0);
							}
							if (lastM == m2 && (isMitreR || isMitreR1) && mitreR != null)
							{
								vl = Main.gRegionSlice(new Vertex2Array(vl), mitreR.reverse()).getVertexArray(0);
							}
							
							// av1 is reassigned to the part of head AXIS0 between the two mullion
							// lines and is stored as this segment's AXIS0. vBlock is the head AXIS
							// first vertex trimmed to the same lines.
							if (!vM11.intNear(vHead, vM11.p2, ref pAxX))
							{
								pAxX = new Point3d(vHead.p1);
							}
							if (!vM21.intNear(vHead, vM21.p2, ref pAxM))
							{
								pAxM = new Point3d(vHead.p2);
							}
							av1 = new Vertex(pAxX, pAxM);
							
							//Rahmen						
							Vertex av4 = vlHead.getVertex(0);							
							if (!vM11.intNear(av4, vM11.p2, ref pAxX))
							{
								pAxX = new Point3d(av4.p1);
							}
							if (!vM21.intNear(av4, vM21.p2, ref pAxM))
							{
								pAxM = new Point3d(av4.p2);
							}
							av4.setStartPoint(pAxX, false);
							av4.setEndPoint(pAxM, false);
							VertexArray vBlock = new VertexArray(av4);


							// The DLO of each cell with no head transom is subtracted from the
							// segment's outlines. The head axis is broken where it crosses the
							// DLO, and pieces inside are removed. A cell in the first column is
							// widened by wM1, and one reaching lastM-1 by wM2. Otherwise it is
							// widened by the next mullion's width when the next column also lacks
							// a head transom. cf 0, hor1 2 and lastM 2 give vEnd 1, so both outer
							// widenings apply.
							Vertex2Array vll = new Vertex2Array(vl);
							for (int n = 0; n < fhNotPlus.Length; n++)
							{
								int cf = fhNotPlus[n][0];
								int cs = fhNotPlus[n][1];
								VertexArray vlDlo = new VertexArray();
								if (erg.get(new object[] { "FIELD", cf, cs, "DLO" }, ref vlDlo) && vlDlo.len() > 0)
								{
									int hor1 = 1;
									int ver1 = 1;
									if (!obj.lobjGet(new object[] { "FIELD", cf, cs, "HOR" }, ref hor1))
									{
										obj.lobjGet(new object[] { "HEADWALL", cf, 0, "HOR" }, ref hor1);
									}
									if (!obj.lobjGet(new object[] { "FIELD", cf, cs, "VER" }, ref ver1))
									{
										obj.lobjGet(new object[] { "HEADWALL", cf, 0, "VER" }, ref ver1);
									}
									int vEnd = cf + hor1 - 1;
									VertexArray vl2 = new VertexArray();
									if (erg.get(new object[] { "FIELD", cf, cs, "DLO" }, ref vl2) && vl2.len() > 0)
									{
										if (cf == 0)
										{
											vl2 = apply_offset(vl2, 0, 0, 0, wM1, 0);
										}
										if (vEnd >= lastM - 1)
										{
											vl2 = apply_offset(vl2, 0, wM2, 0, 0, 0);
										}
										else if (fhNot.Contains(vEnd + 1) || CplArray.Contains(fhNotPlus, new int[] { vEnd + 1, cs }))
										{
											//transom deduction at mullion
											double dedM = 0;
											erg.get(
												new object[] { "MULLION", vEnd + 1, "WIDTH" }, 
												ref dedM);
											vl2 = apply_offset(vl2, 0, dedM, 0, 0, 0);
										}
										if (vll.len() > 0)
										{
											Vertex2Array vn = new Vertex2Array();
											for (int i2 = 0; i2 < vll.len(); i2++)
											{
												VertexArray vcell = vll.getVertexArray(i2);
												Vertex3Array erg3 = new Vertex3Array();
												// If the difference fails, the outline is kept
												// whole.
												if (Main.gRegionDiff(
													new Vertex2Array(vcell),
													new Vertex2Array(vl2),
													ref erg3))
												{
													for (int i3 = 0; i3 < erg3.len(); i3++)
													{
														vn.append(erg3.getVertex2Array(i3).getVertexArray(0));
													}
													
												}
												else
												{
													vn.append(vcell);
												}
											}
											vll = new Vertex2Array(vn);
										}

										if (vBlock.len() > 0)
										{
											//intersections
											Point3dArray ptsInter = vBlock.intersectWith(vl2, VertexIntFlag.BORDER);
											VertexArray vBlock1 = new VertexArray();
											for (int j = 0; j < vBlock.len(); j++)
											{
												Vertex2Array ptmp = new Vertex2Array();
												if (ptsInter.len() > 0)
												{
													ptmp = Main.gVlBreak(new VertexArray(vBlock.getVertex(j)), ptsInter);
												}
												else
												{
													ptmp = new Vertex2Array(new VertexArray(vBlock.getVertex(j)));
												}
												for (int k = 0; k < ptmp.len(); k++)
												{ 
													if (!Main.gVlPtInside(vl2, ptmp.getVertexArray(k).getVertex(0).mid()))
													{
														vBlock1.append(ptmp.getVertexArray(k).getVertex(0));
													}
												}
											}
											vBlock = new VertexArray(vBlock1);
										}
									}
								}
							}
							// A head splice vertex is used only when it crosses vBlock exactly
							// once. It is rotated about that point by the wTan angle there. The
							// first outline it crosses is sliced into two halves, and vBlock is
							// split where the splice crosses av1.
							DataItem recData = erg.get(new DataKey(new object[] { "ROUGH", "SPLICE", "HEAD" }));
							object[] skeys = new object[0];
							if (recData != null && recData.isDir())
								recData.getKeyList(ref skeys);
							for (int i3 = 0; i3 < skeys.Length; i3++)
							{
								Vertex recDrain = new Vertex();
								if (erg.get(new object[] { "ROUGH", "SPLICE", "HEAD", skeys[i3], "VX" }, ref recDrain))
								{
									Point3dArray iptsInter = vBlock.intersectWith(
										new VertexArray(recDrain), 
										VertexIntFlag.BORDER);
									
									if (iptsInter.len() == 1)
									{
										double angle = vBlock.getVertex(0).wTan(iptsInter.getPt(0));
										recDrain.rotate(angle, iptsInter.getPt(0));
										
										for (int i4 = 0; i4 < vll.len(); i4++)
										{
											if (vll.getVertexArray(i4).intersectWith(
													new VertexArray(recDrain),
													VertexIntFlag.BORDER).len() > 0)
											{
												Point3dArray iptsM = av1.intersectWith(recDrain, VertexIntFlag.BORDER);
												vBlock = Main.gVlSplit(vBlock, iptsM);
												Vertex2Array vll1 = new Vertex2Array(vll.getVertexArray(i4));
												
												vll.setVertexArrayAt(i4, Main.gRegionSlice(vll1, recDrain.reverse()).getVertexArray(0));
												vll.insertAt(i4 + 1, Main.gRegionSlice(vll1, recDrain).getVertexArray(0));
												break;
											}
										}
									}
								}
							}
							//set clipper with mitre
							if (m1 == 0 && (isMitreL || isMitreL1) && mitreL != null)
							{
								Point3dArray ptsM = vBlock.getVertex(0).intersectWith(mitreL, VertexIntFlag.BORDER);
								if (ptsM.len() == 1)
								{
									vBlock.setStartPoint(ptsM.getPt(0));
								}
							}
							if (lastM == m2 && (isMitreR || isMitreR1) && mitreR != null)
							{
								Point3dArray ptsM = vBlock.getVertex(vBlock.len() - 1).intersectWith(mitreR, VertexIntFlag.BORDER);
								if (ptsM.len() == 1)
								{
									vBlock.setEndPoint(ptsM.getPt(0));
								}
							}
							// HEAD m1 first receives HEAD 0's data and then its own AXIS, AXIS0
							// and VLL; for m1 0 this is the same key. IS_TRANSOM is cleared, or
							// set to 0 when neither outlines nor axis remain.
							key.set(new object[] { "HEAD", 0 });
							erg.set(new object[] { "HEAD", m1 }, erg.get(key)); //copy attributes
							erg.set(new object[] { "HEAD", m1, "AXIS" }, vBlock);
							erg.set(new object[] { "HEAD", m1, "AXIS0" }, av1);
							erg.set(new object[] { "HEAD", m1, "VLL" }, vll);
							//ist kein Transom
							erg.set(new object[] { "HEAD", m1, "IS_TRANSOM" }, null);
							if (vll.len() == 0 && vBlock.len() == 0)
							{
								erg.set(new object[] { "HEAD", m1, "IS_TRANSOM" }, 0);
							}
						}
					}
					
					else
					{
						//Transom splitt, extended mullion SPLICE is clipped, regular falt
						//Transom splitt
						foreach (int[] item in fhNotPlus)
						{
							int m1 = item[0];
							int m2 = item[1];
							int mv = 1;
							int mh = 1;
							if (!obj.lobjGet(new object[] { "FIELD", m1, m2, "HOR" }, ref mv))
							{
								obj.lobjGet(new object[] { "HEADWALL", m1, 0, "HOR" }, ref mv);
							}
							if (!obj.lobjGet(new object[] { "FIELD", m1, m2, "VER" }, ref mh))
							{
								obj.lobjGet(new object[] { "HEADWALL", m1, 0, "VER" }, ref mh);
							}
							int lastMu = m2 + mh - 1;
							
							for (int j = m1; j <= m1 + mv - 1; j++)
							{
								Vertex2Array vl2 = new Vertex2Array();
								if (erg.get(new object[] { "HEAD", j, "VLL" }, ref vl2) && vl2.len() > 0)
								{
									VertexArray vlC = new VertexArray();
									if (erg.get(new object[] { "FIELD", m1, m2, "DLO" }, ref vlC) && vlC.len() > 0)
									{
										double dedL = 0.0;
										double dedR = 0.0;
										// Frame mullion widths are added only at the edges. With
										// m1 2, mv 2 and lastM 4, dedR comes from mullion 4.
										if (m1 <= 0)
										{
											erg.get(new object[] { "MULLION", 0, "WIDTH" }, ref dedL);
										}
										if (m1 + mv >= lastM)
										{
											erg.get(new object[] { "MULLION", lastM, "WIDTH" }, ref dedR);
										}
										vlC = apply_offset(vlC, 0, dedR, 0, dedL, 0);
										Vertex2Array save2 = new Vertex2Array();
										for (int i = 0; i < vl2.len(); i++)
										{
											VertexArray cell = vl2.getVertexArray(i);
											Vertex3Array erg3 = new Vertex3Array();
											if (Main.gRegionDiff(
												new Vertex2Array(cell),
												new Vertex2Array(vlC),
												ref erg3))
											{
												for (int k = 0; k < erg3.len(); k++)
												{
													save2.append(erg3.getVertex2Array(k).getVertexArray(0));
												}
											}
											else
											{
												save2.append(cell);
											}
										}
										vl2 = new Vertex2Array(save2);
									}
								}

								VertexArray va = new VertexArray();
								if (erg.get(new object[] { "HEAD", j, "AXIS" }, ref va) && va.len() > 0)
								{
									VertexArray vlC = new VertexArray();
									if (erg.get(new object[] { "FIELD", m1, m2, "VL" }, ref vlC) && vlC.len() > 0)
									{
										double dedL = 0.0;
										double dedR = 0.0;
										if (m2 - 1 >= 0)
										{
											erg.get(new object[] { "TRANSOM", j, m2 - 1, "WIDTH" }, ref dedL);
										}
										if (lastMu < tcount)
										{
											erg.get(new object[] { "TRANSOM", j, lastMu, "WIDTH" }, ref dedR);
										}
										// The cell VL is deducted by half the transom widths at
										// row m2-1 and at lastMu, when those exist. Axis pieces
										// whose midpoint lies inside it are removed.
										vlC = apply_offset(vlC, -0.5 * dedL, 0, -0.5 * dedR, 0, 0);
										Point3dArray iptsInter = va.intersectWith(vlC, VertexIntFlag.BORDER);
										VertexArray variante = new VertexArray();
										for (int i = 0; i < va.len(); i++)
										{
											Vertex2Array vers = new Vertex2Array();
											if (iptsInter.len() > 0)
											{
												vers = Main.gVlBreak(new VertexArray(va.getVertex(i)), iptsInter);
											}
											else
											{
												vers = new Vertex2Array(new VertexArray(va.getVertex(i)));
											}
											for (int k = 0; k < vers.len(); k++)
											{
												if (!Main.gVlPtInside(vlC, vers.getVertexArray(k).getVertex(0).mid()))
												{
													variante.append(vers.getVertexArray(k).getVertex(0));
												}
											}
										}
										va = new VertexArray(variante);
									}
								}

								// When outlines or axis remain they are stored; otherwise the head
								// transom in that column is flagged 0.
								if (vl2.len() > 0 || va.len() > 0)
								{
									erg.set(new object[] { "HEAD", j, "VLL" }, vl2);
									erg.set(new object[] { "HEAD", j, "AXIS" }, va);
								}
								else
								{
									erg.set(new object[] { "HEAD", j, "IS_TRANSOM" }, 0);
								}

							}
						}
					}
				}
			}

			//transom nets
			cpl_front_mullion_head_korr(obj, ref erg);
			cpl_front_mullion_sill_korr(obj, ref erg);
		}

		
	}
}
