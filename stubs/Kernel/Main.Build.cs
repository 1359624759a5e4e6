// Stand-in for the kernel's Main members (Build). Generated from the call sites; members whose
// callers need a computed result compute it, the native engine's CAD work answers "nothing found".
using System;
using System.Collections.Generic;

namespace Cpl_Net
{
    public static partial class Main
    {
        public static string barBtLabel0(DataItem a0, string a1, string a2) { return ""; }
        public static string barBtOrder0(DataItem a0, string a1, string a2) { return ""; }
        public static DtaFilePointer barCalc(DtaFilePointer a0, DtaFilePointer a1) { return new DtaFilePointer(); }
        public static DataItem barCutlineProjectCalc() { return new DataItem(); }
        public static bool barExchgp(DtaFilePointer a0) { return false; }
        public static DataItem barGlazingMtxOrient(Ename a0) { return new DataItem(); }
        public static bool barGlazingp(DtaFilePointer a0) { return false; }
        public static DataItem barGlazingSegmentGen(Ename a0) { return new DataItem(); }
        public static string[] barListBuildOrder(Ename a0) { return new string[0]; }
        public static DataItem barParm0(DtaFilePointer a0) { return new DataItem(); }
        public static bool barPlanangp(DtaFilePointer a0) { return false; }
        public static bool barStretchp(DtaFilePointer a0) { return false; }
        public static bool barStrutp(DtaFilePointer a0) { return false; }
        public static bool barSurfacep(DtaFilePointer a0) { return false; }
        /// <summary>Whether the object is a bar (its data's TYPE is BAR).</summary>
        public static bool barType(Ename a0) { string type = ""; return objectType(a0, ref type) && type == "BAR"; }
        public static string[] bgrTableBuildOrder(Ename a0) { return new string[0]; }
        public static bool buildAttachMove(object a0, object a1, Ename[] a2) { return false; }
        public static void buildAttachRem(object a0, object a1) {  }
        public static void buildAttachXref(object a0, object a1, Ename[] a2) {  }
        public static Ename[] buildBarAll() { return new Ename[0]; }
        public static void buildDataGet(Ename a0, object a1, ref string a2) {  }
        public static bool buildDetach(object a0) { return false; }
        public static Ename[] buildFrontAll() { return new Ename[0]; }
        public static bool buildFrontType(Ename a0) { return false; }
        public static void buildObjAttach(Ename a0, Ename a1, string a2) {  }
        public static void buildObjImport(Ename a0, object a1) {  }
        public static Ename buildObjLot(Ename a0) { return new Ename(); }
        public static int buildObjTotal(Ename a0, Ename a1) { return default(int); }
        public static Ename[] buildPanelAll() { return new Ename[0]; }
        public static void buildPositionChk(ref string a0, Ename a1, string a2) {  }
        public static void buildPositionNew(ref string a0, Ename a1, string a2) {  }
        public static void buildPositionRem(ref string[] a0, Ename a1, string a2) {  }
        public static void buildPositions(ref string[] a0, Ename a1) {  }
        public static void buildSolidWeight(Ename a0) {  }
        public static object[] buildTableObjOrder(Ename a0) { return new object[0]; }
        public static void c3dPanelChk(Ename a0, Ename a1, Matrix3d a2, DataItem a3, bool a4) {  }
        public static double drillDiameter(string a0, string a1, string a2) { return default(double); }
        public static DataItem drillGen(DataItem a0) { return new DataItem(); }
        public static DataItem drillGen1(DataItem a0, string a1) { return new DataItem(); }
        public static void drillInit() {  }
        public static object[] drillNdLst(string a0) { return new object[0]; }
        public static DataItem drillNdSearch(string a0) { return new DataItem(); }
        public static DataItem drillNormData() { return new DataItem(); }
        public static Ename[] elemAll() { return new Ename[0]; }
        public static void elemAxisColinear(ref string[] a0, DataItem a1, string a2, string a3) {  }
        public static void elemAxisDloSet(this DataItem a0, string a1, double a2, string[] a3, bool a4) {  }
        public static void elemInit() {  }
        public static DataItem elemUpd2011() { return new DataItem(); }
        public static void elevationBuildChk(Ename a0) {  }
        public static DataItem elevationMap() { return EntityData.Named(new object[] { "ELEVATION_MAP" }); }
        public static void elevationOutlInverseMtx(ref Matrix3d a0, VertexArray a1) {  }
        public static bool fplateType(Ename a0) { return false; }
        public static void frontBuildRenumberInit(Ename a0) {  }
        public static void frontCposFromRef(ref string a0, DtaFilePointer a1, string a2, int a3, bool a4) {  }
        public static void frontInit() {  }
        public static DataItem frontNamesMap() { return EntityData.Named(new object[] { "FRONT_NAMES" }); }
        public static DataItem fsheetGet(string[] a0) { return new DataItem(); }
        public static void hzBlInit() {  }
        public static void hzFoInit() {  }
        public static void hzKlInit() {  }
        public static void ifc_export_label_tab(ref string[][] a0, DataItem a1, bool a2) { }
        public static DataItem insulPreset(Ename a0) { return new DataItem(); }
        public static void logi2ElevationSetNbr(string a0, string a1, int a2) {  }
        public static DataItem logi2ProjectLots(string a0) { return new DataItem(); }
        public static void logi2ProjectMap(string a0) {  }
        public static DataItem logi2ProjectTags(string a0) { return new DataItem(); }
        public static Ename[] LogiElemAll() { return new Ename[0]; }
        public static DataItem logiElemBars(Ename a0) { return new DataItem(); }
        public static void logiElemBarWorkData(Ename a0) {  }
        public static void logiProjectImport(string a0) {  }
        public static void logiProjectSelect(ref string a0) {  }
        public static void OutlineInit(ref DataItem a0) {  }
        public static void panel_overview() {  }
        public static DataItem panelBlechGen(string a0, double a1, string a2) { return new DataItem(); }
        public static DataItem panelDmGen(double a0, string a1) { return new DataItem(); }
        public static DataItem panelFoGen(string a0, double a1, string a2) { return new DataItem(); }
        public static DataItem panelGen(Ename a0) { return new DataItem(); }
        public static void panelRevert(Ename a0) {  }
        public static int[] panelSandwichGet(Ename a0) { return new int[0]; }
        public static DtaFilePointer panelSeal(ref string a0, double a1, double a2, double a3, double a4) { return new DtaFilePointer(); }
        public static string[] panelTableBuildOrder(Ename a0) { return new string[0]; }
        public static bool panelType(Ename a0) { return false; }
        public static object[] pipeDir(string[] a0) { return new object[0]; }
        public static DataItem pipeGet(object a0) { return new DataItem(); }
        public static DataItem pipePropSearch(string[] a0, string a1) { return new DataItem(); }
        public static bool plateType(Ename a0) { return false; }
        public static void rasterInit() {  }
        public static void scordInit(DtaFilePointer a0) {  }
        public static bool sheetCsD0(ref double a0, DataItem a1) { return false; }
        public static void sheetCsGenRed(ref DataItem a0) {  }
        public static string sheetCsMat0(DataItem a0) { return ""; }
        public static bool sheetCsR0(ref double a0, DataItem a1) { return false; }
        public static string[] sheetTableBuildOrder(Ename a0) { return new string[0]; }
        public static DtaFilePointer shellVll(DtaFilePointer a0, DtaFilePointer a1) { return default(DtaFilePointer); }
        public static Vertex3ArrayEx st3dBarVll(object a0, string a1, string a2) { return null; }
        public static void wallInit(DtaFilePointer a0) {  }
        public static bool weldCsCalc(ref VertexArray a0, ref VertexArray a1, object a2) { return false; }
        public static string weldCsLabel(object a0) { return ""; }
        public static void weldCsRecalc(DataItem a0, string a1) {  }
        public static void weldDir(ref object[] a0, object a1) {  }
        public static DataItem weldGet(object[] a0) { return new DataItem(); }
        public static bool weldGet<T>(object[] a0, ref T a1) { return false; }
    }
}
