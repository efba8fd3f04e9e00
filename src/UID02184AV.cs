/*
 * Drives one data-entry screen on the System.Web stack: a form of lot fields plus fields defined
 * by data rows, a quick-lookup bar, a paged list panel and a toolbar, all hosted in one Window.
 * OnInit must run first, because it opens the status store, creates the StreamContext handed to
 * most helpers, and builds and registers every control. setValue then copies control text into the
 * UID02184AE entity, and getValue copies the entity back into the controls, both through the same
 * XConvert instance. Render turns the view codes, entity and lookup text into toolbar, list filter
 * and window settings, then writes the HTML.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;
using Ixlelin.Framework;
using Ixlelin.Framework.UI;
using Ixlelin.Framework.Util;
using Ixlelin.Framework.Business;
using Ixlelin.Entity;


namespace Ixlelin.UserPanel
{
    /// <summary>
    /// Not derived from Page: a caller drives it by calling OnInit with the HttpContext, then
    /// setValue or getValue as needed, then Render with its writer.
    /// </summary>
    public class UID02184AV
    {
        /// <summary>
        /// Source name given to the ZZTrace calls in OnInit and Render.
        /// </summary>
        private const string ZFILE_NAME = "UID02184AV";
        /// <summary>
        /// Copied into the list panel's ZZMUKI_EDITION during OnInit.
        /// </summary>
        private const string IXLELIN_EDITION = "MIN";
        //content attribut;
        private XForm oXForm;
        /// <summary>
        /// Created in OnInit from DbName and handed to the converter, permissions, dbTab, window,
        /// settings, lookup, option, dependency, custom-field and toolbar helpers; it stays null
        /// until OnInit has run.
        /// </summary>
        private StreamContext Trans;


        //xform
        XStatus _STATUS_DATA = new XStatus();
        /// <summary>
        /// Fixed form fields: each one's Text is what setValue reads and getValue writes, so adding
        /// a field here also needs a setup block in OnInit and a line in both of those methods.
        /// </summary>
        WebTextBox objLOTMTBM_TRANS_UDFX6 = new WebTextBox();
        WebCheckBox objLOTMTBM_CLOSE_BIT = new WebCheckBox();
        WebTextBox objLOTMTBM_ITEM_NO = new WebTextBox();
        /// <summary>
        /// Picker attached to the item number box in OnInit.
        /// </summary>
        WebBrowser objLOTMTBM_ITEM_NOBrw = new WebBrowser();
        WebTextBox objVARIABLE_ITEM_NAME01 = new WebTextBox();
        WebTextBox objVARIABLE_ITEM_NAME02 = new WebTextBox();
        WebTextBox objVARIABLE_UOM_CODE = new WebTextBox();
        WebDateBox objLOTMTBM_LOT_DATE01 = new WebDateBox();
        WebDateBox objLOTMTBM_LOT_DATE02 = new WebDateBox();
        WebDateBox objLOTMTBM_LOT_DATE03 = new WebDateBox();
        WebDateBox objLOTMTBM_LOT_DATE04 = new WebDateBox();
        WebTextBox objLOTMTBM_ODTP_CODE = new WebTextBox();
        WebTextBox objLOTMTBM_LOT_DOC = new WebTextBox();
        WebTextBox objLOTMTBM_LOT_DDC = new WebTextBox();
        WebTextBox objLOTMTBM_CCY_CODE = new WebTextBox();
        WebFloatBox objLOTMTBM_XCHG_RATE = new WebFloatBox();
        WebFloatBox objLOTMTBM_UNIT_PRICE = new WebFloatBox();
        WebFloatBox objLOTMTBM_BOOK_PRICE = new WebFloatBox();
        WebMemoBox objLOTMTBM_LOT_RMKS = new WebMemoBox();
        /// <summary>
        /// Read-only captions for security and audit values; getValue always fills their Text from
        /// the entity, but OnInit places them on the form only for users holding the SECURITY_CODE
        /// right.
        /// </summary>
        WebCaption objLOTMTBM_USECURITY_CODE1 = new WebCaption();
        WebCaption objLOTMTBM_USECURITY_CODE2 = new WebCaption();
        WebCaption objLOTMTBM_USECURITY_CODE3 = new WebCaption();
        WebCaption objLOTMTBM_USECURITY_CODE4 = new WebCaption();
        WebCaption objLOTMTBM_USECURITY_CODE5 = new WebCaption();
        WebCaption objLOTMTBM_USECURITY_CODE6 = new WebCaption();
        WebCaption objLOTMTBM_UZADD_DATE = new WebCaption();
        WebCaption objLOTMTBM_UZADD_USER = new WebCaption();
        WebCaption objLOTMTBM_UZCHG_DATE = new WebCaption();
        WebCaption objLOTMTBM_UZCHG_USER = new WebCaption();
        WebCaption objLOTMTBM_USECURITY_RIGHT = new WebCaption();
        WebCaption objLOTMTBM_USTAGE_CODE = new WebCaption();
        /// <summary>
        /// Hidden box registered in OnInit with HIDDEN status; this class never sets or reads its
        /// Text.
        /// </summary>
        WebHideBox objDATA_VFS_UXDIR_CODE = new WebHideBox();
        /// <summary>
        /// Caption showing the screen code; unlike the security captions it is registered on every
        /// OnInit.
        /// </summary>
        WebCaption objLOTMTBM_XUID_CODE = new WebCaption();


        /// <summary>
        /// Receives each control OnInit creates from a custom field row, in row order, at the same
        /// time as that control is added to the form.
        /// </summary>
        List<AComponent> _ZZCDFElect = new List<AComponent>();
        //xform end

        public List<Dot.StreamObject.LogisticException> Exceptions = new List<LogisticException>();

        //code
        private string _ATVT_CODE = "";
        /// <summary>
        /// Screen code keying captions, panels, the lookup, permissions, toolbars and the window;
        /// OnInit assigns it again with the same value.
        /// </summary>
        private string UID_CODE = "UID02184A";
        private string _DbName = "";
        /// <summary>
        /// Starting value of the DATA_STATUS_CODE property.
        /// </summary>
        private string _DATA_STATUS_CODE = "NONE";
        private string _LOGON_LANG = "";

        /// <summary>
        /// These are filled from the status store in OnInit, except the logon id, which comes from
        /// the live block; LOGON_LANG also falls back to the live block when the store has none.
        /// </summary>
        private string _ZZLiveBlock = "";
        private string _ZZEventOpts = "";
        private string _ZZVIEW_STATUS_CODE = "";
        private string _ZZVIEW_STAGEU_CODE = "";
        private string _ZZEventStatus = "";
        private string _ZZEventStage = "";
        private string _ZZEventArgs = "";
        private string _ZZLOGON_ID = "";

        /// <summary>
        /// Converter shared by setValue and getValue; OnInit gives it the live block and Trans
        /// before either method should run.
        /// </summary>
        private Ixlelin.Framework.Util.XConvert _Convert = new Ixlelin.Framework.Util.XConvert();
        private ZZCaptions _Captions = new ZZCaptions();
        /// <summary>
        /// Record being edited or shown; setValue writes into it, getValue and Render read from it,
        /// and the Entity property can swap it.
        /// </summary>
        private UID02184AE _UID02184AEntity = new UID02184AE();
        /// <summary>
        /// Checked in OnInit to decide whether the security and audit captions are placed.
        /// </summary>
        private ZZDocsPermission _DocsPermission = new ZZDocsPermission();

        /// <summary>
        /// Page container: OnInit adds panels, lookup, form and list panel and initialises it;
        /// Render sets its status, toolbar and exceptions and writes it out.
        /// </summary>
        private Window oWindow = new Window();

        /// <summary>
        /// Replaced in Render by the button set the update toolbar produces.
        /// </summary>
        private WebBTNS objWebBTNS = new WebBTNS();
        /// <summary>
        /// Paged list panel bound to query QID02184A; Render adds the lookup filter to it before
        /// processing.
        /// </summary>
        private WebCellsPanel _WebCellsPanel = new WebCellsPanel();
        /// <summary>
        /// Placeholder until OnInit swaps in the panel set dbTab creates.
        /// </summary>
        private WebPanels objWebPanels = new WebPanels();
        /// <summary>
        /// Quick lookup: its Text is the search value, while _WebOption's Text names the column,
        /// column list or any-column choice; Render reads both.
        /// </summary>
        private WebLookup _WebLookup = new WebLookup();
        private WebOption _WebOption = new WebOption();

        XEventArgs objXEventArgs = new XEventArgs();
        //code end

        public UID02184AV()
        {
        }
        
        /// <summary>
        /// Call after OnInit, which prepares _Convert and the status store used here. Only the
        /// editable fixed fields are read back; the caption fields, the hidden box and the custom
        /// field controls are not.
        /// </summary>
        public void setValue()
        {
            _UID02184AEntity.TRANS_UDFX6 = _Convert.ToString(objLOTMTBM_TRANS_UDFX6.Text);
            // On a first request (IsPostBack empty), a non-empty request value
            // lnk_LOTMTBM_TRANS_UDFX6 overrides the box: box "" and request value "T01" give
            // TRANS_UDFX6 = "T01". On a postback the box text is used as is.
            if (_STATUS_DATA["IsPostBack"] == "")
            {
                if (ZZGeneral.XRequest("lnk_LOTMTBM_TRANS_UDFX6") != "")
                {
                    _UID02184AEntity.TRANS_UDFX6 = ZZGeneral.XRequest("lnk_LOTMTBM_TRANS_UDFX6");
                }
            }
            // The check box state travels as Text and becomes the entity flag through ToBoolean;
            // getValue reverses this with ToString.
            _UID02184AEntity.CLOSE_BIT = _Convert.ToBoolean(objLOTMTBM_CLOSE_BIT.Text);
            _UID02184AEntity.ITEM_NO = _Convert.ToString(objLOTMTBM_ITEM_NO.Text);
            _UID02184AEntity.ITEM_NAME01 = _Convert.ToString(objVARIABLE_ITEM_NAME01.Text);
            _UID02184AEntity.ITEM_NAME02 = _Convert.ToString(objVARIABLE_ITEM_NAME02.Text);
            _UID02184AEntity.UOM_CODE = _Convert.ToString(objVARIABLE_UOM_CODE.Text);
            // Date boxes here and float boxes below are parsed from text; how empty or malformed
            // text is handled is up to XConvert.
            _UID02184AEntity.LOT_DATE01 = _Convert.ToDateTime(objLOTMTBM_LOT_DATE01.Text);
            _UID02184AEntity.LOT_DATE02 = _Convert.ToDateTime(objLOTMTBM_LOT_DATE02.Text);
            _UID02184AEntity.LOT_DATE03 = _Convert.ToDateTime(objLOTMTBM_LOT_DATE03.Text);
            _UID02184AEntity.LOT_DATE04 = _Convert.ToDateTime(objLOTMTBM_LOT_DATE04.Text);
            _UID02184AEntity.ODTP_CODE = _Convert.ToString(objLOTMTBM_ODTP_CODE.Text);
            _UID02184AEntity.LOT_DOC = _Convert.ToString(objLOTMTBM_LOT_DOC.Text);
            _UID02184AEntity.LOT_DDC = _Convert.ToString(objLOTMTBM_LOT_DDC.Text);
            _UID02184AEntity.CCY_CODE = _Convert.ToString(objLOTMTBM_CCY_CODE.Text);
            _UID02184AEntity.XCHG_RATE = _Convert.ToDecimal(objLOTMTBM_XCHG_RATE.Text);
            _UID02184AEntity.UNIT_PRICE = _Convert.ToDecimal(objLOTMTBM_UNIT_PRICE.Text);
            _UID02184AEntity.BOOK_PRICE = _Convert.ToDecimal(objLOTMTBM_BOOK_PRICE.Text);
            _UID02184AEntity.LOT_RMKS = _Convert.ToString(objLOTMTBM_LOT_RMKS.Text);
        }

        /// <summary>
        /// Reverse of setValue, plus it fills the read-only captions that setValue never reads
        /// back. Call after OnInit: before it, the panel write below lands in the placeholder
        /// WebPanels that OnInit replaces.
        /// </summary>
        public void getValue()
        {
            // Besides the box, TRANS_UDFX6 is published into the panel set under screen UID02184A
            // and key XTRANS_UDFX6.
            objWebPanels["UID02184A", "XTRANS_UDFX6"] = _Convert.ToString(_UID02184AEntity.TRANS_UDFX6);
            objLOTMTBM_TRANS_UDFX6.Text = _Convert.ToString(_UID02184AEntity.TRANS_UDFX6);
            objLOTMTBM_CLOSE_BIT.Text = _Convert.ToString(_UID02184AEntity.CLOSE_BIT);
            objLOTMTBM_ITEM_NO.Text = _Convert.ToString(_UID02184AEntity.ITEM_NO);
            objVARIABLE_ITEM_NAME01.Text = _Convert.ToString(_UID02184AEntity.ITEM_NAME01);
            objVARIABLE_ITEM_NAME02.Text = _Convert.ToString(_UID02184AEntity.ITEM_NAME02);
            objVARIABLE_UOM_CODE.Text = _Convert.ToString(_UID02184AEntity.UOM_CODE);
            objLOTMTBM_LOT_DATE01.Text = _Convert.ToString(_UID02184AEntity.LOT_DATE01);
            objLOTMTBM_LOT_DATE02.Text = _Convert.ToString(_UID02184AEntity.LOT_DATE02);
            objLOTMTBM_LOT_DATE03.Text = _Convert.ToString(_UID02184AEntity.LOT_DATE03);
            objLOTMTBM_LOT_DATE04.Text = _Convert.ToString(_UID02184AEntity.LOT_DATE04);
            objLOTMTBM_ODTP_CODE.Text = _Convert.ToString(_UID02184AEntity.ODTP_CODE);
            objLOTMTBM_LOT_DOC.Text = _Convert.ToString(_UID02184AEntity.LOT_DOC);
            objLOTMTBM_LOT_DDC.Text = _Convert.ToString(_UID02184AEntity.LOT_DDC);
            objLOTMTBM_CCY_CODE.Text = _Convert.ToString(_UID02184AEntity.CCY_CODE);
            objLOTMTBM_XCHG_RATE.Text = _Convert.ToString(_UID02184AEntity.XCHG_RATE);
            objLOTMTBM_UNIT_PRICE.Text = _Convert.ToString(_UID02184AEntity.UNIT_PRICE);
            objLOTMTBM_BOOK_PRICE.Text = _Convert.ToString(_UID02184AEntity.BOOK_PRICE);
            objLOTMTBM_LOT_RMKS.Text = _Convert.ToString(_UID02184AEntity.LOT_RMKS);
            // Caption fields take the entity strings directly, without _Convert; USECURITY_RIGHT
            // is the only one turned into text with ToString.
            objLOTMTBM_USECURITY_CODE1.Text = _UID02184AEntity.USECURITY_CODE1;
            objLOTMTBM_USECURITY_CODE2.Text = _UID02184AEntity.USECURITY_CODE2;
            objLOTMTBM_USECURITY_CODE3.Text = _UID02184AEntity.USECURITY_CODE3;
            objLOTMTBM_USECURITY_CODE4.Text = _UID02184AEntity.USECURITY_CODE4;
            objLOTMTBM_USECURITY_CODE5.Text = _UID02184AEntity.USECURITY_CODE5;
            objLOTMTBM_USECURITY_CODE6.Text = _UID02184AEntity.USECURITY_CODE6;
            objLOTMTBM_USECURITY_RIGHT.Text = _UID02184AEntity.USECURITY_RIGHT.ToString();
            objLOTMTBM_UZADD_DATE.Text = _UID02184AEntity.UZADD_DATE;
            objLOTMTBM_UZADD_USER.Text = _UID02184AEntity.UZADD_USER;
            objLOTMTBM_UZCHG_DATE.Text = _UID02184AEntity.UZCHG_DATE;
            objLOTMTBM_UZCHG_USER.Text = _UID02184AEntity.UZCHG_USER;
        }



        /// <summary>
        /// The order of steps matters: the status store is opened before any value is read from it,
        /// Trans exists before any helper receives it, captions are loaded before the first caption
        /// lookup, all fields are on the form before dependencies are attached, and everything is
        /// added to the window before the window's own OnInit.
        /// </summary>
        public void OnInit(System.Web.HttpContext objHttpContext)
        {
            // Same value as the field initializer.
            UID_CODE = "UID02184A";

            // Replaces any DbName the caller set before this call.
            DbName = ZZGeneral.DbName();
            // The status store must be opened here before any of the reads and writes below.
            _STATUS_DATA.OnInit(objHttpContext);
            // Screen and query codes go into the status store, which Render later hands to the
            // window; the query code matches the list panel's USQL_CODE.
            _STATUS_DATA["ZZXUID_CODE"] = UID_CODE;
            _STATUS_DATA["ZZUSQL_CODE"] = "QID02184A";
            // View and event values are restored from the status store; Render writes the two view
            // codes back before rendering.
            this.ZZEventOpts = _STATUS_DATA["ZZEventOpts"];
            this.ZZLiveBlock = _STATUS_DATA["ZZLiveBlock"];
            this.LOGON_LANG = _STATUS_DATA["LOGON_LANG"];
            this.ZZEventStatus = _STATUS_DATA["ZZEventStatus"];
            this.ZZEventStage = _STATUS_DATA["ZZEventStage"];
            this.ZZEventArgs = _STATUS_DATA["ZZEventArgs"];
            this.ZZVIEW_STATUS_CODE = _STATUS_DATA["ZZVIEW_STATUS_CODE"];
            this.ZZVIEW_STAGEU_CODE = _STATUS_DATA["ZZVIEW_STAGEU_CODE"];
            // One context per OnInit call, built from the database name just resolved.
            Trans = new StreamContext(DbName);
            ZZTrace.Debug(ZFILE_NAME, "...123456...---" + ZZLiveBlock);
            XLiveManagement LiveManagement = XLiveManagement.getInstance();
            LiveManagement.DbName = DbName;
            // The logon id comes from the live block named by ZZLiveBlock rather than the status
            // store, and is used later for the security permission check.
            this.ZZLOGON_ID = LiveManagement[ZZLiveBlock].getValue("LOGON_ID");
            // An empty language in the status store is replaced by the live block's LOGON_LANG.
            if (LOGON_LANG == "")
            {
                LOGON_LANG = LiveManagement[ZZLiveBlock].getValue("LOGON_LANG");
            }
            // The converter gets the live block and Trans here, before setValue or getValue can
            // use it.
            _Convert.ZZLiveBlock = ZZLiveBlock;
            _Convert.Trans = Trans;

            // A fresh instance replaces the field initializer's so it carries DbName before
            // LoadCaption runs.
            _Captions = new ZZCaptions();
            _Captions.DbName = DbName;
            _DocsPermission.Trans = Trans;

            // dbTab builds this screen's panel set; assigning its Panels discards anything written
            // to objWebPanels earlier.
            dbTab objdbTab = new dbTab();
            objdbTab.UID_CODE = UID_CODE;
            objdbTab.Trans = Trans;
            objdbTab.Create();
            objWebPanels = objdbTab.Panels;



            // The window receives the panel set and shares Trans, the live block and the language.
            oWindow.AddPanels(objWebPanels);
            oWindow.Trans = Trans;
            oWindow.ZZLiveBlock = ZZLiveBlock;
            oWindow.LOGON_LANG = LOGON_LANG;

            ZZSetting objZZSetting = new ZZSetting();
            objZZSetting.Trans = Trans;

            // Captions are loaded before the first Caption call below; every label on this screen
            // is read through _Captions.
            _Captions.LoadCaption();

            //lookup
            _WebOption.Name = "Txt_Quick_Field";
            // The column selector starts in VIEW status.
            _WebOption.STATUS_CODE = "VIEW";
            _WebOption.VIEW_STATUS_CODE = "VIEW";
            // "YES" is passed as the default. When the setting is on, an any-column entry is added
            // and the selector's STATUS_CODE and VIEW_STAGEU_CODE become HIDDEN instead of VIEW.
            Boolean Lookup_Any_Column = objZZSetting.getBoolean("ZZLOOKUP_ANY_COLUMN", "YES");
            if (Lookup_Any_Column)
            {
                _WebOption.Add("ZZLOOKUP_ANY_COLUMN", _Captions.Caption(UID_CODE, "lbl_ZZLOOKUP_ANY_COLUMN"));
                _WebOption.STATUS_CODE = "HIDDEN";
                _WebOption.VIEW_STAGEU_CODE = "HIDDEN";
            }

            //VFS
           _WebOption.Add("LOTMTBM.TRANS_UDFX6", _Captions.Caption(UID_CODE, "lbl_TRANS_UDFX6"));
// Together with TRANS_UDFX6 just above, these are the same seven columns Render joins into its
// any-column list; a new searchable column has to be added in both places.
_WebOption.Add("LOTMTBM.ITEM_NO", _Captions.Caption(UID_CODE, "lbl_ITEM_NO"));
_WebOption.Add("LOTMTBM.ODTP_CODE", _Captions.Caption(UID_CODE, "lbl_ODTP_CODE"));
_WebOption.Add("LOTMTBM.LOT_DOC", _Captions.Caption(UID_CODE, "lbl_LOT_DOC"));
_WebOption.Add("LOTMTBM.LOT_DDC", _Captions.Caption(UID_CODE, "lbl_LOT_DDC"));
_WebOption.Add("LOTMTBM.CCY_CODE", _Captions.Caption(UID_CODE, "lbl_CCY_CODE"));
_WebOption.Add("LOTMTBM.LOT_RMKS", _Captions.Caption(UID_CODE, "lbl_LOT_RMKS"));
            // Lookup bound to query QDD02184A, sharing Trans, DbName and the column selector, then
            // added to the window.
            _WebLookup.UGET_CODE = "QDD02184A";
            _WebLookup.Trans = Trans;
            _WebLookup.DbName = DbName;
            _WebLookup.XWebOption = _WebOption;
            oWindow.AddLookUp(_WebLookup);


            XOption objXOption = new XOption();
            objXOption.UID_CODE = UID_CODE;
            objXOption.Trans = Trans;

            // Dependencies are processed only near the end, after every control is on the form.
            XDepend objXDepend = new XDepend();
            objXDepend.UID_CODE = this.UID_CODE;
            objXDepend.Trans = Trans;

            // Custom field rows are processed after all fixed fields are placed.
            ZZCDF objCDF = new ZZCDF();
            objCDF.UID_CODE = UID_CODE;
            objCDF.Trans = Trans;

            //XForm
            oXForm = new XForm();
            // A new form per OnInit, tied to the screen code and database.
            oXForm.UID_CODE = UID_CODE;
            oXForm.DbName = DbName;
            //----------------------------objLOTMTBM_TRANS_UDFX6---------------------------------
            objLOTMTBM_TRANS_UDFX6.Name = "Txt_LOTMTBM_TRANS_UDFX6";
            // Each fixed-field block sets name, size, decimals, status, caption and layout, then
            // adds the control to the form. Index runs from 102000 to 120000 in steps of 1000,
            // with 113000 unused.
            objLOTMTBM_TRANS_UDFX6.OnBlurEvents = "";
            objLOTMTBM_TRANS_UDFX6.Length = 16;
            objLOTMTBM_TRANS_UDFX6.Height = 0;
            objLOTMTBM_TRANS_UDFX6.Decimal_Point = 0;
            // ADDNEW status here; most other fixed fields keep an empty status, and only LOT_RMKS
            // lists ADDNEW and UPDATE.
            objLOTMTBM_TRANS_UDFX6.STATUS_CODE = "ADDNEW";
            objLOTMTBM_TRANS_UDFX6.Compulsory = false;
            objLOTMTBM_TRANS_UDFX6.Caption = _Captions.Caption(UID_CODE, "lbl_TRANS_UDFX6");
            objLOTMTBM_TRANS_UDFX6.COLSPAN = 1;
            objLOTMTBM_TRANS_UDFX6.ROWSPAN = 1;
            objLOTMTBM_TRANS_UDFX6.Index = 102000;
            objLOTMTBM_TRANS_UDFX6.NEW_LINE = true;
            objLOTMTBM_TRANS_UDFX6.NEW_CELL = true;
            objLOTMTBM_TRANS_UDFX6.LINE_REVEAL = false;
            oXForm.AddObject(objLOTMTBM_TRANS_UDFX6);

            //----------------------------objLOTMTBM_CLOSE_BIT---------------------------------
            objLOTMTBM_CLOSE_BIT.Name = "Txt_LOTMTBM_CLOSE_BIT";
            objLOTMTBM_CLOSE_BIT.OnBlurEvents = "";
            // Length 0 on the check box and date boxes; fixed lengths are given to the text, float
            // and memo fields.
            objLOTMTBM_CLOSE_BIT.Length = 0;
            objLOTMTBM_CLOSE_BIT.Height = 0;
            objLOTMTBM_CLOSE_BIT.Decimal_Point = 0;
            objLOTMTBM_CLOSE_BIT.STATUS_CODE = "";
            objLOTMTBM_CLOSE_BIT.Compulsory = false;
            objLOTMTBM_CLOSE_BIT.Caption = _Captions.Caption(UID_CODE, "lbl_CLOSE_BIT");
            objLOTMTBM_CLOSE_BIT.COLSPAN = 1;
            objLOTMTBM_CLOSE_BIT.ROWSPAN = 1;
            objLOTMTBM_CLOSE_BIT.Index = 103000;
            objLOTMTBM_CLOSE_BIT.NEW_LINE = false;
            objLOTMTBM_CLOSE_BIT.NEW_CELL = true;
            objLOTMTBM_CLOSE_BIT.LINE_REVEAL = false;
            oXForm.AddObject(objLOTMTBM_CLOSE_BIT);

            //----------------------------objLOTMTBM_ITEM_NO---------------------------------
            objLOTMTBM_ITEM_NO.Name = "Txt_LOTMTBM_ITEM_NO";
            objLOTMTBM_ITEM_NO.OnBlurEvents = "";
            objLOTMTBM_ITEM_NO.Length = 18;
            objLOTMTBM_ITEM_NO.Height = 0;
            objLOTMTBM_ITEM_NO.Decimal_Point = 0;
            objLOTMTBM_ITEM_NO.STATUS_CODE = "";
            objLOTMTBM_ITEM_NO.Compulsory = false;
            objLOTMTBM_ITEM_NO.Caption = _Captions.Caption(UID_CODE, "lbl_ITEM_NO");
            // COLSPAN 4 here, on both item names, the unit code and the remarks; all other fixed
            // fields span one column.
            objLOTMTBM_ITEM_NO.COLSPAN = 4;
            objLOTMTBM_ITEM_NO.ROWSPAN = 1;
            objLOTMTBM_ITEM_NO.Index = 104000;
            objLOTMTBM_ITEM_NO.NEW_LINE = true;
            objLOTMTBM_ITEM_NO.NEW_CELL = true;
            objLOTMTBM_ITEM_NO.LINE_REVEAL = false;
            oXForm.AddObject(objLOTMTBM_ITEM_NO);
            // The item number box gets a picker bound to UGET0040A with PARTBLM.ITEM_NO as its
            // active field, and the box carries the same UGET_CODE.
            objLOTMTBM_ITEM_NO.Browser = this.objLOTMTBM_ITEM_NOBrw;
            objLOTMTBM_ITEM_NOBrw.UGET_CODE = "UGET0040A";
            objLOTMTBM_ITEM_NOBrw.Data_Viewer = "";
            objLOTMTBM_ITEM_NOBrw.ACTIVE_FIELD = "PARTBLM.ITEM_NO";
            objLOTMTBM_ITEM_NO.OnBlurEvents = "RefreshData('UGET0040A','XREF','Txt_LOTMTBM_ITEM_NO');";
            objLOTMTBM_ITEM_NO.OnBlurEvents = "RefreshData('UGET0040A','VIEW','Txt_LOTMTBM_ITEM_NO');";
            objLOTMTBM_ITEM_NO.UGET_CODE = "UGET0040A";

            //----------------------------objVARIABLE_ITEM_NAME01---------------------------------
            objVARIABLE_ITEM_NAME01.Name = "Txt_VARIABLE_ITEM_NAME01";
            objVARIABLE_ITEM_NAME01.OnBlurEvents = "";
            // Both item name fields allow 40 characters.
            objVARIABLE_ITEM_NAME01.Length = 40;
            objVARIABLE_ITEM_NAME01.Height = 0;
            objVARIABLE_ITEM_NAME01.Decimal_Point = 0;
            objVARIABLE_ITEM_NAME01.STATUS_CODE = "";
            objVARIABLE_ITEM_NAME01.Compulsory = false;
            objVARIABLE_ITEM_NAME01.Caption = _Captions.Caption(UID_CODE, "lbl_ITEM_NAME01");
            objVARIABLE_ITEM_NAME01.COLSPAN = 4;
            objVARIABLE_ITEM_NAME01.ROWSPAN = 1;
            objVARIABLE_ITEM_NAME01.Index = 105000;
            objVARIABLE_ITEM_NAME01.NEW_LINE = true;
            objVARIABLE_ITEM_NAME01.NEW_CELL = true;
            objVARIABLE_ITEM_NAME01.LINE_REVEAL = false;
            oXForm.AddObject(objVARIABLE_ITEM_NAME01);

            //----------------------------objVARIABLE_ITEM_NAME02---------------------------------
            objVARIABLE_ITEM_NAME02.Name = "Txt_VARIABLE_ITEM_NAME02";
            objVARIABLE_ITEM_NAME02.OnBlurEvents = "";
            objVARIABLE_ITEM_NAME02.Length = 40;
            objVARIABLE_ITEM_NAME02.Height = 0;
            objVARIABLE_ITEM_NAME02.Decimal_Point = 0;
            objVARIABLE_ITEM_NAME02.STATUS_CODE = "";
            objVARIABLE_ITEM_NAME02.Compulsory = false;
            objVARIABLE_ITEM_NAME02.Caption = _Captions.Caption(UID_CODE, "lbl_ITEM_NAME02");
            objVARIABLE_ITEM_NAME02.COLSPAN = 4;
            objVARIABLE_ITEM_NAME02.ROWSPAN = 1;
            objVARIABLE_ITEM_NAME02.Index = 106000;
            objVARIABLE_ITEM_NAME02.NEW_LINE = true;
            objVARIABLE_ITEM_NAME02.NEW_CELL = true;
            objVARIABLE_ITEM_NAME02.LINE_REVEAL = false;
            oXForm.AddObject(objVARIABLE_ITEM_NAME02);

            //----------------------------objVARIABLE_UOM_CODE---------------------------------
            objVARIABLE_UOM_CODE.Name = "Txt_VARIABLE_UOM_CODE";
            objVARIABLE_UOM_CODE.OnBlurEvents = "";
            objVARIABLE_UOM_CODE.Length = 6;
            objVARIABLE_UOM_CODE.Height = 0;
            objVARIABLE_UOM_CODE.Decimal_Point = 0;
            objVARIABLE_UOM_CODE.STATUS_CODE = "";
            objVARIABLE_UOM_CODE.Compulsory = false;
            objVARIABLE_UOM_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_UOM_CODE");
            objVARIABLE_UOM_CODE.COLSPAN = 4;
            objVARIABLE_UOM_CODE.ROWSPAN = 1;
            objVARIABLE_UOM_CODE.Index = 107000;
            objVARIABLE_UOM_CODE.NEW_LINE = true;
            objVARIABLE_UOM_CODE.NEW_CELL = true;
            objVARIABLE_UOM_CODE.LINE_REVEAL = false;
            oXForm.AddObject(objVARIABLE_UOM_CODE);

            //----------------------------objLOTMTBM_LOT_DATE01---------------------------------
            objLOTMTBM_LOT_DATE01.Name = "Txt_LOTMTBM_LOT_DATE01";
            objLOTMTBM_LOT_DATE01.OnBlurEvents = "";
            objLOTMTBM_LOT_DATE01.Length = 0;
            objLOTMTBM_LOT_DATE01.Height = 0;
            objLOTMTBM_LOT_DATE01.Decimal_Point = 0;
            objLOTMTBM_LOT_DATE01.STATUS_CODE = "";
            objLOTMTBM_LOT_DATE01.Compulsory = false;
            objLOTMTBM_LOT_DATE01.Caption = _Captions.Caption(UID_CODE, "lbl_LOT_DATE01");
            objLOTMTBM_LOT_DATE01.COLSPAN = 1;
            objLOTMTBM_LOT_DATE01.ROWSPAN = 1;
            objLOTMTBM_LOT_DATE01.Index = 108000;
            objLOTMTBM_LOT_DATE01.NEW_LINE = true;
            objLOTMTBM_LOT_DATE01.NEW_CELL = true;
            objLOTMTBM_LOT_DATE01.LINE_REVEAL = false;
            // Date boxes also get a shared title caption, looked up without the screen code.
            objLOTMTBM_LOT_DATE01.Title = _Captions.Caption("lbl_Date_Column_Title");
            oXForm.AddObject(objLOTMTBM_LOT_DATE01);

            //----------------------------objLOTMTBM_LOT_DATE02---------------------------------
            objLOTMTBM_LOT_DATE02.Name = "Txt_LOTMTBM_LOT_DATE02";
            objLOTMTBM_LOT_DATE02.OnBlurEvents = "";
            objLOTMTBM_LOT_DATE02.Length = 0;
            objLOTMTBM_LOT_DATE02.Height = 0;
            objLOTMTBM_LOT_DATE02.Decimal_Point = 0;
            objLOTMTBM_LOT_DATE02.STATUS_CODE = "";
            objLOTMTBM_LOT_DATE02.Compulsory = false;
            objLOTMTBM_LOT_DATE02.Caption = _Captions.Caption(UID_CODE, "lbl_LOT_DATE02");
            objLOTMTBM_LOT_DATE02.COLSPAN = 1;
            objLOTMTBM_LOT_DATE02.ROWSPAN = 1;
            objLOTMTBM_LOT_DATE02.Index = 109000;
            // NEW_LINE is false here and on CLOSE_BIT, DATE04, LOT_DDC, XCHG_RATE and BOOK_PRICE,
            // each following a field with NEW_LINE true.
            objLOTMTBM_LOT_DATE02.NEW_LINE = false;
            objLOTMTBM_LOT_DATE02.NEW_CELL = true;
            objLOTMTBM_LOT_DATE02.LINE_REVEAL = false;
            objLOTMTBM_LOT_DATE02.Title = _Captions.Caption("lbl_Date_Column_Title");
            oXForm.AddObject(objLOTMTBM_LOT_DATE02);

            //----------------------------objLOTMTBM_LOT_DATE03---------------------------------
            objLOTMTBM_LOT_DATE03.Name = "Txt_LOTMTBM_LOT_DATE03";
            objLOTMTBM_LOT_DATE03.OnBlurEvents = "";
            objLOTMTBM_LOT_DATE03.Length = 0;
            objLOTMTBM_LOT_DATE03.Height = 0;
            objLOTMTBM_LOT_DATE03.Decimal_Point = 0;
            objLOTMTBM_LOT_DATE03.STATUS_CODE = "";
            objLOTMTBM_LOT_DATE03.Compulsory = false;
            objLOTMTBM_LOT_DATE03.Caption = _Captions.Caption(UID_CODE, "lbl_LOT_DATE03");
            objLOTMTBM_LOT_DATE03.COLSPAN = 1;
            objLOTMTBM_LOT_DATE03.ROWSPAN = 1;
            objLOTMTBM_LOT_DATE03.Index = 110000;
            objLOTMTBM_LOT_DATE03.NEW_LINE = true;
            objLOTMTBM_LOT_DATE03.NEW_CELL = true;
            objLOTMTBM_LOT_DATE03.LINE_REVEAL = false;
            objLOTMTBM_LOT_DATE03.Title = _Captions.Caption("lbl_Date_Column_Title");
            oXForm.AddObject(objLOTMTBM_LOT_DATE03);

            //----------------------------objLOTMTBM_LOT_DATE04---------------------------------
            objLOTMTBM_LOT_DATE04.Name = "Txt_LOTMTBM_LOT_DATE04";
            objLOTMTBM_LOT_DATE04.OnBlurEvents = "";
            objLOTMTBM_LOT_DATE04.Length = 0;
            objLOTMTBM_LOT_DATE04.Height = 0;
            objLOTMTBM_LOT_DATE04.Decimal_Point = 0;
            objLOTMTBM_LOT_DATE04.STATUS_CODE = "";
            objLOTMTBM_LOT_DATE04.Compulsory = false;
            objLOTMTBM_LOT_DATE04.Caption = _Captions.Caption(UID_CODE, "lbl_LOT_DATE04");
            objLOTMTBM_LOT_DATE04.COLSPAN = 1;
            objLOTMTBM_LOT_DATE04.ROWSPAN = 1;
            objLOTMTBM_LOT_DATE04.Index = 111000;
            objLOTMTBM_LOT_DATE04.NEW_LINE = false;
            objLOTMTBM_LOT_DATE04.NEW_CELL = true;
            objLOTMTBM_LOT_DATE04.LINE_REVEAL = false;
            objLOTMTBM_LOT_DATE04.Title = _Captions.Caption("lbl_Date_Column_Title");
            oXForm.AddObject(objLOTMTBM_LOT_DATE04);

            //----------------------------objLOTMTBM_ODTP_CODE---------------------------------
            objLOTMTBM_ODTP_CODE.Name = "Txt_LOTMTBM_ODTP_CODE";
            objLOTMTBM_ODTP_CODE.OnBlurEvents = "";
            objLOTMTBM_ODTP_CODE.Length = 8;
            objLOTMTBM_ODTP_CODE.Height = 0;
            objLOTMTBM_ODTP_CODE.Decimal_Point = 0;
            objLOTMTBM_ODTP_CODE.STATUS_CODE = "";
            objLOTMTBM_ODTP_CODE.Compulsory = false;
            objLOTMTBM_ODTP_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_ODTP_CODE");
            objLOTMTBM_ODTP_CODE.COLSPAN = 1;
            objLOTMTBM_ODTP_CODE.ROWSPAN = 1;
            objLOTMTBM_ODTP_CODE.Index = 112000;
            objLOTMTBM_ODTP_CODE.NEW_LINE = true;
            objLOTMTBM_ODTP_CODE.NEW_CELL = true;
            objLOTMTBM_ODTP_CODE.LINE_REVEAL = false;
            oXForm.AddObject(objLOTMTBM_ODTP_CODE);

            //----------------------------objLOTMTBM_LOT_DOC---------------------------------
            objLOTMTBM_LOT_DOC.Name = "Txt_LOTMTBM_LOT_DOC";
            objLOTMTBM_LOT_DOC.OnBlurEvents = "";
            objLOTMTBM_LOT_DOC.Length = 16;
            objLOTMTBM_LOT_DOC.Height = 0;
            objLOTMTBM_LOT_DOC.Decimal_Point = 0;
            objLOTMTBM_LOT_DOC.STATUS_CODE = "";
            objLOTMTBM_LOT_DOC.Compulsory = false;
            objLOTMTBM_LOT_DOC.Caption = _Captions.Caption(UID_CODE, "lbl_LOT_DOC");
            objLOTMTBM_LOT_DOC.COLSPAN = 1;
            objLOTMTBM_LOT_DOC.ROWSPAN = 1;
            // Index jumps from 112000 to 114000 at this field.
            objLOTMTBM_LOT_DOC.Index = 114000;
            objLOTMTBM_LOT_DOC.NEW_LINE = true;
            objLOTMTBM_LOT_DOC.NEW_CELL = true;
            objLOTMTBM_LOT_DOC.LINE_REVEAL = false;
            oXForm.AddObject(objLOTMTBM_LOT_DOC);

            //----------------------------objLOTMTBM_LOT_DDC---------------------------------
            objLOTMTBM_LOT_DDC.Name = "Txt_LOTMTBM_LOT_DDC";
            objLOTMTBM_LOT_DDC.OnBlurEvents = "";
            objLOTMTBM_LOT_DDC.Length = 18;
            objLOTMTBM_LOT_DDC.Height = 0;
            objLOTMTBM_LOT_DDC.Decimal_Point = 0;
            objLOTMTBM_LOT_DDC.STATUS_CODE = "";
            objLOTMTBM_LOT_DDC.Compulsory = false;
            objLOTMTBM_LOT_DDC.Caption = _Captions.Caption(UID_CODE, "lbl_LOT_DDC");
            objLOTMTBM_LOT_DDC.COLSPAN = 1;
            objLOTMTBM_LOT_DDC.ROWSPAN = 1;
            objLOTMTBM_LOT_DDC.Index = 115000;
            objLOTMTBM_LOT_DDC.NEW_LINE = false;
            objLOTMTBM_LOT_DDC.NEW_CELL = true;
            objLOTMTBM_LOT_DDC.LINE_REVEAL = false;
            oXForm.AddObject(objLOTMTBM_LOT_DDC);

            //----------------------------objLOTMTBM_CCY_CODE---------------------------------
            objLOTMTBM_CCY_CODE.Name = "Txt_LOTMTBM_CCY_CODE";
            objLOTMTBM_CCY_CODE.OnBlurEvents = "";
            objLOTMTBM_CCY_CODE.Length = 3;
            objLOTMTBM_CCY_CODE.Height = 0;
            objLOTMTBM_CCY_CODE.Decimal_Point = 0;
            objLOTMTBM_CCY_CODE.STATUS_CODE = "";
            objLOTMTBM_CCY_CODE.Compulsory = false;
            objLOTMTBM_CCY_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_CCY_CODE");
            objLOTMTBM_CCY_CODE.COLSPAN = 1;
            objLOTMTBM_CCY_CODE.ROWSPAN = 1;
            objLOTMTBM_CCY_CODE.Index = 116000;
            objLOTMTBM_CCY_CODE.NEW_LINE = true;
            objLOTMTBM_CCY_CODE.NEW_CELL = true;
            objLOTMTBM_CCY_CODE.LINE_REVEAL = false;
            oXForm.AddObject(objLOTMTBM_CCY_CODE);

            //----------------------------objLOTMTBM_XCHG_RATE---------------------------------
            objLOTMTBM_XCHG_RATE.Name = "Txt_LOTMTBM_XCHG_RATE";
            objLOTMTBM_XCHG_RATE.OnBlurEvents = "";
            objLOTMTBM_XCHG_RATE.Length = 18;
            objLOTMTBM_XCHG_RATE.Height = 0;
            // Five decimal places for the rate; both price fields below use two.
            objLOTMTBM_XCHG_RATE.Decimal_Point = 5;
            objLOTMTBM_XCHG_RATE.STATUS_CODE = "";
            objLOTMTBM_XCHG_RATE.Compulsory = false;
            objLOTMTBM_XCHG_RATE.Caption = _Captions.Caption(UID_CODE, "lbl_XCHG_RATE");
            objLOTMTBM_XCHG_RATE.COLSPAN = 1;
            objLOTMTBM_XCHG_RATE.ROWSPAN = 1;
            objLOTMTBM_XCHG_RATE.Index = 117000;
            objLOTMTBM_XCHG_RATE.NEW_LINE = false;
            objLOTMTBM_XCHG_RATE.NEW_CELL = true;
            objLOTMTBM_XCHG_RATE.LINE_REVEAL = false;
            oXForm.AddObject(objLOTMTBM_XCHG_RATE);

            //----------------------------objLOTMTBM_UNIT_PRICE---------------------------------
            objLOTMTBM_UNIT_PRICE.Name = "Txt_LOTMTBM_UNIT_PRICE";
            objLOTMTBM_UNIT_PRICE.OnBlurEvents = "";
            objLOTMTBM_UNIT_PRICE.Length = 18;
            objLOTMTBM_UNIT_PRICE.Height = 0;
            objLOTMTBM_UNIT_PRICE.Decimal_Point = 2;
            objLOTMTBM_UNIT_PRICE.STATUS_CODE = "";
            objLOTMTBM_UNIT_PRICE.Compulsory = false;
            objLOTMTBM_UNIT_PRICE.Caption = _Captions.Caption(UID_CODE, "lbl_UNIT_PRICE");
            objLOTMTBM_UNIT_PRICE.COLSPAN = 1;
            objLOTMTBM_UNIT_PRICE.ROWSPAN = 1;
            objLOTMTBM_UNIT_PRICE.Index = 118000;
            objLOTMTBM_UNIT_PRICE.NEW_LINE = true;
            objLOTMTBM_UNIT_PRICE.NEW_CELL = true;
            objLOTMTBM_UNIT_PRICE.LINE_REVEAL = false;
            oXForm.AddObject(objLOTMTBM_UNIT_PRICE);

            //----------------------------objLOTMTBM_BOOK_PRICE---------------------------------
            objLOTMTBM_BOOK_PRICE.Name = "Txt_LOTMTBM_BOOK_PRICE";
            objLOTMTBM_BOOK_PRICE.OnBlurEvents = "";
            objLOTMTBM_BOOK_PRICE.Length = 18;
            objLOTMTBM_BOOK_PRICE.Height = 0;
            objLOTMTBM_BOOK_PRICE.Decimal_Point = 2;
            objLOTMTBM_BOOK_PRICE.STATUS_CODE = "";
            objLOTMTBM_BOOK_PRICE.Compulsory = false;
            objLOTMTBM_BOOK_PRICE.Caption = _Captions.Caption(UID_CODE, "lbl_BOOK_PRICE");
            objLOTMTBM_BOOK_PRICE.COLSPAN = 1;
            objLOTMTBM_BOOK_PRICE.ROWSPAN = 1;
            objLOTMTBM_BOOK_PRICE.Index = 119000;
            objLOTMTBM_BOOK_PRICE.NEW_LINE = false;
            objLOTMTBM_BOOK_PRICE.NEW_CELL = true;
            objLOTMTBM_BOOK_PRICE.LINE_REVEAL = false;
            oXForm.AddObject(objLOTMTBM_BOOK_PRICE);

            //----------------------------objLOTMTBM_LOT_RMKS---------------------------------
            objLOTMTBM_LOT_RMKS.Name = "Txt_LOTMTBM_LOT_RMKS";
            objLOTMTBM_LOT_RMKS.OnBlurEvents = "";
            objLOTMTBM_LOT_RMKS.Length = 60;
            objLOTMTBM_LOT_RMKS.Height = 0;
            objLOTMTBM_LOT_RMKS.Decimal_Point = 0;
            // Remarks is the only fixed field whose status lists both ADDNEW and UPDATE; it is a
            // memo box with Length 60.
            objLOTMTBM_LOT_RMKS.STATUS_CODE = "ADDNEW,UPDATE";
            objLOTMTBM_LOT_RMKS.Compulsory = false;
            objLOTMTBM_LOT_RMKS.Caption = _Captions.Caption(UID_CODE, "lbl_LOT_RMKS");
            objLOTMTBM_LOT_RMKS.COLSPAN = 4;
            objLOTMTBM_LOT_RMKS.ROWSPAN = 1;
            objLOTMTBM_LOT_RMKS.Index = 120000;
            objLOTMTBM_LOT_RMKS.NEW_LINE = true;
            objLOTMTBM_LOT_RMKS.NEW_CELL = true;
            objLOTMTBM_LOT_RMKS.LINE_REVEAL = false;
            oXForm.AddObject(objLOTMTBM_LOT_RMKS);



            // Loads the custom field rows, then builds one control per row.
            objCDF.Process();
            foreach (VContexts objItem in objCDF.ZZCDFS)
            {

                AComponent item;
                // Control type from CDF_TP_CODE: "D" gives a date box, "L" a check box, "N" a
                // float box, and any other value, including empty, a text box.
                if (objItem.getValue("CDF_TP_CODE") == "D")
                {
                    item = new WebDateBox();
                }
                else if (objItem.getValue("CDF_TP_CODE") == "L")
                {
                    item = new WebCheckBox();
                }
                else if (objItem.getValue("CDF_TP_CODE") == "N")
                {
                    item = new WebFloatBox();
                }
                else
                {
                    item = new WebTextBox();
                }
                // CDF_CODE "A1" gives the name Txt_CDF_A1; two rows with the same code would
                // produce two controls sharing one name.
                item.Name = "Txt_CDF_" + objItem.getValue("CDF_CODE");
                item.Length = objItem.getInteger("CDF_LENGTH");
                // Height 1 for custom fields, where the fixed fields use 0.
                item.Height = 1;
                item.Decimal_Point = objItem.getInteger("DECIMAL_POINT");
                item.STATUS_CODE = objItem.getValue("STATUS_CODE");
                // Required is the inverse of COLUMN_NULLABLE: a row with COLUMN_NULLABLE false
                // yields a compulsory field.
                item.Compulsory = !objItem.getBoolean("COLUMN_NULLABLE");
                // A LABEL_ID is resolved through the captions; without one, the row's CDF_NAME01
                // text is shown as is.
                if (objItem.getValue("LABEL_ID") != "")
                {
                    item.Caption = _Captions.Caption(UID_CODE, objItem.getValue("LABEL_ID"));
                }
                else
                {
                    item.Caption = objItem.getValue("CDF_NAME01");
                }
                item.COLSPAN = 1;
                item.ROWSPAN = 1;
                // Index comes from the row's ORDINAL; the fixed fields above use 102000 to 120000.
                item.Index = objItem.getInteger("ORDINAL");
                item.NEW_LINE = true;
                item.NEW_CELL = true;
                item.LINE_REVEAL = false;
                // Each control is kept in _ZZCDFElect as well as on the form.
                this._ZZCDFElect.Add(item);
                oXForm.AddObject(item);

            }

            //**********************Docs Security******************************

            if (_DocsPermission.AccessRight(UID_CODE, this.ZZLOGON_ID, "SECURITY_CODE"))
            {
                // Only users with the SECURITY_CODE right on this screen get these captions, each
                // placed through AuthObject rather than AddObject. Without that right they are
                // never named or captioned here, though getValue still sets their Text.
                objLOTMTBM_USECURITY_CODE1.NEW_LINE = true;
                objLOTMTBM_USECURITY_CODE1.Name = "Txt_LOTMTBM_USECURITY_CODE1";
                objLOTMTBM_USECURITY_CODE1.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE1");
                oXForm.AuthObject(objLOTMTBM_USECURITY_CODE1);
                objLOTMTBM_USECURITY_CODE2.Name = "Txt_LOTMTBM_USECURITY_CODE2";
                objLOTMTBM_USECURITY_CODE2.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE2");
                oXForm.AuthObject(objLOTMTBM_USECURITY_CODE2);
                // NEW_LINE is set true on codes 1, 3 and 5, the right, the add date and the change
                // date; codes 2, 4, 6 and the two user captions leave it unset.
                objLOTMTBM_USECURITY_CODE3.NEW_LINE = true;
                objLOTMTBM_USECURITY_CODE3.Name = "Txt_LOTMTBM_USECURITY_CODE3";
                objLOTMTBM_USECURITY_CODE3.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE3");
                oXForm.AuthObject(objLOTMTBM_USECURITY_CODE3);
                objLOTMTBM_USECURITY_CODE4.Name = "Txt_LOTMTBM_USECURITY_CODE4";
                objLOTMTBM_USECURITY_CODE4.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE4");
                oXForm.AuthObject(objLOTMTBM_USECURITY_CODE4);
                objLOTMTBM_USECURITY_CODE5.NEW_LINE = true;
                objLOTMTBM_USECURITY_CODE5.Name = "Txt_LOTMTBM_USECURITY_CODE5";
                objLOTMTBM_USECURITY_CODE5.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE5");
                oXForm.AuthObject(objLOTMTBM_USECURITY_CODE5);
                objLOTMTBM_USECURITY_CODE6.Name = "Txt_LOTMTBM_USECURITY_CODE6";
                objLOTMTBM_USECURITY_CODE6.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE6");
                oXForm.AuthObject(objLOTMTBM_USECURITY_CODE6);
                objLOTMTBM_USECURITY_RIGHT.NEW_LINE = true;
                objLOTMTBM_USECURITY_RIGHT.Name = "Txt_LOTMTBM_USECURITY_RIGHT";
                objLOTMTBM_USECURITY_RIGHT.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_RIGHT");
                oXForm.AuthObject(objLOTMTBM_USECURITY_RIGHT);
                // The stage caption is the one set explicitly to NEW_LINE false; Render fills its
                // Text from the view stage code.
                objLOTMTBM_USTAGE_CODE.NEW_LINE = false;
                objLOTMTBM_USTAGE_CODE.Name = "Txt_LOTMTBM_USTAGE_CODE";
                objLOTMTBM_USTAGE_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_USTAGE_CODE");
                oXForm.AuthObject(objLOTMTBM_USTAGE_CODE);
                objLOTMTBM_UZADD_DATE.NEW_LINE = true;
                objLOTMTBM_UZADD_DATE.Name = "Txt_LOTMTBM_UZADD_DATE";
                objLOTMTBM_UZADD_DATE.Caption = _Captions.Caption(UID_CODE, "lbl_UZADD_DATE");
                oXForm.AuthObject(objLOTMTBM_UZADD_DATE);
                objLOTMTBM_UZADD_USER.Name = "Txt_LOTMTBM_UZADD_USER";
                objLOTMTBM_UZADD_USER.Caption = _Captions.Caption(UID_CODE, "lbl_UZADD_USER");
                oXForm.AuthObject(objLOTMTBM_UZADD_USER);
                objLOTMTBM_UZCHG_DATE.NEW_LINE = true;
                objLOTMTBM_UZCHG_DATE.Name = "Txt_LOTMTBM_UZCHG_DATE";
                objLOTMTBM_UZCHG_DATE.Caption = _Captions.Caption(UID_CODE, "lbl_UZCHG_DATE");
                oXForm.AuthObject(objLOTMTBM_UZCHG_DATE);
                objLOTMTBM_UZCHG_USER.Name = "Txt_LOTMTBM_UZCHG_USER";
                objLOTMTBM_UZCHG_USER.Caption = _Captions.Caption(UID_CODE, "lbl_UZCHG_USER");
                oXForm.AuthObject(objLOTMTBM_UZCHG_USER);
            }


            // Hidden field with Index 102002, between TRANS_UDFX6 (102000) and CLOSE_BIT (103000).
            objDATA_VFS_UXDIR_CODE.Name = "Txt_DATA_VFS_UXDIR_CODE";
            objDATA_VFS_UXDIR_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_UXDIR_CODE");
            objDATA_VFS_UXDIR_CODE.NEW_CELL = true;
            objDATA_VFS_UXDIR_CODE.NEW_LINE = true;
            objDATA_VFS_UXDIR_CODE.Index = 102002;
            objDATA_VFS_UXDIR_CODE.STATUS_CODE = "HIDDEN";
            oXForm.AddObject(objDATA_VFS_UXDIR_CODE);

            objLOTMTBM_XUID_CODE.NEW_LINE = true;
            objLOTMTBM_XUID_CODE.Name = "Txt_LOTMTBM_XUID_CODE";
            objLOTMTBM_XUID_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_XUID_CODE");
            // Fixed text equal to UID_CODE.
            objLOTMTBM_XUID_CODE.Text = "UID02184A";
            oXForm.AuthObject(objLOTMTBM_XUID_CODE);

            _Captions.Caption(UID_CODE, "lbl_XUID_CODE");

            // Dependencies are attached after every fixed and custom control is on the form.
            objXDepend.Process();

            oXForm.AddXDepend(objXDepend.Depends);

            // The form goes into the window only once it is complete.
            oWindow.AddWebForm(oXForm);
            //---------版本參數設定---------
            _WebCellsPanel.ZZMUKI_EDITION = IXLELIN_EDITION;
            // List panel: query QID02184A, matching the ZZUSQL_CODE stored earlier, 15 rows per
            // page, starting in VIEW status.
            _WebCellsPanel.Name = "Wxf";
            _WebCellsPanel.UID_CODE = UID_CODE;
            _WebCellsPanel.USQL_CODE = "QID02184A";
            _WebCellsPanel.STATUS_CODE = "VIEW";
            _WebCellsPanel.IsRender = true;
            _WebCellsPanel.DbName = DbName;
            _WebCellsPanel.PageSize = 15;
            // WxfLook_Up is set after the panel's own OnInit.
            _WebCellsPanel.OnInit(objHttpContext);
            _WebCellsPanel.WxfLook_Up = true;
            // The list panel is added to the window only when it has a query code.
            if (_WebCellsPanel.USQL_CODE != "")
            {
                oWindow.AddWxfPanel(_WebCellsPanel);
            }

            // The window is initialised last, after panels, lookup, form and list panel are in
            // place.
            oWindow.DbName = DbName;
            oWindow.OnInit(objHttpContext);



        }


        /// <summary>
        /// Requires OnInit first. Any change to the entity, lookup text, column choice or view
        /// codes must happen before this call, because they are read here to build the toolbar, the
        /// list filter and the window state.
        /// </summary>
        public void Render(HtmlTextWriter objTextWriter)
        {
            // The list panel's view status and the stage code are published into the panel set for
            // this screen.
            objWebPanels.setValue("UID02184A", "view_status", _WebCellsPanel.VIEW_STATUS);

            objWebPanels["UID02184A", "stage"] = ZZVIEW_STAGEU_CODE;

            // The update toolbar is built from the entity's DATA_STATUS_CODE, and its button set
            // replaces objWebBTNS before it is added to the window.
            dbToolbar objToolbar = new dbToolbar();
            objToolbar.BTNS_CODE = "UPDATE;";
            objToolbar.UID_CODE = UID_CODE;
            objToolbar.Trans = Trans;
            objToolbar.DATA_STATUS_CODE = _UID02184AEntity.DATA_STATUS_CODE;
            objToolbar.Process();
            this.objWebBTNS = objToolbar.XWebBTNS;

            ZZBTNS objBTNS = new ZZBTNS();
            objBTNS.BTNS_CODE = "UID02184A_FUNS;Basic_VFS";
            objBTNS.UID_CODE = UID_CODE;
            objBTNS.BTN_CLASS_CODE = "FUNS";
            objBTNS.Trans = Trans;
            objBTNS.DATA_STATUS_CODE = _UID02184AEntity.DATA_STATUS_CODE;
            objBTNS.Process();
            if (objBTNS.BTNS != null)
            {
            }
            ZZBTNS objBTNS_Print = new ZZBTNS();
            objBTNS_Print.BTNS_CODE = "ADVANCE;UID02184A";
            objBTNS_Print.UID_CODE = UID_CODE;
            objBTNS_Print.BTN_CLASS_CODE = "PRINT";
            objBTNS_Print.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;
            objBTNS_Print.Trans = Trans;
            objBTNS_Print.DATA_STATUS_CODE = _UID02184AEntity.DATA_STATUS_CODE;
            objBTNS_Print.Process();
            if (objBTNS_Print.BTNS != null)
            {
            }
            //-------------------------------

            oWindow.AddToolBar(this.objWebBTNS);
            // The stage caption shows the current view stage whether or not it was placed on the
            // form.
            objLOTMTBM_USTAGE_CODE.Text = ZZVIEW_STAGEU_CODE;

            // The view codes are written back into the status store, which becomes WindowsStatus
            // below; these are the keys OnInit reads them from.
            _STATUS_DATA["ZZVIEW_STATUS_CODE"] = ZZVIEW_STATUS_CODE;
            _STATUS_DATA["ZZVIEW_STAGEU_CODE"] = ZZVIEW_STAGEU_CODE;
            oWindow.VIEW_STATUS_CODE = ZZVIEW_STATUS_CODE;
            oWindow.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;
            _WebCellsPanel.Trans = Trans;
            _WebCellsPanel.VIEW_STATUS_CODE = ZZVIEW_STATUS_CODE;
            _WebCellsPanel.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;
            _WebCellsPanel.ZZEventArgs = ZZEventArgs;
            // The list panel's pointer is the entity's PK_DATA.
            _WebCellsPanel.Pointer_Value = this._UID02184AEntity.PK_DATA;

            if (_WebCellsPanel.USQL_CODE != "")
            {
                // A where clause is added only when both the column choice and the search text are
                // non-empty.
                if (_WebOption.Text != "" && _WebLookup.Text != "")
                {
                    // Same seven columns as the lookup options in OnInit, each preceded by ';',
                    // giving ";LOTMTBM.TRANS_UDFX6;LOTMTBM.ITEM_NO;...;LOTMTBM.LOT_RMKS".
                    string Option_Str = "";
                    Option_Str += ";LOTMTBM.TRANS_UDFX6";
Option_Str += ";LOTMTBM.ITEM_NO";
Option_Str += ";LOTMTBM.ODTP_CODE";
Option_Str += ";LOTMTBM.LOT_DOC";
Option_Str += ";LOTMTBM.LOT_DDC";
Option_Str += ";LOTMTBM.CCY_CODE";
Option_Str += ";LOTMTBM.LOT_RMKS";
                    ZZTrace.Error(ZFILE_NAME, "lookup_xxxxxx" + _WebOption.Text);
                    // Three cases: text containing ';' is already a column list and goes as an
                    // any-column clause; exactly ZZLOOKUP_ANY_COLUMN expands to Option_Str;
                    // anything else is one column, so "LOTMTBM.ITEM_NO" with search "A100" calls
                    // AddXWhereClause("", "LOTMTBM.ITEM_NO", "A100").
                    if (_WebOption.Text.IndexOf(";") >= 0)
                    {
                        _WebCellsPanel.AddXWhereClause("ZZLOOKUP_ANY_COLUMN", _WebOption.Text, _WebLookup.Text);
                    }
                    else if (_WebOption.Text == "ZZLOOKUP_ANY_COLUMN")
                    {
                        _WebCellsPanel.AddXWhereClause("ZZLOOKUP_ANY_COLUMN", Option_Str, _WebLookup.Text);
                    }
                    else
                    {
                        _WebCellsPanel.AddXWhereClause("", _WebOption.Text, _WebLookup.Text);
                    }
                }

            }
            // Processed only after its where clause, pointer and view codes are set.
            _WebCellsPanel.Process();
            // The window receives the status store, screen code, an empty template, Trans and the
            // exception list just before writing.
            oWindow.WindowsStatus = _STATUS_DATA;
            oWindow.UID_CODE = "UID02184A";
            oWindow.Template = "";
            oWindow.Trans = Trans;
            // Entries a caller adds to Exceptions before Render reach the window here.
            oWindow.Exceptions = Exceptions;
            oWindow.Render(objTextWriter);
        }

        /// <summary>
        /// The record setValue fills and getValue reads; assigning a new one before getValue or
        /// Render changes what is shown, the toolbar status and the list pointer.
        /// </summary>
        public UID02184AE Entity
        {
            get
            {
                return _UID02184AEntity;
            }
            set
            {
                _UID02184AEntity = value;
            }
        }

        /// <summary>
        /// Search text; Render filters only when this and ZZWebOption are both non-empty.
        /// </summary>
        public string ZZLookup
        {
            get
            {
                return _WebLookup.Text;
            }
            set
            {
                _WebLookup.Text = value;
            }
        }
        /// <summary>
        /// Column choice for the lookup: a single column name, a ';'-separated list, or
        /// ZZLOOKUP_ANY_COLUMN.
        /// </summary>
        public string ZZWebOption
        {
            get
            {
                return _WebOption.Text;
            }
            set
            {
                _WebOption.Text = value;
            }
        }
        /// <summary>
        /// The paged list panel, with its query and page size set in OnInit.
        /// </summary>
        public WebCellsPanel ZZWxfPanel { get { return _WebCellsPanel; } }
        /// <summary>
        /// OnInit replaces the panel set with the one from dbTab, so a value assigned before OnInit
        /// is discarded.
        /// </summary>
        public WebPanels ZZPanels
        {
            get
            {
                return objWebPanels;
            }
            set
            {
                objWebPanels = value;
            }
        }

        #region 屬性



        /// <summary>
        /// OnInit overwrites this with ZZGeneral.DbName() and passes it to the StreamContext, live
        /// management, captions, lookup, form, list panel and window.
        /// </summary>
        public string DbName
        {
            get
            {
                return _DbName;
            }
            set
            {
                _DbName = value;
            }
        }
        /// <summary>
        /// Loaded from the status store in OnInit; it selects the live block for logon id and
        /// language and is handed to the converter and the window.
        /// </summary>
        public string ZZLiveBlock
        {
            get
            {
                return _ZZLiveBlock;
            }
            set
            {
                _ZZLiveBlock = value;
            }
        }
        /// <summary>
        /// Set in OnInit from the live block and used for the SECURITY_CODE access check.
        /// </summary>
        public string ZZLOGON_ID
        {
            get
            {
                return _ZZLOGON_ID;
            }
            set
            {
                _ZZLOGON_ID = value;
            }
        }
        /// <summary>
        /// Loaded from the status store in OnInit.
        /// </summary>
        public string ZZEventOpts
        {
            get
            {
                return _ZZEventOpts;
            }
            set
            {
                _ZZEventOpts = value;
            }
        }
        /// <summary>
        /// Given to the window and list panel in Render and written back to the status store there.
        /// </summary>
        public string ZZVIEW_STATUS_CODE
        {
            get
            {
                return _ZZVIEW_STATUS_CODE;
            }
            set
            {
                _ZZVIEW_STATUS_CODE = value;
            }
        }
        /// <summary>
        /// Given to the window and list panel in Render, shown in the stage caption, stored under
        /// the panel key "stage", and written back to the status store.
        /// </summary>
        public string ZZVIEW_STAGEU_CODE
        {
            get
            {
                return _ZZVIEW_STAGEU_CODE;
            }
            set
            {
                _ZZVIEW_STAGEU_CODE = value;
            }
        }
        /// <summary>
        /// Loaded from the status store in OnInit.
        /// </summary>
        public string ZZEventStatus
        {
            get
            {
                return _ZZEventStatus;
            }
            set
            {
                _ZZEventStatus = value;
            }
        }
        public string ZZEventStage
        {
            get
            {
                return _ZZEventStage;
            }
            set
            {
                _ZZEventStage = value;
            }
        }
        /// <summary>
        /// Loaded from the status store in OnInit and passed to the list panel in Render.
        /// </summary>
        public string ZZEventArgs
        {
            get
            {
                return _ZZEventArgs;
            }
            set
            {
                _ZZEventArgs = value;
            }
        }
        /// <summary>
        /// Taken from the status store, or from the live block when the store has none, and given
        /// to the window.
        /// </summary>
        public string LOGON_LANG
        {
            get
            {
                return _LOGON_LANG;
            }
            set
            {
                _LOGON_LANG = value;
            }
        }
        public string ATVT_CODE
        {
            get
            {
                return _ATVT_CODE;
            }
            set
            {
                _ATVT_CODE = value;
            }
        }
        /// <summary>
        /// Starts as "NONE"; Render's toolbar uses the entity's DATA_STATUS_CODE, not this
        /// property.
        /// </summary>
        public string DATA_STATUS_CODE
        {
            get
            {
                return _DATA_STATUS_CODE;
            }
            set
            {
                _DATA_STATUS_CODE = value;
            }
        }
        #endregion
    }
}
