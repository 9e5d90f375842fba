/*
 * Loads program settings from a key=value text file into public static fields, whose initializers
 * act as defaults until Load runs. Load matches each line's key to a field name by reflection. It
 * converts the value with that field type's static Parse(string) and stores string fields as they
 * are. A failure on one line is reported through PRAMain.Report and does not stop the remaining
 * lines.
 */
using System;
using System.IO;
using System.Reflection;

namespace Valvivio.Vallerix
{
    static class Config
    {
        /// <summary>
        /// 0 for default
        /// </summary>
        public static double SUVUpperLimit = 0;
        public static string ClutFilename = "(standard)Rainbow_Sample.csv";
        public static int BoxThickness = 10;
        public static int TileX = 0;
        public static int TileY = 0;
        public static float Zoom = 0;
        public static bool DicomLogOutput = false;
        public static double RegionGrowingAutomaticStopVolumeML = 1000000;
        public static bool RegionGrowingIsAdaptive = true;
        public static bool AutoTranlasionBQMLtoSUV = true;
        public static int DivisionOfColorBar = 4;
        public static bool GridOnColorBar = true;
        public static double DefaultIbgd = 0; //bq/ml
        public static bool ViewFormIsMaximumAtFirst = true;
        public static int ViewFormLeftTopX = 0;
        public static int ViewFormLeftTopY = 0;
        public static int ViewFormWidth = 1000;
        public static int ViewFormHeight = 800;
        public static int ViewRegionWidth = 1600;
        public static int ViewRegionHeight = 700;
        public static bool ReportEnabled = true;
        public static bool TimeStampWithReport = false;
        public static bool DirectlyOpenTestForm = false;
        public static string DicomGatewayPath = @"C:\DicomGateway3\DicomGateway3.exe";
        /// <summary>
        /// Kept as one space-separated string that mixes plain numbers and percentages; Load stores
        /// a value from the file as is, without splitting it.
        /// </summary>
        public static string MTV_CriteriaList = "0.0 2.0 2.5 3.0 3.5 4.0 4.5 30% 35% 40% 45% 50%";

        /// <summary>
        /// Has no initializer, so it stays null unless the config file sets it.
        /// </summary>
        public static string TitleFormat;
        public static void Load()
        {
            // Without the file, every field keeps its initializer value.
            if (!File.Exists(Constants.ConfigFile))
            {
                PRAMain.Report("Config.ini not found. Default setting used.");
                return;
            }

            using (var sr = new StreamReader(Constants.ConfigFile))
            {
                // Counts lines from 1 so reports point at the line in the file; it advances in
                // finally, so a line that throws is still counted.
                int lineNo = 1;
                while (!sr.EndOfStream)
                {
                    string line = "";
                    try
                    {
                        line = sr.ReadLine();
                        string[] keyValue = line.Split('=');
                        // Only lines with exactly one '=' are used. Blank lines, lines without '='
                        // and values that contain '=' (for example "A=b=c", which splits into
                        // three parts) are skipped with no report.
                        if (keyValue.Length == 2)
                        {
                            keyValue[0] = keyValue[0].Trim();
                            keyValue[1] = keyValue[1].Trim();
                            foreach (var item in typeof(Config).GetFields())
                            {
                                // Case-sensitive match on the field name; a key that names no
                                // public field is ignored silently.
                                if (item.Name == keyValue[0])
                                {
                                    Type fieldType = item.FieldType;
                                    if (fieldType != typeof(string))
                                    {
                                        object[] args = new object[] { keyValue[1] }; //valueを分割した文字列
                                        // Every non-string field here is double, int, float or
                                        // bool, and each has a static Parse(string). For example,
                                        // "BoxThickness = 12" trims to "12" and int.Parse gives
                                        // 12. Number parsing follows the current culture, so
                                        // decimal separators in the file must match it.
                                        MethodInfo mpParse = fieldType.GetMethod("Parse", new Type[] { typeof(string) });
                                        object tempParsed = mpParse.Invoke(null, args);
                                        // The target is null because the fields are static.
                                        item.SetValue(null, Convert.ChangeType(tempParsed, fieldType));
                                    }
                                    else
                                    {
                                        item.SetValue(null, keyValue[1]);
                                    }
                                    break;
                                }
                            }
                        }
                    }
                    catch(Exception e)
                    {
                        // Exceptions thrown by Parse arrive here wrapped by MethodInfo.Invoke. The
                        // field keeps its earlier value and reading continues with the next line.
                        PRAMain.Report("An exception was thrown in line " + lineNo + ": " + line);
                        PRAMain.Report(e.Message);
                    }
                    finally
                    {
                        lineNo++;
                    }
                }
            }
        }
    }
}
