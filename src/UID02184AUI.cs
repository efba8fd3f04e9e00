/*
 * Drives one web screen for the lot entity. OnInit copies view values into the base action and the
 * model. Process opens a writable StreamContext, hands it to the model and runs base.Process
 * inside a try that rolls back on any exception and always closes. Render calls the view's
 * getValue before it draws. Each action handler passes the view's entity to the matching model
 * method and copies the returned Exceptions to the view. Default, AddNew and Update commit and
 * replace the view entity only when no exceptions come back, and retrieves replace it only on a
 * "Verified" status. OnRetrieve first prepares lookup, pickup or tab-restore state in a shared
 * XEventArgs and in the view's ZZPanels store.
 */
using Dot.StreamObject;
using Ixlelin.Framework;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.Ent;
using Ixlelin.Framework.UI;
using Ixlelin.Framework.UI.ZZWeb;
using Ixlelin.Framework.Util;
using Ixlelin.MasterNav;
using System;
using System.Web;
using System.Web.UI;
namespace Ixlelin.UserPanel
{
	/// <summary>
	/// Represents a strongly typed entity User Interface.
	/// </summary>
	/// <remarks>
	/// </remarks>
	public class UID02184AUI : BaseAction
	{
        /// <summary>
        /// Source tag passed to every ZZTrace call in this class.
        /// </summary>
        private const string ZFILE_NAME = "UID02184AC";
        private const string IXLELIN_EDITION = "MIN";
        /// <summary>
        /// A single XEventArgs instance is reused for the life of this object. Events, STATUS_CODE
        /// and Sender set by OnUserDef are still on it when a later OnRetrieve on the same instance
        /// calls Retrieves.
        /// </summary>
        Ixlelin.Framework.Business.XEventArgs _XEventArgs = new XEventArgs();      //*019* CHANGE
        /// <summary>
        /// Process gives this model the transaction and ZZLiveBlock and calls Initialize before
        /// base.Process runs.
        /// </summary>
        UID02184AM _UID02184AM = new UID02184AM();                              //*019* CHANGE
        Ixlelin.Framework.UI.WebLookup objWebLookup = new Ixlelin.Framework.UI.WebLookup();
        Ixlelin.Framework.UI.WebOption objWebOption = new Ixlelin.Framework.UI.WebOption();
        WebCellsPanel oWebWxfPanel = new WebCellsPanel();                       //*020*
        //---------------------------------------------------
        // Class Constructors
        //---------------------------------------------------
        // 		
        ZZCaptions _Captions = new ZZCaptions();
        UID02184AV _UID02184AV = new UID02184AV();

		public UID02184AUI()
		{
            // Replaces the panel created by the field initializer with the one the view returns,
            // so the ACTIVETAB branch sets VIEW_STATUS on the view's panel.
            oWebWxfPanel = _UID02184AV.ZZWxfPanel;
		}

        public override void OnRetrieve(string cDefined_Code)
        {
            // The defined code is recorded for every retrieve. Codes such as "NEXT", which match
            // none of the branches below, go straight to Retrieves with the view entity unchanged.
            _XEventArgs.UDEF_CODE = cDefined_Code;

            UID02184AE objEnt = _UID02184AV.Entity;

            // ZZWebOption picks one of three lookup modes. Empty searches TRANS_UDFX6, a column
            // name searches that column, and "ZZLOOKUP_ANY_COLUMN" searches a fixed column list.
            // Each mode saves the lookup text and mode in ZZPanels so ACTIVETAB can restore them.
            if (cDefined_Code == "LOOKUP")
            {
                if (_UID02184AV.ZZWebOption == "")
                { 
                    _XEventArgs.Data["LOOKUP_DATA"] = _UID02184AV.ZZLookup;
                    _XEventArgs.Data["LOOKUP_COLUMN_NAME"] = "TRANS_UDFX6";
                     
                    _UID02184AV.ZZPanels["UID02184A", "lookup"] = _UID02184AV.ZZLookup;
                    // Stores the empty option, not "TRANS_UDFX6", so a later ACTIVETAB restores an
                    // empty ZZWebOption and this same branch runs again.
                    _UID02184AV.ZZPanels["UID02184A", "column"] = _UID02184AV.ZZWebOption;
                }
                else
                {
                    if (_UID02184AV.ZZWebOption != "ZZLOOKUP_ANY_COLUMN")
                    {
                        _XEventArgs.Data["LOOKUP_DATA"] = _UID02184AV.ZZLookup;
                        _XEventArgs.Data["LOOKUP_COLUMN_NAME"] = _UID02184AV.ZZWebOption;

                        _UID02184AV.ZZPanels["UID02184A", "lookup"] = _UID02184AV.ZZLookup;
                        _UID02184AV.ZZPanels["UID02184A", "column"] = _UID02184AV.ZZWebOption;
                    }
                    else
                    {
                        //--------------------------------------------
                        //*030* idBegin 
                        //--------------------------------------------
                        string cTemp = "";
                        //--------------------------------------------
                        cTemp += ";LOTMTBM.TRANS_UDFX6";

                        cTemp += ";LOTMTBM.ITEM_NO";

                        cTemp += ";LOTMTBM.ODTP_CODE";

                        cTemp += ";LOTMTBM.LOT_DOC";
                        cTemp += ";LOTMTBM.LOT_DDC";

                        cTemp += ";LOTMTBM.CCY_CODE";

                        cTemp += ";LOTMTBM.LOT_RMKS";
                        //--------------------------------------------
                        //*030* idEnd 
                        //--------------------------------------------
                        _XEventArgs.Data["LOOKUP_DATA"] = _UID02184AV.ZZLookup;
                        // cTemp ends as
                        // ";LOTMTBM.TRANS_UDFX6;LOTMTBM.ITEM_NO;LOTMTBM.ODTP_CODE;LOTMTBM.LOT_DOC;LOTMTBM.LOT_DDC;LOTMTBM.CCY_CODE;LOTMTBM.LOT_RMKS".
                        // That is seven table-qualified columns, each preceded by a semicolon, so
                        // the string begins with a separator.
                        _XEventArgs.Data["LOOKUP_COLUMN_NAME"] = cTemp;

                        _UID02184AV.ZZPanels["UID02184A", "lookup"] = _UID02184AV.ZZLookup;
                        // Saves the mode marker rather than the column list, so a restored
                        // ACTIVETAB state leads back through this branch, which rebuilds the list.
                        _UID02184AV.ZZPanels["UID02184A", "column"] = "ZZLOOKUP_ANY_COLUMN";
                    }
                }
            }
            else if (cDefined_Code == "PICKUP")
            {
                // ZZEventOpts is split on '|' into entries and each entry on '=' into name and
                // value, with DecodeBase64 set before Split runs. The key is the only value copied
                // onto the entity before Retrieves.
                Ixlelin.Framework.Util.Spliter oSpliter = new Ixlelin.Framework.Util.Spliter(_UID02184AV.ZZEventOpts);
                oSpliter.Separator = '|';
                oSpliter.Separatorb = '=';
                oSpliter.DecodeBase64 = true;
                oSpliter.Split();

		        // setValue
#region setvalue
                objEnt.TRANS_UDFX6 = oSpliter["TRANS_UDFX6"];
#endregion
	        }

            else if (cDefined_Code == "ACTIVETAB")
            {
                // Restores the lookup text and mode saved by the LOOKUP branch, plus the stage,
                // view status and key held in the same store. The stage has to be restored here
                // because the Verified check below copies ZZEventStage into the view.
                _UID02184AV.ZZLookup = _UID02184AV.ZZPanels["UID02184A", "lookup"];
                _UID02184AV.ZZWebOption = _UID02184AV.ZZPanels["UID02184A", "column"];
                _UID02184AV.ZZEventStage = _UID02184AV.ZZPanels["UID02184A", "stage"];

                oWebWxfPanel.VIEW_STATUS = _UID02184AV.ZZPanels.getVContexts("UID02184A", "view_status");

                //for generic lookup    
#region setvalue
                objEnt.TRANS_UDFX6 = _UID02184AV.ZZPanels["UID02184A", "XTRANS_UDFX6"];
#endregion
            }

            //--------------------------------------------------------------------------------

            ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE1 ");
            // Retrieves runs for every defined code with the shared event args and the entity
            // prepared above. Its result only reaches the view through the status check and the
            // exception copy below.
            UID02184AE oEnt = _UID02184AM.Retrieves(_XEventArgs, objEnt);
            ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + oEnt.DATA_STATUS_CODE);
            foreach (LogisticException oLogisticException in oEnt.Exceptions)
            {
                ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " + oLogisticException.Name + " - " + oLogisticException.Logistic + " - " + oLogisticException.Refx);
            }

            ZZTrace.Debug(ZFILE_NAME, "...123456...Count " + oEnt.Exceptions.Count);
            ZZTrace.Debug(ZFILE_NAME, oEnt.TRANS_UDFX6);

            // Both branches act the same. The view entity and its status and stage codes change
            // only when the result is "Verified"; otherwise the view keeps its previous entity.
            if (cDefined_Code == "LOOKUP")
            {
                if (oEnt.DATA_STATUS_CODE == "Verified")
                {
                    _UID02184AV.Entity = oEnt;
                    _UID02184AV.ZZVIEW_STATUS_CODE = _UID02184AV.ZZEventStatus;
                    _UID02184AV.ZZVIEW_STAGEU_CODE = _UID02184AV.ZZEventStage;
                }
            }
            else
            {
                if (oEnt.DATA_STATUS_CODE == "Verified")
                {
                    _UID02184AV.Entity = oEnt;
                    _UID02184AV.ZZVIEW_STATUS_CODE = _UID02184AV.ZZEventStatus;
                    _UID02184AV.ZZVIEW_STAGEU_CODE = _UID02184AV.ZZEventStage;
                }
            }

            // Exceptions go to the view whatever the status, so an unverified retrieve still
            // reports its messages.
            _UID02184AV.Exceptions = oEnt.Exceptions;
        }

        /// <summary>
        /// Commits and shows the defaulted entity only when the model returned no exceptions.
        /// Otherwise no commit is made, and the view keeps its entity and only receives the
        /// exceptions.
        /// </summary>
        public override void OnDefault()
        {
            // default values

            UID02184AE oEnt = _UID02184AM.Default(_UID02184AV.Entity);
            // update UI
            if (oEnt.Exceptions.Count == 0)
            {
                //------------------
                // database
                Trans.Commit();

                //------------------
                // user interface
                _UID02184AV.Entity = oEnt;
                _UID02184AV.ZZVIEW_STATUS_CODE = _UID02184AV.ZZEventStatus;
                _UID02184AV.ZZVIEW_STAGEU_CODE = _UID02184AV.ZZEventStage;
            }
            _UID02184AV.Exceptions = oEnt.Exceptions;
        }

        /// <summary>
        /// Same pattern as OnDefault, with the status and each exception logged first; zero
        /// exceptions commits the update and replaces the view entity.
        /// </summary>
        public override void OnUpdate()
        {            
            UID02184AE oEnt = _UID02184AM.Update(_UID02184AV.Entity);
            ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + oEnt.DATA_STATUS_CODE);
            foreach (LogisticException oLogisticException in oEnt.Exceptions)
            {
                ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " + oLogisticException.Name + " - " + oLogisticException.Logistic + " - " + oLogisticException.Refx);
            }

            ZZTrace.Debug(ZFILE_NAME, "...123456...Count " + oEnt.Exceptions.Count);

            // update UI
            if (oEnt.Exceptions.Count == 0)
            {
                //------------------
                // database
                Trans.Commit();
                
                //------------------
                // user interface
                _UID02184AV.Entity = oEnt;
                _UID02184AV.ZZVIEW_STATUS_CODE = _UID02184AV.ZZEventStatus;
                _UID02184AV.ZZVIEW_STAGEU_CODE = _UID02184AV.ZZEventStage;

            }
            _UID02184AV.Exceptions = oEnt.Exceptions;
        }

        /// <summary>
        /// Same commit-on-zero-exceptions pattern for a new record, with the same logging as
        /// OnUpdate.
        /// </summary>
        public override void OnAddNew()
        {           
            UID02184AE oEnt = _UID02184AM.AddNew(_UID02184AV.Entity);
            ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + oEnt.DATA_STATUS_CODE);
            foreach (LogisticException oLogisticException in oEnt.Exceptions)
            {
                ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " + oLogisticException.Name + " - " + oLogisticException.Logistic + " - " + oLogisticException.Refx);
            }
            
            ZZTrace.Debug(ZFILE_NAME, "...123456...Count " + oEnt.Exceptions.Count);

            // update UI
            if (oEnt.Exceptions.Count == 0)
            {
                //------------------
                // database
                Trans.Commit();

                //------------------
                // user interface
                _UID02184AV.Entity = oEnt;
                _UID02184AV.ZZVIEW_STATUS_CODE = _UID02184AV.ZZEventStatus;
                _UID02184AV.ZZVIEW_STAGEU_CODE = _UID02184AV.ZZEventStage;
            }
            _UID02184AV.Exceptions = oEnt.Exceptions;
        }

        public override void OnDelete()
        {
            UID02184AE oEnt = _UID02184AM.Delete(_UID02184AV.Entity);
            if (oEnt.Exceptions.Count == 0)
            {
                //------------------
                // database
                Trans.Commit();

                //------------------
                // user interface
                OnRetrieve("NEXT");
                // The OnRetrieve("NEXT") call just above runs after the commit with the
                // still-current view entity, and it replaces that entity only if the retrieve is
                // Verified. These two lines then set the view codes regardless of that result.
                _UID02184AV.ZZVIEW_STATUS_CODE = _UID02184AV.ZZEventStatus;
                _UID02184AV.ZZVIEW_STAGEU_CODE = _UID02184AV.ZZEventStage;
            }
            // Replaces the exception list that the nested OnRetrieve stored on the view with the
            // delete's own list.
            _UID02184AV.Exceptions = oEnt.Exceptions;
        }

        public override void OnUserDef(string cAction_Code, string cDefined_Code)
        {
            _XEventArgs.UDEF_CODE = cDefined_Code;
            _XEventArgs.Events = cAction_Code;
            // Unlike retrieves, user-defined actions also put the action code, the view's current
            // status and this screen's id on the shared event args.
            _XEventArgs.STATUS_CODE = _UID02184AV.ZZVIEW_STATUS_CODE;            //*019* CHANGE
            _XEventArgs.Sender = "UID02184A";

            UID02184AE oEnt = _UID02184AM.UserDefine(_XEventArgs, _UID02184AV.Entity);

            // update UI
            if (oEnt.Exceptions.Count == 0)
            {
                // No Trans.Commit is called in this handler; a result with no exceptions only
                // updates the view.
                _UID02184AV.Entity = oEnt;
                _UID02184AV.ZZVIEW_STATUS_CODE = _UID02184AV.ZZEventStatus;
                _UID02184AV.ZZVIEW_STAGEU_CODE = _UID02184AV.ZZEventStage;

                ZZTrace.Debug(ZFILE_NAME, cAction_Code + "," + cDefined_Code);
            }
            _UID02184AV.Exceptions = oEnt.Exceptions;
        }

        public override void Process()
        {

            try
            {
                //------------------
                // database
                Trans = new StreamContext(DbName);
                Trans.Writeable = true;
                // The model shares this transaction, and the handlers call Trans.Commit on the
                // same object.
                _UID02184AM.Trans = Trans;


                //------------------
                // model
                _UID02184AM.ZZLiveBlock = _UID02184AV.ZZLiveBlock;              //SW03
                // Initialize runs after Trans and ZZLiveBlock are assigned and before
                // base.Process.
                _UID02184AM.Initialize();

                //------------------
                // object
                base.Process();

                ZZTrace.Debug(ZFILE_NAME, "Process");

            }
            catch (LogisticException oLogisticException)
            {
                // Logistic exceptions are shown to the user; any other exception is only logged.
                // Both roll back, and a failure during rollback is logged and swallowed so that
                // the finally block still runs.
                _UID02184AV.Exceptions.Add(oLogisticException);
                ZZTrace.Error(ZFILE_NAME, oLogisticException);  // logistic exception
                
                try
                {
                    Trans.RollBack();
                }
                catch (Exception oEx)
                {
                    ZZTrace.Error(ZFILE_NAME,oEx);
                }
            }
            catch (Exception oException)
            {
                ZZTrace.Error(ZFILE_NAME,oException);  // normal exception
                
                try
                {
                    // The same guarded rollback as the LogisticException case, so Trans.Close in
                    // the finally block still runs when the rollback itself throws.
                    Trans.RollBack();
                }
                catch (Exception oEx)
                {
                    ZZTrace.Error(ZFILE_NAME,oEx);
                }

            }
            finally
            {
                //------------------
                // database

                Trans.Close();

                ZZTrace.Debug(ZFILE_NAME, "Finally");
            }
        }

        //======================
        //v25.1 Initialization
        //======================
        public override void OnInit(HttpContext objHttpContext)
        {
            // The view initializes from the request first, because DbName, ZZEventArgs, the view
            // status and the logon id copied next are read from it. setValue runs last, after the
            // model has its logon id.
            _UID02184AV.OnInit(objHttpContext);

            DbName               = _UID02184AV.DbName;               //SW15 
            ZZEventArgs          = _UID02184AV.ZZEventArgs;    


            ZZVIEW_STATUS_CODE   = _UID02184AV.ZZVIEW_STATUS_CODE;

           
            _UID02184AM.ZZLOGON_ID    = _UID02184AV.ZZLOGON_ID;
            _UID02184AV.setValue();
        }

        //======================
        //v25.1 Render
        //======================
        public override void Render(HtmlTextWriter objTextWriter)
        {
            // The view's getValue runs before it renders, mirroring the setValue call at the end
            // of OnInit.
            _UID02184AV.getValue();
            _UID02184AV.Render(objTextWriter);
        }
	}
}
