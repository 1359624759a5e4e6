/*
 * Builds a cut-out symbol for one element from its WIDTH, DEPTH, PTYPE and neighbour data, and
 * returns it as a new DataItem. It starts from a rectangle and then reshapes it for GASKET, SASH,
 * FRAME or BAR. Pocket sizes come from configuration under "*ELEM*" "PROFILE"; regl_diff subtracts
 * each pocket rectangle, and regl_fixing unions a fixing rectangle back in. regl is passed by ref
 * and is replaced only when a region operation succeeds, so each cut builds on the last successful
 * shape. The result holds one "BT" "1" entry with the base outline, the final region and an
 * identity transform.
 */
using System.Windows.Forms;
using Cpl_Net;

namespace QuavaNorSharp.Dialoge
{
    /// <summary>
    /// ElemDlg_Elevation.
    /// </summary>
    public partial class ElemDlg_Elevation : QuavaNorSharp.Basics.CplForm
    {
        /// <summary>
        /// エレメント別の切抜き記号生成．
        /// </summary>
        public static Cpl_Net.DataItem cpl_elem_cs_bar_data(Cpl_Net.DataItem data)
        {
            // Every later read takes a named child of data, so an item that is missing or is not a
            // directory yields null instead of a symbol.
            if (data == null || !data.isDir())
                return null;
            //
            // 素地データ
            //
            // 巾・丈
            double wid = 0.0;
            double dep = 0.0;
            data.get("WIDTH", ref wid);
            data.get("DEPTH", ref dep);
            // タイプ(FRAME / SASH / FIX / BAR / GASKET)
            string type = "";
            data.get("PTYPE", ref type);
            // 御簾方向（0=不明/1=内/3=外/7=左/9=右）
            int okt = 0;
            data.get("OKTANT", ref okt);
            // 内外額高さ
            double? ovr = null;
            // サッシ建具と額縁の見込化粧のギャップ(VT0)
            double? vt0 = null;
            // ovr and vt0 stay nullable so that the SASH and FRAME branches can tell an absent
            // value from zero; they apply pockets only when the values are present.
            data.get("OVER", ref ovr);
            data.get("VT0", ref vt0);
            // 額とサッシのギャップ
            double gva = 0.0;
            // gva is the gap taken off pocket depths below, usually as dep - gva.
            Cpl_Net.Main.cfgGet(new object[] { "*ELEM*", "PROFILE", "INFILL", "PANEL", "VT" }, ref gva);
            // 立上り有無（FIXのみ）
            bool fix1 = false;
            Cpl_Net.Main.cfgGet(new object[] { "*ELEM*", "PROFILE", "FRAME", "FIXING", "IS_FIXING" }, ref fix1);
            // When okt is 0 and IS_FIXING is set, the sill setting SILL_FIXING decides instead.
            // When IS_FIXING is false, fix1 stays false whatever okt is.
            if (okt == 0 && fix1)  // 覗き
            {
                // 地覆の立上り有無
                bool fix2 = false;
                Cpl_Net.Main.cfgGet(new object[] { "*ELEM*", "PROFILE", "FRAME", "FIXING", "SILL_FIXING" }, ref fix2);
                fix1 = fix2;
            }
            // 切抜き境界の素地
           VertexArray ol0 = Cpl_Net.Main.gOutline(1, new Vector3d(
                type == "FRAME" || type == "SASH" ? 0.0 : -0.5 * wid, -dep), new double[] {wid, dep});
            // The region wraps the outline. regl_diff and regl_fixing always work on its first
            // vertex array (index 0).
            Vertex3Array regl = new Vertex3Array(new Vertex2Array(ol0));
            // 見付寸法
            double dim = 0.0;
            //
            // 通常の切抜き用図形（壁ガスケット）
            //
            if (type == "GASKET")
            {
                // 外構パネルの厚み
                double thk = 0.0;
                Cpl_Net.Main.cfgGet(new object[] { "*ELEM*", "PROFILE", "INFILL", "PANEL", "THICK" }, ref thk);
                // 主枠サッシ種別
                string main = "";
                string bas = "";
                data.get("MAIN", ref main);
                data.get("BAS_TYPE", ref bas);
                // The profile group is FRAME when MAIN is FRAME and SASH otherwise. The rebate key
                // is FIX when BAS_TYPE is BAR and BAR otherwise.
                Cpl_Net.Main.cfgGet(new object[] { "*ELEM*", "PROFILE", main == "FRAME" ? "FRAME" : "SASH", "REBATE", bas == "BAR" ? "FIX" : "BAR" }, ref dim);
                // 切抜きを変更
                ol0 = Cpl_Net.Main.gOutline(1, new Vector3d(-dim, -dep), new double[] { dim, dep - gva - thk });
                // The gasket replaces both ol0 and regl, so the VLC stored in the result is also
                // this narrower rectangle. Example: dim 20, dep 100, gva 5, thk 10 give origin
                // (-20,-100) and size 20 by 85.
                regl = new Vertex3Array(new Vertex2Array(ol0));
            }
            //
            // サッシ
            //
            else if (type == "SASH")
            {
                // 外枠見込寸法
                Cpl_Net.Main.cfgGet(new object[] { "*ELEM*", "PROFILE", "SASH", "REBATE", "FIX" }, ref dim);
                // 隣接する外構(VT=0)を迂回する凹み形状を差し引く
                regl_diff(ref regl, new Vector3d(wid - dim, -dep), new double[] { dim, dep - gva }, false);
                //
                // 外構パネルのポケット形状を考慮
                //
                // 距骨寸法
                double? dep0 = null;
                // DEPTH0 is read as nullable; a missing value disables the pocket below.
                data.get("DEPTH0", ref dep0);
                // 戸当たり化粧を適用
                bool door = false;
                data.get("DOOR", ref door);
                // dim is overwritten here. When okt is 0 the key is DOOR for doors and BOTTOM
                // otherwise; for any other okt it is FRAME.
                Cpl_Net.Main.cfgGet(new object[] { "*ELEM*", "PROFILE", "SASH", "REBATE", okt == 0 ? door ? "DOOR" : "BOTTOM" : "FRAME" }, ref dim);
                // The pocket needs vt0, dep0 and ovr all present, and ovr must be strictly
                // positive.
                if (vt0 != null && dep0 != null && ovr != null && ovr.Value > 0.0)
                {
                    // With vt0 = -10 and dep0 = 50, len is 40 and the cut runs from y = -50 up to
                    // y = -10, stopping short of the top edge.
                    if (vt0.Value < 0.0)
                    {
                        // vt0-0.01まで巻く
                        double len = dep0.Value + vt0.Value;
                        regl_diff(ref regl, new Vector3d(0.0, vt0.Value - len), new double[] { dim, len }, false);
                    }
                    else
                    {
                        // 通常厚の巻き
                        double len = dep0.Value - vt0.Value;
                        // With vt0 = 10 and dep0 = 50, len is 40 and the cut runs from y = -40 up
                        // to y = 0.
                        regl_diff(ref regl, new Vector3d(0.0, -len), new double[] { dim, len }, false);
                        // 内外額がガスケットから離れる場合はこれらのエレメントに穴をあける
                        if (vt0.Value == 0.0 && gva > 0.0)
                            regl_diff(ref regl, new Vector3d(0.0, -gva), new double[] { ovr.Value, gva }, false);
                    }
                }
            }
            //
            // 外部額縁
            //
            else if (type == "FRAME")
            {
                string nebkn = "";
                string nebkn_tp = "";
                Cpl_Net.DataItem nebkn_dat = null;
                // get returns false when NB2 cannot be read as a name. NB2 is then fetched as an
                // item, and its own TYPE and DOOR are used instead of configuration.
                if (!data.get("NB2", ref nebkn))
                    nebkn_dat = data.get("NB2");
                // When NB2 is neither a name nor an item, nebkn_dat stays null and the type stays
                // empty.
                if (nebkn.Length > 0)
                    Cpl_Net.Main.cfgGet(new object[] { "*ELEM*", "FIELD", nebkn, "TYPE" }, ref nebkn_tp);
                else if (nebkn_dat != null)
                    nebkn_dat.get("TYPE", ref nebkn_tp);

                // Both ovr and vt0 must be present because vt0.Value is read unguarded below. ovr
                // is only checked here.
                if (nebkn_tp == "SASH" && ovr != null && vt0 != null)
                {
                    bool door_okt=false;
                    // If nebkn is empty, the SASH type can only have come from nebkn_dat, so
                    // nebkn_dat is set here.
                    if (nebkn.Length > 0)
                        Cpl_Net.Main.cfgGet(new object[] { "*ELEM*", "FIELD", nebkn, "DOOR" }, ref door_okt);
                    else
                        nebkn_dat.get("DOOR", ref door_okt);
                    bool door = false;
                    // The element's own DOOR flag counts only when the neighbouring field allows
                    // doors; otherwise door stays false.
                    if (door_okt)
                        data.get("DOOR", ref door);

                    Cpl_Net.Main.cfgGet(new object[] { "*ELEM*", "PROFILE", "FRAME", "REBATE", okt == 0 ? door ? "DOOR" : "BOTTOM" : "SASH" }, ref dim);
                    // 外部額縁のポケット形状
                    if (vt0.Value < 0.0)
                    {
                        // vt0-0.01まで巻く
                        double dep0 = dep+vt0.Value;
                        // The pocket sits at the right edge and is skipped when its area is not
                        // positive. Example: dep 100, vt0 -10 give a 90-tall cut from y = -90 to
                        // 0.
                        regl_diff(ref regl, new Vector3d(wid - dim, -dep0), new double[] {dim, dep0 }, true);
                    }
                    else
                    {
                        // 通常厚の巻き
                        double dep0 = dep-(vt0.Value==0.0 ? gva : vt0.Value);
                        // vt0 of exactly 0 falls back to the gap gva. Example: dep 100, gva 5 give
                        // a cut from y = -100 up to -5.
                        regl_diff(ref regl, new Vector3d(wid - dim, -dep), new double[] { dim, dep0 }, true);
                    }
                    // FIXの切抜き記号（室内に立ち上がりを定義した場合はポケットを決礙くする）
                    if (fix1 && !door)
                        regl_fixing(ref regl);
                }
                // 外部額縁（MAIN=FIXのFIXエレメント）
                else if (nebkn_tp == "FIX")
                {
                    // 外部額縁のポケット形状
                    Cpl_Net.Main.cfgGet(new object[] { "*ELEM*", "PROFILE", "FRAME", "REBATE", "FIX" }, ref dim);
                    // A FIX neighbour always gets a right-edge pocket dep - gva tall, with no area
                    // check.
                    regl_diff(ref regl, new Vector3d(wid - dim, -dep), new double[] { dim, dep - gva }, false);
                    // FIXの切抜き記号
                    if (fix1)
                        regl_fixing(ref regl);
                }
            }
            //
            // バーエレメント
            //
            else if (type == "BAR")
            {
                // 見付絵に表現するか
                // 2022/09/30 IS_DIVもPanoramaで描けるように変更
                int is_div = 1;
                // pnr is true when IS_DIV is absent or non-zero, so only an explicit 0 suppresses
                // the bar cut-outs.
                bool pnr = !data.get("IS_DIV", ref is_div) || is_div != 0;
                string mnel = "";
                if (pnr && data.get("MAIN", ref mnel))
                {
                    // サッシまたは固定の見付寸法
                    if (mnel == "FRAME")
                    {
                        // エレメントの両側の躯体を改めて切り抜く
                        string nebkn_tp = "";
                        // An NB1 neighbour is cut on the right half, ending at x = 0.5 * wid.
                        if (data.get(new string[] { "NB1", "TYPE" }, ref nebkn_tp))
                        {
                            if (nebkn_tp == "FIX")
                            {
                                Cpl_Net.Main.cfgGet(new object[] { "*ELEM*", "PROFILE", "FRAME", "REBATE", "BAR" }, ref dim);
                                regl_diff(ref regl, new Vector3d(0.5 * wid - dim, -dep), new double[] { dim, dep - gva }, false);
                            }
                            else if (nebkn_tp == "SASH")
                            {
                                // For NB1 the rebate key depends on okt (BOTTOM when okt is 0).
                                // The NB2 branch below always uses SASH.
                                Cpl_Net.Main.cfgGet(new object[] { "*ELEM*", "PROFILE", "FRAME", "REBATE",
                                    okt == 0 ? "BOTTOM" : "SASH" }, ref dim);
                                double ova = 0.0;
                                data.get(new string[] { "NB1", "VT" }, ref ova);
                                // A negative VT cuts from the top down to y = -(dep + ova); zero
                                // VT uses gva as the gap.
                                if (ova < 0.0)
                                {
                                    // ova-0.01まで巻く
                                    double len = dep+ova;
                                    regl_diff(ref regl, new Vector3d(0.5 * wid - dim, -len), new double[] { dim, len }, false);
                                }
                                else
                                {
                                    // 通常厚の巻き
                                    double len = dep-(ova==0.0 ? gva : ova);
                                    regl_diff(ref regl, new Vector3d(0.5 * wid - dim, -dep), new double[] { dim, len }, false);
                                }
                            }
                        }
                        // The type is reset so that a value read for NB1 cannot stand in when NB2
                        // has no TYPE.
                        nebkn_tp = "";
                        // An NB2 neighbour is cut on the left half, starting at x = -0.5 * wid.
                        if (data.get(new string[] { "NB2", "TYPE" }, ref nebkn_tp))
                        {
                            if (nebkn_tp == "FIX")
                            {
                                Cpl_Net.Main.cfgGet(new object[] { "*ELEM*", "PROFILE", "FRAME", "REBATE", "BAR" }, ref dim);
                                regl_diff(ref regl, new Vector3d(-0.5 * wid, -dep), new double[] { dim, dep - gva }, false);
                            }
                            else if (nebkn_tp == "SASH")
                            {
                                Cpl_Net.Main.cfgGet(new object[] { "*ELEM*", "PROFILE", "FRAME", "REBATE", "SASH" }, ref dim);
                                double ova = 0.0;
                                data.get(new string[] { "NB2", "VT" }, ref ova);
                                if (ova < 0.0)
                                {
                                    // ova-0.01まで巻く
                                    double len = dep+ova;
                                    regl_diff(ref regl, new Vector3d(-0.5 * wid, -len), new double[] { dim, len }, false);
                                }
                                else
                                {
                                    // 通常厚の巻き
                                    double len = dep-(ova==0.0 ? gva : ova);
                                    regl_diff(ref regl, new Vector3d(-0.5 * wid, -dep), new double[] { dim, len }, false);
                                }
                            }
                        }
                    }
                    else if (mnel == "SASH" || mnel == "FIX")
                    {
                        // 内外額の枠がバーの覧見を塞がない時は切り抜き
                        Cpl_Net.Main.cfgGet(mnel == "SASH" ? new object[] { "*ELEM*", "PROFILE", "SASH", "REBATE", "BAR" }
                            : new object[] { "*ELEM*", "PROFILE", "FRAME", "REBATE", "BAR" }, ref dim);
                        // If the two rebates would meet or overlap, dim shrinks so that exactly 1
                        // unit of bar remains. Example: wid 30 and dim 20 give dim 14.5.
                        if (wid <= 2.0 * dim)
                            dim = 0.5 * (wid - 1.0);
                        // The two cuts mirror each other, one at the right edge and one at the
                        // left, each dep - gva tall.
                        regl_diff(ref regl, new Vector3d(0.5 * wid - dim, -dep), new double[] { dim, dep - gva }, false);
                        regl_diff(ref regl, new Vector3d(-0.5 * wid, -dep), new double[] { dim, dep - gva }, false);
                    }
                }
            }
            //
            // 適用結果
            //
            Cpl_Net.DataItem rdt = new Cpl_Net.DataItem();
            rdt.set(new object[] { "", "TYPE" }, "BAR");
            rdt.set(new object[] { "", "NAME" }, "");
            rdt.set(new object[] { "", "ORDER" }, "");
            // LABEL keeps the input PTYPE, while TYPE is always BAR.
            rdt.set(new object[] { "", "LABEL" }, type);
            rdt.set(new object[] { "", "INSUNIT" }, 4);
            //
            Cpl_Net.DataItem gen = new Cpl_Net.DataItem();
            gen.set("TYPE","BAR");
            gen.set("MAT","AL");
            // objGen fills gen in place, and the filled item is stored under GEN below.
            Cpl_Net.Main.objGen(ref gen);
            //
            rdt.set(new object[] { "BT", "1", "GEN" }, gen);
            rdt.set(new object[] { "BT", "1", "CUT" }, "BASIC");
            rdt.set(new object[] { "BT", "1", "MAT" }, "AL");
            // VLC keeps the uncut base outline (or the gasket rectangle), REGL the cut region, and
            // VL that region's first outline.
            rdt.set(new object[] { "BT", "1", "VLC" }, new Vertex2Array(ol0));
            rdt.set(new object[] { "BT", "1", "REGL" }, regl);
            rdt.set(new object[] { "BT", "1", "VL" }, regl.getVertex2Array(0));
            //
            rdt.set(new object[] { "BT", "1", "ORDER" }, "");
            rdt.set(new object[] { "BT", "1", "LABEL" }, "");
            // Unit scale, origin, zero rotation and identity matrix leave the symbol
            // untransformed.
            rdt.set(new object[] { "BT", "1", "SCAL" }, new Vector3d(1.0,1.0,1.0));
            rdt.set(new object[] { "BT", "1", "MOV" }, Cpl_Net.Point3d.kOrigin);
            rdt.set(new object[] { "BT", "1", "ROT" }, 0.0);
            rdt.set(new object[] { "BT", "1", "MTX" }, Cpl_Net.Matrix3d.kIdentity);
            return rdt;
        }

        /// Region差し引き
        private static void regl_diff(ref Vertex3Array regl, Cpl_Net.Vector3d p0, double[] size, bool chk_fl)
        {
            // p0 is the corner and size gives width and height, as all callers pass them.
            VertexArray vla = Cpl_Net.Main.gOutline(1, p0, size);
            double fl = 0.0;
            // When chk_fl is set, the area fl comes from gPlStatics. fl stays 0 if the outline is
            // empty or the call fails, so the cut is then skipped by the next check.
            if (chk_fl && vla.len() > 0)
            {
                Cpl_Net.Statics stc = new Cpl_Net.Statics();
                if (Cpl_Net.Main.gPlStatics(vla.pts(true, 0.01), ref stc))
                    fl = stc.fl;
            }
            if (chk_fl && fl <= 0.0)
                return;
            //
            Cpl_Net.Vertex3Array rg1 = new Cpl_Net.Vertex3Array();
            // A failed difference leaves regl unchanged, so later cuts still apply to the previous
            // shape.
            if (Cpl_Net.Main.gRegionDiff(regl.getVertex2Array(0), new Cpl_Net.Vertex2Array(vla), ref rg1))
                regl = rg1;
        }

        /// Fixのための立上り削除
        private static void regl_fixing(ref Vertex3Array regl)
        {
            // 外部額縁（固定）の記号化粧（巾・厚・VT）
            double nbk_thk = 0.0;
            double nbk_wid = 0.0;
            double nbk_vt = 0.0;
            Cpl_Net.Main.cfgGet(new object[] { "*ELEM*", "PROFILE", "FRAME", "FIXING", "THICK" }, ref nbk_thk);
            Cpl_Net.Main.cfgGet(new object[] { "*ELEM*", "PROFILE", "FRAME", "FIXING", "WIDTH" }, ref nbk_wid);
            Cpl_Net.Main.cfgGet(new object[] { "*ELEM*", "PROFILE", "FRAME", "FIXING", "VT" }, ref nbk_vt);
            // 化粧窪み削除範囲
            VertexArray gvla = Cpl_Net.Main.gOutline(1, new Vector3d(-nbk_wid, -nbk_thk - nbk_vt), new double[] { nbk_wid, nbk_thk });
            // 和集合
            Vertex3Array rg2 = new Vertex3Array();
            // The union adds this rectangle back into the region, filling part of a pocket. regl
            // is replaced only on success.
            if (Cpl_Net.Main.gRegionUnion(regl.getVertex2Array(0), new Vertex2Array(gvla), ref rg2))
                regl = rg2;
        }

        protected override void Dispose(bool disposing)
        {
            // components is disposed only on explicit disposal, and the base form always gets its
            // turn.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
    }
}
