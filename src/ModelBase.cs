/*
 * Looks up one model record by identifier in an XML model library and exposes its fields as
 * read-only properties. The constructor does all the work. It loads the library text through
 * EcryptDecrypt.XmlToString, walks the children of the LIST element, and copies the child elements
 * of the first matching record into private fields. Any exception is swallowed, so callers must
 * check IsModelOk afterwards. When loading fails or nothing matches, the properties keep their
 * defaults of 0, false or an empty string.
 */
using System;
using System.Linq;
using System.Xml;
using System.Windows.Forms;

namespace NFCSmartTool
{
    internal class ModelBase
    {
        //INDEX
        private int intIndex;
        public int IntIndex 
        {
           get { return intIndex; }
        }

        //ID
        private String strID = "";
        public string StrID 
        {
            get { return strID; }
        }


        //NAME
        private String strName = "";
        public string StrName
        {
            get { return strName; }
        }


        //LOWER_LIMIT
        private int intLowerLimit;
        /// <summary>
        /// No check ties IntLowerLimit to IntUpperLimit. Each holds whatever its record element
        /// parses to, or 0.
        /// </summary>
        public int IntLowerLimit
        {
            get { return intLowerLimit; }
        }

        //UPPER_LIMIT
        private int intUpperLimit;
        public int IntUpperLimit
        {
            get { return intUpperLimit; }
        }

        //DALI_POWER
        private bool bDALIPower;
        public bool BDALIPower
        {
            get { return bDALIPower; }
        }

        //DONGLE_POWER
        private bool bDonglePower;
        public bool BDonglePower
        {
            get { return bDonglePower; }
        }

        //MODE
        private bool bMode;
        public bool BMode
        {
            get { return bMode; }
        }

        //DT8
        private bool bDT8;
        public bool BDT8
        {
            get { return bDT8; }
        }

        //BOK
        private bool bOk;

        //DT8PLUS
        private bool bDT8Plus=false;
        public bool BDT8Plus
        {
            get { return bDT8Plus; }
        }

        //PERIOD
        private int intPeriod;
        public int IntPeriod
        {
            get { return intPeriod; }
        }

        //PMAX
        private int intPmax;
        public int IntPmax
        {
            get { return intPmax; }
        }

        //PMIN
        private int intPmin;
        public int IntPmin
        {
            get { return intPmin; }
        }

        /// <summary>
        /// A record matches when the passed id contains the record's ID text, so an id of "AB12-7"
        /// matches a record whose ID is "AB12". Records are tried in document order, and the break
        /// makes the first match win.
        /// </summary>
        public ModelBase(string id)
        {
            XmlDocument doc = new XmlDocument();
            try
            {
                // If XmlToString or LoadXml fails, control goes to the catch and bOk stays false.
                doc.LoadXml((new EcryptDecrypt()).XmlToString(@"modellib.vellanex"));
                // If there is no LIST element, SelectSingleNode returns null and reading
                // ChildNodes throws, which also ends in the catch.
                XmlNodeList nodelist = doc.SelectSingleNode("//LIST").ChildNodes;
                foreach (XmlNode node in nodelist)
                {
                    // A record without an ID child throws here. That ends the whole search with
                    // bOk false, even if a later record would match.
                    if (id.Contains(node.SelectSingleNode("ID").InnerText))
                    {
                        if (node.SelectSingleNode("INDEX") != null) 
                        {
                            // TryParse writes 0 when parsing fails, so an unparsable INDEX reads
                            // the same as a missing one. Missing elements simply leave the field
                            // at its default.
                            int.TryParse(node.SelectSingleNode("INDEX").InnerText, out intIndex);
                        }
                        if (node.SelectSingleNode("ID") != null)
                        {
                            strID = node.SelectSingleNode("ID").InnerText;
                        }
                        if (node.SelectSingleNode("NAME") != null)
                        {
                            strName = node.SelectSingleNode("NAME").InnerText;
                        }
                        if (node.SelectSingleNode("LOWER_LIMIT") != null)
                        {
                            int.TryParse(node.SelectSingleNode("LOWER_LIMIT").InnerText, out intLowerLimit);
                        }
                        if (node.SelectSingleNode("UPPER_LIMIT") != null)
                        {
                            int.TryParse(node.SelectSingleNode("UPPER_LIMIT").InnerText, out intUpperLimit);
                        }
                        if (node.SelectSingleNode("DALI_POWER") != null)
                        {
                            // bool.TryParse accepts only "true" or "false", ignoring case and
                            // surrounding whitespace. A value such as "1" yields false.
                            bool.TryParse(node.SelectSingleNode("DALI_POWER").InnerText, out bDALIPower);
                        }
                        if (node.SelectSingleNode("DONGLE_POWER") != null)
                        {
                            bool.TryParse(node.SelectSingleNode("DONGLE_POWER").InnerText, out bDonglePower);
                        }
                        if (node.SelectSingleNode("MODE") != null)
                        {
                            bool.TryParse(node.SelectSingleNode("MODE").InnerText, out bMode);
                        }
                        if (node.SelectSingleNode("DT8") != null)
                        {
                            bool.TryParse(node.SelectSingleNode("DT8").InnerText, out bDT8);
                        }
                        if (node.SelectSingleNode("DT8PLUS") != null)
                        {
                            bool.TryParse(node.SelectSingleNode("DT8PLUS").InnerText, out bDT8Plus);
                        }
                        if (node.SelectSingleNode("PERIOD") != null)
                        {
                            int.TryParse(node.SelectSingleNode("PERIOD").InnerText, out intPeriod);
                        }
                        if (node.SelectSingleNode("PMAX") != null)
                        {
                            int.TryParse(node.SelectSingleNode("PMAX").InnerText, out intPmax);
                        }
                        if (node.SelectSingleNode("PMIN") != null)
                        {
                            int.TryParse(node.SelectSingleNode("PMIN").InnerText, out intPmin);
                        }
                        // bOk is set only after a matching record has been copied. If the loop
                        // runs out without a match, bOk stays false.
                        bOk = true;
                        break;
                    }
                }


            }
            catch (Exception)
            {
                // Fields assigned before the exception keep their values, so properties may hold
                // part of a record. Only IsModelOk reveals this.
                bOk = false;
            }
        }

        /// <summary>
        /// Returns true only when a matching record was found and copied without an exception. No
        /// other member reports the outcome of the lookup.
        /// </summary>
        public bool IsModelOk()
        {
            return bOk;
        }

    }
}
