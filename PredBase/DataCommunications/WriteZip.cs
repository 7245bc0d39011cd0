using System;
using System.IO;
using ICSharpCode.SharpZipLib.Checksum;
using ICSharpCode.SharpZipLib.Zip;

namespace PredBase.DataCommunications
{
    /// <summary>
    /// This class is designed to write information to a compressed zip archive
    /// </summary>
    public class WriteZip
    {
        /// <summary>
        /// The level of compression 
        /// </summary>
        private const int CompressionLevel = 7;
        /// <summary>
        /// Used to perform integrity checks on the compressed information.
        /// </summary>
        private Crc32 _crc;
        /// <summary>
        /// Zip archive that data will be written to
        /// </summary>
        private ZipOutputStream _zip;
        /// <summary>
        /// The location where the archive will be saved.
        /// </summary>
        private string _location;
        /// <summary>
        /// Boolean value that keeps track of whether or not the zip archive is closed.
        /// </summary>
        private bool _isClosed;

        /// <summary>
        /// Get status on whether the archive has been closed.
        /// </summary>
        public bool IsClosed
        {
            get { return _isClosed; }
        }

        /// <summary>
        /// Create a writezip instance. This instance will write data to the given location, and all 
        /// writing will be compressed using zip archive.
        /// </summary>
        /// <param name="Location">Where the archive will be saved to</param>
        public WriteZip(string Location)
        {
            // One CRC object is reset and reused for each entry; it is not safe for use across
            // threads.
            _crc = new Crc32();
            _location = Location;
            _isClosed = false;
            // File.Create overwrites any existing archive; the file handle stays open until
            // CloseZip.
            this._zip = new ZipOutputStream(File.Create(Location));
            this._zip.SetLevel(WriteZip.CompressionLevel);
        }

        /// <summary>
        /// Read in all of the zip entries from the temporary file and add them onto 
        /// the exist compressed program information
        /// </summary>
        /// <param name="tempFile">The location of the temporary file that houses all of the
        /// compressed source code information.</param>
        public void AppendCode(string tempFile)
        {
            //Read in all of the zip entries from the temporary file and add them onto 
            //the exist compressed program information
            ZipInputStream zin = new ZipInputStream(File.OpenRead(tempFile));

            // The temporary file is closed on every path, so it can be written or deleted after.
            try
            {
                ZipEntry entry;
                while ((entry = zin.GetNextEntry()) != null)
                {
                    // XML entries are skipped, so the old project file is not copied next to the
                    // one written by WriteProject.
                    if (entry.Name.IndexOf(".xml") < 0)
                    {
                        ///Copy the next zipentry name over. This is so that we can open 
                        ///multiple zip files...... we just need the names to be different
                        this._zip.PutNextEntry(entry);

                        int size = 2048;
                        byte[] data = new byte[2048];

                        while (true)
                        {
                            // Read returns 0 at the end of the current entry, which ends the copy
                            // loop.
                            size = zin.Read(data, 0, data.Length);
                            if (size > 0)
                            {
                                this._zip.Write(data, 0, size);
                            }
                            else
                            {
                                break;
                            }
                        }
                    }
                }
            }
            finally
            {
                zin.Close();
            }
        }

        /// <summary>
        /// Method used to close both the Zip file itself and the data stream used to build it.
        /// </summary>
        public void CloseZip()
        {
            // Finish writes the central directory; without it the archive cannot be opened.
            this._zip.Finish();
            this._zip.Close();
            this._isClosed = true;
        }

        /// <summary>
        /// Writes a module to an archive
        /// </summary>
        /// <param name="CodeFile">Code file associated with the module.</param>
        /// <param name="Data">The string to be written to the file. This is generally 
        /// the source code.</param>
        public void WriteModule(int CodeFile, string Data)
        {
            byte[] buffer;
            MemoryStream buffered = new MemoryStream();
            // StreamWriter writes UTF-8 by default; closing it also closes the stream, but ToArray
            // still works on a closed MemoryStream.
            StreamWriter sw = new StreamWriter(buffered);
            sw.Write(Data);
            sw.Close();
            buffer = buffered.ToArray();

            // The entry is named from the code file number, e.g. 12 gives "c12.txt"; AppendCode
            // copies over the entries whose names contain no ".xml".
            ZipEntry entry = new ZipEntry("c" + CodeFile.ToString() + ".txt");

            this.WriteBuffer(buffer, entry);
        }

        /// <summary>
        /// Write the project information to the archive, as an xml entry named after the project.
        /// </summary>
        /// <param name="ProjectName">The name of the project.</param>
        /// <param name="ms">Stream holding the project xml.</param>
        public void WriteProject(string ProjectName, MemoryStream ms)
        {
            byte[] buffer = ms.ToArray();
            ZipEntry entry = new ZipEntry(ProjectName + ".xml");

            this.WriteBuffer(buffer, entry);
        }

        /// <summary>
        /// Writes in byte format to an archive. 
        /// </summary>
        /// <param name="buffer">Array of bytes that will be written to the archive</param>
        /// <param name="entry">Entry object. Includes file information</param>
        private void WriteBuffer(byte[] buffer, ZipEntry entry)
        {
            entry.DateTime = System.DateTime.Now;
            // Size and CRC are set before PutNextEntry, so the header holds them from the start.
            entry.Size = buffer.Length;

            _crc.Reset();
            _crc.Update(buffer);
            entry.Crc = _crc.Value;

            this._zip.PutNextEntry(entry);

            this._zip.Write(buffer, 0, buffer.Length);
        }
    }
}
