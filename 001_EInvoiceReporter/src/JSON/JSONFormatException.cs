using System;

namespace E_Invoice_Reporter.JSON
{
    /// <summary>
    /// Hibajelzés osztálya
    /// </summary>
    public class JSONFormatException : Exception
    {


    }
}
