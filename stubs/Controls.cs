// Stands in for the framework: the form controls of Ixlelin.Framework.UI and the item browser,
// written from what the page calls. A control draws an input, or a read-only one.
using System.Globalization;
using System.Linq;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;
using Ixlelin.Entity;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.UI
{
    public abstract class AComponent
    {
        protected AComponent()
        {
            Name = "";
            Text = "";
            Caption = "";
            STATUS_CODE = "";
            OnBlurEvents = "";
            COLSPAN = 1;
            ROWSPAN = 1;
        }

        public string Name { get; set; }
        public string Text { get; set; }
        public string Caption { get; set; }
        /// <summary>The view statuses, ',' between them, in which the control is editable ("" for all); HIDDEN for none.</summary>
        public string STATUS_CODE { get; set; }
        public string OnBlurEvents { get; set; }
        public int Length { get; set; }
        public int Height { get; set; }
        public int Decimal_Point { get; set; }
        public int COLSPAN { get; set; }
        public int ROWSPAN { get; set; }
        public int Index { get; set; }
        public bool Compulsory { get; set; }
        public bool NEW_LINE { get; set; }
        public bool NEW_CELL { get; set; }
        public bool LINE_REVEAL { get; set; }

        internal abstract void Render(HtmlTextWriter objTextWriter, bool bEditable, StreamContext oTrans);

        protected string Attributes(bool bEditable)
        {
            string cAttributes = " name=\"" + Name + "\" id=\"" + Name + "\"" + (Length > 0 ? " maxlength=\"" + Length + "\"" : "");
            if (!bEditable) return cAttributes + " readonly";
            return cAttributes + (OnBlurEvents != "" ? " onblur=\"" + Encode(OnBlurEvents) + "\"" : "") + (Compulsory ? " required" : "");
        }

        protected void Input(HtmlTextWriter objTextWriter, string cType, string cValue, bool bEditable, string cMore)
        {
            objTextWriter.Write("<input type=\"" + cType + "\"" + Attributes(bEditable) + " value=\"" + Encode(cValue) + "\"" + cMore + ">");
        }

        internal static void Hidden(HtmlTextWriter objTextWriter, string cName, string cValue)
        {
            objTextWriter.Write("<input type=\"hidden\" name=\"" + cName + "\" value=\"" + Encode(cValue) + "\">");
        }

        internal static string Encode(string cText)
        {
            return HttpUtility.HtmlEncode(cText ?? "");
        }
    }

    public class WebTextBox : AComponent
    {
        public WebBrowser Browser { get; set; }
        public string UGET_CODE { get; set; }

        internal override void Render(HtmlTextWriter objTextWriter, bool bEditable, StreamContext oTrans)
        {
            bool bBrowse = bEditable && Browser != null;
            Input(objTextWriter, "text", Text, bEditable, bBrowse ? " list=\"" + Name + "_List\"" : "");
            if (bBrowse) WebBrowser.RenderList(objTextWriter, oTrans, Browser.UGET_CODE, Name + "_List");
        }
    }

    public class WebDateBox : AComponent
    {
        public string Title { get; set; }

        internal override void Render(HtmlTextWriter objTextWriter, bool bEditable, StreamContext oTrans)
        {
            Input(objTextWriter, "date", Text, bEditable, " title=\"" + Encode(Title) + "\"");
        }
    }

    /// <summary>Shows Decimal_Point decimals.</summary>
    public class WebFloatBox : AComponent
    {
        internal override void Render(HtmlTextWriter objTextWriter, bool bEditable, StreamContext oTrans)
        {
            string cValue = new XConvert().ToDecimal(Text).ToString("F" + Decimal_Point, CultureInfo.InvariantCulture);
            Input(objTextWriter, "text", cValue, bEditable, "");
        }
    }

    /// <summary>A checked box posts True; a read-only one can't be changed.</summary>
    public class WebCheckBox : AComponent
    {
        internal override void Render(HtmlTextWriter objTextWriter, bool bEditable, StreamContext oTrans)
        {
            string cMore = (new XConvert().ToBoolean(Text) ? " checked" : "") + (bEditable ? "" : " onclick=\"return false\"");
            Input(objTextWriter, "checkbox", "True", bEditable, cMore);
        }
    }

    public class WebMemoBox : AComponent
    {
        internal override void Render(HtmlTextWriter objTextWriter, bool bEditable, StreamContext oTrans)
        {
            objTextWriter.Write("<textarea" + Attributes(bEditable) + ">" + Encode(Text) + "</textarea>");
        }
    }

    /// <summary>Text only; it is not posted.</summary>
    public class WebCaption : AComponent
    {
        internal override void Render(HtmlTextWriter objTextWriter, bool bEditable, StreamContext oTrans)
        {
            objTextWriter.Write("<span id=\"" + Name + "\">" + Encode(Text) + "</span>");
        }
    }

    public class WebHideBox : AComponent
    {
        internal override void Render(HtmlTextWriter objTextWriter, bool bEditable, StreamContext oTrans)
        {
            Hidden(objTextWriter, Name, Text);
        }
    }

    /// <summary>Offers the key values (first column) of its UGET query as suggestions.</summary>
    public class WebBrowser
    {
        public string UGET_CODE { get; set; }
        public string Data_Viewer { get; set; }
        public string ACTIVE_FIELD { get; set; }

        internal static string USql(StreamContext oTrans, string cUSQL_CODE)
        {
            return oTrans.Query("SELECT SQL_TEXT FROM ZZUSQL WHERE USQL_CODE = ?", cUSQL_CODE)[0].getValue("SQL_TEXT");
        }

        internal static void RenderList(HtmlTextWriter objTextWriter, StreamContext oTrans, string cUGET_CODE, string cId)
        {
            objTextWriter.Write("<datalist id=\"" + cId + "\">");
            foreach (VContexts oRow in oTrans.Query(USql(oTrans, cUGET_CODE) + " ORDER BY 1"))
            {
                objTextWriter.Write("<option value=\"" + AComponent.Encode(oRow.getValue(oRow.Columns.First())) + "\">");
            }
            objTextWriter.Write("</datalist>");
        }
    }
}
