using System;
using System.Collections.Generic;
using System.Linq;
using Cpl_Net;

namespace QuavaNorSharp.Models.Static {
    /// <summary>
    /// Link between a load case (ATH_STD_Statik) and its computation and storage: compute solves the
    /// beam (bending, m_euler 0) or checks the column (buckling, any other m_euler), getResult gives
    /// the result; makeGenData / makeObject write and read the case as the GEN item that the STIK
    /// object and the *STIK* configuration keep, makeGenOutputData / getGenOutputData* the list of
    /// report rows stored beside it.
    /// Units as the model keeps them: lengths and positions in mm, forces in N, line loads in N/m,
    /// moments in Nm, E and fy in Pa, section values in m; deflections in the result in m.
    /// </summary>
    public class ATH_INT_Structool {
        private ATH_STD_Statik m_statik;
        private ATH_STD_Result m_result = new ATH_STD_Result();

        /// <summary>
        /// Bending elements per beam (more are added at supports and load edges).
        /// </summary>
        private const int Teilung = 100;

        public void setStatik(ATH_STD_Statik statik) {
            m_statik = statik;
        }

        public void getResult(out ATH_STD_Result result) {
            result = m_result;
        }

        /// <summary>
        /// Computes the load case into a new result. False when the case can't be computed: no
        /// length, no support, a single support that is not fest, section or material values not
        /// above 0, or (buckling) no compressive load.
        /// </summary>
        public bool compute(ATH_STD_Statik statik) {
            m_statik = statik;
            m_result = new ATH_STD_Result();
            if (statik == null) return false;
            double L = statik.m_beam.get();
            if (L <= 0.0 || statik.m_all_supports.Count < 1) return false;
            if (statik.m_all_supports.Count == 1 && statik.m_all_supports[0].m_type != support_type.fest) return false;
            if (statik.m_section.m_Iy <= 0.0 || statik.m_section.m_Wx <= 0.0 || statik.m_material.m_E <= 0.0 || statik.m_material.m_fy <= 0.0) return false;
            return statik.m_euler == 0 ? computeBiegung(statik, L) : computeKnickung(statik, L);
        }

        /// <summary>
        /// Safety factor of a load: permanent loads (Dauerlast) take m_dz_sicherheit, live loads m_nz_sicherheit.
        /// </summary>
        private static double faktor(ATH_STD_Statik statik, ATH_STD_Load load) {
            return load.m_art_type == Lastart.Dauerlast ? statik.m_dz_sicherheit : statik.m_nz_sicherheit;
        }

        /// <summary>
        /// Line load (N/m) of a distributed load at x (mm); 0 outside it. VerteilteLast is even,
        /// Dreieckslast rises from 0 to Fz, Asymmetrisch runs from Fz to the value kept in
        /// m_length_of_trapez, Trapezlast rises over m_length_of_trapez at both ends to Fz.
        /// </summary>
        private static double streckenlast(ATH_STD_Load load, double x) {
            double a = load.m_distance_from_the_left, l = load.m_length_of_distributed_load;
            if (l <= 0.0 || x < a - 1e-9 || x > a + l + 1e-9) return 0.0;
            double t = Math.Min(Math.Max((x - a) / l, 0.0), 1.0);
            switch (load.m_force_type) {
                case Lastfall.VerteilteLast:
                    return load.m_Fz;
                case Lastfall.Dreieckslast:
                    return load.m_Fz * t;
                case Lastfall.Asymmetrisch:
                    return load.m_Fz + (load.m_length_of_trapez - load.m_Fz) * t;
                case Lastfall.Trapezlast:
                    double r = load.m_length_of_trapez;
                    if (r <= 0.0) return load.m_Fz;
                    double d = Math.Min(x - a, a + l - x);
                    return d >= r ? load.m_Fz : load.m_Fz * Math.Max(d, 0.0) / r;
                default:
                    return 0.0;
            }
        }

        private static bool isStrecke(Lastfall f) {
            return f == Lastfall.VerteilteLast || f == Lastfall.Dreieckslast || f == Lastfall.Asymmetrisch || f == Lastfall.Trapezlast;
        }

        /// <summary>
        /// Beam on its supports (gelenkig holds the deflection, fest also the slope), solved with
        /// beam elements. Stresses and required Wx from the factored loads, deflections and required
        /// Iy from the loads as given; one result field for each span between supports and each
        /// overhang.
        /// </summary>
        private bool computeBiegung(ATH_STD_Statik statik, double L) {
            double EI = statik.m_material.m_E * statik.m_section.m_Iy;
            // node positions (mm): the beam divided evenly, plus supports and load edges
            SortedSet<double> xs = new SortedSet<double>();
            for (int i = 0; i <= Teilung; i++) xs.Add(Math.Round(L * i / Teilung, 6));
            foreach (ATH_STD_Support s in statik.m_all_supports) xs.Add(Math.Round(Math.Min(Math.Max(s.m_distance_from_the_left, 0.0), L), 6));
            foreach (ATH_STD_Load ld in statik.m_all_loads) {
                double a = ld.m_distance_from_the_left;
                xs.Add(Math.Round(Math.Min(Math.Max(a, 0.0), L), 6));
                if (isStrecke(ld.m_force_type)) {
                    double l = ld.m_length_of_distributed_load;
                    xs.Add(Math.Round(Math.Min(Math.Max(a + l, 0.0), L), 6));
                    if (ld.m_force_type == Lastfall.Trapezlast && ld.m_length_of_trapez > 0.0 && 2 * ld.m_length_of_trapez < l) {
                        xs.Add(Math.Round(Math.Min(Math.Max(a + ld.m_length_of_trapez, 0.0), L), 6));
                        xs.Add(Math.Round(Math.Min(Math.Max(a + l - ld.m_length_of_trapez, 0.0), L), 6));
                    }
                }
            }
            double[] x = xs.ToArray();
            int n = x.Length;
            // index 0: loads as given (deflection), 1: factored loads (stress)
            double[][] w = new double[2][], V = new double[2][], M = new double[2][];
            double[] Rf = new double[statik.m_all_supports.Count], Rm = new double[statik.m_all_supports.Count];
            for (int fall = 0; fall < 2; fall++) {
                if (!solve(statik, x, EI, fall == 1, out w[fall], out V[fall], out M[fall], fall == 1 ? Rf : null, fall == 1 ? Rm : null)) return false;
            }
            for (int i = 0; i < n; i++) w[0][i] /= 1000.0;   // mm -> m

            // fields: from the beam start over each support to the beam end
            List<double> grenzen = new List<double>();
            grenzen.Add(0.0);
            foreach (ATH_STD_Support s in statik.m_all_supports.OrderBy(s => s.m_distance_from_the_left)) {
                double p = Math.Min(Math.Max(s.m_distance_from_the_left, 0.0), L);
                if (p - grenzen[grenzen.Count - 1] > 1e-6) grenzen.Add(p);
            }
            if (L - grenzen[grenzen.Count - 1] > 1e-6) grenzen.Add(L);
            double ersterAuflager = statik.m_all_supports.Min(s => s.m_distance_from_the_left);
            double letzterAuflager = statik.m_all_supports.Max(s => s.m_distance_from_the_left);
            double sigma_zul = statik.m_material.m_fy / (statik.m_material_sicherheit > 0.0 ? statik.m_material_sicherheit : 1.0);
            ATH_STD_CrossSection q = statik.m_section;
            for (int f = 0; f + 1 < grenzen.Count; f++) {
                double x0 = grenzen[f], x1 = grenzen[f + 1];
                double disp = 0.0, mmax = 0.0, vmax = 0.0;
                List<int> idx = new List<int>();
                for (int i = 0; i < n; i++) {
                    if (x[i] < x0 - 1e-6 || x[i] > x1 + 1e-6) continue;
                    idx.Add(i);
                    if (Math.Abs(w[0][i]) > Math.Abs(disp)) disp = w[0][i];
                    mmax = Math.Max(mmax, Math.Abs(M[1][i]));
                    vmax = Math.Max(vmax, Math.Abs(V[1][i]));
                }
                // an overhang (before the first or after the last support, or a single fest
                // support) is a cantilever
                bool konsole = statik.m_all_supports.Count == 1 || x1 <= ersterAuflager + 1e-6 || x0 >= letzterAuflager - 1e-6;
                double teiler = konsole ? statik.m_max_durchbiegung_konsole : statik.m_max_durchbiegung_balken;
                double limit = teiler > 0.0 ? (x1 - x0) / 1000.0 / teiler : 0.0;
                m_result.createField();
                m_result.setSection(q.m_Ix, q.m_Iy, q.m_Wx, q.m_Wy);
                double minI = limit > 0.0 ? q.m_Iy * Math.Abs(disp) / limit : 0.0;
                double minW = mmax / sigma_zul;
                m_result.setMinSection(minI, minI, minW, minW);
                m_result.setArea(q.m_area);
                m_result.setMinArea(vmax / sigma_zul);
                m_result.setForce(vmax);
                m_result.m_current_field.m_force = vmax;
                m_result.setStress(mmax / q.m_Wx, sigma_zul);
                m_result.setDisp(disp, limit);
                double[] cx = idx.Select(i => x[i]).ToArray();
                m_result.setDisplacement(cx.Length, cx, idx.Select(i => w[0][i]).ToArray());
                m_result.setForces(cx.Length, cx, idx.Select(i => V[1][i]).ToArray(), idx.Select(i => M[1][i]).ToArray());
                m_result.setStress(cx.Length, cx, idx.Select(i => M[1][i] / q.m_Wx).ToArray());
                m_result.addField();
            }
            m_result.createReaction(statik.m_all_supports.Count);
            for (int s = 0; s < statik.m_all_supports.Count; s++) {
                ATH_STD_Support sup = statik.m_all_supports[s];
                m_result.setReaction(s, Rf[s], Rm[s], sup.m_distance_from_the_left, sup.m_name);
            }
            return true;
        }

        /// <summary>
        /// One solution of the beam: deflection w (mm, in the load direction), shear V (N) and moment M
        /// (Nm, sagging positive) at the nodes x (mm); support reactions (N, Nm) when asked for.
        /// False when the supports leave the beam movable.
        /// </summary>
        private static bool solve(ATH_STD_Statik statik, double[] x, double EI, bool faktorisiert, out double[] w, out double[] V, out double[] M, double[] Rf, double[] Rm) {
            int n = x.Length, dof = 2 * n;
            w = new double[n]; V = new double[n]; M = new double[n];
            double[,] K = new double[dof, dof];
            double[] F = new double[dof];
            double[][] fe = new double[n - 1][];
            // lengths in m inside the solution
            for (int e = 0; e + 1 < n; e++) {
                double h = (x[e + 1] - x[e]) / 1000.0;
                double[,] ke = elementK(x, EI, e);
                for (int i = 0; i < 4; i++)
                    for (int j = 0; j < 4; j++)
                        K[2 * e + i, 2 * e + j] += ke[i, j];
                // line loads, linear on the element (their edges are nodes)
                double q1 = 0.0, q2 = 0.0;
                double xm = (x[e] + x[e + 1]) / 2.0;
                foreach (ATH_STD_Load ld in statik.m_all_loads) {
                    if (!isStrecke(ld.m_force_type) || streckenlast(ld, xm) == 0.0) continue;
                    double fk = faktorisiert ? faktor(statik, ld) : 1.0;
                    q1 += fk * streckenlast(ld, x[e]);
                    q2 += fk * streckenlast(ld, x[e + 1]);
                }
                fe[e] = new double[] { h * (7 * q1 + 3 * q2) / 20, h * h * (3 * q1 + 2 * q2) / 60, h * (3 * q1 + 7 * q2) / 20, -h * h * (2 * q1 + 3 * q2) / 60 };
                for (int i = 0; i < 4; i++) F[2 * e + i] += fe[e][i];
            }
            foreach (ATH_STD_Load ld in statik.m_all_loads) {
                if (ld.m_force_type != Lastfall.Punktlast && ld.m_force_type != Lastfall.Biegemoment) continue;
                int i = knoten(x, ld.m_distance_from_the_left);
                double fk = faktorisiert ? faktor(statik, ld) : 1.0;
                if (ld.m_force_type == Lastfall.Punktlast) F[2 * i] += fk * ld.m_Fz;
                else F[2 * i + 1] += fk * ld.m_Fz;
            }
            double[,] K0 = (double[,])K.Clone();
            double[] F0 = (double[])F.Clone();
            bool[] fix = new bool[dof];
            foreach (ATH_STD_Support s in statik.m_all_supports) {
                int i = knoten(x, s.m_distance_from_the_left);
                fix[2 * i] = true;
                if (s.m_type == support_type.fest) fix[2 * i + 1] = true;
            }
            for (int d = 0; d < dof; d++) {
                if (!fix[d]) continue;
                for (int j = 0; j < dof; j++) { K[d, j] = 0.0; K[j, d] = 0.0; }
                // a held value keeps the size of its stiffness, so the pivots stay comparable
                K[d, d] = K0[d, d] > 0.0 ? K0[d, d] : 1.0;
                F[d] = 0.0;
            }
            double[] u = gauss(K, F);
            if (u == null) return false;
            for (int i = 0; i < n; i++) w[i] = u[2 * i] * 1000.0;
            // element end forces: f = ke u - fe
            for (int e = 0; e + 1 < n; e++) {
                double[] f = new double[4];
                double[,] ke = elementK(x, EI, e);
                for (int i = 0; i < 4; i++) {
                    f[i] = -fe[e][i];
                    for (int j = 0; j < 4; j++) f[i] += ke[i, j] * u[2 * e + j];
                }
                V[e] = -f[0];
                M[e] = f[1];
                if (e + 2 == n) { V[e + 1] = f[2]; M[e + 1] = -f[3]; }
            }
            if (Rf != null) {
                for (int s = 0; s < statik.m_all_supports.Count; s++) {
                    int i = knoten(x, statik.m_all_supports[s].m_distance_from_the_left);
                    double rf = -F0[2 * i], rm = -F0[2 * i + 1];
                    for (int j = 0; j < dof; j++) { rf += K0[2 * i, j] * u[j]; rm += K0[2 * i + 1, j] * u[j]; }
                    // a support shared by two entries counts once
                    bool schon = false;
                    for (int t = 0; t < s; t++) schon |= knoten(x, statik.m_all_supports[t].m_distance_from_the_left) == i;
                    // the reaction is the force the support takes, against the load direction
                    Rf[s] = schon ? 0.0 : -rf;
                    Rm[s] = schon || statik.m_all_supports[s].m_type != support_type.fest ? 0.0 : -rm;
                }
            }
            return true;
        }

        /// <summary>
        /// Stiffness of the beam element e (deflection and slope at both ends).
        /// </summary>
        private static double[,] elementK(double[] x, double EI, int e) {
            double h = (x[e + 1] - x[e]) / 1000.0;
            double k = EI / (h * h * h);
            return new double[,] {
                { 12 * k, 6 * h * k, -12 * k, 6 * h * k },
                { 6 * h * k, 4 * h * h * k, -6 * h * k, 2 * h * h * k },
                { -12 * k, -6 * h * k, 12 * k, -6 * h * k },
                { 6 * h * k, 2 * h * h * k, -6 * h * k, 4 * h * h * k } };
        }

        /// <summary>
        /// The node nearest to the position p (mm).
        /// </summary>
        private static int knoten(double[] x, double p) {
            int best = 0;
            for (int i = 1; i < x.Length; i++)
                if (Math.Abs(x[i] - p) < Math.Abs(x[best] - p)) best = i;
            return best;
        }

        /// <summary>
        /// Gaussian elimination with pivoting; null for a singular system.
        /// </summary>
        private static double[] gauss(double[,] A, double[] b) {
            int n = b.Length;
            double[,] a = (double[,])A.Clone();
            double[] r = (double[])b.Clone();
            double scale = 0.0;
            for (int i = 0; i < n; i++) scale = Math.Max(scale, Math.Abs(a[i, i]));
            for (int c = 0; c < n; c++) {
                int p = c;
                for (int i = c + 1; i < n; i++) if (Math.Abs(a[i, c]) > Math.Abs(a[p, c])) p = i;
                if (Math.Abs(a[p, c]) <= 1e-12 * scale) return null;
                if (p != c) {
                    for (int j = 0; j < n; j++) { double t = a[c, j]; a[c, j] = a[p, j]; a[p, j] = t; }
                    double tr = r[c]; r[c] = r[p]; r[p] = tr;
                }
                for (int i = c + 1; i < n; i++) {
                    double m = a[i, c] / a[c, c];
                    if (m == 0.0) continue;
                    for (int j = c; j < n; j++) a[i, j] -= m * a[c, j];
                    r[i] -= m * r[c];
                }
            }
            double[] u = new double[n];
            for (int i = n - 1; i >= 0; i--) {
                double s = r[i];
                for (int j = i + 1; j < n; j++) s -= a[i, j] * u[j];
                u[i] = s / a[i, i];
            }
            return u;
        }

        /// <summary>
        /// Column under the point loads (compression, factored): Euler's critical force for the
        /// buckling length the supports give (one fest support 2 L, fest and fest 0.5 L, fest and
        /// gelenkig 0.7 L, otherwise L). One field: m_disp is the safety reached against buckling,
        /// m_disp_limit the one asked for (m_euler_sicherheit); m_Wx / m_minWx hold the area and
        /// the area needed, m_max_force the force allowed.
        /// </summary>
        private bool computeKnickung(ATH_STD_Statik statik, double L) {
            double N = 0.0;
            foreach (ATH_STD_Load ld in statik.m_all_loads)
                if (ld.m_force_type == Lastfall.Punktlast) N += faktor(statik, ld) * ld.m_Fz;
            N = Math.Abs(N);
            if (N <= 0.0) return false;
            int fest = statik.m_all_supports.Count(s => s.m_type == support_type.fest);
            double beta;
            if (statik.m_all_supports.Count == 1) beta = 2.0;
            else if (fest >= 2) beta = 0.5;
            else if (fest == 1) beta = 0.7;
            else beta = 1.0;
            double lk = beta * L / 1000.0;
            ATH_STD_CrossSection q = statik.m_section;
            double E = statik.m_material.m_E;
            double ncr = Math.PI * Math.PI * E * q.m_Iy / (lk * lk);
            double eta = statik.m_euler_sicherheit > 0.0 ? statik.m_euler_sicherheit : 1.0;
            double sigma_zul = statik.m_material.m_fy / (statik.m_material_sicherheit > 0.0 ? statik.m_material_sicherheit : 1.0);
            double minA = N * eta / sigma_zul;
            m_result.createField();
            m_result.setSection(q.m_Ix, q.m_Iy, q.m_area, q.m_area);
            double minI = N * eta * lk * lk / (Math.PI * Math.PI * E);
            m_result.setMinSection(minI, minI, minA, minA);
            m_result.setArea(q.m_area);
            m_result.setMinArea(minA);
            m_result.setForce(ncr / eta);
            m_result.m_current_field.m_force = N;
            m_result.setStress(q.m_area > 0.0 ? N / q.m_area : 0.0, sigma_zul);
            m_result.setDisp(ncr / N, eta);
            m_result.addField();
            m_result.createReaction(statik.m_all_supports.Count);
            // the lowest support takes the load
            int unten = 0;
            for (int s = 1; s < statik.m_all_supports.Count; s++)
                if (statik.m_all_supports[s].m_distance_from_the_left < statik.m_all_supports[unten].m_distance_from_the_left) unten = s;
            for (int s = 0; s < statik.m_all_supports.Count; s++) {
                ATH_STD_Support sup = statik.m_all_supports[s];
                m_result.setReaction(s, s == unten ? N : 0.0, 0.0, sup.m_distance_from_the_left, sup.m_name);
            }
            return true;
        }

        #region GEN data

        /// <summary>
        /// The GEN item inside data (the object's record or the *STIK* configuration), or data itself
        /// when it is the GEN item already.
        /// </summary>
        private static DataItem gen(DataItem data) {
            if (data == null) return null;
            DataItem g = data.get("GEN");
            return g ?? data;
        }

        /// <summary>
        /// Writes the load case as data's GEN item. With LastCalc 1 the computed result (support
        /// reactions and the fields' checks) is stored with it, computed first when needed.
        /// </summary>
        public void makeGenData(ATH_STD_Statik statik, ref DataItem data, int LastCalc) {
            if (data == null) data = new DataItem();
            DataItem g = new DataItem();
            g.set("LASTFALL_INDEX", statik.m_index_lastfall);
            g.set("LASTFALL", statik.m_lastfall ?? "");
            g.set("LASTFALL_NAME", statik.m_lastfall_name ?? "");
            g.set("LABEL", statik.m_lastfall_label ?? "");
            g.set("LENGTH", statik.m_beam.get());
            g.set("EULER", statik.m_euler);
            g.set("SAFETY_MAT", statik.m_material_sicherheit);
            g.set("SAFETY_NZ", statik.m_nz_sicherheit);
            g.set("SAFETY_DZ", statik.m_dz_sicherheit);
            g.set("SAFETY_EULER", statik.m_euler_sicherheit);
            g.set("LAMBDA0", statik.m_lambda0);
            g.set("DEFL_CANTILEVER", statik.m_max_durchbiegung_konsole);
            g.set("DEFL_BEAM", statik.m_max_durchbiegung_balken);
            g.set("COUNTRY", statik.m_country_gen ?? "");
            g.set("COUNTRY1", statik.m_country1_gen ?? "");
            ATH_STD_Material m = statik.m_material;
            g.set("MAT", "NAME", m.m_name ?? "");
            g.set("MAT", "E", m.m_E);
            g.set("MAT", "FY", m.m_fy);
            g.set("MAT", "POISSON", m.m_poission);
            g.set("MAT", "WEIGHT", m.m_unit_weight);
            g.set("MAT", "LAMBDA0", m.m_lambda0);
            ATH_STD_CrossSection q = statik.m_section;
            g.set("SECTION", "NAME", q.m_name ?? "");
            g.set("SECTION", "AREA", q.m_area);
            g.set("SECTION", "IX", q.m_Ix);
            g.set("SECTION", "IY", q.m_Iy);
            g.set("SECTION", "WX", q.m_Wx);
            g.set("SECTION", "WY", q.m_Wy);
            g.set("SECTION", "ROTATION", (int)q.m_rotation);
            g.set("SECTION", "ID", q.m_identifier);
            for (int i = 0; i < statik.m_all_supports.Count; i++) {
                ATH_STD_Support s = statik.m_all_supports[i];
                g.set("SUPPORTS", i, "NAME", s.m_name ?? "");
                g.set("SUPPORTS", i, "POS", s.m_distance_from_the_left);
                g.set("SUPPORTS", i, "TYPE", (int)s.m_type);
            }
            for (int i = 0; i < statik.m_all_loads.Count; i++) {
                ATH_STD_Load ld = statik.m_all_loads[i];
                object[] k = { "LOADS", i };
                g.set(new object[] { k, "NAME" }, ld.m_name ?? "");
                g.set(new object[] { k, "TYPE" }, (int)ld.m_force_type);
                g.set(new object[] { k, "ART" }, (int)ld.m_art_type);
                g.set(new object[] { k, "POS" }, ld.m_distance_from_the_left);
                g.set(new object[] { k, "FY" }, ld.m_Fy);
                g.set(new object[] { k, "FZ" }, ld.m_Fz);
                g.set(new object[] { k, "LENGTH" }, ld.m_length_of_distributed_load);
                g.set(new object[] { k, "TRAPEZ" }, ld.m_length_of_trapez);
            }
            g.set("LASTCALC", LastCalc);
            if (LastCalc == 1 && (m_statik == statik && m_result.m_all_fields.Count > 0 || compute(statik))) {
                for (int s = 0; s < m_result.m_supports; s++) {
                    g.set("RESULT", "REACTION", s, new object[] { m_result.m_Name_reaction[s] ?? "", m_result.m_Distance_reaction[s], m_result.m_Fz_reaction[s], m_result.m_Moment_reaction[s] });
                }
                for (int f = 0; f < m_result.m_all_fields.Count; f++) {
                    ATH_STD_Result_Feld feld = m_result.m_all_fields[f];
                    g.set("RESULT", "FIELD", f, new object[] { feld.m_stress, feld.m_stress_limit, feld.m_disp, feld.m_disp_limit });
                }
            }
            data.set("GEN", g);
        }

        /// <summary>
        /// Reads the load case from a GEN item (or a record holding one) into statik, replacing
        /// what it held. Values missing from the item keep the model's defaults.
        /// </summary>
        public void makeObject(DataItem data, ref ATH_STD_Statik statik) {
            if (statik == null) statik = new ATH_STD_Statik();
            DataItem g = gen(data);
            if (g == null) return;
            statik.remove();
            g.get("LASTFALL_INDEX", ref statik.m_index_lastfall);
            g.get("LASTFALL", ref statik.m_lastfall);
            g.get("LASTFALL_NAME", ref statik.m_lastfall_name);
            g.get("LABEL", ref statik.m_lastfall_label);
            double laenge = 0.0;
            if (g.get("LENGTH", ref laenge)) {
                ATH_STD_Beam beam = new ATH_STD_Beam();
                beam.set(laenge);
                statik.setBeam(beam);
            }
            g.get("EULER", ref statik.m_euler);
            g.get("SAFETY_MAT", ref statik.m_material_sicherheit);
            g.get("SAFETY_NZ", ref statik.m_nz_sicherheit);
            g.get("SAFETY_DZ", ref statik.m_dz_sicherheit);
            g.get("SAFETY_EULER", ref statik.m_euler_sicherheit);
            g.get("LAMBDA0", ref statik.m_lambda0);
            g.get("DEFL_CANTILEVER", ref statik.m_max_durchbiegung_konsole);
            g.get("DEFL_BEAM", ref statik.m_max_durchbiegung_balken);
            g.get("COUNTRY", ref statik.m_country_gen);
            g.get("COUNTRY1", ref statik.m_country1_gen);
            ATH_STD_Material m = statik.m_material;
            g.get("MAT", "NAME", ref m.m_name);
            g.get("MAT", "E", ref m.m_E);
            g.get("MAT", "FY", ref m.m_fy);
            g.get("MAT", "POISSON", ref m.m_poission);
            g.get("MAT", "WEIGHT", ref m.m_unit_weight);
            g.get("MAT", "LAMBDA0", ref m.m_lambda0);
            ATH_STD_CrossSection q = statik.m_section;
            g.get("SECTION", "NAME", ref q.m_name);
            g.get("SECTION", "AREA", ref q.m_area);
            g.get("SECTION", "IX", ref q.m_Ix);
            g.get("SECTION", "IY", ref q.m_Iy);
            g.get("SECTION", "WX", ref q.m_Wx);
            g.get("SECTION", "WY", ref q.m_Wy);
            g.get("SECTION", "ROTATION", ref q.m_rotation);
            g.get("SECTION", "ID", ref q.m_identifier);
            object[] keys = null;
            g.getKeyList(ref keys, "SUPPORTS");
            foreach (object k in keys) {
                ATH_STD_Support s = new ATH_STD_Support();
                g.get("SUPPORTS", k, "NAME", ref s.m_name);
                g.get("SUPPORTS", k, "POS", ref s.m_distance_from_the_left);
                g.get("SUPPORTS", k, "TYPE", ref s.m_type);
                statik.addSupport(s);
            }
            g.getKeyList(ref keys, "LOADS");
            foreach (object k in keys) {
                ATH_STD_Load ld = new ATH_STD_Load();
                g.get("LOADS", k, "NAME", ref ld.m_name);
                g.get("LOADS", k, "TYPE", ref ld.m_force_type);
                g.get("LOADS", k, "ART", ref ld.m_art_type);
                g.get("LOADS", k, "POS", ref ld.m_distance_from_the_left);
                g.get("LOADS", k, "FY", ref ld.m_Fy);
                g.get("LOADS", k, "FZ", ref ld.m_Fz);
                g.get("LOADS", k, "LENGTH", ref ld.m_length_of_distributed_load);
                g.get("LOADS", k, "TRAPEZ", ref ld.m_length_of_trapez);
                statik.addLoad(ld);
            }
            m_statik = statik;
        }

        /// <summary>
        /// Stores the first anzahl entries of the report list beside the GEN data (as GEN/OUTPUT).
        /// </summary>
        public void makeGenOutputData(int[] liste, int anzahl, ref DataItem data) {
            if (data == null) data = new DataItem();
            DataItem g = gen(data);
            g.set("OUTPUT", null);
            int n = liste == null ? 0 : Math.Min(anzahl, liste.Length);
            for (int i = 0; i < n; i++) g.set("OUTPUT", i, liste[i]);
            if (n == 0) g.set("OUTPUT", new int[0]);
        }

        private static int[] readOutput(DataItem data) {
            DataItem g = gen(data);
            if (g == null || g.get("OUTPUT") == null) return null;
            object[] keys = null;
            g.getKeyList(ref keys, "OUTPUT");
            int[] liste = new int[keys.Length];
            for (int i = 0; i < keys.Length; i++) g.get("OUTPUT", keys[i], ref liste[i]);
            return liste;
        }

        /// <summary>
        /// The stored report list: liste and anzahl take it, the return is its length (0 and both
        /// left as they were when none is stored).
        /// </summary>
        public int getGenOutputDataVorgaben(DataItem data, ref int[] liste, ref int anzahl) {
            int[] gelesen = readOutput(data);
            if (gelesen == null || gelesen.Length == 0) return 0;
            liste = gelesen;
            anzahl = gelesen.Length;
            return anzahl;
        }

        /// <summary>
        /// Copies the stored report list into outputs (at most its length, grown when anzahl asks
        /// for more); anzahl becomes the number of entries copied.
        /// </summary>
        public void getGenOutputData(DataItem data, ref int[] outputs, ref int anzahl) {
            int[] gelesen = readOutput(data) ?? new int[0];
            int n = Math.Min(gelesen.Length, anzahl);
            if (outputs == null || outputs.Length < n) outputs = new int[n];
            Array.Copy(gelesen, outputs, n);
            anzahl = n;
        }

        #endregion
    }
}
