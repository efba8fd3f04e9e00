/*
 * Holds one lot record as a property bag. Each value sits in a private backing field with a
 * starting value, and an AttributeMapping attribute ties each persisted property to a table and
 * column, mostly LOTMTBM, with the item names and unit code on VARIABLE. Alongside these sit
 * status, activity, security and audit values with no mapping, plus an Exceptions list. The UI
 * class reads that list after each model call and commits only when it is empty. DATA_STATUS_CODE
 * starts as "Unproven", and the UI accepts a retrieved entity only when it reads "Verified".
 */
using System;
using System.Collections.Generic;
using Ixlelin.Framework.Util;
using Dot.StreamObject;						// for Load

namespace Ixlelin.UserPanel
{
	/// <summary>
	/// represents the Logistic Object UID02184A.
	/// </summary>
	/// <remarks>
	/// </remarks>
	public class UID02184AE: EntityObject
	{
        //=========================================================
        // CLASSBASE OBJ (BEG,30 Jan 2021, *00015)
        //=========================================================

        #region Attributes
         
		//===============================
		// private variable
		//===============================

        //--------------------
        // key attribute
        //--------------------

        //. Persist
        [AttributeMapping(TableName="LOTMTBM", ColumnName="TRANS_UDFX6")]          //SW111
        public string TRANS_UDFX6         //--Original--                           //*031*
		{
            // TRANS_UDFX6 is the key column. PK_DATA is built from it, and the UI's PICKUP and
            // ACTIVETAB paths set only this property on the entity before calling Retrieves.
            get { return _TRANS_UDFX6; }
            set { _TRANS_UDFX6 = value; }
		}
        //----------------
        // relations
        //----------------
        //----------------
        // normal attributes
        //----------------
		//. property
		//. Persist

		//. propery
		[AttributeMapping(TableName="LOTMTBM", ColumnName="CLOSE_BIT")]
		public bool CLOSE_BIT				//--Original--
		{
            // Starts false on a new entity; only a setter or an entity returned by the model
            // changes it.
            get { return _CLOSE_BIT; }
            set { _CLOSE_BIT = value; }
		}

        //. propery
        [AttributeMapping(TableName="LOTMTBM", ColumnName="ITEM_NO")]
        public string ITEM_NO				//--Original--
        {
            // ITEM_NO, ODTP_CODE, LOT_DOC, LOT_DDC, CCY_CODE and LOT_RMKS, together with the key,
            // are the seven columns the UI lists for its any-column lookup.
            get { return _ITEM_NO; }
            set { _ITEM_NO = value; }
        }

        /// <summary>
        /// ITEM_NAME01, ITEM_NAME02 and UOM_CODE map to the VARIABLE table rather than LOTMTBM, and
        /// none of the three is in the UI's any-column lookup list.
        /// </summary>
        [AttributeMapping(TableName="VARIABLE", ColumnName="ITEM_NAME01")]
        public string ITEM_NAME01			//--Original--
        {
            get { return _ITEM_NAME01; }
            set { _ITEM_NAME01 = value; }
        }

        [AttributeMapping(TableName="VARIABLE", ColumnName="ITEM_NAME02")]
        public string ITEM_NAME02			//--Original--
        {
            get { return _ITEM_NAME02; }
            set { _ITEM_NAME02 = value; }
        }

        [AttributeMapping(TableName="VARIABLE", ColumnName="UOM_CODE")]
        public string UOM_CODE				//--Original--
        {
            get { return _UOM_CODE; }
            set { _UOM_CODE = value; }
        }

        /// <summary>
        /// The four date properties have backing fields with no initializer. A fresh entity
        /// therefore holds default(DateTime), which is DateTime.MinValue, never null.
        /// </summary>
        [AttributeMapping(TableName="LOTMTBM", ColumnName="LOT_DATE01")]
        public DateTime LOT_DATE01			//--Original--
        {
            get { return _LOT_DATE01; }
            set { _LOT_DATE01 = value; }
        }

        [AttributeMapping(TableName="LOTMTBM", ColumnName="LOT_DATE02")]
        public DateTime LOT_DATE02			//--Original--
        {
            get { return _LOT_DATE02; }
            set { _LOT_DATE02 = value; }
        }

        [AttributeMapping(TableName="LOTMTBM", ColumnName="LOT_DATE03")]
        public DateTime LOT_DATE03			//--Original--
        {
            get { return _LOT_DATE03; }
            set { _LOT_DATE03 = value; }
        }

        [AttributeMapping(TableName="LOTMTBM", ColumnName="LOT_DATE04")]
        public DateTime LOT_DATE04			//--Original--
        {
            get { return _LOT_DATE04; }
            set { _LOT_DATE04 = value; }
        }

        [AttributeMapping(TableName="LOTMTBM", ColumnName="ODTP_CODE")]
        public string ODTP_CODE				//--Original--
        {
            get { return _ODTP_CODE; }
            set { _ODTP_CODE = value; }
        }

        [AttributeMapping(TableName="LOTMTBM", ColumnName="LOT_DOC")]
        public string LOT_DOC				//--Original--
        {
            get { return _LOT_DOC; }
            set { _LOT_DOC = value; }
        }

        [AttributeMapping(TableName="LOTMTBM", ColumnName="LOT_DDC")]
        public string LOT_DDC				//--Original--
        {
            get { return _LOT_DDC; }
            set { _LOT_DDC = value; }
        }

        [AttributeMapping(TableName="LOTMTBM", ColumnName="CCY_CODE")]
        public string CCY_CODE				//--Original--
        {
            get { return _CCY_CODE; }
            set { _CCY_CODE = value; }
        }

        /// <summary>
        /// XCHG_RATE, UNIT_PRICE and BOOK_PRICE are decimals starting at 0; nothing in this class
        /// derives one from another or from CCY_CODE.
        /// </summary>
        [AttributeMapping(TableName="LOTMTBM", ColumnName="XCHG_RATE")]
        public decimal XCHG_RATE				//--Original--
        {
            get { return _XCHG_RATE; }
            set { _XCHG_RATE = value; }
        }

        [AttributeMapping(TableName="LOTMTBM", ColumnName="UNIT_PRICE")]
        public decimal UNIT_PRICE				//--Original--
        {
            get { return _UNIT_PRICE; }
            set { _UNIT_PRICE = value; }
        }

        [AttributeMapping(TableName="LOTMTBM", ColumnName="BOOK_PRICE")]
        public decimal BOOK_PRICE				//--Original--
        {
            get { return _BOOK_PRICE; }
            set { _BOOK_PRICE = value; }
        }

        [AttributeMapping(TableName="LOTMTBM", ColumnName="LOT_RMKS")]
        public string LOT_RMKS				//--Original--
        {
            get { return _LOT_RMKS; }
            set { _LOT_RMKS = value; }
        }
		//.
		//. property
		//.
        public string DATA_STATUS_CODE
        {
            // Starts as "Unproven". The UI copies a retrieved entity into the view only when this
            // reads "Verified", so any other value leaves the view's previous entity in place.
            get { return _DATA_STATUS_CODE; }
            set { _DATA_STATUS_CODE = value; }
        }

        //For exceptions warnings and informations
        public List<LogisticException> Exceptions = new List<LogisticException>();      

        //.

        #endregion

        //.
        //----------------
        // internal attributes : Data verification criteria, etc.
        //----------------
        //. property

        public string DATA_ATVT_CODE
        {
            // DATA_ATVT_CODE, ATVT_CODE and the properties after them carry no AttributeMapping,
            // unlike the column properties above.
            get { return _DATA_ATVT_CODE; }
            set { _DATA_ATVT_CODE = value; }
        }

        public string ATVT_CODE
        {
            get { return _ATVT_CODE; }
            set { _ATVT_CODE = value; }
        }

        public string P_DATA //pida to show in process button at YFAG3 form.
        {
            get { return _P_DATA; }
            set { _P_DATA = value; }
        }

        public Wxf Wxf
        {
            // The backing field is created together with the entity, so this returns an instance
            // unless a caller assigns null.
            get { return _Wxf; }
            set { _Wxf = value; }
        }

        public string PK_DATA
        {
            get 
            {
                // Read-only and recomputed on each read. With TRANS_UDFX6 set to "L001", the
                // string passed to ZZGeneral.Base64Encoder is "TRANS_UDFX6=L001". That is the same
                // name=value shape the UI's PICKUP path splits on '=' with DecodeBase64 set.
                return ZZGeneral.Base64Encoder("TRANS_UDFX6=" + this.TRANS_UDFX6);
            }
        }

		//----------------
		// user security
		//----------------
        public string USECURITY_CODE1
        {
            // The six security codes start empty and have no table mapping; this class only stores
            // them.
            get { return _USECURITY_CODE1; }
            set { _USECURITY_CODE1 = value; }
        }

        public string USECURITY_CODE2
        {
            get { return _USECURITY_CODE2; }
            set { _USECURITY_CODE2 = value; }
        }

        public string USECURITY_CODE3
        {
            get { return _USECURITY_CODE3; }
            set { _USECURITY_CODE3 = value; }
        }

        public string USECURITY_CODE4
        {
            get { return _USECURITY_CODE4; }
            set { _USECURITY_CODE4 = value; }
        }

        public string USECURITY_CODE5
        {
            get { return _USECURITY_CODE5; }
            set { _USECURITY_CODE5 = value; }
        }

        public string USECURITY_CODE6
        {
            get { return _USECURITY_CODE6; }
            set { _USECURITY_CODE6 = value; }
        }

        public int USECURITY_RIGHT
        {
            // Starts at 50 on a new entity, not 0.
            get { return _USECURITY_RIGHT; }
            set { _USECURITY_RIGHT = value; }
        }
		
		//. Standard attributes
        public string UZADD_DATE
        {
            // The add and change stamps are strings, not DateTime, and start empty; nothing in
            // this class fills them.
            get { return _UZADD_DATE; }
            set { _UZADD_DATE = value; }
        }

        public string UZADD_USER
        {
            get { return _UZADD_USER; }
            set { _UZADD_USER = value; }
        }

        public string UZCHG_DATE
        {
            get { return _UZCHG_DATE; }
            set { _UZCHG_DATE = value; }
        }

        public string UZCHG_USER
        {
            get { return _UZCHG_USER; }
            set { _UZCHG_USER = value; }
        }

        #region PrivateVariables

        //===============================
        // private variable
        //===============================

        //--------------------
        // key attribute
        //--------------------
        //. Definition
        private string _TRANS_UDFX6 = "";

        //----------------
        // relations
        //----------------

        //----------------
        // normal attributes
        //----------------

        //. Definition
        private bool _CLOSE_BIT = false;

        //. Definition
        private string _ITEM_NO = "";

        //. Definition
        private string _ITEM_NAME01 = "";

        //. Definition
        private string _ITEM_NAME02 = "";

        //. Definition
        private string _UOM_CODE = "";

        //. Definition
        private DateTime _LOT_DATE01;

        //. Definition
        private DateTime _LOT_DATE02;

        //. Definition
        private DateTime _LOT_DATE03;

        //. Definition
        private DateTime _LOT_DATE04;

        //. Definition
        private string _ODTP_CODE = "";

        //. Definition
        private string _LOT_DOC = "";

        //. Definition
        private string _LOT_DDC = "";

        //. Definition
        private string _CCY_CODE = "";

        //. Definition
        private decimal _XCHG_RATE = 0;

        //. Definition
        private decimal _UNIT_PRICE = 0;

        //. Definition
        private decimal _BOOK_PRICE = 0;

        //. Definition
        private string _LOT_RMKS = "";
        //===============================
        // status code
        //===============================
        //. Definition
        private string _DATA_ATVT_CODE = "";
        private string _DATA_STATUS_CODE = "Unproven";
        private string _ATVT_CODE = "";

        //pida
        private string _P_DATA = "";

        //===============================
        // user security
        //===============================
        //. Definition
        private Wxf _Wxf = new Wxf();
        
		//. Definition
        private string _USECURITY_CODE1 = "";

        //. Definition
        private string _USECURITY_CODE2 = "";

        //. Definition
        private string _USECURITY_CODE3 = "";

        //. Definition
        private string _USECURITY_CODE4 = "";

        //. Definition
        private string _USECURITY_CODE5 = "";

        //. Definition
        private string _USECURITY_CODE6 = "";

        //. Definition
        private int _USECURITY_RIGHT = 50;

        //===============================
        // standard attributes 
        //===============================
        //. Definition
        private string _UZADD_DATE = "";

        //. Definition
        private string _UZADD_USER = "";

        //. Definition
        private string _UZCHG_DATE = "";
        private string _UZCHG_USER = "";

        //. 

        #endregion

        //=========================================================
        // CLASSBASE OBJ (END,30 Jan 2021, *00015)
        //=========================================================
		
	}

}
