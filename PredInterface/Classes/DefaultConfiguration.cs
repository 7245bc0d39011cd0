/*
 * Holds fixed defaults for the interface: the source and output folders, the three risk colours,
 * and ordered lists of column names for the module and level list views, split by product (Lite,
 * Pro) and by mode (Standard, Heuristic, ErrorTrend). Every list is made of MetricConstants names.
 * When names like these become column headers, ListViews creates the headers in list order. It
 * then fills each cell by matching the header text exactly. ModuleName, LevelPath, Filename and
 * LevelName are filled from the item itself, other names are looked up in the item's metrics, and
 * a name with no match shows "--".
 */
using System;
using System.Drawing;
using PredBase.Classes;

namespace PredInterface.Classes
{
    /// <summary>
    /// Every member is static readonly, so each value is set once when the type is first used. For
    /// the arrays, readonly fixes only the reference, and their elements can still be reassigned by
    /// any caller.
    /// </summary>
    public class DefaultConfiguration
    {
        // Path where to look for sources. Default is My Documents
        public static readonly string SourceDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);

        // Output path is the same as source path by default
        public static readonly string OutputDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);

        // Default colors for high, medium and low risk
        public static readonly Color HighColor = Color.FromArgb(255, 72, 77);

        // Medium Risk
        public static readonly Color MediumColor = Color.Yellow;

        // Low Risk
        public static readonly Color LowColor = Color.FromArgb(49, 225, 49);

        // Default module columns for each product and mode
        public static readonly string[] ModuleColumnsLite = new string[] { 
            MetricConstants.LevelPath, 
            MetricConstants.Filename, 
            MetricConstants.ModuleName, 
            MetricConstants.Loc,
            MetricConstants.MultipleReturns, 
            MetricConstants.BadWordCount, 
            MetricConstants.CChars, 
            MetricConstants.CLoc, 
            MetricConstants.CyclomaticComplexity, 
            MetricConstants.Difficulty, 
            MetricConstants.Effort, 
            MetricConstants.ExternalCalls, 
            MetricConstants.IntelligentContent,
            MetricConstants.Length, 
            MetricConstants.Level, 
            MetricConstants.RCLocToLoc, 
            MetricConstants.TotalOperands, 
            MetricConstants.TotalOperators, 
            MetricConstants.UniqueOperands, 
            MetricConstants.UniqueOperators, 
            MetricConstants.Vocabulary, 
            MetricConstants.Volume };

        /// <summary>
        /// Has the 22 Lite module columns in the same order, with five error-count columns appended
        /// at the end: NumberOfErrors, then the 3, 6, 12 and 24 month counts. That makes 27
        /// entries.
        /// </summary>
        public static readonly string[] ModuleColumnsProStandard = new string[] { 
            MetricConstants.LevelPath, 
            MetricConstants.Filename, 
            MetricConstants.ModuleName, 
            MetricConstants.Loc,
            MetricConstants.MultipleReturns, 
            MetricConstants.BadWordCount, 
            MetricConstants.CChars, 
            MetricConstants.CLoc, 
            MetricConstants.CyclomaticComplexity, 
            MetricConstants.Difficulty, 
            MetricConstants.Effort, 
            MetricConstants.ExternalCalls, 
            MetricConstants.IntelligentContent,
            MetricConstants.Length, 
            MetricConstants.Level, 
            MetricConstants.RCLocToLoc, 
            MetricConstants.TotalOperands, 
            MetricConstants.TotalOperators, 
            MetricConstants.UniqueOperands, 
            MetricConstants.UniqueOperators, 
            MetricConstants.Vocabulary, 
            MetricConstants.Volume, 
            MetricConstants.NumberOfErrors,
            MetricConstants.NumberOfErrorsIn3Months, 
            MetricConstants.NumberOfErrorsIn6Months,
            MetricConstants.NumberOfErrorsIn12Months, 
            MetricConstants.NumberOfErrorsIn24Months };

        /// <summary>
        /// Has the same 27 names as the Standard list, in a different order. NumberOfErrors moves
        /// up to fifth place, right after Loc. MultipleReturns moves down to sit between Level and
        /// RCLocToLoc. The four dated error counts stay last.
        /// </summary>
        public static readonly string[] ModuleColumnsProHeuristic = new string[] { 
            MetricConstants.LevelPath, 
            MetricConstants.Filename, 
            MetricConstants.ModuleName, 
            MetricConstants.Loc,
            MetricConstants.NumberOfErrors, 
            MetricConstants.BadWordCount, 
            MetricConstants.CChars, 
            MetricConstants.CLoc, 
            MetricConstants.CyclomaticComplexity, 
            MetricConstants.Difficulty, 
            MetricConstants.Effort, 
            MetricConstants.ExternalCalls, 
            MetricConstants.IntelligentContent,
            MetricConstants.Length, 
            MetricConstants.Level, 
            MetricConstants.MultipleReturns, 
            MetricConstants.RCLocToLoc, 
            MetricConstants.TotalOperands, 
            MetricConstants.TotalOperators, 
            MetricConstants.UniqueOperands, 
            MetricConstants.UniqueOperators, 
            MetricConstants.Vocabulary, 
            MetricConstants.Volume, 
            MetricConstants.NumberOfErrorsIn3Months, 
            MetricConstants.NumberOfErrorsIn6Months,
            MetricConstants.NumberOfErrorsIn12Months, 
            MetricConstants.NumberOfErrorsIn24Months };

        /// <summary>
        /// Has the same 27 names again, with all five error counts grouped in places five to nine,
        /// right after Loc. The remaining metrics follow in the Heuristic order. Entries stay
        /// separated by commas, so reordering them only moves the columns.
        /// </summary>
        public static readonly string[] ModuleColumnsProErrorTrend = new string[] { 
            MetricConstants.LevelPath, 
            MetricConstants.Filename, 
            MetricConstants.ModuleName, 
            MetricConstants.Loc,
            MetricConstants.NumberOfErrors,
            MetricConstants.NumberOfErrorsIn3Months, 
            MetricConstants.NumberOfErrorsIn6Months,
            MetricConstants.NumberOfErrorsIn12Months, 
            MetricConstants.NumberOfErrorsIn24Months, 
            MetricConstants.BadWordCount, 
            MetricConstants.CChars, 
            MetricConstants.CLoc, 
            MetricConstants.CyclomaticComplexity, 
            MetricConstants.Difficulty, 
            MetricConstants.Effort, 
            MetricConstants.ExternalCalls, 
            MetricConstants.IntelligentContent,
            MetricConstants.Length, 
            MetricConstants.Level, 
            MetricConstants.MultipleReturns, 
            MetricConstants.RCLocToLoc, 
            MetricConstants.TotalOperands, 
            MetricConstants.TotalOperators, 
            MetricConstants.UniqueOperands, 
            MetricConstants.UniqueOperators, 
            MetricConstants.Vocabulary, 
            MetricConstants.Volume};

        // Level Columns default to Level Name, SubLevel count, Module Count
        public static readonly string[] LevelColumnsPro = new string[] { 
            MetricConstants.LevelName, 
            MetricConstants.LNumberOfSubLevels, 
            MetricConstants.LNumberOfModules, 
            MetricConstants.LTotalHighModules,
            MetricConstants.LTotalMediumModules, 
            MetricConstants.LTotalLinesOfCode, 
            MetricConstants.LTotalVg, 
            MetricConstants.LTotalExtCalls,
            MetricConstants.NumberOfErrors,
            MetricConstants.NumberOfErrorsIn3Months, 
            MetricConstants.NumberOfErrorsIn6Months,
            MetricConstants.NumberOfErrorsIn12Months, 
            MetricConstants.NumberOfErrorsIn24Months};

        /// <summary>
        /// Has the first eight entries of LevelColumnsPro in the same order, so 8 columns against
        /// 13. It drops NumberOfErrors and the four dated error counts.
        /// </summary>
        public static readonly string[] LevelColumnsLite = new string[] { 
            MetricConstants.LevelName, 
            MetricConstants.LNumberOfSubLevels, 
            MetricConstants.LNumberOfModules, 
            MetricConstants.LTotalHighModules,
            MetricConstants.LTotalMediumModules, 
            MetricConstants.LTotalLinesOfCode, 
            MetricConstants.LTotalVg, 
            MetricConstants.LTotalExtCalls };

        // Should Errors be displayed on the project window?
        public static readonly bool DisplayProjectErrors = true;
    }
}
