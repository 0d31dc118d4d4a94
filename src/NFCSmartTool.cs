/*
 * Drives a form that sets up drivers through an NFC reader and writes settings to their tags. At
 * load it checks for a reader and a model library file. On the CONFIGURATION tab the panel is
 * filled in one of two ways: from a tag (btnRead then ShowRead) or from an encrypted settings file
 * (btnOpen). btnSave writes the panel back to such a file. On the WORK tab, CheckVariables checks
 * the panel and copies it into the shared driverData. WriteToDriver then runs the reader steps,
 * once per Manual click or again on every Auto timer tick, and counts tag IDs it has not seen
 * before. The ValueChanged handlers keep the current and colour-temperature controls in order, and
 * they detach themselves while they adjust related controls; two other values also act as state:
 * an empty labName means nothing is loaded, and an attached table page means the compensation
 * table is active.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

namespace NFCSmartTool
{
    public partial class NFCSmartTool : Form
    {
        #region PROPERTY
        /// <summary>
        /// Holds the text entered when the panel was locked. Unlocking compares the next entry with
        /// it using an exact, case-sensitive string match.
        /// </summary>
        private String strPassword = "";
        /// <summary>
        /// Reader type set through the out parameter of IsReaderConneted at load. It is passed to
        /// every reader and driver call, and NO_READER makes the Shown handler exit the program.
        /// </summary>
        private ConstantsDefine.MANUFACTUR enumManufacture;
        /// <summary>
        /// True only when the connected reader's name contains the multi-tag reader string. It
        /// decides whether Box Programming is enabled at load and re-enabled when Auto mode stops.
        /// </summary>
        private bool bMultiTag = false;
        /// <summary>
        /// Lock state of the configuration panel. btnLock toggles it, and the lock button's hover
        /// handlers read it to pick their images.
        /// </summary>
        private bool bLock = false;
        /// <summary>
        /// True while Auto mode's timer is running. While it is set, tab switching is cancelled and
        /// WriteToDriver stays silent when no tag is found.
        /// </summary>
        private bool bStart = false;
        /// <summary>
        /// Colour lock flag. The picHepxnfc icon toggles it, a tag read or file load sets it,
        /// btnSave writes it as PHYLOCK and CheckVariables copies it to BColorLock.
        /// </summary>
        private bool bColorLock = false;
        /// <summary>
        /// True when the loaded configuration has two current channels. In that case numCurrent2 is
        /// saved and validated on its own; otherwise channel 2 always copies channel 1.
        /// </summary>
        private bool bProfessional = false;
        /// <summary>
        /// Number of distinct tags written successfully, shown in labPassCnt. It only grows for tag
        /// IDs that are not yet in oldTagList.
        /// </summary>
        private int intPassCnt = 0;
        /// <summary>
        /// IDs of tags already counted. The list is kept across writes and Auto cycles until
        /// btnDelete clears it, so writing the same tag again does not raise the pass count.
        /// </summary>
        List<string> oldTagList = new List<string>();

        private CompensationTable table = new CompensationTable();
        /// <summary>
        /// One reader object is used for the whole life of the form. It is disposed when the form
        /// closes, and also on the start-up failure paths before exit.
        /// </summary>
        private ReaderCotroller nfcReader = new ReaderCotroller();
        /// <summary>
        /// Filled by CheckVariables before a Manual write or when Auto starts, then reused on every
        /// timer tick. Auto therefore keeps writing the panel values as they were when it started.
        /// </summary>
        private DriverData driverData = new DriverData();
        /// <summary>
        /// Model for the current Manual or Auto run. It is built from the ID that matches labName
        /// and is read again by each timer tick.
        /// </summary>
        private ModelBase modelData;
        #endregion

        public NFCSmartTool()
        {
            InitializeComponent();
            // Releases the reader whenever the form closes, whichever way it was closed.
            this.FormClosed += new FormClosedEventHandler(NFCSmartTool_FormClosed);
        }

        private void NFCSmartTool_Load(object sender, EventArgs e)
        {
            // Takes the version from the running executable's assembly name and adds it to the
            // title after three spaces and a "v".
            this.Text = "NFCSmartTool" + "   v" + Assembly.LoadFrom(Application.ExecutablePath).GetName().Version;

            // Centres the form in the working area. Example: a 1920×1040 area and an 804×682 form
            // give (1920−804)/2 = 558 and (1040−682)/2 = 179. Integer division drops any half
            // pixel.
            int intX = (SystemInformation.WorkingArea.Width - this.Size.Width) / 2;
            int intY = (SystemInformation.WorkingArea.Height - this.Size.Height) / 2;

            this.StartPosition = FormStartPosition.Manual;
            this.Location = new Point(intX, intY);

            // Index 1 is the CONFIGURATION page, because the pages were added in the order WORK,
            // CONFIGURATION, A+ DT8.
            tabControl1.SelectedIndex = 1;
            // Detaching the table page hides it. Across this form, a non-null Parent on this page
            // is what marks the compensation table as active.
            tabPageTable.Parent = null;

            // The out parameter is always assigned when the call returns, so Shown can rely on
            // enumManufacture even when no reader was found.
            if (nfcReader.IsReaderConneted(out enumManufacture))
            {
                // Only the multi-tag reader offers Box Programming. Its checkbox is enabled here,
                // but the count box stays disabled until chkBox_CheckedChanged turns it on.
                if (nfcReader.StrName.Contains("ID ISC.LR1002"))
                {
                    chkBox.Enabled = true;
                    txtBox.Enabled = false;
                    bMultiTag = true;
                }
                else
                {
                    chkBox.Enabled = false;
                    txtBox.Enabled = false;
                    bMultiTag = false;
                }
                labUsb.Text = "Reader : " + nfcReader.StrName + " CONNECTED";
            }
            else
            {
                // With no reader every tab is disabled. The Shown handler then reports the problem
                // and exits.
                tabControl1.Enabled = false;
                labUsb.Text = "NOT CONNECTED";
            }

            EcryptDecrypt crypto = new EcryptDecrypt();

            // If the model library file fails the check, the reader is released and the
            // application is asked to exit after the error message.
            if (!crypto.ModelFileIsOk("modellib.vellanex"))
            {
                nfcReader?.Dispose();
                MessageBox.Show("The program file is damaged, please download and install again.", "ERROR",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                Application.Exit();
            }
        }

        private void NFCSmartTool_FormClosed(object sender, FormClosedEventArgs e)
        {
            nfcReader?.Dispose();
        }

        private void NFCSmartTool_Shown(object sender, EventArgs e)
        {
            // Runs once the form is first shown, so the no-reader message appears over the visible
            // window and not during Load.
            if (enumManufacture == ConstantsDefine.MANUFACTUR.NO_READER)
            {
                nfcReader?.Dispose();
                MessageBox.Show("No reader detected, please check your USB connection.\n" +
                                "Supported USB readers are:\n" +
                                "* FEIG-ID CPR30-USB\n* FEIG-ID ISC.LR1002\n* VELLANEX-SANF",
                                "ERROR",
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                Application.Exit();
            }
        }

        /// <summary>
        /// Reads a tag's settings into the panel. Each step runs only if the one before it
        /// succeeded: reader status, inventory, tag support, password, driver read, then ShowRead.
        /// Any failure shows Fail and hides the panel. The button stays disabled until the end, and
        /// Refresh repaints "In progress" before the blocking reader calls start.
        /// </summary>
        private void btnRead_Click(object sender, EventArgs e)
        {
            // A new DriverData is used for each read, so no values from an earlier read or write
            // can leak into what is shown.
            DriverController drive = new DriverController(nfcReader);
            DriverData data = new DriverData();

            labResult.Text = "In progress";
            btnRead.Enabled = false;
            this.Refresh();

            // Hides the previous configuration first, so a failed read never leaves older settings
            // on screen as if they came from this tag.
            ClearUI();

            if (nfcReader.CheckReaderStatus(enumManufacture))
            {
                // Passes false and 0 where WriteToDriver passes the Box Programming checkbox and
                // count, so reading never uses the box settings.
                if (nfcReader.TagInventory(enumManufacture, false, 0))
                {
                    if (nfcReader.IsTagSupported(enumManufacture))
                    {
                        if (nfcReader.PresentPassword(enumManufacture))
                        {
                            if (drive.GetDriverData(enumManufacture, data))
                            {
                                // ShowRead shows its own error message before returning false.
                                // Here the panel is only cleared and the status set to Fail.
                                if (!ShowRead(data))
                                {
                                    labResult.Text = "Fail";
                                    ClearUI();
                                }
                                else
                                {
                                    labResult.Text = "Success";
                                }
                            }
                            else
                            {
                                labResult.Text = "Fail";
                                ClearUI();
                            }
                        }
                        else
                        {
                            labResult.Text = "Fail";
                            ClearUI();
                        }
                    }
                    else
                    {
                        labResult.Text = "Fail";
                        ClearUI();
                    }
                }
                else
                {
                    labResult.Text = "Fail";
                    ClearUI();
                }
            }
            else
            {
                labResult.Text = "Fail";
                ClearUI();
            }
            btnRead.Enabled = true;
        }

        /// <summary>
        /// Builds the settings XML from the panel, appends a checksum, encrypts the text and writes
        /// it to a .vellanex file. Elements for features the model lacks are left out, and btnOpen
        /// falls back to its defaults for them.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            string strID = "NONE";
            XmlDocument xmlDoc = new XmlDocument();
            XmlDeclaration xmlDec = null;
            EcryptDecrypt crypto = new EcryptDecrypt();

            labResult.Text = "In progress";
            this.Refresh();

            // The model ID comes from the displayed name. A result of "NONE" stops the save with
            // Fail and no message box, which is also what happens when no configuration is loaded.
            strID = crypto.FindModelID(labName.Text);
            if (strID.Equals("NONE"))
            {
                labResult.Text = "Fail";
                return;
            }

            ModelBase model = new ModelBase(strID);

            if (model.IsModelOk())
            {
                xmlDec = xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null);
                xmlDoc.AppendChild(xmlDec);

                XmlElement rootEle = xmlDoc.CreateElement("DATA");
                xmlDoc.AppendChild(rootEle);

                XmlElement nameEle = xmlDoc.CreateElement("NAME");
                nameEle.InnerText = labName.Text;
                rootEle.AppendChild(nameEle);

                // bool.ToString writes "True" or "False". On load, bool.TryParse ignores case, so
                // both forms read back correctly.
                XmlElement proEle = xmlDoc.CreateElement("PROFESSIONAL");
                proEle.InnerText = bProfessional.ToString();
                rootEle.AppendChild(proEle);

                XmlElement current1Ele = xmlDoc.CreateElement("CURRENT1");
                current1Ele.InnerText = numCurrent.Value.ToString();
                rootEle.AppendChild(current1Ele);

                // CURRENT2 is always written. For a single-channel configuration it repeats
                // numCurrent, so the file matches what CheckVariables would send to the driver.
                if (bProfessional)
                {
                    XmlElement current2Ele = xmlDoc.CreateElement("CURRENT2");
                    current2Ele.InnerText = numCurrent2.Value.ToString();
                    rootEle.AppendChild(current2Ele);
                }
                else
                {
                    XmlElement current2Ele = xmlDoc.CreateElement("CURRENT2");
                    current2Ele.InnerText = numCurrent.Value.ToString();
                    rootEle.AppendChild(current2Ele);
                }

                XmlElement lowerEle = xmlDoc.CreateElement("LOWER");
                lowerEle.InnerText = numLower.Value.ToString();
                rootEle.AppendChild(lowerEle);

                XmlElement upperEle = xmlDoc.CreateElement("UPPER");
                upperEle.InnerText = numUpper.Value.ToString();
                rootEle.AppendChild(upperEle);

                // Each optional group is written only when the model supports it. Elements left
                // out keep btnOpen's defaults (0, false or "NONE") when the file is loaded again.
                if (model.BDT8)
                {
                    XmlElement phycoolEle = xmlDoc.CreateElement("PHYCOOL");
                    phycoolEle.InnerText = numPhyCool.Value.ToString();
                    rootEle.AppendChild(phycoolEle);

                    XmlElement phywarmEle = xmlDoc.CreateElement("PHYWARM");
                    phywarmEle.InnerText = numPhyWarm.Value.ToString();
                    rootEle.AppendChild(phywarmEle);

                    XmlElement coolEle = xmlDoc.CreateElement("COOL");
                    coolEle.InnerText = numCool.Value.ToString();
                    rootEle.AppendChild(coolEle);

                    XmlElement warmEle = xmlDoc.CreateElement("WARM");
                    warmEle.InnerText = numWarm.Value.ToString();
                    rootEle.AppendChild(warmEle);

                    XmlElement lockEle = xmlDoc.CreateElement("PHYLOCK");
                    if (bColorLock)
                    {
                        lockEle.InnerText = "true";
                    }
                    else
                    {
                        lockEle.InnerText = "false";
                    }
                    rootEle.AppendChild(lockEle);
                }

                if (model.BDALIPower)
                {
                    XmlElement dpsEle = xmlDoc.CreateElement("DPS");
                    if (radioDpsOn.Checked)
                    {
                        dpsEle.InnerText = "true";
                    }
                    else
                    {
                        dpsEle.InnerText = "false";
                    }
                    rootEle.AppendChild(dpsEle);
                }

                if (model.BDonglePower)
                {
                    XmlElement dgpsEle = xmlDoc.CreateElement("DGPS");
                    if (radioDgpsOn.Checked)
                    {
                        dgpsEle.InnerText = "true";
                    }
                    else
                    {
                        dgpsEle.InnerText = "false";
                    }
                    rootEle.AppendChild(dgpsEle);
                }

                if (model.BMode)
                {
                    XmlElement modeEle = xmlDoc.CreateElement("MODE");
                    if (radioModeDali.Checked)
                    {
                        modeEle.InnerText = "DALI";
                    }
                    else
                    {
                        modeEle.InnerText = "PWM";
                    }
                    rootEle.AppendChild(modeEle);
                }

                if (model.BDT8Plus)
                {
                    XmlElement dt8pEle = xmlDoc.CreateElement("DT8PLUS");

                    // An enabled table is written as a DT8PLUS element with an INTERVAL attribute
                    // and one TABLE child per grid row. Convert.ToString turns an empty cell into
                    // "", which btnOpen later parses as 0.
                    if (radioAplusOn.Checked)
                    {
                        dt8pEle.SetAttribute("ENABLE", "true");
                        dt8pEle.SetAttribute("INTERVAL", numStep.Value.ToString());
                        rootEle.AppendChild(dt8pEle);

                        for (int i = 0; i < dataGridView1.RowCount; i++)
                        {
                            XmlElement tableEle = xmlDoc.CreateElement("TABLE");
                            tableEle.SetAttribute("CMD", Convert.ToString(dataGridView1[0, i].Value));
                            tableEle.SetAttribute("ACT", Convert.ToString(dataGridView1[1, i].Value));
                            dt8pEle.AppendChild(tableEle);
                        }
                    }
                    else
                    {
                        // When disabled, INTERVAL is written as "NONE". btnOpen never reads
                        // INTERVAL in that case; it uses numStep.Minimum instead.
                        dt8pEle.SetAttribute("ENABLE", "false");
                        dt8pEle.SetAttribute("INTERVAL", "NONE");
                        rootEle.AppendChild(dt8pEle);
                    }
                }

                XmlNodeList xNodes;
                // The checksum covers the children of DATA in document order. Adding, removing or
                // reordering any element above changes it.
                xNodes = xmlDoc.SelectSingleNode("//DATA").ChildNodes;

                // For each child, the character codes of its OuterXml are added to the running
                // sum. The sum is then replaced by ((~sum) & 0xFFFF) + 1. Example: a first child
                // totalling 0x1234 gives 0xEDCB + 1 = 0xEDCC, and the next child's codes are added
                // to 0xEDCC. Each step yields 1 to 0x10000, and low bits of zero give 0x10000.
                int intSum = 0;
                for (int y = 0; y < xNodes.Count; y++)
                {
                    char[] cData = xNodes.Item(y).OuterXml.ToCharArray();
                    for (int z = 0; z < cData.Length; z++)
                    {
                        intSum = intSum + cData[z];
                    }
                    intSum = ((~intSum) & 0xFFFF) + 1;
                }

                // CHECKSUM is added after the loop, so it is not part of the sum it records. Its
                // value is written as uppercase hexadecimal with no leading zeros.
                XmlElement xecEle = xmlDoc.CreateElement("CHECKSUM");
                xecEle.InnerText = Convert.ToString(intSum, 16).ToUpper();
                rootEle.AppendChild(xecEle);

                // InnerXml includes the XML declaration. The whole text goes to crypto.Encrypt,
                // and its character array result is written to the file as plain text.
                string strXml = xmlDoc.InnerXml;
                string encryptedXml = new string(crypto.Encrypt(strXml, "3609"));

                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Title = "Save file";
                saveFileDialog.Filter = "vellanex file(*.vellanex)|*.vellanex";
                saveFileDialog.FilterIndex = 1;
                saveFileDialog.RestoreDirectory = true;
                // Cancelling the dialog writes nothing and shows "Cancel". The XML built above is
                // then discarded.
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    File.WriteAllText(saveFileDialog.FileName, encryptedXml);
                    labResult.Text = "Success";
                }
                else
                {
                    labResult.Text = "Cancel";
                }
            }
            else
            {
                labResult.Text = "Fail";
                MessageBox.Show("This model is not supported by the program, please check for updates.", "ERROR",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Loads a .vellanex file: checks it with OpenFileIsOk, parses the XML, looks the model up
        /// by NAME and fills the panel.
        /// </summary>
        private void btnOpen_Click(object sender, EventArgs e)
        {
            XmlDocument xmlDoc = new XmlDocument();
            EcryptDecrypt crypto = new EcryptDecrypt();
            // These defaults stay in place for any element missing from the file: 0 for numbers,
            // false for flags and "NONE" for text. The later range checks act on them.
            string strID = "NONE";
            string strName = "NONE";
            int intCurrent1 = 0;
            int intCurrent2 = 0;
            int intLower = 0;
            int intUpper = 0;
            int intPhyCool = 0;
            int intPhyWarm = 0;
            int intCool = 0;
            int intWarm = 0;
            bool bDps = false;
            bool bDgs = false;
            bool bDt8p = false;
            bool bLock = false;
            bool bPro = false;
            string strMode = "NONE";
            int intInterval = 0;
            int intTableSize = 0;
            // Fixed buffers of 100 entries hold the CMD and ACT values of the TABLE children,
            // indexed in document order.
            int[] tableCmd = new int[100];
            int[] tableAct = new int[100];

            labResult.Text = "In progress";
            this.Refresh();

            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Title = "Load file";
            openFileDialog.Filter = "vellanex file(*.vellanex)|*.vellanex";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                string strFilePath = openFileDialog.FileName;

                // The panel is cleared before the file is checked, so a corrupt or unsupported
                // file leaves an empty panel.
                ClearUI();

                if (crypto.OpenFileIsOk(strFilePath))
                {
                    // The file must pass OpenFileIsOk before its text from XmlToString is parsed.
                    // Otherwise the branch below reports a corrupt file and returns.
                    xmlDoc.LoadXml(crypto.XmlToString(strFilePath));

                    XmlNode config = xmlDoc.SelectSingleNode("//DATA");

                    // Every element is optional. int.TryParse and bool.TryParse set the target to
                    // 0 or false when the text does not parse, so bad text acts like a missing
                    // element.
                    if (config.SelectSingleNode("NAME") != null)
                        strName = config.SelectSingleNode("NAME").InnerText;

                    if (config.SelectSingleNode("PROFESSIONAL") != null)
                        bool.TryParse(config.SelectSingleNode("PROFESSIONAL").InnerText, out bPro);

                    if (config.SelectSingleNode("CURRENT1") != null)
                        int.TryParse(config.SelectSingleNode("CURRENT1").InnerText, out intCurrent1);

                    if (config.SelectSingleNode("CURRENT2") != null)
                        int.TryParse(config.SelectSingleNode("CURRENT2").InnerText, out intCurrent2);

                    if (config.SelectSingleNode("LOWER") != null)
                        int.TryParse(config.SelectSingleNode("LOWER").InnerText, out intLower);

                    if (config.SelectSingleNode("UPPER") != null)
                        int.TryParse(config.SelectSingleNode("UPPER").InnerText, out intUpper);

                    if (config.SelectSingleNode("PHYCOOL") != null)
                        int.TryParse(config.SelectSingleNode("PHYCOOL").InnerText, out intPhyCool);

                    if (config.SelectSingleNode("PHYWARM") != null)
                        int.TryParse(config.SelectSingleNode("PHYWARM").InnerText, out intPhyWarm);

                    if (config.SelectSingleNode("COOL") != null)
                        int.TryParse(config.SelectSingleNode("COOL").InnerText, out intCool);

                    if (config.SelectSingleNode("WARM") != null)
                        int.TryParse(config.SelectSingleNode("WARM").InnerText, out intWarm);

                    if (config.SelectSingleNode("PHYLOCK") != null)
                        bool.TryParse(config.SelectSingleNode("PHYLOCK").InnerText, out bLock);

                    if (config.SelectSingleNode("DPS") != null)
                        bool.TryParse(config.SelectSingleNode("DPS").InnerText, out bDps);

                    if (config.SelectSingleNode("DGPS") != null)
                        bool.TryParse(config.SelectSingleNode("DGPS").InnerText, out bDgs);

                    if (config.SelectSingleNode("MODE") != null)
                        strMode = config.SelectSingleNode("MODE").InnerText;

                    if (config.SelectSingleNode("DT8PLUS") != null)
                    {
                        XmlNode dt8Ele = config.SelectSingleNode("DT8PLUS");
                        XmlElement data = (XmlElement)dt8Ele;
                        // ENABLE is read with bool.TryParse, so a missing attribute ("") counts as
                        // disabled. When enabled, INTERVAL is read and the child count becomes the
                        // table size, with each child cast to an element for its CMD and ACT.
                        bool.TryParse(data.GetAttribute("ENABLE"), out bDt8p);
                        if (bDt8p)
                        {
                            int.TryParse(data.GetAttribute("INTERVAL"), out intInterval);

                            XmlNodeList xNodes = dt8Ele.ChildNodes;
                            intTableSize = xNodes.Count;
                            for (int j = 0; j < xNodes.Count; j++)
                            {
                                data = (XmlElement)xNodes.Item(j);
                                int.TryParse(data.GetAttribute("CMD"), out tableCmd[j]);
                                int.TryParse(data.GetAttribute("ACT"), out tableAct[j]);
                            }
                        }
                        else
                        {
                            // A disabled table takes the step control's Minimum (300) as its
                            // interval, so the later numStep.Value assignment stays in range.
                            intInterval = Convert.ToInt32(Math.Round(numStep.Minimum, 0));
                        }
                    }

                }
                else
                {
                    labResult.Text = "Fail";
                    ClearUI();
                    MessageBox.Show("The file is corrupt.", "ERROR",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // The model is found by the NAME text. A file without NAME searches for "NONE",
                // and any "NONE" result is reported as an unsupported model.
                strID = crypto.FindModelID(strName);
                if (strID.Equals("NONE"))
                {
                    labResult.Text = "Fail";
                    ClearUI();
                    MessageBox.Show("This model is not supported by the program, please check for updates.", "ERROR",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                ModelBase model = new ModelBase(strID);

                if (model.IsModelOk())
                {
                    // The Value setters below throw ArgumentOutOfRangeException when a file value
                    // is outside a control's Minimum and Maximum. The catch turns that into the
                    // "abnormal" message. Example: LOWER 100 with a model lower limit of 200 lands
                    // in the catch.
                    try
                    {
                        groupName.Visible = true;
                        groupCurrent.Visible = true;

                        if (bPro)
                        {
                            groupCh1.Text = "WW Current";
                            groupCh1.Visible = true;
                            groupCh2.Visible = true;
                            bProfessional = true;
                        }
                        else
                        {
                            groupCh1.Text = "LED Current";
                            groupCh1.Visible = true;
                            groupCh2.Visible = false;
                            bProfessional = false;
                        }

                        labName.Text = strName;

                        // Handlers are detached while limits and values change. Example: if the
                        // old upper was 300 and the file has lower 400 and upper 600,
                        // numLower_ValueChanged would pull lower back to 300 before upper is set.
                        disableEventOfCurrent();

                        // Minimum and Maximum come from the model before any Value is set. Each
                        // file value is then checked against the model's own limits.
                        numCurrent.Minimum = model.IntLowerLimit;
                        numCurrent.Maximum = model.IntUpperLimit;

                        numCurrent2.Minimum = model.IntLowerLimit;
                        numCurrent2.Maximum = model.IntUpperLimit;

                        numLower.Minimum = model.IntLowerLimit;
                        numLower.Maximum = model.IntUpperLimit;

                        numUpper.Minimum = model.IntLowerLimit;
                        numUpper.Maximum = model.IntUpperLimit;

                        numLower.Value = intLower;
                        numUpper.Value = intUpper;

                        if (bPro)
                        {
                            numCurrent.Value = intCurrent1;
                            numCurrent2.Value = intCurrent2;
                        }
                        else
                        {
                            numCurrent.Value = intCurrent1;
                            numCurrent2.Value = intCurrent1;
                        }

                        // Each label shows the range its control may take. Example: limits 200 to
                        // 700, lower 300, upper 500 give "Output current [300 - 500mA]", "Minimum
                        // value [200 - 500mA]" and "Maximum value [300 - 700mA]".
                        labCurrent.Text = "Output current [" + numLower.Value.ToString() + " - " + numUpper.Value.ToString() + "mA]";
                        labCurrent2.Text = "Output current [" + numLower.Value.ToString() + " - " + numUpper.Value.ToString() + "mA]";
                        labMinCurrent.Text = "Minimum value [" + numLower.Minimum.ToString() + " - " + numUpper.Value.ToString() + "mA]";
                        labMaxCurrent.Text = "Maximum value [" + numLower.Value.ToString() + " - " + numUpper.Maximum.ToString() + "mA]";

                        enableEventOfCurrent();

                        // Colour values from a file are already in kelvin and are used directly.
                        // ShowRead instead converts the driver's stored values.
                        if (model.BDT8)
                        {
                            disableEventOfColor();

                            numPhyCool.Value = intPhyCool;
                            numPhyWarm.Value = intPhyWarm;
                            numCool.Value = intCool;
                            numWarm.Value = intWarm;

                            labPhyCool.Text = "Maximum light engine colour temperature [" + numPhyWarm.Value.ToString() + " - " + 10000 + "K]";
                            labPhyWarm.Text = "Minimum light engine colour temperature [" + 1500 + " - " + numPhyCool.Value.ToString() + "K]";
                            labCool.Text = "Maximum colour temperature [" + numWarm.Value.ToString() + " - " + numPhyCool.Value.ToString() + "K]";
                            labWarm.Text = "Minimum colour temperature [" + numPhyWarm.Value.ToString() + " - " + numCool.Value.ToString() + "K]";

                            enableEventOfColor();

                            // PHYLOCK true shows the disabled icon and sets bColorLock, the same
                            // state that a click on picHepxnfc toggles.
                            if (bLock)
                            {
                                bColorLock = true;
                                picHepxnfc.Image = Properties.Resources.hepxnfc_dis;
                            }
                            else
                            {
                                bColorLock = false;
                                picHepxnfc.Image = Properties.Resources.hepxnfc_ena;
                            }

                            groupColor.Visible = true;
                        }
                        else
                        {
                            groupColor.Visible = false;
                        }

                        if (model.BDALIPower)
                        {
                            if (bDps)
                            {
                                radioDpsOn.Checked = true;
                            }
                            else
                            {
                                radioDpsOff.Checked = true;
                            }
                            groupDps.Visible = true;
                        }
                        else
                        {
                            groupDps.Visible = false;
                        }

                        if (model.BDonglePower)
                        {
                            if (bDgs)
                            {
                                radioDgpsOn.Checked = true;
                            }
                            else
                            {
                                radioDgpsOff.Checked = true;
                            }
                            groupDgps.Visible = true;
                        }
                        else
                        {
                            groupDgps.Visible = false;
                        }

                        // The mode is changed only for the exact text "DALI" or "PWM". Any other
                        // text leaves the radio buttons as they were.
                        if (model.BMode)
                        {
                            if (strMode.Equals("DALI"))
                            {
                                radioModeDali.Checked = true;
                            }
                            if (strMode.Equals("PWM"))
                            {
                                radioModePwm.Checked = true;
                            }
                            groupMode.Visible = true;
                        }
                        else
                        {
                            groupMode.Visible = false;
                        }

                        if (model.BDT8Plus)
                        {
                            // The page is attached before the radio and step values change. Their
                            // handlers then rebuild the grid with ShowTable, and LoadTable, which
                            // runs last, replaces that with the file's rows.
                            tabPageTable.Parent = tabControl1;
                            groupDt8Plus.Visible = true;

                            if (bDt8p)
                            {
                                radioAplusOn.Checked = true;
                                numStep.Enabled = true;
                                numStep.Value = intInterval;
                                table.LoadTable(dataGridView1, intTableSize, tableCmd, tableAct);
                            }
                            else
                            {
                                // Checking Off also runs radioAplusOff_CheckedChanged, which
                                // disables the step and empties the grid. The lines below repeat
                                // those steps for the case where Off was already checked.
                                radioAplusOff.Checked = true;
                                numStep.Enabled = false;
                                numStep.Value = intInterval;
                                table.DeleteTable(dataGridView1);
                            }
                        }
                        else
                        {
                            groupDt8Plus.Visible = false;
                            tabPageTable.Parent = null;
                        }

                        labResult.Text = "Success";
                    }
                    catch (Exception)
                    {
                        labResult.Text = "Fail";
                        ClearUI();
                        MessageBox.Show("The content of the file is abnormal.", "ERROR",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    labResult.Text = "Fail";
                    ClearUI();
                    MessageBox.Show("This model is not supported by the program, please check for updates.", "ERROR",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            else
            {
                labResult.Text = "Cancel";
            }
        }

        /// <summary>
        /// CheckedChanged fires both when the radio is checked and when it is unchecked. Only the
        /// checked case disables the step control and deletes the grid rows.
        /// </summary>
        private void radioAplusOff_CheckedChanged(object sender, EventArgs e)
        {
            if (radioAplusOff.Checked)
            {
                numStep.Enabled = false;
                table.DeleteTable(dataGridView1);
            }
        }

        /// <summary>
        /// Turning A+ on rebuilds the grid from the light engine colour range and the step, but
        /// only when the table page is attached, which means a model with this feature is loaded.
        /// </summary>
        private void radioAplusOn_CheckedChanged(object sender, EventArgs e)
        {
            if (radioAplusOn.Checked)
            {
                numStep.Enabled = true;
                if (tabPageTable.Parent != null)
                {
                    table.ShowTable(
                        dataGridView1,
                        Convert.ToInt32(Math.Round(numPhyCool.Value, 0)),
                        Convert.ToInt32(Math.Round(numPhyWarm.Value, 0)),
                        Convert.ToInt32(Math.Round(numStep.Value, 0)));
                }
            }
        }

        /// <summary>
        /// Keeps PhyWarm ≤ Warm ≤ Cool ≤ PhyCool after PhyCool changes. Example: with PhyWarm 3000,
        /// Cool 6000 and Warm 4000, setting PhyCool to 2500 raises it back to 3000, then Cool
        /// becomes 3000 and Warm becomes 3000.
        /// </summary>
        private void numPhyCool_ValueChanged(object sender, EventArgs e)
        {
            // Detaching stops the adjustments below from re-entering this handler or the other
            // colour handlers, so each change settles in one pass.
            disableEventOfColor();

            if (numPhyCool.Value < numPhyWarm.Value)
                numPhyCool.Value = numPhyWarm.Value;

            if (numCool.Value > numPhyCool.Value)
                numCool.Value = numPhyCool.Value;

            if (numWarm.Value > numCool.Value)
                numWarm.Value = numCool.Value;

            enableEventOfColor();

            // Each label shows the range its control may take. Example: PhyWarm 2700, PhyCool
            // 6500, Warm 3000 and Cool 5000 give [2700 - 10000K], [1500 - 6500K], [3000 - 6500K]
            // and [2700 - 5000K].
            labPhyCool.Text = "Maximum light engine colour temperature [" + numPhyWarm.Value.ToString() + " - " + 10000 + "K]";
            labPhyWarm.Text = "Minimum light engine colour temperature [" + 1500 + " - " + numPhyCool.Value.ToString() + "K]";
            labCool.Text = "Maximum colour temperature [" + numWarm.Value.ToString() + " - " + numPhyCool.Value.ToString() + "K]";
            labWarm.Text = "Minimum colour temperature [" + numPhyWarm.Value.ToString() + " - " + numCool.Value.ToString() + "K]";

            // The grid depends on the light engine range, so it is rebuilt whenever that range
            // changes. The Cool and Warm handlers do not rebuild it.
            if (tabPageTable.Parent != null)
            {
                table.ShowTable(
                    dataGridView1,
                    Convert.ToInt32(Math.Round(numPhyCool.Value, 0)),
                    Convert.ToInt32(Math.Round(numPhyWarm.Value, 0)),
                    Convert.ToInt32(Math.Round(numStep.Value, 0)));
            }
        }

        /// <summary>
        /// Keeps the same order after PhyWarm changes. Example: PhyWarm raised to 4000 while Warm
        /// is 3000 and Cool is 3500 sets Warm to 4000 and then Cool to 4000.
        /// </summary>
        private void numPhyWarm_ValueChanged(object sender, EventArgs e)
        {
            disableEventOfColor();

            if (numPhyWarm.Value > numPhyCool.Value)
                numPhyWarm.Value = numPhyCool.Value;

            if (numWarm.Value < numPhyWarm.Value)
                numWarm.Value = numPhyWarm.Value;

            if (numCool.Value < numWarm.Value)
                numCool.Value = numWarm.Value;

            enableEventOfColor();

            labPhyCool.Text = "Maximum light engine colour temperature [" + numPhyWarm.Value.ToString() + " - " + 10000 + "K]";
            labPhyWarm.Text = "Minimum light engine colour temperature [" + 1500 + " - " + numPhyCool.Value.ToString() + "K]";
            labCool.Text = "Maximum colour temperature [" + numWarm.Value.ToString() + " - " + numPhyCool.Value.ToString() + "K]";
            labWarm.Text = "Minimum colour temperature [" + numPhyWarm.Value.ToString() + " - " + numCool.Value.ToString() + "K]";

            if (tabPageTable.Parent != null)
            {
                table.ShowTable(
                    dataGridView1,
                    Convert.ToInt32(Math.Round(numPhyCool.Value, 0)),
                    Convert.ToInt32(Math.Round(numPhyWarm.Value, 0)),
                    Convert.ToInt32(Math.Round(numStep.Value, 0)));
            }
        }

        /// <summary>
        /// Keeps Cool within [Warm, PhyCool]. The upper clamp runs first, so if Warm were above
        /// PhyCool the result would end at Warm.
        /// </summary>
        private void numCool_ValueChanged(object sender, EventArgs e)
        {
            disableEventOfColor();

            if (numCool.Value > numPhyCool.Value)
                numCool.Value = numPhyCool.Value;

            if (numCool.Value < numWarm.Value)
                numCool.Value = numWarm.Value;

            enableEventOfColor();

            labPhyCool.Text = "Maximum light engine colour temperature [" + numPhyWarm.Value.ToString() + " - " + 10000 + "K]";
            labPhyWarm.Text = "Minimum light engine colour temperature [" + 1500 + " - " + numPhyCool.Value.ToString() + "K]";
            labCool.Text = "Maximum colour temperature [" + numWarm.Value.ToString() + " - " + numPhyCool.Value.ToString() + "K]";
            labWarm.Text = "Minimum colour temperature [" + numPhyWarm.Value.ToString() + " - " + numCool.Value.ToString() + "K]";

        }

        /// <summary>
        /// Keeps Warm within [PhyWarm, Cool]. Example: PhyWarm 2700 and Cool 5000 turn an entry of
        /// 2000 into 2700 and an entry of 6000 into 5000.
        /// </summary>
        private void numWarm_ValueChanged(object sender, EventArgs e)
        {
            disableEventOfColor();

            if (numWarm.Value < numPhyWarm.Value)
                numWarm.Value = numPhyWarm.Value;

            if (numWarm.Value > numCool.Value)
                numWarm.Value = numCool.Value;

            enableEventOfColor();

            labPhyCool.Text = "Maximum light engine colour temperature [" + numPhyWarm.Value.ToString() + " - " + 10000 + "K]";
            labPhyWarm.Text = "Minimum light engine colour temperature [" + 1500 + " - " + numPhyCool.Value.ToString() + "K]";
            labCool.Text = "Maximum colour temperature [" + numWarm.Value.ToString() + " - " + numPhyCool.Value.ToString() + "K]";
            labWarm.Text = "Minimum colour temperature [" + numPhyWarm.Value.ToString() + " - " + numCool.Value.ToString() + "K]";

        }

        /// <summary>
        /// When the user has erased the text, it is rewritten from the current Value on leaving, so
        /// the box never stays blank. The same applies to the other Leave handlers of the numeric
        /// controls.
        /// </summary>
        private void numPhyCool_Leave(object sender, EventArgs e)
        {
            if (numPhyCool.Text.Trim() == "")
                numPhyCool.Text = numPhyCool.Value.ToString();
        }

        private void numPhyWarm_Leave(object sender, EventArgs e)
        {
            if (numPhyWarm.Text.Trim() == "")
                numPhyWarm.Text = numPhyWarm.Value.ToString();
        }

        private void numCool_Leave(object sender, EventArgs e)
        {
            if (numCool.Text.Trim() == "")
                numCool.Text = numCool.Value.ToString();
        }

        private void numWarm_Leave(object sender, EventArgs e)
        {
            if (numWarm.Text.Trim() == "")
                numWarm.Text = numWarm.Value.ToString();
        }

        /// <summary>
        /// Changing the interval rebuilds the grid when the table page is attached, so rows follow
        /// the new spacing across the light engine range.
        /// </summary>
        private void numStep_ValueChanged(object sender, EventArgs e)
        {
            if (tabPageTable.Parent != null)
            {
                table.ShowTable(
                    dataGridView1,
                    Convert.ToInt32(Math.Round(numPhyCool.Value, 0)),
                    Convert.ToInt32(Math.Round(numPhyWarm.Value, 0)),
                    Convert.ToInt32(Math.Round(numStep.Value, 0)));
            }
        }

        private void numStep_Leave(object sender, EventArgs e)
        {
            if (numStep.Text.Trim() == "")
                numStep.Text = numStep.Value.ToString();
        }

        /// <summary>
        /// Fills the panel from data read off a tag. It returns false after showing its own message
        /// when the model is unknown, a value is out of range, or the firmware cannot report a
        /// colour range. The inner catch handles setter failures, and the outer catch handles
        /// anything thrown before them, such as in building the model.
        /// </summary>
        private bool ShowRead(DriverData data)
        {
            bool isOK = true;

            try
            {
                ModelBase model = new ModelBase(data.StrID);

                if (model.IsModelOk())
                {
                    try
                    {
                        groupName.Visible = true;
                        groupCurrent.Visible = true;

                        if (data.BProfessional)
                        {
                            groupCh1.Text = "WW Current";
                            groupCh1.Visible = true;
                            groupCh2.Visible = true;
                            bProfessional = true;
                        }
                        else
                        {
                            groupCh1.Text = "LED Current";
                            groupCh1.Visible = true;
                            groupCh2.Visible = false;
                            bProfessional = false;
                        }

                        // The name shown comes from the model found by the tag's ID. btnSave and
                        // the Work buttons later look the model up again from this text.
                        labName.Text = model.StrName;

                        disableEventOfCurrent();

                        numCurrent.Minimum = model.IntLowerLimit;
                        numCurrent.Maximum = model.IntUpperLimit;

                        numCurrent2.Minimum = model.IntLowerLimit;
                        numCurrent2.Maximum = model.IntUpperLimit;

                        numLower.Minimum = model.IntLowerLimit;
                        numLower.Maximum = model.IntUpperLimit;

                        numUpper.Minimum = model.IntLowerLimit;
                        numUpper.Maximum = model.IntUpperLimit;

                        // The same ordering as in btnOpen applies: with handlers detached, lower
                        // and upper are set in full before the currents that must fall between
                        // them.
                        numLower.Value = data.IntMinCurrent;
                        numUpper.Value = data.IntMaxCurrent;

                        if (data.BProfessional)
                        {
                            numCurrent.Value = data.IntCurrent1;
                            numCurrent2.Value = data.IntCurrent2;
                        }
                        else
                        {
                            numCurrent.Value = data.IntCurrent1;
                            numCurrent2.Value = data.IntCurrent1;
                        }

                        labCurrent.Text = "Output current [" + numLower.Value.ToString() + " - " + numUpper.Value.ToString() + "mA]";
                        labCurrent2.Text = "Output current [" + numLower.Value.ToString() + " - " + numUpper.Value.ToString() + "mA]";
                        labMinCurrent.Text = "Minimum value [" + numLower.Minimum.ToString() + " - " + numUpper.Value.ToString() + "mA]";
                        labMaxCurrent.Text = "Maximum value [" + numLower.Value.ToString() + " - " + numUpper.Maximum.ToString() + "mA]";

                        enableEventOfCurrent();

                        if (model.BDT8)
                        {
                            disableEventOfColor();

                            // Turns each stored value into kelvin, rounded down to whole hundreds:
                            // (int)(10000 / v) × 100. Example: 153 gives 65.36, then 65, then 6500
                            // K, and 370 gives 2700 K. A result outside 1500 to 10000, such as
                            // 1000 for a stored 1000, throws in the setter and lands in the inner
                            // catch.
                            numPhyCool.Value = (int)(10000d / data.IntPhyCool) * 100;
                            numPhyWarm.Value = (int)(10000d / data.IntPhyWarm) * 100;
                            numCool.Value = (int)(10000d / data.IntCool) * 100;
                            numWarm.Value = (int)(10000d / data.IntWarm) * 100;

                            labPhyCool.Text = "Maximum light engine colour temperature [" + numPhyWarm.Value.ToString() + " - " + 10000 + "K]";
                            labPhyWarm.Text = "Minimum light engine colour temperature [" + 1500 + " - " + numPhyCool.Value.ToString() + "K]";
                            labCool.Text = "Maximum colour temperature [" + numWarm.Value.ToString() + " - " + numPhyCool.Value.ToString() + "K]";
                            labWarm.Text = "Minimum colour temperature [" + numPhyWarm.Value.ToString() + " - " + numCool.Value.ToString() + "K]";

                            enableEventOfColor();

                            if (data.BColorLock)
                            {
                                bColorLock = true;
                                picHepxnfc.Image = Properties.Resources.hepxnfc_dis;
                            }
                            else
                            {
                                bColorLock = false;
                                picHepxnfc.Image = Properties.Resources.hepxnfc_ena;
                            }

                            groupColor.Visible = true;

                            // The colour group has already been shown at this point. Returning
                            // false makes btnRead clear the whole panel again.
                            if (!data.BColorRange)
                            {
                                MessageBox.Show("The driver's firmware is too old and cannot be supported. Please use NFCApplication software!", "ERROR",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return false;
                            }
                        }
                        else
                        {
                            groupColor.Visible = false;
                        }

                        if (model.BDALIPower)
                        {
                            if (data.BDPS)
                            {
                                radioDpsOn.Checked = true;
                            }
                            else
                            {
                                radioDpsOff.Checked = true;
                            }
                            groupDps.Visible = true;
                        }
                        else
                        {
                            groupDps.Visible = false;
                        }

                        if (model.BDonglePower)
                        {
                            if (data.BDGS)
                            {
                                radioDgpsOn.Checked = true;
                            }
                            else
                            {
                                radioDgpsOff.Checked = true;
                            }
                            groupDgps.Visible = true;
                        }
                        else
                        {
                            groupDgps.Visible = false;
                        }

                        if (model.BMode)
                        {
                            // A true BMode on the tag means DALI and false means PWM.
                            // CheckVariables uses the same mapping when writing.
                            if (data.BMode)
                            {
                                radioModeDali.Checked = true;
                            }
                            else
                            {
                                radioModePwm.Checked = true;
                            }
                            groupMode.Visible = true;
                        }
                        else
                        {
                            groupMode.Visible = false;
                        }

                        if (model.BDT8Plus)
                        {
                            tabPageTable.Parent = tabControl1;
                            groupDt8Plus.Visible = true;

                            // As in btnOpen, the table page is attached before the radio and step
                            // change, so LoadTable's rows replace the grid that the handlers
                            // rebuilt.
                            if (data.BAplusDT8)
                            {
                                radioAplusOn.Checked = true;
                                numStep.Enabled = true;
                                numStep.Value = data.IntColorInterval;
                                table.LoadTable(dataGridView1, data.IntTableSize, data.Cmd, data.Act);
                            }
                            else
                            {
                                radioAplusOff.Checked = true;
                                numStep.Enabled = false;
                                // When the table is disabled, the step is reset to its Minimum of
                                // 300 instead of taking a value from the tag.
                                numStep.Value = numStep.Minimum;
                                table.DeleteTable(dataGridView1);
                            }
                        }
                        else
                        {
                            groupDt8Plus.Visible = false;
                            tabPageTable.Parent = null;
                        }
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("There is an exception in the internal parameter.", "ERROR",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
                else
                {
                    MessageBox.Show("This model is not supported by the program, please check for updates.", "ERROR",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            catch (Exception)
            {
                MessageBox.Show("An unexpected problem occurred.", "ERROR",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return isOK;
        }

        /// <summary>
        /// Copies the panel into data, checking each value against its neighbours and the model's
        /// limits. It returns false after showing a message at the first bad value. Fields assigned
        /// before that point keep their new values in the shared object, so data is only complete
        /// when the result is true.
        /// </summary>
        private bool CheckVariables(ModelBase model, DriverData data)
        {
            bool isOk = true;

            if (model.IsModelOk())
            {
                // The model's ID is recorded first, since the write needs to know which model the
                // data is for.
                data.StrID = model.StrID;

                // Each current must lie within the user's own lower and upper bounds, not just
                // within the model limits. Example: lower 300 and upper 500 reject 550.
                if ((numCurrent.Value < numLower.Value) || (numCurrent.Value > numUpper.Value))
                {
                    MessageBox.Show("The output current setting value is incorrect", "ERROR",
                                   MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                data.IntCurrent1 = Convert.ToInt32(Math.Round(numCurrent.Value, 0));

                if (bProfessional)
                {
                    if ((numCurrent2.Value < numLower.Value) || (numCurrent2.Value > numUpper.Value))
                    {
                        MessageBox.Show("The output current setting value is incorrect", "ERROR",
                                       MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }

                    data.IntCurrent2 = Convert.ToInt32(Math.Round(numCurrent2.Value, 0));
                }
                else
                {
                    data.IntCurrent2 = data.IntCurrent1;
                }

                // Lower must lie in [model lower limit, upper] and upper in [lower, model upper
                // limit]. Example: with limits 200 to 700, lower 150 fails, and so does upper 750.
                if ((numLower.Value < model.IntLowerLimit) || (numLower.Value > numUpper.Value))
                {
                    MessageBox.Show("The minimum value of the current is incorrect.", "ERROR",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                data.IntMinCurrent = Convert.ToInt32(Math.Round(numLower.Value, 0));

                if ((numUpper.Value < numLower.Value) || (numUpper.Value > model.IntUpperLimit))
                {
                    MessageBox.Show("The maximum value of the current is incorrect.", "ERROR",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                data.IntMaxCurrent = Convert.ToInt32(Math.Round(numUpper.Value, 0));

                if (model.BDT8)
                {
                    // The four colour values must satisfy 1500 ≤ PhyWarm ≤ Warm ≤ Cool ≤ PhyCool ≤
                    // 10000. They are checked from the top down, so the first broken link decides
                    // which message appears.
                    if ((numPhyCool.Value < numCool.Value) || (numPhyCool.Value > 10000))
                    {
                        MessageBox.Show("The maximum light engine colour temperature is incorrect.", "ERROR",
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }

                    data.IntPhyCool = Convert.ToInt32(Math.Round(numPhyCool.Value, 0));

                    if ((numCool.Value < numWarm.Value) || (numCool.Value > numPhyCool.Value))
                    {
                        MessageBox.Show("The maximum colour temperature is incorrect.", "ERROR",
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }

                    data.IntCool = Convert.ToInt32(Math.Round(numCool.Value, 0));

                    if ((numWarm.Value < numPhyWarm.Value) || (numWarm.Value > numCool.Value))
                    {
                        MessageBox.Show("The minimum colour temperature is incorrect.", "ERROR",
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }

                    data.IntWarm = Convert.ToInt32(Math.Round(numWarm.Value, 0));

                    if ((numPhyWarm.Value < 1500) || (numPhyWarm.Value > numWarm.Value))
                    {
                        MessageBox.Show("The minimum light engine colour temperature is incorrect.", "ERROR",
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }

                    data.IntPhyWarm = Convert.ToInt32(Math.Round(numPhyWarm.Value, 0));

                    if (bColorLock)
                    {
                        data.BColorLock = true;
                    }
                    else
                    {
                        data.BColorLock = false;
                    }
                }

                if (model.BDALIPower)
                {
                    if (radioDpsOn.Checked)
                    {
                        data.BDPS = true;
                    }
                    else
                    {
                        data.BDPS = false;
                    }
                }

                if (model.BMode)
                {
                    if (radioModeDali.Checked)
                    {
                        data.BMode = true;
                    }
                    else
                    {
                        data.BMode = false;
                    }
                }

                if (model.BDonglePower)
                {
                    if (radioDgpsOn.Checked)
                    {
                        data.BDGS = true;
                    }
                    else
                    {
                        data.BDGS = false;
                    }
                }

                if (model.BDT8Plus)
                {
                    if (radioAplusOn.Checked)
                    {
                        data.BAplusDT8 = true;

                        // The table size is the grid's current row count, and the interval is
                        // taken from the step control at the time of the check.
                        data.IntTableSize = dataGridView1.RowCount;

                        data.IntColorInterval = Convert.ToInt32(Math.Round(numStep.Value, 0));

                        for (int i = 0; i < dataGridView1.RowCount; i++)
                        {
                            // A cell that is empty or not a number parses to 0, so the zero check
                            // below rejects it just as it rejects a real 0.
                            Int32.TryParse(Convert.ToString(dataGridView1[0, i].Value), out data.Cmd[i]);
                            Int32.TryParse(Convert.ToString(dataGridView1[1, i].Value), out data.Act[i]);

                            if ((data.Cmd[i] == 0) || (data.Act[i] == 0))
                            {
                                MessageBox.Show("The color temperature measurement value is wrong, the value cannot be zero.", "ERROR",
                                      MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return false;
                            }
                        }

                        // ACT values must never decrease from one row to the next. Example: 3000,
                        // 3500, 3400 fails at the second pair, while 3000, 3000, 3400 passes.
                        for (int i = 0; i < dataGridView1.RowCount - 1; i++)
                        {
                            if (data.Act[i] > data.Act[i + 1])
                            {
                                MessageBox.Show("The color temperature measurement value is invalid.", "ERROR",
                                  MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return false;
                            }
                        }

                        // Entries after the last row up to index 30 are zeroed. Example: 10 rows
                        // clear indexes 10 to 30, so nothing is left over from an earlier, longer
                        // table.
                        for (int i = dataGridView1.RowCount; i < 31; i++)
                        {
                            data.Cmd[i] = 0;
                            data.Act[i] = 0;
                        }
                    }
                    else
                    {
                        // With the table disabled, the size, interval and all 31 entries are
                        // zeroed.
                        data.BAplusDT8 = false;

                        data.IntTableSize = 0;
                        data.IntColorInterval = 0;
                        for (int i = 0; i < 31; i++)
                        {
                            data.Cmd[i] = 0;
                            data.Act[i] = 0;
                        }
                    }
                }
            }
            else
            {
                MessageBox.Show("This model is not supported by the program, please check for updates.", "ERROR",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return isOk;
        }

        /// <summary>
        /// Hides every configuration group and detaches the table page, but leaves the control
        /// values as they are. The empty labName it leaves is what btnManual, btnAuto and btnSave
        /// treat as nothing loaded.
        /// </summary>
        private void ClearUI()
        {
            bProfessional = false;

            labName.Text = "";
            groupName.Visible = false;

            groupCurrent.Visible = false;
            groupCh1.Visible = false;
            groupCh2.Visible = false;

            groupColor.Visible = false;
            groupDps.Visible = false;
            groupDgps.Visible = false;
            groupMode.Visible = false;
            groupDt8Plus.Visible = false;

            tabPageTable.Parent = null;
        }

        /// <summary>
        /// Keeps channel 1 within [lower, upper]. Example: lower 300 and upper 500 turn 250 into
        /// 300 and 600 into 500.
        /// </summary>
        private void numCurrent_ValueChanged(object sender, EventArgs e)
        {
            disableEventOfCurrent();

            if (numCurrent.Value < numLower.Value)
                numCurrent.Value = numLower.Value;

            if (numCurrent.Value > numUpper.Value)
                numCurrent.Value = numUpper.Value;

            enableEventOfCurrent();

        }

        /// <summary>
        /// A lower bound above upper is pulled down to upper, and both currents are then raised to
        /// at least the new lower. Example: lower set to 600 with upper 500 becomes 500, and a
        /// current of 400 becomes 500.
        /// </summary>
        private void numLower_ValueChanged(object sender, EventArgs e)
        {
            disableEventOfCurrent();

            if (numLower.Value > numUpper.Value)
                numLower.Value = numUpper.Value;

            if (numCurrent.Value < numLower.Value)
                numCurrent.Value = numLower.Value;

            if (numCurrent2.Value < numLower.Value)
                numCurrent2.Value = numLower.Value;

            enableEventOfCurrent();

            labCurrent.Text = "Output current [" + numLower.Value.ToString() + " - " + numUpper.Value.ToString() + "mA]";
            labCurrent2.Text = "Output current [" + numLower.Value.ToString() + " - " + numUpper.Value.ToString() + "mA]";
            labMinCurrent.Text = "Minimum value [" + numLower.Minimum.ToString() + " - " + numUpper.Value.ToString() + "mA]";
            labMaxCurrent.Text = "Maximum value [" + numLower.Value.ToString() + " - " + numUpper.Maximum.ToString() + "mA]";

        }

        /// <summary>
        /// Upper is never allowed below lower, and both currents are pulled down to at most the new
        /// upper, so the order lower ≤ current ≤ upper always holds.
        /// </summary>
        private void numUpper_ValueChanged(object sender, EventArgs e)
        {
            disableEventOfCurrent();

            if (numUpper.Value < numLower.Value)
                numUpper.Value = numLower.Value;

            if (numCurrent.Value > numUpper.Value)
                numCurrent.Value = numUpper.Value;

            if (numCurrent2.Value > numUpper.Value)
                numCurrent2.Value = numUpper.Value;

            enableEventOfCurrent();

            labCurrent.Text = "Output current [" + numLower.Value.ToString() + " - " + numUpper.Value.ToString() + "mA]";
            labCurrent2.Text = "Output current [" + numLower.Value.ToString() + " - " + numUpper.Value.ToString() + "mA]";
            labMinCurrent.Text = "Minimum value [" + numLower.Minimum.ToString() + " - " + numUpper.Value.ToString() + "mA]";
            labMaxCurrent.Text = "Maximum value [" + numLower.Value.ToString() + " - " + numUpper.Maximum.ToString() + "mA]";

        }

        private void numCurrent_Leave(object sender, EventArgs e)
        {
            if(numCurrent.Text.Trim() == "")
                numCurrent.Text = numCurrent.Value.ToString();
        }

        private void numLower_Leave(object sender, EventArgs e)
        {
            if (numLower.Text.Trim() == "")
                numLower.Text = numLower.Value.ToString();
        }

        private void numUpper_Leave(object sender, EventArgs e)
        {
            if (numUpper.Text.Trim() == "")
                numUpper.Text = numUpper.Value.ToString();
        }

        /// <summary>
        /// Must be paired with enableEventOfCurrent. Removing a handler that is not attached does
        /// nothing, but adding one twice attaches it twice, so it would then run twice on every
        /// change.
        /// </summary>
        private void disableEventOfCurrent()
        {
            numCurrent.ValueChanged -= new EventHandler(numCurrent_ValueChanged);
            numCurrent2.ValueChanged -= new EventHandler(numCurrent2_ValueChanged);
            numLower.ValueChanged -= new EventHandler(numLower_ValueChanged);
            numUpper.ValueChanged -= new EventHandler(numUpper_ValueChanged);
        }

        private void enableEventOfCurrent()
        {
            numCurrent.ValueChanged += new EventHandler(numCurrent_ValueChanged);
            numCurrent2.ValueChanged += new EventHandler(numCurrent2_ValueChanged);
            numLower.ValueChanged += new EventHandler(numLower_ValueChanged);
            numUpper.ValueChanged += new EventHandler(numUpper_ValueChanged);
        }

        /// <summary>
        /// The same pairing rule applies to the four colour controls. Each colour handler and each
        /// loader detaches them before adjusting values and attaches them again afterwards.
        /// </summary>
        private void disableEventOfColor()
        {
            numPhyCool.ValueChanged -= new EventHandler(numPhyCool_ValueChanged);
            numPhyWarm.ValueChanged -= new EventHandler(numPhyWarm_ValueChanged);
            numCool.ValueChanged -= new EventHandler(numCool_ValueChanged);
            numWarm.ValueChanged -= new EventHandler(numWarm_ValueChanged);
        }

        private void enableEventOfColor()
        {
            numPhyCool.ValueChanged += new EventHandler(numPhyCool_ValueChanged);
            numPhyWarm.ValueChanged += new EventHandler(numPhyWarm_ValueChanged);
            numCool.ValueChanged += new EventHandler(numCool_ValueChanged);
            numWarm.ValueChanged += new EventHandler(numWarm_ValueChanged);
        }

        /// <summary>
        /// Writes the panel once, to the tag or tags currently on the reader. On each failure both
        /// Work buttons are enabled again and the fail image is shown before returning. Validation
        /// stores the model in modelData and the values in driverData, which WriteToDriver then
        /// uses with messages turned on.
        /// </summary>
        private void btnManual_Click(object sender, EventArgs e)
        {
            EcryptDecrypt crypto = new EcryptDecrypt();
            string strID = "NONE";

            labResult.Text = "In progress";
            btnManual.Enabled = false;
            btnAuto.Enabled = false;

            // An empty name means no configuration is loaded, whether because nothing was read or
            // opened or because ClearUI ran after a failure.
            if (labName.Text.Equals(""))
            {
                labResult.Text = "Fail";
                btnManual.Enabled = true;
                btnAuto.Enabled = true;
                pictureBox3.Image = Properties.Resources.fail;
                MessageBox.Show("Please confirm whether the model configuration is empty.", "ERROR",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            strID = crypto.FindModelID(labName.Text);
            if (strID.Equals("NONE"))
            {
                labResult.Text = "Fail";
                btnManual.Enabled = true;
                btnAuto.Enabled = true;
                pictureBox3.Image = Properties.Resources.fail;
                MessageBox.Show("This model is not supported by the program, please check for updates.", "ERROR",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            modelData = new ModelBase(strID);

            if (!CheckVariables(modelData, driverData))
            {
                labResult.Text = "Fail";
                btnManual.Enabled = true;
                btnAuto.Enabled = true;
                pictureBox3.Image = Properties.Resources.fail;
                return;
            }

            // Shows the progress image and repaints before the blocking write, since the write
            // runs on the UI thread.
            pictureBox3.Image = Properties.Resources.progress;
            this.Refresh();

            WriteToDriver(modelData, driverData, true);
            btnManual.Enabled = true;
            btnAuto.Enabled = true;
        }

        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Column 1 is the ACT column of the compensation table.
            // The grid reuses its editing control, so the handler is removed before it is added
            // again for an ACT cell.
            e.Control.KeyPress -= new KeyPressEventHandler(TextBoxDec_KeyPress);
            if (dataGridView1.CurrentCell.ColumnIndex == 1)
                e.Control.KeyPress += new KeyPressEventHandler(TextBoxDec_KeyPress);
        }

        /// <summary>
        /// Only the digits 0 to 9 and backspace get through. Backspace (8) is below '0', so the
        /// first rule marks it handled, and the second rule clears that again. Every other
        /// character, control keys included, is suppressed.
        /// </summary>
        private void TextBoxDec_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar < '0') || (e.KeyChar > '9'))
                e.Handled = true;

            if (e.KeyChar == (char)8)
                e.Handled = false;
        }

        /// <summary>
        /// Accepts backspace and any character that char.IsDigit reports as a digit. Range checks
        /// are left to the Leave handler. txtBatch and txtDelay use the same rule.
        /// </summary>
        private void txtBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar != (char)8) && !char.IsDigit(e.KeyChar))
                e.Handled = true;
        }

        private void txtBatch_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar != (char)8) && !char.IsDigit(e.KeyChar))
                e.Handled = true;
        }

        private void txtDelay_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar != (char)8) && !char.IsDigit(e.KeyChar))
                e.Handled = true;
        }

        /// <summary>
        /// On leaving, any text that is not an integer in 0 to 100 is reset to "1". Example: "150"
        /// and "" both become "1", while "0" is kept.
        /// </summary>
        private void txtBox_Leave(object sender, EventArgs e)
        {
            int n;
            bool isNumeric = int.TryParse(txtBox.Text, out n);

            if (isNumeric)
            {
                if ((n < 0) || (n > 100))
                {
                    txtBox.Text = "1";
                }
            }
            else
            {
                txtBox.Text = "1";
            }
        }

        /// <summary>
        /// The same rule as txtBox: an integer from 0 to 100 is kept, and anything else becomes
        /// "1".
        /// </summary>
        private void txtBatch_Leave(object sender, EventArgs e)
        {
            int n;
            bool isNumeric = int.TryParse(txtBatch.Text, out n);

            if (isNumeric)
            {
                if ((n < 0) || (n > 100))
                {
                    txtBatch.Text = "1";
                }
            }
            else
            {
                txtBatch.Text = "1";
            }
        }

        /// <summary>
        /// Delay text must be an integer from 3000 to 100000 ms, or it is reset to "4000". Example:
        /// "2500" becomes "4000".
        /// </summary>
        private void txtDelay_Leave(object sender, EventArgs e)
        {
            int n;
            bool isNumeric = int.TryParse(txtDelay.Text, out n);

            if (isNumeric)
            {
                if ((n < 3000) || (n > 100000))
                {
                    txtDelay.Text = "4000";
                }
            }
            else
            {
                txtDelay.Text = "4000";
            }
        }

        /// <summary>
        /// A single button that starts and stops Auto mode, using bStart to tell which. Starting
        /// validates the panel once into driverData and then leaves writing to the timer. Stopping
        /// puts back the controls that were disabled at the start.
        /// </summary>
        private void btnAuto_Click(object sender, EventArgs e)
        {
            EcryptDecrypt crypto = new EcryptDecrypt();
            string strID = "NONE";

            labResult.Text = "In progress";

            if (!bStart)
            {
                if (labName.Text.Equals(""))
                {
                    labResult.Text = "Fail";
                    pictureBox3.Image = Properties.Resources.fail;
                    MessageBox.Show("Please confirm whether the model configuration is empty.", "ERROR",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                strID = crypto.FindModelID(labName.Text);
                if (strID.Equals("NONE"))
                {
                    labResult.Text = "Fail";
                    pictureBox3.Image = Properties.Resources.fail;
                    MessageBox.Show("This model is not supported by the program, please check for updates.", "ERROR",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // The model and data are fixed here for the whole run. Every tick writes these
                // same values until Auto is stopped and started again.
                modelData = new ModelBase(strID);

                if (!CheckVariables(modelData, driverData))
                {
                    labResult.Text = "Fail";
                    pictureBox3.Image = Properties.Resources.fail;
                    return;
                }

                // These controls are disabled while Auto runs, so the pass count and box settings
                // cannot change during a run. Tab switching is blocked separately by
                // tabControl1_Selecting.
                pictureBox3.Image = Properties.Resources.wait;
                btnAuto.BackgroundImage = Properties.Resources.stop;
                btnManual.Enabled = false;
                btnDelete.Enabled = false;
                chkBatch.Enabled = false;
                txtBatch.Enabled = false;
                chkBox.Enabled = false;
                txtBox.Enabled = false;

                // The first attempt happens 2000 ms after starting. timer_Tick_1 then chooses each
                // following interval.
                timer.Enabled = true;
                timer.Interval = 2000;
                timer.Start();
                bStart = true;
            }
            else
            {
                labResult.Text = "Stop";
                btnAuto.BackgroundImage = Properties.Resources.auto;
                btnManual.Enabled = true;
                btnDelete.Enabled = true;
                chkBatch.Enabled = true;
                txtBatch.Enabled = true;
                // Box Programming comes back only on the multi-tag reader, and the count box
                // follows the checkbox state, as chkBox_CheckedChanged would set it.
                if (bMultiTag)
                {
                    chkBox.Enabled = true;
                    txtBox.Enabled = chkBox.Checked;
                }
                timer.Stop();
                bStart = false;
            }

        }

        /// <summary>
        /// Locks or unlocks the configuration panel behind a password. When locked, Open, Read and
        /// every settings group are disabled, while Save and the WORK tab stay usable.
        /// </summary>
        private void btnLock_Click(object sender, EventArgs e)
        {
            labResult.Text = "";
            this.Refresh();

            if (!bLock)
            {
                // The InputBox returns "" both for Cancel and for an empty entry. Either way
                // nothing changes, so an empty password can never be set.
                String strTmp = Microsoft.VisualBasic.Interaction.InputBox(
                                    "Please enter a password.",
                                    "Lock", "", -1, -1);
                if (!strTmp.Equals(""))
                {
                    strPassword = strTmp;
                    btnLock.BackgroundImage = Properties.Resources._lock;
                    bLock = true;
                    btnOpen.Enabled = false;
                    btnRead.Enabled = false;
                    groupName.Enabled = false;
                    groupCurrent.Enabled = false;
                    groupCh1.Enabled = false;
                    groupCh2.Enabled = false;
                    groupColor.Enabled = false;
                    groupDps.Enabled = false;
                    groupDgps.Enabled = false;
                    groupMode.Enabled = false;
                    groupDt8Plus.Enabled = false;
                    dataGridView1.Enabled = false;
                }
            }
            else
            {
                String strTmp = Microsoft.VisualBasic.Interaction.InputBox(
                                    "Please enter your password.",
                                    "Unlock", "", -1, -1);
                if (!strTmp.Equals(""))
                {
                    // A wrong password leaves everything locked and only shows the error.
                    if (!strPassword.Equals(strTmp))
                    {
                        MessageBox.Show("The password is incorrect.", "ERROR",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    btnLock.BackgroundImage = Properties.Resources.unlock;
                    bLock = false;
                    btnOpen.Enabled = true;
                    btnRead.Enabled = true;
                    groupName.Enabled = true;
                    groupCurrent.Enabled = true;
                    groupCh1.Enabled = true;
                    groupCh2.Enabled = true;
                    groupColor.Enabled = true;
                    groupDps.Enabled = true;
                    groupDgps.Enabled = true;
                    groupMode.Enabled = true;
                    groupDt8Plus.Enabled = true;
                    dataGridView1.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Resets the displayed count but keeps oldTagList, so tags seen earlier still do not add
        /// to the count. btnDelete clears both.
        /// </summary>
        private void pictureBox2_Click(object sender, EventArgs e)
        {
            intPassCnt = 0;
            labPassCnt.Text = intPassCnt.ToString();
        }

        /// <summary>
        /// Cancels every tab change while Auto mode runs, so the panel values that were used to
        /// start Auto cannot be edited in the meantime.
        /// </summary>
        private void tabControl1_Selecting(object sender, TabControlCancelEventArgs e)
        {
            if (bStart)
                e.Cancel = true;
        }

        private void chkBox_CheckedChanged(object sender, EventArgs e)
        {
            if (chkBox.Checked)
                txtBox.Enabled = true;
            else
                txtBox.Enabled = false;
        }

        /// <summary>
        /// Runs reader status, inventory, tag support, password and the driver write in order,
        /// stopping at the first failure. On success it updates the pass count and image. The
        /// return value tells the Auto timer whether to wait the user's delay or retry sooner.
        /// </summary>
        private bool WriteToDriver(ModelBase model, DriverData data, bool show)
        {
            bool isOk = false;
            int overwriteCnt = 0;

            DriverController drive = new DriverController(nfcReader);

            if (nfcReader.CheckReaderStatus(enumManufacture))
            {
                // The inventory gets the Box Programming flag and count. txtBox's KeyPress and
                // Leave handlers keep its text an integer from 0 to 100, with "1" as the fallback.
                if (nfcReader.TagInventory(enumManufacture, chkBox.Checked, Convert.ToInt32(txtBox.Text)))
                {
                    if (nfcReader.IsTagSupported(enumManufacture))
                    {
                        if (nfcReader.PresentPassword(enumManufacture))
                        {
                            if (drive.WriteData(enumManufacture, model, data, show))
                            {
                                labResult.Text = "Success";
                                // Only tag IDs not seen before add to the count. Example: in box
                                // mode, a write to 5 tags of which 2 were seen earlier adds 3. In
                                // single mode, any new ID adds 1, and rewriting a known tag adds
                                // nothing but still shows pass.
                                overwriteCnt = IsOverWriting();
                                if (overwriteCnt != 0)
                                {
                                    if (chkBox.Checked)
                                    {
                                        intPassCnt = intPassCnt + overwriteCnt;
                                    }
                                    else
                                    {
                                        intPassCnt++;
                                    }
                                }
                                isOk = true;
                                labPassCnt.Text = intPassCnt.ToString();
                                pictureBox3.Image = Properties.Resources.pass;
                            }
                            else
                            {
                                labResult.Text = "Fail";
                                pictureBox3.Image = Properties.Resources.fail;
                            }
                        }
                        else
                        {
                            labResult.Text = "Fail";
                            pictureBox3.Image = Properties.Resources.fail;
                        }
                    }
                    else
                    {
                        labResult.Text = "Fail";
                        pictureBox3.Image = Properties.Resources.fail;
                    }
                }
                else
                {
                    // During Auto mode a failed inventory usually means no tag is present yet. The
                    // "In progress" text and wait image set by the tick stay up instead of showing
                    // a failure.
                    if (!bStart)
                    {
                        labResult.Text = "Fail";
                        pictureBox3.Image = Properties.Resources.fail;
                    }
                }
            }
            else
            {
                labResult.Text = "Fail";
                pictureBox3.Image = Properties.Resources.fail;
            }

            return isOk;
        }

        /// <summary>
        /// Each tick stops the timer before the blocking write, so no tick can start while one is
        /// running. It restarts afterwards with an interval that depends on the result.
        /// </summary>
        private void timer_Tick_1(object sender, EventArgs e)
        {
            labResult.Text = "In progress";
            pictureBox3.Image = Properties.Resources.wait;
            this.Refresh();

            timer.Stop();

            if (WriteToDriver(modelData, driverData, false))
            {
                int intDelay;
                // txtDelay stays editable while writing, so text not yet checked by txtDelay_Leave
                // (empty, or outside 3000..100000 ms) waits the 4000 ms default.
                if (int.TryParse(txtDelay.Text, out intDelay) && (intDelay >= 3000) && (intDelay <= 100000))
                    timer.Interval = intDelay;
                else
                    timer.Interval = 4000;
            }
            else
            {
                // After a failure, including no tag found, the next try comes 2000 ms later.
                timer.Interval = 2000;
            }

            timer.Start();
        }

        /// <summary>
        /// Toggles the colour lock and shows the icon for the new state. The flag is read only when
        /// saving or validating, not sent to a tag at once.
        /// </summary>
        private void picHepxnfc_Click(object sender, EventArgs e)
        {
            bColorLock = !bColorLock;
            if (bColorLock)
            {
                picHepxnfc.Image = Properties.Resources.hepxnfc_dis;
            }
            else
            {
                picHepxnfc.Image = Properties.Resources.hepxnfc_ena;
            }
        }

        /// <summary>
        /// Keeps channel 2 within [lower, upper], the same way numCurrent_ValueChanged does for
        /// channel 1.
        /// </summary>
        private void numCurrent2_ValueChanged(object sender, EventArgs e)
        {
            disableEventOfCurrent();

            if (numCurrent2.Value < numLower.Value)
                numCurrent2.Value = numLower.Value;

            if (numCurrent2.Value > numUpper.Value)
                numCurrent2.Value = numUpper.Value;

            enableEventOfCurrent();
        }

        private void numCurrent2_Leave(object sender, EventArgs e)
        {
            if (numCurrent2.Text.Trim() == "")
                numCurrent2.Text = numCurrent2.Value.ToString();
        }

        /// <summary>
        /// Adds to oldTagList each ID from the last inventory that is neither blank nor already in
        /// the list, and returns how many it added. Example: IDs A, B, A with A already known add
        /// only B and return 1. Reader types other than the three listed give an empty list and
        /// return 0.
        /// </summary>
        private int IsOverWriting()
        {
            int cnt = 0;
            List<string> iddList = new List<string>();

            // One reader type reports a single TagID. The two other listed types provide a tag
            // list, and every entry in it is taken.
            if (enumManufacture == ConstantsDefine.MANUFACTUR.VELLANEX_SANF)
            {
                iddList.Add(nfcReader.TagID);
            }
            else if ((enumManufacture == ConstantsDefine.MANUFACTUR.FEIG_CPR30) || (enumManufacture == ConstantsDefine.MANUFACTUR.FEIG_LR1002))
            {
                foreach (FEDM.Core.TagHandler.TH_Base th in nfcReader.TagList.Values)
                {
                    iddList.Add(th.GetIDD());
                }
            }

            foreach (string str in iddList)
            {
                if (!string.IsNullOrWhiteSpace(str))
                {
                    if (!oldTagList.Contains(str))
                    {
                        oldTagList.Add(str);
                        cnt++;
                    }
                }
            }

            return cnt;
        }

        /// <summary>
        /// Parameterless delegate used to call the update callbacks again on the UI thread.
        /// </summary>
        private delegate void DelShowMessage();

        /// <summary>
        /// May be raised from the download thread. It then calls itself again through Invoke, so
        /// the controls and message box are only touched on the UI thread.
        /// </summary>
        private void app_UpdateFinish()
        {
            if (this.InvokeRequired)
            {
                DelShowMessage ds = new DelShowMessage(app_UpdateFinish);
                this.Invoke(ds);
            }
            else
            {
                btnUpdate.Enabled = true;
                tabControl1.Enabled = true;
                labResult.Text = "Success";

                MessageBox.Show("The program download is complete, please close this application and install the latest version!", "UPDATE",
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Same thread hand-off as app_UpdateFinish. It enables the controls again and reports the
        /// failed download.
        /// </summary>
        private void app_UpdateFail()
        {
            if (this.InvokeRequired)
            {
                DelShowMessage ds = new DelShowMessage(app_UpdateFail);
                this.Invoke(ds);
            }
            else
            {
                btnUpdate.Enabled = true;
                tabControl1.Enabled = true;
                labResult.Text = "Fail";

                MessageBox.Show("The file download failed, please check whether the network connection is correct!", "UPDATE",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Checks for a newer version and, if the user agrees and picks a folder, downloads it on a
        /// separate thread. The button and tabs stay disabled until a callback or a declined or
        /// failed step enables them again.
        /// </summary>
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            btnUpdate.Enabled = false;
            tabControl1.Enabled = false;

            SoftUpdate soft = new SoftUpdate(Application.ExecutablePath, "NFCSmartTool");
            soft.UpdateFinish += new UpdateFinishState(app_UpdateFinish);
            soft.UpdateFail += new UpdateFailState(app_UpdateFail);

            try
            {
                labResult.Text = "Please wait, checking for new versions...";
                this.Refresh();

                // IsUpdate is evaluated on the UI thread inside the try, so an exception while
                // checking shows its message and enables the controls again.
                if (soft.IsUpdate)
                {
                    labResult.Text = "There is a newer version released.";
                    this.Refresh();

                    if (MessageBox.Show("New version detected, do you want to download the latest version?", "UPDATE",
                           MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        FolderBrowserDialog dialog = new FolderBrowserDialog();
                        dialog.Description = "Please select an archive path.";
                        if (dialog.ShowDialog() == DialogResult.OK)
                        {
                            labResult.Text = "Downloading..., please wait.";
                            this.Refresh();

                            soft.StorePath = dialog.SelectedPath;
                            // The download runs off the UI thread. Its outcome arrives only
                            // through UpdateFinish or UpdateFail, which were hooked up above.
                            Thread td = new Thread(new ThreadStart(soft.Update));
                            td.Start();
                        }
                        else
                        {
                            btnUpdate.Enabled = true;
                            tabControl1.Enabled = true;
                            labResult.Text = "Cancel";
                        }
                    }
                    else
                    {
                        btnUpdate.Enabled = true;
                        tabControl1.Enabled = true;
                        labResult.Text = "Cancel";
                    }
                }
                else
                {
                    btnUpdate.Enabled = true;
                    tabControl1.Enabled = true;
                    labResult.Text = "There is no latest version.";

                    MessageBox.Show("It is already the latest version.", "UPDATE",
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                btnUpdate.Enabled = true;
                tabControl1.Enabled = true;
                labResult.Text = "Fail";

                MessageBox.Show(ex.Message, "UPDATE",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Resets the pass count and forgets every tag seen so far, so tags written before will
        /// count again.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            intPassCnt = 0;
            oldTagList.Clear();
            labPassCnt.Text = intPassCnt.ToString();
        }

        /// <summary>
        /// Swaps in the alternate image while the pointer is over the button. The Read and Save
        /// buttons follow the same pattern, and each MouseLeave handler puts the normal image back.
        /// </summary>
        private void btnOpen_MouseMove(object sender, MouseEventArgs e)
        {
            btnOpen.BackgroundImage = Properties.Resources.open_file_gy;
        }

        private void btnOpen_MouseLeave(object sender, EventArgs e)
        {
            btnOpen.BackgroundImage = Properties.Resources.open_file;
        }

        private void btnRead_MouseMove(object sender, MouseEventArgs e)
        {
            btnRead.BackgroundImage = Properties.Resources.read_ecg_gy;
        }

        private void btnRead_MouseLeave(object sender, EventArgs e)
        {
            btnRead.BackgroundImage = Properties.Resources.read_ecg;
        }

        private void btnSave_MouseMove(object sender, MouseEventArgs e)
        {
            btnSave.BackgroundImage = Properties.Resources.save_gy;
        }

        private void btnSave_MouseLeave(object sender, EventArgs e)
        {
            btnSave.BackgroundImage = Properties.Resources.save;
        }

        /// <summary>
        /// The hover image follows bLock, so the locked and unlocked icons each have their own
        /// alternate image.
        /// </summary>
        private void btnLock_MouseMove(object sender, MouseEventArgs e)
        {
            if (bLock)
            {
                btnLock.BackgroundImage = Properties.Resources.lock_gy;
            }
            else
            {
                btnLock.BackgroundImage = Properties.Resources.unlock_gy;
            }
        }

        private void btnLock_MouseLeave(object sender, EventArgs e)
        {
            if (bLock)
            {
                btnLock.BackgroundImage = Properties.Resources._lock;
            }
            else
            {
                btnLock.BackgroundImage = Properties.Resources.unlock;
            }
        }

        /// <summary>
        /// Shows the tooltip for the colour lock icon each time the pointer rests on it.
        /// </summary>
        private void picHepxnfc_MouseHover(object sender, EventArgs e)
        {
            toolTip1.Show("Enable or Disable HEPxNFC", this.picHepxnfc);
        }
    }
}
