#region

using System;
using System.Collections;
using System.IO;
using CarlosAg.ExcelXmlWriter;
using PredBase.Classes;

#endregion

namespace PredBase.DataCommunications
{
    /// <summary>
    /// Exports levels and modules, with their metrics, to an Excel workbook.
    /// </summary>
    public class WriteExcel
    {
        #region Constants

        /// <summary>
        /// Style names shared by AddStyles and every cell; a cell naming a style that AddStyles did
        /// not register will not pick up its formatting.
        /// </summary>
        private const string BoldStyle = "Bold";
        private const string HighStyle = "High";
        private const string MediumStyle = "Medium";
        private const string LowStyle = "Low";

        /// <summary>
        /// Risk codes compared with CodeModule.Risk, Metric.Risk and Level.GetRiskLevel(); any
        /// other value is drawn in the low style and always passes Validate.
        /// </summary>
        private const int RiskHigh = 2;
        private const int RiskMedium = 1;
        private const int RiskLow = 0;

        #endregion;

        #region Members
        /// <summary>
        /// Object to interact with Excel Workbook
        /// </summary>
        private Workbook _book;
        /// <summary>
        /// Where the data will be saved
        /// </summary>
        private string _fileName;
        /// <summary>
        /// The depth of the levels being written to the file
        /// </summary>
        private int _totalDepth;
        /// <summary>
        /// House a list of column names. Will be used to only write the data in the appropriate column
        /// </summary>
        private ArrayList _columnList;
        /// <summary>
        /// Should high risk modules be printed ?
        /// </summary>
        private bool _printHighRiskModules;
        /// <summary>
        /// Should Medium risk modules be printed ?
        /// </summary>
        private bool _printMediumRiskModules;
        /// <summary>
        /// Should low risk modules be printed ?
        /// </summary>
        private bool _printLowRiskModules;
        /// <summary>
        /// The names of the worksheets added so far, in lower case
        /// </summary>
        private ArrayList _sheetNames = new ArrayList();
        #endregion

        public bool PrintHighRisk
        {
            get { return _printHighRiskModules; }
            set { _printHighRiskModules = value; }
        }

        public bool PrintMediumRisk
        {
            get { return _printMediumRiskModules; }
            set { _printMediumRiskModules = value; }
        }

        public bool PrintLowRisk
        {
            get { return _printLowRiskModules; }
            set { _printLowRiskModules = value; }
        }

        /// <summary>
        /// Creates an instance of the class WriteExcel, with the provied filename. All risks will be printed
        /// </summary>
        /// <param name="fileName">Location where the workbook will be saved</param>
        public WriteExcel(string fileName)
        {
            // Each instance owns one workbook, so every Export call on it adds another worksheet
            // and saves the whole book again.
            _book = new Workbook();
            _fileName = fileName;

            _printHighRiskModules = true;
            _printMediumRiskModules = true;
            _printLowRiskModules = true;

            // Styles must be registered before any cell refers to them by name.
            AddStyles();
        }

        /// <summary>
        /// Creates an instance of the class WriteExcel, with the provied filename. 
        /// The risk levels of the modules to print are given.
        /// </summary>
        /// <param name="fileName">Location where the workbook will be saved</param>
        public WriteExcel(string fileName, bool PrintHighRiskModules, bool PrintMediumRiskModules, bool PrintLowRiskModules)
        {
            _book = new Workbook();
            _fileName = fileName;
            _printHighRiskModules = PrintHighRiskModules;
            _printMediumRiskModules = PrintMediumRiskModules;
            _printLowRiskModules = PrintLowRiskModules;

            AddStyles();
        }

        /// <summary>
        /// This method will export everyone of the modules of the project into a single worksheet.
        /// </summary>
        /// <param name="ColumnList">A list of columns to print</param>
        /// <param name="root">The root of the project</param>
        /// <returns>Boolean value based on success.</returns>
        public bool ExportModules(ArrayList ColumnList, Level root)
        {
            // Flattens the whole tree, so every module from every level lands on one sheet in the
            // order GetAllModules returns them.
            CodeModule [] TempModules = (CodeModule []) Level.GetAllModules(root).ToArray(typeof(CodeModule));

            // The sheet is named after the root; ExportModuleListView cuts the name to 30
            // characters.
            return this.ExportModuleListView(ColumnList, root.Name, TempModules);
        }

        /// <summary>
        /// This method will export every level for the given project
        /// </summary>
        /// <param name="ColumnList">A list of columns to print</param>
        /// <param name="root">The root of the project.</param>
        /// <returns>A boolean value based on success.</returns>
        public bool ExportLevels(ArrayList ColumnList, Level root)
        {
            bool retVal = true;

            Worksheet tempSheet = null;

            // The depth fixes how many "Level n" columns the header has, and how many "-" cells
            // pad each path, so rows and header stay aligned.
            this._totalDepth = root.CountDepth();
            this._columnList = ColumnList;

            tempSheet = CreateWorksheet(root.Name);
            WriteLevelHeader(tempSheet);
            // A null lead marks the root; its name becomes the first path cell under the "Project"
            // heading.
            WriteLevels(tempSheet, root, null);
            try
            {
                // Only IOException is turned into false; any other exception from Save reaches the
                // caller.
                _book.Save(this._fileName);
            }
            catch (IOException)
            {
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// This method will export only the levels information, such as totals, and averages. Will list every level inside of of the root level. 
        /// Will ignore any code modules that are in the root level. No nesting will occur.
        /// </summary>
        /// <param name="ColumnList">A list of columns to print</param>
        /// <param name="root">The root of the project</param>
        /// <returns>A boolean value based on success.</returns>
        public bool ExportLevelListView(ArrayList ColumnList, Level root)
        {
            bool retVal = true;

            Worksheet tempSheet = null;
            
            this._columnList = ColumnList;

            // CreateWorksheet cuts a long project name to 30 characters.
            tempSheet = CreateWorksheet(root.Name);

            WorksheetRow row = tempSheet.Table.Rows.Add();
            // True writes the name columns too, since this view has no separate path columns.
            WriteColumnList(row, true);

            //Write all of the information
            foreach (Level l in root.SubLevels)
            {
                row = tempSheet.Table.Rows.Add();
                WriteLevelInfo(row, l, true);
            }

            try
            {
                _book.Save(this._fileName);
            }
            catch (IOException)
            {
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// This method will write modules to a worksheet.
        /// </summary>
        /// <param name="ColumnList">A list of columns to print</param>
        /// <param name="WorkSheetName">The name of the worksheet</param>
        /// <param name="Modules">An array of code modules. These modules will be written in the order that they exist in the array</param>
        /// <returns>A boolean value based on success</returns>
        public bool ExportModuleListView(ArrayList ColumnList ,string WorkSheetName, CodeModule[] Modules)
        {
            bool retVal = true;

            Worksheet tempSheet = null;

            this._columnList = ColumnList;

            // Worksheet names are cut to their first 30 characters, e.g. a 42-character project
            // name keeps 30.
            if (WorkSheetName.Length > 30)
            {
                tempSheet = CreateWorksheet(WorkSheetName.Substring(0, 30));
            }
            else
            {
                tempSheet = CreateWorksheet(WorkSheetName);
            }

            WorksheetRow row = tempSheet.Table.Rows.Add();
            WriteColumnList(row, true);

            //Write each module
            foreach (CodeModule c in Modules)
            {
                // Modules whose risk level is switched off are skipped, so their rows are left out
                // rather than left blank.
                if (Validate(c.Risk))
                {
                    row = tempSheet.Table.Rows.Add();
                    WriteModuleInfo(row, c, true);
                }
            }

            try
            {
                _book.Save(this._fileName);
            }
            catch (IOException)
            {
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// Adds the appropriate styles to the workbook
        /// </summary>
        private void AddStyles()
        {
            WorksheetStyle tempStyle = new WorksheetStyle(BoldStyle);
            tempStyle.Font.Bold = true;
            this._book.Styles.Add(tempStyle);

            //Styles for different risk levels
            WorksheetStyle styleHigh = new WorksheetStyle(HighStyle);
            //FF99CC = Light Red
            styleHigh.Interior.Color = "#FF99CC";
            styleHigh.Interior.Pattern = StyleInteriorPattern.Solid;
            this._book.Styles.Add(styleHigh);

            WorksheetStyle styleMedium = new WorksheetStyle(MediumStyle);
            // FFFF99 = Yellow
            styleMedium.Interior.Color = "#FFFF99";
            styleMedium.Interior.Pattern = StyleInteriorPattern.Solid;
            this._book.Styles.Add(styleMedium);

            WorksheetStyle styleLow = new WorksheetStyle(LowStyle);
            // 339966 = Green
            styleLow.Interior.Color = "#339966";
            styleLow.Interior.Pattern = StyleInteriorPattern.Solid;
            this._book.Styles.Add(styleLow);
        }

        /// <summary>
        /// Creates a worksheet with the given name.
        /// </summary>
        /// <param name="name">The name to give the worksheet</param>
        /// <returns>A worksheet object</returns>
        private Worksheet CreateWorksheet(string name)
        {
            // Excel takes no name over 31 characters and no two sheets of one name (in any case)
            // in a book, so the name is cut to 30 characters and a repeated one is numbered: P (2).
            if (name.Length > 30)
            {
                name = name.Substring(0, 30);
            }
            string sheetName = name;
            for (int i = 2; _sheetNames.Contains(sheetName.ToLower()); i++)
            {
                string number = " (" + i + ")";
                sheetName = name.Substring(0, Math.Min(name.Length, 30 - number.Length)) + number;
            }
            _sheetNames.Add(sheetName.ToLower());
            return _book.Worksheets.Add(sheetName);
        }

        /// <summary>
        /// Writes the header information for a module view to the given worksheet
        /// </summary>
        /// <param name="sheet">Worksheet object</param>
        private void WriteModuleHeader(Worksheet sheet)
        {
            WorksheetRow row = sheet.Table.Rows.Add();

            row.Cells.Add(new WorksheetCell("Project", BoldStyle));

            // One heading per level of depth; with _totalDepth 3 the row reads Project, Level 1,
            // Level 2, Level 3, then the file and module columns.
            for (int i = 1; i <= _totalDepth; i++)
            {
                row.Cells.Add(new WorksheetCell("Level " + i, BoldStyle));
            }

            row.Cells.Add(new WorksheetCell(MetricConstants.Filename, BoldStyle));
            row.Cells.Add(new WorksheetCell(MetricConstants.ModuleName, BoldStyle));

            // False because the file name and module name headings were just written by hand
            // above.
            this.WriteColumnList(row, false);
        }

        /// <summary>
        /// Writes a row with the path and the metric information of a module
        /// </summary>
        private void WriteModule(Worksheet sheet, CodeModule mod, string lead, string levelName)
        {
            WorksheetRow row = sheet.Table.Rows.Add();

            // The path cells must come first so the metric cells fall under the headings from
            // WriteModuleHeader.
            WriteModulePath(row, mod, lead, levelName);
            WriteModuleInfo(row, mod, false);
        }

        /// <summary>
        /// Writes the metric information for a module to the workbook
        /// </summary>
        /// <param name="row">Row object that the information will be written to.</param>
        /// <param name="mod">Contains the metric information for the specific module.</param>
        private void WriteModuleInfo(WorksheetRow row, CodeModule mod, bool WriteNameColumn)
        {
            //Variable used to indicate if a metric has been found
            bool Found;

            // One cell per entry in _columnList, in that order, so each row lines up with the
            // header that WriteColumnList made from the same list.
            foreach (string s in this._columnList)
            {
                if (s.Equals(MetricConstants.ModuleName))
                {
                    // Name columns are written only when asked for; in the path view
                    // WriteModulePath has already put them in the row.
                    if (WriteNameColumn)
                    {
                        if (mod.Risk == RiskHigh)
                        {
                            row.Cells.Add(new WorksheetCell(mod.Name, DataType.String, HighStyle));
                        }
                        else if (mod.Risk == RiskMedium)
                        {
                            row.Cells.Add(new WorksheetCell(mod.Name, DataType.String, MediumStyle));
                        }
                        else
                        {
                            row.Cells.Add(new WorksheetCell(mod.Name, DataType.String, LowStyle));
                        }
                    }
                }
                else if (s.Equals(MetricConstants.Filename))
                {
                    if (WriteNameColumn)
                    {
                        row.Cells.Add(new WorksheetCell(mod.FileName));
                    }
                }
                else if (s.Equals(MetricConstants.LevelPath))
                {
                    if (WriteNameColumn)
                    {
                        row.Cells.Add(new WorksheetCell(mod.LevelPath));
                    }
                }
                else
                {
                    // Each column is looked up by metric name; the first match wins.
                    Found = false;
                    foreach (Metric m in mod.Metrics)
                    {
                        if (m.Name.Equals(s))
                        {
                            if (m.Risk == RiskHigh)
                            {
                                row.Cells.Add(new WorksheetCell(m.MetricValue.ToString(), DataType.Number, HighStyle));
                            }
                            else if (m.Risk == RiskMedium)
                            {
                                row.Cells.Add(new WorksheetCell(m.MetricValue.ToString(), DataType.Number, MediumStyle));
                            }
                            else
                            {
                                row.Cells.Add(new WorksheetCell(m.MetricValue.ToString(), DataType.Number, LowStyle));
                            }
                            Found = true;
                            break;
                        }
                    }
                    // An empty cell keeps later columns in place when the module lacks this
                    // metric.
                    if (!Found)
                    {
                        row.Cells.Add(new WorksheetCell());
                    }
                }
            }
        }

        /// <summary>
        /// Writes the path to a module, from the root node to the level that contains the module
        /// </summary>
        /// <param name="row">Object to write Excel information to</param>
        /// <param name="mod">The module object. Will be used to get the file name and the name of the module.</param>
        private void WriteModulePath(WorksheetRow row, CodeModule mod, string lead, string levelName)
        {
            string[] sections = null;
            //write the lead, if any
            if (lead != null)
            {
                // The lead holds the ancestor names joined by ';', so a level name that itself
                // contains ';' would be split into extra cells.
                sections = lead.Split(';');
                if (sections.GetLength(0) > 0)
                {
                    foreach (string s in sections)
                    {
                        row.Cells.Add(new WorksheetCell(s));
                    }
                }
            }
            // The containing level is written after its ancestors.
            row.Cells.Add(new WorksheetCell(levelName));

            if (sections != null)
            {
                //The offset accounts for the lead that has already been written, and the current level that is also written
                for (int i = (sections.GetLength(0) + 1); i <= this._totalDepth; i++)
                {
                    row.Cells.Add(new WorksheetCell("-"));
                }
            }
            else
            {
                // Without a lead the level is the project root, so all _totalDepth level columns
                // get "-".
                for (int i = 1; i <= this._totalDepth; i++)
                {
                    row.Cells.Add(new WorksheetCell("-"));
                }
            }
            row.Cells.Add(new WorksheetCell(mod.FileName));

            switch (mod.Risk)
            {
                case RiskHigh:
                    row.Cells.Add(new WorksheetCell(mod.Name, HighStyle));
                    break;
                case RiskMedium:
                    row.Cells.Add(new WorksheetCell(mod.Name, MediumStyle));
                    break;
                default:
                    row.Cells.Add(new WorksheetCell(mod.Name, LowStyle));
                    break;
            }
        }

        /// <summary>
        /// Writes the modules of a level, and of all of its sub levels, to a worksheet
        /// </summary>
        /// <param name="sheet">Object to write excel information to</param>
        /// <param name="root">The level whose modules will be written</param>
        /// <param name="lead">Used to keep track of the depth that we are moving to</param>
        private void WriteModules(Worksheet sheet, Level root, string lead)
        {
            //If the level has code modules, cycle through the modules first
            if (root.Modules.Count > 0)
            {
                foreach (CodeModule c in root.Modules)
                {
                    if (this.Validate(c.Risk))
                    {
                        this.WriteModule(sheet, c , lead, root.Name);
                    }
                }
            }
            if (root.SubLevels.Count > 0)
            {
                // The lead handed to the children gains this level's name; the modules above were
                // given the lead without it, because WriteModulePath adds the level name itself.
                if (lead != null)
                {
                    lead = lead + ";" + root.Name;
                }
                else
                {
                    lead = root.Name;
                }

                foreach (Level l in root.SubLevels)
                {
                    WriteModules(sheet, l, lead);
                }
            }
        }

        /// <summary>
        /// Writes the headers to the worksheet for a level listview
        /// </summary>
        /// <param name="sheet">Worksheet to add header information to</param>
        private void WriteLevelHeader(Worksheet sheet)
        {
            WorksheetRow row = sheet.Table.Rows.Add();

            //Add path title columns
            row.Cells.Add(new WorksheetCell("Project", BoldStyle));

            for (int i = 1; i <= _totalDepth; i++)
            {
                row.Cells.Add(new WorksheetCell("Level " + i, BoldStyle));
            }

            //Add the remaining columns
            this.WriteColumnList(row, false);
        }

        /// <summary>
        /// Writes information about a specific level, to the worksheet
        /// </summary>
        /// <param name="sheet">Workbook object to write the information to</param>
        /// <param name="lev">The level that the information will be gathered from</param>
        /// <param name="lead">Used to keep track of the various levels in the hierarchy</param>
        private void WriteLevel(Worksheet sheet, Level lev, string lead)
        {
            //Write the name of the level
            WorksheetRow row = sheet.Table.Rows.Add();

            WriteLevelPath(row, lev, lead);
            WriteLevelInfo(row, lev, false);
        }

        /// <summary>
        /// Writes the metric information for a level to the row
        /// </summary>
        /// <param name="row">Row object that the information will be written to.</param>
        /// <param name="lev">The level that the information will be gathered from</param>
        /// <param name="WriteNameColumn">If true, the name of the level is written as well.</param>
        private void WriteLevelInfo(WorksheetRow row, Level lev, bool WriteNameColumn)
        {
            //Variable used to indicate if a metric has been found
            bool Found;

            foreach (string s in this._columnList)
            {
                Found = false;
                // The name columns are written only when WriteNameColumn is true, as in
                // WriteColumnList; the path view has already written the level name.
                if (!s.Equals(MetricConstants.LevelName) && (WriteNameColumn || !(s.Equals(MetricConstants.ModuleName) || s.Equals(MetricConstants.Filename))))
                {
                    foreach (Metric m in lev.Metrics)
                    {
                        if (m.Name.Equals(s))
                        {
                            row.Cells.Add(new WorksheetCell(m.MetricValue.ToString(), DataType.Number));
                            Found = true;
                            break;
                        }
                    }
                    // "-" keeps later columns aligned when the level lacks this metric.
                    if (!Found)
                    {
                        row.Cells.Add(new WorksheetCell("-"));
                    }
                }
                else if (WriteNameColumn)
                {
                    switch (lev.GetRiskLevel())
                    {
                        case RiskHigh:
                            row.Cells.Add(new WorksheetCell(lev.Name, HighStyle));
                            break;
                        case RiskMedium:
                            row.Cells.Add(new WorksheetCell(lev.Name, MediumStyle));
                            break;
                        default:
                            row.Cells.Add(new WorksheetCell(lev.Name, LowStyle));
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Writes the filepath to a level
        /// </summary>
        /// <param name="row">Row object to write information to</param>
        /// <param name="lev">The level to write the filepath information</param>
        /// <param name="lead">The path information to append onto the front. Can be null.</param>
        private void WriteLevelPath(WorksheetRow row, Level lev, string lead)
        {
            string[] sections = null;
            //write the lead, if any
            if (lead != null)
            {
                sections = lead.Split(';');
                if (sections.GetLength(0) > 0)
                {
                    foreach (string s in sections)
                    {
                        row.Cells.Add(new WorksheetCell(s));
                    }
                }
            }

            //Write the name of the level
            switch (lev.GetRiskLevel())
            {
                case RiskHigh:
                    row.Cells.Add(new WorksheetCell(lev.Name, HighStyle));
                    break;
                case RiskMedium:
                    row.Cells.Add(new WorksheetCell(lev.Name, MediumStyle));
                    break;
                default:
                    row.Cells.Add(new WorksheetCell(lev.Name, LowStyle));
                    break;
            }

            if (sections != null)
            {
                //The offset accounts for the lead that has already been written, and the current level that is also written
                for (int i = (sections.GetLength(0) + 1); i <= this._totalDepth; i++)
                {
                    row.Cells.Add(new WorksheetCell("-"));
                }
            }
            else
            {
                for (int i = 1; i <= this._totalDepth; i++)
                {
                    row.Cells.Add(new WorksheetCell("-"));
                }
            }
        }

        /// <summary>
        /// Writes a levels information, and that of all of its sub levels, to a worksheet
        /// </summary>
        /// <param name="sheet">Object to write excel information to</param>
        /// <param name="root">The level to write</param>
        /// <param name="lead">Used to keep track of the depth that we are moving to</param>
        private void WriteLevels(Worksheet sheet, Level root, string lead)
        {
            // Each level is written before its children, so rows follow a depth-first order.
            WriteLevel(sheet, root, lead);
         
            if (root.SubLevels.Count > 0)
            {
                if (lead != null)
                {
                    lead = lead + ";" + root.Name;
                }
                else
                {
                    lead = root.Name;
                }
                foreach (Level l in root.SubLevels)
                {
                    WriteLevels(sheet, l, lead);
                }
            }
        }

        /// <summary>
        /// Determines if the specified risk level will be printed.
        /// </summary>
        /// <param name="RiskLevel">Value that indicates a risk level</param>
        /// <returns>True if can print, else false</returns>
        private bool Validate(int RiskLevel)
        {
            // Risk values other than the three known codes are always printed.
            bool retVal = true;

            if (RiskLevel == RiskHigh)
            {
                if(!this._printHighRiskModules)
                {
                    retVal = false;
                }
            }
            else if (RiskLevel == RiskMedium)
            {
                 if(!this._printMediumRiskModules)
                {
                    retVal = false;
                }
            }
            else if (RiskLevel == RiskLow)
            {
                if (!this._printLowRiskModules)
                {
                    retVal = false;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Writes the column names  
        /// </summary>
        /// <param name="row">A row on the worksheet to write the column names to</param>
        /// <param name="WriteNameColumn">If true, the module name, level name and filename columns are written as well. If false, only the metric columns are written.</param>
        private void WriteColumnList(WorksheetRow row, bool WriteNameColumn)
        {
            foreach (string s in this._columnList)
            {
                // These three are skipped when WriteNameColumn is false, because the path views
                // write their own heading columns for them.
                if (s.Equals(MetricConstants.ModuleName) || s.Equals(MetricConstants.LevelName) || s.Equals(MetricConstants.Filename))
                {
                    if (WriteNameColumn)
                    {
                        row.Cells.Add(new WorksheetCell(s, WriteExcel.BoldStyle));
                    }
                }
                else
                {
                    row.Cells.Add(new WorksheetCell(s, WriteExcel.BoldStyle));

                }
            }
        }
    }
}
