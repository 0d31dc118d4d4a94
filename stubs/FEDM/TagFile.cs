// Stand-in for the FEIG SDK (not the SDK itself): one ISO 15693 tag kept in a text file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace FEDM.Core
{
    /// <summary>
    /// A tag in the reader's field, read from and written back to its file: "UID hex", "IC n"
    /// (decimal IC reference), "PASSWORD hex" and one "block hex" line per block (block in decimal,
    /// 4 bytes as 8 hex digits, byte 0 first). Blocks left out hold zeros; '#' starts a comment.
    /// </summary>
    internal class TagFile
    {
        public const int BLOCK_COUNT = 256;
        public const int BLOCK_SIZE = 4;

        private readonly string strPath;
        public string StrUid = "";
        public byte IcReference;
        public string StrPassword = "";
        public byte[] Memory = new byte[BLOCK_COUNT * BLOCK_SIZE];

        public TagFile(string path)
        {
            strPath = path;
            foreach (string raw in File.ReadAllLines(path))
            {
                string line = raw.Split('#')[0].Trim();
                if (line.Length == 0)
                {
                    continue;
                }
                string[] parts = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                string value = parts.Length > 1 ? parts[1] : "";
                switch (parts[0].ToUpperInvariant())
                {
                    case "UID":
                        StrUid = value.ToUpperInvariant();
                        break;
                    case "IC":
                        IcReference = byte.Parse(value, CultureInfo.InvariantCulture);
                        break;
                    case "PASSWORD":
                        StrPassword = value.ToUpperInvariant();
                        break;
                    default:
                        int block = int.Parse(parts[0], CultureInfo.InvariantCulture);
                        byte[] data = FromHex(value);
                        Array.Copy(data, 0, Memory, block * BLOCK_SIZE, BLOCK_SIZE);
                        break;
                }
            }
        }

        /// <summary>
        /// Every tag file (*.tag) in the folder that NFC_TAG_DIR names; none when it is unset.
        /// </summary>
        public static List<TagFile> InField()
        {
            List<TagFile> tags = new List<TagFile>();
            string dir = Environment.GetEnvironmentVariable("NFC_TAG_DIR");
            if (!string.IsNullOrEmpty(dir) && Directory.Exists(dir))
            {
                string[] files = Directory.GetFiles(dir, "*.tag");
                Array.Sort(files, StringComparer.Ordinal);
                foreach (string file in files)
                {
                    tags.Add(new TagFile(file));
                }
            }
            return tags;
        }

        public string Path
        {
            get { return strPath; }
        }

        public void Save()
        {
            StringBuilder text = new StringBuilder();
            text.AppendLine("UID " + StrUid);
            text.AppendLine("IC " + IcReference.ToString(CultureInfo.InvariantCulture));
            if (StrPassword.Length > 0)
            {
                text.AppendLine("PASSWORD " + StrPassword);
            }
            for (int block = 0; block < BLOCK_COUNT; block++)
            {
                string hex = BitConverter.ToString(Memory, block * BLOCK_SIZE, BLOCK_SIZE).Replace("-", "");
                if (hex != "00000000")
                {
                    text.AppendLine(block.ToString(CultureInfo.InvariantCulture) + " " + hex);
                }
            }
            File.WriteAllText(strPath, text.ToString());
        }

        public static byte[] FromHex(string hex)
        {
            byte[] data = new byte[hex.Length / 2];
            for (int i = 0; i < data.Length; i++)
            {
                data[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            }
            return data;
        }
    }
}
