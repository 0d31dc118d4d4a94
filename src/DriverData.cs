/*
 * Holds one driver's settings in memory as a mutable record of a string, integers, flags and two
 * integer arrays, with no logic beyond the default values. Each public property reads and writes
 * its backing field directly, so no property validates, clamps or copies what it is given, and
 * callers can set values in any order.
 */
using System;

namespace NFCSmartTool
{
    class DriverData
    {
        string strID;
        int intCurrent1;
        int intCurrent2;
        int intMinCurrent;
        int intMaxCurrent;
        bool bDPS;
        bool bMode;
        bool bDGS;
        bool bColorLock;
        bool bColorRange;

        int intPhyCool;
        int intCool;
        int intWarm;
        int intPhyWarm;

        int[] cmd;
        int[] act;

        bool bAplusDT8;

        int intTableSize;
        int intColorInterval;
        bool bProfessional;
        
        /// <summary>
        /// Every number starts at zero and the ID starts as an empty string rather than null, so
        /// callers can read and compare StrID without a null check.
        /// </summary>
        public DriverData()
        {
            strID = "";
            intCurrent1 = 0;
            intCurrent2 = 0;
            intMinCurrent = 0;
            intMaxCurrent = 0;
            // Four flags default to true (BDPS, BMode, BDGS and BColorRange), while BColorLock,
            // BProfessional and BAplusDT8 default to false.
            bDPS = true;
            bMode = true;
            bDGS = true;
            bColorLock = false;
            bColorRange = true;
            bProfessional = false;

            intPhyCool = 0;
            intCool = 0;
            intWarm = 0;
            intPhyWarm = 0;

            bAplusDT8 = false;
            intTableSize = 0;
            intColorInterval = 0;

            // Both arrays get 31 zeroed slots, with valid indexes 0 to 30. Only a freshly
            // constructed instance is sure to have this length, because the Cmd and Act setters
            // accept any array, including null.
            cmd = new int[31];
            act = new int[31];
        }

        public String StrID
        {
            get { return this.strID; }
            set { this.strID = value; }
        }

        public int IntCurrent1
        {
            get { return this.intCurrent1; }
            set { this.intCurrent1 = value; }
        }

        public int IntCurrent2
        {
            get { return this.intCurrent2; }
            set { this.intCurrent2 = value; }
        }

        public int IntMinCurrent
        {
            get { return this.intMinCurrent; }
            set { this.intMinCurrent = value; }
        }

        public int IntMaxCurrent
        {
            get { return this.intMaxCurrent; }
            set { this.intMaxCurrent = value; }
        }

        public bool BDPS
        {
            get { return this.bDPS; }
            set { this.bDPS = value; }
        }

        public bool BMode
        {
            get { return this.bMode; }
            set { this.bMode = value; }
        }

        public bool BDGS
        {
            get { return this.bDGS; }
            set { this.bDGS = value; }
        }

        public bool BColorLock
        {
            get { return this.bColorLock; }
            set { this.bColorLock = value; }
        }

        public bool BColorRange
        {
            get { return this.bColorRange; }
            set { this.bColorRange = value; }
        }

        public int IntPhyCool
        {
            get { return this.intPhyCool; }
            set { this.intPhyCool = value; }
        }

        public int IntCool
        {
            get { return this.intCool; }
            set { this.intCool = value; }
        }

        public int IntWarm
        {
            get { return this.intWarm; }
            set { this.intWarm = value; }
        }

        public int IntPhyWarm
        {
            get { return this.intPhyWarm; }
            set { this.intPhyWarm = value; }
        }

        /// <summary>
        /// Returns the live array rather than a copy, so writing an element through this getter
        /// changes this object's data. The same holds for Act.
        /// </summary>
        public int[] Cmd
        {
            get { return this.cmd; }
            set { this.cmd = value; }
        }

        public int[] Act
        {
            get { return this.act; }
            set { this.act = value; }
        }

        public bool BAplusDT8
        {
            get { return this.bAplusDT8; }
            set { this.bAplusDT8 = value; }
        }

        public int IntTableSize
        {
            get { return this.intTableSize; }
            set { this.intTableSize = value; }
        }

        public int IntColorInterval
        {
            get { return this.intColorInterval; }
            set { this.intColorInterval = value; }
        }

        public bool BProfessional
        {
            get { return this.bProfessional; }
            set { this.bProfessional = value; }
        }
    }
}
