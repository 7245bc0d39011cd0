using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;
using PredBase.Classes;

namespace PredBase.DataCommunications
{
    /// <summary>
    /// This class writes a project, with its levels, modules, metrics and
    /// heuristic thresholds, to an XML document held in a memory stream, so
    /// that it can be saved in a zip archive.
    /// </summary>
    public class WriteXml
    {
        /// <summary>
        /// Writes the specified Levels, and Modules (and all of their subsequent sub levels, 
        /// and modules) to an xml document. 
        /// The xml document is written to a memory stream, which is returned.
        /// </summary>
        /// <param name="CurrentMode">An integer indicating the current mode. Will need to be converted.</param>
        /// <param name="HeuristicLastRun">The last time the heuristics were run.</param>
        /// <param name="HeuristicModeValid">Has the mode been called 5 times ?</param>
        /// <param name="HeuristicThresholds">The thresholds that will be saved to the archive.</param>
        /// <param name="l">The base level of the project</param>
        public static MemoryStream Write(int CurrentMode, DateTime HeuristicLastRun, bool HeuristicModeValid, 
            Threshold[] HeuristicThresholds, Level l, ErrorTrendThreshold.DevelopmentCycles DevelopmentCycle)
        {
            //The xml file, that the structure of the project will be written to
            XmlTextWriter writer = null;
            MemoryStream retVal = new MemoryStream();

            // The writer uses the system's default code page, so whoever reads the file back must
            // read it in the same encoding.
            writer = new XmlTextWriter(retVal, Encoding.Default);
            writer.Formatting = Formatting.Indented;

            writer.WriteStartElement("Project");

            //Write the last mode used
            writer.WriteElementString("LastModeUsed", CurrentMode.ToString());
            // Enum values are stored as their integer codes, so changing the enum order would
            // change what a saved file means.
            writer.WriteElementString("DevelopmentCycle", ((int)DevelopmentCycle).ToString());
            //Write the thresholds. Note that thresholds file does not need to be present in project file.
            if (HeuristicThresholds != null)
            {
                // With no thresholds, the Thresholds element is left out entirely.
                WriteHeuristicThresholds(writer, HeuristicThresholds, HeuristicLastRun, HeuristicModeValid);
            }

            //Write the levels and modules
            Write(l, writer);

            writer.WriteEndElement();

            // Closing the writer flushes the XML into the stream; the stream is returned with its
            // position at the end, so the caller must use ToArray or rewind it.
            writer.Close();

            return retVal;
        }

        /// <summary>
        /// Writes a threshold file.
        /// </summary>
        /// <param name="writer">The xml file being written to.</param>
        /// <param name="Thresholds">The threshold information to be written.</param>
        /// <param name="LastRun">When the heuristics were last run on the system.</param>
        /// <param name="Valid">True if the check has been run five times. Else false.</param>
        private static void WriteHeuristicThresholds(XmlTextWriter writer, Threshold[] Thresholds, DateTime LastRun, bool Valid)
        {
            writer.WriteStartElement("Thresholds");
            writer.WriteElementString("CurrentStatus", Valid.ToString());
            // Date and time in the invariant sortable form, e.g. 2024-03-15T10:20:30, so the file
            // reads back the same under any culture.
            writer.WriteElementString("LastRunDate", LastRun.ToString("s", CultureInfo.InvariantCulture));
            writer.WriteStartElement("Metrics");

            foreach (Threshold t in Thresholds)
            {
                writer.WriteStartElement("Metric");
                writer.WriteElementString("Name", t.Name);
                writer.WriteElementString("RiskLevel", ((int)t.Risk).ToString());

                //Write the ranges for this metric
                                
                for (int j = 0; j < t.MetricRanges.Length; j++)
                {
                    //Write the new metric
                    writer.WriteStartElement("Range");
                    writer.WriteElementString("Type", ((int)t.MetricRanges[j].MyType).ToString());
                    writer.WriteElementString("GreaterComparison", ((int)t.MetricRanges[j].GreaterComparison).ToString());
                    // XmlConvert, as in WriteMetric, so the values read back the same on any machine.
                    writer.WriteElementString("GreaterValue", XmlConvert.ToString(t.MetricRanges[j].GreaterValue));
                    writer.WriteElementString("LesserComparison", ((int)t.MetricRanges[j].LesserComparison).ToString());
                    writer.WriteElementString("LesserValue", XmlConvert.ToString(t.MetricRanges[j].LesserValue));
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        /// <summary>
        /// Recursively writes the levels and modules to the given writer
        /// </summary>
        /// <param name="level">Level to Write</param>
        private static void Write(Level level, XmlTextWriter writer)
        {
            writer.WriteStartElement("Level");

            writer.WriteElementString("Name", level.Name);
            writer.WriteElementString("Filepath", level.FilePath);
            writer.WriteElementString("LevelID", level.Id.ToString());
            writer.WriteElementString("Ignore", level.IgnoreTag.ToString());

            writer.WriteStartElement("Metrics");
            foreach (Metric m in level.Metrics)
            {
                WriteMetric(writer, m.Name, m.MetricValue);
            }
            writer.WriteEndElement();

            // Sub levels are nested inside their parent's element, ahead of that parent's Modules
            // element.
            foreach (Level l in level.SubLevels)
            {
                Write(l, writer);
            }

            // The Modules element is left out when a level has no modules.
            if (level.Modules.Count > 0)
            {
                writer.WriteStartElement("Modules");
                foreach (CodeModule m in level.Modules)
                {
                    writer.WriteStartElement("CodeModule");
                    writer.WriteElementString("Name", m.Name);
                    writer.WriteElementString("Filename", m.FileName);
                    writer.WriteElementString("CodeFile", m.CodeFile.ToString());
                    writer.WriteElementString("Ignore", m.IgnoreTag.ToString());

                    writer.WriteStartElement("Metrics");
                    foreach (Metric m1 in m.Metrics)
                    {
                        WriteMetric(writer, m1.Name, m1.MetricValue);
                    }
                    writer.WriteEndElement();

                    writer.WriteStartElement("Errors");
                    foreach (Error e in m.Errors)
                    {
                        WriteError(writer, e.Date);
                    }
                    writer.WriteEndElement();

                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes a metric (name and value only)
        /// </summary>
        /// <param name="writer">The file to be written to.</param>
        /// <param name="name">The name of the metric</param>
        /// <param name="v">The value of the metric.</param>
        private static void WriteMetric(XmlTextWriter writer, string name, double v)
        {
            writer.WriteStartElement("Metric");
            writer.WriteElementString("Name", name);
            // XmlConvert gives a culture-independent form, so values read back the same on any
            // machine.
            writer.WriteElementString("Value", XmlConvert.ToString(v));
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes an error
        /// </summary>
        /// <param name="Writer">The file to be written to.</param>
        /// <param name="Date">The date of the error.</param>
        private static void WriteError(XmlTextWriter Writer, DateTime Date)
        {
            Writer.WriteStartElement("Error");
            Writer.WriteElementString("Date", Date.ToString("s", CultureInfo.InvariantCulture));
            Writer.WriteEndElement();
        }
    }
}
