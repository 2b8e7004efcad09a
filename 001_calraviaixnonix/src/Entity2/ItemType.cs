/*
 * Three kinds of item: Page, Command and Link.
 */
namespace calravia.ixnonix.Entity2
{
    public enum ItemType { Page, Command, Link };
}
