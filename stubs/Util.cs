// Stands in for the framework: Ixlelin.Framework.Util (value text, request and settings access,
// Base64 pairs, trace and status data), written from what the page and its model call.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.Globalization;
using System.Text;
using System.Web;
using Dot.StreamObject;

namespace Ixlelin.Framework.Util
{
    /// <summary>
    /// Value text: dates yyyy-MM-dd ("" for DateTime.MinValue), decimals in the invariant
    /// culture, booleans True/False.
    /// </summary>
    public class XConvert
    {
        public string ZZLiveBlock { get; set; }
        public StreamContext Trans { get; set; }

        public string ToString(string cValue)
        {
            return cValue ?? "";
        }

        public string ToString(bool bValue)
        {
            return bValue ? "True" : "False";
        }

        public string ToString(DateTime dValue)
        {
            return dValue == DateTime.MinValue ? "" : dValue.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
        }

        public string ToString(decimal nValue)
        {
            return nValue.ToString(CultureInfo.InvariantCulture);
        }

        // TRUE, YES, Y and 1 are true, in any case.
        public bool ToBoolean(string cValue)
        {
            switch ((cValue ?? "").Trim().ToUpperInvariant())
            {
                case "TRUE": case "YES": case "Y": case "1": return true;
                default: return false;
            }
        }

        public DateTime ToDateTime(string cValue)
        {
            DateTime dValue;
            return DateTime.TryParseExact(cValue, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out dValue) ? dValue : DateTime.MinValue;
        }

        public decimal ToDecimal(string cValue)
        {
            decimal nValue;
            return decimal.TryParse(cValue, NumberStyles.Float, CultureInfo.InvariantCulture, out nValue) ? nValue : 0;
        }
    }

    public static class ZZGeneral
    {
        // Read once: under Mono, configuration can't be read after an HttpContext is made
        // outside a host.
        private static readonly NameValueCollection _AppSettings = ConfigurationManager.AppSettings;

        public static string DbName()
        {
            return _AppSettings["DbName"];
        }

        /// <summary>A value of the current request, from the query string or the form; "" when missing.</summary>
        public static string XRequest(string cName)
        {
            return XRequest(HttpContext.Current.Request, cName);
        }

        internal static string XRequest(HttpRequest oRequest, string cName)
        {
            return oRequest.QueryString[cName] ?? oRequest.Form[cName] ?? "";
        }

        public static string Base64Encoder(string cText)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(cText));
        }
    }

    /// <summary>
    /// Splits "name=value" pairs separated by Separator; with DecodeBase64 each pair is Base64.
    /// </summary>
    public class Spliter
    {
        private readonly string _Text;

        public Spliter(string cText)
        {
            _Text = cText ?? "";
            Separator = '|';
            Separatorb = '=';
            Values = new Dictionary<string, string>();
        }

        public char Separator { get; set; }
        public char Separatorb { get; set; }
        public bool DecodeBase64 { get; set; }
        internal Dictionary<string, string> Values { get; private set; }

        public void Split()
        {
            foreach (string cPart in _Text.Split(new[] { Separator }, StringSplitOptions.RemoveEmptyEntries))
            {
                string cPair = DecodeBase64 ? Encoding.UTF8.GetString(Convert.FromBase64String(cPart)) : cPart;
                int i = cPair.IndexOf(Separatorb);
                if (i > 0) Values[cPair.Substring(0, i)] = cPair.Substring(i + 1);
            }
        }

        public string this[string cName]
        {
            get
            {
                string cValue;
                return Values.TryGetValue(cName, out cValue) ? cValue : "";
            }
        }
    }

    /// <summary>Debug lines go to standard output, errors to standard error.</summary>
    public static class ZZTrace
    {
        public static void Debug(string cFile, string cText)
        {
            Console.Out.WriteLine(cFile + ": " + cText);
        }

        public static void Error(string cFile, string cText)
        {
            Console.Error.WriteLine(cFile + ": " + cText);
        }

        public static void Error(string cFile, Exception oException)
        {
            Error(cFile, oException.ToString());
        }
    }

    /// <summary>Status data: values set here, else the request's; a missing key reads "".</summary>
    public class XStatus
    {
        private readonly Dictionary<string, string> _Values = new Dictionary<string, string>();
        private HttpRequest _Request;

        public void OnInit(HttpContext objHttpContext)
        {
            _Request = objHttpContext.Request;
        }

        public string this[string cKey]
        {
            get
            {
                string cValue;
                if (_Values.TryGetValue(cKey, out cValue)) return cValue;
                return _Request == null ? "" : ZZGeneral.XRequest(_Request, cKey);
            }
            set { _Values[cKey] = value; }
        }
    }

    /// <summary>The grid data an entity carries; this page keeps none in it.</summary>
    public class Wxf
    {
    }
}
