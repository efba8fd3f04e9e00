// Stands in for the framework: Ixlelin.Framework (captions, settings, rights, the sign-in block,
// user-defined fields, options, dependencies, tabs and buttons), read from the framework tables
// of schema.sql, written from what the page calls.
using System.Collections.Generic;
using Dot.StreamObject;
using Ixlelin.Entity;
using Ixlelin.Framework.UI;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework
{
    /// <summary>Caption(uid, label): the page's row, else the common row (UID_CODE ''), else the label id.</summary>
    public class ZZCaptions
    {
        private readonly Dictionary<string, string> _Captions = new Dictionary<string, string>();

        public string DbName { get; set; }

        public void LoadCaption()
        {
            StreamContext oTrans = new StreamContext(DbName);
            foreach (VContexts oRow in oTrans.Query("SELECT UID_CODE, LABEL_ID, CAPTION FROM ZZCAPTION"))
            {
                _Captions[oRow.getValue("UID_CODE") + "|" + oRow.getValue("LABEL_ID")] = oRow.getValue("CAPTION");
            }
            oTrans.Close();
        }

        public string Caption(string cUID_CODE, string cLabel)
        {
            string cCaption;
            if (_Captions.TryGetValue(cUID_CODE + "|" + cLabel, out cCaption)) return cCaption;
            return _Captions.TryGetValue("|" + cLabel, out cCaption) ? cCaption : cLabel;
        }

        public string Caption(string cLabel)
        {
            return Caption("", cLabel);
        }
    }

    public class ZZSetting
    {
        public StreamContext Trans { get; set; }

        /// <summary>YES, Y or TRUE is true; with no row, the default decides.</summary>
        public bool getBoolean(string cSetting_Code, string cDefault)
        {
            List<VContexts> oRows = Trans.Query("SELECT SETTING_VALUE FROM ZZSETTING WHERE SETTING_CODE = ?", cSetting_Code);
            return new XConvert().ToBoolean(oRows.Count > 0 ? oRows[0].getValue("SETTING_VALUE") : cDefault);
        }
    }

    public class ZZDocsPermission
    {
        public StreamContext Trans { get; set; }

        public bool AccessRight(string cUID_CODE, string cLOGON_ID, string cRight_Code)
        {
            return Trans.Query("SELECT 1 FROM ZZDOCS_RIGHT WHERE UID_CODE = ? AND LOGON_ID = ? AND RIGHT_CODE = ?", cUID_CODE, cLOGON_ID, cRight_Code).Count > 0;
        }
    }

    /// <summary>
    /// Stand-in for the sign-in service: a live block is a row of ZZLIVE (LOGON_ID, LOGON_LANG);
    /// an unknown block has no logon.
    /// </summary>
    public class XLiveManagement
    {
        private static readonly XLiveManagement _Instance = new XLiveManagement();

        public static XLiveManagement getInstance()
        {
            return _Instance;
        }

        public string DbName { get; set; }

        public VContexts this[string cLiveBlock]
        {
            get
            {
                StreamContext oTrans = new StreamContext(DbName);
                List<VContexts> oRows = oTrans.Query("SELECT LOGON_ID, LOGON_LANG FROM ZZLIVE WHERE LIVE_BLOCK = ?", cLiveBlock);
                oTrans.Close();
                return oRows.Count > 0 ? oRows[0] : new VContexts();
            }
        }
    }

    /// <summary>The page's user-defined fields, by ORDINAL.</summary>
    public class ZZCDF
    {
        public string UID_CODE { get; set; }
        public StreamContext Trans { get; set; }
        public List<VContexts> ZZCDFS { get; private set; }

        public void Process()
        {
            ZZCDFS = Trans.Query("SELECT * FROM ZZCDF WHERE UID_CODE = ? ORDER BY ORDINAL", UID_CODE);
        }
    }

    public class XOption
    {
        public string UID_CODE { get; set; }
        public StreamContext Trans { get; set; }
    }

    /// <summary>Field dependencies; none are defined for this page, so Depends stays empty.</summary>
    public class XDepend
    {
        public XDepend()
        {
            Depends = new List<VContexts>();
        }

        public string UID_CODE { get; set; }
        public StreamContext Trans { get; set; }
        public List<VContexts> Depends { get; private set; }

        public void Process()
        {
        }
    }

    /// <summary>The tab of the page: one panel named after it.</summary>
    public class dbTab
    {
        public string UID_CODE { get; set; }
        public StreamContext Trans { get; set; }
        public WebPanels Panels { get; private set; }

        public void Create()
        {
            Panels = new WebPanels();
            Panels.Add(UID_CODE);
        }
    }

    /// <summary>
    /// The buttons of the named sets (BTNS_CODE, ';' between them) and class, whose
    /// DATA_STATUS_CODE is '' or the record's.
    /// </summary>
    public class ZZBTNS
    {
        public string BTNS_CODE { get; set; }
        public string UID_CODE { get; set; }
        public string BTN_CLASS_CODE { get; set; }
        public string DATA_STATUS_CODE { get; set; }
        public string VIEW_STAGEU_CODE { get; set; }
        public StreamContext Trans { get; set; }
        public List<VContexts> BTNS { get; private set; }

        public void Process()
        {
            List<object> oValues = new List<object> { BTN_CLASS_CODE, DATA_STATUS_CODE ?? "" };
            List<string> oMarks = new List<string>();
            foreach (string cSet in BTNS_CODE.Split(';'))
            {
                if (cSet == "") continue;
                oValues.Add(cSet);
                oMarks.Add("?");
            }
            BTNS = oMarks.Count == 0 ? new List<VContexts>() : Trans.Query("SELECT * FROM ZZBTNS WHERE BTN_CLASS_CODE = ? AND DATA_STATUS_CODE IN ('', ?) AND BTNS_CODE IN (" + string.Join(", ", oMarks) + ") ORDER BY ORDINAL", oValues.ToArray());
        }
    }

    /// <summary>The toolbar: the TOOLBAR buttons of the named sets.</summary>
    public class dbToolbar : ZZBTNS
    {
        public dbToolbar()
        {
            BTN_CLASS_CODE = "TOOLBAR";
        }

        public WebBTNS XWebBTNS
        {
            get
            {
                WebBTNS objWebBTNS = new WebBTNS();
                objWebBTNS.BTNS = BTNS;
                return objWebBTNS;
            }
        }
    }
}
