/*
 * Writes time-stamped text lines to a log file named from a prefix and the current date, and moves
 * to a new file when the calendar day changes. Create stores the prefix and folder and opens the
 * file through CreateLogFile. AddLog compares today's date with the day the open file was made for
 * and reopens before writing. Each line is flushed at once, and Close or Dispose releases the
 * writer.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;

public class DateLog : IDisposable
{
    private DateTime SystemTime;
    private StreamWriter FileWriter;
    private string PathPrefix;
    private string DirectoryPath;
    private string FileName;

    public string Path { get { return FileName; } }

    public DateLog()
    {
        this.PathPrefix = string.Empty;
        this.DirectoryPath = string.Empty;
        this.FileName = string.Empty;
        this.SystemTime = DateTime.MinValue;
        this.FileWriter = null;
    }

    /// <summary>
    /// Any writer already open is closed first, so calling Create again moves logging to the new
    /// prefix and folder.
    /// </summary>
    public bool Create(string prefix, string path)
    {
        this.PathPrefix = prefix;
        this.DirectoryPath = path;
        Close();
        if (CreateLogFile() == false)
            return false;

        return true;
    }

    public void Close()
    {
        if (this.FileWriter != null)
        {
            this.FileWriter.Close();
            this.FileWriter = null;
        }
    }

    public bool AddLog(string logText, bool withCRLF = true)
    {
        DateTime dateTime = DateTime.Now;
        // SystemTime starts at DateTime.MinValue, so the first call after construction also opens
        // a file here; after Close, a call on a later day opens a new one.
        if ((dateTime.Year != this.SystemTime.Year) || (dateTime.Month != this.SystemTime.Month) || (dateTime.Day != this.SystemTime.Day))
        {
            Close();
            if (CreateLogFile() == false)
                return false;
        }

        // Reached after Close or Dispose, which clear the writer, or a failed Create.
        if (this.FileWriter == null)
            return false;

        // Only the time of day is prefixed, because the date is already part of the file name.
        string line = dateTime.ToString("HH:mm:ss", CultureInfo.CurrentCulture) + " " + logText;
        if (withCRLF)
            this.FileWriter.WriteLine(line);
        else
            this.FileWriter.Write(line);
        // Flushing every line keeps the file current even if Close is never reached.
        this.FileWriter.Flush();

        return true;
    }

    public bool CreateLogFile()
    {
        try
        {
            DateTime dateTime = DateTime.Now;
            if (!string.IsNullOrEmpty(this.DirectoryPath))
            {
                if (!Directory.Exists(this.DirectoryPath))
                    if (!Directory.CreateDirectory(this.DirectoryPath).Exists)
                        return false;

                // Trailing slashes are trimmed, so "Logs/" and "Logs" both give "Logs/" + prefix +
                // date + ".log".
                this.DirectoryPath = this.DirectoryPath.TrimEnd('\\', '/');
                this.FileName = this.DirectoryPath + "/" + this.PathPrefix + dateTime.ToString("yyyy-MM-dd") + ".log";
            }
            else
                this.FileName = this.PathPrefix + dateTime.ToString("yyyy-MM-dd", CultureInfo.CurrentCulture) + ".log";
            // Opening in append mode keeps earlier entries when the same day's file is opened
            // again.
            this.FileWriter = new StreamWriter(this.FileName, true);
            this.SystemTime = dateTime;
        }
        catch (Exception ex)
        {
            Debug.WriteLine("[Exception] DateLog.CreateLogFile: " + ex.Message);
            return false;
        }

        return true;
    }

    #region IDisposable Support
    private bool disposedValue = false;
    protected virtual void Dispose(bool disposing)
    {
        if (!disposedValue)
        {
            if (disposing)
            {
                if (this.FileWriter != null)
                {
                    this.FileWriter.Dispose();
                    this.FileWriter = null;
                }
            }

            disposedValue = true;
        }
    }

    // This code added to correctly implement the disposable pattern.
    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
    #endregion
}
