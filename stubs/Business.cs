// Stands in for the framework: Ixlelin.Framework.Business (event arguments) and Ixlelin.Entity
// (a record of named text values), written from what the page and its model call.
using System.Collections.Generic;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.Business
{
    public class XEventArgs
    {
        public XEventArgs()
        {
            Data = new Dictionary<string, string>();
        }

        public string UDEF_CODE { get; set; }
        public string Events { get; set; }
        public string STATUS_CODE { get; set; }
        public string Sender { get; set; }
        public Dictionary<string, string> Data { get; private set; }
    }
}

namespace Ixlelin.Entity
{
    /// <summary>Named text values, in the order they were set; a missing name reads "".</summary>
    public class VContexts
    {
        private static readonly XConvert _Convert = new XConvert();
        private readonly Dictionary<string, string> _Values;

        public VContexts()
        {
            _Values = new Dictionary<string, string>();
        }

        /// <summary>Reads the "name=value|name=value" text that ToString writes.</summary>
        public VContexts(string cText)
        {
            Spliter oSpliter = new Spliter(cText);
            oSpliter.Split();
            _Values = oSpliter.Values;
        }

        internal IEnumerable<string> Columns
        {
            get { return _Values.Keys; }
        }

        public bool Contains(string cName)
        {
            return _Values.ContainsKey(cName);
        }

        public string getValue(string cName)
        {
            string cValue;
            return _Values.TryGetValue(cName, out cValue) ? cValue : "";
        }

        public int getInteger(string cName)
        {
            int nValue;
            return int.TryParse(getValue(cName), out nValue) ? nValue : 0;
        }

        public bool getBoolean(string cName)
        {
            return _Convert.ToBoolean(getValue(cName));
        }

        public void setValue(string cName, string cValue)
        {
            _Values[cName] = cValue;
        }

        public override string ToString()
        {
            List<string> oPairs = new List<string>();
            foreach (KeyValuePair<string, string> oPair in _Values) oPairs.Add(oPair.Key + "=" + oPair.Value);
            return string.Join("|", oPairs);
        }
    }
}
