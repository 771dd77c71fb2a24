/*
 * Source of connection details, obtained through a single GetDetails call.
 */
namespace E_Invoice_Reporter.Providers.ConnectionProvider
{
    interface IConnectionProvider
    {
        ConnectionDetails GetDetails();
    }
}
