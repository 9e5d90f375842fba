/*
 * Holds the application-wide file paths and marker values. The path fields are built once from the
 * startup directory when the class is first used, with Windows backslash separators.
 */
using System.Windows.Forms;


namespace Valvivio.Vallerix
{
    class Constants
    {
        public static string ConfigFile = Application.StartupPath + @"\config.ini";
        public static string Recent = Application.StartupPath + @"\recentPRA.txt";
        public const string ApplicationName = "PRA, PET Research Assistant";
        /// <summary>
        /// Both header formats use the same end marker string.
        /// </summary>
        public const string HeaderEndOfHUNMformat = "HEADER_END";
        public const string HeaderEndOfTVDformat = "HEADER_END";
        public static string DicomDic = Application.StartupPath + @"\references\dicomdic.txt";
        public static string RenrizaFileRuleCsv = Application.StartupPath + @"\references\UserFileRule.csv";
        public static string DvNamingRuleFile = Application.StartupPath + @"\DvNamingRule.csv";
        /// <summary>
        /// Directory paths end with a backslash so callers can append a file name directly, as
        /// VolumeEx does with ClutDir and a table name.
        /// </summary>
        public static string FilterDir = Application.StartupPath + @"\Filter\";
        public static string PresetDir = Application.StartupPath + @"\Preset\";
        public static string ClutDir = Application.StartupPath + @"\CLUT\";
        public static string OutputDir = Application.StartupPath + @"\output\";
        public static string TempDir = Application.StartupPath + @"\temp\";
        public static string NeurostatDir = Application.StartupPath + @"\NeurostatExe\";
        public static string RDir = Application.StartupPath + @"\R\";

        /// <summary>
        /// Region label codes from 0 to 3, small enough to store one label per byte.
        /// </summary>
        public const byte
            OUTSIDE = 0,        //Area outside of head
            FORBIDDEN = 1,
            BORDER = 2,
            INSIDE = 3;
    }
}
