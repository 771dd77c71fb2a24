namespace E_Invoice_Reporter.XML.Attributes
{
    /// <summary>
    /// Same as PropertyNameSerializationAttribute with null value
    /// </summary>
    public class NoSerializationAttribute : PropertyNameSerializationAttribute
    {
        public NoSerializationAttribute() : base(null)
        {
        }
    }
}
