/*
 * Reads per-module error counts from a CSV file and attaches them as Error objects to the matching
 * modules under a root Level. The constructor counts the file's lines for progress reporting.
 * ImportErrorCSV, run through MyThreadedFunction, skips the header row and breaks each later row
 * with SplitInput into level path, file name, module name and then alternating count and date
 * cells. It adds one Error per count to the first module whose three keys match. Rows that cannot
 * be parsed are described in Skipped, rows that match no module go to NotFound, and Success turns
 * true only when the whole file is read without an abort.
 */
using System;
using PredBase.Classes;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using System.Threading;

namespace PredBase.DataCommunications
{
    public class ReadCSV : IThreadedObject
    {
        #region Protected Members
        private string _Filename;
        /// <summary>
        /// Stays false until ImportErrorCSV gets through the file without an abort or an open
        /// failure.
        /// </summary>
        private bool _Success = false;
        private ArrayList _SkippedStrings;
        private ArrayList _NotFoundStrings;
        private Level _Root;
        /// <summary>
        /// Total lines in the file including the header, or 0 when the constructor could not read
        /// it; PercentComplete divides by it.
        /// </summary>
        private int _NumberOfLines;
        /// <summary>
        /// 1-based number of the last line read, used in Skipped messages and for progress.
        /// </summary>
        private int _LineCount;

        public string[] Skipped
        {
            get
            {
                return (string[])_SkippedStrings.ToArray(typeof(string));
            }
        }
        public string[] NotFound
        {
            get { return (string[])_NotFoundStrings.ToArray(typeof(string)); }
        }
        public bool Success
        {
            get { return _Success; }
        }
        #endregion

        #region Constructors
        public ReadCSV(string Filename, Level Root)
        {
            _Filename = Filename;
            try
            {
                SetNumberOfLines();
            }
            catch
            {
                // A failed count only changes how progress is shown; the import itself opens the
                // file again later.
                _NumberOfLines = 0;
            }
            _SkippedStrings = new ArrayList();
            _NotFoundStrings = new ArrayList();
            _Root = Root;
            _Success = false;
        }
        #endregion

        #region Thread Methods
        public void ImportErrorCSV()
        {
            StreamReader StrRd = null;
            string currentLine = "";
			_LineCount = 0;
            try
            {
                StrRd = new StreamReader(_Filename);
            }
            catch
            {
                MessageBox.Show("File could not be opened.  Please ensure that it is not currently open in any other application and try again.","Error Import Failed",MessageBoxButtons.OK,MessageBoxIcon.Error);
                _Success = false;
                return;
            }

            //Eat the first line
            StrRd.ReadLine();
			_LineCount++;

            ArrayList CodeModules = Level.GetAllModules(_Root);

            while ((currentLine = StrRd.ReadLine()) != null)
            {
                if (_Aborted)
                {
                    _Success = false;
                    StrRd.Close();
                    return;
                }
				
				_LineCount++;
                string[] arrCurrLine = SplitInput(currentLine, _LineCount);
                if (arrCurrLine != null)
                {
                    bool foundflag = false;
                    foreach (CodeModule mod in CodeModules)
                    {
                        if (_Aborted)
                        {
                            _Success = false;
                            StrRd.Close();
                            return;
                        }

                        // All three keys must match exactly, and the break after the first match
                        // means a row adds errors to one module only.
                        if (mod.LevelPath == arrCurrLine[0] && mod.FileName == arrCurrLine[1] && mod.Name == arrCurrLine[2])
                        {
                            // Cells after the name come in pairs, with index i holding a count and
                            // i + 1 its date. Example: cells "2", date D, "", "" add two errors
                            // dated D for the first pair and nothing for the empty second pair.
                            for (int i = 3; i < arrCurrLine.Length; i += 2)
                            {
                                try
                                {
                                    foundflag = true;
                                    int NumErrors = 0;
                                    try
                                    {
                                        if (arrCurrLine[i] != "")
                                        {
                                            NumErrors = Int32.Parse(arrCurrLine[i]);
                                        }
                                    }
                                    catch
                                    {
                                        // NumErrors stays 0 after a bad count, so the date cell of
                                        // that pair is not read.
                                        SkippedString(_LineCount,
                                            i, "Invalid Error Number");
                                    }
                                    if (NumErrors != 0)
                                    {
                                        try
                                        {
											// A missing date cell after a nonzero count throws
											// here too and is reported as Invalid Date at the
											// count's column. A negative count parses but adds no
											// errors.
											DateTime dt = DateTime.Parse(arrCurrLine[i + 1]);
                                            for (int j = 0; j < NumErrors; j++)
                                            {
                                                Error err = new Error(dt);
                                                mod.AddError(err);
                                            }
                                        }
                                        catch 
                                        {
                                            SkippedString(_LineCount,
                                                i, "Invalid Date");
                                        }
                                    }
                                }
                                catch
                                {
                                    SkippedString(
                                        _LineCount, i,
                                        "Improper Entry");
                            }
                            }
                            break;
                        }
                    }
                    if (!foundflag)
                    {
                        _NotFoundStrings.Add(currentLine);
                    }
                }
            }

            StrRd.Close();

            if (_Aborted)
            {
                _Success = false;
                return;
            }

            _Success = true;
        }

        public bool ProgressContinuous
        {
            get
            {
                return false;
            }
        }

        public string ProgressTitle
        {
            get
            {
                return "Importing Error Data";
            }
        }

        public string ProgressStatus
        {
            get
            {
                return "Importing Error Data...";
            }
        }

        public int PercentComplete
        {
            get
            {
                if (this._NumberOfLines == 0)
                {
                    // With no line total, the value cycles from 100 down to 1 as lines are read,
                    // since _LineCount % 100 runs from 0 to 99.
                    return (100 - (_LineCount % 100));
                }
                else
                {
                    return (int)((double)this._LineCount / (double)this._NumberOfLines * 100.0);
                }
            }
        }

        public ThreadStart MyThreadedFunction
        {
            get
            {
                return new ThreadStart(this.ImportErrorCSV);
            }
        }
        #endregion
        #region 
        private bool _Aborted = false;
        #endregion

        #region Helper Methods
        private string[] SplitInput(string s, int Line)
        {
            ArrayList aReturn = new ArrayList();

            char[] delim = { ',' };
            string[] arrSplit;
            // A limit of 3 keeps every later comma in the third part, which lets a quoted module
            // name contain commas while the first two fields cannot.
            arrSplit = s.Split(delim, 3);
            // Missing or empty fields make the row malformed.
            if (arrSplit.Length != 3 ||
                arrSplit[0].Length == 0 ||
                arrSplit[1].Length == 0 ||
                arrSplit[2].Trim().Length == 0)
            {
                SkippedString(Line, 0, "Malformed String");
                return null;
            }
            aReturn.Add(RemoveQuotes(arrSplit[0].Trim()));
            aReturn.Add(RemoveQuotes(arrSplit[1].Trim()));
            string last = arrSplit[2].Trim();
            if (last[0] == '"')
            {
                string s2 = "";
                // Reads until two quote characters have been seen. Quote characters are dropped
                // from the name, and a missing closing quote makes the row malformed.
                int CountQuotes = 2;
                int i = 0;
                while (CountQuotes > 0)
                {
                    if (i == last.Length)
                    {
                        SkippedString(Line, 0, "Malformed String");
                        return null;
                    }
                    char c = last[i];
                    if (c == '"')
                    {
                        CountQuotes--;
                    }
                    else
                    {
                        s2 += c;
                    }
                    i++;
                }
                aReturn.Add(s2);
                try
                {
                    // i sits just past the closing quote, and i + 1 skips the separator expected
                    // there. A row ending at the closing quote throws here and returns null, while
                    // one ending in a trailing comma leaves a single empty cell.
                    arrSplit = last.Substring(i + 1).Split(delim);
                }
                catch
                {
                    return null;
                }
            }
            else
            {
                // Splits off the name at the next comma; with no comma after the name, arrSplit[1]
                // does not exist and the row returns null.
                arrSplit = arrSplit[2].Split(delim, 2);
                aReturn.Add(arrSplit[0]);
                try
                {
                    arrSplit = arrSplit[1].Split(delim);
                }
                catch
                {
                    return null;
                }
            }
            foreach (string x in arrSplit)
            {
                // Empty cells are kept, so each count stays paired with the date after it.
                aReturn.Add(RemoveQuotes(x));
            }
            return (string[])aReturn.ToArray(typeof(string));
        }

        /// <summary>
        /// Removes one pair of quotes only when both ends have one.
        /// </summary>
        private string RemoveQuotes(string s)
        {
            // Example: a quoted abc gives abc and two bare quotes give an empty string, while a
            // lone quote or a value quoted on one side only is returned unchanged.
            if (s.Length > 1 &&
                s[0] == '"' &&
                s[s.Length - 1] == '"')
            {
                return s.Substring(1, s.Length - 2);
            }
            else
            {
                return s;
            }
        }

        private void SkippedString(
            int Line, 
            int Column, 
            string ErrorType)
        {
            if (Column == 0)
            {
                this._SkippedStrings.Add("Line " + Line.ToString() +
                    ": " + ErrorType);
            }
            else
            {
                this._SkippedStrings.Add("Line " + Line.ToString() +
                    ", Column " + Column.ToString() +
                    ": " + ErrorType);
            }
        }

        private void SetNumberOfLines()
        {
            // Reads the whole file once just to count lines, header included, so the total matches
            // _LineCount at the last row.
            StreamReader StrRd = new StreamReader(_Filename);
            this._NumberOfLines = 0;
            while (StrRd.ReadLine() != null)
            {
                this._NumberOfLines++;
            }
            StrRd.Close();
        }
        #endregion

        #region IThreadedObject Members


        /// <summary>
        /// Only sets a flag. ImportErrorCSV checks it before each row and each module comparison,
        /// then closes the file and leaves Success false.
        /// </summary>
        public void Abort()
        {
            _Aborted = true;
        }

        #endregion
    }
}
