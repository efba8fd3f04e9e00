/*
 * Runs the lot page end to end, one simulated request at a time. Each test starts from a fresh
 * test.db built from schema.sql and seeded with two items and three lots. Page and Post build an
 * HttpContext from name and value pairs, set HttpContext.Current, run UID02184AUI and return the
 * whole HTML it writes. Results are read back in two ways: regular expressions over that HTML
 * (hidden and input values, grid keys), and direct queries through Sql and Column, each of which
 * opens and closes its own StreamContext. Tests that span several requests copy values such as the
 * panel state out of one page and into the next post, as a browser would. All tests share the one
 * database file and the static HttpContext.Current, so the assembly turns off parallel test runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using Dot.StreamObject;
using Ixlelin.Framework.Util;
using Ixlelin.UserPanel;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace UID02184A.Tests
{
    /// <summary>
    /// Drives UID02184AUI as the host does, one request at a time, on a database made anew from
    /// schema.sql, and reads the page and the database.
    /// </summary>
    public class UID02184ATests
    {
        // Configuration is read before any HttpContext is made (Mono).
        private static readonly string DbName = ZZGeneral.DbName();

        /// <summary>
        /// xUnit makes a new instance for each test, so this runs before every test. The seed gives
        /// items I001 (Bolt) and I002 (Nut), lots L0001 and L0003 on I001, and lot L0002 on I002,
        /// with lot documents D100, D200 and D300.
        /// </summary>
        public UID02184ATests()
        {
            // File.Delete does not throw when the file is absent, so the first run needs no
            // existing database.
            File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "test.db"));
            Sql(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "schema.sql")));
            Sql("INSERT INTO PARTBLM VALUES ('I001', 'Bolt', 'M6', 'PCS'), ('I002', 'Nut', 'M6', 'PCS')");
            Sql("INSERT INTO LOTMTBM (TRANS_UDFX6, ITEM_NO, LOT_DOC) VALUES ('L0001', 'I001', 'D100'), ('L0002', 'I002', 'D200'), ('L0003', 'I001', 'D300')");
        }

        /// <summary>
        /// Each statement gets its own context, which is closed before returning, so no connection
        /// of the test stays open while the page request runs.
        /// </summary>
        private static void Sql(string cSql)
        {
            StreamContext oTrans = new StreamContext(DbName);
            oTrans.Execute(cSql);
            oTrans.Close();
        }

        /// <summary>The column V of the rows.</summary>
        private static List<string> Column(string cSql)
        {
            // The query must name the wanted column V, since that is the only column read from
            // each row. An empty result gives an empty list.
            StreamContext oTrans = new StreamContext(DbName);
            List<string> oValues = oTrans.Query(cSql).Select(o => o.getValue("V")).ToList();
            oTrans.Close();
            return oValues;
        }

        /// <summary>One request with these name, value pairs; returns the page.</summary>
        private static string Page(params string[] aPairs)
        {
            // aPairs alternates names and values. An odd trailing name is dropped because Length /
            // 2 rounds down. Both halves are URL-encoded so that values such as "LOTMTBM.ITEM_NO =
            // '' OR 1" keep their spaces and quotes; ("Txt_Quick_Lookup", "I002") becomes
            // Txt_Quick_Lookup=I002.
            string cQuery = string.Join("&", Enumerable.Range(0, aPairs.Length / 2).Select(i => HttpUtility.UrlEncode(aPairs[2 * i]) + "=" + HttpUtility.UrlEncode(aPairs[2 * i + 1])));
            StringWriter oOutput = new StringWriter();
            // Only a query string is given, with no form body. ZZGeneral.XRequest tries
            // QueryString before Form, so every value these tests post arrives as a query value.
            HttpContext oContext = new HttpContext(new HttpRequest("UID02184A.aspx", "http://localhost/UID02184A.aspx", cQuery), new HttpResponse(oOutput));
            // This must be set before the page runs, because ZZGeneral.XRequest(string) reads
            // HttpContext.Current.Request. It stays set after the call returns.
            HttpContext.Current = oContext;
            new UID02184AUI().ProcessRequest(oContext);
            return oOutput.ToString();
        }

        /// <summary>A postback of the DEMO logon.</summary>
        private static string Post(params string[] aPairs)
        {
            // Every postback logs on as DEMO and sets IsPostBack. Window.OnInit returns early
            // without IsPostBack, and then the posted form controls, lookup text and panel state
            // are not loaded.
            return Page(new[] { "ZZLiveBlock", "DEMO", "IsPostBack", "True" }.Concat(aPairs).ToArray());
        }

        private static string Value(string cPage, string cName)
        {
            // Finds the first tag whose name attribute is exactly cName and takes the value
            // attribute that follows it in the same tag, so name must come before value. The value
            // is then HTML-decoded; value="a&amp;b" gives a&b. The assertion carries the field
            // name as its message, so a field that is not there fails with that name.
            Match oMatch = Regex.Match(cPage, "name=\"" + cName + "\"[^>]*? value=\"([^\"]*)\"");
            Assert.True(oMatch.Success, cName);
            return HttpUtility.HtmlDecode(oMatch.Groups[1].Value);
        }

        private static string Input(string cPage, string cName)
        {
            // Returns the whole opening input or textarea tag named cName, or "" when there is
            // none. This lets tests check its type, readonly, checked, list or onblur attributes.
            return Regex.Match(cPage, "<(input|textarea)[^>]* name=\"" + cName + "\"[^>]*>").Value;
        }

        private static string[] GridKeys(string cPage)
        {
            // Takes the first cell of each grid row that posts on click; WebCellsPanel.Render puts
            // the key column first. The header row has no onclick, so it is not matched.
            return Regex.Matches(cPage, "<tr onclick=[^>]*><td>([^<]*)</td>").Cast<Match>().Select(o => o.Groups[1].Value).ToArray();
        }

        private static string Key(string cPage)
        {
            // The lot number field holds the key of the record shown on the form.
            return Value(cPage, "Txt_LOTMTBM_TRANS_UDFX6");
        }

        [Fact]
        public void OpenShowsCaptionsToolbarAndGridPagedBy15()
        {
            for (int i = 4; i <= 16; i++) Sql("INSERT INTO LOTMTBM (TRANS_UDFX6) VALUES ('L" + i.ToString("0000") + "')");
            string cPage = Page("ZZLiveBlock", "DEMO");
            Assert.Contains("<th>Lot No.</th>", cPage);
            Assert.Contains("<th>Exchange Rate</th>", cPage);
            Assert.Contains(">New</button>", cPage);
            Assert.DoesNotContain(">Save</button>", cPage);
            Assert.Equal(15, GridKeys(cPage).Length);
            Assert.Contains("ZZPage('Wxf',2)", cPage);
            Assert.Contains("<span id=\"Txt_LOTMTBM_USECURITY_CODE1\">", cPage);
            Assert.Contains("<th>Added By</th>", cPage);

            Assert.Equal(new[] { "L0016" }, GridKeys(Post("Wxf_PAGE", "2")));
        }

        [Fact]
        public void SecurityAndAuditCaptionsNeedTheSecurityRight()
        {
            // A GUEST logon is added to ZZLIVE. For it, the lot caption still shows, but the
            // security control and the audit caption do not, whereas DEMO sees both.
            Sql("INSERT INTO ZZLIVE VALUES ('GUEST', 'GUEST', 'EN')");
            string cPage = Page("ZZLiveBlock", "GUEST");
            Assert.Contains("<th>Lot No.</th>", cPage);
            Assert.DoesNotContain("USECURITY_CODE1", cPage);
            Assert.DoesNotContain("<th>Added By</th>", cPage);
        }

        [Fact]
        public void UserDefinedFieldsTakeTheControlOfTheirType()
        {
            // Four user-defined fields of types D, L, N and C. They are expected to render as a
            // date input, a checkbox, a value of 0.00 (two decimal places), and a text input. The
            // field whose code is L still takes the text control of its type, C.
            Sql("INSERT INTO ZZCDF (UID_CODE, CDF_CODE, CDF_TP_CODE, CDF_NAME01, ORDINAL, DECIMAL_POINT) VALUES " +
                "('UID02184A', 'DUE', 'D', 'Due', 1, 0), ('UID02184A', 'FLAG', 'L', 'Flag', 2, 0), ('UID02184A', 'QTY', 'N', 'Qty', 3, 2), ('UID02184A', 'L', 'C', 'Code L', 4, 0)");
            string cPage = Page("ZZLiveBlock", "DEMO");
            Assert.StartsWith("<input type=\"date\"", Input(cPage, "Txt_CDF_DUE"));
            Assert.StartsWith("<input type=\"checkbox\"", Input(cPage, "Txt_CDF_FLAG"));
            Assert.Equal("0.00", Value(cPage, "Txt_CDF_QTY"));
            Assert.StartsWith("<input type=\"text\"", Input(cPage, "Txt_CDF_L"));
            Assert.Contains("<th>Due</th>", cPage);
        }

        [Fact]
        public void LinkOpensTheRecord()
        {
            // This is a first request with no IsPostBack. The link value with the bare RETRIEVE:
            // event opens L0002, fills the item name Nut from PARTBLM, and marks that grid row
            // with the pointer class.
            string cPage = Page("ZZLiveBlock", "DEMO", "lnk_LOTMTBM_TRANS_UDFX6", "L0002", "ZZEventArgs", "RETRIEVE:");
            Assert.Equal("L0002", Key(cPage));
            Assert.Equal("Nut", Value(cPage, "Txt_VARIABLE_ITEM_NAME01"));
            Assert.Contains("class=\"ZZPointer\"><td>L0002<", cPage);
        }

        [Fact]
        public void LookupInAnyColumnOneColumnOrTheKey()
        {
            // Any-column lookup: I002 matches ITEM_NO, so both the form and the grid narrow to
            // L0002. A named column matches by prefix, so D3 finds L0003 through LOT_DOC. With an
            // empty column only the key is searched: I001 finds no lot and clears the form, while
            // L0003 opens that lot.
            string cPage = Post("ZZEventArgs", "RETRIEVE:LOOKUP", "Txt_Quick_Field", "ZZLOOKUP_ANY_COLUMN", "Txt_Quick_Lookup", "I002");
            Assert.Equal("L0002", Key(cPage));
            Assert.Equal(new[] { "L0002" }, GridKeys(cPage));

            cPage = Post("ZZEventArgs", "RETRIEVE:LOOKUP", "Txt_Quick_Field", "LOTMTBM.LOT_DOC", "Txt_Quick_Lookup", "D3");
            Assert.Equal("L0003", Key(cPage));
            Assert.Equal(new[] { "L0003" }, GridKeys(cPage));

            cPage = Post("ZZEventArgs", "RETRIEVE:LOOKUP", "Txt_Quick_Field", "", "Txt_Quick_Lookup", "I001");
            Assert.Contains("Lot not found.", cPage);
            Assert.Equal("", Key(cPage));
            cPage = Post("ZZEventArgs", "RETRIEVE:LOOKUP", "Txt_Quick_Field", "", "Txt_Quick_Lookup", "L0003");
            Assert.Equal("L0003", Key(cPage));
        }

        [Fact]
        public void LookupColumnSelectorShowsWhenAnyColumnIsOff()
        {
            // By default the lookup column is kept in a hidden field with the value
            // ZZLOOKUP_ANY_COLUMN. A ZZSETTING row set to NO turns it into a select. Because the
            // lookup has no text yet, WebOption.Render preselects the first option, the lot number
            // column.
            Assert.Contains("<input type=\"hidden\" name=\"Txt_Quick_Field\" value=\"ZZLOOKUP_ANY_COLUMN\">", Page("ZZLiveBlock", "DEMO"));
            Sql("INSERT INTO ZZSETTING VALUES ('ZZLOOKUP_ANY_COLUMN', 'NO')");
            string cPage = Page("ZZLiveBlock", "DEMO");
            Assert.Contains("<select name=\"Txt_Quick_Field\"><option value=\"LOTMTBM.TRANS_UDFX6\" selected>Lot No.</option>", cPage);
            Assert.DoesNotContain("ZZLOOKUP_ANY_COLUMN", cPage);
        }

        [Fact]
        public void LookupColumnFromTheRequestMustBeALotColumn()
        {
            // A column name that carries SQL text must not widen the search. The page reports no
            // lot and the grid is empty.
            string cPage = Post("ZZEventArgs", "RETRIEVE:LOOKUP", "Txt_Quick_Field", "LOTMTBM.ITEM_NO = '' OR 1", "Txt_Quick_Lookup", "X");
            Assert.Contains("Lot not found.", cPage);
            Assert.Empty(GridKeys(cPage));
        }

        [Fact]
        public void PickUpTakesTheRowOfTheGrid()
        {
            // Reads the PK_DATA of the L0003 row from its onclick on the first page. It is posted
            // back as ZZEventOpts, the third ZZPost argument that a row click sends. WebCellsPanel
            // builds PK_DATA as the Base64 of the key column name, "=" and the value.
            string cRow = Regex.Match(Page("ZZLiveBlock", "DEMO"), "PICKUP','','([^']*)'\\)\"><td>L0003<").Groups[1].Value;
            string cPage = Post("ZZEventArgs", "RETRIEVE:PICKUP", "ZZEventOpts", cRow);
            Assert.Equal("L0003", Key(cPage));
            Assert.Contains("class=\"ZZPointer\"><td>L0003<", cPage);
        }

        [Fact]
        public void ActiveTabRestoresLookupStageAndRecord()
        {
            // The lookup runs at stage S1. The tab click that follows posts only the panel state
            // read from that page, not ZZEventStage or the lookup fields. From that state alone,
            // the lookup text and column, the stage, the record and the filtered grid all come
            // back.
            string cPage = Post("ZZEventArgs", "RETRIEVE:LOOKUP", "ZZEventStage", "S1", "Txt_Quick_Field", "ZZLOOKUP_ANY_COLUMN", "Txt_Quick_Lookup", "I002");
            cPage = Post("ZZEventArgs", "RETRIEVE:ACTIVETAB", "ZZPanel_UID02184A", Value(cPage, "ZZPanel_UID02184A"));
            Assert.Equal("I002", Value(cPage, "Txt_Quick_Lookup"));
            Assert.Equal("ZZLOOKUP_ANY_COLUMN", Value(cPage, "Txt_Quick_Field"));
            Assert.Equal("S1", Value(cPage, "ZZVIEW_STAGEU_CODE"));
            Assert.Equal("L0002", Key(cPage));
            Assert.Equal(new[] { "L0002" }, GridKeys(cPage));
        }

        [Fact]
        public void ActiveTabAfterAKeyLookupKeepsNoColumn()
        {
            // After a key-only lookup, the saved state must hold no column filter. So the tab
            // click shows all three lots in the grid, while the form keeps L0003.
            string cPage = Post("ZZEventArgs", "RETRIEVE:LOOKUP", "Txt_Quick_Field", "", "Txt_Quick_Lookup", "L0003");
            cPage = Post("ZZEventArgs", "RETRIEVE:ACTIVETAB", "ZZPanel_UID02184A", Value(cPage, "ZZPanel_UID02184A"));
            Assert.Equal("L0003", Key(cPage));
            Assert.Equal(new[] { "L0001", "L0002", "L0003" }, GridKeys(cPage));
        }

        [Fact]
        public void ActiveTabRestoresTheGridPage()
        {
            for (int i = 4; i <= 16; i++) Sql("INSERT INTO LOTMTBM (TRANS_UDFX6) VALUES ('L" + i.ToString("0000") + "')");
            // The grid page is part of the saved panel state. Page 2 comes back on the tab click,
            // although Wxf_PAGE is not posted again.
            string cPage = Post("Wxf_PAGE", "2");
            cPage = Post("ZZEventArgs", "RETRIEVE:ACTIVETAB", "ZZPanel_UID02184A", Value(cPage, "ZZPanel_UID02184A"));
            Assert.Equal(new[] { "L0016" }, GridKeys(cPage));
        }

        [Fact]
        public void NextMovesToTheFollowingLotAndStopsAtTheLast()
        {
            // NEXT from L0001 moves to L0002 in key order. From L0003, the last lot, it stays on
            // L0003 and reports that no lot was found.
            Assert.Equal("L0002", Key(Post("ZZEventArgs", "RETRIEVE:NEXT", "Txt_LOTMTBM_TRANS_UDFX6", "L0001")));
            string cPage = Post("ZZEventArgs", "RETRIEVE:NEXT", "Txt_LOTMTBM_TRANS_UDFX6", "L0003");
            Assert.Equal("L0003", Key(cPage));
            Assert.Contains("Lot not found.", cPage);
        }

        [Fact]
        public void NewLotIsAddedWithItsValuesAndAuditUser()
        {
            // DEFAULT with status ADDNEW switches to the add view. The posted key L0001 is
            // cleared, the key input is editable and Save appears.
            string cPage = Post("ZZEventArgs", "DEFAULT", "ZZEventStatus", "ADDNEW", "Txt_LOTMTBM_TRANS_UDFX6", "L0001");
            Assert.Equal("ADDNEW", Value(cPage, "ZZVIEW_STATUS_CODE"));
            Assert.Equal("", Key(cPage));
            Assert.DoesNotContain("readonly", Input(cPage, "Txt_LOTMTBM_TRANS_UDFX6"));
            Assert.Contains(">Save</button>", cPage);

            // Saving with the ADDNEW event returns the page to VIEW on the new lot. Values read
            // back: the item name is joined from PARTBLM, the date comes back as posted, the rate
            // gains five decimals (31.25 becomes 31.25000), and the posted True ticks the check
            // box. The add user stored for the DEMO logon is ADMIN.
            cPage = Post("ZZEventArgs", "ADDNEW", "ZZEventStatus", "VIEW", "ZZVIEW_STATUS_CODE", "ADDNEW", "Txt_LOTMTBM_TRANS_UDFX6", "L0100",
                "Txt_LOTMTBM_ITEM_NO", "I002", "Txt_LOTMTBM_CLOSE_BIT", "True", "Txt_LOTMTBM_LOT_DATE01", "2026-01-31", "Txt_LOTMTBM_XCHG_RATE", "31.25");
            Assert.Equal("VIEW", Value(cPage, "ZZVIEW_STATUS_CODE"));
            Assert.Equal("L0100", Key(cPage));
            Assert.Equal("Nut", Value(cPage, "Txt_VARIABLE_ITEM_NAME01"));
            Assert.Equal("2026-01-31", Value(cPage, "Txt_LOTMTBM_LOT_DATE01"));
            Assert.Equal("31.25000", Value(cPage, "Txt_LOTMTBM_XCHG_RATE"));
            Assert.Contains(" checked", Input(cPage, "Txt_LOTMTBM_CLOSE_BIT"));
            Assert.Equal(new[] { "ADMIN" }, Column("SELECT UZADD_USER AS V FROM LOTMTBM WHERE TRANS_UDFX6 = 'L0100'"));
        }

        [Fact]
        public void NewLotWithAnEmptyOrExistingKeyIsRefused()
        {
            // An empty key, and then an existing key, both keep the add view and show a message.
            // The table still holds exactly three lots, and L0001 keeps its item I001 rather than
            // the posted I002.
            string cPage = Post("ZZEventArgs", "ADDNEW", "ZZEventStatus", "VIEW", "ZZVIEW_STATUS_CODE", "ADDNEW", "Txt_LOTMTBM_TRANS_UDFX6", "");
            Assert.Contains("The lot number is empty.", cPage);
            Assert.Equal("ADDNEW", Value(cPage, "ZZVIEW_STATUS_CODE"));
            cPage = Post("ZZEventArgs", "ADDNEW", "ZZEventStatus", "VIEW", "ZZVIEW_STATUS_CODE", "ADDNEW", "Txt_LOTMTBM_TRANS_UDFX6", "L0001", "Txt_LOTMTBM_ITEM_NO", "I002");
            Assert.Contains("The lot already exists.", cPage);
            Assert.Equal(new[] { "L0001", "L0002", "L0003" }, Column("SELECT TRANS_UDFX6 AS V FROM LOTMTBM ORDER BY 1"));
            Assert.Equal(new[] { "I001" }, Column("SELECT ITEM_NO AS V FROM LOTMTBM WHERE TRANS_UDFX6 = 'L0001'"));
        }

        [Fact]
        public void EditThenSaveChangesTheLot()
        {
            // RETRIEVE: with status UPDATE opens L0002 for editing, with the key read-only and the
            // remarks editable. Saving stores the remarks together with the change user ADMIN.
            // Updating the unknown L0009 keeps the UPDATE view and shows a message.
            string cPage = Post("ZZEventArgs", "RETRIEVE:", "ZZEventStatus", "UPDATE", "Txt_LOTMTBM_TRANS_UDFX6", "L0002");
            Assert.Equal("UPDATE", Value(cPage, "ZZVIEW_STATUS_CODE"));
            Assert.Contains("readonly", Input(cPage, "Txt_LOTMTBM_TRANS_UDFX6"));
            Assert.DoesNotContain("readonly", Input(cPage, "Txt_LOTMTBM_LOT_RMKS"));

            cPage = Post("ZZEventArgs", "UPDATE", "ZZEventStatus", "VIEW", "ZZVIEW_STATUS_CODE", "UPDATE", "Txt_LOTMTBM_TRANS_UDFX6", "L0002",
                "Txt_LOTMTBM_ITEM_NO", "I002", "Txt_LOTMTBM_LOT_RMKS", "checked");
            Assert.Equal("VIEW", Value(cPage, "ZZVIEW_STATUS_CODE"));
            Assert.Equal(new[] { "checked|ADMIN" }, Column("SELECT LOT_RMKS || '|' || UZCHG_USER AS V FROM LOTMTBM WHERE TRANS_UDFX6 = 'L0002'"));

            cPage = Post("ZZEventArgs", "UPDATE", "ZZEventStatus", "VIEW", "ZZVIEW_STATUS_CODE", "UPDATE", "Txt_LOTMTBM_TRANS_UDFX6", "L0009");
            Assert.Contains("Lot not found.", cPage);
            Assert.Equal("UPDATE", Value(cPage, "ZZVIEW_STATUS_CODE"));
        }

        [Fact]
        public void DeleteRemovesTheLotAndShowsTheNext()
        {
            // Deleting L0002 removes it from the table and shows the next lot, L0003. Deleting the
            // same lot again reports that no lot was found.
            string cPage = Post("ZZEventArgs", "DELETE", "ZZEventStatus", "VIEW", "Txt_LOTMTBM_TRANS_UDFX6", "L0002");
            Assert.Equal("L0003", Key(cPage));
            Assert.Equal(new[] { "L0001", "L0003" }, Column("SELECT TRANS_UDFX6 AS V FROM LOTMTBM ORDER BY 1"));
            Assert.Contains("Lot not found.", Post("ZZEventArgs", "DELETE", "ZZEventStatus", "VIEW", "Txt_LOTMTBM_TRANS_UDFX6", "L0002"));
        }

        [Fact]
        public void RefreshDataFillsTheItemWhileEditing()
        {
            // RefreshData arrives as a USERDEF event naming UGET0040A. In ADDNEW it fills the item
            // name and unit from the item number and keeps the status. In UPDATE an unknown item
            // gives a message. With no status it is refused and the name stays empty.
            string cPage = Post("ZZEventArgs", "USERDEF:RefreshData:UGET0040A", "ZZEventStatus", "ADDNEW", "ZZVIEW_STATUS_CODE", "ADDNEW", "Txt_LOTMTBM_ITEM_NO", "I002");
            Assert.Equal("Nut", Value(cPage, "Txt_VARIABLE_ITEM_NAME01"));
            Assert.Equal("PCS", Value(cPage, "Txt_VARIABLE_UOM_CODE"));
            Assert.Equal("ADDNEW", Value(cPage, "ZZVIEW_STATUS_CODE"));

            cPage = Post("ZZEventArgs", "USERDEF:RefreshData:UGET0040A", "ZZEventStatus", "UPDATE", "ZZVIEW_STATUS_CODE", "UPDATE", "Txt_LOTMTBM_ITEM_NO", "I009");
            Assert.Contains("Item not found.", cPage);
            cPage = Post("ZZEventArgs", "USERDEF:RefreshData:UGET0040A", "ZZEventStatus", "", "Txt_LOTMTBM_ITEM_NO", "I002");
            Assert.Contains("is not allowed in view status", cPage);
            Assert.Equal("", Value(cPage, "Txt_VARIABLE_ITEM_NAME01"));
        }

        [Fact]
        public void ItemNumberOffersTheItemsAndRefreshesOnlyWhenEditable()
        {
            // In ADDNEW the item input points to a datalist offering I001 and I002, and it calls
            // RefreshData on blur. The onblur quotes appear HTML-encoded as &#39;. On a plain
            // first page, the same input has no onblur.
            string cPage = Post("ZZEventArgs", "DEFAULT", "ZZEventStatus", "ADDNEW");
            Assert.Contains("list=\"Txt_LOTMTBM_ITEM_NO_List\"", Input(cPage, "Txt_LOTMTBM_ITEM_NO"));
            Assert.Contains("onblur=\"RefreshData(&#39;UGET0040A&#39;,&#39;VIEW&#39;,&#39;Txt_LOTMTBM_ITEM_NO&#39;);\"", Input(cPage, "Txt_LOTMTBM_ITEM_NO"));
            Assert.Contains("<datalist id=\"Txt_LOTMTBM_ITEM_NO_List\"><option value=\"I001\"><option value=\"I002\"></datalist>", cPage);
            Assert.DoesNotContain("onblur", Input(Page("ZZLiveBlock", "DEMO"), "Txt_LOTMTBM_ITEM_NO"));
        }

        [Fact]
        public void ErrorInsideAnActionIsRolledBackAndThePageStillRenders()
        {
            // Renaming the unit column makes the add fail partway. The page still renders through
            // its closing tags and stays in ADDNEW, and L0100 is absent from the table, so nothing
            // of the failed add remains.
            Sql("ALTER TABLE PARTBLM RENAME COLUMN UOM_CODE TO UOM");
            string cPage = Post("ZZEventArgs", "ADDNEW", "ZZEventStatus", "VIEW", "ZZVIEW_STATUS_CODE", "ADDNEW", "Txt_LOTMTBM_TRANS_UDFX6", "L0100");
            Assert.Contains("</form></body></html>", cPage);
            Assert.Equal("ADDNEW", Value(cPage, "ZZVIEW_STATUS_CODE"));
            Assert.Empty(Column("SELECT TRANS_UDFX6 AS V FROM LOTMTBM WHERE TRANS_UDFX6 = 'L0100'"));
        }
    }
}
