// Stand-in for the FEIG SDK (not the SDK itself): the reader module and the groups of calls that
// NFCSmartTool makes on it, over the reader that NFC_READER names and the tags in NFC_TAG_DIR.
using System;
using System.Collections.Generic;
using FEDM.Core.ReaderHandler;
using FEDM.Core.TagHandler;

namespace FEDM.Core
{
    public class ReaderModule
    {
        private readonly PortGroup port;
        private readonly InfoGroup info;
        private readonly ConfigGroup cfg = new ConfigGroup();
        private readonly CommandGroup cmd;
        private readonly TagGroup tag;
        private readonly TableGroup table = new TableGroup();

        public ReaderModule()
        {
            port = new PortGroup();
            info = new InfoGroup(port);
            cmd = new CommandGroup(port);
            tag = new TagGroup(this);
        }

        public PortGroup IPort
        {
            get { return port; }
        }

        public InfoGroup IInfo
        {
            get { return info; }
        }

        public ConfigGroup ICfg
        {
            get { return cfg; }
        }

        public CommandGroup ICmd
        {
            get { return cmd; }
        }

        public TagGroup ITag
        {
            get { return tag; }
        }

        public TableGroup IHmTable
        {
            get { return table; }
        }
    }
}

namespace FEDM.Core.ReaderHandler
{
    /// <summary>
    /// The USB port. Only a FEIG reader named by NFC_READER ("ID CPR30.xx" or "ID ISC.LR1002")
    /// answers.
    /// </summary>
    public class PortGroup
    {
        private string strName;

        public int ConnectUSB(int deviceId)
        {
            string name = Environment.GetEnvironmentVariable("NFC_READER") ?? "";
            if (name == "ID CPR30.xx" || name == "ID ISC.LR1002")
            {
                strName = name;
                return 0;
            }
            return -1;
        }

        public int DisConnect()
        {
            strName = null;
            return 0;
        }

        public bool IsConnected()
        {
            return strName != null;
        }

        internal string Name
        {
            get { return strName ?? ""; }
        }
    }

    public class InfoGroup
    {
        private readonly PortGroup port;

        internal InfoGroup(PortGroup usb)
        {
            port = usb;
        }

        public string GetReaderName()
        {
            return port.Name;
        }
    }

    /// <summary>
    /// Reader parameters, kept in memory per configuration: true the EEPROM one, false the RAM one.
    /// Parameters never set read as 0.
    /// </summary>
    public class ConfigGroup
    {
        private readonly Dictionary<string, byte[]> eeprom = new Dictionary<string, byte[]>();
        private readonly Dictionary<string, byte[]> ram = new Dictionary<string, byte[]>();

        public int ReadCompleteConfiguration(bool bEeprom)
        {
            return 0;
        }

        public int GetConfigPara(string para, out byte value, bool bEeprom)
        {
            byte[] stored;
            value = (bEeprom ? eeprom : ram).TryGetValue(para, out stored) ? stored[0] : (byte)0;
            return 0;
        }

        public int SetConfigPara(string para, byte value, bool bEeprom)
        {
            return SetConfigPara(para, new byte[] { value }, bEeprom);
        }

        public int SetConfigPara(string para, byte[] value, bool bEeprom)
        {
            (bEeprom ? eeprom : ram)[para] = value;
            return 0;
        }

        public int ApplyConfiguration(bool bEeprom)
        {
            return 0;
        }
    }

    /// <summary>
    /// Host protocol commands: 0x63 reboot, 0x69 RF reset, and 0xB0 with an ISO 15693 request, of
    /// which NFCSmartTool sends Write Multiple Blocks (24).
    /// </summary>
    public class CommandGroup
    {
        private readonly PortGroup port;

        internal CommandGroup(PortGroup usb)
        {
            port = usb;
        }

        public int SendProtocol(byte command)
        {
            return port.IsConnected() ? 0 : TH_Base.ERROR;
        }

        /// <summary>
        /// Request 24 01 UID first-block count size data, as hex. The host protocol carries each
        /// block's bytes last byte first, so they are stored reversed. The tag must be in the field.
        /// </summary>
        public int SendProtocol(byte command, string request, out string reply)
        {
            reply = "";
            if (!port.IsConnected() || command != 0xB0 || !request.StartsWith("2401"))
            {
                return TH_Base.ERROR;
            }
            string uid = request.Substring(4, 16);
            int first = Convert.ToInt32(request.Substring(20, 2), 16);
            int count = Convert.ToInt32(request.Substring(22, 2), 16);
            int size = Convert.ToInt32(request.Substring(24, 2), 16);
            byte[] data = TagFile.FromHex(request.Substring(26));
            if (size != TagFile.BLOCK_SIZE || first + count > TagFile.BLOCK_COUNT || data.Length != count * size)
            {
                return TH_Base.ERROR;
            }
            foreach (TagFile tag in TagFile.InField())
            {
                if (tag.StrUid == uid)
                {
                    for (int i = 0; i < data.Length; i++)
                    {
                        tag.Memory[first * size + i] = data[i - i % size + size - 1 - i % size];
                    }
                    tag.Save();
                    return 0;
                }
            }
            return TH_Base.ERROR;
        }
    }

    public class TagGroup
    {
        private readonly ReaderModule reader;

        internal TagGroup(ReaderModule module)
        {
            reader = module;
        }

        /// <summary>
        /// Every tag in the field keyed by UID, with the handler its IC reference calls for.
        /// </summary>
        public Dictionary<string, TH_Base> Inventory(bool all, byte mode, byte antennas)
        {
            if (!reader.IPort.IsConnected())
            {
                throw new InvalidOperationException("The reader is not connected.");
            }
            Dictionary<string, TH_Base> tags = new Dictionary<string, TH_Base>();
            foreach (TagFile tag in TagFile.InField())
            {
                switch (tag.IcReference)
                {
                    case 78:
                    case 90:
                    case 94:
                        tags[tag.StrUid] = new TH_ISO15693_STM_M24LR64R(reader, tag);
                        break;
                    case 36:
                    case 38:
                        tags[tag.StrUid] = new TH_ISO15693_STM_ST25DVxxK(reader, tag);
                        break;
                    default:
                        tags[tag.StrUid] = new TH_ISO15693(reader, tag);
                        break;
                }
            }
            return tags;
        }
    }

    /// <summary>
    /// The host-mode table has no part in the stand-in's inventory.
    /// </summary>
    public class TableGroup
    {
        public int SetSize(int size)
        {
            return 0;
        }
    }
}

namespace FEDM.Core.Utility
{
    public static class HexConvert
    {
        public static string ByteToHexString(byte value)
        {
            return value.ToString("X2");
        }

        public static string ByteArrayToHexString(byte[] data)
        {
            return BitConverter.ToString(data).Replace("-", "");
        }
    }
}
