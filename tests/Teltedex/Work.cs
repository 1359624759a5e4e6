/*
 * Gives each test a fresh temporary folder, plus static helpers to make its inputs and check its
 * outputs. A test makes a drawing with Drawing, filling model space through Block or its own code,
 * or makes a one-sheet workbook with Xlsx. It then feeds commands to the host shell through Run,
 * which opens the drawing and loads the Teltedex assembly. Find locates a file the commands wrote,
 * and Read, Attributes and Texts inspect a saved drawing. Dispose deletes the folder with
 * everything in it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace QuavaNor.Tests.Teltedex
{
    /// <summary>A folder for one test run with drawings and workbooks made for it, and the shell to run commands.</summary>
    internal sealed class Work : IDisposable
    {
        /// <summary>
        /// Eight hex digits of a new GUID give each instance its own folder name, for example
        /// tx3f2a9c01 under the system temp folder.
        /// </summary>
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "tx" + Guid.NewGuid().ToString("N").Substring(0, 8));
        public Work() { Directory.CreateDirectory(Dir); }
        public string At(string name) { return Path.Combine(Dir, name); }
        /// <summary>
        /// Any error while deleting is swallowed, so Dispose never throws at the end of a test.
        /// </summary>
        public void Dispose() { try { Directory.Delete(Dir, true); } catch { } }

        /// <summary>Saves a new drawing; fill gets its model space.</summary>
        public static void Drawing(string file, Action<Database, Transaction, BlockTableRecord> fill)
        {
            // Builds a drawing with the default tables. fill writes into the current space while
            // the transaction is open, and the commit comes before SaveAs so the file holds what
            // fill added.
            var db = new Database(true, true);
            using (var tr = db.TransactionManager.StartTransaction())
            {
                var ms = (BlockTableRecord)tr.GetObject(db.CurrentSpaceId, OpenMode.ForWrite);
                fill(db, tr, ms);
                tr.Commit();
            }
            db.SaveAs(file, DwgVersion.Current);
        }

        /// <summary>Defines a block (a line and attribute definitions) and inserts it with the given values.</summary>
        public static void Block(Database db, Transaction tr, BlockTableRecord space, string name, params string[] tagsAndValues)
        {
            var bt = (BlockTable)tr.GetObject(db.BlockTableId, OpenMode.ForWrite);
            var btr = new BlockTableRecord { Name = name };
            ObjectId id = bt.Add(btr);
            btr.AppendEntity(new Line(Point3d.Origin, new Point3d(10, 5, 0)));
            var br = new BlockReference(new Point3d(20, 0, 0), id);
            space.AppendEntity(br);
            // Walks the arguments as tag, value pairs; a last tag without a value is ignored. For
            // ("POS", "12", "ART", "A1") i is 0 then 2, so the definitions sit at heights 0 and 2
            // and the references show 12 and A1.
            for (int i = 0; i + 1 < tagsAndValues.Length; i += 2)
            {
                // The default text is empty and the tag doubles as the prompt. The reference takes
                // its placement from the definition through the insert's transform, then gets its
                // own value.
                var ad = new AttributeDefinition(new Point3d(1, i, 0), "", tagsAndValues[i], tagsAndValues[i], db.Textstyle);
                btr.AppendEntity(ad);
                var ar = new AttributeReference();
                ar.SetAttributeFromBlock(ad, br.BlockTransform);
                ar.TextString = tagsAndValues[i + 1];
                br.AttributeCollection.AppendAttribute(ar);
            }
        }

        public static Database Read(string file)
        {
            // An empty database without default tables receives the file, and the caller owns the
            // returned database.
            var db = new Database(false, true);
            db.ReadDwgFile(file, FileShare.Read, true, "");
            return db;
        }

        /// <summary>Tag → value of the attributes of the first reference of the block.</summary>
        public static Dictionary<string, string> Attributes(Database db, string block)
        {
            // Looks the block up by name in the block table, then takes the first of its direct
            // references.
            var btr = (BlockTableRecord)((BlockTable)db.BlockTableId.GetObject(OpenMode.ForRead))[block].GetObject(OpenMode.ForRead);
            var br = (BlockReference)btr.GetBlockReferenceIds(true, false)[0].GetObject(OpenMode.ForRead);
            // ToDictionary throws when two attributes of the reference share a tag.
            return br.AttributeCollection.Cast<ObjectId>().Select(a => (AttributeReference)a.GetObject(OpenMode.ForRead)).ToDictionary(a => a.Tag, a => a.TextString);
        }

        public static List<string> Texts(Database db)
        {
            var ms = (BlockTableRecord)db.CurrentSpaceId.GetObject(OpenMode.ForRead);
            // Only single-line texts of the current space are returned, in the space's order;
            // every other entity is skipped.
            return ms.Cast<ObjectId>().Select(i => i.GetObject(OpenMode.ForRead)).OfType<DBText>().Select(t => t.TextString).ToList();
        }

        /// <summary>A workbook of one sheet of text cells: the zip of an .xlsx's workbook part and one sheet part.</summary>
        public static void Xlsx(string file, string sheet, params string[][] rows)
        {
            // rel and ns are shared prefixes. ns opens an xmlns attribute that each part completes
            // with its own namespace path.
            const string rel = "http://schemas.openxmlformats.org/officeDocument/2006/relationships", ns = "xmlns=\"http://schemas.openxmlformats.org/";
            var sb = new StringBuilder("<worksheet " + ns + "spreadsheetml/2006/main\"><sheetData>");
            for (int r = 0; r < rows.Length; r++)
            {
                // Rows are numbered from 1, and each cell's column is a letter counted from A, so
                // rows[1][2] = "x" becomes cell C2. Empty strings write no cell at all.
                sb.Append("<row r=\"" + (r + 1) + "\">");
                for (int c = 0; c < rows[r].Length; c++)
                    if (rows[r][c] != "")
                        sb.Append("<c r=\"" + (char)('A' + c) + (r + 1) + "\" t=\"inlineStr\"><is><t>" + System.Security.SecurityElement.Escape(rows[r][c]) + "</t></is></c>");
                sb.Append("</row>");
            }
            // The package relationship points at the workbook. The workbook's one sheet refers to
            // rId1, which the workbook relationships map to sheet1.xml.
            var parts = new Dictionary<string, string>
            {
                { "[Content_Types].xml", "<Types " + ns + "package/2006/content-types\"><Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/><Default Extension=\"xml\" ContentType=\"application/xml\"/></Types>" },
                { "_rels/.rels", "<Relationships " + ns + "package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"" + rel + "/officeDocument\" Target=\"xl/workbook.xml\"/></Relationships>" },
                { "xl/workbook.xml", "<workbook " + ns + "spreadsheetml/2006/main\" xmlns:r=\"" + rel + "\"><sheets><sheet name=\"" + sheet + "\" sheetId=\"1\" r:id=\"rId1\"/></sheets></workbook>" },
                { "xl/_rels/workbook.xml.rels", "<Relationships " + ns + "package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"" + rel + "/worksheet\" Target=\"worksheets/sheet1.xml\"/></Relationships>" },
                { "xl/worksheets/sheet1.xml", sb.Append("</sheetData></worksheet>").ToString() },
            };
            // Each part is written as UTF-8 without a byte order mark; disposing the archive
            // finishes the zip file.
            using (var zip = new ZipArchive(File.Create(file), ZipArchiveMode.Create))
                foreach (var part in parts)
                    using (var w = new StreamWriter(zip.CreateEntry(part.Key).Open(), new UTF8Encoding(false))) w.Write(part.Value);
        }

        /// <summary>Runs the host shell in-process: opens the drawing, loads Teltedex, feeds the input lines; returns what it printed.</summary>
        public static string Run(string drawing, params string[] input)
        {
            var output = new StringWriter();
            var shell = new HostShell.Shell(new StringReader(string.Join("\n", input) + "\n"), output);
            // With a null drawing nothing is opened. Otherwise the drawing is opened before
            // Teltedex loads.
            if (drawing != null) shell.OpenDrawing(drawing);
            shell.Load(typeof(global::Teltedex.ToolMain.Commands).Assembly.Location);
            shell.Run();
            return output.ToString();
        }

        /// <summary>The one file under dir (any depth) whose path ends with the given text.</summary>
        public static string Find(string dir, string ending)
        {
            // Single throws when no file or more than one file matches. The comparison is ordinal,
            // so it is case-sensitive.
            return Directory.GetFiles(dir, "*", SearchOption.AllDirectories).Single(f => f.EndsWith(ending, StringComparison.Ordinal));
        }
    }
}
