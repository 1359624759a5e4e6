/*
 * Builds one of several predefined beam load cases into one ATH_STD_Statik held by the instance,
 * then passes it to the caller. createTyp is the entry point. It resets the case name, label and
 * buckling flag, sets fixed safety and deflection limits, and picks the beam length. It then
 * dispatches on the index to one private createTypN builder. Each builder writes a case key and a
 * multilingual label, then adds a beam, supports and, in all but the user-defined case, one or two
 * loads. m_statik and m_laenge persist between calls, so setDefaultUnit and setData must be called
 * before createTyp to affect that call.
 */
namespace QuavaNorSharp.Models.Static
{

    using System;
    using Cpl_Net;

    /// <summary>
    /// Erzeugt die Standard-Lastfälle für die Statik Berechnung.
    /// </summary>
    public class ATH_Statik_Basistypen
    {

        /// <summary>
        /// Deklarieren der Variabelen, die für
        /// diese Berechnung relevant sind.
        /// </summary>
        private double m_laenge;
        /// <summary>
        /// Deklarieren der Variabelen, die für
        /// diese Berechnung relevant sind.
        /// </summary>
        private double m_trapez_laenge;
        /// <summary>
        /// Deklarieren der Variabelen, die für
        /// diese Berechnung relevant sind.
        /// </summary>
        private double m_abstand;
        /// <summary>
        /// Deklarieren der Variabelen, die für
        /// diese Berechnung relevant sind.
        /// </summary>
        private double m_def_unit;
        /// <summary>
        /// Deklarieren der Variabelen, die für
        /// diese Berechnung relevant sind.
        /// </summary>
        private ATH_STD_Statik m_statik;
        /// <summary>
        /// Deklarieren der Variabelen, die für
        /// diese Berechnung relevant sind.
        /// </summary>
        private double m_fz = 1000;

        /// <summary>
        /// Selects the per-country label path in getLabelName. The field is initialised to true.
        /// </summary>
        private bool b_international = true;

        /// <summary>
        /// Standard Konstruktor der Klasse Statik
        /// </summary>
        public ATH_Statik_Basistypen()
        {
            // The default beam length is 2000 mm. createTyp replaces it with 2133.6 when the unit
            // is 1, and setData can replace it.
            m_laenge = 2000;
            // The default force of 1000 is passed unchanged as fz to whichever builder createTyp
            // selects.
            m_fz = 1000;
            m_trapez_laenge = 0;
            // Created once, so every createTyp call on this instance writes its case into this
            // same object.
            m_statik = new ATH_STD_Statik();

        }

        /// <summary>
        /// Only the value 1 has an effect. It makes createTyp replace the beam length with 2133.6
        /// mm, and any other value leaves m_laenge as it is.
        /// </summary>
        public void setDefaultUnit(int def_unit)
        {
            // The int is stored in a double field and compared against 1 in createTyp.
            this.m_def_unit = def_unit;
        }


        /// <summary>
        /// Divides by 1000, so 2000 mm becomes 2 m.
        /// </summary>
        private double inMeter(double laenge_in_mm)
        {

            return (laenge_in_mm / 1000);
        }

        /// <summary>
        /// Does the inverse of inMeter, so 2.1336 m becomes 2133.6 mm.
        /// </summary>
        private double inMillimeter(double laenge_in_m)
        {

            return (laenge_in_m * 1000);
        }

        /// <summary>
        /// Builds the case for index 0. It has a beam with id 0, one fixed support placed at
        /// laenge_in_mm with id 1, and a point load fz with distance argument 0 and id 2.
        /// </summary>
        private void createTyp1(double laenge_in_mm, double fz)
        {
            // Sets the case key. Most builders use "TypN", where N is their index plus one.
            this.m_statik.m_lastfall = "Typ1";
            // Appends per-country label text to m_lastfall_label. createTyp emptied the label
            // first, so text from an earlier call is not carried along.
            getLabelName("ATH_FS_STATIK_001", "Eingespannter Träger mit Einzellast", ref this.m_statik.m_lastfall_label);

            ATH_STD_Beam beam = new ATH_STD_Beam();
            // ATH_STD_Beam.set ignores lengths of zero or less, so a non-positive m_laenge leaves
            // the beam length at 0.
            beam.set(laenge_in_mm);
            beam.setId(0);
            m_statik.setBeam(beam);

            support_type supporttype1 = support_type.fest;

            ATH_STD_Support support = new ATH_STD_Support();
            // The support name is the localized word for the key followed by its number, for
            // example "Auflager1" when the default text is returned.
            string tmp = Cpl_Net.Main.msgGet("ATH_FS_STATIK_098", "Auflager") + "1";
            support.set(tmp, laenge_in_mm, supporttype1);
            support.setId(1);
            m_statik.addSupport(support);

            ATH_STD_Load Load = new ATH_STD_Load();
            // Load names are plain numbers and are not localized.
            tmp = "1";

            // Every builder in this class uses Nutzlast as the load kind.
            Lastart lastart = Lastart.Nutzlast;
            double xPosition = 0;

            Load.setPointLoad(tmp, 0, xPosition, fz, lastart);
            Load.setId(2);
            m_statik.addLoad(Load);

        }
        /// <summary>
        /// Builds the case for index 1. It has the same single fixed support as createTyp1, but a
        /// distributed load runs from 0 to laenge_in_mm instead of a point load. No ids are
        /// assigned here.
        /// </summary>
        private void createTyp2(double laenge_in_mm, double fz)
        {
            this.m_statik.m_lastfall = "Typ2";
            getLabelName("ATH_FS_STATIK_002", "Eingespannter Träger mit Strecklast", ref this.m_statik.m_lastfall_label);

            double xPosition = 0.0;

            xPosition = 0;

            support_type m_support = support_type.fest;
            Lastart lastart = Lastart.Nutzlast;

            ATH_STD_Beam beam = new ATH_STD_Beam();
            beam.set(laenge_in_mm);
            m_statik.setBeam(beam);

            ATH_STD_Support support = new ATH_STD_Support();
            string tmp = Cpl_Net.Main.msgGet("ATH_FS_STATIK_098", "Auflager") + "1";
            // The single support sits at the far end of the beam, as in createTyp1.
            support.set(tmp, laenge_in_mm, m_support);
            m_statik.addSupport(support);


            ATH_STD_Load Load = new ATH_STD_Load();
            tmp = "1";

            // Resets the field before it is passed as the last argument. createTyp6 and
            // createTyp13 set it to half the length, so without this reset that value would be
            // reused here.
            m_trapez_laenge = 0;

            Load.setTrapezDistributedLoad(tmp, 0, laenge_in_mm, xPosition, fz, lastart, m_trapez_laenge);
            m_statik.addLoad(Load);

        }

        /// <summary>
        /// Builds the case for index 2. It has hinged supports at 0 and laenge_in_mm and one point
        /// load at abstand_in_mm. createTyp passes half the length, for example 1000 for 2000 mm.
        /// </summary>
        private void createTyp3(double laenge_in_mm, double fz, double abstand_in_mm)
        {
            this.m_statik.m_lastfall = "Typ3";
            getLabelName("ATH_FS_STATIK_003", "Träger auf 2 Stützen mit Einzellast", ref this.m_statik.m_lastfall_label);

            double xPosition = 0.0;

            xPosition = 0.0;

            support_type m_support = support_type.gelenkig;
            Lastart lastart = Lastart.Nutzlast;

            ATH_STD_Beam beam = new ATH_STD_Beam();
            beam.set(laenge_in_mm);
            m_statik.setBeam(beam);

            ATH_STD_Support support = new ATH_STD_Support();
            string tmp = Cpl_Net.Main.msgGet("ATH_FS_STATIK_098", "Auflager") + "1";
            // The first support sits at the start of the beam.
            support.set(tmp, 0, m_support);
            m_statik.addSupport(support);

            tmp = Cpl_Net.Main.msgGet("ATH_FS_STATIK_098", "Auflager") + "2";
            // The same support object is set again with the second name and the far-end position
            // before it is added a second time.
            support.set(tmp, laenge_in_mm, m_support);
            m_statik.addSupport(support);

            ATH_STD_Load Load = new ATH_STD_Load();
            tmp = "1";
            // The distance is the abstand argument, and xPosition stays at its initial 0.
            Load.setPointLoad(tmp, abstand_in_mm, xPosition, fz, lastart);
            m_statik.addLoad(Load);

        }

        /// <summary>
        /// Builds the case for index 3. It has hinged supports at both ends and two equal point
        /// loads at abstand_in_mm and laenge_in_mm − abstand_in_mm. With the quarter length from
        /// createTyp and 2000 mm, these are 500 and 1500.
        /// </summary>
        private void createTyp4(double laenge_in_mm, double fz, double abstand_in_mm)
        {
            this.m_statik.m_lastfall = "Typ4";
            getLabelName("ATH_FS_STATIK_004", "Träger auf 2 Stützen mit symm. Einzellast", ref this.m_statik.m_lastfall_label);
            double xPosition = 0.0;

            xPosition = 0.0;

            support_type m_support = support_type.gelenkig;
            Lastart lastart = Lastart.Nutzlast;

            ATH_STD_Beam beam = new ATH_STD_Beam();
            beam.set(laenge_in_mm);
            m_statik.setBeam(beam);

            ATH_STD_Support support = new ATH_STD_Support();
            string tmp = Cpl_Net.Main.msgGet("ATH_FS_STATIK_098", "Auflager") + "1";
            support.set(tmp, 0, m_support);
            m_statik.addSupport(support);

            tmp = Cpl_Net.Main.msgGet("ATH_FS_STATIK_098", "Auflager") + "2";
            support.set(tmp, laenge_in_mm, m_support);
            m_statik.addSupport(support);

            ATH_STD_Load Load = new ATH_STD_Load();
            tmp = "1";
            // The first of the two loads uses the same load object as the second.
            Load.setPointLoad(tmp, abstand_in_mm, xPosition, fz, lastart);
            m_statik.addLoad(Load);

            tmp = "2";
            // This is the mirror position of load 1, measured from the far end. For example, 2000
            // − 500 = 1500.
            Load.setPointLoad(tmp, laenge_in_mm - abstand_in_mm, xPosition, fz, lastart);
            m_statik.addLoad(Load);
        }
        /// <summary>
        /// Builds the case for index 4. It has hinged supports at both ends and a distributed load
        /// over the full length, with a trapezoid argument of 0.
        /// </summary>
        private void createTyp5(double laenge_in_mm, double fz)
        {
            this.m_statik.m_lastfall = "Typ5";
            getLabelName("ATH_FS_STATIK_005", "Träger auf 2 Stützen mit Strecklast", ref this.m_statik.m_lastfall_label);

            double xPosition = 0.0;

            xPosition = 0;

            support_type m_support = support_type.gelenkig;
            Lastart lastart = Lastart.Nutzlast;


            ATH_STD_Beam beam = new ATH_STD_Beam();
            beam.set(laenge_in_mm);
            m_statik.setBeam(beam);

            ATH_STD_Support support = new ATH_STD_Support();
            string tmp = Cpl_Net.Main.msgGet("ATH_FS_STATIK_098", "Auflager") + "1";
            support.set(tmp, 0, m_support);
            m_statik.addSupport(support);

            tmp = Cpl_Net.Main.msgGet("ATH_FS_STATIK_098", "Auflager") + "2";
            support.set(tmp, laenge_in_mm, m_support);
            m_statik.addSupport(support);


            ATH_STD_Load Load = new ATH_STD_Load();
            m_trapez_laenge = 0;
            tmp = "1";

            // The span runs from 0 to laenge_in_mm, so the load covers the whole beam.
            Load.setTrapezDistributedLoad(tmp, 0, laenge_in_mm, xPosition, fz, lastart, m_trapez_laenge);
            m_statik.addLoad(Load);
        }

        /// <summary>
        /// Builds the case for index 5. It has hinged supports at both ends and a Trapezlast whose
        /// last argument is half the beam length.
        /// </summary>
        private void createTyp6(double laenge_in_mm, double fz)
        {
            this.m_statik.m_lastfall = "Typ6";
            getLabelName("ATH_FS_STATIK_006", "Träger auf 2 Stützen mit symm. Dreieckslast", ref this.m_statik.m_lastfall_label);

            double xPosition = 0.0;

            xPosition = 0;

            support_type m_support = support_type.gelenkig;
            // The load type is chosen explicitly because this case goes through the general
            // setLoad rather than a typed setter.
            Lastfall Load_Type = Lastfall.Trapezlast;
            Lastart lastart = Lastart.Nutzlast;

            ATH_STD_Beam m_beam = new ATH_STD_Beam();
            m_beam.set(laenge_in_mm);
            m_statik.setBeam(m_beam);

            ATH_STD_Support m_support1 = new ATH_STD_Support();
            string tmp = Cpl_Net.Main.msgGet("ATH_FS_STATIK_098", "Auflager") + "1";
            m_support1.set(tmp, 0, m_support);
            m_statik.addSupport(m_support1);

            tmp = Cpl_Net.Main.msgGet("ATH_FS_STATIK_098", "Auflager") + "2";
            m_support1.set(tmp, laenge_in_mm, m_support);
            m_statik.addSupport(m_support1);

            ATH_STD_Load m_load = new ATH_STD_Load();
            // Half the length, for example 1000 for 2000 mm. The value also stays in the
            // m_trapez_laenge field after this call.
            m_trapez_laenge = (laenge_in_mm / 2);
            tmp = "1";
            // The full beam length and the half length are passed as the last two arguments.
            m_load.setLoad(tmp, Load_Type, 0, xPosition, fz, lastart, laenge_in_mm, m_trapez_laenge);
            m_statik.addLoad(m_load);

        }

        /// <summary>
        /// Builds the case for index 6, like createTyp6 except that the last setLoad argument is
        /// abstand_in_mm. createTyp passes a tenth of the length, for example 200 for 2000 mm.
        /// </summary>
        private void createTyp7(double laenge_in_mm, double fz, double abstand_in_mm)
        {
            this.m_statik.m_lastfall = "Typ7";
            getLabelName("ATH_FS_STATIK_007", "Träger auf 2 Stützen mit symm. Trapezlast", ref this.m_statik.m_lastfall_label);

            double xPosition = 0.0;

            xPosition = 0;

            support_type m_support = support_type.gelenkig;
            Lastfall Load_Type = Lastfall.Trapezlast;
            Lastart lastart = Lastart.Nutzlast;

            ATH_STD_Beam m_beam = new ATH_STD_Beam();
            m_beam.set(laenge_in_mm);
            m_statik.setBeam(m_beam);

            ATH_STD_Support m_support1 = new ATH_STD_Support();
            string tmp = Cpl_Net.Main.msgGet("ATH_FS_STATIK_098", "Auflager") + "1";
            m_support1.set(tmp, 0, m_support);
            m_statik.addSupport(m_support1);

            tmp = Cpl_Net.Main.msgGet("ATH_FS_STATIK_098", "Auflager") + "2";
            m_support1.set(tmp, laenge_in_mm, m_support);
            m_statik.addSupport(m_support1);

            ATH_STD_Load m_load = new ATH_STD_Load();
            tmp = "1";
            // abstand_in_mm takes the place that createTyp6 fills with half the length.
            m_load.setLoad(tmp, Load_Type, 0, xPosition, fz, lastart, laenge_in_mm, abstand_in_mm);
            m_statik.addLoad(m_load);

        }

        /// <summary>
        /// Builds the case for index 7. It has a hinged support at 0, a fixed support at
        /// laenge_in_mm, and a point load at abstand_in_mm, which createTyp sets to half the
        /// length.
        /// </summary>
        private void createTyp8(double laenge_in_mm, double fz, double abstand_in_mm)
        {
            this.m_statik.m_lastfall = "Typ8";
            getLabelName("ATH_FS_STATIK_008", "Einfach eingespannter Träger mit Einzellast", ref this.m_statik.m_lastfall_label);

            double xPosition = 0.0;

            xPosition = 0;

            support_type _gelenkig = support_type.gelenkig;
            support_type _fest = support_type.fest;
            Lastart lastart = Lastart.Nutzlast;

            ATH_STD_Beam m_beam = new ATH_STD_Beam();
            m_beam.set(laenge_in_mm);
            m_statik.setBeam(m_beam);

            ATH_STD_Support m_support1 = new ATH_STD_Support();
            string tmp = Cpl_Net.Main.msgGet("ATH_FS_STATIK_098", "Auflager") + "1";
            // The hinged support is at the start of the beam.
            m_support1.set(tmp, 0, _gelenkig);
            m_statik.addSupport(m_support1);

            tmp = Cpl_Net.Main.msgGet("ATH_FS_STATIK_098", "Auflager") + "2";
            // The fixed support is at the far end, which gives the one-sided clamping.
            m_support1.set(tmp, laenge_in_mm, _fest);
            m_statik.addSupport(m_support1);

            ATH_STD_Load m_load = new ATH_STD_Load();
            tmp = "1";
            // For example, the load sits at 1000 on a 2000 mm beam.
            m_load.setPointLoad(tmp, abstand_in_mm, xPosition, fz, lastart);
            m_statik.addLoad(m_load);

        }

        /// <summary>
        /// Builds the case for index 8. It uses the same hinged-then-fixed support pair as
        /// createTyp8 with a full-length distributed load.
        /// </summary>
        private void createTyp9(double laenge_in_mm, double fz)
        {
            // Stores the key string "Type9" exactly as written.
            this.m_statik.m_lastfall = "Type9";
            getLabelName("ATH_FS_STATIK_009", "Einfach eingespannter Träger mit Strecklast", ref this.m_statik.m_lastfall_label);

            double xPosition = 0.0;
            xPosition = 0;

            support_type _gelenkig = support_type.gelenkig;
            support_type m_support = support_type.fest;
            Lastart lastart = Lastart.Nutzlast;


            ATH_STD_Beam m_beam = new ATH_STD_Beam();
            m_beam.set(laenge_in_mm);
            m_statik.setBeam(m_beam);


            ATH_STD_Support m_support1 = new ATH_STD_Support();
            string tmp = Cpl_Net.Main.msgGet("ATH_FS_STATIK_098", "Auflager") + "1";
            m_support1.set(tmp, 0, _gelenkig);
            m_statik.addSupport(m_support1);

            tmp = Cpl_Net.Main.msgGet("ATH_FS_STATIK_098", "Auflager") + "2";
            m_support1.set(tmp, laenge_in_mm, m_support);
            m_statik.addSupport(m_support1);

            ATH_STD_Load m_load = new ATH_STD_Load();
            m_trapez_laenge = 0;
            tmp = "1";
            // A trapezoid argument of 0 is passed, as in the other full-length distributed cases.
            m_load.setTrapezDistributedLoad(tmp, 0, laenge_in_mm, xPosition, fz, lastart, m_trapez_laenge);
            m_statik.addLoad(m_load);
        }

        /// <summary>
        /// Builds the case for index 9. It has fixed supports at both ends and one point load at
        /// abstand_in_mm, which createTyp sets to half the length. xPosition keeps its initial 0.
        /// </summary>
        private void createTyp10(double laenge_in_mm, double fz, double abstand_in_mm)
        {
            this.m_statik.m_lastfall = "Typ10";
            getLabelName("ATH_FS_STATIK_010", "2-fach eingespannter Träger mit Einzellast", ref this.m_statik.m_lastfall_label);

            double xPosition = 0.0;

            support_type m_support = support_type.fest;
            Lastart lastart = Lastart.Nutzlast;

            ATH_STD_Beam m_beam = new ATH_STD_Beam();
            m_beam.set(laenge_in_mm);
            m_statik.setBeam(m_beam);

            ATH_STD_Support m_support1 = new ATH_STD_Support();
            string tmp = Cpl_Net.Main.msgGet("ATH_FS_STATIK_098", "Auflager") + "1";
            m_support1.set(tmp, 0, m_support);
            m_statik.addSupport(m_support1);

            tmp = Cpl_Net.Main.msgGet("ATH_FS_STATIK_098", "Auflager") + "2";
            // The second fixed support is at the far end.
            m_support1.set(tmp, laenge_in_mm, m_support);
            m_statik.addSupport(m_support1);

            ATH_STD_Load m_load = new ATH_STD_Load();
            tmp = "1";
            m_load.setPointLoad(tmp, abstand_in_mm, xPosition, fz, lastart);
            m_statik.addLoad(m_load);
        }

        /// <summary>
        /// Builds the case for index 10. It has fixed supports at both ends and two symmetric point
        /// loads at abstand_in_mm and laenge_in_mm − abstand_in_mm, for example 500 and 1500 for
        /// 2000 mm.
        /// </summary>
        private void createTyp11(double laenge_in_mm, double fz, double abstand_in_mm)
        {
            this.m_statik.m_lastfall = "Typ11";
            getLabelName("ATH_FS_STATIK_011", "2-fach eingespannter Träger mit symm. Einzellast", ref this.m_statik.m_lastfall_label);

            double xPosition = 0.0;

            xPosition = 0;

            support_type m_support = support_type.fest;
            Lastart lastart = Lastart.Nutzlast;



            ATH_STD_Beam m_beam = new ATH_STD_Beam();
            m_beam.set(laenge_in_mm);
            m_statik.setBeam(m_beam);


            ATH_STD_Support m_support1 = new ATH_STD_Support();
            string tmp = Cpl_Net.Main.msgGet("ATH_FS_STATIK_098", "Auflager") + "1";
            m_support1.set(tmp, 0, m_support);
            m_statik.addSupport(m_support1);

            tmp = Cpl_Net.Main.msgGet("ATH_FS_STATIK_098", "Auflager") + "2";
            m_support1.set(tmp, laenge_in_mm, m_support);
            m_statik.addSupport(m_support1);

            ATH_STD_Load m_load = new ATH_STD_Load();
            tmp = "1";
            m_load.setPointLoad(tmp, abstand_in_mm, xPosition, fz, lastart);
            m_statik.addLoad(m_load);
            tmp = "2";
            // The second load mirrors the first from the far end.
            m_load.setPointLoad(tmp, laenge_in_mm - abstand_in_mm, xPosition, fz, lastart);
            m_statik.addLoad(m_load);
        }

        /// <summary>
        /// Builds the case for index 11. It has fixed supports at both ends and a distributed load
        /// over the full length.
        /// </summary>
        private void createTyp12(double laenge_in_mm, double fz)
        {
            this.m_statik.m_lastfall = "Typ12";
            getLabelName("ATH_FS_STATIK_012", "2-fach eingespannter Träger mit Strecklast", ref this.m_statik.m_lastfall_label);

            double xPosition = 0.0;

            xPosition = 0;

            support_type _fest = support_type.fest;
            Lastart lastart = Lastart.Nutzlast;

            ATH_STD_Beam m_beam = new ATH_STD_Beam();
            m_beam.set(laenge_in_mm);
            m_statik.setBeam(m_beam);

            ATH_STD_Support m_support = new ATH_STD_Support();
            string tmp = Cpl_Net.Main.msgGet("ATH_FS_STATIK_098", "Auflager") + "1";
            m_support.set(tmp, 0, _fest);
            m_statik.addSupport(m_support);

            tmp = Cpl_Net.Main.msgGet("ATH_FS_STATIK_098", "Auflager") + "2";
            m_support.set(tmp, laenge_in_mm, _fest);
            m_statik.addSupport(m_support);

            ATH_STD_Load m_load = new ATH_STD_Load();
            m_trapez_laenge = 0;
            tmp = "1";
            // The load spans 0 to laenge_in_mm with a trapezoid argument of 0.
            m_load.setTrapezDistributedLoad(tmp, 0, laenge_in_mm, xPosition, fz, lastart, m_trapez_laenge);
            m_statik.addLoad(m_load);

        }

        /// <summary>
        /// Builds the case for index 12. It has fixed supports at both ends and a Trapezlast whose
        /// last argument is half the length, as in createTyp6.
        /// </summary>
        private void createTyp13(double laenge_in_mm, double fz)
        {
            this.m_statik.m_lastfall = "Typ13";
            getLabelName("ATH_FS_STATIK_013", "2-fach eingespannter Träger mit Dreieckslast", ref this.m_statik.m_lastfall_label);

            double xPosition = 0.0;

            xPosition = 0;

            support_type m_support = support_type.fest;
            Lastfall Load_Type = Lastfall.Trapezlast;
            Lastart lastart = Lastart.Nutzlast;


            ATH_STD_Beam m_beam = new ATH_STD_Beam();
            m_beam.set(laenge_in_mm);
            m_statik.setBeam(m_beam);

            ATH_STD_Support m_support1 = new ATH_STD_Support();
            string tmp = Cpl_Net.Main.msgGet("ATH_FS_STATIK_098", "Auflager") + "1";
            m_support1.set(tmp, 0, m_support);
            m_statik.addSupport(m_support1);

            tmp = Cpl_Net.Main.msgGet("ATH_FS_STATIK_098", "Auflager") + "2";
            m_support1.set(tmp, laenge_in_mm, m_support);
            m_statik.addSupport(m_support1);

            ATH_STD_Load m_load = new ATH_STD_Load();
            // For example, 1000 for a 2000 mm beam. This value stays in the field afterwards.
            m_trapez_laenge = (laenge_in_mm / 2);
            tmp = "1";
            m_load.setLoad(tmp, Load_Type, 0, xPosition, fz, lastart, laenge_in_mm, m_trapez_laenge);
            m_statik.addLoad(m_load);
        }

        /// <summary>
        /// Builds the case for index 13. It has fixed supports at both ends and a Trapezlast using
        /// abstand_in_mm, which is a tenth of the length from createTyp, for example 200 for 2000
        /// mm.
        /// </summary>
        private void createTyp14(double laenge_in_mm, double fz, double abstand_in_mm)
        {
            this.m_statik.m_lastfall = "Typ14";
            getLabelName("ATH_FS_STATIK_014", "2-fach eingespannter Träger mit Trapezlast", ref this.m_statik.m_lastfall_label);

            double xPosition = 0.0;

            xPosition = 0;

            support_type m_support = support_type.fest;
            Lastfall Load_Type = Lastfall.Trapezlast;
            Lastart lastart = Lastart.Nutzlast;

            ATH_STD_Beam m_beam = new ATH_STD_Beam();
            m_beam.set(laenge_in_mm);
            m_statik.setBeam(m_beam);

            string tmp = Cpl_Net.Main.msgGet("ATH_FS_STATIK_098", "Auflager") + "1";
            ATH_STD_Support m_support1 = new ATH_STD_Support();
            m_support1.set(tmp, 0, m_support);
            m_statik.addSupport(m_support1);

            tmp = Cpl_Net.Main.msgGet("ATH_FS_STATIK_098", "Auflager") + "2";
            m_support1.set(tmp, laenge_in_mm, m_support);
            m_statik.addSupport(m_support1);

            ATH_STD_Load m_load = new ATH_STD_Load();
            tmp = "1";
            // Same argument layout as in createTyp7, differing only in the support types.
            m_load.setLoad(tmp, Load_Type, 0, xPosition, fz, lastart, laenge_in_mm, abstand_in_mm);
            m_statik.addLoad(m_load);
        }

        /// <summary>
        /// Typ für Euler Eingespannt/frei
        /// </summary>
        private void createTyp15(double laenge_in_mm, double fz)
        {

            // The four buckling builders for indexes 14 to 17 all store the bare key "Typ". They
            // differ in label and supports.
            this.m_statik.m_lastfall = "Typ";
            // The label key 016 belongs to this builder. Keys 016 to 019 are the four buckling
            // cases.
            getLabelName("ATH_FS_STATIK_016", "Euler fest/frei eingespannt", ref this.m_statik.m_lastfall_label);

            double xPosition = 0.0;

            xPosition = 0;

            support_type _fest = support_type.fest;
            Lastart lastart = Lastart.Nutzlast;

            ATH_STD_Beam m_beam = new ATH_STD_Beam();
            m_beam.set(laenge_in_mm);
            // Ids are set as in createTyp1: beam 0, support 1, load 2.
            m_beam.setId(0);
            m_statik.setBeam(m_beam);

            ATH_STD_Support m_support1 = new ATH_STD_Support();
            string tmp = Cpl_Net.Main.msgGet("ATH_FS_STATIK_098", "Auflager") + "1";
            // A single fixed support at 0, with no second support, gives the fixed/free
            // arrangement.
            m_support1.set(tmp, 0, _fest);
            m_support1.setId(1);
            m_statik.addSupport(m_support1);

            ATH_STD_Load m_load = new ATH_STD_Load();
            tmp = "1";
            // The point load acts at the beam end, laenge_in_mm. createTyp sets m_euler to 1 after
            // this builder returns.
            m_load.setPointLoad(tmp, laenge_in_mm, xPosition, fz, lastart);
            m_load.setId(2);
            m_statik.addLoad(m_load);
        }

        /// <summary>
        /// Typ für Euler Eingespannt/gelenkig
        /// </summary>
        /// <param name="laenge_in_mm"></param>
        /// <param name="fz"></param>
        private void createTyp16(double laenge_in_mm, double fz)
        {
            // Builds the hinged/hinged buckling case for index 15, with the label key 017.
            this.m_statik.m_lastfall = "Typ";
            getLabelName("ATH_FS_STATIK_017", "Euler gelenkig/gelenkig eingespannt", ref this.m_statik.m_lastfall_label);

            double xPosition = 0;

            xPosition = 0;

            support_type _gelenkig = support_type.gelenkig;
            Lastart lastart = Lastart.Nutzlast;

            ATH_STD_Beam m_beam = new ATH_STD_Beam();
            m_beam.set(laenge_in_mm);
            m_beam.setId(0);
            m_statik.setBeam(m_beam);

            ATH_STD_Support m_support1 = new ATH_STD_Support();
            string tmp = Cpl_Net.Main.msgGet("ATH_FS_STATIK_098", "Auflager") + "1";
            // The first hinged support is at 0.
            m_support1.set(tmp, 0, _gelenkig);
            m_support1.setId(1);
            m_statik.addSupport(m_support1);

            tmp = Cpl_Net.Main.msgGet("ATH_FS_STATIK_098", "Auflager") + "2";
            m_support1.set(tmp, laenge_in_mm, _gelenkig);
            // The second support also gets id 1, the same as the first.
            m_support1.setId(1);
            m_statik.addSupport(m_support1);

            ATH_STD_Load m_load = new ATH_STD_Load();
            tmp = "1";
            // As in the other buckling cases, the load sits at the beam end and has id 2.
            m_load.setPointLoad(tmp, laenge_in_mm, xPosition, fz, lastart);
            m_load.setId(2);
            m_statik.addLoad(m_load);
        }

        private void createTyp17(double laenge_in_mm, double fz)
        {
            this.m_statik.m_lastfall = "Typ";
            // Builds the fixed/hinged buckling case for index 16, with the label key 018.
            getLabelName("ATH_FS_STATIK_018", "Euler fest/gelenkig eingespannt", ref this.m_statik.m_lastfall_label);

            double xPosition = 0;

            xPosition = 0;

            support_type _fest = support_type.fest;
            Lastart lastart = Lastart.Nutzlast;

            ATH_STD_Beam m_beam = new ATH_STD_Beam();
            m_beam.set(laenge_in_mm);
            m_beam.setId(0);
            m_statik.setBeam(m_beam);

            ATH_STD_Support m_support1 = new ATH_STD_Support();
            string tmp = Cpl_Net.Main.msgGet("ATH_FS_STATIK_098", "Auflager") + "1";
            // The fixed support is at the start of the beam.
            m_support1.set(tmp, 0, _fest);
            m_support1.setId(1);
            m_statik.addSupport(m_support1);

            tmp = Cpl_Net.Main.msgGet("ATH_FS_STATIK_098", "Auflager") + "2";
            support_type _gelenkig = support_type.gelenkig;
            // The hinged support is at the far end of the beam.
            m_support1.set(tmp, laenge_in_mm, _gelenkig);
            m_support1.setId(1);
            m_statik.addSupport(m_support1);

            ATH_STD_Load m_load = new ATH_STD_Load();
            tmp = "1";
            // The load sits at the beam end with id 2, and m_euler is set by createTyp afterwards.
            m_load.setPointLoad(tmp, laenge_in_mm, xPosition, fz, lastart);
            m_load.setId(2);
            m_statik.addLoad(m_load);
        }

        private void createTyp18(double laenge_in_mm, double fz)
        {
            this.m_statik.m_lastfall = "Typ";
            // Builds the fixed/fixed buckling case for index 17, with the label key 019.
            getLabelName("ATH_FS_STATIK_019", "Euler fest/fest eingespannt", ref this.m_statik.m_lastfall_label);

            double xPosition = 0;
            xPosition = 0;

            support_type _fest = support_type.fest;
            Lastart lastart = Lastart.Nutzlast;

            ATH_STD_Beam m_beam = new ATH_STD_Beam();
            m_beam.set(laenge_in_mm);
            m_beam.setId(0);
            m_statik.setBeam(m_beam);

            ATH_STD_Support m_support1 = new ATH_STD_Support();
            string tmp = Cpl_Net.Main.msgGet("ATH_FS_STATIK_098", "Auflager") + "1";
            // Fixed at the start of the beam.
            m_support1.set(tmp, 0, _fest);
            m_support1.setId(1);
            m_statik.addSupport(m_support1);

            tmp = Cpl_Net.Main.msgGet("ATH_FS_STATIK_098", "Auflager") + "2";
            // Fixed at the far end as well, with the same id 1.
            m_support1.set(tmp, laenge_in_mm, _fest);
            m_support1.setId(1);
            m_statik.addSupport(m_support1);

            ATH_STD_Load m_load = new ATH_STD_Load();
            tmp = "1";
            // The point load is at laenge_in_mm, as in the other three buckling builders.
            m_load.setPointLoad(tmp, laenge_in_mm, xPosition, fz, lastart);
            m_load.setId(2);
            m_statik.addLoad(m_load);
        }

        /// <summary>
        /// Builds the user-defined case, reached for index 18 and index 19. It has hinged supports
        /// at 0 and laenge_in_mm and adds no load.
        /// </summary>
        private void createTyp19(double laenge_in_mm, double fz, double abstand_in_mm)
        {
            // Stores the key "Typ15" with the label key 015.
            this.m_statik.m_lastfall = "Typ15";
            getLabelName("ATH_FS_STATIK_015", "Benutzerdefiniert", ref this.m_statik.m_lastfall_label);

            // Lager 1 und 2 sind gelenkig
            support_type _gelenkig = support_type.gelenkig;

            // Träger definieren

            ATH_STD_Beam m_beam = new ATH_STD_Beam();
            // The beam gets no id here, unlike the buckling builders.
            m_beam.set(laenge_in_mm);
            m_statik.setBeam(m_beam);

            // Auflager 1
            ATH_STD_Support m_support = new ATH_STD_Support();
            string tmp = Cpl_Net.Main.msgGet("ATH_FS_STATIK_098", "Auflager") + "1";
            // The first hinged support is at the start of the beam.
            m_support.set(tmp, 0, _gelenkig);

            // Knickberechnung deaktivieren
            m_statik.m_euler = 0;

            m_statik.addSupport(m_support);

            tmp = Cpl_Net.Main.msgGet("ATH_FS_STATIK_098", "Auflager") + "2";
            // The same support object is set again for the far end before it is added a second
            // time.
            m_support.set(tmp, laenge_in_mm, _gelenkig);
            m_statik.addSupport(m_support);
        }

        /// <summary>
        /// Hands the built case to the caller's object through that object's set method. createTyp
        /// calls this only on success.
        /// </summary>
        private void getStatik(ref ATH_STD_Statik statik)
        {
            statik.set(m_statik);
        }

        /// <summary>
        /// Replaces the length in mm and the force used by the next createTyp call. If the unit is
        /// 1, createTyp still overrides the length with 2133.6.
        /// </summary>
        private void setData(double laenge, double kraft)
        {
            m_laenge = laenge;
            m_fz = kraft;
        }

        private void setDistributed(double abstand, double trapez_laenge)
        {
            m_abstand = abstand;
            m_trapez_laenge = trapez_laenge;
        }

        /// <summary>
        /// For every country key whose lookup returns non-empty text, appends a backslash, the key,
        /// a backslash and the text to label. With keys A and B this gives \A\textA\B\textB. The
        /// label is only appended to, so callers empty it first, as createTyp does.
        /// </summary>
        public void getLabelName(string key, string defaultstring, ref string label)
        {
            string tmp = "";
            if (b_international)
            {
                // If the country list is null, keylist stays null and nothing is appended.
                DataItem list = Cpl_Net.Dlg.countrys();

                object[] keylist = null;
                if (list != null)
                {
                    // Fills keylist by reference with the country keys.
                    list.getKeyList(ref keylist);
                }
                if (keylist != null)
                {
                    // foreach casts each object entry to string, so a non-string entry throws an
                    // InvalidCastException.
                    foreach (string keys in keylist)
                    {
                        // Cleared on each pass so that text from the previous country cannot leak
                        // into this one.
                        tmp = "";
                        tmp = Cpl_Net.Main.msgGet(key, defaultstring, keys);
                        // Countries whose lookup gives empty text are skipped.
                        if (tmp.Length > 0)
                        {
                            label += "\\" + keys.ToString() + "\\" + tmp;
                        }
                    };
                }
            }
            else
            {
                tmp = Cpl_Net.Main.msgGet(key, defaultstring);
            }
        }

        /// <summary>
        /// Erzeugt den angeforderten Berechnungstyp
        /// </summary>
        /// <param name="currenttype">Index des anzufordernden Berechnungtyps</param>
        /// <param name="ergebnis">ATH_STD_Statik object</param>
        /// <returns>True bei erfolg</returns>
        public Boolean createTyp(int currenttype, string lastfallname, ref ATH_STD_Statik ergebnis)
        {
            Boolean ok = false;
            // The name is set and the label cleared before the range check, so even a rejected
            // index changes m_statik.
            this.m_statik.m_lastfall_name = lastfallname;
            this.m_statik.m_lastfall_label = "";
            // Buckling is off by default. Only indexes 14 to 17 switch it on, after their builder
            // has run.
            this.m_statik.m_euler = 0;

            // Accepts indexes 0 to 19. Indexes 18 and 19 both build the user-defined case. Any
            // other index returns false and leaves ergebnis untouched.
            if ((currenttype >= 0) && (currenttype <= 19))
            {
                // Safety factors and deflection limits are reset on every accepted call, replacing
                // whatever the previous case left in m_statik.
                this.m_statik.m_dz_sicherheit = 1;
                this.m_statik.m_nz_sicherheit = 1;

                this.m_statik.m_material_sicherheit = 1;
                this.m_statik.m_max_durchbiegung_balken = 300;
                this.m_statik.m_max_durchbiegung_konsole = 150;

                // Sicherheitsfaktor für die Knickstatik
                this.m_statik.m_euler_sicherheit = 4.0;

                // 2133.6 mm is 7 × 304.8 mm. The field keeps this value, so later calls on the
                // same instance also use it, even if setDefaultUnit is changed.
                if (m_def_unit == 1)
                {
                    // Beam length 7ft
                    m_laenge = 2133.6;
                }

                // Index i maps to createTyp(i+1) for i from 0 to 17. Distances are fractions of
                // m_laenge: half for single loads, a quarter for symmetric pairs, and a tenth for
                // the trapezoid and user-defined cases.
                switch (currenttype)
                {
                    case 0:
                        createTyp1((m_laenge), m_fz);
                        break;
                    case 1:
                        createTyp2((m_laenge), m_fz);
                        break;
                    case 2:
                        createTyp3((m_laenge), m_fz, (m_laenge / 2));
                        break;
                    case 3:
                        createTyp4((m_laenge), m_fz, (m_laenge / 4));
                        break;
                    case 4:
                        createTyp5((m_laenge), m_fz);
                        break;
                    case 5:
                        createTyp6((m_laenge), m_fz);
                        break;
                    case 6:
                        createTyp7((m_laenge), m_fz, (m_laenge / 10));
                        break;
                    case 7:
                        createTyp8((m_laenge), m_fz, (m_laenge / 2));
                        break;
                    case 8:
                        createTyp9((m_laenge), m_fz);
                        break;
                    case 9:
                        createTyp10((m_laenge), m_fz, (m_laenge / 2));
                        break;
                    case 10:
                        createTyp11((m_laenge), m_fz, (m_laenge / 4));
                        break;
                    case 11:
                        createTyp12((m_laenge), m_fz);
                        break;
                    case 12:
                        createTyp13((m_laenge), m_fz);
                        break;
                    case 13:
                        createTyp14((m_laenge), m_fz, (m_laenge / 10));
                        break;
                    case 14:
                        createTyp15((m_laenge), m_fz);
                        // Set after the builder has run, because the builder does not touch
                        // m_euler. This marks the case for buckling.
                        this.m_statik.m_euler = 1;
                        break;
                    case 15:
                        createTyp16((m_laenge), m_fz);
                        this.m_statik.m_euler = 1;
                        break;
                    case 16:
                        createTyp17((m_laenge), m_fz);
                        this.m_statik.m_euler = 1;
                        break;
                    case 17:
                        createTyp18((m_laenge), m_fz);
                        this.m_statik.m_euler = 1;
                        break;
                    case 18:
                        createTyp19((m_laenge), m_fz, (m_laenge / 10));
                        break;
                    // Reached only for index 19, because of the range check above.
                    default:
                        createTyp19((m_laenge), m_fz, (m_laenge / 10));
                        break;
                }

                ok = true;

                // ergebnis is filled only in this success branch.
                getStatik(ref ergebnis);
            }
            else
            {
                ok = false;
            }

            // Returns true exactly when the index was in range and a case was built.
            return ok;
        }

        /// <summary>
        /// Gibt den label für den Berechnungstyp
        /// </summary>
        /// <param name="i">Index des anzufordernden Berechnungtyps</param>
        /// <param name="stiktype"> Label Rückgabewert</param>
        public static void GetStikTypeText(int i, ref string stiktype)
        {
            // Indexes outside 0 to 17, including 18 and 19, leave stiktype unchanged. The keys
            // match those used by createTyp's builders, although some default texts say "Auflager"
            // where the builders say "Stützen".
            switch (i)
            {
                default:
                    break;
                case 0:
                    stiktype = Cpl_Net.Main.msgGet("ATH_FS_STATIK_001", "Eingespannter Träger mit Einzellast");
                    break;
                case 1:
                    stiktype = Cpl_Net.Main.msgGet("ATH_FS_STATIK_002", "Eingespannter Träger mit Strecklast");
                    break;
                case 2:
                    stiktype = Cpl_Net.Main.msgGet("ATH_FS_STATIK_003", "Träger auf 2 Auflager mit Einzellast");
                    break;
                case 3:
                    stiktype = Cpl_Net.Main.msgGet("ATH_FS_STATIK_004", "Träger auf 2 Auflager mit symm. Einzellast");
                    break;
                case 4:
                    stiktype = Cpl_Net.Main.msgGet("ATH_FS_STATIK_005", "Träger auf 2 Auflager mit Strecklast");
                    break;
                case 5:
                    stiktype = Cpl_Net.Main.msgGet("ATH_FS_STATIK_006", "Träger auf 2 Auflager mit symm. Dreieckslast");
                    break;
                case 6:
                    stiktype = Cpl_Net.Main.msgGet("ATH_FS_STATIK_007", "Träger auf 2 Auflager mit symm. Trapezlast");
                    break;
                case 7:
                    stiktype = Cpl_Net.Main.msgGet("ATH_FS_STATIK_008", "Einfach eingespannter Träger mit Einzellast");
                    break;
                case 8:
                    stiktype = Cpl_Net.Main.msgGet("ATH_FS_STATIK_009", "Einfach eingespannter Träger mit Strecklast");
                    break;
                case 9:
                    stiktype = Cpl_Net.Main.msgGet("ATH_FS_STATIK_010", "2-fach eingespannter Träger mit Einzellast");
                    break;
                case 10:
                    stiktype = Cpl_Net.Main.msgGet("ATH_FS_STATIK_011", "2-fach eingespannter Träger mit symm. Einzellast");
                    break;
                case 11:
                    stiktype = Cpl_Net.Main.msgGet("ATH_FS_STATIK_012", "2-fach eingespannter Träger mit Strecklast");
                    break;
                case 12:
                    stiktype = Cpl_Net.Main.msgGet("ATH_FS_STATIK_013", "2-fach eingespannter Träger mit Dreieckslast");
                    break;
                case 13:
                    stiktype = Cpl_Net.Main.msgGet("ATH_FS_STATIK_014", "2-fach eingespannter Träger mit Trapezlast");
                    break;
                case 14:
                    // Index 14 uses key 016, the same key as createTyp15.
                    stiktype = Cpl_Net.Main.msgGet("ATH_FS_STATIK_016", "Auflager Lagerung eingespannt / frei");
                    break;
                case 15:
                    stiktype = Cpl_Net.Main.msgGet("ATH_FS_STATIK_017", "Auflager Lagerung gelenkig / gelenkig");
                    break;
                case 16:
                    stiktype = Cpl_Net.Main.msgGet("ATH_FS_STATIK_018", "Auflager Lagerung fest / gelenkig");
                    break;
                case 17:
                    stiktype = Cpl_Net.Main.msgGet("ATH_FS_STATIK_019", "Auflager Lagerung fest / fest");
                    break;
            }
        }


    }

}
