/*
 * Three message severities: Info, Warning and Error, valued 0 to 2.
 */
namespace calravia.ixnonix.PrjValidity
{
    public enum MessageType
    {
        Info,
        Warning,
        Error
    }
}
