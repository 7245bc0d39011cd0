// Stand-in for the CarlosAg.ExcelXmlWriter library, which no package registry serves.
// It holds only the members that PredBase.DataCommunications.WriteExcel calls and writes
// a real Excel 2003 XML Spreadsheet (SpreadsheetML) file: styles, worksheets, rows and
// cells with their text, data type and style.
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Xml;

namespace CarlosAg.ExcelXmlWriter
{
    /// <summary>The type of a cell's data.</summary>
    public enum DataType
    {
        String,
        Number
    }

    /// <summary>The fill pattern of a style's interior.</summary>
    public enum StyleInteriorPattern
    {
        None,
        Solid
    }

    /// <summary>An Excel workbook: styles and worksheets, saved as SpreadsheetML.</summary>
    public class Workbook
    {
        private const string SpreadsheetNamespace = "urn:schemas-microsoft-com:office:spreadsheet";

        private WorksheetStyleCollection _styles = new WorksheetStyleCollection();
        private WorksheetCollection _worksheets = new WorksheetCollection();

        public WorksheetStyleCollection Styles
        {
            get { return _styles; }
        }

        public WorksheetCollection Worksheets
        {
            get { return _worksheets; }
        }

        /// <summary>
        /// Writes the workbook to the file. Throws IOException when the file can't be written.
        /// </summary>
        public void Save(string filename)
        {
            FileStream stream;
            try
            {
                stream = new FileStream(filename, FileMode.Create, FileAccess.Write);
            }
            catch (UnauthorizedAccessException ex)
            {
                throw new IOException(ex.Message, ex);
            }
            using (XmlTextWriter writer = new XmlTextWriter(stream, Encoding.UTF8))
            {
                writer.Formatting = Formatting.Indented;
                writer.WriteStartDocument();
                writer.WriteProcessingInstruction("mso-application", "progid=\"Excel.Sheet\"");
                writer.WriteStartElement("Workbook", SpreadsheetNamespace);
                writer.WriteAttributeString("xmlns", "ss", null, SpreadsheetNamespace);

                writer.WriteStartElement("Styles", SpreadsheetNamespace);
                foreach (WorksheetStyle style in _styles)
                {
                    style.Write(writer);
                }
                writer.WriteEndElement();

                foreach (Worksheet sheet in _worksheets)
                {
                    sheet.Write(writer);
                }
                writer.WriteEndElement();
                writer.WriteEndDocument();
            }
        }

        internal static void WriteSsAttribute(XmlWriter writer, string name, string value)
        {
            writer.WriteAttributeString("ss", name, SpreadsheetNamespace, value);
        }
    }

    public class WorksheetStyleCollection : CollectionBase
    {
        public int Add(WorksheetStyle style)
        {
            return List.Add(style);
        }
    }

    public class WorksheetCollection : CollectionBase
    {
        public Worksheet Add(string name)
        {
            Worksheet sheet = new Worksheet(name);
            List.Add(sheet);
            return sheet;
        }
    }

    /// <summary>A named cell style: font and interior.</summary>
    public class WorksheetStyle
    {
        private string _id;
        private WorksheetStyleFont _font = new WorksheetStyleFont();
        private WorksheetStyleInterior _interior = new WorksheetStyleInterior();

        public WorksheetStyle(string id)
        {
            _id = id;
        }

        public WorksheetStyleFont Font
        {
            get { return _font; }
        }

        public WorksheetStyleInterior Interior
        {
            get { return _interior; }
        }

        internal void Write(XmlWriter writer)
        {
            writer.WriteStartElement("Style");
            Workbook.WriteSsAttribute(writer, "ID", _id);
            if (_font.Bold)
            {
                writer.WriteStartElement("Font");
                Workbook.WriteSsAttribute(writer, "Bold", "1");
                writer.WriteEndElement();
            }
            if (_interior.Color != null || _interior.Pattern != StyleInteriorPattern.None)
            {
                writer.WriteStartElement("Interior");
                if (_interior.Color != null)
                {
                    Workbook.WriteSsAttribute(writer, "Color", _interior.Color);
                }
                if (_interior.Pattern != StyleInteriorPattern.None)
                {
                    Workbook.WriteSsAttribute(writer, "Pattern", _interior.Pattern.ToString());
                }
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }
    }

    public class WorksheetStyleFont
    {
        public bool Bold;
    }

    public class WorksheetStyleInterior
    {
        /// <summary>A colour as "#RRGGBB".</summary>
        public string Color;
        public StyleInteriorPattern Pattern = StyleInteriorPattern.None;
    }

    /// <summary>A named worksheet holding one table.</summary>
    public class Worksheet
    {
        private string _name;
        private WorksheetTable _table = new WorksheetTable();

        internal Worksheet(string name)
        {
            _name = name;
        }

        public WorksheetTable Table
        {
            get { return _table; }
        }

        internal void Write(XmlWriter writer)
        {
            writer.WriteStartElement("Worksheet");
            Workbook.WriteSsAttribute(writer, "Name", _name);
            writer.WriteStartElement("Table");
            foreach (WorksheetRow row in _table.Rows)
            {
                row.Write(writer);
            }
            writer.WriteEndElement();
            writer.WriteEndElement();
        }
    }

    public class WorksheetTable
    {
        private WorksheetRowCollection _rows = new WorksheetRowCollection();

        public WorksheetRowCollection Rows
        {
            get { return _rows; }
        }
    }

    public class WorksheetRowCollection : CollectionBase
    {
        public WorksheetRow Add()
        {
            WorksheetRow row = new WorksheetRow();
            List.Add(row);
            return row;
        }
    }

    public class WorksheetRow
    {
        private WorksheetCellCollection _cells = new WorksheetCellCollection();

        public WorksheetCellCollection Cells
        {
            get { return _cells; }
        }

        internal void Write(XmlWriter writer)
        {
            writer.WriteStartElement("Row");
            foreach (WorksheetCell cell in _cells)
            {
                cell.Write(writer);
            }
            writer.WriteEndElement();
        }
    }

    public class WorksheetCellCollection : CollectionBase
    {
        public int Add(WorksheetCell cell)
        {
            return List.Add(cell);
        }
    }

    /// <summary>One cell: its text, data type and style; a cell made with no text stays empty.</summary>
    public class WorksheetCell
    {
        private string _text;
        private DataType _type = DataType.String;
        private string _styleID;

        public WorksheetCell()
        {
        }

        public WorksheetCell(string text) : this(text, DataType.String, null)
        {
        }

        public WorksheetCell(string text, string styleID) : this(text, DataType.String, styleID)
        {
        }

        public WorksheetCell(string text, DataType type) : this(text, type, null)
        {
        }

        public WorksheetCell(string text, DataType type, string styleID)
        {
            _text = text;
            _type = type;
            _styleID = styleID;
        }

        internal void Write(XmlWriter writer)
        {
            writer.WriteStartElement("Cell");
            if (_styleID != null)
            {
                Workbook.WriteSsAttribute(writer, "StyleID", _styleID);
            }
            if (_text != null)
            {
                writer.WriteStartElement("Data");
                Workbook.WriteSsAttribute(writer, "Type", _type.ToString());
                writer.WriteString(_text);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }
    }
}
