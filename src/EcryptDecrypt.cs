/*
 * Reads XOR-encoded XML files, decodes them with a fixed key and checks them against a stored
 * 16-bit checksum. XmlToString is the shared entry point: it decodes a file through Decrypt, and
 * ModelFileIsOk, OpenFileIsOk and FindModelID each parse its result as XML. Each file-reading
 * method turns any failure, from a missing file to a malformed document, into a neutral result
 * (false, an empty string or NONE) instead of throwing.
 */
using System;
using System.Text;

namespace NFCSmartTool
{
    class EcryptDecrypt
    {

        /// <summary>
        /// XORs each character with the key character at the same position modulo the key length.
        /// Applying the loop twice restores the text, which is why Decrypt repeats it. An empty key
        /// makes the modulo throw DivideByZeroException.
        /// </summary>
        public char[] Encrypt(string content, string secretKey)
        {
            char[] contentChar = content.ToCharArray();
            char[] secretKeyChar = secretKey.ToCharArray();
            for (int i = 0; i < contentChar.Length; i++)
            {
                contentChar[i] ^= secretKeyChar[i % secretKeyChar.Length];
            }
            return contentChar;
        }

        /// <summary>
        /// Decodes in place: the caller's array is overwritten with the decoded characters before
        /// being wrapped in a new string.
        /// </summary>
        public string Decrypt(char[] data, string secretKey)
        {
            char[] secretKeyChar = secretKey.ToCharArray();
            for (int i = 0; i < data.Length; i++)
            {
                data[i] ^= secretKeyChar[i % secretKeyChar.Length];
            }
            return new String(data);
        }

        public string XmlToString(string path)
        {
            string strResult = "";
            try
            {
                // The file is read with Encoding.Default, so it must have been written with the
                // same encoding for the per-character XOR to line up.
                char[] cdataencry = System.IO.File.ReadAllText(path, Encoding.Default).ToCharArray();
                strResult = Decrypt(cdataencry, "3609");
            }
            catch (Exception)
            {
                strResult = "";
            }
            return strResult;
        }

        /// <summary>
        /// Adds up the character codes of the text of every grandchild of LIST and compares the
        /// result with CHECKSUM/VALUE. A missing LIST, an undecodable file or a missing CHECKSUM
        /// all yield false.
        /// </summary>
        public bool ModelFileIsOk(string path)
        {
            bool bResult = false;
            int iResult = 0;
            String hexStr;
            System.Xml.XmlDocument xmldoc = new System.Xml.XmlDocument();
            try
            {
                xmldoc.LoadXml(XmlToString(path));
                foreach (System.Xml.XmlNode node in xmldoc.SelectSingleNode("//LIST").ChildNodes)
                {
                    System.Xml.XmlNodeList nodlist = node.ChildNodes;
                    for (int i = 0; i < nodlist.Count; i++)
                    {
                        char[] chArry = nodlist.Item(i).InnerText.ToCharArray();
                        for (int j = 0; j < chArry.Length; j++)
                        {
                            iResult += chArry[j];
                        }
                        // The total is not reset between values: after each value it becomes its
                        // 16-bit two's complement, which then seeds the next sum. For a single
                        // value "A" (65), ~65 & 0xFFFF is 65470, and adding one gives 65471, which
                        // is formatted below as FFBF.
                        iResult = (~iResult & 0xFFFF) + 1;
                    }
                }
                System.Xml.XmlNode checksumnode = xmldoc.SelectSingleNode("//CHECKSUM");
                if (checksumnode != null)
                {
                    // Formatted as uppercase hex without leading zeros, so a stored value written
                    // as 00AB never matches. A sum whose low 16 bits are zero gives 10000.
                    hexStr = Convert.ToString(iResult, 16).ToUpper();

                    if (checksumnode.SelectSingleNode("VALUE").InnerText.Equals(hexStr))
                    {
                        bResult = true;
                    }
                }
            }
            catch (Exception)
            {
                bResult = false;
            }
            return bResult;
        }

        public bool OpenFileIsOk(string path)
        {
            bool bResult = false;
            int iResult = 0;
            String hexStr;
            System.Xml.XmlDocument xmldoc = new System.Xml.XmlDocument();
            try
            {
                xmldoc.LoadXml(XmlToString(path));
                System.Xml.XmlNode datanode = xmldoc.SelectSingleNode("//DATA");
                System.Xml.XmlNodeList nodlist = datanode.ChildNodes;
                // Stops before the last child of DATA, which is left out of the sum. Unlike
                // ModelFileIsOk, this sums OuterXml, so tag names and attributes count too.
                // CHECKSUM is then looked up by name directly under DATA.
                for (int i = 0; i < nodlist.Count - 1; i++)
                {
                    char[] chArry = nodlist.Item(i).OuterXml.ToCharArray();
                    for (int j = 0; j < chArry.Length; j++)
                    {
                        iResult += chArry[j];
                    }
                    iResult = (~iResult & 0xFFFF) + 1;
                }
                hexStr = Convert.ToString(iResult, 16).ToUpper();

                if (datanode.SelectSingleNode("CHECKSUM").InnerText.Equals(hexStr))
                {
                    bResult = true;
                }
            }
            catch (Exception)
            {
                bResult = false;
            }
            return bResult;
        }

        /// <summary>
        /// Reads modellib.vellanex from the current working directory and returns the ID of the
        /// first LIST entry whose NAME matches exactly and case-sensitively. NONE means no match or
        /// any failure, including an entry without NAME that comes before the match.
        /// </summary>
        public string FindModelID(string name)
        {
            string strResult = "NONE";
            System.Xml.XmlDocument xmldoc = new System.Xml.XmlDocument();
            try
            {
                xmldoc.LoadXml(XmlToString("modellib.vellanex"));
                foreach (System.Xml.XmlNode node in xmldoc.SelectSingleNode("//LIST").ChildNodes)
                {
                    if (node.SelectSingleNode("NAME").InnerText.Equals(name))
                    {
                        strResult = node.SelectSingleNode("ID").InnerText;
                        break;
                    }
                }
            }
            catch (Exception)
            {
                strResult = "NONE";
            }
            return strResult;
        }
    }
}
