/*
 * Builds an ItemNumberDBChecker from a project's build-audit order map. ReadModel rejects a null
 * or empty project id, then ReadAuditMap fetches the map and walks its top-level class keys and
 * the item keys under each. It adds one entry per item with that item's order numbers, references
 * and label. The map is stored under the "*BUILD_AUDIT*"/"MAP" config key only when at least one
 * item definition came out; otherwise that key is left null and the result is null.
 */
using System;
using System.Linq;
using Cpl_Net;

namespace QuavaNorSharp.Models.BuildAudit
{
    public class BuildAuditReader
    {
        public static ItemNumberDBChecker ReadModel(Ename projectId)
        {
            if (Ename.isNullOrEmpty(projectId))
            {
                return null;
            }
            ItemNumberDBChecker auditMap = ReadAuditMap(projectId);
            return auditMap;
        }
        private static ItemNumberDBChecker ReadAuditMap(Ename projectId)
        {
            DataItem orderMap = Main.buildAuditOrderMap(projectId);
            // The config entry is cleared before any early return, so a missing map, or one that
            // yields no items, leaves it null rather than holding an earlier map.
            Main.cfgSet(new[] { "*BUILD_AUDIT*", "MAP" }, (DataItem)null);
            if (orderMap == null)
            {
                return null;
            }
            ItemNumberDBChecker numberDatabase = new ItemNumberDBChecker();
            object[] classes = new object[] { };
            orderMap.getKeyList(out classes);
            foreach (object objClass in classes)
            {
                // The top-level "LENGTH" key is skipped; every other top-level key is treated as a
                // class whose subkeys are items.
                if (objClass.ToString() == "LENGTH")
                {
                    continue;
                }

                object[] classKeys = new object[] { };
                orderMap.getKeyList(out classKeys, objClass);
                foreach (object objKey in classKeys)
                {
                    Ename[] orderRefs = new Ename[] { };
                    string[] numOrders = new string[] { };
                    string dispString = string.Empty;
                    orderMap.get(new object[] { objClass, objKey, "ORDER" }, out numOrders);
                    orderMap.get(new object[] { objClass, objKey, "REF" }, out orderRefs);
                    orderMap.get(new object[] { objClass, objKey, "LABEL" }, out dispString);
                    string dispStringX = Main.objString(dispString);

                    numberDatabase.AddDBEntry(objKey.ToString(), objClass.ToString(), dispStringX, numOrders, orderRefs);
                }
            }
            if (numberDatabase.ItemDefinitions.Count <= 0)
            {
                return null;
            }
            Main.cfgSet(new[] { "*BUILD_AUDIT*", "MAP" }, orderMap);
            return numberDatabase;
        }
    }
}
