/*
 * Reads and writes a driver's settings on an ISO 15693 tag by one of two routes, chosen by the
 * manufacturer value. HEP_SANF sends hex-text commands through the native CR95HF SendReceive call
 * and parses hex text from the reply. FEIG_CPR30 and FEIG_LR1002 read blocks with
 * TH_ISO15693.ReadMultipleBlocks and write them through WriteMultipleBlocks. GetDriverData fills a
 * DriverData by calling the private getters in a fixed order and stops at the first failure.
 * WriteData checks the model, confirms the tag still holds data.StrID, and then runs the setters
 * in order. The only state held is the ReaderCotroller passed to the constructor.
 */
using System;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using FEDM.Core;
using FEDM.Core.Utility;
using FEDM.Core.TagHandler;
using FEDM.Core.ReaderHandler;
using System.Windows.Forms;
namespace NFCSmartTool
{
    /// <summary>
    /// Every private getter and setter has the same shape. It returns false while reader is null,
    /// then picks a branch by manufacturer. On the FEIG path it loops over reader.TagList and
    /// returns false at once for a tag that is not TH_ISO15693 or for a failed block operation. In
    /// each HEP_SANF command, the register byte after the 0220, 0221 or 0223 prefix equals the
    /// block number used on the FEIG path; for example, 0x20 matches block 32 in GetMaxCurrent.
    /// Changing one register therefore means editing both branches.
    /// </summary>
    class DriverController
    {
        /// <summary>
        /// The shared reader wrapper. On the FEIG path its TagList decides which tags are read or
        /// written; with an empty TagList the single-value getters return false. On the HEP_SANF
        /// path its CheckCr95hfReply must accept every reply before any data is parsed from it.
        /// </summary>
        private ReaderCotroller reader;
        [DllImport("CR95HF.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int CR95HFDll_Echo(byte[] strReply);
        [DllImport("CR95HF.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int CR95HFDLL_USBconnect();

        [DllImport("CR95HF.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int CR95HFDLL_USBhandlecheck();

        [DllImport("CR95HF.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int CR95HFDll_Select(byte[] StringCmd, byte[] Stringreply);

        /// <summary>
        /// Every HEP_SANF branch passes the command as ASCII hex text (the Encoding.Default bytes
        /// of a string such as "022000") and treats a return of 0 as success. The reply buffer is
        /// then turned back into text with Encoding.Default.GetString, so the Substring offsets
        /// used below count hex characters, not bytes.
        /// </summary>
        [DllImport("CR95HF.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int CR95HFDll_SendReceive(byte[] StringCmd, byte[] StringReply);

        [DllImport("CR95HF.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int CR95HFDll_STCmd(byte[] StringCmd, byte[] StringReply);

        /// <summary>
        /// Stores the reader without checking it. Because every getter and setter tests it for null
        /// first, a null reader makes them return false instead of throwing.
        /// </summary>
        public DriverController(ReaderCotroller rd)
        {
            reader = rd;
        }

        /// <summary>
        /// Reads the driver ID into data.StrID as 32 hex characters. On HEP_SANF the four
        /// 8-character pieces start at offsets 6, 14, 22 and 30, which are contiguous, so the
        /// result equals characters 6 to 37 of the reply text. On FEIG, four blocks starting at
        /// block 60 are read and turned into hex. CheckID and IsAplusDT8 later run substring tests
        /// against this string.
        /// </summary>
        private bool GetID(ConstantsDefine.MANUFACTUR manufacturer, DriverData data)
        {
            bool result = false;
            // On the FEIG path ReadMultipleBlocks hands back its own array through the out
            // parameter, so this size matters only for the native call.
            Byte[] val_reply = new Byte[80];
            UInt32 blockSize = 4;
            string val_id = "";

            try 
            {
                if (reader != null)
                {
                    if (manufacturer == ConstantsDefine.MANUFACTUR.HEP_SANF)
                    {
                        // Both the native result of 0 and CheckCr95hfReply must pass. Otherwise
                        // StrID keeps its earlier value and result stays false.
                        if (0 == CR95HFDll_SendReceive(Encoding.Default.GetBytes("02233C03"), val_reply)
                            && reader.CheckCr95hfReply(val_reply) == true)
                        {
                            // As in every HEP_SANF getter, data starts at character 6 of the reply
                            // text. Each 8-character piece is four bytes written as hex.
                            val_id += Encoding.Default.GetString(val_reply).Substring(6, 8);
                            val_id += Encoding.Default.GetString(val_reply).Substring(14, 8);
                            val_id += Encoding.Default.GetString(val_reply).Substring(22, 8);
                            val_id += Encoding.Default.GetString(val_reply).Substring(30, 8);
                            data.StrID = val_id;
                            result = true;
                        }
                    }
                    else if ((manufacturer == ConstantsDefine.MANUFACTUR.FEIG_CPR30) || (manufacturer == ConstantsDefine.MANUFACTUR.FEIG_LR1002))
                    {
                        // Each ISO 15693 tag overwrites StrID, so with several tags the last one
                        // read wins. A tag of any other type, or a failed read, ends the method
                        // with false even if an earlier tag succeeded.
                        foreach (TH_Base tag in reader.TagList.Values)
                        {
                            if(tag is TH_ISO15693)
                            { 
                                if(((TH_ISO15693)tag).ReadMultipleBlocks(60, 4, out blockSize, out val_reply) == 0)
                                {
                                    // BitConverter.ToString gives text such as "0A-1B". Removing
                                    // the dashes leaves plain uppercase hex, so bytes 0A 1B become
                                    // "0A1B".
                                    data.StrID = BitConverter.ToString(val_reply).Replace("-", "");
                                    result = true;
                                }
                                else
                                    return false;
                            }
                            else
                                return false;
                        }
                    }

                }
            }
            catch (Exception)
            {
                // Parsing errors, such as a reply too short for Substring, and a native call that
                // throws, such as when CR95HF.dll cannot be loaded, are both reported as false.
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Reads the register selected by 00 on HEP_SANF, or block 0 on FEIG, into IntCurrent1. On
        /// failure IntCurrent1 keeps whatever value it held before.
        /// </summary>
        private bool GetCurrent1(ConstantsDefine.MANUFACTUR manufacturer, DriverData data)
        {
            bool result = false;
            Byte[] val_reply = new Byte[50];
            UInt32 blockSize = 4;
            try
            {
                if (reader != null)
                {
                    if (manufacturer == ConstantsDefine.MANUFACTUR.HEP_SANF)
                    {
                        if (0 == CR95HFDll_SendReceive(Encoding.Default.GetBytes("022000"), val_reply)
                            && reader.CheckCr95hfReply(val_reply) == true)
                        {
                            // Eight hex digits are parsed as one big-endian number, so "0000015E"
                            // gives 350. Convert.ToInt32 with base 16 returns values with the top
                            // bit set as negative numbers, so "FFFFFFFF" gives -1 and does not
                            // throw.
                            data.IntCurrent1 = Convert.ToInt32(Encoding.Default.GetString(val_reply).Substring(6, 8),16);
                            result = true;
                        }
                    }
                    else if ((manufacturer == ConstantsDefine.MANUFACTUR.FEIG_CPR30) || (manufacturer == ConstantsDefine.MANUFACTUR.FEIG_LR1002))
                    {
                        // Reads are repeated for each tag in the list, and each successful read
                        // overwrites IntCurrent1. An empty list leaves result false.
                        foreach (TH_Base tag in reader.TagList.Values)
                        {
                            if (tag is TH_ISO15693)
                            {
                                if (((TH_ISO15693)tag).ReadMultipleBlocks(0, 1, out blockSize, out val_reply) == 0)
                                {
                                    // The block bytes are joined in the order the tag returns them
                                    // and read big-endian, so bytes 00 00 01 5E give 0x15E = 350.
                                    data.IntCurrent1 = Convert.ToInt32(BitConverter.ToString(val_reply).Replace("-", ""),16);
                                    result = true;
                                }
                                else
                                    return false;
                            }
                            else
                                return false;
                        }
                    }
                }
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Same steps as GetCurrent1, but for register 01 / block 1. The result goes to
        /// IntCurrent2, and SetCurrent2 writes it back to the same place.
        /// </summary>
        private bool GetCurrent2(ConstantsDefine.MANUFACTUR manufacturer, DriverData data)
        {
            bool result = false;
            Byte[] val_reply = new Byte[50];
            UInt32 blockSize = 4;
            try
            {
                if (reader != null)
                {
                    if (manufacturer == ConstantsDefine.MANUFACTUR.HEP_SANF)
                    {
                        if (0 == CR95HFDll_SendReceive(Encoding.Default.GetBytes("022001"), val_reply)
                            && reader.CheckCr95hfReply(val_reply) == true)
                        {
                            // Only characters 6 to 13 are used; anything later in the reply text
                            // is ignored.
                            data.IntCurrent2 = Convert.ToInt32(Encoding.Default.GetString(val_reply).Substring(6, 8), 16);
                            result = true;
                        }
                    }
                    else if ((manufacturer == ConstantsDefine.MANUFACTUR.FEIG_CPR30) || (manufacturer == ConstantsDefine.MANUFACTUR.FEIG_LR1002))
                    {
                        foreach (TH_Base tag in reader.TagList.Values)
                        {
                            if (tag is TH_ISO15693)
                            {
                                // A single block is requested. Its bytes become one hex string
                                // parsed as a 32-bit value.
                                if (((TH_ISO15693)tag).ReadMultipleBlocks(1, 1, out blockSize, out val_reply) == 0)
                                {
                                    data.IntCurrent2 = Convert.ToInt32(BitConverter.ToString(val_reply).Replace("-", ""),16);
                                    result = true;
                                }
                                else
                                    return false;
                            }
                            else
                                return false;
                        }
                    }
                }
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Reads register 21 / block 33 (0x21 = 33) into IntMinCurrent. SetMinCurrent writes the
        /// value back to the same register.
        /// </summary>
        private bool GetMinCurrent(ConstantsDefine.MANUFACTUR manufacturer, DriverData data)
        {
            bool result = false;
            Byte[] val_reply = new Byte[50];
            UInt32 blockSize = 4;
            try
            {
                if (reader != null)
                {
                    if (manufacturer == ConstantsDefine.MANUFACTUR.HEP_SANF)
                    {
                        if (0 == CR95HFDll_SendReceive(Encoding.Default.GetBytes("022021"), val_reply)
                            && reader.CheckCr95hfReply(val_reply) == true)
                        {
                            // Parsed like the other 32-bit registers; a value whose top bit is set
                            // comes back negative.
                            data.IntMinCurrent = Convert.ToInt32(Encoding.Default.GetString(val_reply).Substring(6, 8), 16);
                            result = true;
                        }
                    }
                    else if ((manufacturer == ConstantsDefine.MANUFACTUR.FEIG_CPR30) || (manufacturer == ConstantsDefine.MANUFACTUR.FEIG_LR1002))
                    {
                        foreach (TH_Base tag in reader.TagList.Values)
                        {
                            if (tag is TH_ISO15693)
                            {
                                if (((TH_ISO15693)tag).ReadMultipleBlocks(33, 1, out blockSize, out val_reply) == 0)
                                {
                                    data.IntMinCurrent = Convert.ToInt32(BitConverter.ToString(val_reply).Replace("-", ""),16);
                                    result = true;
                                }
                                else
                                    return false;
                            }
                            else
                                return false;
                        }
                    }
                }
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Reads register 20 / block 32 into IntMaxCurrent. This is the block just before the one
        /// GetMinCurrent uses.
        /// </summary>
        private bool GetMaxCurrent(ConstantsDefine.MANUFACTUR manufacturer, DriverData data)
        {
            bool result = false;
            Byte[] val_reply = new Byte[50];
            UInt32 blockSize = 4;
            try
            {
                if (reader != null)
                {
                    if (manufacturer == ConstantsDefine.MANUFACTUR.HEP_SANF)
                    {
                        if (0 == CR95HFDll_SendReceive(Encoding.Default.GetBytes("022020"), val_reply)
                            && reader.CheckCr95hfReply(val_reply) == true)
                        {
                            data.IntMaxCurrent = Convert.ToInt32(Encoding.Default.GetString(val_reply).Substring(6, 8), 16);
                            result = true;
                        }
                    }
                    else if ((manufacturer == ConstantsDefine.MANUFACTUR.FEIG_CPR30) || (manufacturer == ConstantsDefine.MANUFACTUR.FEIG_LR1002))
                    {
                        foreach (TH_Base tag in reader.TagList.Values)
                        {
                            if (tag is TH_ISO15693)
                            {
                                // One four-byte block, read big-endian as in the other getters.
                                if (((TH_ISO15693)tag).ReadMultipleBlocks(32, 1, out blockSize, out val_reply) == 0)
                                {
                                    data.IntMaxCurrent = Convert.ToInt32(BitConverter.ToString(val_reply).Replace("-", ""),16);
                                    result = true;
                                }
                                else
                                    return false;
                            }
                            else
                                return false;
                        }
                    }
                }
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Reads register 16 / block 22 into IntPhyCool exactly as stored. SetColor writes 1000000
        /// divided by the caller's value to this register, and no reverse division happens here. A
        /// value written from 2700 therefore reads back as 370.
        /// </summary>
        private bool GetPhyCool(ConstantsDefine.MANUFACTUR manufacturer, DriverData data)
        {
            bool result = false;
            Byte[] val_reply = new Byte[50];
            UInt32 blockSize = 4;
            try
            {
                if (reader != null)
                {
                    if (manufacturer == ConstantsDefine.MANUFACTUR.HEP_SANF)
                    {
                        if (0 == CR95HFDll_SendReceive(Encoding.Default.GetBytes("022016"), val_reply)
                            && reader.CheckCr95hfReply(val_reply) == true)
                        {
                            data.IntPhyCool = Convert.ToInt32(Encoding.Default.GetString(val_reply).Substring(6, 8), 16);
                            result = true;
                        }
                    }
                    else if ((manufacturer == ConstantsDefine.MANUFACTUR.FEIG_CPR30) || (manufacturer == ConstantsDefine.MANUFACTUR.FEIG_LR1002))
                    {
                        foreach (TH_Base tag in reader.TagList.Values)
                        {
                            if (tag is TH_ISO15693)
                            {
                                // Block 22 is the first of the four consecutive blocks 22 to 25
                                // that SetColor writes.
                                if (((TH_ISO15693)tag).ReadMultipleBlocks(22, 1, out blockSize, out val_reply) == 0)
                                {
                                    data.IntPhyCool = Convert.ToInt32(BitConverter.ToString(val_reply).Replace("-", ""),16);
                                    result = true;
                                }
                                else
                                    return false;
                            }
                            else
                                return false;
                        }
                    }
                }
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Reads register 17 / block 23 into IntCool as stored. Like GetPhyCool, it does not undo
        /// SetColor's division.
        /// </summary>
        private bool GetCool(ConstantsDefine.MANUFACTUR manufacturer, DriverData data)
        {
            bool result = false;
            Byte[] val_reply = new Byte[50];
            UInt32 blockSize = 4;
            try
            {
                if (reader != null)
                {
                    if (manufacturer == ConstantsDefine.MANUFACTUR.HEP_SANF)
                    {
                        if (0 == CR95HFDll_SendReceive(Encoding.Default.GetBytes("022017"), val_reply)
                            && reader.CheckCr95hfReply(val_reply) == true)
                        {
                            data.IntCool = Convert.ToInt32(Encoding.Default.GetString(val_reply).Substring(6, 8), 16);
                            result = true;
                        }
                    }
                    else if ((manufacturer == ConstantsDefine.MANUFACTUR.FEIG_CPR30) || (manufacturer == ConstantsDefine.MANUFACTUR.FEIG_LR1002))
                    {
                        foreach (TH_Base tag in reader.TagList.Values)
                        {
                            if (tag is TH_ISO15693)
                            {
                                if (((TH_ISO15693)tag).ReadMultipleBlocks(23, 1, out blockSize, out val_reply) == 0)
                                {
                                    data.IntCool = Convert.ToInt32(BitConverter.ToString(val_reply).Replace("-", ""),16);
                                    result = true;
                                }
                                else
                                    return false;
                            }
                            else
                                return false;
                        }
                    }
                }
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Reads register 18 / block 24 into IntWarm as stored; this is the third of SetColor's
        /// four registers.
        /// </summary>
        private bool GetWarm(ConstantsDefine.MANUFACTUR manufacturer, DriverData data)
        {
            bool result = false;
            Byte[] val_reply = new Byte[50];
            UInt32 blockSize = 4;
            try
            {
                if (reader != null)
                {
                    if (manufacturer == ConstantsDefine.MANUFACTUR.HEP_SANF)
                    {
                        if (0 == CR95HFDll_SendReceive(Encoding.Default.GetBytes("022018"), val_reply)
                            && reader.CheckCr95hfReply(val_reply) == true)
                        {
                            data.IntWarm = Convert.ToInt32(Encoding.Default.GetString(val_reply).Substring(6, 8), 16);
                            result = true;
                        }
                    }
                    else if ((manufacturer == ConstantsDefine.MANUFACTUR.FEIG_CPR30) || (manufacturer == ConstantsDefine.MANUFACTUR.FEIG_LR1002))
                    {
                        foreach (TH_Base tag in reader.TagList.Values)
                        {
                            if (tag is TH_ISO15693)
                            {
                                if (((TH_ISO15693)tag).ReadMultipleBlocks(24, 1, out blockSize, out val_reply) == 0)
                                {
                                    data.IntWarm = Convert.ToInt32(BitConverter.ToString(val_reply).Replace("-", ""),16);
                                    result = true;
                                }
                                else
                                    return false;
                            }
                            else
                                return false;
                        }
                    }
                }
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Reads register 19 / block 25 into IntPhyWarm as stored; this is the last of SetColor's
        /// four registers.
        /// </summary>
        private bool GetPhyWarm(ConstantsDefine.MANUFACTUR manufacturer, DriverData data)
        {
            bool result = false;
            Byte[] val_reply = new Byte[50];
            UInt32 blockSize = 4;
            try
            {
                if (reader != null)
                {
                    if (manufacturer == ConstantsDefine.MANUFACTUR.HEP_SANF)
                    {
                        if (0 == CR95HFDll_SendReceive(Encoding.Default.GetBytes("022019"), val_reply)
                            && reader.CheckCr95hfReply(val_reply) == true)
                        {
                            data.IntPhyWarm = Convert.ToInt32(Encoding.Default.GetString(val_reply).Substring(6, 8), 16);
                            result = true;
                        }
                    }
                    else if ((manufacturer == ConstantsDefine.MANUFACTUR.FEIG_CPR30) || (manufacturer == ConstantsDefine.MANUFACTUR.FEIG_LR1002))
                    {
                        foreach (TH_Base tag in reader.TagList.Values)
                        {
                            if (tag is TH_ISO15693)
                            {
                                if (((TH_ISO15693)tag).ReadMultipleBlocks(25, 1, out blockSize, out val_reply) == 0)
                                {
                                    data.IntPhyWarm = Convert.ToInt32(BitConverter.ToString(val_reply).Replace("-", ""),16);
                                    result = true;
                                }
                                else
                                    return false;
                            }
                            else
                                return false;
                        }
                    }
                }
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Unpacks four one-byte flags from register 1A / block 26. Byte 0 sets BDPS, byte 1 BMode,
        /// byte 2 BDGS and byte 3 BColorLock. The first two are true unless the byte equals 1; the
        /// last two are true only when it equals 1. WriteData builds the word SetStatus stores here
        /// with the same polarity.
        /// </summary>
        private bool GetOptionByte(ConstantsDefine.MANUFACTUR manufacturer, DriverData data)
        {
            bool result = false;
            Byte[] val_reply = new Byte[50];
            UInt32 blockSize = 4;
            try
            {
                if (reader != null)
                {
                    if (manufacturer == ConstantsDefine.MANUFACTUR.HEP_SANF)
                    {
                        if (0 == CR95HFDll_SendReceive(Encoding.Default.GetBytes("02201A"), val_reply)
                            && reader.CheckCr95hfReply(val_reply) == true)
                        {
                            // Byte n of the register starts at character 6 + 2n. For example,
                            // "01FF01FF" from offset 6 gives BDPS false, BMode true (0xFF is not
                            // 1), BDGS true and BColorLock false.
                            if (Convert.ToInt32(Encoding.Default.GetString(val_reply).Substring(6, 2), 16) == 1)
                                data.BDPS = false;
                            else
                                data.BDPS = true;

                            if (Convert.ToInt32(Encoding.Default.GetString(val_reply).Substring(8, 2), 16) == 1)
                                data.BMode = false;
                            else
                                data.BMode = true;

                            if (Convert.ToInt32(Encoding.Default.GetString(val_reply).Substring(10, 2), 16) == 1)
                                data.BDGS = true;
                            else
                                data.BDGS = false;

                            if (Convert.ToInt32(Encoding.Default.GetString(val_reply).Substring(12, 2), 16) == 1)
                                data.BColorLock = true;
                            else
                                data.BColorLock = false;

                            result = true;
                        }
                    }
                    else if ((manufacturer == ConstantsDefine.MANUFACTUR.FEIG_CPR30) || (manufacturer == ConstantsDefine.MANUFACTUR.FEIG_LR1002))
                    {
                        foreach (TH_Base tag in reader.TagList.Values)
                        {
                            if (tag is TH_ISO15693)
                            {
                                if (((TH_ISO15693)tag).ReadMultipleBlocks(26, 1, out blockSize, out val_reply) == 0)
                                {
                                    // The same four flags, taken straight from val_reply[0] to
                                    // val_reply[3] without going through hex text.
                                    if (val_reply[0] == 1)
                                        data.BDPS = false;
                                    else
                                        data.BDPS = true;

                                    if (val_reply[1] == 1)
                                        data.BMode = false;
                                    else
                                        data.BMode = true;

                                    if (val_reply[2] == 1)
                                        data.BDGS = true;
                                    else
                                        data.BDGS = false;

                                    if (val_reply[3] == 1)
                                        data.BColorLock = true;
                                    else
                                        data.BColorLock = false;

                                    result = true;
                                }
                                else
                                    return false;
                            }
                            else
                                return false;
                        }
                    }
                }
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Reads register 15 / block 21 but uses only bytes 2 and 3. BColorRange and BProfessional
        /// are each true only when their byte equals 1; bytes 0 and 1 are ignored. IsWideColorRange
        /// also calls this, passing a throwaway DriverData.
        /// </summary>
        private bool GetOptionByte2(ConstantsDefine.MANUFACTUR manufacturer, DriverData data)
        {
            bool result = false;
            Byte[] val_reply = new Byte[50];
            UInt32 blockSize = 4;
            try
            {
                if (reader != null)
                {
                    if (manufacturer == ConstantsDefine.MANUFACTUR.HEP_SANF)
                    {
                        if (0 == CR95HFDll_SendReceive(Encoding.Default.GetBytes("022015"), val_reply)
                            && reader.CheckCr95hfReply(val_reply) == true)
                        {
                            // Offsets 10 and 12 are bytes 2 and 3 of the register, by the rule 6 +
                            // 2n.
                            if (Convert.ToInt32(Encoding.Default.GetString(val_reply).Substring(10, 2), 16) == 1)
                                data.BColorRange = true;
                            else
                                data.BColorRange = false;

                            if (Convert.ToInt32(Encoding.Default.GetString(val_reply).Substring(12, 2), 16) == 1)
                                data.BProfessional = true;
                            else
                                data.BProfessional = false;

                            result = true;
                        }
                    }
                    else if ((manufacturer == ConstantsDefine.MANUFACTUR.FEIG_CPR30) || (manufacturer == ConstantsDefine.MANUFACTUR.FEIG_LR1002))
                    {
                        foreach (TH_Base tag in reader.TagList.Values)
                        {
                            if (tag is TH_ISO15693)
                            {
                                // Unlike GetOptionByte, the flags here sit in the last two bytes
                                // of the block.
                                if (((TH_ISO15693)tag).ReadMultipleBlocks(21, 1, out blockSize, out val_reply) == 0)
                                {
                                    if (val_reply[2] == 1)
                                        data.BColorRange = true;
                                    else
                                        data.BColorRange = false;

                                    if (val_reply[3] == 1)
                                        data.BProfessional = true;
                                    else
                                        data.BProfessional = false;

                                    result = true;
                                }
                                else
                                    return false;
                            }
                            else
                                return false;
                        }
                    }
                }
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Reads the table header from register 40 / block 64, then 31 entries from registers 0x41
        /// to 0x5F (blocks 65 to 95). These fill BAplusDT8, IntTableSize, IntColorInterval, and
        /// data.Cmd and data.Act at indexes 0 to 30. Cmd and Act need room for 31 entries, or
        /// indexing throws and the catch returns false. A failed read stops at once, leaving the
        /// entries already read in data.
        /// </summary>
        private bool GetAplusDT8(ConstantsDefine.MANUFACTUR manufacturer, DriverData data)
        {
            bool result = false;
            Byte[] val_reply = new Byte[50];
            UInt32 blockSize = 4;
            try
            {
                if (reader != null)
                {
                    if (manufacturer == ConstantsDefine.MANUFACTUR.HEP_SANF)
                    {
                        if (0 == CR95HFDll_SendReceive(Encoding.Default.GetBytes("022040"), val_reply)
                            && reader.CheckCr95hfReply(val_reply) == true)
                        {
                            // Only a first byte of exactly 1 sets BAplusDT8; 0, 0xFF and every
                            // other value clear it.
                            if (Convert.ToInt16(Encoding.Default.GetString(val_reply).Substring(6, 2), 16) != 1)
                                data.BAplusDT8 = false;
                            else
                                data.BAplusDT8 = true;
                            // Header layout by character offset: 6 to 7 is the flag, 8 to 9 the
                            // table size (one byte), and 10 to 13 the color interval (two bytes,
                            // big-endian). For example, "011F0064" gives true, 31 and 100, which
                            // is the word SetAPlusDT8 builds from those fields.
                            data.IntTableSize = Convert.ToInt16(Encoding.Default.GetString(val_reply).Substring(8, 2), 16);
                            data.IntColorInterval = Convert.ToInt16(Encoding.Default.GetString(val_reply).Substring(10, 4), 16);
                            // The entry count is fixed at 31 and does not depend on IntTableSize.
                            for (int i = 0; i < 31; i++)
                            {
                                // Register numbers run from 0x41 to 0x5F, and ToString("X") gives
                                // two digits for each; for example, i = 10 gives "4B".
                                string level = (0x41 + i).ToString("X");
                                if (0 == CR95HFDll_SendReceive(Encoding.Default.GetBytes("0220" + level), val_reply))
                                {
                                    if (reader.CheckCr95hfReply(val_reply) == false)
                                        return false;
                                    // Each entry is two 16-bit halves: characters 6 to 9 go to Cmd
                                    // and 10 to 13 to Act. Convert.ToInt16 with base 16 maps
                                    // "FFFF" to -1, so halves above 0x7FFF come back negative.
                                    data.Cmd[i] = Convert.ToInt16(Encoding.Default.GetString(val_reply).Substring(6, 4), 16);
                                    data.Act[i] = Convert.ToInt16(Encoding.Default.GetString(val_reply).Substring(10, 4), 16);
                                }
                                else
                                    return false;
                            }
                            result = true;
                        }
                    }
                    else if ((manufacturer == ConstantsDefine.MANUFACTUR.FEIG_CPR30) || (manufacturer == ConstantsDefine.MANUFACTUR.FEIG_LR1002))
                    { 
                        // Unlike the single-value getters, result is set only after this loop. An
                        // empty TagList therefore returns true without touching data.
                        foreach (TH_Base tag in reader.TagList.Values)
                        {
                            if (tag is TH_ISO15693)
                            {
                                TH_ISO15693 tagTemp = (TH_ISO15693)tag;
                                if (tagTemp.ReadMultipleBlocks(64, 1, out blockSize, out val_reply) == 0)
                                {
                                    if (val_reply[0] != 1)
                                        data.BAplusDT8 = false;
                                    else
                                        data.BAplusDT8 = true;

                                    data.IntTableSize = val_reply[1];
                                    // Bytes 2 and 3 are combined high byte first, so 00 64 gives
                                    // 100, the same as the HEP_SANF path reads from characters 10
                                    // to 13.
                                    data.IntColorInterval = (val_reply[2] << 8) + val_reply[3];
                                    for (UInt32 i = 0; i < 31; i++)
                                    {
                                        UInt32 level = 0x41 + i;
                                        // level is used directly as the block number, so the
                                        // entries sit in blocks 65 to 95, right after header block
                                        // 64.
                                        if (tagTemp.ReadMultipleBlocks(level, 1, out blockSize, out val_reply) == 0)
                                        {
                                            // The first two bytes become Cmd and the next two Act,
                                            // both read big-endian; bytes 01 02 03 04 give Cmd
                                            // 0x0102 and Act 0x0304.
                                            data.Cmd[i] = Convert.ToInt16(BitConverter.ToString(val_reply).Replace("-", "").Substring(0,4) ,16);
                                            data.Act[i] = Convert.ToInt16(BitConverter.ToString(val_reply).Replace("-", "").Substring(4, 4) ,16);
                                        }
                                        else
                                            return false;
                                    }
                                }
                                else
                                    return false;
                            }
                            else
                                return false;
                        }
                        result = true;
                    }
                }
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Runs the getters in a fixed order and returns false at the first failure, so data may be
        /// only partly filled when false comes back. GetID must run first because the StrID it sets
        /// decides, through IsAplusDT8, whether the AplusDT8 table is read. For IDs not in that
        /// list, the table fields of data keep their earlier values.
        /// </summary>
        public bool GetDriverData(ConstantsDefine.MANUFACTUR manufacturer, DriverData data)
        {
            bool result = true;

            if (!GetID(manufacturer, data))
                return false;
            if (!GetCurrent1(manufacturer, data))
                return false;
            if (!GetCurrent2(manufacturer, data))
                return false;
            if (!GetMinCurrent(manufacturer, data))
                return false;
            if (!GetMaxCurrent(manufacturer, data))
                return false;
            if (!GetPhyCool(manufacturer, data))
                return false;
            if (!GetCool(manufacturer, data))
                return false;
            if (!GetWarm(manufacturer, data))
                return false;
            if (!GetPhyWarm(manufacturer, data))
                return false;
            if (!GetOptionByte(manufacturer, data))
                return false;
            if (!GetOptionByte2(manufacturer, data))
                return false;
            // StrID has just been set by GetID, so the list is checked against the tag being read
            // now.
            if(IsAplusDT8(data.StrID))
                if (!GetAplusDT8(manufacturer, data))
                    return false;
            return result;
        }

        /// <summary>
        /// Confirms the tag on the reader carries data.StrID before WriteData writes anything. It
        /// reads the ID the same way GetID does but leaves data unchanged. The match uses
        /// String.Contains, which is ordinal and case-sensitive, so StrID only has to appear
        /// somewhere in the 32 hex characters, with matching letter case.
        /// </summary>
        private bool CheckID(ConstantsDefine.MANUFACTUR manufacturer, DriverData data)
        {
            bool result = false;
            Byte[] val_reply = new Byte[80];
            UInt32 blockSize = 4;
            string val_id = "";

            try
            {
                if (reader != null)
                {
                    if (manufacturer == ConstantsDefine.MANUFACTUR.HEP_SANF)
                    {
                        if (0 == CR95HFDll_SendReceive(Encoding.Default.GetBytes("02233C03"), val_reply)
                            && reader.CheckCr95hfReply(val_reply) == true)
                        {
                            val_id += Encoding.Default.GetString(val_reply).Substring(6, 8);
                            val_id += Encoding.Default.GetString(val_reply).Substring(14, 8);
                            val_id += Encoding.Default.GetString(val_reply).Substring(22, 8);
                            val_id += Encoding.Default.GetString(val_reply).Substring(30, 8);
                            // A null StrID makes Contains throw ArgumentNullException, which the
                            // catch reports as false.
                            if (val_id.Contains(data.StrID))
                                result = true;
                        }
                    }
                    else if ((manufacturer == ConstantsDefine.MANUFACTUR.FEIG_CPR30) || (manufacturer == ConstantsDefine.MANUFACTUR.FEIG_LR1002))
                    {
                        foreach (TH_Base tag in reader.TagList.Values)
                        {
                            if (tag is TH_ISO15693)
                            {
                                if (((TH_ISO15693)tag).ReadMultipleBlocks(60, 4, out blockSize, out val_reply) == 0)
                                {
                                    val_id = BitConverter.ToString(val_reply).Replace("-", "");
                                    // A mismatch on any tag ends the check at once; continue moves
                                    // on so that every tag in the list is compared.
                                    if (!val_id.Contains(data.StrID))
                                        return false;
                                    else
                                        continue;
                                }
                                else
                                    return false;
                            }
                            else
                                return false;
                        }
                        // Reached only when every tag matched, including when the list is empty.
                        result = true;
                    }
                }
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Writes IntCurrent1 to register 00 / block 0, the place GetCurrent1 reads from. On
        /// HEP_SANF the value is sent as eight uppercase hex digits, so 350 becomes "0000015E" and
        /// the command "0221000000015E". On FEIG the output of BitConverter.GetBytes goes into one
        /// four-byte block.
        /// </summary>
        private bool SetCurrent1(ConstantsDefine.MANUFACTUR manufacturer, DriverData data)
        {
            bool result = false;
            Byte[] val_reply = new Byte[50];

            try
            {
                if (reader != null)
                {
                    if (manufacturer == ConstantsDefine.MANUFACTUR.HEP_SANF)
                    {
                        // ToString("X") prints a negative int as eight digits by itself, so -1
                        // gives "FFFFFFFF"; PadLeft only adds leading zeros to shorter results.
                        string val_current = data.IntCurrent1.ToString("X").PadLeft(8,'0');
                        if (0 == CR95HFDll_SendReceive(Encoding.Default.GetBytes("022100" + val_current), val_reply)
                            && reader.CheckCr95hfReply(val_reply) == true)
                        {
                            result = true;
                        }
                    }
                    else if ((manufacturer == ConstantsDefine.MANUFACTUR.FEIG_CPR30) || (manufacturer == ConstantsDefine.MANUFACTUR.FEIG_LR1002))
                    {
                        // result becomes true only inside the loop, so an empty TagList gives
                        // false. Tags are written in turn, and the first failed write stops the
                        // rest, leaving earlier tags already changed.
                        foreach (TH_Base tag in reader.TagList.Values)
                        {
                            if (tag is TH_ISO15693)
                            {
                                // One block of four bytes is requested. GetBytes orders bytes in
                                // the machine's order, least significant first on a little-endian
                                // host, so 350 is sent as 5E 01 00 00.
                                if (WriteMultipleBlocks(tag, 0, 1, 4, BitConverter.GetBytes(data.IntCurrent1)))
                                {
                                    result = true;
                                    continue;
                                }
                                else
                                    return false;
                            }
                            else
                                return false;
                        }
                    }
                }
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Writes IntCurrent2 to register 01 / block 1, in the same formats as SetCurrent1.
        /// </summary>
        private bool SetCurrent2(ConstantsDefine.MANUFACTUR manufacturer, DriverData data)
        {
            bool result = false;
            Byte[] val_reply = new Byte[50];
            try
            {
                if (reader != null)
                {
                    if (manufacturer == ConstantsDefine.MANUFACTUR.HEP_SANF)
                    {
                        // Eight hex digits after "022101"; 1000 becomes "000003E8".
                        string val_current = data.IntCurrent2.ToString("X").PadLeft(8, '0');
                        if (0 == CR95HFDll_SendReceive(Encoding.Default.GetBytes("022101" + val_current), val_reply)
                            && reader.CheckCr95hfReply(val_reply) == true)
                        {
                            result = true;
                        }
                    }
                    else if ((manufacturer == ConstantsDefine.MANUFACTUR.FEIG_CPR30) || (manufacturer == ConstantsDefine.MANUFACTUR.FEIG_LR1002))
                    {
                        foreach (TH_Base tag in reader.TagList.Values)
                        {
                            if (tag is TH_ISO15693)
                            {
                                if (WriteMultipleBlocks(tag, 1, 1, 4, BitConverter.GetBytes(data.IntCurrent2)))
                                {
                                    result = true;
                                    continue;
                                }
                                else
                                    return false;
                            }
                            else
                                return false;
                        }
                    }
                }
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Writes IntMinCurrent to register 21 / block 33, where GetMinCurrent reads it.
        /// </summary>
        private bool SetMinCurrent(ConstantsDefine.MANUFACTUR manufacturer, DriverData data)
        {
            bool result = false;
            Byte[] val_reply = new Byte[50];
            try
            {
                if (reader != null)
                {
                    if (manufacturer == ConstantsDefine.MANUFACTUR.HEP_SANF)
                    {
                        string val_current = data.IntMinCurrent.ToString("X").PadLeft(8, '0');
                        if (0 == CR95HFDll_SendReceive(Encoding.Default.GetBytes("022121" + val_current), val_reply)
                            && reader.CheckCr95hfReply(val_reply) == true)
                        {
                            result = true;
                        }
                    }
                    else if ((manufacturer == ConstantsDefine.MANUFACTUR.FEIG_CPR30) || (manufacturer == ConstantsDefine.MANUFACTUR.FEIG_LR1002))
                    {
                        foreach (TH_Base tag in reader.TagList.Values)
                        {
                            if (tag is TH_ISO15693)
                            {
                                if (WriteMultipleBlocks(tag, 33, 1, 4, BitConverter.GetBytes(data.IntMinCurrent)))
                                {
                                    result = true;
                                    continue;
                                }
                                else
                                    return false;
                            }
                            else
                                return false;
                        }
                    }
                }
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Writes IntMaxCurrent to register 20 / block 32, where GetMaxCurrent reads it.
        /// </summary>
        private bool SetMaxCurrent(ConstantsDefine.MANUFACTUR manufacturer, DriverData data)
        {
            bool result = false;
            Byte[] val_reply = new Byte[50];
            try
            {
                if (reader != null)
                {
                    if (manufacturer == ConstantsDefine.MANUFACTUR.HEP_SANF)
                    {
                        string val_current = data.IntMaxCurrent.ToString("X").PadLeft(8, '0');
                        if (0 == CR95HFDll_SendReceive(Encoding.Default.GetBytes("022120" + val_current), val_reply)
                            && reader.CheckCr95hfReply(val_reply) == true)
                        {
                            result = true;
                        }
                    }
                    else if ((manufacturer == ConstantsDefine.MANUFACTUR.FEIG_CPR30) || (manufacturer == ConstantsDefine.MANUFACTUR.FEIG_LR1002))
                    {
                        foreach (TH_Base tag in reader.TagList.Values)
                        {
                            if (tag is TH_ISO15693)
                            {
                                if (WriteMultipleBlocks(tag, 32, 1, 4, BitConverter.GetBytes(data.IntMaxCurrent)))
                                {
                                    result = true;
                                    continue;
                                }
                                else
                                    return false;
                            }
                            else
                                return false;
                        }
                    }
                }
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Computes two PWM words from IntCurrent1 and the model's limits, and writes them to
        /// register F8 / block 248 and register F9 / block 249. First a type byte must be 0x38 or
        /// 0x39: on HEP_SANF it is characters 32 to 33 of the "022B" reply, and on FEIG it is
        /// systemInfo.icReference. Four 32-bit values are then read from register 28 / block 40
        /// onward; the first pair feeds the first word and the second pair the second.
        /// </summary>
        private bool SetCurrentPWM(ConstantsDefine.MANUFACTUR manufacturer, ModelBase model, DriverData data)
        {
            bool result = false;
            Byte[] val_reply = new Byte[80];
            UInt32 blockSize = 4;

            byte powerType = 0;
            int pwdMin1 = 0,pwdMin2 = 0, pwdMax1 = 0, pwdMax2 = 0;
            float fPwdMin1 = 0, fPwdMin2 = 0;
            int pwm1 = 0, pwm2 = 0, pwdPWM1 = 0, pwdPWM2 = 0;
            try
            {
                if (reader != null)
                {
                    if (manufacturer == ConstantsDefine.MANUFACTUR.HEP_SANF)
                    {
                        if (0 == CR95HFDll_SendReceive(Encoding.Default.GetBytes("022B"), val_reply)
                            && reader.CheckCr95hfReply(val_reply) == true)
                        {

                            // The reply text must be at least 34 characters long, or Substring
                            // throws and the catch returns false.
                            powerType = (byte)Convert.ToInt32(Encoding.Default.GetString(val_reply).Substring(32, 2), 16);
                            // Any other value skips all the writes and returns false. That makes
                            // WriteData fail whenever the model has a nonzero IntPeriod.
                            if (powerType == 0x38 || powerType == 0x39)
                            {
                                if (0 == CR95HFDll_SendReceive(Encoding.Default.GetBytes("02232803"), val_reply)
                                    && reader.CheckCr95hfReply(val_reply) == true)
                                {
                                    // Four 8-digit values at offsets 6, 14, 22 and 30, the same
                                    // layout GetID reads.
                                    pwdMin1 = Convert.ToInt32(Encoding.Default.GetString(val_reply).Substring(6, 8), 16);
                                    pwdMin2 = Convert.ToInt32(Encoding.Default.GetString(val_reply).Substring(14, 8), 16);
                                    pwdMax1 = Convert.ToInt32(Encoding.Default.GetString(val_reply).Substring(22, 8), 16);
                                    pwdMax2 = Convert.ToInt32(Encoding.Default.GetString(val_reply).Substring(30, 8), 16);

                                    // Each offset scales a raw value by (IntPmax - IntPmin) /
                                    // (IntUpperLimit - IntLowerLimit). The float cast keeps the
                                    // division from truncating to an integer.
                                    fPwdMin1 = (float)(model.IntPmax - model.IntPmin) * pwdMin1 / (model.IntUpperLimit - model.IntLowerLimit);
                                    fPwdMin2 = (float)(model.IntPmax - model.IntPmin) * pwdMin2 / (model.IntUpperLimit - model.IntLowerLimit);

                                    // Maps the current range onto the PWM range linearly, shifted
                                    // by the offsets. With IntPmax 1000, IntPmin 100, limits 100
                                    // to 700 and both offsets 0, IntCurrent1 = 400 gives 300 × 900
                                    // / 600 + 100 = 550. The int cast drops any fraction.
                                    pwm1 = (int)((data.IntCurrent1 - model.IntLowerLimit) * (model.IntPmax - fPwdMin1 - (model.IntPmin - fPwdMin2))
                                        / (model.IntUpperLimit - model.IntLowerLimit) + (model.IntPmin - fPwdMin2));

                                    // Clamps the result to the range 0 to IntPeriod.
                                    if (pwm1 > model.IntPeriod)
                                        pwm1 = model.IntPeriod;
                                    else if (pwm1 < 0)
                                        pwm1 = 0;

                                    // The word puts pwm, with bit 15 set, in the upper 16 bits and
                                    // IntPeriod in the lower 16. With pwm 550 (0x226) and
                                    // IntPeriod 1000 (0x3E8) it is 0x822603E8. The shift moves bit
                                    // 15 into the sign bit, so the int is negative, but only its
                                    // bit pattern is sent. IntPeriod must fit in 16 bits, or it
                                    // carries into the pwm half.
                                    pwdPWM1 = ((pwm1 | 0x8000) << 16) + model.IntPeriod;

                                    // GetBytes gives the least significant byte first on a
                                    // little-endian host, so 0x822603E8 is sent as the text
                                    // "E8032682".
                                    string str_pwm1 = BitConverter.ToString(BitConverter.GetBytes(pwdPWM1)).Replace("-", "");
                                    if (0 == CR95HFDll_SendReceive(Encoding.Default.GetBytes("0221F8" + str_pwm1), val_reply))
                                    {
                                        if (reader.CheckCr95hfReply(val_reply) == false)
                                            return false;
                                    }
                                    else
                                        return false;

                                    // The same formula runs again for the second word with the max
                                    // pair, reusing the fPwdMin variables to hold its offsets.
                                    fPwdMin1 = (float)(model.IntPmax - model.IntPmin) * pwdMax1 / (model.IntUpperLimit - model.IntLowerLimit);
                                    fPwdMin2 = (float)(model.IntPmax - model.IntPmin) * pwdMax2 / (model.IntUpperLimit - model.IntLowerLimit);

                                    pwm2 = (int)((data.IntCurrent1 - model.IntLowerLimit) * (model.IntPmax - fPwdMin1 - (model.IntPmin - fPwdMin2))
                                        / (model.IntUpperLimit - model.IntLowerLimit) + (model.IntPmin - fPwdMin2));

                                    if (pwm2 > model.IntPeriod)
                                        pwm2 = model.IntPeriod;
                                    else if (pwm2 < 0)
                                        pwm2 = 0;

                                    pwdPWM2 = ((pwm2 | 0x8000) << 16) + model.IntPeriod;

                                    string str_pwm2 = BitConverter.ToString(BitConverter.GetBytes(pwdPWM2)).Replace("-", "");
                                    if (0 == CR95HFDll_SendReceive(Encoding.Default.GetBytes("0221F9" + str_pwm2), val_reply))
                                    {
                                        if (reader.CheckCr95hfReply(val_reply) == false)
                                            return false;
                                    }
                                    else
                                        return false;

                                    result = true;
                                }
                            }
                        }
                    }
                    else if ((manufacturer == ConstantsDefine.MANUFACTUR.FEIG_CPR30) || (manufacturer == ConstantsDefine.MANUFACTUR.FEIG_LR1002))
                    {
                        // Each ISO 15693 tag is checked and written on its own. An empty TagList
                        // leaves result false.
                        foreach (TH_Base tag in reader.TagList.Values)
                        {
                            if (tag is TH_ISO15693)
                            {
                                TH_ISO15693 tagTemp = (TH_ISO15693)tag;
                                FEDM.Core.TagHandler.TH_ISO15693.SystemInfo systemInfo;
                                // GetSystemInformation must return 0 and report a valid IC
                                // reference before the reference is compared; either failure
                                // returns false.
                                if (tagTemp.GetSystemInformation(out systemInfo) == 0)
                                {
                                    if(systemInfo.IsValidICReference())
                                    {
                                        // Reset for each tag so that a tag failing the reference
                                        // check or the block read falls through to return false.
                                        result = false;
                                        if (systemInfo.icReference == 0x38 || systemInfo.icReference == 0x39)
                                        { 
                                            // Blocks 40 to 43 hold the same four values as the
                                            // HEP_SANF register read. The joined hex is cut into
                                            // 8-character pieces, each read big-endian.
                                            if (tagTemp.ReadMultipleBlocks(40, 4, out blockSize, out val_reply) == 0)
                                            {
                                                pwdMin1 = Convert.ToInt32(BitConverter.ToString(val_reply).Replace("-", "").Substring(0,8), 16);
                                                pwdMin2 = Convert.ToInt32(BitConverter.ToString(val_reply).Replace("-", "").Substring(8,8), 16);
                                                pwdMax1 = Convert.ToInt32(BitConverter.ToString(val_reply).Replace("-", "").Substring(16,8), 16);
                                                pwdMax2 = Convert.ToInt32(BitConverter.ToString(val_reply).Replace("-", "").Substring(24,8), 16);

                                                fPwdMin1 = (float)(model.IntPmax - model.IntPmin) * pwdMin1 / (model.IntUpperLimit - model.IntLowerLimit);
                                                fPwdMin2 = (float)(model.IntPmax - model.IntPmin) * pwdMin2 / (model.IntUpperLimit - model.IntLowerLimit);

                                                pwm1 = (int)((data.IntCurrent1 - model.IntLowerLimit) * (model.IntPmax - fPwdMin1 - (model.IntPmin - fPwdMin2))
                                                    / (model.IntUpperLimit - model.IntLowerLimit) + (model.IntPmin - fPwdMin2));

                                                if (pwm1 > model.IntPeriod)
                                                    pwm1 = model.IntPeriod;
                                                else if (pwm1 < 0)
                                                    pwm1 = 0;

                                                pwdPWM1 = ((pwm1 | 0x8000) << 16) + model.IntPeriod;

                                                // Reverse puts the most significant byte first on a
                                                // little-endian host, so 0x822603E8 is stored as 82
                                                // 26 03 E8, the big-endian order in which the
                                                // getters read block bytes.
                                                if(!WriteMultipleBlocks(tag, 248, 1, 4, BitConverter.GetBytes(pwdPWM1).Reverse().ToArray()))
                                                    return false;

                                                fPwdMin1 = (float)(model.IntPmax - model.IntPmin) * pwdMax1 / (model.IntUpperLimit - model.IntLowerLimit);
                                                fPwdMin2 = (float)(model.IntPmax - model.IntPmin) * pwdMax2 / (model.IntUpperLimit - model.IntLowerLimit);

                                                pwm2 = (int)((data.IntCurrent1 - model.IntLowerLimit) * (model.IntPmax - fPwdMin1 - (model.IntPmin - fPwdMin2))
                                                    / (model.IntUpperLimit - model.IntLowerLimit) + (model.IntPmin - fPwdMin2));

                                                if (pwm2 > model.IntPeriod)
                                                    pwm2 = model.IntPeriod;
                                                else if (pwm2 < 0)
                                                    pwm2 = 0;


                                                pwdPWM2 = ((pwm2 | 0x8000) << 16) + model.IntPeriod;

                                                if (!WriteMultipleBlocks(tag, 249, 1, 4, BitConverter.GetBytes(pwdPWM2).Reverse().ToArray()))
                                                    return false;

                                                result = true;
                                            }
                                        }
                                        // A tag that passed every step goes on to the next. Any
                                        // other outcome, including a reference other than 0x38 or
                                        // 0x39, returns false.
                                        if(result)
                                            continue;
                                        return false;
                                    }
                                    return false;
                                }
                                return false;
                            }
                            return false;
                        }

                    }
                }
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Writes registers 16 to 19 / blocks 22 to 25 as 1000000 divided by IntPhyCool, IntCool,
        /// IntWarm and IntPhyWarm, using integer division: 2700 gives 370 and 6500 gives 153. A
        /// zero value throws DivideByZeroException, which the catch turns into false. WriteData
        /// calls this only for BDT8 models whose tag passes IsWideColorRange.
        /// </summary>
        private bool SetColor(ConstantsDefine.MANUFACTUR manufacturer, DriverData data)
        {
            bool result = false;
            Byte[] val_reply = new Byte[50];
            try
            {
                if (reader != null)
                {
                    if (manufacturer == ConstantsDefine.MANUFACTUR.HEP_SANF)
                    {
                        // HEP_SANF sends each quotient as eight hex digits, so 370 becomes
                        // "00000172".
                        string val_current = (1000000 / data.IntPhyCool).ToString("X").PadLeft(8, '0');
                        // Each write must succeed before the next is sent. A failure returns at
                        // once, with the earlier registers already written.
                        if (0 != CR95HFDll_SendReceive(Encoding.Default.GetBytes("022116" + val_current), val_reply)
                            || reader.CheckCr95hfReply(val_reply) == false)
                        {
                            return false;
                        }
                        val_current = (1000000 / data.IntCool).ToString("X").PadLeft(8, '0');
                        if (0 != CR95HFDll_SendReceive(Encoding.Default.GetBytes("022117" + val_current), val_reply)
                            || reader.CheckCr95hfReply(val_reply) == false)
                        {
                            return false;
                        }
                        val_current = (1000000 / data.IntWarm).ToString("X").PadLeft(8, '0');
                        if (0 != CR95HFDll_SendReceive(Encoding.Default.GetBytes("022118" + val_current), val_reply)
                            || reader.CheckCr95hfReply(val_reply) == false)
                        {
                            return false;
                        }
                        val_current = (1000000 / data.IntPhyWarm).ToString("X").PadLeft(8, '0');
                        if (0 != CR95HFDll_SendReceive(Encoding.Default.GetBytes("022119" + val_current), val_reply)
                            || reader.CheckCr95hfReply(val_reply) == false)
                        {
                            return false;
                        }

                        result = true;
                    }
                    else if ((manufacturer == ConstantsDefine.MANUFACTUR.FEIG_CPR30) || (manufacturer == ConstantsDefine.MANUFACTUR.FEIG_LR1002))
                    {
                        // result is set only after the loop, so an empty TagList returns true
                        // without writing anything.
                        foreach (TH_Base tag in reader.TagList.Values)
                        {
                            if (tag is TH_ISO15693)
                            {
                                // Each quotient goes into its own four-byte block, in
                                // BitConverter's machine order.
                                if(!WriteMultipleBlocks(tag, 22, 1, 4, BitConverter.GetBytes(1000000 / data.IntPhyCool)))
                                    return false;

                                if (!WriteMultipleBlocks(tag, 23, 1, 4, BitConverter.GetBytes(1000000 / data.IntCool)))
                                    return false;

                                if (!WriteMultipleBlocks(tag, 24, 1, 4, BitConverter.GetBytes(1000000 / data.IntWarm)))
                                    return false;

                                if (!WriteMultipleBlocks(tag, 25, 1, 4, BitConverter.GetBytes(1000000 / data.IntPhyWarm)))
                                    return false;  
                            }
                            else
                                return false;
                        }

                        result = true;
                    }
                }
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Writes the 32-bit option word built by WriteData to register 1A / block 26, which
        /// GetOptionByte reads. On HEP_SANF it goes as eight hex digits, most significant byte
        /// first, so the word's top byte becomes byte 0 of the register. On FEIG its bytes are
        /// written in BitConverter's machine order.
        /// </summary>
        private bool SetStatus(ConstantsDefine.MANUFACTUR manufacturer, UInt32 status)
        {
            bool result = false;
            Byte[] val_reply = new Byte[50];
            try
            {
                if (reader != null)
                {
                    if (manufacturer == ConstantsDefine.MANUFACTUR.HEP_SANF)
                    {
                        // For example, 0x01FF01FF is sent as "02211A01FF01FF".
                        string val_current = status.ToString("X").PadLeft(8, '0');
                        if (0 == CR95HFDll_SendReceive(Encoding.Default.GetBytes("02211A" + val_current), val_reply)
                            && reader.CheckCr95hfReply(val_reply) == true)
                        {
                            result = true;
                        }
                    }
                    else if ((manufacturer == ConstantsDefine.MANUFACTUR.FEIG_CPR30) || (manufacturer == ConstantsDefine.MANUFACTUR.FEIG_LR1002))
                    {
                        foreach (TH_Base tag in reader.TagList.Values)
                        {
                            if (tag is TH_ISO15693)
                            {
                                // The int cast keeps the bit pattern of values above 0x7FFFFFFF,
                                // so 0xFF000000 becomes -16777216; GetBytes then yields four
                                // bytes.
                                if (WriteMultipleBlocks(tag, 26, 1, 4, BitConverter.GetBytes((int)status)))
                                {
                                    result = true;
                                    continue;
                                }
                                else
                                    return false;
                            }
                            else
                                return false;
                        }
                    }
                }
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Writes the header at register 40 / block 64, then the 31 entries at registers 0x41 to
        /// 0x5F / blocks 65 to 95. When BAplusDT8 is false, the header is written as zero, so table
        /// size and interval are not stored. Otherwise it is 0x1000000 + (IntTableSize &lt;&lt; 16)
        /// + IntColorInterval; 31 and 100 give 0x011F0064, the layout GetAplusDT8 reads back. The
        /// entries are written in both cases.
        /// </summary>
        private bool SetAPlusDT8(ConstantsDefine.MANUFACTUR manufacturer, DriverData data)
        {
            bool result = false;
            Byte[] val_reply = new Byte[50];
            try
            {
                if (reader != null)
                {
                    if (manufacturer == ConstantsDefine.MANUFACTUR.HEP_SANF)
                    {
                        if (data.BAplusDT8 == false)
                        {
                            // The zero header is fixed text: register 40 followed by eight zero
                            // digits.
                            if (0 == CR95HFDll_SendReceive(Encoding.Default.GetBytes("02214000000000"), val_reply))
                            {
                                if (reader.CheckCr95hfReply(val_reply) == false)
                                    return false;
                            }
                            else
                                return false;

                            for (int i = 0; i < 31; i++)
                            {
                                // Cmd fills the upper 16 bits and Act the lower 16. Masking Act
                                // with 0xFFFF stops a negative Act from setting the upper half to
                                // ones, so Cmd 0x0102 with Act -1 gives 0x0102FFFF.
                                string str_data = ((data.Cmd[i] << 16) + (data.Act[i] & 0xFFFF)).ToString("X").PadLeft(8,'0');
                                string level = (0x41 + i).ToString("X");
                                if (0 == CR95HFDll_SendReceive(Encoding.Default.GetBytes("0221" + level + str_data), val_reply))
                                {
                                    if (reader.CheckCr95hfReply(val_reply) == false)
                                        return false;
                                }
                                else
                                    return false;
                            }
                            result = true;
                        }
                        else
                        { 
                            // IntTableSize must fit in one byte and IntColorInterval in two, or
                            // they carry into the neighbouring field.
                            string str_data = (0x1000000 + (data.IntTableSize << 16) + data.IntColorInterval).ToString("X").PadLeft(8, '0');
                            if (0 == CR95HFDll_SendReceive(Encoding.Default.GetBytes("022140" + str_data), val_reply))
                            {
                                if (reader.CheckCr95hfReply(val_reply) == false)
                                    return false;
                            }
                            else
                                return false;

                            for (int i = 0; i < 31; i++)
                            { 
                                str_data = ((data.Cmd[i] << 16) + (data.Act[i] & 0xFFFF)).ToString("X").PadLeft(8, '0');
                                // Registers 0x41 to 0x5F each print as two hex digits, matching
                                // the numbering GetAplusDT8 reads.
                                string level = (0x41 + i).ToString("X");
                                if (0 == CR95HFDll_SendReceive(Encoding.Default.GetBytes("0221" + level + str_data), val_reply))
                                {
                                    if (reader.CheckCr95hfReply(val_reply) == false)
                                        return false;
                                }
                                else
                                    return false;
                            }
                            result = true;
                        }
                    }
                    else if ((manufacturer == ConstantsDefine.MANUFACTUR.FEIG_CPR30) || (manufacturer == ConstantsDefine.MANUFACTUR.FEIG_LR1002))
                    {
                        // The same two layouts are written for each tag as four-byte blocks in
                        // BitConverter's machine order. result is set only after the loop, so an
                        // empty TagList returns true.
                        foreach (TH_Base tag in reader.TagList.Values)
                        {
                            if (tag is TH_ISO15693)
                            {
                                int val_data;
                                UInt32 level;
                                if (data.BAplusDT8 == false)
                                {
                                    // GetBytes(0) takes an int, so this writes one all-zero
                                    // four-byte block.
                                    if (!WriteMultipleBlocks(tag, 64, 1, 4, BitConverter.GetBytes(0)))
                                        return false;

                                    for (UInt32 i = 0; i < 31; i++)
                                    {
                                        val_data = (data.Cmd[i] << 16) + (data.Act[i] & 0xFFFF);
                                        level = 0x41 + i;

                                        if (!WriteMultipleBlocks(tag, level, 1, 4, BitConverter.GetBytes(val_data)))
                                            return false;
                                    }
                                }
                                else
                                {
                                    // Same header formula as the HEP_SANF path, stored as one
                                    // four-byte block.
                                    val_data = 0x1000000 + (data.IntTableSize << 16) + data.IntColorInterval;
                                    if (!WriteMultipleBlocks(tag, 64, 1, 4, BitConverter.GetBytes(val_data)))
                                        return false;

                                    for (UInt32 i = 0; i < 31; i++)
                                    {
                                        val_data = (data.Cmd[i] << 16) + (data.Act[i] & 0xFFFF);
                                        level = 0x41 + i;
                                        // One entry per block, in blocks 65 to 95 right after
                                        // header block 64.
                                        if (!WriteMultipleBlocks(tag, level, 1, 4, BitConverter.GetBytes(val_data)))
                                            return false;
                                    }
                                }
                            }
                            else
                                return false;
                        }

                        result = true;
                    }
                }
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Writes data to the tag in a fixed order and stops at the first failure, leaving steps
        /// already done in place. The order is: model check, ID check, colors when the model has
        /// BDT8, the four currents, PWM when IntPeriod is nonzero, the option word when any of four
        /// model flags is set, and the AplusDT8 table when BDT8Plus is set.
        /// </summary>
        public bool WriteData(ConstantsDefine.MANUFACTUR manufacturer, ModelBase model, DriverData data, bool show)
        {
            bool result = true;
            // IsModelOk runs before the try, so an exception from it is not caught here.
            if (model.IsModelOk() == false)
                return false;
            try
            {
                // Runs before any write, so a tag not carrying data.StrID is not changed.
                if (!CheckID(manufacturer, data))
                    return false;
                if (model.BDT8)
                {
                    // For a BDT8 model whose tag lacks the wide color range flag, the whole write
                    // fails before the currents are touched.
                    if (IsWideColorRange(manufacturer) == true)
                    {
                        if (!SetColor(manufacturer, data))
                            return false;
                    }
                    else
                        return false;
                }
                if (!SetCurrent1(manufacturer, data))
                    return false;
                if (!SetCurrent2(manufacturer, data))
                    return false;
                if (!SetMinCurrent(manufacturer, data))
                    return false;
                if (!SetMaxCurrent(manufacturer, data))
                    return false;
                // An IntPeriod of 0 skips the PWM step entirely.
                if (model.IntPeriod != 0 && !SetCurrentPWM(manufacturer, model, data))
                    return false;
                if (model.BDT8 || model.BDALIPower || model.BDonglePower || model.BMode)
                {
                    // The word holds one byte per flag, from the top byte down: BDALIPower/BDPS,
                    // BMode, BDonglePower/BDGS, BDT8/BColorLock. A flag the model lacks sets its
                    // byte to 0xFF; otherwise the byte is 1 or 0, following the polarity
                    // GetOptionByte uses when reading. option starts at 0, so the &= lines leave
                    // their byte at 0. Example: BDALIPower with BDPS false, no BMode, BDonglePower
                    // with BDGS true and no BDT8 gives 0x01FF01FF.
                    UInt32 option = 0;
                    if (model.BDALIPower)
                    {
                        if (data.BDPS == false)
                            option |= 0x1000000;
                        else
                            option &= 0xFFFFFF;
                    }
                    else
                        option |= 0xFF000000;

                    if (model.BMode)
                    {
                        if (data.BMode == false)
                            option |= 0x10000;
                        else
                            option &= 0xFF00FFFF;
                    }
                    else
                        option |= 0xFF0000;

                    if (model.BDonglePower)
                    {
                        if (data.BDGS == true)
                            option |= 0x100;
                        else
                            option &= 0xFFFF00FF;
                    }
                    else
                        option |= 0xFF00;

                    if (model.BDT8)
                    {
                        if (data.BColorLock == true)
                            option |= 0x1;
                        else
                            option &= 0xFFFFFF00;
                    }
                    else
                        option |= 0xFF;

                    if(!SetStatus(manufacturer, option))
                        return false;
                }

                // Runs last, after the option word has been stored.
                if (model.BDT8Plus)
                {
                    if(!SetAPlusDT8(manufacturer, data))
                        return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
            return result;
        }

        /// <summary>
        /// Sends one write request through reader.Reader.ICmd.SendProtocol as a hex string. The
        /// string is the prefix "2401", the tag's IDD, one byte each for first block, block count
        /// and block size, then the data bytes in the order given. The byte casts keep only values
        /// up to 255; callers here use blocks 0 to 249, a count of 1 and a size of 4. Success means
        /// SendProtocol returned 0; the reply string is not examined.
        /// </summary>
        private bool WriteMultipleBlocks(TH_Base tag, UInt32 firstDataBlock, UInt32 noOfDataBlocks, UInt32 blockSize, byte[] data)
        {
            bool result = true;
            // No null check happens here; every caller reaches this only from a branch that
            // already tested reader.
            ReaderModule reader_active = reader.Reader;
            string id = tag.GetIDD();
            Byte requestFlags = 0xB0;
            string data_reply;
            // The data array is converted as it stands, so its byte order decides the byte order
            // stored on the tag.
            string data_value = "2401"
                + id
                + HexConvert.ByteToHexString((byte)firstDataBlock)
                + HexConvert.ByteToHexString((byte)noOfDataBlocks)
                + HexConvert.ByteToHexString((byte)blockSize)
                + HexConvert.ByteArrayToHexString(data);
            if (0 != reader_active.ICmd.SendProtocol(requestFlags, data_value, out data_reply))
                result = false;

            return result;
        }

        /// <summary>
        /// Returns true when any entry of ConstantsDefine.APLUSDT8_LIST occurs anywhere inside id,
        /// using a case-sensitive substring test, and stops at the first hit. An empty list gives
        /// false. A null id throws NullReferenceException, which GetDriverData does not catch.
        /// </summary>
        private bool IsAplusDT8(string id)
        {
            bool result = false;
            for (int i = 0; i < ConstantsDefine.APLUSDT8_LIST.Length; i++)
            {
                if (id.Contains(ConstantsDefine.APLUSDT8_LIST[i]))
                {
                    result = true;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Reads option register 15 / block 21 into a new DriverData, so the DriverData that
        /// WriteData is writing is not changed. A failed read counts as not wide range, which makes
        /// WriteData fail for BDT8 models.
        /// </summary>
        private bool IsWideColorRange(ConstantsDefine.MANUFACTUR manufacturer)
        {
            bool result = false;
            DriverData val_data = new DriverData();
            if (GetOptionByte2(manufacturer, val_data))
            {
                if (val_data.BColorRange == true)
                    result = true;
            }
            return result;
        }
    }
}
