/*
 * Opens a Windows console for the process and points Console output at it, so Console.WriteLine
 * output such as Log's becomes visible. ShowConsole allocates the console and wraps its standard
 * output handle in a file stream. It writes that stream in code page 437 with auto-flush and
 * installs the writer as Console.Out, so it must run before the output is wanted.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.IO.Compression;
using Microsoft.Win32.SafeHandles;

namespace E_Invoice_Reporter
{
  class MyConsole
  {
    [DllImport("kernel32.dll",
    EntryPoint = "GetStdHandle",
    SetLastError = true,
    CharSet = CharSet.Auto,
    CallingConvention = CallingConvention.StdCall)]
    public static extern IntPtr GetStdHandle(int nStdHandle);

    [DllImport("kernel32.dll",
    EntryPoint = "AllocConsole",
    SetLastError = true,
    CharSet = CharSet.Auto,
    CallingConvention = CallingConvention.StdCall)]
    public static extern int AllocConsole();

    private const int STD_OUTPUT_HANDLE = -11;
    private const int MY_CODE_PAGE = 437;

    public static void ShowConsole()
    {
      AllocConsole();
      IntPtr stdHandle = GetStdHandle(STD_OUTPUT_HANDLE);
      SafeFileHandle safeFileHandle = new SafeFileHandle(stdHandle, true);
      FileStream fileStream = new FileStream(safeFileHandle, FileAccess.Write);
      Encoding encoding = Encoding.GetEncoding(MY_CODE_PAGE);
      StreamWriter standardOutput = new StreamWriter(fileStream, encoding);
      // Without AutoFlush, text would sit in the writer's buffer and could appear late or never.
      standardOutput.AutoFlush = true;
      Console.SetOut(standardOutput);
    }
  }
}
