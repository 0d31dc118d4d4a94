// Stand-in for the FEIG SDK (not the SDK itself): the tag handlers NFCSmartTool calls.
using System;
using System.Linq;

namespace FEDM.Core.TagHandler
{
    /// <summary>
    /// One tag from the last inventory. Every call reads the tag's file again, so a write made
    /// through either reader shows at once.
    /// </summary>
    public class TH_Base
    {
        internal const int ERROR = 1;

        internal readonly ReaderModule reader;
        internal readonly string strPath;
        private readonly string strUid;

        internal TH_Base(ReaderModule module, TagFile tag)
        {
            reader = module;
            strPath = tag.Path;
            strUid = tag.StrUid;
        }

        /// <summary>
        /// The UID as 16 hex digits, most significant byte first.
        /// </summary>
        public string GetIDD()
        {
            return strUid;
        }

        internal TagFile Load()
        {
            return new TagFile(strPath);
        }

        /// <summary>
        /// 0 when the password matches the one the tag holds, else an error status.
        /// </summary>
        internal int CheckPassword(string password)
        {
            return Load().StrPassword.Equals(password.ToUpperInvariant()) ? 0 : ERROR;
        }
    }

    public class TH_ISO15693 : TH_Base
    {
        /// <summary>
        /// What Get System Information reports.
        /// </summary>
        public class SystemInfo
        {
            public byte icReference;

            /// <summary>
            /// The stand-in's tags always report their IC reference.
            /// </summary>
            public bool IsValidICReference()
            {
                return true;
            }
        }

        internal TH_ISO15693(ReaderModule module, TagFile tag) : base(module, tag)
        {
        }

        public int GetSystemInformation(out SystemInfo info)
        {
            info = new SystemInfo();
            info.icReference = Load().IcReference;
            return 0;
        }

        /// <summary>
        /// The blocks' bytes in memory order; a range past the last block is an error.
        /// </summary>
        public int ReadMultipleBlocks(uint firstDataBlock, uint noOfDataBlocks, out uint blockSize, out byte[] data)
        {
            blockSize = TagFile.BLOCK_SIZE;
            data = new byte[0];
            if (firstDataBlock + noOfDataBlocks > TagFile.BLOCK_COUNT)
            {
                return ERROR;
            }
            data = new byte[noOfDataBlocks * TagFile.BLOCK_SIZE];
            Array.Copy(Load().Memory, firstDataBlock * TagFile.BLOCK_SIZE, data, 0, data.Length);
            return 0;
        }
    }

    public class TH_ISO15693_STM_M24LR64R : TH_ISO15693
    {
        internal TH_ISO15693_STM_M24LR64R(ReaderModule module, TagFile tag) : base(module, tag)
        {
        }

        public int PresentSectorPassword(byte passwordNo, string password)
        {
            return CheckPassword(password);
        }
    }

    public class TH_ISO15693_STM_ST25DVxxK : TH_ISO15693
    {
        internal TH_ISO15693_STM_ST25DVxxK(ReaderModule module, TagFile tag) : base(module, tag)
        {
        }

        /// <summary>
        /// The CPR30 hands the 8 password bytes to the tag in reverse order.
        /// </summary>
        public int PresentPassword(byte passwordNo, string password)
        {
            if (reader.IInfo.GetReaderName().Contains("CPR30"))
            {
                password = string.Concat(Enumerable.Range(0, password.Length / 2).Reverse().Select(i => password.Substring(i * 2, 2)));
            }
            return CheckPassword(password);
        }
    }
}
