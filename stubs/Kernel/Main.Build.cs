// Stand-in for the kernel's Main members (Build). Generated from the call sites; members whose
// callers need a computed result compute it, the native engine's CAD work answers "nothing found".
using System;
using System.Collections.Generic;

namespace Cpl_Net
{
    public static partial class Main
    {
        // 6 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/BarParmDlg.cs:1568
        public static string barBtLabel0(DataItem a0, string a1, string a2) { return ""; }
        // 7 call(s), e.g. 001_QuavaNorSharp/src/ath.cs:45
        public static string barBtOrder0(DataItem a0, string a1, string a2) { return ""; }
        // 4 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/C3dPanelEditDlg.cs:1841
        public static DtaFilePointer barCalc(DtaFilePointer a0, DtaFilePointer a1) { return new DtaFilePointer(); }
        // 1 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/BarCutlineDlg.cs:680
        public static DataItem barCutlineProjectCalc() { return new DataItem(); }
        // 3 call(s), e.g. 001_QuavaNorSharp/src/ath.cs:176
        public static bool barExchgp(DtaFilePointer a0) { return false; }
        // 1 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/C3dJoinDlg.cs:3441
        public static DataItem barGlazingMtxOrient(Ename a0) { return new DataItem(); }
        // 3 call(s), e.g. 001_QuavaNorSharp/src/ath.cs:172
        public static bool barGlazingp(DtaFilePointer a0) { return false; }
        // 1 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/BarPropDlg.cs:1924
        public static DataItem barGlazingSegmentGen(Ename a0) { return new DataItem(); }
        // 2 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/ListingDlg.cs:279
        public static string[] barListBuildOrder(Ename a0) { return new string[0]; }
        // 19 call(s), e.g. 001_QuavaNorSharp/src/ath.cs:118
        public static DataItem barParm0(DtaFilePointer a0) { return new DataItem(); }
        // 4 call(s), e.g. 001_QuavaNorSharp/src/ath.cs:173
        public static bool barPlanangp(DtaFilePointer a0) { return false; }
        // 3 call(s), e.g. 001_QuavaNorSharp/src/ath.cs:174
        public static bool barStretchp(DtaFilePointer a0) { return false; }
        // 3 call(s), e.g. 001_QuavaNorSharp/src/ath.cs:175
        public static bool barStrutp(DtaFilePointer a0) { return false; }
        // 3 call(s), e.g. 001_QuavaNorSharp/src/ath.cs:160
        public static bool barSurfacep(DtaFilePointer a0) { return false; }
        // 5 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/C3dPanelEditDlg.cs:1788
        /// <summary>Whether the object is a bar (its data's TYPE is BAR).</summary>
        public static bool barType(Ename a0) { string type = ""; return objectType(a0, ref type) && type == "BAR"; }
        // 2 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/ListingDlg.cs:585
        public static string[] bgrTableBuildOrder(Ename a0) { return new string[0]; }
        // 1 call(s), e.g. 001_QuavaNorSharp/src/Models/AthProject/Operations.cs:563
        public static bool buildAttachMove(object a0, object a1, Ename[] a2) { return false; }
        // 1 call(s), e.g. 001_QuavaNorSharp/src/Models/AthProject/Operations.cs:642
        public static void buildAttachRem(object a0, object a1) {  }
        // 1 call(s), e.g. 001_QuavaNorSharp/src/Models/AthProject/Operations.cs:321
        public static void buildAttachXref(object a0, object a1, Ename[] a2) {  }
        // 2 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/C3dRenumberDlg.cs:1031
        public static Ename[] buildBarAll() { return new Ename[0]; }
        // 42 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/BuildImportDlg.cs:330
        public static void buildDataGet(Ename a0, object a1, ref string a2) {  }
        // 1 call(s), e.g. 001_QuavaNorSharp/src/Models/AthProject/Operations.cs:529
        public static bool buildDetach(object a0) { return false; }
        // 1 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/ElevationDlg.cs:533
        public static Ename[] buildFrontAll() { return new Ename[0]; }
        // 3 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/BuildRenumberListDlg.cs:120
        public static bool buildFrontType(Ename a0) { return false; }
        // 1 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/LogiElemDlg_Elevation.cs:408
        public static void buildObjAttach(Ename a0, Ename a1, string a2) {  }
        // 1 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/BuildAdminDlg.cs:2321
        public static void buildObjImport(Ename a0, object a1) {  }
        // 5 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/BuildRenumberListDlg.cs:121
        public static Ename buildObjLot(Ename a0) { return new Ename(); }
        // 1 call(s), e.g. 001_QuavaNorSharp/src/Controls/CplBuildTreeView.cs:377
        public static int buildObjTotal(Ename a0, Ename a1) { return default(int); }
        // 2 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/C3dRenumberDlg.cs:1032
        public static Ename[] buildPanelAll() { return new Ename[0]; }
        // 2 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/ElevationDlg.2.cs:119
        public static void buildPositionChk(ref string a0, Ename a1, string a2) {  }
        // 2 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/DimBglaDlg.cs:1756
        public static void buildPositionNew(ref string a0, Ename a1, string a2) {  }
        // 2 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/ElevationDlg.2.cs:74
        public static void buildPositionRem(ref string[] a0, Ename a1, string a2) {  }
        // 7 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/LogiElemInputDlg_Elevation.cs:1123
        public static void buildPositions(ref string[] a0, Ename a1) {  }
        // 1 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/BuildSolidEditDlg.cs:282
        public static void buildSolidWeight(Ename a0) {  }
        // 2 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/ListingDlg.cs:1049
        public static object[] buildTableObjOrder(Ename a0) { return new object[0]; }
        // 1 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/C3dPanelEditDlg.cs:291
        public static void c3dPanelChk(Ename a0, Ename a1, Matrix3d a2, DataItem a3, bool a4) {  }
        // 5 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/DrillDlg.cs:1570
        public static double drillDiameter(string a0, string a1, string a2) { return default(double); }
        // 8 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/HoleDlg.cs:1859
        public static DataItem drillGen(DataItem a0) { return new DataItem(); }
        // 7 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/DrillDlg.cs:845
        public static DataItem drillGen1(DataItem a0, string a1) { return new DataItem(); }
        // 9 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/HoleDlg.cs:1853
        public static void drillInit() {  }
        // 6 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/DrillDlg.cs:533
        public static object[] drillNdLst(string a0) { return new object[0]; }
        // 1 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/ScordDlg.cs:1170
        public static DataItem drillNdSearch(string a0) { return new DataItem(); }
        // 3 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/DrillDlg.cs:579
        public static DataItem drillNormData() { return new DataItem(); }
        // 1 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/ElevationDlg.cs:534
        public static Ename[] elemAll() { return new Ename[0]; }
        // 14 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/ElemDlg.2.cs:167
        public static void elemAxisColinear(ref string[] a0, DataItem a1, string a2, string a3) {  }
        // 3 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/ElemDlg.2.cs:205
        public static void elemAxisDloSet(this DataItem a0, string a1, double a2, string[] a3, bool a4) {  }
        // 4 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/ElemDlg.2.cs:807
        public static void elemInit() {  }
        // 1 call(s), e.g. 001_QuavaNorSharp/src/SolriNia/Dialoge/ElemDlg_Elevation.cs:565
        public static DataItem elemUpd2011() { return new DataItem(); }
        // 2 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/ElevationDlg.2.cs:76
        public static void elevationBuildChk(Ename a0) {  }
        // 3 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/ListingDlg.cs:530
        public static DataItem elevationMap() { return EntityData.Named(new object[] { "ELEVATION_MAP" }); }
        // 1 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/ElemDlg_Elevation.Code.cs:80
        public static void elevationOutlInverseMtx(ref Matrix3d a0, VertexArray a1) {  }
        // 3 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/ElevationDistributeDlg.cs:577
        public static bool fplateType(Ename a0) { return false; }
        // 1 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/ElevationDlg.2.cs:915
        public static void frontBuildRenumberInit(Ename a0) {  }
        // 1 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/FrontDlg.23.cs:412
        public static void frontCposFromRef(ref string a0, DtaFilePointer a1, string a2, int a3, bool a4) {  }
        // 2 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/FrontDlg.8.cs:239
        public static void frontInit() {  }
        // 3 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/ListingDlg.cs:530
        public static DataItem frontNamesMap() { return EntityData.Named(new object[] { "FRONT_NAMES" }); }
        // 1 call(s), e.g. 001_QuavaNorSharp/src/SolriNia/Dialoge/FplateEditDlg.cs:417
        public static DataItem fsheetGet(string[] a0) { return new DataItem(); }
        // 1 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/PanelEditDlg.6.cs:215
        public static void hzBlInit() {  }
        // 1 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/PanelEditDlg.6.cs:246
        public static void hzFoInit() {  }
        // 1 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/PanelEditDlg.6.cs:297
        public static void hzKlInit() {  }
        // 1 call(s), e.g. 002_RalvoNor/src/RalvoNor/Model/Ifc/Exporter.cs:557
        public static void ifc_export_label_tab(ref string[][] a0, DataItem a1, bool a2) { }
        // 1 call(s), e.g. 001_QuavaNorSharp/src/SolriNia/Dialoge/ObjShearDlg.cs:324
        public static DataItem insulPreset(Ename a0) { return new DataItem(); }
        // 1 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/ElevationDlg.2.cs:214
        public static void logi2ElevationSetNbr(string a0, string a1, int a2) {  }
        // 2 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/LogiElemInputDlg_Elevation.cs:819
        public static DataItem logi2ProjectLots(string a0) { return new DataItem(); }
        // 1 call(s), e.g. 001_QuavaNorSharp/src/Models/AthProject/ProjectObserver.cs:926
        public static void logi2ProjectMap(string a0) {  }
        // 2 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/LogiElemInputDlg_Elevation.cs:1038
        public static DataItem logi2ProjectTags(string a0) { return new DataItem(); }
        // 2 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/C3dRenumberDlg.cs:1036
        public static Ename[] LogiElemAll() { return new Ename[0]; }
        // 2 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/LogiElemLabelBarDlg.cs:39
        public static DataItem logiElemBars(Ename a0) { return new DataItem(); }
        // 2 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/LogiElemBarWorkDlg.cs:316
        public static void logiElemBarWorkData(Ename a0) {  }
        // 1 call(s), e.g. 001_QuavaNorSharp/src/Models/AthProject/ProjectObserver.cs:945
        public static void logiProjectImport(string a0) {  }
        // 1 call(s), e.g. 001_QuavaNorSharp/src/Models/AthProject/ProjectObserver.cs:923
        public static void logiProjectSelect(ref string a0) {  }
        // 1 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/RegionDlg.cs:1506
        public static void OutlineInit(ref DataItem a0) {  }
        // 1 call(s), e.g. 002_RalvoNor/src/NetCommands/AthCommands.cs:1078
        public static void panel_overview() {  }
        // 4 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/PanelEditDlg.6.cs:94
        public static DataItem panelBlechGen(string a0, double a1, string a2) { return new DataItem(); }
        // 1 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/PanelEditDlg.Extend.cs:500
        public static DataItem panelDmGen(double a0, string a1) { return new DataItem(); }
        // 7 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/PanelEditDlg.6.cs:95
        public static DataItem panelFoGen(string a0, double a1, string a2) { return new DataItem(); }
        // 15 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/DimBglaDlg.cs:641
        public static DataItem panelGen(Ename a0) { return new DataItem(); }
        // 1 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/C3dPanelEditDlg.cs:513
        public static void panelRevert(Ename a0) {  }
        // 1 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/PanelEditDlg.5.cs:32
        public static int[] panelSandwichGet(Ename a0) { return new int[0]; }
        // 2 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/PanelSealSelectDlg.cs:164
        public static DtaFilePointer panelSeal(ref string a0, double a1, double a2, double a3, double a4) { return new DtaFilePointer(); }
        // 2 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/ListingDlg.cs:815
        public static string[] panelTableBuildOrder(Ename a0) { return new string[0]; }
        // 3 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/ElevationDistributeDlg.cs:575
        public static bool panelType(Ename a0) { return false; }
        // 2 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/PipeDlg.cs:1015
        public static object[] pipeDir(string[] a0) { return new object[0]; }
        // 8 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/PipeDlg.cs:430
        public static DataItem pipeGet(object a0) { return new DataItem(); }
        // 3 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/PipeDlg.cs:571
        public static DataItem pipePropSearch(string[] a0, string a1) { return new DataItem(); }
        // 3 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/ElevationDistributeDlg.cs:576
        public static bool plateType(Ename a0) { return false; }
        // 1 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/FrontPlusDlg.4.cs:1198
        public static void rasterInit() {  }
        // 1 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/ScordDlg.cs:1399
        public static void scordInit(DtaFilePointer a0) {  }
        // 5 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/PanelEditDlg.3.cs:288
        public static bool sheetCsD0(ref double a0, DataItem a1) { return false; }
        // 2 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/PanelEditDlg.3.cs:280
        public static void sheetCsGenRed(ref DataItem a0) {  }
        // 2 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/PanelEditDlg.3.cs:281
        public static string sheetCsMat0(DataItem a0) { return ""; }
        // 4 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/PanelEditDlg.4.cs:866
        public static bool sheetCsR0(ref double a0, DataItem a1) { return false; }
        // 2 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/ListingDlg.cs:1393
        public static string[] sheetTableBuildOrder(Ename a0) { return new string[0]; }
        // 1 call(s), e.g. 001_QuavaNorSharp/src/SolriNia/VMs/GdxFolder/AthGdxBasics.cs:262
        public static DtaFilePointer shellVll(DtaFilePointer a0, DtaFilePointer a1) { return default(DtaFilePointer); }
        // 1 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/LogiElemBarWorkDlg.cs:1100
        public static Vertex3ArrayEx st3dBarVll(object a0, string a1, string a2) { return null; }
        // 1 call(s), e.g. 002_RalvoNor/src/RalvoNor/Commands/WallUseCmd.cs:44
        public static void wallInit(DtaFilePointer a0) {  }
        // 1 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/WeldCsDlg.CS:279
        public static bool weldCsCalc(ref VertexArray a0, ref VertexArray a1, object a2) { return false; }
        // 4 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/WeldCsDlg.CS:398
        public static string weldCsLabel(object a0) { return ""; }
        // 5 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/WeldCsDlg.CS:442
        public static void weldCsRecalc(DataItem a0, string a1) {  }
        // 4 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/WeldCsDlg.CS:571
        public static void weldDir(ref object[] a0, object a1) {  }
        // 4 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/WeldCsDlg.CS:265
        public static DataItem weldGet(object[] a0) { return new DataItem(); }
        // 11 call(s), e.g. 001_QuavaNorSharp/src/Dialoge/WeldCsDlg.CS:636
        public static bool weldGet<T>(object[] a0, ref T a1) { return false; }
    }
}
