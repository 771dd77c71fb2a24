/*
 * Static logger that prefixes each message with a level tag and two spaces per indent level. It
 * echoes the message to the console, appends it to an in-memory buffer that GetLogText returns,
 * and appends it to a file when a "log" parameter is set. Debug messages always reach the buffer
 * but reach the console and file only with a "debug" parameter. Without a "service" parameter,
 * errors pop up a message box, and info does so only with "msg" or force. Every Error overload
 * sets HasError.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.IO.Compression;

namespace E_Invoice_Reporter
{
  static class Log
  {
    static StringBuilder logBuilder = new StringBuilder();
    static int indention = 0;
    static DateTime startTime = DateTime.Now;

    public static bool HasError { get; set; }

    private static void WriteLog(string message)
    {
      Console.WriteLine(message);

      logBuilder.AppendLine(message);

      string logFile = Program.GetParameter("log");

      if (!string.IsNullOrWhiteSpace(logFile))
      {
        // The log parameter is a format pattern in which {0} becomes startTime as yyyyMMdd_HHmmss.
        // startTime is fixed when Log is first used, so every message of one run goes to the same
        // file.
        logFile = string.Format(logFile, startTime.ToString("yyyyMMdd_HHmmss"));

        // A failed file write is swallowed, so it does not stop the caller; the message has
        // already reached the console and the buffer.
        try
        {
          File.AppendAllText(logFile, message + "\n");
        }
        catch
        {
        }
      }
    }

    public static void Info(string message = "", bool force = false)
    {
      message = "[INFO]  " + GetIndentText() + message;

      if (Program.GetParameter("service") == null)
      {
        if (Program.GetParameter("msg") != null || force)
        {
          MessageBox.Show(message, "NAV Interface", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
      }

      WriteLog(message);
    }

    public static void Error(string message)
    {
      HasError = true;
      message = "[ERROR] " + GetIndentText() + message;
      WriteLog(message);

      if (Program.GetParameter("service") == null)
      {
        MessageBox.Show(message, "NAV Interface", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    public static void Error(Exception e)
    {
      string message = "[ERROR] " + GetIndentText() + e.ToString();
      HasError = true;
      WriteLog(message);

      if (Program.GetParameter("service") == null)
      {
        MessageBox.Show(message, "NAV Interface", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    public static void Error(string message, Exception e)
    {
      HasError = true;
      message = "[ERROR] " + GetIndentText() + message + "\n" + e.ToString();
      WriteLog(message);

      if (Program.GetParameter("service") == null)
      {
        MessageBox.Show(message, "NAV Interface", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// Debug text always goes into the buffer that GetLogText returns, even when the debug
    /// parameter is absent and nothing is printed.
    /// </summary>
    public static void Debug(string message)
    {
      message = "[DEBUG] " + GetIndentText() + message;

      if (Program.GetParameter("debug") != null)
      {
        WriteLog(message);
      }
      else
      {
        logBuilder.AppendLine(message);
      }
    }

    public static string GetLogText()
    {
      return logBuilder.ToString();
    }

    public static void Pause()
    {
    }

    public static void Pause(string message)
    {
      Info(message);
      Pause();
    }

    public static void Indent(string message = null)
    {
      if (message != null)
      {
        Info(message);
      }

      indention++;
    }

    /// <summary>
    /// The level never drops below zero, so an extra Outdent leaves it at 0. The message is logged
    /// at the new, shallower level, while Indent logs its message before going deeper.
    /// </summary>
    public static void Outdent(string message = null)
    {
      if (indention != 0)
      {
        indention--;
      }

      if (message != null)
      {
        Info(message);
      }
    }

    /// <summary>
    /// Two spaces per level: indention 3 gives six spaces.
    /// </summary>
    static string GetIndentText()
    {
      return "".PadLeft(indention * 2, ' ');
    }
  }
}
