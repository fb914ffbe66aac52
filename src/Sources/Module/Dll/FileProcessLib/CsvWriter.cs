using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;

namespace DllSearchViewMan
{
    /// <summary>
    /// A row of column values, written in list order.
    /// </summary>
    public class CsvRow : List<string>
    {
        public string m_strLineText { get; set; }
        public CsvRow()
        {

        }
    }

    /// <summary>A class used to write CSV documents</summary>
    public class CsvWriter : StreamWriter
    {

        /// <summary>Initializes a new instance of the CsvWriter class for the specified stream.</summary>
        public CsvWriter(Stream stream)
            : base(stream, Encoding.Unicode)
        {
        }

        /// <summary>Initializes a new instance of the CsvWriter class for the specified file path.</summary>
        public CsvWriter(string fileName)
            : base(fileName, false, Encoding.Unicode)
        {

        }

        /// <summary>Writes a single row to a CSV file.</summary>
        /// <param name="row">The row to be written</param>
        public int WriteRow(CsvRow row)
        {
            // Columns are tab separated. Only values containing a double quote are quoted, with
            // the quotes doubled, so a"b becomes "a""b". A null value throws.
            StringBuilder builder = new StringBuilder();
            bool firstColumn = true;
            foreach (string value in row)
            {
                // Add separator if this isn't the first value
                if (!firstColumn)
                    builder.Append('\t');
                // Implement special handling for values that contain quote
                // Enclose in quotes and double up any double quotes
                if (value.IndexOfAny(new char[] { '"' }) != -1)
                    builder.AppendFormat("\"{0}\"", value.Replace("\"", "\"\""));
                else
                    builder.Append(value);
                firstColumn = false;
            }

            // Set before writing, so the built text is kept even when the write fails.
            row.m_strLineText = builder.ToString();

            // Returns 0 on success and -1 on IOException. Other exceptions propagate.
            try
            {
                WriteLine(row.m_strLineText);
                return 0;
            }
            catch (IOException exception)
            {
                LogLib.LogManager.OutputDebugString(1, this, "Cannot write data to the file", LogLib.SUB_LOG_TYPE.DISK);

                return -1;
            }
            
        }
    }

}
