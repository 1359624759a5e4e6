/*
 * Bridges cut classes between the material manager (MatMgr) and CutClassLibrary. Reading asks
 * MatMgr twice, once for library ids and once for all ids, and treats ids that are not library ids
 * as temporary; the two dictionaries then build a library. Writing deletes stored ids the library
 * no longer holds and rewrites each remaining class with its label and a permanent flag. Each
 * method opens and disposes its own MatMgr, so no state is shared between calls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Cpl_Net;
using System.Linq;
using NetBase.Model.General.Interfaces;

namespace NetBase.Model.General
{
    public static class CutClassReader
    {
        private static string GetDexFilePath()
        {
            // The registry value is joined to the file name with no separator added, so it must
            // already end with a path separator to name a file inside that folder.
            var dataGroupPath = Main.regRead("CPL" , "DataGroup");
            return $"{dataGroupPath}cpl_mat.dex";
        }

        public static FileInfo GetDexFileInfo()
        {
            var dexFilePath = GetDexFilePath();
            FileInfo dexFileInfo = null;
            try {
                dexFileInfo = new FileInfo(dexFilePath);
            } catch (Exception e) {
                // Any exception from the FileInfo constructor is logged and swallowed, so callers
                // get null instead of an exception.
                ExceptionLogger.logException(e);
            }
            return dexFileInfo;
        }

        public static void WriteCfgToDexFile()
        {
            var dataGroupPath = GetDexFilePath();
            var dexInfo = GetDexFileInfo();

            if (dexInfo != null)
            {
                // The file is written when it does not exist yet or when it exists and is not
                // read-only; a read-only file is left untouched.
                if (!dexInfo.Exists || !dexInfo.IsReadOnly)
                {
                    var dataItem = Main.cfgGet("*CPL_MAT*");
            
                    if (dataItem != null)
                        Main.d_bwrite(null, dataGroupPath, dataItem);
                }
            }
        }

        /// <summary>
        /// Reads all cut classes and their information(<see cref="Label"/> for now) as a <see cref="CutClassLibrary"/>.
        /// </summary>
        /// <returns>a <see cref="CutClassLibrary"/> containing all <see cref="CutClass"/>es.</returns>
        public static CutClassLibrary ReadFromCfg(bool withLabel = true)
            => CutClassLibrary.InitFrom(ReadLibraryClasses(withLabel), ReadTemporaryClasses(withLabel));

        /// <summary>
        /// Writes the cut classes and their information(<see cref="Label"/> for now) of a given <see cref="CutClassLibrary"/> to the cfg file.
        /// </summary>
        /// <param name="lib">the <see cref="CutClassLibrary"/>.</param>
        public static void WriteToCfg(CutClassLibrary lib)
        {
            // Names come from a fresh union of library and context classes and are already
            // upper-case, because the CutClass constructor upper-cases them.
            var libNames = lib.CutClasses.Select(cut => cut.Name);

            var matMgr = new MatMgr();
            void WriteCutClass(CutClass cut, bool perm)
            {
                var lbl = lib.GetLabel(cut);
                // Removing before creating lets an existing class be rewritten with its current
                // label and flag; creation alone would hit an id that is already stored.
                matMgr.cutRemove(cut.Name);
                matMgr.cutCreate(cut.Name, lbl?.ToFormattedLabel(), perm);
            }

            try
            {
                // collect incommed cut classes
                string[] cutIds = new string[0];
                // The false flag returns every stored id, library and temporary, which the loop
                // below compares with the library's names.
                matMgr.cutAll(ref cutIds, false);

                // remove if missing
                foreach (var id in cutIds)
                {
                    // Stored ids are upper-cased to match the upper-case CutClass names, so
                    // "cover" survives when the library holds COVER.
                    if (!libNames.Contains(id.ToUpper()))
                        matMgr.cutRemove(id);
                }

                // Library classes are written as permanent and context classes as temporary; this
                // flag is what ReadFromCfg later uses to split them again.
                foreach (var cls in lib.LibraryClasses)
                    WriteCutClass(cls, perm: true);

                foreach (var cls in lib.ContextClasses)
                    WriteCutClass(cls, perm: false);
            }
            finally
            {
                if (matMgr != null)
                    (matMgr as IDisposable)?.Dispose();
            }
            
        }

        public static void WriteToCfg(CutClass tempCutClass)
        {
            using var matMgr = new MatMgr();
            // Only creates the class, as temporary and without a label, with no prior removal.
            matMgr.cutCreate(tempCutClass.Name, null, false);
        }

        /// <summary> 
        /// Reads all cut classes and their labels from <see cref="Label"/> for now.
        /// </summary>
        /// <returns>all cut classes and their labels from <see cref="Label"/> for now.</returns>
        public static Dictionary<CutClass, ILabel> ReadLibraryClasses(bool withLabel = true)
        {
            var classes = new Dictionary<CutClass, ILabel>();
            using var matMgr = new MatMgr();
            string[] libIds = new string[0];
            // The true flag limits the result to library ids, while ReadTemporaryClasses uses
            // false and filters these out.
            matMgr.cutAll(ref libIds, true);
            foreach (var id in libIds)
            {
                var labelString = withLabel ? matMgr.cutLabelComplete(id) : string.Empty;
                // new CutClass throws on a blank id, and Add throws when two ids differ only in
                // case, since both become the same upper-case key.
                classes.Add(new CutClass(id), Label.Parse(labelString));
            }

            return classes;
        }

        public static Dictionary<CutClass, ILabel> ReadTemporaryClasses(bool withLabel = true)
        {
            // Library ids are read again here so that, for example, all ids {A, B, T} minus
            // library {A, B} leaves T as the only temporary class.
            var libClasses = ReadLibraryClasses();
            var tempClasses = new Dictionary<CutClass, ILabel>();
            using var matMgr = new MatMgr();
            string[] cutIds = new string[0];
            matMgr.cutAll(ref cutIds, false);
            foreach (var id in cutIds)
            {
                var cut = new CutClass(id);
                if (!libClasses.ContainsKey(cut))
                {
                    var labelString = withLabel ? matMgr.cutLabelComplete(id) : string.Empty;
                    tempClasses.Add(new CutClass(id), Label.Parse(labelString));
                }
            }

            return tempClasses;
        }

        /// <summary>
        /// Returns MatMgr's cutLabel text for the class name, which is not the parsed Label used
        /// elsewhere.
        /// </summary>
        public static string ReadLocalizedLabel(CutClass cut)
        {
            using var matMgr = new MatMgr();
            return matMgr.cutLabel(cut.Name);
        }
    }
}
