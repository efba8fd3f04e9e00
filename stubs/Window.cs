// Stands in for the framework: the page window of Ixlelin.Framework.UI (form, toolbar, lookup,
// panels and grid) that loads a postback and draws the page, written from what the page calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;
using Ixlelin.Entity;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.UI
{
    public class Window
    {
        // ZZPost sets the event fields and submits; with no event it sets the view status itself.
        private const string SCRIPT =
            "function ZZPost(a,s,o){var f=document.forms[0];if(a==''){f.ZZVIEW_STATUS_CODE.value=s;}else{f.ZZEventArgs.value=a;f.ZZEventStatus.value=s;" +
            "f.ZZEventOpts.value=o||'';f.ZZEventStage.value=f.ZZVIEW_STAGEU_CODE.value;}f.submit();}" +
            "function RefreshData(u,m,n){ZZPost('USERDEF:RefreshData:'+u,document.forms[0].ZZVIEW_STATUS_CODE.value);}" +
            "function ZZPage(n,p){var f=document.forms[0];f[n+'_PAGE'].value=p;f.submit();}";

        private WebPanels _Panels = new WebPanels();
        private WebLookup _Lookup;
        private XForm _Form;
        private WebBTNS _ToolBar = new WebBTNS();
        private readonly List<WebCellsPanel> _WxfPanels = new List<WebCellsPanel>();

        public StreamContext Trans { get; set; }
        public string DbName { get; set; }
        public string UID_CODE { get; set; }
        public string ZZLiveBlock { get; set; }
        public string LOGON_LANG { get; set; }
        public string VIEW_STATUS_CODE { get; set; }
        public string VIEW_STAGEU_CODE { get; set; }
        public string Template { get; set; }
        public XStatus WindowsStatus { get; set; }
        public List<LogisticException> Exceptions { get; set; }

        public void AddPanels(WebPanels objWebPanels) { _Panels = objWebPanels; }
        public void AddLookUp(WebLookup objWebLookup) { _Lookup = objWebLookup; }
        public void AddWebForm(XForm objXForm) { _Form = objXForm; }
        public void AddWxfPanel(WebCellsPanel objWebCellsPanel) { _WxfPanels.Add(objWebCellsPanel); }
        public void AddToolBar(WebBTNS objWebBTNS) { _ToolBar = objWebBTNS; }

        internal static bool Lists(string cList, string cItem)
        {
            return ("," + cList + ",").Contains("," + cItem + ",");
        }

        /// <summary>On a postback, loads the posted controls, lookup text and column, and panel state.</summary>
        public void OnInit(HttpContext objHttpContext)
        {
            HttpRequest oRequest = objHttpContext.Request;
            if (ZZGeneral.XRequest(oRequest, "IsPostBack") == "") return;
            if (_Form != null) _Form.Load(oRequest);
            if (_Lookup != null)
            {
                _Lookup.Text = ZZGeneral.XRequest(oRequest, _Lookup.Name);
                _Lookup.XWebOption.Text = ZZGeneral.XRequest(oRequest, _Lookup.XWebOption.Name);
            }
            _Panels.Load(oRequest);
        }

        public void Render(HtmlTextWriter objTextWriter)
        {
            string cView = string.IsNullOrEmpty(VIEW_STATUS_CODE) ? "VIEW" : VIEW_STATUS_CODE;
            ZZCaptions oCaptions = new ZZCaptions();
            oCaptions.DbName = DbName;
            oCaptions.LoadCaption();

            objTextWriter.Write("<!DOCTYPE html><html><head><meta charset=\"utf-8\"><title>" + UID_CODE + "</title><script>" + SCRIPT +
                "</script><style>.ZZPointer{background:#dde}.ZZException{color:#c00}input[readonly],textarea[readonly]{border:0}</style></head><body><form method=\"post\" action=\"" + UID_CODE + ".aspx\">");
            AComponent.Hidden(objTextWriter, "ZZLiveBlock", ZZLiveBlock);
            AComponent.Hidden(objTextWriter, "LOGON_LANG", LOGON_LANG);
            AComponent.Hidden(objTextWriter, "ZZVIEW_STATUS_CODE", WindowsStatus["ZZVIEW_STATUS_CODE"]);
            AComponent.Hidden(objTextWriter, "ZZVIEW_STAGEU_CODE", WindowsStatus["ZZVIEW_STAGEU_CODE"]);
            AComponent.Hidden(objTextWriter, "IsPostBack", "True");
            foreach (string cName in new[] { "ZZEventArgs", "ZZEventOpts", "ZZEventStatus", "ZZEventStage" })
            {
                AComponent.Hidden(objTextWriter, cName, "");
            }
            _Panels.Render(objTextWriter);

            foreach (LogisticException oException in Exceptions ?? new List<LogisticException>())
            {
                objTextWriter.Write("<p class=\"ZZException\">" + AComponent.Encode(oException.Logistic + " " + oException.Refx) + "</p>");
            }

            objTextWriter.Write("<p class=\"ZZToolBar\">");
            foreach (VContexts oButton in _ToolBar.BTNS ?? new List<VContexts>())
            {
                if (!Lists(oButton.getValue("VIEW_STATUS_CODE"), cView)) continue;
                objTextWriter.Write("<button type=\"button\" onclick=\"ZZPost('" + oButton.getValue("EVENT_ARGS") + "','" + oButton.getValue("EVENT_STATUS") + "')\">" +
                    AComponent.Encode(oCaptions.Caption(UID_CODE, oButton.getValue("LABEL_ID"))) + "</button>");
            }
            objTextWriter.Write("</p>");

            if (_Lookup != null) _Lookup.Render(objTextWriter, oCaptions.Caption(UID_CODE, "lbl_Find"));
            if (_Form != null) _Form.Render(objTextWriter, cView, Trans);
            foreach (WebCellsPanel oWxfPanel in _WxfPanels)
            {
                oWxfPanel.Render(objTextWriter);
            }
            objTextWriter.Write("</form></body></html>");
        }
    }

    /// <summary>
    /// The form: controls laid out by Index (NEW_LINE starts a row, COLSPAN spans cells), then the
    /// read-only AuthObject controls in call order.
    /// </summary>
    public class XForm
    {
        private readonly List<AComponent> _Objects = new List<AComponent>();
        private readonly List<AComponent> _AuthObjects = new List<AComponent>();

        public string UID_CODE { get; set; }
        public string DbName { get; set; }
        private List<VContexts> _Depends = new List<VContexts>();

        public void AddObject(AComponent objComponent) { _Objects.Add(objComponent); }
        public void AuthObject(AComponent objComponent) { _AuthObjects.Add(objComponent); }
        public void AddXDepend(List<VContexts> objDepends) { _Depends = objDepends; }

        internal void Load(HttpRequest oRequest)
        {
            foreach (AComponent objComponent in _Objects)
            {
                objComponent.Text = ZZGeneral.XRequest(oRequest, objComponent.Name);
            }
        }

        internal void Render(HtmlTextWriter objTextWriter, string cView, StreamContext oTrans)
        {
            bool bOpen = false;
            objTextWriter.Write("<table class=\"ZZForm\">");
            foreach (AComponent objComponent in _Objects.OrderBy(o => o.Index).Concat(_AuthObjects))
            {
                if (objComponent.STATUS_CODE == "HIDDEN")
                {
                    AComponent.Hidden(objTextWriter, objComponent.Name, objComponent.Text);
                    continue;
                }
                if (objComponent.NEW_LINE || !bOpen) objTextWriter.Write(bOpen ? "</tr><tr>" : "<tr>");
                bOpen = true;
                bool bEditable = !_AuthObjects.Contains(objComponent) && (cView == "ADDNEW" || cView == "UPDATE") &&
                    (objComponent.STATUS_CODE == "" || Window.Lists(objComponent.STATUS_CODE, cView));
                objTextWriter.Write("<th>" + AComponent.Encode(objComponent.Caption) + "</th><td colspan=\"" + (objComponent.COLSPAN * 2 - 1) + "\">");
                objComponent.Render(objTextWriter, bEditable, oTrans);
                objTextWriter.Write("</td>");
            }
            objTextWriter.Write(bOpen ? "</tr></table>" : "</table>");
        }
    }

    /// <summary>Toolbar buttons; the Window shows those whose VIEW_STATUS_CODE lists the view status.</summary>
    public class WebBTNS
    {
        public List<VContexts> BTNS { get; set; }
    }

    /// <summary>Panel state: values by panel and name, posted back in a hidden field per panel.</summary>
    public class WebPanels
    {
        private readonly Dictionary<string, Dictionary<string, string>> _Panels = new Dictionary<string, Dictionary<string, string>>();

        internal void Add(string cPanel)
        {
            _Panels[cPanel] = new Dictionary<string, string>();
        }

        public string this[string cPanel, string cName]
        {
            get
            {
                Dictionary<string, string> oPanel;
                string cValue;
                return _Panels.TryGetValue(cPanel, out oPanel) && oPanel.TryGetValue(cName, out cValue) ? cValue : "";
            }
            set
            {
                if (!_Panels.ContainsKey(cPanel)) Add(cPanel);
                _Panels[cPanel][cName] = value ?? "";
            }
        }

        public void setValue(string cPanel, string cName, VContexts objValue)
        {
            this[cPanel, cName] = objValue.ToString();
        }

        public VContexts getVContexts(string cPanel, string cName)
        {
            return new VContexts(this[cPanel, cName]);
        }

        internal void Load(HttpRequest oRequest)
        {
            foreach (string cPanel in _Panels.Keys.ToList())
            {
                Spliter oSpliter = new Spliter(ZZGeneral.XRequest(oRequest, "ZZPanel_" + cPanel));
                oSpliter.DecodeBase64 = true;
                oSpliter.Split();
                _Panels[cPanel] = oSpliter.Values;
            }
        }

        // Each panel: its state as Base64 "name=value" pairs, and its tab, which posts ACTIVETAB.
        internal void Render(HtmlTextWriter objTextWriter)
        {
            foreach (KeyValuePair<string, Dictionary<string, string>> oPanel in _Panels)
            {
                string cState = string.Join("|", oPanel.Value.Select(o => ZZGeneral.Base64Encoder(o.Key + "=" + o.Value)));
                AComponent.Hidden(objTextWriter, "ZZPanel_" + oPanel.Key, cState);
                objTextWriter.Write("<a class=\"ZZTab\" href=\"javascript:ZZPost('RETRIEVE:ACTIVETAB','')\">" + AComponent.Encode(oPanel.Key) + "</a>");
            }
        }
    }

    public class WebOption
    {
        private readonly List<KeyValuePair<string, string>> _Items = new List<KeyValuePair<string, string>>();

        public WebOption()
        {
            Text = "";
        }

        public string Name { get; set; }
        public string Text { get; set; }
        public string STATUS_CODE { get; set; }
        public string VIEW_STATUS_CODE { get; set; }
        public string VIEW_STAGEU_CODE { get; set; }

        public void Add(string cValue, string cCaption)
        {
            _Items.Add(new KeyValuePair<string, string>(cValue, cCaption));
        }

        // With no text the first item is chosen; HIDDEN keeps the choice in a hidden field.
        internal void Render(HtmlTextWriter objTextWriter)
        {
            string cValue = Text != "" || _Items.Count == 0 ? Text : _Items[0].Key;
            if (STATUS_CODE == "HIDDEN")
            {
                AComponent.Hidden(objTextWriter, Name, cValue);
                return;
            }
            objTextWriter.Write("<select name=\"" + Name + "\">");
            foreach (KeyValuePair<string, string> oItem in _Items)
            {
                objTextWriter.Write("<option value=\"" + AComponent.Encode(oItem.Key) + "\"" + (oItem.Key == cValue ? " selected" : "") + ">" + AComponent.Encode(oItem.Value) + "</option>");
            }
            objTextWriter.Write("</select>");
        }
    }

    /// <summary>The quick lookup: its column option, its text with the UGET values as suggestions, and Find.</summary>
    public class WebLookup
    {
        public WebLookup()
        {
            Name = "Txt_Quick_Lookup";
            Text = "";
        }

        public string Name { get; set; }
        public string Text { get; set; }
        public string UGET_CODE { get; set; }
        public string DbName { get; set; }
        public StreamContext Trans { get; set; }
        public WebOption XWebOption { get; set; }

        internal void Render(HtmlTextWriter objTextWriter, string cFind)
        {
            objTextWriter.Write("<p class=\"ZZLookup\">");
            XWebOption.Render(objTextWriter);
            objTextWriter.Write("<input type=\"text\" name=\"" + Name + "\" value=\"" + AComponent.Encode(Text) + "\" list=\"" + Name + "_List\">");
            WebBrowser.RenderList(objTextWriter, Trans, UGET_CODE, Name + "_List");
            objTextWriter.Write("<button type=\"button\" onclick=\"ZZPost('RETRIEVE:LOOKUP','')\">" + AComponent.Encode(cFind) + "</button></p>");
        }
    }

    /// <summary>
    /// The grid: rows of its USQL query with the where clauses added, ordered by the key (first
    /// column), PageSize rows of the page in VIEW_STATUS. A row posts PICKUP with its PK_DATA.
    /// </summary>
    public class WebCellsPanel
    {
        private readonly List<string> _Where = new List<string>();
        private readonly List<object> _Values = new List<object>();
        private List<VContexts> _Rows = new List<VContexts>();
        private int _Page = 1;
        private int _Pages = 1;

        public WebCellsPanel()
        {
            VIEW_STATUS = new VContexts();
        }

        public string Name { get; set; }
        public string UID_CODE { get; set; }
        public string USQL_CODE { get; set; }
        public string STATUS_CODE { get; set; }
        public string DbName { get; set; }
        public string ZZMUKI_EDITION { get; set; }
        public string VIEW_STATUS_CODE { get; set; }
        public string VIEW_STAGEU_CODE { get; set; }
        public string ZZEventArgs { get; set; }
        public string Pointer_Value { get; set; }
        public bool IsRender { get; set; }
        public bool WxfLook_Up { get; set; }
        public int PageSize { get; set; }
        public StreamContext Trans { get; set; }
        /// <summary>The grid's state; PAGE is its page.</summary>
        public VContexts VIEW_STATUS { get; set; }

        public void OnInit(HttpContext objHttpContext)
        {
            string cPage = ZZGeneral.XRequest(objHttpContext.Request, Name + "_PAGE");
            if (cPage != "") VIEW_STATUS.setValue("PAGE", cPage);
        }

        /// <summary>
        /// Rows whose column (kind "") or any of the ';' columns (kind ZZLOOKUP_ANY_COLUMN) begins
        /// with the text. Only TABLE.COLUMN names are used; with none, no row matches.
        /// </summary>
        public void AddXWhereClause(string cKind, string cColumns, string cText)
        {
            List<string> oParts = new List<string>();
            foreach (string cColumn in cKind == "ZZLOOKUP_ANY_COLUMN" ? cColumns.Split(';') : new[] { cColumns })
            {
                if (!Regex.IsMatch(cColumn, @"^\w+\.\w+$")) continue;
                oParts.Add(cColumn + " LIKE ? || '%'");
                _Values.Add(cText);
            }
            _Where.Add(oParts.Count == 0 ? "1 = 0" : "(" + string.Join(" OR ", oParts) + ")");
        }

        public void Process()
        {
            string cSql = WebBrowser.USql(Trans, USQL_CODE) + (_Where.Count > 0 ? " WHERE " + string.Join(" AND ", _Where) : "");
            int nCount = Trans.Query("SELECT COUNT(*) AS N FROM (" + cSql + ")", _Values.ToArray())[0].getInteger("N");
            _Pages = Math.Max(1, (nCount + PageSize - 1) / PageSize);
            _Page = Math.Min(Math.Max(1, VIEW_STATUS.getInteger("PAGE")), _Pages);
            _Rows = Trans.Query(cSql + " ORDER BY 1 LIMIT ? OFFSET ?", _Values.Concat(new object[] { PageSize, (_Page - 1) * PageSize }).ToArray());
        }

        internal void Render(HtmlTextWriter objTextWriter)
        {
            if (!IsRender) return;
            objTextWriter.Write("<table class=\"" + Name + "\">");
            if (_Rows.Count > 0) objTextWriter.Write("<tr>" + string.Concat(_Rows[0].Columns.Select(c => "<th>" + c + "</th>")) + "</tr>");
            foreach (VContexts oRow in _Rows)
            {
                string cKey = oRow.Columns.First();
                string cPK_DATA = ZZGeneral.Base64Encoder(cKey + "=" + oRow.getValue(cKey));
                objTextWriter.Write("<tr onclick=\"ZZPost('RETRIEVE:PICKUP','','" + cPK_DATA + "')\"" + (cPK_DATA == Pointer_Value ? " class=\"ZZPointer\"" : "") + ">" +
                    string.Concat(oRow.Columns.Select(c => "<td>" + AComponent.Encode(oRow.getValue(c)) + "</td>")) + "</tr>");
            }
            objTextWriter.Write("</table>");
            AComponent.Hidden(objTextWriter, Name + "_PAGE", _Page.ToString());
            objTextWriter.Write("<p class=\"ZZPager\">");
            for (int nPage = 1; nPage <= _Pages; nPage++)
            {
                objTextWriter.Write(nPage == _Page ? "<b>" + nPage + "</b> " : "<a href=\"javascript:ZZPage('" + Name + "'," + nPage + ")\">" + nPage + "</a> ");
            }
            objTextWriter.Write("</p>");
        }
    }
}
