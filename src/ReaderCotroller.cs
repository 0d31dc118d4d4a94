/*
 * Drives two kinds of tag reader behind one set of methods: one through the FEDM ReaderModule, and
 * one through native CR95HF.dll calls that exchange hex text. IsReaderConneted must be called
 * first. It probes the FEDM reader, then the CR95HF one, configures whichever it finds, and
 * returns the MANUFACTUR value that the later calls take to choose their branch. TagInventory then
 * fills tagList (FEDM) or tagID (CR95HF), and IsTagSupported and PresentPassword work on those
 * results, so they depend on a prior inventory. Failures are reported as false and most exceptions
 * are swallowed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using FEDM;
using FEDM.Core;
using FEDM.Core.TagHandler;

namespace NFCSmartTool
{
    internal class ReaderCotroller : IDisposable
    {
        //Properties Start

        //Name
        private String strName="";
        /// <summary>
        /// Set by IsReaderConneted, either to the name the FEDM reader reports or to fixed text for
        /// the other cases.
        /// </summary>
        public String StrName 
        {
            get { return strName; }
        }

        //Multi Tags
        private bool bMultiTags;
        /// <summary>
        /// Set by IsReaderConneted. TagInventory reads it to decide whether a tag count other than
        /// one can succeed.
        /// </summary>
        public bool BMultiTags 
        {
            get { return bMultiTags; }
        }

        //Tag List
        private Dictionary<String, TH_Base> tagList;
        /// <summary>
        /// Replaced by each FEDM inventory in TagInventory. It is null before the first inventory
        /// and after Dispose.
        /// </summary>
        public Dictionary<String, TH_Base> TagList
        {
            get { return tagList; }
        }

        //Reader
        private ReaderModule reader;
        public ReaderModule Reader 
        {
            get { return reader; }
        }


        //Tag ID
        private string tagID="";
        /// <summary>
        /// Written only by the CR95HF branch of TagInventory, as 16 hex characters. A failed
        /// inventory leaves the previous value, and the public setter lets callers overwrite it.
        /// </summary>
        public string TagID 
        {
            get { return tagID; }
            set { tagID = value; }
        }

        //Properties End

        #region dll import
        [DllImport("CR95HF.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int CR95HFDll_Echo(byte[] strReply);

        /// <summary>
        /// Every CR95HF.dll call here receives command text from Encoding.Default.GetBytes and a
        /// reply buffer. The code treats a return value of 0 as success.
        /// </summary>
        [DllImport("CR95HF.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int CR95HFDLL_USBconnect();

        [DllImport("CR95HF.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int CR95HFDLL_USBhandlecheck();

        [DllImport("CR95HF.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int CR95HFDll_Select(byte[] StringCmd, byte[] Stringreply);

        [DllImport("CR95HF.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int CR95HFDll_SendReceive(byte[] StringCmd, byte[] StringReply);

        [DllImport("CR95HF.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int CR95HFDll_STCmd(byte[] StringCmd, byte[] StringReply);
        #endregion

        /// <summary>
        /// Creates the FEDM module up front so that IsReaderConneted can probe it. No port is
        /// opened here.
        /// </summary>
        public ReaderCotroller()
        {
            reader = new ReaderModule();
            reader.IHmTable.SetSize(50);
        }

        /// <summary>
        /// Errors from the disconnect are ignored so that the tag list and the reader reference are
        /// always released. With reader null afterwards, members that use it fail or return false.
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (reader != null && reader.IPort.IsConnected())
                {
                    reader.IPort.DisConnect();
                }
            }
            catch
            {
            }

            if (tagList != null)
            {
                tagList.Clear();
                tagList= null;
            }

            reader = null;
        }

        /// <summary>
        /// Probes the FEDM reader by reopening USB port 0. An open port is closed first, a closed
        /// port is just opened, and the result is whether the port reports connected afterwards.
        /// </summary>
        public bool CheckFeigReader()
        {
            bool done = false;
            try
            {
                if (reader.IPort.IsConnected())
                {
                    // If DisConnect returns nonzero, the reconnect is skipped and the probe
                    // returns false even though the port was open.
                    if (reader.IPort.DisConnect() == 0)
                    {
                        reader.IPort.ConnectUSB(0);
                        if (reader.IPort.IsConnected())
                        {
                            done = true;
                        }
                    }
                }
                else
                {
                    reader.IPort.ConnectUSB(0);
                    if (reader.IPort.IsConnected())
                    {
                        done = true;
                    }
                }

            }
            catch (Exception)
            {
                done = false;
            }
            return done;
        }

        /// <summary>
        /// Three native calls must each return 0, in order: connect, handle check, echo. The first
        /// nonzero result ends the chain with false. The echo reply in recvBytes is never examined.
        /// </summary>
        public bool CheckStReader()
        {
            bool done = false;
            byte[] recvBytes = new byte[50];
            try
            {
                if (CR95HFDLL_USBconnect() == 0)
                {
                    if (CR95HFDLL_USBhandlecheck() == 0)
                    {
                        if (CR95HFDll_Echo(recvBytes) == 0)
                        {
                            done = true;
                        }
                    }
                }
            }
            catch (Exception)
            {
                done = false;
            }
            return done;
        }

        /// <summary>
        /// Sends a fixed command and, when the reply passes CheckCr95hfReply, reads reply
        /// characters 32 and 33 as one hex byte. For example, "1A" gives 26. On any failure icRef
        /// stays 0 and the method returns false.
        /// </summary>
        private bool GetIcRefCR95HF(out byte icRef) 
        {
            bool done = false;
            byte[] recvBytes = new byte[50];
            icRef = 0;
            if (CR95HFDll_SendReceive(System.Text.Encoding.Default.GetBytes("022B"), recvBytes) == 0)
            {
                if (CheckCr95hfReply(recvBytes))
                { 
                    icRef=(byte)System.Convert.ToInt32(System.Text.Encoding.Default.GetString(recvBytes).Substring(32, 2), 16);
                    done = true;
                }
            }
            return done;
        }

        /// <summary>
        /// The reply is hex text in which each pair of characters is one byte, and its first two
        /// bytes must be 0x38 and 0x30. Characters 2–3 give the length. The reply passes only when
        /// the pair right after the length (characters 4–5) and the last counted pair are both 00.
        /// </summary>
        public bool CheckCr95hfReply(byte[] msg) 
        {
            bool done = false;
            if (msg[0] == 0x38&&msg[1]==0x30)
            {
                try
                {
                    int length = System.Convert.ToInt32(System.Text.Encoding.Default.GetString(msg).Substring(2, 2), 16);
                    // The last pair starts at 4 + (length − 1) × 2. With a length of 0x0A (10),
                    // that is characters 22–23.
                    int cmpValue = System.Convert.ToInt32(System.Text.Encoding.Default.GetString(msg).Substring(4 + (length - 1) * 2, 2), 16);
                    if ((cmpValue == 0)&&(System.Convert.ToInt32(System.Text.Encoding.Default.GetString(msg).Substring(4, 2), 16)==0))
                    {
                        done = true;
                    }
                }
                catch (Exception)
                {
                    // Malformed hex, or a length that reaches past the end of the text, throws
                    // inside the try and yields false.
                    done = false;
                }
            }
            return done;
        }

        /// <summary>
        /// The FEIG reader is tried first, then the CR95HF. A FEIG reader with an unrecognised name
        /// returns false without trying the CR95HF, and so does one whose configuration fails. The
        /// out value, strName and bMultiTags are set on every path.
        /// </summary>
        public bool IsReaderConneted(out ConstantsDefine.MANUFACTUR manufacturer)
        {
            bool done = false;
            if (CheckFeigReader())
            {
                #region "FEIG Reader"
                String readerName = reader.IInfo.GetReaderName();
                // Names are matched with Contains, so any reader whose name includes the text
                // takes that branch. The configuration result becomes the return value, but name
                // and manufacturer are recorded even when configuration fails.
                if (readerName.Contains("ID CPR30.xx"))
                {                    
                    done = InitializeCPR30();
                    bMultiTags = false;
                    strName = readerName;
                    manufacturer = ConstantsDefine.MANUFACTUR.FEIG_CPR30;
                }
                else if (readerName.Contains("ID ISC.LR1002"))
                {
                    done = InitializeLR1002();
                    bMultiTags = true;
                    strName = readerName;
                    manufacturer = ConstantsDefine.MANUFACTUR.FEIG_LR1002;
                }
                else 
                {
                    bMultiTags = false;
                    done = false;
                    strName = "Unknow";
                    manufacturer = ConstantsDefine.MANUFACTUR.NONE;
                }
                #endregion
            }
            else if (CheckStReader()) 
            {
                #region "Sanf Reader"
                // This path has no configuration step, so a successful probe alone returns true.
                bMultiTags = false;
                done = true;
                strName = "SANF";
                manufacturer = ConstantsDefine.MANUFACTUR.VELLANEX_SANF;
                #endregion
            }
            else
            {
                bMultiTags = false;
                done = false;
                strName = "NONE";
                manufacturer = ConstantsDefine.MANUFACTUR.NONE;
            }
            return done;
        }
        /// <summary>
        /// Works in two passes. The calls with the flag true read OperatingMode.Mode and, if it is
        /// not 0, correct it, then send protocol 99 and reconnect. The calls with the flag false
        /// then write the transponder parameters. An exception returns false and may leave some
        /// parameters already applied.
        /// </summary>
        private bool InitializeCPR30() 
        {
            bool done = false;
            try
            {
                //Read Current and Check Operating Mode
                reader.ICfg.ReadCompleteConfiguration(true);
                byte curOpM;
                reader.ICfg.GetConfigPara("OperatingMode.Mode", out curOpM, true);
                if (curOpM != 0)
                {
                    //Change to StandardMode and Reboot
                    reader.ICfg.SetConfigPara("OperatingMode.Mode", (byte)0, true);
                    reader.ICfg.ApplyConfiguration(true);
                    // The wait is a fixed 500 ms. After it, USB port 0 is opened again whatever
                    // the port reports, so the following configuration reads use a fresh
                    // connection.
                    reader.ICmd.SendProtocol((byte)99); //Reboot
                    Thread.Sleep(500);//hold the system while rebooting
                    if (reader.IPort.IsConnected())
                    {
                        reader.IPort.DisConnect();
                        reader.IPort.ConnectUSB(0);
                    }
                    else
                    {
                        reader.IPort.ConnectUSB(0);
                    }                    
                }
                //Initialize
                reader.ICfg.ReadCompleteConfiguration(false);
                // This pass enables only the ISO 15693 driver and turns anticollision off, with
                // one timeslot and no AFI selection. That matches bMultiTags being false for this
                // reader.
                reader.ICfg.SetConfigPara("OperatingMode.Mode", (byte)0, false);
                reader.ICfg.SetConfigPara("Transponder.Driver.HF.ISO_15693", (byte)1, false);
                reader.ICfg.SetConfigPara("Transponder.Driver.HF.ISO_14443_TypeA", (byte)0, false);
                reader.ICfg.SetConfigPara("Transponder.Driver.HF.ISO_14443_TypeB", (byte)0, false);
                reader.ICfg.SetConfigPara("Transponder.Anticollision.Enable", (byte)0, false);
                reader.ICfg.SetConfigPara("Transponder.HF.ISO_15693.Anticollision.NoOfTimeslots", (byte)1, false);
                reader.ICfg.SetConfigPara("Transponder.HF.ISO_15693.SelectionMask.Enable_AFI", (byte)0, false);
                // The two TimeLimit bytes are written as given. The LR1002 setup writes a
                // different pair.
                reader.ICfg.SetConfigPara("AirInterface.TimeLimit", new byte[] { 0, 60 }, false);
                reader.ICfg.ApplyConfiguration(false);
                done = true;
            }
            catch (Exception)
            {
                done = false;
            }
            return done;
        }

        /// <summary>
        /// Follows the same two-pass structure as InitializeCPR30. Here the reboot pass also runs
        /// when antenna output power is not 4, and only the parameters that differ are rewritten
        /// before ApplyConfiguration.
        /// </summary>
        private bool InitializeLR1002()
        {
            bool done = false;
            try
            {
                //Read Current and Check Operating Mode
                reader.ICfg.ReadCompleteConfiguration(true);
                byte curOpM;
                reader.ICfg.GetConfigPara("OperatingMode.Mode", out curOpM, true);
                byte curOutp;
                reader.ICfg.GetConfigPara("AirInterface.Antenna.HF.No1.OutputPower", out curOutp, true);
                if (curOpM != 0
                    || curOutp != 4)
                {
                    if (curOpM != 0)
                    {
                        reader.ICfg.SetConfigPara("OperatingMode.Mode",
                            (byte)0, true);
                    }
                    if (curOutp != 4)
                    {
                        reader.ICfg.SetConfigPara("AirInterface.Antenna.HF.No1.OutputPower",
                            (byte)4, true);
                    }

                    reader.ICfg.ApplyConfiguration(true);
                    reader.ICmd.SendProtocol((byte)99); //Reboot
                    Thread.Sleep(500);//hold the system while rebooting
                    if (reader.IPort.IsConnected())
                    {
                        reader.IPort.DisConnect();
                        reader.IPort.ConnectUSB(0);
                    }
                    else
                    {
                        reader.IPort.ConnectUSB(0);
                    }                  
                }
                //Initialize
                reader.ICfg.ReadCompleteConfiguration(false);
                reader.ICfg.SetConfigPara("OperatingMode.Mode", (byte)0, false);
                reader.ICfg.SetConfigPara("Transponder.Driver.HF.ISO_15693", (byte)1, false);
                reader.ICfg.SetConfigPara("Transponder.Driver.HF.ISO_18000_3M3", (byte)0, false);
                // Anticollision is enabled here, unlike the CPR30 setup, which matches bMultiTags
                // being true so that an inventory can report several tags.
                reader.ICfg.SetConfigPara("Transponder.Anticollision.Enable", (byte)1, false);
                reader.ICfg.SetConfigPara("Transponder.HF.ISO_15693.Anticollision.NoOfTimeslots", (byte)0, false);
                reader.ICfg.SetConfigPara("Transponder.HF.ISO_15693.SelectionMask.Enable_AFI", (byte)0, false);
                reader.ICfg.SetConfigPara("AirInterface.TimeLimit", new byte[] { 1, 44 }, false);
                // Output power is written again in this pass, so it is set to 4 under both flag
                // values.
                reader.ICfg.SetConfigPara("AirInterface.Antenna.HF.No1.OutputPower",
                     (byte)4, false);
                reader.ICfg.ApplyConfiguration(false);
                done = true;
            }
            catch (Exception)
            {

                done = false;
            }
            return done;
        }

        /// <summary>
        /// Re-runs the probe for the given manufacturer. For FEDM readers this closes and reopens
        /// the USB port on every call. NONE, or any other value, returns false without touching
        /// hardware.
        /// </summary>
        public bool CheckReaderStatus(ConstantsDefine.MANUFACTUR manufacturer) 
        {
            if (manufacturer == ConstantsDefine.MANUFACTUR.VELLANEX_SANF)
            {
                return CheckStReader();
            }
            else if ((manufacturer == ConstantsDefine.MANUFACTUR.FEIG_CPR30) || (manufacturer == ConstantsDefine.MANUFACTUR.FEIG_LR1002))
            {
                return CheckFeigReader();
            }
            else 
            {
                return false;
            }
        }

        /// <summary>
        /// For the CR95HF reader the result is one tag ID in tagID. For FEDM readers tagList is
        /// replaced, and the result depends on how many tags were seen. Any other manufacturer
        /// returns false.
        /// </summary>
        public bool TagInventory(ConstantsDefine.MANUFACTUR manufacturer,bool multi,int number) 
        {
            bool done = false;
            byte[] recvBytes = new byte[50];
            if (manufacturer == ConstantsDefine.MANUFACTUR.VELLANEX_SANF)
            {
                // Select must return 0 before the inventory command is sent. Both commands are
                // fixed text.
                if (CR95HFDll_Select(System.Text.Encoding.Default.GetBytes("010D"), recvBytes) == 0)
                {
                    if (CR95HFDll_SendReceive(System.Text.Encoding.Default.GetBytes("260100"), recvBytes) == 0)
                    {
                        if (CheckCr95hfReply(recvBytes))
                        {
                            // tagID is cleared only after the reply checks out, so a failed
                            // inventory keeps the old value. The ID is built from reply characters
                            // 8–23, taken pair by pair from the end (22, 20, … 8), which reverses
                            // the byte order. If those characters read 0102030405060708, tagID
                            // becomes 0807060504030201.
                            tagID = "";
                            tagID += Encoding.Default.GetString(recvBytes).Substring(22, 2);
                            tagID += Encoding.Default.GetString(recvBytes).Substring(20, 2);
                            tagID += Encoding.Default.GetString(recvBytes).Substring(18, 2);
                            tagID += Encoding.Default.GetString(recvBytes).Substring(16, 2);
                            tagID += Encoding.Default.GetString(recvBytes).Substring(14, 2);
                            tagID += Encoding.Default.GetString(recvBytes).Substring(12, 2);
                            tagID += Encoding.Default.GetString(recvBytes).Substring(10, 2);
                            tagID += Encoding.Default.GetString(recvBytes).Substring(8, 2);
                            done = true;
                        }
                    }
                }
            } else if ((manufacturer == ConstantsDefine.MANUFACTUR.FEIG_CPR30) || (manufacturer == ConstantsDefine.MANUFACTUR.FEIG_LR1002))
            {
                try
                {
                    // Protocol 105 is sent before each inventory. tagList is replaced by the new
                    // result even when the count check below fails.
                    reader.ICmd.SendProtocol((byte)105);
                    tagList = reader.ITag.Inventory(true,
                                                            (byte)0,
                                                            (byte)1);
                    // A single-tag reader needs exactly one tag, whatever multi and number say. A
                    // multi-tag reader needs exactly number tags when multi is true, and exactly
                    // one otherwise. For example, multi true, number 3 and two tags read gives
                    // false.
                    if (!bMultiTags)
                    {
                        if (tagList.Count == 1)//for single mode
                            done = true;
                    } else 
                    {
                        if (multi)            //for multi mode, check number of tags
                        {
                            if (tagList.Count == number) 
                            {
                                done = true;
                            }                        
                        }else if (tagList.Count == 1)
                            done = true;
                    }
                }
                catch (Exception)
                {
                    done = false;
                }                
            }
            return done;
        }

        /// <summary>
        /// Checks IC references against ConstantsDefine.TAG_LIST. The CR95HF branch queries the tag
        /// in the field, while the FEDM branch walks tagList, so it needs a prior TagInventory. A
        /// null tagList throws inside the try and gives false.
        /// </summary>
        public bool IsTagSupported(ConstantsDefine.MANUFACTUR manufacturer) 
        {
            bool done = false;
            byte icRef;
            if (manufacturer == ConstantsDefine.MANUFACTUR.VELLANEX_SANF)
            {
                if (GetIcRefCR95HF(out icRef)) 
                {
                    for (int i = 0; i < ConstantsDefine.TAG_LIST.Length; i++)
                    {
                        if (icRef == ConstantsDefine.TAG_LIST[i])
                        {
                            done = true;
                            break;
                        }
                    }
                }
            }
            else if ((manufacturer == ConstantsDefine.MANUFACTUR.FEIG_CPR30) || (manufacturer == ConstantsDefine.MANUFACTUR.FEIG_LR1002))
            {
                try
                {
                    FEDM.Core.TagHandler.TH_ISO15693.SystemInfo si;
                    // Every tag must pass. A tag that is not TH_ISO15693, whose
                    // GetSystemInformation call returns nonzero, or whose IC reference is invalid
                    // or unlisted stops the loop with false. An empty tagList leaves done false.
                    foreach (TH_Base th in tagList.Values)
                    {
                        if (th is TH_ISO15693)
                        {
                            if (((TH_ISO15693)th).GetSystemInformation(out si) == 0)
                            {
                                if (si.IsValidICReference())
                                {
                                    // done is reset for each tag, and every failure breaks out of
                                    // the loop. So done ends true only when all tags matched.
                                    done = false;
                                    for (int i = 0; i < ConstantsDefine.TAG_LIST.Length; i++)
                                    {
                                        if (si.icReference == ConstantsDefine.TAG_LIST[i])
                                        {
                                            done = true;
                                        }
                                    }
                                    if (!done)
                                    {
                                        break;
                                    }
                                }
                                else
                                {
                                    done = false; break;
                                }
                                
                            }
                            else 
                            {
                                done = false; break;
                            }
                        }
                        else 
                        {
                            done = false; break;
                        }
                    }
                }
                catch (Exception)
                {
                    done = false;
                }
            }
            return done;
        }

        /// <summary>
        /// True means valid password or without password
        /// False means the Tag is locked. Unlock needed.
        /// </summary>
        /// <param name="manufacturer"></param>
        /// <returns></returns>
        public bool PresentPassword(ConstantsDefine.MANUFACTUR manufacturer)
        {
            // The IC reference decides which passwords are tried. A reference outside the listed
            // groups gives false on both branches. The FEDM branch needs tagList from a prior
            // TagInventory.
            bool done = false;
            byte[] recvBytes = new byte[50];
            byte icRef;
            //Initialize the TagHandler
            FEDM.Core.TagHandler.TH_ISO15693.SystemInfo si;
            TH_ISO15693_STM_M24LR64R th_M24LR64R = null;
            TH_ISO15693_STM_ST25DVxxK th_ST25DVxxK = null;
            if (manufacturer == ConstantsDefine.MANUFACTUR.VELLANEX_SANF)
            {
                if (GetIcRefCR95HF(out icRef))
                {                    
                    // In each group the first command is tried, and the fallback is sent only when
                    // its reply fails CheckCr95hfReply. A nonzero return from the first native
                    // call skips the fallback, and the result is false.
                    if (icRef == 90 || icRef == 78 || icRef == 94)
                    {
                        if (CR95HFDll_SendReceive(System.Text.Encoding.Default.GetBytes("02B3020113073151"), recvBytes) == 0)
                        {
                            if (CheckCr95hfReply(recvBytes))
                            {
                                done = true;
                            }
                            else 
                            {
                                if (CR95HFDll_SendReceive(System.Text.Encoding.Default.GetBytes("02B3020100000000"), recvBytes) == 0)
                                {
                                    if (CheckCr95hfReply(recvBytes))
                                    {
                                        done = true;
                                    }
                                }    
                            }
                        }
                    }
                    else if (icRef == 36||icRef==38)
                    {
                        if (CR95HFDll_SendReceive(System.Text.Encoding.Default.GetBytes("02B302010103000703010501"), recvBytes) == 0)
                        {
                            if (CheckCr95hfReply(recvBytes))
                            {
                                done = true;
                            }
                            else 
                            {
                                if (CR95HFDll_SendReceive(System.Text.Encoding.Default.GetBytes("02B302010000000000000000"), recvBytes) == 0)
                                {
                                    if (CheckCr95hfReply(recvBytes))
                                    {
                                        done = true;
                                    }
                                }                              
                            }
                        }
                    }
                    else if (icRef == 56||icRef==57)
                    {
                        done = true;//ICODE SLIX has no password
                    }
                }
            }
            else if ((manufacturer == ConstantsDefine.MANUFACTUR.FEIG_CPR30) || (manufacturer == ConstantsDefine.MANUFACTUR.FEIG_LR1002))
            {
                // The casts to the specific handler types throw if tagList holds a different
                // subclass. That exception is caught and the result is false.
                try
                {
                    foreach (TH_Base th in tagList.Values)
                    {
                        if (th is TH_ISO15693)
                        {
                            TH_ISO15693 th_ISO15693 = (TH_ISO15693)th;
                            if (th_ISO15693.GetSystemInformation(out si) == 0)
                            {
                                if (si.IsValidICReference())
                                {
                                    done = false;
                                    // Each tag must end with done true or the loop stops. With
                                    // several tags, all must succeed for a true result, and an
                                    // empty tagList gives false.
                                    switch (si.icReference)
                                    {
                                        case 78:
                                        case 90:
                                        case 94:
                                            th_M24LR64R = (TH_ISO15693_STM_M24LR64R)th_ISO15693;
                                            if (th_M24LR64R.PresentSectorPassword((byte)1,
                                                "13073151") == 0u) 
                                            {
                                                done = true;//if "13073151" works, it means done.
                                            }
                                            else if (th_M24LR64R.PresentSectorPassword((byte)1,
                                                "00000000") == 0u)
                                            {
                                                done = true;//if "00000000" works,that also means done.
                                            }
                                            break;
                                        case 36:
                                        case 38:
                                            th_ST25DVxxK = (TH_ISO15693_STM_ST25DVxxK)th_ISO15693;
                                            // For this IC group, the first password tried depends
                                            // on which FEDM reader is connected. The fallback
                                            // password is the same for both readers.
                                            if (manufacturer == ConstantsDefine.MANUFACTUR.FEIG_CPR30)
                                            {
                                                if (th_ST25DVxxK.PresentPassword((byte)1,
                                                    "0105010307000301") == 0u)
                                                {
                                                    done = true;//if "0105010307000301" works, it means done.
                                                }
                                                else if (th_ST25DVxxK.PresentPassword((byte)1,
                                                    "0000000000000000") == 0u)
                                                {
                                                    done = true;//if "0000000000000000" works,that also means done.
                                                }    
                                            }
                                            else
                                            {
                                                if (th_ST25DVxxK.PresentPassword((byte)1,
                                                    "0103000703010501") == 0u)
                                                {
                                                    done = true;//if "0103000703010501" works, it means done.
                                                }
                                                else if (th_ST25DVxxK.PresentPassword((byte)1,
                                                    "0000000000000000") == 0u)
                                                {
                                                    done = true;//if "0000000000000000" works,that also means done.
                                                } 
                                            }
                                            break;
                                        case 56:
                                        case 57:
                                            done = true;
                                            break;
                                        default:
                                            break;
                                    }
                                    if (!done)
                                    {
                                        break;
                                    }
                                }
                                else
                                {
                                    done = false;
                                    break;
                                }
                            }
                            else
                            {
                                done = false;
                                break;
                            }

                        }
                        else
                        {
                            done = false;
                            break;
                        }
                    }
                }
                catch (Exception)
                {
                    done = false;
                }
            }
            return done;
        }
    }
}
