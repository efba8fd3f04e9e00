/*
 * Reads and writes lots in the LOTMTBM table through the StreamContext held in Trans, and fills
 * each lot's item names and unit from PARTBLM. Each public operation returns either a lot reread
 * by Find or the caller's own entity with a LogisticException added by Refuse, so callers check
 * ent.Exceptions rather than catching. Initialize must run before a LOOKUP retrieve, because
 * without it the column list stays empty and every lookup ends as not found. ZZLOGON_ID stamps the
 * user on inserts and updates, and values are always bound to ? marks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dot.StreamObject;
using Ixlelin.Entity;
using Ixlelin.Framework.Business;

namespace Ixlelin.UserPanel
{
	/// <summary>
	/// Model of page UID02184A: reads and writes the lots of LOTMTBM, with their item data from
	/// PARTBLM, through Trans. Every value goes to the database as a parameter.
	/// </summary>
	public class UID02184AM
	{
        private StreamContext _Trans;
        private string _ZZLiveBlock = "";
        private string _ZZLOGON_ID = "";
        // LOTMTBM columns of the entity; a lookup column from the request is used only when it is
        // one of them.
        private List<string> _Columns = new List<string>();

        public UID02184AM()
        {
        }

        public StreamContext Trans
        {
            get { return _Trans; }
            set { _Trans = value; }
        }

        public string ZZLiveBlock
        {
            get { return _ZZLiveBlock; }
            set { _ZZLiveBlock = value; }
        }

        public string ZZLOGON_ID
        {
            get { return _ZZLOGON_ID; }
            set { _ZZLOGON_ID = value; }
        }

        public void Initialize()
        {
            // Only the keys are kept: the names of the columns the entity maps to LOTMTBM, taken
            // from a fresh entity, so its values don't matter.
            _Columns = new UID02184AE().Columns("LOTMTBM").Keys.ToList();
        }

        /// <summary>
        /// LOOKUP: the first lot whose LOOKUP_COLUMN_NAME column, or any of its ';' columns,
        /// begins with LOOKUP_DATA. NEXT: the lot after ent's key. Any other code: the lot with
        /// ent's key.
        /// </summary>
        public UID02184AE Retrieves(XEventArgs e, UID02184AE ent)
        {
            UID02184AE oEnt;
            if (e.UDEF_CODE == "LOOKUP")
            {
                List<string> oParts = new List<string>();
                List<object> oValues = new List<object>();
                // A request value such as "LOTMTBM.ITEM_NO;LOT_NAME" gives two columns to try.
                foreach (string cColumn in e.Data["LOOKUP_COLUMN_NAME"].Split(';'))
                {
                    // Strips the 8-character "LOTMTBM." prefix, so "LOTMTBM.ITEM_NO" is checked as
                    // "ITEM_NO".
                    string cName = cColumn.StartsWith("LOTMTBM.") ? cColumn.Substring(8) : cColumn;
                    // Only a name found in _Columns reaches the SQL text; any other name is
                    // dropped.
                    if (!_Columns.Contains(cName)) continue;
                    // Each column gets a prefix match with the same LOOKUP_DATA bound once per
                    // column; data "L01" over two columns gives "A LIKE ? || '%' OR B LIKE ? ||
                    // '%'" with values ["L01", "L01"].
                    oParts.Add(cName + " LIKE ? || '%'");
                    oValues.Add(e.Data["LOOKUP_DATA"]);
                }
                // With no usable column no query runs, and the null falls through to the not-found
                // refusal.
                oEnt = oParts.Count == 0 ? null : Find(string.Join(" OR ", oParts), oValues.ToArray());
            }
            else if (e.UDEF_CODE == "NEXT")
            {
                // Find orders by TRANS_UDFX6 and takes one row, so this gives the smallest key
                // above the current one.
                oEnt = Find("TRANS_UDFX6 > ?", ent.TRANS_UDFX6);
            }
            else
            {
                oEnt = Find("TRANS_UDFX6 = ?", ent.TRANS_UDFX6);
            }
            // A null from any branch becomes the request entity with LOTMTBM_NOT_FOUND added, so
            // the caller never receives null.
            return oEnt ?? Refuse(ent, "LOTMTBM_NOT_FOUND", "Lot not found.");
        }

        /// <summary>A new lot with the entity's own defaults.</summary>
        public UID02184AE Default(UID02184AE ent)
        {
            return new UID02184AE();
        }

        public UID02184AE AddNew(UID02184AE ent)
        {
            // An empty key is refused before any query runs.
            if (ent.TRANS_UDFX6 == "")
            {
                return Refuse(ent, "LOTMTBM_KEY_EMPTY", "The lot number is empty.");
            }
            // A duplicate key is refused here, before the insert is attempted.
            if (Find("TRANS_UDFX6 = ?", ent.TRANS_UDFX6) != null)
            {
                return Refuse(ent, "LOTMTBM_KEY_EXISTS", "The lot already exists.");
            }
            // The indexer below overwrites the stamp columns when the entity maps them and adds
            // them when it doesn't.
            Dictionary<string, string> oColumns = ent.Columns("LOTMTBM");
            oColumns["UZADD_USER"] = ZZLOGON_ID;
            oColumns["UZADD_DATE"] = Now();
            // One ? per column; values line up with the names because both come from the same
            // unchanged dictionary.
            Trans.Execute("INSERT INTO LOTMTBM (" + string.Join(", ", oColumns.Keys) + ") VALUES (" + string.Join(", ", oColumns.Keys.Select(c => "?")) + ")", oColumns.Values.ToArray());
            // Rereads the row so the caller gets the stored values, the item data and
            // DATA_STATUS_CODE "Verified".
            return Find("TRANS_UDFX6 = ?", ent.TRANS_UDFX6);
        }

        public UID02184AE Update(UID02184AE ent)
        {
            Dictionary<string, string> oColumns = ent.Columns("LOTMTBM");
            oColumns["UZCHG_USER"] = ZZLOGON_ID;
            oColumns["UZCHG_DATE"] = Now();
            // The key is appended last to match the WHERE mark that follows all the SET marks, so
            // 12 columns give 13 values.
            List<object> oValues = new List<object>(oColumns.Values);
            oValues.Add(ent.TRANS_UDFX6);
            // Execute returns the count of changed rows; 0 means no lot has this key.
            if (Trans.Execute("UPDATE LOTMTBM SET " + string.Join(", ", oColumns.Keys.Select(c => c + " = ?")) + " WHERE TRANS_UDFX6 = ?", oValues.ToArray()) == 0)
            {
                return Refuse(ent, "LOTMTBM_NOT_FOUND", "Lot not found.");
            }
            return Find("TRANS_UDFX6 = ?", ent.TRANS_UDFX6);
        }

        public UID02184AE Delete(UID02184AE ent)
        {
            // When a row is deleted, the given entity is returned as it was, since there is
            // nothing left to reread.
            if (Trans.Execute("DELETE FROM LOTMTBM WHERE TRANS_UDFX6 = ?", ent.TRANS_UDFX6) == 0)
            {
                return Refuse(ent, "LOTMTBM_NOT_FOUND", "Lot not found.");
            }
            return ent;
        }

        /// <summary>
        /// RefreshData: fills the item data of ent.ITEM_NO, only while the lot is added or
        /// changed.
        /// </summary>
        public UID02184AE UserDefine(XEventArgs e, UID02184AE ent)
        {
            // Any other event, or RefreshData in any view status other than ADDNEW or UPDATE, is
            // refused, and the message names both.
            if (e.Events != "RefreshData" || (e.STATUS_CODE != "ADDNEW" && e.STATUS_CODE != "UPDATE"))
            {
                return Refuse(ent, "ACTION_NOT_ALLOWED", "The action " + e.Events + " is not allowed in view status " + e.STATUS_CODE + ".");
            }
            // LoadItem loads the item columns into ent itself, so the entity that is returned
            // carries them.
            if (!LoadItem(ent))
            {
                return Refuse(ent, "PARTBLM_NOT_FOUND", "Item not found.");
            }
            return ent;
        }

        /// <summary>The first lot (by key) that meets the condition, "Verified", or null.</summary>
        private UID02184AE Find(string cWhere, params object[] aValues)
        {
            // cWhere is joined into the SQL text while the values are bound; ORDER BY with LIMIT 1
            // picks the first match by key.
            List<VContexts> oRows = Trans.Query("SELECT * FROM LOTMTBM WHERE " + cWhere + " ORDER BY TRANS_UDFX6 LIMIT 1", aValues);
            if (oRows.Count == 0)
            {
                return null;
            }
            VContexts oRow = oRows[0];
            UID02184AE oEnt = new UID02184AE();
            oEnt.Load(oRow);
            // A missing item doesn't stop the read: LoadItem's result is not checked here.
            LoadItem(oEnt);
            oEnt.USECURITY_CODE1 = oRow.getValue("USECURITY_CODE1");
            oEnt.USECURITY_CODE2 = oRow.getValue("USECURITY_CODE2");
            oEnt.USECURITY_CODE3 = oRow.getValue("USECURITY_CODE3");
            oEnt.USECURITY_CODE4 = oRow.getValue("USECURITY_CODE4");
            oEnt.USECURITY_CODE5 = oRow.getValue("USECURITY_CODE5");
            oEnt.USECURITY_CODE6 = oRow.getValue("USECURITY_CODE6");
            oEnt.USECURITY_RIGHT = oRow.getInteger("USECURITY_RIGHT");
            oEnt.UZADD_DATE = oRow.getValue("UZADD_DATE");
            oEnt.UZADD_USER = oRow.getValue("UZADD_USER");
            oEnt.UZCHG_DATE = oRow.getValue("UZCHG_DATE");
            oEnt.UZCHG_USER = oRow.getValue("UZCHG_USER");
            // Marks the entity as read from the database.
            oEnt.DATA_STATUS_CODE = "Verified";
            return oEnt;
        }

        // ITEM_NAME01, ITEM_NAME02 and UOM_CODE of ent.ITEM_NO; false when PARTBLM has no such item.
        private bool LoadItem(UID02184AE ent)
        {
            // Only the first row is used if more than one match.
            List<VContexts> oRows = Trans.Query("SELECT ITEM_NAME01, ITEM_NAME02, UOM_CODE FROM PARTBLM WHERE ITEM_NO = ?", ent.ITEM_NO);
            if (oRows.Count > 0)
            {
                ent.Load(oRows[0]);
            }
            // True only when PARTBLM returned a row.
            return oRows.Count > 0;
        }

        private UID02184AE Refuse(UID02184AE ent, string cName, string cLogistic)
        {
            // The exception carries the message id, its text and the lot key; ent is changed and
            // returned, so earlier exceptions stay on it.
            ent.Exceptions.Add(new LogisticException(cName, cLogistic, ent.TRANS_UDFX6));
            return ent;
        }

        private static string Now()
        {
            // Local time as year-first text with seconds, written into the stamp columns.
            return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }
	}
}
