/*
 * Declares a two-method contract for conversions between old and new conf files, each given by
 * path.
 */
namespace CalraVia.Converters.VelmeVex
{
    public interface IVelmeVex
    {
        void FromSingleToNewMultiple(string oldConfFileFullPath, string newConfFilePath, bool executeObjectNumberCheck);

        void FromNewMultipleToNewSingle(string newConfFileFullPath, string oldConfFilePath);
    }
}
